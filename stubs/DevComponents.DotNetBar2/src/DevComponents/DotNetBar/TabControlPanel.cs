// Stand-in for DevComponents DotNetBar's TabControlPanel: the page of one tab, a Windows Forms
// TabPage.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControlPanel : TabPage
    {
        public PanelStyle Style { get; } = new PanelStyle();
        public TabItem TabItem { get; set; }
        public System.Drawing.Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }
}
