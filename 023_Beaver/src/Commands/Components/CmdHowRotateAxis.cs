/*
 * Runs an interactive four-step rotation about a picked axis. Step 1 snaps the first axis point,
 * step 2 the second (falling back to a view-facing plane when nothing snaps), step 3 a reference
 * point, and step 4 the target direction, where a click opens an angle dialog. Mouse moves draw a
 * running preview for the current mStep, left clicks store the point and advance through SetStepN,
 * and a right click steps back one stage or leaves the command at stage zero. mRefPlane is rebuilt
 * along the way, first facing the view and then with the axis as its normal, and the base class
 * builds its rotation matrices from it before step 4. Ctrl+S, Ctrl+W and Ctrl+E fix or free the
 * target direction, and mDialogOpen blocks all input while the dialog is shown.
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
    /// Rotate
    /// </summary>
    public class CmdHowRotateAxis : CmdHowRotateBase
    {
        #region private _vars -------------------------------------------------                          

        /// <summary>
        /// Chooses how the step-4 target point is found: eVert and eHori place it at a fixed offset
        /// in a frame built from the axis, and eNull lets it follow the cursor. It also picks the
        /// dialog's starting angle.
        /// </summary>
        protected eRotDirection mFixRotDir;
        /// <summary>
        /// True from the moment DoDlg shows the dialog until its FormClosed handler runs; the mouse
        /// and key hooks return at once while it is set.
        /// </summary>
        private bool mDialogOpen = false;
        #endregion
        #region constructor ----------------------------------------------------                                    
        /// <summary>
        /// constructor
        /// </summary>
        public CmdHowRotateAxis(CmdMdiBase parentCmd)
            : base(parentCmd)
        {

            //	init Function
            mTextFunction = mMdiParent.StrMan.com.Fun_Dreh_Ax;

            //	init ToDo's
            mTextStep1 = mMdiParent.StrMan.genRL.Ax_Pt + " 1";
            mTextStep2 = mMdiParent.StrMan.genRL.Ax_Pt + " 2";
            mTextStep3 = mMdiParent.StrMan.sel.Pt2_Grd_Lin;
            // The step-4 prompt is the third-point pick text with an extra string appended.
            mTextStep4 = mMdiParent.StrMan.sel.Pt3_Grd_Lin + mMdiParent.StrMan.keeCom.TST_SWE;

            //	go to Step 1
            SetStep1();
        }
        #endregion
        #region SetStep ------------------------------------------------

        /// <summary> Step 1 - pick an vertex </summary>
        protected void SetStep1()
        {
            if (mMdiParent == null)
                return;

            // Step 1 snaps to vertices and edges only; the later steps switch to faces, and each
            // step sets its own unpick filter.
            Mdi.D3DModelCache.mParameter.mPickTyp =  ePickTypes.PICK_ONLY_VERTEX_EDGE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70003 });

            // Clears any preview left from a later step when the user steps back to here.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();
        }
        /// <summary> Step 2 - pick the second axis point </summary>
        protected void SetStep2()
        {
            // From step 2 on, picking is limited to faces.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_ONLY_FACE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 60003 });
            if (mMdiParent == null)
                return;

            mStep = 2;
            ShowCurrendStatus();
        }

        protected void SetStep3()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp =  ePickTypes.PICK_ONLY_FACE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 60003 });

            if (mMdiParent == null)
                return;

            mStep = 3;
            ShowCurrendStatus();
        }

        protected void SetStep4()
        {
            // Every entry into step 4, including a return after stepping back, starts with a free
            // target direction; the Ctrl keys can fix it again.
            mFixRotDir = eRotDirection.eNull;
            Mdi.D3DModelCache.mParameter.mPickTyp =  ePickTypes.PICK_ONLY_FACE;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 60003 });

            if (mMdiParent == null)
                return;

            mStep = 4;
            ShowCurrendStatus();
        }


        #endregion
        #region rotate stuff
        /// <summary>
        /// Unlike the base version, the typed global angle is shifted by mBaseAngle into the target
        /// plane's local frame, and the radius is the current mP3 distance from mHandlePoint.
        /// </summary>
        public override void Preview_Arc(double dAngleGRAD)
        {
            try
            {

                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();

                AddRunningArrowObj(this.mHandlePoint, this.mPlaceRefPoint);

                // Converts the typed global degrees into the target plane's local radians; for
                // example, 90 degrees with mBaseAngle 0 gives PI/2.
                double dAngle = dAngleGRAD * Math.PI / 180 - mBaseAngle;
                // Keeps the current arm length, so only the direction of mP3 changes.
                double dist = mP3.GetDistanceTo(mHandlePoint);
                // The point lies in the plane's local XY at that angle; dist 2 and PI/2 give (0,
                // 2, 0), which mMatTargetPlane maps back to world coordinates.
                VecXYZ v1 = new VecXYZ(dist * Math.Cos(dAngle), dist * Math.Sin(dAngle), 0);
                this.mP3 = this.mMatTargetPlane.MultPoint(v1);

                AddRunningArrowObj(this.mHandlePoint, this.mP3);

                CreateArc(dAngle, Mdi.D3DModelCache.runningCollection);

                // mAngle is recomputed from the new mP3 first, then the rotated source matrix, so
                // the running objects show the typed angle.
                this.SetCurrendRotateAngle();
                this.SetCurrendRotate();

                this.Place_RunningObjs();

                Mdi.view.RefreshBoxes();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary> returns the angle in global coordinates</summary>
        private double GetGlobalAngleGrad()
        {
            try
            {
                // Adds the plane's base offset to the local angle; mBaseAngle 0.5236 and mAngle
                // 0.7854 radians give 75 degrees.
                return (mBaseAngle + mAngle) * 180 / Math.PI;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return 0;
            }
        }

        /// <summary> returns the angle in local coordinates</summary>
        private double GetLocalAngleRAD(double globalGRAD)
        {
            try
            {
                // The inverse of GetGlobalAngleGrad: 75 degrees with mBaseAngle 0.5236 gives 1.309
                // - 0.5236 = 0.7854 radians.
                return globalGRAD * Math.PI / 180 - mBaseAngle;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return 0;
            }
        }

        #endregion
        #region DoDlg -------------------------------------------------------------------------                            
        protected void DoDlg()
        {
            // Refreshes mP3 from the cursor and then mAngle from mP3, so the eNull case offers the
            // angle at which the click was made.
            GetPlacePoints(ref mCursorWorld, ref mP3);
            SetCurrendRotateAngle();

            //	call dialog
            AuxLineAngleDlg dlg = null;
            // A fixed direction starts the dialog at 0 or 90 degrees; a free direction starts at
            // the measured angle in global terms.
            switch (mFixRotDir)
            {
                case eRotDirection.eHori:
                    dlg = new AuxLineAngleDlg(this, 0); break;

                case eRotDirection.eVert:
                    dlg = new AuxLineAngleDlg(this, 90); break;

                case eRotDirection.eNull:
                    dlg = new AuxLineAngleDlg(this, GetGlobalAngleGrad()); break;

            }
            dlg.Text = mMdiParent.StrMan.FindStringByKey("Drehwinkel");
            dlg.TopMost = true;
            // The rotation is applied only in the close handler, because the dialog is modeless
            // and Show returns at once.
            dlg.FormClosed += new FormClosedEventHandler(AuxLineDlg_FormClosed);
            dlg.Show();
            mDialogOpen = true;
            // The main window stays disabled and mDialogOpen stays set until FormClosed runs.
            mMdiParent.SetAllEnable(false);
        }
        private void AuxLineDlg_FormClosed(object sender, FormClosedEventArgs args)
        {
            AuxLineAngleDlg dlg = null;
            try
            {
                dlg = sender as AuxLineAngleDlg;
                if (dlg.isOK)
                {
                    // The dialog returns global degrees; the base-angle shift turns them into the
                    // local radians that SetCurrendRotate expects.
                    mAngle = GetLocalAngleRAD(dlg.mAngle);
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
                // Runs on confirm, cancel or error, so input is unlocked and the command ends
                // through GoBack whatever the outcome.
                mDialogOpen = false;
                mMdiParent.SetAllEnable(true);
                if (dlg != null)
                    dlg.Dispose();
                GoBack();
            }
        }
        #endregion
        #region calc Points -------------------------------------------------------------------
        /// <summary> returns the cursor point in world coordinates</summary>
        protected void Calc_RunningEndPoint(ref VecXYZ Point)
        {
            try
            {
                VecXYZ p = null;
                // A snapped point wins; otherwise the view ray is intersected with mRefPlane, and
                // if both fail, Point keeps its earlier value.
                Get_RunningCursorPoint(ref p);
                if (p != null)
                {
                    Point = new VecXYZ(p);
                }
                else
                {

                    // Here mRefPlane is the view-facing plane built in step 1, so free cursor
                    // positions land on the plane through the first axis point.
                    p = mChildView.viewRay.InterSection(mRefPlane);
                    if (p != null)
                    {
                        Point = new VecXYZ(p);
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        protected void Calc_RunningStartPoint(ref VecXYZ Point)
        {
            try
            {
                // Reset first so that a failed snap leaves null, which the callers check before
                // using the point.
                Point = null;
                Get_RunningCursorPoint(ref Point);
                if (Point != null)
                {
                    // A plane through the snapped point with the view direction as its normal; it
                    // serves as the fallback surface in step 2.
                    mRefPlane = new EqPlane(Point, VecXYZ.Normalize(mChildView.viewRay.Dir));
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


        /// <summary>
        /// returns FALSE if 
        /// mHandlePoint == cursorworld
        /// </summary>
        /// <returns></returns>
        private bool SetRefPlane()
        {
            Calc_RunningEndPoint(ref mCursorWorld);
            // The 0.0001 minimum rejects a zero-length axis, whose direction could not be
            // normalized; on false the command stays in step 2.
            if (mCursorWorld != null && mCursorWorld.GetDistanceTo(mHandlePoint) > 0.0001)
            {
                this.mPlacePoint = new VecXYZ(mHandlePoint);
                // From here on mRefPlane passes through the first axis point and has the unit axis
                // direction as its normal, which InitRotations, GetP3 and the step-3 preview use.
                mRefPlane.P = new VecXYZ(mPlacePoint);
                mRefPlane.N = VecXYZ.Normalize(mCursorWorld - mHandlePoint);
                return true;
            }
            return false;
        }

        private bool GetP3(ref VecXYZ cw, ref VecXYZ p3)
        {
            try
            {
                bool returnValue = false;

                switch (mFixRotDir)
                {
                    case eRotDirection.eVert:

                        // Builds a frame from the axis and maps a fixed 0.25 direction through it
                        // without normalizing, so the target point is set independently of the
                        // cursor.
                        VecXYZ vY = Matrix43.FromTwoPoints(this.mHandlePoint, this.mHandlePoint + this.mRefPlane.N).MultNormalNotNormalize(new VecXYZ(0, 0, -0.25));
                        p3 = mHandlePoint + vY;
                        returnValue = true;
                        break;

                    case eRotDirection.eHori:

                        VecXYZ vX = Matrix43.FromTwoPoints(this.mHandlePoint, this.mHandlePoint + this.mRefPlane.N).MultNormalNotNormalize(new VecXYZ(0, 0.25, 0));
                        p3 = mHandlePoint + vX;
                        returnValue = true;
                        break;

                    default:

                        // With a free direction, mP3 follows the snapped cursor, and the result
                        // reports whether a point was found.
                        returnValue = GetPlacePoints(ref cw, ref p3);
                        break;

                }
                return returnValue;
            }
            catch (Exception e)
            {
                // On failure the caller draws nothing but still refreshes the view.
                Globals.AddError(e);
                return false;
            }
        }

        private void Place_RunningTargetPoint()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            if (GetP3(ref mCursorWorld, ref mP3))
            {
                // Draws the reference and target arms in blue and the cursor in red.
                AddRunningArrowObj(this.mHandlePoint, this.mPlaceRefPoint, Color.Blue);
                AddRunningArrowObj(this.mHandlePoint, this.mP3, Color.Blue);
                AddRuningCursorObj(mCursorWorld, Color.Red);

                // The order matters: mAngle comes from mP3, the rotated matrix from mAngle, and
                // the arc from mAngle.
                this.SetCurrendRotateAngle();
                this.SetCurrendRotate();
                Place_RunningArc(mAngle);

                this.Place_RunningObjs();
            }
            // Refreshed outside the if, so the cleared view repaints even when no target point was
            // found.
            mMdiParent.view.RefreshBoxes();

        }


        #endregion
        #region overrides for showCurrendStatus
        public override void ShowCurrendStatus()
        {

            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string text = getStepText(mStep);
            // The to-do text is updated only when the step has one.
            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
            }
        }
        #endregion
        #region input hooks ------------------------------------------------------

        public override void OnContainerKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.mDialogOpen)
                    return;

                // The direction keys work only in steps 3 and 4, once the axis is known; any other
                // key is ignored.
                if (e.Control && mStep > 2)
                {

                    switch (e.KeyCode)
                    {
                        case Keys.S:
                            mFixRotDir = eRotDirection.eVert;
                            Place_RunningTargetPoint();
                            break;
                        case Keys.W:
                            mFixRotDir = eRotDirection.eHori;
                            Place_RunningTargetPoint();
                            break;

                        case Keys.E:
                            mFixRotDir = eRotDirection.eNull;
                            Place_RunningTargetPoint();
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (this.mDialogOpen)
                return;
            base.OnContainerMouseMove(sender, e);
            try
            {
                this.mChildView = (ChildViewBase)sender;
                // No preview is drawn while the view is dragged or while the right-button flag is
                // set.
                if (!this.mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:

                            //	take the viewPosition and geometry
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            //	aks the snap-class	
                            Calc_RunningStartPoint(ref mCursorWorld);
                            if (mCursorWorld != null)
                            {
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                                // During step 1 the handle point follows the snapped cursor; the
                                // click fixes it.
                                mHandlePoint = new VecXYZ(mCursorWorld);
                            }



                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 2:

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            // Positions off the geometry fall back to the view-facing plane
                            // through the first axis point.
                            Calc_RunningEndPoint(ref mCursorWorld);
                            if (mCursorWorld != null)
                            {
                                AddRunningArrowObj(this.mHandlePoint, mCursorWorld);
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 3:

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            if (GetPlacePoints(ref mCursorWorld, ref mPlaceRefPoint))
                            {
                                // A short blue arrow along the unit axis normal, 0.25 long, drawn
                                // next to the red arm to the reference point.
                                VecXYZ p = this.mHandlePoint + this.mRefPlane.N * 0.25;
                                AddRunningArrowObj(this.mHandlePoint, p, Color.Blue);
                                AddRunningArrowObj(this.mHandlePoint, this.mPlaceRefPoint, Color.Red);
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 4:


                            // Follows the cursor, or the fixed direction chosen with the Ctrl
                            // keys.
                            Place_RunningTargetPoint();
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
                if (this.mDialogOpen)
                    return;
                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // Right click: step back one stage and rerun that stage's setup; reaching 0
                    // leaves the command through GoBack.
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
                        case 4:
                            SetStep4();
                            break;


                    }
                    return;
                }

                // Left clicks during a drag are ignored.
                if (mChildView.IsBeingDragged)
                    return;

                switch (mStep)
                {
                    case 1:
                        Calc_RunningStartPoint(ref mCursorWorld);
                        if (mCursorWorld != null)
                        {
                            mHandlePoint = new VecXYZ(mCursorWorld);
                            // Advances only when a point snapped, so a click on empty space keeps
                            // step 1.
                            SetStep2();
                        }
                        break;

                    case 2:
                        // Advances only when the second point is far enough from the first.
                        if (SetRefPlane())
                            SetStep3();

                        break;

                    case 3:
                        // The reference point is taken at click time, and the plane matrices are
                        // then built from the plane, the handle and that point; if this fails, the
                        // command stays in step 3.
                        GetPlacePoints(ref mCursorWorld, ref mPlaceRefPoint);

                        if (InitRotations())
                            SetStep4();

                        break;

                    case 4:

                        // The fourth click opens the angle dialog; the rotation is applied when
                        // the dialog closes.
                        DoDlg();
                        break;

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

    }
}
