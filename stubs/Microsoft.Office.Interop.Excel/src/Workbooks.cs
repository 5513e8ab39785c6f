// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        readonly List<Workbook> mItems = new List<Workbook>();

        public int Count { get { return mItems.Count; } }

        public Workbook Add(object template = null)
        {
            Workbook wb = new Workbook();
            mItems.Add(wb);
            return wb;
        }
    }
}
