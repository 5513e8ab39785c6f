using System;
using System.Collections.Generic;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Undo;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// roof functions on the project tree
	/// </summary>
	public class TreeRoof
	{
		private MDIParent mMdi;
		private NCTreeStructW mTree;
		private StringManager mStrMan;
		private string mTextOfFunction;
		private Matrix43W mMatrix;
		private bool mWithUndo;

		public TreeRoof(MDIParent mdi, string textOfFunction)
		{
			mMdi = mdi;
			mTextOfFunction = textOfFunction;
			if (mdi != null)
			{
				mTree = mdi.NcTree;
				mStrMan = mdi.StrMan;
			}
		}

		public TreeRoof(MDIParent mdi, NCTreeStructW tree, Matrix43W matrix)
			: this(mdi, (string)null)
		{
			mTree = tree;
			mMatrix = matrix;
		}

		public TreeRoof(bool withUndo, NCTreeStructW tree, StringManager strMan)
		{
			mWithUndo = withUndo;
			mTree = tree;
			mStrMan = strMan;
		}
	
		/// <summary>
		/// Dachstil berechnen, daraus den Dachbaum erzeugen und den Dachstil roofStyleID im Projektbaum
		/// damit ersetzen. isFreeRoofStyle: der neue Dachstil wird ein freier Dachstil (80102).
		/// </summary>
		public bool ComputeAndReplace(RoofStyleW roofStyle, int roofStyleID, bool isFreeRoofStyle)
		{
			try
			{
				if (roofStyle == null || mTree == null || roofStyleID < 0)
					return false;
				// The style is computed twice before the tree is built from it, as everywhere else.
				if (!roofStyle.Compute())
					return false;
				roofStyle.Compute();

				FromRoofAssParam param = new FromRoofAssParam();
				param.mIsRoofStyleFree = isFreeRoofStyle;
				// The walls of the style are built too, else the replace would drop the roof's walls.
				param.mbCreateWalls = true;
				FromRoofAss roofAss;
				if (mMdi != null)
					roofAss = new FromRoofAss(roofStyle, null, mMdi.project, null, param, true);
				else
					roofAss = new FromRoofAss(true, roofStyle, null, param, true, mStrMan, null);

				int roofID = -1;
				// The walls keep the IDs of the walls in the project, so that the originals can be
				// put back (ReConstructWallsFromOriginal).
				NCTreeStructW roofTree = roofAss.CreateFromRoofAss(ref roofID, roofStyleID, true, false, new WizardStorey());
				if (roofTree == null || roofID < 0)
					return false;
				if (mMdi != null)
					new Structure(roofTree, mMdi.project).Compute87(roofID);

				return ReplaceRoof(roofTree, roofStyleID);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Den Dachstil roofStyleID im Projektbaum durch den Dachstil aus roofTree ersetzen (mit Undo).
		/// </summary>
		public bool ReplaceRoof(NCTreeStructW roofTree, int roofStyleID)
		{
			try
			{
				if (roofTree == null || mTree == null)
					return false;
				// roofStyleID may be a node above the roof style (e.g. the placement of a recovery
				// hole); then the roof style in its bough is replaced.
				int destID = roofStyleID;
				int destMachine = mTree.NODE_GetMachineNumber(destID);
				if (destMachine < 80101 || destMachine > 80103)
				{
					longArrayW styleIDs = mTree.BOUGH_GetTreeIDArray(roofStyleID, 80101, 80103);
					if (styleIDs == null || styleIDs.Count < 1)
						return false;
					destID = styleIDs.ItemVal(0);
					destMachine = mTree.NODE_GetMachineNumber(destID);
				}

				longArrayW ids = roofTree.BOUGH_GetTreeIDArray(0, 80101, 80103);
				if (ids == null || ids.Count < 1)
					return false;
				int srcID = ids.ItemVal(0);
				// The new roof style keeps the number of the one it replaces.
				if (roofTree.NODE_GetMachineNumber(srcID) != 80103 && destMachine != 80103)
					roofTree.NODE_SetMachineNumber(srcID, destMachine);

				SetRoofPartialsWithNumbers(roofTree);
				// The IDs of the new tree are moved past the project's last ID, so they do not clash
				// with existing nodes.
				roofTree.MoveIDs(srcID, mTree.GetLastID());
				ids = roofTree.BOUGH_GetTreeIDArray(0, 80101, 80103);
				if (ids == null || ids.Count < 1)
					return false;
				srcID = ids.ItemVal(0);
				ReConstructWallsFromOriginal(roofTree, srcID, false);

				if (mMdi == null)
					return mTree.BOUGH_Replace(destID, roofTree, srcID);

				UndoBaseObj undoObj = new UndoBaseObj();
				undoObj.text = mTextOfFunction;
				UndoNcTreeObj undoReplace = new UndoNcTreeObj(mTree, eUndoTyp.Replace);
				// The old bough is copied before the replace, so the undo holds the state from
				// before the change.
				NCTreeStructW oldTree = new NCTreeStructW(false);
				oldTree.BOUGH_InsertNode(0, true, mTree, destID);
				undoReplace.AddPartialTree(oldTree, destID, destID);

				mMdi.view.DeleteBoughObjects(destID);
				bool bOK = mTree.BOUGH_Replace(destID, roofTree, srcID);
				mMdi.view.CreateBoughObjects87(destID);
				if (bOK)
				{
					if (!undoReplace.disposed)
						undoObj.AddPartial(undoReplace);
					if (!undoObj.disposed)
						mMdi.AddUndo(undoObj);
				}
				mMdi.view.RefreshSolidModel(false);
				return bOK;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Die Mengenflächen der Dachflächen im Bauabschnitt buildSectionID erzeugen: zu jeder Dachfläche
		/// die Rauhdachfläche (80460), die Ziegelfläche (80461) und die Isolierfläche (80462), zu jeder
		/// Sichtdachfläche (80469) die Sichtfläche (80463), je mit den Öffnungen der Dachfläche, neben der
		/// Dachfläche in ihrer Dachseite. Rauhdach- und Isolierfläche stehen an Traufe und Ortgang um die
		/// Überstände der Dachflächenberechnung über (die Ziegelfläche bekommt ihre beim Lattenrechnen).
		/// bAll: vorhandene Mengenflächen werden neu erzeugt, sonst nur die fehlenden.
		/// </summary>
		public void CreateQuantityRoofSurfaces(int buildSectionID, bool bAll)
		{
			try
			{
				if (mTree == null)
					return;
				Beaver.Forms.Defaults.RoofAreaComputeDlg para = mMdi != null ? mMdi.project.defaultValues.mRoofAreaComputeDlg : new Beaver.Forms.Defaults.RoofAreaComputeDlg();
				intCollection surMachines = ProjectData.RoofSurfacesCol(false, false, true, false);
				longArrayW filter = new longArrayW();
				foreach (intObj o in surMachines)
					filter.Add(o.mVal);
				longArrayW surIDs = mTree.BOUGH_GetTreeIDArray(buildSectionID, filter);
				List<int> creaseIDs = new List<int>();
				for (int i = 0; i < surIDs.Count; i++)
				{
					int creaseID = mTree.NODE_GetParentID(surIDs.ItemVal(i), 1);
					if (creaseID >= 0 && !creaseIDs.Contains(creaseID))
						creaseIDs.Add(creaseID);
				}
				foreach (int creaseID in creaseIDs)
				{
					longArrayW oldIDs = mTree.NODE_GetClientIDs(creaseID, 80460, 80464);
					if (oldIDs.Count > 0 && !bAll)
						continue;
					for (int i = 0; i < oldIDs.Count; i++)
					{
						if (mMdi != null)
							mMdi.view.DeleteBoughObjects(oldIDs.ItemVal(i));
						mTree.BOUGH_Delete(oldIDs.ItemVal(i));
					}
					longArrayW ids = mTree.NODE_GetClientIDs(creaseID, int.MinValue, int.MaxValue);
					for (int i = 0; i < ids.Count; i++)
					{
						int surID = ids.ItemVal(i);
						int machine = mTree.NODE_GetMachineNumber(surID);
						if (surMachines.IndexOf(machine) < 0)
							continue;
						if (machine == 80469)
						{
							CreateQuantityRoofSurface(creaseID, surID, 80463, "SichtFl", 0, 0, false);
							continue;
						}
						CreateQuantityRoofSurface(creaseID, surID, 80460, "RauhDachFl", para.mUnplaned_OverhangEave, para.mUnplaned_OverhangVerge, false);
						CreateQuantityRoofSurface(creaseID, surID, 80461, "ZiegelFl", 0, 0, true);
						CreateQuantityRoofSurface(creaseID, surID, 80462, "IsolierFl", para.mIso_OverhangEave, para.mIso_OverhangVerge, false);
					}
				}
				if (mMdi != null)
					mMdi.view.RefreshSolidModel(false);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Eine Mengenfläche (machine) aus der Dachfläche surID in der Dachseite creaseID: die Kanten an
		/// der Traufe (Punkttyp 2) um overhangEave, am Ortgang (Punkttyp 1) um overhangVerge nach außen
		/// verschoben; die Öffnungen der Dachfläche werden als Öffnungen der Mengenfläche übernommen, mit
		/// withEdges auch die Dachkanten.
		/// </summary>
		private int CreateQuantityRoofSurface(int creaseID, int surID, int machine, string nameKey, double overhangEave, double overhangVerge, bool withEdges)
		{
			PolygonW sur = mTree.PLATE_GetPolygon(surID);
			if (sur == null || sur.Count < 3)
				return -1;
			PolygonW poly = sur.Clone();
			if (overhangEave != 0 || overhangVerge != 0)
			{
				for (int i = 0; i < poly.Count; i++)
					poly.Item(i).Z = poly.Item(i).iTyp == 2 ? -overhangEave : (poly.Item(i).iTyp == 1 ? -overhangVerge : 0);
				PolygonW offset = poly.GetOffsetPolygon();
				for (int i = 0; i < poly.Count; i++)
				{
					poly.Item(i).X = offset.Item(i).X;
					poly.Item(i).Y = offset.Item(i).Y;
					poly.Item(i).Z = sur.Item(i).Z;
				}
			}
			// the surface keeps its place in the roof side
			Matrix43 local = new Matrix43(mTree.NODE_GetMatrix(surID)) * Matrix43.Invert(mTree.NODE_GetMatrix(creaseID));
			if (!mTree.NODE_SetAsCurrent(creaseID))
				return -1;
			int id = mTree.PLATE_Create(mStrMan != null ? mStrMan.FindStringByKey(nameKey) : nameKey, poly, machine, local.ConvertW());
			if (id < 0)
				return -1;
			TreeCNC.SetComponentColor(mTree, id, System.Drawing.Color.Black, 0);

			longArrayW holeIDs = mTree.NODE_GetClientIDs(surID, 80451, 80458);
			for (int i = 0; i < holeIDs.Count; i++)
			{
				int m = mTree.NODE_GetMachineNumber(holeIDs.ItemVal(i));
				PolygonW hole = mTree.PLATE_GetPolygon(holeIDs.ItemVal(i));
				if ((m != 80451 && m != 80456 && m != 80458) || hole == null)
					continue;
				Matrix43 holeLocal = new Matrix43(mTree.NODE_GetMatrix(holeIDs.ItemVal(i))) * Matrix43.Invert(mTree.NODE_GetMatrix(surID));
				mTree.NODE_SetAsCurrent(id);
				int holeID = mTree.PLATE_Create(mTree.NODE_GetName(holeIDs.ItemVal(i)), hole, QuantityHoleMachine(machine), mTree.PLATE_GetThickness(holeIDs.ItemVal(i)), holeLocal.ConvertW());
				if (mTree.NODE_SetAsCurrent(holeID))
					mTree.NODE_SetBoolOperation(1); // substract
			}
			if (withEdges && mTree.NODE_SetAsCurrent(id))
				FromRoofAss.CreateTreeRoofEdges(mTree, poly);
			if (mMdi != null)
				mMdi.view.CreateBoughObjects87(id);
			return id;
		}

		/// <summary>
		/// Die Stirnbretter (10029) der Dachfläche (aktueller Knoten) an ihre Ortgangkanten (Punkttyp 1)
		/// setzen, mit "Traufbretter erzeugen" der Dachflächenberechnung auch an die Traufkanten (Punkttyp 2):
		/// außen an der Kante der Lattfläche sur, mit der Oberkante auf ihr, so breit und dick wie in der
		/// Dachflächenberechnung vorgegeben, um die Konterlattung (additional) tiefer. An der Traufe stehen
		/// sie lotrecht (um die Dachneigung pitch gedreht).
		/// </summary>
		public void CreateRoofEndBoards(PolygonW sur, Matrix43W surMatrix, double additional, double pitch, int eavesTyp)
		{
			try
			{
				if (sur == null || sur.Count < 3 || mTree == null || mMdi == null)
					return;
				Beaver.Forms.Defaults.RoofAreaComputeDlg para = mMdi.project.defaultValues.mRoofAreaComputeDlg;
				double thick = para.mEndboardThick;
				double width = para.mEndboardWidth + additional;
				if (thick < 0.01 || width < 0.01)
					return;
				int surID = mTree.NODE_GetCurrentID();
				SolidObjMaterialW mat = mTree.StandardMaterialCreateFrom(mMdi.project.MatDefs.GetMatStringByMachine(10029), "Standard");
				string name = mStrMan != null ? mStrMan.FindStringByKey("SOLID_COM_TIMBER_ENDBOARD") : "";
				// outside is right of a counter-clockwise ring
				double area = sur.ComputeArea();
				double outside = area >= 0 ? 1.0 : -1.0;
				for (int i = 0; i < sur.Count; i++)
				{
					PolyPointW p1 = sur.Item(i);
					PolyPointW p2 = sur.Item(i + 1);
					bool eave = p1.iTyp == 2;
					if (p1.iTyp != 1 && !(eave && para.mCreateEaveBoards))
						continue;
					VecXYZ dir = new VecXYZ(p2.X - p1.X, p2.Y - p1.Y, 0);
					if (dir.Length() < 0.01)
						continue;
					dir.Normalize();
					VecXYZ off = new VecXYZ(dir.Y * outside * thick * 0.5, -dir.X * outside * thick * 0.5, -width * 0.5);
					mTree.NODE_SetAsCurrent(surID);
					mTree.NODE_SelectComponent("BEAM");
					mTree.SetPlacingTyp(true);
					int id = mTree.NODE_PlaceComponent(name, new XYZW(p1.X + off.X, p1.Y + off.Y, off.Z), new XYZW(p2.X + off.X, p2.Y + off.Y, off.Z),
						eave ? pitch * 180.0 / Math.PI : 0, thick, width);
					if (!mTree.NODE_SetAsCurrent(id))
						continue;
					mTree.NODE_SetMachineNumber(10029);
					if (mat != null)
						mTree.NODE_SetMaterial(mat);
				}
				mTree.NODE_SetAsCurrent(surID);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Die neue Öffnung poly (in der Ebene der Dachfläche) in die Mengenflächen apertures
		/// (80459..80465) der Dachfläche übernehmen, als Öffnung der jeweiligen Mengenfläche.
		/// </summary>
		public void PlaceRoofApertures(longArrayW apertures, PolygonW poly, string comName)
		{
			try
			{
				if (apertures == null || poly == null || mTree == null)
					return;
				for (int i = 0; i < apertures.Count; i++)
				{
					int holeMachine = QuantityHoleMachine(mTree.NODE_GetMachineNumber(apertures.ItemVal(i)));
					if (holeMachine < 0 || !mTree.NODE_SetAsCurrent(apertures.ItemVal(i)))
						continue;
					int holeID = mTree.PLATE_Create(comName, poly, holeMachine, 100, null);
					if (mTree.NODE_SetAsCurrent(holeID))
						mTree.NODE_SetBoolOperation(1); // substract
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Maschinennummer der Öffnungen einer Mengenfläche (wie die Listen und die 2D-Beschriftung
		/// sie lesen); -1 für andere Knoten.
		/// </summary>
		public static int QuantityHoleMachine(int machine)
		{
			switch (machine)
			{
				case 80460: return 80453;
				case 80461: return 80455;
				case 80462:
				case 80464: return 80454;
				case 80463: return 80452;
			}
			return -1;
		}

		/// <summary>
		/// Die Löcher holeIDs (Platten) in die Hölzer und Bretter ihrer Dachseite (80004, Maschinen
		/// 10000..10999) schneiden, auf denen sie liegen: eine Kopie des Lochs an derselben Stelle
		/// als abziehender Client des Bauteils. Danach werden die Knoten delTreeIDs gelöscht.
		/// </summary>
		public void PlaceStructureHoles(longArrayW holeIDs, longArrayW delTreeIDs)
		{
			try
			{
				if (mTree == null)
					return;
				for (int i = 0; holeIDs != null && i < holeIDs.Count; i++)
				{
					int holeID = holeIDs.ItemVal(i);
					PolygonW hole = mTree.PLATE_GetSurface(holeID);
					int creaseID = mTree.NODE_FindParent(holeID, 80004, 80004);
					if (hole.Flag == -1 || creaseID < 0)
						continue;
					longArrayW compIDs = mTree.BOUGH_GetTreeIDArray(creaseID, 10000, 10999);
					for (int j = 0; j < compIDs.Count; j++)
					{
						int compID = compIDs.ItemVal(j);
						Matrix43W compMat = mTree.NODE_GetMatrix(compID);
						// a timber is its rectangle along its axis, a board its polygon
						PolygonW body = mTree.PLATE_GetPolygon(compID);
						if (body == null)
						{
							double l = mTree.NODE_ParameterGet(compID, "LX").dVal, w = mTree.NODE_ParameterGet(compID, "WY").dVal * 0.5;
							body = new PolygonW();
							body.Add(new PolyPointW(0, -w, 0));
							body.Add(new PolyPointW(l, -w, 0));
							body.Add(new PolyPointW(l, w, 0));
							body.Add(new PolyPointW(0, w, 0));
						}
						PolygonW local = hole.Clone();
						local.Trans(Matrix43.Invert(new Matrix43(compMat)).ConvertW());
						if (PolygonW.BoolIntersection(body, local, 0.01) == null)
							continue;
						int cutID = mTree.BOUGH_InsertNode(compID, false, mTree, holeID);
						if (!mTree.NODE_SetAsCurrent(cutID))
							continue;
						mTree.NODE_SetMatrix((new Matrix43(mTree.NODE_GetMatrix(holeID)) * Matrix43.Invert(new Matrix43(compMat))).ConvertW());
						mTree.NODE_SetBoolOperation(1); // substract
					}
				}
				for (int i = 0; delTreeIDs != null && i < delTreeIDs.Count; i++)
					mTree.BOUGH_Delete(delTreeIDs.ItemVal(i));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Die aus dem Dachstil erzeugten Wände (Attribut WallTreeID) durch die Originalwände des
		/// Projektbaums ersetzen; sie behalten ihre Lage in der Welt.
		/// </summary>
		public void ReConstructWallsFromOriginal(NCTreeStructW roofTree, int nodeID, bool bDelete)
		{
			try
			{
				if (roofTree == null || mTree == null)
					return;
				longArrayW ids = roofTree.BOUGH_GetTreeIDArray(nodeID, int.MinValue, int.MaxValue);
				for (int i = 0; i < ids.Count; i++)
				{
					int wallID = ids.ItemVal(i);
					string sOrgID = roofTree.NODE_AttribGet(RoofWallW.SWallTreeID(), wallID);
					int orgID;
					if (string.IsNullOrEmpty(sOrgID) || !int.TryParse(sOrgID, out orgID) || orgID < 0)
						continue;
					if (!mTree.NODE_SetAsCurrent(orgID))
						continue;
					int parentID = roofTree.NODE_GetParentID(wallID, 1);
					Matrix43W orgTransform = mTree.NODE_GetMatrix(orgID);
					// The original is inserted under the new wall's parent and moved back to its old
					// world matrix; then the generated wall is removed.
					int newID = roofTree.BOUGH_InsertNode(parentID, false, mTree, orgID);
					if (newID < 0)
						continue;
					Matrix43 wallTrans = new Matrix43(roofTree.NODE_GetMatrix(newID)).Invert();
					Matrix43 orgTrans = new Matrix43(orgTransform);
					orgTrans = wallTrans * orgTrans;
					roofTree.BOUGH_TranslationCoordinates(newID, orgTrans.ConvertW());
					roofTree.BOUGH_Delete(wallID);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Zum Dachfenster nodeID (44000), das aus dem Dachstil in sein Dachfenster (80206) gesetzt
		/// wurde, die Wechsel und Füllhölzer dort dazusetzen: Lage und Größe gibt das Fenster vor
		/// (seine Achse läuft in der Mitte der Fensterhöhe quer zum Gefälle), die übrigen Werte
		/// kommen aus den Vorgaben.
		/// </summary>
		public static void ComputeRoofLightsInTree(ProjectData project, StringManager strMan, NCTreeStructW tree, int nodeID)
		{
			try
			{
				if (tree == null || tree.NODE_GetMachineNumber(nodeID) != 44000)
					return;
				RoofLight light = new RoofLight(tree, project, strMan);
				light.mParam = Beaver.Forms.Roof.RoofLightDlg.GetFromStandard();
				int lightID = tree.NODE_GetParentID(nodeID, 1);
				if (!light.SetParameterForComputeRoofLight(lightID))
					return;
				Matrix43 window = new Matrix43(tree.NODE_LocalMatrix(nodeID));
				light.mParam.mdWindowWidth = tree.NODE_ParameterGet(nodeID, "LX").dVal;
				light.mParam.mdWindowLengthens = tree.NODE_ParameterGet(nodeID, "WY").dVal;
				light.mParam.mdDistanceToCorner = window.M41;
				light.mParam.mdBasicDimension = window.M42 - light.mParam.mdWindowLengthens * 0.5;
				light.mParam.meSetRadio = eWinFix.BasicDimension;
				light.ComputeTrimmer();
				light.ComputeRoofLightComponente87();
				light.PlaceComponents(tree, lightID, false);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Gewählte Traufpunkte (80511) löschen und das Dach ohne sie neu berechnen.
		/// true, wenn Traufpunkte gelöscht wurden.
		/// </summary>
		public static bool DeleteEavesPoints(MDIParent mdi)
		{
			try
			{
				if (mdi == null)
					return false;
				NCTreeStructW tree = mdi.NcTree;
				List<int> eavesIDs = new List<int>();
				int startID = -1;
				foreach (BeaverDll.View3D.XModel.MBaseObj item in mdi.D3DModelCache.boxCollection)
				{
					if (item == null || item.mTreeID < 0)
						continue;
					int eavesID = item.mTreeID;
					if (tree.NODE_GetMachineNumber(eavesID) != 80511)
						eavesID = TreeCNC.FindParent(tree, item.mTreeID, 80511);
					if (eavesID < 0 || eavesIDs.Contains(eavesID))
						continue;
					// as CmdModifyfindEavesPoint: the roof style above the eaves point, or its group
					int i = TreeCNC.FindParent(tree, eavesID, 80201);
					if (i < 0)
						i = eavesID;
					int styleID = TreeCNC.FindParent(tree, i, ProjectData.RoofStylesArray());
					int groupID = TreeCNC.FindParent(tree, styleID, 80103);
					if (groupID > -1)
						styleID = groupID;
					if (styleID < 0 || (startID > -1 && styleID != startID))
						continue;
					startID = styleID;
					eavesIDs.Add(eavesID);
				}
				if (eavesIDs.Count < 1)
					return false;

				// The roof is copied under a help node with the matrix of its 80002 ancestor; the
				// eaves points are deleted in the copy and the roof is computed from it.
				NCTreeStructW buffer = new NCTreeStructW();
				Matrix43W m43 = tree.NODE_GetMatrix(TreeCNC.FindParent(tree, startID, 80002));
				int bufferID = buffer.NODE_CreateLogicalClient(0, "HelpNode", m43);
				buffer.BOUGH_InsertNode(bufferID, true, tree, startID);
				foreach (int eavesID in eavesIDs)
					buffer.BOUGH_Delete(eavesID);

				if (!buffer.NODE_SetAsCurrent(startID))
					return false;
				bool bFree = buffer.NODE_GetMachineNumber() == 80102;
				RoofStyleArrayW styles = ProjectData.CreateRoofStyleArrayFromTree87(buffer, false, startID);
				if (styles == null)
					return false;
				RoofStyleW roofStyle = RoofStyleW.Conflate(styles);
				for (int i = 0; i < styles.Count; i++)
					styles.Item(i).Dispose();
				styles.Dispose();
				if (roofStyle == null)
					return false;
				roofStyle.SetRafterAutomatic = false;

				TreeRoof treeRoof = new TreeRoof(mdi, mdi.StrMan.genRL.Del_BauT);
				return treeRoof.ComputeAndReplace(roofStyle, startID, bFree);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// ids um die Dachstile ergänzen, die mit den Dachstilen in ids zusammengelegt sind, d.h. mit
		/// ihnen in einer Dachstilgruppe (80103) stehen; roofIDs: die Dachstile, unter denen gesucht
		/// wird, null: alle Dachstile der Gruppe.
		/// </summary>
		public static void GetConflatedRoofIDs(NCTreeStructW tree, longArrayW roofIDs, longArrayW ids)
		{
			try
			{
				if (tree == null || ids == null)
					return;
				int cnt = ids.Count;
				for (int i = 0; i < cnt; i++)
				{
					int id = ids.ItemVal(i);
					if (id < 0 || !tree.NODE_SetAsCurrent(id))
						continue;
					int groupID = tree.NODE_GetMachineNumber(id) == 80103 ? id : tree.NODE_FindParent(id, 80103);
					// a group in ids holds its roofs already
					if (groupID < 0 || (groupID != id && ids.Contains(groupID)))
						continue;
					longArrayW styles = tree.BOUGH_GetTreeIDArray(groupID, 80101, 80102);
					for (int j = 0; j < styles.Count; j++)
					{
						int styleID = styles.ItemVal(j);
						if (groupID == id || ids.Contains(styleID) || tree.NODE_FindParent(id, 80101, 80102) == styleID)
							continue;
						if (roofIDs == null || roofIDs.Contains(styleID))
							ids.Add(styleID);
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Die Teildächer (Clients der 80109-Knoten) im ganzen Baum durchnummerieren: Name + " " + Nummer
		/// (die Listen lesen das erste und das letzte Wort des Namens).
		/// </summary>
		public static void SetRoofPartialsWithNumbers(NCTreeStructW tree)
		{
			try
			{
				if (tree == null)
					return;
				int number = 0;
				longArrayW partialIDs = tree.BOUGH_GetTreeIDArray(0, 80109, 80109);
				for (int p = 0; p < partialIDs.Count; p++)
				{
					longArrayW ids = tree.NODE_GetClientIDs(partialIDs.ItemVal(p), int.MinValue, int.MaxValue);
					for (int i = 0; i < ids.Count; i++)
					{
						if (!tree.NODE_SetAsCurrent(ids.ItemVal(i)))
							continue;
						string name = tree.NODE_GetName();
						if (name == null)
							name = "";
						// a number set before is replaced
						int pos = name.LastIndexOf(' ');
						int old;
						if (pos > 0 && int.TryParse(name.Substring(pos + 1), out old))
							name = name.Substring(0, pos);
						number++;
						tree.NODE_SetName(name + " " + number.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
}
}
