// Stand-ins for Android.Views.View and ViewGroup: a real view tree (parents, children, ids, tags),
// the state the app sets (visibility, enabled, alpha, colours) and the Click and Touch events that the
// start program raises. A view has a Handler and WindowToken only while its activity or dialog has a
// window, as on Android.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Content;
using Android.Content.Res;
using Android.OS;

namespace Android.Views
{
    /// <summary>The owner of a view tree's window: an activity or a dialog.</summary>
    interface IViewRoot
    {
        bool IsAttached { get; }
    }

    public class View : Java.Lang.Object
    {
        sealed class Token : Java.Lang.Object, IBinder
        {
        }

        readonly Context m_oContext;
        Dictionary<int, Java.Lang.Object> m_oTags;
        IOnTouchListener m_oTouchListener;
        EventHandler m_oClick;
        bool m_bClickSet;
        ViewPropertyAnimator m_oAnimator;
        IBinder m_oToken;

        public View(Context context)
        {
            m_oContext = context;
            Id = -1;
            Enabled = true;
            Alpha = 1f;
        }

        public Context Context
        {
            get { return m_oContext; }
        }

        public int Id { get; set; }

        /// <summary>The id name from the layout (also for ids the app's Resource class lacks).</summary>
        internal string IdName { get; set; }

        /// <summary>The android:onClick method name from the layout.</summary>
        internal string OnClickName { get; set; }

        internal ViewGroup ParentGroup { get; set; }

        /// <summary>Set on the root of an activity's or dialog's views.</summary>
        internal IViewRoot Root { get; set; }

        internal Android.Graphics.Color? BackgroundColor { get; private set; }

        public Java.Lang.Object Tag { get; set; }

        public ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; }

        public bool Clickable { get; set; }

        public float Alpha { get; set; }

