// Stand-in for Android.App.Activity and ListActivity: a screen on the stand-in's activity stack
// (ActivityManager). Its content is inflated from the app's layout XML; its options and context menus
// from menu XML; results go back to the caller's OnActivityResult.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Activity : Context, IViewRoot
    {
        ActionBar m_oActionBar;
        Result m_eResultCode = Result.Canceled;
        Intent m_oResultData;

        public Activity()
        {
            Content = new FrameLayout(this);
            Content.Root = this;
        }

        /// <summary>The root of the activity's views (android.R.id.content).</summary>
        internal FrameLayout Content { get; private set; }

        internal Activity Caller { get; set; }
        internal int RequestCode { get; set; }

        /// <summary>The activity that started this one for a result; null after StartActivity.</summary>
        public ComponentName CallingActivity
        {
            get { return Caller != null && RequestCode >= 0 ? new ComponentName(Caller.PackageName, Caller.GetType().FullName) : null; }
        }

        /// <summary>True from the end of OnCreate until destroyed: its views have a window (View.Handler).</summary>
        internal bool Attached { get; set; }

        bool IViewRoot.IsAttached
        {
            get { return Attached; }
        }
        internal bool Destroyed { get; private set; }
        internal Menu OptionsMenu { get; private set; }
        internal View ContextMenuView { get; private set; }

        internal bool IsFinishing { get; private set; }

        public Intent Intent { get; set; }

        public ActionBar ActionBar
        {
            get
            {
                if (m_oActionBar == null)
                {
                    ActivityAttribute a = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
                    m_oActionBar = new ActionBar { Title = a != null ? a.Label : null };
                }
                return m_oActionBar;
            }
        }

        public bool IsTaskRoot
        {
            get { return ActivityManager.Stack.Count > 0 && ActivityManager.Stack[0] == this; }
        }

        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(this); }
        }

        /// <summary>
        /// The base lifecycle callbacks do nothing in this stub, so a subclass that never calls
        /// base.OnCreate or base.OnDestroy goes unnoticed, unlike Android, which throws
        /// SuperNotCalledException when an override skips the base call.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnPrepareOptionsMenu(IMenu menu)
        {
            return true;
        }

        /// <summary>The Up button: with a parent activity declared, it finishes this one (navigates up).</summary>
        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home && ActionBar.DisplayHomeAsUp)
            {
                ActivityAttribute a = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
                if (a != null && a.ParentActivity != null)
                {
                    Finish();
                    return true;
                }
            }
            return false;
        }

        public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
        }

        public virtual bool OnContextItemSelected(IMenuItem item)
        {
            return false;
        }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.Inflate(this, layoutResID, Content, true);
        }

        public View FindViewById(int id)
        {
            return Content.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            m_eResultCode = resultCode;
            m_oResultData = data;
        }

        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            UiThread.Post(() => ActivityManager.Destroy(this, m_eResultCode, m_oResultData));
        }

        public void StartActivity(Intent intent)
        {
            ActivityManager.Start(this, intent, -1);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityManager.Start(this, intent, requestCode);
        }

        /// <summary>Runs at once on the UI thread, else posts to it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (UiThread.IsCurrent)
                action();
            else
                UiThread.Post(action);
        }

        public void InvalidateOptionsMenu()
        {
            UiThread.Post(() =>
            {
                if (!IsFinishing)
                    CreateOptionsMenu();
            });
        }

        /// <summary>
        /// Only one view is kept here, so registering a second view replaces the first, unlike
        /// Android, where every registered view keeps its own context menu.
        /// </summary>
        public void RegisterForContextMenu(View view)
        {
            ContextMenuView = view;
        }

        // Entry points for the activity manager and the host (the callbacks are protected).
        internal void PerformCreate()
        {
            // The saved state is always null in this stub, so an activity never gets a Bundle
            // back, unlike Android, which passes the state saved before the activity was
            // recreated.
            OnCreate(null);
        }

        internal void PerformDestroy()
        {
            Destroyed = true;
            OnDestroy();
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

        internal void CreateOptionsMenu()
        {
            Menu oMenu = new Menu();
            OptionsMenu = OnCreateOptionsMenu(oMenu) ? oMenu : null;
            if (OptionsMenu != null)
                OnPrepareOptionsMenu(OptionsMenu);
        }
    }

    public class ListActivity : Activity
    {
        /// <summary>The content's ListView with id android:id/list.</summary>
        public ListView ListView
        {
            get
            {
                ListView o = FindViewById(Android.Resource.Id.List) as ListView;
                if (o == null)
                    throw new InvalidOperationException("Your content must have a ListView whose id attribute is 'android.R.id.list'");
                return o;
            }
        }

        public IListAdapter ListAdapter
        {
            get { return ListView.Adapter; }
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        internal bool DisplayHomeAsUp { get; private set; }

        public void SetTitle(int resId)
        {
            Title = Application.Context.Resources.GetString(resId);
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            DisplayHomeAsUp = showHomeAsUp;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public Type ParentActivity { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        static readonly Application s_oContext = new Application();

        Application()
        {
        }

        /// <summary>The application context.</summary>
        public static Context Context
        {
            get { return s_oContext; }
        }
    }
}
