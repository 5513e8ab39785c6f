// Stand-in for DevComponents SuperGrid's GridCell: the value of one cell and its look.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCell
    {
        public GridCell()
        {
        }

        public GridCell(object value)
        {
            Value = value;
        }

        private object mValue;

        /// <summary>A new value raises the grid's CellValueChanged.</summary>
        public object Value
        {
            get { return mValue; }
            set
            {
                object old = mValue;
                mValue = value;
                SuperGridControl grid = GridRow != null && GridRow.GridPanel != null ? GridRow.GridPanel.SuperGrid : null;
                if (grid != null && !Equals(old, value))
                    grid.OnCellValueChanged(new GridCellValueChangedEventArgs(GridPanel, this, old, value));
            }
        }

        public object Tag { get; set; }
        public bool ReadOnly { get; set; }
        public System.Type EditorType { get; set; }

        /// <summary>The row the cell belongs to.</summary>
        public GridRow GridRow { get; internal set; }

        /// <summary>The row the cell belongs to.</summary>
        public GridRow Parent
        {
            get { return GridRow; }
        }

        public GridPanel GridPanel
        {
            get { return GridRow != null ? GridRow.GridPanel : null; }
        }

        /// <summary>Position of the cell in its row, which is its column.</summary>
        public int ColumnIndex
        {
            get { return GridRow != null ? GridRow.Cells.IndexOf(this) : -1; }
        }

        /// <summary>The stand-in grid edits no cells in place, so there is no edit to cancel.</summary>
        public void CancelEdit()
        {
        }

        /// <summary>Ends an edit of the cell: the grid raises EndEdit for it.</summary>
        public void EndEdit()
        {
            SuperGridControl grid = GridPanel != null ? GridPanel.SuperGrid : null;
            if (grid != null)
                grid.OnEndEdit(new GridEditEventArgs(this));
        }
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
    }
}
