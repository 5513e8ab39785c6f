// Stand-in for DevComponents DotNetBar's MarkupLinkClickEventHandler.
namespace DevComponents.DotNetBar
{
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);
}
