// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Drawing;

namespace C1.C1PrintDocument
{
    /// <summary>A block showing an image, scaled into its area with its aspect kept.</summary>
    public class RenderImage : RenderObject
    {
        public RenderImage(C1PrintDocument doc) : base(doc) { }

        public Image Image { get; set; }

        internal override float Measure(Graphics g, float width)
        {
            if (Image == null) return 0;
            return Image.Width <= width ? Image.Height : Image.Height * width / Image.Width;
        }

        internal override void Draw(Graphics g, RectangleF area)
        {
            if (Image == null || area.Width <= 0 || area.Height <= 0) return;
            float f = System.Math.Min(1f, System.Math.Min(area.Width / Image.Width, area.Height / Image.Height));
            g.DrawImage(Image, area.X, area.Y, Image.Width * f, Image.Height * f);
        }
    }
}
