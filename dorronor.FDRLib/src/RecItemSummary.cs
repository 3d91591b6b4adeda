/*
 * Holds a recording's summary: start time, aircraft title and whether it was imported, with the
 * duration kept as the base SpanSinceStart; the recorder builds it when recording ends and passes
 * it to the flight log.
 */
#region namespaces
using System;
#endregion

namespace dorronor.FDRLib {
    [Serializable]
    public class RecItemSummary : RecItem {
        /// <summary>
        /// The duration is stored as the base span, so SpanSinceStart here means total recorded
        /// time.
        /// </summary>
        public RecItemSummary( TimeSpan pDuration, DateTime pStartTime, string pAcftTitle, bool pWasImported )
            : base( pDuration ) {
            this._startTime = pStartTime;
            this._acftTitle = pAcftTitle;
            this._wasImported = pWasImported;
        }

        private DateTime _startTime;
        public DateTime StartTime {
            get { return _startTime; }
        }

        private string _acftTitle;
        public string AcftTitle {
            get { return _acftTitle; }
            set { _acftTitle = value; }
        }

        private bool _wasImported;
        public bool WasImported {
            get { return _wasImported; }
        }
    }
}
