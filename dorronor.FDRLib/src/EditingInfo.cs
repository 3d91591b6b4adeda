using System;
using System.Collections.Generic;

namespace dorronor.FDRLib
{
    /// <summary>
    /// What the user edited on a flight log: the chosen interval and the user marks. Saved with
    /// the log in its .fltedt file.
    /// </summary>
    [Serializable]
    public class EditingInfo : ICloneable, IComparable<EditingInfo>
    {
        private TimeSpan _intervalBeg = TimeSpan.Zero;
        private TimeSpan _intervalEnd = TimeSpan.Zero;
        private List<MarkUserDef> _marksUserDef = new List<MarkUserDef>();

        public TimeSpan IntervalBeg
        {
            get { return _intervalBeg; }
            set { _intervalBeg = value; }
        }

        public TimeSpan IntervalEnd
        {
            get { return _intervalEnd; }
            set { _intervalEnd = value; }
        }

        public List<MarkUserDef> MarksUserDef
        {
            get { return _marksUserDef; }
        }

        /// <summary>
        /// A deep copy: the marks are copied too, without their subscribers, so the copy can be
        /// saved while the originals are bound to the window.
        /// </summary>
        public object Clone()
        {
            EditingInfo res = (EditingInfo)MemberwiseClone();
            res._marksUserDef = new List<MarkUserDef>(_marksUserDef.Count);
            foreach (MarkUserDef mark in _marksUserDef)
                res._marksUserDef.Add((MarkUserDef)mark.Clone());
            return res;
        }

        /// <summary>
        /// 0 when interval and marks (time stamps and texts, in order) are the same.
        /// </summary>
        public int CompareTo(EditingInfo pOther)
        {
            if (pOther == null) return 1;
            int res = _intervalBeg.CompareTo(pOther._intervalBeg);
            if (res == 0) res = _intervalEnd.CompareTo(pOther._intervalEnd);
            if (res == 0) res = _marksUserDef.Count.CompareTo(pOther._marksUserDef.Count);
            for (int i = 0; res == 0 && i < _marksUserDef.Count; i++)
            {
                res = _marksUserDef[i].TimeStamp.CompareTo(pOther._marksUserDef[i].TimeStamp);
                if (res == 0) res = string.CompareOrdinal(_marksUserDef[i].InfoText, pOther._marksUserDef[i].InfoText);
            }
            return res;
        }
    }
}
