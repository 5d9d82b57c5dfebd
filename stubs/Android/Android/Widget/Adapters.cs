// Stand-ins for Android.Widget's adapter views and adapters: ListView (its rows come from the
// adapter's GetView, rebuilt on the UI thread after the adapter is set or NotifyDataSetChanged),
// Spinner (items and selection), BaseAdapter and ArrayAdapter.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        /// <summary>Observers of the data (the ListView showing it).</summary>
        internal event Action Changed;

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            // Only a ListView subscribes to Changed, so a Spinner is not told of the change; on
            // Android a spinner registers a data set observer on its adapter and is notified too.
            Action a = Changed;
            if (a != null)
                a();
        }
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly Context m_oContext;
        readonly int m_iResource;
        readonly List<Java.Lang.Object> m_oItems = new List<Java.Lang.Object>();

        internal ArrayAdapter(Context context, int resource, System.Collections.IEnumerable objects)
        {
            m_oContext = context;
            m_iResource = resource;
            foreach (object o in objects)
                m_oItems.Add(o is string ? (Java.Lang.Object)(string)o : (Java.Lang.Object)o);
        }

        public override int Count
        {
            get { return m_oItems.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return m_oItems[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>A row: the item layout's TextView (a plain TextView for the framework layouts) with the item's text.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView t = convertView as TextView;
            if (t == null)
                t = m_iResource == Android.Resource.Layout.SimpleSpinnerItem ? new TextView(m_oContext) : (TextView)LayoutInflater.Inflate(m_oContext, m_iResource, parent, false);
            t.Text = m_oItems[position] == null ? "" : m_oItems[position].ToString();
            return t;
        }

        public int GetPosition(Java.Lang.Object item)
        {
            return m_oItems.FindIndex(o => o == null ? item == null : o.Equals(item));
        }

        /// <summary>
        /// Empty body: the drop-down layout is ignored, unlike Android's ArrayAdapter, which keeps
        /// it and inflates the spinner's drop-down rows from it.
        /// </summary>
        public void SetDropDownViewResource(int resource)
        {
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects)
        {
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context)
        {
        }

        public override void AddView(View child)
        {
            throw new NotSupportedException("addView(View) is not supported in AdapterView");
        }

        public override void RemoveAllViews()
        {
            throw new NotSupportedException("removeAllViews() is not supported in AdapterView");
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null)
                return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
        {
            public AdapterContextMenuInfo(View targetView, int position, long id)
            {
                TargetView = targetView;
                Position = position;
                Id = id;
            }

            public View TargetView { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context)
        {
        }
    }

    public class ListView : AbsListView
    {
        /// <summary>The stand-in's screen width in pixels; a list is as wide as the screen.</summary>
        internal const int ScreenWidth = 480;

        /// <summary>A row is as high as its layout height, or 48 dp.</summary>
        const int DefaultRowHeight = 48;

        IListAdapter m_oAdapter;
        bool m_bLayoutPending;

        public ListView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter
        {
            get { return m_oAdapter; }
            set
            {
                BaseAdapter b = m_oAdapter as BaseAdapter;
                if (b != null)
                    b.Changed -= RequestLayout;
                m_oAdapter = value;
                b = value as BaseAdapter;
                if (b != null)
                    b.Changed += RequestLayout;
                RemoveChildren();
                RequestLayout();
            }
        }

        /// <summary>All rows are on screen: the first visible one is row 0.</summary>
        public int FirstVisiblePosition
        {
            get { return 0; }
        }

        /// <summary>The row at a point of the list (rows stacked from the top), or InvalidPosition.</summary>
        public int PointToPosition(int x, int y)
        {
            if (x < 0 || x >= ScreenWidth || y < 0)
                return InvalidPosition;
            int iTop = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                iTop += RowHeight(GetChildAt(i));
                if (y < iTop)
                    return i;
            }
            return InvalidPosition;
        }

        /// <summary>The y of the middle of a row.</summary>
        internal int RowCenter(int position)
        {
            int iTop = 0;
            for (int i = 0; i < position; i++)
                iTop += RowHeight(GetChildAt(i));
            return iTop + RowHeight(GetChildAt(position)) / 2;
        }

        internal int RowHeight(View row)
        {
            return row.LayoutParameters != null && row.LayoutParameters.Height > 0 ? row.LayoutParameters.Height : DefaultRowHeight;
        }

        /// <summary>Rebuilds the rows on the UI thread, after the current work (the next layout pass).</summary>
        void RequestLayout()
        {
            lock (this)
            {
                if (m_bLayoutPending)
                    return;
                m_bLayoutPending = true;
            }
            UiThread.Post(LayoutIfNeeded);
        }

        /// <summary>Gets a view for every row from the adapter, reusing the old rows as convert views.</summary>
        internal void LayoutIfNeeded()
        {
            lock (this)
            {
                if (!m_bLayoutPending)
                    return;
                m_bLayoutPending = false;
            }
            List<View> oOld = new List<View>();
            for (int i = 0; i < ChildCount; i++)
                oOld.Add(GetChildAt(i));
            RemoveChildren();
            if (m_oAdapter == null)
                return;
            int iCount = m_oAdapter.Count;
            // Every item gets a row view here, however long the list; Android's ListView builds
            // views only for the rows that fit on screen and recycles them while scrolling.
            for (int i = 0; i < iCount; i++)
            {
                View v = m_oAdapter.GetView(i, i < oOld.Count ? oOld[i] : null, this);
                if (v.LayoutParameters == null)
                    v.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                AddChild(v);
            }
        }
    }

    public abstract class AbsSpinner : AdapterView
    {
        ISpinnerAdapter m_oAdapter;
        int m_iSelected = -1;

        protected AbsSpinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get { return m_oAdapter; }
            set
            {
                m_oAdapter = value;
                m_iSelected = value != null && value.Count > 0 ? 0 : -1;
            }
        }

        internal int SelectedItemPosition
        {
            get { return m_iSelected; }
        }

        public Java.Lang.Object SelectedItem
        {
            get { return m_oAdapter != null && m_iSelected >= 0 && m_iSelected < m_oAdapter.Count ? m_oAdapter.GetItem(m_iSelected) : null; }
        }

        /// <summary>A position outside the items is ignored.</summary>
        public void SetSelection(int position)
        {
            if (m_oAdapter != null && position >= 0 && position < m_oAdapter.Count)
                m_iSelected = position;
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context)
        {
        }

        public string Prompt { get; set; }
    }
}
