// Stand-in for DevComponents AdvTree's TreeNodeMouseEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
}
