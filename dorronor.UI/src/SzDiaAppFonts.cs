/*
 * Lets the user choose a font for each font type, shown as one grid row per type. The caller fills
 * the dialog through Fonts and may set DefaultFonts, which shows the Reset button. Rows live in a
 * BindingList of FontDisplayInfo bound to the grid. Picking a font in the FontDialog, or pressing
 * Reset, assigns a row's font, whose change event makes the grid repaint that row. Reading Fonts
 * afterwards returns the edited set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using dorronor.Utils;

namespace dorronor.UI
{
    public partial class SzDiaAppFonts : SzForm
    {
        #region Supporting Classes
        /// <summary>
        /// Row object for the grid; each setter raises PropertyChanged so the BindingList forwards
        /// an item change and the bound grid refreshes that row.
        /// </summary>
        protected class FontDisplayInfo : INotifyPropertyChanged
        {
            private FontMgr.FontType _fontType;
            /// <summary>
            /// Hidden from the binding's property list, so the grid shows no column for the font
            /// type.
            /// </summary>
            [Browsable(false)]
            public FontMgr.FontType fontType
            {
                get { return _fontType; }
                set
                {
                    _fontType = value;
                    OnPropertyChanged("fontType");
                }
            }
            private string _usage;
            public string usage
            {
                get { return _usage; }
                set
                {
                    _usage = value;
                    OnPropertyChanged("usage");
                }
            }
            System.Drawing.Font _font;
            public System.Drawing.Font font
            {
                get { return _font; }
                set
                {
                    _font = value;
                    OnPropertyChanged("font");
                }
            }
            /// <summary>
            /// Assigns the backing fields directly, so building a row raises no change events.
            /// </summary>
            public FontDisplayInfo(FontMgr.FontType pFontType, System.Drawing.Font pFont, string pUsage)
            {
                _fontType = pFontType;
                _font = pFont;
                _usage = pUsage;
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(string pPropertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
                }
            }
            /// <summary>
            /// An empty property name tells listeners that every property may have changed.
            /// </summary>
            protected virtual void OnPropertyChanged()
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                }
            }

        }
        #endregion

        /// <summary>
        /// Grid rows follow this list's order, which is the enumeration order of the dictionary
        /// last passed to Fonts.
        /// </summary>
        protected System.ComponentModel.BindingList<FontDisplayInfo> _myFontList = new BindingList<FontDisplayInfo>();
        protected Dictionary<FontMgr.FontType, System.Drawing.Font> _defaultFonts;
        /// <summary>
        /// Static, so the prefix is shared by all dialogs; it starts both the title key and each
        /// usage label key.
        /// </summary>
        private static string _msgPrefix = "901";

        public SzDiaAppFonts()
        {
            InitializeComponent();

            Text = _msgPrefix + "Title";
            setupGrid();
        }
        /// <summary>
        /// Column names equal their DataPropertyName so CellFormatting can find the "font" column
        /// by name. The button column is added after binding so it sits last.
        /// </summary>
        private void setupGrid()
        {
            // hide the selection colors -- no need in this app
            szGrid.DefaultCellStyle.SelectionBackColor = szGrid.DefaultCellStyle.BackColor;
            szGrid.DefaultCellStyle.SelectionForeColor = szGrid.DefaultCellStyle.ForeColor;
            // Parent is panelGrid, so this must run after InitializeComponent.
            szGrid.BackgroundColor = szGrid.Parent.BackColor;


            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "usage";
            textColumn.Name = textColumn.DataPropertyName;
            textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            szGrid.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "font";
            textColumn.Name = textColumn.DataPropertyName;
            textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            szGrid.Columns.Add(textColumn);

            szGrid.DataSource = _myFontList;

            DataGridViewButtonColumn myButton = new DataGridViewButtonColumn();
            myButton.UseColumnTextForButtonValue = true;
            myButton.Text = "...";
            myButton.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            szGrid.Columns.Add(myButton);
        }
        private void szGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is bound to _myFontList, so e.RowIndex is used directly as an index into
            // it.
            if (SzDataGridView.IsANonHeaderButtonCell((DataGridView)sender, e))
            {
                fontDialog.Font = _myFontList[e.RowIndex].font;
                // Fixed types limit the dialog to fixed-pitch fonts.
                fontDialog.FixedPitchOnly = FontMgr.IsFixedType(_myFontList[e.RowIndex].fontType);
                DialogResult res = fontDialog.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // An unchanged font skips the assignment and its change event.
                    if (_myFontList[e.RowIndex].font != fontDialog.Font)
                    {
                        _myFontList[e.RowIndex].font = fontDialog.Font;
                    }
                }
            }
        }
        private void szGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) return;
            try
            {
                // Any exception here, such as a missing "font" column, is swallowed and the cell
                // keeps default formatting.
                if (e.ColumnIndex == dgv.Columns["font"].Index)
                {
                    e.CellStyle.Font = _myFontList[e.RowIndex].font;
                    // Formatted here: Mono's grid converts a font without a culture and fails.
                    e.Value = FontMgr.getDisplayString(_myFontList[e.RowIndex].font);
                    e.FormattingApplied = true;
                }
            }
            catch { }

        }
        /// <summary>
        /// For each default, the first row with the same type gets the default font if it differs.
        /// Rows without a default and defaults without a row are left alone.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (DefaultFonts == null || DefaultFonts.Count == 0)
            {
                // really should not be here anyway
                return;
            }


            foreach (var pair in DefaultFonts)
            {
                foreach (FontDisplayInfo fdi in _myFontList)
                {
                    if (fdi.fontType == pair.Key)
                    {
                        if (fdi.font == pair.Value)
                        {
                            // default is the same -- skip to next pair
                            break;
                        }
                        else
                        {
                            // need to change to default
                            fdi.font = pair.Value;
                            break;
                        }
                    }
                }
            }
        }
        #region Properties Available to User of Class

        /// <summary>
        /// Changing the prefix after construction affects the usage labels built by later Fonts
        /// assignments, not the title already set.
        /// </summary>
        public static string MsgPrefix { get { return _msgPrefix; } set { _msgPrefix = value; } }
        public Dictionary<FontMgr.FontType, System.Drawing.Font> Fonts
        {
            get
            {
                // A new dictionary is built on each read; if two rows shared a type, the later
                // row's font would win.
                Dictionary<FontMgr.FontType, System.Drawing.Font> rc = new Dictionary<FontMgr.FontType, System.Drawing.Font>(_myFontList.Count);
                foreach (FontDisplayInfo fdi in _myFontList)
                {
                    rc[fdi.fontType] = fdi.font;
                }
                return rc;
            }
            set
            {
                // List events are switched off while rebuilding, then ResetBindings refreshes the
                // grid once instead of per row.
                _myFontList.RaiseListChangedEvents = false;
                _myFontList.Clear();
                foreach (var pair in value)
                {
                    // The usage label is fetched with the prefix followed by the enum name, e.g.
                    // "901" plus the type's name.
                    FontDisplayInfo fdi = new FontDisplayInfo(pair.Key, pair.Value, MsgMgr.getMsg(_msgPrefix + pair.Key.ToString()));
                    _myFontList.Add(fdi);
                }
                _myFontList.RaiseListChangedEvents = true;
                _myFontList.ResetBindings();
            }
        }
        public Dictionary<FontMgr.FontType, System.Drawing.Font> DefaultFonts
        {
            get
            {
                return _defaultFonts;
            }
            set
            {
                _defaultFonts = value;
                // A null or empty dictionary hides Reset, which matches the early return in
                // buttonReset_Click.
                buttonReset.Visible = _defaultFonts != null && _defaultFonts.Count > 0;
            }
        }
        #endregion

    }
}
