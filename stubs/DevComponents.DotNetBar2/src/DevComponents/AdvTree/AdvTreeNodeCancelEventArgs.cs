// Stand-in for DevComponents AdvTree's AdvTreeNodeCancelEventArgs: a node event that the
// handler may cancel.
namespace DevComponents.AdvTree
{
    public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
    {
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node)
        {
        }

        public bool Cancel { get; set; }
    }
}
