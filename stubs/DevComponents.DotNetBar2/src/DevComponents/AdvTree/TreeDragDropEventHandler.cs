// Stand-in for DevComponents AdvTree's TreeDragDropEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
}
