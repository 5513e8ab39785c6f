// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System;
using System.Drawing;
using System.Globalization;

namespace C1.C1PrintDocument
{
    /// <summary>A table of cells; each cell holds a text or another block.</summary>
    public class RenderTable : RenderObject
    {
        public RenderTable(C1PrintDocument doc) : base(doc) { Body = new TableBody(this); }

        public TableColumnCollection Columns { get; } = new TableColumnCollection();
        public TableBody Body { get; }
        public C1DocStyle StyleTableCell { get { return Style; } }

        /// <summary>Column widths over the given width: absolute widths, shares ("25%"), the rest split evenly.</summary>
        internal float[] ColumnWidths(float width)
        {
            int n = Columns.Count;
            float[] w = new float[n];
            float used = 0; int open = 0;
            for (int i = 0; i < n; i++)
            {
                TableColumn c = Columns[i];
                double pc;
                if (!string.IsNullOrEmpty(c.WidthStr) && c.WidthStr.EndsWith("%") && double.TryParse(c.WidthStr.TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out pc))
                    w[i] = (float)(width * pc / 100.0);
                else if (c.Width > 0)
                    w[i] = (float)c.Width;
                else { w[i] = -1; open++; continue; }
                used += w[i];
            }
            for (int i = 0; i < n; i++)
                if (w[i] < 0) w[i] = Math.Max(0, width - used) / open;
            return w;
        }

        internal float RowHeight(Graphics g, TableRow row, float[] widths)
        {
            if (row.Height > 0) return (float)row.Height;
            float h = EffectiveFont.GetHeight(g);
            for (int c = 0; c < row.mCells.Count && c < widths.Length; c++)
            {
                RenderObject o = row.mCells[c].RenderObject;
                if (o != null) h = Math.Max(h, o.Measure(g, widths[c]));
            }
            return h + (float)(Style.Padding.Top + Style.Padding.Bottom);
        }

        internal double MeasuredHeight()
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
                return Measure(g, Document.BodyAreaSize.Width);
        }

        internal override float Measure(Graphics g, float width)
        {
            float[] w = ColumnWidths(width);
            float h = 0;
            foreach (TableRow r in Body.Rows) h += RowHeight(g, r, w);
            return h;
        }

        internal override void Draw(Graphics g, RectangleF area)
        {
            float[] w = ColumnWidths(area.Width);
            float y = area.Y;
            foreach (TableRow r in Body.Rows)
            {
                float h = RowHeight(g, r, w);
                float x = area.X;
                for (int c = 0; c < w.Length; c++)
                {
                    RectangleF cell = new RectangleF(x, y, w[c], h);
                    TableCell tc = c < r.mCells.Count ? r.mCells[c] : null;
                    Color back = tc != null && !tc.Style.BackColor.IsEmpty ? tc.Style.BackColor : r.Style.BackColor;
                    if (!back.IsEmpty) using (Brush b = new SolidBrush(back)) g.FillRectangle(b, cell);
                    if (tc != null && tc.RenderObject != null)
                    {
                        // The font is copied into the cell block's own style on its first draw, so
                        // later font changes on the cell, row or table do not reach it; the
                        // library inherits styles when it renders.
                        if (tc.RenderObject.Style.Font == null) tc.RenderObject.Style.Font = tc.Style.Font ?? r.Style.Font ?? Style.Font;
                        // Only the table's top padding moves the content, and left, right and
                        // bottom padding are ignored here, unlike the library, which applies all
                        // four sides.
                        tc.RenderObject.Draw(g, new RectangleF(cell.X, cell.Y + (float)Style.Padding.Top, cell.Width, cell.Height));
                    }
                    DrawBorders(g, cell, tc == null || tc.Style.Borders.IsEmpty ? Style.Borders : tc.Style.Borders);
                    x += w[c];
                }
                y += h;
            }
        }

        static void DrawBorders(Graphics g, RectangleF r, Borders b)
        {
            Line(g, b.Left, r.Left, r.Top, r.Left, r.Bottom);
            Line(g, b.Top, r.Left, r.Top, r.Right, r.Top);
            Line(g, b.Right, r.Right, r.Top, r.Right, r.Bottom);
            Line(g, b.Bottom, r.Left, r.Bottom, r.Right, r.Bottom);
        }

        static void Line(Graphics g, LineDef l, float x1, float y1, float x2, float y2)
        {
            if (l == null || l.Width <= 0) return;
            using (Pen p = new Pen(l.Color, (float)l.Width)) g.DrawLine(p, x1, y1, x2, y2);
        }
    }
}
