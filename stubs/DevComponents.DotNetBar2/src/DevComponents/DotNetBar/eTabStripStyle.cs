// Stand-in for DevComponents DotNetBar's eTabStripStyle enumeration: the drawing style of a TabControl's tab strip.
namespace DevComponents.DotNetBar
{
    public enum eTabStripStyle
    {
        VS2008Document,
        Metro,
        Office2007Document,
        Office2010Backstage,
        OfficeMobile,
        OneNote,
        SimulatedTheme,
        VS2005,
        VS2005Dock,
        VS2008Dock,
        Vs2005Dock = VS2005Dock
    }
}
