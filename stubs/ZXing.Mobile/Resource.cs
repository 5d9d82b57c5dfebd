// Stand-in for the resource ids of ZXing.Net.Mobile (ZXing.Mobile.Resource): the app's
// Resource.Designer.cs assigns them from its own ids at start-up. No scanner layout is used.
namespace ZXing.Mobile
{
    public partial class Resource
    {
        public partial class Id
        {
            public static int contentFrame;
        }

        public partial class Layout
        {
            public static int zxingscanneractivitylayout;
            public static int zxingscannerfragmentlayout;
        }
    }
}
