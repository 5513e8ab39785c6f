// Stand-in for DevComponents DotNetBar's ExpandablePanel: a panel with a title bar that collapses and expands it.

namespace DevComponents.DotNetBar
{
    public class ExpandablePanel : PanelEx
    {
        public PanelStyle TitleStyle { get; } = new PanelStyle();
        public int TitleHeight { get; set; }
        public bool ExpandButtonVisible { get; set; } = true;
        public eCollapseDirection CollapseDirection { get; set; }
    }
}
