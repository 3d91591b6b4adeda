using System;

namespace dorronor.FDRLib
{
    /// <summary>
    /// Recording start recordable item.
    /// </summary>
    [Serializable]
    public class RecItemStart
      : RecItem
    {
        #region Constants

        /// <summary>
        /// Export tag for recording start date (yyyy-MM-dd).
        /// </summary>
        private const string TagStartDate = "date";
        /// <summary>
        /// Export tag for recording start time (hh:mm:ss).
        /// </summary>
        private const string TagStartTime = "time";
        /// <summary>
        /// Export tag for recording start time [msec].
        /// </summary>
        private const string TagStartTimeMilliSec = "milliSec";
        /// <summary>
        /// Export tag for recording frequency [sec].
        /// </summary>
        internal const string TagRecordingFrequency = "recordFreq";
        #endregion Constants

        #region Members

        private DateTime _startTime;
        private float _recordingFrequency;
        /// <summary>
        /// Set only by Parse. This marks a start item that was read from text rather than created
        /// during recording.
        /// </summary>
        private bool _wasImported;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialises a new instance of RecItemStart class.
        /// </summary>
        /// <param name="pRecFrequency">recording fequency as delivered by Parent FSFDRecorder.</param>
        public RecItemStart(float pRecFrequency)
          : base(TimeSpan.Zero)
        {
          // The start time is taken from local wall-clock time at construction.
          _startTime=DateTime.Now;
          _recordingFrequency=pRecFrequency;
        }

        /// <summary>
        /// Initialises a new instance of RecItemStart class.
        /// </summary>
        /// <param name="pRecFrequency">recording fequency as delivered by Parent FSFDRecorder.</param>
        /// <param name="pStartTime">recording start time.</param>
        public RecItemStart(float pRecFrequency,DateTime pStartTime)
          : base(TimeSpan.Zero)
        {
          _startTime=pStartTime;
          _recordingFrequency=pRecFrequency;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Retrieves the start time of recording.
        /// </summary>
        public DateTime StartTime
        {
          get { return _startTime; }
        }

        /// <summary>
        /// Get/set recording frequency.
        /// </summary>
        public float RecordingFrequency
        {
          get { return _recordingFrequency; }
          internal set { _recordingFrequency=value; }
        }

        /// <summary>
        /// Get/set if instance was imported.
        /// </summary>
        public bool WasImported
        {
          get { return _wasImported; }
          protected set { _wasImported=value; }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Retrieves the export header string.
        /// </summary>
        protected override string GetExportStringHeader()
        {
          return String.Format(
            FormatString,
            base.GetExportStringHeader(),
            TagStartDate,
            TagStartTime,
            TagStartTimeMilliSec,
            TagRecordingFrequency
            );
        }

        /// <summary>
        /// Retrieves the export data string.
        /// </summary>
        protected override string GetExportStringData()
        {
          // StartTime is passed twice on purpose: the format string renders it once as a date
          // ("d") and once as a time ("T"). Milliseconds are written separately because "T" drops
          // them.
          return String.Format(
            ExpOptions.ExpCultureInfo,
            this.FormatString,
            base.GetExportStringData(),
            this.StartTime,
            this.StartTime,
            this.StartTime.Millisecond,
            this.RecordingFrequency
            );
        }

        #endregion Overrides

        #region External Methods

        /// <summary>
        /// Imports data from export string.
        /// </summary>
        /// <param name="pHeaderTags">the array with all header tags.</param>
        /// <param name="pDataStrings">the array with all data strings.</param>
        public static RecItemStart Parse(String[] pHeaderTags,String[] pDataStrings)
        {
          ExpOptions.CheckParseParameters(pHeaderTags,pDataStrings);
          // A missing date or time column falls back to the current local date or time of day.
          DateTime startDate=DateTime.Now.Date;
          TimeSpan startTime=DateTime.Now.TimeOfDay;
          int startTimeMilliSec=0;
          // A missing frequency column leaves -1, which marks the value as unspecified. It is not
          // checked here.
          float recFrequency=-1;

          for(int ii=0; ii<pDataStrings.Length; ii++)
          { // Loop over all data strings (one time per header tag)
            if(pHeaderTags[ii].Equals(TagStartDate,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to start date
              // Only the date part of this value is meaningful, because the time of day is added
              // from the separate time column.
              startDate=ExpOptions.ParseDateTime(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagStartTime,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to start time
              startTime=ExpOptions.ParseTimeSpan(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagStartTimeMilliSec,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to start time milli seconds
              startTimeMilliSec=ExpOptions.ParseInt(pHeaderTags[ii],pDataStrings[ii],0,999);
            }
            else if(pHeaderTags[ii].Equals(TagRecordingFrequency,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to recording frequency
              recFrequency=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii]);
            }
          } // Loop over all data strings (one time per header tag)
          // Create import value
          DateTime startTimeStamp=startDate+startTime;
          startTimeStamp=startTimeStamp.AddMilliseconds(startTimeMilliSec);
          RecItemStart tmpObj=new RecItemStart(recFrequency,startTimeStamp);
          // Parse is the only code that sets this flag. It is possible from here because the
          // setter is protected.
          tmpObj.WasImported=true;
          return tmpObj;
        }


        #endregion External Methods

        #region Private Properties

        /// <summary>
        /// Retrieves the export key name.
        /// </summary>
        protected override string ExportKey
        {
          get { return ExpOptions.TagStart; }
        }

        /// <summary>
        /// Retrieves the data format string.
        /// </summary>
        private string FormatString
        {
          get
          {
            if(ExpOptions.ExpUseTabSeparator)
            {
              return FormatTabs;
            }
            return FormatBlanks;
          }
        }
        /// <summary>
        /// Retrieves the data format string for tab separated export.
        /// </summary>
        private string FormatTabs
        {
          get
          {
            // The "d" and "T" formats depend on ExpCultureInfo. Import must parse them with a
            // compatible culture, or the round trip breaks.
            return "{0}" +
              "\t{1:d}" +
              "\t{2:T}" +
              "\t{3}" +
              "\t{4:F3}"
              ;
          }
        }
        /// <summary>
        /// Retrieves the data format string for blank separated export.
        /// </summary>
        private string FormatBlanks
        {
          get
          {
            return "{0} " +
              "{1,-10:d} " +
              " {2,-10:T} " +
              " {3,-10} " +
              " {4,10:F3} "
              ;
          }
        }

        #endregion Private Properties
    }
}
