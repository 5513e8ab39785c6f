// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Drawing;

namespace C1.C1PrintDocument
{
    /// <summary>A block the caller draws on with GDI+ between DrawBegin and the Graphics' disposal.</summary>
    public class RenderGraphics : RenderObject
    {
        Bitmap mCanvas;

        public RenderGraphics(C1PrintDocument doc) : base(doc) { }

        /// <summary>A Graphics over this block's canvas, sized to the document's body width.</summary>
        public Graphics DrawBegin(bool clear)
        {
            if (mCanvas == null || clear)
            {
                SizeF s = Document.BodyAreaSize;
                mCanvas = new Bitmap(System.Math.Max(1, (int)s.Width), System.Math.Max(1, (int)(Height > 0 ? Height : s.Height / 4)));
            }
            return Graphics.FromImage(mCanvas);
        }

        /// <summary>The block takes the height of what is drawn on it.</summary>
        public bool AutoHeight { get; set; } = true;

        /// <summary>Ends drawing; what was drawn stays on the canvas.</summary>
        public void DrawEnd() { }

        /// <summary>The drawing stays with the table or document that shows it.</summary>
        public void Dispose() { }

        internal override float Measure(Graphics g, float width)
        {
            return mCanvas == null ? 0 : mCanvas.Height;
        }

        internal override void Draw(Graphics g, RectangleF area)
        {
            if (mCanvas != null) g.DrawImage(mCanvas, area.X, area.Y);
        }
    }
}
