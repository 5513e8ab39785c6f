// Stand-in for DevComponents DotNetBar's NavigationPane: a Windows Forms Panel with a navigation bar of pages.
using System.Windows.Forms;
namespace DevComponents.DotNetBar
{
    public class NavigationPane : Panel
    {
        public NavigationPane()
        {
            TitlePanel.Dock = DockStyle.Top;
            Controls.Add(TitlePanel);
        }

        /// <summary>The title above the shown panel.</summary>
        public PanelEx TitlePanel { get; } = new PanelEx();
        public SubItemsCollection Items { get; } = new SubItemsCollection();
        public int ItemPaddingTop { get; set; }
        public int ItemPaddingBottom { get; set; }
        public int NavigationBarHeight { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
