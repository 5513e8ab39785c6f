/*
 * Two step-driven placement commands put a beam or profile against an edge of a reference plane.
 * The cross variant runs the beam out from the edge toward the cursor, and the longitudinal
 * variant runs it alongside the edge, offset by the cursor. Both follow the same sequence: step 1
 * picks the plane, step 2 picks the edge, step 3 positions the beam with keyboard tweaks, and
 * steps 4–5 open the insert dialog. Left clicks move forward and right clicks move back. Mouse
 * moves rebuild the running preview, and both classes use the shared fields mRefPlane, mRefEdge,
 * mPoint1, mPoint2 and mRefDir. GetDistance and SetDistance let the dialog read and override the
 * computed offset.
 */
using System;
using Beaver.Forms;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using WW.Cad.Model;
using MCppLink;

namespace Beaver.Commands
{
    /// <summary>
    /// eine Querfläche definieren
    /// </summary>
    /// <seealso cref="BeaverDll.View3D.CmdHowInsertComponentBase" />
    public class CmdHowInsertCompPlaneOrtho : CmdHowInsertComponentBase
    {
        /// <summary>
        /// Length of the cross beam, which is the cursor's in-plane distance across the edge.
        /// Calc_RunningOrthoEdge and Place_RunningBeam set it, GetDistance returns it, and
        /// SetDistance overwrites it.
        /// </summary>
        private double mLength;

        /// <summary>
        /// With no reference plane the command starts at step one and waits for a plane.
        /// </summary>
        public CmdHowInsertCompPlaneOrtho(CmdMdiBase parentCmd, eComponentTyp typ) : base(parentCmd, typ)
        {
            OneTimeInit(null);
        }

        /// <summary>
        /// A plane supplied by the caller skips plane selection, and the command starts directly at
        /// step two.
        /// </summary>
        public CmdHowInsertCompPlaneOrtho(CmdMdiBase parentCmd, EqPlane ReferencePlane, eComponentTyp typ) : base(parentCmd, typ)
        {
            OneTimeInit(ReferencePlane);
        }

        /// <summary>
        /// This constructor skips OneTimeInit, so texts, orientation and step stay as the base
        /// constructor leaves them.
        /// </summary>
        public CmdHowInsertCompPlaneOrtho(bool isCalledFromNemetschek, eComponentTyp typ) : base(isCalledFromNemetschek, typ)
        {}

        /// <summary>
        /// Fixes the cross orientation, fills the five status texts, and then enters step one or
        /// two depending on whether a plane was supplied.
        /// </summary>
        private void OneTimeInit(EqPlane ReferencePlane)
        {
            mBeamOrientation = eBeamOrientation.right_angeled;
            // Timber gets its own function text, and every other component type shares the steel
            // text.
            if (mCompoTyp == eComponentTyp.timber)
                mTextFunction = mTextFunction = mMdiParent.StrMan.com.Fun_Hlz_ReWi;
            else
                mTextFunction = mTextFunction = mMdiParent.StrMan.com.Fun_Stl_ReWi;
            mTextStep1 = "1. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep2 = "2. " + mMdiParent.StrMan.sel.BZ_Kante_Sel;
            // The step-three hint appends the keyboard shortcut texts that OnContainerKeyUp
            // handles at step 3.
            mTextStep3 = "3. " + mMdiParent.StrMan.com.Pos_Set + mMdiParent.StrMan.keeCom.TST_WUZ + mMdiParent.StrMan.keeCom.TST_S;
            mTextStep4 = "4. " + mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep5 = "5. " + mMdiParent.StrMan.genRL.Dialog;
            if (ReferencePlane is null)
            {
                SetStepOne();
                return;
            }
            mRefPlane = ReferencePlane;
            SetStepTwo();
        }

        /// <summary>
        /// A plane sent from outside is accepted only while step one is waiting for it, and at any
        /// other step it is ignored.
        /// </summary>
        public override void OnSendReferencePlane(EqPlane refPlane)
        {
            if (refPlane != null && mStep == 1)
            {
                mRefPlane = EqPlane.Clone(refPlane);
                SetStepTwo();
            }
        }

