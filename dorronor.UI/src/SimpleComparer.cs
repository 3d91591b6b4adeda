using System;
using System.Collections;
using System.ComponentModel;

namespace dorronor.UI
{
	/// <summary>
	/// Class used to sort the BindingList collection internally.
	/// </summary>
	internal class SimpleComparer : IComparer
	{
		/// <summary>
		/// Compares two list items by one property, always putting empty values last.
		/// </summary>
		private ListSortDescription _listSortDescription;

		public SimpleComparer(PropertyDescriptor propertyDescriptor, ListSortDirection listSortDirection)
		{
			_listSortDescription = new ListSortDescription(propertyDescriptor, listSortDirection);
		}

		public SimpleComparer(ListSortDescription listSortDescription)
		{
			_listSortDescription = listSortDescription;
		}

		public int Compare(object x, object y)
		{
			object xValue = _listSortDescription.PropertyDescriptor.GetValue(x);
			object yValue = _listSortDescription.PropertyDescriptor.GetValue(y);

			// Null, DBNull and values that are not IComparable all count as empty.
			bool xIsNull = (xValue == DBNull.Value) || (xValue == null) || !(xValue is IComparable);
			bool yIsNull = (yValue == DBNull.Value) || (yValue == null) || !(yValue is IComparable);
			// ("if" statements inverted to take nulls into consideration)
			if (xIsNull)
			{
				// If yValue is null both are null
				if (yIsNull) return 0;
				// Empty sorts after a real value, and the sort direction does not change this.
				return 1;
			}
			if (yIsNull)
				return -1;

			// Get result from IComparable
			return GetComparableComparison((IComparable)xValue, (IComparable)yValue);
		}

		/// <summary>
		/// Only a non-zero result is negated, so equal values stay 0 when descending.
		/// </summary>
		private int GetComparableComparison(IComparable x, IComparable y)
		{
			int comparerResult = x.CompareTo(y);
			if (comparerResult != 0)
				// If not 0 then use it and reverse if descending
				comparerResult = _listSortDescription.SortDirection == ListSortDirection.Ascending
				 ? comparerResult : -comparerResult;
			return comparerResult;
		}

	}
}
