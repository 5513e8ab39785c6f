// Stand-in for DevComponents SuperGrid's DefaultVisualStyles: the look a panel gives its cells
// and column headers.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class DefaultVisualStyles
    {
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
        public CellVisualStyles ColumnHeaderStyles { get; } = new CellVisualStyles();
        public CellVisualStyles RowStyles { get; } = new CellVisualStyles();
        public CellVisualStyles AlternateColumnCellStyles { get; } = new CellVisualStyles();
        public CellVisualStyles AlternateRowCellStyles { get; } = new CellVisualStyles();
        public CellVisualStyles CaptionStyles { get; } = new CellVisualStyles();
    }
}
