// Stand-in for DevComponents DotNetBar's SuperTabControlPanel: the page of one tab, a Windows
// Forms TabPage.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControlPanel : TabPage
    {
        public SuperTabItem TabItem { get; set; }
    }
}
