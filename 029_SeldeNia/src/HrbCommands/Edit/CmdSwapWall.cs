/*
 * Turns a picked wall around by 180 degrees and mirrors its windows and doors along its length. A
 * click in step 1 runs SetFirstStep, which resolves the picked object to its wall and calls
 * SetSecondStep. That method copies the wall into mPufferTree and, where SwapWallDlg is shown,
 * asks whether to turn the whole wall or to turn it about one layer. It then rewrites the copy's
 * movements, rebuilds its openings and partition timbers, and hands the result to
 * MakeUndoReplaceObject. The command returns to step 1, so further walls can be swapped, and mouse
 * moves highlight the wall under the cursor.
 */
using SeldeNia.DraviVio;
namespace SeldeNia.HrbCommands.Edit
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using SeldeNia;
    using SeldeNia.CommonHRB;
    using SeldeNia.HrbWalls;
    using SeldeNia.HRBForms.Walls;
    using MCppLink;
    using System;
    using System.Windows.Forms;

    public class CmdSwapWall : CommandBase
    {
        // Fields
        private bool mSwapCompleteWall = true;
        /// <summary>
        /// A 1-based index into the wall's layers, set by the dialog and used only by
        /// SwapWallWithFixLayer.
        /// </summary>
        private int mLayerNumber = 0;
        /// <summary>
        /// The copy of the picked wall that all edits go to; it is created anew in each
        /// SetSecondStep, with its node ID in mPufferID.
        /// </summary>
        private NCTreeStructW mPufferTree = null;
        private int mPufferID = -1;
        private int mPickedID = -1;
        /// <summary>
        /// Passed by ref to HighligthTheWall so the highlight state carries over between mouse
        /// moves.
        /// </summary>
        private int mOldCompoID = -1;
        private TimberFinderFromTree mTimberFinder = null;

        // Methods
        public CmdSwapWall(Plugin parentplug) : base(parentplug)
        {
            // Without a plugin nothing is set up, and SetFirstStep later steps back.
            if (base.mPlugInHRB != null)
            {
                this.mCommandText = base.mPlugInHRB.GetStringFromResMan("SwapWall");
                string stringFromResMan = base.mPlugInHRB.GetStringFromResMan("ClickExt");
                this.mStepText1 = base.mPlugInHRB.GetStringFromResMan("SelectWall") + stringFromResMan;
                this.mCmdStep = 1;
                parentplug.Raltalia.SetWallDisplayFilter(true);
                base.SetHRBPickFilter();
            }
        }

        /// <summary>
        /// Steps back two when the plugin or its tree is missing. Otherwise a picked object with a
        /// tree ID of 0 or more that resolves to a wall starts the swap at once; any other click
        /// does nothing.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                this.mTimberFinder = null;
                if (base.mPlugInHRB == null)
                {
                    base.SetStepsBack(2);
                }
                else if (base.mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    base.SetStepsBack(2);
                }
                else
                {
                    this.mTimberFinder = new TimberFinderFromTree(base.mPlugInHRB.Raltalia.getNCTreeStruct, base.mPlugInHRB);
                    int num = -1;
                    this.mPickedID = -1;
                    if (base.mPlugInHRB.Raltalia.currentPickedObj!=null)
                    {
                        num = base.mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                        if (num >= 0)
                        {
                            // num is replaced by the wall's ID through the ref argument.
                            if (this.mTimberFinder.FindHRBWallFromPickedID(ref  num))
                            {
                                this.mPickedID = num;
                                this.SetSecondStep();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        internal override void SetSecondStep()
        {
            try
            {
                this.mPufferTree = new NCTreeStructW();
                // The original ID stays in mPickedID so the replace can swap the edited copy in
                // for it.
                this.mPufferID = this.mPufferTree.BOUGH_InsertNode(0, true, base.mPlugInHRB.Raltalia.getNCTreeStruct, this.mPickedID);
                if (this.InitializeSwapWallMembers())
                {
                    NCTreeStructW inPutTree = null;
                    if (this.mSwapCompleteWall)
                    {
                        inPutTree = this.SwapCompleteWall(this.mPickedID);
                    }
                    else
                    {
                        inPutTree = this.SwapWallWithFixLayer(this.mPickedID);
                    }
                    // With a null result no replace is made and the step is not reset.
                    if (inPutTree != null)
                    {
                        this.MakeUndoReplaceObject(inPutTree, this.mPufferID, this.mPickedID, base.mPlugInHRB.GetStringFromResMan("SwapWall"), null, false, false);
                        base.RefreshRaltaLiaBoxes();
                        // Returns to step 1 so the next click can pick another wall.
                        this.mCmdStep = 1;
                        this.ShowCommandAndStatus();
                    }
                }
                else
                {
                    // A cancelled dialog steps back one.
                    base.SetStepsBack(1);
                    this.ShowCommandAndStatus();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // Only step 1 is handled; any other step calls SetStepsBack(40).
            switch (this.mCmdStep)
            {
                case 1:
                    this.SetFirstStep();
                    return;
            }
            base.SetStepsBack(40);
        }

        internal override void OnRightClick_Window()
        {
            base.OnRightClick_Window();
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (this.mCmdStep)
                {
                    case 1:
                        // A highlight is attempted only in step 1 and only while something is
                        // under the cursor.
                        if (base.mPlugInHRB.Raltalia.currentPickedObj != null)
                        {
                            base.HighligthTheWall(base.mPlugInHRB.Raltalia.currentPickedObj, ref this.mOldCompoID);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// The dialog is shown only when one of the three IDs 0x1b59, 0x1b6c or 0x1b5e is available
        /// from mSounder; otherwise the complete wall is swapped. Returns false only on Cancel.
        /// Without the dialog mLayerNumber keeps its earlier value, which the complete swap does
        /// not use.
        /// </summary>
        private bool InitializeSwapWallMembers()
        {
            if (base.mPlugInHRB.mSounder.IsSoundAvailable(0x1b59) || base.mPlugInHRB.mSounder.IsSoundAvailable(0x1b6c) || base.mPlugInHRB.mSounder.IsSoundAvailable(0x1b5e))
            {
                using (SwapWallDlg dlg = new SwapWallDlg())
                {
                    dlg.ShowDialog();
                    if (dlg.DialogResult == DialogResult.Cancel)
                    {
                        return false;
                    }
                    this.mSwapCompleteWall = dlg.SwapCompleteWall;
                    this.mLayerNumber = dlg.LayerNumber;
                }
            }
            else
            {
                this.mSwapCompleteWall = true;
            }
            return true;
        }

        /// <summary>
        /// Moves the copy to NewP2 of the ray from GetWallInsidePoints and turns it by its current
        /// angle plus 180, so 90 becomes 270. Returns null when no ray is found or the node cannot
        /// be made current.
        /// </summary>
        private NCTreeStructW SwapCompleteWall(int wallId)
        {
            try
            {
                EqRay ray = this.mTimberFinder.GetWallInsidePoints(this.mPufferID, this.mPufferTree);
                if (ray == null)
                {
                    return null;
                }
                VecXYZ newP = ray.NewP2;
                TimberParams params2 = this.mTimberFinder.GetTimberParams(this.mPufferID, this.mPufferTree);
                double dAngle = 0.0;
                this.mTimberFinder.GetAngleMovements(ref dAngle, this.mPufferID, this.mPufferTree);
                dAngle += 180.0;
                if (!this.mPufferTree.NODE_SetAsCurrent(this.mPufferID))
                {
                    return null;
                }
                // Movements are replaced in order: first the type 2 rotation about Z, then the
                // type 1 translation.
                this.mPufferTree.NODE_MovementsClear();
                Matrix43W newMat = this.mPufferTree.NODE_GetCurrentMatrix();
                this.mPufferTree.NODE_MovementAdd(2, "0.0", "0.0", dAngle.ToString());
                this.mPufferTree.NODE_MovementAdd(1, newP.X.ToString(), newP.Y.ToString(), newP.Z.ToString());
                return this.ComputeNewAperturePositionInWall(params2.length);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Works like SwapCompleteWall, but the new point comes from an axis offset by twice the
        /// second value read from the chosen layer's point movements; for 40 the offset is 80.
        /// Returns null when the wall has no layers or mLayerNumber lies outside 1 to their count,
        /// so 3 fails on a wall with two layers.
        /// </summary>
        private NCTreeStructW SwapWallWithFixLayer(int wallId)
        {
            try
            {
                TimberParams params2 = this.mTimberFinder.GetTimberParams(this.mPufferID, this.mPufferTree);
                longArrayW item = this.mTimberFinder.GetWallLayers(this.mPufferID, this.mPufferTree);
                if ((item == null) || (item.Count < 1))
                {
                    return null;
                }
                if ((this.mLayerNumber < 1) || (this.mLayerNumber > item.Count))
                {
                    return null;
                }
                int id = item.ItemVal(this.mLayerNumber - 1);
                double num2 = 0;
                double num3 = 0;
                double num4 = 0;
                 TreeHelper.GetPointMovements(ref  num2, ref  num3, ref  num4, id, this.mPufferTree);
                EqRay ray = this.GetLayerCenterToWallPoints((num3 * 2.0));
                if (ray == null)
                {
                    return null;
                }
                VecXYZ newP = ray.NewP2;
                double dAngle = 0.0;
                this.mTimberFinder.GetAngleMovements(ref dAngle, this.mPufferID, this.mPufferTree);
                dAngle += 180.0;
                if (!this.mPufferTree.NODE_SetAsCurrent(this.mPufferID))
                {
                    return null;
                }
                this.mPufferTree.NODE_MovementsClear();
                this.mPufferTree.NODE_MovementAdd(2, "0.0", "0.0", dAngle.ToString());
                this.mPufferTree.NODE_MovementAdd(1, newP.X.ToString(), newP.Y.ToString(), newP.Z.ToString());
                return this.ComputeNewAperturePositionInWall(params2.length);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return null;
            }
        }

        /// <summary>
        /// Mirrors each opening along the wall with new position = length - position - width.
        /// Example: in a wall 5000 long, a window at 1000 with width 1200 moves to 2800, keeping
        /// the same gap to the other end. Existing openings and partition timbers are deleted
        /// before the mirrored ones are inserted.
        /// </summary>
        private NCTreeStructW ComputeNewAperturePositionInWall(double wallLenght)
        {
            try
            {
                WindowCollection winCollection = new WindowCollection();
                DoorCollection doorCollection = new DoorCollection();
                winCollection = this.mTimberFinder.InitializeWindowCollectionNEW(this.mPufferID, this.mPufferTree);
                doorCollection = this.mTimberFinder.InitializeDoorCollectionNEW(this.mPufferID, this.mPufferTree);
                if ((winCollection != null) && (winCollection.Count > 0))
                {
                    for (int i = 0; i < winCollection.Count; i++)
                    {
                        double positionInWall = winCollection[i].PositionInWall;
                        winCollection[i].PositionInWall = wallLenght - positionInWall - winCollection[i].Width;
                    }
                }
                if ((doorCollection != null) && (doorCollection.Count > 0))
                {
                    for (int j = 0; j < doorCollection.Count; j++)
                    {
                        double num3 = doorCollection[j].PositionInWall;
                        doorCollection[j].PositionInWall = wallLenght - num3 - doorCollection[j].Width;
                    }
                }
                this.mTimberFinder.DeleteAllNEWApersInWall(this.mPufferID, this.mPufferTree);
                this.DeletePartition(this.mPufferTree, this.mPufferID);
                bool flag = false;
                return this.mTimberFinder.InsertDoorsAndWindowsIntoWallNEW(base.IsCalledFromNemetschek, this.mPufferTree, this.mPufferID, winCollection, doorCollection, out flag);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                // On an error the buffer tree is returned instead of null, so SetSecondStep still
                // goes on to the replace.
                return this.mPufferTree;
            }
        }

        /// <summary>
        /// Builds a FormularCut over the buffered wall with page type MODUL and asks it for the
        /// axis at offset moveY; any error gives null.
        /// </summary>
        public EqRay GetLayerCenterToWallPoints(double moveY)
        {
            try
            {
                FormularCut cut = new FormularCut(this.mPufferTree, this.mPufferID, ePageTypes.MODUL);
                return cut.GetAxis(moveY, 0.0);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// For each layer that can be made current, timbers with filters 0x13957 and 0x13958 are
        /// always deleted, then more by the layer's machine number. That means seven groups for
        /// 0x9c41, one each for 0x9c42, 0x9c43, 0x9c44 and 0x9c46, and none for other numbers.
        /// </summary>
        private void DeletePartition(NCTreeStructW tree, int wallid)
        {
            try
            {
                longArrayW item = this.mTimberFinder.GetWallLayers(wallid, tree);
                if ((item != null) && (item.Count >= 1))
                {
                    int count = item.Count;
                    for (int i = 0; i < count; i++)
                    {
                        int id = item.ItemVal(i);
                        if (tree.NODE_SetAsCurrent(id))
                        {
                            int type = tree.NODE_GetMachineNumber();
                            this.mTimberFinder.DeleteTimbersFromLayer(id, 0x13957, tree, true);
                            this.mTimberFinder.DeleteTimbersFromLayer(id, 0x13958, tree, true);
                            switch (type)
                            {
                                case 0x9c42:
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x2791, tree, true);
                                    break;

                                case 0x9c41:
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x2789, tree, true);
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x278a, tree, true);
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x278b, tree, true);
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x278c, tree, true);
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x278d, tree, true);
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x2793, tree, true);
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x2792, tree, true);
                                    break;

                                case 0x9c43:
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x2712, tree, true);
                                    break;

                                case 0x9c46:
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x278e, tree, true);
                                    break;

                                case 0x9c44:
                                    this.mTimberFinder.DeleteTimbersFromLayer(id, 0x278f, tree, true);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
    }
}
