// Stand-in for DevComponents AdvTree's TreeDragDropEventArgs: a node dragged from one parent to
// another; BeforeNodeDrop handlers may cancel the move.
namespace DevComponents.AdvTree
{
    public class TreeDragDropEventArgs : AdvTreeNodeCancelEventArgs
    {
        public TreeDragDropEventArgs(eTreeAction action, Node node, Node oldParentNode, Node newParentNode)
            : base(action, node)
        {
            OldParentNode = oldParentNode;
            NewParentNode = newParentNode;
        }

        /// <summary>The nodes dragged: the one node of the event.</summary>
        public Node[] Nodes
        {
            get { return new[] { Node }; }
        }

        public Node OldParentNode { get; }
        public Node NewParentNode { get; }

        /// <summary>Index in the new parent of the node the dropped node will follow.</summary>
        public int InsertPosition { get; set; }
    }
}
