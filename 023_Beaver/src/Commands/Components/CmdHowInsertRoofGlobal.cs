/*
 * Drives a two-step interactive placement of a roof on the current storey level for the parent
 * CmdInsertRoof command. In step 1 each mouse move snaps a red cursor either to a point on the
 * picked model object or to the ray's hit on a horizontal storey plane, and a click fixes the
 * reference point. In step 2 mouse moves show the distance to the target, and a click opens
 * CopyComponentRoofPlacingDlg; on OK the parent inserts the roof and the command ends. A right
 * click steps back, and Ctrl shortcuts rotate, mirror or change the handle point between moves.
 */
using System;
using WW.Math;
using BeaverDll.Common;
using BeaverDll;
using System.Windows.Forms;
using Beaver.Forms;
using Beaver.Common.Roof;

namespace Beaver.Commands.Components
{
    public class CmdHowInsertRoofGlobal : CmdHowInsertRoofBase
    {
        /// <summary>
        /// Reused buffer filled by Get_RunningCursorPoint on each mouse move; it stays null when no
        /// cursor point is available.
        /// </summary>
        private VecXYZ mCursorWorld = null;
        /// <summary>
        /// Storey height from the build section's matrix, scaled by 0.01; every placed point gets
        /// this Z.
        /// </summary>
        public double mStoryNiveau;
        /// <summary>
        /// Horizontal plane through (0, 0, mStoryNiveau) with normal +Z, used when no model object
        /// is under the cursor.
        /// </summary>
        public EqPlane mStoreyPlane;
        public CmdHowInsertRoofGlobal(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            // Must run before the first mouse move, since both steps read mStoreyPlane and
            // mStoryNiveau.
            InitRotationAndStorey();
            mTextFunction = mMdiParent.StrMan.roof.Dach_Einf;
            mTextStep1 = mMdiParent.StrMan.genRL.Ziel_Pt + mMdiParent.StrMan.roof.TST_ZW_Dach;
            mTextStep2 = mMdiParent.StrMan.genRL.Abst_Ziel + mMdiParent.StrMan.roof.TST_ZW_Dach;

            SetStepOne();
        }

        private void InitRotationAndStorey()
        {
            try
            {
                // Start value of the rotation; OnSendRotateTimerStop turns this radian value back
                // into degrees for the parent.
                mRotateAngle = doubleObj.toRAD87(45.0);
                // If the current section has no matrix, the error is only logged and the plane
                // stays null.
                mStoryNiveau = mMdiParent.NcTree.NODE_GetMatrix(Mdi.project.CurrentBuildSectionID).Get43() * 0.01;
                mStoreyPlane = new EqPlane(new VecXYZ(0, 0, mStoryNiveau), new VecXYZ(0, 0, 1));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected void SetStepOne()
        {
            try
            {
                if (mMdiParent == null) return;

                // Both steps pick along the view ray and set the same unpick filter, so a step
                // change leaves picking consistent.
                Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.eInRay;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(80005);

                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                mStep = 1;
                ShowCurrendStatus();

                CmdInsertRoof cmd = (CmdInsertRoof)mParentCmd;
                // The handle point is re-read from the parent on each return to step 1, so a
                // right-click back resets any local change.
                mHandlePoint = cmd.handlePoint;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // Any failure while entering a step abandons the whole insert rather than leaving
                // a half-set step.
                GoBack();
            }
        }
        protected void SetStepTwo()
        {
            try
            {
                if (mMdiParent == null) return;

                Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.eInRay;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(80005);

                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                mStep = 2;
                ShowCurrendStatus();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                GoBack();
            }

        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            // so wird der Text sofort gezeigt
            string txt = getStepText(mStep);
            // An empty step text leaves the previous to-do text in the status bar; otherwise
            // mTextStepExt is appended.
            if (txt.Length > 0) mMdiParent.SetStatusBarText_ToDo(txt + mTextStepExt);

        }
        public override void OnSendRotateTimerStop()
        {
            // Restores the source plane from the matrix saved for the rotation animation before
            // the parent is told.
            mMatSrcPlane = Matrix43.Clone(mRotateSaveMatrix);

            // ist für die gemeinsame Funktion in CmdInsertRoof... hier bezogen auf den globalen Aufruf
            ((CmdInsertRoof)this.mParentCmd).RotateRoof(mRotateAngle * 180 / Math.PI);
        }

        /// <summary>
        /// Same clear, change, re-place and refresh order as the key handlers, so the preview is
        /// drawn only once with the new shape.
        /// </summary>
        private void Mirrow(int ken)
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            // ken is 0 for Ctrl+X and 1 for Ctrl+Y.
            this.MirrowRoof(ken);
            Place_RunningObjects();
            mMdiParent.view.RefreshBoxes();

        }

        public override void OnContainerKeyUp(Object sender, KeyEventArgs e)
        {
            try
            {
                // Only Ctrl combinations are handled; plain keys are ignored.
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case  Keys.N:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // Unlike Ctrl+Z this rotates at once without animation, so the preview
                            // is rebuilt here.
                            this.RotateSrcPlane(12);
                            Place_RunningObjects();
                            mMdiParent.view.RefreshBoxes();
                            break;


                        case Keys.Z:
                            // The animated rotation finishes through OnSendRotateTimerStop.
                            this.RotateSrcPlaneAnymate(3);

                            break;
                        case Keys.W:
                            ChangeHandlePoint();
                            break;
                        case Keys.X:    // strg in x
                            Mirrow(0);
                            break;
                        case Keys.Y:    // strg in y
                            Mirrow(1);
                            break;
                        default:
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);

            }
        }

