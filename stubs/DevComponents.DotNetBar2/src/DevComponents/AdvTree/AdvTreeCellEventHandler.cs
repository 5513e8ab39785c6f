// Stand-in for DevComponents AdvTree's AdvTreeCellEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
}
