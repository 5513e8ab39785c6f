/*
 * Lets the user pick an existing dormer surface in the 3D view and edit it through DormerDlg, then
 * rejoins the roof edges and recomputes or redraws the roof. Step 1 is a plane pick limited to the
 * project's dormer surfaces. A left click resolves the picked node to a style ancestor in
 * FindDormerRoofStyleID. On success, SetStepTwo runs ModifyDormer and returns to step 1. When the
 * command is constructed with a dormer already selected, the same resolution runs at once on the
 * cached box. The static FromRoofAss.mIsPlaceDormer flag is held true only while ModifyDormer runs
 * the dialog.
 */
using System;
using System.Windows.Forms;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Common.Roof;
using Beaver.Forms.Roof.Dormers;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands.Roofs.Dormers;

public class CmdHowDormerModify : CmdHowBase
{
    /// <summary>
    /// Same tree as mMdiParent.NcTree; FindDormerRoofStyleID reads it to walk from the picked node
    /// up to its ancestors.
    /// </summary>
    private NCTreeStructW mtree;
    /// <summary>
    /// Plane preview that Place_RunningPlane fills on each mouse move in step 1.
    /// </summary>
    private EqPlane mRefPlane;

    protected int mRoofStyleID = -1;
    /// <summary>
    /// Tree ID of the style node found above the picked dormer, or -1 for none; SetStepOne resets
    /// it so every pick starts fresh.
    /// </summary>
    protected int mDormerRoofStyleID = -1;

    internal CmdHowDormerModify(CmdMdiBase parentCmd, bool bDormerSelected)
        : base(parentCmd)
    {
        TreeCNC_Roof.ShowSurfaces(mMdiParent, false);

        mTextFunction = mMdiParent.StrMan.FindStringByKey("Gaube-Anders");
        mTextStep1 = mMdiParent.StrMan.FindStringByKey("Gaube-Sel");

        mtree = mMdiParent.NcTree;

        if (bDormerSelected)
        {
            // Leaves mCurrentTreeID at the tree ID of the last box in the cache; with no boxes it
            // keeps the inherited value.
            foreach (var xObj in mMdiParent.D3DModelCache.boxCollection)
            {
                mCurrentTreeID = xObj.mTreeID;
            }

            // For a valid dormer the dialog opens straight from the constructor; otherwise the
            // command waits for a pick.
            if (FindDormerRoofStyleID())
            {
                SetStepTwo();
            }
            else
            {
                SetStepOne();
            }
        }
        else
        {
            SetStepOne();
        }
    }

    public override void ShowCurrendStatus()
    {
        mMdiParent.SetStatusBarText_Function(mTextFunction);
        var sAktStep = getStepText(mStep);
        if (sAktStep.Length > 0)
        {
            mMdiParent.SetStatusBarText_ToDo(sAktStep + mTextStepExt);
        }
    }

