/*
 * A command changes the type of a single edge on a ground polygon plate of type 80470. Step 1
 * picks the plate and keeps its tree ID along with the picked intersection plane. Step 2 loads the
 * plate polygon and turns its edges into world-space rays. On each mouse move, the edge nearest
 * the cursor on that plane is highlighted. A left click opens a dialog and writes the chosen type
 * back with PLATE_SetPolygon. A right click goes back one step, and from step 1 it ends the
 * command.
 */
using BeaverDll;
using BeaverDll.Common;
using Beaver.Forms.Roof;
using System.Collections.Generic;
using MCppLink;
using System;
using System.Drawing;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverExplorer;
using Beaver.Common.Roof;

namespace Beaver.Commands.Roofs
{
	class CmdEditRoofGroundPolygonEdgeType : CmdMdiBase
	{
		public CmdEditRoofGroundPolygonEdgeType(MDIParent parent, string cmdText)
			: base(parent)
		{
			this.mTextFunction = cmdText;
			this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("selPoly");
			this.mTextStep2 = mMdiParent.StrMan.FindStringByKey("Kante-Sel");
			SetFirstStep();
		}

		int mGroundID = -1;
		List<EqRay> mEdges;
		/// <summary>
		/// While mRefPlane is null, mouse moves draw no highlight.
		/// </summary>
		EqPlane mRefPlane = null;
		/// <summary>
		/// Holds the untransformed plate polygon, which is written back unchanged except for the
		/// edited edge. mEdges is built from a transformed clone, and its indices match this
		/// polygon's edge indices.
		/// </summary>
		PolygonW mPoly;
		int mSelEdgeIdx = -1;

		internal void SetFirstStep()
		{
			mStep = 1;
			ShowCurrendStatus();
			mGroundID = -1;
			mRefPlane = null;
			mEdges = null;
			mSelEdgeIdx = -1;
			if (mHowCommandStart != null)
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshRunnings();
			}

			HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.box_highlight, 1);
			TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
			mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80470);
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.exPickNormal;
			mEdges = null;
		}

		internal void SetSecondStep()
		{
			mStep = 2;
			ShowCurrendStatus();

			if (mGroundID == -1)
			{
				SetFirstStep();
				return;
			}

			mMdiParent.NcTree.NODE_SetAsCurrent(mGroundID);
			// An argument of -1 reads the current node's polygon, so NODE_SetAsCurrent must come
			// first.
			mPoly = mMdiParent.NcTree.PLATE_GetPolygon(-1);
			Matrix43W mat = mMdiParent.NcTree.NODE_GetCurrentMatrix();
			PolygonW poly = mPoly.Clone();
			poly.Trans(mat);

			mEdges = EqRay.GetRayList(poly);

			if (mHowCommandStart != null)
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshRunnings();
			}
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			if (mChildView.IsBeingDragged)
				return;           

			if (mMouseButtonRigth == true)
			{
				// From step 2, a right click returns to step 1 through SetFirstStep, which also
				// resets the stored pick; from step 1 it drops to 0 and clears the commands.
				mStep--;
				if (mStep == 0)
					mMdiParent.CommandsClear();
				else if (mStep == 1)
					SetFirstStep();
				return;
			}

			if (mStep == 2)
			{
				// A click made while no edge is highlighted does nothing.
				if (mSelEdgeIdx == -1)
					return;

				using (ModifyRoofEdgeTypDlg dlg = new ModifyRoofEdgeTypDlg(mMdiParent))
				{
					// The edge's iTyp is shown in the dialog through GetRoofEdgeMachine, and
					// GetRoofEdgeIndex maps the result back. The command stays in step 2, so more
					// edges can be edited.
					dlg.SetAndGetRoofEdgeTyp = RoofSurface.GetRoofEdgeMachine(mPoly.Item(mSelEdgeIdx).iTyp);
					dlg.ShowDialog();

					if (dlg.canceled == true)
						return;

					mPoly.Item(mSelEdgeIdx).Typ = RoofSurface.GetRoofEdgeIndex(dlg.SetAndGetRoofEdgeTyp);

					mMdiParent.NcTree.PLATE_SetPolygon(mGroundID, mPoly);
				}
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				if (mStep == 1 || mRefPlane == null)
					return;
				VecXYZ vec1 = null;
				VecXYZ vec2 = null;

				Get_RunningCursorPointsOnPlane(mRefPlane, ref vec1, ref vec2);

				if (vec2 == null)
					return;

				// The cursor point is scaled by 100.0 before it is matched against the edges. The
				// highlighted ray is scaled by 0.01 for drawing, so both uses stay in the same
				// units.
				SetSelEdgeIdx(vec2 * 100.0);

				if (mSelEdgeIdx != -1)
					AddRunningLine(mMdiParent, mEdges[mSelEdgeIdx] * 0.01, Color.Red);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);				
			}
			finally
			{
				mMdiParent.view.RefreshBoxes();
			}
		}

		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			if (cmdArgs.currentTreeID != -1 && mStep == 1)
			{
                mGroundID = cmdArgs.currentTreeID;
                // The plane hit by the pick becomes the plane that later cursor positions are
                // projected onto.
                mRefPlane = cmdArgs.mCurrentInterPoint;
                SetSecondStep();
                return;
			}
		}

		/// <summary>
		/// Chooses the edge nearest pt among those whose foot point lies on the ray within 1e-3.
		/// The first loop finds the first such edge, and the second loop scans the rest. An equal
		/// distance replaces the current choice, so a tie goes to the later edge; for distances 5,
		/// 3, 3 it picks index 2. If no edge qualifies, the result is -1.
		/// </summary>
		private void SetSelEdgeIdx(VecXYZ pt)
		{
			try
			{
				mSelEdgeIdx = -1;
				int i;
				double len = -1d;
				for (i = 0; i < mEdges.Count; i++)
				{
					VecXYZ testPt = EqRay.SounderPoint(mEdges[i], pt);

					if (mEdges[i].IsPointOn(testPt, 1e-3) == false)
						continue;
					len = testPt.GetDistanceTo(pt);
					mSelEdgeIdx = i;
					break;
				}
				for (++i; i < mEdges.Count; i++)
				{
					VecXYZ testPt = EqRay.SounderPoint(mEdges[i], pt);
                    if (mEdges[i].IsPointOn(testPt, 1e-3) == false)
                        continue;

                    double testLen = testPt.GetDistanceTo(pt);
                    if (testLen > len)
                        continue;

                    len = testLen;
                    mSelEdgeIdx = i;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
