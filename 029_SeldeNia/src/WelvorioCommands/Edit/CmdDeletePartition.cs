/*
 * Removes wall partition layers from the walls below a parent node of the model tree.
 * DeletePartition copies the branch under the parent into a buffer tree and collects the walls
 * found there. A dialog then asks whether to delete all layers or one, and each wall is handled
 * through FindPartitionToDelete. The original branch is finally replaced by the buffer through an
 * undo entry. When the first constructor's flag is set, the tree given by SetTree is edited
 * directly, with no undo entry and no refresh. Subclasses reuse the protected fields and
 * FindPartitionToDelete.
 */
using System;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HrbWalls;
using MCppLink;
using SeldeNia.HrbCommands;
using SeldeNia.CommonHRB;
using VelveRix;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdDeletePartition : CommandBase
    {
        /// <summary>
        /// Working tree. DeletePartition takes it from the host on each call unless the flag is
        /// set; in that case SetTree must have supplied it first.
        /// </summary>
        protected NCTreeStructW mTree = null;
        /// <summary>
        /// Buffer tree that every deletion is applied to; when the flag is set it is the same
        /// object as mTree.
        /// </summary>
        protected NCTreeStructW mPufferTree = null;
        /// <summary>
        /// Layer node IDs of the wall being processed. FindPartitionToDelete reads them, so they
        /// must be set before each call.
        /// </summary>
        protected longArrayW mWallLayers = null;

        protected TimberFinderFromTree mTimberFinder = null;

        /// <summary>
        /// Parent node whose walls are processed; it is the tree root unless the third constructor
        /// sets it.
        /// </summary>
        private int mParId = SeldeNia.DraviVio.TreeHelper.ROOT;

        /// <summary>
        /// With the flag set, the constructor returns before setting the command text or the wall
        /// display filter.
        /// </summary>
        public CmdDeletePartition(bool isCalledFromNemetschek, Plugin parentplug)
            : base(isCalledFromNemetschek, parentplug)
        {
            if (this.mPlugInHRB == null)
                return;

            if (isCalledFromNemetschek)
                return;

            this.mCommandText = mPlugInHRB.GetStringFromResMan("DeleteAllWalls");

            parentplug.Raltalia.SetWallDisplayFilter(true);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CmdDeletePartition(Plugin parentplug)
            : base(parentplug)
        {
            if (this.mPlugInHRB == null)
                return;

            this.mCommandText = mPlugInHRB.GetStringFromResMan("DeleteAllWalls"); 
            parentplug.Raltalia.SetWallDisplayFilter(true);
        }

        public CmdDeletePartition(Plugin parentplug, int parId)
            : base(parentplug)
        {
            if (this.mPlugInHRB == null)
                return;
            this.mCommandText = mPlugInHRB.GetStringFromResMan("DeleteAllWalls"); 
            mParId = parId;
            parentplug.Raltalia.SetWallDisplayFilter(true);
        }

        public bool DeletePartition()
        {
            try
            {
                if (!IsCalledFromNemetschek)
                    mTree = mPlugInHRB.Raltalia.getNCTreeStruct;

                if (mTree == null)
                    return false;

                mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);

                // When the flag is set, parId and nodeId both stay 0, so the wall search starts at
                // node 0 of the supplied tree.
                int parId = 0;
                if (!IsCalledFromNemetschek)
                    parId = mParId;

                if (parId < 0)
                    return false;

                int nodeId = 0;
                if (!IsCalledFromNemetschek)
                {
                    mPufferTree = new NCTreeStructW();
                    // The branch under parId is copied into the empty buffer tree. The returned ID
                    // is the copy's root, which is later passed with parId to
                    // MakeUndoReplaceObject.
                    nodeId = mPufferTree.BOUGH_InsertNode(0, true, mTree, parId);
                }
                else
                    mPufferTree = mTree;

                longArrayW wallids = mTimberFinder.GetHRBWalls(nodeId, mPufferTree);

                if (wallids == null)
                    return false;

                // One dialog choice applies to every wall found: either all layers, or the single
                // layer whose 1-based number the dialog returns, turned into a 0-based index. For
                // example, choosing layer 2 deletes item 1 of each wall's layer list.
                using (WithLayerToDeleteDlg wit = new WithLayerToDeleteDlg(IsCalledFromNemetschek))
                {
                    wit.ShowDialog();

                    if (wit.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                        return false;

                    for (int i = 0; i < wallids.Count; i++)
                    {
                        // A wall that cannot be made current in the buffer is skipped, and the
                        // loop goes on.
                        if (!mPufferTree.NODE_SetAsCurrent(wallids.ItemVal(i)))
                            continue;

                        mWallLayers = mTimberFinder.GetWallLayers(wallids.ItemVal(i), mPufferTree);

                        FindPartitionToDelete(wit.mAllLayers, wit.mLayer - 1);
                    }
                }

                // When the flag is set, the edited tree is handed back through mTree and the
                // method returns before any undo entry or redraw.
                if (IsCalledFromNemetschek)
                {
                    mTree = mPufferTree;
                    return true;
                }

                // The buffer branch replaces the original under parId as one undoable step, and
                // then the solid model and the boxes are redrawn.
                base.MakeUndoReplaceObject(mPufferTree, nodeId, parId,
                                                    mPlugInHRB.GetStringFromResMan("DeletePartition"), null, false, false);
                mPlugInHRB.Raltalia.RefreshSolidModelFromPlugin(false);
                base.RefreshRaltaLiaBoxes();

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        protected bool FindPartitionToDelete(bool allLayers, int layerIndex)
        {
            try
            {
                // A wall without layers shows a message and returns false; the loop in
                // DeletePartition ignores the result and moves on to the next wall.
                int layers = mWallLayers.Count;
                if (layers < 1)
                {
                    MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoPartition")); 
                    return false;
                }
                // Either the whole layer list or only the layer at layerIndex is passed on, so
                // layerIndex must lie within mWallLayers when a single layer is chosen.
                if (allLayers)
                {
                    WallFactory.DeletePartition(mPlugInHRB, mPufferTree, mWallLayers);
                }
                else
                {
                    WallFactory.DeletePartition(mPlugInHRB, mPufferTree, mWallLayers.ItemVal(layerIndex));
                }
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex.Message); 
                return false;
            }
        }

        /// <summary>
        /// Collects the timber node IDs under a control node, picking the timber types by the
        /// machine number and looking them up in the buffer tree. Machine numbers without a case
        /// return null.
        /// </summary>
        private longArrayW GetToDeleteTimbers(int id, int machineNumber)
        {
            longArrayW toDelTimbers = null;
            switch (machineNumber)
            {
                // Stud, point and offset lists are merged: the first non-null list becomes the
                // result and the others are appended to it. The result is null only when the stud
                // and point lookups both return null and the offset lookup returns null or an
                // empty list.
                case eMachineNumbers.CONTROL_GLBSTEEL: 
                    toDelTimbers = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.STUD, mPufferTree);
                    longArrayW fixPointss = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.POINT, mPufferTree);
                    longArrayW offsetss = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.OFFSET, mPufferTree);
                    if (toDelTimbers != null)
                    {
                        if (fixPointss != null && fixPointss.Count > 0)
                        {
                            for (int i = 0; i < fixPointss.Count; i++)
                            {
                                toDelTimbers.Add(fixPointss.ItemVal(i));
                            }
                        }
                        if (offsetss != null && offsetss.Count > 0)
                        {
                            for (int i = 0; i < offsetss.Count; i++)
                            {
                                toDelTimbers.Add(offsetss.ItemVal(i));
                            }
                        }
                    }
                    else
                    {
                        if (fixPointss != null)
                        {
                            toDelTimbers = fixPointss;
                            if (offsetss != null && offsetss.Count > 0)
                            {
                                for (int i = 0; i < offsetss.Count; i++)
                                {
                                    toDelTimbers.Add(offsetss.ItemVal(i));
                                }
                            }
                        }
                        else
                        {
                            if (offsetss != null && offsetss.Count > 0)
                                toDelTimbers = offsetss;
                        }
                    }
                    break;
                case eMachineNumbers.CONTROL_TIMBER:
                    toDelTimbers = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.JOIST, mPufferTree);
                    break;
                case eMachineNumbers.CONTROL_SAFETY:
                    toDelTimbers = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.PUFFERPLATE, mPufferTree);
                    break;
                case eMachineNumbers.CONTROL_CLT:
                    toDelTimbers = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.CLTPARTITION, mPufferTree);
                    break;
                case eMachineNumbers.CONTROL_XLAM:
                    toDelTimbers = mTimberFinder.GetTimbers(id, (int)eMachineNumbers.XLAM, mPufferTree);
                    break;
                default:
                    break;
            }
            return toDelTimbers;
        }

        /// <summary>
        /// Deletes each listed node from the buffer tree; an empty list returns false and changes
        /// nothing.
        /// </summary>
        protected bool DeletePartition(longArrayW timbers)
        {
            int count = timbers.Count;
            if (count < 1)
                return false;


            for (int i = 0; i < count; i++)
            {
                int id = timbers.ItemVal(i);
                mPufferTree.BOUGH_Delete(id);
            }

            return true;
        }

        /// <summary>
        /// Supplies the working tree for flag-set mode; it must be called before DeletePartition.
        /// </summary>
        public void SetTree(NCTreeStructW tree)
        {
            mTree = tree;
        }
    }
}
