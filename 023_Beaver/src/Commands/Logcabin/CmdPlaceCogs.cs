/*
 * Lets the user pick two layers in the 3D view and then opens PlaceCogsDlg for them, rebuilding
 * the solid model when the dialog is not cancelled. The command steps through mStep: SetStep1 and
 * SetStep2 set up picking and the selection buttons, and OnCmdComeBack maps each picked tree node
 * to a layer id through NODE_FindParent before moving on. Step 3 runs the dialog modally and then
 * always starts again at step 1, so several pairs can be handled in a row. A right click lowers
 * mStep by one, and leaving step 1 this way returns control to the previous command. The pick
 * settings in D3DModelCache.mParameter are shared with the view and are reset at the start of each
 * step.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;
using BeaverDll;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Logcabin;
using Beaver.Buttons;

namespace Beaver.Commands.Logcabin
{
    public class CmdPlaceCogs : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Machine numbers picks are limited to in steps 1 and 2; built once and assigned again
        /// each time one of those steps starts.
        /// </summary>
        intCollection mPickFilter;
        /// <summary>
        /// Tree ids of the first and second layer; -1 means not chosen yet, and a negative
        /// NODE_FindParent result is treated the same way.
        /// </summary>
        int mLayerID1 = -1;
        int mLayerID2 = -1;

        public CmdPlaceCogs(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null) return;

            mPickFilter = new intCollection(new int[] { 10002, 10003, 40003 });

            mTextFunction = mMdiParent.StrMan.FindStringByKey("Verkaemm-Set");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Erste-BBSchicht");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Zweite-BBSchicht");
            // Step 3 shows the generic dialog text, because that step is the modal dialog itself.
            mTextStep3 = mMdiParent.StrMan.genRL.Dialog;

            SetStep1();
        }

        private void SetStep1()
        {
            if (mMdiParent == null) return;
            // Clearing and redrawing the boxes removes markers from a previous round, so a restart
            // shows no stale selection.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            // Both layer ids are reset here, so stepping back to step 1 forgets the first choice
            // as well.
            mLayerID1 = -1;
            mLayerID2 = -1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pickPoint;

            // Step 1 gets a finish-type selection dialog, while step 2 uses the change type.
            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.point3d);

            // The unpick filter is cleared so that only mPickFilter decides what can be picked.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = mPickFilter;
        }

        private void SetStep2()
        {
            if (mMdiParent == null) return;
            mStep = 2;
            // Only the second layer is reset; mLayerID1 from step 1 stays valid while step 2 runs.
            mLayerID2 = -1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pickPoint;

            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.change, eBoxTypes.point3d);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = mPickFilter;
        }

        private void SetStep3()
        {
            if (mMdiParent == null) return;
            mStep = 3;
            ShowCurrendStatus();

            // The identifying points of the first two box elements position the layer boxes drawn
            // below; the cast expects boxCollection to be a List<MBaseObj> with at least two
            // entries.
            VecXYZ gabPoint1 = ((List<MBaseObj>)mMdiParent.D3DModelCache.boxCollection)[0].mIdentPoint.P;
            VecXYZ gabPoint2 = ((List<MBaseObj>)mMdiParent.D3DModelCache.boxCollection)[1].mIdentPoint.P;

            // Pick markers are replaced by boxes tagged with the two layer ids, using the
            // project's default border thickness.
            mMdiParent.view.ClearBoxes();
            mMdiParent.D3DModelCache.SetBoxElement(eBoxTypes.box, gabPoint1, mLayerID1, mMdiParent.mProject.defaultValues.mBorderThickness);
            mMdiParent.D3DModelCache.SetBoxElement(eBoxTypes.box, gabPoint2, mLayerID2, mMdiParent.mProject.defaultValues.mBorderThickness);
            mMdiParent.view.RefreshBoxes();

            // The dialog is modal, so the model is rebuilt only after it closes, and only when it
            // was not cancelled.
            using (PlaceCogsDlg dlg = new PlaceCogsDlg(mMdiParent, mChildView, mTextFunction, true))
            {
                dlg.ShowDialog();
                if (!dlg.canceled)
                    mMdiParent.view.RebuildSolidModel();
            }
            // Whether confirmed or cancelled, the command returns to step 1 for the next pair.
            SetStep1();
        }

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            // Called when a right click drops mStep to 0: the boxes are cleared before control
            // goes back to the previous command.
            mMdiParent.SetOneCommandBack(mChildView);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // Clicks that happen while the view is being dragged are ignored.
                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // A right click steps back one step: in step 2 mStep becomes 1 and
                        // SetStep1 clears both layers; in step 1 it becomes 0 and GoBack leaves
                        // the command.
                        mStep--;
                        switch (mStep)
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
                        // The same machine number as the last entry in mPickFilter, used as both
                        // search arguments of NODE_FindParent.
                        const int boughSND = 40003;

                        mCurrentTreeID = cmdArgs.currentTreeID;

                        if (mStep == 1)
                        {
                            // The picked node is mapped through NODE_FindParent; a negative result
                            // repeats step 1 instead of advancing.
                            mLayerID1 = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, boughSND, boughSND);
                            if (mLayerID1 < 0)
                            {
                                SetStep1();
                                return;
                            }
                            SetStep2();
                        }
                        else if (mStep == 2)
                        {
                            // Same check for the second layer: a negative result keeps the command
                            // in step 2.
                            mLayerID2 = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, boughSND, boughSND);
                            if (mLayerID2 < 0)
                            {
                                SetStep2();
                                return;
                            }
                            SetStep3();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged instead of thrown, so a failing pick leaves the command open.
                Globals.AddError(e);
            }
        }
    }
}
