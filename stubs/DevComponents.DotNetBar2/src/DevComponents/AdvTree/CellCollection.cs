// Stand-in for DevComponents AdvTree's CellCollection: the cells of a node, the node's own text
// first.
using System.Collections.Generic;

namespace DevComponents.AdvTree
{
    public class CellCollection : List<Cell>
    {
    }
}
