/*
 * Pairs a list position with its view; CompareTo returns other minus this, so sorting puts
 * positions in descending order, e.g. 5 before 3.
 */
using System;
using Android.Views;

namespace SoldeMex
{
    class PendingDismissData : IComparable<PendingDismissData>
    {
        public int position;
        public View view;
        public PendingDismissData(int position, View view)
        {
            this.position = position;
            this.view = view;
        }

        public int CompareTo(PendingDismissData other)
        {
            return other.position - position;
        }
    }
}
