// Stand-in for DevComponents SuperGrid's GridColumn: a column with its header text and width.
// A column without header text shows its name.
using System;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumn
    {
        private string mHeaderText;

        public GridColumn()
        {
        }

        public GridColumn(string name)
        {
            Name = name;
        }

        public string Name { get; set; } = "";
        public Type DataType { get; set; }
        public int DisplayIndex { get; set; }
        /// <summary>
        /// Width, modes and styles are only stored in this stub, while SuperGrid sizes, sorts and
        /// draws the column from them.
        /// </summary>
        public int Width { get; set; } = 100;
        public Alignment InfoImageAlignment { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public ColumnSortMode ColumnSortMode { get; set; } = ColumnSortMode.Single;
        public SortDirection SortDirection { get; set; }
        public bool AllowSelection { get; set; } = true;
        public Type EditorType { get; set; }
        public ColumnResizeMode ResizeMode { get; set; } = ColumnResizeMode.MoveFollowingElements;
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
        public CellVisualStyles HeaderStyles { get; } = new CellVisualStyles();
        public int FilterPopupMaxItems { get; set; }

        public string HeaderText
        {
            get { return mHeaderText ?? Name; }
            set { mHeaderText = value; }
        }
    }
}
