/*
 * Backs each export and import option of the shared options base with one field of the app's user
 * settings, so the base reads and writes its options through these overrides. Every getter reads
 * Properties.Settings.Default directly, so a value changed elsewhere shows up on the next read.
 */
using dorronor.FDRLib;

namespace dorronor.FlightDataRecorderSz
{
    class ExpImportOptions : ExpImportOptionsBase
    {
        /// <summary>
        /// The setters only change the in-memory settings object; none of them calls Save(), so the
        /// values are written to disk only when the settings are saved.
        /// </summary>
        protected override bool ExpUseTabSeparatorProperty
        {
            get { return Properties.Settings.Default.ExportUseTabSeparator; }
            set { Properties.Settings.Default.ExportUseTabSeparator = value; }
        }

        protected override bool ExpUseMetricUnitsProperty
        {
            get { return Properties.Settings.Default.ExportUseMetricUnits; }
            set { Properties.Settings.Default.ExportUseMetricUnits = value; }
        }

        protected override float ExpFrequencyProperty
        {
            get { return Properties.Settings.Default.ExportFrequency; }
            set { Properties.Settings.Default.ExportFrequency = value; }
        }

        /// <summary>
        /// Export and import each have their own invariant-culture flag, so a file can be written
        /// under one culture setting and read under another.
        /// </summary>
        protected override bool ExpUseInvariantCultureProperty
        {
            get { return Properties.Settings.Default.ExportUseInvariantCulture; }
            set { Properties.Settings.Default.ExportUseInvariantCulture = value; }
        }

        protected override bool ImpUseInvariantCultureProperty
        {
            get { return Properties.Settings.Default.ImportUseInvariantCulture; }
            set { Properties.Settings.Default.ImportUseInvariantCulture = value; }
        }

        protected override bool ShowOptionsAtExportProperty
        {
            get { return Properties.Settings.Default.ShowOptionsBeforeExport; }
            set { Properties.Settings.Default.ShowOptionsBeforeExport = value; }
        }

        protected override bool ShowOptionsAtImportProperty
        {
            get { return Properties.Settings.Default.ShowOptionsBeforeImport; }
            set { Properties.Settings.Default.ShowOptionsBeforeImport = value; }
        }
    }
}
