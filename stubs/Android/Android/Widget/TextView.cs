// Stand-ins for Android.Widget.TextView and its subclasses EditText, Button, CompoundButton, CheckBox,
// RadioButton: text, hint, error, input type and filters, the keyboard's editor action, and the
// checked state (a RadioGroup keeps one radio button checked).
using System;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        /// <summary>Pixels per sp of the stand-in's screen (Resources.DisplayMetrics.Density).</summary>
        internal const float Density = 1f;

        string m_sText = "";
        IInputFilter[] m_oFilters;

        public TextView(Context context) : base(context)
        {
            TextSize = 14f;
        }

        public string Text
        {
            get { return m_sText; }
            set { m_sText = Filter(value ?? ""); }
        }

        internal string Hint { get; set; }

        /// <summary>The message of SetError, shown on the screen until the user types.</summary>
        internal string Error { get; private set; }

        /// <summary>Set in sp, read back in pixels, as on Android.</summary>
        public float TextSize
        {
            get { return m_fTextSizePx; }
            set { m_fTextSizePx = value * Density; }
        }
        float m_fTextSizePx;

        public Android.Graphics.PaintFlags PaintFlags { get; set; }

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; }

        public void SetText(string text, BufferType type)
        {
            Text = text;
        }

        public void SetError(string error, Android.Graphics.Drawables.Drawable icon)
        {
            // The icon argument is ignored and only the message is kept, unlike Android, which
            // shows the given drawable beside the error.
            Error = error;
        }

        public void SetFilters(IInputFilter[] filters)
        {
            m_oFilters = filters;
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The user typing: replaces the text and clears the error, as a key event does.</summary>
        internal void Type(string text)
        {
            Text = text;
            Error = null;
        }

        /// <summary>The keyboard's action key (e.g. Done); returns whether a handler took it.</summary>
        internal bool PerformEditorAction(ImeAction action)
        {
            if (EditorAction == null)
                return false;
            EditorActionEventArgs a = new EditorActionEventArgs(true, action);
            EditorAction(this, a);
            return a.Handled;
        }

        string Filter(string text)
        {
            if (m_oFilters == null)
                return text;
            foreach (IInputFilter f in m_oFilters)
                text = InputFilters.Apply(f, text);
            return text;
        }

        public sealed class BufferType : Java.Lang.Object
        {
            public static readonly BufferType Normal = new BufferType();

            BufferType()
            {
            }
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId)
            {
                Handled = handled;
                ActionId = actionId;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; private set; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Clickable = true;
        }

        public int SelectionStart
        {
            get { return Text.Length; }
        }

        public void SetSelection(int index)
        {
            // Only the bounds check is kept: a valid index changes nothing here, whereas Android
            // moves the cursor to it.
            if (index < 0 || index > Text.Length)
                throw new IndexOutOfRangeException("setSelection(" + index + ") out of bounds, length " + Text.Length);
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    public abstract class CompoundButton : Button
    {
        bool m_bChecked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (m_bChecked == value)
                    return;
                m_bChecked = value;
                RadioGroup g = ParentGroup as RadioGroup;
                if (value && g != null && this is RadioButton)
                    g.OnChildChecked(this);
                if (CheckedChange != null)
                    CheckedChange(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A tap toggles a check box; a radio button only becomes checked.</summary>
        internal override bool PerformClick()
        {
            Checked = this is RadioButton ? true : !Checked;
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; private set; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        public void ClearCheck()
        {
            for (int i = 0; i < ChildCount; i++)
            {
                RadioButton r = GetChildAt(i) as RadioButton;
                if (r != null)
                    r.Checked = false;
            }
        }

        public override void AddView(View child)
        {
            base.AddView(child);
            RadioButton r = child as RadioButton;
            if (r != null && r.Checked)
                OnChildChecked(r);
        }

        /// <summary>Unchecks the other radio buttons of the group.</summary>
        internal void OnChildChecked(View child)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                RadioButton r = GetChildAt(i) as RadioButton;
                if (r != null && r != child)
                    r.Checked = false;
            }
        }
    }
}
