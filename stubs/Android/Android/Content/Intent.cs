// Stand-in for Android.Content.Intent: the activity class or action to start, and typed extras.
// A getter of the wrong type gives its default, as on Android (GetStringExtra on a bool gives null).
using System;
using System.Collections.Generic;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";

        readonly Dictionary<string, object> m_oExtras = new Dictionary<string, object>();

        public Intent()
        {
        }

        /// <summary>
        /// The context is ignored in this stub and only the class is kept, unlike Android, which
        /// takes the package name from the context to build the component.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        internal string Action { get; private set; }

        internal Android.Net.Uri Data { get; private set; }

        /// <summary>The activity class named by the intent, if any.</summary>
        internal Type Component { get; private set; }

        internal object GetExtra(string name)
        {
            object o;
            return m_oExtras.TryGetValue(name, out o) ? o : null;
        }

        public Intent PutExtra(string name, string value) { m_oExtras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { m_oExtras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { m_oExtras[name] = value; return this; }
        public Intent PutExtra(string name, int[] value) { m_oExtras[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { m_oExtras[name] = value; return this; }
        public Intent PutExtra(string name, byte[] value) { m_oExtras[name] = value; return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { m_oExtras[name] = value; return this; }

        public string GetStringExtra(string name)
        {
            return GetExtra(name) as string;
        }

        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            object o = GetExtra(name);
            return o is bool ? (bool)o : defaultValue;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            object o = GetExtra(name);
            return o is int ? (int)o : defaultValue;
        }

        public int[] GetIntArrayExtra(string name)
        {
            return GetExtra(name) as int[];
        }

        public string[] GetStringArrayExtra(string name)
        {
            return GetExtra(name) as string[];
        }

        public byte[] GetByteArrayExtra(string name)
        {
            return GetExtra(name) as byte[];
        }
    }
}
