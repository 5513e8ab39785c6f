/*
 * Runs a three-step command on the NC tree reached through mMdiParent. Step 1 boxes the parts,
 * step 2 picks a target node, and SetStep3 can narrow the target to a child via AddToWallLayerDlg
 * before AddToLayer moves each boxed part. OnCmdComeBack receives each pick from the selection
 * helper and advances mStep, or rewinds it on a right click. The steps share mTargetID,
 * mNemItemCnt and the pick filters in D3DModelCache.mParameter; each step rewrites the filters and
 * step 3 clears them. AddToLayerNEM enters SetStep3 directly and returns the chosen layer index.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.View3D.XModel;
using Beaver.Buttons;
using Beaver.Common;
using Beaver.Forms.Wall;
namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Command that moves the picked building parts under a wall layer node and copies that layer's
    /// layer number, wall layer number and "Bem" remark onto each part. When mMdiParent is null it runs on
    /// mTree without any UI (see AddToLayerNEM).
    /// </summary>
    public class CmdToAssignWallLayer : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// When true, SetStep3 shows AddToWallLayerDlg and 41010 nodes can be picked as targets.
        /// When false, the picked 40000–40009 node is the target itself.
        /// </summary>
        protected bool mWithDlg;
        /// <summary>
        /// Tree used when there is no MDI parent; set only by AddToLayerNEM.
        /// </summary>
        protected NCTreeStructW mTree;
        /// <summary>
        /// Requested start step. A value of 2 makes the command exit after a new parts selection in
        /// step 1 instead of asking for a target.
        /// </summary>
        protected int miStartStep = 1;
        /// <summary>
        /// Destination node id; -1 means none is chosen.
        /// </summary>
        protected int mTargetID = -1;
        /// <summary>
        /// Number of boxed parts, captured in SetStep2 or passed to AddToLayerNEM; AddToLayer loops
        /// this many times.
        /// </summary>
        protected int mNemItemCnt = -1;
        /// <summary>
        /// 0-based index of the child chosen in the dialog, returned by AddToLayerNEM; -1 until a
        /// dialog choice is made.
        /// </summary>
        protected int mLayerIdx = -1;

        /// <summary>
        /// Without a parent only mWithDlg is stored. Otherwise a selection that still holds parts
        /// after IsSelectionValid skips straight to the target pick, and an empty one restarts at
        /// step 1 with miStartStep forced to 1. These methods are virtual, so a derived class's
        /// overrides already run here, before the derived constructor body.
        /// </summary>
        public CmdToAssignWallLayer(MDIParent parent, int iStartStep, bool withDlg)
            : base(parent)
        {
            mWithDlg = withDlg;
            if (parent is null)
                return;
            miStartStep = iStartStep;

            mTextFunction = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Zu-WandSchicht");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Wandschicht-Sel");

            if (IsSelectionValid() == false)
            {
                miStartStep = 1;
                SetStep1();
            }
            else
                SetStep2();
        }

        /// <summary>
        /// Removes boxed entries with machine number 70002, 41010 or 40001–40008, stepping i back
        /// after each removal so no entry is skipped. Returns whether any remain; an exception
        /// gives false.
        /// </summary>
        protected virtual bool IsSelectionValid()
        {
            try
            {
                for (int i = 0; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
                {
                    int modNr = mMdiParent.NcTree.NODE_GetMachineNumber(mMdiParent.D3DModelCache.boxCollection[i].mTreeID);
                    if (modNr == 70002
                        || ((modNr > 40000 && modNr < 40009)
                        || modNr == 41010))
                    {
                        mMdiParent.D3DModelCache.boxCollection.RemoveAt(i);
                        i--;
                    }
                }
                return mMdiParent.D3DModelCache.boxCollection.Count > 0;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Clears all boxes and arms single picking of parts. The unpick filter keeps 70001–70003,
        /// 30001–30003, 41010 and 40001–40008 out of the selection.
        /// </summary>
        public virtual void SetStep1()
        {
            if (mMdiParent is null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            
            mStep = 1;
            ShowCurrendStatus();

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.SINGLE;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.change, eBoxTypes.ELEMENT);

            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = 
                new intCollection(
                    new int[] { 70001, 70003, 70002, 30001, 30002, 30003 });
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(41010);
            for (int i = 40001; i < 40009; i++)
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(i);

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
        }

        /// <summary>
        /// Stores how many parts are boxed, then switches to picking the target through
        /// CmdHowSelectOnClick. The pick filter is 40001–40008, plus 41010 when the dialog is used.
        /// </summary>
        public virtual void SetStep2()
        {
            if (mMdiParent is null)
                return;
            mMdiParent.view.RefreshBoxes();
            mNemItemCnt = mMdiParent.countBoxElements;

            mStep = 2;
            ShowCurrendStatus();

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.SINGLE;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.FOREVER, -1, false, true);

            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            if (mWithDlg)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(41010);
                for (int i = 40001; i < 40009; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);

            }
            else
            {
                for (int i = 40001; i < 40009; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);

            }

            // A target from an earlier pick that is still boxed is unboxed, and mTargetID is reset
            // to -1.
            if (mMdiParent.view.DeleteBoxElement(mTargetID))
            {
                mTargetID = -1;
                mMdiParent.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Step 3: resolve the final target node, then move the parts. With mMdiParent null the target is
        /// the first child of node 0.
        /// </summary>
        public virtual void SetStep3()
        {
            NCTreeStructW tree = null;
            if (mMdiParent is null)
            {
                tree = mTree;
                tree.NODE_SetAsCurrent(0);
                mTargetID = tree.NODE_ClientGetID(0);
            }
            else
                tree = mMdiParent.NcTree;

            // A picked 40001–40008 node is replaced by its parent, so the dialog counts that
            // parent's children. layerCnt counts children in 40000–40009 inclusive, and each pass
            // re-selects the target because the previous pass left a child current.
            if (mWithDlg)
            {
                tree.NODE_SetAsCurrent(mTargetID);
                int modNr = tree.NODE_GetMachineNumber();
                if (modNr > 40000
                    && modNr < 40009)
                {
                    mTargetID = tree.NODE_GetParentID();
                    tree.NODE_SetAsCurrent(mTargetID);
                }

                int layerCnt = 0;
                int layerNr = tree.NODE_ClientGetCnt();
                for (int i = 0; i < layerNr; i++)
                {
                    tree.NODE_SetAsCurrent(mTargetID);
                    tree.NODE_SetAsCurrent(tree.NODE_ClientGetID(i));
                    if (tree.NODE_GetMachineNumber() >= 40000
                        && tree.NODE_GetMachineNumber() <= 40009)
                        layerCnt++;
                }
                // Without a parent, the dialog is built with the extra true argument. LayerNumber
                // is 1-based, so 3 picks child index 2. A number beyond the child count, or a
                // cancel, returns without moving anything.
                using (var dlg = mMdiParent is null ? new AddToWallLayerDlg(layerCnt, true) : new AddToWallLayerDlg(layerCnt))
                {
                    dlg.ShowDialog();
                    if (dlg.isOK)
                    {
                        tree.NODE_SetAsCurrent(mTargetID);
                        if (dlg.LayerNumber - 1 >= tree.NODE_ClientGetCnt())
                            return;
                        mTargetID = tree.NODE_ClientGetID(dlg.LayerNumber - 1);
                        mLayerIdx = dlg.LayerNumber - 1;
                    }
                    else
                        return;

                }

            }

            AddToLayer();

            // The pick filters are set to null before returning to the previous command, so they
            // do not carry over.
            if (mMdiParent != null)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                GoBack();
            }
        }

        /// <summary>
        /// Runs step 3 on the given tree for cnt parts. The return value is the 0-based dialog
        /// choice, or -1 if none was made.
        /// </summary>
        public int AddToLayerNEM(NCTreeStructW tree, int cnt)
        {
            mTree = tree;
            mNemItemCnt = cnt;
            SetStep3();

            return mLayerIdx;
        }

        /// <summary>
        /// Reads the target's layer number, wall layer number and "Bem" remark once. Then, for each
        /// of the cnt parts, it moves the part (or its 80699 parent) under mTargetID and copies
        /// those values onto it.
        /// </summary>
        public virtual void AddToLayer()
        {
            NCTreeStructW tree = null;
            int cnt = 0;
            if (mMdiParent is null)
            {
                tree = mTree;
                cnt = mNemItemCnt;
            }
            else
            {
                tree = mMdiParent.NcTree;
                cnt = mNemItemCnt;

            }

            int layNr = -1;
            int layWallNr = -1;
            string AttributeBemerkung = "";
            if (tree.NODE_SetAsCurrent(mTargetID))
            {
                layNr = tree.NODE_GetLayerNumber();
                layWallNr = tree.NODE_GetWallLayerNumber();
                AttributeBemerkung = TreeCNC.GetAttibuteString(tree, "Bem");
            }

            for (int ii = 0; ii < cnt; ii++)
            {
                // A boxed node with machine number 30001, 30002 or 30003 stops the assignment and
                // returns to the previous command.
                if (mMdiParent != null && CheckForWallApertures())
                {
                    GoBack();
                    return;
                }
                int id = -1;
                if (mMdiParent != null)
                {
                    id = mMdiParent.view.GetBoxTreeID(ii);
                }
                else
                {
                    // Without a parent, each pass reads node 0's child at index 1; index 0 is the
                    // target chosen in SetStep3.
                    tree.NODE_SetAsCurrent(0);
                    id = tree.NODE_ClientGetID(1);
                }
                int i = GetParentTimConSysID(id);
                if (id >= 0)
                {
                    if (i < 0)
                        tree.BOUGH_MoveLogical(mTargetID, id, true);
                    else
                        tree.BOUGH_MoveLogical(mTargetID, i, true);

                    if (tree.NODE_SetAsCurrent(id))
                    {
                        // The layer number is copied when >= 0 and the wall layer number only when
                        // > 0. With a parent, the FindTesselObj object gets the same value so the
                        // view agrees with the tree.
                        if (layNr >= 0)
                        {
                            tree.NODE_SetLayerNumber(layNr);
                            if (mMdiParent != null)
                                mMdiParent.view.FindTesselObj(id).mLayerNumber = (short)layNr;
                        }
                        if (layWallNr > 0)
                        {
                            tree.NODE_SetWallLayerNumber(layWallNr);
                            if (mMdiParent != null)
                                mMdiParent.view.FindTesselObj(id).mWallLayerNumber = (short)layWallNr;
                        }
                        // An empty target remark deletes the part's own "Bem" attribute instead of
                        // copying an empty string.
                        if (AttributeBemerkung != null && AttributeBemerkung.Length > 0)
                            tree.NODE_AttribSet("Bem", AttributeBemerkung, false);
                        else
                            tree.NODE_AttribDelete("Bem");
                    }
                }

            }
        }

        /// <summary>
        /// Returns the parent id when node id has machine number 80699, so that parent is moved in
        /// its place. Returns -1 for any other node or for an id that cannot be made current.
        /// </summary>
        protected int GetParentTimConSysID(int id)
        {
            NCTreeStructW tree = null;
            if (mMdiParent is null)
            {
                tree = mTree;
            }
            else
            {
                tree = mMdiParent.project.NcTree;
            }
            if (tree.NODE_SetAsCurrent(id) && tree.NODE_GetMachineNumber() == 80699)
                return tree.NODE_GetParentID();
            return -1;
        }

        /// <summary>
        /// Clears the boxes and hands control back to the previous command; requires mMdiParent.
        /// </summary>
        protected void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }
        /// <summary>
        /// Scans the boxed nodes and reports whether any has machine number 30001, 30002 or 30003.
        /// </summary>
        protected bool CheckForWallApertures()
        {
            var tree = mMdiParent.project.NcTree;
            int cnt = mMdiParent.countBoxElements;
            for (int i = 0; i < cnt; i++)
            {
                int id = mMdiParent.view.GetBoxTreeID(i);
                if (tree.NODE_SetAsCurrent(id))
                {
                    int modnr = tree.NODE_GetMachineNumber();
                    if (modnr == 30001
                        || modnr == 30003
                        || modnr == 30002)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Called with each pick result. A null sender ends the command. A right click rewinds one
        /// step: 0 ends, 1 restarts the parts selection, 2 repeats the target pick. A left click in
        /// step 1 finishes the parts selection; in step 2 the picked node is validated and, if
        /// accepted, becomes mTargetID for SetStep3.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (sender is null)
                {
                    GoBack();
                    return;
                }
                this.mChildView = sender;
                // Clicks that arrive while the view is being dragged are ignored.
                if (sender.IsBeingDragged == false)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                break;

                            case 1:
                                SetStep1();
                                break;

                            case 2:
                                SetStep2();
                                break;


                        }
                    }
                    else
                    {
                        mCurrentTreeID = cmdArgs.currentTreeID;
                        if (mStep == 1)
                        {
                            SetStep2();
                            // A command started at step 2 ends here instead of continuing with a
                            // new target pick.
                            if (miStartStep == 2)
                            {
                                mStep = 0;
                                GoBack();
                            }
                        }
                        else if (mStep == 2)
                        {
                            // CheckWallLayerSelection may replace mCurrentTreeID with its parent
                            // before it becomes the target. On rejection it has already returned
                            // to step 2.
                            if (CheckWallLayerSelection() == false)
                                return;
                            mTargetID = mCurrentTreeID;
                            SetStep3();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// With the dialog, a 41010 node is accepted unchanged, a 40001–40008 node is replaced by
        /// its parent, and anything else restarts step 2. Without the dialog only 40000–40009
        /// inclusive is accepted. Exceptions reject the pick.
        /// </summary>
        protected virtual bool CheckWallLayerSelection()
        {
            NCTreeStructW tree;
            try
            {
                tree = null;
                if (mMdiParent is null)
                {
                    tree = mTree;
                }
                else
                {
                    tree = mMdiParent.project.NcTree;
                }
                tree.NODE_SetAsCurrent(mCurrentTreeID);
                if (mWithDlg)
                {
                    int modnr = tree.NODE_GetMachineNumber();
                    if (tree.NODE_GetMachineNumber() != 41010)
                    {
                        if (modnr > 40000
                            && modnr < 40009)
                        {
                            mCurrentTreeID = tree.NODE_GetParentID();
                            return true;
                        }
                        SetStep2();
                        return false;
                    }
                }
                else
                {
                    int modnr = tree.NODE_GetMachineNumber();
                    if (modnr < 40000
                            || modnr > 40009)
                    {
                        SetStep2();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            return true;
        }
    }
}
