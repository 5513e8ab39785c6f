using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace BeaverDll.View3D
{
	/// <summary>
	/// The view model of a tree: its solids (objCollection) with their materials (matCollection,
	/// material item n is matCollection[n-1], 0 is not shown), and the helper lists that are drawn
	/// over them: selection boxes, running (cursor) objects, objects replacing model objects and
	/// collision objects. mParameter holds what is picked and how.
	/// </summary>
	public class D3DSolidModel
	{
		public MObjCollection objCollection = new MObjCollection();
		public List<SolidObjMaterialW> matCollection = new List<SolidObjMaterialW>();
		public MObjCollection boxCollection = new MObjCollection();
		public MObjCollection runningCollection = new MObjCollection();
		public MObjCollection replaceObjCollection = new MObjCollection();
		public MObjCollection collisionObjCollection = new MObjCollection();
		public List<MultiCubeObj> mMultiCubeObjs = new List<MultiCubeObj>();
		public PickParameter mParameter = new PickParameter();
		public bool mbViewArrangingObjs2d;

		/// <summary>
		/// Size of the model, set by ComputeModelBox: the box diagonal.
		/// </summary>
		public float ObjectRadius = 1.0f;

		/// <summary>
		/// Centre of the model box, set by ComputeModelBox.
		/// </summary>
		public VecXYZ ObjectCenter = new VecXYZ();

		public D3DSolidModel()
		{
		}

		#region create from tree
		public bool CreateFromNCTreeStruct(NCTreeStructW tree)
		{
			return CreateFromNCTreeStruct(tree, 0, null, null);
		}

		public bool CreateFromNCTreeStruct(NCTreeStructW tree, bool bAsync)
		{
			return CreateFromNCTreeStruct(tree, 0, null, null);
		}

		public bool CreateFromNCTreeStruct(NCTreeStructW tree, int lRoot, bool bAsync)
		{
			return CreateFromNCTreeStruct(tree, lRoot, null, null);
		}

		public bool CreateFromNCTreeStruct(NCTreeStructW tree, StatusProgressBar bar, bool bAsync)
		{
			return CreateFromNCTreeStruct(tree, 0, null, bar);
		}

		/// <summary>
		/// Only the solids whose machine number is in machineNumbers (all for null).
		/// </summary>
		public bool CreateFromNCTreeStruct(NCTreeStructW tree, int lRoot, List<int> machineNumbers)
		{
			return CreateFromNCTreeStruct(tree, lRoot, machineNumbers, null);
		}

		/// <summary>
		/// Computes the solids below lRoot, adds one view object for each and gives them their
		/// materials. The objects are added to those already held. Returns false when the tree
		/// gave no solid.
		/// </summary>
		private bool CreateFromNCTreeStruct(NCTreeStructW tree, int lRoot, List<int> machineNumbers, StatusProgressBar bar)
		{
			if (tree == null)
				return false;
			int cntBefore = objCollection.Count;
			Control87W.Set53();
			try
			{
				tree.SOLID_Compute(lRoot);
				int cnt = tree.SOLID_CollectionCreate(lRoot);
				if (bar != null && cnt > 0)
				{
					bar.theProgressBar.Minimum = 0;
					bar.theProgressBar.Maximum = cnt;
					bar.theProgressBar.Value = 0;
				}
				for (int i = 0; i < cnt; i++)
				{
					if (machineNumbers != null && !machineNumbers.Contains(tree.SOLID_GetMachineNumber(i)))
						continue;
					objCollection.Add(MBaseObj.CreateFromSolid(tree, i));
					if (bar != null)
						bar.theProgressBar.Value = i + 1;
				}
				UpdateMaterials(tree);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				Control87W.Set64();
			}
			return objCollection.Count > cntBefore;
		}

		/// <summary>
		/// Rebuilds matCollection from the visualisation materials ("VisuMat") of the objects'
		/// tree nodes and sets each object's material item. Objects without one get a plain
		/// default material, so they are still shown.
		/// </summary>
		public void UpdateMaterials(NCTreeStructW tree)
		{
			matCollection.Clear();
			if (tree == null)
				return;
			foreach (MBaseObj obj in objCollection)
			{
				if (!(obj is SolidTesselObj))
					continue;
				string name = string.Empty;
				if (tree.NODE_SetCurrent(obj.mTreeID))
					name = NcTreeUtils.GetAttibuteString(tree, "VisuMat");
				int item = matCollection.FindIndex(m => m.VisuMatName == name);
				if (item < 0)
				{
					SolidObjMaterialW mat = name.Length > 0 ? tree.StandardVisuMatFind(name) : null;
					if (mat == null)
					{
						mat = new SolidObjMaterialW();
						mat.VisuMatName = name;
					}
					matCollection.Add(mat);
					item = matCollection.Count - 1;
				}
				obj.mMaterialItem = (short)(item + 1);
				foreach (SolidTesselSurface sur in obj.mSurfaces)
					sur.mMaterialItem = obj.mMaterialItem;
			}
		}
		#endregion

		#region find and clear
		public void Clear()
		{
			Clear(true);
		}

		/// <summary>
		/// Empties the model. bMaterials also drops the materials.
		/// </summary>
		public void Clear(bool bMaterials)
		{
			objCollection.Clear();
			boxCollection.Clear();
			runningCollection.Clear();
			replaceObjCollection.Clear();
			collisionObjCollection.Clear();
			mMultiCubeObjs.Clear();
			if (bMaterials)
				matCollection.Clear();
		}

		public MBaseObj FindTesselObj(int treeID)
		{
			return objCollection.FindAboutTreeID(treeID);
		}

		/// <summary>
		/// The objects with one of the given tree ids; bOnlyActive leaves out hidden ones.
		/// </summary>
		public MObjCollection FindTesselObjs(bool bOnlyActive, intCollection ids)
		{
			MObjCollection found = new MObjCollection();
			foreach (MBaseObj obj in objCollection)
			{
				if (bOnlyActive && !obj.mIsActiveToView)
					continue;
				foreach (intObj id in ids)
				{
					if (id.mVal == obj.mTreeID)
					{
						found.Add(obj);
						break;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Copies of the objects with surfaces that the line (Org to NewP2) meets; each copy's
		/// mIdentPoint holds the first point from Org where the line meets it (Org itself when
		/// none is found, the line then starting in the solid). The model objects stay as they are.
		/// </summary>
		public MObjCollection FindObjsOnLine(EqRay ray)
		{
			MObjCollection found = new MObjCollection();
			foreach (MBaseObj obj in objCollection)
			{
				SolidTesselObj solid = obj as SolidTesselObj;
				if (solid != null && obj.mIsActiveToView && solid.IntersectionWithLine(ray.Org, ray.NewP2, false))
				{
					MBaseObj hit = obj.Clone();
					hit.mIdentPoint = new EqPlane(solid.IsPenetratesWith(ray) ?? ray.Org, ray.Dir);
					found.Add(hit);
				}
			}
			return found;
		}

		/// <summary>
		/// Removes the object with the tree id from the model and gives the box type it had
		/// (nothing when there was none).
		/// </summary>
		public eBoxTypes DeleteModelObj(int treeID)
		{
			MBaseObj obj = objCollection.FindAboutTreeID(treeID);
			if (obj == null)
				return eBoxTypes.nothing;
			objCollection.Remove(obj);
			return obj.mBoxTyp;
		}

		public bool DeleteTesselObj(int treeID)
		{
			MBaseObj obj = objCollection.FindAboutTreeID(treeID);
			if (obj == null)
				return false;
			return objCollection.Remove(obj);
		}

		/// <summary>
		/// The object replaces the model object with its tree id when the view is refreshed.
		/// </summary>
		public void AddTesselObjToReplaceList(MBaseObj TObj)
		{
			if (TObj == null)
				return;
			replaceObjCollection.Add(TObj);
		}

		public void ClearReplaceObjs()
		{
			replaceObjCollection.Clear();
		}

		public void ClearCollisionObjs()
		{
			collisionObjCollection.Clear();
		}

		public void ClearRunningObjs()
		{
			runningCollection.Clear();
		}
		#endregion

		#region boxes
		public void ClearBoxes()
		{
			boxCollection.Clear();
		}

		public void ClearBoxes(eBoxTypes typ)
		{
			boxCollection.RemoveAll(b => b.mBoxTyp == typ);
		}

		/// <summary>
		/// Adds the box of the given type for the object with the tree id, built by the object
		/// itself. Returns false when there is no such object or it gives no box.
		/// </summary>
		public bool SetBoxElement(eBoxTypes typ, VecXYZ InterPoint, int TreeID, eBorderThickness border)
		{
			MBaseObj obj = objCollection.FindAboutTreeID(TreeID);
			if (obj == null)
				return false;
			MBaseObj box = obj.CreateBoxElement(typ, InterPoint, border);
			if (box == null)
				return false;
			box.mTreeID = TreeID;
			box.mBoxTyp = typ;
			boxCollection.Add(box);
			return true;
		}

		public MBaseObj FindBoxElement(int TreeID)
		{
			return boxCollection.FindAboutTreeID(TreeID);
		}

		public bool DeleteBoxElement(int TreeID)
		{
			return boxCollection.RemoveAll(b => b.mTreeID == TreeID) > 0;
		}

		public bool DeleteBoxElementAboutItem(int item)
		{
			if (item < 0 || item >= boxCollection.Count)
				return false;
			boxCollection.RemoveAt(item);
			return true;
		}

		/// <summary>
		/// Index of the first box of the type whose surface holds the point, or -1.
		/// </summary>
		public int FindBoxElementAboutInterpoint(eBoxTypes typ, VecXYZ InterPoint)
		{
			if (InterPoint == null)
				return -1;
			for (int i = 0; i < boxCollection.Count; i++)
			{
				MBaseObj box = boxCollection[i];
				if (box.mBoxTyp == typ && box.FindSurfaceAboutPoint(InterPoint, 0.0001) != null)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// True when a box stands for the node or for a node above it in the tree.
		/// </summary>
		public bool FindBoxElement_InGroupTo(int TreeID, NCTreeStructW tree)
		{
			foreach (MBaseObj box in boxCollection)
			{
				int id = TreeID;
				while (id >= 0)
				{
					if (box.mTreeID == id)
						return true;
					if (tree == null)
						break;
					id = tree.NODE_GetParentID(id, 1);
				}
			}
			return false;
		}
		#endregion

		#region running objects
		/// <summary>
		/// Shows a cross of size in pixel with a dot at the point P.
		/// </summary>
		public void AddRuningCursorObj(VecXYZ P, int size, Color c)
		{
			if (P == null)
				return;
			CrossObj cross = new CrossObj(P, c);
			cross.crossLengthInPixel = size;
			runningCollection.Add(cross);
			PointObj p = new PointObj(P);
			p.color = c;
			runningCollection.Add(p);
		}

		/// <summary>
		/// Shows a 2D object in the running layer.
		/// </summary>
		public void AddRunning2DWrapper(BeaverDll.View2D.Obj2D obj)
		{
			if (obj == null)
				return;
			runningCollection.Add(new Carrier2DObj(obj));
		}

		/// <summary>
		/// The running objects in 2D, in one group: each is projected with the view matrix of
		/// viewAngles and then placed by transMatrix, the partial's placement on the sheet.
		/// </summary>
		public BeaverDll.View2D.Obj2D ComputeRunnings2D(Matrix43 transMatrix, BeaverDll.View2D.D2DPartialGraphics partial, VisualAngles viewAngles, object view)
		{
			BeaverDll.View2D.Obj2DGroup group = new BeaverDll.View2D.Obj2DGroup();
			Matrix43 mat = viewAngles.GetViewMatrix();
			if (transMatrix != null)
				mat = mat * transMatrix;
			foreach (MBaseObj obj in runningCollection)
			{
				BeaverDll.View2D.Obj2D obj2D = obj.CreateObj2D(mat);
				if (obj2D != null)
					group.Add(obj2D);
			}
			return group;
		}
		#endregion

		#region box of the model
		/// <summary>
		/// Box around the visible objects, in the frame of mat (null: model frame). bWithBoxes also
		/// takes the boxes, withLine is handed to the objects. An empty model gives a unit box at
		/// the origin. ObjectCenter and ObjectRadius are set from it.
		/// </summary>
		public bool ComputeModelBox(Matrix43 mat, ref VecXYZ PMin, ref VecXYZ PMax, bool bWithBoxes, bool withLine)
		{
			PMin = new VecXYZ(1e+16, 1e+16, 1e+16);
			PMax = new VecXYZ(-1e+16, -1e+16, -1e+16);
			bool bFound = false;
			List<MBaseObj> objs = new List<MBaseObj>(objCollection);
			if (bWithBoxes)
				objs.AddRange(boxCollection);
			foreach (MBaseObj obj in objs)
			{
				if (!obj.mIsActiveToView)
					continue;
				MBaseObj o = (mat == null) ? obj : obj.TransformCoordinates(mat);
				if (o != null && o.GetBox(ref PMin, ref PMax, withLine))
					bFound = true;
			}
			if (!bFound)
			{
				PMin = new VecXYZ(0, 0, 0);
				PMax = new VecXYZ(1, 1, 1);
			}
			ObjectCenter = (PMin + PMax) * 0.5;
			ObjectRadius = (float)PMin.GetDistanceTo(PMax);
			return bFound;
		}

		public bool ComputeModelBox(Matrix43 mat, ref VecXYZ PMin, ref VecXYZ PMax, bool bWithBoxes, NCTreeStructW tree)
		{
			return ComputeModelBox(mat, ref PMin, ref PMax, bWithBoxes, false);
		}
		#endregion

		#region pick
		/// <summary>
		/// True when the pick filters leave the object out: it is in the exclusion filter, or a
		/// sole-allowed filter is set and does not hold it.
		/// </summary>
		public bool IsUnPick(MBaseObj obj)
		{
			if (!mParameter.IsObjectValid(obj.mFilterNumber))
				return true;
			if (mParameter.mPickFilter != null && mParameter.mPickFilter.Count > 0)
			{
				foreach (intObj iObj in mParameter.mPickFilter)
				{
					if (iObj.mVal == obj.mFilterNumber)
						return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Picks along the view ray: the nearest surface hit of the objects, or an outline edge
		/// within dMaxDis of the ray that is not behind that hit; an edge end within dMaxDis gives
		/// the end point. The result goes to mParameter; returns the object's tree id or -1.
		/// onlyWithParameterObjs takes only objects that the sole-allowed filter names.
		/// </summary>
		public int PickEdge(MObjCollection objs, EqRay viewRay, double dMaxDis, bool onlyWithParameterObjs)
		{
			mParameter.mPickResultTyp = ePickResults.nothing;
			mParameter.mCurModelEdge = null;
			int hitID = -1, edgeID = -1;
			double hitS = double.MaxValue, edgeS = double.MaxValue;
			VecXYZ hitPoint = null, hitNormal = null, edgePoint = null;
			EqRay edge = null;
			VecXYZ dir = VecXYZ.Normalize(viewRay.Dir.X, viewRay.Dir.Y, viewRay.Dir.Z);
			foreach (MBaseObj obj in objs)
			{
				if (!obj.mIsActiveToView || obj.mSurfaces == null || IsUnPick(obj))
					continue;
				if (onlyWithParameterObjs && (mParameter.mPickFilter == null || mParameter.mPickFilter.Count == 0))
					continue;
				foreach (SolidTesselSurface sur in obj.mSurfaces)
				{
					for (int i = 0; i < sur.mCntTriangles; i++)
					{
						SolidTriangle tri = sur.mArray[i];
						double s;
						if (SolidTesselObj.RayHits(tri, viewRay.Org, dir, out s) && s > 0 && s < hitS)
						{
							hitS = s;
							hitID = obj.mTreeID;
							hitPoint = viewRay.Org + dir * s;
							hitNormal = sur.mNormalVector;
						}
						for (int j = 0; j < 3; j++)
						{
							if (tri.getFlag(j))
								continue;
							double d = 0;
							VecXYZ sounder = null;
							VecXYZ a = tri.getVectorRef(j), b = tri.getVectorRef(j + 1);
							if (ViewRayDistanceToLine(viewRay, a, b, dMaxDis, ref d, ref sounder))
							{
								double es = VecXYZ.Dot(sounder - viewRay.Org, dir);
								if (es < edgeS)
								{
									edgeS = es;
									edgeID = obj.mTreeID;
									edgePoint = sounder;
									edge = new EqRay(true, a, b);
								}
							}
						}
					}
				}
			}
			if (edge != null && edgeS <= hitS + dMaxDis)
			{
				mParameter.mCurModelEdge = edge;
				mParameter.mPickResultTyp = ePickResults.edge;
				if (edgePoint.GetDistanceTo(edge.Org) < dMaxDis)
				{
					edgePoint = new VecXYZ(edge.Org);
					mParameter.mPickResultTyp = ePickResults.edge_point;
				}
				else if (edgePoint.GetDistanceTo(edge.NewP2) < dMaxDis)
				{
					edgePoint = new VecXYZ(edge.NewP2);
					mParameter.mPickResultTyp = ePickResults.edge_point;
				}
				mParameter.mCurModelPoint = edgePoint;
				mParameter.mCurInterPoint = new EqPlane(edgePoint, (hitNormal != null && edgeID == hitID) ? hitNormal : dir * -1.0);
				mParameter.mCurrentTreeID = edgeID;
				return edgeID;
			}
			if (hitID >= 0 || hitPoint != null)
			{
				mParameter.mPickResultTyp = ePickResults.solid;
				mParameter.mCurModelPoint = hitPoint;
				mParameter.mCurInterPoint = new EqPlane(hitPoint, hitNormal);
				mParameter.mCurrentTreeID = hitID;
				return hitID;
			}
			return -1;
		}

		/// <summary>
		/// Nearest points of the view ray (a line through Org along Dir) and the segment P1-P2.
		/// Returns true when they are closer than dMaxDis; dDist is their distance and sounder the
		/// point on the segment.
		/// </summary>
		public static bool ViewRayDistanceToLine(EqRay viewRay, VecXYZ P1, VecXYZ P2, double dMaxDis, ref double dDist, ref VecXYZ sounder)
		{
			VecXYZ u = viewRay.Dir;
			VecXYZ v = P2 - P1;
			VecXYZ w = P1 - viewRay.Org;
			double a = VecXYZ.Dot(u, u), b = VecXYZ.Dot(u, v), c = VecXYZ.Dot(v, v);
			double d = VecXYZ.Dot(u, w), e = VecXYZ.Dot(v, w);
			double den = a * c - b * b;
			double t;
			if (c < 1e-12)
				t = 0;
			else if (Math.Abs(den) < 1e-12)
				t = 0;
			else
				t = (a * e - b * d) / den * -1.0;
			if (t < 0) t = 0;
			if (t > 1) t = 1;
			sounder = P1 + v * t;
			VecXYZ onRay = (a < 1e-12) ? new VecXYZ(viewRay.Org) : viewRay.Org + u * (VecXYZ.Dot(sounder - viewRay.Org, u) / a);
			dDist = onRay.GetDistanceTo(sounder);
			return dDist < dMaxDis;
		}
		#endregion

		#region 2D views
		// Stand-ins for the native geometry kernel: hidden surfaces, hidden lines and sections
		// are computed by the kernel, which this build does not have. ComputeHiddenSurface
		// projects the outline edges of the model's solids into the view without removing hidden
		// edges, ComputeHiddenSurfaceOfBoxes those of the boxes; the other methods add nothing
		// to the model; the replace-list, surface, section and face methods work through them
		// and through the tree's solids.

		public BeaverDll.View2D.Obj2DList ComputeHiddenSurface(BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, Matrix43 transMatrix, VisualAngles viewAngles,
			DisplayFilter componentFilter = null, DisplayFilter layerFilter = null, longCollectionW ids = null, bool onLayout = true)
		{
			return Project(objCollection, transMatrix, viewAngles, obj => (ids == null || ids.Find(obj.mTreeID) >= 0)
				&& (componentFilter == null || componentFilter.TestShow(obj, obj.mFilterNumber, obj.mWallLayerNumber, obj.mTreeID, null)));
		}

		/// <summary>
		/// The objects of objs that take accepts, projected into the view (viewAngles, then transMatrix).
		/// Each 2D object drawn from the model carries the numbers of its model object (tree id,
		/// filter, layers), which the automatic scale, the exports and the print read.
		/// </summary>
		private static BeaverDll.View2D.Obj2DList Project(System.Collections.IEnumerable objs, Matrix43 transMatrix, VisualAngles viewAngles, Predicate<MBaseObj> take)
		{
			BeaverDll.View2D.Obj2DList objs2D = new BeaverDll.View2D.Obj2DList();
			Matrix43 mat = viewAngles != null ? viewAngles.GetViewMatrix() : transMatrix;
			if (viewAngles != null && transMatrix != null)
				mat = mat * transMatrix;
			foreach (MBaseObj obj in objs)
			{
				if (!take(obj))
					continue;
				BeaverDll.View2D.Obj2D obj2D = obj.CreateObj2D(mat ?? Matrix43.Init());
				if (obj2D == null)
					continue;
				obj2D.mTreeID = obj.mTreeID;
				if (obj.mTag == null)
					obj2D.CopyBaseData(obj);
				objs2D.Add(obj2D);
			}
			return objs2D;
		}

		public BeaverDll.View2D.Obj2DList ComputeHiddenSurface(BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, Matrix43 transMatrix, VisualAngles viewAngles, bool onLayout)
		{
			return ComputeHiddenSurface(graphics, displayMode, transMatrix, viewAngles, null, null, null, onLayout);
		}

		/// <summary>
		/// The 2D objects of the parts in the replace list are computed again: those of their tree
		/// ids in objs2D give way to the hidden surface of the parts alone.
		/// </summary>
		public void ComputeHiddenSurfaceOfReplaceObjs(BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, Matrix43 transMatrix, VisualAngles viewAngles,
			BeaverDll.View2D.Obj2DList objs2D, DisplayFilter componentFilter = null, DisplayFilter layerFilter = null)
		{
			longCollectionW ids = ReplaceObjIDs(objs2D);
			if (ids == null)
				return;
			objs2D.AddRange(ComputeHiddenSurface(graphics, displayMode, transMatrix, viewAngles, componentFilter, layerFilter, ids));
		}

		/// <summary>
		/// Tree ids of the replace list, with their 2D objects taken out of objs2D; null when there
		/// is nothing to replace.
		/// </summary>
		private longCollectionW ReplaceObjIDs(BeaverDll.View2D.Obj2DList objs2D)
		{
			if (objs2D == null || replaceObjCollection.Count == 0)
				return null;
			longCollectionW ids = new longCollectionW(0);
			List<int> treeIDs = new List<int>();
			foreach (MBaseObj obj in replaceObjCollection)
			{
				if (obj.mTreeID < 0 || treeIDs.Contains(obj.mTreeID))
					continue;
				treeIDs.Add(obj.mTreeID);
				ids.Add(obj.mTreeID);
			}
			objs2D.RemoveAll(o => o != null && treeIDs.Contains(o.mTreeID));
			return ids;
		}

		/// <summary>
		/// The boxes (selected parts) projected into the view as ComputeHiddenSurface does with the
		/// solids; the 2D objects carried in the list the views add themselves.
		/// </summary>
		public BeaverDll.View2D.Obj2DList ComputeHiddenSurfaceOfBoxes(BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, Matrix43 transMatrix, VisualAngles viewAngles)
		{
			return Project(boxCollection, transMatrix, viewAngles, obj => !(obj is Carrier2DObj));
		}

		/// <summary>
		/// The parts of ids (all for null) that lie wholly or partly between the cut plane through
		/// cutOrigin and depth behind it in the view, projected as ComputeHiddenSurface does.
		/// The stand-in has no booleans: the parts are drawn uncut.
		/// </summary>
		public BeaverDll.View2D.Obj2DList ComputeSectionalDrawingAndHiddenSurface(BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, longCollectionW ids,
			DisplayFilter filter, VecXYZ cutOrigin, VisualAngles viewAngles, double depth)
		{
			Matrix43 mat = viewAngles.GetViewMatrix();
			double zCut = mat.MultPoint(cutOrigin).Z;
			longCollectionW cutIDs = new longCollectionW(0);
			foreach (MBaseObj obj in objCollection)
			{
				VecXYZ PMin = new VecXYZ(1e+16, 1e+16, 1e+16), PMax = new VecXYZ(-1e+16, -1e+16, -1e+16);
				if ((ids == null || ids.Find(obj.mTreeID) >= 0) && obj.TransformCoordinates(mat).GetBox(ref PMin, ref PMax, false)
					&& PMin.Z <= Math.Max(zCut, zCut - depth) && PMax.Z >= Math.Min(zCut, zCut - depth))
					cutIDs.Add(obj.mTreeID);
			}
			return ComputeHiddenSurface(graphics, displayMode, null, viewAngles, filter, null, cutIDs);
		}

		/// <summary>
		/// As ComputeHiddenSurfaceOfReplaceObjs, for the section at cutOrigin with its depth.
		/// </summary>
		public void ComputeSectionalDrawingAndHiddenSurfaceOfReplaceObjs(BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, VecXYZ cutOrigin, VisualAngles viewAngles,
			double depth, BeaverDll.View2D.Obj2DList objs2D)
		{
			longCollectionW ids = ReplaceObjIDs(objs2D);
			if (ids == null)
				return;
			objs2D.AddRange(ComputeSectionalDrawingAndHiddenSurface(graphics, displayMode, ids, null, cutOrigin, viewAngles, depth));
		}

		/// <summary>
		/// The drawing of the parts ids (all for null) that pass filter, seen through viewMatrix, as
		/// ComputeHiddenSurface gives it; bOnlyReplace computes those of the replace list again in
		/// objs2D. The stand-in keeps the hidden edges, whatever bWithHidden.
		/// </summary>
		public void ComputeSurface2D(ref BeaverDll.View2D.Obj2DList objs2D, BeaverDll.View2D.D2DMultyGraphics graphics, eDisplayModes displayMode, Matrix43 viewMatrix,
			longCollectionW ids = null, DisplayFilter filter = null, bool bWithHidden = false, bool bOnlyReplace = false, NCTreeStructW tree = null)
		{
			if (objs2D == null)
				objs2D = new BeaverDll.View2D.Obj2DList();
			if (bOnlyReplace)
				ComputeHiddenSurfaceOfReplaceObjs(graphics, displayMode, viewMatrix, null, objs2D, filter);
			else
				objs2D = ComputeHiddenSurface(graphics, displayMode, viewMatrix, null, filter, null, ids);
		}

		/// <summary>
		/// The edge polylines of the hidden surface: the outline edges of each triangle group
		/// become polylines of its part, the other objects stay. The kernel removes the hidden
		/// parts of the lines; the stand-in keeps them all.
		/// </summary>
		public static BeaverDll.View2D.Obj2DList ComputeHiddenline(BeaverDll.View2D.Obj2DList objs2D)
		{
			BeaverDll.View2D.Obj2DList lines = new BeaverDll.View2D.Obj2DList();
			foreach (BeaverDll.View2D.Obj2D obj in objs2D)
			{
				if (!(obj is BeaverDll.View2D.Obj2DTriangleGroup))
				{
					lines.Add(obj);
					continue;
				}
				foreach (LineXY edge in obj.GetDrawingLines())
				{
					PolygonW points = new PolygonW();
					points.Add(new PolyPointW(edge.mP1.X, edge.mP1.Y));
					points.Add(new PolyPointW(edge.mP2.X, edge.mP2.Y));
					BeaverDll.View2D.Obj2DPolyline line = new BeaverDll.View2D.Obj2DPolyline(points);
					line.CopyBaseData(obj);
					lines.Add(line);
				}
			}
			return lines;
		}

		/// <summary>
		/// The faces of the part id that look in direction, from the tessellation of its solids,
		/// scaled by dTolerance and placed by mat; each face goes to faces.
		/// </summary>
		public static void CreateFaceList(NCTreeStructW tree, int id, Matrix43 mat, VecXYZ direction, double dTolerance, List<TFace> faces)
		{
			if (tree == null || faces == null || !tree.SOLID_Compute(id))
				return;
			int cnt = tree.SOLID_CollectionCreate(id);
			for (int i = 0; i < cnt; i++)
			{
				TesselSolidObjW tesselObj = new TesselSolidObjW();
				if (!tree.SOLID_Tessel(i, tesselObj))
					continue;
				TFace face = TFace.CreateFaceObj(tesselObj, mat, direction, dTolerance);
				if (face != null && face.Triangles.Count > 0)
					faces.Add(face);
			}
		}

		/// <summary>
		/// The cubes that show the part offsets ("PO" of a part: the four offsets in mm at its sides
		/// 1 left +Y, 2 bottom -Z, 3 right -Y, 4 top +Z): the part's box along its length, widened
		/// by them, one MultiCubeObj per part with the part's tree id. The cubes of the parts ids
		/// are built again; an empty ids takes all parts of the model, no ids the parts of the
		/// replace list, or all for bReplace (a full refresh).
		/// </summary>
		public void CreatePartOffsetCubes(NCTreeStructW tree, bool bReplace, longArrayW ids = null)
		{
			List<int> parts = new List<int>();
			bool bAll = ids == null ? bReplace : ids.Count == 0;
			if (ids != null)
			{
				for (int i = 0; i < ids.Count; i++)
					parts.Add(ids.ItemVal(i));
			}
			if (bAll)
			{
				mMultiCubeObjs.Clear();
				foreach (MBaseObj obj in objCollection)
					parts.Add(obj.mTreeID);
			}
			if (ids == null)
			{
				foreach (MBaseObj obj in replaceObjCollection)
					parts.Add(obj.mTreeID);
			}
			mMultiCubeObjs.RemoveAll(c => parts.Contains(c.mId));
			VecXYZ[] cube = new VecXYZ[8];
			foreach (int id in parts)
			{
				string po = tree.NODE_AttribGet("PO", id);
				if (po == null || mMultiCubeObjs.Exists(c => c.mId == id))
					continue;
				string[] o = po.Split(';');
				double o1 = double.Parse(o[0]) * 0.1, o2 = double.Parse(o[1]) * 0.1, o3 = double.Parse(o[2]) * 0.1, o4 = double.Parse(o[3]) * 0.1;
				double lx = tree.NODE_ParameterGet(id, "LX");
				for (int i = 0; i < 8; i++)
					cube[i] = new VecXYZ(((i + 1) & 2) == 0 ? 0.0 : lx, (i & 2) == 0 ? -0.5 : 0.5, i < 4 ? -0.5 : 0.5);
				Matrix43[] matrices = { Matrix43.Translation(0.0, (o1 - o3) * 0.5, (o4 - o2) * 0.5) };
				mMultiCubeObjs.Add(new MultiCubeObj(id, new Matrix43(tree.NODE_GetMatrix(id)), cube, matrices,
					new double[] { tree.NODE_ParameterGet(id, "WY") + o1 + o3 }, new double[] { tree.NODE_ParameterGet(id, "HZ") + o2 + o4 }, 1));
			}
		}
		#endregion

		/// <summary>
		/// Copy of the lists; the objects and materials themselves are shared.
		/// </summary>
		public D3DSolidModel Clone()
		{
			D3DSolidModel model = new D3DSolidModel();
			model.objCollection.AddRange(objCollection);
			model.matCollection.AddRange(matCollection);
			model.boxCollection.AddRange(boxCollection);
			model.runningCollection.AddRange(runningCollection);
			model.replaceObjCollection.AddRange(replaceObjCollection);
			model.collisionObjCollection.AddRange(collisionObjCollection);
			model.mMultiCubeObjs.AddRange(mMultiCubeObjs);
			model.mParameter = new PickParameter(mParameter);
			model.mbViewArrangingObjs2d = mbViewArrangingObjs2d;
			model.ObjectRadius = ObjectRadius;
			model.ObjectCenter = new VecXYZ(ObjectCenter);
			return model;
		}
	}
}
