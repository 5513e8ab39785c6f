// Stand-in for DevComponents AdvTree's AdvTreeNodeCancelEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
}
