/*
 * Lets the user add a triangle to an existing face object by picking three of its vertices. In
 * step one, a left click takes the hovered face object. It copies the object's vertices,
 * transformed by the node matrix, into mObjPoints and puts a cross marker for each vertex into the
 * shared collision collection, which later steps pick against. Steps two to four each capture one
 * point and draw running lines as a preview. The fourth click matches all three points to vertex
 * indices, records an undo snapshot and adds the triangle. A right click steps back one step, and
 * in step one it ends the command.
 */
namespace Beaver.Commands.Generell
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using BeaverDll;
	using BeaverDll.Common;
	using BeaverDll.View3D;
	using BeaverDll.View3D.XModel;

	using MCppLink;
	
	internal class CmdAddFaceToFaceObj : CmdMdiBase
	{
		/// <summary>
		/// Tree ID of the face object being edited; -1 until a face object is taken in step one.
		/// </summary>
		private int mSelFaceObjID = -1;
		private VecXYZ mSelPoint3;
		/// <summary>
		/// Vertices of that face object in model units, in the order the tree returned them, so a
		/// list index is the vertex index used in new faces; null until step one succeeds, and then
		/// every step-four match fails.
		/// </summary>
		private List<VecXYZ> mObjPoints;
		
		/// <summary>
		/// Preview markers live in the shared cache, so they are removed when step one starts,
		/// not when this command is collected.
		/// </summary>
		~CmdAddFaceToFaceObj()
		{
			mMdiParent.D3DModelCache.ClearCollisionObjs();
		}
		
		/// <summary>
		/// Creates a FaceObj point creation thing) and add it to the NC-tree.
		/// </summary>
		internal CmdAddFaceToFaceObj(MDIParent parent, string cmdText) : base(parent)
		{
			mTextFunction = cmdText;
			GC.SuppressFinalize(this);

			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea3d");
			mTextStep2 = "1. " + mMdiParent.StrMan.FindStringByKey("Pt-Sel");
			mTextStep3 = "2. " + mMdiParent.StrMan.FindStringByKey("Pt-Sel");
			mTextStep4 = "3. " + mMdiParent.StrMan.FindStringByKey("Pt-Sel");

			SetStepOne();
		}
		
		
  
		
		private void SetStepOne()
		{
			// Returning to step one drops the chosen object and its vertex list and lifts the pick
			// filter, so any element can be hovered again.
			mSelFaceObjID = -1;
			mObjPoints = null;
			mStep = 1;
			
			mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickR2;
			
			mMdiParent.D3DModelCache.ClearCollisionObjs();
			ShowCurrendStatus();
		}

		private void SetStepTwo()
		{
			// Each step clears the point it captures and every later one, so stepping back with a
			// right click never keeps a stale point.
			mSelPoint1 = mSelPoint2 = mSelPoint3 = null;
			mStep = 2;
			ShowCurrendStatus();
		}

		private void SetStepThree()
		{
			mSelPoint2 = mSelPoint3 = null;
			mStep = 3;
			ShowCurrendStatus();
		}

		private void SetStepFour()
		{
			mSelPoint3 = null;
			mStep = 4;
			ShowCurrendStatus();
		}

		/// <summary>
		/// Creation of running objects.
		/// </summary>
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			if (mStep == 1) base.OnContainerMouseMove(sender, e);
			try
			{
				if (mChildView.IsBeingDragged) return;

				// After step one, picking also takes the marker collection into account, so the
				// vertex markers can be hit.
				if (mStep != 1)
				{
					mChildView.Pick(ref mCurrentInterPoint, ref mCurrentModelPoint, ref mCurrentModelEdge,
						         ref mCurrentObj2D, mMdiParent.D3DModelCache.collisionObjCollection);
				}

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();

				if (mStep == 1)
				{
					if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID))
						mMdiParent.view.SetBoxElement(mCurrentTreeID);
				}
				else if (mStep == 2)
				{
					mSelPoint1 = null;
					Get_RunningCursorPoint(ref mSelPoint1);
					if (mSelPoint1 != null)
						AddRuningCursorObj(mSelPoint1, Color.Red);
				}
				else if (mStep == 3)
				{
               mSelPoint2 = null;
					Get_RunningCursorPoint(ref mSelPoint2);
               if (mSelPoint2 != null)
					{
						AddRuningCursorObj(mSelPoint2, Color.Red);
						AddRunningLine(mMdiParent, mSelPoint1, mSelPoint2, Color.Red);
					}
				}
				else if (mStep == 4)
				{
               mSelPoint3 = null;
					Get_RunningCursorPoint(ref mSelPoint3);
               if (mSelPoint3 != null)
					{
						AddRuningCursorObj(mSelPoint3, Color.Red);
						AddRunningLine(mMdiParent, mSelPoint2, mSelPoint3, Color.Red);
						AddRunningLine(mMdiParent, mSelPoint1, mSelPoint3, Color.Red);
					}
					// The first edge is drawn even while no third point is under the cursor.
					AddRunningLine(mMdiParent, mSelPoint1, mSelPoint2, Color.Red);
				}
				mMdiParent.view.RefreshBoxes();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			base.OnContainerClick(sender, e);
			try
			{
				if (mMouseButtonRigth)
				{
					if (mStep == 1) mMdiParent.CommandsClear();
					else if (mStep == 2) SetStepOne();
					else if (mStep == 3) SetStepTwo();
					else if (mStep == 4) SetStepThree();
				}
				else if ((mStep == 1) && (mCurrentTreeID == -1)) return;
				else
				{
					if (mStep == 1)
					{
						if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID))
						{
							List<XYZW> points = new List<XYZW>();
							List<XYZW> normals = new List<XYZW>();
							List<Face> faces = new List<Face>();

							// Markers of any earlier object are removed before the new object's
							// vertices are added.
							mMdiParent.D3DModelCache.collisionObjCollection.Clear();
							// The tessellated object's filter number is given to the markers and
							// then set as the only pick filter, so further picks are limited to
							// that filter.
							int iUnPickFilter = mMdiParent.D3DModelCache.FindTesselObj(mCurrentTreeID).mFilterNumber;
							if (mMdiParent.NcTree.NODE_GetFaceObj(mCurrentTreeID, points, normals, faces))
							{
								// The node matrix carries the returned vertices into the model
								// units that mObjPoints keeps.
								Matrix43 m = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(mCurrentTreeID));
								mObjPoints = new List<VecXYZ>();
								foreach (XYZW v in points)
								{
									mObjPoints.Add(m.MultPoint(v));
									SymbolObj o = new SymbolObj();
									VecXYZ pt = m.MultPoint(v);
									// Markers sit at one hundredth of the model coordinates, the
									// factor that step four multiplies picked points back by; each
									// is an X of two lines spanning ±0.05 in Y and Z around the
									// vertex.
									pt *= 0.01;
									o.mTheLines.Add(new EqRay(true, pt.X, pt.Y - 0.05, pt.Z - 0.05, pt.X, pt.Y + 0.05, pt.Z + 0.05));
									o.mTheLines.Add(new EqRay(true, pt.X, pt.Y + 0.05, pt.Z - 0.05, pt.X, pt.Y - 0.05, pt.Z + 0.05));
									o.filterNumber = iUnPickFilter;
									o.mTreeID = mCurrentTreeID;
									o.mMatrix = new Matrix43(0, 0, 1, 0, 1, 0, -1, 0, 0, pt.X, pt.Y, pt.Z);
									mMdiParent.D3DModelCache.collisionObjCollection.Add(o);
								}
							}
							mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
							mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(iUnPickFilter);
							mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickR2;
							mSelFaceObjID = mCurrentTreeID;
							SetStepTwo();
						}
					}
					else if (mStep == 2)
					{
						// A click with nothing under the cursor is ignored and the step stays.
						if (mSelPoint1 == null) return;
						SetStepThree();
					}
					else if (mStep == 3)
					{
						if (mSelPoint2 == null) return;
						SetStepFour();
					}
					else if (mStep == 4)
					{
						if (mSelPoint3 == null) return;

						// Picked points are scaled by 100 back into model units before matching;
						// if any of the three is not near a vertex, the picks start over at step
						// two.
						int i1 = GetPointIdxFromList(mSelPoint1 * 100.0),
							 i2 = GetPointIdxFromList(mSelPoint2 * 100.0),
							 i3 = GetPointIdxFromList(mSelPoint3 * 100.0);

						if ((i1 == -1) || (i2 == -1) || (i3 == -1))
						{
							SetStepTwo();
							return;
						}

						var undoResult = new Beaver.Undo.UndoBaseObj();
						undoResult.text = mTextFunction;

						// The node is copied into a separate tree before any change, so the
						// Replace undo entry can restore it as it was.
						MCppLink.NCTreeStructW saveTree = new MCppLink.NCTreeStructW(false);
						saveTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mSelFaceObjID);
						var undoTree = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
						undoTree.AddPartialTree(saveTree, mSelFaceObjID, mSelFaceObjID);

						// The triangle is added twice with reversed vertex order, so it exists
						// with both orientations.
						Face f = new Face();
						f.m_Pts.Add(i1); f.m_Pts.Add(i2); f.m_Pts.Add(i3);
						mMdiParent.NcTree.NODE_AddFaceObjFace(mSelFaceObjID, f);
						f = new Face();
						f.m_Pts.Add(i3); f.m_Pts.Add(i2); f.m_Pts.Add(i1);
						mMdiParent.NcTree.NODE_AddFaceObjFace(mSelFaceObjID, f);

						if (!undoTree.disposed) undoResult.AddPartial(undoTree);
						if (!undoResult.disposed) mMdiParent.AddUndo(undoResult);

						// The node's display object is deleted and rebuilt so the new faces show.
						mMdiParent.view.DeleteTesselObj(mSelFaceObjID);
						mMdiParent.view.CreateBoughObjects87(mSelFaceObjID);
						mMdiParent.view.RefreshSolidModel(true);
						// Returning to step two keeps the object, its vertex list and its markers,
						// so more triangles can be added to the same object.
						SetStepTwo();
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Returns the index of the first vertex closer than 7.08 model units, or -1 for no vertex
		/// list, a null point or no match; e.g. a pick at (0.05, 0, 0) arrives as (5, 0, 0) and
		/// matches a vertex at the origin at distance 5.
		/// </summary>
		private int GetPointIdxFromList(VecXYZ pt)
		{
			try
			{
				if ((mObjPoints == null) || (mObjPoints.Count == 0) || (pt == null))
					return -1;

				for (int i = 0; i < mObjPoints.Count; i++)
				{
					if (pt.GetDistanceTo(mObjPoints[i]) < 7.08)
						return i;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return -1;
		}
	}
}
