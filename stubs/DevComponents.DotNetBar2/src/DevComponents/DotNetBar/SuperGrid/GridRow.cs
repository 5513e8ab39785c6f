// Stand-in for DevComponents SuperGrid's GridRow: one row with a cell for each value given.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRow : GridContainer
    {
        public GridRow(params object[] values)
        {
            Cells = new GridCellCollection(this);
            foreach (object value in values)
                Cells.Add(new GridCell(value));
        }

        public GridCellCollection Cells { get; }
        public string InfoText { get; set; }

        /// <summary>The cell of that column.</summary>
        public GridCell this[int index]
        {
            get { return Cells[index]; }
        }
    }
}
