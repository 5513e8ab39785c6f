// Stand-in for DevComponents AdvTree's NodeConnector: the look of the lines between tree nodes.
// The value is kept; the tree draws its lines the Windows Forms way.
using System.Drawing;

namespace DevComponents.AdvTree
{
    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }
}
