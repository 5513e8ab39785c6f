// Stand-in for DevComponents SuperGrid's GridPanel: a table of columns and rows; rows may hold
// nested panels.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridPanel : GridContainer
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
        public GridCaption Caption { get; } = new GridCaption();
        public GridTitle Title { get; } = new GridTitle();
        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();
        public bool CheckBoxes { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowTreeButtons { get; set; }
        public bool ShowTreeLines { get; set; }
        public bool ShowRowGridIndex { get; set; }
        public bool ShowColumnHeader { get; set; } = true;
        public bool AllowRowHeaderResize { get; set; }
        public bool ImmediateResize { get; set; }
        public ColumnDragBehavior ColumnDragBehavior { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public RowHeaderVisibility RowHeaderVisibility { get; set; }
        public TopLeftHeaderSelectBehavior TopLeftHeaderSelectBehavior { get; set; }
        public int RowHeaderWidth { get; set; }
        public int DefaultRowHeight { get; set; }
        public int VirtualRowHeight { get; set; }
        public int MinRowHeight { get; set; }
        public int MaxRowHeight { get; set; }
        public int GroupHeaderHeight { get; set; }
    }
}
