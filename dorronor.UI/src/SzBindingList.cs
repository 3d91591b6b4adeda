using System.Collections.Generic;
using System;
using System.ComponentModel;

namespace dorronor.UI
{
	[Serializable()]
	public class SzBindingList<T> : BindingList<T>, ITypedList
	{
		[NonSerialized]
		private ListSortDescription _listSortDescription;

		public SzBindingList()
			: base()
		{
		}

		public SzBindingList(IList<T> list)
			: base(list)
		{
		}

		/// <summary>
		/// Bound controls take the properties of T, not those of the first item, so that items of
		/// several types derived from T share the columns (Mono's grid reads the first item's).
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(T));
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return typeof(T).Name;
		}

		/// <summary>
		/// Enables sorting through ApplySortCore for bound grids.
		/// </summary>
		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		/// <summary>
		/// Sorted while a sort is stored, so a bound grid shows it and toggles its direction.
		/// </summary>
		protected override bool IsSortedCore
		{
			get { return HasSortCriteria; }
		}

		protected override ListSortDirection SortDirectionCore
		{
			get
			{
				if (_listSortDescription != null)
				{
					return _listSortDescription.SortDirection;
				}

				return ListSortDirection.Ascending;
			}
		}

		protected override PropertyDescriptor SortPropertyCore
		{
			get
			{
				if (_listSortDescription != null)
				{
					return _listSortDescription.PropertyDescriptor;
				}

				return null;
			}
		}

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			if (prop == null)
			{
				// A null property clears the stored sort without reordering the items.
				_listSortDescription = null;
				return;
			}

			// Save last sort
			_listSortDescription = new ListSortDescription(prop, direction);

			// Actual sort
			if (this.Count > 1)
			{
				T[] items = new T[this.Count];
				base.CopyTo(items, 0);
				// Items are copied, sorted and written back, keeping this list instance bound.
				Array.Sort(items, new SimpleComparer(_listSortDescription));

				bool raiseListChangedEventsBefore = RaiseListChangedEvents;
				// Change notifications are off during write-back so binding does not get one event
				// per item.
				RaiseListChangedEvents = false;
				for (int i = 0; i < items.Length; i++)
				{
					this[i] = items[i];
				}
				RaiseListChangedEvents = raiseListChangedEventsBefore;
			}
			// The new order is announced once, so bound controls show it.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Sort the bindinglist by a given property and direction
		/// </summary>
		/// <param name="SortPropertyName"></param>
		/// <param name="direction"></param>
		public void Sort(string SortPropertyName, ListSortDirection direction)
		{
			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(typeof(T));
			PropertyDescriptor prop = coll.Find(SortPropertyName, false);
			// An unknown property name is ignored and leaves the current order.
			if (prop == null)
			{
				return;
			}

			ApplySortCore(prop, direction);
		}

		/// <summary>
		/// Revert last sort
		/// </summary>
		public void SortRefresh()
		{
			// Exit if no sort
			if (!HasSortCriteria)
			{
				return;
			}

			// Reapplies the stored sort, for example after items were added or edited.
			ApplySortCore(_listSortDescription.PropertyDescriptor, _listSortDescription.SortDirection);
		}

		public bool HasSortCriteria
		{
			get { return (_listSortDescription != null); }
		}

		protected override void RemoveSortCore()
		{
			// Forgets the sort settings only; the current item order stays as it is.
			_listSortDescription = null;
		}

		/// <summary>
		/// Removes applied sort
		/// </summary>
		public void RemoveSort()
		{
			RemoveSortCore();
		}
	}
}
