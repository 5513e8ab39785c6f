// Stand-in for DevComponents AdvTree's NodeCollection: the child nodes of a tree or node, kept
// in the Windows Forms TreeNodeCollection they wrap.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class NodeCollection : CollectionBase
    {
        private readonly TreeNodeCollection mNodes;

        public NodeCollection(TreeNodeCollection nodes)
        {
            mNodes = nodes;
            // As a CollectionBase the collection lists the nodes it was made over.
            foreach (TreeNode node in nodes)
                InnerList.Add(node);
        }

        public new int Count
        {
            get { return mNodes.Count; }
        }

        public Node this[int index]
        {
            get { return (Node)mNodes[index]; }
        }

        public int Add(Node node)
        {
            return mNodes.Add(node);
        }

        public void AddRange(Node[] nodes)
        {
            mNodes.AddRange(nodes);
        }

        public void Insert(int index, Node node)
        {
            mNodes.Insert(index, node);
        }

        public void Remove(Node node)
        {
            mNodes.Remove(node);
        }

        public new void RemoveAt(int index)
        {
            mNodes.RemoveAt(index);
        }

        public int IndexOf(Node node)
        {
            return mNodes.IndexOf(node);
        }

        public bool Contains(Node node)
        {
            return mNodes.Contains(node);
        }

        public new void Clear()
        {
            mNodes.Clear();
        }

        /// <summary>
        /// Sorts the nodes and, below them, their child nodes by their text.
        /// </summary>
        public void Sort()
        {
            Node[] nodes = new Node[Count];
            mNodes.CopyTo(nodes, 0);
            Array.Sort(nodes, (a, b) => string.Compare(a.Text, b.Text));
            mNodes.Clear();
            mNodes.AddRange(nodes);
            foreach (Node node in nodes)
                node.Nodes.Sort();
        }

        /// <summary>The nodes of that name, with searchAllChildren also those below.</summary>
        public Node[] Find(string key, bool searchAllChildren)
        {
            return Array.ConvertAll(mNodes.Find(key, searchAllChildren), n => (Node)n);
        }

        public new IEnumerator GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }
    }
}
