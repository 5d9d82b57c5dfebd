using Android.Animation;
using Android.Views;

namespace SoldeMex
{
    class DismissAnimatorListenerAdapter : AnimatorListenerAdapter
    {
        private SwipeDismissListViewTouchListener _parent;
        private int _originalHeight;
        public DismissAnimatorListenerAdapter(SwipeDismissListViewTouchListener parent, int originalHeight)
        {
            _parent = parent;
            _originalHeight = originalHeight;
        }

        /// <summary>
        /// Hands the parent the height recorded before the collapse, so it can restore the views
        /// once the animation ends.
        /// </summary>
        public override void OnAnimationEnd(Animator animation)
        {
            base.OnAnimationEnd(animation);
            _parent.DismissAnimationEnded(_originalHeight);
        }
    }
}
