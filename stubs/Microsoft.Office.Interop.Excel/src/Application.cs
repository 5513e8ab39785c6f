// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        /// <summary>Excel is not installed here: starting it fails.</summary>
        public Application()
        {
            throw new COMException("Microsoft Excel is not available on this machine.");
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public Workbook ActiveWorkbook { get; set; }
        public Worksheet ActiveSheet { get; set; }

        public void Quit() { }
    }
}
