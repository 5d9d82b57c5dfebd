// Stand-ins for Android.Views.InputMethods: the soft keyboard (there is none: showing and hiding do
// nothing) and the editor action ids.
namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            return windowToken != null;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            return false;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
        }
    }

    public enum ImeAction
    {
        Done = 6
    }

    [System.Flags]
    public enum ShowFlags
    {
        Forced = 2
    }

    [System.Flags]
    public enum HideSoftInputFlags
    {
        ImplicitOnly = 1
    }
}
