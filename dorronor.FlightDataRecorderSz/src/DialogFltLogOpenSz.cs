/*
 * Specializes the generic flight-log open dialog: it builds logs from a directory with
 * FDRFlightLogSz and hands the base class the application-wide color manager and player held in
 * AppData.
 */
using dorronor.FDRLib;
using dorronor.UI;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorronor.FlightDataRecorderSz
{
    internal class DialogFltLogOpenSz : DialogFltLogOpenBase
    {
        private IContainer components;

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base dialog
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public DialogFltLogOpenSz()
        {
            InitializeComponent();
        }

        protected override FDRFlightLogBase _CreateFlightLogFromDir(string pDir)
        {
            return FDRFlightLogSz.CreateFromLogDirectory(pDir, false); //no progressviewer here as we're called synchronously during main thread
        }

        /// <summary>
        /// Hidden from the property grid and from designer-generated code, so the shared manager is
        /// never serialized into the form.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override AppColorMgrBase ApplColorMgr
        {
            get
            {
                return AppData.AppColorMgr;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override FlightDataPlayer ApplPlayer
        {
            get
            {
                return AppData.Player;
            }
        }
    }
}
