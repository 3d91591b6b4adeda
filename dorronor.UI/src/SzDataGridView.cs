using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.UI;
using dorronor.Utils;

namespace dorronor.UI
{
    /// <summary>
    /// A DataGridView using the Grid font, with optional right-click selection and helpers for
    /// selecting and searching rows.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class SzDataGridView : DataGridView
    {
        #region Constants

        const FontMgr.FontType _defFontType = FontMgr.FontType.Grid;
        const bool _defSelectWithRightMouse = false;

        #endregion

        #region Variables

        protected FontMgr.FontType _fontType = FontMgr.FontType.Grid;
        private bool _selectWithRightMouse;

        #endregion

        #region Ctors

        public SzDataGridView()
            : base()
        {
            this.FontType = FontMgr.FontType.Grid;
            this.SelectWithRightMouse = _defSelectWithRightMouse;
        }

        #endregion

        #region Properties

        [DefaultValue(_defFontType)]
        public virtual FontMgr.FontType FontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                this.Font = FontMgr.getFont(_fontType);
            }
        }

        /// <summary>
        /// Hidden from the designer so FontType stays the only source of the font.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        /// <summary>
        /// When true, a right click moves the current cell before any context menu opens.
        /// </summary>
        [DefaultValue(_defSelectWithRightMouse),
        Description("Kennzeichen, ob das Selektieren von Elementen auch mit der rechten Maus möglich ist.")]
        public bool SelectWithRightMouse
        {
            get { return _selectWithRightMouse; }
            set { _selectWithRightMouse = value; }
        }

        #endregion

        #region Public methods

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handler runs first, so normal left-click handling is unchanged.
            base.OnMouseDown(e);
            if (SelectWithRightMouse)
                SelectAtRightMouseDown(this, e);
        }

        public static bool IsANonHeaderButtonCell(DataGridView senderGrid, DataGridViewCellEventArgs cellEvent)
        {
            // A RowIndex of -1 means the header row and a ColumnIndex of -1 the row header, neither
            // is treated as a button click.
            if (cellEvent.ColumnIndex != -1 && (senderGrid.Columns[cellEvent.ColumnIndex] is DataGridViewButtonColumn) &&
                (cellEvent.RowIndex != -1))
                    return true;
            return false;
        }

        public void ScrollToRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= this.Rows.Count)
                return;
                        
            // Leaves up to four rows visible above the target, for example row 10 shows from row 6
            // and row 2 shows from row 0.
            this.FirstDisplayedScrollingRowIndex = Math.Max(rowIndex - 4, 0);
        }

        public static void SelectAtRightMouseDown(object sender, MouseEventArgs e)
        {
            /// convert sender to DataGridView
            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            /// check if right mouse button is pressed
            if (e.Button != MouseButtons.Right)
                return;

            /// get hit-test-info for current mouse-location
            DataGridView.HitTestInfo hti = grid.HitTest(e.X, e.Y);
            /// only handle cell-hits, not other locations of the data-grid
            if (hti.Type != DataGridViewHitTestType.Cell)
                return;

            /// get current cell
            DataGridViewCell newCurrentCell = grid.Rows[hti.RowIndex].Cells[hti.ColumnIndex];

            /// do nothing if cell hit is already selected
            if (newCurrentCell.Selected)
                return;

            /// select the new cell
            grid.CurrentCell = newCurrentCell;
        }

        /// <summary>
        /// Selects with the given rowIndex the whole row.
        /// If columnIndex is also given, the current cell is set to it.
        /// </summary>
        public void SelectCell(int pRowIndex, int pColumnIndex)
        {
            // A negative column index is allowed and means keep the current column, or column 0 if
            // there is none.
            if (pRowIndex >= Rows.Count || pRowIndex < 0 || pColumnIndex >= Columns.Count) return;

            ///  if column-index doesn't exist, get it by using the current cell 
            int colIndex = (pColumnIndex >= 0 ? pColumnIndex :
                           (CurrentCell != null ? CurrentCell.ColumnIndex : 0));
            ///  select with new column-index
            CurrentCell = Rows[pRowIndex].Cells[colIndex];
            /// select current cell
            if (!Rows[pRowIndex].Cells[colIndex].Selected)
                Rows[pRowIndex].Cells[colIndex].Selected = true;
        }

        public void SelectObject(object objToSelect)
        {
            if (objToSelect == null)
            {
                CurrentCell = null;
                return;
            }

            /// check if object to select isn't already selected
            foreach (DataGridViewRow row in SelectedRows)
            {
                // Items are compared by reference, not with Equals.
                if (row.DataBoundItem == objToSelect)
                    /// return since object is already selected
                    return;
            }

            /// select object from the data-base (will only be done if object isn't already selected)
            for (int i = Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = Rows[i];

                if (row.DataBoundItem == objToSelect)
                {
                    // Column -1 keeps the current column.
                    SelectCell(i, -1);
                    ScrollToRow(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Selects a row inside a Grid, where the content of the column starts with pStartString.
        /// The search begins at the first displayed row and continues from the first row if nothing was found.
        /// </summary>
        public void SelectByStartString(DataGridViewColumn pColumn, string pStartString)
        {
            if (!this.Columns.Contains(pColumn))
                return;

            if (pStartString == string.Empty)
                return;

            int colIdx = this.Columns.IndexOf(pColumn);

            int selIdx = -1;

            /// search from the first displayed row
            for (int rowIdx = this.FirstDisplayedScrollingRowIndex;
                 (rowIdx >= 0 && rowIdx < this.Rows.Count); 
                 rowIdx++)
            {
                if (CellValueStartsWith(this[colIdx, rowIdx], pStartString))
                { 
                    selIdx = rowIdx;
                    break;
                }
            }

            if (selIdx < 0)
            {
                /// search again from 1st row index and set the visible-area to the start
                for (int rowIdx = 0; rowIdx < this.Rows.Count; rowIdx++)
                {
                    if (CellValueStartsWith(this[colIdx, rowIdx], pStartString))
                    {
                        selIdx = rowIdx;
                        break;
                    }
                }
            }

            if (selIdx >= 0)
            {
                SelectCell(selIdx, colIdx);
                ScrollToRow(selIdx);
            }
        }

        private static bool CellValueStartsWith(DataGridViewCell cell, string pStartString)
        {
            bool isPartMatched = false;
            // Null and DBNull cells never match.
            if (cell.Value != System.DBNull.Value && cell.Value != null && pStartString != string.Empty)
                if (cell.Value.ToString().StartsWith(pStartString, System.StringComparison.CurrentCultureIgnoreCase))
                    isPartMatched = true;
            return isPartMatched;
        }

        /// <summary>
        /// Set the location of a control (f.ex. a TextBox) to the right of a DataGrid's column
        /// </summary>
        public void setLocXToGridViewColumn(Control pControl, DataGridViewColumn pColumn)
        {
            if (!this.Columns.Contains(pColumn)) return;

            int colIdx = Columns.IndexOf(pColumn);
            Rectangle colRect = GetColumnDisplayRectangle(colIdx, true);

            // An empty rectangle means the column is not visible, so the control is left where it
            // is.
            if (colRect == Rectangle.Empty) return;

            // The inset of two pixels is applied on both sides, which is why the width is reduced
            // by shift * 2.
            int shift = Columns[colIdx].HeaderCell.ContentBounds.Left + 2;

            Point colPoint = new Point(colRect.Left + shift, 0);

            /// convert X-coordinates to Form-Area (DataGridView-area is inside a splitter-container
            Point scrnPoint = this.PointToScreen(colPoint);
            // pControl must have a parent, since the point is converted into the parent's
            // coordinates.
            Point frmPoint = pControl.Parent.PointToClient(scrnPoint);

            Rectangle newRect = new Rectangle(new Point(frmPoint.X, pControl.Location.Y), new Size(colRect.Width - shift * 2, pControl.Height));
            /// set new rectangle only if necessary to avoid control-flickering
            if (pControl.Bounds != newRect) pControl.Bounds = newRect;
        }

        #endregion

    }
}
