// Part of the Android stand-in (no Android counterpart): the app's resources. Ids come from the app's
// generated Resource class (Resource.Designer.cs, read by reflection); files from
// <AppDir>/Resources (layout/, menu/, values/, drawable/).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
    static class ResourceTable
    {
        // kind (Id, Layout, String, ...) -> name -> value, and value -> name
        static readonly Dictionary<string, Dictionary<string, int>> s_oByName = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, Dictionary<int, string>> s_oByValue = new Dictionary<string, Dictionary<int, string>>();
        static Dictionary<string, string> s_oStrings;
        static Dictionary<string, string> s_oColors;

        /// <summary>Reads the ids of the app's Resource class (e.g. SoldeMex.Resource).</summary>
        internal static void Load(Type resourceClass)
        {
            s_oByName.Clear();
            s_oByValue.Clear();
            s_oStrings = null;
            s_oColors = null;
            foreach (Type oKind in resourceClass.GetNestedTypes())
            {
                Dictionary<string, int> oByName = new Dictionary<string, int>();
                Dictionary<int, string> oByValue = new Dictionary<int, string>();
                foreach (FieldInfo f in oKind.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (f.FieldType != typeof(int))
                        continue;
                    int iValue = (int)f.GetValue(null);
                    oByName[f.Name] = iValue;
                    if (!oByValue.ContainsKey(iValue))
                        oByValue[iValue] = f.Name;
                }
                s_oByName[oKind.Name] = oByName;
                s_oByValue[oKind.Name] = oByValue;
            }
        }

        /// <summary>The name of resource id of the given kind ("Layout", "Id", ...), or null.</summary>
        internal static string Name(string kind, int value)
        {
            Dictionary<int, string> o;
            string s;
            if (s_oByValue.TryGetValue(kind, out o) && o.TryGetValue(value, out s))
                return s;
            // android.R.id.list is not in the app's Resource class, so its name comes from the
            // framework constant.
            if (kind == "Id" && value == Android.Resource.Id.List)
                return "list";
            return null;
        }

        /// <summary>The value of a named resource of the given kind, or null.</summary>
        internal static int? Value(string kind, string name)
        {
            Dictionary<string, int> o;
            int i;
            if (s_oByName.TryGetValue(kind, out o) && o.TryGetValue(name, out i))
                return i;
            return null;
        }

        internal static string NameOrThrow(string kind, int value)
        {
            string s = Name(kind, value);
            if (s == null)
                throw new Resources.NotFoundException(kind + " resource ID #0x" + value.ToString("x"));
            return s;
        }

        internal static string ResourcesDir
        {
            get { return Path.Combine(StandIn.AppDir, "Resources"); }
        }

        /// <summary>The XML file of a layout or menu, e.g. ("layout", id of Main) -> Resources/layout/Main.xml.</summary>
        internal static XDocument LoadXml(string folder, string kind, int id)
        {
            string sName = NameOrThrow(kind, id);
            // Only the unqualified folder is read, so variants such as layout-land are never
            // chosen, whereas Android picks a folder by the device configuration.
            string sFile = Path.Combine(ResourcesDir, folder, sName + ".xml");
            if (!File.Exists(sFile))
                throw new Resources.NotFoundException("File res/" + folder + "/" + sName + ".xml from " + kind.ToLowerInvariant() + " resource ID #0x" + id.ToString("x"));
            return XDocument.Load(sFile);
        }

        internal static string GetString(int id)
        {
            string sName = NameOrThrow("String", id);
            string s;
            if (!Strings.TryGetValue(sName, out s))
                throw new Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            return s;
        }

        internal static string GetColor(int id)
        {
            string sName = NameOrThrow("Color", id);
            string s;
            if (!Colors.TryGetValue(sName, out s))
                throw new Resources.NotFoundException("Color resource ID #0x" + id.ToString("x"));
            return s;
        }

        /// <summary>#RGB, #ARGB, #RRGGBB or #AARRGGBB as an ARGB int.</summary>
        internal static int ParseColor(string s)
        {
            s = s.Trim().TrimStart('#');
            if (s.Length == 3 || s.Length == 4)
            {
                StringBuilder b = new StringBuilder();
                foreach (char c in s)
                    b.Append(c).Append(c);
                s = b.ToString();
            }
            uint u = uint.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (s.Length == 6)
                u |= 0xFF000000;
            return unchecked((int)u);
        }

        /// <summary>A literal text, or "@string/x" resolved from values.</summary>
        internal static string Text(string value)
        {
            if (value != null && value.StartsWith("@string/", StringComparison.Ordinal))
            {
                string s;
                return Strings.TryGetValue(value.Substring(8), out s) ? s : value;
            }
            return value;
        }

        static Dictionary<string, string> Strings
        {
            get
            {
                if (s_oStrings == null)
                    s_oStrings = ReadValues("string", true);
                return s_oStrings;
            }
        }

        static Dictionary<string, string> Colors
        {
            get
            {
                if (s_oColors == null)
                    s_oColors = ReadValues("color", false);
                return s_oColors;
            }
        }

        /// <summary>All &lt;string&gt; or &lt;color&gt; entries of Resources/values/*.xml.</summary>
        static Dictionary<string, string> ReadValues(string element, bool unescape)
        {
            Dictionary<string, string> o = new Dictionary<string, string>();
            // Only values/ is read, so qualified folders such as values-es are ignored, unlike
            // Android, which chooses them by locale and configuration.
            string sDir = Path.Combine(ResourcesDir, "values");
            if (!Directory.Exists(sDir))
                return o;
            foreach (string sFile in Directory.GetFiles(sDir, "*.xml"))
            {
                foreach (XElement e in XDocument.Load(sFile).Root.Elements(element))
                    o[(string)e.Attribute("name")] = unescape ? Unescape(e.Value) : e.Value.Trim();
            }
            // A value may refer to another (@string/x, @color/x).
            foreach (string sKey in new List<string>(o.Keys))
            {
                string sRef = "@" + element + "/";
                string sOther;
                // A reference is followed one step, in key order, so a chain of references may
                // stay partly unresolved, whereas Android resolves it fully.
                if (o[sKey].StartsWith(sRef, StringComparison.Ordinal) && o.TryGetValue(o[sKey].Substring(sRef.Length), out sOther))
                    o[sKey] = sOther;
            }
            return o;
        }

        /// <summary>Android's string resource escapes: \n, \t, \', \", \\, and enclosing double quotes.</summary>
        static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                s = s.Substring(1, s.Length - 2);
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                {
                    b.Append(s[i]);
                }
            }
            return b.ToString();
        }
    }
}
