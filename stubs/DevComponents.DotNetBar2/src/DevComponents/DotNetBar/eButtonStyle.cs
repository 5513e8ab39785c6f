// Stand-in for DevComponents DotNetBar's eButtonStyle enumeration: what a button item shows.
namespace DevComponents.DotNetBar
{
    public enum eButtonStyle
    {
        Default,
        ImageAndText
    }
}
