/*
 * The dialog is filled by assigning MarkToShow and can be locked with ReadOnly before it is shown.
 * The OK handler is the only place that changes the mark, and it does so only when a mark is set
 * and the text box is editable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dorronor.UI;

namespace dorronor.FDRLib
{
    /// <summary>
    /// Shows a mark: its time and its text, which can be edited unless the dialog is read only.
    /// OK writes the text back to the mark.
    /// </summary>
    public class FormMark : SzForm
    {
        private SzLabel labelTimeStamp;
        private SzLabel labelTimeStampValue;
        private SzLabel labelText;
        private SzTextBox textInfo;
        private SzButton buttonOK;
        private SzButton buttonCancel;
        /// <summary>
        /// Holds the caller's reference, so OK edits that same object; Cancel has no handler and
        /// leaves the mark untouched.
        /// </summary>
        private SzIntervalMarkBase _mark;

        public FormMark()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            labelTimeStamp = new SzLabel();
            labelTimeStampValue = new SzLabel();
            labelText = new SzLabel();
            textInfo = new SzTextBox();
            buttonOK = new SzButton();
            buttonCancel = new SzButton();
            SuspendLayout();

            labelTimeStamp.Location = new Point(12, 15);
            labelTimeStamp.Size = new Size(90, 20);
            labelTimeStamp.Text = "018TimeStamp";
            labelTimeStampValue.Location = new Point(108, 15);
            labelTimeStampValue.Size = new Size(200, 20);
            labelText.Location = new Point(12, 45);
            labelText.Size = new Size(90, 20);
            labelText.Text = "018Text";
            textInfo.Location = new Point(108, 42);
            textInfo.Size = new Size(260, 60);
            textInfo.Multiline = true;
            buttonOK.Location = new Point(212, 115);
            buttonOK.Size = new Size(75, 25);
            buttonOK.Text = "001OK";
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Location = new Point(293, 115);
            buttonCancel.Size = new Size(75, 25);
            buttonCancel.Text = "001Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(380, 152);
            Controls.AddRange(new Control[] { labelTimeStamp, labelTimeStampValue, labelText, textInfo, buttonOK, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "015EditMark";
            ResumeLayout(false);
        }

        public SzIntervalMarkBase MarkToShow
        {
            get { return _mark; }
            set
            {
                _mark = value;
                // A null mark clears both fields instead of throwing.
                labelTimeStampValue.Text = value == null ? string.Empty : value.TimeStampSec.ToString();
                textInfo.Text = value == null ? string.Empty : value.InfoText;
            }
        }

        public bool ReadOnly
        {
            set { textInfo.ReadOnly = value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // ReadOnly is read back from the text box here, so it may be set before or after
            // MarkToShow.
            if (_mark != null && !textInfo.ReadOnly)
                _mark.InfoText = textInfo.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
