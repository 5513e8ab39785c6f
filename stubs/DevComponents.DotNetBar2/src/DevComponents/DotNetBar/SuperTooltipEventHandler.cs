// Stand-in for DevComponents DotNetBar's SuperTooltipEventHandler.
namespace DevComponents.DotNetBar
{
    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);
}
