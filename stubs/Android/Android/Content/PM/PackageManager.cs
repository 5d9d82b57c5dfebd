// Stand-ins for Android.Content.PM: the package manager (package name and version from the app's
// Properties/AndroidManifest.xml) and the [Activity] attribute's orientation and config-change enums.
using System;
using System.IO;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager App = new PackageManager();
        PackageInfo m_oManifest;

        PackageManager()
        {
        }

        /// <summary>The app's manifest, read once.</summary>
        internal PackageInfo Manifest
        {
            get
            {
                if (m_oManifest == null)
                {
                    XNamespace a = "http://schemas.android.com/apk/res/android";
                    XElement e = XDocument.Load(Path.Combine(StandIn.AppDir, "Properties", "AndroidManifest.xml")).Root;
                    m_oManifest = new PackageInfo((string)e.Attribute("package"), (int?)e.Attribute(a + "versionCode") ?? 0, (string)e.Attribute(a + "versionName"));
                }
                return m_oManifest;
            }
        }

        /// <summary>The app's own package is the only one installed.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Both arguments are ignored and the app's manifest is returned, where Android throws
            // NameNotFoundException for a package that is not installed.
            return Manifest;
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo(string package, int versionCode, string versionName)
        {
            Package = package;
            VersionCode = versionCode;
            VersionName = versionName;
        }

        internal string Package { get; private set; }

        public int VersionCode { get; private set; }

        public string VersionName { get; private set; }
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public enum ScreenOrientation
    {
        Landscape = 0,
        Portrait = 1,
        SensorPortrait = 7,
        FullUser = 13
    }

    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenSize = 1024
    }
}
