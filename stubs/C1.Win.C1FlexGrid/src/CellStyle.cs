// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    /// <summary>A named look for cells; unset values come from the Normal style.</summary>
    public class CellStyle
    {
        public CellStyle(string name) { Name = name; }

        public string Name { get; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public bool WordWrap { get; set; }
        public TextAlignEnum TextAlign { get; set; } = TextAlignEnum.LeftCenter;
        public string Format { get; set; }
        public string ComboList { get; set; }
        public System.Type DataType { get; set; }
        public object UserData { get; set; }
        public CellBorder Border { get; } = new CellBorder();
    }
}
