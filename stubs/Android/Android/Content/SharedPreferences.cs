// Stand-in for Android's SharedPreferences: one store per file (<DataDir>/shared_prefs/<name>.xml, in
// Android's own XML format), shared by every caller in the process and kept across runs. An editor
// collects changes until Commit writes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        bool Commit();
    }

    class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> s_oStores = new Dictionary<string, SharedPreferences>();

        readonly string m_sFile;
        readonly Dictionary<string, object> m_oValues = new Dictionary<string, object>();

        internal static SharedPreferences Get(string file)
        {
            lock (s_oStores)
            {
                SharedPreferences o;
                if (!s_oStores.TryGetValue(file, out o))
                {
                    o = new SharedPreferences(file);
                    s_oStores[file] = o;
                }
                return o;
            }
        }

        /// <summary>Forgets the stores in memory, so the next use reads the files again.</summary>
        internal static void Reset()
        {
            lock (s_oStores)
                s_oStores.Clear();
        }

        SharedPreferences(string file)
        {
            m_sFile = file;
            if (!File.Exists(file))
                return;
            foreach (XElement e in XDocument.Load(file).Root.Elements())
            {
                string sName = (string)e.Attribute("name");
                // Element types Android also writes, such as long and set, are skipped here, so
                // they read as absent and are lost at the next Commit, which rewrites the file
                // from this map.
                switch (e.Name.LocalName)
                {
                    case "string":
                        m_oValues[sName] = e.Value;
                        break;
                    case "boolean":
                        m_oValues[sName] = (string)e.Attribute("value") == "true";
                        break;
                    case "float":
                        m_oValues[sName] = float.Parse((string)e.Attribute("value"), CultureInfo.InvariantCulture);
                        break;
                    case "int":
                        m_oValues[sName] = int.Parse((string)e.Attribute("value"), CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        public string GetString(string key, string defValue)
        {
            return (string)Read(key, defValue);
        }

        public bool GetBoolean(string key, bool defValue)
        {
            return (bool)Read(key, defValue);
        }

        public float GetFloat(string key, float defValue)
        {
            return (float)Read(key, defValue);
        }

        public int GetInt(string key, int defValue)
        {
            return (int)Read(key, defValue);
        }

        /// <summary>A value of another type throws, as Android's ClassCastException.</summary>
        object Read(string key, object defValue)
        {
            lock (m_oValues)
            {
                object o;
                return m_oValues.TryGetValue(key, out o) ? o : defValue;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        void Apply(Dictionary<string, object> changes)
        {
            lock (m_oValues)
            {
                foreach (KeyValuePair<string, object> kv in changes)
                {
                    if (kv.Value == null)
                        m_oValues.Remove(kv.Key);
                    else
                        m_oValues[kv.Key] = kv.Value;
                }
                XElement oMap = new XElement("map");
                foreach (KeyValuePair<string, object> kv in m_oValues)
                {
                    if (kv.Value is string)
                        oMap.Add(new XElement("string", new XAttribute("name", kv.Key), (string)kv.Value));
                    else if (kv.Value is bool)
                        oMap.Add(new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", (bool)kv.Value ? "true" : "false")));
                    else if (kv.Value is int)
                        oMap.Add(new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", ((int)kv.Value).ToString(CultureInfo.InvariantCulture))));
                    else
                        oMap.Add(new XElement("float", new XAttribute("name", kv.Key), new XAttribute("value", ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture))));
                }
                Directory.CreateDirectory(Path.GetDirectoryName(m_sFile));
                using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(m_sFile, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true }))
                    new XDocument(new XDeclaration("1.0", "utf-8", "yes"), oMap).Save(w);
            }
        }

        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences m_oStore;
            readonly Dictionary<string, object> m_oChanges = new Dictionary<string, object>();

            public Editor(SharedPreferences store)
            {
                m_oStore = store;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                lock (m_oChanges) m_oChanges[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                lock (m_oChanges) m_oChanges[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutFloat(string key, float value)
            {
                lock (m_oChanges) m_oChanges[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutInt(string key, int value)
            {
                lock (m_oChanges) m_oChanges[key] = value;
                return this;
            }

            public bool Commit()
            {
                lock (m_oChanges)
                {
                    m_oStore.Apply(m_oChanges);
                    m_oChanges.Clear();
                }
                // Always true; a failed write throws instead, whereas Android's commit returns
                // false.
                return true;
            }
        }
    }
}
