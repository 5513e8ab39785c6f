// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Drawing;

namespace C1.C1PrintDocument
{
    /// <summary>How a block or cell looks; unset values come from the parent.</summary>
    public class C1DocStyle
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color TextColor { get; set; } = Color.Black;
        public bool WordWrap { get; set; } = true;
        public double LineSpacing { get; set; } = 100;
        public AlignVertEnum TextAlignVert { get; set; }
        public AlignHorzEnum TextAlignHorz { get; set; }
        public AlignInParentHorzEnum AlignInParentHorz { get; set; }
        public AlignInParentVertEnum AlignInParentVert { get; set; }
        public Offsets Padding { get; } = new Offsets();
        public Offsets Spacing { get; } = new Offsets();
        public Borders Borders { get; } = new Borders();
        public ImageAlign ImageAlign { get; } = new ImageAlign();
    }
}
