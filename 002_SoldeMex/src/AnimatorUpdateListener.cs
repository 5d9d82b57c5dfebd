/*
 * Resizes a view during a height animation: on each frame it casts the animator's current value to
 * int, writes it into the shared layout params and reapplies them so the view is laid out again.
 */
using System;
using Android.Animation;
using Android.Views;

namespace SoldeMex
{
    class AnimatorUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
    {
        private View dismissView;
        private ViewGroup.LayoutParams lp;
        public AnimatorUpdateListener(View dismissView, ViewGroup.LayoutParams lp)
        {
            this.dismissView = dismissView;
            this.lp = lp;
        }

        public void OnAnimationUpdate(ValueAnimator valueAnimator)
        {
            lp.Height = (int)valueAnimator.AnimatedValue;
            dismissView.LayoutParameters = lp;
        }
    }
}
