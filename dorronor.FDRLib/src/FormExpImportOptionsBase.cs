/*
 * Shows a modal two-page dialog for editing export and import options held by an object that a
 * derived form returns from ApplExpImpOptions. Load copies that object's values into two
 * checkboxes and five combos, each combo bound to a description list. Changing the culture,
 * separator or altitude-unit combo redraws fixed sample text, which shows how a date, a title and
 * a number would be written or read. Reset loads the object's defaults into the controls, and OK
 * unboxes each combo's value back into the object. When ApplExpImpOptions returns null, the
 * constructor and Load stop early and the controls stay unfilled.
 */
namespace dorronor.FDRLib {
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using dorronor.UI;
using dorronor.Utils;

/// <summary>
/// Base dialog for export and import options. A derived form supplies the options object by
/// overriding ApplExpImpOptions. Only OK writes back to it; Cancel and Reset leave it untouched.
/// </summary>
public class FormExpImportOptionsBase : SzForm {
    /// <summary>
    /// Binding a combo fires SelectedIndexChanged before the other combos have values. The previews
    /// cast every combo's SelectedValue, so they stay off until all combos are bound.
    /// </summary>
    private bool _loadFinished = false;

    private IContainer components = null;
    private Panel panelBottom;
    protected SzButton buttonReset;
    private SzButton buttonCancel;
    protected SzButton buttonOK;
    private SzCheckBox checkBoxShowAtExport;
    private SzComboBox comboBoxExpCulture;
    private SzTextBox textExpSample;
    private SzLabel labelExpCulture;
    private SzLabel labelExpSeparator;
    private SzComboBox comboBoxExpSeparator;
    private SzLabel labelExpMetric;
    private SzComboBox comboBoxExpMetric;
    private SzLabel labelExpFrequency;
    private SzComboBox comboBoxExpFrequency;
    private SzLabel labelImpCulture;
    private SzComboBox comboBoxImpCulture;
    private SzCheckBox checkBoxShowAtImport;
    private SzTabControl tabControl;
    private TabPage tabPageExport;
    private TabPage tabPageImport;
    private SzTextBox textImpSample2;
    private SzTextBox textImpSample1;

