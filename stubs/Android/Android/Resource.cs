// Stand-in for the framework resource class Android.Resource (android.R): the few framework ids the
// app uses, with Android's values.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
            public const int List = 16908298;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public sealed class Integer
        {
            public const int ConfigShortAnimTime = 17694720;
        }
    }
}
