/*
 * Builds a fixed-size dialog that stacks four labels above an OK button and fills them only when
 * the form is shown, from the four virtual About properties. By default these give the running
 * application's product name, version and company and an empty licence line, so a derived class
 * overrides only what it wants to change. Because the texts are read in OnShown rather than in the
 * constructor, an override runs after the derived constructor has finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorronor.UI
{
    /// <summary>
    /// About box: product, version, company and a line on the licence, which derived classes
    /// supply.
    /// </summary>
    public class SzAboutBoxBase : SzForm
    {
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCompany;
        private Label labelLicence;
        private SzButton buttonOK;

        public SzAboutBoxBase()
        {
            labelProduct = new Label();
            labelVersion = new Label();
            labelCompany = new Label();
            labelLicence = new Label();
            buttonOK = new SzButton();
            SuspendLayout();

            // Each label takes a 26-pixel row starting at y = 12, so after the loop y is 12 + 4 ×
            // 26 = 116; the button then sits at 122 and the client area is 116 + 43 = 159 pixels
            // high.
            int y = 12;
            foreach (Label l in new Label[] { labelProduct, labelVersion, labelCompany, labelLicence })
            {
                l.Location = new Point(12, y);
                l.Size = new Size(340, 20);
                y += 26;
            }
            labelProduct.Font = new Font(Font, FontStyle.Bold);
            buttonOK.Location = new Point(277, y + 6);
            buttonOK.Size = new Size(75, 25);
            buttonOK.Text = "001OK";
            buttonOK.DialogResult = DialogResult.OK;

            // OK is both the accept and the cancel button, so Enter and Escape both close the
            // dialog with DialogResult.OK.
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            ClientSize = new Size(364, y + 43);
            Controls.AddRange(new Control[] { labelProduct, labelVersion, labelCompany, labelLicence, buttonOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        protected virtual string AboutProduct { get { return Application.ProductName; } }
        protected virtual string AboutVersion { get { return Application.ProductVersion; } }
        protected virtual string AboutCompany { get { return Application.CompanyName; } }
        protected virtual string AboutLicence { get { return string.Empty; } }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Text = AboutProduct;
            labelProduct.Text = AboutProduct;
            labelVersion.Text = AboutVersion;
            labelCompany.Text = AboutCompany;
            labelLicence.Text = AboutLicence;
        }
    }
}