        /// <summary>
        /// Hook for the base class to re-enter edge selection.
        /// </summary>
        protected override void SetTheStep()
        {
            SetStepTwo();
        }

        private void SetStepOne()
        {
            // This line uses Mdi before the mMdiParent check below, so it still runs when mMdiParent is null.
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.eReferenceLine;
            // beim Abbrechen übergeben wir eine null
            if (mMdiParent is null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        /// <summary>
        /// InitSteel runs before the guards, so it runs even when the step cannot advance.
        /// </summary>
        private void SetStepTwo()
        {
            InitSteel();
            // beim Abbrechen übergeben wir eine null
            if (mMdiParent is null) return;

            // Without a plane mStep is not changed here, so a left click at step 1 with no plane
            // leaves the command at step 1.
            if (mRefPlane is null) return;

            mStep = 2;
            // Picking switches to orthogonal reference lines so the edge for the cross beam can be
            // chosen.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.eOrthogonalRefLine;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Step three only records the step and shows its status text; the positioning itself
        /// happens in the mouse-move and key handlers.
        /// </summary>
        private void SetStepThree()
        {
            // beim Abbrechen übergeben wir eine null
            if (mMdiParent is null)
                return;

            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Step four has no work of its own and forwards straight to step five, so a left click at
        /// step 3 moves mStep directly to 5.
        /// </summary>
        private void SetStepFour()
        {
            SetStepFive();
        }

        private void SetStepFive()
        {
            // beim Abbrechen übergeben wir eine null
            if (mMdiParent is null)
                return;

            mStep = 5;
            ShowCurrendStatus();
            // The dialog receives a new EqPlane built from mRefPlane.
            ShowInsertDialog(new EqPlane(mRefPlane));
        }

        /// <summary>
        /// A right click steps back and a left click steps forward, and clicks are ignored while
        /// the view is being dragged.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // mStep is decremented first and the lower step is then re-entered. For example, a
                // right click at step 3 gives 2 and calls SetStepTwo. From step 5 the value
                // becomes 4, and SetStepFour forwards to SetStepFive, so mStep returns to 5 and
                // the dialog opens again.
                switch (--mStep)
                {
                    // Going back from step one leaves the command: running objects and boxes are
                    // cleared and refreshed before the MDI parent goes one command back.
                    case 0:

                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();

                        Mdi.SetOneCommandBack(mChildView);
                        break;

                    case 1: { SetStepOne(); break; }
                    case 2: { SetStepTwo(); break; }
                    case 3: { SetStepThree(); break; }
                    case 4: { SetStepFour(); break; }
                    case 5: { SetStepFive(); break; }
                    default:
                        break;
                }
                return;
            }

            if (mChildView.IsBeingDragged)
                return;

            // A left click at steps 1 to 4 calls the next step's setter, and steps 0 and 5 do
            // nothing.
            switch (mStep)
            {
                case 1: { SetStepTwo(); break; }
                case 2: { SetStepThree(); break; }
                case 3: { SetStepFour(); break; }
                case 4: { SetStepFive(); break; }
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the running preview for the current step on every mouse move, as long as the
        /// view is not being dragged and the right button is not down.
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

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        // No preview is drawn while the dialog steps are active.
                        case 4:
                        case 5:
                            break;

                        case 1:
                            // The plane is discarded on each move at step one, so a plane only
                            // survives when OnSendReferencePlane stores it.
                            mRefPlane = null;
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();

                            // A running plane is drawn only when mCurrentTreeID is not negative.
                            if (mCurrentTreeID >= 0)
                                Place_RunningPlane();

                            mdi.view.RefreshBoxes();
                            break;

                        case 2:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            Place_RunningReferenceEdgeInPlane();
                            mdi.view.RefreshBoxes();
                            break;

                        case 3:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            Calc_RunningOrthoEdge();
                            // Draws the preview with the default section divided by 100, between
                            // the points from Calc_RunningOrthoEdge. If that method returned
                            // early, the points from the previous move are used.
                            Place_RunningBeam(mPoint1, mPoint2, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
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

        /// <summary>
        /// At step 3, Ctrl combined with W, U, Z or S changes the placement and then redraws the
        /// preview. Any other key returns before the redraw.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control)
                {
                    if (mStep == 3)
                    {
                        if (e.KeyCode == Keys.W) //ctrl+w
                        {
                            // Cycles the placement position 0, 1, 2, 0 (from 2 the increment gives
                            // 3, which wraps to 0). The end position is set to the same value as
                            // the start.
                            ++mPlacePosStart;
                            if (mPlacePosStart > 2)
                                mPlacePosStart = 0;
                            mPlacePosEnd = mPlacePosStart;
                        }
                        else if (e.KeyCode == Keys.U) //ctrl+U
                            Canting(90);
                        else if (e.KeyCode == Keys.Z) //ctrl+z 
                            MoveZ();
                        else if (e.KeyCode == Keys.S) //ctrl+s
                            ChangeBeamOrientation();
                        else return;
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Calc_RunningOrthoEdge();
                        // This overload is called without endpoints, so it places the beam from
                        // state already held in the fields.
                        Place_RunningBeam(null, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
                        Mdi.view.RefreshBoxes();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Computes the cross-beam endpoints for a given point and places the beam into the given
        /// model.
        /// </summary>
        public override void Place_RunningBeam(D3DSolidModel model, VecXYZ point)
        {
            // The foot of the perpendicular from the point onto the edge is where the beam starts,
            // and connection runs from that foot to the point.
            VecXYZ sounderPoint = EqRay.SounderPoint(mRefEdge, point); // Das Lot auf die Achse des Balkens
            VecXYZ connection = point - sounderPoint;
            // The plane's normal is the cross product of the plane normal and the edge direction,
            // so it lies across the edge. For example, with the edge along X and the normal along
            // Z, the cross product is Y. A point (3,2,0) then has its foot at (3,0,0), and it lies
            // 2 from the plane.
            mRefPlane.N.Normalize();
            VecXYZ edgeDir = new VecXYZ(mRefEdge.Dir);
            edgeDir.Normalize();
            // eine orthogonale Ebene durch den Punkt auf die Kante
            EqPlane plane = new EqPlane(sounderPoint, VecXYZ.Cross(mRefPlane.N, edgeDir));

            // The absolute value keeps the distance non-negative, as in the parallel variant.
            mLength = Math.Abs(plane.DistanceToPoint(point));
            // mPoint2 is the foot plus connection, which is the input point itself, so the beam
            // runs from the edge to the point.
            mSounderOnEdge = sounderPoint;
            mPoint1 = mSounderOnEdge;
            mPoint2 = mSounderOnEdge + connection;
            // The unnormalized connection becomes mRefDir for SetDistance. On the dialog's first
            // call the command's own default section is used, and afterwards the values stored in
            // InsertComponentDlg are used.
            mRefDir = new VecXYZ(connection);
            //die letzte Durchlaufdatensätze
            if (Forms.InsertComponentDlg.mFirstCall)
                Place_RunningBeam(
                    mPoint1,
                    mPoint2,
                    mDefaultWidth / 100d,
                    mDefaultHeight / 100d,
                    mDefaultRot,
                    mRefPlane,
                    model);
            else
                Place_RunningBeam(
                    mPoint1,
                    mPoint2,
                    InsertComponentDlg.mDefaultWidth / 100d,
                    InsertComponentDlg.mDefaultHeight / 100d,
                    InsertComponentDlg.mDefaultRot,
                    mRefPlane,
                    model);
        }

        /// <summary>
        /// Computes the cross beam from the live cursor, adds its arrow to the running objects, and
        /// marks the covered point. It returns without changes when no plane is set or no cursor
        /// points are found.
        /// </summary>
        private void Calc_RunningOrthoEdge()
        {
            try
            {
                MDIParent mdi = Mdi;
                if (mRefPlane == null)
                    return;
                VecXYZ cursorPoint = null;
                VecXYZ coverPoint = null;
                // Both points come from the same call, and either one may be null even when the
                // call succeeds, so each is checked separately.
                if (!Get_RunningCursorPointsOnPlane(ref coverPoint, ref cursorPoint))
                    return;

                if (cursorPoint != null)
                {
                    VecXYZ sounderPoint = EqRay.SounderPoint(mRefEdge, cursorPoint); // Das Lot auf die Achse des Balkens
                    VecXYZ connection = cursorPoint - sounderPoint;
                    mRefPlane.N.Normalize();
                    VecXYZ edgeDir = new VecXYZ(mRefEdge.Dir);
                    edgeDir.Normalize();
                    // eine orthogonale Ebene durch den Punkt auf die Kante
                    EqPlane plane = new EqPlane(sounderPoint, VecXYZ.Cross(mRefPlane.N, edgeDir));
                    mLength = Math.Abs(plane.DistanceToPoint(cursorPoint));

                    mSounderOnEdge = sounderPoint;
                    mPoint1 = mSounderOnEdge;
                    mPoint2 = mSounderOnEdge + connection;
                    mRefDir = new VecXYZ(connection);

                    // The arrow shows the beam axis from the edge to the cursor.
                    AddRunningArrowObj(mPoint1, mPoint2);
                }
                // The covered point is marked with a red cross added to the running collection.
                if (coverPoint != null)
                {
                    CrossObj testCross = new CrossObj(coverPoint);
                    if (testCross != null)
                    {
                        testCross.color = System.Drawing.Color.Red;
                        mdi.D3DModelCache.runningCollection.Add(testCross);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override double GetDistance()
        {
            return mLength;
        }

        /// <summary>
        /// Keeps mPoint1 on the edge and moves mPoint2 along mRefDir to the given length. For
        /// example, with mPoint1 (3,0,0), mRefDir (0,2,0) and a value of 5, mPoint2 becomes
        /// (3,5,0). It expects mRefDir to be set by an earlier placement.
        /// </summary>
        public override void SetDistance(double dVal)
        {
            mLength = dVal;
            VecXYZ direction = VecXYZ.Normalize(mRefDir); // in Richtung des Lotes muss, um den Abstand berechnet werden
            direction = direction * mLength; // den Abstand zum Vektor
            mPoint2 = mPoint1 + direction;
        }

        //NAV: Nemetschek aufruf
        public override Form ShowDialogNEM(NCTreeStructW tree)
        {
            // Opens the external insert dialog with the current plane and the given tree.
            return ShowInsertDialogNEM(mRefPlane, tree);
        }

    }

    /// <summary>
    /// eine Längsfläche definieren
    /// </summary>
    /// <seealso cref="BeaverDll.View3D.CmdHowInsertComponentBase" />
    public class CmdHowInsertCompPlanePara : CmdHowInsertComponentBase
    {
        /// <summary>
        /// Offset of the longitudinal beam from the edge, measured across the edge within the
        /// plane. GetDistance returns it, and SetDistance and ShowPreviewBeam use it.
        /// </summary>
        private double mDistanceToEdge;

        public CmdHowInsertCompPlanePara(CmdMdiBase parentCmd, eComponentTyp typ) : base(parentCmd, typ)
        {
            // Returns before OneTimeInit when mMdiParent is null, leaving texts and step unset.
            if (mMdiParent is null) return;
            OneTimeInit(null);
        }

        /// <summary>
        /// A supplied plane is stored, but OneTimeInit enters step two only when the external-call
        /// flag is set.
        /// </summary>
        public CmdHowInsertCompPlanePara(CmdMdiBase parentCmd, EqPlane ReferencePlane, eComponentTyp typ) : base(parentCmd, typ)
        {
            OneTimeInit(ReferencePlane);
        }

        /// <summary>
        /// This constructor skips OneTimeInit, so no texts or step are set here.
        /// </summary>
        public CmdHowInsertCompPlanePara(bool isCalledFromNemetschek, eComponentTyp typ) : base(isCalledFromNemetschek, typ)
        {
        }

        /// <summary>
        /// Status texts are built only when the external-call flag is not set, because mMdiParent's
        /// string manager is needed for them.
        /// </summary>
        private void OneTimeInit(EqPlane ReferencePlane)
        {
            if (!IsCalledFromNemetschek)
            {
                if (mCompoTyp != eComponentTyp.steel)
                    mTextFunction = mMdiParent.StrMan.com.Fun_Hlz_Para;
                else
                    mTextFunction = mMdiParent.StrMan.com.Fun_Stl_Para;
                mTextStep1 = "1. " + mMdiParent.StrMan.sel.BundS_Sel;
                mTextStep2 = "2. " + mMdiParent.StrMan.sel.BZ_Kante_Sel;
                // Round arches only offer Ctrl+Z at step 3, so their hint leaves out the other
                // shortcuts.
                if (mCompoTyp == eComponentTyp.roundArch)
                    mTextStep3 = "3. " + mMdiParent.StrMan.sel.Abst_Sel + mMdiParent.StrMan.keeCom.TST_Z;
                else
                    mTextStep3 = "3. " + mMdiParent.StrMan.sel.Abst_Sel + mMdiParent.StrMan.keeCom.TST_WUZ + mMdiParent.StrMan.keeCom.TST_S;
                mTextStep4 = "4. " + mMdiParent.StrMan.keeCom.CLICK_Best;
                mTextStep5 = "5. " + mMdiParent.StrMan.genRL.Dialog;
            }
            if (ReferencePlane is null)
            {
                SetStepOne();
                return;
            }
            mRefPlane = ReferencePlane;

            // Without the flag, the supplied plane is kept but no step is entered here.
            if (IsCalledFromNemetschek)
                SetStepTwo();
        }

        /// <summary>
        /// A plane is accepted only at step one, and at any other step it is ignored.
        /// </summary>
        public override void OnSendReferencePlane(EqPlane refPlane)
        {
            if (refPlane != null && mStep == 1)
            {
                mRefPlane = EqPlane.Clone(refPlane);
                SetStepTwo();
            }
        }

        protected override void SetTheStep()
        {
            SetStepTwo();
        }

        private void SetStepOne()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.eReferenceLine;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;

            ShowCurrendStatus();
        }

        /// <summary>
        /// Round arches always use placement position 2 at both ends. InitSteel runs before the
        /// plane check, as in the cross variant.
        /// </summary>
        private void SetStepTwo()
        {
            if (mCompoTyp == eComponentTyp.roundArch)
                mPlacePosStart = mPlacePosEnd = 2;

            InitSteel();
            if (mRefPlane is null)
                return;
            mStep = 2;
            // Unlike the cross variant, edge picking stays on ordinary reference lines.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.eReferenceLine;
            ShowCurrendStatus();
        }

        private void SetStepThree()
        {
            // beim Abbrechen übergeben wir eine null
            if (mMdiParent is null)
                return;

            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Forwards to step five, so mStep moves from 3 directly to 5.
        /// </summary>
        private void SetStepFour()
        {
            SetStepFive();
        }

        private void SetStepFive()
        {
            // beim Abbrechen übergeben wir eine null
            if (mMdiParent is null)
                return;

            mStep = 5;
            ShowCurrendStatus();
            ShowInsertDialog(new EqPlane(mRefPlane)); // Der Dialog zum Erzeuge des Rahmens
        }

        /// <summary>
        /// SendInfo is called with true for a left click and false for a right click. Both happen
        /// before the dialog check.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            SendInfo(!mMouseButtonRigth);
            // While the dialog is open, clicks do not change the step.
            if (mDlgOpen) return;
            mChildView = (ChildViewBase)sender;
            if (mChildView is null)
                return;

            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // Works like the cross variant: decrement and re-enter, and step 0 leaves the
                // command.
                switch (--mStep)
                {
                    case 0:

                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();

                        Mdi.SetOneCommandBack(mChildView);
                        break;

                    case 1: { SetStepOne(); break; }
                    case 2: { SetStepTwo(); break; }
                    case 3: { SetStepThree(); break; }
                    case 4: { SetStepFour(); break; }
                    case 5: { SetStepFive(); break; }
                    default:
                        break;
                }
                return;
            }

            if (mChildView.IsBeingDragged)
                return;

            switch (mStep)
            {
                case 1: { SetStepTwo(); break; }
                case 2: { SetStepThree(); break; }
                case 3: { SetStepFour(); break; }
                case 4: { SetStepFive(); break; }
                default:
                    break;
            }
        }

        /// <summary>
        /// Like the cross variant, except that nothing is previewed while the dialog is open.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mDlgOpen) return;
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent mdi = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 4:
                        case 5:
                            break;

                        case 1:
                            mRefPlane = null;
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();

                            if (mCurrentTreeID >= 0)
                                Place_RunningPlane();

                            mdi.view.RefreshBoxes();
                            break;

                        case 2:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            Place_RunningReferenceEdgeInPlane();
                            mdi.view.RefreshBoxes();
                            break;

                        case 3:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            // Calc_RunningParaEdge sets mPoint1 and mPoint2 to the shifted edge
                            // ends, so the preview follows the full edge length.
                            Calc_RunningParaEdge();
                            Place_RunningBeam(mPoint1, mPoint2, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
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

        /// <summary>
        /// Escape calls SendInfo(false) and skips all other key handling.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                SendInfo(false);
                return;
            }

            try
            {
                if (e.Control)
                {
                    if (mStep == 3)
                    {
                        // For round arches every key except Ctrl+Z returns before any change or
                        // redraw.
                        if (mCompoTyp == eComponentTyp.roundArch)
                        {
                            if (e.KeyCode != Keys.Z) //ctrl+z für hochziehen unterstützt
                                return;
                        }

                        if (e.KeyCode == Keys.W) //ctrl+w
                        {
                            ++mPlacePosStart;
                            if (mPlacePosStart > 2)
                                mPlacePosStart = 0;
                            mPlacePosEnd = mPlacePosStart;
                        }
                        else if (e.KeyCode == Keys.U) //ctrl+U
                            Canting(90);
                        else if (e.KeyCode == Keys.Z) //ctrl+z 
                            MoveZ();
                        else if (e.KeyCode == Keys.S) //ctrl+s
                            ChangeBeamOrientation();
                        else return;
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Calc_RunningParaEdge();
                        Place_RunningBeam(null, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
                        Mdi.view.RefreshBoxes();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Computes the longitudinal beam for a given point and places it into the given model.
        /// </summary>
        public override void Place_RunningBeam(D3DSolidModel model, VecXYZ point)
        {
            VecXYZ sounderPoint = EqRay.SounderPoint(mRefEdge, point); // Das Lot auf die Achse des Balkens
            VecXYZ connection = point - sounderPoint;
            mRefPlane.N.Normalize();
            VecXYZ edgeDir = new VecXYZ(mRefEdge.Dir);
            edgeDir.Normalize();
            // eine orthogonale Ebene durch den Punkt auf die Kante
            EqPlane plane = new EqPlane(sounderPoint, VecXYZ.Cross(mRefPlane.N, edgeDir));

            // This is the same cross-edge distance as in the cross variant, but here it is the
            // offset from the edge, not the beam length.
            mDistanceToEdge = Math.Abs(plane.DistanceToPoint(point));

            // Both edge ends are moved by connection, so the beam keeps the edge's length and
            // direction. For example, an edge from (0,0,0) to (4,0,0) with connection (0,2,0)
            // gives (0,2,0) to (4,2,0).
            mPoint1 = mRefEdge.Org + connection;
            mPoint2 = mRefEdge.NewP2 + connection;
            // When the point lies within 0.0001 of the edge, connection has no usable direction,
            // so the plane's normal is used instead.
            if (connection.Length() > 0.0001)
                mRefDir = VecXYZ.Normalize(connection);
            else
                mRefDir = new VecXYZ(plane.N);
            if (Forms.InsertComponentDlg.mFirstCall)
                Place_RunningBeam(
                    mPoint1,
                    mPoint2,
                    mDefaultWidth / 100d,
                    mDefaultHeight / 100d,
                    mDefaultRot,
                    mRefPlane,
                    model);
            else
                Place_RunningBeam(
                    mPoint1,
                    mPoint2,
                    InsertComponentDlg.mDefaultWidth / 100d,
                    InsertComponentDlg.mDefaultHeight / 100d,
                    InsertComponentDlg.mDefaultRot,
                    mRefPlane,
                    model);
        }

        /// <summary>
        /// Live version of the longitudinal calculation. It draws the offset arrow and the shifted
        /// beam axis and marks the covered point.
        /// </summary>
        private void Calc_RunningParaEdge()
        {
            try
            {
                MDIParent mdi = Mdi;
                if (mRefPlane == null)
                    return;
                VecXYZ cursorPoint = null;
                VecXYZ coverPoint = null;
                if (!Get_RunningCursorPointsOnPlane(ref coverPoint, ref cursorPoint))
                    return;

                if (cursorPoint != null)
                {
                    VecXYZ sounderPoint = EqRay.SounderPoint(mRefEdge, cursorPoint); // Das Lot auf die Achse des Balkens

                    VecXYZ connection = cursorPoint - sounderPoint;
                    mRefPlane.N.Normalize();
                    VecXYZ edgeDir = new VecXYZ(mRefEdge.Dir);
                    edgeDir.Normalize();
                    // eine orthogonale Ebene durch den Punkt auf die Kante
                    EqPlane plane = new EqPlane(sounderPoint, VecXYZ.Cross(mRefPlane.N, edgeDir));
                    mDistanceToEdge = Math.Abs(plane.DistanceToPoint(cursorPoint));

                    // This arrow starts at mSounderOnEdge, which this method does not set, and
                    // runs along the current connection.
                    AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + connection);

                    // The beam axis is the edge moved by connection, and mRefDir stores the unit
                    // offset direction with the same fallback as in Place_RunningBeam.
                    mPoint1 = mRefEdge.Org + connection;
                    mPoint2 = mRefEdge.NewP2 + connection;
                    if (connection.Length() > 0.0001)
                        mRefDir = VecXYZ.Normalize(connection);
                    else
                        mRefDir = new VecXYZ(plane.N);

                    AddRunningArrowObj(mPoint1, mPoint2);
                }
                if (coverPoint != null)
                {
                    CrossObj testCross = new CrossObj(coverPoint);
                    if (testCross != null)
                    {
                        testCross.color = System.Drawing.Color.Red;
                        mdi.D3DModelCache.runningCollection.Add(testCross);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override double GetDistance()
        {
            return mDistanceToEdge;
        }

        /// <summary>
        /// Moves both edge ends by the unit mRefDir scaled to the given offset. For example, a
        /// direction (0,1,0) with a value of 3 and an edge from (0,0,0) to (4,0,0) gives (0,3,0) to
        /// (4,3,0).
        /// </summary>
        public override void SetDistance(double dVal)
        {
            mDistanceToEdge = dVal;
            VecXYZ direction = VecXYZ.Normalize(mRefDir); // in Richtung des Lotes muss, um den Abstand berechnet werden
            direction = direction * mDistanceToEdge; // den Abstand zum Vektor
            mPoint1 = mRefEdge.Org + direction;
            mPoint2 = mRefEdge.NewP2 + direction;
        }

        /// <summary>
        /// Redraws the preview from an axis supplied by the caller, using the given section and
        /// orientation, then adds the offset arrow and the reference-line arrow.
        /// </summary>
        public override void ShowPreviewBeam(EqRay Axis, double Width, double Height, double XRot, eBeamOrientation orientation)
        {
            try
            {
                // Zeigt eine Vorschau
                MDIParent mdi = Mdi;
                mdi.view.ClearBoxes();
                mdi.view.ClearRunningObjs();
                // The orientation is stored before placing, so Place_RunningBeam uses the
                // requested orientation.
                mBeamOrientation = orientation;

                VecXYZ edgeP2Len = Axis.NewP2; // die unverschoben Linie für die Längskante
                Place_RunningBeam(Axis.Org, edgeP2Len, Width, Height, XRot, mRefPlane);
                // The offset arrow is rebuilt from mRefDir and mDistanceToEdge.
                VecXYZ direction = VecXYZ.Normalize(mRefDir) * mDistanceToEdge; // in Richtung des Lotes muss, um den Abstand berechnet werden
                AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + direction);
                //rote Linie auf der Bezugslinie inkl. Endpunkten und Krankreuz
                AddRunningArrowObj(Axis.Org, edgeP2Len);

                mdi.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //NAV: Nemetschek aufruf
        public override Form ShowDialogNEM(NCTreeStructW tree)
        {
            // Opens the external insert dialog with the current plane and the given tree.
            return ShowInsertDialogNEM(mRefPlane, tree);
        }
    }
}
