// Stand-in for DevComponents DotNetBar's eStyleTextAlignment enumeration: the text alignment of an element style.
namespace DevComponents.DotNetBar
{
    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far
    }
}
