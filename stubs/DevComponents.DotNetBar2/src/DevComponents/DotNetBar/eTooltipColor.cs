// Stand-in for DevComponents DotNetBar's eTooltipColor enumeration: the colour table of a super tooltip.
namespace DevComponents.DotNetBar
{
    public enum eTooltipColor
    {
        System,
        Yellow,
        Blue,
        Gray,
        Magenta,
        Lemon,
        Flower,
        Fuchsia,
        Office2003,
        Office2007,
        VistaNoColor
    }
}
