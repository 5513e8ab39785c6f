/*
 * Lets the user size and place a partial roof (an EX section plus a hip or verge section) against
 * a reference ray, previews it in 3D and, on replacement, writes it into the project tree as one
 * undo step. The constructor orders the picked points, and Load turns them into position, width
 * and depth values that are 100 times the model distances, builds the rotation matrix and clones
 * the default styles. Field edits, radio changes and style edits all lead to ComputeRoof, which
 * rebuilds the buffer tree from the project's roof style node. ReplaceComponents merges the buffer
 * into the project, swaps regenerated walls for the old ones and calls CreateWalls, which builds
 * mitred walls under the new sections and copies them under other 80001 nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Undo;
using DevComponents.DotNetBar.Controls;
using VelveRix.IHrbWall;
using MCppLink;
using MCppRoof;
using VelveRix;
using DevComponents.DotNetBar;
using DoubleEdit;
namespace Beaver.Forms.Roof
{
	/// <summary>
	/// Shares a buffer tree with ComponentPreviewBaseDlg through TBuffer/SetBufferTree; ComputeRoof
	/// fills that buffer, GeneratePreview draws it, and ReplaceComponents copies it into
	/// ProjectTree.
	/// </summary>
	public class CreateRoofExDlg : ComponentPreviewBaseDlg
	{
		/// <summary>
		/// mWidth, mDepth, mAngle and mPos hold the last values ComputeRoof was triggered with, so
		/// db_Leave can tell whether a field really changed; distances are 100 times the model
		/// distance (a width of 300 is 3.0 model units).
		/// </summary>
		private double mWidth;
		private double mDepth;
		private double mAngle;
		private double mPos;
		/// <summary>
		/// Set once in Load from the normalized reference direction with Atan2.
		/// </summary>
		private double mReflineAngle;
		/// <summary>
		/// mPlacePt is the picked point nearer to the reference origin; width and depth are
		/// measured from it.
		/// </summary>
		private VecXYZ mPlacePt;
		private VecXYZ mWidthPt;
		private VecXYZ mDepthPt;
		/// <summary>
		/// Its direction is normalized in Load, so pos/100 along Dir is exactly pos/100 model
		/// units.
		/// </summary>
		private EqRay mRefline;
		/// <summary>
		/// Templates that ComputeRoof clones on every rebuild, so the partial roof code never
		/// alters them; ChangeRoofSection replaces them after a style edit.
		/// </summary>
		private RoofStyleW mExStyle;
		private RoofStyleW mHipStyle;
		private RoofStyleW mVergeStyle;
		/// <summary>
		/// Rotation-only matrix (origin zeroed in Load) that turns the local depth direction into
		/// world coordinates.
		/// </summary>
		private Matrix43 mMatrix;
		private System.ComponentModel.IContainer components;
		private GroupPanel groupPanel1;
		private CheckBoxX chbHip;
		private CheckBoxX chbVerge;
		private LabelX lblWidth;
		private LabelX LblPos;
		private LabelX lblAngle;
		private LabelX lblDepth;
		private DoubleBox dbWidth;
		private DoubleBox dbPos;
		private DoubleBox dbAngle;
		private DoubleBox dbDepth;
		private CheckBoxX chbCreateWalls;
		private ButtonX btnChangeEx;
		private ButtonX btnChangeHip;
		private CheckBoxX chbShowTimbers;
		/// <summary>
		/// -1 means no node; while mRoofStyleID is -1, ComputeRoof and ReplaceComponents return
		/// without doing anything.
		/// </summary>
		private int mReflineID = -1;
		private int mRoofStyleID = -1;

		internal CreateRoofExDlg(MDIParent parent, ChildViewBase child, EqRay refline, VecXYZ placePoint, VecXYZ ptWidth, VecXYZ ptDepth, int reflineID)
			: base(parent, child)
		{
			this.InitializeComponent();
			// Swaps the two picked points when needed so the one nearer to the reference origin
			// becomes the place point: with distances 4.0 (placePoint) and 1.0 (ptWidth), ptWidth
			// is used as mPlacePt and placePoint as mWidthPt.
			if (refline.Org.GetDistanceTo(placePoint) > refline.Org.GetDistanceTo(ptWidth))
			{
				this.mPlacePt = ptWidth;
				this.mWidthPt = placePoint;
			}
			else
			{
				this.mPlacePt = placePoint;
				this.mWidthPt = ptWidth;
			}
			this.mDepthPt = ptDepth;
			this.mReflineID = reflineID;
			this.mRefline = refline;
			this.buttonFromStandard.Visible = false;
			this.buttonAsStandard.Visible = false;
		}

		/// <summary>
		/// Both radio boxes use this handler. Only the box that becomes checked recomputes, so one
		/// switch between hip and verge triggers a single ComputeRoof rather than two.
		/// </summary>
		private void chbVerge_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBoxX checkBoxX = sender as CheckBoxX;
				if (checkBoxX == null)
				{
					return;
				}
				if (!checkBoxX.Checked)
				{
					return;
				}
				this.ComputeRoof(true);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Recomputes only when one of the four fields differs from its stored value by more than
		/// 0.01, so leaving a field without editing does not rebuild the buffer. ComputeRoof reads
		/// the boxes directly; the fields are only the change baseline.
		/// </summary>
		private void db_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(this.dbAngle.dValue - this.mAngle) > 0.01 || Math.Abs(this.dbWidth.dValue - this.mWidth) > 0.01 || Math.Abs(this.dbDepth.dValue - this.mDepth) > 0.01 || Math.Abs(this.dbPos.dValue - this.mPos) > 0.01)
			{
				this.mAngle = this.dbAngle.dValue;
				this.mWidth = this.dbWidth.dValue;
				this.mDepth = this.dbDepth.dValue;
				this.mPos = this.dbPos.dValue;
				this.ComputeRoof(true);
			}
		}

		/// <summary>
		/// Rebuilds the whole buffer tree from scratch on each call, so no state from the previous
		/// preview survives. Geometry: depthRay starts pos/100 along the reference ray and runs
		/// depth/100 along depthDir; widthRay starts at its end and runs width/100 at +90 degrees
		/// to depthDir; closingRay runs back along -depthDir to the reference ray. The first three
		/// corners form a rectangle that closingRay closes where it meets the reference.
		/// </summary>
		private void ComputeRoof(bool updatePreview)
		{
			try
			{
				if (this.mRoofStyleID == -1)
				{
					return;
				}
				// The angle is negated before use: dbAngle 90 gives -pi/2, so the local direction
				// is (cos, sin) = (0, -1) before mMatrix rotates it.
				double angleRad = -this.dbAngle.dValue / 180.0 * 3.141592653589793;
				VecXYZ depthDir = new VecXYZ(Math.Cos(angleRad), Math.Sin(angleRad), 0.0);
				depthDir = this.mMatrix.MultPoint(depthDir);
				depthDir.Normalize();
				// Dialog distances are scaled by 0.01 back to model units, e.g. pos 250 places the
				// start 2.5 along the normalized reference direction.
				EqRay depthRay = new EqRay(false, this.mRefline.Org + this.mRefline.Dir * (this.dbPos.dValue * 0.01), depthDir * (this.dbDepth.dValue * 0.01));
				// (-y, x) rotates depthDir by +90 degrees in the XY plane: depthDir (0, -1) with
				// width 300 gives a width vector of (3, 0, 0).
				EqRay widthRay = new EqRay(false, depthRay.NewP2, new VecXYZ(-depthDir.Y * this.dbWidth.dValue * 0.01, depthDir.X * this.dbWidth.dValue * 0.01, 0.0));
				EqRay closingRay = new EqRay(false, widthRay.NewP2, new VecXYZ(-depthDir.X, -depthDir.Y, 0.0));
				// When the closing ray meets the reference ray it is shortened to end exactly
				// there. When no intersection is returned, the unit-length closing ray is kept as
				// is.
				VecXYZ vecXYZ = EqRay.InterSectionTwoRays(this.mRefline, closingRay);
				if (vecXYZ != null)
				{
					closingRay = new EqRay(closingRay.Org, vecXYZ);
				}
				this.SetBufferTree(new NCTreeStructW());
				// The new buffer root takes the matrix of the roof style node's parent, so the
				// copied bough keeps its project placement.
				int rootID = base.TBuffer().NODE_CreateLogicalClient(0, "hn", base.ProjectTree().NODE_GetMatrix(base.ProjectTree().NODE_GetParentID(this.mRoofStyleID, 1)));
				base.TBuffer().NODE_SetAsCurrent(rootID);
				base.TBuffer().BOUGH_InsertNode(rootID, true, base.ProjectTree(), this.mRoofStyleID);
				// The copied node is addressed with the project ID mRoofStyleID right after the
				// copy, and its machine number is forced to 80102.
				base.TBuffer().NODE_SetMachineNumber(this.mRoofStyleID, 80102);
				RoofStyleW roofStyleW = RoofStyleW.Clone(this.mExStyle);
				Beaver.Common.Roof.RoofPartialBase roofPartialBase = new Beaver.Common.Roof.RoofPartialBase(base.TBuffer(), this.mMdiParent, depthRay, closingRay);
				roofPartialBase.SetPartialRoof(Beaver.Common.Roof.ePartialTyp.EX, roofStyleW, true);
				// A point beside the width ray's origin, offset by the ray's direction turned +90
				// degrees, passed as the second argument of the hip/verge partial.
				VecXYZ org = new VecXYZ(widthRay.Org.X - widthRay.Dir.Y, widthRay.Org.Y + widthRay.Dir.X, widthRay.Org.Z);
				Beaver.Common.Roof.RoofPartialBase roofPartialBase2 = new Beaver.Common.Roof.RoofPartialBase(base.TBuffer(), this.mMdiParent, widthRay, org);
				Beaver.Common.Roof.ePartialTyp ePartialTyp = Beaver.Common.Roof.ePartialTyp.VERGE;
				if (this.chbHip.Checked)
				{
					roofStyleW = RoofStyleW.Clone(this.mHipStyle);
					ePartialTyp = Beaver.Common.Roof.ePartialTyp.HIP;
				}
				else
				{
					roofStyleW = RoofStyleW.Clone(this.mVergeStyle);
				}
				roofPartialBase2.SetPartialRoofOneSection(ePartialTyp, roofStyleW, true);
				// Load passes false because it calls GeneratePreview(true) itself after setting
				// the display mode.
				if (updatePreview)
				{
					base.GeneratePreview(false);
					this.HideTimbers(this.chbShowTimbers.Checked);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The order matters: the direction must be normalized before the signed position and the
		/// matrix are derived, and mRoofStyleID must be found before ComputeRoof can do anything.
		/// If no roof style parent exists, it returns before cloning the styles, leaving the
		/// preview empty.
		/// </summary>
		private void CreateRoofExDlg_Load(object sender, EventArgs e)
		{
			try
			{
				this.mRefline.Dir.Normalize();
				VecXYZ vecXYZ = new VecXYZ(this.mPlacePt - this.mRefline.Org);
				this.mPos = vecXYZ.Length() * 100.0;
				vecXYZ.Normalize();
				// The sign of the position follows the unit vector to the place point. If it
				// matches the reference direction within 0.01 the position stays positive; a point
				// behind the origin differs by length 2 and gives, say, -250 instead of 250.
				if ((vecXYZ - this.mRefline.Dir).Length() > 0.01)
				{
					this.mPos = -this.mPos;
				}
				this.dbAngle.dValue = this.mAngle = 90.0;
				this.dbPos.dValue = this.mPos;
				// A missing width or depth point falls back to 300, i.e. 3.0 model units.
				if (this.mWidthPt != null)
				{
					this.dbWidth.dValue = this.mWidth = this.mPlacePt.GetDistanceTo(this.mWidthPt) * 100.0;
				}
				else
				{
					this.dbWidth.dValue = this.mWidth = 300.0;
				}
				if (this.mDepthPt != null)
				{
					this.dbDepth.dValue = this.mDepth = this.mPlacePt.GetDistanceTo(this.mDepthPt) * 100.0;
				}
				else
				{
					this.dbDepth.dValue = this.mDepth = 300.0;
				}
				this.mReflineAngle = Math.Atan2(this.mRefline.Dir.Y, this.mRefline.Dir.X);
				// The matrix from ComputeMatrixInvers for the horizontal plane through the
				// reference origin is inverted and its origin cleared, so MultPoint applied to a
				// direction only rotates it.
				this.mMatrix = Beaver.Commands.Auxiliary.CmdHowAuxLineAngle.ComputeMatrixInvers(new EqPlane(this.mRefline.Org.X, this.mRefline.Org.Y, this.mRefline.Org.Z, 0.0, 0.0, 1.0), this.mRefline.Org, this.mRefline.NewP2);
				this.mMatrix = Matrix43.Invert(this.mMatrix);
				this.mMatrix.SetOrigin(0.0, 0.0, 0.0);
				this.mRoofStyleID = base.ProjectTree().NODE_FindParent(this.mReflineID, 80101, 80102);
				if (this.mRoofStyleID == -1)
				{
					return;
				}
				this.mExStyle = RoofStyleW.Clone(this.mMdiParent.project.defaultValues.mRoofPartialEx);
				this.mHipStyle = RoofStyleW.Clone(this.mMdiParent.project.defaultValues.mRoofPartialHip);
				this.mVergeStyle = RoofStyleW.Clone(this.mMdiParent.project.defaultValues.mRoofPartialVerge);
				this.ComputeRoof(false);
				this.beaverView3DControl1.displayMode = eDisplayModes.final;
				base.GeneratePreview(true);
				// Switches the view to isometric after the first preview is generated.
				this.beaverView3DControl1.visualDirection = new VisualAngles(1.57, -1.57, eViewTypes.ISOMETRIC);
				this.HideTimbers(this.chbShowTimbers.Checked);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The parameter is the visibility applied: every cached object whose filter number lies
		/// outside 80399..80450 and is not 80121 is set to showTimbers, while the others keep their
		/// current state. Passing nulls to ShowD3DModel redraws the existing cache.
		/// </summary>
		private void HideTimbers(bool showTimbers)
		{
			try
			{
				foreach (MBaseObj mBaseObj in this.beaverView3DControl1.D3DModelCache.objCollection)
				{
					if ((mBaseObj.filterNumber < 80399 || mBaseObj.filterNumber > 80450) && mBaseObj.filterNumber != 80121)
					{
						mBaseObj.mIsActiveToView = showTimbers;
					}
				}
				this.beaverView3DControl1.ShowD3DModel((D3DSolidModel)null, (fXYZ)null, (VisualAngles)null, 1f);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Sequence: finish the buffer roof, renumber its IDs against the project, swap in the old
		/// walls, name the sections, then replace the project bough and add walls inside one undo
		/// object. The undo snapshot of the old bough is taken before BOUGH_Replace; taken later,
		/// it would hold the new state.
		/// </summary>
		protected override void ReplaceComponents()
		{
			try
			{
				if (base.TBuffer() == null || this.mRoofStyleID == -1)
				{
					return;
				}
				longArrayW longArrayW = base.TBuffer().BOUGH_GetTreeIDArray(0, 80101, 80102);
				if (longArrayW == null || longArrayW.Count == 0)
				{
					return;
				}
				// The buffer roof node takes the machine number of the project node it will
				// replace, since ComputeRoof forced it to 80102.
				base.TBuffer().NODE_SetMachineNumber(longArrayW.ItemVal(0), base.ProjectTree().NODE_GetMachineNumber(this.mRoofStyleID));
				new Beaver.Common.Roof.Structure(base.TBuffer(), this.mMdiParent.project).Compute87(longArrayW.ItemVal(0));
				// MoveIDs is given the project tree's last ID before the buffer is merged into the
				// project tree.
				base.TBuffer().MoveIDs(longArrayW.ItemVal(0), base.ProjectTree().GetLastID());
				this.SetOldWallsInRoofTree();
				longArrayW = base.TBuffer().BOUGH_GetTreeIDArray(0, 80109, 80109);
				base.TBuffer().NODE_SetAsCurrent(longArrayW.ItemVal(0));
				int clientCount = base.TBuffer().NODE_ClientGetCnt();
				// Appends a 1-based index to each client name ("Name" becomes "Name 1", "Name 2",
				// ...). The parent is made current again on every pass because the previous pass
				// made a client current.
				for (int i = 0; i < clientCount; i++)
				{
					base.TBuffer().NODE_SetAsCurrent(longArrayW.ItemVal(0));
					base.TBuffer().NODE_ClientSetAsCurrent(i);
					base.TBuffer().NODE_SetName(base.TBuffer().NODE_GetName() + " " + (i + 1).ToString());
				}
				// The roof node is looked up again after the IDs were moved, because the earlier
				// ID array was read before MoveIDs.
				longArrayW = base.TBuffer().BOUGH_GetTreeIDArray(0, 80101, 80102);
				if (longArrayW == null || longArrayW.Count == 0)
				{
					return;
				}
				UndoBaseObj undoBaseObj = new UndoBaseObj();
				undoBaseObj.text = base.Text;
				UndoNcTreeObj undoNcTreeObj = new UndoNcTreeObj(base.ProjectTree(), eUndoTyp.Replace);
				int elementID = longArrayW.ItemVal(0);
				NCTreeStructW nCTreeStructW = new NCTreeStructW(false);
				nCTreeStructW.BOUGH_InsertNode(0, true, base.ProjectTree(), this.mRoofStyleID);
				undoNcTreeObj.AddPartialTree(nCTreeStructW, this.mRoofStyleID, this.mRoofStyleID);
				// View objects for the old bough are removed before the tree replacement and
				// rebuilt from the new bough after it.
				this.mMdiParent.view.DeleteBoughObjects(this.mRoofStyleID);
				base.ProjectTree().BOUGH_Replace(this.mRoofStyleID, base.TBuffer(), elementID);
				this.mMdiParent.view.CreateBoughObjects87(this.mRoofStyleID);
				if (!undoNcTreeObj.disposed)
				{
					undoBaseObj.AddPartial(undoNcTreeObj);
				}
				// CreateWalls adds its own partial to the same undo object, so roof and walls are
				// undone together.
				this.CreateWalls(undoBaseObj);
				if (!undoBaseObj.disposed)
				{
					this.mMdiParent.AddUndo(undoBaseObj);
				}
				this.mMdiParent.view.RefreshSolidModel(false);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Pairs buffer walls (41010) with the project's existing walls under the roof style by
		/// index, up to the shorter list: with 3 new and 2 old walls, only the first two are
		/// replaced and the third new wall stays. Each old wall is copied into the new wall's
		/// container and moved from its copied placement to its old matrix (inverse of the inserted
		/// matrix times the old one). The new wall is then deleted.
		/// </summary>
		private void SetOldWallsInRoofTree()
		{
			try
			{
				if (base.TBuffer() == null)
				{
					return;
				}
				longArrayW newWallIDs = base.TBuffer().BOUGH_GetTreeIDArray(0, 41010, 41010);
				if (newWallIDs == null || newWallIDs.Count < 1)
				{
					return;
				}
				longArrayW oldWallIDs = base.ProjectTree().BOUGH_GetTreeIDArray(this.mRoofStyleID, 41010, 41010);
				if (oldWallIDs == null || oldWallIDs.Count < 1)
				{
					return;
				}
				for (int i = 0; i < newWallIDs.Count && i < oldWallIDs.Count; i++)
				{
					int containerID = base.TBuffer().NODE_GetParentID(newWallIDs.ItemVal(i), 1);
					MCppLink.Matrix43W matrix43W = base.ProjectTree().NODE_GetMatrix(oldWallIDs.ItemVal(i));
					int skeletonID = base.TBuffer().BOUGH_InsertNode(containerID, false, base.ProjectTree(), oldWallIDs.ItemVal(i));
					Matrix43 matrix = new Matrix43(base.TBuffer().NODE_GetMatrix(skeletonID)).Invert();
					Matrix43 matrix2 = new Matrix43(matrix43W);
					matrix2 = matrix * matrix2;
					base.TBuffer().BOUGH_TranslationCoordinates(skeletonID, matrix2.ConvertW());
					base.TBuffer().BOUGH_Delete(newWallIDs.ItemVal(i));
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Does nothing unless the create-walls box is checked. Walls are built first in a scratch
		/// tree under a root with machine number 80002, fitted and mitred there, then copied under
		/// the project parent of the roof style. The finally block calls ReleaseCallBackHelper on
		/// every path, including when the box is unchecked or an error occurs.
		/// </summary>
		private void CreateWalls(UndoBaseObj undoObj)
		{
			try
			{
				if (this.chbCreateWalls.Checked)
				{
					longArrayW longArrayW = base.TBuffer().BOUGH_GetTreeIDArray(0, 80109, 80109);
					if (longArrayW != null && longArrayW.Count != 0)
					{
						NCTreeStructW tree = new NCTreeStructW();
						int value = tree.NODE_CreateLogicalClient(0, "hn", new Matrix43W());
						tree.NODE_SetMachineNumber(value, 80002);
						if (Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall == null)
						{
							Beaver.Forms.Wall.WallPropertiesDlg.InitDefaultwall(this.mMdiParent);
						}
						base.TBuffer().NODE_SetAsCurrent(longArrayW.ItemVal(0));
						List<KeyValue<VecXYZ, VecXYZ>> wallLines = new List<KeyValue<VecXYZ, VecXYZ>>();
						List<bool> fitToRoof = new List<bool>();
						List<double> wallHeights = new List<double>();
						int clientCount = base.TBuffer().NODE_ClientGetCnt();
						// Only the last two clients of the first 80109 node are scanned; each
						// 80121 section below them yields one wall along its local X axis of
						// length LX.
						for (int i = clientCount - 2; i < clientCount; i++)
						{
							base.TBuffer().NODE_SetAsCurrent(longArrayW.ItemVal(0));
							int elementID = base.TBuffer().NODE_ClientGetID(i);
							longArrayW sectionIDs = base.TBuffer().BOUGH_GetTreeIDArray(elementID, 80121, 80121);
							if (sectionIDs != null && sectionIDs.Count != 0)
							{
								for (int j = 0; j < sectionIDs.Count; j++)
								{
									MCppLink.Matrix43W sectionMatrix = base.TBuffer().NODE_GetMatrix(sectionIDs.ItemVal(j));
									double attibuteDouble = Beaver.Common.TreeCNC.GetAttibuteDouble(base.TBuffer(), sectionIDs.ItemVal(j), "LX");
									EqRay xAxis = new Matrix43(sectionMatrix).GetXAxis(attibuteDouble);
									string wallName = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName;
									IHrbWall defaultWall = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall;
									double defaultHight = defaultWall.WallHight;
									double wallHight = defaultHight;
									// Height rules: a purlin height of at least 0.5 becomes the
									// wall height and the wall is not fitted; a height below 0.5
									// gives height 10 and the wall is fitted to the roof; with no
									// purlin the default height is kept and the wall is fitted.
									if (this.GetWallHeightOverPurlin(base.TBuffer(), sectionIDs.ItemVal(j), ref wallHight))
									{
										if (wallHight < 0.5)
										{
											defaultWall.WallHight = 10.0;
											fitToRoof.Add(true);
										}
										else
										{
											fitToRoof.Add(false);
											defaultWall.WallHight = wallHight;
										}
									}
									else
									{
										fitToRoof.Add(true);
									}
									// fitToRoof, wallHeights and wallLines gain one entry per wall created. The
									// second loop reads them by the wall's client index, so the
									// creation order must match the client order.
									wallHeights.Add(defaultWall.WallHight);
									VecXYZ org = xAxis.Org;
									VecXYZ newP = xAxis.NewP2;
									wallLines.Add(new KeyValue<VecXYZ, VecXYZ>(org, newP));
									defaultWall.NewStartAndEndPoint(org.X, org.Y, 0.0, newP.X, newP.Y, 0.0);
									this.mMdiParent.PlugInMan.CreateHRBWall(defaultWall, tree, value, null, null, null, false, false);
									// The shared default wall is reused for every wall, so its
									// name and height are restored after each creation.
									Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName = wallName;
									Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight = defaultHight;
								}
							}
						}
						PolygonArrayW groundPolys = null;
						// The roof plates serve as the fitting surfaces; an empty ground array is
						// used when none is returned.
						List<KeyValue<PolygonW, List<PolygonW>>> surfaceAndHoleList = this.GetSurfaceAndHoleList(base.TBuffer(), 0, out groundPolys);
						if (groundPolys == null)
						{
							groundPolys = new PolygonArrayW();
						}
						tree.NODE_SetAsCurrent(value);
						clientCount = tree.NODE_ClientGetCnt();
						UndoNcTreeObj undoNcTreeObj = new UndoNcTreeObj(base.ProjectTree(), eUndoTyp.Place);
						// The created walls are placed under the nearest 80002 parent of the roof
						// style; its matrix also sets the height used by GetBuildSections.
						int referenceID = base.ProjectTree().NODE_FindParent(this.mRoofStyleID, 80002);
						List<int> wallIDs = new List<int>();
						for (int k = 0; k < clientCount; k++)
						{
							tree.NODE_SetAsCurrent(value);
							int wallID = tree.NODE_ClientGetID(k);
							wallIDs.Add(wallID);
							// fitToRoof[k] and wallHeights[k] assume each CreateHRBWall call added
							// exactly one client, in the same order as the lists.
							if (fitToRoof[k])
							{
								this.mMdiParent.PlugInMan.AdjustWallToRoof(groundPolys, surfaceAndHoleList, wallID, tree, -1, wallHeights[k], 0.0, fitToRoof[k], false);
							}
						}
						if (wallIDs.Count > 1)
						{
							this.CutWallsHalfAngle(tree, wallIDs);
						}
						foreach (int wallID in wallIDs)
						{
							int skeletonID = base.ProjectTree().BOUGH_InsertNode(referenceID, false, tree, wallID);
							NCTreeStructW nCTreeStructW = new NCTreeStructW(false);
							nCTreeStructW.BOUGH_InsertNode(0, true, base.ProjectTree(), skeletonID);
							undoNcTreeObj.AddPartialTree(nCTreeStructW, skeletonID, skeletonID);
							this.mMdiParent.view.CreateBoughObjects87(skeletonID);
						}
						// For every other 80001 node that already holds walls and lies at least 10
						// below the reference, the same wall lines are rebuilt with that height
						// difference and placed under that node's first client.
						List<KeyValue<int, double>> buildSections = this.GetBuildSections(this.mMdiParent.NcTree.NODE_GetMatrix(referenceID).Get43());
						if (buildSections != null)
						{
							foreach (KeyValue<int, double> current in buildSections)
							{
								tree = new NCTreeStructW();
								wallIDs = new List<int>();
								string wallName2 = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName;
								double wallHight2 = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight;
								IHrbWall defaultWall2 = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall;
								if (defaultWall2.layers.GetCount() == 1)
								{
									defaultWall2.layers.GetItem(0).LayerTyp.ToString();
								}
								foreach (KeyValue<VecXYZ, VecXYZ> wallLine in wallLines)
								{
									defaultWall2.WallHight = current.mValue;
									defaultWall2.NewStartAndEndPoint(wallLine.mKey.X, wallLine.mKey.Y, 0.0, wallLine.mValue.X, wallLine.mValue.Y, 0.0);
									this.mMdiParent.PlugInMan.CreateHRBWall(defaultWall2, tree, 0, null, null, null, false, false);
									Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName = wallName2;
									Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight = wallHight2;
									tree.NODE_SetAsCurrent(0);
									// Wall n is read as client n of root 0, matching one
									// CreateHRBWall call per wall line.
									int wallID2 = tree.NODE_ClientGetID(wallIDs.Count);
									wallIDs.Add(wallID2);
								}
								if (wallIDs.Count > 1)
								{
									this.CutWallsHalfAngle(tree, wallIDs);
								}
								foreach (int wallID in wallIDs)
								{
									int skeletonID2 = base.ProjectTree().BOUGH_InsertNode(current.mKey, false, tree, wallID);
									NCTreeStructW nCTreeStructW2 = new NCTreeStructW(false);
									nCTreeStructW2.BOUGH_InsertNode(0, true, base.ProjectTree(), skeletonID2);
									undoNcTreeObj.AddPartialTree(nCTreeStructW2, skeletonID2, skeletonID2);
									this.mMdiParent.view.CreateBoughObjects87(skeletonID2);
								}
							}
						}
						if (undoObj != null && !undoNcTreeObj.disposed)
						{
							undoObj.AddPartial(undoNcTreeObj);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				ProjectData.ReleaseCallBackHelper();
			}
		}

		/// <summary>
		/// Uses the first three IDs: wall 0's end and wall 1's start are each joined to wall 2 (its
		/// start and end respectively). For each joint, the cut plane passes through the line where
		/// the two end planes meet, and its normal is the normalized sum of both plane normals.
		/// Walls meeting at a right angle with normals (1,0,0) and (0,1,0) get a 45 degree cut with
		/// normal (0.707, 0.707, 0). When GetInterRay returns null, that joint is left untrimmed.
		/// </summary>
		private void CutWallsHalfAngle(NCTreeStructW tree, List<int> ids)
		{
			try
			{
				Beaver.Common.TreeCNC treeCNC = new Beaver.Common.TreeCNC(tree);
				EqRay axis = new FormularCut(tree, ids[0], ePageTypes.npt_Other).GetAxis();
				EqPlane eqPlane = new EqPlane(axis.NewP2, VecXYZ.Normalize(axis.Dir));
				EqRay axis2 = new FormularCut(tree, ids[1], ePageTypes.npt_Other).GetAxis();
				EqPlane eqPlane2 = new EqPlane(axis2.NewP1, VecXYZ.Normalize(axis2.Dir));
				EqRay axis3 = new FormularCut(tree, ids[2], ePageTypes.npt_Other).GetAxis();
				EqPlane eqPlane3 = new EqPlane(axis3.NewP1, VecXYZ.Normalize(axis3.Dir));
				EqPlane eqPlane4 = new EqPlane(axis3.NewP2, VecXYZ.Normalize(axis3.Dir));
				EqRay interRay = EqPlane.GetInterRay(eqPlane, eqPlane3);
				EqPlane eqPlane5 = null;
				if (interRay != null)
				{
					VecXYZ n = eqPlane.N + eqPlane3.N;
					n.Normalize();
					eqPlane5 = new EqPlane(interRay.Org, n);
				}
				if (eqPlane5 != null)
				{
					// The partner's end plane normal is reversed before trimming, so the two walls
					// are trimmed from opposite sides of the shared cut plane.
					eqPlane3.N *= -1.0;
					int ncID;
					treeCNC.TrimComponent(ids[0], eqPlane, eqPlane5, null, false, 0.0, out ncID);
					treeCNC.TrimComponent(ids[2], eqPlane3, eqPlane5, null, false, 0.0, out ncID);
				}
				interRay = EqPlane.GetInterRay(eqPlane4, eqPlane2);
				eqPlane5 = null;
				if (interRay != null)
				{
					VecXYZ n2 = eqPlane4.N + eqPlane2.N;
					n2.Normalize();
					eqPlane5 = new EqPlane(interRay.Org, n2);
				}
				if (eqPlane5 != null)
				{
					eqPlane2.N *= -1.0;
					int ncID;
					treeCNC.TrimComponent(ids[1], eqPlane2, eqPlane5, null, false, 0.0, out ncID);
					treeCNC.TrimComponent(ids[2], eqPlane4, eqPlane5, null, false, 0.0, out ncID);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Reads the position height attribute of the first 80132 node under the section. Returns
		/// false when none exists, leaving height unchanged so the caller keeps its default.
		/// </summary>
		private bool GetWallHeightOverPurlin(NCTreeStructW tree, int sectionID, ref double height)
		{
			try
			{
				longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(sectionID, 80132, 80132);
				if (longArrayW == null || longArrayW.Count == 0)
				{
					return false;
				}
				height = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, longArrayW.ItemVal(0), RoofPurlinW.SPositionHeight());
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns null when the project has fewer than two 80001 nodes. The 80001 node containing
		/// the roof style is skipped. For the others, the height is maxZ minus the first client's
		/// Get43 value, and only heights of at least 10 are kept: with maxZ 30, a section at 0
		/// gives 30, while one at 25 gives 5 and is dropped.
		/// </summary>
		private List<KeyValue<int, double>> GetBuildSections(double maxZ)
		{
			try
			{
				int referenceID = this.mMdiParent.NcTree.NODE_FindParent(this.mRoofStyleID, 80001);
				longArrayW longArrayW = this.mMdiParent.NcTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
				if (longArrayW == null || longArrayW.Count < 2)
				{
					return null;
				}
				List<KeyValue<int, double>> list = new List<KeyValue<int, double>>();
				for (int i = 0; i < longArrayW.Count; i++)
				{
					if (longArrayW.ItemVal(i) != referenceID)
					{
						this.mMdiParent.NcTree.NODE_SetAsCurrent(longArrayW.ItemVal(i));
						int sectionID = this.mMdiParent.NcTree.NODE_ClientGetID(0);
						longArrayW wallIDs = this.mMdiParent.NcTree.BOUGH_GetTreeIDArray(sectionID, 41010, 41010);
						if (wallIDs != null && wallIDs.Count != 0)
						{
							double sectionZ = this.mMdiParent.NcTree.NODE_GetMatrix(sectionID).Get43();
							double height = maxZ - sectionZ;
							if (!(height < 10.0))
							{
								list.Add(new KeyValue<int, double>(sectionID, height));
							}
						}
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		private void btnChangeEx_Click(object sender, EventArgs e)
		{
			try
			{
				this.ChangeRoofSection(Beaver.Common.Roof.ePartialTyp.EX);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The second button edits the hip style or the verge style, depending on which radio box
		/// is checked.
		/// </summary>
		private void btnChangeHip_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.chbHip.Checked)
				{
					this.ChangeRoofSection(Beaver.Common.Roof.ePartialTyp.HIP);
				}
				else
				{
					this.ChangeRoofSection(Beaver.Common.Roof.ePartialTyp.VERGE);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void chbShowTimbers_CheckedChanged(object sender, EventArgs e)
		{
			this.HideTimbers(this.chbShowTimbers.Checked);
		}

		/// <summary>
		/// Lets the user edit one partial of the current buffer roof, EX (80113), HIP (80112) or
		/// VERGE (80114), taking the last matching node. The conflated style is searched for the
		/// partial with that tree ID. After an OK result, a fresh one-partial template is built and
		/// only its creases are copied from the edited partial: left and right for EX, left only
		/// for hip and verge. The geometry therefore still comes from ComputeRoof's rays.
		/// </summary>
		private void ChangeRoofSection(Beaver.Common.Roof.ePartialTyp typ)
		{
			try
			{
				longArrayW longArrayW = base.TBuffer().BOUGH_GetTreeIDArray(0, 80101, 80102);
				if (longArrayW != null && longArrayW.Count != 0)
				{
					int NUMBER = 80113;
					if (typ == Beaver.Common.Roof.ePartialTyp.HIP)
					{
						NUMBER = 80112;
					}
					else if (typ == Beaver.Common.Roof.ePartialTyp.VERGE)
					{
						NUMBER = 80114;
					}
					longArrayW partialIDs = base.TBuffer().BOUGH_GetTreeIDArray(longArrayW.ItemVal(0), NUMBER, NUMBER);
					if (partialIDs != null && partialIDs.Count >= 1)
					{
						int partialID = partialIDs.ItemVal(partialIDs.Count - 1);
						RoofStyleArrayW roofStyleArrayW = ProjectData.CreateRoofStyleArrayFromTree87(base.TBuffer(), false, longArrayW.ItemVal(0));
						if (roofStyleArrayW != null)
						{
							RoofStyleW roofStyleW = RoofStyleW.Conflate(roofStyleArrayW);
							Beaver.Common.Roof.RoofPartialBase.SetRoofAssButton(roofStyleW, true, false, false, true);
							RoofPartialBaseW roofPartialBaseW = null;
							for (int i = 0; i < roofStyleW.CntPartials(); i++)
							{
								RoofPartialBaseW partialRoof = roofStyleW.GetPartialRoof(i);
								if (partialRoof.TreeID == partialID)
								{
									roofPartialBaseW = partialRoof;
									break;
								}
							}
							if (roofPartialBaseW != null)
							{
								roofPartialBaseW.Name = Beaver.Common.Roof.RoofPartialBase.SetRoofAssProfilName(this.mMdiParent.StrMan, base.TBuffer(), partialID);
								roofStyleW.Compute();
								ProjectData.InitTheBattenCallBackComplete();
								if (roofPartialBaseW.ShowDialog((int)this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn, this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn, (int)this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn, this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn))
								{
									if (typ == Beaver.Common.Roof.ePartialTyp.EX)
									{
										this.mExStyle = new RoofStyleW();
										this.mExStyle.NewPartialRoofEx(new EqRayW(0.0, 0.0, 100.0, 0.0), new EqRayW(100.0, 600.0, -100.0, 0.0));
										RoofPartialBaseW exPartial = this.mExStyle.GetPartialRoof(0);
										this.CopySectionCrease(exPartial.GetRoofSectionLeft(), roofPartialBaseW.GetRoofSectionLeft());
										this.CopySectionCrease(exPartial.GetRoofSectionRight(), roofPartialBaseW.GetRoofSectionRight());
									}
									else if (typ == Beaver.Common.Roof.ePartialTyp.HIP)
									{
										this.mHipStyle = new RoofStyleW();
										this.mHipStyle.NewPartialRoofHip(new EqRayW(0.0, 0.0, 100.0, 0.0));
										RoofPartialBaseW hipPartial = this.mHipStyle.GetPartialRoof(0);
										this.CopySectionCrease(hipPartial.GetRoofSectionLeft(), roofPartialBaseW.GetRoofSectionLeft());
									}
									else if (typ == Beaver.Common.Roof.ePartialTyp.VERGE)
									{
										this.mVergeStyle = new RoofStyleW();
										this.mVergeStyle.NewPartialRoofVerge(new EqRayW(0.0, 0.0, 100.0, 0.0), 0.0, 0.0, -1);
										RoofPartialBaseW vergePartial = this.mVergeStyle.GetPartialRoof(0);
										this.CopySectionCrease(vergePartial.GetRoofSectionLeft(), roofPartialBaseW.GetRoofSectionLeft());
									}
									this.ComputeRoof(true);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Adds as many new creases to dest as src holds before CopyCrease runs; with 3 source
		/// creases, dest gets 3 additional ones on top of any it already had.
		/// </summary>
		private void CopySectionCrease(RoofSectionW dest, RoofSectionW src)
		{
			try
			{
				if (dest != null && src != null)
				{
					int creaseCount = src.CntCreases();
					for (int i = 0; i < creaseCount; i++)
					{
						dest.NewCrease();
					}
					dest.CopyCrease(src, true);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Collects every plate with a machine number in 80399..80450 below parentID. Each plate
		/// polygon is transformed by its current matrix and has its Z shifted by the reference
		/// node's Get43 value; its hole list is always empty. A Z-flattened copy goes into
		/// groundPolys. groundPolys is assigned before the try block, so the out value is non-null
		/// even when the method returns null.
		/// </summary>
		private List<KeyValue<PolygonW, List<PolygonW>>> GetSurfaceAndHoleList(NCTreeStructW tree, int parentID, out PolygonArrayW groundPolys)
		{
			groundPolys = new PolygonArrayW();
			try
			{
				longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(parentID, 80399, 80450);
				List<KeyValue<PolygonW, List<PolygonW>>> list = new List<KeyValue<PolygonW, List<PolygonW>>>(longArrayW.Count);
				int referenceID = this.mMdiParent.NcTree.NODE_FindParent(this.mRoofStyleID, 80002);
				double referenceZ = this.mMdiParent.NcTree.NODE_GetMatrix(referenceID).Get43();
				for (int i = 0; i < longArrayW.Count; i++)
				{
					int plateID = longArrayW.ItemVal(i);
					if (tree.NODE_SetAsCurrent(plateID))
					{
						PolygonW polygonW = tree.PLATE_GetPolygon(-1);
						if (polygonW != null)
						{
							Matrix43W currentMatrix = tree.NODE_GetCurrentMatrix();
							polygonW.Trans(currentMatrix);
							for (int j = 0; j < polygonW.Count; j++)
							{
								polygonW.Item(j).Z -= referenceZ;
							}
							list.Add(new KeyValue<PolygonW, List<PolygonW>>(polygonW, new List<PolygonW>()));
							PolygonW groundPolygon = this.MakeGroundPolygon(polygonW);
							if (groundPolygon != null)
							{
								groundPolys.Add(groundPolygon);
							}
						}
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Copies X, Y and point type and sets Z to 0, so (2, 3, 4.5) becomes (2, 3, 0); returns
		/// null for a null polygon.
		/// </summary>
		private PolygonW MakeGroundPolygon(PolygonW sur)
		{
			try
			{
				if (sur == null)
				{
					return null;
				}
				PolygonW polygonW = new PolygonW();
				int pointCount = sur.Count;
				for (int i = 0; i < pointCount; i++)
				{
					PolyPointW polyPointW = new PolyPointW();
					polyPointW.X = sur.Item(i).X;
					polyPointW.Y = sur.Item(i).Y;
					polyPointW.Z = 0.0;
					polyPointW.Typ = sur.Item(i).Typ;
					polygonW.Add(polyPointW);
				}
				return polygonW;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The verge radio box and the create-walls box start checked. Both
		/// radio boxes share chbVerge_CheckedChanged, the four number boxes share db_Leave, and
		/// Load runs CreateRoofExDlg_Load.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateRoofExDlg));
			fXYZ fXYZ1 = new fXYZ();
			VisualAngles visualAngles1 = new VisualAngles();
			this.groupPanel1 = new GroupPanel();
			this.chbHip = new CheckBoxX();
			this.chbVerge = new CheckBoxX();
			this.lblWidth = new LabelX();
			this.LblPos = new LabelX();
			this.lblAngle = new LabelX();
			this.lblDepth = new LabelX();
			this.dbWidth = new DoubleBox();
			this.dbPos = new DoubleBox();
			this.dbAngle = new DoubleBox();
			this.dbDepth = new DoubleBox();
			this.chbCreateWalls = new CheckBoxX();
			this.btnChangeEx = new ButtonX();
			this.btnChangeHip = new ButtonX();
			this.chbShowTimbers = new CheckBoxX();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.buttonFromStandard, "buttonFromStandard");
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = fXYZ1;
			this.beaverView3DControl1.visualDirection = visualAngles1;
			this.groupPanel1.CanvasColor = SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.chbHip);
			this.groupPanel1.Controls.Add(this.chbVerge);
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = eCornerType.Rounded;
			this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
			this.chbHip.BackColor = Color.Transparent;
			this.chbHip.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbHip.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.chbHip, "chbHip");
			this.chbHip.Name = "chbHip";
			this.chbHip.Style = eDotNetBarStyle.StyleManagerControlled;
			this.chbHip.CheckedChanged += new EventHandler(this.chbVerge_CheckedChanged);
			this.chbVerge.BackColor = Color.Transparent;
			this.chbVerge.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbVerge.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.chbVerge.Checked = true;
			this.chbVerge.CheckState = CheckState.Checked;
			this.chbVerge.CheckValue = "Y";
			resources.ApplyResources(this.chbVerge, "chbVerge");
			this.chbVerge.Name = "chbVerge";
			this.chbVerge.Style = eDotNetBarStyle.StyleManagerControlled;
			this.chbVerge.CheckedChanged += new EventHandler(this.chbVerge_CheckedChanged);
			this.lblWidth.BackColor = Color.Transparent;
			this.lblWidth.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.lblWidth.Name = "lblWidth";
			this.LblPos.BackColor = Color.Transparent;
			this.LblPos.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.LblPos, "LblPos");
			this.LblPos.Name = "LblPos";
			this.lblAngle.BackColor = Color.Transparent;
			this.lblAngle.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.lblAngle, "lblAngle");
			this.lblAngle.Name = "lblAngle";
			this.lblDepth.BackColor = Color.Transparent;
			this.lblDepth.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.lblDepth, "lblDepth");
			this.lblDepth.Name = "lblDepth";
			this.dbWidth.decimalPlaces = 0;
			this.dbWidth.dValue = 0.0;
			resources.ApplyResources(this.dbWidth, "dbWidth");
			this.dbWidth.MeasureTyp = eMeasureTyp.Length;
			this.dbWidth.Name = "dbWidth";
			this.dbWidth.Leave += new EventHandler(this.db_Leave);
			this.dbPos.decimalPlaces = 0;
			this.dbPos.dValue = 0.0;
			resources.ApplyResources(this.dbPos, "dbPos");
			this.dbPos.MeasureTyp = eMeasureTyp.Length;
			this.dbPos.Name = "dbPos";
			this.dbPos.Leave += new EventHandler(this.db_Leave);
			this.dbAngle.decimalPlaces = 0;
			this.dbAngle.dValue = 0.0;
			resources.ApplyResources(this.dbAngle, "dbAngle");
			this.dbAngle.MeasureTyp = eMeasureTyp.Angle;
			this.dbAngle.Name = "dbAngle";
			this.dbAngle.Leave += new EventHandler(this.db_Leave);
			this.dbDepth.decimalPlaces = 0;
			this.dbDepth.dValue = 0.0;
			resources.ApplyResources(this.dbDepth, "dbDepth");
			this.dbDepth.MeasureTyp = eMeasureTyp.Length;
			this.dbDepth.Name = "dbDepth";
			this.dbDepth.Leave += new EventHandler(this.db_Leave);
			this.chbCreateWalls.BackColor = Color.Transparent;
			this.chbCreateWalls.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbCreateWalls.Checked = true;
			this.chbCreateWalls.CheckState = CheckState.Checked;
			this.chbCreateWalls.CheckValue = "Y";
			resources.ApplyResources(this.chbCreateWalls, "chbCreateWalls");
			this.chbCreateWalls.Name = "chbCreateWalls";
			this.chbCreateWalls.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnChangeEx.AccessibleRole = AccessibleRole.PushButton;
			this.btnChangeEx.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnChangeEx, "btnChangeEx");
			this.btnChangeEx.Name = "btnChangeEx";
			this.btnChangeEx.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnChangeEx.Click += new EventHandler(this.btnChangeEx_Click);
			this.btnChangeHip.AccessibleRole = AccessibleRole.PushButton;
			this.btnChangeHip.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnChangeHip, "btnChangeHip");
			this.btnChangeHip.Name = "btnChangeHip";
			this.btnChangeHip.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnChangeHip.Click += new EventHandler(this.btnChangeHip_Click);
			this.chbShowTimbers.BackColor = Color.Transparent;
			this.chbShowTimbers.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.chbShowTimbers, "chbShowTimbers");
			this.chbShowTimbers.Name = "chbShowTimbers";
			this.chbShowTimbers.Style = eDotNetBarStyle.StyleManagerControlled;
			this.chbShowTimbers.CheckedChanged += new EventHandler(this.chbShowTimbers_CheckedChanged);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.chbShowTimbers);
			this.Controls.Add(this.btnChangeHip);
			this.Controls.Add(this.btnChangeEx);
			this.Controls.Add(this.chbCreateWalls);
			this.Controls.Add(this.dbDepth);
			this.Controls.Add(this.dbAngle);
			this.Controls.Add(this.dbPos);
			this.Controls.Add(this.dbWidth);
			this.Controls.Add(this.lblDepth);
			this.Controls.Add(this.lblAngle);
			this.Controls.Add(this.LblPos);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.groupPanel1);
			this.Name = "CreateRoofExDlg";
			this.Load += new EventHandler(this.CreateRoofExDlg_Load);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.groupPanel1, 0);
			this.Controls.SetChildIndex(this.lblWidth, 0);
			this.Controls.SetChildIndex(this.LblPos, 0);
			this.Controls.SetChildIndex(this.lblAngle, 0);
			this.Controls.SetChildIndex(this.lblDepth, 0);
			this.Controls.SetChildIndex(this.dbWidth, 0);
			this.Controls.SetChildIndex(this.dbPos, 0);
			this.Controls.SetChildIndex(this.dbAngle, 0);
			this.Controls.SetChildIndex(this.dbDepth, 0);
			this.Controls.SetChildIndex(this.chbCreateWalls, 0);
			this.Controls.SetChildIndex(this.btnChangeEx, 0);
			this.Controls.SetChildIndex(this.btnChangeHip, 0);
			this.Controls.SetChildIndex(this.chbShowTimbers, 0);
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
