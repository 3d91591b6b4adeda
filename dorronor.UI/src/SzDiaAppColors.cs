/*
 * Edits a set of application colors keyed by ColorMgr.ColorType in a read-only grid. The Colors
 * setter loads the pairs into _myColorList, the BindingList the grid is bound to. Each row's "..."
 * button opens the shared SzColorDialog and writes the pick back into that row. The Colors getter
 * returns the edited values as a new dictionary. When DefaultColors holds entries, a Reset button
 * appears and copies them onto the matching rows.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI {
    public partial class SzDiaAppColors : SzForm {
        /// <summary>
        /// Read in the constructor for the title and in the Colors setter for usage keys; static,
        /// so shared by every instance.
        /// </summary>
        public static string MsgPrefix {
            get { return _msgPrefix; }
            set { _msgPrefix = value; }
        }
        private static string _msgPrefix = "902";

        public SzDiaAppColors() {
            InitializeComponent();
            Text = _msgPrefix + "Title";
            // Must follow InitializeComponent, because setupGrid reads szGrid.Parent, which is
            // null until panelGrid has added the grid.
            setupGrid();
        }

        private void setupGrid() {
            // Selection colors equal the normal colors, so a selected row looks unselected.
            szGrid.DefaultCellStyle.SelectionBackColor = szGrid.DefaultCellStyle.BackColor;
            szGrid.DefaultCellStyle.SelectionForeColor = szGrid.DefaultCellStyle.ForeColor;

            szGrid.BackgroundColor = szGrid.Parent.BackColor;
            // Columns are built by hand, so no column appears for colorType.
            szGrid.AutoGenerateColumns = false;
            szGrid.Columns.Clear();

            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

            col.DataPropertyName = "usage";
            col.Name = col.DataPropertyName;
            // Fill weights 100, 50 and 20 split the width left over by the button column at about
            // 59%, 29% and 12%.
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.FillWeight = 100;
            szGrid.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "color";
            col.Name = col.DataPropertyName;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.FillWeight = 50;
            szGrid.Columns.Add(col);

            // Also bound to color, but named empty so szGrid_CellFormatting can find it and paint
            // it as a swatch.
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "color";
            col.Name = "empty";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.FillWeight = 20;
            szGrid.Columns.Add(col);

            szGrid.DataSource = _myColorList;

            // This unbound button column is added after binding, so it sits last, and every row
            // shows the same "..." text.
            DataGridViewButtonColumn cob = new DataGridViewButtonColumn();
            cob.UseColumnTextForButtonValue = true;
            cob.Text = "...";
            cob.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            szGrid.Columns.Add(cob);
        }

        public Dictionary<ColorMgr.ColorType, Color> Colors {
            get {
                // Builds a new dictionary on each read, so edits to it do not reach the grid; a
                // repeated colorType keeps the color of its last row.
                Dictionary<ColorMgr.ColorType, Color> ret = new Dictionary<ColorMgr.ColorType, Color>(_myColorList.Count);
                foreach (ColorDisplayInfo cdi in _myColorList) {
                    ret[cdi.colorType] = cdi.color;
                }
                return ret;
            }
            set {
                // Events are off during the rebuild, so the grid refreshes once through
                // ResetBindings rather than once per row.
                _myColorList.RaiseListChangedEvents = false;
                _myColorList.Clear();
                ColorDisplayInfo cdi;
                foreach(var pair in value){
                    // Usage text comes from MsgMgr.getMsg, keyed by the prefix plus the enum
                    // member's name, e.g. 902 followed by that name.
                    cdi = new ColorDisplayInfo(pair.Key, pair.Value,
                        MsgMgr.getMsg(_msgPrefix + pair.Key.ToString()));
                    _myColorList.Add(cdi);
                }
                _myColorList.RaiseListChangedEvents = true;
                _myColorList.ResetBindings();
            } 
        } 

        /// <summary>
        /// Row item for the grid; raising PropertyChanged lets the BindingList report an item
        /// change, so the row repaints after a color edit.
        /// </summary>
        protected class ColorDisplayInfo : INotifyPropertyChanged {
            private ColorMgr.ColorType _colorType;
            private Color _color;
            private string _usage;

            public ColorDisplayInfo(ColorMgr.ColorType pColorType, Color pColor, string pUsage) {
                _colorType = pColorType;
                _color = pColor;
                _usage = pUsage;
            }

            /// <summary>
            /// Hidden from binding so it never becomes a bound column; it is still used as the
            /// dictionary key.
            /// </summary>
            [Browsable(false)]
            public ColorMgr.ColorType colorType {
                get { return _colorType; }
                set {
                    _colorType = value;
                    OnPropertyChanged("colorType");
                }
            }

            public string usage {
                get { return _usage; }
                set {
                    _usage = value;
                    OnPropertyChanged("usage");
                }
            }
            
            public Color color {
                get { return _color; }
                set {
                    _color = value;
                    OnPropertyChanged("color");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(string pPropertyName) {
                if (PropertyChanged != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
                }
            }
            /// <summary>
            /// An empty property name is the convention for all properties having changed.
            /// </summary>
            protected virtual void OnPropertyChanged() {
                if (PropertyChanged != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                }
            }
        }

        private void szGrid_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Only clicks that this helper reports as button cells in data rows open the dialog.
            if (SzDataGridView.IsANonHeaderButtonCell((DataGridView)sender, e)) {
                // Seeds the dialog with the row's color; the row is written only on OK with a
                // different color, which avoids a needless change event.
                colorDialog.Color = _myColorList[e.RowIndex].color;
                DialogResult ret = colorDialog.ShowDialog();
                if (ret == DialogResult.OK && _myColorList[e.RowIndex].color != colorDialog.Color) {
                    _myColorList[e.RowIndex].color = colorDialog.Color;
                }
            }
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the list exists when
        /// setupGrid binds it.
        /// </summary>
        protected BindingList<ColorDisplayInfo> _myColorList = new BindingList<ColorDisplayInfo>();

        private void szGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) { return; }

            // Any exception, e.g. a row index outside the list, is swallowed and the cell keeps
            // its default formatting.
            try {
                // Looked up by name because the column's index depends on the order used in
                // setupGrid.
                if (e.ColumnIndex == dgv.Columns["empty"].Index) {
                    e.CellStyle.BackColor = _myColorList[e.RowIndex].color;
                    e.CellStyle.SelectionBackColor = _myColorList[e.RowIndex].color;
                    // Blanking the value hides the color text, so the cell shows only its
                    // background.
                    e.Value = "";
                }
            } catch {
            }
        }

        protected Dictionary<ColorMgr.ColorType, Color> _defaultColors;
        /// <summary>
        /// One color dialog per instance, reused for every row.
        /// </summary>
        protected SzColorDialog colorDialog = new SzColorDialog();
        public Dictionary<ColorMgr.ColorType, Color> DefaultColors {
            get { return _defaultColors; }
            set {
                _defaultColors = value;
                // The Reset button shows only for a non-null, non-empty set.
                buttonReset.Visible = (_defaultColors != null && _defaultColors.Count > 0);
            }
        }
        private void buttonReset_Click(object sender, EventArgs e) {
            if (DefaultColors == null || DefaultColors.Count == 0) {
                return;
            }
            // For each default, finds the first row with that colorType, updates it only if the
            // color differs, then stops; defaults without a row and rows without a default are
            // left alone.
            foreach (var def in DefaultColors) {
                foreach (var cdi in _myColorList) {
                    if (cdi.colorType == def.Key) {
                        if (cdi.color != def.Value) {
                            cdi.color = def.Value;
                        }
                        break;
                    }
                }
            }
        }
    }
}
