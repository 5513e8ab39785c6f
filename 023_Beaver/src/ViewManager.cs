/*
 * ViewManager sits between the MDI parent form and its child views. It adds, finds and removes
 * selection boxes in the shared D3DModelCache, and it sends refresh and discard requests either to
 * every MDI child and exported view or to the active child alone. It also deletes NC-tree branches
 * while recording undo entries. Most methods share state reached through MDI: the cache's
 * boxCollection (the current selection), objCollection (all tessellated solids) and
 * replaceObjCollection (solids changed since the last view update). The NC tree keeps a
 * current-node cursor, so many calls set a node current before reading its machine number, parent
 * or attributes, and that order matters. The last part rebuilds saved view windows from view nodes
 * in the tree by switching on their machine number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using Beaver.Undo;
using Beaver.Commands;
using MCppLink;
using System.IO;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Forms;
using Beaver.Forms.Defaults;
using Beaver.Forms.Generell;
using Beaver.Common;
using System.Threading.Tasks;
using Beaver.SectionDrawing2D;
using Beaver.Intern.Views;
using BeaverDll.View3D.XModel;

namespace Beaver
{

    // get all code to view
    public class ViewManager
    {
        #region members
        /// <summary>
        /// Owning MDI parent form. Every member reaches the model cache, the NC tree, the child
        /// windows, the menus and the string tables through it, so it must be non-null before any
        /// instance method runs.
        /// </summary>
        private MDIParent MDI;
        public bool mIsDisposed;
        public bool mPermitToRefresh = true;
        #endregion

        /// <summary>
        /// Only stores the owner. Nothing is read from the form here, so the form may still be
        /// initialising when the manager is built.
        /// </summary>
        public ViewManager(MDIParent mdi)
        {
            this.MDI = mdi;
        }
        
        #region solid objects

        /// <summary>
        /// True when the cache holds a box for this tree ID. The search itself happens in
        /// D3DModelCache.FindBoxElement, which returns the box object or null.
        /// </summary>
        public bool FindBoxElement(int TreeID)
        {
            return MDI.D3DModelCache.FindBoxElement(TreeID) != null;
        }

        /// <summary>
        /// Forwards to the cache, which decides what counts as a match and reports whether anything
        /// was removed.
        /// </summary>
        public bool DeleteBoxElement(int TreeID)
        {
            return MDI.D3DModelCache.DeleteBoxElement(TreeID);
        }

        /// <summary>
        /// Searches the 2D box list of one child view by reference identity, not by tree ID, from
        /// the last entry backwards. The child's graphics2D must be a D2DGraphics, otherwise the
        /// cast throws before the search starts.
        /// </summary>
        public bool FindBoxElement(ChildViewBase child, Obj2D objRef)
        {
            List<Obj2D> boxObjs = ((D2DGraphics)child.graphics2D).TheBoxObjs;
            for (int index = boxObjs.Count - 1; index >= 0; --index)
            {
                if (boxObjs[index] == objRef)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a 2D object's box from both the cache's boxCollection and the child's own 2D box
        /// list. The entry is taken out of boxCollection at the position the object holds in the 2D
        /// list, so this relies on the two lists holding matching entries at the same positions. It
        /// returns false when the reference is not found.
        /// </summary>
        public bool DeleteBoxElement(ChildViewBase child, Obj2D objRef)
        {
            List<Obj2D> boxObjs = ((D2DGraphics)child.graphics2D).TheBoxObjs;
            for (int index = boxObjs.Count - 1; index >= 0; --index)
            {
                if (boxObjs[index] == objRef)
                {
                    // The position has to be read before the 2D list is shortened on the next
                    // line. After Remove, every later entry moves down by one and IndexOf would
                    // point at a different box.
                    MDI.D3DModelCache.boxCollection.RemoveAt(boxObjs.IndexOf(boxObjs[index]));
                    boxObjs.Remove(boxObjs[index]);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Convenience overload for boxes that have no 2D object attached; it passes null for obj2
        /// to the full overload.
        /// </summary>
        public bool SetBoxElement(eBoxTypes typ, VecXYZ InterPoint, int TreeID)
        {
            return SetBoxElement(typ, InterPoint, TreeID, null);
        }

        /// <summary>
        /// Decides what kind of selection marker to create and where to store it. The branches are
        /// tried in order: a 2D object without a tree ID is wrapped as a Carrier2DObj; BOX_CROSS
        /// adds a cross to the running collection; BOX_GROUP computes one bounding cube over the
        /// faces of a node's group; every other request asks the node's tessellated object for its
        /// own box. It returns true when something was added, and false on no match or on any
        /// exception.
        /// </summary>
        public bool SetBoxElement(eBoxTypes typ, VecXYZ InterPoint, int TreeID, Obj2D obj2)
        {
            try
            {
                // A negative mTreeID marks a 2D-only object with no node in the NC tree, so it is
                // boxed as a carrier regardless of typ. The remaining branches apply only to
                // tree-bound requests.
                if (obj2 != null && obj2.mTreeID < 0)
                {
                    // The carrier is appended first so that the next block can reach it as the
                    // last element of boxCollection when it sets its ident plane.
                    MDI.D3DModelCache.boxCollection.Add(new Carrier2DObj(obj2));
                    if (typ == eBoxTypes.BOX_HORI && obj2 is Line2D)
                    {
                        Line2D line = (Line2D)obj2;
                        // The line's start point and direction are mapped back out of the
                        // partial's coordinate system through its inverse transform before the
                        // plane is built, so the plane lies in model space.
                        VecXYZ p = line.mPartialRef.mTransMatrixInv.MultPoint(line.mP1);
                        VecXYZ n = line.mPartialRef.mTransMatrixInv.MultPoint(line.mP2) - p;
                        // The plane normal is the line direction turned a quarter turn, (-n.Y,
                        // n.X), mapped through the inverse view matrix of the active child. For
                        // example, a direction of (2, 0) gives (0, 2). The active child must be a
                        // ChildViewBase2D here, or the cast throws and the method returns false
                        // after logging.
                        Matrix43 mat = Matrix43.Invert(((ChildViewBase2D)MDI.ActiveChild).GetVisualAngles().GetViewMatrix());
                        MDI.D3DModelCache.boxCollection[MDI.D3DModelCache.boxCollection.Count - 1].mIdentPoint =
                            new EqPlane(p, mat.MultPoint(-n.Y, n.X));
                    }
                    return true;
                }
                else if (typ == eBoxTypes.BOX_CROSS)
                {
                    MDI.D3DModelCache.runningCollection.Add(new CrossObj(InterPoint));
                    return true;
                }
                else if (typ == eBoxTypes.BOX_GROUP)
                {
                    // The extremes start inverted at ±1e16 so that any real coordinate lies inside
                    // them. Both vectors are passed by reference to each face's GetBox call in the
                    // counting loop below.
                    VecXYZ min = new VecXYZ(1.0e16, 1.0e16, 1.0e16);
                    VecXYZ max = new VecXYZ(-1.0e16, -1.0e16, -1.0e16);
                    NCTreeStructW ncTree = MDI.project.NcTree;
                    // Nodes with machine number 41010 or 80121 are boxed as clicked. Any other
                    // node is first lifted to its nearest ancestor carrying one of the listed stop
                    // machine numbers.
                    switch (ncTree.NODE_GetMachineNumber(TreeID))
                    {
                        case 41010:
                        case 80121:
                            break;
                        default:
                            longArrayW StopIDs = new longArrayW();
                            StopIDs.Add(20001);
                            StopIDs.Add(41010);
                            StopIDs.Add(80260);
                            StopIDs.Add(80121);
                            StopIDs.Add(80240);
                            StopIDs.Add(80513);
                            StopIDs.Add(80232);
                            // NODE_FindParent reports -1 when no ancestor matches. In that case
                            // the clicked tree ID is kept.
                            int temp = ncTree.NODE_FindParent(TreeID, StopIDs);
                            if (temp != -1) TreeID = temp;
                            // If the node sits under an ancestor with machine number 80267, a
                            // second click acts as a toggle: an existing box for that ancestor is
                            // removed and the views are refreshed. Otherwise the user is asked,
                            // and Yes widens the selection to the whole ancestor.
                            int sectionID = ncTree.NODE_FindParent(TreeID, 80267); // section ?
                            if (sectionID > 0)
                            {
                                MBaseObj obj1 = MDI.D3DModelCache.boxCollection.FindAboutTreeID(sectionID);
                                if (obj1 != null)
                                {
                                    MDI.D3DModelCache.boxCollection.Remove(obj1);
                                    this.RefreshBoxes();
                                    // False here means the group was deselected, not that boxing
                                    // failed; callers cannot tell the two apart from the return
                                    // value alone.
                                    return false;
                                }
                                else
                                {
                                    // The question text comes from the string table under the
                                    // given key. With No, TreeID keeps its earlier value and only
                                    // that branch is boxed.
                                    string question = MDI.StrMan.FindStringByKey("SellFullStaire");
                                    if (MessageBoxEx.Show(question, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        TreeID = sectionID;
                                }
                            }
                            break;
                    }

                    // The group's faces are its child tree IDs. When none come back, the lookup is
                    // retried restricted to machine number 70102. An empty or null result ends the
                    // request with false.
                    longCollectionW faceIDs = ncTree.BOUGH_GetTreeIDs(TreeID);
                    if (faceIDs == null)
                        faceIDs = ncTree.BOUGH_GetTreeIDs(TreeID, 70102, 70102);
                    if (faceIDs == null || faceIDs.GetCount() <= 0)
                        return false;
                    // The first face's filter number decides how the individual faces are marked
                    // before the bounding cube is made. For 70031 only the first face is sent back
                    // through this method as BOX_FACE; for 70101 every face is. The results of
                    // those recursive calls are not checked.
                    MBaseObj firstObj = MDI.D3DModelCache.FindTesselObj(faceIDs.GetItem(0));
                    if (firstObj != null)
                    {
                        if (firstObj.mFilterNumber == 70031)
                            SetBoxElement(eBoxTypes.BOX_FACE, InterPoint, firstObj.mTreeID);
                        else if (firstObj.mFilterNumber == 70101)
                        {
                            for (int i = 0; i != faceIDs.GetCount(); i++)
                            {
                                SetBoxElement(eBoxTypes.BOX_FACE, InterPoint, faceIDs.GetItem(i));
                            }
                        }
                    }

                    // cnt counts the faces that actually delivered a bounding box. If none did,
                    // min and max still hold the sentinels, and the method returns false instead
                    // of building a cube from them.
                    int cnt = 0;
                    int faceCount = faceIDs.GetCount();
                    for (int i = 0; i != faceCount; i++)
                    {
                        MBaseObj faceObj = MDI.D3DModelCache.FindTesselObj(faceIDs.GetItem(i));
                        if (faceObj != null && faceObj.GetBox(ref min, ref max, true))
                        {
                            cnt++;
                        }
                    }
                    if (cnt <= 0)
                        return false;
                    // The extents are the box sizes along each axis. The cube origin is placed at
                    // min.X, but at the middle of Y and Z. For example, min (0,0,0) and max
                    // (4,2,6) give sizes 4, 2, 6 and a translation of (0, 1, 3).
                    double x = max.X - min.X;
                    double y = max.Y - min.Y;
                    double z = max.Z - min.Z;
                    MBaseObj selectionBox = SolidTesselObj.CreateSelectionBox(Matrix43.Translation(min.X, min.Y + (y * 0.5), min.Z + (z * 0.5)), x, y, z, MDI.mProject.defaultValues.mBorderThickness);
                    if (selectionBox == null)
                        return false;
                    // The cube is stamped with the group's tree ID, the BOX_CUBE type and filter
                    // number 20001. IsGroupResolvingPosibility later looks for that same filter
                    // number to detect group selections.
                    selectionBox.mTreeID = TreeID;
                    selectionBox.mBoxTyp = eBoxTypes.BOX_CUBE;
                    selectionBox.mFilterNumber = 20001;
                    MDI.D3DModelCache.boxCollection.Add(selectionBox);
                    return true;
                }

                // The general path: the node's own tessellated object. If the cache has none,
                // nothing is added and the method returns false.
                MBaseObj TObj = MDI.D3DModelCache.FindTesselObj(TreeID);
                if (TObj != null)
                {
                    // Objects with filter number 82004 are never boxed.
                    if (TObj.filterNumber == 82004)
                    {
                        return false;
                    }

                    // Type remapping applies only to tree objects (no 2D object) requested as
                    // BOX_FACE or BOX_TESTSEL. Any other requested type is passed to
                    // CreateBoxElement as given.
                    if (obj2 == null)
                    {
                        if (typ == eBoxTypes.BOX_FACE || typ == eBoxTypes.BOX_TESTSEL)
                        {
                            switch (TObj.mFilterNumber)
                            {
                                // For 70031 every child of the nearest 20001 ancestor gets its own
                                // cube. TObj is reassigned to each child in turn, and the method
                                // returns true even when no cube could be created.
                                case 70031:
                                    {
                                        typ = eBoxTypes.BOX_CUBE;
                                        int layerNode = MDI.NcTree.NODE_FindParent(TreeID, 20001);
                                        longCollectionW layerTreeIdChilds = MDI.NcTree.BOUGH_GetTreeIDs(layerNode);
                                        for (int i = 0; i < layerTreeIdChilds.GetCount(); i++)
                                        {
                                            int layerTreeID = layerTreeIdChilds.GetItem(i);
                                            TObj = MDI.D3DModelCache.FindTesselObj(layerTreeID);
                                            MBaseObj newBoxElement = TObj.CreateBoxElement(typ, InterPoint, MDI.mProject.defaultValues.mBorderThickness);
                                            if (newBoxElement != null)
                                            {
                                                newBoxElement.mTreeID = layerTreeID;
                                                MDI.D3DModelCache.boxCollection.Add(newBoxElement);
                                            }
                                        }
                                        return true;
                                    }
                                // These filter numbers are always marked with a whole cube instead
                                // of a face outline.
                                case 41010:
                                case 70001:
                                case 70011:
                                case 70012:
                                case 70013:
                                case 70101:
                                case 80121:
                                case 80240:
                                case 80501:
                                    typ = eBoxTypes.BOX_CUBE;
                                    break;
                                // These filter numbers are marked as BOX_PART. Filter numbers not
                                // listed keep the requested face or test-select type.
                                case 70009:
                                case 70010:
                                case 70021:
                                    typ = eBoxTypes.BOX_PART;
                                    break;
                            }
                        }
                    }
                    // The tessellated object builds its own box shape using the project's border
                    // thickness. The tree ID is set on the copy so that later lookups by tree ID
                    // find this box.
                    MBaseObj newElement = TObj.CreateBoxElement(typ, InterPoint, MDI.mProject.defaultValues.mBorderThickness);
                    if (newElement != null)
                    {
                        newElement.mTreeID = TreeID;
                        MDI.D3DModelCache.boxCollection.Add(newElement);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast of the active child, is logged and
                // reported as false. A carrier added before the failure stays in boxCollection.
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Always requests a BOX_CUBE at the origin point through the cache's own SetBoxElement.
        /// This skips the grouping and type remapping of the overload above.
        /// </summary>
        public bool SetBoxElement(int TreeID)
        {
            return MDI.D3DModelCache.SetBoxElement(eBoxTypes.BOX_CUBE, new VecXYZ(), TreeID, MDI.mProject.defaultValues.mBorderThickness);
        }

        /// <summary>
        /// Forwards to the cache. The returned int comes from
        /// D3DModelCache.FindBoxElementAboutInterpoint unchanged.
        /// </summary>
        public int FindBoxElementAboutInterpoint(eBoxTypes typ, VecXYZ InterPoint)
        {
            return MDI.D3DModelCache.FindBoxElementAboutInterpoint(typ, InterPoint);
        }

        /// <summary>
        /// Forwards to the cache; item is passed through as given.
        /// </summary>
        public bool DeleteBoxElementAboutItem(int item)
        {
            return MDI.D3DModelCache.DeleteBoxElementAboutItem(item);
        }

        /// <summary>
        /// Removes a node's solid from the model cache. Unless the removed object's box type was
        /// BOX_CUBE, a placeholder MBaseObj carrying the tree ID and that type is queued in the
        /// replace list, which RefreshSolidModel hands to the views.
        /// </summary>
        public void DeleteTesselObj(int treeID)
        {
            eBoxTypes typ = MDI.D3DModelCache.DeleteModelObj(treeID);
            if (typ != eBoxTypes.BOX_CUBE)
            {
                MDI.D3DModelCache.AddTesselObjToReplaceList(new MBaseObj(treeID, typ));
            }
        }

        /// <summary>
        /// Deletes one branch: first its tessellated objects, then the node itself from the NC
        /// tree, and, when delJoints holds, the connected nodes whose solids are then rebuilt. The
        /// result is true unless an exception occurs. Steps finished before an exception stay done.
        /// </summary>
        public bool DeleteBough(int treeID, bool doAsk = true, bool delJoints = true)
        {
            try
            {
                // Connected IDs are collected before anything is deleted, because the branch they
                // are connected to is gone after BOUGH_Delete.
                longArrayW comIDs = MDI.NcTree.BOUGH_GetComNodeIDs(treeID);
                longArrayW conIDs = null;
                if (delJoints) conIDs = MDI.NcTree.BOUGH_GetConnectedIDs(treeID, true);
                // Which solids are removed depends on the node: all component nodes when the tree
                // reports any; otherwise the node itself when its machine number is 70102;
                // otherwise its 70102 descendants when it is a 20001 node.
                if (comIDs != null)
                {
                    for (int i = 0; i != comIDs.Count; i++)
                    {
                        DeleteTesselObj(comIDs.ItemVal(i));
                    }
                }
                else if (MDI.NcTree.NODE_GetMachineNumber(treeID) == 70102)
                {
                    DeleteTesselObj(treeID);
                }
                else if (MDI.NcTree.NODE_GetMachineNumber(treeID) == 20001)
                {
                    comIDs = MDI.NcTree.BOUGH_GetTreeIDArray(treeID, 70102, 70102);
                    if (comIDs != null)
                    {
                        for (int i = 0; i != comIDs.Count; i++)
                        {
                            DeleteTesselObj(comIDs.ItemVal(i));
                        }
                    }
                }
                {
                    // With doAsk set, the caller's delJoints value is replaced by the user's
                    // answer. When no connected nodes exist, AreConnectedIdsToDelete returns true
                    // without asking.
                    if (doAsk) delJoints = AreConnectedIdsToDelete(conIDs);
                    if (conIDs != null && delJoints)
                    {
                        conIDs.Revise();
                        conIDs.Revise(comIDs);
                        for (int i = 0; i != conIDs.Count; i++)
                        {
                            // The connected nodes' old solids are dropped before the tree
                            // deletion. Afterwards they are recomputed from the changed tree, so
                            // the views do not keep geometry that still shows the deleted branch.
                            MDI.view.DeleteBoughObjects(conIDs.ItemVal(i));
                        }
                        // The branch is removed with joint deletion requested. Each connected
                        // node's solids are then rebuilt from SOLID_CollectionCreate, and every
                        // new object goes into both the solid list and the replace list through
                        // AddTesselObj.
                        MDI.NcTree.BOUGH_Delete(treeID, true, delJoints);
                        for (int i = 0; i != conIDs.Count; i++)
                        {
                            MDI.NcTree.SOLID_Compute(conIDs.ItemVal(i));
                            int solidCount = MDI.NcTree.SOLID_CollectionCreate(conIDs.ItemVal(i));
                            for (int j = 0; j != solidCount; j++)
                                AddTesselObj(MBaseObj.CreateFromSolid(MDI.NcTree, j));
                        }
                    }
                    else
                    {
                        // Without joint deletion the connected nodes are neither touched nor
                        // recomputed; only the branch itself is removed.
                        MDI.NcTree.BOUGH_Delete(treeID, true, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Decides whether connected nodes should be deleted together with a branch. It returns
        /// true, meaning delete, unless some connected node with machine number 70015 or 60003 has
        /// a joint with more than two nodes; only then is the user asked, and the answer decides.
        /// Exceptions are logged and also yield true.
        /// </summary>
        private bool AreConnectedIdsToDelete(longArrayW conIDs)
        {
            try
            {
                if (conIDs == null) return true;
                bool hasNodes = false;
                for (int i = 0; i < conIDs.Count; i++)
                {
                    int machNumber = MDI.NcTree.NODE_GetMachineNumber(conIDs.ItemVal(i));
                    // For each candidate the joint is made current first. JOINT_GetCnt is called
                    // before JOINT_GetCntNodes on that current joint, and the count of nodes is
                    // then compared with 2.
                    if (machNumber == 70015 || machNumber == 60003)
                    {
                        int jointID = MDI.NcTree.NODE_GetJointID(conIDs.ItemVal(i));
                        if (MDI.NcTree.JOINT_SetAsCurrent(jointID))
                        {
                            MDI.NcTree.JOINT_GetCnt();
                            if (MDI.NcTree.JOINT_GetCntNodes() > 2)
                            {
                                hasNodes = true;
                                break;
                            }
                        }
                    }
                }
                // One qualifying joint is enough: the scan stops at the first match and a single
                // yes/no question covers all connected nodes.
                if (hasNodes)
                {
                    string text = "Sollen verknüpfte Maschineneinheiten auch entfernt werden?";
                    return MessageBoxEx.Show(text, MDI.StrMan.FindStringByKey("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }            
            return true;
        }

        /// <summary>
        /// A narrower form of the solid removal in DeleteBough. Only component nodes are handled;
        /// the 70102 and 20001 fallbacks are not. It returns false when the tree reports no
        /// component nodes, and the tree itself is left unchanged.
        /// </summary>
        public bool DeleteBoughObjects(int treeID)
        {
            longArrayW comIDs = MDI.NcTree.BOUGH_GetComNodeIDs(treeID);
            if (comIDs != null)
            {
                for (int i = 0; i != comIDs.Count; i++)
                {
                    DeleteTesselObj(comIDs.ItemVal(i));
                }
                return true;
            }
            return false;
        }
		
		/// <summary>
		/// Recomputes the solids of a node and adds each non-null result to both the solid list and
		/// the replace list. A failed SOLID_Compute adds nothing but still returns true; false only
		/// means an exception was logged.
		/// </summary>
		public bool CreateBoughObjects87(int treeID)
		{
			try
			{
				NCTreeStructW ncTree = MDI.NcTree;
				if (ncTree.SOLID_Compute(treeID))
				{
					int solidCount = ncTree.SOLID_CollectionCreate(treeID);
					for (int i = 0; i < solidCount; i++)
					{
						MBaseObj newTesselObj = MBaseObj.CreateFromSolid(ncTree, i);
						if (newTesselObj != null)
						{
							AddTesselObj(newTesselObj);
						}
					}
				}
				return true;
			}
			catch (Exception exception)
			{
                Globals.AddError(exception);
				return false;
			}
		}

        /// <summary>
        /// Like CreateBoughObjects87, except the new objects go only into the replace list, so
        /// objCollection is left unchanged. A refresh can then swap them into the views.
        /// </summary>
        public void CreateBoughObjects_Replace(int rootID)
        {
            if(MDI.NcTree.SOLID_Compute(rootID))
            {
                int count = MDI.NcTree.SOLID_CollectionCreate(rootID);
                for(int i = 0; i != count; i++)
                {
                    AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(MDI.NcTree, i));
                }
            }
        }

        /// <summary>
        /// Asks every MDI child and every exported view to redraw its selection boxes, skipping
        /// views that report themselves as overlapped. Every MDI child is cast to ChildViewBase, so
        /// a form of another type stops the loop; the exception is logged and the remaining views
        /// are not refreshed.
        /// </summary>
        public void RefreshBoxes()
        {
            try
            {
                foreach (Form child in this.MDI.MdiChildren)
                {
                    ChildViewBase cvb = (ChildViewBase)child;
                    if (!cvb.IsChildViewOverlaped)
                        cvb.RefreshBoxes();
                }
                // Exported views live outside MdiChildren and need their own loop, in every
                // fan-out method in this class.
                foreach (ChildViewBase childView in MDI.ExportedViews)
                {
                    if (!childView.IsChildViewOverlaped)
                        childView.RefreshBoxes();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same fan-out as RefreshBoxes, but for the running objects and without a try block. An
        /// exception here, such as from the implicit ChildViewBase cast in the foreach, reaches the
        /// caller.
        /// </summary>
        public void RefreshRunnings()
        {
            foreach (ChildViewBase child in this.MDI.MdiChildren)
            {
                if (!child.IsChildViewOverlaped)
                    child.RefreshRunnings();
            }
            foreach (ChildViewBase childView in this.MDI.ExportedViews)
            {
                if (!childView.IsChildViewOverlaped)
                    childView.RefreshRunnings();
            }
        }

        /// <summary>
        /// Reports whether a form is an overlapped child view. For 2D views it also sets
        /// mGraphicIsNotRefreshed as a side effect. Forms that are not ChildViewBase count as not
        /// overlapped.
        /// </summary>
        private bool IsChildViewOverlapedToRefresh(Form ChildForm)
        {
            ChildViewBase childView = ChildForm as ChildViewBase;
            if (childView != null && childView.IsChildViewOverlaped)
            {
                if (childView is ChildViewBase2D)
                    ((ChildViewBase2D)childView).mGraphicIsNotRefreshed = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Full refresh: bReplace is true, so every view replaces its solids and the replace list
        /// is cleared through ClearReplaceObjs afterwards.
        /// </summary>
        public void RefreshSolidModel()
        {
            RefreshSolidModel(true);
        }

        /// <summary>
        /// Incremental refresh: bReplace is false, so 3D views with machine number 82002 take the
        /// update path and the replace list is emptied directly.
        /// </summary>
        public void UpdateSolidModel()
        {
            RefreshSolidModel(false);
        }

        /// <summary>
        /// Regenerates the part offset cubes, then asks each non-overlapped view to refresh. The
        /// replace list is cleared only after all views have consumed it; clearing it earlier would
        /// leave later views without the changed objects. Any exception is swallowed silently, with
        /// no log entry.
        /// </summary>
        public void RefreshSolidModel(bool bReplace)
        {
            try
            {
                MDI.D3DModelCache.CreatePartOffsetCubes(MDI.NcTree, bReplace);
                // The argument passed to each view is bReplace OR "not a 82002 view". Only 82002
                // views ever receive false; every other view type always does a full replacement.
                foreach (ChildViewBase child in this.MDI.MdiChildren)
                {
                    if (!child.IsChildViewOverlaped)
                        child.RefreshSolidModel(bReplace || child.viewInfo.machineNumber != 82002);
                }
                foreach (ChildViewBase childView in MDI.ExportedViews)
                {
                    if (!childView.IsChildViewOverlaped)
                        childView.RefreshSolidModel(bReplace || childView.viewInfo.machineNumber != 82002);
                }
                // The two clear paths differ: ClearReplaceObjs is a cache method, while the false
                // path calls Clear on the collection itself.
                if (bReplace)
                    MDI.D3DModelCache.ClearReplaceObjs();
                else
                    MDI.D3DModelCache.replaceObjCollection.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates only the active child. For views with machine number 82001, 82002, 82004 or
        /// 82007, the display filter is first re-applied to the whole solid list. The replace list
        /// is then cleared before the child's own update, so the child rebuilds from objCollection
        /// rather than from the pending changes.
        /// </summary>
        public void UpdateSolidModel(bool bRebuild)
        {
            try
            {
                ChildViewBase activeChild = MDI.ActiveChildViewBase;
                if (activeChild == null)
                    return;
                // These four view kinds are the ones that get a display filter. A view without its
                // own filter falls back to the project filter before it is applied.
                if (activeChild.viewInfo.machineNumber == 82002
                    || activeChild.viewInfo.machineNumber == 82001
                    || (activeChild.viewInfo.machineNumber == 82007
                    || activeChild.viewInfo.machineNumber == 82004))
                {
                    if (activeChild.mDisplayFilter == null)
                        activeChild.mDisplayFilter = MDI.mProject.mFilter;
                    // A null view in SetComponentDisplaymode means the active child, and true
                    // applies the filter to objCollection rather than to the replace list.
                    SetComponentDisplaymode(activeChild, null, true);
                }
                this.MDI.D3DModelCache.replaceObjCollection.Clear();
                activeChild.UpdateSolidModel(bRebuild);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Throws away the cached model and rebuilds it from the NC tree, asynchronously if the
        /// project defaults allow it, then makes the active child rebuild. Without an active child
        /// the resulting exception is swallowed, after the cache has already been rebuilt.
        /// </summary>
        public void RebuildSolidModel()
        {
            try
            {
                // The cache must be emptied before CreateFromNCTreeStruct, which refills it from
                // the current tree. The false argument is passed to D3DModelCache.Clear as given.
                MDI.D3DModelCache.Clear(false);
                MDI.D3DModelCache.CreateFromNCTreeStruct(MDI.NcTree, MDI.project.defaultValues.mbDoAsync);
                MDI.ActiveChildViewBase.UpdateSolidModel(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pushes material changes from the NC tree into the cache, then asks only non-overlapped
        /// 3D views (ChildView3D) to reapply them. 2D views are skipped. The replace list is
        /// cleared at the end, and exceptions are swallowed.
        /// </summary>
        public void RefreshSolidMaterial()
        {
            try
            {
                MDI.D3DModelCache.UpdateMaterials(MDI.NcTree);
                foreach (Form child in this.MDI.MdiChildren)
                {
                    // The as-cast filters out every form that is not a 3D view, so other MDI
                    // children are skipped rather than causing an exception.
                    ChildView3D cv3d = child as ChildView3D;
                    if (cv3d != null && !cv3d.IsChildViewOverlaped)
                        cv3d.RefreshSolidMaterial();
                }
                // Exported views of other types are skipped, as in the MDI child loop.
                foreach (ChildViewBase exportedView in MDI.ExportedViews)
                {
                    ChildView3D childView = exportedView as ChildView3D;
                    if (childView != null && !childView.IsChildViewOverlaped)
                        childView.RefreshSolidMaterial();
                }
                MDI.D3DModelCache.ClearReplaceObjs();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the position-number markers with type 81005 in one view or in all views.
        /// Position and offset come from the project defaults. Exceptions are logged.
        /// </summary>
        public void RefreshPosNumbers(ePosNumTypes PosTyp, bool allChilds)
        {
            try
            {
                ChildViewBase ChildView = (ChildViewBase)MDI.ActiveChild;
                // create ma List if necessary
                if (!MDI.menuItemMachineSelect.Visible && !Beaver.Common.TreeCNC.FindCncNumberAttribute(MDI.NcTree))
                {
                    // The machine list is built over the whole tree with a tolerance of 1.0e-3
                    // into a throwaway tree. This happens only when the machine-select menu item
                    // is hidden and the tree has no CNC number attribute yet.
                    NcMachineW newMcG = new NcMachineW();
                    newMcG.CreateMachineList(MDI.NcTree, 0, 1.0e-3, true, new NCTreeStructW(false));
                }
                ePosMarkPosition position = MDI.mProject.defaultValues.mPosMarkPosition;
                double offset = MDI.mProject.defaultValues.mPosMarkOffset;
                // With allChilds every MDI child and exported view is refreshed. Otherwise only
                // the active child is refreshed, and it must be a ChildViewBase.
                if (allChilds)
                {
                    foreach (Form child in this.MDI.MdiChildren)
                    {
                        ChildView = (ChildViewBase)child;
                        if (ChildView != null)
                            ChildView.RefreshPosNumbers(MDI.NcTree, position, offset, 81005, 0);
                    }
                    foreach (ChildViewBase exChildView in MDI.ExportedViews)
                    {
                        ChildView = (ChildViewBase)exChildView;
                        if (ChildView != null)
                            ChildView.RefreshPosNumbers(MDI.NcTree, position, offset, 81005, 0);
                    }
                }
                else
                    ChildView.RefreshPosNumbers(MDI.NcTree, position, offset, 81005, 0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the secondary numbering in the chosen views. Each processed view also sets the
        /// menu state from whether it now contains objects of type 81006. In the all-views path
        /// each view overwrites that state, so it ends up matching the last exported view, or the
        /// last MDI child when there are no exported views.
        /// </summary>
        public void RefreshSliNumbers(ePosNumTypes PosTyp, bool allChilds)
        {
            try
            {
                // A missing tree ends the call silently; no view is touched and no error is
                // logged.
                if (this.MDI.NcTree == null)
                    return;
                ePosMarkPosition position = this.MDI.project.defaultValues.mPosMarkPosition;
                double offset = this.MDI.project.defaultValues.mPosMarkOffset;
                if (allChilds)
                {
                    foreach (Form child in this.MDI.MdiChildren)
                    {
                        ChildViewBase internalChild = (ChildViewBase)child;
                        // Starts false for every view, so a null cast result also switches the
                        // menu item off.
                        bool addPosMarkVisible = false;

                        if (internalChild != null)
                        {
                            internalChild.RefreshSliNumbers(PosTyp, position, offset);
                            addPosMarkVisible = internalChild.ExistExtObj2D(81006);
                        }

                        MDI.SetMenuItemSliPosNum(addPosMarkVisible, false);
                    }

                    foreach (Form child in this.MDI.ExportedViews)
                    {
                        ChildViewBase internalChild = (ChildViewBase)child;
                        bool addPosMarkVisible = false;

                        if (internalChild != null)
                        {
                            internalChild.RefreshSliNumbers(PosTyp, position, offset);
                            addPosMarkVisible = internalChild.ExistExtObj2D(81006);
                        }

                        MDI.SetMenuItemSliPosNum(addPosMarkVisible, false);
                    }
                }
                else
                {
                    ChildViewBase internalChild = (ChildViewBase)this.MDI.ActiveChild;
                    if (internalChild != null)
                    {
                        internalChild.RefreshSliNumbers(PosTyp, position, offset);

                        // In the single-view path only a 2D view changes the menu item. A 3D
                        // active child leaves it as it was.
                        if (internalChild is ChildViewBase2D)
                        {
                            bool addPosMarkVisible = internalChild.ExistExtObj2D(81006);
                            MDI.SetMenuItemSliPosNum(addPosMarkVisible, false);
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
        /// Derives steel position numbers without disturbing the main tree. Each node with machine
        /// number 10201 is copied under its own logical client into a temporary tree, the machine
        /// list is numbered there, and each CNC_POS result is written back to the real node as
        /// CNC_POS_S. The active child then redraws its 81036 markers.
        /// </summary>
        public void RefreshSteelPosNumbers()
        {
            try
            {
                // The temporary tree is started from the main tree's last ID. The write-back loop
                // looks each beam up by the same ID in rTree.
                NCTreeStructW rTree = new NCTreeStructW(MDI.NcTree.GetLastID());
                longArrayW BeamIDs = MDI.NcTree.BOUGH_GetTreeIDArray(0, 10201, 10201);
                for (int j = 0; j < BeamIDs.Count; j++)
                {
                    int BeamID = BeamIDs.ItemVal(j);
                    // The client node takes the matrix of the beam's parent one level up, so each
                    // copied beam keeps that parent's coordinate frame in the temporary tree.
                    int ConstPlaneID = MDI.NcTree.NODE_GetParentID(BeamID, 1);
                    var ConstPlaneMatrix = MDI.NcTree.NODE_GetMatrix(ConstPlaneID);
                    int LogicalClientID = rTree.NODE_CreateLogicalClient(0, "", ConstPlaneMatrix);
                    rTree.BOUGH_InsertNode(LogicalClientID, true, MDI.NcTree, BeamID);
                }
                // Numbering runs on the temporary tree only. The -1.0 tolerance here differs from
                // the 1.0e-3 used in RefreshPosNumbers.
                NcMachineW MachineGroup = new NcMachineW();
                NCTreeStructW Tree2 = new NCTreeStructW(false);
                MachineGroup.CreateMachineList(rTree, 0, -1.0, true, Tree2);
                for (int j = 0; j < BeamIDs.Count; j++)
                {
                    int BeamID = BeamIDs.ItemVal(j);
                    rTree.NODE_SetAsCurrent(BeamID);
                    // A beam that received no CNC_POS value reads as -1 and is skipped, so its old
                    // CNC_POS_S attribute is kept.
                    int PosNumber = TreeCNC.GetAttibuteLong(rTree, "CNC_POS");
                    if (PosNumber == -1) continue;
                    MDI.NcTree.NODE_SetAsCurrent(BeamID);
                    MDI.NcTree.NODE_AttribSet("CNC_POS_S", PosNumber.ToString(), false);
                }
                ((ChildViewBase)MDI.ActiveChild).RefreshPosNumbers(MDI.NcTree, MDI.mProject.defaultValues.mPosMarkPosition, MDI.mProject.defaultValues.mPosMarkOffset, 81036, 0);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Refreshes wood plate labels in all views or only in the active one. It is the only
        /// Refresh…Props method with a try block; the others pass exceptions to the caller. A
        /// missing tree returns at once.
        /// </summary>
        public void RefreshWoodPlateProps(bool allChilds)
        {
            try
            {
                if (this.MDI.NcTree == null)
                    return;
                if (allChilds)
                {
                    foreach (Form form in this.MDI.MdiChildren)
                    {
                        // An explicit cast yields null for a null form but throws for a form of
                        // another type, so the null check only guards the first case.
                        ChildViewBase child = (ChildViewBase)form;
                        if (child != null)
                            child.RefreshWoodPlate();
                    }
                    foreach (ChildViewBase child in MDI.ExportedViews)
                    {
                        if (child != null)
                            child.RefreshWoodPlate();
                    }
                }
                else
                {
                    ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                    if (child != null)
                        child.RefreshWoodPlate();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same fan-out as the wood plate refresh, calling RefreshPartProps. Without a try block, a
        /// failing view stops the loop and the exception reaches the caller.
        /// </summary>
        public void RefreshPartProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshPartProps();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshPartProps();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshPartProps();
            }
        }

        /// <summary>
        /// Fan-out of RefreshTimberworkProps to all views or to the active child. It does nothing
        /// when the project has no NC tree.
        /// </summary>
        public void RefreshTimberworkProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshTimberworkProps();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshTimberworkProps();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshTimberworkProps();
            }
        }

        /// <summary>
        /// Refreshes the roof cladding length labels through each view's RefreshRoofCladdingLength,
        /// in every MDI child and exported view or only in the active one.
        /// </summary>
        public void RefreshRoofCladdingProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshRoofCladdingLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshRoofCladdingLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshRoofCladdingLength();
            }
        }

        /// <summary>
        /// Fan-out of RefreshRoofEdgeLength. Like the other fan-outs, the active-child path casts
        /// MDI.ActiveChild directly, so a non-view active form throws.
        /// </summary>
        public void RefreshRoofEdgeProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshRoofEdgeLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshRoofEdgeLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshRoofEdgeLength();
            }
        }

        /// <summary>
        /// Refreshes purlin length labels; same selection of views as the other Refresh…Props
        /// methods.
        /// </summary>
        public void RefreshPurlinProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshPurlinLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshPurlinLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshPurlinLength();
            }
        }

        /// <summary>
        /// Refreshes collar beam length labels through RefreshCollarbeamLength in the chosen views.
        /// </summary>
        public void RefreshCollarbeamProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshCollarbeamLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshCollarbeamLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshCollarbeamLength();
            }
        }

        /// <summary>
        /// Same views as RefreshCollarbeamProps, but each view's ForceRefreashCollarbeamLength is
        /// called instead of the regular refresh.
        /// </summary>
        public void ForceRefreshCollarbeamProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.ForceRefreashCollarbeamLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.ForceRefreashCollarbeamLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.ForceRefreashCollarbeamLength();
            }
        }

        /// <summary>
        /// Refreshes ridge strap length labels through RefreshRidgestrapLength in the chosen views.
        /// </summary>
        public void RefreshRidgestrapProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshRidgestrapLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshRidgestrapLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshRidgestrapLength();
            }
        }

        /// <summary>
        /// Passes isShort through to each view's RefreshWallProps. RefreshTheAutomaticTexts uses
        /// false for the normal wall numbers and true for the short form.
        /// </summary>
        public void RefreshWallProps(bool allChilds, bool isShort = false)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshWallProps(isShort);
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshWallProps(isShort);
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshWallProps(isShort);
            }
        }

        /// <summary>
        /// Refreshes wall opening labels through RefreshWallApertureProps in the chosen views.
        /// </summary>
        public void RefreshWallApertureProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshWallApertureProps();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshWallApertureProps();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshWallApertureProps();
            }
        }

        /// <summary>
        /// Refreshes stair measurements in the chosen views; a missing tree returns before any view
        /// is touched.
        /// </summary>
        public void RefreshStairMeasurement(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.RefreshStairMeasurement();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.RefreshStairMeasurement();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.RefreshStairMeasurement();
            }
        }

        /// <summary>
        /// Refreshes 3D point texts in all views or only in the active child.
        /// </summary>
        public void Refresh3DPointText(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.Refresh3DPointText();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.Refresh3DPointText();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.Refresh3DPointText();
            }
        }

        /// <summary>
        /// Removes position markers of the given type. Unlike the Refresh methods, there is no null
        /// check, so a form that is not a ChildViewBase, or no active child, throws to the caller.
        /// </summary>
        public void DiscardPosMarks(bool allChilds, int type)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form child in this.MDI.MdiChildren)
                {
                    ((ChildViewBase)child).DiscardPosMarks(type);
                }

                foreach (ChildViewBase exportedView in MDI.ExportedViews)
                {
                    exportedView.DiscardPosMarks(type);
                }
            }
            else
            {
                ((ChildViewBase)this.MDI.ActiveChild).DiscardPosMarks(type);
            }
        }

        /// <summary>
        /// Removes roof edge length labels; same cast rules as DiscardPosMarks.
        /// </summary>
        public void DiscardRoofEdgeProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form child in this.MDI.MdiChildren)
                {
                    ((ChildViewBase)child).DiscardRoofEdgeLength();
                }

                foreach (ChildViewBase exportedView in MDI.ExportedViews)
                {
                    exportedView.DiscardRoofEdgeLength();
                }
            }
            else
            {
                ((ChildViewBase)this.MDI.ActiveChild).DiscardRoofEdgeLength();
            }
        }

        /// <summary>
        /// Removes wood plate labels only from 2D drawing views. The is-test skips 3D views, other
        /// forms and null alike, so no cast can fail here.
        /// </summary>
        public void DiscardWoodPlateProps(bool allChilds)
        {
            try
            {
                if (this.MDI.NcTree == null)
                    return;
                if (allChilds)
                {
                    foreach (Form form in this.MDI.MdiChildren)
                    {
                        ChildViewBase child = (ChildViewBase)form;
                        if (child is ChildView2D)
                            child.DiscardWoodPlate();
                    }
                    foreach (ChildViewBase child in MDI.ExportedViews)
                    {
                        if (child is ChildView2D)
                            child.DiscardWoodPlate();
                    }
                }
                else
                {
                    ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                    if (child is ChildView2D)
                        child.DiscardWoodPlate();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes part labels from ChildView2D windows only; other view types keep theirs.
        /// </summary>
        public void DiscardPartProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardPartProps();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardPartProps();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardPartProps();
            }
        }

        /// <summary>
        /// Removes timberwork labels from ChildView2D windows only.
        /// </summary>
        public void DiscardTimberworkProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardTimberworkProps();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardTimberworkProps();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardTimberworkProps();
            }
        }

        /// <summary>
        /// Removes roof cladding length labels from ChildView2D windows only.
        /// </summary>
        public void DiscardRoofCladdingProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardRoofCladdingLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardRoofCladdingLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardRoofCladdingLength();
            }
        }

        /// <summary>
        /// Removes purlin length labels from ChildView2D windows only.
        /// </summary>
        public void DiscardPurlinProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardPurlinLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardPurlinLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardPurlinLength();
            }
        }

        /// <summary>
        /// Removes collar beam length labels from ChildView2D windows only.
        /// </summary>
        public void DiscardCollarbeamProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardCollarbeamLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardCollarbeamLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardCollarbeamLength();
            }
        }

        /// <summary>
        /// Removes ridge strap length labels from ChildView2D windows only.
        /// </summary>
        public void DiscardRidgeStrapProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardRidgeStrapLength();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardRidgeStrapLength();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardRidgeStrapLength();
            }
        }

        /// <summary>
        /// Unlike the other Discard…Props methods, this reaches every view type, because it checks
        /// for null instead of testing for ChildView2D. isShort is passed through unchanged.
        /// </summary>
        public void DiscardWallProps(bool allChilds, bool isShort = false)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child != null)
                        child.DiscardWallProps(isShort);
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child != null)
                        child.DiscardWallProps(isShort);
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child != null)
                    child.DiscardWallProps(isShort);
            }
        }

        /// <summary>
        /// Removes wall opening labels from ChildView2D windows only.
        /// </summary>
        public void DiscardWallApertureProps(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardWallApertureProps();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardWallApertureProps();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardWallApertureProps();
            }
        }

        /// <summary>
        /// Removes stair measurements from ChildView2D windows only.
        /// </summary>
        public void DiscardStair(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;

            if (allChilds)
            {
                foreach (Form form in this.MDI.MdiChildren)
                {
                    ChildViewBase child = (ChildViewBase)form;
                    if (child is ChildView2D)
                        child.DiscardStairMeasurement();
                }
                foreach (ChildViewBase child in MDI.ExportedViews)
                {
                    if (child is ChildView2D)
                        child.DiscardStairMeasurement();
                }
            }
            else
            {
                ChildViewBase child = (ChildViewBase)this.MDI.ActiveChild;
                if (child is ChildView2D)
                    child.DiscardStairMeasurement();
            }
        }

        /// <summary>
        /// Removes 3D point texts from every view, with direct casts as in DiscardPosMarks.
        /// </summary>
        public void Discard3DPointText(bool allChilds)
        {
            if (this.MDI.NcTree == null)
                return;
            if (allChilds)
            {
                foreach (Form child in this.MDI.MdiChildren)
                {
                    ((ChildViewBase)child).Discard3DPointText();
                }
                foreach (ChildViewBase exportedView in MDI.ExportedViews)
                {
                    exportedView.Discard3DPointText();
                }
            }
            else
            {
                ((ChildViewBase)this.MDI.ActiveChild).Discard3DPointText();
            }
        }

        /// <summary>
        /// Rebuilds all automatic labels of one view from the current menu check states. The old
        /// auto texts are discarded first, then each enabled label kind is drawn again. The menu
        /// items are the only source of truth for which labels a view should show.
        /// </summary>
        public void RefreshTheAutomaticTexts(ChildViewBase child)
        {
            try
            {
                if (child == null)
                    return;

                // Discarding first stops labels whose menu item was switched off from surviving,
                // and stops the enabled ones from being drawn twice.
                child.DiscardAutoText();
                // Position and secondary numbers go through the single-view paths above, which act
                // on MDI's active child, not on the child passed in.
                if (this.MDI.menuItemCncPosNum.Checked)
                    RefreshPosNumbers(ePosNumTypes.Project, false);
                if (this.MDI.menuItemSliPosNum.Checked)
                    RefreshSliNumbers(ePosNumTypes.Sli, false);
                // The normal wall numbering is checked first, so when both wall menu items are
                // checked the short form is not drawn.
                if (this.MDI.menuItemWallNumbersNormal.Checked)
                    child.RefreshWallProps(false);
                else if (this.MDI.menuItemWallNumbersShort.Checked)
                    child.RefreshWallProps(true);
                if (this.MDI.menuItemAperture.Checked)
                    child.RefreshWallApertureProps();
                // The dimension-properties menu item switches on part, timberwork, purlin and
                // collar beam labels at once, in addition to their own menu items.
                if (this.MDI.menuItemPartProps.Checked || this.MDI.menuItemShowDimensionProps.Checked)
                    child.RefreshPartProps();
                if (this.MDI.menuItemRoofNames.Checked)
                    child.RefreshRoofLabeling();
                if (this.MDI.menuItemTimberworkProps.Checked || this.MDI.menuItemShowDimensionProps.Checked)
                    child.RefreshTimberworkProps();
                if (this.MDI.menuItemRoofEdgesLen.Checked)
                    child.RefreshRoofEdgeLength();
                if (this.MDI.menuItemPurlinLength.Checked || this.MDI.menuItemShowDimensionProps.Checked)
                    child.RefreshPurlinLength();
                if (this.MDI.menuItemCollarbeamLength.Checked || this.MDI.menuItemShowDimensionProps.Checked)
                    child.RefreshCollarbeamLength();
                // The 3D area measurement is only for ChildView2D. Old 81044 objects are removed
                // before the view-based refresh runs.
                if (this.MDI.menuItemMeasureArea3D.Checked && child is ChildView2D)
                {
                    ((ChildView2D)child).DiscardArea3DMeasure(81044);
                    // When the view-based measurement returns exactly 0.0, the plain
                    // RefreshArea3DMeasure is used instead.
                    if (((ChildView2D)child).RefreshArea3DMeasureView(83010, 81044, "Txt-Area", this.MDI) == 0.0)
                        ((ChildView2D)child).RefreshArea3DMeasure();
                }
                if (this.MDI.menuItemWoodPlate.Checked)
                    child.RefreshWoodPlate();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Delegates with zoomAll set to false.
        /// </summary>
        public void RebuildAll()
        {
            RebuildAll(false);
        }

        /// <summary>
        /// Rebuilds the project data, makes the active child rebuild its solids, then refreshes the
        /// project explorer, the storey combo box and the layer combo box. With no active child,
        /// nothing happens at all, not even the project rebuild.
        /// </summary>
        public void RebuildAll(bool zoomAll)
        {
            if (this.MDI.ActiveChild == null)
                return;
            // The project is rebuilt before the view update so that the view reads the rebuilt
            // data; the combo boxes come last for the same reason.
            this.MDI.mProject.Rebuild();
            ((ChildViewBase)this.MDI.ActiveChild).UpdateSolidModel(true);
            this.MDI.RefreshProjectExplorer();
            this.MDI.RefreshStoreyComboBox();
            this.MDI.RefreshLayerComboBox();
        }

        /// <summary>
        /// Hands one print manager to every 2D view and re-runs its layout. All 2D views then share
        /// the same instance, so a later change to pm affects them all.
        /// </summary>
        public void SetPrintdataToChilds(PrintManager pm)
        {
            foreach (Form child in MDI.MdiChildren)
            {
                if (child is ChildViewBase2D)
                {
                    ChildViewBase2D child2 = (ChildViewBase2D)child;
                    child2.printManager = pm;
                    child2.RefreshLayout(true);
                }
            }
            foreach (ChildViewBase child in MDI.ExportedViews)
            {
                if (child is ChildViewBase2D)
                {
                    ChildViewBase2D child2 = (ChildViewBase2D)child;
                    child2.printManager = pm;
                    child2.RefreshLayout(true);
                }
            }
        }

        /// <summary>
        /// Removes every selection box through the cache.
        /// </summary>
        public void ClearBoxes()
        {
            MDI.D3DModelCache.ClearBoxes();
        }

        /// <summary>
        /// Removes only the boxes of one type; the filtering is done by the cache.
        /// </summary>
        public void ClearBoxes(eBoxTypes typ)
        {
            MDI.D3DModelCache.ClearBoxes(typ);
        }

        /// <summary>
        /// Collision markers are cleared in the cache, then RefreshBoxes makes the views redraw
        /// without them.
        /// </summary>
        public void ClearCollisionsObjs()
        {
            MDI.D3DModelCache.ClearCollisionObjs();
            RefreshBoxes();
        }

        /// <summary>
        /// Running objects are cleared both in the cache and in each view's own list; clearing only
        /// the cache would leave views showing stale markers.
        /// </summary>
        public void ClearRunningObjs()
        {
            MDI.D3DModelCache.ClearRunningObjs();
            foreach (Form child in this.MDI.MdiChildren)
            {
                ((ChildViewBase)child).ClearRunningObjs();
            }
            foreach (ChildViewBase childView in MDI.ExportedViews)
            {
                if (childView != null)
                    childView.ClearRunningObjs();
            }
        }

        /// <summary>
        /// Instance wrapper over the static lookup in this model's cache. The result is -1 on any
        /// failure.
        /// </summary>
        internal int GetBoxTreeID(int item)
        {
            try
            {
                return GetBoxTreeID(item, MDI.D3DModelCache);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// The number of entries in boxCollection, whatever their type, carriers included.
        /// </summary>
        public int getCountBoxElements()
        {
            return this.MDI.D3DModelCache.boxCollection.Count;
        }

        /// <summary>
        /// Returns the tree ID of the box at position item, or -1 for an empty collection, an index
        /// at or beyond the end, or a null entry. A negative index throws inside the indexer and is
        /// logged before -1 is returned.
        /// </summary>
        internal static int GetBoxTreeID(int item, D3DSolidModel model)
        {
            try
            {
                if (model.boxCollection.Count == 0)
                    return -1;
                // For example, with 3 boxes the valid positions are 0 to 2; item 3 returns -1
                // without touching the collection.
                if (model.boxCollection.Count <= item)
                    return -1;

                MBaseObj boxObj = model.boxCollection[item];
                if (boxObj != null)
                    return boxObj.mTreeID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Instance wrapper over the static GetBoxObj for this model's cache.
        /// </summary>
        internal MBaseObj GetBoxObj(int item)
        {
            return GetBoxObj(item, MDI.D3DModelCache);
        }

        /// <summary>
        /// No range check: an invalid index throws in the indexer, is logged, and gives null.
        /// Callers such as the selection loops treat null as "skip".
        /// </summary>
        internal static MBaseObj GetBoxObj(int item, D3DSolidModel model)
        {
            try
            {
                return model.boxCollection[item];
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Instance wrapper. A missing plane and an exception both give null.
        /// </summary>
        internal EqPlane GetBoxIndentPoint(int item)
        {
            try
            {
                return GetBoxIndentPoint(item, MDI.D3DModelCache);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the ident plane of a box as a new EqPlane built from the stored P and N, so the
        /// caller gets its own plane object. Boxes without a plane, and invalid indexes, give null.
        /// </summary>
        internal static EqPlane GetBoxIndentPoint(int item, D3DSolidModel model)
        {
            try
            {
                MBaseObj box = model.boxCollection[item];
                if (box != null)
                {
                    if (box.mIdentPoint != null)
                        return new EqPlane(box.mIdentPoint.P, box.mIdentPoint.N);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Builds the collection a command works on from a selection. An object with filter number
        /// 40001 to 40008 is normally replaced by a cube around its client node, plus hidden
        /// test-select clones of all the client's children. With cmdMove, when the client holds
        /// more than one such node, the object is kept as it is. Other objects are added once per
        /// tree ID. On exception the input collection is returned, which may already have hidden
        /// members.
        /// </summary>
        internal static MObjCollection ControlObjCol(MObjCollection toControl, bool cmdMove, MDIParent mdi)
        {
            try
            {
                MObjCollection newObjCol = new MObjCollection();
                foreach (MBaseObj obj in toControl)
                {
                    // Strict bounds: 40000 and 40009 themselves fall into the else branch below
                    // and are added as plain objects.
                    if (obj.filterNumber > 40000 && obj.filterNumber < 40009)
                    {
                        // test if active part
                        mdi.NcTree.NODE_SetAsCurrent(obj.mTreeID);
                        // The object's node is made current first, because
                        // NODE_ClientParentAsCurrent works from the current node and returns the
                        // client's ID.
                        int ClientID = mdi.NcTree.NODE_ClientParentAsCurrent();
                        // With more than one 40000 to 40009 node under the same client, a move
                        // command works on the single object instead of the whole client.
                        if (cmdMove && mdi.NcTree.BOUGH_GetTreeIDArray(ClientID, 40000, 40009).Count > 1)
                        {
                            newObjCol.Add(obj);
                            continue;
                        }
                        // A client already represented in newObjCol is processed only once, even
                        // when several of its children were selected.
                        bool foundTID = true;
                        for (int i = 0; i < newObjCol.Count; i++)
                        {
                            if (newObjCol[i].mTreeID == ClientID)
                            {
                                foundTID = false;
                                break;
                            }
                        }
                        if (!foundTID)
                            continue;
                        // The cube is built at the selected object's ident point. It must have an
                        // ident plane and the client must have a tessellated object, or an
                        // exception sends back the original collection.
                        MBaseObj thickness = mdi.view.FindTesselObj(ClientID).CreateBoxElement(eBoxTypes.BOX_CUBE, obj.mIdentPoint.P, mdi.mProject.defaultValues.mBorderThickness);

                        // create all GPUnks
                        longCollectionW GPUnks = mdi.NcTree.BOUGH_GetTreeIDs(ClientID);
                        // Setting mFilterNumber to -1 on both the original and any copy already
                        // collected hides every child of the client, whether or not it was
                        // selected itself.
                        if (GPUnks != null)
                        {
                            int max = GPUnks.GetCount();
                            for (int im1 = 0; im1 < max; im1++)
                            {
                                int ID = GPUnks.GetItem(im1);

                                // hide original
                                MBaseObj hideObj = toControl.FindAboutTreeID(ID);
                                if (hideObj != null)
                                    hideObj.mFilterNumber = -1;

                                // search in newObjCol and create if not exist
                                hideObj = newObjCol.FindAboutTreeID(ID);
                                // Children not yet collected are cloned from the cache rather than
                                // shared. The clone gets BOX_TESTSEL, filter -1 and material item
                                // 0, and the cached solid itself is left unchanged.
                                if (hideObj != null)
                                    hideObj.mFilterNumber = -1;
                                else
                                {
                                    MBaseObj tesselObj = mdi.D3DModelCache.FindTesselObj(ID);
                                    if (tesselObj != null)
                                    {
                                        MBaseObj clone = tesselObj.Clone();
                                        clone.mBoxTyp = eBoxTypes.BOX_TESTSEL;
                                        clone.mFilterNumber = -1;
                                        clone.mMaterialItem = 0;
                                        newObjCol.Add(clone);
                                    }
                                }
                            }
                        }
                        // The cube is added after the hidden clones.
                        newObjCol.Add(thickness);
                    }
                    else if (newObjCol.FindAboutTreeID(obj.mTreeID) == null) // not in the ObjCollection
                    {
                        // add to newObjCol
                        newObjCol.Add(obj);
                    }
                }
                // Objects outside the 40001 to 40008 range are collected only when no object with
                // the same tree ID is already present, so duplicates in toControl collapse to one
                // entry.
                return newObjCol;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return toControl;
            }
        }

        #region tesselObjects

        /// <summary>
        /// Forwards to the cache lookup by tree ID. The cache returns null when no solid is found.
        /// </summary>
        public MBaseObj FindTesselObj(int TrimTreeID)
        {
            return MDI.D3DModelCache.FindTesselObj(TrimTreeID);
        }

        /// <summary>
        /// Queues an object for the next view update without adding it to the main solid list.
        /// </summary>
        public void AddTesselObjToReplaceList(MBaseObj TObj)
        {
            MDI.D3DModelCache.AddTesselObjToReplaceList(TObj);
        }

        /// <summary>
        /// Adds to the main solid list only, so views see it on their next full rebuild but not on
        /// an incremental update.
        /// </summary>
        public void AddTesselObjToSolidList(MBaseObj TObj)
        {
            MDI.D3DModelCache.objCollection.Add(TObj);
        }

        /// <summary>
        /// Adds to both lists: the replace list carries it into views on the next incremental
        /// update, and objCollection keeps it for later rebuilds.
        /// </summary>
        public void AddTesselObj(MBaseObj TObj)
        {
            MDI.D3DModelCache.AddTesselObjToReplaceList(TObj);
            MDI.D3DModelCache.objCollection.Add(TObj);
        }

        /// <summary>
        /// Creates a 3D text object for a node from its attributes and adds it to the cache. Font
        /// defaults to Arial, size to 18 and colour to red when the attributes are missing. With
        /// bReplace the object goes to the replace list only; otherwise it goes to both lists.
        /// Parse failures are logged and nothing is added.
        /// </summary>
        public void Add3DTextTesselObj(int treeID, bool bReplace = false)
        {
            try
            {
                MDI.NcTree.NODE_SetAsCurrent(treeID);
                Matrix43W mat = MDI.NcTree.NODE_GetCurrentMatrix();
                // The node must be made current before NODE_GetCurrentMatrix and the attribute
                // reads, all of which act on the current node.
                string fontName = "Arial";
                AttributeW att = MDI.NcTree.NODE_AttribGet("font");
                if (att != null) fontName = att.cVal;
                int fontSize = 18;
                att = MDI.NcTree.NODE_AttribGet("size");
                // The size attribute must be an integer string; for example "18" gives 18, while
                // "18.5" throws and no text is created.
                if (att != null) fontSize = int.Parse(att.cVal);
                System.Drawing.Color color = System.Drawing.Color.Red;
                att = MDI.NcTree.NODE_AttribGet("VisuMat");
                // Colour parts are the third, fourth and fifth underscore-separated fields of a
                // value containing "RGB". For example, "A_B_10_20_30" gives an opaque colour with
                // red 10, green 20 and blue 30. Fewer fields throw.
                if (att != null && att.cVal.Contains("RGB"))
                {
                    string[] val = att.cVal.Split('_');
                    color = System.Drawing.Color.FromArgb(255, int.Parse(val[2]), int.Parse(val[3]), int.Parse(val[4]));
                }

                // The position is the matrix translation (entries 41, 42, 43) scaled by 0.01. For
                // example, 250 becomes 2.5. The text is the current node's name.
                MBaseObj tObj = new TextObj(new VecXYZ(mat.Get41() * 0.01, mat.Get42() * 0.01, mat.Get43() * 0.01), MDI.NcTree.NODE_GetName(),
                    color, fontSize, fontName);

                tObj.mFilterNumber = 70102;
                tObj.mTreeID = treeID;
                // The filter number 70102 is set on the text object before it is added.
                if (bReplace)
                    AddTesselObjToReplaceList(tObj);
                else
                    AddTesselObj(tObj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Applies a display filter to a view's solids. It first collects the tree IDs to show,
        /// either from the storey and build-section visibility or from layer visibility. The filter
        /// is then run over all solids (bRebuild) or only the replace list. With async enabled and
        /// more than 2500 solids, the filter runs on a worker task but the call still waits for it.
        /// Finally the multi-cube objects of the active 3D view are updated if any exist.
        /// </summary>
        public void SetComponentDisplaymode(ChildViewBase view, DisplayFilter filter, bool bRebuild)
        {
            try
            {
                longArrayW validIds = new longArrayW();
                // A null view means the active child, and a null filter means the view's own
                // filter. When either stays null, nothing is changed.
                if (view == null) view = MDI.ActiveChild as ChildViewBase;
                if (view == null) return;
                if (filter == null)
                    filter = view.mDisplayFilter;
                if (filter == null)
                    return;
                // The storey path needs project visibility and a remembered build section. A
                // negative storey index is reset to 0 so that the lookup of the reference storey
                // and build section can proceed.
                if (view.mProjectVis && view.mlastBuildSecIdx != -1)
                {
                    if (view.mlastStoreyIdx < 0) view.mlastStoreyIdx = 0;
                    int storeyID = view.mStoreyColl[(int)view.mlastStoreyIdx].StoreyID;
                    int buildID = view.mStoreyColl[(int)view.mlastStoreyIdx].BuildCol[(int)view.mlastBuildSecIdx].BuildID;
                    // For each visible storey that is either the reference storey or included by
                    // allStoreys, each visible build section that matches adds its component nodes
                    // and its 70102 nodes. Every non-matching or hidden part adds nothing, unless
                    // TransStoreyAndBuildSec is set.
                    foreach (StoreyInfo sInfo in view.mStoreyColl)
                    {
                        if (sInfo.StoreyVis)
                        {
                            if (view.allStoreys || sInfo.StoreyID == storeyID)
                            {
                                foreach (BuildInfo bInfo in sInfo.BuildCol)
                                {
                                    if (bInfo.BuildVis)
                                    {
                                        if (view.allBuildSec || bInfo.BuildID == buildID)
                                        {
                                            validIds.Add(MDI.NcTree.BOUGH_GetComNodeIDs(bInfo.BuildID));
                                            validIds.Add(MDI.NcTree.BOUGH_GetTreeIDArray(bInfo.BuildID, 70102, 70102));
                                        }
                                        else if (view.TransStoreyAndBuildSec)
                                        {
                                            // With TransStoreyAndBuildSec, excluded build sections
                                            // are still listed, but through BOUGH_GetComNodeIDs
                                            // called with the negated build ID. The same applies
                                            // to hidden build sections and to excluded or hidden
                                            // storeys below.
                                            validIds.Add(MDI.NcTree.BOUGH_GetComNodeIDs(-bInfo.BuildID));
                                        }
                                    }
                                    else if (view.TransStoreyAndBuildSec)
                                    {
                                        validIds.Add(MDI.NcTree.BOUGH_GetComNodeIDs(-bInfo.BuildID));
                                    }
                                }
                            }
                            else if (view.TransStoreyAndBuildSec)
                            {
                                foreach (BuildInfo bInfo in sInfo.BuildCol)
                                {
                                    validIds.Add(MDI.NcTree.BOUGH_GetComNodeIDs(-bInfo.BuildID));
                                }
                            }
                        }
                        else if (view.TransStoreyAndBuildSec)
                        {
                            foreach (BuildInfo bInfo in sInfo.BuildCol)
                            {
                                validIds.Add(MDI.NcTree.BOUGH_GetComNodeIDs(-bInfo.BuildID));
                            }
                        }
                    }
                }
                else if (view.mLayerVis)
                {
                    // The reference layer number is the "Nr" attribute of the last selected
                    // layer's node. It must be an integer string or Parse throws and no filter is
                    // applied.
                    int layerID = Int32.Parse(MDI.NcTree.NODE_AttribGet("Nr", view.mLayerColl[(int)view.mlastLayerIdx].LayerID));
                    foreach (intObj layerNr in view.mVisibleLayers)
                    {
                        // Each visible layer that matches, or all of them under allLayer,
                        // contributes the tree IDs of the solids carrying that layer number. A
                        // non-matching visible layer contributes negated tree IDs when
                        // TransStoreyAndBuildSec is set.
                        if (view.allLayer || layerNr.mVal == layerID)
                        {
                            foreach (MBaseObj obj in MDI.D3DModelCache.objCollection)
                            {
                                if (layerNr.mVal == obj.mLayerNumber)
                                    validIds.Add(obj.mTreeID);
                            }
                        }
                        else if (view.TransStoreyAndBuildSec)
                        {
                            foreach (MBaseObj obj in MDI.D3DModelCache.objCollection)
                            {
                                if (layerNr.mVal == obj.mLayerNumber)
                                    validIds.Add(-obj.mTreeID);
                            }
                        }
                    }
                }

                // The wireframe flag of the view picks the cube type that the filter uses for
                // display cubes.
                eBoxTypes cubeTyp = eBoxTypes.BOX_CUBE_DISPLAY;
                if (view.mbWireframeMode)
                    cubeTyp = eBoxTypes.BOX_CUBE_DISPLAY_WIREFRAME;

                // The threshold of 2500 solids and the async setting both have to hold for the
                // task path. Smaller models always run the filter directly.
                if (MDI.project.defaultValues.mbDoAsync && MDI.D3DModelCache.objCollection.Count > 2500)
                {
                    Task<bool> t;
                    if (bRebuild)
                        t = Task.Run(() => { return filter.SetDisplaymodeAsync(validIds, MDI.D3DModelCache.objCollection, cubeTyp, view.NcTree); });
                    else
                        t = Task.Run(() => { return filter.SetDisplaymodeAsync(validIds, MDI.D3DModelCache.replaceObjCollection, cubeTyp, view.NcTree); });
                    // WaitAll blocks until the task ends, so the method never returns before the
                    // filter has run, on either path.
                    Task.WaitAll(t);
                }
                else
                {
                    if (bRebuild)
                        filter.SetDisplaymode(validIds, MDI.D3DModelCache.objCollection, cubeTyp, view.NcTree);
                    else
                        filter.SetDisplaymode(validIds, MDI.D3DModelCache.replaceObjCollection, cubeTyp, view.NcTree);
                }
                // When the cache holds no multi-cube objects, the 3D view update is skipped.
                if (MDI.D3DModelCache.mMultiCubeObjs.Count == 0)
                    return;
                ChildView3D cV3d = MDI.ActiveChildViewBase as ChildView3D;
                if (cV3d != null)
                    cV3d.UpdateMultiCubeObjs();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears every selection box and redraws the boxes in all views.
        /// </summary>
        public void SelectedComponentsReturn()
        {
            ClearBoxes();
            RefreshBoxes();
        }

        /// <summary>
        /// Hides the selected components in the active view. First the boxes are widened to the
        /// children of each boxed node. Then every visible solid found in a boxed group (or, with
        /// isInvers, not found) is switched inactive and its ID recorded. Those IDs are added to an
        /// ID display filter of the active child, the boxes are cleared, and the view updates
        /// incrementally.
        /// </summary>
        public void ShowSelectedComponents(bool isInvers)
        {
            try
            {
                // The count is read again on every pass. Boxes added by SetBoxElement during the
                // loop, if any, are also visited.
                for (int i = 0; i != MDI.D3DModelCache.boxCollection.Count; i++)
                {
                    longCollectionW tmp = MDI.NcTree.BOUGH_GetTreeIDs(MDI.D3DModelCache.boxCollection[i].mTreeID);
                    // Starts at the second child; the first entry returned for each boxed node is
                    // not boxed here.
                    for (int j = 1; j != tmp.GetCount(); j++)
                    {
                        SetBoxElement(tmp.GetItem(j));
                    }
                }

                List<int> dontDisplayIDs = new List<int>();
                foreach (MBaseObj tObj in MDI.D3DModelCache.objCollection)
                {
                    if (tObj.mIsActiveToView)
                    {
                        bool found = MDI.D3DModelCache.FindBoxElement_InGroupTo(tObj.mTreeID, MDI.NcTree);
                        // isInvers flips the test: normally the selected solids are hidden,
                        // inverted it is the unselected ones.
                        if ((!isInvers && found) || (isInvers && !found))
                        {
                            tObj.mIsActiveToView = false;
                            dontDisplayIDs.Add(tObj.mTreeID);
                            // The scan stops right after the first hidden solid with filter number
                            // 44001. Solids after it keep their state.
                            if (tObj.filterNumber == 44001)
                                break;
                        }
                    }
                }
                // The ID display filter item is created on first use with false as its flag.
                // Otherwise the new IDs are added to the existing item, so hidden IDs pile up
                // across calls.
                DisplayFilterItem filter = MDI.ActiveChildViewBase.mDisplayFilter.GetDisplayFilterItem((int)eDisplayFilter.DIS_ID);
                if (filter == null)
                    MDI.ActiveChildViewBase.mDisplayFilter.AddFilter(new DisplayFilterItem((int)eDisplayFilter.DIS_ID, false, dontDisplayIDs));
                else
                    foreach (int id in dontDisplayIDs)
                        filter.Add(id);
                // Boxes are cleared before the update so that hidden solids do not remain
                // outlined.
                ClearBoxes();
                RefreshBoxes();
                ((ChildViewBase)MDI.ActiveChild).UpdateSolidModel(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Changes build-section visibility from the selection. For every visible solid found in a
        /// boxed group (or not found, with isInvers), the solid is set inactive, its build
        /// section's visibility is set to isInvers, its storey is made visible, and project
        /// visibility is switched on in the active child. The views are then refreshed and the
        /// whole project rebuilt. Exceptions are swallowed.
        /// </summary>
        public void ShowSelectedBuildSection(bool isInvers)
        {
            try
            {
                foreach (MBaseObj tObj in MDI.D3DModelCache.objCollection)
                {
                    if (tObj.mIsActiveToView)
                    {
                        bool found = MDI.D3DModelCache.FindBoxElement_InGroupTo(tObj.mTreeID, MDI.NcTree);
                        if ((!isInvers && found) || (isInvers && !found))
                        {
                            // The solid is switched inactive before the ancestor check, so solids
                            // without a build section are hidden too, even though no visibility
                            // flag changes for them.
                            tObj.mIsActiveToView = false;
                            MDI.NcTree.NODE_SetAsCurrent(tObj.mTreeID);
                            // This finds the ancestor with machine number 80002 and then its
                            // ancestor with 80001. Objects without such an ancestor are skipped.
                            int ID = MDI.NcTree.NODE_FindParent(tObj.mTreeID, 80002);
                            if (ID == -1)
                                continue;
                            int storeyID = MDI.NcTree.NODE_FindParent(ID, 80001);
                            ChildViewBase child = (ChildViewBase)MDI.ActiveChild;
                            // Forcing mProjectVis makes SetComponentDisplaymode use the storey and
                            // build-section path on the next filter run.
                            child.mProjectVis = true;
                            for (int i = 0; i < child.mStoreyColl.Count; i++)
                            {
                                StoreyInfo info1 = child.mStoreyColl[i];
                                if (info1.StoreyID == storeyID)
                                {
                                    info1.StoreyVis = true;
                                    for (int j = 0; j < info1.BuildCol.Count; j++)
                                    {
                                        // With isInvers false the matching section is hidden; with
                                        // isInvers true it is shown.
                                        if (info1.BuildCol[j].BuildID == ID)
                                            info1.BuildCol[j].BuildVis = isInvers;
                                    }
                                }
                            }
                        }
                    }
                }
                // Boxes are cleared first, the active child updates incrementally, and RebuildAll
                // follows, which rebuilds the project and updates the active child again.
                ClearBoxes();
                RefreshBoxes();
                ((ChildViewBase)MDI.ActiveChild).UpdateSolidModel(false);
                MDI.view.RebuildAll();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Recomputes the solids of each listed node and queues every non-null result in the
        /// replace list only. Nodes whose computation fails are skipped. A null collection does
        /// nothing.
        /// </summary>
        public void ComputeNodesAndAddToReplacelist(intCollection nodeIds)
        {
            if (nodeIds != null)
            {
                NCTreeStructW ncTree = MDI.NcTree;
                foreach (intObj obj in nodeIds)
                {
                    if (ncTree.SOLID_Compute(obj.mVal))
                    {
                        int num = ncTree.SOLID_CollectionCreate(obj.mVal);
                        for (int i = 0; i < num; i++)
                        {
                            MBaseObj newTesselObj = MBaseObj.CreateFromSolid(ncTree, i);
                            if (newTesselObj != null)
                                AddTesselObjToReplaceList(newTesselObj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the intCollection overload for the wrapper collection type, reading the IDs by
        /// index.
        /// </summary>
        public void ComputeNodesAndAddToReplacelist(longCollectionW nodeIds)
        {
            if (nodeIds != null)
            {
                NCTreeStructW ncTree = MDI.NcTree;
                for (int nodeIdx = 0; nodeIdx < nodeIds.GetCount(); nodeIdx++)
                {
                    if (ncTree.SOLID_Compute(nodeIds.GetItem(nodeIdx)))
                    {
                        int numSolids = ncTree.SOLID_CollectionCreate(nodeIds.GetItem(nodeIdx));
                        for (int i = 0; i < numSolids; i++)
                        {
                            MBaseObj newTesselObj = MBaseObj.CreateFromSolid(ncTree, i);
                            if (newTesselObj != null)
                                AddTesselObjToReplaceList(newTesselObj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the tree ID of the first boxed object with filter number 80399 to 80450, 80501
        /// or 80121 that sits under a roof style. It returns -1 when none does. Box positions run
        /// up to MDI.countBoxElements and are read through GetBoxObj, so a bad position gives null
        /// and is skipped.
        /// </summary>
        private int SelectedComponentsWithRoof()
        {
            int compCnt = MDI.countBoxElements;
            for (int i = 0; i < compCnt; i++)
            {
                MBaseObj TObj = GetBoxObj(i);

                if (TObj != null)
                {
                    // The range bounds are inclusive here, unlike the strict bounds used for 40001
                    // to 40008 elsewhere.
                    if ((TObj.filterNumber >= 80399 && TObj.filterNumber <= 80450) || TObj.filterNumber == 80501 || TObj.filterNumber == 80121)
                    {
                        if (TreeCNC.FindParent(MDI.NcTree, TObj.mTreeID, ProjectData.RoofStylesCol()) > 0)
                            return TObj.mTreeID;
                    }

                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the tree ID of the first boxed object with exactly the given filter number, or
        /// -1. DeleteSelectedComponents uses it as a yes/no test before the follow-up questions.
        /// </summary>
        private int GetSelectedCompenentID(int filter)
        {
            int compCnt = MDI.countBoxElements;
            for (int i = 0; i < compCnt; i++)
            {
                MBaseObj TObj = GetBoxObj(i);

                if (TObj != null)
                {
                    if (TObj.filterNumber == filter)
                        return TObj.mTreeID;
                }
            }
            return -1;
        }

        /// <summary>
        /// True when any box has filter number 20001, the mark SetBoxElement gives group cubes;
        /// such a selection can be dissolved.
        /// </summary>
        public bool IsGroupResolvingPosibility()
        {
            int compCnt = MDI.countBoxElements;
            for (int i = 0; i < compCnt; i++)
            {
                MBaseObj TObj = GetBoxObj(i);

                if (TObj != null)
                {
                    if (TObj.mFilterNumber == 20001)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creating a group only needs at least one selected element.
        /// </summary>
        public bool IsGroupCreatetingPosibility()
        {
            if (MDI.countBoxElements > 0)
                return true;
            return false;
        }

        /// <summary>
        /// For an object with filter number 70013, returns its 60003 ancestor when one exists with
        /// a positive ID; otherwise returns the object's own tree ID.
        /// </summary>
        private int GetBohringID(MBaseObj TObj)
        {
            if (TObj.mFilterNumber == 70013)
            {
                int temp = TreeCNC.FindParent(MDI.NcTree, TObj.mTreeID, 60003);
                if (temp > 0)
                    return temp;
            }
            return TObj.mTreeID;
        }

        /// <summary>
        /// When the object has filter number 44000 or 44002, replaces the incoming rooflightID with
        /// the parent of that node and returns true. The object's own tree ID is not used; the
        /// caller must pass it in through the ref argument. If the node cannot be made current, the
        /// ID is left unchanged.
        /// </summary>
        private bool GetRoofLightID(MBaseObj TObj, ref int rooflightID)
        {
            try
            {
                if (TObj.mFilterNumber == 44000 || TObj.mFilterNumber == 44002)
                {
                    // A successful NODE_SetAsCurrent leaves this node current, which is why the
                    // parameterless NODE_GetParentID reads its parent.
                    if (MDI.NcTree.NODE_SetAsCurrent(rooflightID))
                    {
                        rooflightID = MDI.NcTree.NODE_GetParentID();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as GetRoofLightID for filter number 44001: the ref ID becomes the parent of
        /// that node, and the parent node is not made current.
        /// </summary>
        private bool GetChimneyID(MBaseObj TObj, ref int chimneyID)
        {
            try
            {
                if (TObj.mFilterNumber == 44001)
                {
                    if (MDI.NcTree.NODE_SetAsCurrent(chimneyID))
                    {
                        chimneyID = MDI.NcTree.NODE_GetParentID();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// For roof-surface and dormer-surface filter numbers, finds the node to delete for a roof
        /// object. With deleteRoofStyle it is the roof-style ancestor, and roofGroupID is set when
        /// that node's parent has machine number 80103. Otherwise it is the parent of the nearest
        /// 80121 ancestor, and the method returns false when none exists. All other filter numbers
        /// return false with roofID untouched.
        /// </summary>
        private bool GetRoofID(MBaseObj TObj, bool deleteRoofStyle, ref int roofID, out int roofGroupID)
        {
            #region TObj Filter == ...
            roofGroupID = -1;
            if (TObj.filterNumber == 80400 || TObj.filterNumber == 80501
                || TObj.filterNumber == 80121 || TObj.filterNumber == 80415
                || TObj.filterNumber == 80413 || TObj.filterNumber == 80412
                || TObj.filterNumber == 80411 || TObj.filterNumber == 80410
                || TObj.filterNumber == 80414)
            #endregion TObj Filter == ...
            {
                // This branch returns true even when no roof-style ancestor was found; roofID then
                // holds whatever FindParent returned.
                if (deleteRoofStyle)
                {
                    roofID = TreeCNC.FindParent(MDI.NcTree, TObj.mTreeID, ProjectData.RoofStylesCol());
                    if (MDI.NcTree.NODE_SetAsCurrent(roofID))
                    {
                        int roofGroup = MDI.NcTree.NODE_GetParentID();
                        if (MDI.NcTree.NODE_SetAsCurrent(roofGroup) && MDI.NcTree.NODE_GetMachineNumber() == 80103)
                            roofGroupID = roofGroup;
                    }
                    return true;
                }
                else
                {
                    // The 80121 node must be current for the parameterless NODE_GetParentID that
                    // follows.
                    roofID = TreeCNC.FindParent(MDI.NcTree, TObj.mTreeID, 80121);
                    if (roofID > 0)
                    {
                        MDI.NcTree.NODE_SetAsCurrent(roofID); // make it current
                        roofID = MDI.NcTree.NODE_GetParentID();
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        private bool GetSteelID(MBaseObj TObj, ref int steelID)
        {
            try
            {
                if (TObj.mFilterNumber == 80699)
                {
                    if (MDI.NcTree.NODE_SetAsCurrent(steelID))
                    {
                        steelID = MDI.NcTree.NODE_GetParentID();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the current selection and records undo. Under the 2D region-select command only
        /// the boxed 2D objects are removed. Otherwise the tree is processed in passes: roof
        /// objects, then four groups of related nodes each confirmed by a question (roof tile
        /// surfaces, sockets with their lines, distributions, cornices), then, after pruning nested
        /// boxes, every remaining element. Boxes are cleared and redrawn in every case by the
        /// finally block.
        /// </summary>
        public bool DeleteSelectedComponents(ChildViewBase childView)
        {
            try
            {
                // In this mode each boxed 2D object is removed from its parent graphics' partial
                // list, and the removal result is stored in its undo record. No tree node is
                // touched.
                if (MDI.currentCommand is CmdHowSelectRegion2D)
                {
                    UndoBaseObj ubo = new UndoBaseObj();
                    Obj2D obj;
                    foreach (MBaseObj boxObj in MDI.D3DModelCache.boxCollection)
                    {
                        obj = boxObj.mTag as Obj2D;
                        if (obj != null)
                            ubo.AddPartial(new UndoObj2D(obj, eUndoTyp.Delete, obj, ((D2DGraphics)obj.partialGraphics.parent).thePartialObjs.Remove(obj)));
                    }
                    if (!ubo.disposed)
                        MDI.AddUndo(ubo);
                    childView.Repaint2D();
                    return true;
                }

                // An empty selection returns false here, but the finally block still clears and
                // redraws the boxes.
                int compCnt = MDI.countBoxElements;
                if (compCnt < 1) return false;

                UndoBaseObj undoObj = new UndoBaseObj();
                UndoNcTreeObj undoNcTree = new UndoNcTreeObj(MDI.NcTree, eUndoTyp.Delete);
                undoNcTree.text = MDI.StrMan.genRL.Del_BauT;
                int draufID = -1;
                // A true result ends the whole deletion with false. The eaves points are handled
                // by that call, and nothing else in the selection is deleted.
                if (Beaver.Common.Roof.TreeRoof.DeleteEavesPoints(MDI))
                    return false;
                bool isRoofStyle = true;

                // Finds a roof-related box. When it has no 80201 ancestor, the user chooses
                // between deleting the whole roof style and deleting only the roof part;
                // cancelling aborts with false.
                int roofPlateID = SelectedComponentsWithRoof();
                int roofCollID = -1;
                if (roofPlateID != -1)
                    roofCollID = MDI.NcTree.NODE_FindParent(roofPlateID, 80201, 80201);
                // If no roof object was boxed, roofPlateID is -1 and the dialog appears only when
                // the tree accepts -1 as a current node.
                if (roofCollID < 0 && MDI.NcTree.NODE_SetAsCurrent(roofPlateID))
                {
                    string delString = "";
                    if (MDI.NcTree.NODE_GetMachineNumber() == 80003)
                        delString = MDI.StrMan.roof.Waende;
                    else
                        delString = TreeCNC.FindRoofPartial(MDI.NcTree, roofPlateID);
                    using (SelectDeleteRoofDlg dlg = new SelectDeleteRoofDlg(delString))
                    {
                        dlg.ShowDialog();
                        if (dlg.isOK)
                        {
                            isRoofStyle = dlg.mIsRoofStyle;
                            // A "roof part only" answer is overridden to roof style when the 80109
                            // ancestor has exactly one client, because then the part and the style
                            // cover the same nodes.
                            if (!isRoofStyle)
                            {
                                int tempXYZ = MDI.NcTree.NODE_FindParent(roofPlateID, 80109);
                                MDI.NcTree.NODE_SetAsCurrent(tempXYZ);
                                isRoofStyle = MDI.NcTree.NODE_ClientGetCnt() == 1;
                            }
                        }
                        else
                            return false;
                    }
                }

                #region undo: insert all tObj and collect all dachplattenid
                // First pass over the roof objects. Each branch is copied into a temporary tree
                // before DeleteBough. The copy becomes the undo record, re-inserted under
                // parentID, and is recorded only if the deletion succeeded. Carrier boxes and
                // negative tree IDs are skipped.
                for (int i = 0; i < compCnt; i++)
                {
                    MBaseObj TObj = GetBoxObj(i);

                    if (TObj != null && !(TObj is Carrier2DObj))
                    {
                        int ID = TObj.mTreeID;
                        if (ID >= 0 && roofCollID < 0 && GetRoofID(TObj, isRoofStyle, ref ID, out draufID))
                        {
                            NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                            int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                            // Resetting the cursor to TreeCNC.INIT before setting ID makes the
                            // parameterless NODE_GetParentID read the parent of ID and not of some
                            // earlier current node.
                            if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                            {
                                int parentID = MDI.NcTree.NODE_GetParentID();
                                if (DeleteBough(ID))
                                    undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                            }
                        }
                    }
                }
                #endregion undo: insert all tObj and collect all dachplattenid

                // The tile-surface question defaults to No. With Yes, every boxed 80512 object's
                // grandparent (two levels up) is deleted, but only when it has machine number
                // 80513.
                roofPlateID = GetSelectedCompenentID(80512);
                if (roofPlateID != -1 && MessageBoxEx.Show(childView.beaverMDI.StrMan.FindStringByKey("DelRoofTileSur"), "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
                    {
                        if (TObj != null && !(TObj is Carrier2DObj))
                        {
                            int ID = TObj.mTreeID;
                            if (ID >= 0 && TObj.filterNumber == 80512)
                            {
                                if (MDI.NcTree.NODE_SetCurrent(ID))
                                {
                                    ID = MDI.NcTree.NODE_GetParentID(ID, 2);
                                    if (MDI.NcTree.NODE_GetMachineNumber(ID) == 80513)
                                    {
                                        NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                                        int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                        if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                                        {
                                            int parentID = MDI.NcTree.NODE_GetParentID();
                                            if (DeleteBough(ID))
                                                undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Either socket kind starts this pass. Yes deletes each object's 80232 ancestor
                // outright; No deletes it only when that ancestor has at most one client, which is
                // then this object.
                roofPlateID = GetSelectedCompenentID(12000);
                if (roofPlateID == -1)
                    roofPlateID = GetSelectedCompenentID(12001);
                if (roofPlateID != -1)
                {
                    if (MessageBoxEx.Show("Möchten Sie auch die zusammenhängenden Steckdosen und Leitungen löschen?", "",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
                        {
                            if (TObj != null && !(TObj is Carrier2DObj))
                            {
                                int ID = TObj.mTreeID;
                                if (ID >= 0)
                                {
                                    if (TObj.filterNumber == 12000 || TObj.filterNumber == 12001)
                                    {
                                        ID = MDI.NcTree.NODE_FindParent(ID, 80232);
                                        if (ID != -1 && MDI.NcTree.NODE_SetCurrent(ID))
                                        {
                                            NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                                            int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                            if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                                            {
                                                int parentID = MDI.NcTree.NODE_GetParentID();
                                                if (DeleteBough(ID))
                                                    undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
                        {
                            if (TObj != null && !(TObj is Carrier2DObj))
                            {
                                int ID = TObj.mTreeID;
                                if (ID >= 0)
                                {
                                    if (TObj.filterNumber == 12000 || TObj.filterNumber == 12001)
                                    {
                                        ID = MDI.NcTree.NODE_FindParent(ID, 80232);
                                        if (ID != -1 && MDI.NcTree.NODE_SetCurrent(ID) && MDI.NcTree.NODE_ClientGetCnt() <= 1)  // if only one, then del
                                        {
                                            NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                                            int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                            if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                                            {
                                                int parentID = MDI.NcTree.NODE_GetParentID();
                                                if (DeleteBough(ID))
                                                    undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The question is asked only when the first boxed 10502 object's direct parent has
                // machine number 80217; each boxed 10502 object's parent is then checked again
                // before deletion.
                roofPlateID = GetSelectedCompenentID(10502);
                if (roofPlateID != -1 && MDI.NcTree.NODE_GetMachineNumber(MDI.NcTree.NODE_GetParentID(roofPlateID, 1)) == 80217)
                {
                    if (MessageBoxEx.Show(MDI.StrMan.FindStringByKey("DellCocntDistrib"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
                        {
                            if (TObj != null && !(TObj is Carrier2DObj))
                            {
                                int ID = TObj.mTreeID;
                                if (ID >= 0 && TObj.filterNumber == 10502)
                                {
                                    if (MDI.NcTree.NODE_SetCurrent(ID))
                                    {
                                        ID = MDI.NcTree.NODE_GetParentID(ID, 1);
                                        if (MDI.NcTree.NODE_GetMachineNumber(ID) == 80217)
                                        {
                                            NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                                            int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                            if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                                            {
                                                int parentID = MDI.NcTree.NODE_GetParentID();
                                                if (DeleteBough(ID))
                                                    undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                }

                // Same pattern for 10203 or 10209 objects whose direct parent has machine number
                // 83012, with the question folded into the condition.
                roofPlateID = GetSelectedCompenentID(10203);
                if (roofPlateID == -1)
                    roofPlateID = GetSelectedCompenentID(10209);
                if (roofPlateID != -1 && MDI.NcTree.NODE_GetMachineNumber(MDI.NcTree.NODE_GetParentID(roofPlateID, 1)) == 83012
                    && MessageBoxEx.Show(MDI.StrMan.FindStringByKey("DelGesims"), "", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
                    {
                        if (TObj != null && !(TObj is Carrier2DObj))
                        {
                            int ID = TObj.mTreeID;
                            if (ID >= 0 && (TObj.filterNumber == 10203 || TObj.filterNumber == 10209))
                            {
                                if (MDI.NcTree.NODE_SetCurrent(ID))
                                {
                                    ID = MDI.NcTree.NODE_GetParentID(ID, 1);
                                    if (MDI.NcTree.NODE_GetMachineNumber(ID) == 83012)
                                    {
                                        NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                                        int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                        if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                                        {
                                            int parentID = MDI.NcTree.NODE_GetParentID();
                                            if (DeleteBough(ID))
                                                undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Earlier passes may have removed nodes still referenced by boxes. Pruning drops
                // those boxes and boxes nested under another boxed node, so the main pass does not
                // delete anything twice.
                CheckBoxObjsForParents();

                // The box count is read again after pruning; an empty remainder returns false.
                compCnt = MDI.countBoxElements;
                if (compCnt < 1) return false;
                List<int> allBoxedAperturesIds = null;

                for (int i = 0; i < compCnt; i++)
                {
                    // The boxed opening IDs are gathered once, on the first pass of the main loop,
                    // and reused for every opening that is deleted.
                    if (allBoxedAperturesIds == null)
                        allBoxedAperturesIds = GetAllBoxedApertureIds();

                    MBaseObj TObj = GetBoxObj(i);

                    if (TObj != null)
                    {
                        // A carrier box stands for a 2D object and has no tree node, so it is
                        // removed from its graphics list with its own undo entry and the loop
                        // moves on.
                        if (TObj is Carrier2DObj)
                        {
                            Obj2D obj = (Obj2D)TObj.mTag;
                            undoObj.AddPartial(new UndoObj2D(obj, eUndoTyp.Delete, obj, ((D2DGraphics)obj.partialGraphics.parent).thePartialObjs.Remove(obj)));
                            continue;
                        }

                        int ID = TObj.mTreeID;
                        if (ID >= 0)
                        {
                            // A node under an 80201 roof collection is always replaced by that
                            // collection. Otherwise a roof object is mapped by GetRoofID and
                            // anything else by GetBohringID, which returns the tree ID unchanged
                            // for non-70013 objects.
                            if (roofCollID < 0)
                            {
                                if (!GetRoofID(TObj, isRoofStyle, ref ID, out draufID))
                                    ID = GetBohringID(TObj);
                            }
                            else
                                ID = roofCollID;
                            bool willBeAperture = false;
                            int apertureID = -1;
                            int machnum = -1;
                            if (MDI.NcTree.NODE_SetCurrent(ID))
                            {
                                machnum = MDI.NcTree.NODE_GetMachineNumber();
                                // These machine numbers are openings handled by the plug-in. The
                                // wall is the nearest 41010 ancestor, or the node itself when
                                // there is none, and only openings boxed in that wall are passed
                                // on.
                                if (machnum == 30003 || machnum == 30002 || machnum == 30007
                                || machnum == 30006 || machnum == 30014 || machnum == 30004)
                                {
                                    willBeAperture = true;
                                    apertureID = MDI.NcTree.NODE_FindParent(ID, 41010);
                                    if (apertureID < 0)
                                        apertureID = ID;
                                }
                                else if (machnum == 30001) // do not del
                                {
                                    // Machine number 30001 is skipped entirely; the node stays in
                                    // the tree.
                                    continue;
                                }
                                
                                bool isAperture = false;
                                // Strict bounds: 40001 to 40008.
                                if (machnum > 40000 && machnum < 40009)
                                    isAperture = true;

                                NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                                if (willBeAperture)
                                {
                                    // Plug-in openings are deleted without a tree undo entry.
                                    // Without a plug-in manager nothing happens to them.
                                    if (MDI.PlugInMan != null)
                                    {
                                        List<int> apertureIds = GetApertureIdsFromWall(apertureID, allBoxedAperturesIds);
                                        if (apertureIds != null)
                                        {
                                            if (MDI.PlugInMan.DeleteAperture != null)
                                                MDI.PlugInMan.DeleteAperture(apertureIds);
                                            DeleteSingleViewOnPartID(ID);
                                        }
                                    }
                                }
                                else if (isAperture)
                                {
                                    // A 40001 to 40008 node is deleted together with its parent
                                    // when the parent has machine number 41010, and alone
                                    // otherwise. Either way the copied branch is recorded under
                                    // the grandparent or parent current at that moment.
                                    int apertureNode = MDI.NcTree.NODE_GetParentID();
                                    MDI.NcTree.NODE_SetAsCurrent(apertureNode);
                                    if (MDI.NcTree.NODE_GetMachineNumber() == 41010)
                                    {
                                        int tmpgut = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, apertureNode, true);
                                        undoNcTree.AddPartialTree(tmpTreeStruct, tmpgut, MDI.NcTree.NODE_GetParentID());
                                        DeleteBough(apertureNode);
                                    }
                                    else
                                    {
                                        int tmpgut = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                        undoNcTree.AddPartialTree(tmpTreeStruct, tmpgut, MDI.NcTree.NODE_GetParentID());
                                        DeleteBough(ID);
                                    }
                                }
                                else
                                {
                                    // Each of the three calls may replace ID with a parent node
                                    // and move the tree cursor. Later reads of the machine number
                                    // use whichever node is current after them.
                                    GetRoofLightID(TObj, ref ID);
                                    GetChimneyID(TObj, ref ID);
                                    GetSteelID(TObj, ref ID);
                                    // A 70031 object is deleted as its whole 20001 group when one
                                    // exists.
                                    if (MDI.NcTree.NODE_GetMachineNumber() == 70031)
                                    {
                                        int temp = MDI.NcTree.NODE_FindParent(ID, 20001);
                                        if (temp >= 0)
                                            ID = temp;
                                    }
                                    else if (MDI.NcTree.NODE_GetMachineNumber() == 70101)
                                    {
                                        int temp = MDI.NcTree.NODE_FindParent(ID, 20001);
                                        if (temp != -1)
                                        {
                                            int cnt = MDI.NcTree.BOUGH_GetTreeIDs(temp).GetCount();
                                            // A 70101 object is deleted as its group only when the
                                            // selection has exactly as many elements as the group
                                            // has children. Setting i to compCnt then ends the
                                            // main loop after this deletion, since the group
                                            // covers the whole selection.
                                            if (compCnt == cnt)
                                            {
                                                ID = temp;
                                                i = compCnt;
                                            }
                                        }
                                    }
                                    // Unlike the earlier passes, this branch records the undo
                                    // entry whether or not DeleteBough succeeds. Single-part views
                                    // of the deleted ID are also closed.
                                    int tmpgut = tmpTreeStruct.BOUGH_InsertNode(0, true, MDI.NcTree, ID, true);
                                    if (MDI.NcTree.NODE_SetCurrent(TreeCNC.INIT) && MDI.NcTree.NODE_SetCurrent(ID))
                                    {
                                        int parentID = MDI.NcTree.NODE_GetParentID();
                                        DeleteBough(ID);
                                        undoNcTree.AddPartialTree(tmpTreeStruct, tmpgut, parentID);
                                        DeleteSingleViewOnPartID(ID);
                                    }
                                }
                            }
                        }
                    }
                }
                // The tree undo is nested in the outer undo group, which is registered only if
                // something was recorded. The solid model refresh also runs only in that case.
                if (!undoNcTree.disposed)
                    undoObj.AddPartial(undoNcTree);
                if (!undoObj.disposed)
                    MDI.AddUndo(undoObj);
                // For a view that is not a 3D view (82002), with no pending replaced solids, the
                // 2D flag is reset. childView must then be a ChildViewBase2D or the cast throws.
                if (childView.viewInfo.machineNumber != 82002 && MDI.D3DModelCache.replaceObjCollection.Count == 0)
                    ((ChildViewBase2D)childView).mGraphicIsNotRefreshed = false;

                if (!undoObj.disposed)
                    RefreshSolidModel(false);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so no box refers to
                // a deleted node afterwards.
                ClearBoxes();
                RefreshBoxes();
            }
        }

        /// <summary>
        /// try to remove all child tesselObj boxobjs that does not have parents.
        /// Must do it because there are no update of boxObjs if the oberservedObjs was deleted.
        /// </summary>
        private void CheckBoxObjsForParents()
        {
            // Exceptions are logged, and the boxes pruned so far stay pruned.
            try
            {
                MObjCollection boxcoll = MDI.D3DModelCache.boxCollection;
                // Walks from the last box backwards. Each box whose node no longer exists is
                // removed. Every earlier box is then tested against it: removed if its node is
                // gone, or if it is a child of the current box's node. The outer loop stops at
                // position 1, so the first box is only ever tested as an earlier candidate.
                for (int i = boxcoll.Count - 1; i > 0; i--)
                {
                    if (boxcoll[i] is Carrier2DObj)
                        continue;
                    int activeId = boxcoll[i].mTreeID;
                    if (!MDI.NcTree.NODE_SetCurrent(activeId))
                    {
                        boxcoll.RemoveAt(i);
                        continue;
                    }
                    // Boxes with the same tree ID are left in place by this pruning.
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (boxcoll[j] is Carrier2DObj)
                            continue;
                        int tempId = boxcoll[j].mTreeID;
                        if (tempId == activeId)
                            continue;
                        if (!MDI.NcTree.NODE_SetCurrent(tempId))
                        {
                            boxcoll.RemoveAt(j);
                            // Removing an earlier entry shifts the current box down by one, so i
                            // is decreased to keep pointing at the same box.
                            i--;
                            continue;
                        }
                        // NODE_HasChildWithId decides nesting. A box inside another boxed node is
                        // dropped, because deleting the outer node deletes it as well.
                        bool isChild = MDI.NcTree.NODE_HasChildWithId(activeId, tempId);
                        if (isChild)
                        {
                            boxcoll.RemoveAt(j);
                            i--;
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
        /// Will return all Box selected aperutres ids.
        /// </summary>
        /// <returns></returns>
        private List<int> GetAllBoxedApertureIds()
        {
            // The list may be empty but is never null.
            List<int> apertureIds = new List<int>();
            for (int i = 0; i < MDI.D3DModelCache.boxCollection.Count; i++)
            {
                MBaseObj TObj = GetBoxObj(i);
                if (TObj != null)
                {
                    // The set includes 30012 and 30013, which the main delete loop does not treat
                    // as plug-in openings.
                    if (TObj.filterNumber == 30003 || TObj.filterNumber == 30002
                         || TObj.filterNumber == 30007 || TObj.filterNumber == 30006
                        || TObj.filterNumber == 30014 || TObj.filterNumber == 30012
                        || TObj.filterNumber == 30013 || TObj.filterNumber == 30004
                        )
                        apertureIds.Add(TObj.mTreeID);
                }
            }
            return apertureIds;
        }

        /// <summary>
        /// get only ids from aperture with wallid.
        /// </summary>
        /// <param name="wallID"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        private List<int> GetApertureIdsFromWall(int wallID, List<int> ids)
        {
            // Returns null only for a null input; otherwise a possibly empty list.
            if (ids == null)
                return null;
            List<int> result = new List<int>();
            foreach (int id in ids)
            {
                // An opening belongs to the wall when its nearest 41010 ancestor is exactly
                // wallID.
                int temp = MDI.NcTree.NODE_FindParent(id, 41010);
                if (temp == wallID)
                    result.Add(id);
            }
            return result;
        }

        /// <summary>
        /// Attaches a pre-built view to the MDI form and shows it under a saved tree ID and
        /// caption. It returns the view, or null when the sound check with ID 7020 is available and
        /// the view is 2D, or when any step throws.
        /// </summary>
        private ChildViewBase OpenSavedView(ChildViewBase View, int viewTreeID, string savedCaption)
        {
            // The sound check is combined with the 2D test, so a 3D view passes it.
            if (MDI.mSounder.IsSoundAvailable(7020) && View != null && View is ChildViewBase2D)
                return null;
            try
            {

                // The static ChildViewBase.mStopRender flag is set before the view is attached and
                // shown.
                ChildViewBase.mStopRender = true;
                View.SetParent(MDI);
                View.SetViewTreeID(viewTreeID);
                View.SetViewCaption(savedCaption);
                View.Text = savedCaption;
                View.SetSavedSizeAndPosition();
                View.ShowChild();
                MDI.ChangeName();
                return View;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds a saved 2D view. For an OglView the "ValidID" attribute of the view node names
        /// the plane, and the view is created with the inverse of that plane's matrix. Other types
        /// get no matrix and ID 0.
        /// </summary>
        public ChildViewBase OpenSaved2DView(int viewTreeID, string savedCaption, eViewTypes viewType)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                ChildView2D newView;
                // The view node must be made current before its attribute is read; the plane node
                // must then exist, or the method returns null.
                if (viewType == eViewTypes.OglView)
                {
                    MDI.NcTree.NODE_SetAsCurrent(viewTreeID);
                    // A missing attribute or a non-integer value throws here, which is logged and
                    // gives null.
                    int planeId = int.Parse(MDI.NcTree.NODE_AttribGet("ValidID").cVal);
                    if (MDI.NcTree.NODE_SetAsCurrent(planeId))
                        newView = new ChildView2D(viewType, Matrix43.Invert(MDI.NcTree.PLATE_GetMatrix(planeId)), planeId);
                    else
                        return null;
                }
                else
                    newView = new ChildView2D(viewType, null, 0);
                return OpenSavedView(newView, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A saved multi-view starts with no partial properties; CreateView sets the view type
        /// afterwards.
        /// </summary>
        public ChildViewBase OpenSavedMultiView2D(int viewTreeID, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                MultiView2D newView = new MultiView2D(null);
                return OpenSavedView(newView, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A saved perspective is created with 30 and 30 as its visual angles.
        /// </summary>
        public ChildViewBase OpenSaved2DViewPerspective(int viewTreeID, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                ChildPerspectiveDrawing newView = new ChildPerspectiveDrawing(new VisualAngles(30.0, 30.0));
                return OpenSavedView(newView, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// The section parameters (a vector, the visual angles and the dialog settings) are read
        /// from the view node into the ref variables before the drawing is built from them.
        /// </summary>
        public ChildViewBase OpenSavedSectionalDrawing(int viewTreeID, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                NCTreeStructW ncTree = MDI.project.NcTree;
                VecXYZ vector1 = null;
                VisualAngles visualAngles = null;
                Beaver.Forms.Defaults.SectionalDrawingDlg sectionDrawingDlg = null;
                ChildSectionalDrawing.ReadParameterFromTree(ncTree, viewTreeID, ref vector1, ref visualAngles, ref sectionDrawingDlg);
                ChildSectionalDrawing sectionalDrawing = new ChildSectionalDrawing(vector1, visualAngles, sectionDrawingDlg, viewTreeID);
                return OpenSavedView(sectionalDrawing, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Unlike the other OpenSaved methods, the 3D path makes no sound check of its own, and
        /// OpenSavedView applies its check to 2D views only.
        /// </summary>
        public ChildViewBase OpenSaved3DView(int viewTreeID, string savedCaption)
        {
            try
            {
                ChildView3D newView = new ChildView3D();
                return OpenSavedView(newView, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A single-part view needs a positive part ID whose node exists; otherwise the result is
        /// null. The last constructor argument is whether the project's angle input unit is
        /// RadiusQuadrant.
        /// </summary>
        public ChildViewBase OpenSavedSingleView(int viewTreeID, int partID, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                if (partID <= 0)
                    return null;
                if (!MDI.NcTree.NODE_SetAsCurrent(partID))
                    return null;
                ChildSingleCompDrawing2D child3 = new ChildSingleCompDrawing2D(partID, 0, null,
                    MDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.RadiusQuadrant);
                return OpenSavedView(child3, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds a saved ceiling view. The ceiling node must exist; all attributes are read from
        /// the view node by passing viewTreeID. A non-empty "ValIds" also sets the visibility flag
        /// passed to the constructor. ID lists are semicolon-separated integers; for example,
        /// "12;15;20" yields three IDs. An empty part such as a trailing ';' makes int.Parse throw,
        /// and the method returns null.
        /// </summary>
        public ChildViewBase OpenSavedCeilingView(int viewTreeID, int ceilingID, bool inside, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                if (MDI.NcTree.NODE_SetAsCurrent(ceilingID))
                {
                    string temp;
                    // Missing attributes leave the view's default lists in place; only non-empty
                    // strings replace them.
                    temp = MDI.NcTree.NODE_AttribGet("ValIds", viewTreeID);
                    bool vis = false;
                    if (temp != null && temp.Length > 0)
                        vis = true;

                    ChildCeilingView2D view1 = new ChildCeilingView2D(ceilingID, inside, true, vis, 82011);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mValidIDs = new longCollectionW(0);
                        for (int j = 0; j < ids.Length; j++)
                            view1.mValidIDs.Add(int.Parse(ids[j]));
                    }
                    // "rotate90" is parsed as an integer and then turned into a boolean, so "1"
                    // gives true and "0" gives false.
                    temp = MDI.NcTree.NODE_AttribGet("rotate90", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.mWallViewProps.mRotateView = Convert.ToBoolean(Convert.ToInt32(temp));

                    temp = MDI.NcTree.NODE_AttribGet("ValIds2", viewTreeID);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mValidIDs2 = new longCollectionW(0);
                        for (int j = 0; j < ids.Length; j++)
                            view1.mValidIDs2.Add(int.Parse(ids[j]));
                    }
                    temp = MDI.NcTree.NODE_AttribGet("IncludeIds", viewTreeID);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mIncludeIDs = new intCollection();
                        for (int j = 0; j < ids.Length; j++)
                            view1.mIncludeIDs.Add(int.Parse(ids[j]));
                    }
                    // Measure chain data and names are separate attributes and each is applied
                    // only when present.
                    temp = MDI.NcTree.NODE_AttribGet("MeasureDatas", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.SetMeasureChainDatasFromString(temp);
                    temp = MDI.NcTree.NODE_AttribGet("MeasureNames", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.SetMeasureChainNamesFromString(temp);
                    return OpenSavedView(view1, viewTreeID, savedCaption);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Same reading of the saved attributes as the ceiling view, without "rotate90". The wall
        /// node must exist, or null is returned.
        /// </summary>
        public ChildViewBase OpenSavedWallView(int viewTreeID, int wallID, bool inside, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                if (MDI.NcTree.NODE_SetAsCurrent(wallID))
                {
                    string temp;
                    temp = MDI.NcTree.NODE_AttribGet("ValIds", viewTreeID);
                    bool vis = false;
                    if (temp != null && temp.Length > 0)
                        vis = true;

                    ChildWallView2D view1 = new ChildWallView2D(wallID, inside, true, vis);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mValidIDs = new longCollectionW(0);
                        for (int j = 0; j < ids.Length; j++)
                            view1.mValidIDs.Add(int.Parse(ids[j]));
                    }

                    temp = MDI.NcTree.NODE_AttribGet("ValIds2", viewTreeID);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mValidIDs2 = new longCollectionW(0);
                        for (int j = 0; j < ids.Length; j++)
                            view1.mValidIDs2.Add(int.Parse(ids[j]));
                    }
                    temp = MDI.NcTree.NODE_AttribGet("IncludeIds", viewTreeID);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mIncludeIDs = new intCollection();
                        for (int j = 0; j < ids.Length; j++)
                            view1.mIncludeIDs.Add(int.Parse(ids[j]));
                    }
                    temp = MDI.NcTree.NODE_AttribGet("MeasureDatas", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.SetMeasureChainDatasFromString(temp);
                    temp = MDI.NcTree.NODE_AttribGet("MeasureNames", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.SetMeasureChainNamesFromString(temp);
                    return OpenSavedView(view1, viewTreeID, savedCaption);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Same attribute reading as the wall view. The measure settings are taken from the project
        /// defaults, and the constructor gets no visibility flag.
        /// </summary>
        public ChildViewBase OpenSavedDormerView(int viewTreeID, int dormerID, bool inside, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                if (MDI.NcTree.NODE_SetAsCurrent(dormerID))
                {
                    string temp;
                    temp = MDI.NcTree.NODE_AttribGet("ValIds", viewTreeID);
                    ChildDormerView2D view1 = new ChildDormerView2D(dormerID, true);
                    view1.mMeasureSetting = MDI.project.defaultValues.mFreeMeasureSettingsDlg;
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mValidIDs = new longCollectionW(0);
                        for (int j = 0; j < ids.Length; j++)
                            view1.mValidIDs.Add(int.Parse(ids[j]));
                    }
                    temp = MDI.NcTree.NODE_AttribGet("ValIds2", viewTreeID);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mValidIDs2 = new longCollectionW(0);
                        for (int j = 0; j < ids.Length; j++)
                            view1.mValidIDs2.Add(int.Parse(ids[j]));
                    }
                    temp = MDI.NcTree.NODE_AttribGet("IncludeIds", viewTreeID);
                    if (temp != null && temp.Length != 0)
                    {
                        string[] ids = temp.Split(';');
                        view1.mIncludeIDs = new intCollection();
                        for (int j = 0; j < ids.Length; j++)
                            view1.mIncludeIDs.Add(int.Parse(ids[j]));
                    }
                    temp = MDI.NcTree.NODE_AttribGet("MeasureDatas", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.SetMeasureChainDatasFromString(temp);
                    temp = MDI.NcTree.NODE_AttribGet("MeasureNames", viewTreeID);
                    if (temp != null && temp.Length != 0)
                        view1.SetMeasureChainNamesFromString(temp);
                    return OpenSavedView(view1, viewTreeID, savedCaption);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds a saved roof-section drawing. The section node must exist. The
        /// "RoofDrawingSettings" text is passed to the constructor as is, and the optional "IDs"
        /// text lists the cut objects.
        /// </summary>
        public ChildViewBase OpenSavedRoofSectionView(int viewTreeID, int roofSectionID, string savedCaption)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return null;
            try
            {
                if (roofSectionID <= 0)
                    return null;
                if (!MDI.NcTree.NODE_SetAsCurrent(roofSectionID))
                    return null;
                ChildRoofSectionDrawing2D view1;
                string temp = MDI.NcTree.NODE_AttribGet("RoofDrawingSettings", viewTreeID);
                string iDsStr = MDI.NcTree.NODE_AttribGet("IDs", viewTreeID);
                if (iDsStr != null)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    D3DSolidModel cutObjects = new D3DSolidModel();
                    // Digits are collected until the next non-digit character, which ends a
                    // number. For example, "12;34;" yields 12 and 34, while in "12;34" the final
                    // 34 has no closing character and is not read.
                    foreach (char character in iDsStr)
                    {
                        if (char.IsNumber(character))
                            strBuilder.Append(character);
                        else
                        {
                            // Each tree ID is resolved to its cached solid; a missing solid adds
                            // null to the cut model.
                            cutObjects.objCollection.Add(MDI.view.FindTesselObj(int.Parse(strBuilder.ToString())));
                            strBuilder = new StringBuilder();
                        }
                    }
                    view1 = new ChildRoofSectionDrawing2D(roofSectionID, eViewTypes.Dlg2DRoofSection, cutObjects, MDI.NcTree, temp);
                }
                else
                    view1 = new ChildRoofSectionDrawing2D(roofSectionID, eViewTypes.Dlg2DRoofSection, null, MDI.NcTree, temp);
                return OpenSavedView(view1, viewTreeID, savedCaption);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Opens a new empty 2D view. The user names it through ChildViewName, with a copy of the
        /// printer defaults. Cancelling gives false. The view gets machine number 82001, and the
        /// first view in an empty MDI form opens maximized.
        /// </summary>
        public bool Open2DView(eViewTypes viewType, int validID)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return false;
            try
            {
                ChildViewName viewName = new ChildViewName(MDI, false, viewType, null, validID);
                ChildView2D child = new ChildView2D(viewType, null, validID);
                // Cloning keeps later print setting changes in this view from altering the project
                // defaults.
                child.printManager = MDI.project.PrinterDefaults.Clone();
                if (!viewName.SetWindowName(child.printManager))
                    return false;
                child.SetParent(MDI);

                child.mViewNumber = viewName.ViewNumber;
                child.Text = viewName.WindowName;
                child.SetViewInfo(null, 82001, viewName.mViewInfo.viewCaption);
                // cntChilds below 1 means no other child is open.
                if (MDI.cntChilds < 1)
                    child.WindowState = FormWindowState.Maximized;

                MDI.AddChild(child, true);
                MDI.ShowDialogInMenu(child.Text);
                MDI.ChangeName();
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Opens a 2D view on one plate. The view uses the inverse of the plate's matrix and gets
        /// machine number 82009. With bMeasure the user names it, and an empty name cancels with
        /// false. Without it, the caption is built automatically. This method has no try block, so
        /// exceptions reach the caller.
        /// </summary>
        public bool Open2DAreaView(PrintManager pMan, VecXYZ vDir, int comID, bool bMeasure, bool bActivate)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return false;
            Matrix43 invPlateMatrix = new Matrix43(MDI.NcTree.PLATE_GetMatrix(comID)).Invert();
            ChildView2D child = new ChildView2D(eViewTypes.OglView, invPlateMatrix, comID);
            child.printManager = pMan;
            if (bMeasure)
            {
                ChildViewName viewName = new ChildViewName(MDI, false, eViewTypes.OglView, invPlateMatrix, comID);
                viewName.SetWindowName(child.printManager);
                if (viewName.WindowName.Length == 0)
                    return false;
                child.SetViewInfo(null, 82009, viewName.mViewInfo.viewCaption);
                child.Text = viewName.WindowName;
                child.mViewNumber = viewName.ViewNumber;
            }
            else
            {
                // The automatic caption is the "Area3D" string, a colon and the name of the tree's
                // current node. The window text is prefixed with the next window menu number.
                child.SetViewInfo(null, 82009, MDI.StrMan.FindStringByKey("Area3D") + ": " + MDI.NcTree.NODE_GetName());
                child.Text = MDI.IncreaseWindowMenuItemCount().ToString() + " : " + child.viewInfo.viewCaption;
            }
            child.SetParent(MDI);
            if (MDI.cntChilds < 1)
                child.WindowState = FormWindowState.Maximized;

            MDI.AddChild(child, bActivate);
            MDI.ShowDialogInMenu(child.Text);
            MDI.ChangeName();
            return true;
        }

        /// <summary>
        /// Opens a new multi-view after a naming dialog. A null viewProps means a plan layout:
        /// default name "plan", machine number 82008, and the insert-drawing action starts at once.
        /// Otherwise machine number 82010 is used. The result is the dialog's OK state.
        /// </summary>
        public bool Open2DMultiView(List<ViewPartialProps> viewProps)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return false;
            try
            {
                MultiView2D child = new MultiView2D(viewProps);
                child.printManager = MDI.mProject.PrinterDefaults.Clone();
                SetWindowNameDlg setWindowDlg;
                if (viewProps == null)
                    setWindowDlg = new SetWindowNameDlg(MDI, MDI.StrMan.FindStringByKey("plan"), child.printManager, null, eViewTypes.None);
                else
                    setWindowDlg = new SetWindowNameDlg(MDI, null, child.printManager, null, eViewTypes.None);
                // Nothing is added to the MDI form unless the dialog confirms. The dialog is
                // disposed on both paths before its result is returned.
                setWindowDlg.ShowDialog();
                if (setWindowDlg.isOK)
                {
                    child.SetParent(MDI);
                    child.Text = MDI.IncreaseWindowMenuItemCount().ToString() + " : " + setWindowDlg.TheNewName;
                    child.mViewNumber = setWindowDlg.TheViewNumber;
                    child.printManager.mSetMasure = setWindowDlg.mMeasureManuell;

                    if (viewProps == null)
                        child.SetViewInfo(null, 82008, setWindowDlg.TheNewName);
                    else
                        child.SetViewInfo(null, 82010, setWindowDlg.TheNewName);

                    if (MDI.cntChilds < 1)
                        child.WindowState = FormWindowState.Maximized;

                    MDI.AddChild(child, true);
                    MDI.ShowDialogInMenu(child.Text);
                    MDI.ChangeName();
                    if (viewProps == null)
                        child.menuItemInsertDrawing_Click(null, null);
                }
                setWindowDlg.Dispose();
                return setWindowDlg.isOK;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Opens a multi-view for one component with machine number 82012. With bMeasure a naming
        /// dialog can cancel the call and sets manual measuring on pMan. The title combines the
        /// component's 80002 ancestor name and its own name.
        /// </summary>
        public bool Open2DMultiView(PrintManager pMan, List<ViewPartialProps> vProps, int comID, bool bMeasure, bool bActivate)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return false;
            if (bMeasure)
            {
                SetWindowNameDlg windowNameDlg = new SetWindowNameDlg(MDI, null, pMan, null, eViewTypes.None);
                windowNameDlg.ShowDialog();
                if (windowNameDlg.canceled)
                {
                    windowNameDlg.Dispose();
                    return false;
                }
                pMan.mSetMasure = windowNameDlg.mMeasureManuell;
                windowNameDlg.Dispose();
            }

            // The ancestor is made current to read its name, then comID is made current again for
            // the second part of the title.
            MDI.NcTree.NODE_SetCurrent(MDI.NcTree.NODE_FindParent(comID, 80002));
            string title = MDI.NcTree.NODE_GetName();
            MDI.NcTree.NODE_SetCurrent(comID);
            title = title + " " + MDI.NcTree.NODE_GetName();
            MultiView2D child = new MultiView2D(vProps);
            child.printManager = pMan;
            child.SetParent(MDI);
            child.SetViewInfo(null, 82012, title);
            child.Text = MDI.IncreaseWindowMenuItemCount().ToString() + " : " + child.viewInfo.viewCaption;
            if (MDI.cntChilds < 1)
                child.WindowState = FormWindowState.Maximized;
            MDI.AddChild(child, bActivate);
            MDI.ShowDialogInMenu(child.Text);
            MDI.ChangeName();
            return true;
        }

        /// <summary>
        /// Opens a perspective drawing after the user names it. VisualAngles receives dAnX first
        /// and dAnZ second. The view gets machine number 82007, and cancelling the name returns
        /// without a view.
        /// </summary>
        public void OpenPerspectiveDrawing(double dAnZ, double dAnX)
        {
            if (MDI.mSounder.IsSoundAvailable(7020))
                return;
            try
            {
                ChildViewName viewName = new ChildViewName(MDI, false);
                viewName.VisuAngles = new VisualAngles(dAnX, dAnZ);
                ChildView2D childView2D = new ChildPerspectiveDrawing(viewName.VisuAngles);
                childView2D.printManager = MDI.project.PrinterDefaults.Clone();
                if (!viewName.SetWindowName(childView2D.printManager))
                    return;
                if (MDI.cntChilds < 1)
                    childView2D.WindowState = FormWindowState.Maximized;
                childView2D.Text = viewName.WindowName;
                childView2D.mViewNumber = viewName.ViewNumber;
                childView2D.SetViewInfo(null, 82007, viewName.mViewInfo.viewCaption);
                MDI.AddChild(childView2D, true);
                MDI.ShowDialogInMenu(childView2D.Text);
                MDI.ChangeName();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opens a 3D view with machine number 82002, either after the naming dialog or with the
        /// standard 3D caption and the next window menu number. Only the success path increments
        /// the MDI's 3D view counter.
        /// </summary>
        public bool Open3DView(bool withNameRequest)
        {
            try
            {
                ChildView3D child = new ChildView3D();
                if (withNameRequest)
                {
                    ChildViewName viewName = new ChildViewName(MDI, true);
                    if (!viewName.SetWindowName(null))
                        return false;
                    child.Text = viewName.WindowName;
                    child.mViewNumber = viewName.ViewNumber;
                    child.SetViewInfo(null, 82002, viewName.mViewInfo.viewCaption);
                }
                else
                {
                    child.SetViewInfo(null, 82002, MDI.StrMan.genRL._3D_Ansicht);
                    child.Text = MDI.IncreaseWindowMenuItemCount().ToString() + " : " + child.viewInfo.viewCaption;
                }
                child.SetParent(MDI);
                if (MDI.cntChilds < 1)
                    child.WindowState = FormWindowState.Maximized;
                MDI.AddChild(child, true);
                MDI.mCntView3DChilds++;
                MDI.ShowDialogInMenu(child.Text);
                MDI.ChangeName();
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Asks for any saved view type.
        /// </summary>
        public bool ExistSavedViews()
        {
            return ExistSavedViews(0);
        }

        /// <summary>
        /// view_nr 0 means any view node with machine number 82000 to 82018; any other value asks
        /// for exactly that machine number. A missing form, tree or result gives false.
        /// </summary>
        public bool ExistSavedViews(int view_nr)
        {
            if (MDI == null)
                return false;
            if (MDI.NcTree == null)
                return false;
            longCollectionW ids = null;
            if (view_nr == 0)
                ids = MDI.NcTree.BOUGH_GetTreeIDs(0, 82000, 82018);
            else
                ids = MDI.NcTree.BOUGH_GetTreeIDs(0, view_nr, view_nr);
            if (ids == null)
                return false;
            return ids.GetCount() > 0;
        }

        /// <summary>
        /// Restores the saved views when a project loads. View nodes with an integer "i" attribute
        /// are ordered by it. Only the first 3D view (82002) that opens becomes a real window;
        /// every other view goes into the closed-view list and the window menu. Nodes without "i"
        /// or without "Caption" are left out.
        /// </summary>
        public void LoadViews()
        {
            try
            {
                AttributeW addAtInt;
                int nr;

                //sort idList with item 0 the smallerst.
                List<int> sortIds = new List<int>();
                List<int> sortViewNr = new List<int>();
                // The search starts at the root and covers machine numbers 82000 to 82018, the
                // same range as ExistSavedViews.
                longArrayW viewIDs = MDI.NcTree.BOUGH_GetTreeIDArray(0, 82000, 82018);
                for (int i = 0; i < viewIDs.Count; i++)
                {
                    if (MDI.NcTree.NODE_SetCurrent(viewIDs.ItemVal(i)))
                    {
                        addAtInt = MDI.NcTree.NODE_AttribGet("i");
                        // Both lists grow together, so position k in sortViewNr is always the
                        // number of the node at position k in sortIds.
                        if (addAtInt != null && int.TryParse(addAtInt.cVal, out nr))
                        {
                            sortViewNr.Add(nr);
                            sortIds.Add(viewIDs.ItemVal(i));
                        }
                    }
                }
                if (sortViewNr.Count == sortIds.Count)
                {
                    // Whenever a value is smaller than its predecessor, it is moved in front of
                    // the first earlier value that is larger, and both lists are moved in step.
                    // For example, numbers 3, 1, 2 become 1, 3, 2 and then 1, 2, 3.
                    for (int i = 1; i < sortViewNr.Count; i++)
                    {
                        if (sortViewNr[i] < sortViewNr[i - 1]) // schould move up
                        {
                            for (int j = 0; j < i; j++)
                            {
                                if (sortViewNr[i] < sortViewNr[j])
                                {
                                    sortViewNr.Insert(j, sortViewNr[i]);
                                    sortViewNr.RemoveAt(i + 1);
                                    sortIds.Insert(j, sortIds[i]);
                                    sortIds.RemoveAt(i + 1);
                                }
                            }
                        }
                    }
                }

                // isfirst turns true once a 3D view has opened, so each later 3D view is listed as
                // closed.
                bool isfirst = false;
                int firstIdx = -1;
                // The child counter is reset before restoring, so the first opened view counts as
                // the only child.
                MDI.cntChilds = 0;
                foreach (int selID in sortIds)
                {
                    MDI.NcTree.NODE_SetCurrent(selID);
                    addAtInt = MDI.NcTree.NODE_AttribGet("Caption");
                    if (addAtInt != null)
                    {
                        // Names are numbered by sorted position from 1, for example "2 : caption"
                        // for the second view.
                        string viewName = (sortIds.IndexOf(selID) + 1).ToString() + " : " + addAtInt.cVal;
                        if (!isfirst && MDI.NcTree.NODE_GetMachineNumber() == 82002)
                        {
                            isfirst = CreateView(selID, viewName);
                            if (isfirst)
                            {
                                MDI.cntChilds++;
                                firstIdx = sortIds.IndexOf(selID) + 1;
                                MDI.IncreaseWindowMenuItemCount();
                                MDI.ShowDialogInMenu(viewName);
                            }
                        }
                        else
                        {
                            // Closed views still take a window menu number, so the menu numbering
                            // matches the saved order.
                            MDI.IncreaseWindowMenuItemCount();
                            MDI.comData.mClosedViewList.Add(viewName, selID);
                            MDI.ShowDialogInMenu(viewName);
                        }
                    }
                }
                ((ButtonItem)MDI.WindowMenu.SubItems[0]).Checked = false;
                // The first window menu item is unchecked, and the item for the opened view is
                // found by counting back firstIdx positions from mCntmItemList.
                if (firstIdx != -1)
                    ((ButtonItem)MDI.WindowMenu.SubItems[MDI.mCntmItemList - firstIdx]).Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opens the view normally, not minimized.
        /// </summary>
        public bool CreateView(int ID, string savedCaption) => CreateView(ID, savedCaption, false);
        /// <summary>
        /// Rebuilds one saved view from its tree node by switching on the node's machine number.
        /// The node is made current first, and the IDs each view needs (part, wall, dormer, roof
        /// section) are read from its attributes before the specific OpenSaved method runs. Unknown
        /// machine numbers and failed opens return false.
        /// </summary>
        public bool CreateView(int ID, string savedCaption, bool minimized)
        {
            if (!MDI.NcTree.NODE_SetAsCurrent(ID))
                return false;
            eViewTypes viewType = eViewTypes.None;
            int machineNr = MDI.NcTree.NODE_GetMachineNumber();
            // Every view except the 3D kind keeps its 2D view type in "VisualAngles.viewTyp" as an
            // integer; it is applied to the view after it opens.
            if (machineNr != 82002)
            {
                var temp = MDI.NcTree.NODE_AttribGet("VisualAngles.viewTyp");
                if (temp != null)
                    viewType = (eViewTypes)int.Parse(temp.cVal);
            }
            ChildViewBase child = null;
            switch (machineNr)
            {
                case 82004:
                    child = OpenSavedSectionalDrawing(ID, savedCaption);
                    break;
                case 82001:
                case 82009:
                    child = OpenSaved2DView(ID, savedCaption, viewType);
                    break;
                case 82002:
                    child = OpenSaved3DView(ID, savedCaption);
                    break;
                case 82003:
                    // IDs are stored as doubles and converted; a missing attribute gives whatever
                    // NcTreeUtils returns for it.
                    int singlePartID = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(MDI.NcTree, "PartID"));
                    child = OpenSavedSingleView(ID, singlePartID, savedCaption);
                    break;
                case 82011:
                    int ceilingID = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(MDI.NcTree, "WallID"));
                    bool viewCeilingInside = Convert.ToBoolean(NcTreeUtils.GetAttibuteLong(MDI.NcTree, "WallViewInside"));
                    child = OpenSavedCeilingView(ID, ceilingID, viewCeilingInside, savedCaption);
                    break;
                case 82005:
                    int wallID = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(MDI.NcTree, "WallID"));
                    bool viewWallInside = Convert.ToBoolean(NcTreeUtils.GetAttibuteLong(MDI.NcTree, "WallViewInside"));
                    child = OpenSavedWallView(ID, wallID, viewWallInside, savedCaption);
                    break;
                case 82013:
                    int dormerID = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(MDI.NcTree, "DormerID"));
                    child = OpenSavedDormerView(ID, dormerID, false, savedCaption);
                    break;
                case 82006:
                    int roofSectionID = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(MDI.NcTree, "RoofSectionID"));
                    child = OpenSavedRoofSectionView(ID, roofSectionID, savedCaption);
                    if (child == null)
                        return false;
                    break;
                case 82007:
                    child = OpenSaved2DViewPerspective(ID, savedCaption);
                    break;
                case 82008:
                    child = OpenSavedMultiView2D(ID, savedCaption);
                    // The three multi-view kinds set a fixed view type, replacing the stored one.
                    viewType = eViewTypes._2DLotMulti;
                    break;
                case 82010:
                    child = OpenSavedMultiView2D(ID, savedCaption);
                    viewType = eViewTypes._2DMulti;
                    break;
                case 82012:
                    child = OpenSavedMultiView2D(ID, savedCaption);
                    viewType = eViewTypes.OglView;
                    break;
                default:
                    return false;
            }
            if (child == null)
                return false;
            // Minimizing happens after the view is shown.
            if (minimized)
                child.WindowState = FormWindowState.Minimized;

            // Any child that is not 82002 is treated as a ChildViewBase2D here, so the stored view
            // type is written into its visual angles.
            if (machineNr != 82002)
                ((ChildViewBase2D)child).mVisualAngles.viewTyp = viewType;

            return true;
        }

        /// <summary>
        /// Closes the single-part views (82003) whose stored PartID equals partID. Only the root's
        /// direct children are searched.
        /// </summary>
        public void DeleteSingleViewOnPartID(int partID)
        {
            try
            {
                // The root is made current once to read its child count, and again before every
                // child step, because NODE_ClientSetAsCurrent moves the cursor and DeleteView sets
                // other nodes current.
                MDI.NcTree.NODE_SetAsCurrent(0);
                int childCount = MDI.NcTree.NODE_ClientGetCnt();
                for (int i = 0; i < childCount; i++)
                {
                    MDI.NcTree.NODE_SetAsCurrent(0);
                    int child_i = MDI.NcTree.NODE_ClientSetAsCurrent(i);
                    // A child index below 1 is treated as not found.
                    if (child_i >= 1 && MDI.NcTree.NODE_GetMachineNumber() == 82003)
                    {
                        int PartID = Convert.ToInt32(NcTreeUtils.GetAttibuteDouble(MDI.NcTree, "PartID"));
                        if (partID == PartID)
                            DeleteView(child_i);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Closes every MDI child and exported view showing the given view node. Nothing happens
        /// when the node cannot be made current. The node itself stays in the tree.
        /// </summary>
        public void DeleteView(int ViewTreeID)
        {
            try
            {
                if (this.MDI.NcTree.NODE_SetAsCurrent(ViewTreeID))
                {
                    int machineNumber = this.MDI.NcTree.NODE_GetMachineNumber();
                    Beaver.Forms.Defaults.AskForSaveViewDlg dlg = MDI.project.defaultValues.mAskForSaveViewDlg;
                    // The save-question dialog's saving is deactivated for the duration of the
                    // Close calls and reactivated afterwards.
                    dlg.SavingDeactivate();
                    // Every MDI child is treated as a ChildViewBase by the foreach; a form of
                    // another type throws, and the exception is logged.
                    foreach (ChildViewBase ChildWnd in this.MDI.MdiChildren)
                    {
                        if (ChildWnd.GetViewTreeID() == ViewTreeID)
                            ChildWnd.Close();
                    }
                    foreach (ChildViewBase exChildWnd in MDI.ExportedViews)
                    {
                        if (exChildWnd.GetViewTreeID() == ViewTreeID)
                            exChildWnd.Close();
                    }
                    dlg.SavingReactivate();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Deletes every node with machine number 70001 below the root, with one undo entry for all
        /// of them, then refreshes the solids incrementally. Boxes are cleared and redrawn at the
        /// end.
        /// </summary>
        public void DeleteAllAuxLines()
        {
            try
            {
                UndoNcTreeObj undoNcTree = new UndoNcTreeObj(this.MDI.NcTree, eUndoTyp.Delete);
                undoNcTree.text = MDI.StrMan.genRL.Del_Hilf;
                // Pending replacements are dropped first, so the following refresh carries only
                // the solids changed by these deletions.
                MDI.D3DModelCache.ClearReplaceObjs();
                longCollectionW randLinienIDs = this.MDI.NcTree.BOUGH_GetTreeIDs(0, 70001, 70001);
                if (randLinienIDs != null)
                {
                    int cntRandLinien = randLinienIDs.GetCount();
                    // When there is nothing to delete, the method returns from inside the try, so
                    // no undo entry is added and the boxes are not cleared.
                    if (cntRandLinien < 1)
                        return;
                    for (int i = 0; i < cntRandLinien; i++)
                    {
                        int tID = randLinienIDs.GetItem(i);
                        if (tID >= 0)
                        {
                            // Each node's branch is copied before deletion and recorded in the
                            // undo entry, under its parent, only when DeleteBough succeeds.
                            NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                            int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, this.MDI.NcTree, tID);
                            if (this.MDI.NcTree.NODE_SetAsCurrent(TreeCNC.INIT) && this.MDI.NcTree.NODE_SetAsCurrent(tID))
                            {
                                int parentID = this.MDI.NcTree.NODE_GetParentID();
                                if (DeleteBough(tID))
                                    undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                            }
                        }
                    }
                }
                // The undo entry is registered only when at least one deletion was recorded.
                if (!undoNcTree.disposed)
                    MDI.AddUndo(undoNcTree);
                RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Boxes are cleared after the try, so a logged exception still leaves no boxes
            // pointing at deleted nodes.
            ClearBoxes();
            RefreshBoxes();
        }

        /// <summary>
        /// Same procedure as DeleteAllAuxLines, applied to nodes with machine number 41000, with
        /// its own undo text.
        /// </summary>
        public void DeleteAllWalls()
        {
            try
            {
                UndoNcTreeObj undoNcTree = new UndoNcTreeObj(this.MDI.NcTree, eUndoTyp.Delete);
                undoNcTree.text = MDI.StrMan.genRL.Del_Wand;
                MDI.D3DModelCache.ClearReplaceObjs();
                longCollectionW wandIDs = this.MDI.NcTree.BOUGH_GetTreeIDs(0, 41000, 41000);
                if (wandIDs != null)
                {
                    int cntWands = wandIDs.GetCount();
                    if (cntWands < 1)
                        return;
                    for (int i = 0; i < cntWands; i++)
                    {
                        int wandID = wandIDs.GetItem(i);
                        if (wandID >= 0)
                        {
                            NCTreeStructW tmpTreeStruct = new NCTreeStructW(false);
                            int tmp = tmpTreeStruct.BOUGH_InsertNode(0, true, this.MDI.NcTree, wandID);
                            if (this.MDI.NcTree.NODE_SetAsCurrent(TreeCNC.INIT) && this.MDI.NcTree.NODE_SetAsCurrent(wandID))
                            {
                                int parentID = this.MDI.NcTree.NODE_GetParentID();
                                if (DeleteBough(wandID))
                                    undoNcTree.AddPartialTree(tmpTreeStruct, tmp, parentID);
                            }
                        }
                    }
                }
                if (!undoNcTree.disposed)
                    MDI.AddUndo(undoNcTree);
                RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            ClearBoxes();
            RefreshBoxes();
        }
        #endregion

        #region CmdProfile

        /// <summary>
        /// True when any box has filter number 80601 to 80697 or exactly 80699. The &amp;&amp; pair
        /// binds before the ||, so the range test is one operand.
        /// </summary>
        internal bool IsTimConsSysSelected()
        {
            try
            {
                foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
                {
                    if (TObj.filterNumber > 80600 && TObj.filterNumber < 80698 || TObj.filterNumber == 80699)
                        return true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Roof surfaces only, without dormer surfaces.
        /// </summary>
        internal bool IsSurfaceSelected()
        {
            return IsSurfaceSelected(false);
        }

        internal bool IsRoofSelected()
        {
            return IsRoofSelected(false);
        }

        /// <summary>
        /// Checks only the first box, so the call needs at least one box in boxCollection.
        /// </summary>
        internal bool IsSolidLayerSelected()
        {
            return IsSolidLayerSelected(true);
        }

        /// <summary>
        /// True when any box is a roof surface (80400 or 80501) or, with bWithDormer, one of the
        /// six dormer surface numbers.
        /// </summary>
        internal bool IsSurfaceSelected(bool bWithDormer)
        {
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                if (TObj.mFilterNumber == 80400 ||
                    TObj.mFilterNumber == 80501)
                    return true;
                if (bWithDormer)
                    if (TObj.mFilterNumber == 80415
                        || TObj.mFilterNumber == 80413
                        || TObj.mFilterNumber == 80412
                        || TObj.mFilterNumber == 80411
                        || TObj.mFilterNumber == 80410
                        || TObj.mFilterNumber == 80414)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// With testFirstObj only position 0 decides, and an empty collection throws in the
        /// indexer. Otherwise any box with filter number 10506 gives true.
        /// </summary>
        internal bool IsSolidLayerSelected(bool testFirstObj)
        {
            MObjCollection col = MDI.D3DModelCache.boxCollection;
            if (testFirstObj)
            {
                if (col[0].mFilterNumber == 10506)
                    return true;
                return false;
            }
            else
            {
                foreach (MBaseObj TObj in col)
                {
                    if (TObj.mFilterNumber == 10506)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like IsSurfaceSelected but also accepts filter numbers 80460 to 80463.
        /// </summary>
        internal bool IsRoofSelected(bool bWithDormer)
        {
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                if (TObj.mFilterNumber == 80400 ||
                    TObj.mFilterNumber == 80501 ||
                    TObj.mFilterNumber == 80462 ||
                    TObj.mFilterNumber == 80461 ||
                    TObj.mFilterNumber == 80460 ||
                    TObj.mFilterNumber == 80463)
                    return true;
                if (bWithDormer)
                    if (TObj.mFilterNumber == 80415
                        || TObj.mFilterNumber == 80413
                        || TObj.mFilterNumber == 80412
                        || TObj.mFilterNumber == 80411
                        || TObj.mFilterNumber == 80410
                        || TObj.mFilterNumber == 80414)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// True for the six dormer surface numbers only; ordinary roof surfaces do not count.
        /// </summary>
        internal bool IsSurfaceDormerSelected()
        {
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                if (TObj.mFilterNumber == 80415
                    || TObj.mFilterNumber == 80413
                    || TObj.mFilterNumber == 80412
                    || TObj.mFilterNumber == 80411
                    || TObj.mFilterNumber == 80410
                    || TObj.mFilterNumber == 80414)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Counts roof surfaces without dormer surfaces.
        /// </summary>
        internal int CountSurfaceSelected()
        {
            return CountSurfaceSelected(false);
        }

        /// <summary>
        /// Counts boxes, not distinct roofs; the two number groups do not overlap, so no box is
        /// counted twice.
        /// </summary>
        internal int CountSurfaceSelected(bool bWithDormer)
        {
            int cnt = 0;
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                if (TObj.mFilterNumber == 80400 ||
                    TObj.mFilterNumber == 80501)
                    cnt++;
                if (bWithDormer)
                    if (TObj.mFilterNumber == 80415
                        || TObj.mFilterNumber == 80413
                        || TObj.mFilterNumber == 80412
                        || TObj.mFilterNumber == 80411
                        || TObj.mFilterNumber == 80410
                        || TObj.mFilterNumber == 80414)
                        cnt++;
            }
            return cnt;
        }

        internal int CountRoofProfilSelected()
        {
            return CountRoofProfilSelected(false);
        }

        /// <summary>
        /// Counts the distinct roof styles that own the selected surfaces. Several surfaces of the
        /// same roof count once, because roofs only adds IDs not yet present.
        /// </summary>
        internal int CountRoofProfilSelected(bool bWithDormer)
        {
            NCTreeStructW tree = MDI.NcTree;
            intCollection roofs = new intCollection();
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                if (TObj.mFilterNumber == 80400 ||
                    TObj.mFilterNumber == 80501)
                {
                    int temp;
                    // A surface without a roof-style ancestor, where FindParent gives 0 or less,
                    // is not counted.
                    temp = TreeCNC.FindParent(tree, TObj.mTreeID, ProjectData.RoofStylesCol());
                    if (temp > 0 && roofs.FindVal(temp) < 0)
                        roofs.Add(temp);
                }
                if (bWithDormer)
                    if (TObj.mFilterNumber == 80415
                        || TObj.mFilterNumber == 80413
                        || TObj.mFilterNumber == 80412
                        || TObj.mFilterNumber == 80411
                        || TObj.mFilterNumber == 80410
                        || TObj.mFilterNumber == 80414)
                    {
                        // A dormer surface's first roof-style ancestor is searched again from
                        // there, and that outer one is counted, so a dormer counts toward its
                        // enclosing roof.
                        int dormID = TreeCNC.FindParent(tree, TObj.mTreeID, ProjectData.RoofStylesCol());
                        if (dormID > 0)
                        {
                            int tempdormID = TreeCNC.FindParent(tree, dormID, ProjectData.RoofStylesCol());
                            if (tempdormID > 0 && roofs.FindVal(tempdormID) < 0)
                                roofs.Add(tempdormID);
                        }
                    }
            }
            return roofs.Count;
        }

        /// <summary>
        /// True when any boxed node's parent has machine number 80511. The parent must be made
        /// current because NODE_GetMachineNumber without arguments reads the current node.
        /// </summary>
        public bool IsEavesPointSelected()
        {
            NCTreeStructW tree = MDI.NcTree;
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                tree.NODE_SetAsCurrent(TObj.mTreeID);
                int parID = tree.NODE_GetParentID();
                tree.NODE_SetAsCurrent(parID);
                if (tree.NODE_GetMachineNumber() == 80511)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when any box has one of the seven listed beam filter numbers.
        /// </summary>
        public bool IsBeamSelected()
        {
            foreach (MBaseObj tObj in MDI.D3DModelCache.boxCollection)
            {
                if (tObj.filterNumber == 10001
                    || tObj.filterNumber == 10006
                    || tObj.filterNumber == 10031
                    || tObj.filterNumber == 10008
                    || tObj.filterNumber == 10019
                    || tObj.filterNumber == 10035
                    || tObj.filterNumber == 10036)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when any boxed node, or for a group box (20001) any of its component nodes, has
        /// face geometry according to NODE_GetFaceObj. The three lists are output buffers shared by
        /// every call and are not read here. Exceptions are logged and give false.
        /// </summary>
        public bool IsFaceObjSelected()
        {
            try
            {
                List<XYZW> xyz1 = new List<XYZW>();
                List<XYZW> xyz2 = new List<XYZW>();
                List<Face> faces = new List<Face>();
                foreach (MBaseObj tObj in MDI.D3DModelCache.boxCollection)
                {
                    if (tObj.filterNumber == 20001)
                    {
                        longArrayW faceIds = MDI.NcTree.BOUGH_GetComNodeIDs(tObj.mTreeID);
                        if (faceIds != null)
                        {
                            for (int i = 0; i < faceIds.Count; i++)
                            {
                                if (MDI.NcTree.NODE_GetFaceObj(faceIds.ItemVal(i), xyz1, xyz2, faces))
                                    return true;
                            }
                        }
                    }
                    else if (MDI.NcTree.NODE_GetFaceObj(tObj.mTreeID, xyz1, xyz2, faces))
                        return true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Single-node form of the face test on an explicit tree; the result buffers are discarded.
        /// </summary>
        public bool IsFaceObjSelected(NCTreeStructW tree, int id)
        {
            List<XYZW> xyz1 = new List<XYZW>();
            List<XYZW> xyz2 = new List<XYZW>();
            List<Face> faces = new List<Face>();
            if (tree.NODE_GetFaceObj(id, xyz1, xyz2, faces))
                return true;
            return false;
        }

        /// <summary>
        /// Counts distinct 80511 parents of the boxed nodes, so two points of the same eaves line
        /// count once.
        /// </summary>
        public int CountEavesPointsSelected()
        {
            NCTreeStructW tree = MDI.NcTree;
            intCollection eavesIds = new intCollection();
            foreach (MBaseObj TObj in MDI.D3DModelCache.boxCollection)
            {
                MDI.NcTree.NODE_SetAsCurrent(TObj.mTreeID);
                int parent = MDI.NcTree.NODE_GetParentID();
                MDI.NcTree.NODE_SetAsCurrent(parent);
                if (MDI.NcTree.NODE_GetMachineNumber() == 80511 && eavesIds.FindVal(parent) < 0)
                    eavesIds.Add(parent);
            }
            return eavesIds.Count;
        }

        /// <summary>
        /// Places a roof tree into a buffer tree. The root's first child of RoofTree is moved with
        /// MoveIDs using the buffer's last ID, and the roofStyleID branch of the buffer is then
        /// replaced by RoofTree. The buffer tree passed in is changed and returned.
        /// </summary>
        public NCTreeStructW ReplaceComponentsForEavesPoints(NCTreeStructW RoofStyleBufferTree, NCTreeStructW RoofTree, int roofStyleID)
        {
            RoofTree.NODE_SetAsCurrent(0);
            // The root must be current for NODE_ClientSetAsCurrent(0), which makes the first child
            // current and returns its ID.
            int gut = RoofTree.NODE_ClientSetAsCurrent(0);
            RoofTree.MoveIDs(gut, RoofStyleBufferTree.GetLastID());
            RoofStyleBufferTree.BOUGH_Replace(roofStyleID, RoofTree, RoofStyleBufferTree.GetLastID());
            return RoofStyleBufferTree;
        }
        #endregion

        #region controls

        /// <summary>
        /// Sets the checked state on the supported control types. It matches the exact runtime type
        /// name, so a subclass of any of the four types is left unchanged, and a null object does
        /// nothing.
        /// </summary>
        public void SetControlChecked(object o, bool checkStatus)
        {
            try
            {
                if (o == null)
                    return;

                // FullName includes the namespace, so these strings must match the DotNetBar and
                // Windows Forms type names exactly.
                switch (o.GetType().FullName)
                {
                    case "DevComponents.DotNetBar.ButtonItem":
                        ((ButtonItem)o).Checked = checkStatus;
                        break;
                    case "System.Windows.Forms.RadioButton":
                        ((RadioButton)o).Checked = checkStatus;
                        break;
                    case "System.Windows.Forms.CheckBox":
                        ((CheckBox)o).Checked = checkStatus;
                        break;
                    case "DevComponents.DotNetBar.Controls.CheckBoxX":
                        ((CheckBoxX)o).Checked = checkStatus;
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Looks up the material assigned to a machine number and shows its preview. An empty
        /// material name returns without touching the picture box.
        /// </summary>
        public void RefreshMaterialPreview(PictureBox picBox, int machine)
        {
            try
            {
                string matName = MDI.project.MatDefs.GetMatStringByMachine(machine);
                if (matName.Length < 1) return;
                RefreshMaterialPreview(picBox, matName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows a material texture preview in a picture box. The old image is disposed first. An
        /// empty name shows the embedded background image. The material list is loaded, and the
        /// texture file of the named material is shown when it exists, otherwise the background
        /// image. A material without an entry or texture leaves the box empty.
        /// </summary>
        public static void RefreshMaterialPreview(PictureBox picBox, string matName)
        {
            try
            {
                // The previous image is disposed before any other step, so every early return
                // below leaves the box without an image.
                if (picBox.Image != null)
                {
                    picBox.Image.Dispose();
                    picBox.Image = null;
                }
                // The fallback image is an embedded resource looked up relative to the MDIParent
                // type.
                if (matName.Length < 1)
                {
                    picBox.Image = new Bitmap(typeof(MDIParent), "Images.global_bg.gif");
                    return;
                }

                string xmlDataFileName = Globals.standardPath + "deu_material.xml";
                IniAwsFiles xmlFile = new IniAwsFiles();
                // The material list is loaded on every call; nothing is cached between previews.
                xmlFile.LoadMaterial();
                string selectedMaterial = matName;
                string selectedMatTexture = "";
                if (selectedMaterial.Length < 1)
                    return;
                // A name not found in the list gives a negative key, and the method returns with
                // the box empty.
                int idx = xmlFile.GetMatKeyFromName(selectedMaterial);
                if (idx < 0)
                    return;
                selectedMatTexture = xmlFile.mMaterial[idx].msTextur;
                if (selectedMatTexture.Length <= 0)
                    return;
                string imagename = selectedMatTexture;
                // A texture path starting with ">" is relative to the texture folder, and the
                // marker is stripped. Paths without it are used as given. For example, ">X.BMP"
                // becomes the texture folder plus "X.BMP".
                if (String.Compare(">", selectedMatTexture.Substring(0, 1)) == 0)
                {
                    selectedMatTexture = selectedMatTexture.Substring(1, selectedMatTexture.Length - 1);
                    // Two textures are swapped for their "_alternativ" files in the "Wand" folder.
                    // String.Compare here is case-sensitive, so only the exact upper-case
                    // spellings match.
                    if (String.Compare(selectedMatTexture, @"WAND\GRAU01.BMP") == 0)
                        imagename = Globals.texturePath + @"Wand\GRAU01_alternativ.bmp";
                    else if (String.Compare(selectedMatTexture, @"WAND\STEEL.BMP") == 0)
                        imagename = Globals.texturePath + @"Wand\STEEL_alternativ.bmp";
                    else
                        imagename = Globals.texturePath + selectedMatTexture;
                }
                // A missing file falls back to the background image instead of throwing.
                if (File.Exists(imagename))
                    picBox.Image = Image.FromFile(imagename);
                else
                    picBox.Image = new Bitmap(typeof(MDIParent), "Images.global_bg.gif");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion controls
    }
}
