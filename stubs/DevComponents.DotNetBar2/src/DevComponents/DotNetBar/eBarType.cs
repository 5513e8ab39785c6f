// Stand-in for DevComponents DotNetBar's eBarType: what kind of bar a Bar is.
namespace DevComponents.DotNetBar
{
    public enum eBarType
    {
        Toolbar,
        MenuBar,
        StatusBar,
        DockWindow
    }
}
