/*
 * Base for interactive commands that place a sectional-view symbol in up to three steps. Steps 1
 * and 3 pick all objects, and step 2 uses line mode. While the mouse moves, the Place_Running
 * methods project the cursor onto mRefPlane and add temporary lines, arrows and rectangles to the
 * running collection. SetDir and SetAxis store the same geometry in the shared fields. mRefEdge,
 * mRefDir, mAxisP1, mAxisP2 and mDepthPoint must be filled in that order, because each later
 * calculation reads the earlier ones. CreateViewParameter turns them into an origin and view
 * angles, and Place_SectionalSymbol writes the symbol into the NC tree.
 */
using System;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Undo;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Defaults;
using Beaver.Commands.Auxiliary;

namespace Beaver.Commands.CutView
{
    public class CmdHowCutViewBase : CmdHowBase
    {
        #region Felder
        /// <summary>
        /// Chooses how CreateViewParameter and Place_SectionalSymbol derive the rotation.
        /// Horizontal and vertical each have their own formula, and any other value falls back to
        /// the visual angles or the reference edge direction.
        /// </summary>
        protected eAuxLineDir mLineDir;
        /// <summary>
        /// Reference edge. Its Dir gives the axis direction, and its Org.Z is moved to the plane
        /// height in Place_RunningReferenceEdgeInPlane.
        /// </summary>
        protected EqRay mRefEdge;
        /// <summary>
        /// Taken once in the constructor. Every cursor projection in this class uses this plane,
        /// and its point P follows the foot point on the edge.
        /// </summary>
        protected EqPlane mRefPlane;        
        /// <summary>
        /// Offset from the reference edge to the cursor within the plane. SetAxis shifts the edge
        /// by it to get the line that holds both axis points, and CreateViewParameter later
        /// replaces it with the depth offset.
        /// </summary>
        protected VecXYZ mRefDir;
        /// <summary>
        /// Point on the edge filled by Set_RunningReferenceEdgeInPlane; when it is set, the plane
        /// and the edge origin are moved to its height.
        /// </summary>
        protected VecXYZ mSounderOnEdge;
        /// <summary>
        /// Last projected cursor in world coordinates, written by SetDir and SetAxis and drawn as
        /// the running cursor.
        /// </summary>
        protected VecXYZ mCursorWorld;
        /// <summary>
        /// First axis point. The symbol length is the distance between the two axis points, and the
        /// view origin is their midpoint.
        /// </summary>
        protected VecXYZ mAxisP1;
        protected VecXYZ mAxisP2;
        /// <summary>
        /// Read by CreateViewParameter to fix the view side, so it must be assigned before that
        /// method runs.
        /// </summary>
        protected VecXYZ mDepthPoint;
        /// <summary>
        /// Absolute in-plane distance from the cursor to the reference edge, refreshed on each
        /// Place_RunningParaEdge call.
        /// </summary>
        protected double mDistanceToEdge;
        protected double mViewDepth = 1.0;
        #endregion

