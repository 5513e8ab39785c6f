// Stand-in for DevComponents DotNetBar's eCheckBoxPosition enumeration: where a CheckBoxX's box stands by its text.
namespace DevComponents.DotNetBar
{
    public enum eCheckBoxPosition
    {
        Left,
        Right,
        Top
    }
}
