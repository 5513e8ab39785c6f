/*
 * Creates horizontal or vertical auxiliary lines in a picked plane. Step one picks the plane, and
 * its click derives mRefDir from the plane normal; step two previews a line through the cursor
 * along mRefDir. A straight-line command places that line on click and stays at step two for the
 * next one. The two-point type keeps the line as mRefEdge and asks for start and end points in
 * steps three and four. Right clicks step back; double clicks do nothing.
 */
using Beaver.Common;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;

namespace Beaver.Commands.Auxiliary
{
	public class CmdHowAuxLineOrtho : CmdHowAuxLineBase
	{
		/// <summary>
		/// Chooses which axis SetLineDir derives; set once by the constructor.
		/// </summary>
		private eAuxLineDir mDirection = eAuxLineDir.horizontal;

		public CmdHowAuxLineOrtho(CmdMdiBase parentCmd, eAuxLineTypes eTyp, eAuxLineDir eDir)
			: base(parentCmd, eTyp)
		{
			mDirection = eDir;
			InitLineDir();
			if (eDir == eAuxLineDir.vertical)
			{
				mTextFunction = mMdiParent.StrMan.com.Hilf_Vert_Erz;
				mTextStep1 = mMdiParent.StrMan.sel.BundS_Hilf_Sel;
				mTextStep2 = mMdiParent.StrMan.com.Ziel_Pt_Set;
				mTextStep3 = mMdiParent.StrMan.com.Start_Pt_Set;
				mTextStep4 = mMdiParent.StrMan.com.End_Pt_Set;
			}
			else
			{
				mTextFunction = mMdiParent.StrMan.com.Hilf_Hori_Erz;
				mTextStep1 = mMdiParent.StrMan.sel.BundS_Hilf_Sel;
				mTextStep2 = mMdiParent.StrMan.com.Ziel_Pt_Set;
				mTextStep3 = mMdiParent.StrMan.com.Start_Pt_Set;
				mTextStep4 = mMdiParent.StrMan.com.End_Pt_Set;
			}
			SetStepOne();
		}

