// Stand-in for Android.Views.ViewPropertyAnimator: the animation starts on the UI thread after the
// current work (as on the next frame), jumps to its end values and tells the listener it started and
// ended.
using Android.Animation;
using Android.Runtime;

namespace Android.Views
{
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View m_oView;
        float? m_fAlpha;
        float? m_fTranslationX;
        Animator.IAnimatorListener m_oListener;
        bool m_bScheduled;

        internal ViewPropertyAnimator(View view)
        {
            m_oView = view;
        }

        public ViewPropertyAnimator SetDuration(long duration)
        {
            return this;
        }

        public ViewPropertyAnimator Alpha(float value)
        {
            m_fAlpha = value;
            Schedule();
            return this;
        }

        public ViewPropertyAnimator TranslationX(float value)
        {
            m_fTranslationX = value;
            Schedule();
            return this;
        }

        public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener)
        {
            m_oListener = listener;
            return this;
        }

        void Schedule()
        {
            if (m_bScheduled)
                return;
            m_bScheduled = true;
            UiThread.Post(Run);
        }

        void Run()
        {
            m_bScheduled = false;
            if (m_fAlpha.HasValue)
                m_oView.Alpha = m_fAlpha.Value;
            if (m_fTranslationX.HasValue)
                m_oView.TranslationX = m_fTranslationX.Value;
            m_fAlpha = null;
            m_fTranslationX = null;
            Animator.IAnimatorListener oListener = m_oListener;
            if (oListener != null)
            {
                // The listener gets null as the animator here, whereas Android passes the running
                // Animator.
                oListener.OnAnimationStart(null);
                oListener.OnAnimationEnd(null);
            }
        }
    }
}
