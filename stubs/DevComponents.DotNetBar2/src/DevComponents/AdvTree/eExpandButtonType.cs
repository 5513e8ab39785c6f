// Stand-in for DevComponents AdvTree's eExpandButtonType enumeration: how the expand button of a
// node looks. The value is kept; the tree draws the Windows Forms way.
namespace DevComponents.AdvTree
{
    public enum eExpandButtonType
    {
        None,
        Rectangle,
        Ellipse,
        Image,
        Triangle
    }
}
