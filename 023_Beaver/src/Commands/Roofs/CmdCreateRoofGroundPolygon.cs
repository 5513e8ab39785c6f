/*
 * Draws a roof ground polygon on a picked roof surface, reusing CmdCreatePlate's point entry.
 * After every point but the first, the command waits for a direction click, and mbWait marks that
 * wait. The direction point, mapped by mMatrixInv, is stored in the Tag of the edge's start point.
 * The first finish asks for the closing edge's direction. The second finish replaces any earlier
 * DachgrundPolygon with a new 80470 plate whose edge Typ values ComputePolygonEdgeType derives
 * from those directions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands.Roofs
{
	public class CmdCreateRoofGroundPolygon : CmdCreatePlate
	{
		/// <summary>
		/// Tree ID of the 80101/80102 parent of the picked surface; the ID of the created plate is
		/// later stored here as well.
		/// </summary>
		private int mComID;
		/// <summary>
		/// True while the next left click sets an edge direction instead of a point.
		/// </summary>
		private bool mbWait;

		/// <summary>
		/// True once point entry is finished and the closing edge's direction is awaited.
		/// </summary>
		private bool mbFinish;
		public CmdCreateRoofGroundPolygon
			(MDIParent parent)
			: base(parent)
		{
			mTextFunction = parent.menuItemRoofGroundPolygon.Text;
			this.mTextStep1 = base.mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
			// Step 4's prompt alternates between the point prompt, kept in mTextStep2, and the
			// direction prompt in mTextStep8.
			this.mTextStep2 = (this.mTextStep4 = base.mMdiParent.StrMan.sel.Pt_Sel);
			this.mTextStep8 = base.mMdiParent.StrMan.FindStringByKey("Richtung-Sel");
			this.mTextStep9 = base.mMdiParent.StrMan.FindStringByKey("Hinw-Rchtg");
			this.SetStep1();
		}

		protected override void SetStep1()
		{
			this.mStep = 1;
			this.ShowCurrendStatus();
			if (this.mHowCommandStart != null)
			{
				this.mMdiParent.view.ClearBoxes();
				this.mMdiParent.view.ClearRunningObjs();
				this.mMdiParent.view.RefreshRunnings();
			}
			base.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.SolidPolygons, 1);
			Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(this.mMdiParent, false);
			this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(this.mMdiParent.mProject.RoofSurfacesCol());
			this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.AdvancedGroup;
		}

		/// <summary>
		/// Runs when surface selection returns: the points, the static plate thickness and the
		/// dialog flag are reset before base handling, and then the frame of the parent element is
		/// read.
		/// </summary>
		public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			this.mPoints = new List<PolyPointW>();
			CmdCreatePlate.mdThick = 0.0;
			CmdCreatePlate.mbShowDlg = false;
			base.ReturnToParentCmd(sender, cmdArgs);
			this.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
			this.mComID = this.mMdiParent.NcTree.NODE_FindParent(cmdArgs.mCurrentTreeID, 80101, 80102);
			this.mMatrix = this.mMdiParent.NcTree.NODE_GetMatrix(this.mComID);
			this.mMatrixInv = Matrix43.InvertW(this.mMatrix);
			// Cursor points are projected onto a horizontal plane at height Get43() times 0.01.
			this.mRefPlane = new EqPlane(0.0, 0.0, this.mMatrix.Get43() * 0.01, 0.0, 0.0, 1.0);
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			if (!base.mChildView.IsBeingDragged)
			{
				if (base.mMouseButtonRigth)
				{
					base.OnContainerClick(sender, e);
					// mMatrix is fetched again if base handling left it null.
					if (this.mMatrix == null)
					{
						this.mMatrix = this.mMdiParent.NcTree.NODE_GetMatrix(this.mComID);
					}
					this.mbWait = false;
				}
				else
				{
					// With exactly one point stored, the click goes to base handling, and the
					// command then waits for a direction.
					if (this.mPoints.Count == 1)
					{
						base.OnContainerClick(sender, e);
						base.mTextStepExt = null;
						this.mTextStep4 = this.mTextStep8;
						this.mTextStepExt = this.mTextStep9;
						this.ShowCurrendStatus();
						this.mbWait = true;
					}
					else if (this.mbWait)
					{
						this.mbWait = false;
						if (this.mbFinish)
						{
							// The direction point is scaled by 100 and mapped into the element
							// frame. In finish mode it belongs to the closing edge and is stored
							// on the last point; otherwise it is stored on the start of the newest
							// edge.
							this.mPoints[this.mPoints.Count - 1].Tag = this.mMatrixInv.MultPoint(this.mSelPoint2.X * 100.0, this.mSelPoint2.Y * 100.0, this.mSelPoint2.Z * 100.0);
							this.mnuFinish_Click(null, null);
						}
						else
						{
							this.mPoints[this.mPoints.Count - 2].Tag = this.mMatrixInv.MultPoint(this.mSelPoint2.X * 100.0, this.mSelPoint2.Y * 100.0, this.mSelPoint2.Z * 100.0);
							this.mTextStep4 = this.mTextStep2;
							this.mTextStepExt = "";
							this.ShowCurrendStatus();
						}
					}
					else
					{
						// Any later point makes the command wait for a direction once base
						// handling has taken the click.
						this.mbWait = (this.mPoints.Count > 0);
						base.OnContainerClick(sender, e);
						if (this.mbWait)
						{
							this.mTextStep4 = this.mTextStep8;
							this.mTextStepExt = this.mTextStep9;
							this.ShowCurrendStatus();
						}
					}
				}
			}
		}

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			if (this.mbWait)
			{
				// The edge awaiting a direction is the last two points, or the last point to the
				// first when finishing. It is mapped by mMatrix and scaled by 0.01, and an arrow
				// is drawn from the point VecXYZ.SounderPoint gives for that edge to the projected
				// cursor.
				this.OnContainerMouseMove();
				this.Get_RunningCursorPointsOnPlane(this.mRefPlane, ref this.mSelPoint1, ref this.mSelPoint2);
				PolyPointW polyPointW;
				PolyPointW ppt;
				if (this.mbFinish)
				{
					polyPointW = this.mMatrix.MultPoint(this.mPoints[this.mPoints.Count - 1]);
					ppt = this.mMatrix.MultPoint(this.mPoints[0]);
				}
				else
				{
					polyPointW = this.mMatrix.MultPoint(this.mPoints[this.mPoints.Count - 2]);
					ppt = this.mMatrix.MultPoint(this.mPoints[this.mPoints.Count - 1]);
				}
				this.mMdiParent.view.ClearRunningObjs();
				this.mMdiParent.D3DModelCache.runningCollection.Add(new ArrowObj(VecXYZ.SounderPoint(this.mSelPoint2, new VecXYZ(polyPointW.X * 0.01, polyPointW.Y * 0.01, polyPointW.Z * 0.01), new VecXYZ(ppt.X - polyPointW.X, ppt.Y - polyPointW.Y, ppt.Z - polyPointW.Z)), this.mSelPoint2));
				this.mMdiParent.view.RefreshRunnings();
				return;
			}
			base.OnContainerMouseMove(sender, e);
		}

		/// <summary>
		/// Key releases do nothing in this command.
		/// </summary>
		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
		}

		protected override void mnuGoBack_Click(object sender, EventArgs e)
		{
			base.mnuGoBack_Click(sender, e);
			this.mTextStep4 = this.mTextStep2;
			this.ShowCurrendStatus();
		}

		protected override void mnuFinish_Click(object sender, EventArgs e)
		{
			try
			{
				// The first call closes point entry through the base and asks for the closing
				// edge's direction; the second call, made by the click that sets it, builds the
				// plate.
				if (!this.mbFinish)
				{
					// The right click that opened the menu has already cleared mbWait, so a direction
					// still missing for the last edge is found by its empty Tag and asked for again.
					if (this.mPoints[this.mPoints.Count - 2].Tag == null)
					{
						this.mbWait = true;
						return;
					}
					base.mnuFinish_Click(null, null);
					this.mTextStepExt = null;
					this.mTextStep4 = this.mTextStep8;
					this.mbFinish = (this.mbWait = true);
				}
				else
				{
					// Any earlier DachgrundPolygon found under mComID is removed from the view and
					// the tree before the new plate is created with thickness 0 and coloured
					// black.
					this.mMdiParent.NcTree.NODE_SetAsCurrent(this.mComID);
					this.mComID = this.mMdiParent.NcTree.NODE_ClientFind("DachgrundPolygon");
					if (this.mComID != -1)
					{
						this.mMdiParent.view.DeleteTesselObj(this.mComID);
						this.mMdiParent.NcTree.BOUGH_Delete(this.mComID);
					}
					this.ComputePolygonEdgeType();
					this.mComID = this.mMdiParent.NcTree.PLATE_Create("DachgrundPolygon", this.mPoly, 80470, 0.0, null);
					Beaver.Common.TreeCNC.SetComponentColor(this.mMdiParent.NcTree, this.mComID, System.Drawing.Color.Black, 0);
					this.mMdiParent.NcTree.SOLID_Compute(this.mComID);
					this.mMdiParent.NcTree.SOLID_CollectionCreate(this.mComID);
					this.mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(this.mMdiParent.NcTree, 0));
					this.mMdiParent.view.ClearRunningObjs();
					this.mMdiParent.view.RefreshSolidModel(false);
					// Returns to surface selection so that another ground polygon can be drawn.
					this.SetStep1();
					this.mbFinish = false;
					this.mbWait = false;
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

		/// <summary>
		/// Appending the first point closes the loop, so mPoints[i + 1] exists for the last of the
		/// mPoly.Count edges. Typ is the sign of the Z component of (pt - pt1) * (ptCP - pt1),
		/// flipped when mPoly's rotation is not positive. For example, a Z component of 5 gives 1
		/// for a positive polygon and -1 otherwise, and 0 gives 0.
		/// </summary>
		private void ComputePolygonEdgeType()
		{
			this.mPoints.Add(this.mPoints[0]);
			int sign = -1;
			if (this.mPoly.IsSenseOfRotationPositiv())
			{
				sign = 1;
			}
			for (int i = 0; i != this.mPoly.Count; i++)
			{
				VecXYZ pt1 = new VecXYZ(this.mPoints[i]);
				VecXYZ pt = new VecXYZ(this.mPoints[i + 1]);
				VecXYZ ptCP = new VecXYZ((XYZW)this.mPoints[i].Tag);
				this.mPoly.Item(i).Typ = sign * Math.Sign(((pt - pt1) * (ptCP - pt1)).Z);
			}
		}

		/// <summary>
		/// The extension text is shown in parentheses after the step prompt when one is set.
		/// </summary>
		public override void ShowCurrendStatus()
		{
			this.mMdiParent.SetStatusBarText_Function(this.mTextFunction);
			if (this.mTextStepExt != null && this.mTextStepExt.Length > 0)
			{
				this.mMdiParent.SetStatusBarText_ToDo(this.getStepText(this.mStep) + " ( " + this.mTextStepExt + " )");
				return;
			}
			this.mMdiParent.SetStatusBarText_ToDo(this.getStepText(this.mStep));
		}
	}
}
