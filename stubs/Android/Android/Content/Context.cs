// Stand-in for Android.Content.Context: the app's resources, assets, package, storage folders, shared
// preferences and system services, all kept in the stand-in's app data folder (StandIn.DataDir).
using System;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string TelephonyService = "phone";

        public virtual Resources Resources
        {
            get { return Resources.App; }
        }

        public AssetManager Assets
        {
            get { return AssetManager.App; }
        }

        public PackageManager PackageManager
        {
            get { return PackageManager.App; }
        }

        public string PackageName
        {
            get { return PackageManager.App.Manifest.Package; }
        }

        public Context ApplicationContext
        {
            get { return Android.App.Application.Context; }
        }

        public Java.IO.File FilesDir
        {
            get { return new Java.IO.File(DataFolder("files")); }
        }

        public Java.IO.File CacheDir
        {
            get { return new Java.IO.File(DataFolder("cache")); }
        }

        public Java.IO.File GetDatabasePath(string name)
        {
            return new Java.IO.File(Path.Combine(DataFolder("databases"), name));
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Get(Path.Combine(StandIn.DataDir, "shared_prefs", name + ".xml"));
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case "connectivity":
                    return new Android.Net.ConnectivityManager();
                case "vibrator":
                    return new Android.OS.Vibrator();
                case "input_method":
                    return new Android.Views.InputMethods.InputMethodManager();
                case TelephonyService:
                    return new Android.Telephony.TelephonyManager();
                case LayoutInflaterService:
                    return new Android.Views.LayoutInflater(this);
            }
            // Only the five names above give a service here, unlike Android, which also returns
            // managers for names such as "alarm" and "notification".
            return null;
        }

        /// <summary>No receivers or sticky broadcasts exist in the stand-in.</summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            return null;
        }

        static string DataFolder(string name)
        {
            string s = Path.Combine(StandIn.DataDir, name);
            Directory.CreateDirectory(s);
            return s;
        }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
    }

    public class IntentFilter : Java.Lang.Object
    {
        /// <summary>
        /// This stub drops the action, unlike Android, which keeps it as the filter's first action.
        /// </summary>
        public IntentFilter(string action)
        {
        }
    }

    public interface IDialogInterface
    {
        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
