using System;
using System.Collections.Generic;
using Android.Animation;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace SoldeMex
{
    /// <summary>
    /// Lets the rows of a ListView be swiped left or right to dismiss them. A row dragged further
    /// than half the list width slides out, then collapses (DownAnimatorListenerAdapter calls
    /// PerformDismiss); once every collapse has ended the owner's onDismiss gets the positions,
    /// highest first. A shorter drag slides the row back. Taps and long presses are left to the
    /// ListView.
    /// </summary>
    class SwipeDismissListViewTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private int mSlop;
        private long mAnimationTime;

        private ListView mListView;
        private IDismissCallbacks mCallbacks;
        private int mViewWidth = 1;

        private List<PendingDismissData> mPendingDismisses = new List<PendingDismissData>();
        /// <summary>
        /// Rows between release and the end of their collapse. It is counted from the release, so
        /// rows still sliding out hold back onDismiss and no position goes stale.
        /// </summary>
        private int mDismissAnimationRefCount = 0;

        private float mDownX;
        private bool mSwiping;
        private View mDownView;
        private int mDownPosition;

        public SwipeDismissListViewTouchListener(ListView listView, IDismissCallbacks callbacks)
        {
            mSlop = ViewConfiguration.Get(listView.Context).ScaledTouchSlop;
            mAnimationTime = listView.Context.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
            mListView = listView;
            mCallbacks = callbacks;
        }

        public bool OnTouch(View view, MotionEvent motionEvent)
        {
            if (mViewWidth < 2)
                mViewWidth = mListView.Width;

            switch (motionEvent.ActionMasked)
            {
                case MotionEventActions.Down:
                    // Remember the row under the finger, if it may be dismissed.
                    mDownPosition = mListView.PointToPosition((int)motionEvent.GetX(), (int)motionEvent.GetY());
                    if (mDownPosition != AdapterView.InvalidPosition && mCallbacks.canDismiss(mDownPosition))
                    {
                        mDownView = mListView.GetChildAt(mDownPosition - mListView.FirstVisiblePosition);
                        mDownX = motionEvent.GetX();
                    }
                    // Not consumed, so the ListView still sees taps and long presses.
                    return false;

                case MotionEventActions.Move:
                    if (mDownView == null)
                        break;
                    float deltaX = motionEvent.GetX() - mDownX;
                    if (!mSwiping && Math.Abs(deltaX) > mSlop)
                    {
                        mSwiping = true;
                        mListView.RequestDisallowInterceptTouchEvent(true);
                        // Cancel the ListView's own handling of the touch (highlight, long press).
                        cancelListViewTouch();
                    }
                    if (mSwiping)
                    {
                        mDownView.TranslationX = deltaX;
                        mDownView.Alpha = Math.Max(0f, Math.Min(1f, 1f - 2f * Math.Abs(deltaX) / mViewWidth));
                        return true;
                    }
                    break;

                case MotionEventActions.Up:
                    if (mDownView != null && mSwiping)
                    {
                        float deltaXUp = motionEvent.GetX() - mDownX;
                        if (Math.Abs(deltaXUp) > mViewWidth / 2)
                        {
                            mDismissAnimationRefCount++;
                            mDownView.Animate().TranslationX(deltaXUp > 0 ? mViewWidth : -mViewWidth).Alpha(0).SetDuration(mAnimationTime).SetListener(new DownAnimatorListenerAdapter(this, mDownView, mDownPosition));
                        }
                        else
                        {
                            mDownView.Animate().TranslationX(0).Alpha(1).SetDuration(mAnimationTime).SetListener(null);
                        }
                    }
                    resetTouch();
                    break;

                case MotionEventActions.Cancel:
                    if (mDownView != null && mSwiping)
                        mDownView.Animate().TranslationX(0).Alpha(1).SetDuration(mAnimationTime).SetListener(null);
                    resetTouch();
                    break;
            }
            return false;
        }

        /// <summary>
        /// The row has slid out: collapse its height to nothing, then DismissAnimationEnded.
        /// </summary>
        public void PerformDismiss(View dismissView, int dismissPosition)
        {
            ViewGroup.LayoutParams lp = dismissView.LayoutParameters;
            int originalHeight = dismissView.Height;

            ValueAnimator animator = ValueAnimator.OfInt(originalHeight, 1);
            animator.SetDuration(mAnimationTime);
            animator.AddListener(new DismissAnimatorListenerAdapter(this, originalHeight));
            animator.AddUpdateListener(new AnimatorUpdateListener(dismissView, lp));

            mPendingDismisses.Add(new PendingDismissData(dismissPosition, dismissView));
            animator.Start();
        }

        /// <summary>
        /// When the last pending collapse ends, tells the owner which rows went (highest first) and
        /// restores the row views, which the ListView reuses.
        /// </summary>
        public void DismissAnimationEnded(int originalHeight)
        {
            mDismissAnimationRefCount--;
            if (mDismissAnimationRefCount > 0)
                return;

            mPendingDismisses.Sort();
            int[] dismissPositions = new int[mPendingDismisses.Count];
            for (int i = 0; i < mPendingDismisses.Count; i++)
                dismissPositions[i] = mPendingDismisses[i].position;
            mCallbacks.onDismiss(mListView, dismissPositions);

            foreach (PendingDismissData pendingDismiss in mPendingDismisses)
            {
                pendingDismiss.view.Alpha = 1f;
                pendingDismiss.view.TranslationX = 0;
                ViewGroup.LayoutParams lp = pendingDismiss.view.LayoutParameters;
                lp.Height = originalHeight;
                pendingDismiss.view.LayoutParameters = lp;
            }

            cancelListViewTouch();
            mPendingDismisses.Clear();
        }

        private void cancelListViewTouch()
        {
            long lTime = SystemClock.UptimeMillis();
            MotionEvent cancelEvent = MotionEvent.Obtain(lTime, lTime, MotionEventActions.Cancel, 0, 0, 0);
            mListView.OnTouchEvent(cancelEvent);
            cancelEvent.Recycle();
        }

        private void resetTouch()
        {
            mDownX = 0;
            mDownView = null;
            mDownPosition = AdapterView.InvalidPosition;
            mSwiping = false;
        }
    }
}
