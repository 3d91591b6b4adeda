/*
 * The wait is counted in _secToWait, which is reset from NrSecToWait each time the form is shown
 * and lowered by a one-second timer that also refreshes the demo button's caption. A key counts as
 * valid only when ApplOptions.CheckProductKey accepts it. Subclasses supply ApplOptions and can
 * react to each key through two hooks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dorronor.UI;

namespace dorronor.FDRLib
{
    /// <summary>
    /// Asks for the product key. OK checks the typed key with ApplOptions.CheckProductKey: a valid
    /// key closes the dialog with OK, an invalid one keeps it open. The demo goes on with the
    /// continue button, which is held back NrSecToWait seconds.
    /// </summary>
    public class DialogProductKeyBase : SzForm
    {
        private SzLabel labelKey;
        private SzTextBox textKey;
        private SzButton buttonOK;
        private SzButton buttonDemo;
        private Timer timerWait;
        private int _secToWait;
        /// <summary>
        /// Stays empty until a key passes the check.
        /// </summary>
        private string _productKey = string.Empty;

        public DialogProductKeyBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog has no control box and no CancelButton. The demo button closes it with Cancel
        /// through its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            labelKey = new SzLabel();
            textKey = new SzTextBox();
            buttonOK = new SzButton();
            buttonDemo = new SzButton();
            timerWait = new Timer();
            SuspendLayout();

            labelKey.Location = new Point(12, 12);
            labelKey.Size = new Size(420, 20);
            labelKey.Text = "053EnterProductKey";
            textKey.Location = new Point(12, 38);
            textKey.Size = new Size(420, 80);
            textKey.Multiline = true;
            buttonOK.Location = new Point(276, 130);
            buttonOK.Size = new Size(75, 25);
            buttonOK.Text = "001OK";
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonDemo.Location = new Point(357, 130);
            buttonDemo.Size = new Size(75, 25);
            buttonDemo.Text = "053ContinueDemo";
            buttonDemo.DialogResult = DialogResult.Cancel;
            timerWait.Interval = 1000;
            timerWait.Tick += new EventHandler(timerWait_Tick);

            AcceptButton = buttonOK;
            ClientSize = new Size(444, 167);
            ControlBox = false;
            Controls.AddRange(new Control[] { labelKey, textKey, buttonOK, buttonDemo });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "053ProductKeyTitle";
            ResumeLayout(false);
        }

        /// <summary>
        /// With the base returning null, OK never succeeds and the key box starts empty.
        /// </summary>
        protected virtual AppOptionsBase ApplOptions
        {
            get { return null; }
        }

        /// <summary>
        /// Seconds the demo's continue button stays disabled after the dialog is shown.
        /// </summary>
        public int NrSecToWait { get; set; }

        /// <summary>
        /// The last key accepted in this dialog.
        /// </summary>
        public string ProductKey
        {
            get { return _productKey; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            textKey.Text = ApplOptions == null ? string.Empty : ApplOptions.ProductKey;
            _secToWait = NrSecToWait;
            // A NrSecToWait of zero or less enables the demo button at once and never starts the
            // timer.
            buttonDemo.Enabled = _secToWait <= 0;
            showSecToWait();
            if (_secToWait > 0)
                timerWait.Start();
        }

        private void timerWait_Tick(object sender, EventArgs e)
        {
            // For example, with NrSecToWait 3 the caption shows (3), then (2) and (1). At 0 the
            // timer stops, the button is enabled and the count leaves the caption.
            _secToWait--;
            if (_secToWait <= 0)
            {
                timerWait.Stop();
                buttonDemo.Enabled = true;
            }
            showSecToWait();
        }

        private void showSecToWait()
        {
            buttonDemo.Text = _secToWait > 0 ? MsgMgr.getMsg("053ContinueDemo") + " (" + _secToWait + ")" : "053ContinueDemo";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Whitespace around a pasted key is ignored.
            string key = textKey.Text.Trim();
            string userName;
            if (ApplOptions != null && ApplOptions.CheckProductKey(key, out userName))
            {
                // Only a key that passes is stored. A failed attempt leaves ProductKey at the last
                // accepted key.
                _productKey = key;
                OnValidProductKeyEntered(userName);
                DialogResult = DialogResult.OK;
            }
            else
            {
                OnInvalidProductKeyEntered();
            }
        }

        protected virtual void OnValidProductKeyEntered(string userName)
        {
        }

        protected virtual void OnInvalidProductKeyEntered()
        {
        }
    }
}
