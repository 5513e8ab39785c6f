// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    /// <summary>The border line of cells of a style.</summary>
    public class CellBorder
    {
        public Color Color { get; set; } = Color.Empty;
        public int Width { get; set; } = 1;
    }
}
