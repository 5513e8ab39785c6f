// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
        public Sheets Sheets { get { return Worksheets; } }
        public bool Saved { get; set; }

        public void Close(object saveChanges = null, object fileName = null, object routeWorkbook = null) { }
        public void SaveAs(object fileName) { }
    }
}
