/*
 * Places a copy of a component group at a free point in the model. It works either interactively,
 * by clicking a target point and then a distance point in the view, or, when built with numm set,
 * by typing the offset straight into a dialog. Both paths end in CmdInsertGroup.InsertCroup with
 * the base class's relativTranslation and mTargetPlaneTreeID, so the parent command must be a
 * CmdInsertGroup. Mouse moves keep mPlacePoint and the target plane matrices in step with the
 * cursor. The step-one click fixes mPlaceRefPoint, the step-two click opens the placement dialog,
 * and right clicks walk back; Ctrl key combinations rotate the source plane during placement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Forms;
using Beaver.Forms.Roof;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    public class CmdHowInsertGroupGlobal : CmdHowCopyCompBase
    {
        /// <summary>
        /// Last cursor position in world coordinates; Get_RunningCursorPoint can leave it null, and
        /// the fallbacks below handle that case.
        /// </summary>
        VecXYZ mCursorWorld;
        /// <summary>
        /// When true, SetStepOne takes the dialog-only path instead of interactive picking.
        /// </summary>
        bool mPlacingNumm = false;

        /// <summary>
        /// SetStepOne runs inside the constructor, so with numm set the whole insertion, dialog
        /// included, happens before the constructor returns.
        /// </summary>
        public CmdHowInsertGroupGlobal(CmdMdiBase parentCmd, bool numm)
            : base(parentCmd)
        {
            mTextFunction = Mdi.StrMan.com.Grupp_Glob;
            mTextStep1 = Mdi.StrMan.genRL.Ziel_Pt + Mdi.StrMan.keeCom.TST_XYZN_Dreh;
            mTextStep2 = Mdi.StrMan.genRL.Abst_Ziel + Mdi.StrMan.keeCom.TST_XYZN_Dreh;
            mPlacingNumm = numm;
            SetStepOne();
        }

        /// <summary>
        /// Puts the handle, place and reference points all at the parent's handle point, so the
        /// typed offset is measured from the group's own handle.
        /// </summary>
        void InsertNumSetPoints(CmdInsertGroup pCmd)
        {
            try
            {
                mHandlePoint = pCmd.handlePoint;
                mPlacePoint = pCmd.handlePoint;
                mPlaceRefPoint = pCmd.handlePoint;
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        /// <summary>
        /// With mPlacingNumm set, the dialog is modal and GoBack follows whether or not it was
        /// confirmed, so that path never reaches step two. Otherwise step one starts, with region
        /// picking and two element types excluded. The cast throws if the parent is not a
        /// CmdInsertGroup; the catch logs the error and leaves the command.
        /// </summary>
        protected void SetStepOne()
        {
            try
            {
                CmdInsertGroup cmdComp = (CmdInsertGroup)mParentCmd;
                if (mPlacingNumm == true)
                {
                    InsertNumSetPoints(cmdComp);
                    // Passes a fresh VecXYZ so the distance preview is drawn and refreshed before
                    // the modal dialog opens.
                    Place_RunningsToShowTargetDistanceXYZ(new VecXYZ());
                    mMdiParent.view.RefreshBoxes();
                    using (Forms.CopyComponentPlacingXYZDlg dlg =
                        new Forms.CopyComponentPlacingXYZDlg(false, !mbIsRoofStyleSelected, this))
                    {
                        dlg.Text = mMdiParent.StrMan.FindStringByKey("Platz-Pt-Eing");
                        dlg.ShowDialog();
                        if (dlg.isOK == true)
                        {
                            cmdComp.InsertCroup(relativTranslation, mTargetPlaneTreeID);
                            Mdi.view.RefreshSolidModel(false);
                        }
                    }
                    GoBack();
                }
                else
                {// objekt auswahl
                    if (mMdiParent == null)
                        return;
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.RegionHole;
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(
                     new int[] { 600, 70003 });
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();

                    mStep = 1;
                    ShowCurrendStatus();
                    mHandlePoint = cmdComp.handlePoint;
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
                GoBack();
            }
        }

        /// <summary>
        /// Step two keeps region picking but swaps in a three-type exclusion filter for choosing
        /// the distance point.
        /// </summary>
        protected void SetStepTwo()
        {
            try
            {
                if (mMdiParent == null)
                    return;
                Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.RegionHole;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(
                 new int[] { 600, 70013, 60003 });
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                mStep = 2;
                ShowCurrendStatus();
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
                GoBack();
            }
        }

        #region show status
        /// <summary>
        /// Here mTextStepExt is added only when the step text is non-empty, so an empty step leaves
        /// the to-do text unchanged.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string strDo = getStepText(mStep);
            if (strDo.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strDo + mTextStepExt);
        }
        #endregion

        #region Events
        /// <summary>
        /// Ctrl+N redraws the preview after RotateSrcPlane(12); Ctrl+X, Ctrl+Y and Ctrl+Z pass 1, 2
        /// and 3 to the animated rotation. Other keys, and any key without Ctrl, do nothing.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control == true)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.N:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            RotateSrcPlane(12);
                            Place_RunningObjects();
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case Keys.X:
                            RotateSrcPlaneAnymate(1);
                            break;
                        case Keys.Y:
                            RotateSrcPlaneAnymate(2);
                            break;
                        case Keys.Z:
                            RotateSrcPlaneAnymate(3);
                            break;
                    }
                }

            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Recomputes mPlacePoint on every move and rebuilds the target plane as a pure translation
        /// to it, together with its inverse, so previews and the later insertion use the latest
        /// position.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent mdi = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if (!mChildView.IsBeingDragged && mMouseButtonRigth == false)
                {
                    switch (mStep)
                    {
                        case 1:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                            {
                                // Over an element the cursor point is used; if none is found, the
                                // current intersection point takes its place.
                                Get_RunningCursorPoint(ref mCursorWorld);
                                if (mCursorWorld != null)
                                    mPlacePoint = new VecXYZ(mCursorWorld);
                                else
                                    mPlacePoint = currentInterPoint;
                                mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                                mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

                                Place_RunningObjects();
                                AddRuningCursorObj(mPlacePoint, Color.Red);
                            }
                            mdi.view.RefreshBoxes();
                            break;
                        case 2:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                            {
                                Get_RunningCursorPoint(ref mCursorWorld);
                                if (mCursorWorld != null)
                                    mPlacePoint = new VecXYZ(mCursorWorld);
                                else
                                    mPlacePoint = new VecXYZ(mCurrentInterPoint.P);
                            }
                            else
                            {
                                // Over empty space in step two, the cursor is read in a coordinate
                                // system placed at mPlaceRefPoint, the target chosen in step one.
                                VecXYZ _out = Get_RunningCursorPointInKoorsys(mPlaceRefPoint);

                                if (_out != null)
                                    mPlacePoint = new VecXYZ(_out);
                                else
                                    mPlacePoint = currentInterPoint;
                            }
                            mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                            mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);


                            // Passes null instead of the fresh vector used on the numeric path, so
                            // the preview follows the current placement.
                            Place_RunningsToShowTargetDistanceXYZ(null);
                            AddRuningCursorObj(mPlacePoint, Color.Red);
                            mdi.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// A right click decrements mStep: returning to step one re-enters target picking, and
        /// going below it leaves the command through GoBack. A left click in step one needs an
        /// element with tree ID 1 or higher under the cursor, so ID 0 is ignored here even though
        /// mouse moves treat it as valid.
        /// </summary>
        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            MDIParent mdi = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            if ((mChildView.IsBeingDragged == false) && (mMouseButtonRigth == true))
            {//Abbrechen
                switch (--mStep)
                {
                    case 0:
                        GoBack();
                        return;
                    case 1:
                        SetStepOne();
                        return;
                }
            }
            if (mChildView.IsBeingDragged == true)
                return;
            switch (mStep)
            {
                case 1: // Zielpunkt auswählen !
                    if (mCurrentTreeID < 1)
                        return;
                    // Copies mPlacePoint so the chosen target stays fixed when later moves assign
                    // a new place point.
                    mPlaceRefPoint = new VecXYZ(mPlacePoint);
                    SetStepTwo();
                    break;
                case 2:
                    // The dialog is modal; whether or not it is confirmed, the command returns to
                    // step one so another copy can be placed. The insertion is skipped when the
                    // parent is not a CmdInsertGroup.
                    using (Forms.CopyComponentPlacingXYZDlg dlg =
                        new Forms.CopyComponentPlacingXYZDlg(false, !mbIsRoofStyleSelected, this))
                    {
                        dlg.ShowDialog();
                        if (dlg.isOK == true)
                        {
                            if (mParentCmd is CmdInsertGroup)
                            {
                                ((CmdInsertGroup)mParentCmd).InsertCroup(relativTranslation, mTargetPlaneTreeID);
                                Mdi.view.RefreshSolidModel(false);
                            }
                        }
                    }
                    SetStepOne();
                    break;
            }
        }

        #endregion
    }
}
