// Stand-in for DevComponents DotNetBar's BaseItemControl: what the DotNetBar controls that draw
// an item (CheckBoxX) share, their background style. The stand-in's controls derive from the
// Windows Forms controls, so it is the interface they implement.
namespace DevComponents.DotNetBar
{
    public interface BaseItemControl
    {
        ElementStyle BackgroundStyle { get; }
    }
}
