// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get; } = new Range();
        public Range Columns { get; } = new Range();
        public Range Rows { get; } = new Range();
        public RangeAccessor Range { get; } = new RangeAccessor();
        public Shapes Shapes { get; } = new Shapes();

        public void Activate() { }
    }
}
