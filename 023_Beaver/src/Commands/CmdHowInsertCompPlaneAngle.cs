/*
 * Drives a five-step pick sequence for placing a component in a chosen plane: the plane, a start
 * point, an end point, and then the insert dialog. The mouse handlers share mStep and the plane
 * mRefPlane. Mouse moves redraw the preview for the current step, left clicks move one step
 * forward, and right clicks move one step back. Step one picks solids and the later steps pick
 * lines. Once the start point is set, the plane's origin is moved onto it, so the dialog gets a
 * plane based at the reference point. Preview lines for an outside caller are passed on through
 * the IsReadyToRefreshLines event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;

namespace Beaver.Commands
{
    /// <summary>
    /// Bauteil in einer Ebene mit Winkel: Ebene waehlen, Start- und Endpunkt setzen, bestaetigen;
    /// der Einfuegedialog (InsertComponentAngleDlg) setzt Start, Ende und Winkel in der Ebene,
    /// gemessen vom zuerst gesetzten Startpunkt (Bezugspunkt).
    /// </summary>
    public class CmdHowInsertCompPlaneAngle : CmdHowInsertComponentBase
    {
        /// <summary>
        /// Vorschaulinien (Bezug und Winkelbogen) fuer den Aufruf aus Nemetschek
        /// </summary>
        public event IsReadyToRefreshPreviewLines IsReadyToRefreshLines;

        public CmdHowInsertCompPlaneAngle(CmdMdiBase parentCmd, eComponentTyp typ)
            : base(parentCmd, typ)
        {
            mTextFunction = mMdiParent.GetCommandTextFunction();
            mTextStep1 = "1. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep2 = "2. " + mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep3 = "3. " + mMdiParent.StrMan.com.End_Pt_Set;
            mTextStep4 = "4. " + mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep5 = "5. " + mMdiParent.StrMan.genRL.Dialog;
            // Construction ends at step one, so picking begins with the plane.
            SetStepOne();
        }

        /// <summary>
        /// Der Bezugspunkt: der in Schritt 2 gesetzte Startpunkt, durch den die Ebene gelegt wird.
        /// </summary>
        public VecXYZ GetBasePoint
        {
            // Returns a new vector built from the plane's point rather than the point itself, and
            // null while no plane is held.
            get { return mRefPlane == null ? null : new VecXYZ(mRefPlane.P); }
        }

        public EqPlane GetRefplane
        {
            get { return mRefPlane; }
        }

        /// <summary>
        /// Matrix von Welt- in Ebenenkoordinaten (Ursprung im Bezugspunkt, XY in der Ebene).
        /// </summary>
        public Matrix43 InvertMatrixFromPlane87()
        {
            return EqPlane.GetMatrixInvers(mRefPlane);
        }

        public override double GetDistance()
        {
            // Zero until both the start and end points are set; for example, (0,0,0) and (3,4,0)
            // give 5.
            if (mPoint1 == null || mPoint2 == null)
                return 0.0;
            return mPoint1.GetDistanceTo(mPoint2);
        }

        public void RefreshNemLines(List<LineXYZ> lines, List<LineXYZ> arcLines)
        {
            // The null check is needed because raising the event with no subscribers would throw.
            if (IsReadyToRefreshLines != null)
                IsReadyToRefreshLines(lines, arcLines);
        }

        protected override void SetTheStep()
        {
            // Moves on to picking the start point; SetStepTwo returns at once while no plane is
            // held.
            SetStepTwo();
        }

        private void SetStepOne()
        {
            //First step: Select Reference Plane
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.solid;
            // Clears the boxes and running objects so that plane or beam previews left from later
            // steps disappear when a right click comes back to this step.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        private void SetStepTwo()
        {
            //Second step: Select Start point
            if (mRefPlane == null) return;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            // Start and end points are picked on lines, not on solids.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.lines;
            ShowCurrendStatus();
        }

        private void SetStepThree()
        {
            //Third step: Select End point; die Ebene geht nun durch den Startpunkt (Bezugspunkt)
            if (mMdiParent == null || mPoint1 == null) return;

            mStep = 3;
            ShowCurrendStatus();
            // Moves the plane's origin onto the start point, so GetBasePoint and
            // InvertMatrixFromPlane87 measure from there.
            mRefPlane.P = new VecXYZ(mPoint1);
        }

        private void SetStepFive()
        {
            //Fifth step: Here we launch the insert dialog
            if (mMdiParent == null) return;

            mStep = 5;
            ShowCurrendStatus();
            // Reached by a left click at step three or four.
            ShowInsertDialog(new EqPlane(mRefPlane));
        }

        public override void OnSendReferencePlane(EqPlane refPlane)
        {
            // A plane is accepted only while planes are being picked; it is stored as a clone, and
            // then the sequence moves to step two.
            if (refPlane != null && mStep == 1)
            {
                mRefPlane = EqPlane.Clone(refPlane);
                SetStepTwo();
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mDlgOpen) return;

            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // Rechtsklick: einen Schritt zurueck, bei 0 zum Elternkommando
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
                        SetStepFive();
                        break;
                }
                return;
            }

            if (mChildView.IsBeingDragged) return;

            // A left click moves forward, but step one advances only while a plane is held, and
            // step two only once a start point exists.
            switch (mStep)
            {
                case 1:
                    SetStepTwo();
                    break;
                case 2:
                    SetStepThree();
                    break;
                case 3:
                case 4:
                    SetStepFive();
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
                if (mChildView.IsBeingDragged || mMouseButtonRigth) return;

                switch (mStep)
                {
                    case 1:
                        // The plane is dropped on every move. A plane preview is placed only while
                        // mCurrentTreeID is zero or more.
                        mRefPlane = null;
                        mdi.view.ClearBoxes(eBoxTypes.box_highlight);
                        mdi.view.ClearRunningObjs();
                        if (mCurrentTreeID >= 0)
                            Place_RunningPlane();
                        mdi.view.RefreshBoxes();
                        break;
                    case 2:
                        mdi.view.ClearRunningObjs();
                        Calc_RunningStartPoint(true, ref direction);
                        Place_RunningStartPoint(direction);
                        mdi.view.RefreshRunnings();
                        break;
                    case 3:
                        mdi.view.ClearBoxes(eBoxTypes.box_running_line);
                        mdi.view.ClearRunningObjs();
                        Calc_RunningEndPoint(true, ref direction);
                        // The default sizes are divided by 100 (for example, 1200 becomes 12), and
                        // the beam is drawn in the reference plane.
                        Place_RunningBeam(direction, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
                        mdi.view.RefreshBoxes();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors raised while drawing previews are logged rather than passed on, so later
                // mouse moves are still handled.
                Globals.AddError(ex);
            }
        }
    }
}
