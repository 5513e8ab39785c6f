/*
 * Lets the user draw an insulation outline on a picked plane. In step 1 the surface under the
 * cursor is highlighted, and a click stores its intersection plane. In step 2 each mouse position
 * is projected onto that plane, and each click adds the projected point to mPoints. A right click
 * opens a menu to drop the last point or finish; finishing with at least three points scales them,
 * opens CreateInsulationDlg with the plane normal and then restarts at step 1.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using SeldeNia.HRBForms.Generell;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.View3D.XModel;

namespace SeldeNia.HrbCommands
{
    class CmdCreateInsulationWithPoly: CommandBase
    {
        #region --- member declarations ------------------------------------------
        //Plane
        private EqPlane mRefPlane;

        //Points
        private List<VecXYZ> mPoints;
        /// <summary>
        /// Projected cursor point from the last mouse move. It may be null, and then clicks add
        /// nothing.
        /// </summary>
        private VecXYZ mCurPoint;
        #endregion

            #region --- constructors -------------------------------------------------
        /// <summary>
        /// Construktor
        /// </summary>
        internal CmdCreateInsulationWithPoly(Plugin parent, string commandText)
            : base(parent)
        {
            mRightClickedToHandle = false;

            mCommandText = commandText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectPlane");
            mStepText2 = mPlugInHRB.GetStringFromResMan("selPolyPts");
            mCmdStep = 1;

            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;
        }

        #endregion

        #region --- event functions ----------------------------------------------
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    PickParameter Picked = mPlugInHRB.Raltalia.currentPickedObj;
                    if (Picked == null || Picked.mCurrentTreeID == -1) return;
                    // The plane comes from the pick's intersection data; with none, the command
                    // stays in step 1.
                    mRefPlane = Picked.mCurInterPoint;
                    if (mRefPlane != null) 
                        SetSecondStep();
                    break;
                case 2:
                    if(mCurPoint != null)                        
                        mPoints.Add(mCurPoint);
                    break;
                default:
                    SetStepsBack(11);
                    break;
            }
        }

        internal override void OnRightClick_Window()
        {
            // With collected points, the menu offers undo and finish; with none, a right click
            // steps back.
            if (mPoints != null && mPoints.Count != 0)
            {
                ShowContextMenu();
            }
            else
                SetStepsBack(1);
        }


        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            PickParameter Picked = mPlugInHRB.Raltalia.currentPickedObj;

            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
            mPlugInHRB.Raltalia.ClearRunningsFromPlugin();
            switch (mCmdStep)
            {
                case 1:
                    if (Picked != null && Picked.mCurrentTreeID != -1)
                    {
                        if (Picked.mCurInterPoint != null)
                            HighlightComponent(eBoxTypes.Yellow, Picked.mCurInterPoint.P, Picked.mCurrentTreeID);
                    }                
                    break;
                case 2:
                    VecXYZ runninPrPoint = new VecXYZ();
                    // runninPrPoint receives the raw cursor point and mCurPoint its projection
                    // onto the plane. Blue and red markers and an arrow show the two.
                    mCurPoint = mPlugInHRB.Raltalia.GetRunningPointOnPlane(mRefPlane, ref runninPrPoint, Picked);
                    int size = mPlugInHRB.Raltalia.GetRunningCursorWidth();
                    mPlugInHRB.Raltalia.ViewModell.AddRuningCursorObj(runninPrPoint, size, Color.Blue);
                    mPlugInHRB.Raltalia.ViewModell.AddRuningCursorObj(mCurPoint, size, Color.Red);
                    mPlugInHRB.Raltalia.AddRunningArrowObject(runninPrPoint, mCurPoint);
                    if (mPoints.Count != 0)
                    {
                        // Draws consecutive points, then lines from the first and last point to
                        // the cursor, so the shape appears closed. With points A, B and C this
                        // gives A-B, B-C, A-cursor and C-cursor; with one point, both closing
                        // lines coincide.
                        for (int u = 1; u < mPoints.Count; u++)
                        {
                            mPlugInHRB.Raltalia.ViewModell.runningCollection.Add(new Line3DObj(mPoints[u - 1], mPoints[u], Color.Red));
                        }
                        if (mCurPoint != null)
                        {
                            mPlugInHRB.Raltalia.ViewModell.runningCollection.Add(new Line3DObj(mPoints[0], mCurPoint, Color.Red));
                            mPlugInHRB.Raltalia.ViewModell.runningCollection.Add(new Line3DObj(mPoints[mPoints.Count - 1], mCurPoint, Color.Red));
                        }
                    }
                    break;
            }
            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            mPlugInHRB.Raltalia.RefreshRunningsFromPlugIn();
        }
        #endregion

            #region --- member functions ---------------------------------------------

            #region --- steps ----------------------------
            /// <summary>
            /// select layer
            /// </summary>
            internal override void SetFirstStep()
        {
            // Dropping mPoints and the plane returns to plane selection; a later SetSecondStep
            // starts an empty list.
            mCmdStep = 1;
            mPoints = null;
            mRefPlane = null;
            ShowCommandAndStatus();
        }
        /// <summary>
        /// create dlg
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                mCmdStep = 2;
                mPoints = new List<VecXYZ>();
                // Point picking means mouse moves give positions to project onto the plane.
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.Point;

                ShowCommandAndStatus();
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

            #endregion 
            #endregion
        #region method for context menu
        void ShowContextMenu()
        {
            ContextMenuStrip mnuStrip = new ContextMenuStrip();
            mnuStrip.Items.Add(mPlugInHRB.GetStringFromResMan("goBack"));
            mnuStrip.Items.Add(mPlugInHRB.GetStringFromResMan("ready"));
            mnuStrip.Items[0].Click += new EventHandler(mnuGoBack_Click);
            mnuStrip.Items[1].Click += new EventHandler(mnuFinish_Click);
            // Converting the mouse position to client coordinates and back gives its screen
            // position, where the menu opens.
            mnuStrip.Show(mPlugInHRB.Raltalia.activeRaltaLiaWin.currentWindow.PointToScreen(mPlugInHRB.Raltalia.activeRaltaLiaWin.currentWindow.PointToClient(Form.MousePosition)));
            mnuStrip.Refresh();
        }

        private void mnuGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the most recent point; the menu appears only when points exist.
                mPoints.RemoveAt(mPoints.Count - 1);
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

        private void mnuFinish_Click(object sender, EventArgs e)
        {
            try
            {
                // Fewer than three points cannot enclose an area, so finish does nothing and the
                // points stay unscaled.
                if (mPoints.Count < 3) return;
                for (int i = 0; i < mPoints.Count; i++)
                    mPoints[i] *= 100;
                // The modal dialog is disposed when it closes, and then the command restarts.
                using (CreateInsulationDlg d = new CreateInsulationDlg(mPlugInHRB, mPoints, mRefPlane.N))
                    d.ShowDialog();

                SetFirstStep();
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }
        #endregion
    }
}
