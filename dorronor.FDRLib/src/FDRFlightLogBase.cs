/*
 * Manages one flight log kept as a directory of files: a chunked binary log of record items, a
 * summary, editing info and a simulator flight file. Each file name is a base name supplied by a
 * derived class plus a fixed extension. A derived class calls one of the _afterCreate methods to
 * fix LogDirectory, and every path property is built from it, so renaming the directory moves all
 * files at once. Record items are either written through the recording stream or loaded once into
 * memory, and the position queries need them loaded first. A held summary answers the descriptive
 * properties without reading the log; otherwise they are computed from the loaded items. The
 * simulator connection and the root directory are static and shared by all logs.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using dorronor.Utils;
using dorronor.SimObjects;
using dorronor.UI;
using dorronor.SimConnectUtils;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.FSPopulateUtils;


namespace dorronor.FDRLib
{
    [DebuggerDisplay(@"Key = {Key}")]
    public abstract class FDRFlightLogBase
    {
        #region Log File implementation fields

        /// <summary>
        /// All record items of the log in time order, or null until LoadRecItems succeeds; it is
        /// set back to null when reading fails, so a later call reads the file again.
        /// </summary>
        List<RecItem> _recItemsAll;

        // Summary file implementation fields
        protected RecItemSummary _summary;


        // EditInfo file implementation fields
        EditingInfo _editingInfo;

        // Recording File Stream implementation fields
        FileStream _recordingStream;

        #endregion

        /// <summary>
        /// Parent of new log directories, shared by every log; it must be set before
        /// GetNewLogDirectory runs, because Path.Combine throws on a null part.
        /// </summary>
        static string _logDirectoryRoot;
        /// <summary>
        /// Simulator connection shared by every log; the flight-file methods check that it is set
        /// and connected before using it.
        /// </summary>
        static SimConnectHandler _simConnectHndl;

        // must be implemented in derived classes:
        /// <summary>
        /// base file name of the log file, without extension (.fltlog).
        /// </summary>
        protected abstract string LogFileBaseName { get; }
        /// <summary>
        /// base file name of the summary file, without extension (.fltsum).
        /// </summary>
        protected abstract string LogSumBaseName { get; }
        /// <summary>
        /// Base names are joined to their extension by Path.ChangeExtension, so a dot in a base
        /// name starts the part that gets replaced: a base name "a.b" gives "a.fltlog".
        /// </summary>
        protected abstract string FSFlightFileBaseName { get; }
        protected abstract string EditInfoFileBaseName { get; }

        /// <summary>
        /// Directory holding all files of this log; set only by the _afterCreate methods and the
        /// KeyRenameable setter, and empty until then.
        /// </summary>
        [CategoryAttribute("Data")]
        public string LogDirectory { get; private set; } = string.Empty;

        #region File Operations and Shortcuts

        /// <summary>
        /// Deletes the log directory with all its files; errors are swallowed, so the directory may
        /// remain partly deleted with nothing reported.
        /// </summary>
        public void Remove()
        {
            if (Directory.Exists(LogDirectory))
            {
                try
                {
                    Directory.Delete(LogDirectory, true);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Copies the log's files into a subdirectory named after Key under newParentDir,
        /// overwriting files of the same name; only top-level files are copied, as GetFiles does
        /// not recurse. Errors reach the caller only when throwException is true, and files copied
        /// before an error stay in place.
        /// </summary>
        public void CopyToDir(string newParentDir, bool throwException)
        {
            try
            {
                string newDirToCreate = Path.Combine(newParentDir, this.Key);
                if (!Directory.Exists(newDirToCreate))
                    Directory.CreateDirectory(newDirToCreate);

                DirectoryInfo lDI = new DirectoryInfo(LogDirectory);
                foreach (FileInfo lFI in lDI.GetFiles())
                    lFI.CopyTo(Path.Combine(newDirToCreate, lFI.Name), true);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
            }
        }


        public void SaveFlightFS()
        {
            // Without an established connection nothing is saved and no error is raised.
            if (SimConnectHndl == null ||  SimConnectHndl.status != SimConnectHandler.Status.ConnectionEstablished)
                return; // do nothing

            try
            {
                // Saves the current simulator flight into this log's directory under the flight
                // file name, with title and description taken from the message table and filled
                // with Key; SimConnect errors are ignored.
                SimConnectHndl.simConnect.FlightSave(FSFlightFileFullName,
                    MsgMgr.getMsg("101FlightFileTitle", this.Key),
                    MsgMgr.getMsg("101FlightFileDescription", this.Key),
                    0);
            }
            catch
            {
            }
        }

        public void LoadFlightFS()
        {
            // FSFlightFileLoadEnabled also checks the shared connection, so SimConnectHndl is set
            // and connected below.
            if (!FSFlightFileLoadEnabled)
                return; // do nothing

            try
            {
                SimConnectHndl.simConnect.FlightLoad(FSFlightFileFullName);
                // After the flight loads, the SLEW_ON client event is sent.
                SimConnectHndl.transmitClientEvent(0, "SLEW_ON");
            }
            catch
            {
            }
        }

        #endregion

        #region Data from LogFile

        /// <summary>
        /// Reads the whole log file into _recItemsAll once; later calls return at once while the
        /// list is held.
        /// </summary>
        public void LoadRecItems()
        {
            if (_recItemsAll != null)
                return;

            // 1000 is only an initial capacity; the list grows as chunks are added.
            _recItemsAll = new List<RecItem>(1000);

            FileStream logFileStream = null;
            try
            {
                logFileStream = new FileStream(LogFileFullName, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter { Binder = new LogFileBinder() };
                // The log is a sequence of separately serialized objects read one after another,
                // until the stream position reaches the end.
                while (logFileStream.Position < logFileStream.Length)
                {
                    Object o = bf.Deserialize(logFileStream);

                    // Each List<RecItem> chunk is appended in file order; an object of any other
                    // type is skipped.
                    List<RecItem> lstChunk = o as List<RecItem>;
                    if (lstChunk != null)
                        _recItemsAll.AddRange(lstChunk);
                }
            }
            catch (Exception ex)
            {
                _recItemsAll = null; // a partly read log is not kept
                throw ex;
            }
            finally
            {
                if (logFileStream != null)
                {
                    logFileStream.Close();
                    logFileStream.Dispose();
                }
            }
        }

        #endregion

        #region Data File

        /// <summary>
        /// Loads the summary only when its file exists and no summary is held yet, so a summary set
        /// through UpdateSummary is never replaced from file.
        /// </summary>
        public void LoadSummary()
        {
            if (!LogSumExists)
                return;

            if (DetailsLoaded)
                return; // already available;

            FileStream lFileStreamSum = null;
            try
            {
                lFileStreamSum = new FileStream(LogSumFullName, FileMode.Open, FileAccess.Read);
                BinaryFormatter lBinaryFormatter = new BinaryFormatter { Binder = new LogFileBinder() };
                // A read error, or an object that is not a RecItemSummary, leaves _summary null,
                // and the derived properties then fall back to the loaded record items.
                Object lObject = lBinaryFormatter.Deserialize(lFileStreamSum);

                RecItemSummary lRIS = lObject as RecItemSummary;
                if (lRIS != null)
                    _summary = lRIS;
            }
            catch
            {
            }
            finally
            {
                if (lFileStreamSum != null)
                    lFileStreamSum.Close();
            }
        }

        /// <summary>
        /// Does not save to file. Call UpdateAndSaveSummary() explicitly.
        /// </summary>
        /// <param name="pRecItemSummary"></param>
        public void UpdateSummary(RecItemSummary pRecItemSummary)
        {
            if (pRecItemSummary == null)
                return;

            // Replaces any held summary, so the derived properties answer from this one from now
            // on.
            _summary = pRecItemSummary;
        }

        /// <summary>
        /// Holds the new summary before writing, so it is in use even when the write fails; write
        /// errors are ignored.
        /// </summary>
        public void UpdateAndSaveSummary(RecItemSummary pRecItemSummary)
        {
            if (pRecItemSummary == null)
                return;

            _summary = pRecItemSummary;

            FileStream lFileStreamSum = null;
            try
            {
                // FileMode.Create truncates an existing summary file, and FileShare.None keeps
                // others from opening it during the write.
                lFileStreamSum = new FileStream(LogSumFullName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                // No binder is set when writing; LogFileBinder only acts on reading.
                BinaryFormatter lBinaryFormatter = new BinaryFormatter();
                lBinaryFormatter.Serialize(lFileStreamSum, _summary);
            }
            catch
            { }
            finally
            {
                if (lFileStreamSum != null)
                {
                    lFileStreamSum.Close();
                    lFileStreamSum.Dispose();
                }
            }
        }

        #endregion

        #region EditInfo File

        /// <summary>
        /// Makes sure _editingInfo is set: from the edit info file when it can be read, otherwise a
        /// new one covering the whole recording. Returns at once when one is already held.
        /// </summary>
        public void LoadEditInfo()
        {
            if (_editingInfo != null)
                return;

            if (EditInfoFileExists)
            {
                FileStream lFileStreamEdtInfo = null;
                try
                {
                    lFileStreamEdtInfo = new FileStream(EditInfoFileFullName, FileMode.Open, FileAccess.Read);
                    BinaryFormatter lBinaryFormatter = new BinaryFormatter { Binder = new LogFileBinder() };
                    Object lObject = lBinaryFormatter.Deserialize(lFileStreamEdtInfo);
                    // A file holding some other type gives null here and falls through to the
                    // default below, as a read error does.
                    _editingInfo = lObject as EditingInfo; 
                }
                catch
                {
                }
                finally
                {
                    if (lFileStreamEdtInfo != null)
                    {
                        lFileStreamEdtInfo.Close();
                        lFileStreamEdtInfo.Dispose();
                    }
                }
            }

            if (_editingInfo == null)
            {
                // create an EditInfo with values extracted from summary
                // in order to be able to process cropping & otherwise.

                LoadSummary();

                // LoadSummary ran first so that Duration can come from the summary; without one,
                // Duration comes from the loaded record items, and when neither is there
                // IntervalEnd keeps the value a new EditingInfo starts with.
                _editingInfo = new EditingInfo();
                if (Duration != null)
                    _editingInfo.IntervalEnd = Duration.Value;
            }
        }

        /// <summary>
        /// Writes pEditInfo unless it equals the held one by CompareTo. A clone is written and
        /// kept, so later changes the caller makes to its own object do not alter the held copy.
        /// </summary>
        internal void UpdateAndSaveEditInfo(EditingInfo pEditInfo)
        {
            if (pEditInfo == null)
                return;

            if ((_editingInfo != null) && (_editingInfo.CompareTo(pEditInfo) == 0))
                return; // up to date

            EditingInfo lEditInfo = (EditingInfo)pEditInfo.Clone();

            FileStream lFileStreamEdtInfo = null;
            try
            {
                lFileStreamEdtInfo = new FileStream(EditInfoFileFullName, FileMode.Create, FileAccess.Write);
                BinaryFormatter lBinaryFormatter = new BinaryFormatter();
                lBinaryFormatter.Serialize(lFileStreamEdtInfo, lEditInfo);
            }
            catch
            {
                return; // not saved: the next call tries again
            }
            finally
            {
                if (lFileStreamEdtInfo != null)
                {
                    lFileStreamEdtInfo.Close();
                    lFileStreamEdtInfo.Dispose();
                }
            }

            // Set only after a write that succeeded, so a failed write leaves the held copy
            // unchanged and the CompareTo check above still lets a later call write.
            _editingInfo = lEditInfo;
        }

        #endregion

        #region Log File Types

        /// <summary>
        /// Lets the log, summary and edit info files give back only the types this program writes
        /// to them (record items, their data, edit info and marks, and lists of these); any other
        /// type stops the reading.
        /// </summary>
        private class LogFileBinder : SerializationBinder
        {
            /// <summary>
            /// Types accepted by the binder; IsWritten also accepts any type assignable to one of
            /// these, and lists of them.
            /// </summary>
            static readonly Type[] _typesWritten = { typeof(RecItem), typeof(FSDataFDR), typeof(FSLightState), typeof(SzLightStateFS), typeof(EditingInfo), typeof(MarkUserDef) };

            public override Type BindToType(string pAssemblyName, string pTypeName)
            {
                // The assembly-qualified name is resolved without throwing, so an unknown name
                // gives null and is refused like a type outside the list.
                Type lType = Type.GetType(pTypeName + ", " + pAssemblyName, false);
                if (lType == null || !IsWritten(lType))
                    throw new SerializationException(pTypeName);
                return lType;
            }

            static bool IsWritten(Type pType)
            {
                // A List<T> is accepted when its element type is, checked recursively:
                // List<RecItem> passes, and so would List<List<RecItem>>; other generic
                // collections are refused.
                if (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(List<>))
                    return IsWritten(pType.GetGenericArguments()[0]);
                return _typesWritten.Any(t => t.IsAssignableFrom(pType));
            }
        }

        #endregion

        #region Recording Stream

        /// <summary>
        /// Opens the log file for recording. FileMode.Create empties an existing log, and
        /// FileShare.None keeps any other open of it failing until CloseRecordingFileStream runs,
        /// including the open in LoadRecItems.
        /// </summary>
        public void CreateRecordingFileStream()
        {
            _recordingStream = new FileStream(LogFileFullName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
        }

        public void CloseRecordingFileStream()
        {
            // Does nothing when no stream is open; the field is cleared, so RecordingStream reads
            // null afterwards.
            if (_recordingStream != null)
            {
                _recordingStream.Close();
                _recordingStream.Dispose();
                _recordingStream = null;
            }
        }
        #endregion

        /// <summary>
        /// Gives a new log its own directory under LogDirectoryRoot, named after the current local
        /// time. When that name is taken, "x" is appended until the name is free: a second log
        /// within the same second gets the name plus "x", a third the name plus "xx".
        /// </summary>
        protected void _afterCreateNew()
        {
            LogDirectory = GetNewLogDirectory();
            while (Directory.Exists(LogDirectory))
                LogDirectory += "x";

            Directory.CreateDirectory(LogDirectory);
        }

        /// <summary>
        /// The name has one-second resolution in the form yyyyMMdd_HHmmss; derived classes can
        /// override it to name new logs differently.
        /// </summary>
        protected virtual string GetNewLogDirectory()
        {
            string lNewDirShortName = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
            return Path.Combine(LogDirectoryRoot, lNewDirShortName);
        }

        /// <summary>
        /// Takes the log directory from the path of a file inside it; only when throwException is
        /// true is the file checked to exist and are errors passed on.
        /// </summary>
        protected void _afterCreateFromFullFileName(string pFileName, bool throwException)
        {
            if (throwException && !File.Exists(pFileName))
                throw new FileNotFoundException(pFileName);

            try
            {
                LogDirectory = Path.GetDirectoryName(pFileName);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
            }
        }

        /// <summary>
        /// Sets the directory as given; only when throwException is true must the log file already
        /// exist, and the directory stays set even when the exception is thrown.
        /// </summary>
        protected void _afterCreateFromLogDirectory(string pDir, bool throwException)
        {
            LogDirectory = pDir;

            if (throwException && !LogFileExists)
                throw new FileNotFoundException(LogFileFullName);
        }

        #region GetRecPositions

        /// <summary>
        /// Returns positions of the loaded log between pBeg and pEnd; LoadRecItems must have run
        /// first. With pFreq at or below zero the recorded RecItemUAPos items are returned as they
        /// are; with pFreq above zero one interpolated position is returned every pFreq seconds.
        /// </summary>
        public List<RecItemUAPos> GetRecItemPosForInterval(TimeSpan pBeg, TimeSpan pEnd, float pFreq, bool pMatchType)
        {
            if (_recItemsAll == null) throw new ArgumentNullException(nameof(_recItemsAll));

            List<RecItemUAPos> lPosList = new List<RecItemUAPos>(10);

            if (pFreq <= 0)
            {
                IComparer<RecItem> lComparer = new RecItemComparer();
                // l and h bound the index range found by searching for pBeg and pEnd; a negative
                // result from either search gives an empty list.
                int l = SzUtils.BinarySearchInList_Low<RecItem, RecItemUAPos>(_recItemsAll, new RecItemUAPos(pBeg), lComparer);
                if (l < 0)
                    return lPosList;
                int h = SzUtils.BinarySearchInList_High<RecItem, RecItemUAPos>(_recItemsAll, new RecItemUAPos(pEnd), lComparer);
                if (h < 0)
                    return lPosList;

                try
                {
                    // increase estimates list capacity
                    TimeSpan span = pEnd - pBeg;
                    // Capacity is estimated from the share of the duration covered: 6000 items
                    // over 600 s with a 60 s span give 6000 * 60 / 600 + 10 = 610. Any failure is
                    // ignored, since the capacity is only a hint.
                    int lCapacityToSet = (int)((RecItemsAll.Count * span.TotalSeconds) /  Duration.GetValueOrDefault().TotalSeconds) + 10;
                    lPosList.Capacity = Math.Max(lPosList.Capacity, lCapacityToSet);
                }
                catch
                { } // ignore that problem

                for (int ii = l; ii <= h; ++ii)
                {
                    // Items of other types in the range are dropped by this cast.
                    RecItemUAPos lRecItm = RecItemsAll[ii] as RecItemUAPos;
                    if (lRecItm != null)
                    {
                        // With pMatchType set, only items whose type is exactly RecItemUAPos are
                        // taken, not items of derived types.
                        if (!pMatchType
                            || lRecItm.GetType() == typeof(RecItemUAPos))
                        {
                            lPosList.Add(lRecItm);
                        }
                    }
                }
                return lPosList;
            }
            else // (pFreq > 0)
            {
                // increase estimates list capacity
                try
                {
                    TimeSpan span = pEnd - pBeg;
                    // For 0 s to 2 s with pFreq 0.5 the capacity is 2 / 0.5 + 10 = 14.
                    int lCapacityToSet = (int)(span.TotalSeconds / pFreq) + 10;
                    lPosList.Capacity = Math.Max(lPosList.Capacity, lCapacityToSet);
                }
                catch
                { } // ignore that problem

                // The step is cut to whole milliseconds, and pEnd is included when a step lands on
                // it: 0 s to 2 s with pFreq 0.5 gives samples at 0, 0.5, 1, 1.5 and 2 s.
                TimeSpan lTimeBetweenRecItemPositions = TimeSpan.FromMilliseconds((int)(pFreq * 1000));
                for (TimeSpan ts = pBeg; ts <= pEnd; ts += lTimeBetweenRecItemPositions)
                {
                    RecItemUAPos ri = GetRecItemPosForTimeStamp(ts);

                    lPosList.Add(ri);
                }
                return lPosList;
            }
        }

        /// <summary>
        /// Gives the position at pTimeSpan, interpolated between the RecItemUAPos items found
        /// before and after it; LoadRecItems must have run first.
        /// </summary>
        public RecItemUAPos GetRecItemPosForTimeStamp(TimeSpan pTimeSpan)
        {
            if (_recItemsAll == null) throw new ArgumentNullException(nameof(_recItemsAll));

            IComparer<RecItem> lComparer = new RecItemComparer();

            RecItemUAPos lRef = new RecItemUAPos(pTimeSpan);
            // indexBefore comes from the high search and indexAfter from the low search for the
            // same reference; a negative value means that search found nothing.
            int indexBefore = SzUtils.BinarySearchInList_High<RecItem, RecItemUAPos>(_recItemsAll, lRef, lComparer);
            int indexAfter = SzUtils.BinarySearchInList_Low<RecItem, RecItemUAPos>(_recItemsAll, lRef, lComparer);

            // When neither search finds an item, both indexes go to the first RecItemUAPos in the
            // list; when only one finds an item, that item is used for both sides.
            if (indexAfter < 0 && indexBefore < 0)
            {
                // get the first UAPos
                for (int ii = 0; ii < RecItemsAll.Count; ++ii)
                {
                    if (_recItemsAll[ii] is RecItemUAPos)
                    {
                        // the list is ordered by time
                        indexAfter = ii;
                        indexBefore = ii;
                        break;
                    }
                }
            }
            else
                if (indexAfter < 0 && indexBefore >= 0)
                    indexAfter = indexBefore;
                else
                    if (indexAfter >= 0 && indexBefore < 0)
                        indexBefore = indexAfter;

            // When both indexes are equal, Interpolate gets the same time twice and returns that
            // item's data unchanged.
            RecItemUAPos lowerItm = (RecItemUAPos)_recItemsAll[indexBefore];
            RecItemUAPos higherItm = (RecItemUAPos)_recItemsAll[indexAfter];

            // Items at 10 s and 12 s with pTimeSpan at 11 s give the halfway values.
            FSDataFDR lFdrDataBtwLowerHigher = FSDataFDR.Interpolate(lowerItm.DataFDR, lowerItm.SpanSinceStart, higherItm.DataFDR, higherItm.SpanSinceStart, pTimeSpan);
            // Interpolate gives null only when a sample has no DataFDR; the lower item's data is
            // then used as it is.
            if (lFdrDataBtwLowerHigher == null)
                lFdrDataBtwLowerHigher = lowerItm.DataFDR;

            // The result is a new item stamped with the requested time, not an item from the list.
            return new RecItemUAPos(pTimeSpan, lFdrDataBtwLowerHigher);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Key is the name of the log directory.
        /// It can be changed through KeyRenameable.
        /// </summary>
        public string Key
        {
            get { return Path.GetFileName(LogDirectory); }
        }

        public string KeyRenameable
        {
            get
            {
                return Key;
            }
            set
            {
                // The new directory sits beside the old one. Directory.Move throws when the target
                // already exists, and LogDirectory changes only after a successful move, so all
                // path properties follow the moved files.
                string lNewDir = Path.Combine(Path.GetDirectoryName(LogDirectory), value);
                Directory.Move(LogDirectory, lNewDir); // move all files to a new directory
                LogDirectory = lNewDir;
            }
        }

        // Log File

        public string LogFileFullName
        {
            get
            {
                return Path.Combine(LogDirectory, LogFileShortName);
            }
        }

        public string LogFileShortName
        {
            get
            {
                // A base name of "flight" gives "flight.fltlog".
                return Path.ChangeExtension(LogFileBaseName, LogFileExtension);
            }
        }

        public bool LogFileExists
        {
            get { return File.Exists(LogFileFullName); }
        }

        /// <summary>
        /// Virtual, so a derived log type can use another extension; the other extensions below
        /// work the same way.
        /// </summary>
        protected virtual string LogFileExtension
        {
            get { return @".fltlog"; }
        }

        // Log Sum
        public string LogSumFullName
        {
            get
            {
                return Path.Combine(LogDirectory, LogSumShortName);
            }
        }

        public string LogSumShortName
        {
            get
            {
                return Path.ChangeExtension(LogSumBaseName, LogSumExtension);
            }
        }

        public bool LogSumExists
        {
            get { return File.Exists(LogSumFullName); }
        }

        protected virtual string LogSumExtension
        {
            get { return @".fltsum"; }
        }

        #region FSFlightFile

        // .FLT file linked to this file
        public string FSFlightFileFullName
        {
            get
            {
                return Path.Combine(LogDirectory, FSFlightFileShortName);
            }
        }

        public string FSFlightFileShortName
        {
            get
            {
                return Path.ChangeExtension(FSFlightFileBaseName, FSFlightFileExtension);
            }
        }

        public bool FSFlightFileExists
        {
            get { return File.Exists(FSFlightFileFullName); }
        }

        /// <summary>
        /// True only when the flight file exists and the shared connection is established;
        /// LoadFlightFS does nothing otherwise.
        /// </summary>
        public bool FSFlightFileLoadEnabled
        {
            get {
                return (FSFlightFileExists && SimConnectHndl != null && SimConnectHndl.status == SimConnectHandler.Status.ConnectionEstablished); }
        }

        protected virtual string FSFlightFileExtension
        {
           get { return @".FLT"; }
        }
        #endregion

        #region EditInfoFile
        // Edit Info File
        public string EditInfoFileFullName
        {
            get
            {
                return Path.Combine(LogDirectory, EditInfoFileShortName);
            }
        }

        public string EditInfoFileShortName
        {
            get
            {
                return Path.ChangeExtension(EditInfoFileBaseName, EditInfoFileExtension);
            }
        }

        public bool EditInfoFileExists
        {
            get { return File.Exists(EditInfoFileFullName); }
        }

        protected virtual string EditInfoFileExtension
        {
            get { return @".fltedt"; }
        }

        /// <summary>
        /// Null until LoadEditInfo or a successful UpdateAndSaveEditInfo has run.
        /// </summary>
        internal EditingInfo EditInfo
        {
            get { return _editingInfo; }
        }
        #endregion

        // Recording File Stream
        public FileStream RecordingStream
        {
            // Null unless CreateRecordingFileStream has opened the stream and
            // CloseRecordingFileStream has not run since.
            get { return _recordingStream; }
        }

        /// <summary>
        /// Null until LoadRecItems succeeds; the list itself is returned, so changes to it change
        /// the log held in memory.
        /// </summary>
        public List<RecItem> RecItemsAll => _recItemsAll;

        public static string LogDirectoryRoot
        {
            get { return _logDirectoryRoot; }
            set { _logDirectoryRoot = value; }
        }

        public static SimConnectHandler SimConnectHndl
        {
            get { return _simConnectHndl; }
            set { _simConnectHndl = value; }
        }

        #endregion

        #region Public Derived Properties

        /// <summary>
        /// True once any summary is held, whether read from file or given through UpdateSummary or
        /// UpdateAndSaveSummary.
        /// </summary>
        [CategoryAttribute("Appearance")]
        protected bool DetailsLoaded => (_summary != null);

        /// <summary>
        /// Each descriptive property below prefers the summary. Without one it is taken from the
        /// loaded record items, and without those it is null, empty or false. The start time is
        /// that of the RecItemStart found by the low search from zero.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public DateTime? StartTime
        {
            get 
            {
                DateTime? dt = null;
                if (_summary == null)
                {
                    if (RecItemsAll != null && RecItemsAll.Count > 0)
                    {
                        int lLowerIndex = SzUtils.BinarySearchInList_Low<RecItem, RecItemStart>
                            (_recItemsAll
                            , new RecItemStart(0)
                            , new RecItemComparer());
                        if (lLowerIndex >= 0)
                        {
                            dt = ((RecItemStart)_recItemsAll[lLowerIndex]).StartTime;
                        }
                    }
                }
                else
                {
                    dt = _summary.StartTime;
                }

                return dt;
            }
        }

        /// <summary>
        /// Without a summary, the duration is the time stamp of the last record item, whatever its
        /// type.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public TimeSpan? Duration
        {
            get
            {
                TimeSpan? ts = null;
                if (_summary == null)
                {
                    if (RecItemsAll != null && RecItemsAll.Count > 0)
                    {
                        ts = RecItemsAll[RecItemsAll.Count - 1].SpanSinceStart;
                    }
                }
                else
                {
                    ts = _summary.SpanSinceStart;
                }

                return ts;
            }
        }

        /// <summary>
        /// Duration passed through SzUtils.TimeSpanCeiling; null when Duration is null.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public TimeSpan? DurationSec
        {
            get
            {
                TimeSpan? ts = Duration;
                if (ts == null)
                    return null;

                return SzUtils.TimeSpanCeiling(ts.Value);
            }
        }

        /// <summary>
        /// Without a summary, the title of the RecItemUAPos found by the low search from time zero.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public string AcftTitle
        {
            get
            {
                string lAcftTitle = string.Empty;
                if (_summary == null)
                {
                    if (RecItemsAll != null && RecItemsAll.Count > 0)
                    {
                        int lLowerIndex = SzUtils.BinarySearchInList_Low<RecItem, RecItemUAPos>
                            (_recItemsAll
                            , new RecItemUAPos(TimeSpan.Zero)
                            , new RecItemComparer());
                        if (lLowerIndex >= 0)
                        {
                            lAcftTitle = ((RecItemUAPos)RecItemsAll[lLowerIndex]).DataFDR.title;
                        }
                    }
                }
                else
                {
                    lAcftTitle = _summary.AcftTitle;
                }

                return lAcftTitle;
            }
        }

        /// <summary>
        /// Without a summary, the flag of the RecItemStart found by the same search as StartTime.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public bool WasImported
        {
            get
            {
                bool isImported = false;
                if (_summary == null)
                {
                    if (_summary == null)
                    {
                        if (RecItemsAll != null && RecItemsAll.Count > 0)
                        {
                            int lLowerIndex = SzUtils.BinarySearchInList_Low<RecItem, RecItemStart>
                                (_recItemsAll
                                , new RecItemStart(0)
                                , new RecItemComparer());
                            if (lLowerIndex >= 0)
                            {
                                isImported = ((RecItemStart)_recItemsAll[lLowerIndex]).WasImported;
                            }
                        }
                    }
                }
                else
                {
                    isImported = _summary.WasImported;
                }

                return isImported;
            }
        }

        /// <summary>
        /// Display name made from AcftTitle by SimObjBase.GetDisplayName; a null title gives null.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public string AcftName
        {
            get 
            {
                if (AcftTitle == null)
                    return null;
                return SimObjBase.GetDisplayName(AcftTitle);
            }
        }

        /// <summary>
        /// Both reserve properties return null here; derived classes can override them.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public virtual Object ReserveProp1
        {
            get { return null; }
        }

        [CategoryAttribute("Appearance")]
        public virtual Object ReserveProp2
        {
            get { return null; }
        }

        #endregion
    }
}