    public FormExpImportOptionsBase() {
        this.InitializeComponent();
        // This virtual call runs before any derived constructor body. An override must not rely on
        // state set there. Without options, the designer resource keys stay as the page titles.
        if (this.ApplExpImpOptions == null) {
            return;
        }
        // MsgMgr.getMsg turns the designer's message keys into the two page titles. The other
        // controls keep the key text set by InitializeComponent, because nothing in this class
        // replaces it.
        tabPageExport.Text = MsgMgr.getMsg("033ExportPage");
        tabPageImport.Text = MsgMgr.getMsg("033ImportPage");

    }
    /// <summary>
    /// Wired to the form's Load event. With a null options object it returns before setting
    /// _loadFinished, so the previews never run and every combo stays unbound.
    /// </summary>
    private void FormExpImportOptionsBase_Load(object sender, EventArgs e) {
        if (this.ApplExpImpOptions == null) {
            return;
        }
        // Setting the checkboxes raises no preview, because neither checkbox has a handler.
        checkBoxShowAtExport.Checked = this.ApplExpImpOptions.ShowOptionsAtExport;
        checkBoxShowAtImport.Checked = this.ApplExpImpOptions.ShowOptionsAtImport;

        // Each combo gets its own call's result. If both were bound to one list instance, they
        // would share a selection through the form's BindingContext.
        comboBoxExpCulture.DataSource = this.ApplExpImpOptions.GetAllCultureDescr();
        comboBoxExpCulture.DisplayMember = "displayText";
        // ValueMember has to be set before SelectedValue. The lookup on the next line compares
        // each item's val with the stored bool, and without a value member there is nothing to
        // compare.
        comboBoxExpCulture.ValueMember = "val";
        comboBoxExpCulture.SelectedValue = this.ApplExpImpOptions.ExpUseInvariantCulture;
        // When the stored value matches no entry, SelectedValue stays null. Falling back to the
        // first entry keeps the bool casts in OK and the previews from throwing on null.
        if (comboBoxExpCulture.SelectedValue == null) {
            comboBoxExpCulture.SelectedIndex = 0;                
        }

        // The import culture combo is bound to a second, separate result of GetAllCultureDescr, as
        // explained above.
        comboBoxImpCulture.DataSource = this.ApplExpImpOptions.GetAllCultureDescr();
        comboBoxImpCulture.DisplayMember = "displayText";
        comboBoxImpCulture.ValueMember = "val";
        comboBoxImpCulture.SelectedValue = this.ApplExpImpOptions.ImpUseInvariantCulture;
        if (comboBoxImpCulture.SelectedValue == null) {
            comboBoxImpCulture.SelectedIndex = 0;                
        }

        comboBoxExpSeparator.DataSource = this.ApplExpImpOptions.GetAllSeparatorDescr();
        comboBoxExpSeparator.DisplayMember = "displayText";
        comboBoxExpSeparator.ValueMember = "val";
        comboBoxExpSeparator.SelectedValue = this.ApplExpImpOptions.ExpUseTabSeparator;
        if (comboBoxExpSeparator.SelectedValue == null) {
            comboBoxExpSeparator.SelectedIndex = 0;
        }

        comboBoxExpMetric.DataSource = this.ApplExpImpOptions.GetAllMetricUnitsDescr();
        comboBoxExpMetric.DisplayMember = "displayText";
        comboBoxExpMetric.ValueMember = "val";
        comboBoxExpMetric.SelectedValue = this.ApplExpImpOptions.ExpUseMetricUnitsForAltitude;
        if (comboBoxExpMetric.SelectedValue == null) {
            comboBoxExpMetric.SelectedIndex = 0;
        }

        comboBoxExpFrequency.DataSource = this.ApplExpImpOptions.GetAllExportFreqDescr();
        comboBoxExpFrequency.DisplayMember = "displayText";
        // Matching here uses the float ExpFrequency against freqInSec. If the stored frequency is
        // not in the list, entry 0 is shown, and a later OK saves entry 0's value in its place.
        comboBoxExpFrequency.ValueMember = "freqInSec";
        comboBoxExpFrequency.SelectedValue = this.ApplExpImpOptions.ExpFrequency;
        if (comboBoxExpFrequency.SelectedValue == null) {
            comboBoxExpFrequency.SelectedIndex = 0;
        }

        // Set only after every combo has a selection, so the first previews can cast all values.
        this._loadFinished = true;
        // These calls are needed because the SelectedIndexChanged events raised during binding
        // arrived while _loadFinished was still false, so they drew no preview.
        this.ShowExportExampleText();
        this.ShowImportExampleText();
    }
    // The tab control's handle is created first: without one, Mono's TabControl only stores the
    // index and keeps showing the page shown last.
    public void SelectExportPage() {
        IntPtr handle = tabControl.Handle;
        tabControl.SelectedTab = tabPageExport;
    }
    public void SelectImportPage() {
        IntPtr handle = tabControl.Handle;
        tabControl.SelectedTab = tabPageImport;
    }

