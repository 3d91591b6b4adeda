using System;
using System.Diagnostics;

namespace dorronor.FDRLib {
    /// <summary>
    /// Abstract base class holding a timespan which represents a time
    /// (since start of recording) a items was recorded or should be recorded.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("TimeSpan = {SpanSinceStart}")]
    public abstract class RecItem {
        public RecItem( TimeSpan pSpanSinceStart ) {
            this._spanSinceStart = pSpanSinceStart;
        }

        /// <summary>
        /// time since start of recording
        /// </summary>
        private TimeSpan _spanSinceStart;
        /// <summary>
        /// time since start of recording
        /// </summary>
        public TimeSpan SpanSinceStart {
            get { return _spanSinceStart; }
        }


        /// <summary>
        /// export options taken from user settings
        /// </summary>
        [NonSerialized]
        private static ExpImportOptionsBase _exportOptions;
        /// <summary>
        /// export options taken from user settings
        /// </summary>
        static public ExpImportOptionsBase ExpOptions {
            get { return _exportOptions; }
            set { _exportOptions = value; }
        }



        /// <summary>
        /// Each call ends with a newline, so items can be appended one per line; with a header the
        /// header line comes first.
        /// </summary>
        public string GetExportString( bool pWithHeader ) {
            string strExport = string.Empty;
            if( pWithHeader ) {
                strExport = GetExportStringHeader();
                strExport += Environment.NewLine;
            }
            strExport += GetExportStringData();
            strExport += Environment.NewLine;
            return strExport;
        }

        /// <summary>
        /// gets the header for the export string, has to be overriden by
        /// inheriting classes
        /// </summary>
        /// <returns></returns>
        protected virtual string GetExportStringHeader() {
            // Header cells use the same format as data cells, so in blank mode the key is padded
            // to 15 characters and header and data columns line up.
            return string.Format( this.FormatString, this.ExportKey );
        }

        /// <summary>
        /// gets the data for the export string, base implementation returns
        /// an empty string, has to be overridden by inheriting classes
        /// </summary>
        /// <returns></returns>
        protected virtual string GetExportStringData() {
            // Uses the export culture so decimal separators match the import culture on the
            // reading side; ExpOptions must be set before any export or a null reference follows.
            return string.Format( ExpOptions.ExpCultureInfo, this.FormatString, string.Empty );
        }

        /// <summary>
        /// string key used for exporting the information (only the header properties)
        /// </summary>
        protected virtual string ExportKey {
            get { return string.Empty; }
        }

        /// <summary>
        /// the format string used for export
        /// </summary>
        private string FormatString {
            get {
                // Blank mode pads each cell left-aligned to 15 characters plus a space; tab mode
                // writes the bare value. For example "abc" becomes "abc" followed by 13 blanks in
                // blank mode.
                if( !ExpOptions.ExpUseTabSeparator ) {
                    return FormatBlanks;
                }
                return FormatTabs;
            }
        }
        /// <summary>
        /// separated by tabs - format string
        /// </summary>
        private string FormatTabs {
            get { return "{0}"; }
        }
        /// <summary>
        /// separated by blanks - format string
        /// </summary>
        private string FormatBlanks {
            get { return "{0,-15} "; }
        }
    }
}
