// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
// The grid holds its cells in its rows and shows them in a DataGridView in virtual mode.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : Control, ISupportInitialize
    {
        readonly DataGridView mView;
        int mRow = -1, mCol = -1, mRowSel = -1, mColSel = -1;

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            Styles = new CellStyleCollection();
            mView = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                ColumnHeadersVisible = false
            };
            mView.CellValueNeeded += (s, e) => e.Value = CellText(e.RowIndex, e.ColumnIndex);
            mView.CellValuePushed += (s, e) => OnCellPushed(e.RowIndex, e.ColumnIndex, e.Value);
            mView.CellBeginEdit += (s, e) =>
            {
                RowColEventArgs a = new RowColEventArgs(e.RowIndex, e.ColumnIndex);
                e.Cancel = !CanEdit(e.RowIndex, e.ColumnIndex);
                if (!e.Cancel) { BeforeEdit?.Invoke(this, a); e.Cancel = a.Cancel; }
            };
            mView.CellEndEdit += (s, e) => AfterEdit?.Invoke(this, new RowColEventArgs(e.RowIndex, e.ColumnIndex));
            mView.CurrentCellChanged += (s, e) =>
            {
                if (mView.CurrentCell != null) Select(mView.CurrentCell.RowIndex, mView.CurrentCell.ColumnIndex);
            };
            mView.KeyDown += (s, e) => OnKeyDown(e);
            mView.DoubleClick += (s, e) => OnDoubleClick(e);
            mView.MouseDown += (s, e) =>
            {
                BeforeMouseDownEventArgs a = new BeforeMouseDownEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                // Cancel set by a handler is never read, so the DataGridView still handles the
                // press; in C1FlexGrid a cancelled BeforeMouseDown stops the grid's own mouse
                // handling.
                BeforeMouseDown?.Invoke(this, a);
            };
            mView.ColumnWidthChanged += (s, e) =>
            {
                if (e.Column.Index < Cols.Count) Cols[e.Column.Index].Width = e.Column.Width;
                AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, e.Column.Index));
            };
            Controls.Add(mView);
        }

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool AllowDelete { get; set; }
        /// <summary>
        /// These settings, like AllowDelete and AutoResize, are only stored; nothing here merges,
        /// drags, lets the user freeze, sorts on a header click or changes the Tab and Enter keys
        /// as C1FlexGrid does.
        /// </summary>
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowDraggingEnum AllowDragging { get; set; }
        public AllowFreezingEnum AllowFreezing { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public KeyActionEnum KeyActionTab { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public bool AutoResize { get; set; }

        public event EventHandler SelChange;
        public event RowColEventHandler BeforeEdit;
        public event RowColEventHandler AfterEdit;
        /// <summary>
        /// This stub never raises CellButtonClick; C1FlexGrid raises it when a cell's button is
        /// clicked.
        /// </summary>
        public event RowColEventHandler CellButtonClick;
        public event RowColEventHandler AfterResizeColumn;
        public event BeforeMouseDownEventHandler BeforeMouseDown;

        #region cells

        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value); }
        }

        public object this[int row, string colName]
        {
            get { return GetData(row, Cols.IndexOf(colName)); }
            set { SetData(row, Cols.IndexOf(colName), value); }
        }

        public object GetData(int row, int col)
        {
            object val;
            return Rows[row].mData.TryGetValue(Cols[col], out val) ? val : null;
        }

        public object GetData(int row, string colName) { return GetData(row, Cols.IndexOf(colName)); }

        /// <summary>
        /// Stores the value as given and always returns true, while C1FlexGrid first converts it to
        /// the column's DataType and returns false when that fails; here only edits typed into the
        /// view are converted, in OnCellPushed.
        /// </summary>
        public bool SetData(int row, int col, object value)
        {
            Rows[row].mData[Cols[col]] = value;
            mView.InvalidateCell(col, row);
            return true;
        }

        public bool SetData(int row, string colName, object value) { return SetData(row, Cols.IndexOf(colName), value); }

        public bool SetData(CellRange rg, object value)
        {
            for (int r = rg.TopRow; r <= rg.BottomRow; r++)
                for (int c = rg.LeftCol; c <= rg.RightCol; c++)
                    SetData(r, c, value);
            return true;
        }

        /// <summary>
        /// The column's Format is not applied, though CellText uses it on screen; C1FlexGrid
        /// returns the text as it is shown.
        /// </summary>
        public string GetDataDisplay(int row, int col) { return Convert.ToString(GetData(row, col)); }

        public Image GetCellImage(int row, int col)
        {
            Image img;
            return Rows[row].mImages.TryGetValue(Cols[col], out img) ? img : null;
        }

        public bool SetCellImage(int row, int col, Image image)
        {
            if (image == null) Rows[row].mImages.Remove(Cols[col]);
            else Rows[row].mImages[Cols[col]] = image;
            mView.InvalidateCell(col, row);
            return true;
        }

        public CellStyle GetCellStyle(int row, int col)
        {
            CellStyle cs;
            return Rows[row].mStyles.TryGetValue(Cols[col], out cs) ? cs : null;
        }

        public void SetCellStyle(int row, int col, CellStyle style)
        {
            Rows[row].mStyles[Cols[col]] = style;
            mView.InvalidateCell(col, row);
        }

        public void SetCellStyle(int row, int col, string styleName) { SetCellStyle(row, col, Styles[styleName]); }

        public CellRange GetCellRange(int row, int col) { return GetCellRange(row, col, row, col); }

        public CellRange GetCellRange(int r1, int c1, int r2, int c2)
        {
            return new CellRange { mGrid = this, r1 = r1, c1 = c1, r2 = r2, c2 = c2 };
        }

        /// <summary>
        /// Always a single cell here; C1FlexGrid returns the whole block of merged cells when
        /// merging is on.
        /// </summary>
        public CellRange GetMergedRange(int row, int col) { return GetCellRange(row, col); }

        public void Clear()
        {
            foreach (Row r in Rows) { r.mData.Clear(); r.mImages.Clear(); r.mStyles.Clear(); }
            mView.Invalidate();
        }

        public void RemoveItem(int index) { Rows.Remove(index); }

        /// <summary>Sorts the range's rows by its first column; the other rows stay where they are.</summary>
        public void Sort(SortFlags flags, CellRange rg) { Sort(flags, rg.LeftCol, rg.TopRow, rg.BottomRow - rg.TopRow + 1); }

        /// <summary>Sorts the scrollable rows by the values of one column.</summary>
        public void Sort(SortFlags flags, int col) { Sort(flags, col, Rows.Fixed, Rows.Count - Rows.Fixed); }

        void Sort(SortFlags flags, int col, int fix, int count)
        {
            var body = Rows.mItems.GetRange(fix, count);
            Column c = Cols[col];
            body.Sort((a, b) =>
            {
                object va, vb;
                a.mData.TryGetValue(c, out va);
                b.mData.TryGetValue(c, out vb);
                int r = va is IComparable && vb != null && va.GetType() == vb.GetType()
                    ? ((IComparable)va).CompareTo(vb)
                    : string.Compare(Convert.ToString(va), Convert.ToString(vb), StringComparison.CurrentCulture);
                return (flags & SortFlags.Descending) != 0 ? -r : r;
            });
            Rows.mItems.RemoveRange(fix, body.Count);
            Rows.mItems.InsertRange(fix, body);
            mView.Invalidate();
        }

        /// <summary>Writes the cells as text, one line a row.</summary>
        public void SaveGrid(string fileName, FileFormatEnum format, bool fixedCells, System.Text.Encoding encoding)
        {
            string sep = format == FileFormatEnum.TextTab ? "\t" : ",";
            using (StreamWriter sw = new StreamWriter(fileName, false, encoding))
            {
                for (int r = fixedCells ? 0 : Rows.Fixed; r < Rows.Count; r++)
                {
                    string[] cells = new string[Cols.Count - (fixedCells ? 0 : Cols.Fixed)];
                    for (int c = fixedCells ? 0 : Cols.Fixed; c < Cols.Count; c++)
                    {
                        string t = GetDataDisplay(r, c);
                        cells[c - (fixedCells ? 0 : Cols.Fixed)] = t.Contains(sep) || t.Contains("\"") ? "\"" + t.Replace("\"", "\"\"") + "\"" : t;
                    }
                    sw.WriteLine(string.Join(sep, cells));
                }
            }
        }

        #endregion

        #region selection

        public int Row { get { return mRow; } set { Select(value, mCol < 0 ? 0 : mCol); } }
        public int Col { get { return mCol; } set { Select(mRow < 0 ? 0 : mRow, value); } }
        public int RowSel { get { return mRowSel; } set { Select(mRow, mCol, value, mColSel); } }
        public int ColSel { get { return mColSel; } set { Select(mRow, mCol, mRowSel, value); } }
        public CellRange Selection { get { return GetCellRange(mRow, mCol, mRowSel, mColSel); } }

        public void Select(int row, int col) { Select(row, col, row, col); }

        public void Select(CellRange rg) { Select(rg.r1, rg.c1, rg.r2, rg.c2); }

        /// <summary>
        /// Only the stored selection changes and SelChange fires; the DataGridView's current cell
        /// stays where it is, whereas C1FlexGrid highlights the new selection.
        /// </summary>
        public void Select(int row, int col, int rowSel, int colSel)
        {
            bool changed = row != mRow || col != mCol || rowSel != mRowSel || colSel != mColSel;
            mRow = row; mCol = col; mRowSel = rowSel; mColSel = colSel;
            if (changed) SelChange?.Invoke(this, EventArgs.Empty);
        }

        public bool FinishEditing() { return mView.EndEdit(); }

        /// <summary>Ends editing; with cancel the edited value is dropped.</summary>
        public bool FinishEditing(bool cancel)
        {
            if (cancel) { mView.CancelEdit(); return mView.EndEdit(); }
            return FinishEditing();
        }

        public void StartEditing(int row, int col)
        {
            Select(row, col);
            if (row < mView.RowCount && col < mView.ColumnCount) { mView.CurrentCell = mView[col, row]; mView.BeginEdit(true); }
        }

        #endregion

        #region layout

        /// <summary>Column setup as C1 writes it: "name{Width:75;Caption:"x";}" blocks, kept as given.</summary>
        public string ColumnInfo { get; set; }

        public void AutoSizeCols() { mView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }

        /// <summary>Sizes the columns to their content plus extraSpace pixels.</summary>
        public void AutoSizeCols(int extraSpace)
        {
            AutoSizeCols();
            for (int c = 0; c < mView.ColumnCount; c++) mView.Columns[c].Width += extraSpace;
        }
        public void AutoSizeRows() { mView.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells); }
        public void AutoSizeRow(int row) { if (row < mView.RowCount) mView.AutoResizeRow(row); }
        public void AutoSizeCol(int col) { if (col < mView.ColumnCount) mView.AutoResizeColumn(col); }

        public void BeginInit() { }
        public void EndInit() { OnLayoutChanged(); }

        internal void OnLayoutChanged()
        {
            if (mView.ColumnCount != Cols.Count) mView.ColumnCount = Cols.Count;
            // a DataGridView holds no rows without columns
            if (mView.RowCount != Rows.Count && mView.ColumnCount > 0) mView.RowCount = Rows.Count;
            for (int c = 0; c < Cols.Count && c < mView.ColumnCount; c++)
            {
                mView.Columns[c].Width = Math.Max(2, Cols[c].Width);
                mView.Columns[c].Visible = Cols[c].Visible;
                mView.Columns[c].Frozen = c < Cols.Fixed && c < Cols.Count - 1;
            }
            mView.Invalidate();
        }

        bool CanEdit(int row, int col)
        {
            return AllowEditing && row >= Rows.Fixed && col >= Cols.Fixed && Rows[row].AllowEditing && Cols[col].AllowEditing;
        }

        object CellText(int row, int col)
        {
            if (row < 0 || row >= Rows.Count || col < 0 || col >= Cols.Count) return null;
            object v = GetData(row, col);
            string fmt = Cols[col].Format;
            return v is IFormattable && !string.IsNullOrEmpty(fmt) ? ((IFormattable)v).ToString(fmt, null) : v;
        }

        void OnCellPushed(int row, int col, object value)
        {
            object old = GetData(row, col);
            Type t = Cols[col].DataType ?? old?.GetType();
            try { SetData(row, col, t != null && value != null && t != typeof(object) ? Convert.ChangeType(value, t) : value); }
            catch (FormatException) { }
        }

        #endregion
    }
}
