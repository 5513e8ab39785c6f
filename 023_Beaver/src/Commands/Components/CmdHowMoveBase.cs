/*
 * Moves the selected components by mapping a handle point on a source plane onto a place point on
 * a target plane. relativTranslation builds that mapping as one matrix. The running previews
 * (Place_RunningObjs, Place_RunningObjects, Place_RunningsToShowTargetDistanceXYZ) add transformed
 * copies of the selection to the model cache's box collection. MoveComponentsInPlane applies the
 * same matrix to the NC tree, records undo data and recomputes solids, touched joint containers
 * and roof groups. A WinForms timer animates source-plane rotations in mRotateCntStep steps and
 * then snaps to the exact final angle. Subclasses must set mHandlePoint and mPlacePoint, and
 * mPlaceRefPoint for distances, before reading the matrix or distance members.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Undo;
using Beaver.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;

using MCppLink;
using MCppRoof;
using System.Collections.Generic;

namespace Beaver.Commands.Components
{
	/// <summary>
	/// Shared state and helpers for move commands. A subclass feeds the points from mouse input,
	/// then calls the preview and move methods below.
	/// </summary>
	public class CmdHowMoveBase : CmdHowBase
	{
		/// <summary>
		/// Plane used by GetPlacePoints and GetPointProjection. When it is null in a 2D view,
		/// relativTranslation instead fixes the place point's depth to the handle's depth.
		/// </summary>
		protected EqPlane mRefPlane = null;

		/// <summary>
		/// Frame of the selection at its handle. Keyboard and timer rotations multiply into it, so
		/// every preview and the final move use the rotated orientation.
		/// </summary>
		protected Matrix43 mMatSrcPlane = Matrix43.Init();
		/// <summary>
		/// Converts target-plane local directions to global ones. mMatTargetPlaneInv must stay its
		/// inverse, because distances are read back through the inverse.
		/// </summary>
		protected Matrix43 mMatTargetPlane = Matrix43.Init();
		protected Matrix43 mMatTargetPlaneInv = Matrix43.Init();

		protected VecXYZ mHandlePoint = null;

		/// <summary>
		/// Set by the subclass when the target point is fixed. placingDistanceLocal and the
		/// distance arrows measure from it.
		/// </summary>
		protected VecXYZ mPlaceRefPoint = null;		// Point on target plane. Used to calculate distance with xyz values
		protected VecXYZ mPlacePoint = null;		// Point on target in global space. Target point for move action

		// Timer to record animate rotation
		private Timer mRotateTimer = null;

		/// <summary>
		/// MoveAxis value, cast to int, of the running or last animation. OnSendRotateTimerStop
		/// reuses it for the final snap.
		/// </summary>
		protected int mRotateAxis = 1;
		private int mRotateStep = 0;
		/// <summary>
		/// The animation splits mRotateAngle into this many ticks, so 90 degrees / 9 gives 10
		/// degrees per tick.
		/// </summary>
		private int mRotateCntStep = 9;
		protected double mRotateAngle = Math.PI * 90 / 180;

		/// <summary>
		/// Copy of mMatSrcPlane taken when an animation starts. The final state is rebuilt from it,
		/// so rounding from the nine partial steps does not accumulate.
		/// </summary>
		protected Matrix43 mRotateSaveMatrix = new Matrix43();

		/// <summary>
		/// Copies shown by Place_RunningObjects. With 3 copies and a move of 5 along X, previews
		/// appear at 5, 10 and 15.
		/// </summary>
		protected int mCntCopys = 1;

		public CmdHowMoveBase(CmdMdiBase parentCmd) : base (parentCmd)
		{
			// Init Timer
			// Rotationstimer: To rotate a translated part couter clockwise
			mRotateTimer = new Timer();
			// 10 ms ticks run on the UI thread, so each tick can redraw the view directly and nine
			// ticks finish quickly.
			mRotateTimer.Interval = 10;
			mRotateTimer.Tick += new EventHandler(timerRotate_Tick);

			// Check if the selected objects has a roof style
			mbIsRoofStyleSelected = CheckForRoofStyleInSelectedObjs();
		}
		
		/// <summary>
		/// Get and Set the Placing Distance local (X, Y, Z).
		/// The Point (local) which should hold the Distance is mPlacePoint nearest to mPlaceRefPoint.
		/// </summary>
		public VecXYZ placingDistanceLocal
		{
			// Global offset from reference to place point, turned into target-plane coordinates.
			// For example, with identity planes, place (5,2,0) minus reference (1,1,0) gives
			// (4,1,0).
			get
			{
				try
				{
					VecXYZ delta = mPlacePoint - mPlaceRefPoint;
					// The normal multiply rotates the offset without adding translation and
					// without rescaling its length.
					return mMatTargetPlaneInv.MultNormalNotNormalize(delta);
				}
				catch (Exception ex)
				{
					Globals.AddError (ex);
					// Any failure, such as a point not set yet, is logged and reported as a zero
					// distance.
					return new VecXYZ();
				}
			}
		}

		/// <summary>
		/// Get the cursor position on around the origin to the three axis.
		/// First we calculate a plumbline between the three axis and the mouse-ray
		/// for each axis. The nearest axis will take as koorsys.
		/// After that, we calculate the intersection point between the chosen axis and
		/// the mouse-ray.
		/// </summary>
		/// <param name="origin">The origin of the local koorsys</param>
		/// <returns>The cursor position on the nearest koorsys axis</returns>
		protected VecXYZ Get_RunningCursorPointInKoorsys(VecXYZ origin)
		{
			// pointFoot and pointSearch are overwritten by every GetPlumbLine call, so their
			// values after the loop belong to the last axis tried, not the nearest one.
			VecXYZ pointFoot = null, pointSearch = null;

			try
			{
				EqRay rayMouse = mChildView.viewRay;
				
				// Calculate the 3 axis
				EqRay[] rayAxis = new EqRay [3]
				{
					new EqRay(false, origin, mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(1, 0, 0))),
					new EqRay(false, origin, mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 1, 0))),
					new EqRay(false, origin, mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 0, 1)))
				};

				// Search the nearest axis to the Ray
				double distMin = 1.0E+16;
				// Stays -1 if GetPlumbLine fails for all three axes, for example when the mouse
				// ray cannot be paired with any axis. The method then returns null.
				int indexMin = -1;
				for (int i = 0; i < 3; i ++)
				{
					// The gap between the two plumb points is the shortest distance from the mouse
					// ray to this axis. The axis with the smallest gap wins.
					if (EqRay.GetPlumbLine (rayMouse, rayAxis[i], ref pointFoot, ref pointSearch))
					{
						double dist = pointFoot.GetDistanceTo(pointSearch);
						if (dist < distMin)
						{
							indexMin = i;
							distMin = dist;
						}
					}
				}

				// GetPlumbLine is called again for the winning axis because the loop left the
				// points of a later axis in pointFoot and pointSearch. pointSearch from this fresh
				// call is returned.
				if (indexMin == -1)
					return null;

				// Calculate the intersection point on this axis
				if (EqRay.GetPlumbLine (rayMouse, rayAxis[indexMin], ref pointFoot, ref pointSearch))
				{
					return pointSearch;
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
				return null;
			}
		}

		/// <summary>
		/// A non-null local distance first moves mPlacePoint to the reference point plus that
		/// offset. A null argument keeps the current place point. In both cases, arrows trace the
		/// local offset from mPlaceRefPoint along the target axes.
		/// </summary>
		public void Place_RunningsToShowTargetDistanceXYZ(VecXYZ localDistanceToRefPoint)
		{
			try
			{
				// Calculate the target placing point with local distance if available
				if (localDistanceToRefPoint != null)
				{
					// Set it as target placing point
					mPlacePoint = mPlaceRefPoint + mMatTargetPlane.MultNormalNotNormalize(localDistanceToRefPoint);
				}

				// Set each axis
				VecXYZ lDistance = mMatTargetPlaneInv.MultNormalNotNormalize (mPlacePoint - mPlaceRefPoint);

				// Arrows are chained: blue along X from the reference point, green along Y from
				// the end of the X arrow, red along Z from there. For a local (3,0,2), blue covers
				// 3 along X, green is skipped, and red rises 2.
				VecXYZ p1 = new VecXYZ(mPlaceRefPoint), p2 = p1 + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(lDistance.X, 0, 0));
				// Components within 0.0001 of zero draw no arrow, but p2 still advances by the
				// tiny amount, so the chain stays continuous.
				if (Math.Abs(lDistance.X) > 0.0001)
					AddRunningArrowObj (p1, p2, Color.Blue);

				p1 = new VecXYZ(p2);
				p2 = p1 + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, lDistance.Y, 0));
				if (Math.Abs(lDistance.Y) > 0.0001)
					AddRunningArrowObj (p1, p2, Color.Green);

				p1 = new VecXYZ(p2);
				p2 = p1 + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 0, lDistance.Z));
				if (Math.Abs(lDistance.Z) > 0.0001)
					AddRunningArrowObj (p1, p2, Color.Red);
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
			}
			finally
			{
				// Runs in finally, so the selection preview is still placed when computing the
				// arrows failed.
				Place_RunningObjs();
			}
		}

		/// <summary>
		/// Matrix that carries the selection from its handle on the source plane to mPlacePoint on
		/// the target plane. First it goes into source-plane coordinates, then shifts so the handle
		/// sits at the origin, then shifts to the place point in target-plane coordinates, and
		/// finally goes out through the target plane. Reading it in a 2D view without mRefPlane
		/// rewrites mPlacePoint.
		/// </summary>
		protected virtual Matrix43 relativTranslation
		{
			get
			{
				try
				{
					// The handle is expressed in source-plane coordinates so the translation below
					// moves it exactly to the origin.
					Matrix43 matToXYPlane = Matrix43.Invert(mMatSrcPlane);
					VecXYZ handlePointInXYPlane = matToXYPlane.MultPoint(mHandlePoint);

					// Matrix to move objects to the xy-Plane
					Matrix43 matToTarget = matToXYPlane * Matrix43.Translation(-handlePointInXYPlane.X,
						-handlePointInXYPlane.Y,
						-handlePointInXYPlane.Z);

					// Matrix to move the objects from xy-Plane to the targetPlane
					Matrix43 matFromTarget = Matrix43.Clone(mMatTargetPlaneInv);

					// Correction of "planePoint" in 2D-Views
					if ((mChildView.graphics2D != null) && (mRefPlane == null))
					{
						// In a 2D view with no reference plane, the cursor has no usable depth.
						// The place point is moved into view space, given the handle's depth, and
						// moved back.
						Matrix43 matView = mChildView.GetVisualAngles().GetViewMatrix();
						mPlacePoint = matView.MultPoint(mPlacePoint);
						handlePointInXYPlane = matView.MultPoint(handlePointInXYPlane);

						mPlacePoint.Z = handlePointInXYPlane.Z;
						mPlacePoint = matView.Invert().MultPoint(mPlacePoint);
						// At most one coordinate is snapped to zero when its magnitude is under
						// 0.00001, checked in the order X, Y, Z.
						if (Math.Abs(mPlacePoint.X) < 0.00001)
							mPlacePoint.X = 0;
						else if (Math.Abs(mPlacePoint.Y) < 0.00001)
							mPlacePoint.Y = 0;
						else if (Math.Abs(mPlacePoint.Z) < 0.00001)
							mPlacePoint.Z = 0;
					}

					// Place point expressed in target-plane coordinates. It becomes the
					// translation that is then carried out through mMatTargetPlane.
					VecXYZ targetTranstation = matFromTarget.MultPoint(mPlacePoint);
					matFromTarget = Matrix43.Translation(targetTranstation.X, targetTranstation.Y, targetTranstation.Z);
					matFromTarget *= mMatTargetPlane;

					return matToTarget * matFromTarget;
				}
				catch (Exception ex)
				{
					Globals.AddError (ex);
					// Null here is handed on by the placing and moving methods that read this
					// property.
					return null;
				}
			}
		}

		protected void Place_RunningObjs()
		{
			try
			{
				// For roof-style selections, the place point is held at the handle's Z, so the
				// preview keeps the handle's height.
				if (mbIsRoofStyleSelected)
				{
					mPlacePoint.Z = mHandlePoint.Z;
				}

				Place_SelectedComponentsIntoTheBoxcollection (relativTranslation);
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
			}
		}

		protected bool GetPlacePoints (ref VecXYZ cursorWourld, ref VecXYZ planePoint)
		{
			try
			{
				// Projects the cursor onto mRefPlane. Any exception is logged and reported as no
				// point found.
				return Get_RunningCursorPointsOnPlane (mRefPlane, ref cursorWourld, ref planePoint);
			}
			catch(Exception ex)
			{
				Globals.AddError (ex);
				return false;	
			}
		}

		protected VecXYZ GetPointProjection(VecXYZ Point)
		{
			try
			{
				// A null point yields null instead of a projection.
				if (Point != null)
				{
					return EqPlane.GetPointProjection (mRefPlane, Point);
				}
				return null;
			}
			catch(Exception ex)
			{
				Globals.AddError (ex);
				return null;	
			}
		}

		/// <summary>
		/// The selection lives on a CmdMove parent. Other parents get a new empty collection each
		/// call, so changes to it are not kept.
		/// </summary>
		protected override MObjCollection GetSelObjRef ()
		{
			if (mParentCmd is CmdMove)
				return (mParentCmd as CmdMove).mSelObjs;

			return new MObjCollection();
		}

		/// <summary>
		/// Only a CmdMove parent stores the new selection. For other parents this does nothing.
		/// </summary>
		protected void SetSelObjs (MObjCollection selObjs)
		{
			if (mParentCmd is CmdMove)
				(mParentCmd as CmdMove).mSelObjs = selObjs;
		}

		/// <summary>
		/// Adds to the preview collection without clearing it. Callers clear the view's boxes
		/// first, and Place_RunningObjects calls it once per copy.
		/// </summary>
		protected void Place_SelectedComponentsIntoTheBoxcollection(Matrix43 mat)
		{
			try
			{
				// Get the selected objects and move them to the new position, in a temporary boxcollection
				foreach (MBaseObj obj in GetSelObjRef())
				{
					mMdiParent.D3DModelCache.boxCollection.Add(obj.TransformCoordinates (mat));
				}
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
			}
		}

		protected void MoveComponentsInPlane()
		{
			// Replace-type undo collecting snapshots of every subtree changed below. It is pushed
			// only at the end, after all nodes have been handled.
			UndoNcTreeObj undoNcTree = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
			undoNcTree.text = mTextFunction;
			
			// Tree form of relativTranslation. Its translation row (Get41..Get43) is also used
			// alone for the joint movements below.
			MCppLink.Matrix43W mat = Matrix43.ConvertToMatrix43W(relativTranslation, 100);
			
			MObjCollection selObjs = this.GetSelObjRef();			// Get selected components
			// Becomes the new selection afterwards. It gathers clones of 2D-tagged objects and of
			// each moved object's first solid.
			MObjCollection selObjs2D = new MObjCollection();			// List for selected 2D objects (temporary)

			NCTreeStructW nt = mMdiParent.NcTree;
			
			// Tree IDs of moved objects with filter 80101 or 80102 that have no ancestor with
			// filter 80200. It decides which roof groups are recomputed after the loop.
			intCollection intColJoints = new intCollection();

			// list of calculated joints in truss tool
			longArrayW arrJoints = new longArrayW();

			NCTreeStructW pDelta;
			int tid, tid2, cntNodes;

			foreach (MBaseObj selObj in selObjs)
			{
				tid = selObj.mTreeID;

				// Component is component of a 2d-object
				if (selObj.tag is Obj2D)
				{
					selObjs2D.Add (selObj.Clone());
					continue;
				}

				if (tid < 0 || selObj.mFilterNumber < 1)
					continue;
	
				// An object whose ancestor with filter 20001 is also selected is skipped, so it is
				// not translated both on its own and through that ancestor.
				if (selObj.mFilterNumber != 20001)
				{
					int templParentID = mMdiParent.NcTree.NODE_FindParent(selObj.mTreeID, 20001);
					if (templParentID > 0)
					{
						if (selObjs.FindAboutTreeID(templParentID) != null)
						{
							continue;
						}
					}
				}

				RoofStructureW roof = new RoofStructureW(mMdiParent.NcTree);

				///////////////////////////////////////////////////////////
				// calculate the translation
				NCTreeStructW deltaBefore = new NCTreeStructW(false);
				// Snapshot of the subtree before translation. It is added to the undo only after
				// solids are produced for it.
				int deltaTreeId = deltaBefore.BOUGH_InsertNode (0, true, mMdiParent.NcTree, tid);

				if (mMdiParent.NcTree.BOUGH_TranslationCoordinates (tid, mat))
				{
					// setzen wir eine Eigenschaft, für die Reverse-Operation
					if (selObj.mFilterNumber == 80101 ||
						selObj.mFilterNumber == 80102)
					{
						// A negative result is taken to mean that no ancestor with filter 80200
						// exists.
						int parentId= nt.NODE_FindParent(selObj.mTreeID, 80200);
						if (parentId < 0) {
							intColJoints.Add(selObj.mTreeID);
						}
					}

					// The tree reads machine numbers, joint IDs and parents from its current node,
					// so tid is made current before those calls.
					if (mMdiParent.NcTree.NODE_SetAsCurrent(tid)) ///das wir nicht an der falschen Stelle was devoiden
					{
						int number = mMdiParent.NcTree.NODE_GetMachineNumber();
						// For these machine numbers, movements and parameters are recomputed
						// before CutRafter re-cuts the rafter at tid.
						if (number == 10007 || number == 10006)
						{
							mMdiParent.NcTree.NODE_ComputeTheMovementsAndParameter();
							roof.CutRafter(tid);
						}
						else if (number == 60003)
						{
							// Each joined node with machine number below 4999 has its parent saved
							// once for undo. The node then receives the translation, expressed in
							// its own local frame, with only X and Y applied.
							if (nt.JOINT_SetAsCurrent(nt.NODE_GetJointID()))
							{
								cntNodes = nt.JOINT_GetCntNodes();
								for (int i = 0; i < cntNodes; ++i)
								{
									int nodeID1 = nt.JOINT_GetNodeID(i);
									if (nt.NODE_GetMachineNumber(nodeID1) < 4999)
									{
										nt.NODE_SetAsCurrent(nodeID1);

										int parentId = nt.NODE_GetParentID();

										if (!arrJoints.Contains(parentId))
										{
											pDelta = new NCTreeStructW(false);
											pDelta.BOUGH_InsertNode (0, true, nt, parentId);
											undoNcTree.AddPartialTree (pDelta, parentId, parentId);
											arrJoints.Add (parentId);
										}
										VecXYZW vec = nt.NODE_GetCurrentMatrixInv().MultVec(mat.Get41(), mat.Get42(), mat.Get43());
										nt.NODE_MovementSet (-1, false, true, vec.X, vec.Y, 0);
									}
								}
							}
						}
						else
						{
							// Collects the assembly nodes returned for 500, 501, 1700, 1701 and
							// (400, 402) under tid, then visits the joints they belong to.
							longArrayW arrAssemblyNodeIDs = nt.BOUGH_GetTreeIDArray(tid, 500, 0);
							arrAssemblyNodeIDs.Add(nt.BOUGH_GetTreeIDArray (tid, 501, 0));
							arrAssemblyNodeIDs.Add(nt.BOUGH_GetTreeIDArray (tid, 1700, 0));
							arrAssemblyNodeIDs.Add(nt.BOUGH_GetTreeIDArray (tid, 1701, 0));
							arrAssemblyNodeIDs.Add(nt.BOUGH_GetTreeIDArray (tid, 400, 402));
							for(int i = 0; i != arrAssemblyNodeIDs.Count; i++)
							{
								// In each joint, the first listed node that is not itself selected
								// has its container saved and is moved, and the scan of that joint
								// stops. Nodes with 60003 use themselves as the container and get
								// the full matrix. Others use their parent and get only the local
								// X/Y shift.
								if (nt.JOINT_SetAsCurrent(nt.NODE_GetJointID(arrAssemblyNodeIDs.ItemVal(i))))
								{
									cntNodes = nt.JOINT_GetCntNodes();
									for (int j = 0; j != cntNodes; j++)
									{
										nt.NODE_SetAsCurrent(nt.JOINT_GetNodeID(j));
										number = nt.NODE_GetMachineNumber();
										if (number == 502 ||
											number == 503 ||
											number == 1702 ||
											number == 1703 ||
											number == 400 ||
											number == 60003)
										{
											if ((number == 60003))
												tid2 = nt.NODE_GetCurrentID();
											else
												tid2 = nt.NODE_GetParentID();
											// Selected nodes are skipped because the outer loop
											// moves them itself.
											if (selObjs.FindAboutTreeID (tid2) == null)
											{
												if (!arrJoints.Contains(tid2))
												{
													pDelta = new NCTreeStructW(false);
													pDelta.BOUGH_InsertNode(0, true, nt, tid2);
													undoNcTree.AddPartialTree(pDelta, tid2, tid2);
													arrJoints.Add(tid2);
												}
												else if ((number == 60003))
												{
													// bei tangentialen Ringbögen von Öffnungen reicht ein Container
													break;
												}
												if ((number != 60003))
												{
													VecXYZW vec = nt.NODE_GetCurrentMatrixInv().MultVec(mat.Get41(), mat.Get42(), mat.Get43());
													nt.NODE_MovementSet (-1, false, true, vec.X, vec.Y, 0);
													break;
												}
												else
												{
													nt.BOUGH_TranslationCoordinates(-1, mat);
													break;
												}
											}
										}
									}
								}
							}
						}
					}

					// Each solid replaces its tessellation in the view. Only the first solid adds
					// the before-snapshot to the undo and a clone to the new selection, so both
					// happen once per object.
					if (mMdiParent.NcTree.SOLID_Compute (tid))
					{
						int cnt = mMdiParent.NcTree.SOLID_CollectionCreate (tid);
						if (cnt > 0)
						{
							for (int j = 0; j < cnt; j++)
							{
								MBaseObj solid = MBaseObj.CreateFromSolid(mMdiParent.NcTree, j);
								if (solid != null)
								{
									mMdiParent.view.AddTesselObjToReplaceList(solid);
									if (j == 0)
									{
										selObjs2D.Add (solid.Clone());
										undoNcTree.AddPartialTree (deltaBefore, deltaTreeId, tid);
									}
								}
							}
						}
						else if (mMdiParent.NcTree.NODE_GetMachineNumber(tid) == 70102)
						{
							// compute the 3d text object, but with old line and arc objects.
							mMdiParent.view.Add3DTextTesselObj (tid, true);
							// A node with 70102 and no solids is redrawn as 3D text from its
							// existing line and arc objects, and still gets its undo snapshot.
							undoNcTree.AddPartialTree (deltaBefore, deltaTreeId, tid);
						}
					}
				}
			}

			// Touched containers are recomputed only after every move, so a container shared by
			// several moved objects is computed once with its final state.
			if (arrJoints.Count != 0)
			{
				for (int c = 0; c != arrJoints.Count; c++)
				{
					tid = arrJoints.ItemVal(c);
					nt.SOLID_Compute(tid);
					cntNodes = nt.SOLID_CollectionCreate(tid);
					for (int j = 0; j != cntNodes; j ++)
					{
						mMdiParent.view.AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(nt, j));
					}
				}
			}
			
			// Unique ancestors with filter 80103 of the collected joint objects. FindVal below 0
			// means the ID is not yet in the list.
			intCollection cloneJointCol = new intCollection();
			foreach(intObj pos in intColJoints)
			{
				int con = nt.NODE_FindParent(pos.mVal, 80103);
				if (cloneJointCol.FindVal(con) < 0)
				{
					cloneJointCol.Add(con);
				}
			}

			intCollection recomputeIDs = new intCollection();
			foreach(intObj itemRafter in cloneJointCol)
			{
				intCollection tangentials = new intCollection();
				longArrayW nodes = nt.NODE_GetClientIDs (itemRafter.mVal, 80101, 80102);
				for (int i = 0; i < nodes.Count; i++)
				{
					if (intColJoints.FindVal(nodes.ItemVal(i)) >= 0)
					{
						tangentials.Add(nodes.ItemVal(i));
					}
				}
				// A group is recomputed only when some but not all of its 80101/80102 clients
				// moved. For example, 1 of 4 triggers a recompute, while 4 of 4 do not because the
				// whole group moved together.
				if (tangentials.Count > 0 && tangentials.Count < nodes.Count)
					recomputeIDs.Add (itemRafter.mVal);
			}

			if (recomputeIDs.Count > 0)
			{
				foreach(intObj item in recomputeIDs)
				{
					mMdiParent.project.ComputeAndReplaceRoofGroup(true, item.mVal, mTextFunction);
				}
			}

			// The old selection is emptied and replaced by the clones gathered above, so the next
			// move acts on the updated objects.
			selObjs.Clear();
			SetSelObjs(selObjs2D);


			UndoBaseObj undoBaseObj = new UndoBaseObj();
			
			if (!undoNcTree.disposed)
				undoBaseObj.AddPartial (undoNcTree);
			
			// The undo is pushed and the solid model refreshed only when the undo object is not
			// disposed.
			if (!undoBaseObj.disposed)
			{
				mMdiParent.AddUndo (undoBaseObj);
				mMdiParent.view.RefreshSolidModel();
			}
		}



		/// <summary>
		/// Get current cursor position from 3d view
		/// </summary>
		/// <returns>True = success, False = false</returns>
		private bool SetPlacePoint()
		{
			try
			{
				VecXYZ cursorPointOnReferencePlane = null;
				Get_RunningCursorPoint (ref cursorPointOnReferencePlane);
				if (cursorPointOnReferencePlane != null)
				{
					mPlacePoint = new VecXYZ(cursorPointOnReferencePlane);
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
				return false;
			}
		}

		/// <summary>
		/// Rotate the Source plane
		/// </summary>
		protected void RotateSrcPlane(int axis)
		{
			try
			{
				switch (axis)
				{
					case (int) (MoveAxis.none) : 
					{
						mMatSrcPlane = Matrix43.Init();
						break;
					}
					case (int) (MoveAxis.current) : 
					{
						VecXYZ p1 = new VecXYZ(0, 0, 0), p2 = new VecXYZ(1, 0, 0), p3 = new VecXYZ(0, 1, 0);
						VecXYZ rotMat = VecXYZ.CalcRotations (p1, p2, p3, false);
						rotMat.X += Math.PI / 2;

						mMatSrcPlane = Matrix43.RotationX (Math.Cos(rotMat.X), Math.Sin(rotMat.X))
							* Matrix43.RotationY (Math.Cos (rotMat.Y), Math.Sin (rotMat.Y))
							* Matrix43.RotationZ (Math.Cos (rotMat.Z), Math.Sin (rotMat.Z))
							* Matrix43.Translation (mHandlePoint.X, mHandlePoint.Y, mHandlePoint.Z);   
						break;							
					}
					case (int) (MoveAxis.x) : 
					{
						mMatSrcPlane *= Matrix43.RotationX(0, -1);
						break;
					}
					case (int) (MoveAxis.y) : 
					{
						mMatSrcPlane *= Matrix43.RotationY(0, -1);
						break;
					}
					case (int) (MoveAxis.z) : 
					{
						mMatSrcPlane *= Matrix43.RotationZ(0, -1);
						break;
					}
				} // switch
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
			}
		}

		/// <summary>
		/// Rotate Plane beneath the object. Animated rotation.
		/// </summary>
		protected void RotateSrcPlaneAnymate(int axis)
		{
			try
			{
				mRotateAxis = axis;
				mRotateStep = 0;
				// Save matrix for rotation
				mRotateSaveMatrix = Matrix43.Clone(mMatSrcPlane);
				mRotateTimer.Start();
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
				mRotateTimer.Stop();
			}
		}

		/// <summary>
		/// Multiplies the matrix up once per copy, so copy k is placed with the k-th power of
		/// relativTranslation. The property is read only once, before the loop.
		/// </summary>
		protected void Place_RunningObjects()
		{
			try
			{
				// Calculate Matrix
				Matrix43 relTranslation = this.relativTranslation;
				Matrix43 matrix = Matrix43.Init();

				for (long i = 0; i < mCntCopys; i ++)
				{
					matrix *= relTranslation;
					Place_SelectedComponentsIntoTheBoxcollection (matrix);
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Rotate the Source plane
		/// </summary>
		private void RotateSrcPlane(int axis, double step)
		{
			switch (axis)
			{
				case (int) (MoveAxis.x) : 
					mMatSrcPlane *= Matrix43.RotationX (Math.Cos (step), Math.Sin (step));
					break;

				case (int)  (MoveAxis.y) : 
					mMatSrcPlane *= Matrix43.RotationY (Math.Cos (step), Math.Sin (step));
					break;

				case (int)  (MoveAxis.z) : 
					mMatSrcPlane *= Matrix43.RotationZ (Math.Cos (step), Math.Sin (step));
					break;

			} // switch
			return;
		}

		/// <summary>
		/// One animation step: with defaults, step (pi/2)/9, about 0.1745 rad, then the preview is
		/// redrawn at the new angle.
		/// </summary>
		private void Tick87()
		{
			try
			{
				double rotStep = mRotateAngle / (double) mRotateCntStep;
				mRotateStep ++;
				RotateSrcPlane (mRotateAxis, rotStep);
				Place_RunningObjects();
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
			}
		}

		/// <summary>
		/// Discards the nine partial steps by restoring the saved matrix and applying the whole
		/// mRotateAngle at once. It is virtual so subclasses can react when an animation ends.
		/// </summary>
		public virtual void OnSendRotateTimerStop()
		{
			mMatSrcPlane = Matrix43.Clone(mRotateSaveMatrix);
			RotateSrcPlane(mRotateAxis, mRotateAngle);
			mMdiParent.view.RefreshBoxes();
		}

		/// <summary>
		/// Each tick clears the previews, advances one step and redraws. After the ninth tick the
		/// timer stops, the counter resets and the exact final rotation is set.
		/// </summary>
		private void timerRotate_Tick(object sender, EventArgs e)
		{
			try
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();

				Tick87();

				mMdiParent.view.RefreshBoxes();

				if (mRotateStep >= mRotateCntStep)
				{
					mRotateTimer.Stop();
					mRotateStep = 0;

					OnSendRotateTimerStop();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError (ex);
			}
		}
		/// <summary>
		/// Returns the 2D selection of a CmdMove parent. Other parents get a new empty list that is
		/// not stored.
		/// </summary>
		protected Obj2DList GetSelObj2DRef()
		{
			if (mParentCmd is CmdMove)
				return (mParentCmd as CmdMove).mSelObjs2D;

			return new Obj2DList();
		}

		/// <summary>
		/// Get the view matrix of the 2D view combined with the transformation of its first partial
		/// </summary>
		protected Matrix43 GetViewMatrix()
		{
			try
			{
				if (mChildView == null)
					return null;
				if (mChildView.graphics2D == null)
					return null;

				D2DPartialGraphics partial = mChildView.graphics2D.mPartials[0];
				VisualAngles visualAngles = mChildView.GetVisualAngles();
				if (partial == null)
					return null;
				if (visualAngles == null)
					return null;

				Matrix43 matView = visualAngles.GetViewMatrix();
				Matrix43 matPartial = partial.transMatrix;
				return matView * matPartial;
			}
			catch (Exception ex)
			{
				Globals.AddError (ex);
				return null;
			}
		}
	}
}
