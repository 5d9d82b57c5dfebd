/*
 * When the animation it is attached to finishes, it calls the swipe-dismiss listener's
 * PerformDismiss with the view and list position captured at construction, so the dismissal goes
 * ahead only after the animation completes.
 */
using Android.Animation;
using Android.Views;

namespace SoldeMex
{
    class DownAnimatorListenerAdapter : AnimatorListenerAdapter
    {
        private View _downView;
        private int _downPosition;
        private SwipeDismissListViewTouchListener _parent;

        public DownAnimatorListenerAdapter(SwipeDismissListViewTouchListener parent, View downView, int downPosition)
        {
            _downView = downView;
            _parent = parent;
            _downPosition = downPosition;
        }

        public override void OnAnimationEnd(Animator animation)
        {
            base.OnAnimationEnd(animation);
            _parent.PerformDismiss(_downView, _downPosition);
        }
    }
}
