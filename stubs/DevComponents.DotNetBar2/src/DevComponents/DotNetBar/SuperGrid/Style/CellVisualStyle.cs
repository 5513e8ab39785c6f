// Stand-in for DevComponents SuperGrid's CellVisualStyle: font, alignment and background of a
// cell; values not set are taken from the panel.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class CellVisualStyle
    {
        public Font Font { get; set; }
        public Alignment Alignment { get; set; }
        public Background Background { get; set; } = new Background();
        public Padding ImagePadding { get; set; }
        public Padding Margin { get; set; }
        public Alignment ImageAlignment { get; set; }
        public ImageOverlay ImageOverlay { get; set; }
    }
}
