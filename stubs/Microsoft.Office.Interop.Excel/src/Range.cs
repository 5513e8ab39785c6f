// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        /// <summary>Cells[row, col]: one cell; assigning sets its value.</summary>
        public dynamic this[object row, object col = null]
        {
            get { return new Range(); }
            set { }
        }

        public object Value { get; set; }
        public object Value2 { get; set; }
        public object Formula { get; set; }
        public object FormulaLocal { get; set; }
        public object FormulaArray { get; set; }
        public object NumberFormat { get; set; }
        public object NumberFormatLocal { get; set; }
        public dynamic ColumnWidth { get; set; }
        public object RowHeight { get; set; }
        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object WrapText { get; set; }
        public dynamic Width { get; set; }
        public dynamic Height { get; set; }
        public dynamic Left { get; set; }
        public dynamic Top { get; set; }
        public Interior Interior { get; } = new Interior();
        public Borders Borders { get; } = new Borders();
        public Font Font { get; } = new Font();
        public Range EntireColumn { get { return this; } }
        public Range EntireRow { get { return this; } }

        public object Merge(object across = null) { return null; }
        public object AutoFit() { return null; }
    }
}
