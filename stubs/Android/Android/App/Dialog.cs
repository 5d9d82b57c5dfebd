// Stand-ins for Android.App.Dialog and AlertDialog (with its Builder): a dialog shown over its
// activity. Shown dialogs are listed in Dialog.Open, so the screen printout can show them and the
// start program can press their buttons.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface, IViewRoot
    {
        /// <summary>The shown dialogs, oldest first.</summary>
        internal static readonly List<Dialog> Open = new List<Dialog>();

        readonly Context m_oContext;
        FrameLayout m_oContent;
        Window m_oWindow;
        volatile bool m_bShowing;

        public Dialog(Context context)
        {
            if (!Android.Runtime.UiThread.IsCurrent)
                throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()");
            m_oContext = context;
            Cancelable = true;
        }

        /// <summary>The activity the dialog is shown over.</summary>
        internal Activity Owner
        {
            get { return m_oContext as Activity; }
        }

        internal string Title { get; private set; }

        internal bool Cancelable { get; set; }

        /// <summary>The views of a dialog built from a layout, or null.</summary>
        internal FrameLayout Content
        {
            get { return m_oContent; }
        }

        bool IViewRoot.IsAttached
        {
            get { return m_bShowing; }
        }

        public Window Window
        {
            get
            {
                if (m_oWindow == null)
                    m_oWindow = new Window();
                return m_oWindow;
            }
        }

        public void SetContentView(int layoutResID)
        {
            m_oContent = new FrameLayout(m_oContext);
            m_oContent.Root = this;
            LayoutInflater.Inflate(m_oContext, layoutResID, m_oContent, true);
        }

        public void SetTitle(string title)
        {
            Title = title;
        }

        public View FindViewById(int id)
        {
            // A dialog with no content view gives null here, AlertDialog included, unlike Android,
            // where a shown AlertDialog's own views, such as its message text, can be found by
            // their ids.
            return m_oContent == null ? null : m_oContent.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void Show()
        {
            // This stub throws InvalidOperationException when there is no running activity, unlike
            // Android, which throws WindowManager.BadTokenException with this message.
            if (Owner == null || Owner.Destroyed)
                throw new InvalidOperationException("Unable to add window -- token null is not valid; is your activity running?");
            if (!Open.Contains(this))
                Open.Add(this);
            m_bShowing = true;
        }

        /// <summary>Closes the dialogs of an activity (of all activities for null), as its window goes.</summary>
        internal static void DismissAll(Activity owner)
        {
            foreach (Dialog d in Open.FindAll(x => owner == null || x.Owner == owner))
                d.Dismiss();
        }

        public void Dismiss()
        {
            Open.Remove(this);
            m_bShowing = false;
        }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context)
        {
        }

        internal string Message { get; private set; }
        internal string PositiveText { get; private set; }
        internal string NegativeText { get; private set; }
        EventHandler<DialogClickEventArgs> m_oPositive;
        EventHandler<DialogClickEventArgs> m_oNegative;

        /// <summary>Presses a button (DialogInterface.BUTTON_POSITIVE = -1, BUTTON_NEGATIVE = -2), then dismisses.</summary>
        internal void Press(int which)
        {
            EventHandler<DialogClickEventArgs> oHandler = which == -1 ? m_oPositive : m_oNegative;
            try
            {
                if (oHandler != null)
                    oHandler(this, new DialogClickEventArgs(which));
            }
            finally
            {
                Dismiss();
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context m_oContext;
            string m_sTitle;
            string m_sMessage;
            bool m_bCancelable = true;
            string m_sPositive;
            string m_sNegative;
            EventHandler<DialogClickEventArgs> m_oPositive;
            EventHandler<DialogClickEventArgs> m_oNegative;

            public Builder(Context context)
            {
                m_oContext = context;
            }

            public Builder SetTitle(string title)
            {
                m_sTitle = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                m_sMessage = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                m_bCancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                m_sPositive = text;
                m_oPositive = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                m_sNegative = text;
                m_oNegative = handler;
                return this;
            }

            public AlertDialog Create()
            {
                AlertDialog o = new AlertDialog(m_oContext);
                o.SetTitle(m_sTitle);
                o.Message = m_sMessage;
                o.Cancelable = m_bCancelable;
                o.PositiveText = m_sPositive;
                o.NegativeText = m_sNegative;
                o.m_oPositive = m_oPositive;
                o.m_oNegative = m_oNegative;
                return o;
            }

            public AlertDialog Show()
            {
                AlertDialog o = Create();
                o.Show();
                return o;
            }
        }
    }
}
