// Stand-in for DevComponents DotNetBar's NavigationPanePanel: one page of a NavigationPane.

namespace DevComponents.DotNetBar
{
    public class NavigationPanePanel : PanelEx
    {
        /// <summary>The button of the navigation pane that shows this panel.</summary>
        public BaseItem ParentItem { get; set; }
    }
}
