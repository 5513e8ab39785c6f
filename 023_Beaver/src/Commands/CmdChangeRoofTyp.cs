/*
 * Runs an interactive command that lets the user pick a roof surface in the 3D view and then opens
 * the automatic roof dialog for the roof style that surface belongs to, rebuilding the view if the
 * dialog is confirmed. The constructor starts either at surface picking (step 1) or at editing
 * (step 2). A pick in step 1 calls SetStepTwo, which runs SetChangeProfil and then re-arms
 * picking. SetChangeProfil walks up the parent's NC tree from the surface to its roof side, the
 * roof and the style node. Right-clicks step back, and reaching step 0 hands control back to the
 * parent.
 */
using System;
using System.Windows.Forms;

using BeaverDll.Common;
using Beaver.Buttons;
using MCppLink;
using MCppRoof;
using BeaverDll.View3D.XModel;
using BeaverDll;
using Beaver.Common;
using Beaver.Forms.Roof;

namespace Beaver.Commands
{
    class CmdChangeRoofTyp : CmdMdiBaseWithCancel
    {
        RoofStyleW mRoofStyle = null;
        /// <summary>
        /// Start step: 1 picks first, 2 edits at once and then leaves, 3 restricts picking to roof
        /// surface nodes.
        /// </summary>
        int miStartStep = 1;
        /// <summary>
        /// Replaced by the parent's tree in the constructor, so the current-node cursor moved by
        /// NODE_SetAsCurrent belongs to the parent's tree.
        /// </summary>
        MCppLink.NCTreeStructW mTree = new MCppLink.NCTreeStructW(false);

        public CmdChangeRoofTyp(MDIParent parent, int iStartStep)
			: base(parent)
		{
            mTree = parent.NcTree;
            miStartStep = iStartStep;
            // Without an MDI parent, no toolbars, texts or steps are set up.
            if (mMdiParent == null) return;

            // Toolbars are reset only when the roof what-bar is not already showing.
            if (mMdiParent.currentWhatbar is Beaver.Whatbars.RoofWhatbarContent == false)
            {
                mMdiParent.resetToolbars();
            }
            // The flag is false only when starting at step 2.
            Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(mMdiParent, iStartStep != 2);
            mTextFunction = mMdiParent.StrMan.FindStringByKey("DachFlTyp");
            mTextStep1 = SetString.mStRoofProfilSel;
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Bearbeiten_");
            if (miStartStep == 1)
            {
                SetStepOne();
            }
            else if (miStartStep == 2)
            {
                SetStepTwo();
            }

		}

        public void SetStepOne()
        {
            if (mMdiParent == null) return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            // Picks are checked against the node-type filter set below: start step 3 allows only
            // roof surfaces, every other start step also allows roof surface sides.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickAndValidateNodeObj;
            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.isProfilLeft);
            // Cleared so no exclusion from an earlier set-up hides pickable nodes.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            if (miStartStep == 3)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { (int)eNodeTyp.PART_ROOF_SURFACE });
            }
            else
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { (int)eNodeTyp.PART_ROOF_SURFACE, (int)eNodeTyp.PART_ROOF_SURFACE_SIDE });
            }

        }

        public void SetStepTwo()
        {
            try
            {
                mStep = 2;
                ShowCurrendStatus();
                SetChangeProfil();
                // Resets the start step, unless started from step 2, so later right-clicks and
                // picks return to surface selection.
                if (miStartStep != 2) miStartStep = 1;
                SetStepOne();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Takes the roof surface currently selected in the project and forwards its tree ID.
        /// Returns -1 when nothing is selected, when the selection lies under a surface-side node,
        /// or on an exception, which is logged rather than thrown.
        /// </summary>
        public int SetChangeProfil()
        {
            try
            {
                MBaseObj SelSurface = Mdi.project.FindRoofSurface();

                if (SelSurface == null)
                {
                    return -1;
                }

                if (Beaver.Common.TreeCNC.FindParent(mTree, SelSurface.mTreeID, (int)eNodeTyp.PART_ROOF_SURFACE_SIDE) >= 0)
                {
                    return -1;
                }

                return SetChangeProfil(SelSurface.mTreeID, true);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Walks up from treeID: the enclosing roof-side node is made current, its parent is taken
        /// as the roof, and the roof style node found from the roof gives iStyle, which preselects
        /// the style in the modal dialog. Each failed lookup returns -1.
        /// </summary>
        public int SetChangeProfil(int treeID, bool showRoofAssDlg)
        {
            RoofStyleW roofStyle = null;

            try
            {
                if (mMdiParent == null) return -1;
                int iTrBeamSurfaceID = Beaver.Common.TreeCNC.FindParent(mTree, treeID, (int)eNodeTyp.PART_ROOF_SIDE);
                // NODE_GetParentID reads from the current node, so this call must succeed first.
                if (mTree.NODE_SetAsCurrent(iTrBeamSurfaceID) == false) return -1;
                int iParent = mTree.NODE_GetParentID();  //Die GUID vom Dach
                if (iParent < 0) return -1;
                int iStyle = Beaver.Common.TreeCNC.FindParent(mTree, iParent, ProjectData.RoofStylesArray());//Den Typ ermitteln

                CreateRoofAutomaticDlg dlg = new CreateRoofAutomaticDlg(mMdiParent, null, iStyle);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only a confirmed dialog rebuilds the view; cancelling leaves it unchanged.
                    mMdiParent.view.RebuildAll();
                }
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
            finally
            {
                // Runs on every exit path; the callback helper is released only while the
                // mRoofStyle field is null.
                if (mRoofStyle == null)
                {
                    if (roofStyle != null)
                    {
                        roofStyle.Dispose();
                        roofStyle = null;
                    }
                    ProjectData.ReleaseCallBackHelper();
                }
            }
        }

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            // Boxes are cleared first so no highlight stays behind after the command ends.
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// A null sender ends the command at once. A right-click lowers the step: 1 becomes 0 and
        /// the command leaves, 2 becomes 1 and picking restarts. A left-click that hits no tree
        /// node in steps 1 or 2 keeps picking, and a hit in step 1 stores the ID and runs step two.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (sender == null)
                {
                    GoBack();
                    return;
                }

                mChildView = sender;
                // Clicks that are part of a drag are ignored.
                if (sender.IsBeingDragged == false)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        mStep--;
                        switch (mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStepOne();
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        if (cmdArgs.currentTreeID < 0 && mStep < 3)
                        {
                            if (mStep == 1)
                            {
                                SetStepOne();
                            }
                            return;
                        }
                        mCurrentTreeID = cmdArgs.currentTreeID;
                        if (mStep == 1)
                        {
                            SetStepTwo();
                            // A command started at step 2 is finished after one edit.
                            if (miStartStep == 2)
                            {
                                mStep = 0;
                                GoBack();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, so a failed click leaves the command active.
                Globals.AddError(ex);
            }
        }

    }
}
