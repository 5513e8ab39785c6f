/*
 * Runs a two-point placement of a beam-like component in a 3D view. The user picks a start point,
 * then an end point while a running preview beam follows the mouse, and an insert dialog then
 * opens. The step counter mStep drives the mouse-move, click and key handlers: left clicks advance
 * it, right clicks step it back, and Ctrl key combinations in step 2 adjust the preview. The
 * handlers share mPoint1, mPoint2, mRefPlane and the default width, height and rotation. Round
 * arches get fixed placement positions and rotation, and react only to Ctrl+Z.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
    public class CmdHowInsertComponent2Points : CmdHowInsertComponentBase
    {
        #region Constructors
        /// <summary>
        /// Picks the status-bar texts for the component type: the steel text or the timber one, and
        /// for round arches a step 2 hint naming only the Z key. It then calls SetStepOne so the
        /// command starts in step 1 with a clean view.
        /// </summary>
        public CmdHowInsertComponent2Points(CmdMdiBase parentCmd, eComponentTyp typ) : base(parentCmd, typ)
        {
            mBeamOrientation = eBeamOrientation.global;
            if (typ != eComponentTyp.steel)
                mTextFunction = mMdiParent.StrMan.com.Fun_Hlz_Ei;
            else
                mTextFunction = mMdiParent.StrMan.com.Fun_Stl_Ei;
            mTextStep1 = "1. " + mMdiParent.StrMan.com.Start_Pt_Set;
            if (typ == eComponentTyp.roundArch)
                mTextStep2 = "2. " + mMdiParent.StrMan.com.End_Pt_Set + mMdiParent.StrMan.keeCom.TST_Z;
            else
                mTextStep2 = "2. " + mMdiParent.StrMan.com.End_Pt_Set + mMdiParent.StrMan.keeCom.TST_QWEUZ_Bz;
            mTextStep3 = "3. " + mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep4 = "4. " + mMdiParent.StrMan.genRL.Dialog;
            SetStepOne();
        }
        /// <summary>
        /// Unlike the constructor above, this one sets no step texts and does not call SetStepOne
        /// itself.
        /// </summary>
        public CmdHowInsertComponent2Points(bool isCalledFromNemetschek, eComponentTyp typ) : base(isCalledFromNemetschek, typ) { }
        #endregion Constructors

        protected override void SetTheStep()
        {
            // Every re-entry through the base class restarts at step one and discards any picked
            // start point.
            SetStepOne();
        }
        private void SetStepOne()
        {
            mBeamOrientation = eBeamOrientation.global;

            // Round arches always use placement position 2 at both ends and a default rotation of
            // -π/2, which is -90°. These values are set again on every restart of step 1.
            if (mCompoTyp == eComponentTyp.roundArch)
            {
                mPlacePosStart = mPlacePosEnd = 2;
                mDefaultRot = -Math.PI / 2d;
            }
            // With mPoint1 cleared, SetStepTwo refuses to advance until a new start point exists.
            mPoint1 = null;
            // The state fields above are reset even when mMdiParent is null; only the view and status
            // updates need it.
            if (mMdiParent == null) return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WpPtAxis;
            ShowCurrendStatus();
        }

        private void SetStepTwo()
        {
            if (mMdiParent == null) return;
            // A click without a start point leaves the command in step 1.
            if (mPoint1 == null) return;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WpPtAxis;
            ShowCurrendStatus();
        }

        private void SetStepThree()
        {
            // Step 3 does no work of its own, so a left click in step 2 goes straight to step 4
            // and opens the insert dialog.
            SetStepFour();
        }

        private void SetStepFour()
        {
            if (mMdiParent == null) return;
            mStep = 4;
            ShowCurrendStatus();
            // The status text is updated before the dialog opens, so it shows the dialog step
            // while the dialog is up.
            ShowInsertDialog(null);
        }

        /// <summary>
        /// Draws a red cross at the reference plane's point and a line to the cursor point. It also
        /// stores that point as mPoint2. If no cursor point is available, it intersects the view
        /// ray with the plane and marks the hit with a blue cross instead. Any exception is logged
        /// rather than thrown.
        /// </summary>
        private void Place_RunningLine()
        {
            try
            {
                // Zeichne den Cross am ersten Punkt am RefPlane
                if (mRefPlane != null)
                {
                    CrossObj cross = new CrossObj(mRefPlane.P, System.Drawing.Color.Red);
                    Mdi.D3DModelCache.runningCollection.Add(cross);

                    VecXYZ running2DPoint = null;
                    Get_RunningCursorPoint(ref running2DPoint);
                    if (running2DPoint != null)
                    {
                        // Zeichne berührungslinie zwischen Cursor und Reference-Plane
                        Line3DObj line = new Line3DObj(mRefPlane.P, running2DPoint, System.Drawing.Color.Red);
                        Mdi.D3DModelCache.runningCollection.Add(line);

                        // Zeichne den running Cross am ersten Punkt auf der Bene                            
                        cross = new CrossObj(running2DPoint, System.Drawing.Color.Red);
                        Mdi.D3DModelCache.runningCollection.Add(cross);
                        mPoint2 = new VecXYZ(running2DPoint);
                    }
                    else
                    {
                        running2DPoint = mChildView.viewRay.InterSection(mRefPlane);
                        if (running2DPoint != null)
                        {
                            // Zeichne berührungslinie zwischen Cursor und Reference-Plane
                            Line3DObj line = new Line3DObj(mRefPlane.P, running2DPoint, System.Drawing.Color.Red);
                            Mdi.D3DModelCache.runningCollection.Add(line);

                            // Zeichne den running Cross am ersten Punkt auf der Bene                            
                            cross = new CrossObj(running2DPoint, System.Drawing.Color.Blue);
                            Mdi.D3DModelCache.runningCollection.Add(cross);
                            mPoint2 = new VecXYZ(running2DPoint);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string text = getStepText(mStep);
            // An empty step text leaves the to-do field unchanged, so mTextStepExt is not shown on
            // its own.
            if (text.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
        }

        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While the insert dialog is open, mouse moves neither reach the base class nor change
            // the preview.
            if (mDlgOpen) return;
            base.OnContainerMouseMove(sender, e);

            try
            {
                VecXYZ running2DPoint = null;

                // A sender that is not a ChildViewBase makes this cast throw; the catch below logs
                // it. A null sender returns without drawing.
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;
                // No preview is drawn while the view is being dragged or the right button is down,
                // so a right-click step-back is not drawn over.
                if (mChildView.IsBeingDragged || mMouseButtonRigth)
                {
                    return;
                }

                switch (mStep)
                {
                    case 1:
                        // gets the point on work plane and calc the running cross                        
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();

                        Calc_RunningStartPoint(false, ref running2DPoint);
                        if (running2DPoint != null)
                            Place_RunningStartPoint(running2DPoint);

                        Mdi.view.RefreshBoxes();
                        break;
                    case 2:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();

                        Calc_RunningEndPoint(false, ref running2DPoint);
                        // Stored sizes are divided by 100 before use; for example, a default width
                        // of 1200 gives a preview width of 12.
                        Place_RunningBeam(null, mDefaultWidth / 100d, mDefaultHeight / 100d, mDefaultRot, null);

                        Mdi.view.RefreshBoxes();
                        break;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }


        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            // SendInfo runs before the dialog check, so it is called on every click, including
            // while the dialog is open.
            SendInfo(!mMouseButtonRigth);

            if (mDlgOpen) return;

            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
            {
                return;
            }
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // The decremented value picks the step to re-enter. From step 1 it reaches 0,
                // clears the running objects and hands control back to the previous command. From
                // step 2 it reaches 1 and restarts the point pick.
                switch (--mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack((ChildViewBase)sender);
                        break;
                    case 1:
                        SetStepOne();
                        break;
                    case 2:
                        SetStepTwo();
                        break;
                    case 3:
                        SetStepThree();
                        break;
                }
                return;
            }
            // A left click that ends a drag does not advance the step.
            if (mChildView.IsBeingDragged)
                return;

            switch (mStep)
            {
                case 1:
                    SetStepTwo();
                    break;
                case 2:
                    SetStepThree();
                    break;
                case 3:
                    SetStepFour();
                    break;
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                SendInfo(false);
                return;
            }
            // The switch tests a bool, so the when guards run top to bottom. Keys do anything only
            // with Ctrl held in step 2, and every other case returns without redrawing.
            switch (e.Control && mStep == 2)
            {
                // For round arches, every key but Z returns here. Ctrl+Z skips the Q, W, E and U
                // cases and reaches the Z case.
                case true when mCompoTyp == eComponentTyp.roundArch && e.KeyCode != Keys.Z:
                    return;
                case true when e.KeyCode == Keys.Q || e.KeyCode == Keys.W:
                    // Placement positions cycle 0, 1, 2, 0. For example, start position 2 with
                    // Ctrl+W becomes 0, and W also copies it to the end position so both ends
                    // match.
                    if (++mPlacePosStart > 2)
                        mPlacePosStart = 0;
                    if (e.KeyCode == Keys.W)
                        mPlacePosEnd = mPlacePosStart;
                    break;
                case true when e.KeyCode == Keys.E:
                    if (++mPlacePosEnd > 2)
                        mPlacePosEnd = 0;
                    break;
                case true when e.KeyCode == Keys.U:
                    Canting(90);
                    break;
                case true when e.KeyCode == Keys.Z:
                    MoveZ();
                    break;
                default:
                    return;
            }
            // Each handled key rebuilds the preview at once with the new positions, canting or Z
            // offset, so the change shows without moving the mouse.
            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();
            VecXYZ running2DPoint = null;
            Calc_RunningEndPoint(false, ref running2DPoint);
            Place_RunningBeam(null, mDefaultWidth / 100d, mDefaultHeight / 100d, mDefaultRot, null);
            Mdi.view.RefreshBoxes();
        }

        public override void ShowPreviewBeam(EqRay Axis, double Width, double Height, double XRot, eBeamOrientation orientation)
        {
            try
            {
                MDIParent mp = Mdi;
                mp.view.ClearBoxes();
                mp.view.ClearRunningObjs();

                // The axis origin and its second point give both beam ends. An arrow between them
                // is added after the beam to show the axis direction.
                VecXYZ p2 = Axis.NewP2;
                Place_RunningBeam(Axis.Org, p2, Width, Height, XRot, null);

                AddRunningArrowObj(Axis.Org, p2);

                mp.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void Place_RunningBeam(BeaverDll.View3D.D3DSolidModel model)
        {
            // On the dialog's first call, this command's own defaults are used. After that, the
            // width, height and rotation come from the dialog's shared values, again divided by
            // 100.
            if (Forms.InsertComponentDlg.mFirstCall)
                Place_RunningBeam(mPoint1, mPoint2, mDefaultWidth / 100d, mDefaultHeight / 100d, mDefaultRot, mRefPlane, model);
            else
                Place_RunningBeam(mPoint1, mPoint2, Forms.InsertComponentDlg.mDefaultWidth / 100d,
                    Forms.InsertComponentDlg.mDefaultHeight / 100d, Forms.InsertComponentDlg.mDefaultRot, mRefPlane, model);
        }

        public override Form ShowDialogNEM(MCppLink.NCTreeStructW tree)
        {
            // The current reference plane is handed to the dialog along with the tree, so the
            // dialog places the component on the same plane as the preview.
            return ShowInsertDialogNEM(mRefPlane, tree);
        }
    }
}
