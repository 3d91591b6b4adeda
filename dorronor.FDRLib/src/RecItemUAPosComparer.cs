/*
 * Orders RecItemUAPos items by elapsed time since recording start, so a sorted list of positions
 * runs in chronological order.
 */
using System;
using System.Collections.Generic;

namespace dorronor.FDRLib
{
    /// <summary>
    /// Comparer for sorting objects of type RecItemUAPos.
    /// </summary>
    internal class RecItemUAPosComparer
      : IComparer<RecItemUAPos>
    {
        #region IComparer<RecItemUAPos> Members

        public int Compare(RecItemUAPos x, RecItemUAPos y)
        {
            // Equal spans give 0; a null item throws when its span is read.
            return TimeSpan.Compare(x.SpanSinceStart, y.SpanSinceStart);
        }

        #endregion IComparer<RecItemUAPos> Members
    }
}
