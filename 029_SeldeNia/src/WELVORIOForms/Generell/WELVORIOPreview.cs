using System.Drawing.Printing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Print preview of the loading plan
    /// </summary>
    public class WELVORIOPreview : PrintPreviewDialog
    {
        public WELVORIOPreview(Form owner, PrintDocument doc)
        {
            Owner = owner;
            Document = doc;
        }
    }
}
