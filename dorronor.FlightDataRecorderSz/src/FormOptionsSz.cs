/*
 * The controls are filled on Load from the object returned by AppData.Options. Clicking the label
 * opens a folder picker, and Reset puts the defaults into the controls. The inherited base
 * supplies panel1, buttonOK and buttonReset, and receives the options and the colour manager
 * through the overridden ApplOptions and ApplColorMgr.
 */
using dorronor.FDRLib;
using dorronor.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorronor.FlightDataRecorderSz
{
    /// <summary>
    /// Options form for the output folder and recording level; values are written back to the
    /// shared options only when OK is clicked.
    /// </summary>
    internal class FormOptionsSz : FormOptionsBase
    {
        private IContainer components;
        private SzLabel labelOutputDir;
        private SzLabel labelOutput;
        /// <summary>
        /// A single picker is reused for every click; its SelectedPath is overwritten from the
        /// label each time.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;
        private SzLabel labelRecordingLevel;
        private SzComboBox comboBoxRecordingLevel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The controls are added to the inherited panel1, and the Click events of the inherited
        /// buttonOK and buttonReset are wired here to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOutputDir = new dorronor.UI.SzLabel();
            this.labelOutput = new dorronor.UI.SzLabel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.labelRecordingLevel = new dorronor.UI.SzLabel();
            this.comboBoxRecordingLevel = new dorronor.UI.SzComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxRecordingLevel);
            this.panel1.Controls.Add(this.labelRecordingLevel);
            this.panel1.Controls.Add(this.labelOutputDir);
            this.panel1.Controls.Add(this.labelOutput);
            this.panel1.Controls.SetChildIndex(this.labelOutput, 0);
            this.panel1.Controls.SetChildIndex(this.labelOutputDir, 0);
            this.panel1.Controls.SetChildIndex(this.labelRecordingLevel, 0);
            this.panel1.Controls.SetChildIndex(this.comboBoxRecordingLevel, 0);
            // 
            // buttonOK
            // 
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelOutputDir
            // 
            this.labelOutputDir.AutoEllipsis = true;
            this.labelOutputDir.BackColor = System.Drawing.SystemColors.Window;
            this.labelOutputDir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelOutputDir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelOutputDir.FontType = dorronor.UI.FontMgr.FontType.OnForm;
            this.labelOutputDir.Location = new System.Drawing.Point(151, 152);
            this.labelOutputDir.Name = "labelOutputDir";
            this.labelOutputDir.Size = new System.Drawing.Size(526, 20);
            this.labelOutputDir.TabIndex = 24;
            this.labelOutputDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOutputDir.Click += new System.EventHandler(this.labelOutputDir_Click);
            // 
            // labelOutput
            // 
            this.labelOutput.AutoSize = true;
            this.labelOutput.Location = new System.Drawing.Point(2, 155);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(99, 13);
            this.labelOutput.TabIndex = 23;
            this.labelOutput.Text = "030OutputDirectory";
            // 
            // labelRecordingLevel
            // 
            this.labelRecordingLevel.AutoSize = true;
            this.labelRecordingLevel.Location = new System.Drawing.Point(370, 18);
            this.labelRecordingLevel.Name = "labelRecordingLevel";
            this.labelRecordingLevel.Size = new System.Drawing.Size(100, 13);
            this.labelRecordingLevel.TabIndex = 25;
            this.labelRecordingLevel.Text = "030RecordingLevel";
            // 
            // comboBoxRecordingLevel
            // 
            this.comboBoxRecordingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecordingLevel.FormattingEnabled = true;
            this.comboBoxRecordingLevel.Location = new System.Drawing.Point(541, 15);
            this.comboBoxRecordingLevel.Name = "comboBoxRecordingLevel";
            this.comboBoxRecordingLevel.Size = new System.Drawing.Size(136, 21);
            this.comboBoxRecordingLevel.TabIndex = 26;
            // 
            // FormOptionsSz
            // 
            this.ClientSize = new System.Drawing.Size(689, 481);
            this.Name = "FormOptionsSz";
            this.Load += new System.EventHandler(this.FormOptionsSz_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FormOptionsSz()
        {
            InitializeComponent();
        }

        private void FormOptionsSz_Load(object sender, EventArgs e)
        {
            // Without options there is nothing to show, so the controls stay empty.
            if (ApplOptions == null)
                return;

            labelOutputDir.Text = ApplOptionsSz.OutputDirectory;
            // "Text" and "Value" name properties of the items in this list, so every item must
            // expose both.
            comboBoxRecordingLevel.DataSource = ApplOptionsSz.GetAllDataToBeRecordedDescr();
            comboBoxRecordingLevel.DisplayMember = "Text";
            comboBoxRecordingLevel.ValueMember = "Value";
            // Selection by value must come after DataSource, DisplayMember and ValueMember are
            // set.
            comboBoxRecordingLevel.SelectedValue = ApplOptionsSz.RecordingLevel;
            //If the above doesn't work (operation executed before databinding, e.g.) just set the index to the first one
            if (comboBoxRecordingLevel.SelectedValue == null)
                comboBoxRecordingLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// The label acts as the folder picker; cancelling leaves the current path unchanged.
        /// </summary>
        private void labelOutputDir_Click(object sender, EventArgs e)
        {
            // Seeding the picker with the label's text opens it at the currently chosen folder.
            folderBrowserDialog.SelectedPath = labelOutputDir.Text;
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the label changes here; the option is stored when OK is clicked.
                labelOutputDir.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Reset changes only the controls; the defaults are stored only if OK is clicked
        /// afterwards.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            labelOutputDir.Text = ApplOptionsSz.DefaultDataDirectory;
            comboBoxRecordingLevel.SelectedValue = ApplOptionsSz.DefaultRecordingLevel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The label's text is stored as it is shown, whether it came from Load, Reset or the
            // picker.
            ApplOptionsSz.OutputDirectory = labelOutputDir.Text;
            // The cast throws if nothing is selected, because a null SelectedValue cannot be
            // unboxed to the enum.
            ApplOptionsSz.RecordingLevel = (AppOptions.DataToBeRecorded)this.comboBoxRecordingLevel.SelectedValue;
        }

        protected override AppOptionsBase ApplOptions
        {
            get
            {
                return AppData.Options;
            }
        }

        /// <summary>
        /// Returns the same object as ApplOptions but typed as AppOptions, so this form's own
        /// members can be reached without casts.
        /// </summary>
        private AppOptions ApplOptionsSz
        {
            get
            {
                return AppData.Options;
            }
        }

        /// <summary>
        /// Gives the base form the shared colour manager from AppData.
        /// </summary>
        protected override AppColorMgrBase ApplColorMgr
        {
            get
            {
                return AppData.AppColorMgr;
            }
        }

    }
}
