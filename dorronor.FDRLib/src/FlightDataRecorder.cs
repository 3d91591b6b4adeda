/*
 * Records a flight to a binary file and imports flights from tab- or blank-separated text. Start
 * creates a flight log, writes a start item and begins monitoring the user aircraft, whose
 * property changes then become timestamped position items. Items are buffered and serialized in
 * batches to the log's recording stream, and Stop flushes the rest, closes the stream and saves a
 * summary. Import parses a text reader into items and marks, validates and reorders them, and
 * writes them through the same record, flush and summary path. The import exception types carry
 * the line number at fault and build localized messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using dorronor.FSPopulateUtils;
using dorronor.SimConnectUtils;
using dorronor.Utils;
using dorronor.UI;
using dorronor.SimObjects;

namespace dorronor.FDRLib {
    /// <summary>
    /// Subclasses supply the flight log, the user aircraft and optionally their own start item and
    /// import tags; state such as the buffer, the start item and the last position is shared by
    /// recording and import.
    /// </summary>
    public abstract class FlightDataRecorder {
        private BinaryFormatter _binFormatter = new BinaryFormatter();
        private float _recordingFrequency = 1.0f;

        /// <summary>
        /// Buffer size: once this many items are pending, the whole list is serialized in a single
        /// call, so the recording file holds a sequence of serialized lists rather than single
        /// items.
        /// </summary>
        private const int MaxNrRecItems = 1000;
        private List<RecItem> _recordedItems = new List<RecItem>( MaxNrRecItems );

        protected bool _isActive;

        protected abstract FDRFlightLogBase _CreateNewFlightLog();

        public FlightDataRecorder() {
        }

        public virtual void Start() {
            if( _isActive ) { return; }

            // The log is created before anything changes, so a failure here leaves the recorder
            // inactive with its previous state untouched.
            FDRFlightLogBase newFlight = this.CreateNewFlightLog();
            newFlight.SaveFlightFS();
            this.IsActive = true;

            this._recItemStart = this._CreateRecStart();
            this.TimeSpanRecorded = TimeSpan.Zero;
            // FlightLog must be set before the start item is recorded, because RecordItem writes
            // nothing while the log's stream is missing.
            this.FlightLog = newFlight;
            this.RecordItem( this._recItemStart );
            // Monitoring starts last, so position updates only arrive once the start item, and
            // with it TimeStarted, is in place.
            this.StartMonitorPosUserAcft();
        }

        /// <summary>
        /// Creates the log through the subclass and opens its recording stream; if opening fails,
        /// the half-made log is removed and the exception passed on, so no log without a stream is
        /// left behind.
        /// </summary>
        private FDRFlightLogBase CreateNewFlightLog() {
            FDRFlightLogBase newFlight = null;
            try {
                newFlight = this._CreateNewFlightLog();
                newFlight.CreateRecordingFileStream();
            } catch( Exception ex ) {
                if( newFlight != null ) {
                    newFlight.Remove();
                }
                throw ex;
            }
            return newFlight;
        }

        protected virtual RecItemStart _CreateRecStart() {
            return new RecItemStart( this.RecordingFrequency );
        }
        public virtual void Stop() {
            if( !_isActive ) { return; }
            // Monitoring is stopped before flushing, so no position can be added to the buffer
            // after it has been written and the stream closed.
            this.StopMonitorPosUserAcft();
            this.FinishItemRecording();
            // The summary reads TimeSpanRecorded and the last position, so it must follow the
            // flush and come before the recorder is marked inactive.
            this.RecordSummary();
            this.IsActive = false;
        }

        protected abstract SimObjFDR UserAcft { get; }

        protected virtual void StartMonitorPosUserAcft() {
            this.UserAcft.monitorPos( this.RecordingFrequency, false );
        }

        protected virtual void StopMonitorPosUserAcft() {
            this.UserAcft.stopMonitorPos();
        }

        /// <summary>
        /// Writes any buffered items as one final list and closes the recording stream; it does
        /// nothing when there is no log or stream.
        /// </summary>
        private void FinishItemRecording() {
            if( this.FlightLog == null || this.OutputFile == null || this._binFormatter == null ) { return; }
            if( _recordedItems.Count > 0 ) {
                this._binFormatter.Serialize( OutputFile, this._recordedItems );
                this._recordedItems.Clear();
            }

            this.FlightLog.CloseRecordingFileStream();
        }

        protected virtual void RecordSummary() {
            RecItemSummary recItem = this.CreateRecSummary();
            this.FlightLog.UpdateAndSaveSummary( recItem );
        }

        protected RecItemSummary CreateRecSummary() {
            // The aircraft title comes from the most recent position item; with no position
            // recorded it is empty, and without a start item the flight counts as not imported.
            string acftTitle = (this._recItemUAPos != null) ? this._recItemUAPos.DataFDR.title : string.Empty;
            bool wasImported = (this._recItemStart != null) ? this._recItemStart.WasImported : false;
            return new RecItemSummary( this.TimeSpanRecorded, this.TimeStarted, acftTitle, wasImported );
        }

        protected void UserAcft_PropertyChanged( object sender, PropertyChangedEventArgs e ) {
            // Only a change notification with an empty property name, which stands for all
            // properties, produces a position item.
            if( e.PropertyName != string.Empty ) { return; }

            SimObjFDR userAcft = sender as SimObjFDR;
            if( userAcft == null || userAcft.Data == null ) { return; }
            if( !this._isActive ) { return; }

            // The timestamp is wall-clock time since the start item's StartTime, so it grows even
            // if updates arrive irregularly.
            TimeSpan spanSinceStart = DateTime.Now - this.TimeStarted;
            RecItemUAPos recItem = userAcft.GetRecItem( spanSinceStart );

            this.RecordItem( recItem );
            this.TimeSpanRecorded = spanSinceStart;
        }

        /// <summary>
        /// Adds an item to the buffer and serializes the buffer once it reaches MaxNrRecItems;
        /// without an output stream the item is dropped silently.
        /// </summary>
        protected void RecordItem( RecItem pRecItem ) {
            if( this.OutputFile == null || this._binFormatter == null ) { return; }

            // The latest position is kept so the summary can name the aircraft.
            if( pRecItem is RecItemUAPos ) { this._recItemUAPos = (RecItemUAPos)pRecItem; }
            this._recordedItems.Add( pRecItem );
            if( this._recordedItems.Count >= MaxNrRecItems ) {
                this._binFormatter.Serialize( this.OutputFile, this._recordedItems );
                this._recordedItems.Clear();
            }
        }

        /// <summary>
        /// Ignored while recording. Steps run in order: parse, require at least one position, sort,
        /// ensure a start item at index 0, write, then save marks. Any exception escapes before a
        /// flight log is created, so a bad file produces no log.
        /// </summary>
        public void Import( TextReader textReader, TimeSpan pImportLimit ) {
            if( this.IsActive ) { return; }
            List<RecItem> importedItems = new List<RecItem>( 100 );
            List<MarkUserDef> importedMarks = new List<MarkUserDef>( 10 );

            this.ImportItems( textReader, pImportLimit, importedItems, importedMarks );
            this.CheckImportedRecItemUAPos( importedItems );
            importedItems.Sort( new RecItemComparer() );
            this.CheckImportedRecItemStart( importedItems );
            this.RecordImportedItems( importedItems );
            this.RecordMarks( importedMarks );
        }

        /// <summary>
        /// Reads line by line, skipping blank and comment lines. A line starting with the tag
        /// prefix becomes the header for the data lines after it; data lines before any header are
        /// ignored. Items past pImportLimit are dropped, marks are all kept.
        /// </summary>
        private void ImportItems( TextReader pTextReader, TimeSpan pImportLimit, List<RecItem> pListRecItems, List<MarkUserDef> pListMarks ) {
            string lineString = null;
            int lineNr = 0;
            int lineNrHeader = 0;
            string[] headerTags = null;
            while( (lineString = pTextReader.ReadLine()) != null ) {
                lineNr++;
                if( lineString.Trim().Length == 0 ) { continue; }
                if( lineString.StartsWith( RecItem.ExpOptions.CommentPrefix ) ) { continue; }

                if( lineString.StartsWith( RecItem.ExpOptions.TagPrefix ) ) {
                    headerTags = SzUtils.SplitStringByTabOrSpace( lineString );
                    lineNrHeader = lineNr;
                } else if( headerTags != null && headerTags.Length != 0 ) {
                    object recItemOrMarks = null;
                    try {
                        string[] dataStrings = SzUtils.SplitStringByTabOrSpace( lineString );
                        // Example: header "Data: lat lon" splits into three tags, but data "12.5
                        // 47.1" into two; adding an empty first entry gives ["", "12.5", "47.1"]
                        // so each value shares its header tag's index.
                        if( !lineString.Contains( "\t" ) ) {
                            // if no tabs: make sure that number of headers equals number of data!
                            List<string> blankSeparatedData = new List<string>( dataStrings );
                            dataStrings = new string[blankSeparatedData.Count + 1];
                            dataStrings[0] = string.Empty;
                            for( int dataIndex = 0; dataIndex < blankSeparatedData.Count; dataIndex++ ) {
                                dataStrings[dataIndex + 1] = blankSeparatedData[dataIndex];
                            }
                        }

                        recItemOrMarks = ImportItem( headerTags, dataStrings );
                    } catch( InvalidHeaderTagImportException ex ) {
                        // A bad header tag is reported at the header line, because that is where
                        // the fault lies; other import errors point to the data line.
                        ex.LineNr = lineNrHeader;
                        throw ex;
                    } catch( ImportException ex ) {
                        ex.LineNr = lineNr;
                        throw ex;
                    } catch( System.Exception ex ) {
                        throw ex;
                    }

                    if( recItemOrMarks is RecItem ) {
                        RecItem recItem = recItemOrMarks as RecItem;
                        if( recItem.SpanSinceStart <= pImportLimit ) { pListRecItems.Add( recItem ); }
                    } else if( recItemOrMarks is MarkUserDef ) {
                        MarkUserDef markUserDef = recItemOrMarks as MarkUserDef;
                        pListMarks.Add( markUserDef );
                    }
                }
            }
        }

        /// <summary>
        /// The first header tag, without trailing colons and ignoring case, selects the parser; an
        /// unknown tag throws. Returns a RecItem or a MarkUserDef, and subclasses may override it
        /// to accept more tags.
        /// </summary>
        protected virtual object ImportItem( string[] pHeaderTags, string[] pDataStrings ) {
            object recItemOrMarks = null;
            string key = pHeaderTags[0].TrimEnd( new char[] { ':' } );
            if( key.Equals( RecItem.ExpOptions.TagStart, StringComparison.InvariantCultureIgnoreCase ) ) {
                recItemOrMarks = RecItemStart.Parse( pHeaderTags, pDataStrings );
            } else if( key.Equals( RecItem.ExpOptions.TagData, StringComparison.InvariantCultureIgnoreCase ) ) {
                recItemOrMarks = RecItemUAPos.Parse( pHeaderTags, pDataStrings );
            } else if( key.Equals( RecItem.ExpOptions.TagMarks, StringComparison.InvariantCultureIgnoreCase ) ) {
                recItemOrMarks = MarkUserDef.Parse( pHeaderTags, pDataStrings );
            } else {
                throw new InvalidHeaderTagImportException( pHeaderTags[0] );
            }
            return recItemOrMarks;
        }

        /// <summary>
        /// An import needs at least one position item, otherwise MissingUAPosImportException is
        /// thrown.
        /// </summary>
        private void CheckImportedRecItemUAPos( List<RecItem> pImportedRecItems ) {
            bool containsUAPos = false;
            foreach( RecItem recItem in pImportedRecItems ) {
                if( recItem is RecItemUAPos ) { containsUAPos = true; break; }
            }

            if( !containsUAPos ) { throw new MissingUAPosImportException(); }
        }

        /// <summary>
        /// Looks for a start item only among the leading items with zero span; one found further
        /// back is moved to index 0, and if none is found a default one is built.
        /// </summary>
        private void CheckImportedRecItemStart( List<RecItem> pImportedRecItems ) {
            // check for recItemStart
            int indexRecItemStart = -1;
            for( int index = 0; index < pImportedRecItems.Count; index++ ) {
                if( pImportedRecItems[index].SpanSinceStart != TimeSpan.Zero ) { break; }
                if( pImportedRecItems[index] is RecItemStart ) { indexRecItemStart = index; break; }
            }

            // calculate record frequency: the last time stamp divided by the number of intervals
            // between the positions (a start item is not a position)
            double recordFreq = pImportedRecItems[pImportedRecItems.Count - 1].SpanSinceStart.TotalSeconds / Math.Max( 1, pImportedRecItems.Count - (indexRecItemStart < 0 ? 1 : 2) );

            if( indexRecItemStart < 0 ) {
                // no recItemStart - prepend default recItemStart
                string strRecordFreq = recordFreq.ToString( "F3", RecItem.ExpOptions.ImpCultureInfo );
                RecItem recItemStart = (RecItem)ImportItem( new string[] { RecItem.ExpOptions.TagStart, RecItemStart.TagRecordingFrequency }, new string[] { string.Empty, strRecordFreq } );
                pImportedRecItems.Insert( 0, recItemStart );
            } else if( indexRecItemStart > 0 ) {
                // recItemStart at wrong position - prepend it
                RecItem recItemStart = pImportedRecItems[indexRecItemStart];
                pImportedRecItems.RemoveAt( indexRecItemStart );
                pImportedRecItems.Insert( 0, recItemStart );
            }

            RecItemStart objRecItemStart = (RecItemStart)pImportedRecItems[0];
            // A negative recording frequency in the start item is replaced by the computed one,
            // rounded to three decimals.
            if( objRecItemStart.RecordingFrequency < 0f ) {
                objRecItemStart.RecordingFrequency = (float)SzUtils.RoundDoubleWithDecimals( recordFreq, 3 );
            }
        }

        /// <summary>
        /// Writes the items to a new log through the normal recording path; the first item is the
        /// start item after CheckImportedRecItemStart, and the last item's span becomes the
        /// recorded duration for the summary.
        /// </summary>
        private void RecordImportedItems( List<RecItem> pImportedRecItems ) {
            this.FlightLog = this.CreateNewFlightLog();
            this._recItemStart = (RecItemStart)pImportedRecItems[0];
            foreach( RecItem recItem in pImportedRecItems ) {
                this.RecordItem( recItem );
            }
            this.FinishItemRecording();
            this.TimeSpanRecorded = pImportedRecItems[pImportedRecItems.Count - 1].SpanSinceStart;
            this.RecordSummary();
        }

        /// <summary>
        /// Keeps only marks whose time stamp lies within the recorded duration; with none left, no
        /// edit info is saved.
        /// </summary>
        private void RecordMarks( List<MarkUserDef> pImportedMarks ) {
            if( this.FlightLog == null || pImportedMarks == null ) { return; }

            List<MarkUserDef> marksWithinTimeRange = new List<MarkUserDef>( pImportedMarks.Count );
            foreach( MarkUserDef mark in pImportedMarks ) {
                if( mark.TimeStamp <= this.TimeSpanRecorded ) {
                    marksWithinTimeRange.Add( mark );
                }
            }

            if( marksWithinTimeRange.Count == 0 ) { return; }

            EditingInfo eInfo = new EditingInfo();
            eInfo.IntervalEnd = this.TimeSpanRecorded;
            eInfo.MarksUserDef.AddRange( marksWithinTimeRange );
            this.FlightLog.UpdateAndSaveEditInfo( eInfo );
        }

        public FDRFlightLogBase FlightLog {
            get { return this._flightLog; }
            protected set {
                // FileChanged is raised only when a different log is assigned.
                if( this._flightLog == value ) { return; }

                this._flightLog = value;
                this.OnFileChanged();
            }
        }
        private FDRFlightLogBase _flightLog;
        /// <summary>
        /// The stream of the current log, or null when there is none; recording writes nothing
        /// while it is null.
        /// </summary>
        private FileStream OutputFile {
            get {
                if( this.FlightLog != null ) { return this.FlightLog.RecordingStream; }
                return null;
            }
        }


        public virtual bool IsActive {
            get {
                return this._isActive;
            }
            private set {
                if( this._isActive == value ) { return; }

                this._isActive = value;
                this.OnStatusChanged();
            }
        }

        protected RecItemStart _recItemStart;
        public DateTime TimeStarted {
            get {
                if( this._recItemStart != null ) { return this._recItemStart.StartTime; }
                // Without a start item the default DateTime is returned.
                return new DateTime();
            }
        }

        private TimeSpan _timeSpanRecorded;
        public TimeSpan TimeSpanRecorded {
            get { return _timeSpanRecorded; }
            protected set {
                // The event fires only when the whole second changes: 4.2 to 4.9 seconds raises
                // none, 4.9 to 5.1 raises one, which limits update traffic.
                bool secondsChanged = (Math.Floor( this._timeSpanRecorded.TotalSeconds ) != Math.Floor( value.TotalSeconds ));
                this._timeSpanRecorded = value;
                if( secondsChanged ) { this.OnTimeSpanRecordedChanged(); }
            }
        }

        private RecItemUAPos _recItemUAPos;
        public float RecordingFrequency {
            get { return this._recordingFrequency; }
            set { this._recordingFrequency = value; }
        }


        public event System.EventHandler StatusChanged;
        protected virtual void OnStatusChanged() {
            if( StatusChanged != null ) { StatusChanged( this, new EventArgs() ); }
        }
        public event System.EventHandler FileChanged;
        protected virtual void OnFileChanged() {
            if( FileChanged != null ) { FileChanged( this, new EventArgs() ); }
        }
        public event System.EventHandler TimeSpanRecordedChanged;
        protected virtual void OnTimeSpanRecordedChanged() {
            if( TimeSpanRecordedChanged != null ) { TimeSpanRecordedChanged( this, new EventArgs() ); }
        }

    }

    /// <summary>
    /// LineNr starts at 0 and is set by the import loop before the exception is rethrown, so
    /// messages read it only after that.
    /// </summary>
    public class ImportException : ApplicationException {
        private int _lineNr;
        protected ImportException() {
            this._lineNr = 0;
        }
        public int LineNr {
            get { return _lineNr; }
            set { _lineNr = value; }
        }
    }
    public class MissingUAPosImportException : ImportException {
        public MissingUAPosImportException()
            : base() {
        }
        public override string Message {
            get { return MsgMgr.getMsg( "062MissingUserAcftPositions" ); }
        }
    }
    public class InvalidHeaderTagImportException : ImportException {
        private string _invalidHeaderTag;
        public InvalidHeaderTagImportException( string pHeaderTag )
            : base() {
            this._invalidHeaderTag = pHeaderTag;
        }
        public override string Message {
            get { return MsgMgr.getMsg( "062InvalidHeaderTag", this.LineNr.ToString(), this.InvalidHeaderTag ); }
        }
        public string InvalidHeaderTag {
            get { return _invalidHeaderTag; }
        }
    }
    public class InvalidNumberOfDataTagsImportException : ImportException {
        private int _nrExpected;
        private int _nrActual;
        public InvalidNumberOfDataTagsImportException( int pNrExpectedTags, int pNrActualTags )
            : base() {
            this._nrExpected = pNrExpectedTags;
            this._nrActual = pNrActualTags;
        }

        public override string Message {
            get {
                return MsgMgr.getMsg( "062InvalidNumberOfDataTags", this.LineNr.ToString(), this.NrActualTags.ToString(), this.NrExpectedTags.ToString() );
            }
        }
        public int NrExpectedTags {
            get { return _nrExpected; }
        }
        public int NrActualTags {
            get { return _nrActual; }
        }
    }
    public class MissingValueImportException : ImportException {
        private string _headerTag;
        public MissingValueImportException( string pHeaderTag )
            : base() {
            this._headerTag = pHeaderTag;
        }

        public override string Message {
            get {
                return MsgMgr.getMsg( "062MissingValue", this.LineNr.ToString(), this.HeaderTag );
            }
        }
        public string HeaderTag {
            get { return _headerTag; }
        }
    }
    public class FormatImportException : ImportException {
        private string _headerString;
        private string _dataString;
        public FormatImportException( string pHeaderString, string pDataString )
            : base() {
            this._headerString = pHeaderString;
            this._dataString = pDataString;
        }
        public override string Message {
            get {
                return MsgMgr.getMsg( "062InvalidDataFormat", this.LineNr.ToString(), this.DataString, this.HeaderString );
            }
        }
        public string HeaderString {
            get { return _headerString; }
        }
        public string DataString {
            get { return _dataString; }
        }
    }
    /// <summary>
    /// Derives from FormatImportException, so a handler for format errors also catches overflows;
    /// the message adds the allowed range and the culture used for parsing.
    /// </summary>
    public class OverflowImportException : FormatImportException {
        private string _minimum;
        private string _maximum;
        private string _cultureName;
        public OverflowImportException( string pHeaderString, string pDataString, string pMinimum, string pMaximum, string pCultureName )
            : base( pHeaderString, pDataString ) {
            this._minimum = pMinimum;
            this._maximum = pMaximum;
            this._cultureName = pCultureName;
        }
        public override string Message {
            get {
                return MsgMgr.getMsg( "062DataOverflow", this.LineNr.ToString(), this.DataString, this.HeaderString, this.Minimum, this.Maximum, this.CultureName );
            }
        }
        public string Minimum {
            get { return _minimum; }
        }
        public string Maximum {
            get { return _maximum; }
        }
        public string CultureName {
            get { return _cultureName; }
        }
    }
}
