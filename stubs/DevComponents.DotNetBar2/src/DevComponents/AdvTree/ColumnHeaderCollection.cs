// Stand-in for DevComponents AdvTree's ColumnHeaderCollection: the columns of an AdvTree.
using System.Collections.Generic;

namespace DevComponents.AdvTree
{
    public class ColumnHeaderCollection : List<ColumnHeader>
    {
    }
}
