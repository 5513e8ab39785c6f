/*
 * Creates a grid on a plane in two clicks. The first click takes the plane under the cursor, which
 * the mouse move keeps in mRefPlane, and stores its tree ID. The second click projects the cursor
 * onto that plane, builds a parallel plane through the projected point and opens CreateGridDlg
 * with it. Each stage sets its own pick type and pick filter, and after the dialog closes the
 * command starts again at stage 1.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MCppLink;
using Beaver.Forms;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Common;


namespace Beaver.Commands
{
	/// <summary>
	/// Kommando: Raster in einer Ebene erzeugen.
	/// </summary>
	public class CmdHowGridInPlane : CmdHowBase
	{
		#region constructor methoden  ================================================
		/// <summary>
		/// headler für initialisieren des instanz von CmdHowGridInPlane.
		/// </summary>
		/// <param name="parentCmd">Parent command</param>
		public CmdHowGridInPlane(CmdMdiBase parentCmd)
            : base(parentCmd)
		{
            mTextFunction = mMdiParent.StrMan.com.Fun_Raster;
            mTextStep1 = mMdiParent.StrMan.sel.Ebene_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Start_Pt_Sel;
			SetStep1();
		}
		#endregion

		#region fields
        /// <summary>
        /// Filled by Place_RunningPlane on each stage-1 mouse move; stage 2 uses its normal.
        /// </summary>
        private EqPlane mRefPlane;
        /// <summary>
        /// mPlacePoint is the cursor projected onto mRefPlane. mCursorWorld is the cursor's world
        /// position; GetPlacePoints writes both.
        /// </summary>
        private VecXYZ mPlacePoint;
        private VecXYZ mCursorWorld;
        /// <summary>
        /// The tree ID of the plane chosen in stage 1; −1 until a plane has been chosen.
        /// </summary>
        private int mTheRefNode = -1;

		#endregion

		#region methoden ===============================
		
		#region die SetStep methoden =====================

		protected void SetStep1()
		{
			if(mMdiParent == null)
				return;
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Owner;
            // Stage 1 picks owner objects with one exclusion filter, and stage 2 switches to point
            // picking with a different filter.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(600, 70003);
            mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mStep = 1;
			ShowCurrendStatus();
		}

		protected void SetStep2()
		{
			if(mMdiParent == null)
				return;
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(600, 60003);
            mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mStep = 2;
			ShowCurrendStatus();
		}
		#endregion

		#region die running methoden =================================
		/// <summary>
		/// Ermittelt den Cursor-Punkt und den Punkt auf der Referenz-Ebene.
		/// </summary>
		protected bool GetPlacePoints(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
		{
			try
			{
				// Any exception is logged and reported as no point, so callers just skip drawing
				// or placing.
				return Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorWourld, ref planePoint);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

        /// <summary>
        /// The to-do text is only replaced when the current step has a text; mTextStepExt is
        /// appended to it.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string key = getStepText(mStep);
            if (key.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(key+mTextStepExt);
            }
        }
		#endregion
		#endregion

		#region Maus methoden ===============================

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
            base.OnContainerMouseMove(sender, e);
            try
			{
                mChildView = (ChildViewBase)sender;
                // Updates are skipped while dragging or holding the right button, so panning
                // leaves the chosen plane and preview alone.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            Place_RunningPlane(ref mRefPlane);
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                            {
                                // The arrow runs from the cursor's world point to its projection
                                // on the plane, showing where the grid origin will land.
                                this.AddRunningArrowObj(mCursorWorld, mPlacePoint, Color.Red);
                                this.AddRuningCursorObj(mPlacePoint, Color.Red);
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
            try
            {
                mChildView = (ChildViewBase)sender;

                // A right click in stage 1 goes back to the previous command, and one in stage 2
                // returns to plane selection.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
                {
                    mStep--;
                    switch (mStep)
                    {
                        case 0:
                            GoBack();
                            return;
                        case 1:
                            SetStep1();
                            return;
                    }
                }
                if (mChildView.IsBeingDragged == true)
                    return;

                switch (mStep)
                {
                    case 1:
                        // mRefPlane was already set by the last mouse move; this click only
                        // records its tree ID. With nothing under the cursor that ID may be
                        // negative.
                        mTheRefNode = mCurrentTreeID;
                        SetStep2();
                        break;

                    case 2:
                        if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                        {
                            mMdiParent.view.ClearBoxes();
                            mSelectIDs.Add(mTheRefNode);
                            // The dialog gets a plane with the chosen plane's normal that passes
                            // through the clicked point, so the grid starts there.
                            EqPlane newRefPlane = new EqPlane(mPlacePoint, mRefPlane.N);
                            using (CreateGridDlg dlg = new CreateGridDlg(mMdiParent, mChildView, mTheRefNode, newRefPlane))
                            {
                                dlg.ShowDialog();
                                // The model is redrawn only when the dialog was not canceled.
                                if (dlg.canceled == false)
                                {
                                    mMdiParent.view.ClearBoxes();
                                    mMdiParent.view.RefreshSolidModel(false);
                                }
                            }
                        }
                        // This runs whether or not a point was found or the dialog was confirmed,
                        // so every second click ends at stage 1.
                        SetStep1();
                        break;

                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
