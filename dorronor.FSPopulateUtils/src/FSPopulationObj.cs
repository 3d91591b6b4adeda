/*
 * Wraps one SimObjCrea held in a shared list, exposing its values read-only and its 1-based
 * position in that list as LfdNr, which can also be changed to reorder the list. Change
 * notifications from the wrapped object are passed on as this object's own, but only for property
 * names that this object's runtime type has. Several wrappers can share one list, so moving one
 * object shifts the positions of the others without notifying them; ResetBindingLfdNr raises the
 * LfdNr notification on demand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using dorronor.SimObjects;


namespace dorronor.FSPopulateUtils
{
    [System.Diagnostics.DebuggerDisplay("Name = {DisplayName}, LfdNr = {LfdNr}")]
    public class FSPopulationObj : INotifyPropertyChanged
    {
        protected SimObjCrea _simObj;
        
        private IList<SimObjCrea> _simObjList;

        /// <summary>
        /// Both arguments are required. The given list itself is stored, so later changes to it
        /// show up in LfdNr.
        /// </summary>
        public FSPopulationObj(IList<SimObjCrea> pSimObjList, SimObjCrea pSimObj)
        {
            if (pSimObjList == null) throw new ArgumentNullException("pSimObjList");
            if (pSimObj == null) throw new ArgumentNullException("pSimObj");
            _simObjList = pSimObjList;
            _simObj = pSimObj;
            
            _simObj.PropertyChanged += new PropertyChangedEventHandler(_simObj_PropertyChanged);
        }


        public SimObjCrea SimObj
        {
            get { return _simObj; }
        }
        
        [Category("Data")]
        public int LfdNr
        {
            // IndexOf is 0-based, so the third item (index 2) gives 3; an object not in the list
            // gives -1 + 1 = 0.
            get { return _simObjList.IndexOf(_simObj) + 1; }
            set 
            {
                if (value == this.LfdNr) return;
                int i = value - 1;
                // Checked against the count before removal, so valid values run from 1 to Count.
                if ((i < 0) || (i >= _simObjList.Count)) throw new ArgumentOutOfRangeException("LfdNr");
                // Removing first and then inserting at i puts the object exactly at position
                // value. With 4 items, moving from 1 to 4: i = 3, the list shrinks to 3, and
                // Insert(3) appends, giving LfdNr 4.
                _simObjList.Remove(_simObj);
                _simObjList.Insert(i, _simObj);
                this.OnPropertyChanged("LfdNr");
            }
        }


        public string DisplayName
        {
            get { return _simObj.DisplayName; }
        }

        public bool ExistsInFS
        {
            get { return _simObj.ExistsInFS; }
        }

        public string LatitudeString
        {
            get { return _simObj.LatitudeString; }
        }

        public string LongitudeString
        {
            get { return _simObj.LongitudeString; }
        }

        public double? heading
        {
            get { return _simObj.heading; }
        }

        public double? altitude
        {
            get { return _simObj.altitude; }
        }

        public double? pitch
        {
            get { return _simObj.pitch; }
        }

        public double? bank
        {
            get { return _simObj.bank; }
        }
        
        public bool engineAutoStart
        {
            get { return _simObj.engineAutoStart; }
        }


        /// <summary>
        /// These nine placeholders return null here; subclasses may override them to supply extra
        /// columns.
        /// </summary>
        public virtual object Reserve1
        {
            get { return null; }
        }

        public virtual object Reserve2
        {
            get { return null; }
        }

        public virtual object Reserve3
        {
            get { return null; }
        }

        public virtual object Reserve4
        {
            get { return null; }
        }

        public virtual object Reserve5
        {
            get { return null; }
        }

        public virtual object Reserve6
        {
            get { return null; }
        }

        public virtual object Reserve7
        {
            get { return null; }
        }

        public virtual object Reserve8
        {
            get { return null; }
        }

        public virtual object Reserve9
        {
            get { return null; }
        }


        /// <summary>
        /// The lookup uses the runtime type, so properties declared by subclasses are forwarded
        /// too.
        /// </summary>
        protected virtual void _simObj_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (this.GetType().GetProperty(e.PropertyName) != null) OnPropertyChanged(e.PropertyName);
        }
        
        public void ResetBindingLfdNr()
        {
            this.OnPropertyChanged("LfdNr");
        }


        #region --- INotifyPropertyChanged Mitglieder ---

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string pPropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
            }
        }

        #endregion
    }
}
