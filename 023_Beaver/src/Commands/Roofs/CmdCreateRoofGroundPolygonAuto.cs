/*
 * A two-pick command builds a roof ground polygon: the first pick stores a roof surface, the
 * second stores a wall node, and CreatePolygon then builds and places the polygon plate.
 * OnCmdComeBack moves from step 1 to step 2 and then triggers creation, and mSurfaceID and mWallID
 * carry the picks between the two steps. CreatePolygon deletes the existing type 80470 polygon
 * under the surface's assembly and places the new one. Both the delete and the place are recorded
 * in one undo object, and the command then returns to step 1.
 */
using BeaverDll;
using BeaverDll.Common;
using System.Collections.Generic;
using Beaver.Common.Roof;
using MCppLink;
using System;
using System.Drawing;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverExplorer;
using Beaver.Common;
using Beaver.Undo;

namespace Beaver.Commands.Roofs
{
	class CmdCreateRoofGroundPolygonAuto : CmdMdiBase
	{
		public CmdCreateRoofGroundPolygonAuto(MDIParent parent, string cmdText)
			: base(parent)
		{
			this.mTextFunction = cmdText;
			this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Roof_Sel");
			this.mTextStep2 = mMdiParent.StrMan.FindStringByKey("Wan-Sel");
			SetFirstStep();
		}

		/// <summary>
		/// Tree ID from the first pick; while it is -1, CreatePolygon restarts at step 1 instead of
		/// building.
		/// </summary>
		int mSurfaceID = -1;
		int mWallID = -1;

		internal void SetFirstStep()
		{
			mStep = 1;
			ShowCurrendStatus();
			if (mHowCommandStart != null)
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshRunnings();
			}

			HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.box_highlight, 1);
			TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
			// In step 1 only roof surfaces can be picked; SetSecondStep swaps this filter for the
			// wall layers collection.
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.exPickNormal;
		}

		internal void SetSecondStep()
		{
			mStep = 2;
			ShowCurrendStatus();
			if (mHowCommandStart != null)
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshRunnings();
			}

			HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.box_highlight, 1);
			TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(mMdiParent.mProject.WallLayersCol(true));
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.exPickNormal;
		}
		/// <summary>
		/// Clicks only return early during a drag; picks are handled in OnCmdComeBack.
		/// </summary>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			if (mChildView.IsBeingDragged)
				return;
		}

		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			// A currentTreeID of -1 means nothing was hit, so the click is ignored and the step
			// does not change.
			if (cmdArgs.currentTreeID != -1)
			{
				if (mStep == 1)
				{
					mSurfaceID = cmdArgs.currentTreeID;
					SetSecondStep();
				}
				else if (mStep == 2)
				{
					mWallID = cmdArgs.currentTreeID;
					// The picked layer is replaced by its parent node (level argument 1), and that
					// parent is what GetPolygonFromWalls receives.
					mWallID = mMdiParent.NcTree.NODE_GetParentID(mWallID, 1);
					CreatePolygon();
				}
			}
		}

		void CreatePolygon()
		{
			try
			{
				if (mSurfaceID == -1 || mWallID == -1)
				{
					SetFirstStep();
					return;
				}

				// Muren Polygon holen
				RoofStyleFromTree roofStyle = new Beaver.Common.Roof.RoofStyleFromTree(null, -1);
				PolygonW groundPoly = roofStyle.GetPolygonFromWalls(mWallID, mMdiParent.NcTree, false);

				// Check polygon
				if (groundPoly == null)
				{
					SetFirstStep();
					return;
				}

				// Grundgruppe suchen oder eine neue erzeugen
				int dgWallID = mMdiParent.NcTree.NODE_FindParent(mSurfaceID, 80101, 80102);
				mMdiParent.NcTree.NODE_SetAsCurrent(dgWallID);
				mMdiParent.NcTree.NODE_GetCurrentMatrix();
				Matrix43W invCurrMatrix = mMdiParent.NcTree.NODE_GetCurrentMatrixInv();

				// Dachflächen im Bauteil holen
				longArrayW roofSurfaceIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(dgWallID, 80302, 80302);

				// Normalen der Dachflächen ermitteln
				List<VecXYZ> planeDirections = new List<VecXYZ>();
				// Each roof surface of type 80302 in the assembly adds its X-axis direction to
				// planeDirections.
				for (int i = 0; i < roofSurfaceIDs.Count; i++)
				{
					Matrix43 testMat = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(roofSurfaceIDs.ItemVal(i)));
					planeDirections.Add(testMat.GetXAxis(1.0).Dir);
				}

				// Richtung der Polygonkanten setzen, damit die TrauEdges als solche erkannt werden können.
				for (int i = 0; i < groundPoly.Count; i++)
				{
					// An edge whose direction matches any collected direction, by
					// CompareDirection, gets Typ -1; all other edges get 1. For example, with two
					// surfaces, an edge parallel to either X axis becomes -1.
					VecXYZ keidirection = new VecXYZ(groundPoly.GetSideVector(i, true));
					if (IsInList(planeDirections, keidirection))
						groundPoly.Item(i).Typ = -1;
					else
						groundPoly.Item(i).Typ = 1;
				}

				// Plugin Undo
				Beaver.Undo.UndoBaseObj undoBase = new Beaver.Undo.UndoBaseObj();
				undoBase.text = mTextFunction;

				// Es wurde ein Bauteil ausgewählt, existiert schon ein DachgrundPolygon Obj?
				Beaver.Undo.UndoNcTreeObj undo = null;
				longArrayW groundIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(dgWallID, 80470, 80470);

				// Only the first existing ground polygon is handled. It is copied into tempTree
				// before DeleteBough, so the Delete undo can restore it under dgWallID.
				if (groundIDs != null && groundIDs.Count > 0)
				{
					undo = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Delete);

					// Das jetzige Poly löschen
					NCTreeStructW tempTree = new NCTreeStructW(false);
					tempTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, groundIDs.ItemVal(0));
					mMdiParent.view.DeleteBough(groundIDs.ItemVal(0), false, true);
					undo.AddPartialTree(tempTree, groundIDs.ItemVal(0), dgWallID);
					undoBase.AddPartial(undo);
				}

				// Delete System Pos + InvDgWallMat
				groundPoly.Trans(invCurrMatrix);
				groundPoly.SetPointZToZero();

				// Neues Polygon für DachFG erzeugen
				mMdiParent.NcTree.NODE_SetAsCurrent(dgWallID);
				// The plate is created under the current node dgWallID with thickness 0.0 and no
				// extra matrix.
				int PlateID = mMdiParent.NcTree.PLATE_Create("DachgrundPolygon", groundPoly, 80470, 0.0, (Matrix43W)null);
				TreeCNC.SetComponentColor(mMdiParent.NcTree, PlateID, Color.Black, 0);
				undo = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Place);
				NCTreeStructW tempTree2 = new NCTreeStructW(false);
				tempTree2.BOUGH_InsertNode(0, true, mMdiParent.NcTree, PlateID);
				undo.AddPartialTree(tempTree2, PlateID, PlateID);
				undoBase.AddPartial(undo);

				// Solid Geometrie erzeugen
				mMdiParent.NcTree.SOLID_Compute(PlateID);
				// The count returned by SOLID_CollectionCreate sets how many tessellation objects
				// are added to the view.
				int ncTesselCol = mMdiParent.NcTree.SOLID_CollectionCreate(PlateID);
				for (int i = 0; i < ncTesselCol; ++i)
					mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mMdiParent.NcTree, i));

				mMdiParent.view.RefreshSolidModel(false);

				// The combined undo is registered only if it has not been disposed.
				if (!undoBase.disposed)
					mMdiParent.AddUndo(undoBase);

				SetFirstStep();
			}
			catch (Exception ex)
			{
				// Exceptions are only logged, so the step and stored IDs stay as they were.
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Linear search that returns true on the first direction match; an empty list gives false.
		/// </summary>
		private bool IsInList(List<VecXYZ> dirs, VecXYZ dir)
		{
			foreach (VecXYZ vec in dirs)
			{
				if (vec.CompareDirection(dir) == true)
					return true;
			}

			return false;
		}
	}
}
