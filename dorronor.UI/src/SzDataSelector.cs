/*
 * Filters a bound list of items by two string criteria and keeps the lists that offer those
 * criteria for selection. The constructor copies the items into a master list that filtering never
 * changes. The first criterion list is built from all items, the second from the items currently
 * shown. filterList rebuilds the shown list from the master, remembers the criteria in use and
 * raises SelectionChanged. A per-item "all" value, read from the first item, matches every item.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;
using dorronor.Utils;

namespace dorronor.UI
{
    public class SzDataSelector<T> where T : SzISelectable
    {
        #region Private variables

        /// <summary>
        /// Master copy taken once in the constructor; every filter run starts from it.
        /// </summary>
        List<T>                 _listAll;
        SzBindingList<T>        _listSel;

        BindingList<String>     _listCrit1;
        BindingList<String>     _listCrit2;

        string                  _curFilteredCrit1;
        string                  _curFilteredCrit2;

        Boolean                 _isLoaded;

        #endregion

        #region Public properties

        public int CountOriginalList
        {
            get { return _listAll.Count; }
        }
        public int CountCurrentList
        {
            get { return _listSel.Count; }
        }

        /// <summary>
        /// The "all" value is read from the first item, so all items are expected to share it. An
        /// empty list yields an empty string.
        /// </summary>
        public string strAllCrit1
        {
            get
            {
                if (_listAll.Count <= 0)
                    return String.Empty;
                return _listAll[0].strAllCrit1;
            }
        }

        public string strAllCrit2
        {
            get
            {
                if (_listAll.Count <= 0)
                    return String.Empty;
                return _listAll[0].strAllCrit2;
            }
        }

        public string curFilteredCrit1
        {
            get { return _curFilteredCrit1; }
        }

        public string curFilteredCrit2
        {
            get { return _curFilteredCrit2; }
        }

        #endregion

        #region Event handling

        [Browsable(true)]
        public event EventHandler SelectionChanged;

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        #endregion

        #region Ctors

        public SzDataSelector(SzBindingList<T> listSel,
                              BindingList<String> listCrit1,
                              BindingList<String> listCrit2)
        {
            _listSel = listSel;
            _listCrit1 = listCrit1;
            _listCrit2 = listCrit2;

            // Copies into a separate list so that clearing the bound list during filtering does
            // not empty the master.
            T[] arr = new T[_listSel.Count];
            _listSel.CopyTo(arr, 0);
            _listAll = new List<T>(arr);

            // Starts at "all" for both criteria, so a first filter request for "all"/"all" returns
            // early.
            _curFilteredCrit1 = strAllCrit1;
            _curFilteredCrit2 = strAllCrit2;

            setUpListCrit1();
            setUpListCrit2();

            // Set last: filterList does nothing until the object is fully built.
            _isLoaded = true;
        }

        #endregion

        #region setUpListCrit1, setUpListCrit2

        private void setUpListCrit1()
        {
            // The SortedList serves as a sorted set; a repeated value just overwrites its key. For
            // selCrit1 values "B","A","B" the list becomes all, A, B.
            SortedList<string, int> slstCrit1 = new SortedList<string, int>();

            foreach (T item in _listAll)
            {
                slstCrit1[item.selCrit1] = 0;
            }

            // Events are switched off while the list is rebuilt, and one ResetBindings afterwards
            // refreshes bound controls a single time.
            _listCrit1.RaiseListChangedEvents = false;

            _listCrit1.Clear();

            _listCrit1.Add(strAllCrit1);

            foreach (String str in slstCrit1.Keys)
            {
                _listCrit1.Add(str);
            }

            _listCrit1.RaiseListChangedEvents = true;
            _listCrit1.ResetBindings();
        }

        private void setUpListCrit2()
        {
            SortedList<string, int> slstCrit2 = new SortedList<string, int>();

            // Read from the shown items, so after a crit1 filter only the crit2 values still
            // present are offered.
            foreach (T item in _listSel)
            {
                slstCrit2[item.selCrit2] = 0;
            }

            _listCrit2.RaiseListChangedEvents = false;

            _listCrit2.Clear();

            _listCrit2.Add(strAllCrit2);

            foreach (String str in slstCrit2.Keys)
            {
                _listCrit2.Add(str);
            }

            _listCrit2.RaiseListChangedEvents = true;
            _listCrit2.ResetBindings();
        }

        #endregion

        #region filterList

        /// <summary>
        /// Filtering by crit1 alone resets crit2 to "all" and then rebuilds the crit2 list from the
        /// result.
        /// </summary>
        public void filterList(string crit1)
        {
            Cursor.Current = Cursors.WaitCursor;

            filterList(_listAll, crit1, this.strAllCrit2);
            setUpListCrit2();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Unlike the one-argument form, this one leaves the crit2 choices as they are.
        /// </summary>
        public void filterList(string crit1, string crit2)
        {
            Cursor.Current = Cursors.WaitCursor;

            filterList(_listAll, crit1, crit2);

            Cursor.Current = Cursors.Default;
        }

        private void filterList(List<T> e,
                                string pCrit1,
                                string pCrit2)
        {
            if (!_isLoaded)
                return;

            // Same criteria as last time: the list is not rebuilt and no SelectionChanged is
            // raised.
            if (_curFilteredCrit1==pCrit1 && _curFilteredCrit2==pCrit2)
                return;

            _curFilteredCrit1 = (String)pCrit1.Clone();
            _curFilteredCrit2 = (String)pCrit2.Clone();

            _listSel.RemoveSort();
            _listSel.RaiseListChangedEvents = false;

            _listSel.Clear();

            foreach (T item in e)
            {
                // An item is kept when each criterion is either "all" or equal to the item's
                // value. With crit1 "A" and crit2 "all", every item whose selCrit1 is "A" is kept.
                if (pCrit1 == strAllCrit1 || item.selCrit1 == pCrit1)
                    if (pCrit2 == strAllCrit2 || item.selCrit2 == pCrit2)
                        _listSel.Add(item);
            }

            _listSel.RaiseListChangedEvents = true;
            _listSel.ResetBindings();

            // Raised only after the shown list has actually been rebuilt.
            OnSelectionChanged(new EventArgs());
        }

        #endregion
    }
}
