using dorronor.FDRLib;
using System.ComponentModel;

namespace dorronor.FlightDataRecorderSz
{
    /// <summary>
    /// Export and import options dialog on the program's export and import options.
    /// </summary>
    internal class FormExpImportOptionsSz : FormExpImportOptionsBase
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override ExpImportOptionsBase ApplExpImpOptions
        {
            get { return AppData.Options.ExpImportOptions; }
        }
    }
}
