// Stand-in for DevComponents DotNetBar's eButtonColor enumeration: the colour table of a ButtonX.
namespace DevComponents.DotNetBar
{
    public enum eButtonColor
    {
        OrangeWithBackground,
        Office2007WithBackground,
        BlueWithBackground,
        Blue,
        OfficeBlue,
        BlueOrb,
        Magenta,
        Flat,
        Orange
    }
}