        #region Konstruktor        
        /// <summary>
        /// The parent is wrapped in a new CmdMdiBase for the base class. The reference plane is
        /// fetched only here, so later steps move its point but never replace it.
        /// </summary>
        public CmdHowCutViewBase(MDIParent parent, eAuxLineDir lineDir)
            : base(new CmdMdiBase(parent))
        {
            mRefPlane = GetRefplaneGlobal87();
            mLineDir = lineDir;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// The pick type is set before the null check, so it changes even without an MDI parent.
        /// Only when a parent exists are the selection boxes cleared, the step set and the status
        /// shown.
        /// </summary>
        protected virtual void SetStep1()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.AllObjs;
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Same as SetStep1, but with the line pick type and step 2.
        /// </summary>
        protected virtual void SetStep2()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.LineModeAll;
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Same as SetStep1, but with step 3.
        /// </summary>
        protected virtual void SetStep3()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.AllObjs;
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// The base helper updates edge, direction and foot point. When a foot point exists, the
        /// plane is moved through it and the edge origin takes its Z, so the edge lies in the plane
        /// that later projections use.
        /// </summary>
        protected void Place_RunningReferenceEdgeInPlane()
        {
            try
            {
                if (Set_RunningReferenceEdgeInPlane(true, mRefPlane, ref mRefEdge, ref mRefDir, ref mSounderOnEdge))
                {
                    if (mSounderOnEdge != null)
                    {
                        mRefPlane.P = new VecXYZ(mSounderOnEdge);
                        mRefEdge.Org.Z = mSounderOnEdge.Z;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Projects the cursor onto mRefPlane and stores in mRefDir the vector from the point
        /// SounderPoint returns on mRefEdge to the projected cursor. Returns false when there is no
        /// projection or on an exception.
        /// </summary>
        protected virtual bool SetDir()
        {
            try
            {
                VecXYZ LocalPoint = null;
                if (Get_RunningCursorPointsOnPlane(mRefPlane, ref mCursorWorld, ref LocalPoint) == false)
                    return false;

                if (LocalPoint != null)
                {
                    VecXYZ p2 = EqRay.SounderPoint(mRefEdge, LocalPoint);
                    mRefDir = LocalPoint - p2;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Draws the reference edge in blue and then measures the cursor against it. The distance
        /// is taken to a plane through the edge point whose normal is mRefPlane.N crossed with the
        /// edge direction, so it is the distance across the edge inside the reference plane.
        /// </summary>
        protected void Place_RunningParaEdge()
        {
            try
            {
                MDIParent mdi = Mdi;
                if (mRefDir == null) return;
                if (mRefPlane == null) return;
                Line3DObj o = new Line3DObj(mRefEdge, Color.Blue);
                mdi.project.D3DModelCache.runningCollection.Add(o);
                VecXYZ LocalPoint = null;
                VecXYZ cursor = null;
                if (Get_RunningCursorPointsOnPlane(mRefPlane, ref cursor, ref LocalPoint) == false)
                    return;

                if (LocalPoint != null)
                {
                    VecXYZ p2 = EqRay.SounderPoint(mRefEdge, LocalPoint);
                    VecXYZ vec = LocalPoint - p2;
                    VecXYZ dirEdge = VecXYZ.Normalize(mRefEdge.Dir);
                    EqPlane mPlaneEdge = new EqPlane(p2, VecXYZ.Cross(mRefPlane.N, dirEdge));
                    mDistanceToEdge = Math.Abs(mPlaneEdge.DistanceToPoint(LocalPoint));

                    // A cursor within 0.0001 of the edge keeps the previous direction instead of a
                    // near-zero vector.
                    if (vec.Length() > 0.0001)
                    {
                        mRefDir = new VecXYZ(vec);
                    }
                    // The red shifted copy of the edge appears only once the cursor is more than
                    // 0.02 away from the edge.
                    if (p2.GetDistanceTo(LocalPoint) > 0.02)
                    {
                        EqRay edge = EqRay.Clone(mRefEdge);
                        edge.Org = edge.Org + vec;
                        Line3DObj arrow = new Line3DObj(edge, Color.Red);
                        mdi.project.D3DModelCache.runningCollection.Add(arrow);
                    }
                }
                if (cursor != null)
                {
                    AddRuningCursorObj(cursor, Color.Red);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }

        /// <summary>
        /// A value of 1 shows the cursor and a rectangle at the first axis point. A value of 2 also
        /// draws the axis and a rectangle at the second point. Any other value draws nothing,
        /// because SetAxis returns false for it.
        /// </summary>
        protected void Place_RunningParaEdgePoint(int num1or2)
        {
            if (SetAxis(num1or2))
            {
                switch (num1or2)
                {
                    case 1:
                        AddRuningCursorObj(mCursorWorld, Color.Red);
                        AddRunningRectangle(mAxisP1, 5, Color.Blue);
                        break;
                    case 2:
                        AddRuningCursorObj(mCursorWorld, Color.Red);
                        AddRunningRectangle(mAxisP1, 5, Color.Blue);
                        Line3DObj arrow = new Line3DObj(new EqRay(true, mAxisP1, mAxisP2), Color.Red);
                        mMdiParent.project.D3DModelCache.runningCollection.Add(arrow);
                        AddRunningRectangle(mAxisP2, 5, Color.Blue);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Projects the cursor and sets its Z from the point that MultPointX(0) of the current
        /// build section's matrix returns, or to 0 without a matrix. The point is then dropped onto
        /// the edge line shifted by mRefDir, so both axis points lie on the same parallel line.
        /// </summary>
        protected bool SetAxis(int num1or2)
        {
            try
            {
                VecXYZ LocalPoint = null;
                if (Get_RunningCursorPointsOnPlane(mRefPlane, ref mCursorWorld, ref LocalPoint) == false)
                    return false;
                Matrix43W sectionMat = mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID);
                if (sectionMat != null)
                {
                    VecXYZ X = new Matrix43(sectionMat).MultPointX(0);
                    LocalPoint.Z = X.Z;
                }
                else
                    LocalPoint.Z = 0;
                if (LocalPoint != null)
                {
                    EqRay refLine = new EqRay(false, mRefEdge.Org + mRefDir, VecXYZ.Normalize(mRefEdge.Dir));
                    switch (num1or2)
                    {
                        case 1:
                            mAxisP1 = EqRay.SounderPoint(refLine, LocalPoint);
                            break;
                        case 2:
                            mAxisP2 = EqRay.SounderPoint(refLine, LocalPoint);
                            break;
                        default:
                            return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// The second projected point, the one the other methods call LocalPoint, serves as the
        /// cursor here. Once it is more than 0.001 off the axis, a blue copy of the axis shifted by
        /// that offset is drawn, with arrows from each axis point to its shifted position.
        /// </summary>
        protected void Place_RunningCutDepth()
        {
            try
            {
                VecXYZ cursor = null;
                VecXYZ RunningOrthoPoint = null;
                if (Get_RunningCursorPointsOnPlane(mRefPlane, ref RunningOrthoPoint, ref cursor) == false)
                    return;

                if (cursor != null)
                {
                    EqRay axis = new EqRay(true, mAxisP1, mAxisP2);
                    Line3DObj arrow = new Line3DObj(axis, Color.Red);
                    mMdiParent.project.D3DModelCache.runningCollection.Add(arrow);
                    VecXYZ Intersection = EqRay.SounderPoint(axis, cursor);
                    VecXYZ dist = cursor - Intersection;
                    if (dist.Length() > 0.001)
                    {
                        Line3DObj rayWorld = new Line3DObj(new EqRay(false, axis.Org + dist, axis.Dir), Color.Blue);
                        mMdiParent.project.D3DModelCache.runningCollection.Add(rayWorld);
                        AddRunningArrowObj(mAxisP1, mAxisP1 + dist, Color.Blue);
                        AddRunningArrowObj(mAxisP2, mAxisP2 + dist, Color.Blue);
                    }

                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }

        /// <summary>
        /// Returns the new node ID. It returns -1 in these cases: the scaled axis is shorter than
        /// 0.001, FREE_SYMBOL cannot be selected, the build section or the new node cannot be made
        /// current, or an exception occurs.
        /// </summary>
        protected int Place_SectionalSymbol(VecXYZ Origin, VisualAngles visAn, Beaver.Forms.Defaults.SectionalDrawingDlg para)
        {
            try
            {
                MDIParent Mdi = mMdiParent;
                MCppLink.NCTreeStructW Tree = mMdiParent.NcTree;

                // Points are scaled by 100 for the tree, so an axis from (0,0,0) to (3,0,0)
                // becomes 300 long. p3 adds the scaled mRefDir to p1 as a third point for the
                // rotation.
                VecXYZ p1 = mAxisP1 * 100;
                VecXYZ p2 = mAxisP2 * 100;
                VecXYZ p3 = p1 + mRefDir * 100;
                double length = p1.GetDistanceTo(p2);
                if (length < 0.001) return -1;
                if (Tree.NODE_SelectComponent("FREE_SYMBOL"))
                {
                    if (!Tree.NODE_SetAsCurrent(Mdi.mProject.CurrentBuildSectionID))
                        return -1;
                    Tree.SetPlacingTyp(false);
                    int ID = 0;
                    switch (mLineDir)
                    {
                        case eAuxLineDir.horizontal:
                            {
                                // Rotation is plus or minus 90 degrees in radians, following the
                                // sign of mRefDir.Z; a Z of exactly 0 gives no rotation.
                                ID = Tree.NODE_PlaceComponent(para.mName, p1.convertW(), p2.convertW(), (double)Math.Sign(mRefDir.Z) * Math.PI * 0.5, 0, 0);
                                break;
                            }
                        case eAuxLineDir.vertical:
                            {
                                // All three points are moved to the plane height before
                                // CalcRotations, and its X result becomes the rotation.
                                p1.Z = p2.Z = p3.Z = mRefPlane.P.Z * 100;
                                ID = Tree.NODE_PlaceComponent(para.mName, p1.convertW(), p2.convertW(), VecXYZ.CalcRotations(p1, p2, p3, false).X, 0, 0);
                                break;
                            }
                        default:
                            {
                                // The stored view angle rotX is negated and converted from degrees
                                // to radians.
                                ID = Tree.NODE_PlaceComponent(para.mName, p1.convertW(), p2.convertW(), -visAn.rotX * Math.PI / 180.0, 0, 0);
                                break;
                            }
                    }
                    if (Tree.NODE_SetAsCurrent(ID))
                    {
                        // The view origin, view angles and dialog values are stored as text
                        // attributes, with the booleans written as 0 or 1.
                        Tree.NODE_AttribSet("OriX", Origin.X.ToString(), false);
                        Tree.NODE_AttribSet("OriY", Origin.Y.ToString(), false);
                        Tree.NODE_AttribSet("OriZ", Origin.Z.ToString(), false);

                        Tree.NODE_AttribSet("VisX", visAn.rotX.ToString(), false);
                        Tree.NODE_AttribSet("VisZ", visAn.rotZ.ToString(), false);

                        Tree.NODE_AttribSet("DepthUnlimited", Convert.ToInt32(para.mDepthUnlimited).ToString(), false);
                        Tree.NODE_AttribSet("Depth", para.mDepthCM.ToString(), false);
                        Tree.NODE_AttribSet("OffsetCM", para.mOffsetCM.ToString(), false);

                        Tree.NODE_AttribSet("ShowLeft", Convert.ToInt32(para.mShowLeft).ToString(), false);
                        Tree.NODE_AttribSet("NameLeft", para.mNameLeft, false);
                        Tree.NODE_AttribSet("ShowRight", Convert.ToInt32(para.mShowRight).ToString(), false);
                        Tree.NODE_AttribSet("NameRight", para.mNameRight, false);
                        
                        // The outline is drawn in local symbol coordinates along the axis: a base
                        // line of full length plus three arrow lines at the left end.
                        double arrowlength = 5;
                        double arrowwidth = 25;
                        double width = 25;
                        Tree.NODE_Symbol3DAddLine(0, 0, length, 0);
                        Tree.NODE_Symbol3DAddLine(0, arrowlength, arrowwidth, 0);
                        Tree.NODE_Symbol3DAddLine(0, arrowlength, 0.5 * arrowwidth, width);
                        Tree.NODE_Symbol3DAddLine(arrowwidth, arrowlength, -0.5 * arrowwidth, width);
                         
                        // The same three lines are repeated, starting arrowwidth before the axis
                        // end; for a length of 300 they start at x 275.
                        double right = length - arrowwidth;
                        Tree.NODE_Symbol3DAddLine(right + 0, arrowlength, arrowwidth, 0);
                        Tree.NODE_Symbol3DAddLine(right + 0, arrowlength, 0.5 * arrowwidth, width);
                        Tree.NODE_Symbol3DAddLine(right + arrowwidth, arrowlength, -0.5 * arrowwidth, width);

                        // The same number is enabled in the display filter and set as the node's
                        // machine number, and GetUsedCharacter searches for it.
                        Mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 82004);
                        Tree.NODE_SetMachineNumber(82004);
                        Common.TreeCNC.SetComponentColor(Tree, ID, mMdiParent.project.SectionalDrawingSymColor, 0);
                        // Materials and the tessellated view object are only updated when the
                        // solid computes and yields a collection. The ID is returned even when
                        // they are not.
                        if (Tree.SOLID_Compute(ID))
                        {
                            if (Tree.SOLID_CollectionCreate(ID) > 0)
                            {
                                mMdiParent.D3DModelCache.UpdateMaterials(mProjectTree);

                                MCppLink.NCTreeStructW undoTree = new MCppLink.NCTreeStructW(false);
                                int trashID = undoTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, ID);
                                MBaseObj drawObj = MBaseObj.CreateFromSolid(Tree, 0);
                                if (drawObj != null)
                                {
                                    Mdi.view.AddTesselObj(drawObj);
                                }
                            }
                        }
                        return ID;
                    }
                }
                return -1;

            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -1;
            }

        }

        /// <summary>
        /// Sets the origin to the midpoint of the axis points and replaces mRefDir with the offset
        /// from the axis to mDepthPoint. Vertical mode gives a Z angle of -atan2(x, y), so an
        /// offset of (1,0,0) gives -90. In the other mode, the edge direction is flipped to point
        /// along the offset. With edge (0,1,0), rotX is 90 and rotZ is 0, so the arguments are 0
        /// and 0. A near-vertical edge gives plus or minus 90 instead.
        /// </summary>
        protected void CreateViewParameter(ref VecXYZ Origin, ref VisualAngles visAn)
        {
            try
            {
                Origin = (mAxisP1 + mAxisP2) * 0.5;
                EqRay axis = new EqRay(true, mAxisP1, mAxisP2);
                VecXYZ p = EqRay.SounderPoint(axis, mDepthPoint);
                VecXYZ vec = mDepthPoint - p;
                mRefDir = new VecXYZ(vec);
                if (mLineDir == eAuxLineDir.horizontal)
                {
                    visAn = new VisualAngles((double)Math.Sign(vec.Z) * -90, 0);
                }
                else if (mLineDir == eAuxLineDir.vertical)
                {
                    vec = VecXYZ.Normalize(vec);
                    visAn = new VisualAngles(0, -Math.Atan2(vec.X, vec.Y) * 180 / Math.PI);
                }
                else
                {
                    VecXYZ vxyz = mRefEdge.Dir;
                    if (VecXYZ.Dot(vxyz, vec) < 0.0)
                        vxyz = vxyz * -1.0;
                    double aa = Math.Sqrt(vxyz.X * vxyz.X + vxyz.Y * vxyz.Y);
                    if (aa < 0.00001)
                    {
                        visAn = new VisualAngles((double)Math.Sign(vxyz.Z) * -90, 0);
                    }
                    else
                    {
                        double rotX = Math.Acos(vxyz.X / aa) * 180 / Math.PI;
                        if (vxyz.Y < 0.0)
                            rotX = -rotX;
                        double rotZ = Math.Atan(vxyz.Z / aa) * 180 / Math.PI;
                        visAn = new VisualAngles(-rotZ, rotX - 90);
                    }
                }
                visAn.viewTyp = eViewTypes.Anim2_oLogo_oDim_Front;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// The to-do text changes only when getStepText returns text, and mTextStepExt is appended
        /// to it.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string s = getStepText(mStep);
            if (s.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(s + mTextStepExt);
        }

        /// <summary>
        /// Concatenates the NameLeft values of nodes found from node 0 with 82004 as both search
        /// numbers, the number Place_SectionalSymbol sets. Each NODE_SetAsCurrent moves the tree's
        /// current node. Returns empty without a parent, without results or on an exception.
        /// </summary>
        protected string GetUsedCharacter() 
        {
            try
            {
                string s = string.Empty;
                if (mMdiParent == null)
                    return s;
                NCTreeStructW eTree = mMdiParent.NcTree;
                longArrayW IDs = eTree.BOUGH_GetTreeIDArray(0, 82004, 82004);
                if (IDs == null)
                    return s;
                for (int i = 0; i < IDs.Count; i++)
                {
                    if (eTree.NODE_SetAsCurrent(IDs.ItemVal(i))) 
                    {
                        AttributeW at = eTree.NODE_AttribGet("NameLeft");
                        if (at != null)
                        {
                            s += at.cVal;
                        }
                    }
                }
                return s;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return string.Empty;
            }
        }
        #endregion
    }
}
