// Stand-in for DevComponents AdvTree's AdvTreeNodeEventArgs: the node a tree event is about.
using System;

namespace DevComponents.AdvTree
{
    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(Node node)
        {
            Node = node;
        }

        public AdvTreeNodeEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        public eTreeAction Action { get; set; }
        public Node Node { get; }
    }
}
