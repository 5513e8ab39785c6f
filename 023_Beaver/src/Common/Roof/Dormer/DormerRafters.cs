using System;
using System.Collections.Generic;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Forms.Roof.Defaults;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Commands.Roofs.Rafter;

namespace Beaver.Common.Roof.Dormer
{
	/// <summary>
	/// rafters (arch, cambered) and roof sill of a dormer
	/// </summary>
	public class DormerRafters
	{
		private MDIParent mMdiParent;
		private DormersBaseParam mValues;
		private NCTreeStructW mTree;
		private int mDormerID = -1;
		private int mDormerNodeInternID = -1;
		private StringManager mStrMan;

		public DormerRafters(MDIParent mdiParent, DormersBaseParam values, NCTreeStructW tree, int dormerID, StringManager strMan)
		{
			mMdiParent = mdiParent;
			mValues = values;
			mTree = tree;
			mDormerID = dormerID;
			mStrMan = strMan;
		}

		public DormerRafters(MDIParent mdiParent, DormersBaseParam values, NCTreeStructW tree, int dormerNodeInternID, int dormerID, StringManager strMan)
			: this(mdiParent, values, tree, dormerID, strMan)
		{
			mDormerNodeInternID = dormerNodeInternID;
		}
	
		/// <summary>
		/// Arc dormer: the arcs (rafters 10006) along the curve of the dormer roof and the boards
		/// (10112) at its valleys, see CreateSegmentRafters.
		/// </summary>
		public void CreateArchRafters(bool bDelArcs, bool bDelBoards)
		{
			CreateSegmentRafters(bDelArcs, bDelBoards);
		}

		/// <summary>
		/// Bat (cambered) dormer: as the arc dormer, over the wings and the middle of its roof.
		/// </summary>
		public void CreateCamberedRafters(bool bDelArcs, bool bDelBoards)
		{
			CreateSegmentRafters(bDelArcs, bDelBoards);
		}

		/// <summary>
		/// The rafters the roof computation leaves to the dormer: the arcs and boards of an arc or bat
		/// dormer; b deletes the old ones first. The other dormers get theirs with their creases.
		/// </summary>
		public void CreateDormerRafters(bool b)
		{
			if (mValues.mDormerTyp == eDormerTypes.DormerArc)
				CreateArchRafters(b, b);
			else if (mValues.mDormerTyp == eDormerTypes.DormerBat)
				CreateCamberedRafters(b, b);
		}

