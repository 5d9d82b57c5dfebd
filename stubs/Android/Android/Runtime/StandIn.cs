// Settings and the event record of the Android stand-in (no Android counterpart): where the app's data
// and resources are, and a list of device events (vibrate, sound, camera, browser, toasts, crashes)
// that the start program prints with the screen.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Runtime
{
    public static class StandIn
    {
        static readonly List<string> s_oEvents = new List<string>();
        static string s_sDataDir;
        static string s_sAppDir;

        /// <summary>The app data folder (files/, cache/, shared_prefs/, databases/): SOLDEMEX_DATA, default ./appdata.</summary>
        public static string DataDir
        {
            get
            {
                if (s_sDataDir == null)
                {
                    string s = Environment.GetEnvironmentVariable("SOLDEMEX_DATA");
                    s_sDataDir = Path.GetFullPath(string.IsNullOrEmpty(s) ? "appdata" : s);
                }
                return s_sDataDir;
            }
            internal set { s_sDataDir = value == null ? null : Path.GetFullPath(value); }
        }

        /// <summary>The 002_SoldeMex folder (Resources/, Assets/, Properties/): SOLDEMEX_APP_DIR, or found upward
        /// from the program's folder.</summary>
        public static string AppDir
        {
            get
            {
                if (s_sAppDir == null)
                {
                    string s = Environment.GetEnvironmentVariable("SOLDEMEX_APP_DIR");
                    if (!string.IsNullOrEmpty(s))
                    {
                        s_sAppDir = Path.GetFullPath(s);
                    }
                    else
                    {
                        for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                        {
                            if (Directory.Exists(Path.Combine(d.FullName, "002_SoldeMex", "Resources")))
                            {
                                s_sAppDir = Path.Combine(d.FullName, "002_SoldeMex");
                                break;
                            }
                        }
                        if (s_sAppDir == null)
                            throw new DirectoryNotFoundException("002_SoldeMex/Resources not found; set SOLDEMEX_APP_DIR");
                    }
                }
                return s_sAppDir;
            }
        }

        /// <summary>Records a device event for the screen printout.</summary>
        public static void Record(string what)
        {
            lock (s_oEvents)
                s_oEvents.Add(what);
        }

        /// <summary>Returns the events recorded since the last call, and forgets them.</summary>
        internal static List<string> TakeEvents()
        {
            lock (s_oEvents)
            {
                List<string> o = new List<string>(s_oEvents);
                s_oEvents.Clear();
                return o;
            }
        }

        internal static List<string> PeekEvents()
        {
            lock (s_oEvents)
                return new List<string>(s_oEvents);
        }
    }
}
