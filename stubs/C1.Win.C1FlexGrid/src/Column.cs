// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
namespace C1.Win.C1FlexGrid
{
    /// <summary>A grid column, found by index or by name.</summary>
    public class Column : RowCol
    {
        public string Name { get; set; }
        public int Width { get; set; } = 75;
        public System.Type DataType { get; set; }

        public override int Index { get { return mGrid == null ? -1 : mGrid.Cols.IndexOf(this); } }

        public override object this[int row]
        {
            get { return mGrid == null ? null : mGrid[row, Index]; }
            set { if (mGrid != null) mGrid[row, Index] = value; }
        }

        public void Move(int newIndex)
        {
            mGrid.Cols.Move(Index, newIndex);
        }
    }
}
