// Stand-in for Android.Content.ContentValues: column values for an SQLite insert or update, in the
// order they were put. The SQLite stand-in reads them through Values.
using System.Collections.Generic;

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        readonly List<KeyValuePair<string, object>> m_oValues = new List<KeyValuePair<string, object>>();

        public void Put(string key, string value)
        {
            Set(key, value);
        }

        public void Put(string key, int value)
        {
            Set(key, value);
        }

        /// <summary>The columns and their values (string, int or null), in the order they were put.</summary>
        internal IList<KeyValuePair<string, object>> Values
        {
            get { return m_oValues; }
        }

        void Set(string key, object value)
        {
            int i = m_oValues.FindIndex(kv => kv.Key == key);
            if (i >= 0)
                m_oValues[i] = new KeyValuePair<string, object>(key, value);
            else
                m_oValues.Add(new KeyValuePair<string, object>(key, value));
        }
    }
}
