// Stand-in for DevComponents DotNetBar's eBorderType enumeration: the border of a panel style.
namespace DevComponents.DotNetBar
{
    public enum eBorderType
    {
        None,
        SingleLine,
        Etched,
        RaisedInner
    }
}