		/// <summary>
		/// Default direction until a plane is picked: world Z for vertical lines, world X for
		/// horizontal ones.
		/// </summary>
		private void InitLineDir()
		{
			try
			{
				if (mDirection == eAuxLineDir.vertical)
				{
					mRefDir = new VecXYZ(0.0, 0.0, 1.0);
				}
				else
				{
					mRefDir = new VecXYZ(1.0, 0.0, 0.0);
				}
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		/// <summary>
		/// Derives the line direction from the picked plane normal N. (-N.Y, N.X, 0) is
		/// perpendicular to N and has no Z part, so it is the plane's horizontal, e.g. N = (0,1,0)
		/// gives (-1,0,0). When that vector is nearly zero the plane lies flat, and the direction
		/// falls back to the node matrix's local X or Y axis. Vertical lines in a tilted plane use
		/// the plane frame's Y axis mapped to world space.
		/// </summary>
		private void SetLineDir()
		{
			try
			{
				if (mRefPlane == null)
				{
					return;
				}
				if (Mdi.project.NcTree.NODE_SetAsCurrent(mCurrentTreeID))
				{
					Mdi.project.NcTree.NODE_GetCurrentMatrix();
				}
				if (mDirection == eAuxLineDir.horizontal)
				{
					VecXYZ vecXYZ = new VecXYZ(0.0 - mRefPlane.N.Y, mRefPlane.N.X, 0.0);
					// A length of at most 1E-06 means N is parallel to Z.
					if (vecXYZ.Length() > 1E-06)
					{
						mRefDir = VecXYZ.Normalize(vecXYZ);
					}
					else
					{
						Matrix43 nodeMatrix = TreeCNC.GetNodeMatrix(Mdi.project.NcTree, mCurrentTreeID);
						if (nodeMatrix != null)
						{
							mRefDir = nodeMatrix.MultNormal(new VecXYZ(1.0, 0.0, 0.0));
						}
					}
				}
				else if (new VecXYZ(0.0 - mRefPlane.N.Y, mRefPlane.N.X, 0.0).Length() > 1E-06)
				{
					Matrix43 m = EqPlane.GetMatrixInvers(mRefPlane);
					mRefDir = Matrix43.Invert(m).MultNormal(new VecXYZ(0.0, 1.0, 0.0));
				}
				else
				{
					Matrix43 nodeMatrix2 = TreeCNC.GetNodeMatrix(Mdi.project.NcTree, mCurrentTreeID);
					if (nodeMatrix2 != null)
					{
						mRefDir = nodeMatrix2.MultNormal(new VecXYZ(0.0, 1.0, 0.0));
					}
				}
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		/// <summary>
		/// Previews the line through the cursor's point on the plane, running one mRefDir length to
		/// each side; these end points become the placed line in step two.
		/// </summary>
		private void Place_RunningLine()
		{
			try
			{
				_ = base.Mdi;
				if (mRefPlane == null)
				{
					return;
				}
				VecXYZ vecXYZ = null;
				VecXYZ curentPointOnPlane = null;
				// No preview when the cursor has no point on the plane.
				if (!Get_RunningCursorPointsOnPlane(ref curentPointOnPlane, ref vecXYZ))
				{
					return;
				}
				if (curentPointOnPlane != null)
				{
					AddRuningCursorObj(curentPointOnPlane, System.Drawing.Color.Red);
				}
				VecXYZ offset = mRefDir * 1.0;
				mStartPoint = vecXYZ - offset;
				mEndPoint = vecXYZ + offset;
				Line3DObj obj = new Line3DObj(mStartPoint, mEndPoint, System.Drawing.Color.Red);
				if (obj != null)
				{
					Mdi.project.D3DModelCache.runningCollection.Add(obj);
				}
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				MDIParent mDIParent = base.Mdi;
				mChildView = (ChildViewBase)sender;
				if (mChildView == null || mChildView.IsBeingDragged || mMouseButtonRigth)
				{
					return;
				}
				// Steps three and four leave the boxes alone and redraw only the running objects.
				switch (mStep)
				{
				case 1:
					mRefPlane = null;
					mRefEdge = null;
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					if (mCurrentTreeID >= 0)
					{
						Place_RunningPlane();
					}
					mDIParent.view.RefreshBoxes();
					break;
				case 2:
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					Place_RunningLine();
					mDIParent.view.RefreshBoxes();
					break;
				case 3:
					mDIParent.view.ClearRunningObjs();
					Place_RunningStartPoint(middle: true);
					mDIParent.view.RefreshRunnings();
					break;
				case 4:
					mDIParent.view.ClearRunningObjs();
					Place_RunningEndPoint();
					mDIParent.view.RefreshRunnings();
					break;
				}
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		public override void OnContainerDoubleClick(object sender, EventArgs e)
		{
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			MDIParent mDIParent = base.Mdi;
			mChildView = (ChildViewBase)sender;
			if (mChildView == null)
			{
				return;
			}
			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				// A right click goes back one step; at zero the previews are cleared and the
				// previous command resumes.
				switch (--mStep)
				{
				case 0:
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					mDIParent.SetOneCommandBack(mChildView);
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
				}
			}
			else
			{
				// Left clicks need a picked plane and no drag in progress.
				if (mRefPlane == null || (mChildView.IsBeingDragged && mMouseButtonRigth))
				{
					return;
				}
				if (mChildView.IsBeingDragged)
				{
					return;
				}
				if (mStep == 1)
				{
					// The direction must come from the plane just clicked before step two previews
					// lines with it.
					SetLineDir();
					SetStepTwo();
				}
				else if (mStep == 2)
				{
					// Straight lines are placed at once, and the command stays in step two for
					// more lines.
					if (mTyp == eAuxLineTypes.StraightLine)
					{
						PlaceAuxLine(new EqRay(mStartPoint, mEndPoint));
						mDIParent.view.RefreshSolidModel(bReplace: false);
						SetStepTwo();
					}
					else
					{
						// Two-point lines keep the previewed line as the reference edge for start
						// and end picking.
						mRefEdge = new EqRay(twoPoints: true, mStartPoint, mEndPoint);
						SetStepThree();
					}
				}
				else if (mStep == 3)
				{
					SetStepFour();
				}
				else if (mStep == 4)
				{
					PlaceAuxLine(new EqRay(mStartPoint, mEndPoint));
					mDIParent.view.RefreshSolidModel(bReplace: false);
					SetStepTwo();
				}
			}
		}
	}
}
