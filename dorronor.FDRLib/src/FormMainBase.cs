/*
 * Base main window of a flight data recorder tool. It records the user aircraft through a
 * simulator connection; loads, shows, plays, imports and exports flight logs; and keeps
 * user-defined marks and a begin/end interval on a timeline control. The recorder, player,
 * options, dialogs and managers come from protected virtual properties that return null here and
 * are overridden by a derived form; a null color manager or options object is treated as design
 * mode. The constructor wires recorder, player and connection events and starts a background
 * connection worker, and every status change ends in SetMenusEnabled, which recomputes all enabled
 * and visible states. Playback advances from a simulator frame event gated by a frequency
 * delimiter, marks are cloned from the loaded log's EditInfo into the timeline and written back by
 * _SaveMarks, and Setup must be called once after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;
using dorronor.SimConnectUtils;
using dorronor.SimObjects;

namespace dorronor.FDRLib {
  /// <summary>
  /// Baseklass für FormMain.
  /// </summary>
  public class FormMainBase : SzForm {
    private IContainer components;
    private SzToolStripMenuItem menuLanguage;
    private SzToolStripComboBoxLanguages menuComboBoxLanguages;
    private SzToolStripMenuItem menuFonts;
    private SzToolStripMenuItem menuColors;
    private SzToolStripStatusLabel labelDisconnected;
    private SzToolStripStatusLabel labelConnected;
    private SzToolStripProgressBar progressBarStatus;
    private SzToolStripButton buttonStop;
    private SzToolStripButton buttonPlayUserAcft;
    private SzToolStripButton buttonShow;
    private SzToolStripButton buttonGotoCurrPos;
    private ContextMenuStrip contextMenuInterval;
    private SzToolStripMenuItem menuEditMark;
    private SzToolStripMenuItem menuDeleteMark;
    private SzToolStripButton buttonZoomIn;
    private SzToolStripButton buttonZoomOut;
    private SzToolStripMenuItem menuExit;
    private ToolStripSeparator toolStripSeparatorZoom;
    private SzToolStripStatusLabel labelSimStopped;
    private SzToolStripButton buttonPlaySimObj;
    /// <summary>
    /// Timeline control. ValueBeg and ValueEnd bound the interval used for show, play and export,
    /// Maximum is the log length, and Marks holds both the user marks and the single
    /// current-position mark.
    /// </summary>
    protected SzInterval flightLogInterval;
    private ContextMenuStrip contextMenuMarkUser;
    protected SzToolStripButton buttonStartRecording;
    protected ToolStrip toolStrip;
    protected MenuStrip menuStripMain;
    protected StatusStrip statusStrip;
    private ToolStripSeparator toolStripSeparator3;
    private SzToolStripButton buttonResetMiniForm;
    private SzToolStripButton buttonSetMiniForm;
    protected SzToolStripMenuItem menuMarkAsBeg;
    protected SzToolStripMenuItem menuMarkAsEnd;
    protected SzToolStripMenuItem menuMarkGoto;
    private SplitContainer splitContainer1;
    private SzDataGridView dataGridMarks;
    private ToolStrip toolStripMarks;
    private SzToolStripButton buttonMarkDelete;
    private SzToolStripButton buttonMarkOpen;
    private SzToolStripButton buttonMarkAsBeg;
    private SzToolStripButton buttonMarkAsEnd;
    private SzToolStripButton buttonMarkGoto;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripSeparator toolStripSeparator5;
    private SzToolStripComboBox comboBoxPlayFactor;
    private SzToolStripButton buttonPauseOn;
    private SzToolStripButton buttonPauseOff;
    private SzToolStripMenuItem menuFile;
    protected SzToolStripMenuItem menuInfo;
    private SzToolStripMenuItem menuAbout;
    private SzToolStripStatusLabel labelDemo2;
    private SzToolStripStatusLabel labelDemo1;
    protected SzToolStripMenuItem menuProductKey;
    protected SzToolStripMenuItem menuManual;
    protected SzToolStripMenuItem menuFileImport;
    protected SzToolStripMenuItem menuFileExport;
    private SaveFileDialog exportFileDialog;
    private SzToolStripMenuItem menuFileExportToFile;
    private SzToolStripMenuItem menuFileExportToClipboard;
    private SzToolStripMenuItem menuFileImportFromFile;
    private SzToolStripMenuItem menuFileImportFromClipboard;
    private OpenFileDialog importFileDialog;
    protected SzToolStripMenuItem menuExpImportOptions;
    /// <summary>
    /// Background worker that establishes the simulator connection. It is started at the end of the
    /// constructor and cancelled in ShuttingDown.
    /// </summary>
    protected dorronor.SimConnectUtils.SimConnector simConnector;
    protected SzToolStripMenuItem menuOpen;
    protected ToolStripSeparator toolStripSeparatorExit;
    protected SzToolStripMenuItem menuRecentFiles;
    protected SzToolStripMenuItem menuAddMark;
    protected SzToolStripButton buttonMarkAdd;
    protected ToolStripSeparator toolStripSeparatorImport;
    protected SzToolStripMenuItem menuMoreOptions;
    private SzToolStripMenuItem menuOptions;
    protected SzToolStripStatusLabel labelCurrFltLog; 
    // -------------- instance fields --------------
    private bool _simStarted;
    /// <summary>
    /// The one timeline mark that tracks the player's currently shown time. It is null while
    /// nothing is shown and is recreated by Player_CurrShownChanged after _ClearMarks drops it.
    /// </summary>
    private MarkCurrPos _markCurrPos;
    /// <summary>
    /// When false, changes to the interval bounds do not call ApplPlayer.Show. Player_FileChanged
    /// clears it while setting both bounds, so loading a log shows the aircraft only once.
    /// </summary>
    private bool _autoShowCurrPos = true;
    /// <summary>
    /// Tracks the user aircraft in the simulator. Its title is compared with the log's aircraft
    /// before playback, and it moves the aircraft for the goto actions.
    /// </summary>
    protected SimObjUAStatus _currUserAcft = new SimObjUAStatus();

    /// <summary>
    /// Backing field of IsMiniForm; the setter compares against it so that repeated assignments do
    /// not overwrite the saved layout.
    /// </summary>
    private bool _isMiniForm;
    // the various properties that will be modified in MiniForm mode
    private struct MiniFormProperties {
      /// <summary>
      /// Snapshot of every property IsMiniForm changes. It is filled when entering mini mode and
      /// read back, field by field, when leaving it.
      /// </summary>
      public bool flightLogInterval_Visible;
      public bool menuStripMain_Visible;
      public bool statusStrip_Visible;
      public bool MarkList_Collapsed;
      public bool zoomButtons_Visible;
      public DockStyle toolStrip_Dock;
      public Point toolStrip_Location;
      public FormWindowState form_FormWindowState;
      public Size form_Size;
      public Point form_Location;
      public bool form_TopMost;
      public FormBorderStyle form_FormBorderStyle;
      public double form_Opacity;
    }
    // buffer for storing values of the various properties -> to reset MiniForm mode
    private MiniFormProperties _formPropBuff = new MiniFormProperties();

    /// <summary>
    /// Gates _PlayNext so the player advances at most once per WaitLimit. WaitLimit is set in
    /// _PlayStart, and the gate is reset whenever playback pauses or ends.
    /// </summary>
    private SzFrequencyDelimiter _playFreqDelimiter = new SzFrequencyDelimiter();

    // -------------- designer --------------

    protected override void Dispose(bool disposing) {
      // components owns the two context menus that are created with it in InitializeComponent, so
      // disposing it releases them.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree: a split container holding the timeline, main menu and bottom
    /// toolbar on the left, the mark grid with its own toolbar on the right, and the status strip
    /// below. It also wires every click and change handler in this class. Texts such as 010MenuFile
    /// have the same key form that MsgMgr.getMsg takes elsewhere here. Layout is suspended during
    /// setup and resumed at the end, so it runs once.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMainBase));
      menuStripMain = new MenuStrip();
      menuFile = new SzToolStripMenuItem();
      menuOpen = new SzToolStripMenuItem();
      menuRecentFiles = new SzToolStripMenuItem();
      toolStripSeparatorImport = new ToolStripSeparator();
      menuFileExport = new SzToolStripMenuItem();
      menuFileExportToFile = new SzToolStripMenuItem();
      menuFileExportToClipboard = new SzToolStripMenuItem();
      menuFileImport = new SzToolStripMenuItem();
      menuFileImportFromFile = new SzToolStripMenuItem();
      menuFileImportFromClipboard = new SzToolStripMenuItem();
      toolStripSeparatorExit = new ToolStripSeparator();
      menuExit = new SzToolStripMenuItem();
      menuOptions = new SzToolStripMenuItem();
      menuLanguage = new SzToolStripMenuItem();
      menuComboBoxLanguages = new SzToolStripComboBoxLanguages();
      menuFonts = new SzToolStripMenuItem();
      menuColors = new SzToolStripMenuItem();
      menuExpImportOptions = new SzToolStripMenuItem();
      menuMoreOptions = new SzToolStripMenuItem();
      menuInfo = new SzToolStripMenuItem();
      menuProductKey = new SzToolStripMenuItem();
      menuAbout = new SzToolStripMenuItem();
      menuManual = new SzToolStripMenuItem();
      statusStrip = new StatusStrip();
      labelDemo1 = new SzToolStripStatusLabel();
      labelConnected = new SzToolStripStatusLabel();
      labelDisconnected = new SzToolStripStatusLabel();
      labelSimStopped = new SzToolStripStatusLabel();
      progressBarStatus = new SzToolStripProgressBar();
      labelCurrFltLog = new SzToolStripStatusLabel();
      labelDemo2 = new SzToolStripStatusLabel();
      simConnector = new dorronor.SimConnectUtils.SimConnector();
      toolStrip = new ToolStrip();
      buttonZoomIn = new SzToolStripButton();
      buttonZoomOut = new SzToolStripButton();
      toolStripSeparatorZoom = new ToolStripSeparator();
      buttonStartRecording = new SzToolStripButton();
      buttonPlayUserAcft = new SzToolStripButton();
      buttonPlaySimObj = new SzToolStripButton();
      buttonShow = new SzToolStripButton();
      buttonPauseOn = new SzToolStripButton();
      buttonPauseOff = new SzToolStripButton();
      buttonStop = new SzToolStripButton();
      comboBoxPlayFactor = new SzToolStripComboBox();
      buttonGotoCurrPos = new SzToolStripButton();
      toolStripSeparator3 = new ToolStripSeparator();
      buttonSetMiniForm = new SzToolStripButton();
      buttonResetMiniForm = new SzToolStripButton();
      flightLogInterval = new SzInterval();
      contextMenuInterval = new ContextMenuStrip(components);
      menuAddMark = new SzToolStripMenuItem();
      contextMenuMarkUser = new ContextMenuStrip(components);
      menuEditMark = new SzToolStripMenuItem();
      menuDeleteMark = new SzToolStripMenuItem();
      toolStripSeparator5 = new ToolStripSeparator();
      menuMarkAsBeg = new SzToolStripMenuItem();
      menuMarkAsEnd = new SzToolStripMenuItem();
      menuMarkGoto = new SzToolStripMenuItem();
      splitContainer1 = new SplitContainer();
      dataGridMarks = new SzDataGridView();
      toolStripMarks = new ToolStrip();
      buttonMarkAdd = new SzToolStripButton();
      toolStripSeparator4 = new ToolStripSeparator();
      buttonMarkOpen = new SzToolStripButton();
      buttonMarkDelete = new SzToolStripButton();
      toolStripSeparator2 = new ToolStripSeparator();
      buttonMarkAsBeg = new SzToolStripButton();
      buttonMarkAsEnd = new SzToolStripButton();
      buttonMarkGoto = new SzToolStripButton();
      exportFileDialog = new SaveFileDialog();
      importFileDialog = new OpenFileDialog();
      menuStripMain.SuspendLayout();
      statusStrip.SuspendLayout();
      toolStrip.SuspendLayout();
      contextMenuInterval.SuspendLayout();
      contextMenuMarkUser.SuspendLayout();
      splitContainer1.Panel1.SuspendLayout();
      splitContainer1.Panel2.SuspendLayout();
      splitContainer1.SuspendLayout();
      ((ISupportInitialize)dataGridMarks).BeginInit();
      toolStripMarks.SuspendLayout();
      SuspendLayout();
      // 
      // menuStripMain
      // 
      menuStripMain.Items.AddRange(new ToolStripItem[] {
        menuFile,
        menuOptions,
        menuInfo});
      menuStripMain.Location = new Point(0, 0);
      menuStripMain.Name = "menuStripMain";
      menuStripMain.Size = new Size(659, 24);
      menuStripMain.TabIndex = 0;
      menuStripMain.Text = "menuStrip1";
      // 
      // menuFile
      // 
      menuFile.DropDownItems.AddRange(new ToolStripItem[] {
        menuOpen,
        menuRecentFiles,
        toolStripSeparatorImport,
        menuFileExport,
        menuFileImport,
        toolStripSeparatorExit,
        menuExit});
      menuFile.Name = "menuFile";
      menuFile.Size = new Size(80, 20);
      menuFile.Text = "010MenuFile";
      menuFile.ToolTipText = "";
      // 
      // menuOpen
      // 
      menuOpen.Image = (Image)resources.GetObject("menuOpen.Image");
      menuOpen.Name = "menuOpen";
      menuOpen.Size = new Size(175, 22);
      menuOpen.Text = "010MenuFileOpen";
      menuOpen.ToolTipText = "";
      menuOpen.Click += new EventHandler(menuOpen_Click);
      // 
      // menuRecentFiles
      // 
      menuRecentFiles.Image = (Image)resources.GetObject("menuRecentFiles.Image");
      menuRecentFiles.Name = "menuRecentFiles";
      menuRecentFiles.Size = new Size(175, 22);
      menuRecentFiles.Text = "010MenuRecentFiles";
      menuRecentFiles.ToolTipText = "";
      // 
      // toolStripSeparatorImport
      // 
      toolStripSeparatorImport.Name = "toolStripSeparatorImport";
      toolStripSeparatorImport.Size = new Size(172, 6);
      // 
      // menuFileExport
      // 
      menuFileExport.DropDownItems.AddRange(new ToolStripItem[] {
        menuFileExportToFile,
        menuFileExportToClipboard});
      menuFileExport.Image = (Image)resources.GetObject("menuFileExport.Image");
      menuFileExport.Name = "menuFileExport";
      menuFileExport.Size = new Size(175, 22);
      menuFileExport.Text = "010MenuFileExport";
      menuFileExport.ToolTipText = "";
      // 
      // menuFileExportToFile
      // 
      menuFileExportToFile.Image = (Image)resources.GetObject("menuFileExportToFile.Image");
      menuFileExportToFile.Name = "menuFileExportToFile";
      menuFileExportToFile.Size = new Size(222, 22);
      menuFileExportToFile.Text = "010MenuFileExportToFile";
      menuFileExportToFile.ToolTipText = "";
      menuFileExportToFile.Click += new EventHandler(menuFileExportToFile_Click);
      // 
      // menuFileExportToClipboard
      // 
      menuFileExportToClipboard.Image = (Image)resources.GetObject("menuFileExportToClipboard.Image");
      menuFileExportToClipboard.Name = "menuFileExportToClipboard";
      menuFileExportToClipboard.Size = new Size(222, 22);
      menuFileExportToClipboard.Text = "010MenuFileExportToClipboard";
      menuFileExportToClipboard.ToolTipText = "";
      menuFileExportToClipboard.Click += new EventHandler(menuFileExportToClipboard_Click);
      // 
      // menuFileImport
      // 
      menuFileImport.DropDownItems.AddRange(new ToolStripItem[] {
        menuFileImportFromFile,
        menuFileImportFromClipboard});
      menuFileImport.Image = (Image)resources.GetObject("menuFileImport.Image");
      menuFileImport.Name = "menuFileImport";
      menuFileImport.Size = new Size(175, 22);
      menuFileImport.Text = "010MenuFileImport";
      menuFileImport.ToolTipText = "";
      menuFileImport.DropDownOpening += new EventHandler(menuFileImport_DropDownOpening);
      // 
      // menuFileImportFromFile
      // 
      menuFileImportFromFile.Image = (Image)resources.GetObject("menuFileImportFromFile.Image");
      menuFileImportFromFile.Name = "menuFileImportFromFile";
      menuFileImportFromFile.Size = new Size(231, 22);
      menuFileImportFromFile.Text = "010MenuFileImportFromFile";
      menuFileImportFromFile.ToolTipText = "";
      menuFileImportFromFile.Click += new EventHandler(menuFileImportFromFile_Click);
      // 
      // menuFileImportFromClipboard
      // 
      menuFileImportFromClipboard.Image = (Image)resources.GetObject("menuFileImportFromClipboard.Image");
      menuFileImportFromClipboard.Name = "menuFileImportFromClipboard";
      menuFileImportFromClipboard.Size = new Size(231, 22);
      menuFileImportFromClipboard.Text = "010MenuFileImportFromClipboard";
      menuFileImportFromClipboard.ToolTipText = "";
      menuFileImportFromClipboard.Click += new EventHandler(menuFileImportFromClipboard_Click);
      // 
      // toolStripSeparatorExit
      // 
      toolStripSeparatorExit.Name = "toolStripSeparatorExit";
      toolStripSeparatorExit.Size = new Size(172, 6);
      // 
      // menuExit
      // 
      menuExit.Image = (Image)resources.GetObject("menuExit.Image");
      menuExit.Name = "menuExit";
      menuExit.Size = new Size(175, 22);
      menuExit.Text = "010MenuExit";
      menuExit.ToolTipText = "";
      menuExit.Click += new EventHandler(menuExit_Click);
      // 
      // menuOptions
      // 
      menuOptions.DropDownItems.AddRange(new ToolStripItem[] {
        menuLanguage,
        menuFonts,
        menuColors,
        menuExpImportOptions,
        menuMoreOptions});
      menuOptions.Name = "menuOptions";
      menuOptions.Size = new Size(100, 20);
      menuOptions.Text = "010MenuOptions";
      menuOptions.ToolTipText = "";
      // 
      // menuLanguage
      // 
      menuLanguage.DropDownItems.AddRange(new ToolStripItem[] {
        menuComboBoxLanguages});
      menuLanguage.Image = (Image)resources.GetObject("menuLanguage.Image");
      menuLanguage.Name = "menuLanguage";
      menuLanguage.Size = new Size(214, 22);
      menuLanguage.Text = "010MenuLanguage";
      menuLanguage.ToolTipText = "";
      // 
      // menuComboBoxLanguages
      // 
      menuComboBoxLanguages.DropDownStyle = ComboBoxStyle.DropDownList;
      menuComboBoxLanguages.Name = "menuComboBoxLanguages";
      menuComboBoxLanguages.Size = new Size(121, 21);
      menuComboBoxLanguages.ToolTipText = "";
      menuComboBoxLanguages.SelectedIndexChanged += new EventHandler(menuComboBoxLanguages_SelectedIndexChanged);
      // 
      // menuFonts
      // 
      menuFonts.Image = (Image)resources.GetObject("menuFonts.Image");
      menuFonts.Name = "menuFonts";
      menuFonts.Size = new Size(214, 22);
      menuFonts.Text = "010MenuFonts";
      menuFonts.ToolTipText = "";
      menuFonts.Click += new EventHandler(menuFonts_Click);
      // 
      // menuColors
      // 
      menuColors.Image = (Image)resources.GetObject("menuColors.Image");
      menuColors.Name = "menuColors";
      menuColors.Size = new Size(214, 22);
      menuColors.Text = "010MenuColors";
      menuColors.ToolTipText = "";
      menuColors.Click += new EventHandler(menuColors_Click);
      // 
      // menuExpImportOptions
      // 
      menuExpImportOptions.Image = (Image)resources.GetObject("menuExpImportOptions.Image");
      menuExpImportOptions.Name = "menuExpImportOptions";
      menuExpImportOptions.Size = new Size(214, 22);
      menuExpImportOptions.Text = "010MenuExportImportOptions";
      menuExpImportOptions.ToolTipText = "";
      menuExpImportOptions.Click += new EventHandler(menuExpImportOptions_Click);
      // 
      // menuMoreOptions
      // 
      menuMoreOptions.Image = (Image)resources.GetObject("menuMoreOptions.Image");
      menuMoreOptions.Name = "menuMoreOptions";
      menuMoreOptions.Size = new Size(214, 22);
      menuMoreOptions.Text = "010MenuMoreOptions";
      menuMoreOptions.ToolTipText = "";
      menuMoreOptions.Click += new EventHandler(menuMoreOptions_Click);
      // 
      // menuInfo
      // 
      menuInfo.DropDownItems.AddRange(new ToolStripItem[] {
        menuProductKey,
        menuAbout,
        menuManual});
      menuInfo.Name = "menuInfo";
      menuInfo.Size = new Size(82, 20);
      menuInfo.Text = "010MenuInfo";
      menuInfo.ToolTipText = "";
      // 
      // menuProductKey
      // 
      menuProductKey.Image = (Image)resources.GetObject("menuProductKey.Image");
      menuProductKey.Name = "menuProductKey";
      menuProductKey.Size = new Size(154, 22);
      menuProductKey.Text = "010ProductKey";
      menuProductKey.ToolTipText = "";
      menuProductKey.Click += new EventHandler(menuProductKey_Click);
      // 
      // menuAbout
      // 
      menuAbout.Image = (Image)resources.GetObject("menuAbout.Image");
      menuAbout.Name = "menuAbout";
      menuAbout.Size = new Size(154, 22);
      menuAbout.Text = "010MenuAbout";
      menuAbout.ToolTipText = "";
      menuAbout.Click += new EventHandler(menuAbout_Click);
      // 
      // menuManual
      // 
      menuManual.Image = (Image)resources.GetObject("menuManual.Image");
      menuManual.Name = "menuManual";
      menuManual.Size = new Size(154, 22);
      menuManual.Text = "010MenuManual";
      menuManual.ToolTipText = "";
      menuManual.Click += new EventHandler(menuManual_Click);
      // 
      // statusStrip
      // 
      statusStrip.Items.AddRange(new ToolStripItem[] {
        labelDemo1,
        labelConnected,
        labelDisconnected,
        labelSimStopped,
        progressBarStatus,
        labelCurrFltLog,
        labelDemo2});
      statusStrip.Location = new Point(0, 196);
      statusStrip.Name = "statusStrip";
      statusStrip.ShowItemToolTips = true;
      statusStrip.Size = new Size(992, 25);
      statusStrip.TabIndex = 1;
      statusStrip.Text = "statusStrip1";
      // 
      // labelDemo1
      // 
      labelDemo1.BackColor = Color.Crimson;
      labelDemo1.ForeColor = Color.White;
      labelDemo1.Margin = new Padding(0, 3, 5, 2);
      labelDemo1.Name = "labelDemo1";
      labelDemo1.Padding = new Padding(5, 0, 5, 0);
      labelDemo1.Size = new Size(90, 20);
      labelDemo1.Text = "010DemoMode";
      labelDemo1.ToolTipText = "010Status_DemoToolTip";
      // 
      // labelConnected
      // 
      labelConnected.BorderSides = ToolStripStatusLabelBorderSides.All;
      labelConnected.BorderStyle = Border3DStyle.SunkenInner;
      labelConnected.DisplayStyle = ToolStripItemDisplayStyle.Image;
      labelConnected.Image = (Image)resources.GetObject("labelConnected.Image");
      labelConnected.Name = "labelConnected";
      labelConnected.Size = new Size(20, 20);
      labelConnected.ToolTipText = "010Status_Connected";
      // 
      // labelDisconnected
      // 
      labelDisconnected.BorderSides = ToolStripStatusLabelBorderSides.All;
      labelDisconnected.BorderStyle = Border3DStyle.SunkenInner;
      labelDisconnected.DisplayStyle = ToolStripItemDisplayStyle.Image;
      labelDisconnected.Image = (Image)resources.GetObject("labelDisconnected.Image");
      labelDisconnected.Name = "labelDisconnected";
      labelDisconnected.Size = new Size(20, 20);
      labelDisconnected.ToolTipText = "010Status_Disconnected";
      // 
      // labelSimStopped
      // 
      labelSimStopped.BorderSides = ToolStripStatusLabelBorderSides.All;
      labelSimStopped.BorderStyle = Border3DStyle.SunkenInner;
      labelSimStopped.DisplayStyle = ToolStripItemDisplayStyle.Image;
      labelSimStopped.Image = (Image)resources.GetObject("labelSimStopped.Image");
      labelSimStopped.Name = "labelSimStopped";
      labelSimStopped.Size = new Size(20, 20);
      labelSimStopped.ToolTipText = "010Status_SimStopped";
      // 
      // progressBarStatus
      // 
      progressBarStatus.Name = "progressBarStatus";
      progressBarStatus.Size = new Size(300, 19);
      progressBarStatus.Step = 1;
      progressBarStatus.ToolTipText = "010Status_Connecting";
      progressBarStatus.Visible = false;
      // 
      // labelCurrFltLog
      // 
      labelCurrFltLog.BorderSides = ToolStripStatusLabelBorderSides.All;
      labelCurrFltLog.BorderStyle = Border3DStyle.SunkenInner;
      labelCurrFltLog.Name = "labelCurrFltLog";
      labelCurrFltLog.Size = new Size(81, 20);
      labelCurrFltLog.Text = "010Status_File";
      labelCurrFltLog.ToolTipText = "010Status_FileToolTip";
      // 
      // labelDemo2
      // 
      labelDemo2.BackColor = Color.Crimson;
      labelDemo2.ForeColor = Color.White;
      labelDemo2.Margin = new Padding(5, 3, 0, 2);
      labelDemo2.Name = "labelDemo2";
      labelDemo2.Padding = new Padding(5, 0, 5, 0);
      labelDemo2.Size = new Size(90, 20);
      labelDemo2.Text = "010DemoMode";
      labelDemo2.ToolTipText = "010Status_DemoToolTip";
      // 
      // simConnector
      // 
      simConnector.RunWorkerCompleted += new RunWorkerCompletedEventHandler(simConnector_RunWorkerCompleted);
      simConnector.ProgressChanged += new ProgressChangedEventHandler(simConnector_ProgressChanged);
      // 
      // toolStrip
      // 
      toolStrip.Dock = DockStyle.Bottom;
      toolStrip.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip.Items.AddRange(new ToolStripItem[] {
        buttonZoomIn,
        buttonZoomOut,
        toolStripSeparatorZoom,
        buttonStartRecording,
        buttonPlayUserAcft,
        buttonPlaySimObj,
        buttonShow,
        buttonPauseOn,
        buttonPauseOff,
        buttonStop,
        comboBoxPlayFactor,
        buttonGotoCurrPos,
        toolStripSeparator3,
        buttonSetMiniForm,
        buttonResetMiniForm});
      toolStrip.Location = new Point(0, 161);
      toolStrip.Name = "toolStrip";
      toolStrip.Size = new Size(659, 31);
      toolStrip.TabIndex = 2;
      toolStrip.Text = "toolStrip1";
      // 
      // buttonZoomIn
      // 
      buttonZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonZoomIn.Image = (Image)resources.GetObject("buttonZoomIn.Image");
      buttonZoomIn.ImageScaling = ToolStripItemImageScaling.None;
      buttonZoomIn.ImageTransparentColor = Color.Magenta;
      buttonZoomIn.Name = "buttonZoomIn";
      buttonZoomIn.Size = new Size(28, 28);
      buttonZoomIn.ToolTipText = "010ZoomIn";
      buttonZoomIn.Click += new EventHandler(buttonZoomIn_Click);
      // 
      // buttonZoomOut
      // 
      buttonZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonZoomOut.Image = (Image)resources.GetObject("buttonZoomOut.Image");
      buttonZoomOut.ImageScaling = ToolStripItemImageScaling.None;
      buttonZoomOut.ImageTransparentColor = Color.Magenta;
      buttonZoomOut.Name = "buttonZoomOut";
      buttonZoomOut.Size = new Size(28, 28);
      buttonZoomOut.ToolTipText = "010ZoomOut";
      buttonZoomOut.Click += new EventHandler(buttonZoomOut_Click);
      // 
      // toolStripSeparatorZoom
      // 
      toolStripSeparatorZoom.Name = "toolStripSeparatorZoom";
      toolStripSeparatorZoom.Size = new Size(6, 31);
      // 
      // buttonStartRecording
      // 
      buttonStartRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonStartRecording.Image = (Image)resources.GetObject("buttonStartRecording.Image");
      buttonStartRecording.ImageScaling = ToolStripItemImageScaling.None;
      buttonStartRecording.ImageTransparentColor = Color.Magenta;
      buttonStartRecording.Name = "buttonStartRecording";
      buttonStartRecording.Size = new Size(28, 28);
      buttonStartRecording.ToolTipText = "010Record";
      buttonStartRecording.Click += new EventHandler(buttonStartRecording_Click);
      // 
      // buttonPlayUserAcft
      // 
      buttonPlayUserAcft.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonPlayUserAcft.Image = (Image)resources.GetObject("buttonPlayUserAcft.Image");
      buttonPlayUserAcft.ImageScaling = ToolStripItemImageScaling.None;
      buttonPlayUserAcft.ImageTransparentColor = Color.Magenta;
      buttonPlayUserAcft.Name = "buttonPlayUserAcft";
      buttonPlayUserAcft.Size = new Size(28, 28);
      buttonPlayUserAcft.ToolTipText = "010PlayUserAcft";
      buttonPlayUserAcft.Click += new EventHandler(buttonPlayUserAcft_Click);
      // 
      // buttonPlaySimObj
      // 
      buttonPlaySimObj.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonPlaySimObj.Image = (Image)resources.GetObject("buttonPlaySimObj.Image");
      buttonPlaySimObj.ImageScaling = ToolStripItemImageScaling.None;
      buttonPlaySimObj.ImageTransparentColor = Color.Magenta;
      buttonPlaySimObj.Name = "buttonPlaySimObj";
      buttonPlaySimObj.Size = new Size(28, 28);
      buttonPlaySimObj.ToolTipText = "010PlaySimObj";
      buttonPlaySimObj.Click += new EventHandler(buttonPlaySimObj_Click);
      // 
      // buttonShow
      // 
      buttonShow.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonShow.Image = (Image)resources.GetObject("buttonShow.Image");
      buttonShow.ImageScaling = ToolStripItemImageScaling.None;
      buttonShow.ImageTransparentColor = Color.Magenta;
      buttonShow.Name = "buttonShow";
      buttonShow.Size = new Size(28, 28);
      buttonShow.ToolTipText = "010Show";
      buttonShow.Click += new EventHandler(buttonShow_Click);
      // 
      // buttonPauseOn
      // 
      buttonPauseOn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonPauseOn.Image = (Image)resources.GetObject("buttonPauseOn.Image");
      buttonPauseOn.ImageScaling = ToolStripItemImageScaling.None;
      buttonPauseOn.ImageTransparentColor = Color.Magenta;
      buttonPauseOn.Name = "buttonPauseOn";
      buttonPauseOn.Size = new Size(23, 28);
      buttonPauseOn.ToolTipText = "010PauseOn";
      buttonPauseOn.Click += new EventHandler(buttonPauseOn_Click);
      // 
      // buttonPauseOff
      // 
      buttonPauseOff.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonPauseOff.Image = (Image)resources.GetObject("buttonPauseOff.Image");
      buttonPauseOff.ImageScaling = ToolStripItemImageScaling.None;
      buttonPauseOff.ImageTransparentColor = Color.Magenta;
      buttonPauseOff.Name = "buttonPauseOff";
      buttonPauseOff.Size = new Size(23, 28);
      buttonPauseOff.ToolTipText = "010PauseOff";
      buttonPauseOff.Click += new EventHandler(buttonPauseOff_Click);
      // 
      // buttonStop
      // 
      buttonStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonStop.Image = (Image)resources.GetObject("buttonStop.Image");
      buttonStop.ImageScaling = ToolStripItemImageScaling.None;
      buttonStop.ImageTransparentColor = Color.Magenta;
      buttonStop.Name = "buttonStop";
      buttonStop.Size = new Size(28, 28);
      buttonStop.ToolTipText = "010Stop";
      buttonStop.Click += new EventHandler(buttonStop_Click);
      // 
      // comboBoxPlayFactor
      // 
      comboBoxPlayFactor.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBoxPlayFactor.FontType = FontMgr.FontType.Menu;
      comboBoxPlayFactor.MaxDropDownItems = 20;
      comboBoxPlayFactor.Name = "comboBoxPlayFactor";
      comboBoxPlayFactor.Size = new Size(75, 31);
      comboBoxPlayFactor.ToolTipText = "010PlayFactor";
      comboBoxPlayFactor.SelectedIndexChanged += new EventHandler(comboBoxPlayFactor_SelectedIndexChanged);
      // 
      // buttonGotoCurrPos
      // 
      buttonGotoCurrPos.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonGotoCurrPos.Image = (Image)resources.GetObject("buttonGotoCurrPos.Image");
      buttonGotoCurrPos.ImageScaling = ToolStripItemImageScaling.None;
      buttonGotoCurrPos.ImageTransparentColor = Color.Magenta;
      buttonGotoCurrPos.Name = "buttonGotoCurrPos";
      buttonGotoCurrPos.Size = new Size(23, 28);
      buttonGotoCurrPos.ToolTipText = "010GotoCurrPos";
      buttonGotoCurrPos.Click += new EventHandler(buttonGotoCurrPos_Click);
      // 
      // toolStripSeparator3
      // 
      toolStripSeparator3.Name = "toolStripSeparator3";
      toolStripSeparator3.Size = new Size(6, 31);
      // 
      // buttonSetMiniForm
      // 
      buttonSetMiniForm.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonSetMiniForm.Image = (Image)resources.GetObject("buttonSetMiniForm.Image");
      buttonSetMiniForm.ImageScaling = ToolStripItemImageScaling.None;
      buttonSetMiniForm.ImageTransparentColor = Color.Magenta;
      buttonSetMiniForm.Name = "buttonSetMiniForm";
      buttonSetMiniForm.Size = new Size(28, 28);
      buttonSetMiniForm.ToolTipText = "010CompressForm";
      buttonSetMiniForm.Click += new EventHandler(buttonSetMiniForm_Click);
      // 
      // buttonResetMiniForm
      // 
      buttonResetMiniForm.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonResetMiniForm.Image = (Image)resources.GetObject("buttonResetMiniForm.Image");
      buttonResetMiniForm.ImageScaling = ToolStripItemImageScaling.None;
      buttonResetMiniForm.ImageTransparentColor = Color.Magenta;
      buttonResetMiniForm.Name = "buttonResetMiniForm";
      buttonResetMiniForm.Size = new Size(28, 28);
      buttonResetMiniForm.ToolTipText = "010DecompressForm";
      buttonResetMiniForm.Visible = false;
      buttonResetMiniForm.Click += new EventHandler(buttonResetMiniForm_Click);
      // 
      // flightLogInterval
      // 
      flightLogInterval.ContextMenuStrip = contextMenuInterval;
      flightLogInterval.Dock = DockStyle.Fill;
      flightLogInterval.Location = new Point(0, 24);
      flightLogInterval.Name = "flightLogInterval";
      flightLogInterval.ShowToolStrip = false;
      flightLogInterval.Size = new Size(659, 137);
      flightLogInterval.TabIndex = 3;
      flightLogInterval.ValueEnd = TimeSpan.Parse("00:00:00");
      flightLogInterval.ZoomFactor = 3d;
      flightLogInterval.ValueEndChanged += new EventHandler(flightLogInterval_ValueEndChanged);
      flightLogInterval.ValueBegChanged += new EventHandler(flightLogInterval_ValueBegChanged);
      // 
      // contextMenuInterval
      // 
      contextMenuInterval.Items.AddRange(new ToolStripItem[] {
        menuAddMark});
      contextMenuInterval.Name = "contextMenuBarsAndCurrPos";
      contextMenuInterval.Size = new Size(136, 26);
      // 
      // menuAddMark
      // 
      menuAddMark.Image = (Image)resources.GetObject("menuAddMark.Image");
      menuAddMark.ImageScaling = ToolStripItemImageScaling.None;
      menuAddMark.Name = "menuAddMark";
      menuAddMark.Size = new Size(135, 22);
      menuAddMark.Text = "014AddMark";
      menuAddMark.ToolTipText = "";
      menuAddMark.Click += new EventHandler(menuAddMark_Click);
      // 
      // contextMenuMarkUser
      // 
      contextMenuMarkUser.Items.AddRange(new ToolStripItem[] {
        menuEditMark,
        menuDeleteMark,
        toolStripSeparator5,
        menuMarkAsBeg,
        menuMarkAsEnd,
        menuMarkGoto});
      contextMenuMarkUser.Name = "contextMenuMarkUser";
      contextMenuMarkUser.Size = new Size(148, 120);
      // 
      // menuEditMark
      // 
      menuEditMark.Image = (Image)resources.GetObject("menuEditMark.Image");
      menuEditMark.ImageScaling = ToolStripItemImageScaling.None;
      menuEditMark.Name = "menuEditMark";
      menuEditMark.Size = new Size(147, 22);
      menuEditMark.Text = "015EditMark";
      menuEditMark.ToolTipText = "";
      menuEditMark.Click += new EventHandler(menuEditMark_Click);
      // 
      // menuDeleteMark
      // 
      menuDeleteMark.Image = (Image)resources.GetObject("menuDeleteMark.Image");
      menuDeleteMark.ImageScaling = ToolStripItemImageScaling.None;
      menuDeleteMark.Name = "menuDeleteMark";
      menuDeleteMark.Size = new Size(147, 22);
      menuDeleteMark.Text = "015DeleteMark";
      menuDeleteMark.ToolTipText = "";
      menuDeleteMark.Click += new EventHandler(menuDeleteMark_Click);
      // 
      // toolStripSeparator5
      // 
      toolStripSeparator5.Name = "toolStripSeparator5";
      toolStripSeparator5.Size = new Size(144, 6);
      // 
      // menuMarkAsBeg
      // 
      menuMarkAsBeg.Image = (Image)resources.GetObject("menuMarkAsBeg.Image");
      menuMarkAsBeg.ImageScaling = ToolStripItemImageScaling.None;
      menuMarkAsBeg.Name = "menuMarkAsBeg";
      menuMarkAsBeg.Size = new Size(147, 22);
      menuMarkAsBeg.Text = "015MarkAsBeg";
      menuMarkAsBeg.ToolTipText = "";
      menuMarkAsBeg.Click += new EventHandler(menuMarkAsBeg_Click);
      // 
      // menuMarkAsEnd
      // 
      menuMarkAsEnd.Image = (Image)resources.GetObject("menuMarkAsEnd.Image");
      menuMarkAsEnd.ImageScaling = ToolStripItemImageScaling.None;
      menuMarkAsEnd.Name = "menuMarkAsEnd";
      menuMarkAsEnd.Size = new Size(147, 22);
      menuMarkAsEnd.Text = "015MarkAsEnd";
      menuMarkAsEnd.ToolTipText = "";
      menuMarkAsEnd.Click += new EventHandler(menuMarkAsEnd_Click);
      // 
      // menuMarkGoto
      // 
      menuMarkGoto.Image = (Image)resources.GetObject("menuMarkGoto.Image");
      menuMarkGoto.ImageScaling = ToolStripItemImageScaling.None;
      menuMarkGoto.Name = "menuMarkGoto";
      menuMarkGoto.Size = new Size(147, 22);
      menuMarkGoto.Text = "015GotoMark";
      menuMarkGoto.ToolTipText = "";
      menuMarkGoto.Click += new EventHandler(menuMarkGoto_Click);
      // 
      // splitContainer1
      // 
      splitContainer1.BorderStyle = BorderStyle.Fixed3D;
      splitContainer1.Dock = DockStyle.Fill;
      splitContainer1.Location = new Point(0, 0);
      splitContainer1.Name = "splitContainer1";
      splitContainer1.Panel1.Controls.Add(flightLogInterval);
      splitContainer1.Panel1.Controls.Add(menuStripMain);
      splitContainer1.Panel1.Controls.Add(toolStrip);
      splitContainer1.Panel2.Controls.Add(dataGridMarks);
      splitContainer1.Panel2.Controls.Add(toolStripMarks);
      splitContainer1.Size = new Size(992, 196);
      splitContainer1.SplitterDistance = 663;
      splitContainer1.TabIndex = 4;
      // 
      // dataGridMarks
      // 
      dataGridMarks.AllowUserToAddRows = false;
      dataGridMarks.AllowUserToDeleteRows = false;
      dataGridMarks.AllowUserToResizeColumns = false;
      dataGridMarks.AllowUserToResizeRows = false;
      dataGridMarks.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      dataGridMarks.BackgroundColor = SystemColors.Control;
      dataGridMarks.BorderStyle = BorderStyle.None;
      dataGridMarks.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
      dataGridMarks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridMarks.Dock = DockStyle.Fill;
      dataGridMarks.Location = new Point(0, 0);
      dataGridMarks.Name = "dataGridMarks";
      dataGridMarks.ReadOnly = true;
      dataGridMarks.RowHeadersVisible = false;
      dataGridMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridMarks.Size = new Size(321, 161);
      dataGridMarks.TabIndex = 0;
      dataGridMarks.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridMarks_CellFormatting);
      dataGridMarks.SelectionChanged += new EventHandler(dataGridMarks_SelectionChanged);
      // 
      // toolStripMarks
      // 
      toolStripMarks.Dock = DockStyle.Bottom;
      toolStripMarks.GripStyle = ToolStripGripStyle.Hidden;
      toolStripMarks.Items.AddRange(new ToolStripItem[] {
        buttonMarkAdd,
        toolStripSeparator4,
        buttonMarkOpen,
        buttonMarkDelete,
        toolStripSeparator2,
        buttonMarkAsBeg,
        buttonMarkAsEnd,
        buttonMarkGoto});
      toolStripMarks.Location = new Point(0, 161);
      toolStripMarks.Name = "toolStripMarks";
      toolStripMarks.Size = new Size(321, 31);
      toolStripMarks.TabIndex = 1;
      toolStripMarks.Text = "toolStrip1";
      // 
      // buttonMarkAdd
      // 
      buttonMarkAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonMarkAdd.Image = (Image)resources.GetObject("buttonMarkAdd.Image");
      buttonMarkAdd.ImageScaling = ToolStripItemImageScaling.None;
      buttonMarkAdd.ImageTransparentColor = Color.Magenta;
      buttonMarkAdd.Name = "buttonMarkAdd";
      buttonMarkAdd.Size = new Size(28, 28);
      buttonMarkAdd.ToolTipText = "018AddMark";
      buttonMarkAdd.Click += new EventHandler(buttonMarkAdd_Click);
      // 
      // toolStripSeparator4
      // 
      toolStripSeparator4.Name = "toolStripSeparator4";
      toolStripSeparator4.Size = new Size(6, 31);
      // 
      // buttonMarkOpen
      // 
      buttonMarkOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonMarkOpen.Image = (Image)resources.GetObject("buttonMarkOpen.Image");
      buttonMarkOpen.ImageScaling = ToolStripItemImageScaling.None;
      buttonMarkOpen.ImageTransparentColor = Color.Magenta;
      buttonMarkOpen.Name = "buttonMarkOpen";
      buttonMarkOpen.Size = new Size(28, 28);
      buttonMarkOpen.ToolTipText = "018EditMark";
      buttonMarkOpen.Click += new EventHandler(buttonMarkOpen_Click);
      // 
      // buttonMarkDelete
      // 
      buttonMarkDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonMarkDelete.Image = (Image)resources.GetObject("buttonMarkDelete.Image");
      buttonMarkDelete.ImageScaling = ToolStripItemImageScaling.None;
      buttonMarkDelete.ImageTransparentColor = Color.Magenta;
      buttonMarkDelete.Name = "buttonMarkDelete";
      buttonMarkDelete.Size = new Size(28, 28);
      buttonMarkDelete.ToolTipText = "018DeleteMark";
      buttonMarkDelete.Click += new EventHandler(buttonMarkDelete_Click);
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new Size(6, 31);
      // 
      // buttonMarkAsBeg
      // 
      buttonMarkAsBeg.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonMarkAsBeg.Image = (Image)resources.GetObject("buttonMarkAsBeg.Image");
      buttonMarkAsBeg.ImageScaling = ToolStripItemImageScaling.None;
      buttonMarkAsBeg.ImageTransparentColor = Color.Magenta;
      buttonMarkAsBeg.Name = "buttonMarkAsBeg";
      buttonMarkAsBeg.Size = new Size(23, 28);
      buttonMarkAsBeg.ToolTipText = "018MarkAsBeg";
      buttonMarkAsBeg.Click += new EventHandler(buttonMarkAsBeg_Click);
      // 
      // buttonMarkAsEnd
      // 
      buttonMarkAsEnd.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonMarkAsEnd.Image = (Image)resources.GetObject("buttonMarkAsEnd.Image");
      buttonMarkAsEnd.ImageScaling = ToolStripItemImageScaling.None;
      buttonMarkAsEnd.ImageTransparentColor = Color.Magenta;
      buttonMarkAsEnd.Name = "buttonMarkAsEnd";
      buttonMarkAsEnd.Size = new Size(23, 28);
      buttonMarkAsEnd.ToolTipText = "018MarkAsEnd";
      buttonMarkAsEnd.Click += new EventHandler(buttonMarkAsEnd_Click);
      // 
      // buttonMarkGoto
      // 
      buttonMarkGoto.DisplayStyle = ToolStripItemDisplayStyle.Image;
      buttonMarkGoto.Image = (Image)resources.GetObject("buttonMarkGoto.Image");
      buttonMarkGoto.ImageScaling = ToolStripItemImageScaling.None;
      buttonMarkGoto.ImageTransparentColor = Color.Magenta;
      buttonMarkGoto.Name = "buttonMarkGoto";
      buttonMarkGoto.Size = new Size(23, 28);
      buttonMarkGoto.ToolTipText = "018GotoMark";
      buttonMarkGoto.Click += new EventHandler(buttonMarkGoto_Click);
      // 
      // exportFileDialog
      // 
      exportFileDialog.DefaultExt = "txt";
      // 
      // FormMainBase
      // 
      AutoScaleMode = AutoScaleMode.None;
      ClientSize = new Size(992, 221);
      Controls.Add(splitContainer1);
      Controls.Add(statusStrip);
      Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
      MainMenuStrip = menuStripMain;
      Name = "FormMainBase";
      SizeGripStyle = SizeGripStyle.Hide;
      Text = "010FormMain";
      Shown += new EventHandler(FormMainBase_Shown);
      menuStripMain.ResumeLayout(false);
      menuStripMain.PerformLayout();
      statusStrip.ResumeLayout(false);
      statusStrip.PerformLayout();
      toolStrip.ResumeLayout(false);
      toolStrip.PerformLayout();
      contextMenuInterval.ResumeLayout(false);
      contextMenuMarkUser.ResumeLayout(false);
      splitContainer1.Panel1.ResumeLayout(false);
      splitContainer1.Panel1.PerformLayout();
      splitContainer1.Panel2.ResumeLayout(false);
      splitContainer1.Panel2.PerformLayout();
      splitContainer1.ResumeLayout(false);
      ((ISupportInitialize)dataGridMarks).EndInit();
      toolStripMarks.ResumeLayout(false);
      toolStripMarks.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    // -------------- constructors --------------

    /// <summary>
    /// Erstellt eine neue Instanz der FormMainBase-Klasse.
    /// </summary>
    public FormMainBase() {

      // call to procedure Windows generated after loading class
      InitializeComponent();

      // some initialisations need graphic components used -> call after InitializeComponent()
      if (ApplColorMgr == null) { return; } // this (weird) behaviour when we are in design mode
      // Hands the current export/import options to the record and user-mark types. These are
      // type-level members, so every instance uses the same options.
      RecItem.ExpOptions = ApplOptions.ExpImportOptions;
      MarkUserDef.ExpOptions = ApplOptions.ExpImportOptions;

      // In this class, colors are copied from the color manager only here. menuColors_Click
      // updates the manager but does not repeat these assignments.
      flightLogInterval.RectIntervalColor = ApplColorMgr.Colors[ColorMgr.ColorType.RecordingIntervalRectangle];
      MarkCurrPos.Color = ApplColorMgr.Colors[ColorMgr.ColorType.MarkCurrentPosition];
      MarkUserDef.Color = ApplColorMgr.Colors[ColorMgr.ColorType.MarkUserDefined];
      flightLogInterval.BackColor = ApplColorMgr.Colors[ColorMgr.ColorType.FlightLogIntervalBackground];
      dataGridMarks.DefaultCellStyle.BackColor = ApplColorMgr.Colors[ColorMgr.ColorType.MarkList];
      dataGridMarks.AlternatingRowsDefaultCellStyle.BackColor = ApplColorMgr.Colors[ColorMgr.ColorType.MarkListAlt];
      dataGridMarks.GridColor = ApplColorMgr.Colors[ColorMgr.ColorType.MarkListLines];
      // Every user mark label opens contextMenuMarkUser, whose handlers find the clicked mark
      // through SourceControl.
      MarkUserDef.ContextMenuStrip = contextMenuMarkUser;
	  
      labelCurrFltLog.Text = string.Empty;	// there is no file yet so labelCurrFltLog is empty
      labelCurrFltLog.ToolTipText = string.Empty;
      // sets properties from settings; must be after ApplRecorder and ApplPlayer are instanciated, but before ApplSimConnectHandler_StatusChanged and Player_FileChanged
      GetSettings();

      // Both demo banners share one bold font derived from the first label's font.
      labelDemo1.Font = new Font(labelDemo1.Font, labelDemo1.Font.Style | FontStyle.Bold);
      labelDemo2.Font = labelDemo1.Font;
      // Validation must run before IsDemoVersion is read. The assignment only shows or hides the
      // banners and sets the product key menu.
      ApplOptions.ValidateProductKey();
      IsDemoVersion = ApplOptions.IsDemoVersion;

      // The combo box is bound to play factor descriptions, showing displayText and yielding
      // Factor. The default factor is selected, and ApplPlayer.PlayFactor is also set directly
      // from the same default.
      comboBoxPlayFactor.ComboBox.DataSource = ApplOptions.GetAllPlayFactorDescr();
      comboBoxPlayFactor.ComboBox.DisplayMember = "displayText";
      comboBoxPlayFactor.ComboBox.ValueMember = "Factor"; 
      comboBoxPlayFactor.ComboBox.SelectedValue = ApplOptions.DefPlayFactor;
      ApplPlayer.PlayFactor = ApplOptions.DefPlayFactor;

      // set eventhandlers
      ApplSimConnectHandler.StatusChanged += new EventHandler(ApplSimConnectHandler_StatusChanged);
      // Recorder and player status changes share one handler; ShuttingDown removes these recorder
      // and player subscriptions again.
      ApplRecorder.StatusChanged += new EventHandler(RecorderOrPlayer_StatusChanged);
      ApplRecorder.FileChanged += new EventHandler(Recorder_FileChanged);
      ApplPlayer.StatusChanged += new EventHandler(RecorderOrPlayer_StatusChanged);
      ApplPlayer.PausedChanged += new EventHandler(ApplPlayer_PausedChanged);
      ApplPlayer.FileChanged += new EventHandler(Player_FileChanged);
      ApplPlayer.CurrShownChanged += new EventHandler(Player_CurrShownChanged);

      // Columns are defined before the grid is bound to the timeline's MarksBind.
      // setUpDataGridView turns AutoGenerateColumns off, so binding relies on the DataPropertyName
      // of those columns.
      setUpDataGridView();
      dataGridMarks.DataSource = flightLogInterval.MarksBind;

      // start connection with FS
      if (ApplSimConnectionRequired) {
        // The bar is shown while connecting. The connection data carries the program name, this
        // window's handle (DefWndProc hands window messages to the handler), and Maximum/Step and
        // Step*1000 taken from the bar; for example, Maximum 100 and Step 1 give 100 and 1000.
        progressBarStatus.Visible = true;
        dorronor.SimConnectUtils.SimConnectionData simConnectionData = new dorronor.SimConnectUtils.SimConnectionData(
          Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath),
          Handle,
          ApplSimConnectHandler,
          progressBarStatus.Maximum / progressBarStatus.Step,
          progressBarStatus.Step * 1000);
        // Runs asynchronously. Progress reports advance the bar, and the outcome is handled in
        // simConnector_RunWorkerCompleted.
        simConnector.RunWorkerAsync(simConnectionData);
      }

    }


    // -------------- public methods --------------
    // gets settings from ApplOptions
    protected virtual void GetSettings() {
      // Copies the recording and showing frequencies, aircraft titles, mark sizes and mark-list
      // visibility from the options. It is called from the constructor and again after the
      // more-options dialog is accepted, and it is virtual so a derived form can add settings.
      ApplRecorder.RecordingFrequency = ApplOptions.RecordingFrequency;
      ApplPlayer.ShowFrequency = ApplOptions.ShowFrequency;
      ApplPlayer.AlternativeFreezeImageTitle = ApplOptions.ShowAircraftTitle;
      ApplPlayer.FallbackTitle = ApplOptions.FallbackAircraftTitle;
      MarkUserDef.Size = ApplOptions.SizeUserMarks;
      MarkCurrPos.Size = ApplOptions.SizeCurrPosition;
      // Setting MarkListCollapsed also resets the timeline zoom to 4.5 or 3, so any manual zoom is
      // lost whenever the settings are reapplied.
      MarkListCollapsed = !ApplOptions.ShowMarkList;
    }

    /// <summary>
    /// To be called after instanciation -> cannot be integrated into Constructor because of abstract methods
    /// </summary>
    public virtual void Setup() {
      // Performs the first full enable/disable pass; it is virtual so a derived form can add to
      // it.
      SetMenusEnabled();
    }

    /// <summary>
    /// Overload that starts the simulator without a flight file argument.
    /// </summary>
    protected void StartFS(out bool pFSStarted) { StartFS(string.Empty, out pFSStarted); }
    /// <summary>
    /// pFSStarted becomes true only when a process was launched here. It stays false if startup is
    /// disabled in the options, if a process named FSProcessName is already running, or if the
    /// launch throws; in that last case a message box reports FSExe and the error.
    /// </summary>
    protected void StartFS(string pFSFlightFile, out bool pFSStarted) {
      pFSStarted = false;
      if (!ApplOptions.StartupFS) { return; }
      // check wether already running
      if (ProcessUtils.IsApplicationRunning(ApplOptions.FSProcessName)) { return; }
      // start FS
      try {
        // The flight file is passed as the command-line argument string of FSExe; an empty string
        // starts it with no arguments.
        ProcessStartInfo processStartInfo = new ProcessStartInfo(ApplOptions.FSExe, pFSFlightFile);
        Process.Start(processStartInfo);
        pFSStarted = true;
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorStartingFS", ex.Message, ApplOptions.FSExe),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }

    private void FormMainBase_Shown(object sender, EventArgs e) {
      if (ApplOptions == null) { return; } // this (weird) behaviour when we are in design mode

      // A demo installation opens the product key dialog as soon as the window is first shown.
      if (IsDemoVersion) {
        menuProductKey_Click(null, null);
      }
    }

    /// <summary>
    /// Each teardown step runs in its own try block, so a failure in one does not skip the rest.
    /// The steps are: unsubscribe and stop any recording or playback; save and clear the marks;
    /// cancel the connection worker and detach its events; then save properties.
    /// </summary>
    public virtual void ShuttingDown() {

      // unregister Eventhandlers
      try {
        ApplRecorder.StatusChanged -= new EventHandler(RecorderOrPlayer_StatusChanged);
        ApplRecorder.FileChanged -= new EventHandler(Recorder_FileChanged);
        ApplPlayer.StatusChanged -= new EventHandler(RecorderOrPlayer_StatusChanged);
        ApplPlayer.PausedChanged -= new EventHandler(ApplPlayer_PausedChanged);
        ApplPlayer.FileChanged -= new EventHandler(Player_FileChanged);
        ApplPlayer.CurrShownChanged -= new EventHandler(Player_CurrShownChanged);
        // stop recording/playing
        buttonStop_Click(null, null);
      } catch { }

      // Marks are saved to the loaded log before they are cleared.
      try {
        _ClearMarks(true);
      } catch { }

      // stopping backgroundworker 
      try {
        // Cancellation is only requested, so the worker may still be running when this returns.
        // Its progress and completion handlers therefore check Disposing.
        if (simConnector.WorkerSupportsCancellation && simConnector.IsBusy) { simConnector.CancelAsync(); }
        simConnector.ProgressChanged -= new ProgressChangedEventHandler(simConnector_ProgressChanged);
        simConnector.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(simConnector_RunWorkerCompleted);
      } catch { }

      // properties-stuff
      try {
        SaveProperties();
      } catch { }

    }

    // ------------- event handlers -------------
    private void RecorderOrPlayer_StatusChanged(object sender, EventArgs e) {
      // Switches to the compact mini form when the matching option is set for recording, playing
      // or showing; this handler never switches back. When the player reports Playing, _PlayStart
      // hooks the frame event, so the play buttons only prepare playback and this handler begins
      // it.
      if (ApplRecorder.IsActive) {
        if (ApplOptions.ShowMiniFormRecording) { IsMiniForm = true; }
      } else if (ApplPlayer.IsActive) {
        if (ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Playing) {
          _PlayStart();
          if (ApplOptions.ShowMiniFormPlaying) { IsMiniForm = true; }
        } else if (ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Showing) {
          if (ApplOptions.ShowMiniFormShowing) { IsMiniForm = true; }
        }
      }
      // if the Player is stopped this will also enable all Buttons/Menues and others normally
      // disabled while playing or recording
      SetMenusEnabled();
    }

    private void ApplPlayer_PausedChanged(object sender, EventArgs e) {
      // Pause state changes only affect which buttons are enabled.
      SetMenusEnabled();
    }

    // activate FS -> bring window to front
    private void ActivateFS() { 
      // to allow reliable switching during playing/recording or from 1st Person-view
      if (IsMiniForm && ApplOptions.ActivateFS) { 
        // Focus returns to the simulator only in mini form with the ActivateFS option on, and only
        // when a process name is configured; failures are ignored.
        try {
          if (!string.IsNullOrEmpty(ApplOptions.FSProcessName)) {
            ProcessUtils.ActivateApplicationByProcessName(ApplOptions.FSProcessName);
          }
        } catch { }
      }
    }

    private void Recorder_FileChanged(object sender, EventArgs e) {
      // File changes are shown here only while recording. After the recorder stops, its log is
      // loaded into the player and Player_FileChanged updates the label instead.
      if (ApplRecorder.IsActive) {
        SetFileLabel(ApplRecorder.FlightLog, ApplRecorder.TimeStarted, ApplRecorder.RecordingFrequency);
        SetMenusEnabled();
      }
    }


    private void Player_FileChanged(object sender, EventArgs e) {
      // Rebuilds the marks from the new log. With a log, it sizes the timeline to the log length
      // and restores the saved interval; with no log, it resets to an empty one-minute scale with
      // both bounds at zero.
      SetMenusEnabled();
      _SetupMarks();
      if (ApplPlayer.FlightLog != null) {
        SetFileLabel(ApplPlayer.FlightLog, ApplPlayer.FlightLogStartInfo.StartTime, ApplPlayer.FlightLogStartInfo.RecordingFrequency);
        // Suppresses the per-bound Show calls from the ValueBeg/ValueEnd change handlers; one Show
        // at the interval start follows once both bounds are set.
        _autoShowCurrPos = false;
        flightLogInterval.SetNewMaximum(ApplPlayer.FlightLogLength);
        try { // intervalBeg & intervalEnd may be not compatible with slowed down FlightLogLength
          flightLogInterval.ValueBeg = ApplPlayer.FlightLog.EditInfo.IntervalBeg;
          flightLogInterval.ValueEnd = ApplPlayer.FlightLog.EditInfo.IntervalEnd;
        } catch { }
        _autoShowCurrPos = true;
        ApplPlayer.Show(flightLogInterval.ValueBeg);
        flightLogInterval.MarksBind.Sort("TimeStamp", ListSortDirection.Ascending); // Sort must be explicitly called because DataSource is linked via BindingSource
      } else {
        SetFileLabel(null, DateTime.Now, 0);
        flightLogInterval.SetNewMaximum(new TimeSpan(0, 1, 0));
        flightLogInterval.ValueBeg = TimeSpan.Zero;
        flightLogInterval.ValueEnd = TimeSpan.Zero;
      }
    }

    private void SetFileLabel(FDRFlightLogBase flightLog, DateTime startTime, float recIntervalSec) {
      // Text and tooltip receive the same five arguments (path, key, start date, start time,
      // recording interval); only the message keys differ. A null log clears both.
      if (flightLog != null) {
        labelCurrFltLog.Text = MsgMgr.getMsg("010Status_File",
                  flightLog.LogFileFullName,
                  flightLog.Key,
                  startTime.ToShortDateString(),
                  startTime.ToShortTimeString(),
                  recIntervalSec.ToString());
        labelCurrFltLog.ToolTipText = MsgMgr.getMsg("010Status_FileToolTip",
                  flightLog.LogFileFullName,
                  flightLog.Key,
                  startTime.ToShortDateString(),
                  startTime.ToShortTimeString(),
                  recIntervalSec.ToString());

      } else {
        labelCurrFltLog.Text = string.Empty;
        labelCurrFltLog.ToolTipText = string.Empty;
      }
    }

    private void Player_CurrShownChanged(object sender, EventArgs e) {
      // Keeps the current-position mark in step with the player. The mark is created and added
      // when a time is first shown, moved on later changes, and removed when nothing is shown. A
      // menu refresh follows because several items depend on CurrShownTimeSpan.
      if (ApplPlayer.CurrShownTimeSpan != null) {
        if (_markCurrPos != null) { // only set timestamp to change position of icon in interval
          // bring icon only to next second, unless played in realtime -> improves icon refreshing during playback
          if (ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Playing) {
            // While playing, the mark moves only when the whole-second part changes. For example,
            // going from 12.3 s to 12.8 s leaves it in place, and at 13.1 s it jumps to 13.1 s.
            if (SzUtils.TimeSpanFloor(_markCurrPos.TimeStamp) != SzUtils.TimeSpanFloor(ApplPlayer.CurrShownTimeSpan.Value)) {
              _markCurrPos.TimeStamp = (TimeSpan)ApplPlayer.CurrShownTimeSpan;
            }
          } else {
            _markCurrPos.TimeStamp = (TimeSpan)ApplPlayer.CurrShownTimeSpan;
          }
        } else { // create icon which displays position in interval
          _markCurrPos = new MarkCurrPos((TimeSpan)ApplPlayer.CurrShownTimeSpan);
          flightLogInterval.Marks.Add(_markCurrPos);
        }
      } else {
        if (_markCurrPos != null) {
          flightLogInterval.Marks.Remove(_markCurrPos);
          _markCurrPos = null;
        }
      }
      SetMenusEnabled();
    }

    protected void _load(FDRFlightLogBase pFlightLogToOpen, CheckState pLoadFSFlight, bool pSaveMarks) {
      // Loads a log chosen elsewhere into the player; a null log is ignored. It first clears the
      // timeline marks, saving them to the current log when pSaveMarks is set, and decides whether
      // the simulator flight stored with the log should also be loaded. On success the path is
      // added to the recent files list. On failure the cursor is restored before the error box
      // appears.
      Cursor cUserCursor = Cursor.Current;
      try {
        if (pFlightLogToOpen == null) { return; }
        _ClearMarks(pSaveMarks);
        // determine if FSFlight should be loaded
        bool loadFSFlight = GetLoadFSFlightDesired(pFlightLogToOpen, pLoadFSFlight);
        Cursor.Current = Cursors.WaitCursor;
        ApplPlayer.Load(pFlightLogToOpen, loadFSFlight);
        ApplRecentFiles.Add(pFlightLogToOpen.LogFileFullName); // add to Stack with Recently used files
      } catch (System.Exception ex) {
        Cursor.Current = cUserCursor;
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorLoadingFlightLog", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      } finally {
        Cursor.Current = cUserCursor;
      }
    }
    /// <summary>
    /// Loads the recorder's latest log into the player after recording or import, always without
    /// the simulator flight, and adds it to the recent files list.
    /// </summary>
    private void _loadLatestFlightLog() {
      try {
        if (ApplRecorder.FlightLog != null) {
          //if loading flightlog loaded with recorder, it is not (yet) saved in FS, therefore FSFlight should not be loaded
          ApplPlayer.Load(ApplRecorder.FlightLog, false);
          ApplRecentFiles.Add(ApplRecorder.FlightLog.LogFileFullName); // add to Stack with Recently used files
        }
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorLoadingFlightLog", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }


    /// <summary>
    /// Unchecked never loads; Checked and Indeterminate start from the log's
    /// FSFlightFileLoadEnabled. If the simulator is not started, loading is refused, with a message
    /// only when no deferred load is pending, because ApplSimConnectHandler_SimChanged retries
    /// while LoadFSFlightWhenFSConnected is true. Indeterminate then asks the user, but only if
    /// loading is still possible. Example: Indeterminate, an enabled log, the sim running and the
    /// answer No give false.
    /// </summary>
    private bool GetLoadFSFlightDesired(FDRFlightLogBase pFlightLogToOpen, CheckState pOptionLoadFlight) {
      bool loadFSFlight = true;
      switch (pOptionLoadFlight) {
        case CheckState.Unchecked:
          loadFSFlight = false;
          break;
        case CheckState.Checked:
        case CheckState.Indeterminate:
          loadFSFlight = pFlightLogToOpen.FSFlightFileLoadEnabled;
          if (loadFSFlight && !_simStarted) { 
            loadFSFlight = false;
            if (!LoadFSFlightWhenFSConnected) {
              MessageBox.Show(
                MsgMgr.getMsg("010FSFlightNotLoaded_SimStopped", pFlightLogToOpen.Key),
                MsgMgr.getMsg("010ErrorHeader"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
            }
          }
          if (pOptionLoadFlight == CheckState.Indeterminate) {
            if (loadFSFlight) {
              DialogResult dlgResult = MessageBox.Show(
                MsgMgr.getMsg("010LoadFSFlightQuestion", pFlightLogToOpen.Key),
                MsgMgr.getMsg("010ErrorHeader"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
              loadFSFlight = dlgResult == DialogResult.Yes;
            }
          }
          break;
      }

      return loadFSFlight;
    }

    private void menuOpen_Click(object sender, EventArgs e) {
      // Marks are saved before the dialog, so the later _load can pass false and not save them
      // again. The first time, the dialog starts in the output directory; it always preselects the
      // loaded log.
      _SaveMarks();
      if (ApplDialogFltLog.FltLogDirectory == null) { ApplDialogFltLog.FltLogDirectory = ApplOptions.OutputDirectory; }
      ApplDialogFltLog.InitialFlightLog = ApplPlayer.FlightLog;
      DialogResult dlgResult = ApplDialogFltLog.ShowDialog();
      if (dlgResult != DialogResult.OK) { return; }
      _load(ApplDialogFltLog.SelectedFlightLog, ApplOptions.LoadFSFlight, false);
    }

    // File/Export/ToFile
    private void menuFileExportToFile_Click(object sender, EventArgs e) {
      _fileExport(false);
    }

    // File/Export/ToClipboard
    private void menuFileExportToClipboard_Click(object sender, EventArgs e) {
      _fileExport(true);
    }

    // File/Export-methods
    private void _fileExport(bool pUseClipboard) {
      // With ShowOptionsAtExport set, the options dialog opens on its export page first, and
      // cancelling it aborts the export.
      if (ApplOptions.ExpImportOptions.ShowOptionsAtExport) {
        ApplFormOptionsExpImport.SelectExportPage();
        DialogResult openDlgResult = ApplFormOptionsExpImport.ShowDialog();
        if (openDlgResult != DialogResult.OK) { return; }
      }
      // Both targets are written through one TextWriter: a StringWriter for the clipboard or a
      // StreamWriter on the chosen file.
      TextWriter expFileStream = null;
      Cursor cUserCursor = Cursor.Current;
      try {
        // open output stream to clipboard or file (generic Textstream)
        if (pUseClipboard) {
          expFileStream = new StringWriter();
        } else {
          exportFileDialog.Title = MsgMgr.getMsg("060ExportDialogHeader");
          exportFileDialog.Filter = MsgMgr.getMsg("060ExportDialogFilter");
          // The suggested file name is the loaded log's key with .txt appended.
          exportFileDialog.FileName = ApplPlayer.FlightLog.Key + ".txt";
          DialogResult exportResult = exportFileDialog.ShowDialog();
          // Returning here still runs finally, which only restores the cursor because no writer
          // was opened.
          if (exportResult != DialogResult.OK) { return; }
          expFileStream = new StreamWriter(exportFileDialog.FileName);
        }

        _SaveMarks(); // some changes may be still in flightLogInterval -> save them in FlightLog

        Cursor.Current = Cursors.WaitCursor;
        // Only the timeline's current interval is exported, at the export frequency from the
        // options.
        ApplPlayer.Export(expFileStream, flightLogInterval.ValueBeg, flightLogInterval.ValueEnd, ApplOptions.ExpImportOptions.ExpFrequency);
        // copy to clipboard if necessary
        if (pUseClipboard) {
          // The StringWriter is closed before ToString is read; its text stays available after
          // closing. Nulling it stops the finally block from closing it again.
          expFileStream.Close();
          Clipboard.SetText(((StringWriter)expFileStream).ToString());
          expFileStream = null; // to avoid "close" in finally
        }
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorExportingFlightLog", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      } finally {
        if (expFileStream != null) { expFileStream.Close(); }
        Cursor.Current = cUserCursor;
      }
    }

    private void menuFileImport_DropDownOpening(object sender, EventArgs e) {
      // Clipboard import is offered only when the clipboard holds text, checked each time the
      // submenu opens. SetMenusEnabled alone would enable it whenever importing is allowed.
      menuFileImportFromClipboard.Enabled = menuFileImport.Enabled && Clipboard.ContainsText();
    }

    // File/Import/FromFile
    private void menuFileImportFromFile_Click(object sender, EventArgs e) {
      _fileImport(false);
    }

    // File/Import/FromClipoard
    private void menuFileImportFromClipboard_Click(object sender, EventArgs e) {
      _fileImport(true);
    }

    // File/Import-methods
    private void _fileImport(bool pUseClipboard) {
      // Reads a log from a file or the clipboard into the recorder, then loads the result into the
      // player. If connected with the simulator started, it offers to save the log's simulator
      // flight; otherwise it reports success.
      if (ApplOptions.ExpImportOptions.ShowOptionsAtImport) {
        ApplFormOptionsExpImport.SelectImportPage();
        DialogResult openDlgResult = ApplFormOptionsExpImport.ShowDialog();
        if (openDlgResult != DialogResult.OK) { return; }
      }
      // open input stream from clipboard or file (generic Textstream)
      TextReader impFileStream = null;
      Cursor cUserCursor = Cursor.Current;
      try {
        if (pUseClipboard) {
          Cursor.Current = Cursors.WaitCursor;
          string clipboardText = Clipboard.GetText();
          // An empty clipboard ends the import silently; the finally block still restores the
          // cursor.
          if (string.IsNullOrEmpty(clipboardText)) { return; }
          impFileStream = new StringReader(clipboardText);
        } else {
          importFileDialog.Title = MsgMgr.getMsg("061ImportDialogHeader");
          importFileDialog.Filter = MsgMgr.getMsg("061ImportDialogFilter");
          DialogResult importResult = importFileDialog.ShowDialog();
          if (importResult != DialogResult.OK) { return; }
          Cursor.Current = Cursors.WaitCursor;
          impFileStream = new StreamReader(importFileDialog.FileName);
        }

        _SaveMarks(); // the loaded log's marks and interval, before the imported log replaces it
        // The same RecordingLimit that stops live recording is passed to the import.
        ApplRecorder.Import(impFileStream, RecordingLimit);

      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorImportingFlightLog", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
        // A failed import returns here after finally has run, so the loading and follow-up below
        // are skipped.
        return;
      } finally {
        if (impFileStream != null) { impFileStream.Close(); }
        Cursor.Current = cUserCursor;
      }

      // Runs only after the reader has been closed in finally.
      _loadLatestFlightLog();

      if (ApplPlayer.FlightLog != null) {
        if (ApplSimConnectHandler.status == SimConnectHandler.Status.ConnectionEstablished && _simStarted) {
          DialogResult saveResult = MessageBox.Show(
            MsgMgr.getMsg("010QuestionImportSaveFSFlight", ApplPlayer.FlightLog.Key),
           MsgMgr.getMsg("010ErrorHeader"),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);
          if (saveResult == DialogResult.Yes) { ApplPlayer.FlightLog.SaveFlightFS(); }
        } else {
          MessageBox.Show(
            MsgMgr.getMsg("010SuccessImportFlightLog", ApplPlayer.FlightLog.Key),
            MsgMgr.getMsg("010ErrorHeader"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);
        }
      }
    }

    private void menuExit_Click(object sender, EventArgs e) {
      Application.Exit();
    }

    // File/StartRecording
    protected virtual void buttonStartRecording_Click(object sender, EventArgs e) {

      // Order matters here. Marks are saved to the previous log before the player is cleared, and
      // the recorded-time handler is hooked only after Start returns, so a failing Start leaves no
      // subscription.
      try {
        _ClearMarks(true);
        ApplPlayer.Clear();
        ApplRecorder.Start();
        ApplRecorder.TimeSpanRecordedChanged += new EventHandler(Recorder_TimeSpanRecordedChanged);
        ActivateFS();
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorStartRecording", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }

    private void Recorder_TimeSpanRecordedChanged(object sender, EventArgs e) {
      // While recording, the timeline grows with the recorded time and the interval is kept at the
      // full range. Once the time reaches RecordingLimit (one minute in demo mode), the stop
      // button is clicked programmatically.
      if (ApplRecorder.IsActive) {
        flightLogInterval.Maximum = ApplRecorder.TimeSpanRecorded;
        flightLogInterval.ValueBeg = TimeSpan.Zero;
        flightLogInterval.ValueEnd = flightLogInterval.Maximum;
        if (ApplRecorder.TimeSpanRecorded >= RecordingLimit) { buttonStop.PerformClick(); }
      }
    } 

    // File/StopRecording
    protected void buttonStop_Click(object sender, EventArgs e) {
      // falls die Aufzeichnung aktiv ist, so beenden
      if (ApplRecorder.IsActive) {
        // Recording takes precedence: an active recorder is stopped and its log is loaded into the
        // player; otherwise an active player is stopped. The recorded-time handler is detached
        // before Stop so no further time updates arrive.
        try {
          ApplRecorder.TimeSpanRecordedChanged -= new EventHandler(Recorder_TimeSpanRecordedChanged);
          ApplRecorder.Stop();
        } catch (System.Runtime.InteropServices.COMException) { // if user closes FS during active recording
          return; // do not use other methods of ApplRecorder to avoid exceptions
        } catch (System.Exception ex) {
          MessageBox.Show(
            MsgMgr.getMsg("010ErrorStopRecording", ex.GetType().ToString() + " - " + ex.Message),
            MsgMgr.getMsg("010ErrorHeader"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand);
          // On any other error, the log is not loaded into the player and the simulator is not
          // reactivated.
          return;
        }
        _loadLatestFlightLog();
      } else if (ApplPlayer.IsActive) {
        try {
          ApplPlayer.Stop();
        } catch (System.Exception ex) {
          MessageBox.Show(
            MsgMgr.getMsg("010ErrorStopPlaying", ex.Message),
            MsgMgr.getMsg("010ErrorHeader"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand);
        }
      }
      ActivateFS();
    }

    private void buttonPauseOff_Click(object sender, EventArgs e) {
      // Resuming re-subscribes _PlayNext to the frame event so stepping continues.
      ApplPlayer.PlayPauseOff();
      ApplSimConnectHandler.subscribeToSystemEvent(
        SimConnectHandler.FSEventIdFrame.FiveSecs,
        new EventHandler<EventArgsFSFrame>(_PlayNext));
      ActivateFS();
    }

    private void buttonPauseOn_Click(object sender, EventArgs e) {
      // The frame subscription is removed and the delimiter reset before the player pauses, so no
      // _PlayNext call reaches a paused player.
      ApplSimConnectHandler.unsubscribeFromSystemEvent(
        SimConnectHandler.FSEventIdFrame.FiveSecs,
        new EventHandler<EventArgsFSFrame>(_PlayNext));
      _playFreqDelimiter.Reset();
      ApplPlayer.PlayPauseOn();
      ActivateFS();
    }

    private void buttonPlayUserAcft_Click(object sender, EventArgs e) {
      string flightLogAcftTitle = ApplPlayer.FlightLogAcftTitle;
      // Asks for confirmation only when both the current user aircraft title and the log's
      // aircraft title are known and differ; any answer but Yes cancels playback.
      if ((_currUserAcft != null) &&
          !string.IsNullOrEmpty(_currUserAcft.title) &&
          !string.IsNullOrEmpty(flightLogAcftTitle) &&
          (_currUserAcft.title != flightLogAcftTitle)) {
        DialogResult dlgResult = MessageBox.Show(
          MsgMgr.getMsg("010PlayingDifferentAircraft", SimObjBase.GetDisplayName(_currUserAcft.title), SimObjBase.GetDisplayName(flightLogAcftTitle)),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.YesNo,
          MessageBoxIcon.Question);
        if (dlgResult != DialogResult.Yes) { return; }
      }
      _PlayInit(FlightDataPlayer.PlayMode.UserAcft);
      ActivateFS();
    }

    private void buttonPlaySimObj_Click(object sender, EventArgs e) {
      _PlayInit(FlightDataPlayer.PlayMode.SimObj);
      ActivateFS();
    }

    private void _PlayInit(FlightDataPlayer.PlayMode pPlayMode) {
      // falls die Wiedergabe gestartet werden soll
      try {
        // Prepares playback of the timeline interval in the given mode, with auto-repeat taken
        // from the options. Stepping starts in _PlayStart once the player reports Playing.
        ApplPlayer.PlayInit(flightLogInterval.ValueBeg, flightLogInterval.ValueEnd, pPlayMode, ApplOptions.PlayAutoRepeat);
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorPlaying", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }

    private void _PlayStart() {
      try {
        // If the player is not in Playing state, it is stopped. Otherwise the delimiter limit
        // becomes PlayFrequency times 1000 (for example, 0.25 gives 250) and _PlayNext is
        // subscribed to the frame event.
        if (ApplPlayer.Status != FlightDataPlayer.PlayerStatus.Playing) {
          ApplPlayer.Stop();
        } else {
          _playFreqDelimiter.WaitLimit = (long)(ApplOptions.PlayFrequency * 1000);
          ApplSimConnectHandler.subscribeToSystemEvent(
            SimConnectHandler.FSEventIdFrame.FiveSecs,
            new EventHandler<EventArgsFSFrame>(_PlayNext));
        }
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorPlaying", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }
    private void _PlayNext(object sender, EventArgs e) {
      try {
        // Every frame event calls this, but the player advances only when the delimiter reports
        // that the wait limit has passed. Any exception stops the player, ignoring errors from
        // Stop itself, and reports the original error.
        if (!_playFreqDelimiter.IsReady) { return; }
        ApplPlayer.PlayNext();
        if (ApplPlayer.Status != FlightDataPlayer.PlayerStatus.Playing) {
          // this has to be done here because playback may be stopped by SimConnectHandler.PlayNext    
          _playFreqDelimiter.Reset();
          ApplSimConnectHandler.unsubscribeFromSystemEvent(
            SimConnectHandler.FSEventIdFrame.FiveSecs,
            new EventHandler<EventArgsFSFrame>(_PlayNext));
        }
      } catch (System.Exception ex) {
        try { ApplPlayer.Stop(); } catch { }
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorPlaying", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }

    // Play/Show
    private void buttonShow_Click(object sender, EventArgs e) {
      // Calls the two-argument Show with both interval bounds; the one-argument form is used when
      // only one bound changes.
      try {
        ApplPlayer.Show(flightLogInterval.ValueBeg, flightLogInterval.ValueEnd);
        ActivateFS();
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorShowingAcft", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    } 

    private void flightLogInterval_ValueBegChanged(object sender, EventArgs e) {
      try {
        // Moving the begin bound shows that moment, but only while showing is enabled and no bulk
        // update from Player_FileChanged is in progress.
        if (_autoShowCurrPos && buttonShow.Enabled) {
          ApplPlayer.Show(flightLogInterval.ValueBeg);
        }
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorShowingAcft", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }
    private void flightLogInterval_ValueEndChanged(object sender, EventArgs e) {
      try {
        // Same rule for the end bound.
        if (_autoShowCurrPos && buttonShow.Enabled) {
          ApplPlayer.Show(flightLogInterval.ValueEnd);
        }
      } catch (System.Exception ex) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorShowingAcft", ex.Message),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }

    // Play/GotoCurrPos
    private void buttonGotoCurrPos_Click(object sender, EventArgs e) {
      // Moves the user aircraft to the position the player currently shows; nothing happens when
      // no position is shown.
      FSDataPosAbs? fsPos = ApplPlayer.CurrShownPos;
      if (!fsPos.HasValue) { return; }
      _currUserAcft.updateInFS((FSDataPosAbs)ApplPlayer.CurrShownPos, true);
      ActivateFS();
    }

    private void _ClearMarks(bool pSaveMarks) {
      // Removes all marks, including the current-position one, optionally saving user marks first.
      // _markCurrPos is nulled so Player_CurrShownChanged creates a fresh mark instead of moving a
      // removed one.
      if (pSaveMarks) { _SaveMarks(); }
      flightLogInterval.Marks.Clear();
      _markCurrPos = null;
    }

    protected virtual void _SaveMarks() {
      // Skipped while recording or when no log is loaded. The interval bounds and only MarkUserDef
      // marks go into a new EditingInfo, so the current-position mark is never stored; the result
      // is passed to UpdateAndSaveEditInfo.
      if (ApplRecorder.IsActive || ApplPlayer.FlightLog == null) { return; }
      EditingInfo editInfo = new EditingInfo();
      editInfo.IntervalBeg = flightLogInterval.ValueBeg;
      editInfo.IntervalEnd = flightLogInterval.ValueEnd;
      foreach (SzIntervalMarkBase m in flightLogInterval.Marks) {
        if (m is MarkUserDef) { editInfo.MarksUserDef.Add((MarkUserDef)m); }
      }
      ApplPlayer.FlightLog.UpdateAndSaveEditInfo(editInfo);
    }

    protected virtual void _SetupMarks() {
      _ClearMarks(false);
      if (ApplPlayer.FlightLog != null && ApplPlayer.FlightLog.EditInfo != null) {
        // Marks are cloned from the log's EditInfo, so timeline edits change the log only when
        // _SaveMarks writes them back. The final call re-creates the current-position mark that
        // _ClearMarks removed.
        foreach (MarkUserDef m in ApplPlayer.FlightLog.EditInfo.MarksUserDef) { flightLogInterval.Marks.Add((MarkUserDef)m.Clone()); }
      }
      Player_CurrShownChanged(null, null);
    }

    private void buttonZoomIn_Click(object sender, EventArgs e) {
      // Each click multiplies the zoom by 1.5: from the default 3, one click gives 4.5, the value
      // used for a collapsed mark list. Zoom out divides by the same factor.
      flightLogInterval.ZoomFactor *= 1.5;
    }

    private void buttonZoomOut_Click(object sender, EventArgs e) {
      flightLogInterval.ZoomFactor /= 1.5;
    }

    private void comboBoxPlayFactor_SelectedIndexChanged(object sender, EventArgs e) {
      // SelectedItem is a PlayFactorDescr because the combo box is bound to GetAllPlayFactorDescr
      // in the constructor.
      ApplPlayer.PlayFactor = ((PlayFactorDescr)comboBoxPlayFactor.ComboBox.SelectedItem).Factor;
      ActivateFS();
    }

    private void buttonResetMiniForm_Click(object sender, EventArgs e) {
      // The IsMiniForm setter restores the saved layout and swaps the visibility of the set and
      // reset buttons.
      IsMiniForm = false;
      ActivateFS();
    }
    private void buttonSetMiniForm_Click(object sender, EventArgs e) {
      IsMiniForm = true;
      ActivateFS();
    }
    // -------------- protected methods --------------

    protected virtual void SetMenusEnabled() {
      // Recomputes every enabled and visible flag from the recorder, player, connection and
      // selection state. It keeps no state of its own, so it can be called after any change.
      // Nothing can be opened, imported or exported while recording.
      menuOpen.Enabled = !ApplRecorder.IsActive && ApplPlayer.IsLoadAllowed;
      // Recent files also need a non-empty list, not just permission to open.
      menuRecentFiles.Enabled = menuOpen.Enabled && menuRecentFiles.DropDownItems.Count > 0;
      menuFileImport.Enabled = !ApplRecorder.IsActive && ApplPlayer.IsImportAllowed;
      menuFileImportFromFile.Enabled = menuFileImport.Enabled;
      menuFileImportFromClipboard.Enabled = menuFileImport.Enabled;
      menuFileExport.Enabled = !ApplRecorder.IsActive && ApplPlayer.IsExportAllowed;
      menuFileExportToFile.Enabled = menuFileExport.Enabled;
      menuFileExportToClipboard.Enabled = menuFileExport.Enabled;

      // Play, show, start recording, goto and mark goto all require an established connection with
      // the simulator started.
      buttonPlayUserAcft.Enabled =
        ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && _simStarted &&
        !ApplRecorder.IsActive &&
        ApplPlayer.IsStartPlayingAllowed;
      buttonPlaySimObj.Enabled = buttonPlayUserAcft.Enabled;
      buttonShow.Enabled = ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && _simStarted &&
        !ApplRecorder.IsActive &&
        ApplPlayer.IsShowAllowed;
      buttonStartRecording.Enabled =
        ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && _simStarted &&
        !ApplRecorder.IsActive &&
        !ApplPlayer.IsActive;
      // Stop is available whenever the recorder or player is active.
      // ApplSimConnectHandler_StatusChanged checks this before stopping everything when the
      // connection changes away from established.
      buttonStop.Enabled = ApplRecorder.IsActive || ApplPlayer.IsActive;
      buttonPauseOn.Enabled = ApplPlayer.IsPauseOnAllowed;
      buttonPauseOff.Enabled = ApplPlayer.IsPauseOffAllowed;
      // The condition reduces to: not Playing, or Playing in SimObj mode; with a shown position
      // and a started simulator this is the only restriction.
      buttonGotoCurrPos.Enabled = ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && _simStarted &&
        ApplPlayer.CurrShownPos != null &&
        (ApplPlayer.Status != FlightDataPlayer.PlayerStatus.Playing || 
        (ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Playing && ApplPlayer.PlayingMode == FlightDataPlayer.PlayMode.SimObj));
      comboBoxPlayFactor.Enabled = !ApplRecorder.IsActive;
      menuOptions.Enabled = !ApplRecorder.IsActive && !ApplPlayer.IsActive;
      // Interval bounds can be dragged only while the player is Ready and nothing is recording;
      // the mark-as-begin and mark-as-end actions follow this flag.
      flightLogInterval.EnabledTrackBars = !ApplRecorder.IsActive && ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Ready;

      menuAddMark.Enabled = ApplPlayer.CurrShownTimeSpan != null;
      menuMarkAsBeg.Enabled = flightLogInterval.EnabledTrackBars;
      menuMarkAsEnd.Enabled = flightLogInterval.EnabledTrackBars;
      // Goto mark is blocked only during playback in UserAcft mode, besides the connection and
      // recording conditions.
      menuMarkGoto.Enabled = 
        ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && _simStarted &&
        !ApplRecorder.IsActive
        && (ApplPlayer.Status != FlightDataPlayer.PlayerStatus.Playing || (ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Playing && ApplPlayer.PlayingMode != FlightDataPlayer.PlayMode.UserAcft));
      buttonMarkAdd.Enabled = menuAddMark.Enabled;
      // Open and the single-mark actions need exactly one selected row. Delete accepts several
      // rows but is disabled as soon as one selected row is read-only or has no mark behind it.
      buttonMarkOpen.Enabled = dataGridMarks.SelectedRows.Count == 1;
      buttonMarkDelete.Enabled = dataGridMarks.SelectedRows.Count >= 1 && !ReadOnlyMarkSelected;
      buttonMarkAsBeg.Enabled = menuMarkAsBeg.Enabled && dataGridMarks.SelectedRows.Count == 1;
      buttonMarkAsEnd.Enabled = menuMarkAsEnd.Enabled && dataGridMarks.SelectedRows.Count == 1;
      buttonMarkGoto.Enabled = menuMarkGoto.Enabled && dataGridMarks.SelectedRows.Count == 1;


      // With an established connection, exactly one of connected or sim-stopped is shown.
      // Disconnected shows only for a closed connection, so any other status hides all three.
      labelConnected.Visible = ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && _simStarted;
      labelSimStopped.Visible = ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished && !_simStarted;
      labelDisconnected.Visible = ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionClosed;
    }

    private void menuAddMark_Click(object sender, EventArgs e) {
      // Creates a mark at the currently shown time, with a default text containing that time. The
      // mark is added to the timeline only if the dialog is confirmed, and is then selected in the
      // grid when the list is visible.
      TimeSpan? markNewTimeSpan = ApplPlayer.CurrShownTimeSpan;
      if (markNewTimeSpan == null) { return; }
      TimeSpan markNewTimeSpanNN = (TimeSpan)ApplPlayer.CurrShownTimeSpan;
      FormMark toShowMark = new FormMark();
      string markNewText = MsgMgr.getMsg("020NewMarkText", markNewTimeSpanNN.ToString());
      toShowMark.MarkToShow = new MarkUserDef(markNewTimeSpanNN, markNewText);
      DialogResult dlgResult = toShowMark.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        flightLogInterval.Marks.Add(toShowMark.MarkToShow);
        if (dataGridMarks.Visible) { dataGridMarks.SelectObject(toShowMark.MarkToShow); }
      }
    }

    private void menuEditMark_Click(object sender, EventArgs e) {
      // Context menu actions find their mark through SourceControl, the mark label the menu was
      // opened on; any other source ends the handler. The dialog is read-only for read-only marks,
      // and errors are ignored.
      SzMarkLabel origin = contextMenuMarkUser.SourceControl as SzMarkLabel;
      if (origin == null) { return; }
      try {
        FormMark toShowMark = new FormMark();
        toShowMark.MarkToShow = origin.Mark;
        toShowMark.ReadOnly = origin.Mark.ReadOnly;
        toShowMark.ShowDialog();
      } catch { }
    }

    private void menuDeleteMark_Click(object sender, EventArgs e) {
      SzMarkLabel origin = contextMenuMarkUser.SourceControl as SzMarkLabel;
      if (origin == null) { return; }
      try {
        flightLogInterval.Marks.Remove(origin.Mark);
      } catch { }
    }

    private void menuMarkAsBeg_Click(object sender, EventArgs e) {
      SzMarkLabel origin = contextMenuMarkUser.SourceControl as SzMarkLabel;
      if (origin == null) { return; }
      try {
        // The mark's time becomes the interval start; any exception from the timeline while
        // setting the bound is swallowed.
        flightLogInterval.ValueBeg = (TimeSpan)origin.Mark.TimeStamp;
      } catch { }
    }

    private void menuMarkAsEnd_Click(object sender, EventArgs e) {
      SzMarkLabel origin = contextMenuMarkUser.SourceControl as SzMarkLabel;
      if (origin == null) { return; }
      try {
        flightLogInterval.ValueEnd = (TimeSpan)origin.Mark.TimeStamp;
      } catch { }
    }

    private void menuMarkGoto_Click(object sender, EventArgs e) {
      SzMarkLabel origin = contextMenuMarkUser.SourceControl as SzMarkLabel;
      if (origin == null) { return; }
      try {
        // Looks up the logged position at the mark's time and moves the user aircraft there;
        // failures are ignored.
        FSDataPosAbs fsPos = ApplPlayer.GetPosForTimeStamp(origin.Mark.TimeStamp);
        _currUserAcft.updateInFS(fsPos, true);
      } catch { }
    }

    /// <summary>
    /// Window messages go to the connection handler first. Only messages it does not take, or all
    /// messages when no handler exists, reach the default window procedure. Exceptions are
    /// swallowed so message handling never throws out of this method.
    /// </summary>
    protected override void DefWndProc(ref Message m) {
      try {
        if (ApplSimConnectHandler == null || !ApplSimConnectHandler.receiveMessage(m.Msg)) {
          base.DefWndProc(ref m);
        }
      } catch { }
    }


    private void ApplSimConnectHandler_StatusChanged(object sender, EventArgs e) {
      // Any connection status change clears _simStarted, which becomes true again only through the
      // SimStart event subscribed here. On an established connection, user aircraft position
      // monitoring starts; on any other status, an active recording or playback is stopped through
      // the stop button.
      _simStarted = false;
      SetMenusEnabled();
      if (ApplSimConnectHandler.status == dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished) {
        ApplSimConnectHandler.subscribeToSystemEvent(
          SimConnectHandler.FSEventIdBool.SimStart,
          new EventHandler<EventArgsBool>(ApplSimConnectHandler_SimChanged));
        _currUserAcft.monitorPos(0, true);
      } else {
        if (buttonStop.Enabled) { buttonStop.PerformClick(); } // stopping any recording/playing if connection was lost
      }
    }

    private void ApplSimConnectHandler_SimChanged(object sender, EventArgsBool e) {
      // SimStart events set _simStarted. On the first start while a deferred load is pending, a
      // log loaded without the simulator running gets its simulator flight loaded if
      // GetLoadFSFlightDesired agrees. The pending flag is then cleared, so this happens only
      // once.
      _simStarted = e.value;
      SetMenusEnabled();
      // start FS-Flight if appropriate
      if (LoadFSFlightWhenFSConnected && _simStarted) {
        // if ApplPlayer has already loaded a flightlog, but FS was not running
        if (ApplPlayer.Status == FlightDataPlayer.PlayerStatus.Ready) {
          // determine if FSFlight should be loaded
          bool loadFSFlight = GetLoadFSFlightDesired(ApplPlayer.FlightLog, ApplOptions.LoadFSFlight);
          if (loadFSFlight) { ApplPlayer.FlightLog.LoadFlightFS(); }
        }
        LoadFSFlightWhenFSConnected = false;
      }
    }


    private void simConnector_ProgressChanged(object sender, ProgressChangedEventArgs e) {
      try {
        // Each report advances the bar by Step; reports arriving while the form is disposing are
        // ignored.
        if (Disposing) { return; }
        progressBarStatus.Visible = true;
        progressBarStatus.PerformStep();
      } catch { }
    }

    private void simConnector_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      // Outcomes: an error hides the bar and shows the message; a cancellation returns and leaves
      // the bar as it is; a false result counts as a timeout and hides the bar with a warning;
      // true simply hides the bar.
      if (Disposing) { return; }
      if (e.Error != null) { // Fehler
        progressBarStatus.Visible = false;
        MessageBox.Show(
          MsgMgr.getMsg("010FSConnectionError") + Environment.NewLine + e.Error.Message,
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
        return;
      } else if (e.Cancelled) { // abgebrochen
        return;
      } else if (!(bool)e.Result) { // timeout
        progressBarStatus.Visible = false;
        MessageBox.Show(
          MsgMgr.getMsg("010FSConnectionTimeout"),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Exclamation);
        return;
      }
      progressBarStatus.Visible = false; // normal beendet
    }

    private void menuComboBoxLanguages_SelectedIndexChanged(object sender, EventArgs e) {
      // The new language is stored in the message manager and confirmed with a message; choosing
      // the current language does nothing.
      SzToolStripComboBoxLanguages menuComboBox = sender as SzToolStripComboBoxLanguages;
      if (menuComboBox == null) { return; }
      MsgLanguage selected = (MsgLanguage)menuComboBox.SelectedItem;
      if (ApplMsgMgr.AppLanguage != selected) {
        ApplMsgMgr.AppLanguage = selected;
        MessageBox.Show(
          MsgMgr.getMsg("010LanguageChanged"),
          MsgMgr.getMsg("010OptionChangedHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Asterisk);
        // Fehler in ToolStripComboBox (http://support.microsoft.com/kb/817990/de): Menu nach der erspten Auswahl nicht mehr schliessen
        menuOptions.DropDown.Close();
      }
    }

    private void menuFonts_Click(object sender, EventArgs e) {
      // The dialog edits the current fonts, with the defaults available for reset. Only on OK are
      // the fonts written to the font manager and a notice shown.
      SzDiaAppFonts formAppFonts = new SzDiaAppFonts();
      formAppFonts.Fonts = ApplFontMgr.Fonts;
      formAppFonts.DefaultFonts = ApplFontMgr.DefaultFonts;
      DialogResult dlgResult = formAppFonts.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        ApplFontMgr.update(formAppFonts.Fonts);
        MessageBox.Show(
          MsgMgr.getMsg("010FontsChanged"),
          MsgMgr.getMsg("010OptionChangedHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Asterisk);
      }
    }

    private void menuColors_Click(object sender, EventArgs e) {
      // Same flow as the fonts dialog, applied to the color manager.
      SzDiaAppColors formAppColors = new SzDiaAppColors();
      formAppColors.Colors = ApplColorMgr.Colors;
      formAppColors.DefaultColors = ApplColorMgr.DefaultColors;
      DialogResult dlgResult = formAppColors.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        ApplColorMgr.update(formAppColors.Colors);
        MessageBox.Show(
          MsgMgr.getMsg("010ColorsChanged"),
          MsgMgr.getMsg("010OptionChangedHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Asterisk);
      }
    }

    private void menuExpImportOptions_Click(object sender, EventArgs e) {
      // Accepted export/import options are persisted at once through SaveProperties.
      DialogResult dlgResult = ApplFormOptionsExpImport.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        SaveProperties();
      }
    }

    private void menuMoreOptions_Click(object sender, EventArgs e) {
      DialogResult dlgResult = ApplFormOptions.ShowDialog();
      // Accepted options are applied with GetSettings, persisted, and the marks are rebuilt.
      if (dlgResult == DialogResult.OK) {
        GetSettings();
        SaveProperties();
        _SetupMarks(); // to get ShowPosition-setting immediately
      }
    }
    protected virtual void SaveProperties() { throw new Exception("The method or operation is not implemented."); }


    protected void menuAbout_Click(object sender, EventArgs e) {
      ApplDialogAbout.ShowDialog();
    }

    protected void menuProductKey_Click(object sender, EventArgs e) {
      // Saves only when the entered key differs from the stored one, and refreshes the demo state
      // in every case once the dialog is confirmed.
      DialogResult dlgResult = ApplDialogProductKey.ShowDialog();
      if (dlgResult != DialogResult.OK) { return; }
      if (ApplOptions.ProductKey != ApplDialogProductKey.ProductKey) {
        ApplOptions.ProductKey = ApplDialogProductKey.ProductKey;
        SaveProperties();
      }
      IsDemoVersion = ApplOptions.IsDemoVersion;
    }

    private void menuManual_Click(object sender, EventArgs e) {
      // A missing file is reported with its path. Otherwise the shell opens the file with its
      // associated program, and launch errors are ignored.
      string sManualPath = ApplOptions.ManualPath;
      if (!File.Exists(sManualPath)) {
        MessageBox.Show(
          MsgMgr.getMsg("010ErrorManualNotFound", sManualPath),
          MsgMgr.getMsg("010ErrorHeader"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
        return;
      }
      ProcessStartInfo procStart = new ProcessStartInfo(sManualPath);
      procStart.UseShellExecute = true;
      try { Process.Start(procStart); } catch { }
    }

    private void setUpDataGridView() {
      // Defines three columns by DataPropertyName: the time stamp sized to its content, a narrow
      // unsortable color swatch, and the text filling the rest. Column names equal the property
      // names, which lets dataGridMarks_CellFormatting look up MarkColor by name.
      dataGridMarks.AutoGenerateColumns = false;
      dataGridMarks.Columns.Clear();

      DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
      column.DataPropertyName = "TimeStampSec";
      column.Name = column.DataPropertyName;
      column.HeaderText = MsgMgr.getMsg("018TimeStamp");
      column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      dataGridMarks.Columns.Add(column);

      column = new DataGridViewTextBoxColumn();
      column.DataPropertyName = "MarkColor";
      column.Name = column.DataPropertyName;
      column.HeaderText = string.Empty;
      // Mono refuses a width below MinimumWidth (5) where .NET raises it to that minimum.
      column.MinimumWidth = 2;
      column.Width = 2;
      column.SortMode = DataGridViewColumnSortMode.NotSortable;
      dataGridMarks.Columns.Add(column);

      column = new DataGridViewTextBoxColumn();
      column.DataPropertyName = "InfoText";
      column.Name = column.DataPropertyName;
      column.HeaderText = MsgMgr.getMsg("018Text");
      column.FillWeight = 100F;
      column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      dataGridMarks.Columns.Add(column);
    }

    private void dataGridMarks_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
      DataGridView grid = sender as DataGridView;
      if (grid == null) { return; }
      // For the color column, the cell background (also when selected) becomes the mark's color
      // and the text is blanked, turning the cell into a swatch. Values that are not a Color are
      // left unformatted.
      if (e.ColumnIndex == grid.Columns["MarkColor"].Index) {
        if (!(e.Value is Color)) { return; }
        Color c = (Color)e.Value;
        e.CellStyle.BackColor = c;
        e.CellStyle.SelectionBackColor = c;
        e.Value = "";
        return;
      }
    }

    private void dataGridMarks_SelectionChanged(object sender, EventArgs e) {
      // The selection count drives the mark toolbar buttons, so every change refreshes them.
      SetMenusEnabled();
    }

    private bool ReadOnlyMarkSelected {
      // True as soon as one selected row is read-only or not bound to a mark; false for an empty
      // selection.
      get {
        bool retVal = false;
        foreach (DataGridViewRow item in dataGridMarks.SelectedRows) {
          SzIntervalMarkBase curr = item.DataBoundItem as SzIntervalMarkBase;
          if (curr == null || curr.ReadOnly) { 
            retVal = true;
            break;
          }
        }
        return retVal;
      }
    }

    private SzIntervalMarkBase[] MarksSelected {
      // Builds a new array on every read, skipping rows without a mark; the order follows
      // SelectedRows.
      get {
        List<SzIntervalMarkBase> retVal = new List<SzIntervalMarkBase>(dataGridMarks.SelectedRows.Count);
        foreach (DataGridViewRow item in dataGridMarks.SelectedRows) {
          SzIntervalMarkBase curr = item.DataBoundItem as SzIntervalMarkBase;
          if (curr != null) { retVal.Add(curr); }
        }
        return retVal.ToArray();
      }
    }

    private void buttonMarkAdd_Click(object sender, EventArgs e) {
      menuAddMark_Click(sender, e);
    }

    private void buttonMarkOpen_Click(object sender, EventArgs e) {
      // Only the first selected mark is opened. The property is read three times, each read
      // building a fresh array.
      if (MarksSelected.Length == 0) { return; }
      try {
        FormMark toShowMark = new FormMark();
        toShowMark.MarkToShow = MarksSelected[0];
        toShowMark.ReadOnly = MarksSelected[0].ReadOnly;
        toShowMark.ShowDialog();
      } catch { }
    }

    private void buttonMarkDelete_Click(object sender, EventArgs e) {
      try {
        // Read-only marks are skipped, so a mixed selection deletes only the editable ones. The
        // loop runs over an array copy, so removing marks does not disturb the iteration.
        foreach (SzIntervalMarkBase mark in MarksSelected) {
          if (!mark.ReadOnly) {
            flightLogInterval.Marks.Remove(mark);
          }
        }
      } catch { }
    }

    private void buttonMarkAsBeg_Click(object sender, EventArgs e) {
      if (MarksSelected.Length == 0) { return; }
      try {
        flightLogInterval.ValueBeg = (TimeSpan)MarksSelected[0].TimeStamp;
      } catch { }
    }

    private void buttonMarkAsEnd_Click(object sender, EventArgs e) {
      if (MarksSelected.Length == 0) { return; }
      try {
        flightLogInterval.ValueEnd = (TimeSpan)MarksSelected[0].TimeStamp;
      } catch { }
    }

    private void buttonMarkGoto_Click(object sender, EventArgs e) {
      if (MarksSelected.Length == 0) { return; }
      try {
        FSDataPosAbs fsPos = ApplPlayer.GetPosForTimeStamp(MarksSelected[0].TimeStamp);
        _currUserAcft.updateInFS(fsPos, true);
      } catch { }
    }

    /// <summary>
    /// Hooks for the derived form; each returns null here. The constructor and FormMainBase_Shown
    /// treat a null color manager or options object as design mode.
    /// </summary>
    protected virtual AppColorMgrBase ApplColorMgr { get { return null; } }
    protected virtual AppMsgMgrBase ApplMsgMgr { get { return null; } }
    protected virtual AppFontMgrBase ApplFontMgr { get { return null; } }
    protected virtual FlightDataRecorder ApplRecorder { get { return null; } }
    protected virtual FlightDataPlayer ApplPlayer { get { return null; } }
    protected virtual AppOptionsBase ApplOptions { get { return null; } }
    protected virtual SimConnectHandler ApplSimConnectHandler { get { return null; } }
    /// <summary>
    /// When false, the constructor starts no connection worker.
    /// </summary>
    protected virtual bool ApplSimConnectionRequired { get { return true; } }
    protected virtual AppRecentFilesBase ApplRecentFiles { get { return null; } }
    protected virtual FormOptionsBase ApplFormOptions { get { return null; } }
    protected virtual FormExpImportOptionsBase ApplFormOptionsExpImport { get { return null; } }
    protected virtual SzAboutBoxBase ApplDialogAbout { get { return null; } }
    protected virtual DialogProductKeyBase ApplDialogProductKey { get { return null; } }
    protected virtual DialogFltLogOpenBase ApplDialogFltLog { get { return null; } }

    protected bool IsMiniForm {
      get { return _isMiniForm; }
      set {
        // Switching on first saves every property it will change into _formPropBuff; switching off
        // restores from that buffer. Assigning the current value returns early, so the buffer is
        // written only on a real transition.
        if (_isMiniForm == value) { return; }
        _isMiniForm = value;
        if (_isMiniForm) {
          // store properties for changing back
          _formPropBuff.zoomButtons_Visible = buttonZoomIn.Visible;
          _formPropBuff.toolStrip_Dock = toolStrip.Dock;
          _formPropBuff.toolStrip_Location = toolStrip.Location;
          _formPropBuff.flightLogInterval_Visible = flightLogInterval.Visible;
          _formPropBuff.menuStripMain_Visible = menuStripMain.Visible;
          _formPropBuff.statusStrip_Visible = statusStrip.Visible;
          _formPropBuff.MarkList_Collapsed = MarkListCollapsed;
          _formPropBuff.form_FormWindowState = WindowState;
          _formPropBuff.form_Size = ClientSize;
          _formPropBuff.form_Location = Location;
          _formPropBuff.form_TopMost = TopMost;
          _formPropBuff.form_FormBorderStyle = FormBorderStyle;
          _formPropBuff.form_Opacity = Opacity;

          // put in new control positions
          SuspendLayout();
          toolStrip.SuspendLayout();

          buttonResetMiniForm.Visible = true;
          buttonSetMiniForm.Visible = false;

          buttonZoomIn.Visible = false;
          buttonZoomOut.Visible = false;
          toolStripSeparatorZoom.Visible = false;

          // The toolbar is undocked to the top-left and laid out first, so its size is final
          // before the window is shrunk to exactly that size below.
          toolStrip.Dock = DockStyle.None;
          toolStrip.Location = new Point(0, 0);

          toolStrip.ResumeLayout(true);
          ResumeLayout(true);
          SuspendLayout();

          flightLogInterval.Visible = false;
          menuStripMain.Visible = false;
          statusStrip.Visible = false;
          MarkListCollapsed = true;

          // The window is set to Normal first so the size and location set below apply to a
          // restored window. It then becomes an always-on-top tool window with the configured
          // opacity, placed at the configured screen position.
          WindowState = FormWindowState.Normal;
          TopMost = true;
          FormBorderStyle = FormBorderStyle.SizableToolWindow;
          ClientSize = toolStrip.Size;
          Opacity = ApplOptions.MiniFormOpacity;

          Location = GetLocationAlignedInScreen(this, ApplOptions.MiniFormPosition);

          ResumeLayout(true);

        } else { // !_isMiniForm
          SuspendLayout();
          toolStrip.SuspendLayout();

          // get old properties back
          WindowState = _formPropBuff.form_FormWindowState;
          FormBorderStyle = _formPropBuff.form_FormBorderStyle;
          ClientSize = _formPropBuff.form_Size;
          Location = _formPropBuff.form_Location;
          TopMost = _formPropBuff.form_TopMost;
          Opacity = _formPropBuff.form_Opacity;
          flightLogInterval.Visible = _formPropBuff.flightLogInterval_Visible;
          menuStripMain.Visible = _formPropBuff.menuStripMain_Visible;
          statusStrip.Visible = _formPropBuff.statusStrip_Visible;
          MarkListCollapsed = _formPropBuff.MarkList_Collapsed;
          toolStrip.Location = _formPropBuff.toolStrip_Location;
          toolStrip.Dock = _formPropBuff.toolStrip_Dock;
          buttonZoomIn.Visible = _formPropBuff.zoomButtons_Visible;
          buttonZoomOut.Visible = _formPropBuff.zoomButtons_Visible;
          toolStripSeparatorZoom.Visible = _formPropBuff.zoomButtons_Visible;

          buttonResetMiniForm.Visible = false;
          buttonSetMiniForm.Visible = true;

          toolStrip.ResumeLayout(true);
          ResumeLayout(true);
        }
      }
    }

    protected bool MarkListCollapsed {
      // Backed by Panel2Collapsed of the split container, so it always reads the real state.
      // Collapsing gives the timeline the full width and sets the zoom to 4.5 instead of 3,
      // replacing any manual zoom each time this is set.
      get { return splitContainer1.Panel2Collapsed; }
      set {
        splitContainer1.Panel2Collapsed = value;
        // Mono recreates the children's handles for a new border and leaves their old windows on
        // top; there the border is set only before the window exists.
        if (!splitContainer1.IsHandleCreated || Type.GetType("Mono.Runtime") == null) {
          splitContainer1.BorderStyle = splitContainer1.Panel2Collapsed ? BorderStyle.None : BorderStyle.Fixed3D;
        }
        flightLogInterval.ZoomFactor = splitContainer1.Panel2Collapsed ? 4.5d : 3d;
      }
    }

    private bool IsDemoVersion {
      // Reads from the options; the setter only updates the UI. The banners follow the assigned
      // value, while the product key menu follows the getter, that is ApplOptions.IsDemoVersion.
      get { return ApplOptions.IsDemoVersion; }
      set {
        menuProductKey.Enabled = IsDemoVersion;
        labelDemo1.Visible = value;
        labelDemo2.Visible = value;
      }
    }

    /// <summary>
    /// One minute in demo mode and effectively unlimited otherwise; it applies to live recording
    /// and to imports.
    /// </summary>
    private TimeSpan RecordingLimit { get { return (IsDemoVersion ? TimeSpan.FromMinutes(1) : TimeSpan.MaxValue); } }

    /// <summary>
    /// Starts true, so the first simulator start can load a pending simulator flight;
    /// ApplSimConnectHandler_SimChanged clears it after that first start.
    /// </summary>
    private bool _loadFSFlightWhenFSConnected = true;
    protected bool LoadFSFlightWhenFSConnected { 
      get { return _loadFSFlightWhenFSConnected; }
      set { _loadFSFlightWhenFSConnected = value; }
    }
  }
}
