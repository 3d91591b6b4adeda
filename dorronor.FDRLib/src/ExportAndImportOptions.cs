/*
 * Defines an abstract options class for export and import, plus a read-only position marker. Each
 * public option reads and writes through an abstract protected property, so the subclass supplies
 * the storage. The class also supplies fixed tag strings, default values and culture-aware
 * parsers. Each parser turns a header/value text pair into a typed value, and any parse failure
 * becomes an import exception that names the header. The ranged parser overloads parse first and
 * then check inclusive bounds. The marker class takes its colour, size and context menu from
 * static properties, so one assignment changes every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using dorronor.UI;
using dorronor.Utils;


namespace dorronor.FDRLib
{
	/// <summary>
	/// Public option properties only forward to the abstract protected ones, so the persistence of
	/// every setting is decided by the derived class.
	/// </summary>
	public abstract class ExpImportOptionsBase
	{
		public const int DecSeconds = 3;

		abstract protected bool ExpUseTabSeparatorProperty { get; set; }
		abstract protected bool ExpUseMetricUnitsProperty { get; set; }
		
		abstract protected bool ExpUseInvariantCultureProperty { get; set; }
		abstract protected bool ImpUseInvariantCultureProperty { get; set; }

		abstract protected float ExpFrequencyProperty { get; set; }

		abstract protected bool ShowOptionsAtExportProperty { get; set; }
		abstract protected bool ShowOptionsAtImportProperty { get; set; }

		

		#region Export

		public string CommentPrefix { get { return "//"; } }
		public string TagPrefix { get { return "#"; } }
		/// <summary>
		/// Tags are built from TagPrefix, so TagStart yields "#StartInfo" and changing the prefix
		/// changes all three tags.
		/// </summary>
		public string TagStart { get { return TagPrefix + "StartInfo"; } }
		public string TagData { get { return TagPrefix + "Data"; } }
		public string TagMarks { get { return TagPrefix + "Markups"; } }

		public bool ExpUseTabSeparator { get { return ExpUseTabSeparatorProperty; } set { ExpUseTabSeparatorProperty = value; } }
		public bool ExpUseMetricUnitsForAltitude { get { return ExpUseMetricUnitsProperty; } set { ExpUseMetricUnitsProperty = value; } }
		public float ExpFrequency { get { return ExpFrequencyProperty; } set { ExpFrequencyProperty = value; } }

		public bool ExpUseInvariantCulture { get { return ExpUseInvariantCultureProperty; } set { ExpUseInvariantCultureProperty = value; } }

		/// <summary>
		/// Evaluated on every access, so a flag change takes effect immediately: true selects the
		/// invariant culture, false the current UI culture.
		/// </summary>
		public CultureInfo ExpCultureInfo { get { return ExpUseInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture; } }

		public bool ShowOptionsAtExport { get { return ShowOptionsAtExportProperty; } set { ShowOptionsAtExportProperty = value; } }

		#endregion // Export

		#region Import

		public bool ImpUseInvariantCulture { get { return ImpUseInvariantCultureProperty; } set { ImpUseInvariantCultureProperty = value; } }

		public CultureInfo ImpCultureInfo { get { return ImpUseInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture; } }

		public bool ShowOptionsAtImport { get { return ShowOptionsAtImportProperty; } set { ShowOptionsAtImportProperty = value; } }

		#endregion // Import

		#region Default Values

		public bool DefExpUseTabSeparator { get { return true; } }
		public bool DefExpUseMetricUnits { get { return false; } }

		public bool DefExpUseInvariantCulture { get { return false; } }
		public bool DefImpUseInvariantCulture { get { return false; } }

		/// <summary>
		/// -1 matches the "as recorded" entry that GetAllExportFreqDescr lists last.
		/// </summary>
		public float DefExportFrequency { get { return -1f; } }

		public bool DefShowOptionsAtExport { get { return true; } }
		public bool DefShowOptionsAtImport { get { return true; } }

		#endregion // Default Values

		public string QuoteString(string pString)
		{
			// With tab separation, text is written unchanged. Otherwise (the blanks option in
			// GetAllSeparatorDescr) it goes through SzUtils.QuoteString.
			return ExpUseTabSeparator ? pString : SzUtils.QuoteString(pString);
		}

		public void CheckParseParameters(string[] pHeaderTags, string[] pDataStrings)
		{
			// A null array and an empty array are both reported as ArgumentNullException.
			if (pHeaderTags == null || pHeaderTags.Length == 0) throw new ArgumentNullException("pHeaderTags");
			if (pDataStrings == null || pDataStrings.Length == 0) throw new ArgumentNullException("pDataStrings");
			// Both counts are passed minus one, so 5 tags against 4 values report 4 and 3.
			if (pHeaderTags.Length != pDataStrings.Length) throw new InvalidNumberOfDataTagsImportException(pHeaderTags.Length - 1, pDataStrings.Length - 1);
		}

		public void CheckImportValueSpecified(string pHeaderString, object val)
		{
			if (val == null) throw new MissingValueImportException(pHeaderString);
		}

        public DateTime ParseDateTime(string pHeaderString, string pDataString)
        {
			DateTime val;
			// Any exception from DateTime.Parse is replaced by FormatImportException, which
			// carries the header and raw text.
			try { val = DateTime.Parse(pDataString, ImpCultureInfo); }
            catch { throw new FormatImportException(pHeaderString, pDataString); }
			return val;
        }

        public TimeSpan ParseTimeSpan(string pHeaderString, string pDataString)
        {
			TimeSpan val;
			// Unlike the other parsers, no import culture is passed here.
			try { val = TimeSpan.Parse(pDataString); }
			catch { throw new FormatImportException(pHeaderString, pDataString); }
			return val;
		}

		public TimeSpan ParseTimeSpanFromSeconds(string pHeaderString, string pDataString)
		{
			// A negative number fails first in ParseDouble with OverflowImportException. A number
			// too large for TimeSpan, such as 1e15 seconds, passes the range check, but
			// FromSeconds then throws, and that is reported as FormatImportException.
			double seconds = ParseDouble(pHeaderString, pDataString, 0, double.MaxValue);
			try { return TimeSpan.FromSeconds(seconds); }
			catch { throw new FormatImportException(pHeaderString, pDataString); }
		}

		public bool ParseBool(string pHeaderString, string pDataString)
		{
			bool val;
			// "0"/"1" text is tried first. If SzUtils.String01ToBool throws, bool.Parse is tried,
			// and it accepts "True" or "False" in any letter case.
			try { val = SzUtils.String01ToBool(pDataString); }
			catch
			{
				try { val = bool.Parse(pDataString); }
				catch { throw new OverflowImportException(pHeaderString, pDataString, "0", "1", ImpCultureInfo.NativeName); }
			}
			return val;
		}

        public int ParseInt(string pHeaderString, string pDataString)
        {
			int val;
			// A non-numeric value, or one beyond Int32, is reported as FormatImportException, not
			// as an overflow.
			try { val = int.Parse(pDataString, ImpCultureInfo); }
            catch { throw new FormatImportException(pHeaderString, pDataString); }
			return val;
        }

        public int ParseInt(string pHeaderString, string pDataString, int pMin, int pMax)
        {
            int val = ParseInt(pHeaderString, pDataString);
			// Bounds are inclusive. With pMin 0 and pMax 10, "10" passes and "11" throws, and the
			// value and both bounds are formatted in the import culture.
			if (val < pMin || val > pMax) throw new OverflowImportException(pHeaderString, val.ToString(ImpCultureInfo), pMin.ToString(ImpCultureInfo), pMax.ToString(ImpCultureInfo), ImpCultureInfo.NativeName);
            return val;
        }

        public float ParseFloat(string pHeaderString, string pDataString)
        {
			float val;
			try { val = float.Parse(pDataString, ImpCultureInfo); }
            catch { throw new FormatImportException(pHeaderString, pDataString); }
			return val;
        }

        public float ParseFloat(string pHeaderString, string pDataString, float pMin, float pMax)
        {
            float val = ParseFloat(pHeaderString, pDataString);
			// Same inclusive check as the int overload. With bounds 0 and 1, "1.5" is rejected.
			if (val < pMin || val > pMax) throw new OverflowImportException(pHeaderString, val.ToString(ImpCultureInfo), pMin.ToString(ImpCultureInfo), pMax.ToString(ImpCultureInfo), ImpCultureInfo.NativeName);
            return val;
        }

        public double ParseDouble(string pHeaderString, string pDataString)
        {
            double val;
            try { val = double.Parse(pDataString, ImpCultureInfo); }
            catch { throw new FormatImportException(pHeaderString, pDataString); }
            return val;
        }

        public double ParseDouble(string pHeaderString, string pDataString, double pMin, double pMax)
        {
            double val = ParseDouble(pHeaderString, pDataString);
            // Used by ParseTimeSpanFromSeconds with bounds 0 and double.MaxValue, so only negative
            // input is rejected there.
            if (val < pMin || val > pMax) throw new OverflowImportException(pHeaderString, val.ToString(ImpCultureInfo), pMin.ToString(ImpCultureInfo), pMax.ToString(ImpCultureInfo), ImpCultureInfo.NativeName);
            return val;
		}



		#region Displaytexts for options

		/// <summary>
		/// The false entry is labelled with the current culture and the true entry with the
		/// invariant culture, matching how ExpCultureInfo and ImpCultureInfo read the flag.
		/// </summary>
		public virtual BoolDescr[] GetAllCultureDescr()
		{
			List<BoolDescr> list = new List<BoolDescr>();
			BoolDescr descr = new BoolDescr();
			descr.val = false;
			descr.displayText = CultureInfo.CurrentCulture.NativeName;
			list.Add(descr);
			descr.val = true;
			descr.displayText = CultureInfo.InvariantCulture.NativeName;
			list.Add(descr);
			return list.ToArray();
		}

		/// <summary>
		/// true maps to the tab text, the same value as DefExpUseTabSeparator.
		/// </summary>
		public virtual BoolDescr[] GetAllSeparatorDescr()
		{
			List<BoolDescr> list = new List<BoolDescr>();
			BoolDescr descr = new BoolDescr();
			descr.val = true;
			descr.displayText = MsgMgr.getMsg("033ExportSeparatorTab");
			list.Add(descr);
			descr.val = false;
			descr.displayText = MsgMgr.getMsg("033ExportSeparatorBlanks");
			list.Add(descr);
			return list.ToArray();
		}

		/// <summary>
		/// false means feet and true means metres; the default from DefExpUseMetricUnits is false,
		/// so feet.
		/// </summary>
		public virtual BoolDescr[] GetAllMetricUnitsDescr()
		{
			List<BoolDescr> list = new List<BoolDescr>();
			BoolDescr descr = new BoolDescr();
			descr.val = false;
			descr.displayText = MsgMgr.getMsg("033ExportAltitudeFeet");
			list.Add(descr);
			descr.val = true;
			descr.displayText = MsgMgr.getMsg("033ExportAltitudeMeter");
			list.Add(descr);
			return list.ToArray();
		}

		/// <summary>
		/// Intervals run from 4 down to 0.125 in halving steps, and the -1 "as recorded" entry
		/// comes last.
		/// </summary>
		public virtual FrequencyDescr[] GetAllExportFreqDescr()
		{
			List<FrequencyDescr> list = new List<FrequencyDescr>();
			FrequencyDescr descr = new FrequencyDescr();
			descr.freqInSec = 4;
			descr.displayText = MsgMgr.getMsg("030Freq_4");
			list.Add(descr);
			descr.freqInSec = 2;
			descr.displayText = MsgMgr.getMsg("030Freq_2");
			list.Add(descr);
			descr.freqInSec = 1;
			descr.displayText = MsgMgr.getMsg("030Freq_1");
			list.Add(descr);
			descr.freqInSec = 0.5f;
			descr.displayText = MsgMgr.getMsg("030Freq_1/2");
			list.Add(descr);
			descr.freqInSec = 0.25f;
			descr.displayText = MsgMgr.getMsg("030Freq_1/4");
			list.Add(descr);
			descr.freqInSec = 0.125f;
			descr.displayText = MsgMgr.getMsg("030Freq_1/8");
			list.Add(descr);
			descr.freqInSec = -1f;
			descr.displayText = MsgMgr.getMsg("030Freq_AsRecorded");
			list.Add(descr);
			return list.ToArray();
		}

		#endregion // DisplayTexts for all options
	}

    /// <summary>
    /// Represents a time marker that reflects the currently loaded record position.
    /// It is read-only, and all such markers share color, size and context menu.
    /// </summary>
    class MarkCurrPos : SzIntervalMarkBase
    {
        #region Constructors

        /// <summary>
        /// The empty string given to the base is not shown, because InfoText is overridden to
        /// return a fixed message.
        /// </summary>
        public MarkCurrPos(TimeSpan pTimeSpan)
            : base(pTimeSpan, String.Empty)
        {
        }
        #endregion // Constructors

        #region overrides

        [System.ComponentModel.Category("Data")]
        public override string InfoText
        {
            get { return MsgMgr.getMsg("010CurrPos"); } 
			// The setter discards the value, so edits to the info text have no effect.
			set { } // Dummy
        }
        public override bool ReadOnly { get { return true; } }
        /// <summary>
        /// Every instance reads the same static value, so assigning Color once recolours all
        /// position marks.
        /// </summary>
        public override System.Drawing.Color MarkColor { get { return Color; } } // Common for all currPos-marks
        public override System.Windows.Forms.ContextMenuStrip MarkContextMenu { get { return ContextMenuStrip; } } 
        public override System.Drawing.Size MarkSize { get { return Size; } }

        #endregion // overrides

        /// <summary>
        /// These statics start as Empty or null and keep that value until assigned.
        /// </summary>
        static Size _size = Size.Empty;
        public static Size Size { get { return _size; } set { _size = value; } }

        static Color _color = Color.Empty;
        public static Color Color { get { return _color; } set { _color = value; } }

        static System.Windows.Forms.ContextMenuStrip _contextMenuStrip = null;
        public static System.Windows.Forms.ContextMenuStrip ContextMenuStrip { get { return _contextMenuStrip; } set { _contextMenuStrip = value; } }
    }
}
