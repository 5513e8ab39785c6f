// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Drawing;

namespace C1.C1PrintDocument
{
    /// <summary>A block of text.</summary>
    public class RenderText : RenderObject
    {
        public RenderText(C1PrintDocument doc) : base(doc) { }
        public RenderText(C1PrintDocument doc, string text) : base(doc) { Text = text; }

        public string Text { get; set; } = string.Empty;

        internal override float Measure(Graphics g, float width)
        {
            return g.MeasureString(Text ?? string.Empty, EffectiveFont, (int)width).Height;
        }

        internal override void Draw(Graphics g, RectangleF area)
        {
            using (Brush b = new SolidBrush(Style.TextColor))
                g.DrawString(Text ?? string.Empty, EffectiveFont, b, area);
        }
    }
}
