// Stand-in for DevComponents SuperGrid's SuperGridControl: shows the rows of its PrimaryGrid one
// line each, nested panels indented below their row, with the panel's column headers. A click on
// the box of a row in a panel with CheckBoxes checks or unchecks the row. Cells are not edited in
// place, so BeginEdit is never raised.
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

        public SuperGridControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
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
                if (panel != null && panel.CheckBoxes)
                {
                    ControlPaint.DrawCheckBox(e.Graphics, x + 2, y + 2, LineHeight - 4, LineHeight - 4, row.Checked ? ButtonState.Checked : ButtonState.Normal);
                    x += LineHeight;
                }
                for (int c = 0; c < row.Cells.Count; c++)
                {
                    int width = panel != null && c < panel.Columns.Count ? panel.Columns[c].Width : 100;
                    Rectangle cell = new Rectangle(x, y, width, LineHeight);
                    Color back = row.Cells[c].CellStyles.Default.Background.Color1;
                    if (!back.IsEmpty)
                    {
                        using (Brush brush = new SolidBrush(back))
                            e.Graphics.FillRectangle(brush, cell);
                    }
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(row.Cells[c].Value), Font, cell, textColor, TextFormatFlags.VerticalCenter);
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
            }
        }
    }
}
