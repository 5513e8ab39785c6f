// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Drawing;

namespace C1.C1PrintDocument
{
    /// <summary>A border line: its colour and width in points.</summary>
    public class LineDef
    {
        public LineDef() : this(Color.Black, 1) { }
        public LineDef(Color color, double width) { Color = color; Width = width; }

        public Color Color { get; set; }
        public double Width { get; set; }
    }
}
