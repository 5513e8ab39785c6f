// Stand-in for DevComponents SuperGrid's CellVisualStyles: the look of a cell, normal and
// selected.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class CellVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();
        public CellVisualStyle Selected { get; } = new CellVisualStyle();
        public CellVisualStyle MouseOver { get; } = new CellVisualStyle();
        public CellVisualStyle SelectedMouseOver { get; } = new CellVisualStyle();
    }
}
