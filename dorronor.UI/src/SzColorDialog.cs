/*
 * Lets the user pick one color from a web list, a system list or the standard color dialog, and
 * shows the pick. panelColor.BackColor holds the choice: every path writes it, the Color property
 * reads it, and its BackColorChanged handler keeps labelColor in step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace dorronor.UI {
    public partial class SzColorDialog : SzForm {
        /// <summary>
        /// Shared by all instances and read in the constructor, so a change affects only the titles
        /// of dialogs built afterwards.
        /// </summary>
        public static string MsgPrefix {
            get { return _msgPrefix; }
            set { _msgPrefix = value; }
        }

        public SzColorDialog() {
            InitializeComponent();
            Text = _msgPrefix + "Title";
            if (colorComboBoxWeb.Items.Count > 0) {
                colorComboBoxWeb.SelectedIndex = 0;
            }
            if (colorComboBoxSystem.Items.Count > 0) {
                colorComboBoxSystem.SelectedIndex = 0;
            }
            // When the value changes, this raises BackColorChanged, which fills labelColor.
            panelColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user's selection, so the Color setter assigning
        /// SelectedColor does not loop back here.
        /// </summary>
        private void colorComboBox_SelectionChangeCommitted(object sender, EventArgs e) {
            SzColorComboBox cbo = sender as SzColorComboBox;
            if (cbo == null) {
                return;
            }
            panelColor.BackColor = cbo.SelectedColor;
        }

        private void buttonMore_Click(object sender, EventArgs e) {
            // Opens the standard dialog on the current color; Cancel leaves the choice untouched.
            colorDialog.Color = panelColor.BackColor;
            DialogResult ret = colorDialog.ShowDialog();
            if (ret == DialogResult.OK) {
                panelColor.BackColor = colorDialog.Color;
            }
        }

        public Color Color {
            get { return panelColor.BackColor; }
            set {
                panelColor.BackColor = value;
                colorComboBoxWeb.SelectedColor = panelColor.BackColor;
                colorComboBoxSystem.SelectedColor = panelColor.BackColor;
            }
        }

        private void panelColor_BackColorChanged(object sender, EventArgs e) {
            // Named colors show their name, e.g. Red; others use Color.ToString, e.g. Color
            // [A=255, R=18, G=52, B=86].
            labelColor.Text = (panelColor.BackColor.IsNamedColor)
                            ? panelColor.BackColor.Name : panelColor.BackColor.ToString();
        }
    }
}
