using System;
using System.Drawing;
using System.Windows.Forms;
using dorronor.UI;

namespace dorronor.FDRLib
{
    /// <summary>
    /// A mark that the user sets on the timeline, with a text. All user marks share colour, size
    /// and context menu. Exported under #Markups with its time stamp and text.
    /// </summary>
    [Serializable]
    public class MarkUserDef : SzIntervalMarkBase
    {
        /// <summary>
        /// Export tag of the mark's text.
        /// </summary>
        private const string TagText = "text";

        public MarkUserDef(TimeSpan pTimeSpan, string pInfoText)
            : base(pTimeSpan, pInfoText)
        {
        }

        #region overrides

        public override bool ReadOnly { get { return false; } }
        public override Color MarkColor { get { return Color; } }
        public override ContextMenuStrip MarkContextMenu { get { return ContextMenuStrip; } }
        public override Size MarkSize { get { return Size; } }

        #endregion

        #region common values of all user marks

        [NonSerialized]
        static ExpImportOptionsBase _expOptions;
        public static ExpImportOptionsBase ExpOptions { get { return _expOptions; } set { _expOptions = value; } }

        static Size _size = Size.Empty;
        public static Size Size { get { return _size; } set { _size = value; } }

        static Color _color = Color.Empty;
        public static Color Color { get { return _color; } set { _color = value; } }

        static ContextMenuStrip _contextMenuStrip = null;
        public static ContextMenuStrip ContextMenuStrip { get { return _contextMenuStrip; } set { _contextMenuStrip = value; } }

        #endregion

        #region export and import

        /// <summary>
        /// The mark as a line, after a header line when pWithHeader; each line ends with a new line.
        /// </summary>
        public string GetExportString(bool pWithHeader)
        {
            string res = string.Empty;
            if (pWithHeader)
            {
                res = string.Format(FormatString, ExpOptions.TagMarks, RecItemUAPos.TagTimeStamp, TagText) + Environment.NewLine;
            }
            res += string.Format(ExpOptions.ExpCultureInfo, FormatString, string.Empty,
                TimeStamp.TotalSeconds.ToString("F" + ExpImportOptionsBase.DecSeconds, ExpOptions.ExpCultureInfo),
                ExpOptions.QuoteString(InfoText)) + Environment.NewLine;
            return res;
        }

        /// <summary>
        /// Tab mode writes the bare values; blank mode pads them like the other sections.
        /// </summary>
        private static string FormatString
        {
            get { return ExpOptions.ExpUseTabSeparator ? "{0}\t{1}\t{2}" : "{0,-15} {1,14} {2}"; }
        }

        /// <summary>
        /// Reads a mark from the columns of an exported line; the time stamp is required.
        /// </summary>
        public static MarkUserDef Parse(string[] pHeaderTags, string[] pDataStrings)
        {
            ExpOptions.CheckParseParameters(pHeaderTags, pDataStrings);
            TimeSpan? tmStamp = null;
            string text = string.Empty;
            for (int ii = 0; ii < pDataStrings.Length; ii++)
            {
                if (pHeaderTags[ii].Equals(RecItemUAPos.TagTimeStamp, StringComparison.InvariantCultureIgnoreCase))
                    tmStamp = ExpOptions.ParseTimeSpanFromSeconds(pHeaderTags[ii], pDataStrings[ii]);
                else if (pHeaderTags[ii].Equals(TagText, StringComparison.InvariantCultureIgnoreCase))
                    text = pDataStrings[ii];
            }
            ExpOptions.CheckImportValueSpecified(RecItemUAPos.TagTimeStamp, tmStamp);
            return new MarkUserDef(tmStamp.Value, text);
        }

        #endregion
    }
}
