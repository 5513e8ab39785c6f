// Stand-in for DevComponents DotNetBar's eDotNetBarStyle enumeration: the drawing style of a control; the stand-in draws all of them the Windows Forms way.
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2010,
        Metro,
        StyleManagerControlled,
        Office2007,
        Office2003,
        VS2005,
        VS2010,
        Windows7,
        StyleManagerControls = StyleManagerControlled
    }
}
