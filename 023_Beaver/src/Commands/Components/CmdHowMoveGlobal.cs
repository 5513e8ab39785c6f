/*
 * Implements the global move as three mouse steps on top of CmdHowMoveBase. Step 1 follows the
 * cursor with the handle point, and a click fixes it. Step 2 previews the selection at the cursor,
 * and a click fixes the reference point. Step 3 draws XYZ distance arrows, and a click opens a
 * placing dialog. While the dialog is open, mDialogOpen blocks mouse handling and all windows are
 * disabled. Closing it with OK runs MoveComponentsInPlane, and every close ends the command
 * through GoBack. A right click steps back, and Ctrl with N, X, Y or Z resets or rotates the
 * source plane.
 */
using System;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;

using Beaver.Undo;
using Beaver.Forms;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// The steps are kept in mStep. Mouse moves update the points for the current step, and clicks
    /// advance or go back.
    /// </summary>
    public class CmdHowMoveGlobal : CmdHowMoveBase
    {
        /// <summary>
        /// Cursor position in three-dimensional space
        /// </summary>
        private VecXYZ mCursorWorld = null;

        /// <summary>
        /// True while the placing dialog is open.
        /// </summary>
        private bool mDialogOpen = false;

        public CmdHowMoveGlobal(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            // Key hint appended to the texts of steps 2 and 3, where the rotation keys are active.
            string strXYZNDrehung = mMdiParent.StrMan.keeCom.TST_XYZN_Dreh;
            mTextFunction = mMdiParent.StrMan.com.Fun_Ver_Glob;
            mTextStep1 = mMdiParent.StrMan.genRL.Anf_Pt;
            mTextStep2 = mMdiParent.StrMan.genRL.Ziel_Pt + strXYZNDrehung;
            mTextStep3 = mMdiParent.StrMan.genRL.Abst_Ziel + strXYZNDrehung;

            // Called last so the status bar shows the texts set above.
            SetStep1();
        }

        /// <summary>
        /// The three step setters differ only in the step number. Each resets picking to all types
        /// except 600, 70013 and 60003 and refreshes the status bar. They are virtual so subclasses
        /// can change the picking.
        /// </summary>
        protected virtual void SetStep1()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

            // Checked only after mMdiParent has already been used above, so it does not prevent a null
            // access.
            if (mMdiParent == null) return;

            mStep = 1;
            ShowCurrendStatus();
        }

        protected virtual void SetStep2()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

            if (mMdiParent == null) return;

            mStep = 2;
            ShowCurrendStatus();
        }

        protected virtual void SetStep3()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

            if (mMdiParent == null) return;

            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Get current cursor position from 3d view
        /// </summary>
        /// <returns>True = success, False = false</returns>
        private bool SetPlacePoint()
        {
            VecXYZ cursorPointOnReferencePlane = null;

            try
            {
                Get_RunningCursorPoint(ref cursorPointOnReferencePlane);
                if (cursorPointOnReferencePlane != null)
                {
                    mPlacePoint = new VecXYZ(cursorPointOnReferencePlane);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Show the actual status in the status bar.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            // An empty step text leaves the previous to-do text in the status bar.
            string strStep = getStepText(mStep);
            if (strStep.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strStep + mTextStepExt);
        }

        #region Events

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // While the dialog is open, mouse moves must not change the points the dialog works
            // on.
            if (mDialogOpen)
                return;

            // Fix problems with MouseLeave event... View3D always calls this function. We intercept it here.
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;

                // Calling draggable cursors...
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:       // Pick start point
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            // mCursorWorld is kept after this call. OnContainerClick checks it to
                            // see whether the last move found a point before advancing.
                            Get_RunningCursorPoint(ref mCursorWorld);
                            if (mCursorWorld != null)
                            {
                                mHandlePoint = new VecXYZ(mCursorWorld);
                                AddRuningCursorObj(mHandlePoint, System.Drawing.Color.Red);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;
                        // The selection preview follows the cursor, with its handle mapped onto
                        // the current place point.
                        case 2:        // Pick target point
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            Get_RunningCursorPoint(ref mCursorWorld);
                            if (mCursorWorld != null)
                            {
                                mPlacePoint = new VecXYZ(mCursorWorld);
                                AddRuningCursorObj(mPlacePoint, System.Drawing.Color.Red);

                                Place_RunningObjs();
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:   // Show distance
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            if (SetPlacePoint())
                            {
                                // Null keeps the cursor-based place point and only draws the
                                // arrows from mPlaceRefPoint to it.
                                Place_RunningsToShowTargetDistanceXYZ(null);
                                AddRuningCursorObj(mPlacePoint, System.Drawing.Color.Red);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mDialogOpen)
                return;

            try
            {
                mChildView = (ChildViewBase)sender;

                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // A right click steps back one step. From step 1, the decrement to 0 leaves
                    // the command through GoBack.
                    switch (--mStep)
                    {
                        case 0:
                            GoBack();
                            return;
                        case 1:
                            SetStep1();
                            return;
                        case 2:
                            SetStep2();
                            return;
                    }
                }

                if (mChildView.IsBeingDragged)
                    return;

                switch (mStep)
                {
                    case 1:
                        // Advances only if the last mouse move found a cursor point. The handle
                        // stays where that move put it.
                        if (mCursorWorld != null) SetStep2();
                        break;
                    case 2:
                        if (mCursorWorld != null)
                        {
                            // The current place point becomes the origin of the distances shown in
                            // step 3 and edited in the dialog.
                            mPlaceRefPoint = new VecXYZ(mPlacePoint);
                            SetStep3();
                        }
                        break;
                    case 3:
                        // The dialog is modeless and TopMost, so the result arrives through
                        // placingDlg_FormClosed, not through a return value.
                        PlacingXYZDlg dialog = new PlacingXYZDlg(this, eXYZDlgTyp.xyz, !mbIsRoofStyleSelected);
                        dialog.TopMost = true;
                        dialog.FormClosed += new FormClosedEventHandler(placingDlg_FormClosed);
                        dialog.Show();
                        mDialogOpen = true;
                        // Disable views and other windows
                        mMdiParent.SetAllEnable(false);
                        break;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // The base handler runs first. After it, only Ctrl combinations are handled here.
            base.OnContainerKeyUp(sender, e);

            // Pressed key while clicking?
            if (!e.Control)
                return;

            // Pressed key while clicking?
            switch (e.KeyCode)
            {
                // New plane (xy-plane)
                case Keys.N:
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.ClearRunningObjs();

                    // Resets the source plane to identity and redraws at once, with no animation.
                    RotateSrcPlane((int)MoveAxis.none);
                    Place_RunningObjects();

                    mMdiParent.view.RefreshBoxes();
                    break;

                // Rotation
                // for x-axes
                case Keys.X:
                    // Starts a timer-driven quarter turn of the source plane about its local X
                    // axis.
                    RotateSrcPlaneAnymate((int)MoveAxis.x);
                    break;
                // for y-axes
                case Keys.Y:
                    RotateSrcPlaneAnymate((int)MoveAxis.y);
                    break;
                // for z-axes
                case Keys.Z:
                    RotateSrcPlaneAnymate((int)MoveAxis.z);
                    break;
            }
        }

        /// <summary>
        /// Moves the components only when the dialog reports OK. The finally block always clears
        /// the dialog flag, re-enables the windows, turns off the context menu flag and ends the
        /// command, even on cancel or error.
        /// </summary>
        private void placingDlg_FormClosed(object sender, FormClosedEventArgs args)
        {
            try
            {
                // DialogResult OK = true
                if ((sender as PlacingXYZDlg).isOK)
                    MoveComponentsInPlane();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mDialogOpen = false;
                // Enable other windows
                mMdiParent.SetAllEnable(true);

                MDIParent.WithContextMenu = false;

                GoBack();
            }
        }
        #endregion
    }
}
