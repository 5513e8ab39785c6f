// Stand-in for DevComponents SuperGrid's GridCell: the value of one cell and its look.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCell
    {
        public GridCell(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
    }
}
