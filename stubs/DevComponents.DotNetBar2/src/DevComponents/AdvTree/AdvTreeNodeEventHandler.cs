// Stand-in for DevComponents AdvTree's AdvTreeNodeEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
}
