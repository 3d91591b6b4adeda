/*
 * Options dialog that copies stored settings into its controls when it loads and writes them back
 * when OK is clicked. The settings object and colour manager come from two virtual properties that
 * a derived form overrides. Two dictionaries tie radio button groups to ContentAlignment and
 * CheckState values, and the MiniFormPos and LoadFSFlight properties read and set those groups
 * through them. Reset fills the controls with the option defaults but stores nothing. Cancel
 * closes the dialog without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using dorronor.UI;
using dorronor.SimConnectUtils;

namespace dorronor.FDRLib {

	/// <summary>
	/// Base options dialog. ApplOptions and ApplColorMgr return null here, so the dialog only fills
	/// its controls and writes values back when a derived form overrides them.
	/// </summary>
	public class FormOptionsBase : SzForm {

		/// <summary>
		/// Nine alignments keyed to the position grid buttons. It stays null until
		/// InitMiniFormRadioMap runs, and MiniFormPos indexes it in both directions.
		/// </summary>
		Dictionary<ContentAlignment	, RadioButton> _miniFormPositions;
		/// <summary>
		/// Three CheckState keys, each tied to one radio button in the load-flight group.
		/// </summary>
		Dictionary<CheckState, RadioButton> _loadFSFlightStates;

		public FormOptionsBase ():base () {

			InitializeComponent ();

			// Without options the radio maps stay unbuilt. MiniFormPos and LoadFSFlight depend on
			// them.
			if (ApplOptions == null)
				return;
			// The maps are built after InitializeComponent because they hold the radio button
			// instances it creates. Built earlier, they would store null references.
			InitLoadFSFlightRadioMap ();
			InitMiniFormRadioMap ();
		}

		/// <summary>
		/// Runs when the form is first loaded. Without options it returns at once, so every control
		/// keeps its designer value.
		/// </summary>
		private void FormOptionsBase_Load (object sender, EventArgs e) {

			if (ApplOptions == null)
				return;

			// DataSource, DisplayMember and ValueMember are set before SelectedValue because the
			// combo box matches SelectedValue against each item's ValueMember member.
			comboBoxRecordingFreq.DataSource		= ApplOptions.GetAllRecordingFreqDescr();
			comboBoxRecordingFreq.DisplayMember	="displayText";
			comboBoxRecordingFreq.ValueMember		="freqInSec";
			comboBoxRecordingFreq.SelectedValue	= ApplOptions.RecordingFrequency;
			// SelectedValue stays null when the stored value matches no item's ValueMember, so the
			// first item is used. This assumes the list is not empty, since SelectedIndex 0 throws
			// on an empty list.
			if (comboBoxRecordingFreq.SelectedValue == null) {
				comboBoxRecordingFreq.SelectedIndex = 0;
			}

			// Same bind, select and fall-back steps as the recording frequency combo box.
			comboBoxShowFreq.DataSource		= ApplOptions.GetAllShowFreqDescr();
			comboBoxShowFreq.DisplayMember	="displayText";
			comboBoxShowFreq.ValueMember		="freqInSec";
			comboBoxShowFreq.SelectedValue	= ApplOptions.ShowFrequency;
			if (comboBoxShowFreq.SelectedValue == null) {
				comboBoxShowFreq.SelectedIndex = 0;
			}

			// NumericUpDown.Value throws outside Minimum..Maximum. Widths must be 1 to 5 and
			// heights 20 to 40, as set in InitializeComponent.
			numUpDownCurrWidth.Value			= ApplOptions.SizeCurrPosition.Width;
			numUpDownCurrHeight.Value			= ApplOptions.SizeCurrPosition.Height;
			numUpDownUserWidth.Value			= ApplOptions.SizeUserMarks.Width;
			numUpDownUserHeight.Value			= ApplOptions.SizeUserMarks.Height;
			// Called directly for the same reason as trackBarMiniFormOpacity_ValueChanged below:
			// the example marks take the stored size and the managed colour.
			numUpDownCurr_ValueChanged (null, null);
			numUpDownUser_ValueChanged (null, null);

			// Items are matched on their Title member, so SelectedValue here is a title, which OK
			// casts to string.
			comboBoxShowAcft.DataSource		= ApplOptions.GetAllShowAircraftDescr();
			comboBoxShowAcft.DisplayMember	= "displayText";
			comboBoxShowAcft.ValueMember		= "Title";
			comboBoxShowAcft.SelectedValue	= ApplOptions.ShowAircraftTitle;
			if (comboBoxShowAcft.SelectedValue == null) {
				comboBoxShowAcft.SelectedIndex = 0;
			}

			checkShowMarks.Checked				= ApplOptions.ShowMarkList;
			checkStartFS.Checked				= ApplOptions.StartupFS;
			checkActivateFS.Checked				= ApplOptions.ActivateFS;
			checkPlayAutoRepeat.Checked		= ApplOptions.PlayAutoRepeat;
			// The setter only checks a mapped button. No button is checked at design time, so an
			// unmapped value leaves the group empty and the getter later falls back to
			// DefLoadFSFlight.
			LoadFSFlight						=	ApplOptions.LoadFSFlight;

			checkShowMiniFormPlaying.Checked		= ApplOptions.ShowMiniFormPlaying;
			checkShowMiniFormShowing.Checked		= ApplOptions.ShowMiniFormShowing;
			checkShowMiniFormRecording.Checked	= ApplOptions.ShowMiniFormRecording;
			// Minimum and Maximum are set before Value. TrackBar.Value throws
			// ArgumentOutOfRangeException outside that range, and the designer range is 0 to 90.
			trackBarMiniFormOpacity.Minimum		= ApplOptions.MinMiniFormTransparency;
			trackBarMiniFormOpacity.Maximum		= ApplOptions.MaxMiniFormTransparency;
			trackBarMiniFormOpacity.Value			= ApplOptions.MiniFormTransparency;
			// Called directly because ValueChanged is not raised when Value already equals the
			// stored number. Without this call the label would keep its designer text.
			trackBarMiniFormOpacity_ValueChanged (null, null);
			// As with LoadFSFlight, an unmapped position leaves the grid empty until the user
			// picks a cell.
			MiniFormPos											= ApplOptions.MiniFormPosition;
		}

		/// <summary>
		/// Only the controls change here. The combo boxes are already bound by Load, so setting
		/// SelectedValue can find matching items.
		/// </summary>
		private void buttonReset_Click (object sender, EventArgs e) {

			comboBoxRecordingFreq.SelectedValue	= ApplOptions.DefRecordingFrequency;
			if (comboBoxRecordingFreq.SelectedValue == null) {
				comboBoxRecordingFreq.SelectedIndex = 0;
			}

			comboBoxShowFreq.SelectedValue		= ApplOptions.DefShowFrequency;
			if (comboBoxShowFreq.SelectedValue == null) {
				comboBoxShowFreq.SelectedIndex = 0;
			}

			comboBoxShowAcft.SelectedValue		= ApplOptions.DefShowAircraftTitle;
			if (comboBoxShowAcft.SelectedValue == null) {
				comboBoxShowAcft.SelectedIndex = 0;
			}

			// Both mark kinds reset to the same DefMarkSize.
			numUpDownCurrWidth.Value				= ApplOptions.DefMarkSize.Width;
			numUpDownCurrHeight.Value				= ApplOptions.DefMarkSize.Height;
			numUpDownUserWidth.Value				= ApplOptions.DefMarkSize.Width;
			numUpDownUserHeight.Value				= ApplOptions.DefMarkSize.Height;

			checkShowMarks.Checked					= ApplOptions.DefShowMarkList;
			checkStartFS.Checked					= ApplOptions.DefStartupFS;
			checkActivateFS.Checked					= ApplOptions.DefActivateFS;
			checkPlayAutoRepeat.Checked			= ApplOptions.DefPlayAutoRepeat;
			LoadFSFlight							= ApplOptions.DefLoadFSFlight;

			checkShowMiniFormPlaying.Checked		= ApplOptions.DefShowMiniFormPlaying;
			checkShowMiniFormShowing.Checked		= ApplOptions.DefShowMiniFormShowing;
			checkShowMiniFormRecording.Checked	= ApplOptions.DefShowMiniFormRecording;
			// If this changes the value, ValueChanged refreshes the label.
			trackBarMiniFormOpacity.Value			= ApplOptions.DefMiniFormTransparency;
			MiniFormPos									= ApplOptions.DefMiniFormPosition;
		}

		/// <summary>
		/// Wired to both the width and height spinners of the current-position mark. The example
		/// label's size equals the chosen size, so width 3 and height 30 give a 3 by 30 pixel bar.
		/// </summary>
		private void numUpDownCurr_ValueChanged (object sender, EventArgs e) {
			markCurrPosExampel.Size					= new System.Drawing.Size ((int) numUpDownCurrWidth.Value, (int) numUpDownCurrHeight.Value);
			// The colour comes from ApplColorMgr on every change, so a null colour manager fails
			// here.
			markCurrPosExampel.BackColor			= ApplColorMgr.Colors [ColorMgr.ColorType.MarkCurrentPosition];
		}

		/// <summary>
		/// Mirrors numUpDownCurr_ValueChanged for the user mark spinners and colour.
		/// </summary>
		private void numUpDownUser_ValueChanged (object sender, EventArgs e) {
			markUserExampel.Size						= new System.Drawing.Size ((int) numUpDownUserWidth.Value, (int) numUpDownUserHeight.Value);
			markUserExampel.BackColor				= ApplColorMgr.Colors [ColorMgr.ColorType.MarkUserDefined];
		}

		private void trackBarMiniFormOpacity_ValueChanged (object sender, EventArgs e) {
			// Builds the label text from the message key and the track bar value. When a handler
			// calls it directly, the null sender and args are never read.
			labelMiniFormOpacityVal.Text				= MsgMgr.getMsg ("030MiniFormTransparencyVal", trackBarMiniFormOpacity.Value.ToString());
		}

		/// <summary>
		/// Nothing is written to ApplOptions before this handler, so Cancel leaves the stored
		/// values unchanged. DialogResult.OK on the button closes the dialog after this runs.
		/// </summary>
		private void buttonOK_Click (object sender, EventArgs e) {

			// SelectedValue is the item's freqInSec member, boxed. The unboxing cast needs it to
			// be exactly a float; a double or int would throw InvalidCastException.
			ApplOptions.RecordingFrequency				= (float) comboBoxRecordingFreq.SelectedValue;
			ApplOptions.ShowFrequency						= (float) comboBoxShowFreq.SelectedValue;
			// The (int) casts drop any fraction of the decimal spinner values.
			ApplOptions.SizeCurrPosition					= new Size ((int) numUpDownCurrWidth.Value, (int) numUpDownCurrHeight.Value);
			ApplOptions.SizeUserMarks						= new Size ((int) numUpDownUserWidth.Value, (int) numUpDownUserHeight.Value);
			// A null SelectedValue casts to a null string without throwing.
			ApplOptions.ShowAircraftTitle					= (string) comboBoxShowAcft.SelectedValue;

			ApplOptions.ShowMarkList						= checkShowMarks.Checked;
			ApplOptions.StartupFS							= checkStartFS.Checked;
			ApplOptions.ActivateFS							= checkActivateFS.Checked;
			ApplOptions.PlayAutoRepeat						= checkPlayAutoRepeat.Checked;
			ApplOptions.LoadFSFlight						= LoadFSFlight;

			ApplOptions.ShowMiniFormPlaying				= checkShowMiniFormPlaying.Checked;
			ApplOptions.ShowMiniFormShowing				= checkShowMiniFormShowing.Checked;
			ApplOptions.ShowMiniFormRecording			= checkShowMiniFormRecording.Checked;
			// The track bar range came from the options in Load, so this value lies between
			// MinMiniFormTransparency and MaxMiniFormTransparency.
			ApplOptions.MiniFormTransparency				=  trackBarMiniFormOpacity.Value;
			ApplOptions.MiniFormPosition					= MiniFormPos;
		}

		/// <summary>
		/// Later calls are no-ops. There is one entry for each of the nine ContentAlignment values,
		/// each tied to its grid radio button.
		/// </summary>
		void InitMiniFormRadioMap () {

			if (_miniFormPositions != null)
				return;

			// The capacity matches the nine entries added below.
			_miniFormPositions = new Dictionary<ContentAlignment, RadioButton> (9);
			_miniFormPositions.Add	(ContentAlignment.TopLeft, radioPosTopLeft);
			_miniFormPositions.Add	(ContentAlignment.TopCenter, radioPosTopCenter);
			_miniFormPositions.Add	(ContentAlignment.TopRight, radioPosTopRight);
			_miniFormPositions.Add	(ContentAlignment.MiddleLeft, radioPosMiddleLeft);
			_miniFormPositions.Add	(ContentAlignment.MiddleCenter, radioPosMiddleCenter);
			_miniFormPositions.Add	(ContentAlignment.MiddleRight, radioPosMiddleRight);
			_miniFormPositions.Add	(ContentAlignment.BottomLeft, radioPosBottomLeft);
			_miniFormPositions.Add	(ContentAlignment.BottomCenter, radioPosBottomCenter);
			_miniFormPositions.Add	(ContentAlignment.BottomRight, radioPosBottomRight);
		}

		/// <summary>
		/// Later calls are no-ops.
		/// </summary>
		void InitLoadFSFlightRadioMap () {

			if (_loadFSFlightStates != null)
				return;

			// The capacity matches the three entries added below.
			_loadFSFlightStates = new Dictionary<CheckState, RadioButton> (3);
			_loadFSFlightStates.Add	(CheckState.Checked, radioLoadFSFlightAlways);
			_loadFSFlightStates.Add	(CheckState.Unchecked, radioLoadFSFlightNever);
			_loadFSFlightStates.Add	(CheckState.Indeterminate, radioLoadFSFlightAsk);
		}

		/// <summary>
		/// Load, Reset, OK and both radio properties read options through this property on every
		/// access. A derived form overrides it to supply the settings object.
		/// </summary>
		protected virtual AppOptionsBase ApplOptions {
			get {return null;}
		}

		/// <summary>
		/// Read only by the two mark example handlers to colour the preview labels.
		/// </summary>
		protected virtual AppColorMgrBase ApplColorMgr {
			get {return null;}
		}

		/// <summary>
		/// The getter returns the key of the first checked radio button, or DefMiniFormPosition
		/// when none is checked. The setter swallows every exception, so an unmapped value keeps
		/// the previous selection.
		/// </summary>
		private ContentAlignment MiniFormPos {
			get {
				// This default is returned unless the loop finds a checked button.
				ContentAlignment r			= ApplOptions.DefMiniFormPosition;
				foreach (KeyValuePair<ContentAlignment, RadioButton> kvp in _miniFormPositions) {
					if (kvp.Value.Checked) {
						r						= kvp.Key;
						break;
					}
				}
				return r;
			}
			set {
				try {
					// An unmapped value throws KeyNotFoundException and an unbuilt map throws
					// NullReferenceException. Both are swallowed. All nine buttons share
					// groupMiniFormPos, so checking one unchecks the one checked before.
					_miniFormPositions [value].Checked = true;
				}
				catch {}
			}
		}

		/// <summary>
		/// Maps the three radio buttons to a CheckState. Checked means always, Unchecked means
		/// never, and Indeterminate means ask. When none is checked, the getter returns
		/// DefLoadFSFlight.
		/// </summary>
		private CheckState LoadFSFlight {
			get {
				CheckState r			= ApplOptions.DefLoadFSFlight;
				foreach (KeyValuePair<CheckState, RadioButton> kvp in _loadFSFlightStates) {
					if (kvp.Value.Checked) {
						r						= kvp.Key;
						break;
					}
				}
				return r;
			}
			set {
				try {
					// All three buttons share groupLoadFSFlight, so checking one clears the
					// others. Failures are swallowed as in MiniFormPos.
					_loadFSFlightStates [value].Checked = true;
				}
				catch {}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components is only disposed for an explicit Dispose, not from the finalizer path.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout. The Text values follow the same key form as the key passed to
		/// MsgMgr.getMsg in trackBarMiniFormOpacity_ValueChanged. The numeric and track bar ranges
		/// set here bound the values that Load and Reset may assign.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionsBase));
			this.buttonOK = new dorronor.UI.SzButton();
			this.buttonCancel = new dorronor.UI.SzButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new dorronor.UI.SzGroupBox();
			this.checkStartFS = new dorronor.UI.SzCheckBox();
			this.checkPlayAutoRepeat = new dorronor.UI.SzCheckBox();
			this.checkShowMarks = new dorronor.UI.SzCheckBox();
			this.checkActivateFS = new dorronor.UI.SzCheckBox();
			this.groupLoadFSFlight = new dorronor.UI.SzGroupBox();
			this.radioLoadFSFlightAsk = new dorronor.UI.SzRadioButton();
			this.radioLoadFSFlightNever = new dorronor.UI.SzRadioButton();
			this.radioLoadFSFlightAlways = new dorronor.UI.SzRadioButton();
			this.numUpDownCurrWidth = new dorronor.UI.SzNumericUpDown();
			this.numUpDownCurrHeight = new dorronor.UI.SzNumericUpDown();
			this.numUpDownUserHeight = new dorronor.UI.SzNumericUpDown();
			this.numUpDownUserWidth = new dorronor.UI.SzNumericUpDown();
			this.comboBoxShowFreq = new dorronor.UI.SzComboBox();
			this.comboBoxRecordingFreq = new dorronor.UI.SzComboBox();
			this.labelShowAcft = new dorronor.UI.SzLabel();
			this.comboBoxShowAcft = new dorronor.UI.SzComboBox();
			this.markUserExampel = new System.Windows.Forms.Label();
			this.labelSizeUser = new dorronor.UI.SzLabel();
			this.labelX2 = new dorronor.UI.SzLabel();
			this.markCurrPosExampel = new System.Windows.Forms.Label();
			this.labelX1 = new dorronor.UI.SzLabel();
			this.labelSizeCurrPos = new dorronor.UI.SzLabel();
			this.labelShowFreq = new dorronor.UI.SzLabel();
			this.labelRecordingFreq = new dorronor.UI.SzLabel();
			this.groupMiniForm = new dorronor.UI.SzGroupBox();
			this.groupMiniFormPos = new dorronor.UI.SzGroupBox();
			this.radioPosBottomRight = new dorronor.UI.SzRadioButton();
			this.radioPosBottomCenter = new dorronor.UI.SzRadioButton();
			this.radioPosBottomLeft = new dorronor.UI.SzRadioButton();
			this.radioPosMiddleRight = new dorronor.UI.SzRadioButton();
			this.radioPosMiddleCenter = new dorronor.UI.SzRadioButton();
			this.radioPosMiddleLeft = new dorronor.UI.SzRadioButton();
			this.radioPosTopRight = new dorronor.UI.SzRadioButton();
			this.radioPosTopCenter = new dorronor.UI.SzRadioButton();
			this.radioPosTopLeft = new dorronor.UI.SzRadioButton();
			this.labelMiniFormOpacityVal = new dorronor.UI.SzLabel();
			this.labelMiniFormOpacity = new dorronor.UI.SzLabel();
			this.trackBarMiniFormOpacity = new System.Windows.Forms.TrackBar();
			this.checkShowMiniFormShowing = new dorronor.UI.SzCheckBox();
			this.checkShowMiniFormPlaying = new dorronor.UI.SzCheckBox();
			this.checkShowMiniFormRecording = new dorronor.UI.SzCheckBox();
			this.labelShowMiniForm = new dorronor.UI.SzLabel();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonReset = new dorronor.UI.SzButton();
			this.toolTip = new dorronor.UI.SzToolTip();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupLoadFSFlight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownCurrWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownCurrHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownUserHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownUserWidth)).BeginInit();
			this.groupMiniForm.SuspendLayout();
			this.groupMiniFormPos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMiniFormOpacity)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.AutoSize = true;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(521, 7);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "001OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(602, 7);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "001Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupLoadFSFlight);
			this.panel1.Controls.Add(this.numUpDownCurrWidth);
			this.panel1.Controls.Add(this.numUpDownCurrHeight);
			this.panel1.Controls.Add(this.numUpDownUserHeight);
			this.panel1.Controls.Add(this.numUpDownUserWidth);
			this.panel1.Controls.Add(this.comboBoxShowFreq);
			this.panel1.Controls.Add(this.comboBoxRecordingFreq);
			this.panel1.Controls.Add(this.labelShowAcft);
			this.panel1.Controls.Add(this.comboBoxShowAcft);
			this.panel1.Controls.Add(this.markUserExampel);
			this.panel1.Controls.Add(this.labelSizeUser);
			this.panel1.Controls.Add(this.labelX2);
			this.panel1.Controls.Add(this.markCurrPosExampel);
			this.panel1.Controls.Add(this.labelX1);
			this.panel1.Controls.Add(this.labelSizeCurrPos);
			this.panel1.Controls.Add(this.labelShowFreq);
			this.panel1.Controls.Add(this.labelRecordingFreq);
			this.panel1.Controls.Add(this.groupMiniForm);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(689, 448);
			this.panel1.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkStartFS);
			this.groupBox1.Controls.Add(this.checkPlayAutoRepeat);
			this.groupBox1.Controls.Add(this.checkShowMarks);
			this.groupBox1.Controls.Add(this.checkActivateFS);
			this.groupBox1.Location = new System.Drawing.Point(5, 195);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(362, 116);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// checkStartFS
			// 
			this.checkStartFS.AutoSize = true;
			this.checkStartFS.Location = new System.Drawing.Point(20, 42);
			this.checkStartFS.Name = "checkStartFS";
			this.checkStartFS.Size = new System.Drawing.Size(79, 17);
			this.checkStartFS.TabIndex = 25;
			this.checkStartFS.Text = "030StartFS";
			this.checkStartFS.UseVisualStyleBackColor = true;
			// 
			// checkPlayAutoRepeat
			// 
			this.checkPlayAutoRepeat.AutoSize = true;
			this.checkPlayAutoRepeat.Location = new System.Drawing.Point(20, 88);
			this.checkPlayAutoRepeat.Name = "checkPlayAutoRepeat";
			this.checkPlayAutoRepeat.Size = new System.Drawing.Size(121, 17);
			this.checkPlayAutoRepeat.TabIndex = 24;
			this.checkPlayAutoRepeat.Text = "030PlayAutoRepeat";
			this.checkPlayAutoRepeat.UseVisualStyleBackColor = true;
			// 
			// checkShowMarks
			// 
			this.checkShowMarks.AutoSize = true;
			this.checkShowMarks.Location = new System.Drawing.Point(20, 19);
			this.checkShowMarks.Name = "checkShowMarks";
			this.checkShowMarks.Size = new System.Drawing.Size(111, 17);
			this.checkShowMarks.TabIndex = 10;
			this.checkShowMarks.Text = "030ShowMarkList";
			this.checkShowMarks.UseVisualStyleBackColor = true;
			// 
			// checkActivateFS
			// 
			this.checkActivateFS.AutoSize = true;
			this.checkActivateFS.Location = new System.Drawing.Point(20, 65);
			this.checkActivateFS.Name = "checkActivateFS";
			this.checkActivateFS.Size = new System.Drawing.Size(96, 17);
			this.checkActivateFS.TabIndex = 11;
			this.checkActivateFS.Text = "030ActivateFS";
			this.checkActivateFS.UseVisualStyleBackColor = true;
			// 
			// groupLoadFSFlight
			// 
			this.groupLoadFSFlight.Controls.Add(this.radioLoadFSFlightAsk);
			this.groupLoadFSFlight.Controls.Add(this.radioLoadFSFlightNever);
			this.groupLoadFSFlight.Controls.Add(this.radioLoadFSFlightAlways);
			this.groupLoadFSFlight.Location = new System.Drawing.Point(373, 195);
			this.groupLoadFSFlight.Name = "groupLoadFSFlight";
			this.groupLoadFSFlight.Size = new System.Drawing.Size(304, 116);
			this.groupLoadFSFlight.TabIndex = 13;
			this.groupLoadFSFlight.TabStop = false;
			this.groupLoadFSFlight.Text = "030LoadFSFlight";
			// 
			// radioLoadFSFlightAsk
			// 
			this.radioLoadFSFlightAsk.AutoSize = true;
			this.radioLoadFSFlightAsk.Location = new System.Drawing.Point(15, 65);
			this.radioLoadFSFlightAsk.Name = "radioLoadFSFlightAsk";
			this.radioLoadFSFlightAsk.Size = new System.Drawing.Size(123, 17);
			this.radioLoadFSFlightAsk.TabIndex = 2;
			this.radioLoadFSFlightAsk.TabStop = true;
			this.radioLoadFSFlightAsk.Text = "030LoadFSFlightAsk";
			this.radioLoadFSFlightAsk.UseVisualStyleBackColor = true;
			// 
			// radioLoadFSFlightNever
			// 
			this.radioLoadFSFlightNever.AutoSize = true;
			this.radioLoadFSFlightNever.Location = new System.Drawing.Point(15, 42);
			this.radioLoadFSFlightNever.Name = "radioLoadFSFlightNever";
			this.radioLoadFSFlightNever.Size = new System.Drawing.Size(134, 17);
			this.radioLoadFSFlightNever.TabIndex = 1;
			this.radioLoadFSFlightNever.TabStop = true;
			this.radioLoadFSFlightNever.Text = "030LoadFSFlightNever";
			this.radioLoadFSFlightNever.UseVisualStyleBackColor = true;
			// 
			// radioLoadFSFlightAlways
			// 
			this.radioLoadFSFlightAlways.AutoSize = true;
			this.radioLoadFSFlightAlways.Location = new System.Drawing.Point(15, 19);
			this.radioLoadFSFlightAlways.Name = "radioLoadFSFlightAlways";
			this.radioLoadFSFlightAlways.Size = new System.Drawing.Size(138, 17);
			this.radioLoadFSFlightAlways.TabIndex = 0;
			this.radioLoadFSFlightAlways.TabStop = true;
			this.radioLoadFSFlightAlways.Text = "030LoadFSFlightAlways";
			this.radioLoadFSFlightAlways.UseVisualStyleBackColor = true;
			// 
			// numUpDownCurrWidth
			// 
			this.numUpDownCurrWidth.AutoSize = true;
			this.numUpDownCurrWidth.Location = new System.Drawing.Point(208, 95);
			this.numUpDownCurrWidth.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numUpDownCurrWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownCurrWidth.Name = "numUpDownCurrWidth";
			this.numUpDownCurrWidth.Size = new System.Drawing.Size(31, 20);
			this.numUpDownCurrWidth.TabIndex = 3;
			this.numUpDownCurrWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownCurrWidth.ValueChanged += new System.EventHandler(this.numUpDownCurr_ValueChanged);
			// 
			// numUpDownCurrHeight
			// 
			this.numUpDownCurrHeight.AutoSize = true;
			this.numUpDownCurrHeight.Location = new System.Drawing.Point(265, 95);
			this.numUpDownCurrHeight.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.numUpDownCurrHeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numUpDownCurrHeight.Name = "numUpDownCurrHeight";
			this.numUpDownCurrHeight.Size = new System.Drawing.Size(41, 20);
			this.numUpDownCurrHeight.TabIndex = 4;
			this.numUpDownCurrHeight.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numUpDownCurrHeight.ValueChanged += new System.EventHandler(this.numUpDownCurr_ValueChanged);
			// 
			// numUpDownUserHeight
			// 
			this.numUpDownUserHeight.AutoSize = true;
			this.numUpDownUserHeight.Location = new System.Drawing.Point(265, 121);
			this.numUpDownUserHeight.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.numUpDownUserHeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numUpDownUserHeight.Name = "numUpDownUserHeight";
			this.numUpDownUserHeight.Size = new System.Drawing.Size(41, 20);
			this.numUpDownUserHeight.TabIndex = 6;
			this.numUpDownUserHeight.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numUpDownUserHeight.ValueChanged += new System.EventHandler(this.numUpDownUser_ValueChanged);
			// 
			// numUpDownUserWidth
			// 
			this.numUpDownUserWidth.AutoSize = true;
			this.numUpDownUserWidth.Location = new System.Drawing.Point(208, 121);
			this.numUpDownUserWidth.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numUpDownUserWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownUserWidth.Name = "numUpDownUserWidth";
			this.numUpDownUserWidth.Size = new System.Drawing.Size(31, 20);
			this.numUpDownUserWidth.TabIndex = 5;
			this.numUpDownUserWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownUserWidth.ValueChanged += new System.EventHandler(this.numUpDownUser_ValueChanged);
			// 
			// comboBoxShowFreq
			// 
			this.comboBoxShowFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxShowFreq.FormattingEnabled = true;
			this.comboBoxShowFreq.Location = new System.Drawing.Point(208, 41);
			this.comboBoxShowFreq.Name = "comboBoxShowFreq";
			this.comboBoxShowFreq.Size = new System.Drawing.Size(136, 21);
			this.comboBoxShowFreq.TabIndex = 1;
			// 
			// comboBoxRecordingFreq
			// 
			this.comboBoxRecordingFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRecordingFreq.FormattingEnabled = true;
			this.comboBoxRecordingFreq.Location = new System.Drawing.Point(208, 15);
			this.comboBoxRecordingFreq.Name = "comboBoxRecordingFreq";
			this.comboBoxRecordingFreq.Size = new System.Drawing.Size(136, 21);
			this.comboBoxRecordingFreq.TabIndex = 0;
			// 
			// labelShowAcft
			// 
			this.labelShowAcft.AutoSize = true;
			this.labelShowAcft.Location = new System.Drawing.Point(2, 71);
			this.labelShowAcft.Name = "labelShowAcft";
			this.labelShowAcft.Size = new System.Drawing.Size(85, 13);
			this.labelShowAcft.TabIndex = 21;
			this.labelShowAcft.Text = "030ShowAircraft";
			// 
			// comboBoxShowAcft
			// 
			this.comboBoxShowAcft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxShowAcft.FormattingEnabled = true;
			this.comboBoxShowAcft.Location = new System.Drawing.Point(208, 68);
			this.comboBoxShowAcft.Name = "comboBoxShowAcft";
			this.comboBoxShowAcft.Size = new System.Drawing.Size(136, 21);
			this.comboBoxShowAcft.TabIndex = 2;
			// 
			// markUserExampel
			// 
			this.markUserExampel.BackColor = System.Drawing.Color.Crimson;
			this.markUserExampel.Location = new System.Drawing.Point(328, 121);
			this.markUserExampel.Name = "markUserExampel";
			this.markUserExampel.Size = new System.Drawing.Size(2, 20);
			this.markUserExampel.TabIndex = 19;
			// 
			// labelSizeUser
			// 
			this.labelSizeUser.AutoSize = true;
			this.labelSizeUser.Location = new System.Drawing.Point(2, 123);
			this.labelSizeUser.Name = "labelSizeUser";
			this.labelSizeUser.Size = new System.Drawing.Size(108, 13);
			this.labelSizeUser.TabIndex = 18;
			this.labelSizeUser.Text = "030MarkSizeUserDef";
			// 
			// labelX2
			// 
			this.labelX2.AutoSize = true;
			this.labelX2.Location = new System.Drawing.Point(250, 123);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(30, 13);
			this.labelX2.TabIndex = 16;
			this.labelX2.Text = "030x";
			// 
			// markCurrPosExampel
			// 
			this.markCurrPosExampel.BackColor = System.Drawing.Color.OrangeRed;
			this.markCurrPosExampel.Location = new System.Drawing.Point(323, 95);
			this.markCurrPosExampel.Name = "markCurrPosExampel";
			this.markCurrPosExampel.Size = new System.Drawing.Size(2, 20);
			this.markCurrPosExampel.TabIndex = 14;
			// 
			// labelX1
			// 
			this.labelX1.AutoSize = true;
			this.labelX1.Location = new System.Drawing.Point(250, 97);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(30, 13);
			this.labelX1.TabIndex = 13;
			this.labelX1.Text = "030x";
			// 
			// labelSizeCurrPos
			// 
			this.labelSizeCurrPos.AutoSize = true;
			this.labelSizeCurrPos.Location = new System.Drawing.Point(2, 97);
			this.labelSizeCurrPos.Name = "labelSizeCurrPos";
			this.labelSizeCurrPos.Size = new System.Drawing.Size(106, 13);
			this.labelSizeCurrPos.TabIndex = 10;
			this.labelSizeCurrPos.Text = "030MarkSizeCurrPos";
			// 
			// labelShowFreq
			// 
			this.labelShowFreq.AutoSize = true;
			this.labelShowFreq.Location = new System.Drawing.Point(2, 44);
			this.labelShowFreq.Name = "labelShowFreq";
			this.labelShowFreq.Size = new System.Drawing.Size(87, 13);
			this.labelShowFreq.TabIndex = 7;
			this.labelShowFreq.Text = "030ShowInterval";
			// 
			// labelRecordingFreq
			// 
			this.labelRecordingFreq.AutoSize = true;
			this.labelRecordingFreq.Location = new System.Drawing.Point(2, 18);
			this.labelRecordingFreq.Name = "labelRecordingFreq";
			this.labelRecordingFreq.Size = new System.Drawing.Size(109, 13);
			this.labelRecordingFreq.TabIndex = 4;
			this.labelRecordingFreq.Text = "030RecordingInterval";
			// 
			// groupMiniForm
			// 
			this.groupMiniForm.Controls.Add(this.groupMiniFormPos);
			this.groupMiniForm.Controls.Add(this.labelMiniFormOpacityVal);
			this.groupMiniForm.Controls.Add(this.labelMiniFormOpacity);
			this.groupMiniForm.Controls.Add(this.trackBarMiniFormOpacity);
			this.groupMiniForm.Controls.Add(this.checkShowMiniFormShowing);
			this.groupMiniForm.Controls.Add(this.checkShowMiniFormPlaying);
			this.groupMiniForm.Controls.Add(this.checkShowMiniFormRecording);
			this.groupMiniForm.Controls.Add(this.labelShowMiniForm);
			this.groupMiniForm.Location = new System.Drawing.Point(5, 317);
			this.groupMiniForm.Name = "groupMiniForm";
			this.groupMiniForm.Size = new System.Drawing.Size(672, 116);
			this.groupMiniForm.TabIndex = 14;
			this.groupMiniForm.TabStop = false;
			this.groupMiniForm.Text = "030MiniForm";
			// 
			// groupMiniFormPos
			// 
			this.groupMiniFormPos.Controls.Add(this.radioPosBottomRight);
			this.groupMiniFormPos.Controls.Add(this.radioPosBottomCenter);
			this.groupMiniFormPos.Controls.Add(this.radioPosBottomLeft);
			this.groupMiniFormPos.Controls.Add(this.radioPosMiddleRight);
			this.groupMiniFormPos.Controls.Add(this.radioPosMiddleCenter);
			this.groupMiniFormPos.Controls.Add(this.radioPosMiddleLeft);
			this.groupMiniFormPos.Controls.Add(this.radioPosTopRight);
			this.groupMiniFormPos.Controls.Add(this.radioPosTopCenter);
			this.groupMiniFormPos.Controls.Add(this.radioPosTopLeft);
			this.groupMiniFormPos.Location = new System.Drawing.Point(368, 19);
			this.groupMiniFormPos.Name = "groupMiniFormPos";
			this.groupMiniFormPos.Size = new System.Drawing.Size(86, 80);
			this.groupMiniFormPos.TabIndex = 4;
			this.groupMiniFormPos.TabStop = false;
			this.groupMiniFormPos.Text = "030MiniFormPos";
			// 
			// radioPosBottomRight
			// 
			this.radioPosBottomRight.AutoSize = true;
			this.radioPosBottomRight.Location = new System.Drawing.Point(55, 55);
			this.radioPosBottomRight.Name = "radioPosBottomRight";
			this.radioPosBottomRight.Size = new System.Drawing.Size(14, 13);
			this.radioPosBottomRight.TabIndex = 8;
			this.radioPosBottomRight.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosBottomRight, "030PosBottomRight");
			this.radioPosBottomRight.UseVisualStyleBackColor = true;
			// 
			// radioPosBottomCenter
			// 
			this.radioPosBottomCenter.AutoSize = true;
			this.radioPosBottomCenter.Location = new System.Drawing.Point(35, 55);
			this.radioPosBottomCenter.Name = "radioPosBottomCenter";
			this.radioPosBottomCenter.Size = new System.Drawing.Size(14, 13);
			this.radioPosBottomCenter.TabIndex = 7;
			this.radioPosBottomCenter.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosBottomCenter, "030PosBottomCenter");
			this.radioPosBottomCenter.UseVisualStyleBackColor = true;
			// 
			// radioPosBottomLeft
			// 
			this.radioPosBottomLeft.AutoSize = true;
			this.radioPosBottomLeft.Location = new System.Drawing.Point(15, 55);
			this.radioPosBottomLeft.Name = "radioPosBottomLeft";
			this.radioPosBottomLeft.Size = new System.Drawing.Size(14, 13);
			this.radioPosBottomLeft.TabIndex = 6;
			this.radioPosBottomLeft.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosBottomLeft, "030PosBottomLeft");
			this.radioPosBottomLeft.UseVisualStyleBackColor = true;
			// 
			// radioPosMiddleRight
			// 
			this.radioPosMiddleRight.AutoSize = true;
			this.radioPosMiddleRight.Location = new System.Drawing.Point(55, 36);
			this.radioPosMiddleRight.Name = "radioPosMiddleRight";
			this.radioPosMiddleRight.Size = new System.Drawing.Size(14, 13);
			this.radioPosMiddleRight.TabIndex = 5;
			this.radioPosMiddleRight.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosMiddleRight, "030PosMiddleRight");
			this.radioPosMiddleRight.UseVisualStyleBackColor = true;
			// 
			// radioPosMiddleCenter
			// 
			this.radioPosMiddleCenter.AutoSize = true;
			this.radioPosMiddleCenter.Location = new System.Drawing.Point(35, 36);
			this.radioPosMiddleCenter.Name = "radioPosMiddleCenter";
			this.radioPosMiddleCenter.Size = new System.Drawing.Size(14, 13);
			this.radioPosMiddleCenter.TabIndex = 4;
			this.radioPosMiddleCenter.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosMiddleCenter, "030PosMiddleCenter");
			this.radioPosMiddleCenter.UseVisualStyleBackColor = true;
			// 
			// radioPosMiddleLeft
			// 
			this.radioPosMiddleLeft.AutoSize = true;
			this.radioPosMiddleLeft.Location = new System.Drawing.Point(15, 36);
			this.radioPosMiddleLeft.Name = "radioPosMiddleLeft";
			this.radioPosMiddleLeft.Size = new System.Drawing.Size(14, 13);
			this.radioPosMiddleLeft.TabIndex = 3;
			this.radioPosMiddleLeft.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosMiddleLeft, "030PosMiddleLeft");
			this.radioPosMiddleLeft.UseVisualStyleBackColor = true;
			// 
			// radioPosTopRight
			// 
			this.radioPosTopRight.AutoSize = true;
			this.radioPosTopRight.Location = new System.Drawing.Point(55, 17);
			this.radioPosTopRight.Name = "radioPosTopRight";
			this.radioPosTopRight.Size = new System.Drawing.Size(14, 13);
			this.radioPosTopRight.TabIndex = 2;
			this.radioPosTopRight.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosTopRight, "030PosTopRight");
			this.radioPosTopRight.UseVisualStyleBackColor = true;
			// 
			// radioPosTopCenter
			// 
			this.radioPosTopCenter.AutoSize = true;
			this.radioPosTopCenter.Location = new System.Drawing.Point(35, 17);
			this.radioPosTopCenter.Name = "radioPosTopCenter";
			this.radioPosTopCenter.Size = new System.Drawing.Size(14, 13);
			this.radioPosTopCenter.TabIndex = 1;
			this.radioPosTopCenter.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosTopCenter, "030PosTopCenter");
			this.radioPosTopCenter.UseVisualStyleBackColor = true;
			// 
			// radioPosTopLeft
			// 
			this.radioPosTopLeft.AutoSize = true;
			this.radioPosTopLeft.Location = new System.Drawing.Point(15, 17);
			this.radioPosTopLeft.Name = "radioPosTopLeft";
			this.radioPosTopLeft.Size = new System.Drawing.Size(14, 13);
			this.radioPosTopLeft.TabIndex = 0;
			this.radioPosTopLeft.TabStop = true;
			this.toolTip.SetToolTip(this.radioPosTopLeft, "030PosTopLeft");
			this.radioPosTopLeft.UseVisualStyleBackColor = true;
			// 
			// labelMiniFormOpacityVal
			// 
			this.labelMiniFormOpacityVal.AutoSize = true;
			this.labelMiniFormOpacityVal.Location = new System.Drawing.Point(301, 42);
			this.labelMiniFormOpacityVal.Name = "labelMiniFormOpacityVal";
			this.labelMiniFormOpacityVal.Size = new System.Drawing.Size(147, 13);
			this.labelMiniFormOpacityVal.TabIndex = 33;
			this.labelMiniFormOpacityVal.Text = "030MiniFormTransparencyVal";
			// 
			// labelMiniFormOpacity
			// 
			this.labelMiniFormOpacity.AutoSize = true;
			this.labelMiniFormOpacity.Location = new System.Drawing.Point(200, 19);
			this.labelMiniFormOpacity.Name = "labelMiniFormOpacity";
			this.labelMiniFormOpacity.Size = new System.Drawing.Size(132, 13);
			this.labelMiniFormOpacity.TabIndex = 28;
			this.labelMiniFormOpacity.Text = "030MiniFormTransparency";
			// 
			// trackBarMiniFormOpacity
			// 
			this.trackBarMiniFormOpacity.LargeChange = 20;
			this.trackBarMiniFormOpacity.Location = new System.Drawing.Point(203, 36);
			this.trackBarMiniFormOpacity.Maximum = 90;
			this.trackBarMiniFormOpacity.Name = "trackBarMiniFormOpacity";
			this.trackBarMiniFormOpacity.Size = new System.Drawing.Size(104, 45);
			this.trackBarMiniFormOpacity.SmallChange = 10;
			this.trackBarMiniFormOpacity.TabIndex = 3;
			this.trackBarMiniFormOpacity.TickFrequency = 10;
			this.trackBarMiniFormOpacity.ValueChanged += new System.EventHandler(this.trackBarMiniFormOpacity_ValueChanged);
			// 
			// checkShowMiniFormShowing
			// 
			this.checkShowMiniFormShowing.AutoSize = true;
			this.checkShowMiniFormShowing.Location = new System.Drawing.Point(20, 63);
			this.checkShowMiniFormShowing.Name = "checkShowMiniFormShowing";
			this.checkShowMiniFormShowing.Size = new System.Drawing.Size(154, 17);
			this.checkShowMiniFormShowing.TabIndex = 1;
			this.checkShowMiniFormShowing.Text = "030ShowMiniFormShowing";
			this.checkShowMiniFormShowing.UseVisualStyleBackColor = true;
			// 
			// checkShowMiniFormPlaying
			// 
			this.checkShowMiniFormPlaying.AutoSize = true;
			this.checkShowMiniFormPlaying.Location = new System.Drawing.Point(20, 40);
			this.checkShowMiniFormPlaying.Name = "checkShowMiniFormPlaying";
			this.checkShowMiniFormPlaying.Size = new System.Drawing.Size(147, 17);
			this.checkShowMiniFormPlaying.TabIndex = 0;
			this.checkShowMiniFormPlaying.Text = "030ShowMiniFormPlaying";
			this.checkShowMiniFormPlaying.UseVisualStyleBackColor = true;
			// 
			// checkShowMiniFormRecording
			// 
			this.checkShowMiniFormRecording.AutoSize = true;
			this.checkShowMiniFormRecording.Location = new System.Drawing.Point(20, 86);
			this.checkShowMiniFormRecording.Name = "checkShowMiniFormRecording";
			this.checkShowMiniFormRecording.Size = new System.Drawing.Size(162, 17);
			this.checkShowMiniFormRecording.TabIndex = 2;
			this.checkShowMiniFormRecording.Text = "030ShowMiniFormRecording";
			this.checkShowMiniFormRecording.UseVisualStyleBackColor = true;
			// 
			// labelShowMiniForm
			// 
			this.labelShowMiniForm.AutoSize = true;
			this.labelShowMiniForm.Location = new System.Drawing.Point(7, 19);
			this.labelShowMiniForm.Name = "labelShowMiniForm";
			this.labelShowMiniForm.Size = new System.Drawing.Size(94, 13);
			this.labelShowMiniForm.TabIndex = 27;
			this.labelShowMiniForm.Text = "030ShowMiniForm";
			// 
			// panelBottom
			// 
			// Fixed size: Mono sizes an auto-sized panel with bottom-anchored buttons to 0 height.
			this.panelBottom.AutoSize = false;
			this.panelBottom.Controls.Add(this.buttonReset);
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.Controls.Add(this.buttonOK);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 448);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(689, 33);
			this.panelBottom.TabIndex = 5;
			// 
			// buttonReset
			// 
			this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReset.AutoSize = true;
			this.buttonReset.Location = new System.Drawing.Point(440, 7);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.TabIndex = 0;
			this.buttonReset.Text = "030Reset";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// FormOptionsBase
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(689, 481);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptionsBase";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "030FormOptions";
			this.Load += new System.EventHandler(this.FormOptionsBase_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupLoadFSFlight.ResumeLayout(false);
			this.groupLoadFSFlight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownCurrWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownCurrHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownUserHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownUserWidth)).EndInit();
			this.groupMiniForm.ResumeLayout(false);
			this.groupMiniForm.PerformLayout();
			this.groupMiniFormPos.ResumeLayout(false);
			this.groupMiniFormPos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMiniFormOpacity)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Protected so derived forms can reach the OK button.
		/// </summary>
		protected SzButton buttonOK;
		SzButton buttonCancel;
		Panel panelBottom;
		private SzLabel labelRecordingFreq;
		private SzLabel labelShowFreq;
		/// <summary>
		/// Designer range is 1 to 5, and the height spinners use 20 to 40.
		/// </summary>
		private SzNumericUpDown numUpDownCurrWidth;
		private SzLabel labelSizeCurrPos;
		private SzNumericUpDown numUpDownCurrHeight;
		private SzLabel labelX1;
		/// <summary>
		/// Plain label used as a preview bar. The ValueChanged handler sets its Size and BackColor.
		/// </summary>
		private Label markCurrPosExampel;
		/// <summary>
		/// Protected so derived forms can reach Reset and the scrolling content panel below.
		/// </summary>
		protected SzButton buttonReset;
		protected Panel panel1;
		private Label markUserExampel;
		private SzLabel labelSizeUser;
		private SzNumericUpDown numUpDownUserHeight;
		private SzLabel labelX2;
		private SzNumericUpDown numUpDownUserWidth;
		private SzLabel labelShowAcft;
		private SzComboBox comboBoxShowAcft;
		private SzComboBox comboBoxRecordingFreq;
		private SzComboBox comboBoxShowFreq;
		private SzGroupBox groupMiniFormPos;
		private SzRadioButton radioPosBottomRight;
		private SzRadioButton radioPosBottomCenter;
		private SzRadioButton radioPosBottomLeft;
		private SzRadioButton radioPosMiddleRight;
		private SzRadioButton radioPosMiddleCenter;
		private SzRadioButton radioPosMiddleLeft;
		private SzRadioButton radioPosTopRight;
		private SzRadioButton radioPosTopCenter;
		private SzRadioButton radioPosTopLeft;
		private SzLabel labelShowMiniForm;
		private SzCheckBox checkShowMiniFormShowing;
		private SzCheckBox checkShowMiniFormPlaying;
		private SzLabel labelMiniFormOpacity;
		/// <summary>
		/// Designer range is 0 to 90 with steps of 10 and 20. Load replaces the range with the
		/// option limits.
		/// </summary>
		private TrackBar trackBarMiniFormOpacity;
		private SzLabel labelMiniFormOpacityVal;
		private SzToolTip toolTip;
		/// <summary>
		/// Protected, unlike the other two mini form check boxes, so derived forms can reach it.
		/// </summary>
		protected SzCheckBox checkShowMiniFormRecording;
		private SzCheckBox checkActivateFS;
		private SzCheckBox checkShowMarks;
		private SzGroupBox groupLoadFSFlight;
		private SzRadioButton radioLoadFSFlightAlways;
		private SzRadioButton radioLoadFSFlightAsk;
		private SzRadioButton radioLoadFSFlightNever;
		private SzCheckBox checkPlayAutoRepeat;
		private SzGroupBox groupBox1;
		private SzGroupBox groupMiniForm;
		private SzCheckBox checkStartFS;
	}
}
