using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Printer name, a flag for taking the printer's settings, and paper height and width, which
    /// default to 0.297 by 0.21.
    /// </summary>
    public class ProjectOptionsDlg
    {
        public string msPrinterName = "";
        public bool mbTakePrinterSettings;
        public double mPaperHeight = 0.297;
        public double mPaperWidth = 0.21;
    }
}
