// Stand-in for DevComponents SuperGrid's GridRow: one row with a cell for each value given.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRow : GridContainer
    {
        public GridRow(params object[] values)
        {
            foreach (object value in values)
                Cells.Add(new GridCell(value));
        }

        public GridCellCollection Cells { get; } = new GridCellCollection();
    }
}
