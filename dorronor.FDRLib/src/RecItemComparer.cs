using System;
using System.Collections.Generic;

namespace dorronor.FDRLib
{
    /// <summary>
    /// Comparer for sorting objects of type RecItem.
    /// </summary>
    public class RecItemComparer
      : IComparer<RecItem>
    {
        #region IComparer<RecItem> Members

        public int Compare(RecItem x, RecItem y)
        {
            // Ordering uses SpanSinceStart alone, so the start item (time zero) sorts first. Other
            // items at zero compare equal to it.
            return TimeSpan.Compare(x.SpanSinceStart, y.SpanSinceStart);
        }

        #endregion IComparer<RecItem> Members
    }
}
