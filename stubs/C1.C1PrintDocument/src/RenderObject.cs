// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Drawing;

namespace C1.C1PrintDocument
{
    /// <summary>A block the document lays out and draws.</summary>
    public abstract class RenderObject
    {
        protected RenderObject(C1PrintDocument doc) { Document = doc; }

        public C1PrintDocument Document { get; }
        public C1DocStyle Style { get; } = new C1DocStyle();
        public bool AutoWidth { get; set; } = true;
        public double Width { get; set; }
        public string WidthStr { get; set; }
        public virtual double Height { get; set; }

        /// <summary>The height this block takes when drawn at the given width.</summary>
        internal abstract float Measure(Graphics g, float width);

        /// <summary>Draws the block into the given area.</summary>
        internal abstract void Draw(Graphics g, RectangleF area);

        internal Font EffectiveFont { get { return Style.Font ?? Document.DefaultFont; } }
    }
}
