// Stand-in for Android.Animation (Mono.Android): Animator and its listener interface,
// AnimatorListenerAdapter, and ValueAnimator.OfInt, which steps its value on the UI thread
// (Android.Runtime.UiThread.PostDelayed, one step per 16 ms frame, accelerating then
// decelerating as Android's default interpolator does) and then calls OnAnimationEnd.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }

        internal readonly List<IAnimatorListener> Listeners = new List<IAnimatorListener>();

        public void AddListener(IAnimatorListener listener)
        {
            Listeners.Add(listener);
        }
    }

    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation)
        {
        }

        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationRepeat(Animator animation)
        {
        }

        public virtual void OnAnimationStart(Animator animation)
        {
        }
    }

    public class ValueAnimator : Animator
    {
        public interface IAnimatorUpdateListener
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }

        const long FrameMs = 16;

        readonly int[] values;
        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
        long duration = 300;
        int current;

        ValueAnimator(int[] values)
        {
            if (values == null || values.Length == 0)
                throw new ArgumentException("ValueAnimator needs at least one value");
            this.values = values;
            current = values[0];
        }

        /// <summary>An animator from the first value to the last, through the others.</summary>
        public static ValueAnimator OfInt(params int[] values)
        {
            return new ValueAnimator(values);
        }

        /// <summary>The current value, a Java.Lang.Object holding an int (cast it with (int)).</summary>
        public Java.Lang.Object AnimatedValue
        {
            get { return current; }
        }

        public ValueAnimator SetDuration(long duration)
        {
            if (duration < 0)
                throw new ArgumentException("Animators cannot have negative duration: " + duration);
            this.duration = duration;
            return this;
        }

        public void AddUpdateListener(IAnimatorUpdateListener listener)
        {
            updateListeners.Add(listener);
        }

        /// <summary>OnAnimationStart now; then on the UI thread one update per frame up to the last value, then OnAnimationEnd.</summary>
        public void Start()
        {
            foreach (IAnimatorListener listener in Listeners.ToArray())
                listener.OnAnimationStart(this);
            long frames = Math.Max(1, duration / FrameMs);
            Step(0, frames);
        }

        void Step(long frame, long frames)
        {
            current = ValueAt(frame >= frames ? 1.0 : (double)frame / frames);
            foreach (IAnimatorUpdateListener listener in updateListeners.ToArray())
                listener.OnAnimationUpdate(this);
            if (frame >= frames)
            {
                foreach (IAnimatorListener listener in Listeners.ToArray())
                    listener.OnAnimationEnd(this);
                return;
            }
            UiThread.PostDelayed(() => Step(frame + 1, frames), FrameMs);
        }

        // The value at elapsed fraction t, after the accelerate-decelerate interpolator.
        int ValueAt(double t)
        {
            if (values.Length == 1 || t >= 1.0)
                return values[values.Length - 1];
            double f = Math.Cos((t + 1) * Math.PI) / 2.0 + 0.5;
            double position = f * (values.Length - 1);
            int i = Math.Min((int)position, values.Length - 2);
            double local = position - i;
            return values[i] + (int)((values[i + 1] - values[i]) * local);
        }
    }
}