    /// <summary>
    /// Changes only the controls. Defaults reach the options object only if OK follows.
    /// </summary>
    private void buttonReset_Click(object sender, EventArgs e) {
        checkBoxShowAtExport.Checked = this.ApplExpImpOptions.DefShowOptionsAtExport;
        checkBoxShowAtImport.Checked = this.ApplExpImpOptions.DefShowOptionsAtImport;

        // Each SelectedValue assignment here can raise SelectedIndexChanged, so the export and
        // import previews refresh as Reset proceeds. This holds only when Load ran with options
        // and set _loadFinished.
        comboBoxExpCulture.SelectedValue = this.ApplExpImpOptions.DefExpUseInvariantCulture;
        if (comboBoxExpCulture.SelectedValue == null) {
            comboBoxExpCulture.SelectedIndex = 0;
        }

        comboBoxImpCulture.SelectedValue = this.ApplExpImpOptions.DefImpUseInvariantCulture;
        if (comboBoxImpCulture.SelectedValue == null) {
            comboBoxImpCulture.SelectedIndex = 0;
        }

        comboBoxExpSeparator.SelectedValue = this.ApplExpImpOptions.DefExpUseTabSeparator;
        if (comboBoxExpSeparator.SelectedValue == null) {
            comboBoxExpSeparator.SelectedIndex = 0;
        }
        comboBoxExpMetric.SelectedValue = this.ApplExpImpOptions.DefExpUseMetricUnits;
        if (comboBoxExpMetric.SelectedValue == null) {
            comboBoxExpMetric.SelectedIndex = 0;
        }
        // Changing the frequency combo redraws no preview, because no SelectedIndexChanged handler
        // is attached to it.
        comboBoxExpFrequency.SelectedValue = this.ApplExpImpOptions.DefExportFrequency;
        if (comboBoxExpFrequency.SelectedValue == null) {
            comboBoxExpFrequency.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Runs before the OK button's DialogResult closes the form. Every combo is assumed to have a
    /// selection from Load or Reset.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e) {
        // The checkboxes are copied straight across. Each combo's boxed value is then unboxed to
        // the exact type the options property expects.
        this.ApplExpImpOptions.ShowOptionsAtExport = checkBoxShowAtExport.Checked;
        this.ApplExpImpOptions.ShowOptionsAtImport = checkBoxShowAtImport.Checked;

        this.ApplExpImpOptions.ExpUseInvariantCulture = (bool)comboBoxExpCulture.SelectedValue;
        this.ApplExpImpOptions.ImpUseInvariantCulture = (bool)comboBoxImpCulture.SelectedValue;

        this.ApplExpImpOptions.ExpUseTabSeparator = (bool)comboBoxExpSeparator.SelectedValue;
        this.ApplExpImpOptions.ExpUseMetricUnitsForAltitude = (bool)comboBoxExpMetric.SelectedValue;

        // Unboxing needs freqInSec to be stored as a float; a boxed double here throws
        // InvalidCastException.
        this.ApplExpImpOptions.ExpFrequency = (float)comboBoxExpFrequency.SelectedValue;
    }

    /// <summary>
    /// The three export combos that affect the sample share one redraw. The frequency combo is left
    /// out because the sample does not show it.
    /// </summary>
    private void comboBoxExpCulture_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.ShowExportExampleText();            
    }
    private void comboBoxExpSeparator_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.ShowExportExampleText();
    }
    private void comboBoxExpMetric_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.ShowExportExampleText();
    }

    private void comboBoxImpCulture_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.ShowImportExampleText();            
    }


    /// <summary>
    /// Builds a header line and a sample line from one format string chosen by the separator combo.
    /// Any exception from the casts' targets or from formatting is caught, and the text box then
    /// keeps its previous content.
    /// </summary>
    private void ShowExportExampleText() {
        if (!this._loadFinished) { return; }
        bool expUseInvariantCulture = (bool)comboBoxExpCulture.SelectedValue;
        bool expUseTabSeparator = (bool)comboBoxExpSeparator.SelectedValue;
        bool expUseMetricUnitsForAltitude = (bool)comboBoxExpMetric.SelectedValue;

        try {
            CultureInfo cUseCulture = expUseInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

            // "<t>" is a literal marker standing in for a tab in the preview. Otherwise columns
            // are padded to 11 (left), 20 (left) and 14 (right). For example, "date" becomes
            // "date" plus 7 spaces.
            string sFormat = expUseTabSeparator ? "{0:d}<t>{1}<t>{2:F4}" : "{0,-11:d} {1,-20} {2,14:F4}";
            // These are fixed sample values. With the invariant culture, the "d" short-date format
            // gives "05/31/2009", which is 10 characters and so fits the 11-wide date column.
            DateTime dt = new System.DateTime(2009, 5, 31);
            double dAltitudeInFt = 1000;
            string sAircraftTitle = "Extra 300S Paint1";
            // Only the space-separated form is quoted, because the title itself contains spaces.
            if (!expUseTabSeparator) {
                sAircraftTitle = "\"" + sAircraftTitle + "\"";
            }

            // The header formats only strings, so no culture is passed. Only the units label
            // changes with the metric choice.
            string sHeaderText = string.Format(sFormat,
                                "date",
                                "aircraft",
                                expUseMetricUnitsForAltitude ? "altitude(m)" : "altitude(ft)");
            // Only this line uses the chosen culture. 1000 ft prints as "1000.0000" invariantly,
            // or "1000,0000" in a culture with a comma decimal separator.
            string sSampleText = string.Format(cUseCulture, sFormat,
                                dt,
                                sAircraftTitle,
                                expUseMetricUnitsForAltitude ? SzUtils.feetToMeters(dAltitudeInFt) : dAltitudeInFt);

            // The box is multiline and uses a fixed-width font, so the padded header and sample
            // columns line up one above the other.
            textExpSample.Text = sHeaderText + System.Environment.NewLine + sSampleText;
        } catch {};

    }
    /// <summary>
    /// Shows the date and a number in two separate boxes, each with its own header, formatted with
    /// the chosen import culture. As in the export preview, a caught exception leaves the old text
    /// in place.
    /// </summary>
    private void ShowImportExampleText() {
        if (!this._loadFinished) { return; }
        bool impUseInvariantCulture = (bool)comboBoxImpCulture.SelectedValue;
        try {
            CultureInfo cUseCulture = impUseInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

            const string sFormatDate = "{0,-11:d}";
            // Width 7 fits both "heading" and "12.3456", so header and value line up.
            const string sFormatNumber = "{0,7:F4}";
            DateTime dt = new System.DateTime(2009, 5, 31);
            double dHeading = 12.3456;

            string sHeaderText = string.Format(sFormatDate, "date");
            // With the invariant culture this line reads "05/31/2009". The header above it is
            // padded to the same width of 11.
            string sSampleText = string.Format(cUseCulture, sFormatDate, dt);
            textImpSample1.Text = sHeaderText + System.Environment.NewLine + sSampleText;

            sHeaderText = string.Format(sFormatNumber, "heading");
            // The heading prints as "12.3456" invariantly, or as "12,3456" in a culture that uses
            // a comma decimal separator.
            sSampleText = string.Format(cUseCulture, sFormatNumber, dHeading);
            textImpSample2.Text = sHeaderText + System.Environment.NewLine + sSampleText;

        } catch {}
    }

    //To be overridden by Derived Base Class
    protected virtual ExpImportOptionsBase ApplExpImpOptions { get { return null; } }

    /// <summary>
    /// Disposes the components container when it exists and disposal is explicit, then hands the
    /// rest to SzForm.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out all controls with designer values. Text properties hold message keys
    /// such as "033Reset" and "001OK". OK and Cancel carry a DialogResult, so either closes the
    /// dialog, and AcceptButton and CancelButton map Enter and Escape to them. The Load, Reset, OK
    /// and combo change handlers are attached here. Both culture combos sit at the same position,
    /// each on its own page, and the bottom panel docks below the filling tab control.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FormExpImportOptionsBase));
        this.panelBottom = new Panel();
        this.buttonReset = new SzButton();
        this.buttonCancel = new SzButton();
        this.buttonOK = new SzButton();
        this.checkBoxShowAtExport = new SzCheckBox();
        this.comboBoxExpCulture = new SzComboBox();
        this.textExpSample = new SzTextBox();
        this.labelExpFrequency = new SzLabel();
        this.comboBoxExpFrequency = new SzComboBox();
        this.labelExpMetric = new SzLabel();
        this.comboBoxExpMetric = new SzComboBox();
        this.labelExpSeparator = new SzLabel();
        this.comboBoxExpSeparator = new SzComboBox();
        this.labelExpCulture = new SzLabel();
        this.labelImpCulture = new SzLabel();
        this.comboBoxImpCulture = new SzComboBox();
        this.checkBoxShowAtImport = new SzCheckBox();
        this.tabControl = new SzTabControl();
        this.tabPageExport = new TabPage();
        this.tabPageImport = new TabPage();
        this.textImpSample2 = new SzTextBox();
        this.textImpSample1 = new SzTextBox();
        this.panelBottom.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageExport.SuspendLayout();
        this.tabPageImport.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelBottom
        // 
        // Fixed size: Mono sizes an auto-sized panel with bottom-anchored buttons to 0 height.
        this.panelBottom.AutoSize = false;
        this.panelBottom.Controls.Add(this.buttonReset);
        this.panelBottom.Controls.Add(this.buttonCancel);
        this.panelBottom.Controls.Add(this.buttonOK);
        this.panelBottom.Dock = DockStyle.Bottom;
        this.panelBottom.Location = new Point(0, 277);
        this.panelBottom.Name = "panelBottom";
        this.panelBottom.Size = new Size(437, 33);
        this.panelBottom.TabIndex = 6;
        // 
        // buttonReset
        // 
        this.buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonReset.AutoSize = true;
        this.buttonReset.Location = new Point(188, 7);
        this.buttonReset.Name = "buttonReset";
        this.buttonReset.Size = new Size(75, 23);
        this.buttonReset.TabIndex = 0;
        this.buttonReset.Text = "033Reset";
        this.buttonReset.UseVisualStyleBackColor = true;
        this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonCancel.AutoSize = true;
        this.buttonCancel.DialogResult = DialogResult.Cancel;
        this.buttonCancel.Location = new Point(350, 7);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new Size(75, 23);
        this.buttonCancel.TabIndex = 2;
        this.buttonCancel.Text = "001Cancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonOK.AutoSize = true;
        this.buttonOK.DialogResult = DialogResult.OK;
        this.buttonOK.Location = new Point(269, 7);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new Size(75, 23);
        this.buttonOK.TabIndex = 1;
        this.buttonOK.Text = "001OK";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
        // 
        // checkBoxShowAtExport
        // 
        this.checkBoxShowAtExport.AutoSize = true;
        this.checkBoxShowAtExport.CheckAlign = ContentAlignment.MiddleRight;
        this.checkBoxShowAtExport.Location = new Point(6, 16);
        this.checkBoxShowAtExport.Name = "checkBoxShowAtExport";
        this.checkBoxShowAtExport.Size = new Size(111, 17);
        this.checkBoxShowAtExport.TabIndex = 1;
        this.checkBoxShowAtExport.Text = "033ShowAtExport";
        this.checkBoxShowAtExport.UseVisualStyleBackColor = true;
        // 
        // comboBoxExpCulture
        // 
        this.comboBoxExpCulture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.comboBoxExpCulture.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxExpCulture.FormattingEnabled = true;
        this.comboBoxExpCulture.Location = new Point(203, 46);
        this.comboBoxExpCulture.Name = "comboBoxExpCulture";
        this.comboBoxExpCulture.Size = new Size(205, 21);
        this.comboBoxExpCulture.TabIndex = 2;
        this.comboBoxExpCulture.SelectedIndexChanged += new EventHandler(this.comboBoxExpCulture_SelectedIndexChanged);
        // 
        // textExpSample
        // 
        this.textExpSample.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.textExpSample.FontType = FontMgr.FontType.Fixed1;
        this.textExpSample.Location = new Point(9, 194);
        this.textExpSample.Multiline = true;
        this.textExpSample.Name = "textExpSample";
        this.textExpSample.ReadOnly = true;
        this.textExpSample.Size = new Size(399, 39);
        this.textExpSample.TabIndex = 15;
        this.textExpSample.TabStop = false;
        this.textExpSample.WordWrap = false;
        // 
        // labelExpFrequency
        // 
        this.labelExpFrequency.AutoSize = true;
        this.labelExpFrequency.Location = new Point(6, 151);
        this.labelExpFrequency.Name = "labelExpFrequency";
        this.labelExpFrequency.Size = new Size(105, 13);
        this.labelExpFrequency.TabIndex = 18;
        this.labelExpFrequency.Text = "033ExportFrequency";
        // 
        // comboBoxExpFrequency
        // 
        this.comboBoxExpFrequency.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.comboBoxExpFrequency.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxExpFrequency.FormattingEnabled = true;
        this.comboBoxExpFrequency.Location = new Point(203, 148);
        this.comboBoxExpFrequency.Name = "comboBoxExpFrequency";
        this.comboBoxExpFrequency.Size = new Size(205, 21);
        this.comboBoxExpFrequency.TabIndex = 5;
        // 
        // labelExpMetric
        // 
        this.labelExpMetric.AutoSize = true;
        this.labelExpMetric.Location = new Point(6, 117);
        this.labelExpMetric.Name = "labelExpMetric";
        this.labelExpMetric.Size = new Size(109, 13);
        this.labelExpMetric.TabIndex = 16;
        this.labelExpMetric.Text = "033ExportAltitudeUnit";
        // 
        // comboBoxExpMetric
        // 
        this.comboBoxExpMetric.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.comboBoxExpMetric.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxExpMetric.FormattingEnabled = true;
        this.comboBoxExpMetric.Location = new Point(203, 114);
        this.comboBoxExpMetric.Name = "comboBoxExpMetric";
        this.comboBoxExpMetric.Size = new Size(205, 21);
        this.comboBoxExpMetric.TabIndex = 4;
        this.comboBoxExpMetric.SelectedIndexChanged += new EventHandler(this.comboBoxExpMetric_SelectedIndexChanged);
        // 
        // labelExpSeparator
        // 
        this.labelExpSeparator.AutoSize = true;
        this.labelExpSeparator.Location = new Point(6, 83);
        this.labelExpSeparator.Name = "labelExpSeparator";
        this.labelExpSeparator.Size = new Size(101, 13);
        this.labelExpSeparator.TabIndex = 14;
        this.labelExpSeparator.Text = "033ExportSeparator";
        // 
        // comboBoxExpSeparator
        // 
        this.comboBoxExpSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.comboBoxExpSeparator.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxExpSeparator.FormattingEnabled = true;
        this.comboBoxExpSeparator.Location = new Point(203, 80);
        this.comboBoxExpSeparator.Name = "comboBoxExpSeparator";
        this.comboBoxExpSeparator.Size = new Size(205, 21);
        this.comboBoxExpSeparator.TabIndex = 3;
        this.comboBoxExpSeparator.SelectedIndexChanged += new EventHandler(this.comboBoxExpSeparator_SelectedIndexChanged);
        // 
        // labelExpCulture
        // 
        this.labelExpCulture.AutoSize = true;
        this.labelExpCulture.Location = new Point(6, 49);
        this.labelExpCulture.Name = "labelExpCulture";
        this.labelExpCulture.Size = new Size(88, 13);
        this.labelExpCulture.TabIndex = 8;
        this.labelExpCulture.Text = "033ExportCulture";
        // 
        // labelImpCulture
        // 
        this.labelImpCulture.AutoSize = true;
        this.labelImpCulture.Location = new Point(6, 49);
        this.labelImpCulture.Name = "labelImpCulture";
        this.labelImpCulture.Size = new Size(87, 13);
        this.labelImpCulture.TabIndex = 15;
        this.labelImpCulture.Text = "033ImportCulture";
        // 
        // comboBoxImpCulture
        // 
        this.comboBoxImpCulture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.comboBoxImpCulture.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxImpCulture.FormattingEnabled = true;
        this.comboBoxImpCulture.Location = new Point(203, 46);
        this.comboBoxImpCulture.Name = "comboBoxImpCulture";
        this.comboBoxImpCulture.Size = new Size(205, 21);
        this.comboBoxImpCulture.TabIndex = 16;
        this.comboBoxImpCulture.SelectedIndexChanged += new EventHandler(this.comboBoxImpCulture_SelectedIndexChanged);
        // 
        // checkBoxShowAtImport
        // 
        this.checkBoxShowAtImport.AutoSize = true;
        this.checkBoxShowAtImport.CheckAlign = ContentAlignment.MiddleRight;
        this.checkBoxShowAtImport.Location = new Point(6, 16);
        this.checkBoxShowAtImport.Name = "checkBoxShowAtImport";
        this.checkBoxShowAtImport.Size = new Size(110, 17);
        this.checkBoxShowAtImport.TabIndex = 14;
        this.checkBoxShowAtImport.Text = "033ShowAtImport";
        this.checkBoxShowAtImport.UseVisualStyleBackColor = true;
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageExport);
        this.tabControl.Controls.Add(this.tabPageImport);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Location = new Point(0, 10);
        this.tabControl.Name = "tabControl";
        this.tabControl.Padding = new Point(14, 3);
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(437, 267);
        this.tabControl.TabIndex = 17;
        // 
        // tabPageExport
        // 
        this.tabPageExport.BorderStyle = BorderStyle.Fixed3D;
        this.tabPageExport.Controls.Add(this.comboBoxExpFrequency);
        this.tabPageExport.Controls.Add(this.comboBoxExpMetric);
        this.tabPageExport.Controls.Add(this.comboBoxExpSeparator);
        this.tabPageExport.Controls.Add(this.comboBoxExpCulture);
        this.tabPageExport.Controls.Add(this.labelExpFrequency);
        this.tabPageExport.Controls.Add(this.checkBoxShowAtExport);
        this.tabPageExport.Controls.Add(this.textExpSample);
        this.tabPageExport.Controls.Add(this.labelExpMetric);
        this.tabPageExport.Controls.Add(this.labelExpCulture);
        this.tabPageExport.Controls.Add(this.labelExpSeparator);
        this.tabPageExport.Location = new Point(4, 22);
        this.tabPageExport.Name = "tabPageExport";
        this.tabPageExport.Padding = new Padding(3);
        this.tabPageExport.Size = new Size(429, 241);
        this.tabPageExport.TabIndex = 0;
        this.tabPageExport.Text = "033ExportPage";
        // 
        // tabPageImport
        // 
        this.tabPageImport.BorderStyle = BorderStyle.Fixed3D;
        this.tabPageImport.Controls.Add(this.textImpSample2);
        this.tabPageImport.Controls.Add(this.textImpSample1);
        this.tabPageImport.Controls.Add(this.comboBoxImpCulture);
        this.tabPageImport.Controls.Add(this.labelImpCulture);
        this.tabPageImport.Controls.Add(this.checkBoxShowAtImport);
        this.tabPageImport.Location = new Point(4, 22);
        this.tabPageImport.Name = "tabPageImport";
        this.tabPageImport.Padding = new Padding(3);
        this.tabPageImport.Size = new Size(429, 241);
        this.tabPageImport.TabIndex = 1;
        this.tabPageImport.Text = "033ImportPage";
        // 
        // textImpSample2
        // 
        this.textImpSample2.FontType = FontMgr.FontType.Fixed1;
        this.textImpSample2.Location = new Point(115, 194);
        this.textImpSample2.Multiline = true;
        this.textImpSample2.Name = "textImpSample2";
        this.textImpSample2.ReadOnly = true;
        this.textImpSample2.Size = new Size(100, 39);
        this.textImpSample2.TabIndex = 18;
        this.textImpSample2.TabStop = false;
        this.textImpSample2.WordWrap = false;
        // 
        // textImpSample1
        // 
        this.textImpSample1.FontType = FontMgr.FontType.Fixed1;
        this.textImpSample1.Location = new Point(9, 194);
        this.textImpSample1.Multiline = true;
        this.textImpSample1.Name = "textImpSample1";
        this.textImpSample1.ReadOnly = true;
        this.textImpSample1.Size = new Size(100, 39);
        this.textImpSample1.TabIndex = 17;
        this.textImpSample1.TabStop = false;
        this.textImpSample1.WordWrap = false;
        // 
        // FormExpImportOptionsBase
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleMode = AutoScaleMode.None;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new Size(437, 310);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.panelBottom);
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormExpImportOptionsBase";
        this.Padding = new Padding(0, 10, 0, 0);
        this.ShowInTaskbar = false;
        this.SizeGripStyle = SizeGripStyle.Hide;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "033FormExpImportOptions";
        this.Load += new EventHandler(this.FormExpImportOptionsBase_Load);
        this.panelBottom.ResumeLayout(false);
        this.panelBottom.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tabPageExport.ResumeLayout(false);
        this.tabPageExport.PerformLayout();
        this.tabPageImport.ResumeLayout(false);
        this.tabPageImport.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
