using System;
using System.Xml;
using BeaverDll.Common;
using BeaverRes;
using MCppLink;

namespace TimberConnectionSystem.ConnectSys
{
    /// <summary>
    /// Class for creating a single free timber.
    /// </summary>
    internal class FreeConnection : Base
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parID">Parent ID.</param>
        /// <param name="StrMan">String Manager.</param>
        public FreeConnection(int parID, StringManager StrMan) : base(parID, StrMan, false)
        {
        }

        /// <summary>
        /// Creation from an XML node is not supported for free connections.
        /// </summary>
        /// <param name="node">XML node.</param>
        /// <param name="oriTree">Tree with timber data.</param>
        /// <param name="dock">The connection of the timber to the other timber.</param>
        /// <returns>Always null.</returns>
        public override NCTreeStructW Create(XmlNode node, NCTreeStructW oriTree, DockingInfo dock)
        {
            return null;
        }

        /// <summary>
        /// Create a one free timber.
        /// </summary>
        /// <param name="name">Name of connection.</param>
        /// <param name="oriTree">Tree with timber data.</param>
        /// <param name="dock">The connection of the timber to the other timber.</param>
        /// <returns>Created tree.</returns>
        public override NCTreeStructW Create(string name, NCTreeStructW oriTree, DockingInfo dock)
        {
            try
            {
                // Every failed step returns null without undoing earlier work, so a failure after
                // the logical client is created leaves it in the tree.
                if (!mTree.NODE_SelectTimberConnection(name)) return null;
                if (!oriTree.NODE_SetAsCurrent(mParentId)) return null;
                // The placement matrix is taken from the parent of the node mParentId, not from
                // that node itself.
                int placement_order = oriTree.NODE_GetParentID();
                Matrix43W matPlacement = oriTree.NODE_GetMatrix(placement_order);

                // The helper part is created at the parent's matrix; 0 is passed as its first
                // argument and "helpode" as its name.
                int logId = mTree.NODE_CreateLogicalClient(0, "helpode", matPlacement); //create wooden part (logical) in the tree

                // The physical part copied from oriTree is hung under the new logical client so it
                // inherits that placement.
                int partId = mTree.BOUGH_InsertNode(logId, false, oriTree, mParentId); //insert the wooden part (physical) into the wooden part (logical) in the tree
                if (!mTree.NODE_SetAsCurrent(partId)) return null;

                Matrix43W cur = mTree.NODE_GetCurrentMatrix(); //get the matrix of the current node
                // Must follow NODE_SetAsCurrent(partId), since the current matrix read above
                // belongs to the inserted part.
                GetAxisPointLokal(mTree, partId, cur);


                // Placed at the origin with an X-axis direction and zero angles, relative to the
                // part made current above.
                int pl3 = mTree.NODE_PlaceComponent(name, new XYZW(), new XYZW(1, 0, 0), 0.0, 0.0, 0.0); //add connection dynamically.
                mlogicalPartIDs.Add(pl3);

                // Only the connection node is mirrored into the view tree; the helper part is not.
                int nId3 = mDlgViewTree.BOUGH_InsertNode(0, false, mTree, pl3); //insert the connection into the NCViewTree
                mDlgViewTree.NODE_SetAsCurrent(nId3);

                return mTree;
            }
            catch (Exception exc)
            {
                // Errors are recorded rather than rethrown, so callers see only a null result.
                Globals.AddError(exc);
                return null;
            }
        }

    }
}
