namespace dorronor.UI
{
    partial class SzInterval
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SzInterval));
            this.panelLabelTop = new System.Windows.Forms.Panel();
            this.labelBeg = new dorronor.UI.SzLabel();
            this.rectInterval = new System.Windows.Forms.Label();
            this.panelAll = new System.Windows.Forms.Panel();
            this.panelInner = new System.Windows.Forms.Panel();
            this.labelEnd = new dorronor.UI.SzLabel();
            this.trackBarBeg = new dorronor.UI.SzTrackBarTimeSpan();
            this.trackBarEnd = new dorronor.UI.SzTrackBarTimeSpan();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonZoomIn = new dorronor.UI.SzToolStripButton();
            this.buttonZoomOut = new dorronor.UI.SzToolStripButton();
            this.buttonSelectAll = new dorronor.UI.SzToolStripButton();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.panelLabelTop.SuspendLayout();
            this.panelAll.SuspendLayout();
            this.panelInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBeg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEnd)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLabelTop
            // 
            this.panelLabelTop.AutoSize = true;
            this.panelLabelTop.Controls.Add(this.labelBeg);
            this.panelLabelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLabelTop.Location = new System.Drawing.Point(0, 0);
            this.panelLabelTop.Name = "panelLabelTop";
            this.panelLabelTop.Size = new System.Drawing.Size(207, 22);
            this.panelLabelTop.TabIndex = 0;
            // 
            // labelBeg
            // 
            this.labelBeg.AutoSize = true;
            this.labelBeg.Location = new System.Drawing.Point(36, 9);
            this.labelBeg.Margin = new System.Windows.Forms.Padding(0);
            this.labelBeg.Name = "labelBeg";
            this.labelBeg.Size = new System.Drawing.Size(49, 13);
            this.labelBeg.TabIndex = 0;
            this.labelBeg.Text = "szLabel1";
            // 
            // rectInterval
            // 
            this.rectInterval.BackColor = System.Drawing.Color.DarkGreen;
            this.rectInterval.Location = new System.Drawing.Point(27, 55);
            this.rectInterval.Name = "rectInterval";
            this.rectInterval.Size = new System.Drawing.Size(100, 12);
            this.rectInterval.TabIndex = 4;
            // 
            // panelAll
            // 
            this.panelAll.Controls.Add(this.panelInner);
            this.panelAll.Controls.Add(this.toolStrip);
            this.panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAll.Location = new System.Drawing.Point(0, 0);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(207, 151);
            this.panelAll.TabIndex = 5;
            // 
            // panelInner
            // 
            this.panelInner.AutoScroll = true;
            this.panelInner.Controls.Add(this.rectInterval);
            this.panelInner.Controls.Add(this.labelEnd);
            this.panelInner.Controls.Add(this.panelLabelTop);
            this.panelInner.Controls.Add(this.trackBarBeg);
            this.panelInner.Controls.Add(this.trackBarEnd);
            this.panelInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInner.Location = new System.Drawing.Point(0, 0);
            this.panelInner.Name = "panelInner";
            this.panelInner.Size = new System.Drawing.Size(207, 120);
            this.panelInner.TabIndex = 6;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(27, 99);
            this.labelEnd.Margin = new System.Windows.Forms.Padding(0);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(49, 13);
            this.labelEnd.TabIndex = 3;
            this.labelEnd.Text = "szLabel1";
            // 
            // trackBarBeg
            // 
            this.trackBarBeg.Location = new System.Drawing.Point(0, 22);
            this.trackBarBeg.MinimumSize = new System.Drawing.Size(100, 0);
            this.trackBarBeg.Name = "trackBarBeg";
            this.trackBarBeg.RoundSliderUp = false;
            this.trackBarBeg.Size = new System.Drawing.Size(200, 45);
            this.trackBarBeg.TabIndex = 5;
            this.trackBarBeg.ValueChanged += new System.EventHandler(this.trackBarBeg_ValueChanged);
            this.trackBarBeg.MaximumChanged += new System.EventHandler(this.trackBarBeg_MaximumChanged);
            this.trackBarBeg.Scroll += new System.EventHandler(this.trackBarBeg_Scroll);
            // 
            // trackBarEnd
            // 
            this.trackBarEnd.Location = new System.Drawing.Point(0, 67);
            this.trackBarEnd.MinimumSize = new System.Drawing.Size(100, 0);
            this.trackBarEnd.Name = "trackBarEnd";
            this.trackBarEnd.Size = new System.Drawing.Size(200, 45);
            this.trackBarEnd.TabIndex = 6;
            this.trackBarEnd.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarEnd.ValueChanged += new System.EventHandler(this.trackBarEnd_ValueChanged);
            this.trackBarEnd.MaximumChanged += new System.EventHandler(this.trackBarEnd_MaximumChanged);
            this.trackBarEnd.Scroll += new System.EventHandler(this.trackBarEnd_Scroll);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonZoomIn,
            this.buttonZoomOut,
            this.buttonSelectAll});
            this.toolStrip.Location = new System.Drawing.Point(0, 120);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(207, 31);
            this.toolStrip.TabIndex = 5;
            this.toolStrip.Text = "toolStrip1";
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomIn.Image")));
            this.buttonZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new System.Drawing.Size(28, 28);
            this.buttonZoomIn.ToolTipText = "920ZoomIn";
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomOut.Image")));
            this.buttonZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(28, 28);
            this.buttonZoomOut.ToolTipText = "920ZoomOut";
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectAll.Image")));
            this.buttonSelectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(28, 28);
            this.buttonSelectAll.ToolTipText = "920SelectAll";
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // toolTips
            // 
            this.toolTips.AutomaticDelay = 100;
            // 
            // SzInterval
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelAll);
            this.Name = "SzInterval";
            this.Size = new System.Drawing.Size(207, 151);
            this.panelLabelTop.ResumeLayout(false);
            this.panelLabelTop.PerformLayout();
            this.panelAll.ResumeLayout(false);
            this.panelAll.PerformLayout();
            this.panelInner.ResumeLayout(false);
            this.panelInner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBeg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEnd)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelLabelTop;
        private SzLabel labelBeg;
        private SzLabel labelEnd;
        private System.Windows.Forms.Label rectInterval;
        private System.Windows.Forms.Panel panelAll;
        private System.Windows.Forms.Panel panelInner;
        private System.Windows.Forms.ToolStrip toolStrip;
        private SzToolStripButton buttonZoomIn;
        private SzToolStripButton buttonZoomOut;
        private SzToolStripButton buttonSelectAll;
        private SzTrackBarTimeSpan trackBarBeg;
        private SzTrackBarTimeSpan trackBarEnd;
        private System.Windows.Forms.ToolTip toolTips;
    }
}
