// Stand-ins for the simple Android.Widget views and layouts the app uses: ImageView, ProgressBar,
// LinearLayout, FrameLayout, ScrollView, TextSwitcher; and Toast, which records what it shows.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        /// <summary>What the view shows: a Bitmap, a Drawable, or null.</summary>
        internal Java.Lang.Object Image { get; private set; }

        public void SetImageBitmap(Android.Graphics.Bitmap bm)
        {
            Image = bm;
        }

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            Image = drawable;
        }

        /// <summary>
        /// Empty body: the scale type is ignored, unlike Android, where it sets how the image is
        /// fitted to the view.
        /// </summary>
        public void SetScaleType(ScaleType scaleType)
        {
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            public static readonly ScaleType CenterCrop = new ScaleType();
            public static readonly ScaleType FitCenter = new ScaleType();

            ScaleType()
            {
            }
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public int Progress { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public float Weight { get; set; }
        }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Empty body: nothing scrolls, unlike Android, which moves the content to the given
        /// offset.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
        }
    }

    public class TextSwitcher : FrameLayout
    {
        public TextSwitcher(Context context) : base(context)
        {
        }

        public void SetText(string text)
        {
            TextView t = GetChildAt(0) as TextView;
            if (t != null)
                t.Text = text;
        }
    }

    public class Toast : Java.Lang.Object
    {
        readonly string m_sText;

        Toast(string text)
        {
            m_sText = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            if (!UiThread.IsCurrent)
                throw new InvalidOperationException("Can't toast on a thread that has not called Looper.prepare()");
            return new Toast(text);
        }

        public void Show()
        {
            StandIn.Record("toast: " + m_sText);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
