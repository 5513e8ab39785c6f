// Stand-in for DevComponents DotNetBar's DockSite: a Windows Forms Panel along a side of a form that holds docked bars.
using System.Windows.Forms;
namespace DevComponents.DotNetBar
{
    public class DockSite : Panel
    {
        private DocumentDockContainer mDocumentDockContainer;

        /// <summary>The layout of the site's bars; setting it puts the bars into the site.</summary>
        public DocumentDockContainer DocumentDockContainer
        {
            get { return mDocumentDockContainer; }
            set
            {
                mDocumentDockContainer = value;
                if (value != null)
                    value.AddBarsTo(this);
            }
        }

        public void RecalcLayout()
        {
            PerformLayout();
        }
    }
}
