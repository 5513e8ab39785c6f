// Stand-in for DevComponents AdvTree's AdvTreeCellBeforeCheckEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void AdvTreeCellBeforeCheckEventHandler(object sender, AdvTreeCellBeforeCheckEventArgs e);
}
