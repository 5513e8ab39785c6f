// Stand-in for DevComponents DotNetBar's eImagePosition enumeration: where a label's image stands by its text.
namespace DevComponents.DotNetBar
{
    public enum eImagePosition
    {
        Left,
        Right
    }
}
