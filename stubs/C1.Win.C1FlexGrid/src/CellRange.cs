// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
namespace C1.Win.C1FlexGrid
{
    /// <summary>A block of cells from (r1, c1) to (r2, c2).</summary>
    public struct CellRange
    {
        internal C1FlexGrid mGrid;
        public int r1, c1, r2, c2;

        public int TopRow { get { return System.Math.Min(r1, r2); } }
        public int BottomRow { get { return System.Math.Max(r1, r2); } }
        public int LeftCol { get { return System.Math.Min(c1, c2); } }
        public int RightCol { get { return System.Math.Max(c1, c2); } }
        public bool IsSingleCell { get { return r1 == r2 && c1 == c2; } }
        public bool IsValid { get { return mGrid != null && r1 >= 0 && c1 >= 0 && BottomRow < mGrid.Rows.Count && RightCol < mGrid.Cols.Count; } }

        public bool Contains(int row, int col)
        {
            return row >= TopRow && row <= BottomRow && col >= LeftCol && col <= RightCol;
        }

        public object Data
        {
            get { return mGrid[r1, c1]; }
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) mGrid[r, c] = value; }
        }

        public string DataDisplay { get { return System.Convert.ToString(Data); } }

        public CellStyle Style
        {
            get { return mGrid.GetCellStyle(r1, c1); }
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) mGrid.SetCellStyle(r, c, value); }
        }

        public System.Drawing.Image Image
        {
            get { return mGrid.GetCellImage(r1, c1); }
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) mGrid.SetCellImage(r, c, value); }
        }

        /// <summary>The style the first cell is shown with: its own, its row's or column's, else Normal.</summary>
        public CellStyle StyleDisplay
        {
            get { return mGrid.GetCellStyle(r1, c1) ?? mGrid.Rows[r1].Style ?? mGrid.Cols[c1].Style ?? mGrid.Styles.Normal; }
        }

        public object UserData { get; set; }
    }
}
