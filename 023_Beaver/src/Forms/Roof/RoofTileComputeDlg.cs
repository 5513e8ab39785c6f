/*
 * Lays roof tiles over one roof surface inside a buffer tree, shows them in the dialog's 3D view,
 * and writes the result into the project tree together with an undo entry. On load, saved tile
 * type names and settings are read from an XML file and the measures are read from the tree.
 * RefreshRoofSurface then builds the surface polygon, ComputePartitionLengthAndWidth shrinks it by
 * the edge distances and derives the tile count, and, for a new surface, ComputeBattens derives
 * the batten rows. CoordinateRoofTileCreating replaces the tile collection row by row through
 * CreateRoofTile and CreatePolygon. The mouse handlers keep a step state (mStep) that also decides
 * which context menu items show. EndOK saves the settings back to the file, and ReplaceComponents
 * copies the control values into node attributes and grafts the buffer into the project tree.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll;
using BeaverDll.View3D;
using DoubleEdit;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using MCppLink;
using MCppRoof;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Common;

#endregion

namespace Beaver.Forms.Roof
	{
	public class RoofTileComputeDlg : ComponentPreviewBaseDlg
		{
		#region Members, private

		#region Definition
		/// <summary>
		/// ID of the working plate in the buffer tree; it stays -1 until CreateNcTreeBuffer
		/// succeeds, and ReplaceComponents does nothing while it is negative.
		/// </summary>
		private int mSurfaceID = -1;
		/// <summary>
		/// Project tree node the dialog was opened for; in edit mode it is the surface that gets
		/// replaced, otherwise its parents supply the section, the tile type and the generated
		/// name.
		/// </summary>
		private int mOriSurfaceID;
		/// <summary>
		/// Stays -1 until ComputeBattens falls back to a node found under the cover area; once set,
		/// InitControls and the naming in CreateNcTreeBuffer read from that node instead.
		/// </summary>
		private int mTrapezDummySurfaceID = -1;
		/// <summary>
		/// Surface polygon after RefreshRoofSurface; edge moves and the reset menu replace it, and
		/// InitPickLine and CreateNewSurface read its points.
		/// </summary>
		private PolygonW mSurface;
		/// <summary>
		/// mSurface with each edge shifted by its edge distance (see CreateNewSurface);
		/// CreatePolygon clips every tile outline against it.
		/// </summary>
		private PolygonW mNewPoly;
		/// <summary>
		/// Second copy of the surface whose transverse and rise points get their own Z values;
		/// CreatePolygon first tests each tile rectangle against it and skips tiles that miss it.
		/// </summary>
		private PolygonW mSurfaceBuffer;
		/// <summary>
		/// Hole polygons read from the tree; null when none were found, and each tile has them cut
		/// out.
		/// </summary>
		List<PolygonW> mHoles;
		/// <summary>
		/// Batten positions along Y; each pair of neighbouring entries bounds one row of tiles.
		/// Stored as the "BatDis" attribute, separated by ';'.
		/// </summary>
		List<double> mBatDis;
		/// <summary>
		/// Whole tiles per row, set by ComputePartitionWidth or, for the aligned modes, by
		/// ComputeMovedStartX.
		/// </summary>
		int mCntTile = 0;
		/// <summary>
		/// Left X of the bounding box of mNewPoly.
		/// </summary>
		double mStartX = 0;
		/// <summary>
		/// True until the Load handler ends; while it is set, leaving an edit box does not flag a
		/// refresh, and CoordinateRoofTileCreating takes the view angles from the active child
		/// view.
		/// </summary>
		private bool mIsLoading = true;
		private bool mEdit;
		#endregion

		#region Picking
		/// <summary>
		/// Index into mLines of the edge picked in step 1.
		/// </summary>
		int mSelLine = -1;
		/// <summary>
		/// Tree IDs of the tiles clicked in step 0; most actions that use the list set it back to
		/// null.
		/// </summary>
		List<int> mPickedTiles;
		/// <summary>
		/// Shows the reset-surface menu item once an edge has been moved.
		/// </summary>
		bool mResetSurfaceVisible;
		#endregion

		#region Computing
		/// <summary>
		/// Distance used in the first-batten formula len - fbd - top; it comes from the tile type
		/// node, or from the stored "fbd" attribute when editing.
		/// </summary>
		private double mFirstBattenDis;
		/// <summary>
		/// Surface edges as rays in view coordinates scaled by 0.01, built by InitPickLine; ray i
		/// runs from point i to point i+1 and its Tag holds the type of point i.
		/// </summary>
		List<EqRay> mLines;
		/// <summary>
		/// 0 picks tiles, 1 picks an edge, 2 drags the picked edge; a right click steps back by
		/// one.
		/// </summary>
		int mStep;
		/// <summary>
		/// True when step 1 was started from the free-edge item; PickLine then offers every edge
		/// instead of only rise edges.
		/// </summary>
		bool mSetFreeEdgeDistance;
		/// <summary>
		/// Per-edge distance overrides keyed by edge index; CreateNewSurface uses them in place of
		/// the distance derived from the edge type.
		/// </summary>
		List<KeyValue<int, double>> mEdgeDistances;
		/// <summary>
		/// Last applied values of the length and overhang boxes, so dbWholeLength_Leave rebuilds
		/// the surface only when one of them has changed.
		/// </summary>
		double mOldWholeTileLength = 0;
		double mOldTileOverhangAbove = 0;
		/// <summary>
		/// Width in X of the bounding box of mNewPoly; the row layout spans mStartX to mStartX +
		/// mPartitionLength.
		/// </summary>
		double mPartitionLength;
		#endregion
		#endregion

		#region Windows components

		private DevComponents.DotNetBar.LabelX lblTileName;
		private DevComponents.DotNetBar.LabelX lblTileWidth;
		private DevComponents.DotNetBar.LabelX lblVR;
		private DevComponents.DotNetBar.LabelX lblVL;
		private DoubleEdit.DoubleBox dbTileWidth;
		private DoubleEdit.DoubleBox dbVR;
		private DoubleEdit.DoubleBox dbVL;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbHalfTile;
		private DevComponents.DotNetBar.LabelX lbMin;
		private DevComponents.DotNetBar.LabelX lbComputedWidth;
		private DevComponents.DotNetBar.LabelX lbMax;
		private DoubleEdit.DoubleBox dbMin;
		private DoubleEdit.DoubleBox dbComputedWidth;
		private DoubleEdit.DoubleBox dbMax;
		/// <summary>
		/// The first four items are the fixed tile types, tagged Z, H, OL and OR in the Load
		/// handler; only items from index 4 onward are user types that get saved.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ListViewEx lvTileType;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbDisplaced;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbHalfInFirstLine;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbHalfByVL;
		private System.Windows.Forms.ContextMenuStrip contextListview;
		private System.Windows.Forms.ToolStripMenuItem menuItemNewItem;
		private System.Windows.Forms.ToolStripMenuItem menuItemRename;
		private System.Windows.Forms.ToolStripMenuItem menuItemColor;
		private System.Windows.Forms.ToolStripMenuItem menuItemSetTyp;
		private System.Windows.Forms.ToolStripMenuItem menuitemDelete;
		private System.Windows.Forms.ToolStripMenuItem menuItemReset;
		private System.Windows.Forms.ToolStripMenuItem menuItemDeleteTile;
		private System.Windows.Forms.ToolStripMenuItem menuItemMoveVerge;
		private System.Windows.Forms.ToolStripMenuItem menuItemResetSurface;
		private DevComponents.DotNetBar.ButtonX btnRefresh;
		private DoubleEdit.DoubleBox dbDisArris;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DoubleEdit.DoubleBox dbDisValley;
		private DoubleEdit.DoubleBox dbDisWall;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.LabelX labelX3;
		private CheckBoxX chBGetRidgeEdges;
		private System.Windows.Forms.ToolStripMenuItem menuItemFreeEdge;
		private System.Windows.Forms.ToolStripMenuItem menuItemResetEdgeDistances;
		private CheckBoxX chBGetArrisEdges;
		private DevComponents.DotNetBar.Controls.GroupPanel gpHipParams;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbRight;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLeft;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbMidle;
		private DoubleEdit.DoubleBox dbOverAbove;
		private DevComponents.DotNetBar.LabelX lblOverAbove;
		private DoubleEdit.DoubleBox dbWholeLength;
		private DevComponents.DotNetBar.LabelX lblWholeLength;
		private DoubleEdit.DoubleBox dbWholeWidth;
		private DevComponents.DotNetBar.LabelX lblWholeWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPartition;
		private DevComponents.DotNetBar.Controls.GroupPanel gpTileMeasure;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructor

		/// <summary>
		/// Creates only the controls; no tree node is bound and InitControls is not run.
		/// </summary>
		internal RoofTileComputeDlg()
			{
			InitializeComponent();
			// The base dialog's standard load/save buttons are not used by this dialog.
			buttonFromStandard.Visible = false;
			buttonAsStandard.Visible = false;
		}

		internal RoofTileComputeDlg(MDIParent parent, int surfaceID, bool edit)
			: base(parent, parent.ActiveChild as ChildViewBase)
			{
			mOriSurfaceID = surfaceID;
			mEdit = edit;
			InitializeComponent();
			buttonFromStandard.Visible = false;
			buttonAsStandard.Visible = false;
			// Reads the tile type values from the tree before the Load handler runs, so FromFile
			// and RefreshRoofSurface already find the widths and verges set.
			InitControls();
			// Lets the Delete key remove the picked tiles, as the context menu item does.
			beaverView3DControl1.KeyDown += beaverView3DControl1_KeyDown;			
			}
		#endregion

		#region Common events
		/// <summary>
		/// Saves the list and settings to the XML file; a failed save is only logged, and the
		/// method always returns true.
		/// </summary>
		protected override bool EndOK()
			{
			try
				{
				SaveToFile();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}

			return (true);
			}
		/// <summary>
		/// Builds the buffer tree under a logical layer that carries the section matrix. Edit mode
		/// copies the original node; otherwise a new plate is made from mSurface with a generated
		/// name, the tile attributes and one Hole plate per hole. Returns true only when a plate ID
		/// was obtained.
		/// </summary>
		protected override bool CreateNcTreeBuffer()
			{
			try
				{
				SetBufferTree(new NCTreeStructW());
				ProjectTree().NODE_SetAsCurrent(mOriSurfaceID);
				int sectionID = ProjectTree().NODE_FindParent(mOriSurfaceID, Mdi.TREE_Section);
				// With no section above the surface, the project's current build section is used
				// instead.
				if(sectionID < 0)
					{
					sectionID = mMdiParent.project.CurrentBuildSectionID;
					}
				int layerID = TBuffer().NODE_CreateLogicalClient(0, "", matrix: ProjectTree().NODE_GetMatrix(sectionID));

				if(mEdit)
					mSurfaceID = TBuffer().BOUGH_InsertNode(layerID, false, ProjectTree(), mOriSurfaceID);
				else
					{
					string name = "";
					// The name is the wing name plus the 1-based position of the type among the
					// wing's clients; for the third client it ends in ".3". If no client matches,
					// the loop ends at cntTyps and the number becomes cntTyps + 1.
					if(mTrapezDummySurfaceID == -1)
						{
						int trapezTyp = ProjectTree().NODE_GetParentID(mOriSurfaceID, 3);
						int wing = ProjectTree().NODE_GetParentID(trapezTyp);
						ProjectTree().NODE_SetAsCurrent(wing);
						int cntTyps = ProjectTree().NODE_ClientGetCnt();
						int loop;
						for(loop = 0; loop < cntTyps; loop++)
							{
							if(ProjectTree().NODE_ClientGetID(loop) == trapezTyp)
								break;
							}
						ProjectTree().NODE_SetAsCurrent(wing);
						name = ProjectTree().NODE_GetName();
						name += "." + (loop + 1).ToString();
						}
					else
						{
						int trapez = ProjectTree().NODE_GetParentID(mOriSurfaceID);
						int wing = ProjectTree().NODE_GetParentID(trapez);
						ProjectTree().NODE_SetCurrent(wing);
						int cntTyps = ProjectTree().NODE_ClientGetCnt();
						int loop;
						for(loop = 0; loop < cntTyps; loop++)
							{
							if(ProjectTree().NODE_ClientGetID(loop) == trapez)
								break;
							}
						name = mMdiParent.StrMan.FindStringByKey("TrapezWing")
							+ " " + (loop + 1).ToString();
						}
					TBuffer().SetPlacingTyp(false);
					TBuffer().NODE_SetAsCurrent(layerID);
					mSurfaceID = TBuffer().PLATE_Create(name, mSurface, 80513, matrix: ProjectTree().NODE_GetMatrix(mOriSurfaceID));
					TBuffer().SetPlacingTyp(true);
					TBuffer().NODE_SetAsCurrent(mSurfaceID);

					// These attributes are written again in ReplaceComponents, so a later edit of
					// the node finds them through InitControls.
					TBuffer().NODE_AttribSet("TileName", lblTileName.Text, false);
					TBuffer().NODE_AttribSet("AbsIdx", lblTileName.Tag.ToString(), false);
					TBuffer().NODE_AttribSet("TileWidth", dbTileWidth.dValue.ToString(), false);
					TBuffer().NODE_AttribSet("TileMin", dbMin.dValue.ToString(), false);
					TBuffer().NODE_AttribSet("TileMax", dbMax.dValue.ToString(), false);

					TBuffer().NODE_AttribSet("VLeft", dbVL.dValue.ToString(), false);
					TBuffer().NODE_AttribSet("VRight", dbVR.dValue.ToString(), false);

					TBuffer().NODE_AttribSet("len", dbWholeLength.dValue.ToString(), false);
					TBuffer().NODE_AttribSet("top", dbOverAbove.dValue.ToString(), false);
					TBuffer().NODE_AttribSet("width", dbWholeWidth.dValue.ToString(), false);
					TBuffer().NODE_AttribSet("fbd", mFirstBattenDis.ToString(), false);
					// "Tra" is len - top - fbd; with len 40, top 3 and fbd 33 it is 4, the same
					// distToIsectBatten that RefreshRoofSurface uses.
					TBuffer().NODE_AttribSet("Tra", (dbWholeLength.dValue - dbOverAbove.dValue - mFirstBattenDis).ToString(), false);

					if(mBatDis != null)
						{
						// Every value is followed by ';', e.g. "10;40;", so the last piece after
						// Split is empty; InitControls skips empty pieces.
						StringBuilder sb = new StringBuilder();
						foreach(double val in mBatDis)
							{
							sb.Append(val);
							sb.Append(";");
							}
						TBuffer().NODE_AttribSet("BatDis", sb.ToString(), false);
						}

					if(mHoles != null)
						{
						foreach(PolygonW p in mHoles)
							{
							TBuffer().NODE_SetAsCurrent(mSurfaceID);
							// Holes are stored as child plates of the new surface with an identity
							// matrix, since their points already come from the tree.
							TBuffer().PLATE_Create("Hole", p, Mdi.TREE_RoofHole, matrix:new Matrix43W());
							}
						}
					}

				return (mSurfaceID != -1);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}

			return (false);
			}
		/// <summary>
		/// Writes the current settings into the buffer plate and moves the buffer into the project
		/// tree. Edit mode replaces the original node in place; otherwise the plate is inserted
		/// under the section. In both cases the solids are recomputed, added to the main view, and
		/// an undo entry is registered.
		/// </summary>
		protected override void ReplaceComponents()
			{
			try
				{
				if(mSurfaceID < 0)
					return;
				TBuffer().NODE_SetAsCurrent(mSurfaceID);

				// Stored as "True"/"False" strings, which InitControls reads back with
				// GetAttributeBool.
				TBuffer().NODE_AttribSet("half", chbHalfTile.Checked.ToString(), false);
				TBuffer().NODE_AttribSet("halfFirstLine", chbHalfInFirstLine.Checked.ToString(), false);
				TBuffer().NODE_AttribSet("halfVL", chbHalfByVL.Checked.ToString(), false);
				TBuffer().NODE_AttribSet("displaced", chbDisplaced.Checked.ToString(), false);

				TBuffer().NODE_AttribSet("TileName", lblTileName.Text, false);
				TBuffer().NODE_AttribSet("AbsIdx", lblTileName.Tag.ToString(), false);
				TBuffer().NODE_AttribSet("TileWidth", dbTileWidth.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("TileMin", dbMin.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("TileMax", dbMax.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("VLeft", dbVL.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("VRight", dbVR.dValue.ToString(), false);

				TBuffer().NODE_AttribSet("disArris", dbDisArris.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("disValley", dbDisValley.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("len", dbWholeLength.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("top", dbOverAbove.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("width", dbWholeWidth.dValue.ToString(), false);
				TBuffer().NODE_AttribSet("fbd", mFirstBattenDis.ToString(), false);
				TBuffer().NODE_AttribSet("Tra", (dbWholeLength.dValue - dbOverAbove.dValue - mFirstBattenDis).ToString(), false);

				// When the box is unchecked during an edit, the old length is deleted; otherwise
				// it would stay above 0.01 and InitControls would check the box again next time.
				if(chBGetRidgeEdges.Checked)
					TBuffer().NODE_AttribSet("RidgeLen", GetRidgeEdgeLength().ToString(), false);
				else if(mEdit)
					TBuffer().NODE_AttribDelete("RidgeLen");

				if(chBGetArrisEdges.Checked)
					TBuffer().NODE_AttribSet("ArrisLen", GetArrisEdgeLength().ToString(), false);
				else if(mEdit)
					TBuffer().NODE_AttribDelete("ArrisLen");

				UndoNcTreeObj undo;
				NCTreeStructW undoNCTree;

				if(mEdit)
					{
					undo = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
					undo.text = this.Text;
					undoNCTree = new NCTreeStructW(false);
					// A copy of the original subtree is taken before it is replaced, so the undo
					// entry can restore it.
					undoNCTree.BOUGH_InsertNode(0, true, ProjectTree(), mOriSurfaceID);

					// Removes the old node's objects from the main view; the replaced solids are
					// added again below.
					mMdiParent.view.DeleteBoughObjects(mOriSurfaceID);

					// Relies on the layout from CreateNcTreeBuffer: root, then the layer as its
					// first client, then the surface as the layer's first client.
					TBuffer().NODE_SetAsCurrent(0);
					int layer = TBuffer().NODE_ClientGetID(0);
					TBuffer().NODE_SetAsCurrent(layer);
					mSurfaceID = TBuffer().NODE_ClientGetID(0);

					// Renumbers the buffer subtree against the project's last ID before
					// BOUGH_Replace grafts it in under the original ID.
					TBuffer().MoveIDs(mSurfaceID, ProjectTree().GetLastID());
					if(ProjectTree().BOUGH_Replace(mOriSurfaceID, TBuffer(), ProjectTree().GetLastID()))
						{
						if(ProjectTree().SOLID_Compute(mOriSurfaceID))
							{
							// Adds one tessellated object to the view for each solid in the
							// created collection.
							int cnt = ProjectTree().SOLID_CollectionCreate(mOriSurfaceID);
							for(int loop = 0; loop != cnt; loop++)
								mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), loop));
							}
						// The undo entry gets its partial tree only when the replace succeeded;
						// otherwise it stays empty.
						undo.AddPartialTree(undoNCTree, mOriSurfaceID, mOriSurfaceID);
						}
					}
				else
					{
					undo = new UndoNcTreeObj(TBuffer(), eUndoTyp.Place);
					undo.text = this.Text;
					undoNCTree = new NCTreeStructW(false);
					undoNCTree.BOUGH_InsertNode(0, true, TBuffer(), mSurfaceID);

					int sectionID = ProjectTree().NODE_FindParent(mOriSurfaceID, Mdi.TREE_Section);
					if(sectionID < 0)
						{
						sectionID = mMdiParent.project.CurrentBuildSectionID;
						}
					// A positive ID means the insert worked; only then are solids shown and the
					// undo tree linked from the buffer ID to the new project ID.
					int id = ProjectTree().BOUGH_InsertNode(sectionID, false, TBuffer(), mSurfaceID);
					if(id > 0)
						{
						if(ProjectTree().SOLID_Compute(id))
							{
							int cnt = ProjectTree().SOLID_CollectionCreate(id);
							for(int loop = 0; loop != cnt; loop++)
								mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), loop));
							}
						undo.AddPartialTree(undoNCTree, mSurfaceID, id);
						}
					}

				// The undo object may have disposed itself, for example when it holds no changes;
				// only a live one is registered.
				if(!undo.disposed)
					mMdiParent.AddUndo(undo);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Sums the lengths of the edges whose start point has type 4. The last point's edge wraps
		/// to point 0, so for a square with side 10 and only point 0 of type 4, the result is 10.
		/// Errors are logged and give 0.
		/// </summary>
		private double GetRidgeEdgeLength()
			{
			try
				{
				double ridgeLength = 0;
				for(int loop = 0; loop < mSurface.Count; loop++)
					{
					if(mSurface.Item(loop).iTyp == 4)
						{
						VecXYZ p1;
						if(loop == mSurface.Count - 1)
							p1 = new VecXYZ(mSurface.Item(0).X, mSurface.Item(0).Y, mSurface.Item(0).Z);
						else
							p1 = new VecXYZ(mSurface.Item(loop + 1).X, mSurface.Item(loop + 1).Y, mSurface.Item(loop + 1).Z);
						VecXYZ p2 = new VecXYZ(mSurface.Item(loop).X, mSurface.Item(loop).Y, mSurface.Item(loop).Z);
						ridgeLength += p2.GetDistanceTo(p1);
						}
					}
				return (ridgeLength);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}

			return (0);
			}
		/// <summary>
		/// Same edge walk as GetRidgeEdgeLength, but it counts edges whose start point has a ridge
		/// or ridge-left type, which GetEdgeMovement treats as arris edges.
		/// </summary>
		private double GetArrisEdgeLength()
			{
			try
				{
				double arrisLength = 0;
				for(int loop = 0; loop < mSurface.Count; loop++)
					{
					int typ = mSurface.Item(loop).iTyp;
					if(typ == Mdi.IDTRIG_RIDGE || typ == Mdi.IDTRIG_RIDGE_LEFT)
						{
						VecXYZ p1;
						if(loop == mSurface.Count - 1)
							p1 = new VecXYZ(mSurface.Item(0).X, mSurface.Item(0).Y, mSurface.Item(0).Z);
						else
							p1 = new VecXYZ(mSurface.Item(loop + 1).X, mSurface.Item(loop + 1).Y, mSurface.Item(loop + 1).Z);
						VecXYZ p2 = new VecXYZ(mSurface.Item(loop).X, mSurface.Item(loop).Y, mSurface.Item(loop).Z);
						arrisLength += p2.GetDistanceTo(p1);
						}
					}
				return (arrisLength);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}

			return (0);
			}
		/// <summary>
		/// Rebuilds mSurface and mSurfaceBuffer from the original plate with Z values set per point
		/// type, reloads the holes, recomputes the partition and the battens, and redraws. For a
		/// new surface it also recreates all tiles.
		/// </summary>
		private void RefreshRoofSurface(bool firstCall)
			{
			try
				{
				mFirstBattenDis = GetFirstBatDistance();
				// With len 40, fbd 33 and top 3 this gives 4, the distance from the top of the
				// tile to where it meets the batten.
				double distToIsectBatten = dbWholeLength.dValue - mFirstBattenDis - dbOverAbove.dValue;

				if(ProjectTree().NODE_SetAsCurrent(mOriSurfaceID))
					{
					double rise = 0;
					double fTra = 0;
					// "Ort" and "Tra" are optional attributes; when missing, rise and fTra stay 0.
					// Double.Parse uses the current culture.
					AttributeW att = ProjectTree().NODE_AttribGet("Ort");
					if(att != null)
						{
						rise = Double.Parse(att.cVal);
						}
					att = ProjectTree().NODE_AttribGet("Tra");
					if(att != null)
						{
						fTra = Double.Parse(att.cVal);
						}

					mSurface = ProjectTree().PLATE_GetPolygon(-1);
					mSurfaceBuffer = mSurface.Clone();
					for(int loop = 0; loop < mSurface.Count; loop++)
						{
						if(mSurface.Item(loop).iTyp == Mdi.IDTRIG_TRANSD)
							{
							// With fTra 10 and distToIsectBatten 4, the transverse points get Z =
							// -6 in mSurface, while the buffer copy gets -fTra in edit mode and 0
							// otherwise.
							mSurface.Item(loop).Z = -(fTra - distToIsectBatten);
							mSurfaceBuffer.Item(loop).Z = mEdit ? -fTra : 0;
							}
						else if(mSurface.Item(loop).iTyp == Mdi.IDTRIG_RISE)
							{
							mSurface.Item(loop).Z = -rise;
							mSurfaceBuffer.Item(loop).Z = -rise;
							}
						}
					// Both polygons are offset only after their Z values have been set, so the two
					// copies differ wherever transverse points exist.
					mSurface = mSurface.GetOffsetPolygon();
					mSurfaceBuffer = mSurfaceBuffer.GetOffsetPolygon();
					int stressPlateID = mOriSurfaceID;
					// For a new surface the holes are looked up under the parent of the current
					// node rather than under the surface itself.
					if(!mEdit)
						{
						stressPlateID = ProjectTree().NODE_GetParentID();
						}
					//Holes?
					longArrayW arr = ProjectTree().BOUGH_GetTreeIDArray(stressPlateID, Mdi.TREE_RoofHole,
						Mdi.TREE_RoofHole);
					// mHoles is only replaced when holes exist; with none, the list from an
					// earlier call stays as it was.
					if(arr != null && arr.Count > 0)
						{
						mHoles = new List<PolygonW>();
						for(int loop = 0; loop < arr.Count; loop++)
							{
							ProjectTree().NODE_SetAsCurrent(arr.ItemVal(loop));
							mHoles.Add(ProjectTree().PLATE_GetPolygon(-1));
							}
						}


					}
				ComputePartitionLengthAndWidth();
				// mbFirstCall is true only during the redraw of the first call;
				// chbHalfTile_CheckedChanged returns early while it is set, and it is cleared
				// right after.
				mbFirstCall = firstCall;
				InvalidateBuffer();
				mbFirstCall = false;
				// In edit mode the stored tiles in the buffer are kept; tiles are only rebuilt
				// here for a new surface.
				if(!mEdit)
					CoordinateRoofTileCreating();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		#endregion

		#region Eventhandler of window functions
		#region Form

		/// <summary>
		/// Order matters: FromFile appends the user types after the four fixed items, whose tags
		/// are then set by index. The measures must be set before RefreshRoofSurface reads them,
		/// and the mouse handlers are attached only after that first build.
		/// </summary>
		private void RoofTileComputeDlg_Load(object sender, System.EventArgs e)
			{
			try
				{
				FromFile();
				lvTileType.Items[0].Tag = "Z";
				lvTileType.Items[1].Tag = "H";
				lvTileType.Items[2].Tag = "OL";
				lvTileType.Items[3].Tag = "OR";

				if(mEdit)
					{
					ProjectTree().NODE_SetAsCurrent(mOriSurfaceID);
					// Old values are recorded together with the boxes, so leaving the boxes
					// unchanged does not trigger a rebuild.
					mOldWholeTileLength = dbWholeLength.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "len");
					mOldTileOverhangAbove = dbOverAbove.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "top");
					dbWholeWidth.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "width");
					}
				else
					{
					// Defaults for a new surface: overhang 3, length 40, and a whole width of the
					// tile width plus 3.
					mOldTileOverhangAbove = dbOverAbove.dValue = 3;
					mOldWholeTileLength = dbWholeLength.dValue = 40;
					dbWholeWidth.dValue = dbTileWidth.dValue + 3;
					}

				RefreshRoofSurface(true);

				this.beaverView3DControl1.MouseClick += beaverView3DControl1_MouseClick;
				this.beaverView3DControl1.MouseMove += beaverView3DControl1_MouseMove;

				// Picking in the view is limited to roof tile nodes, taking the closest box hit.
				beaverView3DControl1.D3DModelCache.mParameter.mPickTyp = ePickTypes.PT_BOX_CLOSEST;
				beaverView3DControl1.D3DModelCache.mParameter.mPickFilter = new intCollection();
				beaverView3DControl1.D3DModelCache.mParameter.mPickFilter.Add(Mdi.TREE_RoofTile);
				this.beaverView3DControl1.Select();
				this.beaverView3DControl1.Focus();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			// Cleared even if loading threw, so the edit boxes start flagging refreshes.
			mIsLoading = false;
			}
		/// <summary>
		/// Draws the hover feedback for steps 1 and 2. While the view is dragged its context menu
		/// is removed; SetContextMenu sets it again on the next click.
		/// </summary>
		private void beaverView3DControl1_MouseMove(object sender, MouseEventArgs e)
			{
			try
				{
				if(beaverView3DControl1.IsBeingDragged())
					{
					beaverView3DControl1.ContextMenuStrip = null;
					return;
					}
				if(mStep == 0)
					return;
				beaverView3DControl1.D3DModelCache.ClearBoxes();
				beaverView3DControl1.ClearRunningObjs();
				VecXYZ pt1 = new VecXYZ();
				VecXYZ pt2 = new VecXYZ();
				// Pick updates mCurModelPoint, which both cases below use; with no model point
				// under the cursor nothing is drawn.
				beaverView3DControl1.Pick(ref pt1, ref pt2);
				if(beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint == null)
					return;
				switch(mStep)
					{
					#region Pick line
					// Step 1 highlights the edge that a click would pick.
					case 1:
						int lineIdx = PickLine(beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint);
						if(lineIdx != -1)
							{
							Line3DObj lineObj = new Line3DObj(mLines[lineIdx],
								eBoxTypes.BOX_HILITE, -1, -1, (short)-1, (short)2);
							beaverView3DControl1.D3DModelCache.boxCollection.Add(lineObj);
							}
						break;
					#endregion
					#region Move line
					// Step 2 draws a cursor at the point and previews the edge moved through it.
					case 2:
						beaverView3DControl1.D3DModelCache.AddRuningCursorObj(
							beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint, 15, Color.Red);
						MoveLine(beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint);
						break;
					#endregion
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			finally
				{
				// Runs on every move, including the early returns, so cleared boxes are also
				// cleared on screen.
				beaverView3DControl1.RefreshBoxes();
				}
			}
		#endregion

		#region View 3D
		private void beaverView3DControl1_KeyDown(object sender, KeyEventArgs e)
			{
			if(e.KeyCode == Keys.Delete)
				this.menuItemDeleteTile_Click(null, null);
			}
		/// <summary>
		/// Returns the index of the candidate ray whose foot point is nearest to pt, or -1 when
		/// there are no rays or no candidate. Without free-edge mode only rise edges count, and the
		/// foot point may lie beyond the segment. In free-edge mode all edges count, but the foot
		/// point must lie on the ray within 0.01.
		/// </summary>
		private int PickLine(VecXYZ pt)
			{
			try
				{
				if(mLines == null)
					return (-1);
				double minDist = 1e16;
				int pickedIdx = -1;
				int line = -1;
				foreach(EqRay eq in mLines)
					{
					// The counter advances before the filters, so it always equals the ray's
					// position in mLines.
					line++;
					if(!mSetFreeEdgeDistance && (int)eq.Tag != Mdi.IDTRIG_RISE)
						continue;
					VecXYZ p2 = VecXYZ.SounderPoint(pt, eq.Org, eq.Dir);
					if(mSetFreeEdgeDistance && !eq.IsPointOn(p2, 0.01))
						continue;
					double dist = p2.GetDistanceTo(pt);
					if(dist < minDist)
						{
						minDist = dist;
						pickedIdx = line;
						}
					}
				return (pickedIdx);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			return (-1);
			}
		/// <summary>
		/// Previews the picked edge moved through pt without changing the surface. Neighbours wrap
		/// around, e.g. with 4 rays and mSelLine 0 the previous ray is 3 and the next is 1. The
		/// moved edge is intersected with both neighbours, and those three segments are drawn with
		/// the new intersection points.
		/// </summary>
		private void MoveLine(VecXYZ pt)
			{
			try
				{
				beaverView3DControl1.D3DModelCache.ClearBoxes();
				if(mLines == null)
					return;
				int idxPrev = mSelLine - 1;
				int idxNext = mSelLine + 1;
				if(idxPrev < 0)
					idxPrev = mLines.Count - 1;
				if(idxNext == mLines.Count)
					idxNext = 0;
				double dist = 0;
				// The sign of Dir.Z decides whether the left or the right verge width is used; the
				// factor 0.01 matches the scaling of mLines.
				if(mLines[mSelLine].Dir.Z < 0) //left
					dist = dbVL.dValue * 0.01;
				else
					dist = dbVR.dValue * 0.01;
				EqRay selLine = EqRay.MoveParallelXY(pt, mLines[mSelLine].Dir, dist);
				VecXYZ isectPointPrev = EqRay.InterSectionTwoRays(selLine, mLines[idxPrev]);
				VecXYZ isectPointNext = EqRay.InterSectionTwoRays(selLine, mLines[idxNext]);
				for(int loop = 0; loop < mLines.Count; loop++)
					{
					EqRay line;
					if(loop == mSelLine)
						{
						line = new EqRay(true, isectPointPrev, isectPointNext);
						}
					else if(loop == idxPrev)
						{
						// The previous neighbour keeps its start and now ends at the new
						// intersection; the next neighbour starts there and keeps its end.
						line = new EqRay(true, mLines[idxPrev].Org, isectPointPrev);
						}
					else if(loop == idxNext)
						{
						line = new EqRay(true, isectPointNext, mLines[idxNext].NewP2);
						}
					else
						line = mLines[loop];
					Line3DObj lineObj = new Line3DObj(line,
						eBoxTypes.BOX_HILITE, -1, -1, (short)-1, (short)2);
					beaverView3DControl1.D3DModelCache.boxCollection.Add(lineObj);
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Applies the move previewed by MoveLine to the plate. Ray i runs from point i to point
		/// i+1 (see InitPickLine), so only those two points are replaced. Point i becomes a rise
		/// point, and point i+1 keeps its type.
		/// </summary>
		private void CreateNewSurface(VecXYZ pt)
			{
			try
				{
				if(mLines == null)
					return;
				int idxPrev = mSelLine - 1;
				int idxNext = mSelLine + 1;
				if(idxPrev < 0)
					idxPrev = mLines.Count - 1;
				if(idxNext == mLines.Count)
					idxNext = 0;
				double dist = 0;
				if(mLines[mSelLine].Dir.Z < 0) //left
					dist = dbVL.dValue * 0.01;
				else
					dist = dbVR.dValue * 0.01;
				EqRay selLine = EqRay.MoveParallelXY(pt, mLines[mSelLine].Dir, dist);
				VecXYZ isectPointPrev = EqRay.InterSectionTwoRays(selLine, mLines[idxPrev]);
				VecXYZ isectPointNext = EqRay.InterSectionTwoRays(selLine, mLines[idxNext]);
				// The intersections are in view units; scaling by 100 undoes the 0.01 from
				// InitPickLine, e.g. 1.2 becomes 120. The inverted surface matrix then brings them
				// back into plate coordinates.
				Matrix43W toSurface = Matrix43.InvertW(TBuffer().NODE_GetMatrix(mSurfaceID));
				const double metresToCentimeters = 100;
				isectPointPrev *= metresToCentimeters;
				isectPointNext *= metresToCentimeters;
				PolygonW poly = new PolygonW();
				for(int loop = 0; loop < mSurface.Count; loop++)
					{
					PolyPointW pp;
					if(loop == mSelLine)
						{
						pp = toSurface.MultPoint(new PolyPointW(isectPointPrev.X, isectPointPrev.Y, isectPointPrev.Z));
						pp.Typ = Mdi.IDTRIG_RISE;
						}
					else if(loop == idxNext)
						{
						pp = toSurface.MultPoint(new PolyPointW(isectPointNext.X, isectPointNext.Y, isectPointNext.Z));
						pp.Typ = mSurface.Item(loop).Typ;
						}
					else
						pp = mSurface.Item(loop);
					poly.Add(pp);
					}
				int sectionID = TBuffer().NODE_GetParentID(mSurfaceID);
				TBuffer().NODE_SetAsCurrent(sectionID);
				TBuffer().PLATE_SetPolygon(mSurfaceID, poly);
				// mSurface and mNewPoly now share the same polygon, so the next tile build clips
				// against the moved outline without edge distances until
				// ComputePartitionLengthAndWidth runs again.
				mSurface = mNewPoly = poly;
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Drives the step state. In step 0 a left click toggles a tile's selection, and a right
		/// click steps back one step, never below 0. A left click in step 1 picks an edge, and a
		/// left click in step 2 commits the move. The context menu is updated after every click.
		/// </summary>
		private void beaverView3DControl1_MouseClick(object sender, MouseEventArgs e)
			{
			try
				{
				if(beaverView3DControl1.IsBeingDragged())
					return;
				if(beaverView3DControl1.command != null)
					return;
				VecXYZ pt1 = new VecXYZ();
				VecXYZ pt2 = new VecXYZ();
				int id = beaverView3DControl1.Pick(ref pt1, ref pt2);
				if(mStep == 0 && e.Button == MouseButtons.Left)
					{
					if(id < 0)
						return;
					if(mPickedTiles == null)
						mPickedTiles = new List<int>();
					// Toggling: a picked tile is removed together with its highlight box;
					// otherwise a clone of its view object is added as a selected box.
					if(mPickedTiles.Contains(id))
						{
						mPickedTiles.Remove(id);
						MBaseObj obj = (MBaseObj)beaverView3DControl1.D3DModelCache.boxCollection.FindAboutTreeID(id);
						beaverView3DControl1.D3DModelCache.boxCollection.Remove(obj);
						}
					else
						{
						mPickedTiles.Add(id);
						MBaseObj obj = (MBaseObj)beaverView3DControl1.D3DModelCache.objCollection.FindAboutTreeID(id);
						if(obj != null)
							{
							MBaseObj copyObj = obj.Clone();
							copyObj.mBoxTyp = eBoxTypes.BOX_SELECTED;
							copyObj.mMaterialItem = (int)BUILD_MAT_SETTINGS.MATERIAL_SETTINGS;
							beaverView3DControl1.D3DModelCache.boxCollection.Add(copyObj);
							}
						}
					}
				else if(e.Button == MouseButtons.Right)
					{
					mStep--;
					if(mStep == 0)
						{
						beaverView3DControl1.ClearRunningObjs();
						beaverView3DControl1.D3DModelCache.ClearBoxes();
						}
					// A right click in step 0 would go to -1, so the step is held at 0.
					if(mStep < 0)
						mStep = 0;
					}
				else if(e.Button == MouseButtons.Left)
					{
					switch(mStep)
						{
						#region Define line
						case 1:
							mSelLine = PickLine(beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint);
							if(mSelLine == -1)
								break;
							// In free-edge mode the wall distance is stored for the picked edge,
							// replacing an earlier entry, and the partition is recomputed. The
							// tiles themselves are only rebuilt on refresh, and the step stays at
							// 1 so more edges can be picked.
							if(mSetFreeEdgeDistance)
								{
								btnRefresh.Checked = true;
								if(mEdgeDistances == null)
									mEdgeDistances = new List<KeyValue<int, double>>();
								var edgeDistance = GetKVFreeEdgeDistances(mSelLine);
								if(edgeDistance == null)
									{
									edgeDistance = new KeyValue<int, double>(mSelLine, dbDisWall.dValue);
									mEdgeDistances.Add(edgeDistance);
									}
								else
									edgeDistance.mValue = dbDisWall.dValue;
								ComputePartitionLengthAndWidth();
								break;
								}
							mStep = 2;
							break;
						#endregion
						#region MoveLine
						case 2:
							// Writes the moved edge into the plate, rebuilds all tiles, and
							// returns to tile picking.
							CreateNewSurface(beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint);
							mResetSurfaceVisible = true;
							beaverView3DControl1.D3DModelCache.ClearBoxes();
							beaverView3DControl1.ClearRunningObjs();
							CoordinateRoofTileCreating();
							mStep = 0;
							break;
						#endregion
						}
					}

				SetContextMenu();
				beaverView3DControl1.RefreshBoxes();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		#endregion;

		/// <summary>
		/// Leaving a measure box only marks the refresh button; the rebuild runs when the user
		/// clicks it.
		/// </summary>
		private void db_Leave(object sender, System.EventArgs e)
			{
			if(mIsLoading)
				return;
			btnRefresh.Checked = true;
			}
		/// <summary>
		/// Shared handler for the half, displaced, half-in-first-line and half-by-verge boxes, and
		/// also run by the refresh button and the reset of edge distances. The half-in-first-line
		/// box is enabled only with displaced rows, and half-by-verge only with half tiles and no
		/// displacement.
		/// </summary>
		private void chbHalfTile_CheckedChanged(object sender, System.EventArgs e)
			{
			try
				{
				if(mbFirstCall)
					return;
				chbHalfInFirstLine.Enabled = chbDisplaced.Checked;
				chbHalfByVL.Enabled = chbHalfTile.Checked && !chbDisplaced.Checked;
				ComputePartitionWidth();
				CoordinateRoofTileCreating();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Renames a tile type: the tiles carrying the old name are collected, then renamed to the
		/// new label with the item's colour, and the selection is cleared.
		/// </summary>
		private void lvTileType_AfterLabelEdit(object sender, LabelEditEventArgs e)
			{
			try
				{
				if(sender == null || e == null)
					return;

				ListViewItem oldLvi = (sender as ListViewEx).Items[e.Item];
				InitListViewWithName(oldLvi.Text);
				ListViewItem lvi = new ListViewItem(e.Label);
				lvi.ForeColor = oldLvi.ForeColor;
				SetListVieItemToPickedIDs(lvi);
				mPickedTiles = null;
				beaverView3DControl1.D3DModelCache.ClearBoxes();
				beaverView3DControl1.RefreshBoxes();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Refresh reruns the width computation and the full tile build.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
			{
			chbHalfTile_CheckedChanged(null, null);
			}

		/// <summary>
		/// Shared by the arris, valley and wall distance boxes; the partition is recomputed at
		/// once, even while loading, and only the tile rebuild waits for refresh.
		/// </summary>
		private void dbDisArris_Leave(object sender, EventArgs e)
			{
			ComputePartitionLengthAndWidth();
			if(mIsLoading)
				return;
			btnRefresh.Checked = true;
			}

		#region ContextMenu

		private void chBGetRidgeEdges_CheckedChanged(object sender, EventArgs e)
			{
			}

		/// <summary>
		/// Shared by the middle, right and left boxes, which act like radio buttons that also allow
		/// none. Unchecking the others re-enters this handler, so one click can recompute more than
		/// once.
		/// </summary>
		private void chbMidle_CheckedChanged(object sender, EventArgs e)
			{
			try
				{
				if(sender == null)
					return;
				CheckBoxX cb = sender as CheckBoxX;
				if(cb.Checked)
					{
					if(cb == chbMidle)
						{
						chbRight.Checked = false;
						chbLeft.Checked = false;
						}
					else if(cb == chbRight)
						{
						chbMidle.Checked = false;
						chbLeft.Checked = false;
						}
					else
						{
						chbRight.Checked = false;
						chbMidle.Checked = false;
						}
					}

				ComputePartitionWidth();
				CoordinateRoofTileCreating();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// The new item starts with a default caption from the string table and opens its label
		/// edit straight away.
		/// </summary>
		private void menuItemNewItem_Click(object sender, EventArgs e)
			{
			try
				{
				ListViewItem item = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Text-Beschr"));
				lvTileType.Items.Add(item);
				item.BeginEdit();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		private void menuItemRename_Click(object sender, EventArgs e)
			{
			try
				{
				if(lvTileType.SelectedItems == null || lvTileType.SelectedItems.Count < 1)
					return;
				lvTileType.SelectedItems[0].BeginEdit();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// After a colour is picked, every tile named like the item is recoloured through the same
		/// path as a rename.
		/// </summary>
		private void menuItemColor_Click(object sender, EventArgs e)
			{
			try
				{
				if(lvTileType.SelectedItems == null || lvTileType.SelectedItems.Count < 1)
					return;
				ListViewItem lvi = lvTileType.SelectedItems[0];
				using(ColorDialog cd = new ColorDialog())
					{
					cd.Color = lvi.ForeColor;
					if(cd.ShowDialog() == DialogResult.OK)
						{
						lvi.ForeColor = cd.Color;
						InitListViewWithName(lvi.Text);
						SetListVieItemToPickedIDs(lvi);
						}
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Gives the picked tiles the name and colour of the selected type, then clears the list
		/// selection.
		/// </summary>
		private void menuItemSetTyp_Click(object sender, EventArgs e)
			{
			try
				{
				if(lvTileType.SelectedItems == null || lvTileType.SelectedItems.Count < 1)
					return;
				SetListVieItemToPickedIDs(lvTileType.SelectedItems[0]);
				lvTileType.SelectedItems.Clear();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		private void menuitemDelete_Click(object sender, EventArgs e)
			{
			try
				{
				if(lvTileType.SelectedItems == null || lvTileType.SelectedItems.Count < 1)
					return;
				ListViewItem lvi = lvTileType.SelectedItems[0];
				lvTileType.Items.Remove(lvi);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		private void menuitemReset_Click(object sender, EventArgs e)
			{
			mPickedTiles = null;
			beaverView3DControl1.D3DModelCache.boxCollection.Clear();
			beaverView3DControl1.RefreshBoxes();
			SetContextMenu();
			}

		/// <summary>
		/// Removes the picked tiles from the buffer tree and the view; the Delete key calls this
		/// with null arguments.
		/// </summary>
		private void menuItemDeleteTile_Click(object sender, EventArgs e)
			{
			try
				{
				if(mPickedTiles == null)
					return;
				foreach(int id in mPickedTiles)
					{
					TBuffer().BOUGH_Delete(id);
					beaverView3DControl1.D3DModelCache.DeleteTesselObj(id);
					beaverView3DControl1.DeleteDeviceSolid(id);
					}
				mPickedTiles = null;
				beaverView3DControl1.D3DModelCache.ClearBoxes();
				beaverView3DControl1.RefreshBoxes();
				beaverView3DControl1.Refresh3DOrbit(null, false);
				SetContextMenu();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// With highlight boxes present (picked tiles or a preview), only the tile operations show;
		/// without them, only the list and edge operations show. Item operations also need a
		/// selected list item, and the first four fixed types cannot be deleted.
		/// </summary>
		private void contextListview_Opening(object sender, System.ComponentModel.CancelEventArgs e)
			{
			try
				{
				menuItemReset.Visible = menuItemNewItem.Visible = menuitemDelete.Visible
					= menuItemRename.Visible = menuItemSetTyp.Visible = menuItemColor.Visible =
					menuItemDeleteTile.Visible = menuItemMoveVerge.Visible =
					menuItemFreeEdge.Visible = menuItemResetEdgeDistances.Visible = true;
				menuItemResetSurface.Visible = mResetSurfaceVisible;
				if(beaverView3DControl1.D3DModelCache.boxCollection.Count > 0)
					{
					menuItemNewItem.Visible = menuitemDelete.Visible = menuItemRename.Visible =
						menuItemColor.Visible = menuItemMoveVerge.Visible = menuItemFreeEdge.Visible = 
						menuItemResetEdgeDistances.Visible = false;
					}
				else
					menuItemDeleteTile.Visible = menuItemSetTyp.Visible = menuItemReset.Visible = false;

				if(lvTileType.SelectedItems == null || lvTileType.SelectedItems.Count < 1)
					{
					//Kein Tile selektiert
					menuitemDelete.Visible = menuItemRename.Visible = menuItemSetTyp.Visible =
						menuItemColor.Visible = false;
					return;
					}
				// This check only runs when a list item is selected; otherwise the method has
				// already returned.
				if(mEdgeDistances == null || mEdgeDistances.Count == 0)
					menuItemResetEdgeDistances.Visible = false;
				menuItemNewItem.Visible = false;
				if(lvTileType.Items.IndexOf(lvTileType.SelectedItems[0]) < 4)
					menuitemDelete.Visible = false;
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		private void menuItemMoveVerge_Click(object sender, EventArgs e)
			{
			mSetFreeEdgeDistance = false;
			InitPickLine();
			}
		/// <summary>
		/// Puts the original node's polygon back on the buffer plate and rebuilds the tiles against
		/// it.
		/// </summary>
		private void menuItemResetSurface_Click(object sender, EventArgs e)
			{
			try
				{
				mResetSurfaceVisible = false;
				PolygonW poly = ProjectTree().PLATE_GetPolygon(mOriSurfaceID);
				TBuffer().PLATE_SetPolygon(mSurfaceID, poly);
				mSurface = mNewPoly = poly;
				CoordinateRoofTileCreating();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Enters step 1 and builds one ray per surface edge in view coordinates: the points are
		/// transformed by the plate matrix and scaled by 0.01. A triangle gives three rays, the
		/// last running from point 2 back to point 0.
		/// </summary>
		private void InitPickLine()
			{
			try
				{
				mStep = 1;
				SetContextMenu();
				mLines = new List<EqRay>();
				Matrix43W m43 = TBuffer().NODE_GetMatrix(mSurfaceID);
				for(int loop = 1; loop < mSurface.Count; loop++)
					{
					mLines.Add(new EqRay(true,
						new VecXYZ(m43.MultPoint(mSurface.Item(loop - 1))),
						new VecXYZ(m43.MultPoint(mSurface.Item(loop))),
						mSurface.Item(loop - 1).iTyp) * 0.01);
					}
				mLines.Add(new EqRay(true,
					new VecXYZ(m43.MultPoint(mSurface.Item(mSurface.Count - 1))),
					new VecXYZ(m43.MultPoint(mSurface.Item(0))),
					mSurface.Item(mSurface.Count - 1).iTyp) * 0.01);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		private void menuItemFreeEdge_Click(object sender, EventArgs e)
			{
			mSetFreeEdgeDistance = true;
			InitPickLine();
			}
		/// <summary>
		/// Drops all edge overrides, recomputes the partition with type-based distances, and
		/// rebuilds the tiles.
		/// </summary>
		private void menuItemResetEdgeDistances_Click(object sender, EventArgs e)
			{
			mEdgeDistances = null;
			ComputePartitionLengthAndWidth();
			chbHalfTile_CheckedChanged(null, null);
			}
		/// <summary>
		/// Returns the first override for the edge index, or null when there is none.
		/// </summary>
		private KeyValue<int, double> GetKVFreeEdgeDistances(int edgeIdx)
			{
			try
				{
				if(mEdgeDistances == null)
					return (null);
				foreach(KeyValue<int, double> kv in mEdgeDistances)
					{
					if(kv.mKey == edgeIdx)
						return (kv);
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			return (null);
			}

		#endregion

		#endregion

		#region Events from form

		/// <summary>
		/// Fills the controls from a tree node: the original surface in edit mode, otherwise the
		/// first tile type node under the parent of the original surface or of the dummy node. If
		/// no tile type exists it returns before the display mode is set.
		/// </summary>
		private void InitControls()
			{
			try
				{
				int rootID = mOriSurfaceID;
				//Take default values from tile type
				if(!mEdit)
					{
					int id = mOriSurfaceID;
					if(mTrapezDummySurfaceID != -1)
						{
						id = mTrapezDummySurfaceID;
						}
					int parentID = ProjectTree().NODE_GetParentID(id);
					var tileType = ProjectTree().BOUGH_GetTreeIDArray(parentID,
						Mdi.TREE_RoofTileType, Mdi.TREE_RoofTileType);
					if(tileType == null || tileType.Count < 1)
						return;
					rootID = tileType.ItemVal(0);
					}
				ProjectTree().NODE_SetAsCurrent(rootID);
				lblTileName.Text = TreeCNC.GetAttibuteString(ProjectTree(), "TileName");
				lblTileName.Tag = TreeCNC.GetAttibuteString(ProjectTree(), "AbsIdx");
				dbTileWidth.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "TileWidth");
				dbVL.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "VLeft");
				dbVR.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "VRight");
				if(mEdit)
					{
					dbMin.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "TileMin");
					dbMax.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "TileMax");
					// String.Split never returns null, so in edit mode mBatDis is always rebuilt;
					// empty pieces from the trailing ';' are skipped.
					string[] arr = TreeCNC.GetAttibuteString(ProjectTree(), "BatDis").Split(';');
					if(arr != null)
						{
						mBatDis = new List<double>();
						foreach(string str in arr)
							if(str != String.Empty)
								mBatDis.Add(Double.Parse(str));
						}
					chbHalfTile.Checked = TreeCNC.GetAttributeBool(ProjectTree(), "half");
					chbHalfInFirstLine.Checked = TreeCNC.GetAttributeBool(ProjectTree(), "halfFirstLine");
					chbHalfByVL.Checked = TreeCNC.GetAttributeBool(ProjectTree(), "halfVL");
					chbDisplaced.Checked = TreeCNC.GetAttributeBool(ProjectTree(), "displaced");
					// The boxes count as checked when a stored length exceeds 0.01, matching the
					// attribute deletion in ReplaceComponents.
					chBGetRidgeEdges.Checked = TreeCNC.GetAttibuteDouble(ProjectTree(), "RidgeLen") > 0.01;
					chBGetArrisEdges.Checked = TreeCNC.GetAttibuteDouble(ProjectTree(), "ArrisLen") > 0.01;
					chbHalfInFirstLine.Enabled = chbDisplaced.Checked;
					chbHalfByVL.Enabled = chbHalfTile.Checked && !chbDisplaced.Checked;
					dbDisArris.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "disArris");
					dbDisValley.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "disValley");
					dbWholeLength.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "len");
					dbOverAbove.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "top");
					dbWholeWidth.dValue = TreeCNC.GetAttibuteDouble(ProjectTree(), "width");
					mFirstBattenDis = TreeCNC.GetAttibuteDouble(ProjectTree(), "fbd");
					}
				else
					{
					// A new surface starts with a tolerance of 0.1 on each side of the tile width.
					dbMin.dValue = dbTileWidth.dValue - 0.1;
					dbMax.dValue = dbTileWidth.dValue + 0.1;
					}

				beaverView3DControl1.displayMode = eDisplayModes.SERIES_3D;
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Names and colours every picked tile after the list item, rebuilds each tile's solid to
		/// copy its material index into the cached view object, redraws, and clears the picks.
		/// Nothing happens without picks or with an empty item text.
		/// </summary>
		private void SetListVieItemToPickedIDs(ListViewItem lvi)
			{
			try
				{
				if(mPickedTiles == null || mPickedTiles.Count < 1 ||
					lvi == null || lvi.Text == "")
					return;
				foreach(int id in mPickedTiles)
					{
					if(TBuffer().NODE_SetAsCurrent(id))
						{
						TBuffer().NODE_SetName(lvi.Text);
						TreeCNC.SetComponentColor(TBuffer(), id, lvi.ForeColor, (int)BUILD_MAT_SETTINGS.MATERIAL_SETTINGS);
						}
					TBuffer().SOLID_CollectionCreate(id);
					MBaseObj obj = MBaseObj.CreateFromSolid(TBuffer(), 0);
					if(obj != null)
						beaverView3DControl1.D3DModelCache.objCollection.FindAboutTreeID(id).mMaterialItem =
							obj.mMaterialItem;
					}
				beaverView3DControl1.D3DModelCache.UpdateMaterials(TBuffer());
				beaverView3DControl1.D3DModelCache.ClearBoxes();
				beaverView3DControl1.RefreshBoxes();
				beaverView3DControl1.ShowD3DModel(beaverView3DControl1.D3DModelCache,
					null, beaverView3DControl1.visualDirection, beaverView3DControl1.zoomFactor, mPickedTiles);
				mPickedTiles = null;

				SetContextMenu();
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Makes mPickedTiles the tiles under the surface whose name equals name. The list is empty
		/// when none match, and it stays null (with false returned) when the surface has no tiles.
		/// </summary>
		private bool InitListViewWithName(string name)
			{
			try
				{
				mPickedTiles = null;
				longArrayW larr = TBuffer().BOUGH_GetTreeIDArray(mSurfaceID, Mdi.TREE_RoofTile, Mdi.TREE_RoofTile);
				if(larr == null || larr.Count < 1)
					return (false);
				mPickedTiles = new List<int>();
				for(int loop = 0; loop < larr.Count; loop++)
					{
					TBuffer().NODE_SetAsCurrent(larr.ItemVal(loop));
					if(TBuffer().NODE_GetName() == name)
						mPickedTiles.Add(larr.ItemVal(loop));
					}
				return (true);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			return (false);
			}

		/// <summary>
		/// For a new surface the distance comes from the first tile type node under the parent
		/// found with type 80004, or is 33 when there is none. In edit mode the stored "fbd"
		/// attribute is used.
		/// </summary>
		private double GetFirstBatDistance()
			{
			const double DEFAULT_FIRST_BAT_DIST = 33;
			try
				{
				NCTreeStructW tree = ProjectTree();
				if(!mEdit)
					{
					int coverArea = tree.NODE_FindParent(mOriSurfaceID, 80004);
					var battens = tree.BOUGH_GetTreeIDArray(coverArea, Mdi.TREE_RoofTileType, Mdi.TREE_RoofTileType);
					if(battens == null || battens.Count == 0)
						return (DEFAULT_FIRST_BAT_DIST);
					tree.NODE_SetCurrent(battens.ItemVal(0));
					return (TreeCNC.GetAttibuteDouble(tree, RoofBattensW.SFirstDistance()));
					}
				else
					{
					tree.NODE_SetCurrent(mOriSurfaceID);
					return (TreeCNC.GetAttibuteDouble(tree, "fbd"));
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}

			return (DEFAULT_FIRST_BAT_DIST);
			}
		/// <summary>
		/// Rebuilds mNewPoly, takes its bounding box width and left X as the partition, then
		/// derives the tile width. For a new surface it also derives the battens within the box's Y
		/// range.
		/// </summary>
		private void ComputePartitionLengthAndWidth()
			{
			try
				{
				if(mSurface == null)
					return;
				CreateNewSurface();
				PolyPointW min = new PolyPointW();
				PolyPointW max = new PolyPointW();
				mNewPoly.GetBox(min, max);
				mPartitionLength = max.X - min.X;
				mStartX = min.X;
				ComputePartitionWidth();
				if(!mEdit)
					ComputeBattens(max.Y, min.Y);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		private void ComputePartitionWidth()
			{
			try
				{
				// Without an alignment, the tiles are spread between the verges. The count is
				// rounded to the nearest whole tile, e.g. 480 / 30 = 16 stays 16, and 470 / 30 =
				// 15.67 becomes 16 with a computed width of 29.375.
				if(!chbMidle.Checked && !chbLeft.Checked && !chbRight.Checked)
					{
					//From left to right
					double totalLength = mPartitionLength - dbVL.dValue - dbVR.dValue;
					double cnt = totalLength / dbTileWidth.dValue;
					int ani = (int)cnt;

					if((ani + 0.5) > cnt)
						cnt = ani;
					else
						cnt = ani + 1;
					// With half tiles, the count moves half a tile toward the width closer to the
					// nominal one. For 480 and 30, 16.5 gives 29.09 (off by 0.91) and 15.5 gives
					// 30.97 (off by 0.97), so 16.5 is chosen. mCntTile becomes 16 and the width
					// 29.09.
					if(chbHalfTile.Checked)
						{
						double wid = totalLength / (cnt + .5);
						double wid2 = totalLength / (cnt - .5);
						double d1 = Math.Abs(wid - dbTileWidth.dValue);
						double d2 = Math.Abs(wid2 - dbTileWidth.dValue);
						if(d1 < d2)
							cnt += .5;
						else
							cnt -= .5;
						}
					mCntTile = (int)cnt;
					dbComputedWidth.Enabled = true;
					dbComputedWidth.dValue = totalLength / cnt;
					dbComputedWidth.Enabled = false;
					}
				else
					{
					// With an alignment the nominal width is used unchanged, and
					// ComputeMovedStartX sets the count.
					dbComputedWidth.Enabled = true;
					dbComputedWidth.dValue = dbTileWidth.dValue;
					dbComputedWidth.Enabled = false;
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Returns the X where a row starts and, for the aligned modes, sets mCntTile.
		/// </summary>
		private double ComputeMovedStartX()
			{
			if(chbMidle.Checked)
				{
				// Middle: one tile is centred, then the start steps left until it reaches mStartX.
				// With start 0, length 100 and width 30: mid 35, then 5, then -25, so the start is
				// -25 and mCntTile is 2 * 2 + 1 = 5.
				double mid = mStartX + mPartitionLength * 0.5 - dbTileWidth.dValue * 0.5;
				double sum = 0;
				mCntTile = 0;
				while(sum + mid > mStartX)
					{
					sum -= dbTileWidth.dValue;
					mCntTile++;
					}
				mCntTile *= 2;
				mCntTile++;
				return (mid + sum);
				}
			else if(chbRight.Checked)
				{
				// Right: the step starts from the right end minus the verge and moves left past
				// mStartX; a half-tile row starts half a tile further left.
				double end = mStartX + mPartitionLength - dbVR.dValue;
				double sum = 0;
				mCntTile = 0;
				while(sum + end > mStartX)
					{
					sum -= dbTileWidth.dValue;
					mCntTile++;
					}
				if(chbHalfTile.Checked)
					sum -= dbTileWidth.dValue * 0.5;
				return (end + sum);
				}
			else if(chbLeft.Checked)
				{
				// Left: counts tiles from the left verge until the right end is reached. With
				// start 0, VL 10, length 100 and width 30, the positions 40, 70 and 100 give 3
				// tiles, and the start stays mStartX.
				double sum = mStartX + dbVL.dValue;
				mCntTile = 0;
				while(sum < mStartX + mPartitionLength)
					{
					sum += dbTileWidth.dValue;
					mCntTile++;
					}
				return (mStartX);
				}
			else
				ComputePartitionWidth();
			return (mStartX);
			}

		/// <summary>
		/// Fills mBatDis for the surface's Y range between min and max. If no distances come from
		/// the surface, the first node found under its cover area is used instead; once set, that
		/// node also becomes the dummy and the controls are reloaded from it.
		/// </summary>
		private void ComputeBattens(double max, double min)
			{
			try
				{
				var b1 = new Beaver.Common.Roof.Battens(mMdiParent.project, ProjectTree());
				doubleCollection left;
				doubleCollection right;
				if(!b1.CreateDistances(mOriSurfaceID, out left, out right))
					{
					//If Trapez type was used. refresh tile types from true value
					int parentID = ProjectTree().NODE_GetParentID(mOriSurfaceID);
					longArrayW battens = ProjectTree().BOUGH_GetTreeIDArray(parentID,
						80414, 80414);
					if(battens != null && battens.Count != 0)
						{
						int coverArea = ProjectTree().NODE_GetParentID(mOriSurfaceID, 3);
						ProjectTree().NODE_SetAsCurrent(coverArea);
						battens = ProjectTree().BOUGH_GetTreeIDArray(coverArea, 80130, 80130);
						if(battens != null && battens.Count != 0)
							{
							b1.CreateDistances(battens.ItemVal(0), out left, out right);
							if(mTrapezDummySurfaceID == -1)
								{
								mTrapezDummySurfaceID = battens.ItemVal(0);
								InitControls();
								}
							}
						}
					}

				mBatDis = new List<double>();
				// The first left batten is kept only when its gap to the second, plus the first
				// batten width, exceeds the gap from the second to the third. For example, 0, 30
				// and 62 with width 4 give 34 > 32, so it is kept. At least three left values are
				// needed here.
				double distFirstToSecondBatten = Math.Abs(left[0].mVal - left[1].mVal);
				distFirstToSecondBatten += b1.FirstBattenWidth;

				double distSecondToThirdBatten = Math.Abs(left[1].mVal - left[2].mVal);
				if(distFirstToSecondBatten > distSecondToThirdBatten)
					mBatDis.Add(left[0].mVal);
				// The first and last right values are left out.
				for(int loop = 1; loop < right.Count - 1; loop++)
					mBatDis.Add(right[loop].mVal);

				// The spacing of the first two entries is repeated outward. With entries 100 and
				// 130, min 0 and distToIsectBatten 4, the limit is 4.1, and 70, 40, 10 and -20 are
				// prepended; do-while always adds at least one, and the last one lies below the
				// limit.
				double dist = Math.Abs(mBatDis[0] - mBatDis[1]);
				double distToIsectBatten = dbWholeLength.dValue - mFirstBattenDis - dbOverAbove.dValue;
				double topLimit = min + distToIsectBatten + .1;
				double db = mBatDis[0];
				do
					{
					db -= dist;
					mBatDis.Insert(0, db);
					}
				while(db > topLimit);

				// Then positions are appended upward in the same spacing while they stay below
				// max.
				db = mBatDis[mBatDis.Count - 1];
				db += dist;
				while(db < max)
					{
					mBatDis.Insert(mBatDis.Count, db);
					db += dist;
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Rebuilds all tiles: the old tile collections are deleted, a new collection is created
		/// under the surface, and one row is laid per neighbouring pair of batten positions.
		/// Nothing is built while mBatDis is empty. Afterwards the picks are cleared and the buffer
		/// is shown; while loading, the view angles come from the active child view.
		/// </summary>
		private void CoordinateRoofTileCreating()
			{
			try
				{
				btnRefresh.Checked = false;
				this.Cursor = Cursors.WaitCursor;
				if(mBatDis == null || mBatDis.Count < 1)
					return;
				longArrayW arr = TBuffer().BOUGH_GetTreeIDArray(
						mSurfaceID, Mdi.TREE_ROOFTILE_COLLECTION, Mdi.TREE_ROOFTILE_COLLECTION);
				if(arr != null)
					{
					for(int loop = 0; loop < arr.Count; loop++)
						{
						TBuffer().BOUGH_Delete(arr.ItemVal(loop));
						}
					}
				// Displaced rows start with a half tile on alternate rows: rows 1, 3 and 5 by
				// default, or rows 0, 2 and 4 when the half-in-first-line box is both checked and
				// enabled.
				int firstOdd = 1;
				if(chbHalfInFirstLine.Checked && chbHalfInFirstLine.Enabled)
					firstOdd = 0;
				TBuffer().NODE_SetAsCurrent(mSurfaceID);

				int collectionID = TBuffer().NODE_CreateLogicalClient("RoofTile");
				TBuffer().NODE_SetAsCurrent(collectionID);
				TBuffer().NODE_SetMachineNumber(Mdi.TREE_ROOFTILE_COLLECTION);
				for(int loop = 0; loop < mBatDis.Count - 1; loop++)
					{
					CreateRoofTile(mBatDis[loop], mBatDis[loop + 1],
						(((loop + firstOdd) % 2) == 0) && chbDisplaced.Checked, collectionID);
					}
				mPickedTiles = null;
				beaverView3DControl1.D3DModelCache.ClearBoxes();
				VisualAngles va = null;
				if(mIsLoading)
					{
					va = ((mMdiParent.ActiveChild as ChildViewBase).GetVisualAngles());
					}
				beaverView3DControl1.ShowNcTree(TBuffer(), null, va, 1.0F);
				beaverView3DControl1.Refresh3DOrbit(null, mIsLoading);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			this.Cursor = Cursors.Default;
			}
		/// <summary>
		/// Lays one row between y1 and y2: an optional left verge tile, half tiles according to the
		/// options, the whole tiles, and an optional right verge tile. absX3 + totalWidth always
		/// equals mStartX + mPartitionLength, the right end of the partition.
		/// </summary>
		private void CreateRoofTile(double y1, double y2, bool startWithHalf, int parentID)
			{
			try
				{
				double absX3 = ComputeMovedStartX();
				double totalWidth = mPartitionLength + mStartX - absX3;
				double x1 = absX3;
				double x2 = absX3;
				double vl = dbVL.dValue;
				double vr = dbVR.dValue;
				// Right and middle alignment ignore the left verge width, and left and middle
				// ignore the right one.
				if(chbRight.Checked || chbMidle.Checked)
					vl = 0;
				if(chbLeft.Checked || chbMidle.Checked)
					vr = 0;
				x2 += vl;
				double w1 = dbComputedWidth.dValue;
				// The overlap added to the right of each tile; with whole width 33 and computed
				// width 30 it is 3.
				double falzLength = dbWholeWidth.dValue - w1;
				double h = w1 * .5;
				int tileCount = mCntTile;
				ListViewItem lvi;
				if(dbVL.dValue > 0.001 && !chbRight.Checked && !chbMidle.Checked)
					{
					lvi = GetListViewItem("OL");
					CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, true, falzLength);
					}
				if(chbHalfByVL.Enabled && chbHalfByVL.Checked)
					{
					lvi = GetListViewItem("H");
					x1 = absX3 + vl;
					x2 = x1 + h;
					CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, true, falzLength);
					}
				else
					{
					// A row starting with a half tile also gets a closing half at the right end,
					// one whole tile fewer, unless half tiles or middle alignment already set the
					// count.
					if(startWithHalf)
						{
						lvi = GetListViewItem("H");
						x1 = absX3 + vl;
						x2 = x1 + h;
						CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, true, falzLength);
						if(!chbHalfTile.Checked && !chbMidle.Checked)
							{
							//Handled outside the loop
							--tileCount;
							x2 = absX3 + totalWidth - vr;
							x1 = x2 - h;
							CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, true, falzLength);
							}
						}
					else if(chbHalfTile.Checked)
						{
						lvi = GetListViewItem("H");
						x2 = absX3 + totalWidth - vr;
						x1 = x2 - h;
						CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, true, falzLength);
						}
					// Whole tiles start after the left verge, shifted by half a tile when the row
					// starts with a half; the half-by-verge branch has already set x2 to that
					// position.
					x2 = absX3 + vl;
					if(startWithHalf)
						x2 += h;
					}
				lvi = GetListViewItem("Z");
				for(int loop = 0; loop < tileCount; loop++)
					{
					x1 = x2;
					x2 += w1;
					CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, false, falzLength);
					}
				if(dbVR.dValue > 0.001 && !chbLeft.Checked && !chbMidle.Checked)
					{
					x2 = absX3 + totalWidth;
					x1 = x2 - dbVR.dValue;
					lvi = GetListViewItem("OR");
					// The right verge tile gets no overlap.
					CreatePolygon(x1, x2, y1, y2, lvi.Text, lvi.ForeColor, parentID, true, 0);
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Returns the first item with the given tag, or a new empty item, which gives an empty
		/// name and the default colour.
		/// </summary>
		private ListViewItem GetListViewItem(string tagText)
			{
			try
				{
				foreach(ListViewItem lvi in lvTileType.Items)
					{
					if(lvi.Tag != null && tagText == (string)lvi.Tag)
						return (lvi);
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			return (new ListViewItem());
			}
		/// <summary>
		/// Creates one tile plate. The rectangle x1..x2, y1..y2 first has to meet mSurfaceBuffer.
		/// The real outline then spans the whole tile length below y2 + overhang and extends by the
		/// overlap to the right; it is clipped by mNewPoly and by the holes. For example, y2 100,
		/// top 3 and len 40 give Y from 63 to 103.
		/// </summary>
		private void CreatePolygon(double x1, double x2, double y1, double y2,
			string name, Color col, int parentID, bool checkTile, double falz)
			{
			try
				{
				PolygonW buff = new PolygonW();
				buff.Add(new PolyPointW(x1, y1, 0));
				buff.Add(new PolyPointW(x2, y1, 0));
				buff.Add(new PolyPointW(x2, y2, 0));
				buff.Add(new PolyPointW(x1, y2, 0));

				var bool1 = PolygonW.BoolIntersection(mSurfaceBuffer, buff, 1);
				if(bool1 == null || bool1.Count < 1)
					return;
				PolygonW buffTransD = new PolygonW();
				buffTransD.Add(
						new PolyPointW(x1,
						y2 + dbOverAbove.dValue - dbWholeLength.dValue, 0));
				buffTransD.Add(
						new PolyPointW(x2 + falz,
						y2 + dbOverAbove.dValue - dbWholeLength.dValue, 0));
				buffTransD.Add(
						new PolyPointW(x2 + falz,
						y2 + dbOverAbove.dValue, 0));
				buffTransD.Add(
						new PolyPointW(x1,
						y2 + dbOverAbove.dValue, 0));

				bool1 = PolygonW.BoolIntersection(mNewPoly, buffTransD, 1);
				if(bool1 == null || bool1.Count < 1)
					return;
				// Only the first piece of the clip is used.
				PolygonW buffOriented = bool1.Item(0);
				if(mHoles != null)
					{
					foreach(PolygonW pHole in mHoles)
						{
						var pa = PolygonW.BoolIntersection(buffOriented, pHole, 1);
						if(pa == null || pa.Count < 1)
							continue;
						// If the overlap with a hole has the same area within 0.001 as the tile,
						// the tile lies fully inside the hole and is not created; otherwise the
						// overlap is cut away and the first remaining piece is kept.
						if(Math.Abs(pa.Item(0).ComputeArea() - buffOriented.ComputeArea()) < 0.001)
							{
							//Tile completely inside hole
							return;
							}
						PolygonArrayW parr = new PolygonArrayW();
						parr.Add(buffTransD);
						var paSub = PolygonW.BoolDifference(buffOriented, pa, true, 1);
						if(paSub != null && paSub.Count > 0)
							{
							buffOriented = paSub.Item(0);
							}
						}
					}

				// A half or verge tile clipped to fewer than four points is named and coloured as
				// a normal tile.
				if(checkTile && buffOriented.Count < 4)
					{
					ListViewItem lvi = GetListViewItem("Z");
					name = lvi.Text;
					col = lvi.ForeColor;
					}
				TBuffer().NODE_SetAsCurrent(parentID);
				Matrix43W matrix = new Matrix43W();
				// The small Z offset lifts the tile plate just above the surface.
				matrix.SetOrigin(0, 0, 0.01);
				int id = TBuffer().PLATE_Create(name, buffOriented, Mdi.TREE_RoofTile,
					matrix: matrix);
				TBuffer().NODE_SetMachineNumber(id, Mdi.TREE_RoofTile);
				TreeCNC.SetComponentColor(TBuffer(), id, col, (int)BUILD_MAT_SETTINGS.MATERIAL_SETTINGS);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}
		/// <summary>
		/// Overwrites the XML file with the user types (from index 4 onward) and the distance and
		/// half/displaced settings; the file is closed in the finally block even when writing
		/// fails.
		/// </summary>
		private void SaveToFile()
			{
			StreamWriter file = null;
			try
				{
				RoofTileComputeDef item = new RoofTileComputeDef();
				for(int loop = 4; loop < lvTileType.Items.Count; loop++)
					{
					item.mTypes.Add(new RoofTileTyp(lvTileType.Items[loop].Text,
						lvTileType.Items[loop].ForeColor.ToArgb()));
					}
				item.mDisArris = dbDisArris.dValue;
				item.mDisValley = dbDisValley.dValue;
				item.mDisFree = dbDisWall.dValue;
				item.mHalfByVL = chbHalfByVL.Checked;
				item.mHalfTile = chbHalfTile.Checked;
				item.mHalfInFirstLine = chbHalfInFirstLine.Checked;
				item.mDisplaced = chbDisplaced.Checked;

				XmlSerializer serializer = new XmlSerializer(typeof(RoofTileComputeDef));
				file = new StreamWriter(Globals.mStandardPath + "XmlFiles\\RoofTileListViewItems.xml",
					false);
				serializer.Serialize(file, item);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			finally
				{
				if(file != null)
					file.Close();
				}
			}
		/// <summary>
		/// Appends the saved user types to the list. When editing during load, the distances and
		/// flags are left to the values InitControls read from the node; only the wall distance is
		/// always taken. A missing file is logged, and nothing is added.
		/// </summary>
		private void FromFile()
			{
			FileStream file = null;
			try
				{
				XmlSerializer serializer = new XmlSerializer(typeof(RoofTileComputeDef));
				file = new FileStream(Globals.mStandardPath + "XmlFiles\\RoofTileListViewItems.xml",
					FileMode.Open);
				RoofTileComputeDef itemTyps = (RoofTileComputeDef)(serializer.Deserialize(file));
				if(itemTyps != null)
					{
					foreach(RoofTileTyp typ in itemTyps.mTypes)
						{
						ListViewItem lvi = new ListViewItem(typ.name);
						lvi.ForeColor = Color.FromArgb(typ.argb);
						lvTileType.Items.Add(lvi);
						}
					if(!mEdit || !mIsLoading)
						{
						dbDisValley.dValue = itemTyps.mDisValley;
						dbDisArris.dValue = itemTyps.mDisArris;
						chbHalfByVL.Checked = itemTyps.mHalfByVL;
						chbHalfInFirstLine.Checked = itemTyps.mHalfInFirstLine;
						chbDisplaced.Checked = itemTyps.mDisplaced;
						chbHalfTile.Checked = itemTyps.mHalfTile;
						if(itemTyps.mDisplaced)
							{
							chbHalfInFirstLine.Enabled = itemTyps.mDisplaced;
							chbHalfByVL.Enabled = false;
							}
						else
							{
							chbHalfInFirstLine.Enabled = false;
							chbHalfByVL.Enabled = !itemTyps.mDisplaced && itemTyps.mHalfTile;
							}
						}
					dbDisWall.dValue = itemTyps.mDisFree;
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			finally
				{
				if(file != null)
					file.Close();
				}
			}
		/// <summary>
		/// With highlight boxes present, the view's own menu is switched off and the dialog's strip
		/// is used; otherwise the view's own menu is allowed. During steps 1 and 2 every menu is
		/// removed.
		/// </summary>
		private void SetContextMenu()
			{
			if(beaverView3DControl1.D3DModelCache.boxCollection.Count > 0)
				{
				beaverView3DControl1.ShowContextMenu = false;
				beaverView3DControl1.ContextMenu = null;
				beaverView3DControl1.ContextMenuStrip = contextListview;
				}
			else
				beaverView3DControl1.ShowContextMenu = true;
			if(mStep != 0)
				{
				beaverView3DControl1.ShowContextMenu = false;
				beaverView3DControl1.ContextMenu = null;
				beaverView3DControl1.ContextMenuStrip = null;
				}
			}
		/// <summary>
		/// Builds mNewPoly by shifting each edge of mSurface in the XY plane along (Dir.Y, -Dir.X)
		/// by the negated override or type distance. Each new point i is where line i meets line
		/// i-1, and point 0 uses the last line. An edge along (1,0,0) with distance 5 moves by
		/// (0,5,0); points with no intersection are dropped, and the point types are kept.
		/// </summary>
		private void CreateNewSurface()
			{
			try
				{
				List<EqRay> lines = new List<EqRay>();
				//Create lines
				for(int loop = 0; loop < mSurface.Count; loop++)
					{
					VecXYZ p1;
					if(loop == mSurface.Count - 1)
						p1 = new VecXYZ(mSurface.Item(0).X, mSurface.Item(0).Y, mSurface.Item(0).Z);
					else
						p1 = new VecXYZ(mSurface.Item(loop + 1).X, mSurface.Item(loop + 1).Y, mSurface.Item(loop + 1).Z);
					VecXYZ p2 = new VecXYZ(mSurface.Item(loop).X, mSurface.Item(loop).Y, mSurface.Item(loop).Z);
					EqRay eq = new EqRay(p2, p1);

					double dist;
					var kv = GetKVFreeEdgeDistances(loop);
					if(kv != null)
						dist = -kv.mValue;
					else
						dist = -GetEdgeMovement(mSurface.Item(loop).iTyp);
					VecXYZ q1 = new VecXYZ(eq.Dir.Y, -eq.Dir.X, 0);
					q1.Normalize();
					q1 *= dist;
					eq.Org += q1;
					lines.Add(eq);
					}
				//Compute new points
				mNewPoly = new PolygonW();
				for(int loop = 0; loop < mSurface.Count; loop++)
					{
					VecXYZ p;
					if(loop == 0)
						p = EqRay.InterSectionTwoRays(lines[loop], lines[lines.Count - 1]);
					else
						p = EqRay.InterSectionTwoRays(lines[loop], lines[loop - 1]);
					if(p != null)
						{
						PolyPointW pp = new PolyPointW(p.X, p.Y, p.Z, mSurface.Item(loop).Typ);
						mNewPoly.Add(pp);
						}
					}
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			}

		/// <summary>
		/// Shared by the length and overhang boxes; the whole surface is rebuilt only when one of
		/// them changed, and the new values are stored first.
		/// </summary>
		private void dbWholeLength_Leave(object sender, EventArgs e)
			{
			if(dbWholeLength.IsNotEqual(mOldWholeTileLength) ||
				dbOverAbove.IsNotEqual(mOldTileOverhangAbove))
				{
				mOldWholeTileLength = dbWholeLength.dValue;
				mOldTileOverhangAbove = dbOverAbove.dValue;
				RefreshRoofSurface(false);
				}
			}
		/// <summary>
		/// Ridge and ridge-left edges move by the arris distance, type 8 by the valley distance,
		/// and every other edge stays where it is.
		/// </summary>
		private double GetEdgeMovement(int typ)
			{
			try
				{
				//Arris
				if(typ == Mdi.IDTRIG_RIDGE_LEFT || typ == Mdi.IDTRIG_RIDGE)
					return (dbDisArris.dValue);
				else if(typ == 8)
					return (dbDisValley.dValue);
				}
			catch(Exception ex)
				{
				Globals.AddError(ex);
				}
			return (0);
			}
		#region Stuff
		protected override void Dispose(bool disposing)
			{
			if(disposing)
				{
				if(components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose(disposing);
			}
		#endregion;

		/// <summary>
		/// Creates and lays out the controls and wires their handlers. The three alignment boxes
		/// share chbMidle_CheckedChanged; the displaced and half boxes share
		/// chbHalfTile_CheckedChanged; the arris, valley and wall boxes share dbDisArris_Leave. The
		/// four fixed tile types come from the resources.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofTileComputeDlg));
			BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.lblTileName = new DevComponents.DotNetBar.LabelX();
			this.lblTileWidth = new DevComponents.DotNetBar.LabelX();
			this.lblVR = new DevComponents.DotNetBar.LabelX();
			this.lblVL = new DevComponents.DotNetBar.LabelX();
			this.dbTileWidth = new DoubleEdit.DoubleBox();
			this.dbVR = new DoubleEdit.DoubleBox();
			this.dbVL = new DoubleEdit.DoubleBox();
			this.chbHalfTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lbMin = new DevComponents.DotNetBar.LabelX();
			this.dbMin = new DoubleEdit.DoubleBox();
			this.dbComputedWidth = new DoubleEdit.DoubleBox();
			this.lbComputedWidth = new DevComponents.DotNetBar.LabelX();
			this.dbMax = new DoubleEdit.DoubleBox();
			this.lbMax = new DevComponents.DotNetBar.LabelX();
			this.lvTileType = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.contextListview = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemNewItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRename = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemColor = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSetTyp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemReset = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDeleteTile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemMoveVerge = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemResetSurface = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFreeEdge = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemResetEdgeDistances = new System.Windows.Forms.ToolStripMenuItem();
			this.chbDisplaced = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbHalfInFirstLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbHalfByVL = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnRefresh = new DevComponents.DotNetBar.ButtonX();
			this.dbDisArris = new DoubleEdit.DoubleBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.dbDisValley = new DoubleEdit.DoubleBox();
			this.dbDisWall = new DoubleEdit.DoubleBox();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.chBGetRidgeEdges = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chBGetArrisEdges = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpHipParams = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbMidle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.dbOverAbove = new DoubleEdit.DoubleBox();
			this.lblOverAbove = new DevComponents.DotNetBar.LabelX();
			this.dbWholeLength = new DoubleEdit.DoubleBox();
			this.lblWholeLength = new DevComponents.DotNetBar.LabelX();
			this.dbWholeWidth = new DoubleEdit.DoubleBox();
			this.lblWholeWidth = new DevComponents.DotNetBar.LabelX();
			this.gpPartition = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.gpTileMeasure = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.contextListview.SuspendLayout();
			this.gpHipParams.SuspendLayout();
			this.gpPartition.SuspendLayout();
			this.gpTileMeasure.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			this.beaverView3DControl1.ContextMenuStrip = this.contextListview;
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = fXYZ1;
			this.beaverView3DControl1.visualDirection = visualAngles1;
			// 
			// buttonFromStandard
			// 
			resources.ApplyResources(this.buttonFromStandard, "buttonFromStandard");
			// 
			// lblTileName
			// 
			this.lblTileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblTileName, "lblTileName");
			this.lblTileName.Name = "lblTileName";
			// 
			// lblTileWidth
			// 
			this.lblTileWidth.BackColor = System.Drawing.Color.Transparent;
			this.lblTileWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblTileWidth, "lblTileWidth");
			this.lblTileWidth.Name = "lblTileWidth";
			// 
			// lblVR
			// 
			this.lblVR.BackColor = System.Drawing.Color.Transparent;
			this.lblVR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblVR, "lblVR");
			this.lblVR.Name = "lblVR";
			// 
			// lblVL
			// 
			this.lblVL.BackColor = System.Drawing.Color.Transparent;
			this.lblVL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblVL, "lblVL");
			this.lblVL.Name = "lblVL";
			// 
			// dbTileWidth
			// 
			this.dbTileWidth.CreateMeasureText = true;
			this.dbTileWidth.decimalPlaces = 0;
			this.dbTileWidth.dValue = 0;
			resources.ApplyResources(this.dbTileWidth, "dbTileWidth");
			this.dbTileWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbTileWidth.Name = "dbTileWidth";
			this.dbTileWidth.Leave += new System.EventHandler(this.db_Leave);
			// 
			// dbVR
			// 
			this.dbVR.CreateMeasureText = true;
			this.dbVR.decimalPlaces = 0;
			this.dbVR.dValue = 0;
			resources.ApplyResources(this.dbVR, "dbVR");
			this.dbVR.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbVR.Name = "dbVR";
			this.dbVR.Leave += new System.EventHandler(this.db_Leave);
			// 
			// dbVL
			// 
			this.dbVL.CreateMeasureText = true;
			this.dbVL.decimalPlaces = 0;
			this.dbVL.dValue = 0;
			resources.ApplyResources(this.dbVL, "dbVL");
			this.dbVL.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbVL.Name = "dbVL";
			this.dbVL.Leave += new System.EventHandler(this.db_Leave);
			// 
			// chbHalfTile
			// 
			this.chbHalfTile.BackColor = System.Drawing.Color.Transparent;
			this.chbHalfTile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbHalfTile, "chbHalfTile");
			this.chbHalfTile.Name = "chbHalfTile";
			this.chbHalfTile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbHalfTile.CheckedChanged += new System.EventHandler(this.chbHalfTile_CheckedChanged);
			// 
			// lbMin
			// 
			this.lbMin.BackColor = System.Drawing.Color.Transparent;
			this.lbMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbMin, "lbMin");
			this.lbMin.Name = "lbMin";
			// 
			// dbMin
			// 
			this.dbMin.CreateMeasureText = true;
			this.dbMin.decimalPlaces = 0;
			this.dbMin.dValue = 0;
			resources.ApplyResources(this.dbMin, "dbMin");
			this.dbMin.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbMin.Name = "dbMin";
			// 
			// dbComputedWidth
			// 
			this.dbComputedWidth.CreateMeasureText = true;
			this.dbComputedWidth.decimalPlaces = 0;
			this.dbComputedWidth.dValue = 0;
			resources.ApplyResources(this.dbComputedWidth, "dbComputedWidth");
			this.dbComputedWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbComputedWidth.Name = "dbComputedWidth";
			// 
			// lbComputedWidth
			// 
			this.lbComputedWidth.BackColor = System.Drawing.Color.Transparent;
			this.lbComputedWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbComputedWidth, "lbComputedWidth");
			this.lbComputedWidth.Name = "lbComputedWidth";
			// 
			// dbMax
			// 
			this.dbMax.CreateMeasureText = true;
			this.dbMax.decimalPlaces = 0;
			this.dbMax.dValue = 0;
			resources.ApplyResources(this.dbMax, "dbMax");
			this.dbMax.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbMax.Name = "dbMax";
			// 
			// lbMax
			// 
			this.lbMax.BackColor = System.Drawing.Color.Transparent;
			this.lbMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbMax, "lbMax");
			this.lbMax.Name = "lbMax";
			// 
			// lvTileType
			// 
			this.lvTileType.Border.Class = "ListViewBorder";
			this.lvTileType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvTileType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvTileType.ContextMenuStrip = this.contextListview;
			this.lvTileType.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvTileType.HideSelection = false;
			this.lvTileType.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvTileType.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvTileType.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvTileType.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvTileType.Items3")))});
			this.lvTileType.LabelEdit = true;
			resources.ApplyResources(this.lvTileType, "lvTileType");
			this.lvTileType.MultiSelect = false;
			this.lvTileType.Name = "lvTileType";
			this.lvTileType.UseCompatibleStateImageBehavior = false;
			this.lvTileType.View = System.Windows.Forms.View.Details;
			this.lvTileType.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvTileType_AfterLabelEdit);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// contextListview
			// 
			this.contextListview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNewItem,
            this.menuItemRename,
            this.menuItemColor,
            this.menuitemDelete,
            this.menuItemSetTyp,
            this.menuItemReset,
            this.menuItemDeleteTile,
            this.menuItemMoveVerge,
            this.menuItemResetSurface,
            this.menuItemFreeEdge,
            this.menuItemResetEdgeDistances});
			this.contextListview.Name = "contextListview";
			resources.ApplyResources(this.contextListview, "contextListview");
			this.contextListview.Opening += new System.ComponentModel.CancelEventHandler(this.contextListview_Opening);
			// 
			// menuItemNewItem
			// 
			this.menuItemNewItem.Name = "menuItemNewItem";
			resources.ApplyResources(this.menuItemNewItem, "menuItemNewItem");
			this.menuItemNewItem.Click += new System.EventHandler(this.menuItemNewItem_Click);
			// 
			// menuItemRename
			// 
			this.menuItemRename.Name = "menuItemRename";
			resources.ApplyResources(this.menuItemRename, "menuItemRename");
			this.menuItemRename.Click += new System.EventHandler(this.menuItemRename_Click);
			// 
			// menuItemColor
			// 
			this.menuItemColor.Name = "menuItemColor";
			resources.ApplyResources(this.menuItemColor, "menuItemColor");
			this.menuItemColor.Click += new System.EventHandler(this.menuItemColor_Click);
			// 
			// menuitemDelete
			// 
			this.menuitemDelete.Name = "menuitemDelete";
			resources.ApplyResources(this.menuitemDelete, "menuitemDelete");
			this.menuitemDelete.Click += new System.EventHandler(this.menuitemDelete_Click);
			// 
			// menuItemSetTyp
			// 
			this.menuItemSetTyp.Name = "menuItemSetTyp";
			resources.ApplyResources(this.menuItemSetTyp, "menuItemSetTyp");
			this.menuItemSetTyp.Click += new System.EventHandler(this.menuItemSetTyp_Click);
			// 
			// menuItemReset
			// 
			this.menuItemReset.Name = "menuItemReset";
			resources.ApplyResources(this.menuItemReset, "menuItemReset");
			this.menuItemReset.Click += new System.EventHandler(this.menuitemReset_Click);
			// 
			// menuItemDeleteTile
			// 
			this.menuItemDeleteTile.Name = "menuItemDeleteTile";
			resources.ApplyResources(this.menuItemDeleteTile, "menuItemDeleteTile");
			this.menuItemDeleteTile.Click += new System.EventHandler(this.menuItemDeleteTile_Click);
			// 
			// menuItemMoveVerge
			// 
			this.menuItemMoveVerge.Name = "menuItemMoveVerge";
			resources.ApplyResources(this.menuItemMoveVerge, "menuItemMoveVerge");
			this.menuItemMoveVerge.Click += new System.EventHandler(this.menuItemMoveVerge_Click);
			// 
			// menuItemResetSurface
			// 
			this.menuItemResetSurface.Name = "menuItemResetSurface";
			resources.ApplyResources(this.menuItemResetSurface, "menuItemResetSurface");
			this.menuItemResetSurface.Click += new System.EventHandler(this.menuItemResetSurface_Click);
			// 
			// menuItemFreeEdge
			// 
			this.menuItemFreeEdge.Name = "menuItemFreeEdge";
			resources.ApplyResources(this.menuItemFreeEdge, "menuItemFreeEdge");
			this.menuItemFreeEdge.Click += new System.EventHandler(this.menuItemFreeEdge_Click);
			// 
			// menuItemResetEdgeDistances
			// 
			this.menuItemResetEdgeDistances.Name = "menuItemResetEdgeDistances";
			resources.ApplyResources(this.menuItemResetEdgeDistances, "menuItemResetEdgeDistances");
			this.menuItemResetEdgeDistances.Click += new System.EventHandler(this.menuItemResetEdgeDistances_Click);
			// 
			// chbDisplaced
			// 
			this.chbDisplaced.BackColor = System.Drawing.Color.Transparent;
			this.chbDisplaced.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbDisplaced, "chbDisplaced");
			this.chbDisplaced.Name = "chbDisplaced";
			this.chbDisplaced.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbDisplaced.CheckedChanged += new System.EventHandler(this.chbHalfTile_CheckedChanged);
			// 
			// chbHalfInFirstLine
			// 
			this.chbHalfInFirstLine.BackColor = System.Drawing.Color.Transparent;
			this.chbHalfInFirstLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbHalfInFirstLine, "chbHalfInFirstLine");
			this.chbHalfInFirstLine.Name = "chbHalfInFirstLine";
			this.chbHalfInFirstLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbHalfInFirstLine.CheckedChanged += new System.EventHandler(this.chbHalfTile_CheckedChanged);
			// 
			// chbHalfByVL
			// 
			this.chbHalfByVL.BackColor = System.Drawing.Color.Transparent;
			this.chbHalfByVL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbHalfByVL, "chbHalfByVL");
			this.chbHalfByVL.Name = "chbHalfByVL";
			this.chbHalfByVL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbHalfByVL.CheckedChanged += new System.EventHandler(this.chbHalfTile_CheckedChanged);
			// 
			// btnRefresh
			// 
			this.btnRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnRefresh, "btnRefresh");
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// dbDisArris
			// 
			this.dbDisArris.CreateMeasureText = true;
			this.dbDisArris.decimalPlaces = 0;
			this.dbDisArris.dValue = 0;
			resources.ApplyResources(this.dbDisArris, "dbDisArris");
			this.dbDisArris.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbDisArris.Name = "dbDisArris";
			this.dbDisArris.Leave += new System.EventHandler(this.dbDisArris_Leave);
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// dbDisValley
			// 
			this.dbDisValley.CreateMeasureText = true;
			this.dbDisValley.decimalPlaces = 0;
			this.dbDisValley.dValue = 0;
			resources.ApplyResources(this.dbDisValley, "dbDisValley");
			this.dbDisValley.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbDisValley.Name = "dbDisValley";
			this.dbDisValley.Leave += new System.EventHandler(this.dbDisArris_Leave);
			// 
			// dbDisWall
			// 
			this.dbDisWall.CreateMeasureText = true;
			this.dbDisWall.decimalPlaces = 0;
			this.dbDisWall.dValue = 0;
			resources.ApplyResources(this.dbDisWall, "dbDisWall");
			this.dbDisWall.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbDisWall.Name = "dbDisWall";
			this.dbDisWall.Leave += new System.EventHandler(this.dbDisArris_Leave);
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			// 
			// chBGetRidgeEdges
			// 
			this.chBGetRidgeEdges.BackColor = System.Drawing.Color.Transparent;
			this.chBGetRidgeEdges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chBGetRidgeEdges, "chBGetRidgeEdges");
			this.chBGetRidgeEdges.Name = "chBGetRidgeEdges";
			this.chBGetRidgeEdges.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chBGetRidgeEdges.CheckedChanged += new System.EventHandler(this.chBGetRidgeEdges_CheckedChanged);
			// 
			// chBGetArrisEdges
			// 
			this.chBGetArrisEdges.BackColor = System.Drawing.Color.Transparent;
			this.chBGetArrisEdges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chBGetArrisEdges, "chBGetArrisEdges");
			this.chBGetArrisEdges.Name = "chBGetArrisEdges";
			this.chBGetArrisEdges.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// gpHipParams
			// 
			this.gpHipParams.BackColor = System.Drawing.Color.Transparent;
			this.gpHipParams.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpHipParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpHipParams.Controls.Add(this.chbRight);
			this.gpHipParams.Controls.Add(this.chbLeft);
			this.gpHipParams.Controls.Add(this.chbMidle);
			resources.ApplyResources(this.gpHipParams, "gpHipParams");
			this.gpHipParams.Name = "gpHipParams";
			this.gpHipParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpHipParams.Style.BackColorGradientAngle = 90;
			this.gpHipParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpHipParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
			this.gpHipParams.Style.BorderBottomWidth = 1;
			this.gpHipParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpHipParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpHipParams.Style.BorderLeftWidth = 1;
			this.gpHipParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpHipParams.Style.BorderRightWidth = 1;
			this.gpHipParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpHipParams.Style.BorderTopWidth = 1;
			this.gpHipParams.Style.CornerDiameter = 4;
			this.gpHipParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpHipParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpHipParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpHipParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpHipParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chbRight
			// 
			this.chbRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbRight, "chbRight");
			this.chbRight.Name = "chbRight";
			this.chbRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbRight.CheckedChanged += new System.EventHandler(this.chbMidle_CheckedChanged);
			// 
			// chbLeft
			// 
			this.chbLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbLeft, "chbLeft");
			this.chbLeft.Name = "chbLeft";
			this.chbLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbLeft.CheckedChanged += new System.EventHandler(this.chbMidle_CheckedChanged);
			// 
			// chbMidle
			// 
			this.chbMidle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbMidle, "chbMidle");
			this.chbMidle.Name = "chbMidle";
			this.chbMidle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbMidle.CheckedChanged += new System.EventHandler(this.chbMidle_CheckedChanged);
			// 
			// dbOverAbove
			// 
			this.dbOverAbove.CreateMeasureText = true;
			this.dbOverAbove.decimalPlaces = 0;
			this.dbOverAbove.dValue = 0;
			resources.ApplyResources(this.dbOverAbove, "dbOverAbove");
			this.dbOverAbove.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbOverAbove.Name = "dbOverAbove";
			this.dbOverAbove.Leave += new System.EventHandler(this.dbWholeLength_Leave);
			// 
			// lblOverAbove
			// 
			this.lblOverAbove.BackColor = System.Drawing.Color.Transparent;
			this.lblOverAbove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblOverAbove, "lblOverAbove");
			this.lblOverAbove.Name = "lblOverAbove";
			// 
			// dbWholeLength
			// 
			this.dbWholeLength.CreateMeasureText = true;
			this.dbWholeLength.decimalPlaces = 0;
			this.dbWholeLength.dValue = 0;
			resources.ApplyResources(this.dbWholeLength, "dbWholeLength");
			this.dbWholeLength.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbWholeLength.Name = "dbWholeLength";
			this.dbWholeLength.Leave += new System.EventHandler(this.dbWholeLength_Leave);
			// 
			// lblWholeLength
			// 
			this.lblWholeLength.BackColor = System.Drawing.Color.Transparent;
			this.lblWholeLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblWholeLength, "lblWholeLength");
			this.lblWholeLength.Name = "lblWholeLength";
			// 
			// dbWholeWidth
			// 
			this.dbWholeWidth.CreateMeasureText = true;
			this.dbWholeWidth.decimalPlaces = 0;
			this.dbWholeWidth.dValue = 0;
			resources.ApplyResources(this.dbWholeWidth, "dbWholeWidth");
			this.dbWholeWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
			this.dbWholeWidth.Name = "dbWholeWidth";
			// 
			// lblWholeWidth
			// 
			this.lblWholeWidth.BackColor = System.Drawing.Color.Transparent;
			this.lblWholeWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblWholeWidth, "lblWholeWidth");
			this.lblWholeWidth.Name = "lblWholeWidth";
			// 
			// gpPartition
			// 
			this.gpPartition.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpPartition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpPartition.Controls.Add(this.lblTileWidth);
			this.gpPartition.Controls.Add(this.lblVR);
			this.gpPartition.Controls.Add(this.lblVL);
			this.gpPartition.Controls.Add(this.dbTileWidth);
			this.gpPartition.Controls.Add(this.dbVR);
			this.gpPartition.Controls.Add(this.dbVL);
			this.gpPartition.Controls.Add(this.chbHalfTile);
			this.gpPartition.Controls.Add(this.lbMin);
			this.gpPartition.Controls.Add(this.dbMin);
			this.gpPartition.Controls.Add(this.gpHipParams);
			this.gpPartition.Controls.Add(this.lbComputedWidth);
			this.gpPartition.Controls.Add(this.chBGetArrisEdges);
			this.gpPartition.Controls.Add(this.dbComputedWidth);
			this.gpPartition.Controls.Add(this.chBGetRidgeEdges);
			this.gpPartition.Controls.Add(this.lbMax);
			this.gpPartition.Controls.Add(this.dbDisArris);
			this.gpPartition.Controls.Add(this.dbMax);
			this.gpPartition.Controls.Add(this.labelX1);
			this.gpPartition.Controls.Add(this.chbDisplaced);
			this.gpPartition.Controls.Add(this.dbDisValley);
			this.gpPartition.Controls.Add(this.chbHalfInFirstLine);
			this.gpPartition.Controls.Add(this.dbDisWall);
			this.gpPartition.Controls.Add(this.chbHalfByVL);
			this.gpPartition.Controls.Add(this.labelX2);
			this.gpPartition.Controls.Add(this.btnRefresh);
			this.gpPartition.Controls.Add(this.labelX3);
			resources.ApplyResources(this.gpPartition, "gpPartition");
			this.gpPartition.Name = "gpPartition";
			this.gpPartition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpPartition.Style.BackColorGradientAngle = 90;
			this.gpPartition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpPartition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPartition.Style.BorderBottomWidth = 1;
			this.gpPartition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpPartition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPartition.Style.BorderLeftWidth = 1;
			this.gpPartition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPartition.Style.BorderRightWidth = 1;
			this.gpPartition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPartition.Style.BorderTopWidth = 1;
			this.gpPartition.Style.CornerDiameter = 4;
			this.gpPartition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpPartition.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpPartition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpPartition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpPartition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpPartition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// gpTileMeasure
			// 
			this.gpTileMeasure.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpTileMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpTileMeasure.Controls.Add(this.lblWholeWidth);
			this.gpTileMeasure.Controls.Add(this.dbOverAbove);
			this.gpTileMeasure.Controls.Add(this.dbWholeWidth);
			this.gpTileMeasure.Controls.Add(this.lblOverAbove);
			this.gpTileMeasure.Controls.Add(this.dbWholeLength);
			this.gpTileMeasure.Controls.Add(this.lblWholeLength);
			resources.ApplyResources(this.gpTileMeasure, "gpTileMeasure");
			this.gpTileMeasure.Name = "gpTileMeasure";
			this.gpTileMeasure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpTileMeasure.Style.BackColorGradientAngle = 90;
			this.gpTileMeasure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpTileMeasure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTileMeasure.Style.BorderBottomWidth = 1;
			this.gpTileMeasure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpTileMeasure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTileMeasure.Style.BorderLeftWidth = 1;
			this.gpTileMeasure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTileMeasure.Style.BorderRightWidth = 1;
			this.gpTileMeasure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTileMeasure.Style.BorderTopWidth = 1;
			this.gpTileMeasure.Style.CornerDiameter = 4;
			this.gpTileMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpTileMeasure.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpTileMeasure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpTileMeasure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpTileMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTileMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// RoofTileComputeDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.gpTileMeasure);
			this.Controls.Add(this.gpPartition);
			this.Controls.Add(this.lvTileType);
			this.Controls.Add(this.lblTileName);
			this.Name = "RoofTileComputeDlg";
			this.Load += new System.EventHandler(this.RoofTileComputeDlg_Load);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.lblTileName, 0);
			this.Controls.SetChildIndex(this.lvTileType, 0);
			this.Controls.SetChildIndex(this.gpPartition, 0);
			this.Controls.SetChildIndex(this.gpTileMeasure, 0);
			this.contextListview.ResumeLayout(false);
			this.gpHipParams.ResumeLayout(false);
			this.gpPartition.ResumeLayout(false);
			this.gpPartition.PerformLayout();
			this.gpTileMeasure.ResumeLayout(false);
			this.gpTileMeasure.PerformLayout();
			this.ResumeLayout(false);

			}
		}
	#endregion
	}
