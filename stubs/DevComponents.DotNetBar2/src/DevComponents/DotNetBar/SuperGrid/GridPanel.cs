// Stand-in for DevComponents SuperGrid's GridPanel: a table of columns and rows; rows may hold
// nested panels. It keeps its active and selected rows and sorts its rows by a column.
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridPanel : GridContainer
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
        public GridCaption Caption { get; } = new GridCaption();
        public GridTitle Title { get; } = new GridTitle();
        public DefaultVisualStyles DefaultVisualStyles { get; set; } = new DefaultVisualStyles();
        /// <summary>
        /// Most display settings below are only stored and nothing in this stub draws, while
        /// SuperGrid lays out and paints the panel from them.
        /// </summary>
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
        public bool MultiSelect { get; set; } = true;
        public RelativeRow InitialActiveRow { get; set; }
        public bool AutoGenerateColumns { get; set; } = true;
        public bool ShowCellInfo { get; set; } = true;
        public bool ShowRowInfo { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public bool AllowRowResize { get; set; }
        public bool UseAlternateColumnStyle { get; set; }
        public System.Drawing.Size CheckBoxSize { get; set; }
        public RowDragBehavior RowDragBehavior { get; set; }
        public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; } = ColumnHeaderClickBehavior.Default;
        public SelectionGranularity SelectionGranularity { get; set; }
        public RowHighlightType RowHighlightType { get; set; } = RowHighlightType.FullRow;
        public GridElement Header { get; } = new GridElement();
        public GridElement Footer { get; } = new GridElement();

        private SuperGridControl mSuperGrid;

        /// <summary>The grid control that shows the panel (that of the panel above a nested one).</summary>
        public SuperGridControl SuperGrid
        {
            get
            {
                if (mSuperGrid != null)
                    return mSuperGrid;
                GridPanel above = Parent != null ? Parent.GridPanel : null;
                return above != null ? above.SuperGrid : null;
            }
            internal set { mSuperGrid = value; }
        }

        /// <summary>The row last clicked or made active; null when it is no longer in the panel.</summary>
        public GridContainer ActiveRow
        {
            get { return mActiveRow != null && mActiveRow.Parent != null && mActiveRow.Parent.GridPanel == this ? mActiveRow : null; }
        }

        private GridContainer mActiveRow;

        /// <summary>Makes the row active and, alone (or with MultiSelect added), selected.</summary>
        internal void SetActiveRow(GridContainer row)
        {
            if (row == mActiveRow && row != null && row.IsSelected)
                return;
            if (!MultiSelect)
                foreach (GridElement e in AllRows(this))
                    e.IsSelected = false;
            mActiveRow = row;
            if (row != null && row.AllowSelection)
                row.IsSelected = true;
            SuperGridControl grid = SuperGrid;
            if (grid != null)
                grid.OnActiveRowChanged(this, row);
        }

        /// <summary>The rows of the container and of the containers below it.</summary>
        internal static List<GridElement> AllRows(GridContainer container)
        {
            List<GridElement> all = new List<GridElement>();
            foreach (GridElement e in container.Rows)
            {
                all.Add(e);
                GridContainer c = e as GridContainer;
                if (c != null && !(c is GridPanel))
                    all.AddRange(AllRows(c));
            }
            return all;
        }

        public int SelectedRowCount
        {
            get { return AllRows(this).FindAll(e => e is GridRow && e.IsSelected).Count; }
        }

        /// <summary>Sorts the rows by the values of the column's cells.</summary>
        public void AddSort(GridColumn column, SortDirection direction)
        {
            // Each call sorts the top-level rows at once by this column alone, so an earlier sort
            // is not kept as a secondary key, unlike SuperGrid's AddSort, which adds the column to
            // the panel's sort list.
            int index = Columns.IndexOf(column);
            if (index < 0 || direction == SortDirection.None)
                return;
            column.SortDirection = direction;
            column.SortIndicator = direction == SortDirection.Ascending ? SortIndicator.Ascending : SortIndicator.Descending;
            List<GridElement> rows = new List<GridElement>(Rows);
            List<GridElement> sorted = new List<GridElement>(rows);
            // Equal values keep the rows in their order.
            sorted.Sort((a, b) =>
            {
                int c = Compare(CellValue(a, index), CellValue(b, index));
                if (direction == SortDirection.Descending)
                    c = -c;
                return c != 0 ? c : rows.IndexOf(a).CompareTo(rows.IndexOf(b));
            });
            Rows.Clear();
            foreach (GridElement e in sorted)
                Rows.Add(e);
        }

        private static object CellValue(GridElement e, int index)
        {
            GridRow row = e as GridRow;
            object v = row != null && index < row.Cells.Count ? row.Cells[index].Value : null;
            return v;
        }

        // Values of one comparable type compare as such, others by their text.
        private static int Compare(object a, object b)
        {
            if (a != null && b != null && a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
    }
}
