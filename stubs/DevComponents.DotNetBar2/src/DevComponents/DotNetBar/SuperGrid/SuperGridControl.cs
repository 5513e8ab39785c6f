// Stand-in for DevComponents SuperGrid's SuperGridControl: shows the rows of its PrimaryGrid one
// line each, nested panels indented below their row, with the panel's column headers. A click on
// the box of a row in a panel with CheckBoxes checks or unchecks the row; a click elsewhere on a
// row makes the row and the cell under the mouse active and selects the row. Cells are not edited
// in place, so BeginEdit is never raised and EditorCell stays null; rows are not dragged, so
// RowMoving and RowMoved are never raised.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SuperGridControl : ScrollableControl
    {
        private const int Indent = 16;
        private readonly List<KeyValuePair<int, GridElement>> mLines = new List<KeyValuePair<int, GridElement>>();

        public event EventHandler<GridEditEventArgs> BeginEdit;
        public event EventHandler<GridEditEventArgs> EndEdit;
        public event EventHandler<GridEventArgs> SelectionChanged;
        public event EventHandler<GridRowClickEventArgs> RowClick;
        public event EventHandler<GridRowActivatedEventArgs> RowActivated;
        public event EventHandler<GridCellActivatedEventArgs> CellActivated;
        public event EventHandler<GridCellValueChangedEventArgs> CellValueChanged;
        public event EventHandler<GridRowMovingEventArgs> RowMoving;
        public event EventHandler<GridRowMovedEventArgs> RowMoved;
        public event EventHandler<GridActiveGridChangedEventArgs> ActiveGridChanged;

        private GridPanel mActiveGrid;

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();
        public bool ShowCustomFilterHelp { get; set; } = true;

        /// <summary>The row last made active in any panel of the grid.</summary>
        public GridContainer ActiveRow { get; private set; }

        public GridCell ActiveCell { get; private set; }

        public GridElement ActiveElement
        {
            get { return ActiveRow; }
        }

        public GridCell EditorCell
        {
            get { return null; }
        }

        public SelectedElementCollection GetSelectedRows()
        {
            SelectedElementCollection rows = new SelectedElementCollection();
            foreach (GridElement e in GridPanel.AllRows(PrimaryGrid))
                if (e is GridRow && e.IsSelected)
                    rows.Add(e);
            return rows;
        }

        /// <summary>The active cell is the selected one.</summary>
        public SelectedElementCollection GetSelectedCells()
        {
            SelectedElementCollection cells = new SelectedElementCollection();
            if (ActiveCell != null && ActiveCell.GridRow != null && ActiveCell.GridRow.GridPanel != null)
                cells.Add(ActiveCell);
            return cells;
        }

        internal void OnEndEdit(GridEditEventArgs e)
        {
            EndEdit?.Invoke(this, e);
        }

        internal void OnCellValueChanged(GridCellValueChangedEventArgs e)
        {
            CellValueChanged?.Invoke(this, e);
            Invalidate();
        }

        internal void OnActiveRowChanged(GridPanel panel, GridContainer row)
        {
            GridContainer old = ActiveRow;
            ActiveRow = row;
            if (panel != mActiveGrid)
            {
                GridPanel oldGrid = mActiveGrid;
                mActiveGrid = panel;
                ActiveGridChanged?.Invoke(this, new GridActiveGridChangedEventArgs(oldGrid, panel));
            }
            if (old != row)
                RowActivated?.Invoke(this, new GridRowActivatedEventArgs(panel, old, row));
            SelectionChanged?.Invoke(this, new GridEventArgs(panel));
            Invalidate();
        }

        public SuperGridControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            PrimaryGrid.SuperGrid = this;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public GridPanel PrimaryGrid { get; } = new GridPanel();
        public string LicenseKey { get; set; }

        private int LineHeight
        {
            get { return Font.Height + 4; }
        }

        // One line for each panel header and each row, in display order.
        private void CollectLines(GridContainer container, int level)
        {
            GridPanel panel = container as GridPanel;
            if (panel != null && panel.ShowColumnHeader && panel.Columns.Count > 0)
                mLines.Add(new KeyValuePair<int, GridElement>(level, panel));
            foreach (GridElement element in container.Rows)
            {
                if (element is GridRow)
                    mLines.Add(new KeyValuePair<int, GridElement>(level, element));
                GridContainer child = element as GridContainer;
                if (child != null)
                    CollectLines(child, element is GridPanel ? level : level + 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            mLines.Clear();
            CollectLines(PrimaryGrid, 0);
            AutoScrollMinSize = new Size(0, mLines.Count * LineHeight);
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            Color textColor = Enabled ? ForeColor : SystemColors.GrayText;
            for (int i = 0; i < mLines.Count; i++)
            {
                // No row header is drawn before a row's cells here, whereas the real grid shows
                // one unless its visibility settings hide it.
                int x = mLines[i].Key * Indent;
                int y = i * LineHeight;
                GridElement element = mLines[i].Value;
                GridPanel panel = element as GridPanel ?? element.Parent as GridPanel;
                if (element is GridPanel)
                {
                    foreach (GridColumn column in panel.Columns)
                    {
                        Rectangle cell = new Rectangle(x, y, column.Width, LineHeight);
                        e.Graphics.FillRectangle(SystemBrushes.Control, cell);
                        TextRenderer.DrawText(e.Graphics, column.HeaderText, Font, cell, SystemColors.ControlText, TextFormatFlags.VerticalCenter);
                        x += column.Width;
                    }
                    continue;
                }
                GridRow row = (GridRow)element;
                if (row.IsSelected)
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(x, y, Math.Max(ClientSize.Width, AutoScrollMinSize.Width), LineHeight));
                if (panel != null && panel.CheckBoxes)
                {
                    ControlPaint.DrawCheckBox(e.Graphics, x + 2, y + 2, LineHeight - 4, LineHeight - 4, row.Checked ? ButtonState.Checked : ButtonState.Normal);
                    x += LineHeight;
                }
                for (int c = 0; c < row.Cells.Count; c++)
                {
                    int width = panel != null && c < panel.Columns.Count ? panel.Columns[c].Width : 100;
                    Rectangle cell = new Rectangle(x, y, width, LineHeight);
                    // Only Color1 of each cell's Default style is painted, as a flat fill. Color2,
                    // the font, the alignment and the Selected and MouseOver styles are not used
                    // here, while the real grid draws cells with all of them.
                    Color back = row.Cells[c].CellStyles.Default.Background.Color1;
                    if (!back.IsEmpty)
                    {
                        using (Brush brush = new SolidBrush(back))
                            e.Graphics.FillRectangle(brush, cell);
                    }
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(row.Cells[c].Value), Font, cell, row.IsSelected ? SystemColors.HighlightText : textColor, TextFormatFlags.VerticalCenter);
                    x += width;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int i = (e.Y - AutoScrollPosition.Y) / LineHeight;
            if (i < 0 || i >= mLines.Count)
                return;
            GridRow row = mLines[i].Value as GridRow;
            GridPanel panel = row != null ? row.Parent as GridPanel : null;
            int x = mLines[i].Key * Indent + AutoScrollPosition.X;
            if (panel != null && panel.CheckBoxes && e.X >= x && e.X < x + LineHeight)
            {
                row.Checked = !row.Checked;
                Invalidate();
                return;
            }
            if (row == null || panel == null)
                return;
            // The cell under the mouse: the columns follow the check box, each as wide as its column.
            if (panel.CheckBoxes)
                x += LineHeight;
            GridCell cell = null;
            for (int c = 0; c < row.Cells.Count; c++)
            {
                int width = c < panel.Columns.Count ? panel.Columns[c].Width : 100;
                if (e.X >= x && e.X < x + width)
                    cell = row.Cells[c];
                x += width;
            }
            RowClick?.Invoke(this, new GridRowClickEventArgs(panel, row, e));
            if (cell != ActiveCell)
            {
                GridCell old = ActiveCell;
                ActiveCell = cell;
                CellActivated?.Invoke(this, new GridCellActivatedEventArgs(panel, old, cell));
            }
            if (row.AllowSelection)
                panel.SetActiveRow(row);
        }
    }
}
