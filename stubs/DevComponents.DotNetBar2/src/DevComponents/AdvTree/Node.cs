// Stand-in for DevComponents AdvTree's Node: a Windows Forms TreeNode.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class Node : TreeNode
    {
    }
}
