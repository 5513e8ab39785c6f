/*
 * Runs a three-step rotation about a picked point in a plane obtained from GetRefplaneGlobal87.
 * Step 1 snaps the rotation point and moves the plane's Z to it, step 2 picks the reference
 * direction and builds the plane matrices, and step 3 previews the rotation live, where a click
 * opens the angle dialog. Mouse moves draw the preview for the current mStep, left clicks store
 * the point and advance, and a right click steps back or leaves the command at step 0. The dialog
 * angle is converted straight to radians, with no base-angle shift, before the components are
 * rotated and the command ends.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Beaver.Forms;
using Beaver.Commands.Auxiliary;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Rotate Global
    /// </summary>
    public class CmdHowRotateGlobal : CmdHowRotateBase
    {

        #region private _vars --------------------------------------------
        /// <summary>
        /// Set while the angle dialog is open; the input hooks return at once while it is set.
        /// </summary>
        private bool mDialogOpen = false;
        #endregion
        #region constructor -----------------------------------------                                
        /// <summary> constructor </summary>
        public CmdHowRotateGlobal(CmdMdiBase parentCmd)
            : base(parentCmd)
        {

            //	init Function
            mTextFunction = mMdiParent.StrMan.com.Fun_Dreh_Glob;

            //	init ToDo's
            mTextStep1 = mMdiParent.StrMan.genRL.Dreh_Pt;
            mTextStep2 = mMdiParent.StrMan.sel.Pt2_Grd_Lin;
            mTextStep3 = mMdiParent.StrMan.sel.Pt3_Grd_Lin;


            //	go to Step 1
            SetStep1();
        }
        #endregion
        #region SetStep ------------------------------------------------

        /// <summary>
        /// Step 1
        /// pick the rotation point
        /// </summary>
        protected virtual void SetStep1()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_ONLY_FACE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 60003 });

            if (mMdiParent == null)
                return;

            mStep = 1;
            // Resets mRefPlane on every entry into step 1, so stepping back discards the height
            // copied from an earlier click.
            SetRefplane();
            ShowCurrendStatus();
        }

        protected void SetStep2()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_ONLY_FACE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 60003 });

            if (mMdiParent == null)
                return;

            mStep = 2;
            ShowCurrendStatus();
        }

        protected void SetStep3()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_ONLY_FACE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 60003 });

            if (mMdiParent == null)
                return;

            mStep = 3;
            ShowCurrendStatus();
        }

        private void SetRefplane()
        {
            this.mRefPlane = GetRefplaneGlobal87();
        }


        #endregion
        #region overrides for showCurrendStatus
        public override void ShowCurrendStatus()
        {

            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string text = getStepText(mStep);
            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
            }
        }
        #endregion
        #region input hooks ------------------------------------------------------                                            


        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (this.mDialogOpen)
                return;
            base.OnContainerMouseMove(sender, e);
            try
            {
                this.mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (this.mStep)
                    {
                        case 1:

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            // A red arrow from the raw cursor to the snapped rotation point shows
                            // where the pick will land.
                            if (GetPlacePoints(ref mCursorWorld, ref mHandlePoint))
                            {
                                this.AddRunningArrowObj(mCursorWorld, this.mHandlePoint, Color.Red);
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            if (GetPlacePoints(ref mCursorWorld, ref mPlaceRefPoint))
                            {
                                this.AddRunningArrowObj(this.mHandlePoint, this.mPlaceRefPoint, Color.Red);
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:




                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();





                            // mP3 follows the snapped cursor; mAngle, the rotated matrix and the
                            // arc are recomputed from it in that order.
                            if (GetPlacePoints(ref mCursorWorld, ref mP3))
                            {

                                this.AddRunningArrowObj(this.mHandlePoint, this.mPlaceRefPoint, Color.Blue);
                                this.AddRunningArrowObj(this.mHandlePoint, this.mP3, Color.Blue);
                                AddRuningCursorObj(mCursorWorld, Color.Red);

                                this.SetCurrendRotateAngle();
                                this.SetCurrendRotate();
                                Place_RunningArc(mAngle);

                                this.Place_RunningObjs();
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;

                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mDialogOpen)
                    return;

                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // Right click: go back one step and rerun that step's setup; reaching 0 leaves
                    // the command.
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

                        case 3:
                            SetStep3();
                            break;

                    }
                    return;
                }

                if (mChildView.IsBeingDragged)
                    return;

                switch (mStep)
                {
                    case 1:

                        // As in the preview, the snapped second output is the handle point.
                        this.GetPlacePoints(ref mCursorWorld, ref mHandlePoint);
                        mPlacePoint = new VecXYZ(mHandlePoint);

                        // Only the Z of the plane's point is moved to the rotation point's height;
                        // the plane's normal is kept.
                        this.mRefPlane.P.Z = mHandlePoint.Z;

                        this.SetStep2();
                        break;

                    case 2:

                        this.GetPlacePoints(ref mCursorWorld, ref this.mPlaceRefPoint);
                        // Step 3 starts only if the plane matrices could be built.
                        if (InitRotations())
                            this.SetStep3();

                        break;

                    case 3:

                        // The click point decides mAngle, which toGRAD87 turns into the dialog's
                        // starting value.
                        GetPlacePoints(ref mCursorWorld, ref mP3);
                        SetCurrendRotateAngle();

                        AuxLineAngleDlg dlg = new AuxLineAngleDlg(this, doubleObj.toGRAD87(mAngle));
                        // The dialog is modeless, so the main window is disabled and mDialogOpen
                        // set until FormClosed runs.
                        dlg.TopMost = true;
                        dlg.FormClosed += new FormClosedEventHandler(AuxLineDlg_FormClosed);
                        dlg.Show();
                        mDialogOpen = true;
                        mMdiParent.SetAllEnable(false);
                        break;


                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void AuxLineDlg_FormClosed(object sender, FormClosedEventArgs args)
        {
            try
            {
                AuxLineAngleDlg dlg = sender as AuxLineAngleDlg;
                if (dlg.isOK)
                {
                    // The dialog value goes back to radians directly, because this command applies
                    // no mBaseAngle shift.
                    mAngle = doubleObj.toRAD87(dlg.mAngle);
                    SetCurrendRotate();
                    MoveComponentsInPlane();
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                // Runs on OK, cancel or error, so input is unlocked and the command ends through
                // GoBack.
                mDialogOpen = false;
                mMdiParent.SetAllEnable(true);
                GoBack();
            }
        }

        #endregion

    }
}
