// Stand-in for DevComponents DotNetBar's PanelDockContainer: the panel a DockContainerItem shows.

namespace DevComponents.DotNetBar
{
    public class PanelDockContainer : PanelEx
    {
    }
}
