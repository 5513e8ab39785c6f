// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>A grid row; it holds its cells' values by column.</summary>
    public class Row : RowCol
    {
        internal readonly Dictionary<Column, object> mData = new Dictionary<Column, object>();
        internal readonly Dictionary<Column, System.Drawing.Image> mImages = new Dictionary<Column, System.Drawing.Image>();
        internal readonly Dictionary<Column, CellStyle> mStyles = new Dictionary<Column, CellStyle>();

        public int Height { get; set; } = -1;

        public override int Index { get { return mGrid == null ? -1 : mGrid.Rows.IndexOf(this); } }

        public bool Selected
        {
            get { return mGrid != null && Index >= mGrid.Selection.TopRow && Index <= mGrid.Selection.BottomRow; }
            // In this stub, setting false is ignored, and setting true selects the row as one
            // block across all columns. In the C1 grid, setting false takes the row out of the
            // selection.
            set { if (value && mGrid != null) mGrid.Select(Index, 0, Index, mGrid.Cols.Count - 1); }
        }

        public override object this[int col]
        {
            get { return mGrid == null ? null : mGrid[Index, col]; }
            set { if (mGrid != null) mGrid[Index, col] = value; }
        }

        public object this[string colName]
        {
            get { return mGrid == null ? null : mGrid[Index, colName]; }
            set { if (mGrid != null) mGrid[Index, colName] = value; }
        }

        public void Move(int newIndex)
        {
            mGrid.Rows.Move(Index, newIndex);
        }
    }
}
