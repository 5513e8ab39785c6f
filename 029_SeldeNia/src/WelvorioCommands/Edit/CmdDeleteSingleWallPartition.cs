/*
 * Deletes partition layers of one picked wall. A click resolves the picked object to its wall and
 * copies that wall into a buffer tree. It then asks whether to delete all layers or one, applies
 * the deletion through the inherited FindPartitionToDelete, and replaces the wall in the model
 * with the buffer under one undo entry. The command then returns to step 1, so more walls can be
 * handled one after another.
 */
using System;
using BeaverDll.Common;
using MCppLink;
using BeaverDll.View3D.XModel;
using SeldeNia.HrbCommands;
using SeldeNia.HRBForms.Walls;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdDeleteSingleWallPartition : CmdDeletePartition
    {
        /// <summary>
        /// ID of the last highlighted component, kept between mouse moves and passed by reference
        /// to HighligthTheWall.
        /// </summary>
        private int mOldCompoID = -1;

        public CmdDeleteSingleWallPartition(Plugin parentPlug)
            : base(parentPlug)
        {
            if (this.mPlugInHRB == null)
                return;

            this.mCommandText = mPlugInHRB.GetStringFromResMan("DeleteSingleWall"); 
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt"); 
            this.mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickExt; 
            mCmdStep = 1;

            parentPlug.Raltalia.SetWallDisplayFilter(true);
            base.SetHRBPickFilter();

        }

        internal override void SetFirstStep()
        {
            // The tree and the timber finder are fetched again on every click, so each deletion
            // works on the current model.
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            if (mTree == null)
            {
                this.SetStepsBack(2);
                return;
            }

            mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);

            SetSecondStep();
        }

        internal override void  SetSecondStep()
        {
            try
            {
                int nodeId = -1;

                if (mPlugInHRB.Raltalia.currentPickedObj == null)
                {
                    // Each failed check steps back by 1 and leaves the model unchanged, because
                    // the buffer tree is only created after all checks pass.
                    this.SetStepsBack(1);
                    return;
                }

                nodeId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (nodeId < 0)
                {
                    this.SetStepsBack(1);
                    return;
                }

                if (!mTree.NODE_SetAsCurrent(nodeId))
                {
                    this.SetStepsBack(1);
                    return;

                }

                // The picked ID may be a part inside the wall; it is replaced by the wall node's
                // ID.
                if (!mTimberFinder.FindHRBWallFromPickedID(ref nodeId))
                {
                    this.SetStepsBack(1);
                    return;
                }

                mPufferTree = new NCTreeStructW();
                // Only the wall's branch is copied. The copy's root is used to read the layers,
                // and together with the wall ID it is passed to the undo replacement.
                int structRootNodeId = mPufferTree.BOUGH_InsertNode(0, true, mTree, nodeId);
                int structCounterMax = mPufferTree.GetLastID();

                
                mWallLayers = mTimberFinder.GetWallLayers(structRootNodeId, mPufferTree);

                using (WithLayerToDeleteDlg wit = new WithLayerToDeleteDlg(IsCalledFromNemetschek))
                {
                    wit.ShowDialog();

                    if (wit.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        this.SetStepsBack(1);
                        return;
                    }

                    // The dialog's 1-based layer number becomes a 0-based index into this wall's
                    // layers.
                    FindPartitionToDelete(wit.mAllLayers, wit.mLayer - 1);
                }
                this.MakeUndoReplaceObject(mPufferTree, structRootNodeId, nodeId,
                                                    mPlugInHRB.GetStringFromResMan("DeleteSingleWall"), null, false, false);

                base.RefreshRaltaLiaBoxes();
                // Returning to step 1 keeps the command active for the next wall.
                mCmdStep = 1;
                ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    this.SetFirstStep();
                    break;
                default:
                    this.SetStepsBack(40);
                    break;
            }
        }

        internal override void OnRightClick_Window()
        {
            base.OnRightClick_Window();
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            this.HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
