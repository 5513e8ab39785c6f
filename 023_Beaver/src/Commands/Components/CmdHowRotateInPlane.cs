/*
 * Runs an interactive rotation of components within a reference plane, in four steps: pick the
 * plane, pick the pivot, pick a reference direction, then pick the angle point. Mouse moves draw
 * the preview for the current step, left clicks advance, and right clicks step back one stage;
 * mStep is the shared state that ties these together. In vertical mode every picked point is
 * dropped along the Z axis onto mRefPlane, and the angle is handled with the opposite sign. The
 * fourth click opens a non-modal angle dialog, and mouse handling is frozen until that dialog
 * closes. When it closes, MoveComponentsInPlane applies the transform that relativTranslation
 * builds from the source and target plane matrices.
 */
using Beaver.Forms;
using BeaverDll.Common;
using System;
using System.Windows.Forms;

namespace Beaver.Commands.Components
{
    public class CmdHowRotateInPlane : CmdHowRotateBase
    {
        /// <summary>
        /// Selects vertical mode, which projects picked points onto mRefPlane and uses line
        /// matrices and negated angles instead of InitRotations.
        /// </summary>
        bool mVertical;
        /// <summary>
        /// True while the angle dialog is shown; mouse move and click handlers return at once so
        /// that picks behind the dialog cannot change the stored points. Cleared in the dialog's
        /// FormClosed finally block.
        /// </summary>
        bool mDialogOpen;

        #region constructor
        /// <summary>
        /// Chooses the function caption by mode, loads the four step prompts in order and enters
        /// step 1.
        /// </summary>
        public CmdHowRotateInPlane(CmdMdiBase parentCmd, bool vertical) : base(parentCmd)
        {
            mVertical = vertical;
            if (mVertical)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("RotVertInPlane");
            }
            else
            {
                mTextFunction = mMdiParent.StrMan.com.Fun_Dre_Eben;
            }
            mTextStep1 = mMdiParent.StrMan.sel.Ebene_Sel;
            mTextStep2 = mMdiParent.StrMan.genRL.Dreh_Pt;
            mTextStep3 = mMdiParent.StrMan.sel.Pt2_Grd_Lin;
            mTextStep4 = mMdiParent.StrMan.sel.Pt3_Wi;
            SetStep1();
        }
        #endregion
        // --------------- step 1: ------------------

        protected void SetStep1()
        {
            // Without an MDI parent nothing is set up and mStep keeps its prior value.
            if (mMdiParent == null) return;
            // Step 1 picks a plane through its box. The unpick filter excludes the listed type
            // numbers from picking.
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Box;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(600, 70003);
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        // --------------- step 2: ------------------

        protected void SetStep2()
        {
            // The pivot and both later steps pick points rather than boxes.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Point;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(600, 60003);
            if (mMdiParent == null) return;
            mStep = 2;
            ShowCurrendStatus();
        }

        // --------------- step 3: ------------------

        protected void SetStep3()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Point;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(600, 60003);
            if (mMdiParent == null) return;
            mStep = 3;
            ShowCurrendStatus();
        }


        // --------------- step 4: ------------------

