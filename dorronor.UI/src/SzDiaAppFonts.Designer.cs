using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using dorronor.UI;

namespace dorronor.UI
{
    public partial class SzDiaAppFonts : SzForm
    {
        #region Other Designer stuff

        private System.ComponentModel.IContainer components = null;
        private FontDialog fontDialog;
        private SzDataGridView szGrid;
        private SzButton buttonOK;
        private SzButton buttonCancel;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelGrid;
        private SzButton buttonReset;

        #endregion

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
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.szGrid = new dorronor.UI.SzDataGridView();
            this.buttonOK = new dorronor.UI.SzButton();
            this.buttonCancel = new dorronor.UI.SzButton();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonReset = new SzButton();
            this.panelGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.szGrid)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // fontDialog
            // 
            this.fontDialog.AllowVerticalFonts = false;
            this.fontDialog.FontMustExist = true;
            this.fontDialog.ScriptsOnly = true;
            this.fontDialog.ShowEffects = false;
            // 
            // szGrid
            // 
            this.szGrid.AllowUserToAddRows = false;
            this.szGrid.AllowUserToDeleteRows = false;
            this.szGrid.AllowUserToResizeColumns = false;
            this.szGrid.AllowUserToResizeRows = false;
            this.szGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.szGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.szGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.szGrid.ColumnHeadersVisible = false;
            this.szGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.szGrid.Location = new System.Drawing.Point(20, 20);
            this.szGrid.Margin = new System.Windows.Forms.Padding(20);
            this.szGrid.Name = "szGrid";
            this.szGrid.ReadOnly = true;
            this.szGrid.RowHeadersVisible = false;
            this.szGrid.Size = new System.Drawing.Size(588, 202);
            this.szGrid.StandardTab = true;
            this.szGrid.TabIndex = 0;
            this.szGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.szGrid_CellFormatting);
            this.szGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.szGrid_CellContentClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(460, 16);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "001OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(541, 16);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "001Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonReset);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 222);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(628, 51);
            this.panelButtons.TabIndex = 0;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.AutoSize = true;
            this.buttonReset.Location = new System.Drawing.Point(379, 16);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.Text = "901Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Visible = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.szGrid);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(20, 20, 20, 0);
            this.panelGrid.Size = new System.Drawing.Size(628, 222);
            this.panelGrid.TabIndex = 1;
            // 
            // SzDiaAppFonts
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(628, 273);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SzDiaAppFonts";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "901Title";
            ((System.ComponentModel.ISupportInitialize)(this.szGrid)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