        public float TranslationX { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>Only a ListView and its rows are laid out in the stand-in; other views measure 0, as before layout.</summary>
        public int Width
        {
            get
            {
                Android.Widget.ListView l = (this as Android.Widget.ListView) ?? (ParentGroup as Android.Widget.ListView);
                return l != null ? Android.Widget.ListView.ScreenWidth : 0;
            }
        }

        public int Height
        {
            get
            {
                Android.Widget.ListView l = ParentGroup as Android.Widget.ListView;
                return l != null ? l.RowHeight(this) : 0;
            }
        }

        /// <summary>Only set on Android through android:background; always null here.</summary>
        public Android.Graphics.Drawables.Drawable Background
        {
            get { return null; }
        }

        public Resources Resources
        {
            get { return m_oContext.Resources; }
        }

        /// <summary>The UI thread's handler while the view is attached to a window, else null.</summary>
        public Handler Handler
        {
            get { return IsAttachedToWindow ? Handler.Main : null; }
        }

        public IBinder WindowToken
        {
            get
            {
                if (!IsAttachedToWindow)
                    return null;
                View v = this;
                while (v.ParentGroup != null)
                    v = v.ParentGroup;
                if (v.m_oToken == null)
                    v.m_oToken = new Token();
                return v.m_oToken;
            }
        }

        internal bool IsAttachedToWindow
        {
            get
            {
                View v = this;
                while (v.ParentGroup != null)
                    v = v.ParentGroup;
                return v.Root != null && v.Root.IsAttached;
            }
        }

        /// <summary>Visible itself and all its parents.</summary>
        internal bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.ParentGroup)
                {
                    if (v.Visibility != ViewStates.Visible)
                        return false;
                }
                return true;
            }
        }

        public void SetTag(int key, Java.Lang.Object tag)
        {
            if (((uint)key >> 24) < 2)
                throw new ArgumentException("The key must be an application-specific resource id.");
            if (m_oTags == null)
                m_oTags = new Dictionary<int, Java.Lang.Object>();
            m_oTags[key] = tag;
        }

        public Java.Lang.Object GetTag(int key)
        {
            Java.Lang.Object o = null;
            if (m_oTags != null)
                m_oTags.TryGetValue(key, out o);
            return o;
        }

        public void SetBackgroundColor(Android.Graphics.Color color)
        {
            // The colour is kept only in BackgroundColor, and Background still gives null; on
            // Android, this call sets a ColorDrawable as the background.
            BackgroundColor = color;
        }

        /// <summary>
        /// Padding is ignored here, while Android stores it and reports it through the padding
        /// getters.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public bool RequestFocus()
        {
            // This stub returns true for any visible view and moves no focus; Android returns
            // false for a view that is not focusable or not enabled.
            return Visibility == ViewStates.Visible;
        }

        public void Invalidate()
        {
        }

        public ViewPropertyAnimator Animate()
        {
            if (m_oAnimator == null)
                m_oAnimator = new ViewPropertyAnimator(this);
            return m_oAnimator;
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        /// <summary>Click handlers replace the layout's android:onClick, as SetOnClickListener does.</summary>
        public event EventHandler Click
        {
            add { m_oClick += value; m_bClickSet = true; Clickable = true; }
            remove { m_oClick -= value; }
        }

        public event EventHandler<TouchEventArgs> Touch;

        public void SetOnTouchListener(IOnTouchListener l)
        {
            m_oTouchListener = l;
        }

        /// <summary>
        /// In this stub, this returns false even for a clickable view, so a touch never turns into
        /// a click; Android's View consumes touches on a clickable view and clicks on release.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        /// <summary>Runs the click: the Click handlers, or else the layout's android:onClick method.</summary>
        internal virtual bool PerformClick()
        {
            if (m_oClick != null)
            {
                m_oClick(this, EventArgs.Empty);
                return true;
            }
            if (m_bClickSet || OnClickName == null)
                return false;
            InvokeExport(OnClickName);
            return true;
        }

        /// <summary>Gives a touch event to the touch listener or Touch handlers, then to the view.</summary>
        internal bool DispatchTouchEvent(MotionEvent e)
        {
            // The listener runs even on a disabled view here; Android's dispatchTouchEvent calls
            // it only for an enabled view.
            if (m_oTouchListener != null && m_oTouchListener.OnTouch(this, e))
                return true;
            if (m_oTouchListener == null && Touch != null)
            {
                TouchEventArgs a = new TouchEventArgs(true, e);
                Touch(this, a);
                if (a.Handled)
                    return true;
            }
            return OnTouchEvent(e);
        }

        internal bool HasTouchHandlers
        {
            get { return m_oTouchListener != null || Touch != null; }
        }

        /// <summary>Calls the context's [Export(name)] method with this view, as android:onClick does.</summary>
        void InvokeExport(string name)
        {
            for (Type t = m_oContext.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Java.Interop.ExportAttribute a = (Java.Interop.ExportAttribute)Attribute.GetCustomAttribute(m, typeof(Java.Interop.ExportAttribute));
                    if (a == null || a.Name != name)
                        continue;
                    try
                    {
                        m.Invoke(m_oContext, new object[] { this });
                    }
                    catch (TargetInvocationException oException)
                    {
                        ExceptionDispatchInfo.Capture(oException.InnerException).Throw();
                    }
                    return;
                }
            }
            throw new InvalidOperationException("Could not find method " + name + "(View) in a parent or ancestor Context for android:onClick attribute defined on view " + GetType().Name + " with id '" + IdName + "'");
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; private set; }
        }
    }

    public abstract class ViewGroup : View
    {
        readonly List<View> m_oChildren = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount
        {
            get { return m_oChildren.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < m_oChildren.Count ? m_oChildren[index] : null;
        }

        public virtual void AddView(View child)
        {
            AddChild(child);
        }

        public virtual void RemoveAllViews()
        {
            RemoveChildren();
        }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        internal void AddChild(View child)
        {
            if (child.ParentGroup != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            m_oChildren.Add(child);
        }

        internal void RemoveChildren()
        {
            foreach (View v in m_oChildren)
                v.ParentGroup = null;
            m_oChildren.Clear();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (View v in m_oChildren)
            {
                View o = v.FindViewTraversal(id);
                if (o != null)
                    return o;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Right = 5
    }

    [Flags]
    public enum SoftInput
    {
        StateVisible = 4
    }

    public class Window : Java.Lang.Object
    {
        internal Window()
        {
        }

        /// <summary>
        /// The mode is ignored here, and no keyboard state follows from it as on Android.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode)
        {
        }
    }
}
