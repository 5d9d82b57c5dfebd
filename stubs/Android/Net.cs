// Stand-in for Android.Net (Mono.Android): Uri keeps its text; file: URIs keep their file path
// (Path), which is where the camera stand-in writes. The network is always there: the
// ConnectivityManager reports a connected network.
using System;

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;
        readonly string path;

        Uri(string text, string path)
        {
            this.text = text;
            this.path = path;
        }

        public static Uri Parse(string uriString)
        {
            if (uriString == null)
                throw new ArgumentNullException("uriString");
            return new Uri(uriString, PathOf(uriString));
        }

        public static Uri FromFile(Java.IO.File file)
        {
            string path = file.AbsolutePath;
            return new Uri("file://" + System.Uri.EscapeUriString(path), path);
        }

        /// <summary>The decoded path: for "file:///a/b.jpg", "/a/b.jpg"; null for an opaque URI such as "mailto:x".</summary>
        public string Path
        {
            get { return path; }
        }

        public override string ToString()
        {
            return text;
        }

        static string PathOf(string s)
        {
            int end = s.IndexOfAny(new[] { '?', '#' });
            string part = end < 0 ? s : s.Substring(0, end);
            int colon = part.IndexOf(':');
            int slash = part.IndexOf('/');
            if (colon > 0 && (slash < 0 || colon < slash))
            {
                part = part.Substring(colon + 1);
                if (!part.StartsWith("/"))
                    return null;
                if (part.StartsWith("//"))
                {
                    int pathStart = part.IndexOf('/', 2);
                    part = pathStart < 0 ? "" : part.Substring(pathStart);
                }
            }
            return System.Uri.UnescapeDataString(part);
        }
    }

    public enum ConnectivityType
    {
        Wifi = 1
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo
        {
            get { return new NetworkInfo(); }
        }

        public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
        {
            return new NetworkInfo();
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        public bool IsConnected
        {
            get { return true; }
        }
    }
}
