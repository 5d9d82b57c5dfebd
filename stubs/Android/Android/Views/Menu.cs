// Stand-ins for Android.Views menus: IMenu, IMenuItem, IContextMenu and MenuInflater, which builds a
// menu from the app's Resources/menu/<name>.xml.
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IContextMenuContextMenuInfo MenuInfo { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetChecked(bool @checked);
    }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(string title);
    }

    public interface IContextMenuContextMenuInfo
    {
    }

    /// <summary>An options or context menu.</summary>
    class Menu : Java.Lang.Object, IContextMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        internal string HeaderTitle { get; private set; }

        public IMenuItem FindItem(int id)
        {
            return Items.Find(i => i.ItemId == id);
        }

        public IContextMenu SetHeaderTitle(string title)
        {
            HeaderTitle = title;
            return this;
        }
    }

    class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; internal set; }

        public IContextMenuContextMenuInfo MenuInfo { get; internal set; }

        internal string IdName { get; set; }
        internal string Title { get; set; }
        internal bool Checkable { get; set; }
        internal bool Checked { get; private set; }
        internal bool Visible { get; private set; }
        internal bool Enabled { get; set; }

        internal MenuItem()
        {
            Visible = true;
            Enabled = true;
        }

        public IMenuItem SetVisible(bool visible)
        {
            Visible = visible;
            return this;
        }

        /// <summary>Only a checkable item takes a check mark, as on Android.</summary>
        public IMenuItem SetChecked(bool @checked)
        {
            if (Checkable)
                Checked = @checked;
            return this;
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        internal MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            XDocument oDoc = ResourceTable.LoadXml("menu", "Menu", menuRes);
            Add((Menu)menu, oDoc.Root, false);
        }

        static void Add(Menu menu, XElement parent, bool checkable)
        {
            foreach (XElement e in parent.Elements())
            {
                if (e.Name.LocalName == "group")
                {
                    string sBehavior = (string)e.Attribute(A + "checkableBehavior");
                    // In this stub, "single" is taken like "all": checking one item leaves the
                    // others checked, whereas Android unchecks the rest of a single-choice group.
                    Add(menu, e, sBehavior == "all" || sBehavior == "single");
                    continue;
                }
                if (e.Name.LocalName != "item")
                    continue;
                // A menu element nested inside an item is not read here, so no submenu is built,
                // unlike Android.
                MenuItem oItem = new MenuItem();
                string sId = (string)e.Attribute(A + "id");
                if (sId != null)
                {
                    oItem.IdName = sId.Substring(sId.IndexOf('/') + 1);
                    oItem.ItemId = ResourceTable.Value("Id", oItem.IdName) ?? 0;
                }
                oItem.Title = ResourceTable.Text((string)e.Attribute(A + "title"));
                oItem.Checkable = checkable || (string)e.Attribute(A + "checkable") == "true";
                oItem.SetChecked((string)e.Attribute(A + "checked") == "true");
                oItem.SetVisible((string)e.Attribute(A + "visible") != "false");
                oItem.Enabled = (string)e.Attribute(A + "enabled") != "false";
                menu.Items.Add(oItem);
            }
        }
    }
}
