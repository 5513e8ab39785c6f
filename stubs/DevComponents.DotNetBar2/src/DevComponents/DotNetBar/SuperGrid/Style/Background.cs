// Stand-in for DevComponents SuperGrid's Background: the fill of a cell, from Color1 to Color2.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class Background
    {
        public Color Color1 { get; set; } = Color.Empty;
        public Color Color2 { get; set; } = Color.Empty;
    }
}