        private void ChangeHandlePoint()
        {
            try
            {
                CmdInsertRoof cmd = (CmdInsertRoof)mParentCmd;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();

                VecXYZ hp = cmd.ChangeHandlePoint();
                // A null result from the parent keeps the previous handle point.
                if (hp != null)
                {
                    mHandlePoint = hp;
                }

                Place_RunningObjects();
                mMdiParent.view.RefreshBoxes();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public override void OnContainerMouseMove(Object sender, MouseEventArgs e)
        {
            // The base handler runs first and can update the picked tree ID and intersection point
            // read below.
            base.OnContainerMouseMove(sender, e);
            
            try
            {
                MDIParent mdi = Mdi;
                // A sender that is not a ChildViewBase throws here and is only logged by the
                // catch.
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;

                // While dragging the view or holding the right button the preview is not moved.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();

                            // A model object is under the cursor, so its snap point is used, or
                            // the current intersection point if there is none.
                            if (mCurrentTreeID >= 0)
                            {
                                Get_RunningCursorPoint(ref mCursorWorld);
                                if (mCursorWorld != null)
                                    mPlacePoint = new VecXYZ(mCursorWorld);
                                else
                                    mPlacePoint = currentInterPoint;

                                // The cursor is drawn at the picked height before Z is forced to
                                // the storey level for the target matrix.
                                AddRuningCursorObj(mPlacePoint, System.Drawing.Color.Red);

                                mPlacePoint.Z = mStoryNiveau;
                                // The target plane is a pure translation to the place point; its
                                // inverse is kept alongside.
                                mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                                mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

                                Place_RunningObjects();
                            }
                            else
                            {
                                // No object is picked: the ray hits the storey plane; a ray
                                // parallel to the plane gives null and nothing is placed on this
                                // move.
                                VecXYZ ip = mChildView.viewRay.InterSection(mStoreyPlane);
                                if (ip != null)
                                {
                                    mPlacePoint = new VecXYZ(ip);

                                    AddRuningCursorObj(mPlacePoint, System.Drawing.Color.Red);

                                    mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                                    mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

                                    Place_RunningObjects();
                                }
                            }
                            mdi.view.RefreshBoxes();
                            break;

                        case 2:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();

                            if (mCurrentTreeID >= 0)
                            {
                                Get_RunningCursorPoint(ref mCursorWorld);
                                // Falls back to a copy of the current intersection point when no
                                // cursor point is found.
                                if (mCursorWorld != null)
                                    mPlacePoint = new VecXYZ(mCursorWorld);
                                else
                                    mPlacePoint = new VecXYZ(mCurrentInterPoint.P);

                            }
                            else
                            {
                                VecXYZ ip = mChildView.viewRay.InterSection(mStoreyPlane);
                                if (ip != null)
                                    mPlacePoint = new VecXYZ(ip);
                                else
                                    mPlacePoint = currentInterPoint;

                            }                            
                            AddRuningCursorObj(mPlacePoint, System.Drawing.Color.Red);

                            mPlacePoint.Z = mStoryNiveau;
                            mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                            mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

                            // Step 2 shows the distance from the reference point to the target
                            // instead of the plain running objects.
                            Place_RunningsToShowTargetDistanceXYZ(null);

                            mdi.view.RefreshBoxes();
                            break;

                        default:
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public override void OnContainerClick(Object sender, EventArgs e)
        {
            MDIParent mdi = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;

            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // A right click moves one step back: from step 1 the command is left, from step 2
                // step 1 is set up again.
                mStep--;
                switch (mStep)
                {
                    case 0:
                        this.GoBack();
                        return;
                    case 1:
                        SetStepOne();
                        return;

                    default:
                        break;
                }
            }
            else if (mChildView.IsBeingDragged) return;

            switch (mStep)
            {
                case 1:
                    // For tree IDs below 1 the point is taken fresh from the storey plane; if the
                    // ray misses it the click is ignored and step 1 stays.
                    if (mCurrentTreeID < 1)
                    {

                        VecXYZ ip = mChildView.viewRay.InterSection(this.mStoreyPlane);
                        if (ip == null) return;

                        mPlacePoint = new VecXYZ(ip);

                    }
                    // The reference point is a copy at storey height, so later changes to
                    // mPlacePoint in step 2 do not move it.
                    mPlaceRefPoint = new VecXYZ(mPlacePoint);
                    mPlaceRefPoint.Z = mStoryNiveau;

                    SetStepTwo();
                    break;


                case 2:
                    // The dialog works on this command, reading the placement from it before the
                    // parent inserts the roof.
                    using (CopyComponentRoofPlacingDlg dlg = new CopyComponentRoofPlacingDlg(this))
                    {
                        dlg.ShowDialog();
                        if (dlg.isOK)
                        {
                            mMdiParent.Refresh();
                            if (((mParentCmd) is CmdInsertRoof))
                            {
                                int node1 = ((CmdInsertRoof)mParentCmd).InsertRoof(relativTranslation, mTargetPlaneTreeID);
                                // The project setting chooses between a full roof computation on
                                // the new node and a plain solid model refresh.
                                if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails) {
                                    new Structure(mMdiParent.mProject).ComputeRoof(node1, false, true, false, false, true);
                                } else {
                                    mMdiParent.view.UpdateSolidModel();
                                }
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();
                                mMdiParent.view.RefreshBoxes();

                                // After a successful insert all commands are cleared and the
                                // method returns before GoBack.
                                mMdiParent.CommandsClear(false);
                                return;
                            }
                        }
                    }
                    // Reached when the dialog is cancelled or the parent is not a CmdInsertRoof.
                    GoBack();
                    break;
            }
        }
    }
}
