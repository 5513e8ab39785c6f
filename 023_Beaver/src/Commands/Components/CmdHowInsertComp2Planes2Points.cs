/*
 * Runs a six-step wizard for placing a component. The user picks two planes, and the code derives
 * a reference plane from them. The user then sets a start point and an end point, confirms, and
 * the insert dialog opens. mStep holds the current step: a left click moves forward one step
 * through the SetStep methods, and a right click decrements mStep and re-enters the earlier step.
 * Mouse moves draw a preview that fits the step. During steps 1 and 2 they clear mRefPlane and
 * place the running plane, and SetStepTwo and SetStepThree take the picked plane from mRefPlane.
 * In step 4, Ctrl keys change the beam placement and redraw it.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using Beaver.Forms;
using MCppLink;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Bauteil in der Winkelhalbierenden zweier Flaechen: 1. und 2. Flaeche waehlen, daraus die
    /// Bezugsebene (ComputeRefplane) und die Bezugskante (ComputeRefEdge), dann Start- und
    /// Endpunkt setzen, bestaetigen und den Einfuegedialog zeigen.
    /// </summary>
    internal class CmdHowInsertComp2Planes2Points : CmdHowInsertComponentBase
    {
        /// <summary>
        /// The two picked planes, copied from mRefPlane when steps 2 and 3 begin; null means the
        /// plane is not picked yet.
        /// </summary>
        protected internal EqPlane mPlane1 = null;
        protected internal EqPlane mPlane2 = null;

        public CmdHowInsertComp2Planes2Points(CmdMdiBase parentCmd, eComponentTyp typ)
            : base(parentCmd, typ)
        {
            // Because OneTimeInit is virtual, a subclass override runs here, before that
            // subclass's constructor body.
            OneTimeInit();
        }

        protected virtual void OneTimeInit()
        {
            mTextFunction = mMdiParent.GetCommandTextFunction();

            mTextStep1 = "1. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep2 = "2. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep3 = "3. " + mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep4 = "4. " + mMdiParent.StrMan.com.End_Pt_Set + mMdiParent.StrMan.keeCom.TST_QWEUZ_Bz;
            mTextStep5 = "5. " + mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep6 = "6. " + mMdiParent.StrMan.genRL.Dialog;
            // Resets every pick and sets mStep to 1, so the command starts from a clean state.
            SetStepOne();
        }

        /// <summary>
        /// Die Bezugsebene geht durch die Schnittgerade beider Flaechen, ihre Normale ist die
        /// Summe der Normalen; sie halbiert also den Winkel.
        /// </summary>
        protected virtual void ComputeRefplane()
        {
            try
            {
                EqRay Line = EqPlane.GetInterRay(mPlane1, mPlane2);
                // If no ray comes back, mRefPlane keeps its previous value.
                if (Line != null)
                {
                    // Example: normals (0,0,1) and (1,0,0) sum to (1,0,1), which normalizes to
                    // (0.707,0,0.707). That normal splits the 90° angle into two 45° halves.
                    VecXYZ v3 = mPlane1.N + mPlane2.N;
                    v3.Normalize();
                    // The origin of the intersection ray lies on both planes, so the bisecting
                    // plane passes through their common line.
                    mRefPlane = new EqPlane(Line.Org, v3);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Die Punkte sind in der Bezugsebene frei, es gibt keine Bezugskante.
        /// </summary>
        protected virtual void ComputeRefEdge()
        {
            // Subclasses can override this to supply a reference edge.
            mRefEdge = null;
        }

        protected void SetStepOne()
        {
            //First step: Select first plane
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.solid;
            if (mMdiParent == null) return;

            // Going back to step 1 discards both planes and the edge.
            mPlane1 = null;
            mPlane2 = null;
            mRefEdge = null;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        protected void SetStepTwo()
        {
            //Second step: Select second plane
            if (mMdiParent == null) return;

            // Coming back from step 3 the first plane stays, only the second one is picked again.
            if (mPlane1 == null)
            {
                // If no plane was under the cursor, the click does nothing and the wizard stays in
                // step 1.
                if (mRefPlane == null) return;
                // mRefPlane is nulled just below and reset on every mouse move, so plane 1 is held
                // on its own.
                mPlane1 = EqPlane.Clone(mRefPlane);
            }
            mPlane2 = null;
            mRefEdge = null;
            // Clearing mRefPlane makes the step 2 preview start without a plane.
            mRefPlane = null;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.solid;
            mStep = 2;
            ShowCurrendStatus();
        }

        protected void SetStepThree()
        {
            //Third step: Select start point
            if (mMdiParent == null) return;

            // On a forward click mPlane2 is null, because SetStepTwo cleared it. On a right click
            // back from step 4 it is kept, and the reference plane is not recomputed.
            if (mPlane2 == null)
            {
                if (mRefPlane == null) return;
                mPlane2 = EqPlane.Clone(mRefPlane);
                // mPlane2 must be set first, because ComputeRefplane replaces mRefPlane with the
                // bisecting plane, which the points in steps 3 and 4 then use.
                ComputeRefplane();
                ComputeRefEdge();
            }
            // Points may be picked on any object, not only on solids.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 3;
            ShowCurrendStatus();
        }

        private void SetStepFour()
        {
            //Fourth step: Select end point
            if (mMdiParent == null) return;

            mStep = 4;
            ShowCurrendStatus();
        }

        private void SetStepFive()
        {
            if (mMdiParent == null) return;

            mStep = 5;
            ShowCurrendStatus();
        }

        private void SetStepSix()
        {
            //Sixth step: insert dialog
            if (mMdiParent == null) return;

            mStep = 6;
            ShowCurrendStatus();
            // The dialog gets a new plane built from mRefPlane.
            ShowInsertDialog(new EqPlane(mRefPlane));
        }

        protected override void SetTheStep()
        {
            // Re-enters step 3 with both planes and the reference plane kept.
            SetStepThree();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            SendInfo(!mMouseButtonRigth);
            // While the dialog is open, clicks change nothing.
            if (mDlgOpen) return;

            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;

            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // A right click returns to the previous step number. Example: from step 3, mStep
                // becomes 2 and SetStepTwo keeps plane 1 while plane 2 is picked again. From step
                // 1 it becomes 0, and control goes back to the previous command.
                switch (--mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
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
                    case 4:
                        SetStepFour();
                        break;
                    case 5:
                        SetStepFive();
                        break;
                }
                // A right click never falls through to the forward switch.
                return;
            }

            if (mChildView.IsBeingDragged) return;

            // A left click moves forward one step. Step 6 has no case, so later clicks do nothing.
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
                case 4:
                    SetStepFive();
                    break;
                case 5:
                    SetStepSix();
                    break;
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mDlgOpen) return;
            base.OnContainerMouseMove(sender, e);
            try
            {
                VecXYZ direction = null;
                MDIParent mdi = Mdi;

                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;
                // No preview is drawn while the view is being dragged or the right button is down.
                if (mChildView.IsBeingDragged || mMouseButtonRigth) return;

                switch (mStep)
                {
                    case 1:
                    case 2:
                        // mRefPlane is cleared on every move, so it holds a plane only when
                        // Place_RunningPlane sets one for a node under the cursor; a negative
                        // mCurrentTreeID means none.
                        mRefPlane = null;
                        mdi.view.ClearBoxes();
                        mdi.view.ClearRunningObjs();
                        if (mCurrentTreeID >= 0)
                        {
                            Place_RunningPlane();
                        }
                        mdi.view.RefreshBoxes();
                        break;
                    case 3:
                        mdi.view.ClearRunningObjs();
                        // Calc_RunningStartPoint fills direction, and that value is then passed on
                        // to place the preview.
                        Calc_RunningStartPoint(true, ref direction);
                        Place_RunningStartPoint(direction);
                        mdi.view.RefreshRunnings();
                        break;
                    case 4:
                        mdi.view.ClearBoxes(eBoxTypes.box_highlight);
                        mdi.view.ClearRunningObjs();
                        Calc_RunningEndPoint(true, ref direction);
                        // The width and height are divided by 100 before placing. Example: an
                        // mDefaultWidth of 1200 is passed as 12.
                        Place_RunningBeam(direction, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
                        mdi.view.RefreshBoxes();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void Place_RunningBeam(D3DSolidModel model)
        {
            // After the dialog's first call, its static defaults replace this command's own sizes
            // and rotation.
            if (!Forms.InsertComponentDlg.mFirstCall)
            {
                Place_RunningBeam(mPoint1, mPoint2, (Forms.InsertComponentDlg.mDefaultWidth / 100), (Forms.InsertComponentDlg.mDefaultHeight / 100),
                                  Forms.InsertComponentDlg.mDefaultRot, mRefPlane, model);
                return;
            }
            Place_RunningBeam(mPoint1, mPoint2, (mDefaultWidth / 100), (mDefaultHeight / 100), mDefaultRot, mRefPlane, model);
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            //Cancel, if Esc-Taste was hit
            if (e.KeyCode == Keys.Escape)
            {
                SendInfo(false);
                return;
            }

            try
            {
                // These keys take effect only in step 4 while Ctrl is held.
                if (e.Control && mStep == 4)
                {
                    if (e.KeyCode == Keys.W || e.KeyCode == Keys.Q)
                    {
                        // The start position cycles 0, 1, 2, 0; for example, 2 becomes 3 and then
                        // wraps to 0. W also copies it to the end position so both ends move
                        // together, while Q changes only the start.
                        mPlacePosStart += 1;
                        if (mPlacePosStart > 2) mPlacePosStart = 0;
                        if (e.KeyCode == Keys.W) mPlacePosEnd = mPlacePosStart;
                    }
                    else if (e.KeyCode == Keys.E)
                    {
                        mPlacePosEnd += 1;
                        if (mPlacePosEnd > 2) mPlacePosEnd = 0;
                    }
                    else if (e.KeyCode == Keys.U)
                    {
                        Canting(90);
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        MoveZ();
                    }
                    else
                    {
                        // Any other key leaves before the redraw.
                        return;
                    }

                    // Redraws the beam preview with the new placement, as a mouse move does in
                    // step 4.
                    Mdi.view.ClearBoxes(eBoxTypes.box_highlight);
                    Mdi.view.ClearRunningObjs();
                    VecXYZ direction = null;
                    Calc_RunningEndPoint(true, ref direction);
                    Place_RunningBeam(direction, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
                    Mdi.view.RefreshBoxes();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override Form ShowDialogNEM(NCTreeStructW tree)
        {
            // The reference plane is handed to the insert dialog.
            return ShowInsertDialogNEM(mRefPlane, tree);
        }
    }
}
