// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Worksheet.Range[cell1, cell2]: the block between two cells.</summary>
    public class RangeAccessor
    {
        public Range this[object cell1, object cell2 = null] { get { return new Range(); } }
    }
}
