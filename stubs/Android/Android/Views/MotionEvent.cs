// Stand-ins for Android.Views.MotionEvent and ViewConfiguration: the touch events the start program
// feeds to a view (the swipe command), and the touch slop of the stand-in's screen (density 1).
using System;

namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float m_fX;
        readonly float m_fY;

        MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y)
        {
            Action = action;
            m_fX = x;
            m_fY = y;
        }

        public MotionEventActions Action { get; private set; }

        public MotionEventActions ActionMasked
        {
            get { return Action & MotionEventActions.Mask; }
        }

        public float GetX()
        {
            return m_fX;
        }

        public float GetY()
        {
            return m_fY;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            // Down time, event time and meta state are dropped here; Android keeps them in the
            // event.
            return new MotionEvent(downTime, eventTime, action, x, y);
        }

        public void Recycle()
        {
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Mask = 255
    }

    [Flags]
    public enum MetaKeyStates
    {
    }

    public class ViewConfiguration : Java.Lang.Object
    {
        static readonly ViewConfiguration s_oConfiguration = new ViewConfiguration();

        ViewConfiguration()
        {
        }

        public static ViewConfiguration Get(Android.Content.Context context)
        {
            return s_oConfiguration;
        }

        /// <summary>Android's touch slop, 8 dp.</summary>
        public int ScaledTouchSlop
        {
            get { return 8; }
        }
    }
}