    protected void SetStepOne()
    {
        if (mMdiParent == null) return;

        mMdiParent.view.ClearBoxes();
        mMdiParent.view.RefreshBoxes();

        mStep = 1;

        mDormerRoofStyleID = -1;
        ShowCurrendStatus();

        Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PICKTYPE_PLANE;
        mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
        mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.SurfacesDormerCol());
    }

    protected void SetStepTwo()
    {
        try
        {
            if (mMdiParent == null) return;
            // Guards against running ModifyDormer without a resolved style node, for example after
            // FindDormerRoofStyleID failed.
            if (mDormerRoofStyleID < 0)
            {
                SetStepOne();
                return;
            }

            ModifyDormer();
            SetStepOne();
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }

    private bool ModifyDormer()
    {
        try
        {
            // Set before the dialog and cleared in finally, so a cancel or an exception still
            // resets it.
            FromRoofAss.mIsPlaceDormer = true;

            // Section ancestor (codes 80110 to 80119) of the style node in the project tree, then
            // the roof ancestor (codes 80101 to 80103) above it; a section of -1 skips all
            // follow-up work below.
            var treeSection = mProjectTree.NODE_FindParent(mDormerRoofStyleID, 80110, 80119);
            var roof = mProjectTree.NODE_FindParent(treeSection, 80101, 80103);

            using (var dlg = new DormerDlg(mMdiParent, mChildView, mDormerRoofStyleID))
            {
                dlg.ShowDialog();
                // The flag is read again after the dialog, so if it was cleared while the dialog
                // ran, the roof is neither rejoined nor recomputed.
                if (!dlg.canceled && FromRoofAss.mIsPlaceDormer && treeSection != -1)
                {
                    FromRoofAss.SetRoofEdgeJoints(mProjectTree, roof, true, null, false);
                    // With automatic detail computation, the dormer bough's solid and the whole
                    // section are recomputed; otherwise only the displayed solid model is
                    // refreshed.
                    if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                    {
                        mMdiParent.NcTree.SOLID_Compute(dlg.miDormersBoughID);

                        var structure = new Structure(mMdiParent.mProject);
                        structure.ComputeRoof(treeSection, true, true, true, true, true);
                    }
                    else
                    {
                        mMdiParent.view.UpdateSolidModel();
                    }
                }
            }

            SetStepOne();
            return true;
        }
        catch (Exception e)
        {
            Globals.AddError(e);
            return false;
        }
        finally
        {
            FromRoofAss.mIsPlaceDormer = false;
        }
    }

    public override void OnContainerMouseMove(object sender, MouseEventArgs e)
    {
        base.OnContainerMouseMove(sender, e);
        try
        {
            mChildView = (ChildViewBase)sender;
            if (!mChildView.IsBeingDragged)
            {
                if (!mMouseButtonRigth)
                {
                    // The plane preview follows the mouse only in step 1, and only when the view
                    // is not being dragged and the right button is not down.
                    if (mStep == 1) // Flaeche waehlen
                    {
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.ClearRunningObjs();
                        Place_RunningPlane(ref mRefPlane);
                        mMdiParent.view.RefreshBoxes();
                    }
                }
            }
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }

    public override void OnContainerClick(object sender, EventArgs e)
    {
        try
        {
            mChildView = (ChildViewBase)sender;
            if (!mChildView.IsBeingDragged)
            {
                if (mMouseButtonRigth == true)
                {
                    var tmp = this;
                    // tmp is this, so mStep itself is decremented. From step 1 a right click
                    // reaches 0 and leaves through GoBack. From step 2 it drops to 1 and then runs
                    // the step-1 click handling below.
                    if (--tmp.mStep == 0)
                    {
                        GoBack();
                        return;
                    }
                }
            }

            if (mChildView.IsBeingDragged) return; // Prevent OnClick from being called when changing the current view by dragging
            switch (mStep)
            {
                case 1: // Flaeche waehlen
                {
                    // A click that resolves to a dormer opens the edit dialog; any other pick
                    // restarts step 1.
                    if (FindDormerRoofStyleID())
                    {
                        SetStepTwo();
                    }
                    else
                    {
                        SetStepOne();
                    }
                }
                    break;
            }
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }

    private bool FindDormerRoofStyleID()
    {
        try
        {
            // Tree ID 0 and negative IDs are rejected.
            if (mCurrentTreeID > 0)
            {
                // The picked node must have an ancestor with code 80201; only then is the style
                // ancestor with code 80101 or 80102 looked up and stored.
                var treeGaube = mtree.NODE_FindParent(mCurrentTreeID, 80201, 80201);

                if (treeGaube > 0)
                {
                    mDormerRoofStyleID = mtree.NODE_FindParent(mCurrentTreeID, 80101, 80102);

                    return mDormerRoofStyleID >= 0;
                }
            }

            return false;
        }
        catch (Exception e)
        {
            Globals.AddError(e);
            return false;
        }
    }
}
