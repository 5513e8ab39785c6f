/*
 * Reuses the CmdToAssignWallLayer step flow with machine numbers 80240 and 90001–90005 in place of
 * 41010 and 40001–40008. Step 1 boxes the parts to move, and step 2 picks the target node.
 * SetStep3 can narrow that target to a child through AddToWallLayerDlg before AddToLayer moves
 * each boxed part. AddToLayer also differs by placing the parts under the target's first 80215
 * client when one exists. Steps 1 and 2 both install HowSelect buttons, and the filters written to
 * D3DModelCache.mParameter decide which nodes each step can pick.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.View3D.XModel;
using WW.Cad.Model;
using Beaver.Forms.Wall;
using Beaver.Common;
using Beaver.Buttons;

namespace Beaver.Commands.Generell
{
    public class CmdToAssignLayer : CmdToAssignWallLayer
	{
		
        /// <summary>
        /// The base constructor has already run the overridden IsSelectionValid and SetStep1 or
        /// SetStep2 with the base texts. This body sets its own texts and runs the check and step
        /// again so the status bar shows them; mTextStep1 keeps the base text.
        /// </summary>
        public CmdToAssignLayer(MDIParent parent, int iStartStep, bool withDlg)
            : base(parent,iStartStep, withDlg)
        {
            // Without a parent only the base's mWithDlg is set, for use through AddToLayerNEM.
            if (parent is null)
                return;

            mTextFunction = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Zu-Schicht");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Schicht-Sel");
            
            if (IsSelectionValid() == false)
            {
                miStartStep = 1;
                SetStep1();
            }
            else
                SetStep2();
        }

        /// <summary>
        /// Drops boxed entries whose node has machine number 70002, 80240 or 90001–90005, and
        /// reports whether any part remains; an exception gives false.
        /// </summary>
        protected override bool IsSelectionValid()
        {
            try
            {
                for (int i = 0; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
                {
                    int modNr = mMdiParent.NcTree.NODE_GetMachineNumber(mMdiParent.D3DModelCache.boxCollection[i].mTreeID);
                    if (modNr == 70002
                        || ((modNr > 90000 && modNr < 90006)
                        || modNr == 80240))
                    {
                        // After RemoveAt the next entry shifts into index i, so i is decremented.
                        // For example, with entries A, B, C and A removed, the next pass checks B
                        // at index 0.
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
        /// Clears the boxes and arms single picking of parts. The unpick filter excludes
        /// 70001–70003, 30001–30003, 80240 and 90001–90005, so the nodes that step 2 targets cannot
        /// be boxed as parts.
        /// </summary>
        public override void SetStep1()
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
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(80240);
            // i runs from 90001 to 90005, matching the open range 90000 < n < 90006 used in
            // IsSelectionValid.
            for (int i = 90001; i < 90006; i++)
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(i);

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
        }

        /// <summary>
        /// Captures the number of boxed parts in mNemItemCnt before the target pick. It then allows
        /// only target nodes to be picked: 80240 and 90001–90005 with the dialog, or only
        /// 90001–90005 without it.
        /// </summary>
        public override void SetStep2()
        {
            if (mMdiParent is null)
                return;
            mMdiParent.view.RefreshBoxes();
            mNemItemCnt = mMdiParent.countBoxElements;

            mStep = 2;
            ShowCurrendStatus();

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.SINGLE;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.change, eBoxTypes.ELEMENT);

            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            if (mWithDlg)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80240);
                for (int i = 90001; i < 90006; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);

            }
            else
            {
                for (int i = 90001; i < 90006; i++)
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
        /// Resolves the target and moves the parts. Without a parent, mTree is used and node 0's
        /// first child is the target. With the dialog, the user picks a child of the target by a
        /// 1-based number.
        /// </summary>
        public override void SetStep3()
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

            if (mWithDlg)
            {
                tree.NODE_SetAsCurrent(mTargetID);
                int modNr = tree.NODE_GetMachineNumber();
                // A picked 90001–90005 node is replaced by its parent, so the dialog counts that
                // parent's children.
                if (modNr > 90000
                    && modNr < 90006)
                {
                    mTargetID = tree.NODE_GetParentID();
                    tree.NODE_SetAsCurrent(mTargetID);
                }

                // Counts children with machine number 90000–90006 inclusive. Each pass re-selects
                // the target first because NODE_ClientGetID reads from the current node, and the
                // previous pass left a child current.
                int layerCnt = 0;
                int layerNr = tree.NODE_ClientGetCnt();
                for (int i = 0; i < layerNr; i++)
                {
                    tree.NODE_SetAsCurrent(mTargetID);
                    tree.NODE_SetAsCurrent(tree.NODE_ClientGetID(i));
                    if (tree.NODE_GetMachineNumber() >= 90000
                        && tree.NODE_GetMachineNumber() <= 90006)
                        layerCnt++;
                }
                using (var dlg = mMdiParent is null ? new AddToWallLayerDlg(layerCnt, true) : new AddToWallLayerDlg(layerCnt))
                {
                    dlg.ShowDialog();
                    if (dlg.isOK)
                    {
                        tree.NODE_SetAsCurrent(mTargetID);
                        // LayerNumber is 1-based, so 2 selects child index 1. A number past the
                        // child count, or a cancelled dialog, returns without moving anything.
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

            // Only the run with a parent returns to the previous command; here the pick filters
            // are not reset.
            if (mMdiParent != null)
            {
                GoBack();
            }
        }

        /// <summary>
        /// Moves each boxed part under the destination and copies the target's layer number, wall
        /// layer number and "Bem" remark onto it.
        /// </summary>
        public override void AddToLayer()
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
            int mod = -1;
            string AttributeBemerkung = "";
            if (tree.NODE_SetAsCurrent(mTargetID))
            {
                layNr = tree.NODE_GetLayerNumber();
                layWallNr = tree.NODE_GetWallLayerNumber();
                mod = tree.NODE_GetMachineNumber();
                AttributeBemerkung = TreeCNC.GetAttibuteString(tree, "Bem");
            }
            // If the target has a client returned for 80215, the first one becomes the destination
            // parent; otherwise parts go directly under the target.
            longArrayW clients = tree.NODE_GetClientIDs(mTargetID, 80215, 80215);
            int optionalParent = -1;
            if (clients != null && clients.Count > 0)
            {
                optionalParent = clients.ItemVal(0);
            }
            else
                optionalParent = mTargetID;


            for (int ii = 0; ii < cnt; ii++)
            {
                // Before each part, a boxed node with machine number 30001, 30002 or 30003 aborts
                // the loop and returns to the previous command.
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
                    // Without a parent, each pass takes node 0's child at index 1, next to the
                    // target at index 0 chosen in SetStep3.
                    tree.NODE_SetAsCurrent(0);
                    id = tree.NODE_ClientGetID(1);
                }
                // A part whose node is 80699 is moved through its parent; GetParentTimConSysID
                // gives -1 for any other node.
                int i = GetParentTimConSysID(id);
                if (id >= 0)
                {
                    if (i < 0)
                        tree.BOUGH_MoveLogical(optionalParent, id, true);
                    else
                        tree.BOUGH_MoveLogical(optionalParent, i, true);

                    if (tree.NODE_SetAsCurrent(id))
                    {
                        // The layer number is copied when non-negative and the wall layer number
                        // only when positive. With a parent, the FindTesselObj object gets the
                        // same values so the view agrees with the tree.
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
                        // An empty or missing remark on the target deletes the part's own "Bem"
                        // attribute.
                        if (AttributeBemerkung != null && AttributeBemerkung.Length > 0)
                            tree.NODE_AttribSet("Bem", AttributeBemerkung, false);
                        else
                            tree.NODE_AttribDelete("Bem");
                    }
                }

            }
        }

        /// <summary>
        /// Validates the clicked target. With the dialog, an 80240 node is accepted as is, a
        /// 90001–90005 node is replaced by its parent, and anything else returns to step 2. Without
        /// the dialog only 90000–90006 inclusive is accepted. Exceptions reject the pick.
        /// </summary>
        protected override bool CheckWallLayerSelection()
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
                    if (tree.NODE_GetMachineNumber() != 80240)
                    {
                        if (modnr > 90000
                            && modnr < 90006)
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
                    if (modnr < 90000
                            || modnr > 90006)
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
