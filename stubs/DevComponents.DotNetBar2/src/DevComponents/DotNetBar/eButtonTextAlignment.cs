// Stand-in for DevComponents DotNetBar's eButtonTextAlignment enumeration: the alignment of a ButtonX's text.
namespace DevComponents.DotNetBar
{
    public enum eButtonTextAlignment
    {
        Center,
        Left
    }
}
