// Stand-in for Android.Util.DisplayMetrics (Mono.Android): a screen of density 1, so sp, dp and
// pixels are the same.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density
        {
            get { return 1f; }
        }

        /// <summary>Density times the font scale, which is 1 here.</summary>
        public float ScaledDensity
        {
            get { return 1f; }
        }
    }
}
