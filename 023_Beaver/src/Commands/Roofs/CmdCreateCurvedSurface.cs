/*
 * Lets the user reshape a roof surface in three mouse steps: pick the surface, pick one of its
 * edge end points, then move that point while preview edge lines follow the cursor. A left click
 * in step 3 opens CreateCurvedSurfaceDlg with this command and returns to step 2, and a right
 * click steps one stage back. SetSurfaceInformation87 fills the surface tree IDs, matrices and
 * reference line before step 2. SetRunningNewMovePoint87 must run before step 3, so that
 * mPolyBuffer and mNumberOfPoint describe the picked vertex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Roof;
using MCppLink;
using Beaver.Forms;
using Beaver.Common;


namespace Beaver.Commands.Roofs
{
	public class CmdCreateCurvedSurface : CmdHowRoofSurfaceBase
	{
		/// <summary>
		/// Index of the picked vertex in mPolyBuffer; -1 means no vertex matched, and the step 3
		/// preview then draws nothing.
		/// </summary>
		internal int mNumberOfPoint = -1;
		internal CmdCreateCurvedSurface(CmdMdiBase parentCmd, bool IsFromKontext)
			: base((CmdMdiBase)parentCmd, false)
		{
			this.mTextFunction = mMdiParent.menuItemRoofCurved.Text;
			this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
			this.mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachfl-Pt-Sel");
			this.mTextStep3 = mMdiParent.StrMan.FindStringByKey("Dachfl-Pt-Versch");
			// Opened from a context menu, the command takes the roof surface found in the project
			// and goes straight to point picking; without one it starts at surface selection.
			if (IsFromKontext)
			{
				MBaseObj obj = Mdi.project.FindRoofSurface();
				if (obj != null)
				{
					this.mSurfaceID = this.mCurrentTreeID = obj.mTreeID;
					mSurPlane = obj.GetSurfacePlane(0);
					CmdHowRoofSurfaceBase.SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, 
						ref mReflinemat, ref mInvReflinemat, ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
					this.SetStep2();
				}
				else SetStep1();
			}
			else SetStep1();
		}
		#region SetRunningCommand87
		/// <summary>
		/// Builds the step 3 preview from a fresh copy of mPolyBuffer with the dragged vertex
		/// replaced, so mPolyBuffer itself is left unchanged on every mouse move.
		/// </summary>
		private void SetRunningMoveEdgePoints87()
		{
			try
			{
				if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
				{
					//Local 3D-points
					VecXYZ l_2DCursor = new VecXYZ(mCursorWorld);
					// The place point is scaled by 100 into the centimetres the comment names, and
					// scaled back by 0.01 where it is drawn; for example 2.5 becomes 250.
					VecXYZ l_2DOrt = mPlacePoint * 100.0; // cm

					// Z is taken from mSurfacePointShift, so the moved point keeps that height
					// before mInvSurfaceMat turns it into l_3DOrt.
					l_2DOrt.Z = mSurfacePointShift.Z;
					VecXYZ l_3DOrt = mInvSurfaceMat.MultPoint(l_2DOrt);
					EqRay.TransCoordinates(this.mRoofEdgeRay, this.mInvSurfaceMat);
					mPolyPointsCol = new VecXYZCollection();
					for (int i = 0; i < mPolyBuffer.Count; i++)
						mPolyPointsCol.Add(new VecXYZ(mPolyBuffer.Item(i).X, mPolyBuffer.Item(i).Y, mPolyBuffer.Item(i).Z));
					if (mNumberOfPoint < 0)
						return;
					if (mPolyPointsCol.Count < mNumberOfPoint)
						return;
					mPolyPointsCol[mNumberOfPoint] = l_3DOrt;
					this.CreateSurfaceEdgeLines(mPolyPointsCol);
					// The blue line links the cursor to the place point, and the red marker shows
					// where the vertex lands.
					AddRunningLine(Mdi, l_2DCursor, l_2DOrt * 0.01, System.Drawing.Color.Blue);
					AddRuningCursorObj(l_2DCursor, System.Drawing.Color.Blue);
					AddRuningCursorObj(l_2DOrt * 0.01, System.Drawing.Color.Red);
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

		/// <summary>
		/// Loads the surface polygon, sets its Z values to 0 and looks for the vertex whose XY lies
		/// within 0.001 of the picked edge point mapped by mInvSurfaceMat; if several match, the
		/// last index wins. Returns false when the surface node cannot be made current or an
		/// exception is logged, and true otherwise, even when no vertex matched.
		/// </summary>
		private bool SetRunningNewMovePoint87()
		{
			try
			{
				if (this.mProjectTree.NODE_SetAsCurrent(this.mSurfaceID))
				{
					mNumberOfPoint = -1;
					this.mPolyBuffer = new MCppLink.PolygonW();
					mSur = mProjectTree.PLATE_GetPolygon(-1);
					VecXYZ l_Ort = this.mInvSurfaceMat.MultPoint(this.mSurfacePointShift);
					for (int i = 0; i < mSur.Count; i++)
					{
						// Z is zeroed on the polygon item itself, so mPolyBuffer receives the
						// flattened points.
						mSur.Item(i).Z = 0.0;
						VecXYZ l_p1 = new VecXYZ(mSur.Item(i).X, mSur.Item(i).Y, mSur.Item(i).Z);
						if (Math.Abs(VecXYZ.GetDistanceXY(l_Ort, l_p1)) < 0.001)
							mNumberOfPoint = i;
						this.mPolyBuffer.Add(mSur.Item(i));
					}
					return true;
				}
				return false;
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
				return false;
			}

		}
		#endregion
		#region [--------------------Virtual mouse functions--------------------]
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				this.mChildView = (ChildViewBase)sender;
				if (!this.mChildView.IsBeingDragged && !this.mMouseButtonRigth)
				{
					// Each step clears boxes and running objects before drawing, so only the
					// current preview is shown.
					switch (this.mStep)
					{
						case 1:
							this.mSurPlane = null; 
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							if (this.mCurrentTreeID >= 0)
								this.Place_RunningPlane();
							mMdiParent.view.RefreshBoxes();
							break;
						case 2:     //select surface edge point on mouse - running command
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							this.SetRunningSurfaceEdgePoint87();
							mMdiParent.view.RefreshBoxes();
							break;
						case 3:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							this.SetRunningMoveEdgePoints87();
							mMdiParent.view.RefreshBoxes();
							break;
					}
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				this.mChildView = (ChildViewBase)sender;
				if (!mChildView.IsBeingDragged && mMouseButtonRigth)
				{
					// A right click decrements mStep and re-enters that step; from step 1 it
					// reaches 0 and leaves through GoBack.
					switch (--mStep)
					{
						case 0: GoBack();return;
						case 1: SetStep1(); return;//zurück zur Ausgangsposition
						case 2: SetStep2();return;
						case 3: SetStep3(); return;
					}
				}
				if (this.mChildView.IsBeingDragged)
					return;
				switch (mStep)
				{
					case 1:
						if (mCurrentTreeID < 0)
							return;
						this.mSurfaceID = this.mCurrentTreeID;
						CmdHowRoofSurfaceBase.SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, ref mReflinemat, ref mInvReflinemat, ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
						this.SetStep2();
						break;
					case 2:
						// Without an edge or a found end point, the click starts over at surface
						// selection.
						if (mEdgeID < 0 || this.mSurfacePointShift == null)
						{
							SetStep1(); 
							return;
						}
						if (this.mRoofEdgeRay == null) return;
						if (this.SetRunningNewMovePoint87())
						{
							// Step 3 is entered only when a polygon vertex matched the edge point;
							// otherwise the command stays in step 2.
							if(mNumberOfPoint >= 0)
								this.SetStep3();
						}
						break;
					case 3:
						// After the dialog closes, the command returns to edge point picking on
						// the same surface.
						ShowDialog();
						SetStep2(); break;
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

		/// <summary>
		/// Finds the edge under the cursor and its end point nearest the mouse. If the hovered
		/// node's parent roof surface differs from mSurfaceID, that parent's 80299 to 80313
		/// children supply candidate rays, and FindSurfaceEdge picks the one that becomes mEdgeID.
		/// The red marker at mSurfacePointShift, scaled by 0.01, shows what a click would pick.
		/// </summary>
		private void SetRunningSurfaceEdgePoint87()
		{
			try{
				if (mCurrentTreeID >= 0 )
				{
					if(this.mProjectTree.NODE_SetAsCurrent(mCurrentTreeID))
					{
						mEdgeID = mCurrentTreeID;
						this.mRoofEdgeRay = this.GetRoofEdgeRayGlobal87();
						if(this.mRoofEdgeRay == null)return;
					}
 					int l_id = TreeCNC.FindParent(this.mProjectTree, mCurrentTreeID, ProjectData.RoofSurfacesCol(false, false, true, true));
					if(l_id != this.mSurfaceID)
					{
						longArrayW l_idCol = this.mProjectTree.BOUGH_GetTreeIDArray(l_id, 80299, 80313);
						if(l_idCol.Count < 1)return;
						EqRayCollection l_RayCol = new EqRayCollection();
						List<int> l_RayIdx = new List<int>();
						for(int i = 0;i < l_idCol.Count;i++)
						{
							// Only children with machine number 80302 give edge rays; the ray
							// index from FindSurfaceEdge maps back to the child ID list through
							// the stored positions of the 80302 entries.
							if(this.mProjectTree.NODE_GetMachineNumber(l_idCol.ItemVal(i)) == 80302)
							{
								EqRay l_ray = GetRoofEdgeRayGlobal87(l_idCol.ItemVal(i));
								l_RayCol.Add(l_ray);
								l_RayIdx.Add(i);
							}
						}
						// A negative result means no edge fits, and nothing is drawn.
						int l_headId = FindSurfaceEdge(l_RayCol);
						if(l_headId >= 0)
							this.mEdgeID = l_idCol.ItemVal(l_RayIdx[l_headId]);
						else return;
					}
					this.mRoofEdgeRay = GetRoofEdgeRayGlobal87();
					if(this.mRoofEdgeRay == null)return;
					this.FindEdgeEndPointNearMousePoint();
					if(this.mSurfacePointShift != null)
						AddRuningCursorObj(this.mSurfacePointShift * 0.01, System.Drawing.Color.Red);
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}
		#endregion
		/// <summary>
		/// The modal dialog receives this command and the active child view; the call blocks until
		/// the dialog closes.
		/// </summary>
		private void ShowDialog()
		{
			try
			{
				CreateCurvedSurfaceDlg pDlg = new Beaver.Forms.Roof.CreateCurvedSurfaceDlg(this.mMdiParent, (ChildViewBase)this.mMdiParent.ActiveChild, this);
				pDlg.ShowDialog();
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}
	}
}
