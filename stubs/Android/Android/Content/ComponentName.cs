// Stand-in for Android.Content.ComponentName: the class name of an activity (here only what
// Activity.CallingActivity gives).
namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; private set; }

        public string ClassName { get; private set; }
    }
}
