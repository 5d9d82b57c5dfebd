// Stand-in for Android.Views.LayoutInflater: builds views from the app's Resources/layout/<name>.xml.
// Each element becomes the framework class of that name (TextView, EditText, ...), with the attributes
// the app relies on: id, text, textSize, hint, visibility, enabled, checked, tag, orientation, inputType, src,
// clickable and onClick.
using System;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        readonly Context m_oContext;

        internal LayoutInflater(Context context)
        {
            m_oContext = context;
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return Inflate(m_oContext, resource, root, attachToRoot);
        }

        internal static View Inflate(Context context, int resource, ViewGroup root, bool attachToRoot)
        {
            XElement oRoot = ResourceTable.LoadXml("layout", "Layout", resource).Root;
            View v = Build(context, oRoot);
            if (root != null)
                v.LayoutParameters = Params(root, oRoot);
            if (root != null && attachToRoot)
            {
                root.AddView(v);
                return root;
            }
            return v;
        }

        static View Build(Context context, XElement e)
        {
            string sName = e.Name.LocalName;
            // Only simple class names under Android.Widget or Android.Views are found here, so a
            // fully qualified custom view class throws, whereas Android's inflater loads such a
            // class by its name.
            Type t = typeof(View).Assembly.GetType("Android.Widget." + sName) ?? typeof(View).Assembly.GetType("Android.Views." + sName);
            if (t == null || !typeof(View).IsAssignableFrom(t) || t.IsAbstract)
                throw new InvalidOperationException("Binary XML file: Error inflating class " + sName);
            View v = (View)Activator.CreateInstance(t, context);
            Apply(v, e);
            ViewGroup g = v as ViewGroup;
            // In this stub, children written inside an AdapterView such as ListView are skipped
            // without error, while Android throws because AdapterView does not support addView.
            if (g != null && !(g is AdapterView))
            {
                foreach (XElement c in e.Elements())
                {
                    View oChild = Build(context, c);
                    oChild.LayoutParameters = Params(g, c);
                    g.AddView(oChild);
                }
            }
            return v;
        }

        /// <summary>The layout_width/height (and layout_weight) of an element, as its parent's kind of LayoutParams.</summary>
        static ViewGroup.LayoutParams Params(ViewGroup parent, XElement e)
        {
            int w = Dimension((string)e.Attribute(A + "layout_width"));
            int h = Dimension((string)e.Attribute(A + "layout_height"));
            if (parent is LinearLayout)
            {
                LinearLayout.LayoutParams p = new LinearLayout.LayoutParams(w, h);
                float f;
                if (float.TryParse((string)e.Attribute(A + "layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f))
                    p.Weight = f;
                return p;
            }
            if (parent is FrameLayout)
                return new FrameLayout.LayoutParams(w, h);
            return new ViewGroup.LayoutParams(w, h);
        }

        /// <summary>match_parent, wrap_content or a size in dp/px/sp (the stand-in's screen has density 1).</summary>
        static int Dimension(string s)
        {
            if (s == "match_parent" || s == "fill_parent")
                return ViewGroup.LayoutParams.MatchParent;
            int i;
            // Trimming the suffix leaves an integer, so 16dp, 16sp and 16px all give 16. A
            // fractional size such as 1.5dp fails the parse and becomes WrapContent, while Android
            // accepts fractions and scales dp and sp by density.
            if (s != null && int.TryParse(s.TrimEnd('d', 'i', 'p', 'x', 's'), out i))
                return i;
            return ViewGroup.LayoutParams.WrapContent;
        }

        static void Apply(View v, XElement e)
        {
            foreach (XAttribute a in e.Attributes())
            {
                if (a.Name.Namespace != A)
                    continue;
                string s = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id":
                        if (s == "@android:id/list")
                        {
                            v.Id = Android.Resource.Id.List;
                            v.IdName = "list";
                        }
                        else
                        {
                            v.IdName = s.Substring(s.IndexOf('/') + 1);
                            v.Id = ResourceTable.Value("Id", v.IdName) ?? -1;
                        }
                        break;
                    case "text":
                        if (v is TextView)
                            ((TextView)v).Text = ResourceTable.Text(s);
                        break;
                    case "textSize":
                        if (v is TextView && Dimension(s) > 0)
                            ((TextView)v).TextSize = Dimension(s);
                        break;
                    case "hint":
                        if (v is TextView)
                            ((TextView)v).Hint = ResourceTable.Text(s);
                        break;
                    case "visibility":
                        v.Visibility = s == "gone" ? ViewStates.Gone : s == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                        break;
                    case "enabled":
                        v.Enabled = s != "false";
                        break;
                    case "clickable":
                        v.Clickable = s == "true";
                        break;
                    case "checked":
                        if (v is CompoundButton)
                            ((CompoundButton)v).Checked = s == "true";
                        break;
                    case "tag":
                        v.Tag = ResourceTable.Text(s);
                        break;
                    case "orientation":
                        if (v is LinearLayout)
                            ((LinearLayout)v).Orientation = s == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
                        break;
                    case "inputType":
                        // Only the password variants are applied; any other inputType leaves the
                        // view unchanged, unlike Android.
                        if (v is TextView && s.Contains("textVisiblePassword"))
                            ((TextView)v).InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationVisiblePassword;
                        else if (v is TextView && s.Contains("Password"))
                            ((TextView)v).InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
                        break;
                    case "src":
                        if (v is ImageView && s.StartsWith("@drawable/", StringComparison.Ordinal))
                            ((ImageView)v).SetImageDrawable(new ResourceDrawable(s.Substring(10)));
                        break;
                    case "onClick":
                        v.OnClickName = s;
                        v.Clickable = true;
                        break;
                }
            }
        }
    }
}