		/// <summary>
		/// Roof sill (purlin 10008, mdRSillWidth x mdRSillHeight) under the opening the dormer cuts
		/// into the roof surface of the section mDormerID: along the lower edge of the opening,
		/// mdRSillOffset below it. The n-th dormer of the section goes with its n-th opening.
		/// tree null: the tree of the class; a and b are not used.
		/// </summary>
		public void CreateRoofSill(NCTreeStructW tree, int a, int b)
		{
			try
			{
				if (tree == null)
					tree = mTree;
				longArrayW dormers = tree.BOUGH_GetTreeIDArray(mDormerID, 80201, 80201);
				int index = mDormerNodeInternID >= 0 ? mDormerNodeInternID : dormers.Count - 1;
				List<int> holes = new List<int>();
				longArrayW ids = tree.BOUGH_GetTreeIDArray(mDormerID, 80451, 80451);
				for (int i = 0; i < ids.Count; i++)
					if (TreeCNC.FindParent(tree, ids.ItemVal(i), 80201) < 0)
						holes.Add(ids.ItemVal(i));
				if (index < 0 || index >= holes.Count)
					return;
				PolygonW hole = tree.PLATE_GetPolygon(holes[index]);
				Matrix43 mat = new Matrix43(tree.NODE_GetMatrix(holes[index]));
				double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue;
				for (int i = 0; i < hole.Count; i++)
				{
					VecXYZ p = new VecXYZ(hole.Item(i));
					xMin = Math.Min(xMin, p.X);
					xMax = Math.Max(xMax, p.X);
					yMin = Math.Min(yMin, p.Y);
				}
				int surID = tree.NODE_GetParentID(holes[index], 1);
				FieldSeperateParam param = new FieldSeperateParam();
				param.mBeamWidth = mValues.mdRSillWidth;
				param.mBeamHeight = mValues.mdRSillHeight;
				param.mAxisCol = new EqRayCollection();
				param.mAxisCol.Add(new EqRay(true, mat.MultPoint(xMin, yMin - mValues.mdRSillOffset, 0), mat.MultPoint(xMax, yMin - mValues.mdRSillOffset, 0)));
				int machine = 10008;
				string matName = "";
				CmdHowRafterBase.PlaceBeams(mMdiParent, tree, eRefplaneTyp.roof, surID, TreeCNC.GetPlatePolygon87(tree, surID), param, ref machine, "Pfette", mStrMan, false, ref matName);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The dormer node (80201): mDormerID itself, else the mDormerNodeInternID-th dormer under
		/// mDormerID (-1: the last one).
		/// </summary>
		private int GetDormerNode()
		{
			if (mTree.NODE_SetAsCurrent(mDormerID) && mTree.NODE_GetMachineNumber() == 80201)
				return mDormerID;
			longArrayW ids = mTree.BOUGH_GetTreeIDArray(mDormerID, 80201, 80201);
			int index = mDormerNodeInternID >= 0 ? mDormerNodeInternID : ids.Count - 1;
			return index >= 0 && index < ids.Count ? ids.ItemVal(index) : -1;
		}

		/// <summary>
		/// Arcs and boards of a curved dormer roof. The roof is laid in plane segments (roof
		/// surfaces 80400 under the dormer node); each arc is a row of segment rafters, one per
		/// segment in its fall line, the rows at the distance mdRafterAttachedDistance along the
		/// reference lines (negative: about that distance, spread evenly), size mdArchWidth x
		/// mdArchHeight. With mbCheckCreatePlankAttached a board (valley board with the valley board
		/// values) goes on each valley of the segments, as the valley board button places it.
		/// bDelArcs, bDelBoards: the old arcs and boards of the dormer are deleted first.
		/// </summary>
		private void CreateSegmentRafters(bool bDelArcs, bool bDelBoards)
		{
			try
			{
				int dormerID = GetDormerNode();
				if (dormerID < 0)
					return;
				if (bDelArcs)
					mTree.BOUGH_Delete_CNC(dormerID, 10006, 10006);
				if (bDelBoards)
					mTree.BOUGH_Delete_CNC(dormerID, 10112, 10112);
				if (!mValues.mbCheckCreateRafterAttached)
					return;

				double dist = mValues.mdRafterAttachedDistance;
				longArrayW surIDs = mTree.BOUGH_GetTreeIDArray(dormerID, 80400, 80400);
				for (int i = 0; i < surIDs.Count; i++)
				{
					RoofSurface sur = TreeCNC.GetPlatePolygon87(mTree, surIDs.ItemVal(i));
					Matrix43 mat = new Matrix43(sur.matrix43W);
					double x0 = sur.Get_Xmin() + 0.5 * mValues.mdArchWidth;
					double len = sur.Get_Xmax() - 0.5 * mValues.mdArchWidth - x0;
					int cnt = (int)Math.Ceiling(len / Math.Abs(dist) - 0.001);
					double step = dist < 0 && cnt > 0 ? len / cnt : Math.Abs(dist);

					FieldSeperateParam param = new FieldSeperateParam();
					param.mBeamWidth = mValues.mdArchWidth;
					param.mBeamHeight = mValues.mdArchHeight;
					param.mAxisCol = new EqRayCollection();
					for (int k = 0; k <= cnt; k++)
					{
						// the segment's edges cut the line x at its lower and upper end
						double x = x0 + Math.Min(k * step, len);
						double yMin = double.MaxValue, yMax = double.MinValue;
						for (int j = 0; j < sur.Count(); j++)
						{
							VecXYZ p = new VecXYZ(sur.Item(j));
							VecXYZ q = new VecXYZ(sur.Item((j + 1) % sur.Count()));
							if ((p.X - x) * (q.X - x) > 0 || p.X == q.X)
								continue;
							double y = p.Y + (q.Y - p.Y) * (x - p.X) / (q.X - p.X);
							yMin = Math.Min(yMin, y);
							yMax = Math.Max(yMax, y);
						}
						if (yMax > yMin)
							param.mAxisCol.Add(new EqRay(true, mat.MultPoint(x, yMin, 0), mat.MultPoint(x, yMax, 0)));
					}
					int machine = 10006;
					string matName = "";
					CmdHowRafterBase.PlaceBeams(mMdiParent, mTree, eRefplaneTyp.roof, surIDs.ItemVal(i), sur, param, ref machine, "Sparren", mStrMan, false, ref matName);
				}

				if (!mValues.mbCheckCreatePlankAttached)
					return;
				RoofSurfaceCollection surfaces = RoofStyleFromTree.GetGlobalSurfaces87(mTree, dormerID, false);
				longArrayW valleys = mTree.BOUGH_GetTreeIDArray(dormerID, 80308, 80309);
				for (int i = 0; i < valleys.Count; i++)
				{
					ValleyBoardParam vb = new ValleyBoardParam();
					vb.mCutAlong = mValues.mbValleyBoardCutAlong;
					vb.mEditionHeight = mValues.mdValleyBoardEditionHeight;
					vb.mSpread = mValues.mdValleyBoardWidth;
					vb.mThickness = mValues.mdValleyBoardHeight;
					if (CmdPlaceValleyBoard.GetPlaceParam(mTree, surfaces.FindEdgePoint(valleys.ItemVal(i)), ref vb))
						CmdPlaceValleyBoard.PlaceValleyBoard(mTree, vb, mTree.StandardMaterialCreateFrom(mValues.mValleyBoardMaterial, "Standard"));
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The index-th dormer node (80201, as FromRoofAss creates it under the dormers node) of the
		/// tree; -1 when there is none.
		/// </summary>
		public static int GetDormerID(NCTreeStructW tree, int index = 0)
		{
			if (tree == null || index < 0)
				return -1;
			longArrayW ids = tree.BOUGH_GetTreeIDArray(0, 80201, 80201);
			if (ids == null || index >= ids.Count)
				return -1;
			return ids.ItemVal(index);
		}
}
}
