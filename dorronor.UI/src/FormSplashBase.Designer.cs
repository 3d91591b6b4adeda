using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorronor.UI
{
    public partial class FormSplashBase : Form
    {
        #region Other Designer stuff

        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Label labelStarting;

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
            this.labelStarting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelStarting
            // 
            this.labelStarting.AutoSize = true;
            this.labelStarting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStarting.Location = new System.Drawing.Point(49, 44);
            this.labelStarting.Name = "labelStarting";
            this.labelStarting.Size = new System.Drawing.Size(134, 16);
            this.labelStarting.TabIndex = 0;
            this.labelStarting.Text = "Starting application ...";
            // 
            // FormSplashBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(557, 326);
            this.ControlBox = false;
            this.Controls.Add(this.labelStarting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSplashBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