        protected void SetStep4()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Point;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(600, 60003);
            if (mMdiParent == null) return;
            mStep = 4;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Takes the current intersection plane as the reference plane and logs any exception
        /// instead of throwing it.
        /// </summary>
        protected void SetRefplane()
        {
            try
            {
                mRefPlane = NewCurrentInterPlane;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        // --------------- status: ------------------
        /// <summary>
        ///  zeigt auf die Statuszeile
        /// </summary>
        public override void ShowCurrendStatus()
        {
            // The function caption is always shown. The to-do line is updated only when the step
            // has a prompt, and mTextStepExt is appended after the length test.
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string text = getStepText(mStep);
            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mDialogOpen)
            {
                return;
            }

            // The base handling runs first, before the step-specific preview below.
            base.OnContainerMouseMove(sender, e);

            try
            {

                mChildView = (ChildViewBase)sender;
                // The preview is drawn only while the view is not being dragged and the right
                // button is not held.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // The plane under the cursor is written back into mRefPlane, so the
                            // plane hovered last before the step 1 click becomes the reference
                            // plane.
                            Place_RunningPlane(ref mRefPlane);
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // If no place points are found, nothing is drawn for this move apart
                            // from clearing the previous preview.
                            if (GetPlacePoints(ref mCursorWorld, ref mHandlePoint))
                            {
                                if (mVertical)
                                {
                                    // The vertical line through the cursor (cursor to cursor + 1
                                    // in Z) is intersected with the plane. For example, with a
                                    // plane z = x, a cursor at (2,3,0) gives (2,3,2). A null
                                    // intersection leaves the point that GetPlacePoints returned.
                                    VecXYZ P2 = mRefPlane.Intersection(mCursorWorld, new VecXYZ(mCursorWorld.X, mCursorWorld.Y, mCursorWorld.Z + 1.0));
                                    if (P2 != null)
                                    {
                                        mHandlePoint = P2;
                                    }
                                }
                                // Shows an arrow from the cursor to the pivot candidate.
                                AddRunningArrowObj(mCursorWorld, mHandlePoint, System.Drawing.Color.Red);
                                AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (GetPlacePoints(ref mCursorWorld, ref mPlaceRefPoint))
                            {
                                if (mVertical)
                                {
                                    VecXYZ P2 = mRefPlane.Intersection(mCursorWorld, new VecXYZ(mCursorWorld.X, mCursorWorld.Y, mCursorWorld.Z + 1.0));
                                    if (P2 != null)
                                    {
                                        mPlaceRefPoint = P2;
                                    }
                                }
                                // Shows the reference arm, running from the fixed pivot to the
                                // candidate reference point.
                                AddRunningArrowObj(mHandlePoint, mPlaceRefPoint, System.Drawing.Color.Red);
                                AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 4:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (GetPlacePoints(ref mCursorWorld, ref mP3))
                            {
                                if (mVertical)
                                {
                                    VecXYZ P2 = mRefPlane.Intersection(mCursorWorld, new VecXYZ(mCursorWorld.X, mCursorWorld.Y, mCursorWorld.Z + 1.0));
                                    if (P2 != null)
                                    {
                                        mP3 = P2;
                                    }
                                }
                                // Both arms are drawn in blue: pivot to reference point, and pivot
                                // to the angle point.
                                AddRunningArrowObj(mHandlePoint, mPlaceRefPoint, System.Drawing.Color.Blue);
                                AddRunningArrowObj(mHandlePoint, mP3, System.Drawing.Color.Blue);
                                AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);
                                // mAngle is refreshed from mP3 before the rotation and the arc
                                // preview are updated, and the arc is drawn with the negated
                                // angle.
                                SetCurrendRotateAngle();
                                SetCurrendRotate();
                                Place_RunningArc(-mAngle);
                                Place_RunningObjs();
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        default:
                            break;
                    }
                }
            }

            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }


        public override void OnContainerClick(Object sender, EventArgs e)
        {

            try
            {
                if (mDialogOpen)
                {
                    return;
                }

                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // A right click decrements the step and re-enters it, so going from step 3 to
                    // step 2 re-runs SetStep2. Reaching 0 leaves the command through GoBack.
                    switch (--mStep)
                    {
                        case 0:
                            this.GoBack();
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
                        case 4:
                            SetStep4();
                            break;
                        default:
                            break;
                    }
                }
                else
                {

                    // A drag release is not treated as a pick.
                    if (mChildView.IsBeingDragged) return;

                    switch (mStep)
                    {
                        // No point is stored here; the plane accepted is whatever the last mouse
                        // move placed into mRefPlane.
                        case 1:
                            SetStep2();
                            break;
                        case 2:
                            // The cursor position at the pivot click is kept as mPlacePoint, which
                            // later becomes the origin of both vertical-mode matrices.
                            mPlacePoint = new VecXYZ(mCursorWorld);
                            SetStep3();
                            break;
                        case 3:
                            if (mVertical)
                            {
                                // In vertical mode the target frame is a line matrix at the pivot
                                // along pivot→reference point. Its inverse maps mP3 into that
                                // frame for SetCurrendRotateAngle.
                                mMatTargetPlane = Matrix43.ComputeLineMatrix(mHandlePoint, mPlaceRefPoint - mHandlePoint, true);
                                mMatTargetPlaneInv = mMatTargetPlane.Invert();
                            }
                            else
                            {
                                InitRotations();
                            }
                            SetStep4();
                            break;
                        case 4:
                            {
                                if (mVertical)
                                {
                                    // In vertical mode the arc preview is drawn in degrees before
                                    // the sign of mAngle is flipped. For example, mAngle = -π/2
                                    // previews 90 and leaves mAngle = π/2.
                                    Preview_Arc(-mAngle * 180 / Math.PI);
                                    mAngle = -mAngle;
                                }

                                // The dialog opens non-modal and top-most with the angle converted
                                // by toGRAD87. The parent UI stays disabled and picking stays
                                // frozen until FormClosed runs.
                                AuxLineAngleDlg dlg = new AuxLineAngleDlg(this, doubleObj.toGRAD87(mAngle));
                                dlg.TopMost = true;
                                dlg.FormClosed += new FormClosedEventHandler(AuxLineDlg_FormClosed);
                                dlg.Show();
                                mDialogOpen = true;
                                mMdiParent.SetAllEnable(false);
                            }
                            break;
                        default:
                            break;
                    }

                }
            }

            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Applies the move only when the dialog reports OK. The finally block still clears the
        /// dialog flag, re-enables the parent and leaves the command, whether the dialog was
        /// confirmed, cancelled or failed.
        /// </summary>
        void AuxLineDlg_FormClosed(object sender, FormClosedEventArgs args)
        {
            try
            {
                AuxLineAngleDlg dlg = sender as AuxLineAngleDlg;
                if (dlg.isOK)
                {
                    if (mVertical)
                    {
                        // Vertical mode rebuilds the angle point from the pivot and
                        // mMatSrcPlane[0, -1], then projects it onto the plane. Both matrices are
                        // given mPlacePoint as origin, so relativTranslation (target inverse ×
                        // source) uses a shared origin.
                        mP3 = mHandlePoint + mMatSrcPlane[0, -1];
                        mP3 = mRefPlane.Intersection(mP3, new VecXYZ(mP3.X, mP3.Y, mP3.Z + 1.0));
                        mMatTargetPlane.SetOrigin(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                        mMatTargetPlaneInv = mMatTargetPlane.Invert();

                        mMatSrcPlane = Matrix43.ComputeLineMatrix(mHandlePoint, mP3 - mHandlePoint, true);
                        mMatSrcPlane.SetOrigin(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                    }
                    else
                    {
                        // The angle the user edited is converted back with toRAD87, and the
                        // rotation is rebuilt from it.
                        mAngle = doubleObj.toRAD87(dlg.mAngle);
                        SetCurrendRotate();
                    }
                    MoveComponentsInPlane();
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                mDialogOpen = false;
                mMdiParent.SetAllEnable(true);
                GoBack();
            }
        }
        /// <summary>
        /// mP3 is mapped into the target plane's local frame and the angle is atan2(y, x) there.
        /// For example, local (1,1) gives π/4, and local (0,1) gives π/2, or -π/2 in vertical mode.
        /// </summary>
        protected override void SetCurrendRotateAngle()
        {
            VecXYZ P2 = mMatTargetPlaneInv.MultPoint(mP3);

            if (mVertical)
            {
                mAngle = -Math.Atan2(P2.Y, P2.X);
            }
            else
            {
                mAngle = Math.Atan2(P2.Y, P2.X);
            }
        }


        /// <summary>
        /// Vertical mode combines the target inverse with the source matrix. Otherwise the result
        /// is the inverse of the source matrix times the target matrix.
        /// </summary>
        protected override Matrix43 relativTranslation
        {
            get
            {
                if (mVertical)
                {
                    return mMatTargetPlaneInv * mMatSrcPlane;
                }
                return mMatSrcPlane.Invert() * mMatTargetPlane;
            }
        }
    }
}
