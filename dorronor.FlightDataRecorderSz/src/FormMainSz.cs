/*
 * Main window of the application, built on FormMainBase. Its Appl properties hand the base form
 * the shared objects from AppData and lazily create this application's dialogs. The constructor
 * makes sure the output directory exists, copies the tutorial flight on first startup and
 * subscribes to recent-file clicks and SimConnect status changes. It already reads options through
 * AppData, so AppData.Initialize has to run first. Setup then tries to start the simulator and
 * records whether it did.
 */
using dorronor.FDRLib;
using System;
using System.Windows.Forms;
using dorronor.UI;
using dorronor.SimConnectUtils;
using dorronor.Utils;

namespace dorronor.FlightDataRecorderSz {
    class FormMainSz : FormMainBase {
        private System.ComponentModel.IContainer components;
        AppRecentFiles _recentFiles;
        dorronor.FDRLib.FormOptionsBase _formOptions;
        dorronor.FDRLib.FormExpImportOptionsBase _formOptionsExpImport;
        SzAboutBoxBase _formAbout;
        DialogProductKeyBase _formProductKey;
        DialogFltLogOpenBase _formFltLog;
        bool _fsStartedAtStartup;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // flightLogInterval
            // 
            this.flightLogInterval.Size = new System.Drawing.Size( 657, 135 );
            // 
            // FormMainSz
            // 
            this.ClientSize = new System.Drawing.Size( 990, 219 );
            this.Name = "FormMainSz";
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        // constructor
        public FormMainSz()
        {
            // Comes first so that menuRecentFiles exists when ApplRecentFiles is first read
            // further down.
            InitializeComponent();

            // create application sub directory (_location) if needed
            if( !System.IO.Directory.Exists( ApplOptionsSz.OutputDirectory ) ) {
                try {
                    System.IO.Directory.CreateDirectory( ApplOptionsSz.OutputDirectory );
                } catch( Exception ex ) {
                    // A failure to create the directory only shows a warning with the exception
                    // text and the path, and construction continues.
                    string errMsg = MsgMgr.getMsg( "010ErrorCreatingOutputDirectory", ex.Message, ApplOptionsSz.OutputDirectory );
                    System.Windows.Forms.MessageBox.Show( errMsg, MsgMgr.getMsg( "010ErrorHeader" ),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }
            }

            // The tutorial flight log is read from its own path and copied into the output
            // directory. Any exception is swallowed so the form still opens.
            if( ApplOptions.IsFirstStartup ) {
                try {
                    string tutFlightPath = ApplOptionsSz.TutorialFlightPath;
                    string tutFlightDir = ApplOptionsSz.OutputDirectory;
                    var tutFlight = FDRFlightLogSz.CreateFromLogDirectory( tutFlightPath, true );
                    tutFlight.CopyToDir( tutFlightDir, true );
                } catch {
                }
            }

            // tell AppRecentFiles the name of function to be called when LoadRecentFile() is called.
            ApplRecentFiles.RecentFileClicked += new EventHandler<Utils.EventArgsString>(ApplRecentFiles_RecentFileClicked);

            // Activate main window when we have connected to FS
            ApplSimConnectHandler.StatusChanged += new EventHandler( ApplSimConnectHandler_StatusChanged );

        }

        /// <summary>
        /// After base setup, StartFS fills _fsStartedAtStartup for the status handler below.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            // if we are not connected try to start FS
            StartFS(out _fsStartedAtStartup);

        }

        void ApplSimConnectHandler_StatusChanged( object sender, EventArgs e )
        {
            // Activates the window only when the simulator was started from Setup, so connecting
            // to a simulator that was already running leaves focus where it is.
            if( ApplSimConnectHandler.status == SimConnectHandler.Status.ConnectionEstablished && _fsStartedAtStartup) {
                this.Activate();
            }
        }

        /// <summary>
        /// Raised by the recent-files list, with the chosen file name in e.value.
        /// </summary>
        void ApplRecentFiles_RecentFileClicked( object sender, Utils.EventArgsString e )
        {
            // create the flight log and read the linked files
            FDRFlightLogSz log = FDRFlightLogSz.CreateFromFullFileName( e.value, false );
            // load it and ask to load fs flight if data exist and play if autoplay is on.
            this._load( log, ApplOptions.LoadFSFlight, true );
        }

        protected override void SaveProperties()
        {
            // Until this runs, the constructor copies the tutorial again on every start.
            ApplOptions.IsFirstStartup = false;
            Properties.Settings.Default.Save();
        }

        protected override void GetSettings()
        {
            base.GetSettings();
            // Runs after the base has loaded its settings, so flight logs resolve under the folder
            // the constructor created.
            FDRFlightLogBase.LogDirectoryRoot = ApplOptionsSz.OutputDirectory;
        }

        #region ApplxxyLateInit Initialize the references to objects that already exist at loadtime

        /// <summary>
        /// Each of these is read again on every access, so it always reflects what AppData
        /// currently holds.
        /// </summary>
        protected override UI.AppColorMgrBase ApplColorMgr {
            get { return AppData.AppColorMgr; }
        }

        protected override UI.AppMsgMgrBase ApplMsgMgr {
            get { return AppData.AppMsgMgr; }
        }
        protected override UI.AppFontMgrBase ApplFontMgr {
            get { return AppData.AppFontMgr; }
        }

        protected override FlightDataRecorder ApplRecorder {
            get { return AppData.Recorder; }
        }

        protected override FlightDataPlayer ApplPlayer {
            get { return AppData.Player; }
        }

        protected override AppOptionsBase ApplOptions {
            get { return AppData.Options; }
        }

        /// <summary>
        /// Same object as ApplOptions, but typed as AppOptions so OutputDirectory and
        /// TutorialFlightPath can be reached.
        /// </summary>
        AppOptions ApplOptionsSz {
            get { return AppData.Options; }
        }

        protected override SimConnectHandler ApplSimConnectHandler {
            get { return AppData.simConnectHandler; }
        }

        protected override UI.AppRecentFilesBase ApplRecentFiles {
            get {
                // Created on first read and bound to menuRecentFiles. The constructor's event
                // subscription triggers that first read.
                if( _recentFiles == null ) _recentFiles = new AppRecentFiles( this.menuRecentFiles, 8 );
                return _recentFiles;
            }
        }

        /// <summary>
        /// Each dialog property builds its form on first use and returns that same instance
        /// afterwards.
        /// </summary>
        protected override FDRLib.FormOptionsBase ApplFormOptions {
            get {
                if( _formOptions == null ) _formOptions = new FormOptionsSz();
                return _formOptions;
            }
        }

        protected override FDRLib.FormExpImportOptionsBase ApplFormOptionsExpImport {
            get {
                if( _formOptionsExpImport == null ) _formOptionsExpImport = new FormExpImportOptionsSz();
                return _formOptionsExpImport;
            }
        }

        protected override FDRLib.DialogFltLogOpenBase ApplDialogFltLog {
            get {
                if( _formFltLog == null ) _formFltLog = new DialogFltLogOpenSz();
                return _formFltLog;
            }
        }

        protected override UI.SzAboutBoxBase ApplDialogAbout {
            get {
                if( _formAbout == null ) _formAbout = new DialogAboutSz();
                return _formAbout;
            }
        }

        protected override FDRLib.DialogProductKeyBase ApplDialogProductKey {
            get {
                if( _formProductKey == null ) _formProductKey = new DialogProductKeySz();
                return _formProductKey;
            }
        }

        #endregion

    }
}
