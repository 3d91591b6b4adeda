namespace dorronor.UI {
    partial class SzColorDialog {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.splitContainerAll = new System.Windows.Forms.SplitContainer();
            this.groupBoxSelect = new dorronor.UI.SzGroupBox();
            this.splitContainerSelect = new System.Windows.Forms.SplitContainer();
            this.colorComboBoxWeb = new dorronor.UI.SzColorComboBox();
            this.labelWebColors = new dorronor.UI.SzLabel();
            this.buttonMore = new dorronor.UI.SzButton();
            this.colorComboBoxSystem = new dorronor.UI.SzColorComboBox();
            this.labelSystemColors = new dorronor.UI.SzLabel();
            this.groupBoxSelected = new dorronor.UI.SzGroupBox();
            this.labelColor = new dorronor.UI.SzLabel();
            this.panelColor = new System.Windows.Forms.Panel();
            this.labelInvisible = new dorronor.UI.SzLabel();
            this.buttonOK = new dorronor.UI.SzButton();
            this.buttonCancel = new dorronor.UI.SzButton();
            this.splitContainerAll.Panel1.SuspendLayout();
            this.splitContainerAll.Panel2.SuspendLayout();
            this.splitContainerAll.SuspendLayout();
            this.groupBoxSelect.SuspendLayout();
            this.splitContainerSelect.Panel1.SuspendLayout();
            this.splitContainerSelect.Panel2.SuspendLayout();
            this.splitContainerSelect.SuspendLayout();
            this.groupBoxSelected.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerAll
            // 
            this.splitContainerAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAll.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerAll.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAll.Name = "splitContainerAll";
            // 
            // splitContainerAll.Panel1
            // 
            this.splitContainerAll.Panel1.Controls.Add(this.groupBoxSelect);
            this.splitContainerAll.Panel1.Padding = new System.Windows.Forms.Padding(3, 10, 0, 3);
            // 
            // splitContainerAll.Panel2
            // 
            this.splitContainerAll.Panel2.Controls.Add(this.groupBoxSelected);
            this.splitContainerAll.Panel2.Padding = new System.Windows.Forms.Padding(0, 10, 3, 3);
            this.splitContainerAll.Size = new System.Drawing.Size(562, 204);
            this.splitContainerAll.SplitterDistance = 284;
            this.splitContainerAll.SplitterWidth = 8;
            this.splitContainerAll.TabIndex = 0;
            this.splitContainerAll.TabStop = false;
            // 
            // groupBoxSelect
            // 
            this.groupBoxSelect.Controls.Add(this.splitContainerSelect);
            this.groupBoxSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelect.Location = new System.Drawing.Point(3, 10);
            this.groupBoxSelect.Name = "groupBoxSelect";
            this.groupBoxSelect.Size = new System.Drawing.Size(281, 191);
            this.groupBoxSelect.TabIndex = 0;
            this.groupBoxSelect.TabStop = false;
            this.groupBoxSelect.Text = "903SelectColor";
            // 
            // splitContainerSelect
            // 
            this.splitContainerSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSelect.IsSplitterFixed = true;
            this.splitContainerSelect.Location = new System.Drawing.Point(3, 16);
            this.splitContainerSelect.Name = "splitContainerSelect";
            // 
            // splitContainerSelect.Panel1
            // 
            this.splitContainerSelect.Panel1.Controls.Add(this.colorComboBoxWeb);
            this.splitContainerSelect.Panel1.Controls.Add(this.labelWebColors);
            this.splitContainerSelect.Panel1.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            // 
            // splitContainerSelect.Panel2
            // 
            this.splitContainerSelect.Panel2.Controls.Add(this.buttonMore);
            this.splitContainerSelect.Panel2.Controls.Add(this.colorComboBoxSystem);
            this.splitContainerSelect.Panel2.Controls.Add(this.labelSystemColors);
            this.splitContainerSelect.Panel2.Padding = new System.Windows.Forms.Padding(5, 10, 10, 10);
            this.splitContainerSelect.Size = new System.Drawing.Size(275, 172);
            this.splitContainerSelect.SplitterDistance = 137;
            this.splitContainerSelect.TabIndex = 0;
            // 
            // colorComboBoxWeb
            // 
            this.colorComboBoxWeb.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorComboBoxWeb.FormattingEnabled = true;
            this.colorComboBoxWeb.Location = new System.Drawing.Point(10, 33);
            this.colorComboBoxWeb.Name = "colorComboBoxWeb";
            this.colorComboBoxWeb.Size = new System.Drawing.Size(122, 21);
            this.colorComboBoxWeb.TabIndex = 1;
            this.colorComboBoxWeb.SelectionChangeCommitted += new System.EventHandler(this.colorComboBox_SelectionChangeCommitted);
            // 
            // labelWebColors
            // 
            this.labelWebColors.AutoSize = true;
            this.labelWebColors.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelWebColors.Location = new System.Drawing.Point(10, 10);
            this.labelWebColors.Name = "labelWebColors";
            this.labelWebColors.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.labelWebColors.Size = new System.Drawing.Size(77, 23);
            this.labelWebColors.TabIndex = 0;
            this.labelWebColors.Text = "903WebColors";
            // 
            // buttonMore
            // 
            this.buttonMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMore.AutoSize = true;
            this.buttonMore.Location = new System.Drawing.Point(49, 143);
            this.buttonMore.Name = "buttonMore";
            this.buttonMore.Size = new System.Drawing.Size(75, 23);
            this.buttonMore.TabIndex = 2;
            this.buttonMore.Text = "903More";
            this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
            // 
            // colorComboBoxSystem
            // 
            this.colorComboBoxSystem.Colors = SzColorComboBox.ColorSet.System;
            this.colorComboBoxSystem.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorComboBoxSystem.FormattingEnabled = true;
            this.colorComboBoxSystem.Location = new System.Drawing.Point(5, 33);
            this.colorComboBoxSystem.Name = "colorComboBoxSystem";
            this.colorComboBoxSystem.Size = new System.Drawing.Size(119, 21);
            this.colorComboBoxSystem.TabIndex = 1;
            this.colorComboBoxSystem.SelectionChangeCommitted += new System.EventHandler(this.colorComboBox_SelectionChangeCommitted);
            // 
            // labelSystemColors
            // 
            this.labelSystemColors.AutoSize = true;
            this.labelSystemColors.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemColors.Location = new System.Drawing.Point(5, 10);
            this.labelSystemColors.Name = "labelSystemColors";
            this.labelSystemColors.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.labelSystemColors.Size = new System.Drawing.Size(88, 23);
            this.labelSystemColors.TabIndex = 0;
            this.labelSystemColors.Text = "903SystemColors";
            // 
            // groupBoxSelected
            // 
            this.groupBoxSelected.Controls.Add(this.labelColor);
            this.groupBoxSelected.Controls.Add(this.panelColor);
            this.groupBoxSelected.Controls.Add(this.labelInvisible);
            this.groupBoxSelected.Controls.Add(this.buttonOK);
            this.groupBoxSelected.Controls.Add(this.buttonCancel);
            this.groupBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelected.Location = new System.Drawing.Point(0, 10);
            this.groupBoxSelected.Name = "groupBoxSelected";
            this.groupBoxSelected.Padding = new System.Windows.Forms.Padding(13, 13, 13, 3);
            this.groupBoxSelected.Size = new System.Drawing.Size(267, 191);
            this.groupBoxSelected.TabIndex = 0;
            this.groupBoxSelected.TabStop = false;
            this.groupBoxSelected.Text = "903SelectedColor";
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelColor.Location = new System.Drawing.Point(13, 86);
            this.labelColor.Name = "labelColor";
            this.labelColor.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.labelColor.Size = new System.Drawing.Size(58, 18);
            this.labelColor.TabIndex = 0;
            this.labelColor.Text = "colorName";
            // 
            // panelColor
            // 
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelColor.Location = new System.Drawing.Point(13, 49);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(241, 37);
            this.panelColor.TabIndex = 0;
            this.panelColor.BackColorChanged += new System.EventHandler(this.panelColor_BackColorChanged);
            // 
            // labelInvisible
            // 
            this.labelInvisible.AutoSize = true;
            this.labelInvisible.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInvisible.Location = new System.Drawing.Point(13, 26);
            this.labelInvisible.Name = "labelInvisible";
            this.labelInvisible.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.labelInvisible.Size = new System.Drawing.Size(0, 23);
            this.labelInvisible.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(102, 159);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "001OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(183, 159);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "001Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SzColorDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(562, 204);
            this.Controls.Add(this.splitContainerAll);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SzColorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "903Title";
            this.splitContainerAll.Panel1.ResumeLayout(false);
            this.splitContainerAll.Panel2.ResumeLayout(false);
            this.splitContainerAll.ResumeLayout(false);
            this.groupBoxSelect.ResumeLayout(false);
            this.splitContainerSelect.Panel1.ResumeLayout(false);
            this.splitContainerSelect.Panel1.PerformLayout();
            this.splitContainerSelect.Panel2.ResumeLayout(false);
            this.splitContainerSelect.Panel2.PerformLayout();
            this.splitContainerSelect.ResumeLayout(false);
            this.groupBoxSelected.ResumeLayout(false);
            this.groupBoxSelected.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private static string _msgPrefix = "903";

        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.SplitContainer splitContainerAll;
        private SzGroupBox groupBoxSelect;
        private SzGroupBox groupBoxSelected;
        private System.Windows.Forms.SplitContainer splitContainerSelect;
        private SzColorComboBox colorComboBoxWeb;
        private SzLabel labelWebColors;
        private SzButton buttonMore;
        private SzColorComboBox colorComboBoxSystem;
        private SzLabel labelSystemColors;
        private SzButton buttonCancel;
        private SzButton buttonOK;
        private SzLabel labelInvisible;
        private System.Windows.Forms.Panel panelColor;
        private SzLabel labelColor;
    }
}
