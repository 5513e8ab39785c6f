// Stand-in for DevComponents AdvTree's CellEditEventHandler.
namespace DevComponents.AdvTree
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
}
