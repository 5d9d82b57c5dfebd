using Android.Widget;

namespace SoldeMex
{
    /// <summary>
    /// What SwipeDismissListViewTouchListener asks of its owner.
    /// </summary>
    public interface IDismissCallbacks
    {
        /// <summary>
        /// Whether the row at this position may be swiped away.
        /// </summary>
        bool canDismiss(int position);

        /// <summary>
        /// The rows were swiped away. Positions come highest first, so removing them in the order
        /// given keeps the remaining ones valid.
        /// </summary>
        void onDismiss(ListView listView, int[] reverseSortedPositions);
    }
}
