/*
 * Sets up and tracks eaves-point placement on one picked roof edge. InitRoofEdge resolves the
 * edge's surface, section and crease nodes in the project tree, builds the matrices, reference
 * rays and planes, and loads the crease's existing eaves points; the other methods read this
 * state, so it must run first. Eaves points are held as (distance along the reference line,
 * negative overhang) in the mReflinemat frame, mapped to world space and lifted onto the surface
 * plane with ComputeZ. EavesPointsList merges new points into a copy of that list at the index
 * found by thePositionOfTheNewPoint, and ComputeRoof rebuilds the roof from mBufferTree. The
 * static polygon helpers report the matched edge through the static miSurfaceEdge, which all
 * instances share.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using WW;
using MCppLink;
using BeaverDll.View3D.XModel;
using System.Drawing;
using DevComponents.DotNetBar;
using BeaverDll.View3D;
using DevComponents.DotNetBar.SuperGrid;
using MCppRoof;
using BeaverRes;
using MaterialDlg;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Roof.Defaults;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Many calls here make a node current in mProjectTree, and the tree readers such as
    /// GetParameter and PLATE_GetPolygon(-1) read from whichever node is current, so the order of
    /// calls matters.
    /// </summary>
    public class CmdHowCreateEavesPointBase : CmdHowBase
    {
        /// <summary>
        /// Horizontal plane (normal +Z) through the scaled reference-line origin, used by
        /// GetPlacePoints; the surface branch of InitRoofEdge overwrites the value set from the
        /// section.
        /// </summary>
        protected EqPlane mNullPlane;
        /// <summary>
        /// Plane through the surface origin with the surface's local Z axis as normal, set by
        /// SurfacePlane.
        /// </summary>
        protected EqPlane mSurPlane;
        /// <summary>
        /// Plane that GetPlacePointsOfRoofEdge projects the running cursor onto.
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// Set first from the section matrix and then from the surface matrix in InitRoofEdge; when
        /// the surface node is found, the surface version wins and mReflinemat is built from it.
        /// </summary>
        protected EqRay mRefLine;
        /// <summary>
        /// Copy of mRefLine scaled by 0.01, the same factor CreateSurfaceEdgeLines applies before
        /// drawing.
        /// </summary>
        protected EqRay mRefLine_M;
        /// <summary>
        /// Section X axis from 0 to LX in world coordinates; MoveReflineToEavesLine maps it back
        /// into section-local space.
        /// </summary>
        protected EqRay mRefLine2;

        protected VecXYZ mPlacePoint;
        protected VecXYZ mPlaceAbout;
        protected VecXYZ mCursorWorld;
        protected VecXYZ mCursorAbout;

        public bool mDlgOpen = false;
        /// <summary>
        /// World-space ray of the picked edge; thePositionOfTheNewPoint transforms it into
        /// surface-local space before comparing.
        /// </summary>
        public EqRay mRoofEdgeRay;
        /// <summary>
        /// Held at the 0.01 display scale, which is why thePositionOfTheNewPoint multiplies it by
        /// 100 before mapping it.
        /// </summary>
        public VecXYZ mPointOfEdge;

        /// <summary>
        /// Polygon of the surface node read in InitRoofEdge; SearchEavesPoints adds corner points
        /// only when this is non-null.
        /// </summary>
        protected PolygonW mSur;
        /// <summary>
        /// Point-by-point copy of mSur made in InitRoofEdge.
        /// </summary>
        protected PolygonW mPolyBuffer;

        internal CmdHowCreateEavesPointBase(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            // Makes the roof edges and the eaves point lines visible in the parent view before any
            // picking starts.
            TreeCNC_Roof.ShowRoofEdges(mMdiParent);
            TreeCNC_Roof.ShowRoofEavesPointLine(mMdiParent);
        }

        public CmdHowCreateEavesPointBase(NCTreeStructW projectTree, StringManager strMan, bool isCalledFromDormebex)
            : base(projectTree, isCalledFromDormebex, strMan, null)
        {
            // Sets mStep directly rather than through SetStep2, which would also change the view's
            // pick filters.
            mStep = 2;
        }

        protected void SetStep1()
        {
            // Without an MDI parent, the method returns before mStep changes, so the step and the
            // status text stay as they were.
            if (mMdiParent == null)
                return;
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.OnlyBought;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            // Step 1 accepts only the fixed edge machine numbers from RoofEdges, and the unpick
            // filter is cleared so it cannot hide them.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(RoofEdges());
            // Clearing and refreshing the boxes drops highlights left from the previous pick mode.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();

        }

        /// <summary>
        /// Returns the fixed list of four machine numbers that SetStep1 uses as its pick filter.
        /// </summary>
        protected intCollection RoofEdges()
        {
            try
            {
                intCollection temp = new intCollection();
                temp.Add(80300);
                temp.Add(80302);
                temp.Add(80301);
                temp.Add(80303);
                return temp;
            }
            catch (Exception e)
            {

                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Reverse of SetStep1: every object can be picked except those in UnPickCollection.
        /// Virtual so derived commands can change step 2.
        /// </summary>
        protected virtual void SetStep2()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.AllObject;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            ShowCurrendStatus();

        }

        /// <summary>
        /// Roof-surface machine numbers plus 600, excluded from picking in step 2. This reads
        /// mMdiParent without a null check, which SetStep2 performs first.
        /// </summary>
        protected intCollection UnPickCollection()
        {
            intCollection temp1 = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
            temp1.Add(600);
            return temp1;
        }

        /// <summary>
        /// Projects the running cursor onto mNullPlane and fills both ref arguments; returns false
        /// if the projection throws.
        /// </summary>
        protected bool GetPlacePoints(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {
                return Get_RunningCursorPointsOnPlane(mNullPlane, ref cursorWourld, ref planePoint);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Same as GetPlacePoints, but projects onto mRefPlane.
        /// </summary>
        protected bool GetPlacePointsOfRoofEdge(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {
                return Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorWourld, ref planePoint);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        public override void ShowCurrendStatus()
        {
            // The function text is always written; the to-do text is updated only when the current
            // step has text, so a step without text leaves the previous to-do line.
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string t = getStepText(mStep);
            if (t.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(t + mTextStepExt);
            }
        }

        /// <summary>
        /// Maps the edge node's local origin and its local point (LX, WY, HZ) through the node
        /// matrix into world space. For example, with an identity matrix and LX=500, WY=0, HZ=0,
        /// the ray runs from (0,0,0) to (500,0,0). Returns null if the node cannot be made current
        /// or if an exception is logged.
        /// </summary>
        protected EqRay GetRoofEdgeRayGlobal()
        {
            try
            {
                EqRay ray;
                if (mProjectTree.NODE_SetAsCurrent(mTheRefNodeID))
                {
                    Matrix43 mat1 = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                    // These parameter reads depend on mTheRefNodeID having just been made current.
                    double x = TreeCNC.GetParameter(mProjectTree, "LX");
                    double y = TreeCNC.GetParameter(mProjectTree, "WY");
                    double z = TreeCNC.GetParameter(mProjectTree, "HZ");
                    VecXYZ vector = new VecXYZ(x, y, z);
                    VecXYZ p2 = mat1.MultPoint(vector);

                    VecXYZ vector0 = new VecXYZ(0, 0, 0);
                    VecXYZ p1 = mat1.MultPoint(vector0);

                    ray = new EqRay(true, p1, p2);
                    return ray;
                }
                else
                    return null;
            }
            catch (Exception er)
            {

                Globals.AddError(er);
                return null;
            }
        }

        /// <summary>
        /// Draws the eaves outline as a closed loop of red lines: one segment from each point to
        /// the next, and a last segment from the final point back to the first. An empty or null
        /// collection draws nothing, and a single point draws one zero-length line.
        /// </summary>
        public void CreateSurfaceEdgeLines(EavesPointParamCollection Col)
        {
            if (Col != null)
            {
                for (int i = 0; i < Col.Count; i++)
                {
                    int next = i + 1;
                    if (next >= Col.Count)
                        next = 0;
                    // The overhang is negated because it is measured toward -Y of the
                    // reference-line frame.
                    VecXYZ temp = new VecXYZ(Col[i].mdDistanceX, -Col[i].mdOverhang, 0);
                    VecXYZ temp1 = new VecXYZ(Col[next].mdDistanceX, -Col[next].mdOverhang, 0);
                    temp = mReflinemat.MultPoint(temp);
                    temp1 = mReflinemat.MultPoint(temp1);
                    // The points are mapped to world space first, and their Z is then replaced so
                    // they lie on the surface plane.
                    temp.Z = ComputeZ(temp.X, temp.Y, mSurfaceMat);
                    temp1.Z = ComputeZ(temp1.X, temp1.Y, mSurfaceMat);
                    // Scaled by 0.01 into display units, the same factor used for mRefLine_M.
                    AddRunningLineObj(temp * 0.01, temp1 * 0.01, Color.Red);
                }
            }
        }

        public void InitRoofEdge(int currentEdgeId)
        {
            try
            {
                // -1 means no edge was picked; in that case no state changes.
                if (currentEdgeId == -1)
                    return;

                mTheRefNodeID = currentEdgeId;
                // Each FindParent call walks up from the edge to the first ancestor whose machine
                // number matches.
                mSurfaceID = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, ProjectData.RoofSurfacesCol(false, false, true, false));
                mSectionID = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, 80121);
                mCreaseID = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, 80004);
                int roofstyle = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, ProjectData.RoofStylesCol());
                // If the roof style check fails, the method returns with the node IDs already
                // updated but the matrices, planes and eaves points left from the previous edge.
                if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(mProjectTree, roofstyle, mStrMan))
                    return;

                // The section matrix and its inverse are kept for MoveReflineToEavesLine;
                // mRefLine2 spans the section from X=0 to X=LX.
                if (mProjectTree.NODE_SetAsCurrent(mSectionID))
                {
                    mMatReflineOrginal = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                    mInvMatReflineOrginal = Matrix43.Invert(mMatReflineOrginal);
                    mRefLine = new EqRay(false, mMatReflineOrginal.NewOrigin,
                                    mMatReflineOrginal.MultNormalNotNormalize(new VecXYZ(1, 0, 0)));
                    mRefLine_M = mRefLine * 0.01;
                    // Reads LX from the section node, which is current at this point.
                    double Length = TreeCNC.GetAttibuteDouble(mProjectTree, "LX");
                    mRefLine2 = new EqRay(true, mMatReflineOrginal.MultPointX(0), mMatReflineOrginal.MultPointX(Length));

                    mNullPlane = new EqPlane(mRefLine_M.Org, new VecXYZ(0, 0, 1));
                }
                // The surface branch replaces mRefLine, mRefLine_M and mNullPlane, and builds
                // mReflinemat, the frame in which every eaves point is expressed.
                if (mProjectTree.NODE_SetAsCurrent(mSurfaceID))
                {
                    mSurfaceMat = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                    mInvSurfaceMat = Matrix43.Invert(mSurfaceMat);
                    mRefLine = new EqRay(false, mSurfaceMat.NewOrigin,
                                    mSurfaceMat.MultNormalNotNormalize(new VecXYZ(1, 0, 0)));
                    mRefLine_M = mRefLine * 0.01;
                    mNullPlane = new EqPlane(mRefLine_M.Org, new VecXYZ(0, 0, 1));
                    mReflinemat = Matrix43.FromTwoPoints(mRefLine.Org, mRefLine.NewP2);
                    mInvReflinemat = Matrix43.Invert(mReflinemat);
                    mPolyBuffer = new PolygonW();
                    // PLATE_GetPolygon(-1) returns the polygon of the current node, which here is
                    // the surface.
                    mSur = mProjectTree.PLATE_GetPolygon(-1);
                    for (int i = 0; i < mSur.Count; i++)
                    {
                        mPolyBuffer.Add(mSur.Item(i));
                    }
                    SurfacePlane();
                }
                // Must follow the surface block, because the corner-point fallback uses mSur,
                // mSurfaceMat and mInvReflinemat. It also moves the tree's current node, which is
                // why the edge node is made current again below.
                SearchEavesPoints();
                // mRoofEdgeRay is set and step 2 entered only if the edge node can still be made
                // current.
                if (mProjectTree.NODE_SetAsCurrent(mTheRefNodeID))
                {
                    mRoofEdgeRay = GetRoofEdgeRayGlobal();
                    // When the external-call flag is set, the view's pick filters are left
                    // unchanged.
                    if (!IsCalledFromNemetschek)
                        SetStep2();
                }
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Priority order: a dormer ancestor (80201) when bdormer is true, then a calculation
        /// ancestor (80103), then any roof-style ancestor. Returns -1 when none is found or an
        /// exception is logged.
        /// </summary>
        protected int FindRoofStyleNode(NCTreeStructW tree, int startsearchID, bool bdormer)
        {
            try
            {
                int ret = -1;
                int dormerID = TreeCNC.FindParent(tree, startsearchID, 80201);
                int calculationID = TreeCNC.FindParent(tree, startsearchID, 80103);
                if (dormerID > -1 & bdormer)
                {
                    ret = dormerID;
                }
                else if (calculationID > -1)
                {
                    ret = calculationID;
                }
                else
                {
                    ret = TreeCNC.FindParent(mProjectTree, startsearchID,
                                          ProjectData.RoofStylesArray());
                }
                return ret;
            }
            catch (Exception er)
            {
                Globals.AddError(er);
                return -1;
            }
        }

        /// <summary>
        /// Works on mBufferTree, which the caller must assign first. It goes from the section to
        /// its parent bough, then to the roof style node, builds and conflates that style's array,
        /// and recomputes the roof. Each failed lookup returns false.
        /// </summary>
        protected bool ComputeRoof()
        {
            try
            {
                if (mBufferTree.NODE_SetAsCurrent(mSectionID))
                {
                    int leftBoughId = mBufferTree.NODE_GetParentID();
                    if (leftBoughId < 0)
                        return false;

                    ProjectData.GetRoofPartialItem(mBufferTree, leftBoughId);

                    int roofStyle = FindRoofStyleNode(mBufferTree, mSectionID, true);
                    if (!mBufferTree.NODE_SetAsCurrent(roofStyle))
                        return false;

                    // Reads the machine number of the roof style node, now current in
                    // mBufferTree.
                    bool bGetHeightByRightAngle = (mBufferTree.NODE_GetMachineNumber() == 80102);

                    RoofStyleArrayW RoofStyles = ProjectData.CreateRoofStyleArrayFromTree87(mBufferTree, false, roofStyle);

                    if (RoofStyles == null)
                        return false;

                    // Conflate merges the style array into one wrapper, which ComputeAndReplace
                    // then receives.
                    RoofStyleW roofStyleWrapper = RoofStyleW.Conflate(RoofStyles);

                    // Automatic rafters are switched off on the merged style before the roof is
                    // computed.
                    roofStyleWrapper.SetRafterAutomatic = false;

                    TreeRoof tr;
                    // The TreeRoof constructor is chosen by the external-call flag: one form takes
                    // the project tree and string manager, the other takes the MDI parent and
                    // function text.
                    if(IsCalledFromNemetschek)
                    {
                        tr = new TreeRoof(true, mProjectTree,mStrMan);
                    }
                    else
                    {
                        tr = new TreeRoof(mMdiParent, mTextFunction);
                    }
                    bool bret = tr.ComputeAndReplace(roofStyleWrapper, roofStyle, bGetHeightByRightAngle);
                    return bret;
                }
                return false;
            }
            catch (Exception er)
            {
                Globals.AddError(er);
                return false;
            }
        }

        /// <summary>
        /// For each edge of the closed polygon, intersects it with a beam running from Y+10000 down
        /// by 20000 at the point's X, with tolerance 5. It keeps the hit with the lowest Y; for
        /// example, hits at Y=120 and Y=40 select the edge hit at 40. Returns -1 when no edge is
        /// hit. The point's Z is ignored.
        /// </summary>
        private static int FindInsertSurfaceEdge87(PolygonW surface, VecXYZ point)
        {
            try
            {
                int surfaceCount = surface.Count;
                int foundEdge = -1;

                VecXYZ intrpoint87 = null;

                VecXYZ pLocal = point;

                for (int i = 0; i < surfaceCount; i++)
                {
                    int next = i + 1;
                    if (next >= surfaceCount)
                        next = 0;
                    PolyPointW sur87 = surface.Item(i);
                    PolyPointW sur87next = surface.Item(next);
                    EqRay eq87 = new EqRay(true, sur87.X, sur87.Y, sur87.Z, sur87next.X, sur87next.Y, sur87next.Z);
                    EqRay beamray = new EqRay(pLocal.X, pLocal.Y + 10000, 0, 0, -20000, 0);
                    double paramEdge = 0;
                    double paramBeam = 0;
                    VecXYZ temppoint1 = EqRay.InterSectionTwoLinesAndEndPoints(eq87, beamray, 5, ref paramEdge, ref paramBeam);
                    if (temppoint1 != null)
                    {
                        if (intrpoint87 != null)
                        {
                            // Because the test is >=, an equal Y moves the result to the later
                            // edge.
                            if (intrpoint87.Y >= temppoint1.Y)
                            {
                                intrpoint87 = new VecXYZ(temppoint1);
                                foundEdge = i;
                            }
                        }
                        else
                        {
                            intrpoint87 = new VecXYZ(temppoint1);
                            foundEdge = i;
                        }
                    }
                }
                return foundEdge;
            }
            catch (Exception er)
            {
                Globals.AddError(er);
                return -1;
            }
        }

        /// <summary>
        /// Returns the index of the polygon edge that EqRay.ComparePoints matches with the given
        /// edge at tolerance 0.01. If several edges match, the last one wins; if none match, -1 is
        /// returned.
        /// </summary>
        internal static int FindInsertSurfaceEdge87(PolygonW surface, EqRay roofedge)
        {
            try
            {
                int surfaceCount = surface.Count;
                int foundEdge = -1;

                for (int i = 0; i < surfaceCount; i++)
                {
                    int next = i + 1;
                    if (next >= surfaceCount)
                        next = 0;
                    PolyPointW sur87 = surface.Item(i);
                    PolyPointW sur87next = surface.Item(next);
                    VecXYZ fromPoint = new VecXYZ(sur87.X, sur87.Y, sur87.Z);
                    VecXYZ toPoint = new VecXYZ(sur87next.X, sur87next.Y, sur87next.Z);
                    EqRay eq87 = new EqRay(true, fromPoint, toPoint);
                    if (EqRay.ComparePoints(eq87, roofedge, 0.01))
                    {
                        foundEdge = i;
                    }
                }
                return foundEdge;
            }
            catch (Exception er)
            {
                Globals.AddError(er);
                return -1;
            }
        }

        /// <summary>
        /// Static, so its value is shared across all instances. It holds the result of the latest
        /// InsertPointInSurface call, including -1 when no edge matched.
        /// </summary>
        public static int miSurfaceEdge = -1;

        public int GetSurfacePoint()
        {
            return miSurfaceEdge;
        }

        /// <summary>
        /// These stay -1 until InitRoofEdge assigns them from the picked edge and its ancestors.
        /// </summary>
        public int mTheRefNodeID = -1;
        public int mSectionID = -1;
        public int mCreaseID = -1;
        public int mSurfaceID = -1;

        /// <summary>
        /// Maps surface-local coordinates to world; the inverse brings world points back into
        /// surface-local space.
        /// </summary>
        public Matrix43 mSurfaceMat;
        public Matrix43 mInvSurfaceMat;

        /// <summary>
        /// Frame in which an eaves point is (mdDistanceX, -mdOverhang, 0); the inverse turns
        /// surface vertices into that form.
        /// </summary>
        public Matrix43 mReflinemat;
        public Matrix43 mInvReflinemat;

        public EavesPointParam mEavesPoint;

        protected EavesPointParamCollection mCol;
        /// <summary>
        /// Tree that ComputeRoof edits and recomputes; it must be assigned before ComputeRoof is
        /// called.
        /// </summary>
        public NCTreeStructW mBufferTree;

        protected Matrix43 mMatReflineOrginal;
        protected Matrix43 mInvMatReflineOrginal;
        /// <summary>
        /// Eaves points loaded by SearchEavesPoints in tree order; EavesPointsList may insert
        /// corner points into this list permanently.
        /// </summary>
        protected EavesPointParamCollection mCollectionEavesPoints;

        /// <summary>
        /// Returns a new list with the new point, or the pair of points, inserted after the index
        /// from thePositionOfTheNewPoint; the stored list itself is not changed except for corner
        /// points. For example, with [A,B,C], position 0, N1 at x=200 and N2 at x=400, the result
        /// is [A,A',N1,N2,B',B,C], where A' and B' are clones of A and B moved to x=200 and x=400.
        /// </summary>
        public EavesPointParamCollection EavesPointsList(EavesPointParam NewEavesPoint, EavesPointParam NewEavesPoint2)
        {
            try
            {
                if (mCollectionEavesPoints == null)
                    return null;
                EavesPointParamCollection CollectionEavesPoints = new EavesPointParamCollection();
                for (int i = 0; i < mCollectionEavesPoints.Count; i++)
                {
                    CollectionEavesPoints.Add(mCollectionEavesPoints[i]);
                }

                int position = 0;
                // With two or fewer points, position stays 0, so the new point goes after the
                // first point.
                if (CollectionEavesPoints.Count > 2)
                {
                    position = thePositionOfTheNewPoint();
                }
                if (position < 0)
                {
                    EavesPointParamCollection EavesPointsForTheRoofCorner = new EavesPointParamCollection();
                    InsertEavesPointsInTheRoofCorner(ref EavesPointsForTheRoofCorner);
                    // If fewer than two corner points were found, indexing throws, and the catch
                    // returns the stored list.
                    CollectionEavesPoints.Insert(EavesPointsForTheRoofCorner[0], 0);
                    mCollectionEavesPoints.Insert(EavesPointsForTheRoofCorner[0], 0);
                    CollectionEavesPoints.Insert(EavesPointsForTheRoofCorner[1], CollectionEavesPoints.Count);
                    mCollectionEavesPoints.Insert(EavesPointsForTheRoofCorner[1], mCollectionEavesPoints.Count);
                    position = thePositionOfTheNewPoint();
                }
                if (NewEavesPoint2 != null)
                {
                    // Sorted by mdDistanceX, so that NewEavesPoint is always the lower X.
                    if (NewEavesPoint.mdDistanceX > NewEavesPoint2.mdDistanceX)
                    {
                        EavesPointParam temp = NewEavesPoint;
                        NewEavesPoint = NewEavesPoint2;
                        NewEavesPoint2 = temp;
                    }
                    CollectionEavesPoints.Insert(NewEavesPoint, position + 1);
                    CollectionEavesPoints.Insert(NewEavesPoint2, position + 2);
                    int add = 3;
                    EavesPointParam temp1 = null;
                    // Clones of the neighbours keep their overhang but move to the new points' X,
                    // so the outline steps at the new points instead of sloping. X values within
                    // 0.01 of each other need no clone.
                    if (Math.Abs(CollectionEavesPoints[position].mdDistanceX - NewEavesPoint.mdDistanceX) > 0.01)
                    {
                        temp1 = CollectionEavesPoints[position].Clone();
                        temp1.mdDistanceX = NewEavesPoint.mdDistanceX;
                        CollectionEavesPoints.Insert(temp1, position + 1);
                        add++;
                    }
                    // add is 3 or 4, depending on whether the first clone was inserted, so this
                    // index always lands on the original point after NewEavesPoint2.
                    if (Math.Abs(CollectionEavesPoints[position + add].mdDistanceX - NewEavesPoint2.mdDistanceX) > 0.01)
                    {
                        temp1 = CollectionEavesPoints[position + add].Clone();
                        temp1.mdDistanceX = NewEavesPoint2.mdDistanceX;
                        CollectionEavesPoints.Insert(temp1, position + add);
                    }
                }
                else
                {
                    CollectionEavesPoints.Insert(NewEavesPoint, position + 1);
                }
                return CollectionEavesPoints;
            }
            catch (Exception e)
            {

                Globals.AddError(e);
                // On error this returns the stored list, which may already contain the inserted
                // corner points, rather than null.
                return mCollectionEavesPoints;
            }
        }

        /// <summary>
        /// Maps both eaves points to world space, lifts them onto the surface plane, and converts
        /// them into surface-local space, so the segment can be compared with the roof edge ray in
        /// the same frame. Returns a default EqRay on error.
        /// </summary>
        private EqRay RayBetweenToEavesPoints(EavesPointParam EavesPoint1, EavesPointParam EavesPoint2)
        {
            try
            {
                VecXYZ p1 = new VecXYZ(EavesPoint1.mdDistanceX, -EavesPoint1.mdOverhang, 0);
                VecXYZ p2 = new VecXYZ(EavesPoint2.mdDistanceX, -EavesPoint2.mdOverhang, 0);
                p1 = mReflinemat.MultPoint(p1);
                p2 = mReflinemat.MultPoint(p2);
                double z1 = ComputeZ(p1.X, p1.Y, mSurfaceMat);
                double z2 = ComputeZ(p2.X, p2.Y, mSurfaceMat);
                p1 = mInvSurfaceMat.MultPoint(new VecXYZ(p1.X, p1.Y, z1));
                p2 = mInvSurfaceMat.MultPoint(new VecXYZ(p2.X, p2.Y, z2));
                return new EqRay(p1, p2);
            }
            catch (Exception e)
            {

                Globals.AddError(e);
                return new EqRay();
            }
        }

        /// <summary>
        /// Finds the index after which a new point belongs, in three attempts. First, a segment
        /// between neighbours that matches the edge within 0.1. Second, a segment that skips one
        /// point. Third, a corner fallback. Returns -1 when none applies, which makes
        /// EavesPointsList add corner points.
        /// </summary>
        private int thePositionOfTheNewPoint()
        {
            try
            {
                EqRay roofEdgeRay = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);
                VecXYZ vecPointOfEdge = mInvSurfaceMat.MultPoint(mPointOfEdge * 100);
                int position = -1;
                for (int i = 0; i < mCollectionEavesPoints.Count - 1; i++)
                {
                    if (EqRay.ComparePoints(RayBetweenToEavesPoints(mCollectionEavesPoints[i], mCollectionEavesPoints[i + 1]), roofEdgeRay, 0.1))
                    {
                        position = i;
                        break;
                    }
                }
                if (position < 0 && mCollectionEavesPoints.Count > 2)
                {
                    for (int i = 0; i < mCollectionEavesPoints.Count - 2; i++)
                    {
                        if (EqRay.ComparePoints(RayBetweenToEavesPoints(mCollectionEavesPoints[i], mCollectionEavesPoints[i + 2]), roofEdgeRay, 0.1))
                        {
                            position = i;
                            break;
                        }
                    }
                    // When the edge spans points i and i+2, the position moves to i+1 if the edge
                    // point is farther from point i than point i+1 is. For example, with points
                    // 300 apart and the edge point 450 from point i, the position becomes i+1.
                    if (position >= 0)
                    {
                        VecXYZ p1 = new VecXYZ(mCollectionEavesPoints[position].mdDistanceX, -mCollectionEavesPoints[position].mdOverhang, 0);
                        VecXYZ p2 = new VecXYZ(mCollectionEavesPoints[position + 1].mdDistanceX, -mCollectionEavesPoints[position + 1].mdOverhang, 0);

                        double tempDistance = VecXYZ.GetDistanceXY(p1, p2);
                        if (Math.Abs(VecXYZ.GetDistanceXY(vecPointOfEdge, p1)) > Math.Abs(tempDistance))
                        {
                            position = position + 1;
                        }

                    }
                }
                // The fallback applies only when the corner vertex nearest the shifted line start
                // is already an eaves point (XY distance under 0.1).
                if (position < 0)
                {
                    EqRay newReflinModified = MoveReflineToEavesLine();
                    VecXYZ SurfacePointUnderMouse = SurfacePoint(newReflinModified.NewP1);
                    if (SurfacePointUnderMouse == null)
                        return -1;
                    bool isEqualEavesPoint = false;
                    for (int i = 0; i < mCollectionEavesPoints.Count; i++)
                    {
                        VecXYZ p1 = new VecXYZ(mCollectionEavesPoints[i].mdDistanceX, -mCollectionEavesPoints[i].mdOverhang, 0);
                        if (VecXYZ.GetDistanceXY(SurfacePointUnderMouse, p1) < 0.1)
                        {
                            isEqualEavesPoint = true;
                            break;
                        }
                    }
                    if (isEqualEavesPoint)
                    {
                        VecXYZ pFirst = new VecXYZ(mCollectionEavesPoints[0].mdDistanceX, -mCollectionEavesPoints[0].mdOverhang, 0);
                        double firstDistance = VecXYZ.GetDistanceXY(pFirst, vecPointOfEdge);
                        // Picks the index just before the first point that is farther from the
                        // first point than the edge point is. For example, with points at
                        // distances 0, 300 and 700 and the edge point at 500, i=2, so the position
                        // is 1.
                        for (int i = 1; i < mCollectionEavesPoints.Count; i++)
                        {
                            if (Math.Abs(VecXYZ.GetDistanceXY(new VecXYZ(mCollectionEavesPoints[i].mdDistanceX, -mCollectionEavesPoints[i].mdOverhang, 0), pFirst)) > Math.Abs(firstDistance))
                            {
                                position = i - 1;
                                break;
                            }
                        }
                    }
                }
                return position;
            }
            catch (Exception er)
            {

                Globals.AddError(er);
                return -1;
            }
        }

        /// <summary>
        /// Copies the polygon's vertices and inserts the new point after the vertex that starts the
        /// matched edge. For example, with four vertices and edge 1: [v0,v1,P,v2,v3]. For the first
        /// eaves point, the three points from InsertStartEndPoints are inserted there instead.
        /// Returns null when no edge matches.
        /// </summary>
        public static VecXYZCollection InsertPointInSurface(PolygonW surfaceLocal, EqRay roofedgeLocal, VecXYZ pointLocal, bool isFirstEavesPoint)
        {
            try
            {
                miSurfaceEdge = FindInsertSurfaceEdge87(surfaceLocal, roofedgeLocal);
                int surfaceCount = surfaceLocal.Count;
                if (miSurfaceEdge > surfaceCount + 1 || miSurfaceEdge < 0)
                    return null;
                VecXYZCollection returnCol = new VecXYZCollection();
                for (int i = 0; i < surfaceCount; i++)
                {
                    VecXYZ temp = new VecXYZ(surfaceLocal.Item(i).X, surfaceLocal.Item(i).Y, surfaceLocal.Item(i).Z);
                    returnCol.Add(temp);
                    if (i == miSurfaceEdge)
                    {
                        if (isFirstEavesPoint)
                        {
                            VecXYZCollection startEndPoints = InsertStartEndPoints(surfaceLocal, pointLocal);
                            if (startEndPoints != null)
                            {
                                for (int j = 0; j < startEndPoints.Count; j++)
                                {
                                    returnCol.Add(startEndPoints[j]);
                                }
                            }
                        }
                        else
                            returnCol.Add(new VecXYZ(pointLocal));
                    }

                }
                return returnCol;
            }

            catch (Exception er)
            {

                Globals.AddError(er);
                return null;
            }
        }

        /// <summary>
        /// Brackets the point with two points on the minimum-Y side of the polygon's bounding box.
        /// For example, with box (0,0,0)-(1000,500,0) and point (400,0,0), the result is (0,0,0),
        /// (400,0,0), (1000,0,0).
        /// </summary>
        public static VecXYZCollection InsertStartEndPoints(PolygonW surfaceLocal, VecXYZ pointLocal)
        {
            try
            {
                PolyPointW minPoint = new PolyPointW();
                PolyPointW maxPoint = new PolyPointW();
                surfaceLocal.GetBox(minPoint, maxPoint);
                return new VecXYZCollection(){new VecXYZ(minPoint.X,minPoint.Y,minPoint.Z),
                                              new VecXYZ(pointLocal),
                                              new VecXYZ(maxPoint.X, minPoint.Y, minPoint.Z)};

            }

            catch (Exception er)
            {

                Globals.AddError(er);
                return null;
            }
        }

        #region UI

        /// <summary>
        /// Coordinates must already be in display scale (0.01), as CreateSurfaceEdgeLines passes
        /// them.
        /// </summary>
        protected void AddRunningLineObj(VecXYZ p1, VecXYZ p2, Color color)
        {
            Line3DObj obj = new Line3DObj(p1, p2, color);
            Model.runningCollection.Add(obj);
        }

        #endregion

        protected void SurfacePlane()
        {
            try
            {
                // Falls back to a default-constructed matrix when InitRoofEdge has not set the
                // surface matrix.
                if (mSurfaceMat == null)
                    mSurfaceMat = new Matrix43();

                mSurPlane = new EqPlane(mSurfaceMat.MultPointX(0), mSurfaceMat.MultNormalNotNormalize(new VecXYZ(0, 0, 1)));
            }
            catch (Exception er)
            {

                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Rebuilds the list from the crease's child nodes with machine number 80511 (the range is
        /// a single value); nodes that fail to read are skipped. With fewer than two points, the
        /// two roof-corner points are appended. Returns false if an exception is logged, and the
        /// list may then be partial.
        /// </summary>
        protected bool SearchEavesPoints()
        {
            try
            {
                mCollectionEavesPoints = new EavesPointParamCollection();
                longArrayW loBought = mProjectTree.BOUGH_GetTreeIDArray(mCreaseID, 80511, 80511);
                if (loBought != null && loBought.Count > 0)
                {
                    for (int i = 0; i < loBought.Count; i++)
                    {
                        if (mProjectTree.NODE_SetAsCurrent(loBought.ItemVal(i)))
                        {
                            EavesPointParam NewEavesPoint = new EavesPointParam();
                            if (NewEavesPoint.ReadFromNcTree(mProjectTree, loBought.ItemVal(i)))
                            {
                                mCollectionEavesPoints.Add(NewEavesPoint);
                            }
                        }
                    }

                }
                if (mCollectionEavesPoints.Count < 2 && mSur != null)
                {
                    EavesPointParamCollection EavesPointsForTheRoofCorner = new EavesPointParamCollection();
                    InsertEavesPointsInTheRoofCorner(ref EavesPointsForTheRoofCorner);
                    // Throws if fewer than two corner points were found; the catch then returns
                    // false.
                    mCollectionEavesPoints.Add(EavesPointsForTheRoofCorner[0]);
                    mCollectionEavesPoints.Add(EavesPointsForTheRoofCorner[1]);
                }
                return true;
            }
            catch (Exception er)
            {

                Globals.AddError(er);
                return false;
            }
        }

        /// <summary>
        /// Shifts the section's reference line, in section-local space, by eavesAbout / cos(pitch)
        /// toward -Y and flattens it to Z=0. For example, eavesAbout 30 at pitch 60° gives an
        /// offset of 60. As the pitch nears 90°, the offset grows without bound.
        /// </summary>
        private EqRay MoveReflineToEavesLine()
        {
            try
            {
                double eavesAbout = TreeCNC.GetAttibuteDouble(mProjectTree, mCreaseID, RoofCreaseW.SEavesAbout());
                double pitch = TreeCNC.GetAttibuteDouble(mProjectTree, mCreaseID, RoofCreaseW.SPitch());
                double eavesOffset = eavesAbout / Math.Cos(pitch * Math.PI / 180);

                EqRay mTranformatedLine = EqRay.TransCoordinates(mRefLine2, mInvMatReflineOrginal);
                return new EqRay(true, mTranformatedLine.Org.X, mTranformatedLine.Org.Y - eavesOffset, 0,
                                       mTranformatedLine.NewP2.X, mTranformatedLine.NewP2.Y - eavesOffset, 0);
            }
            catch (Exception er)
            {

                Globals.AddError(er);
                return new EqRay();
            }
        }

        /// <summary>
        /// Turns the vertices nearest the start and end of the shifted line into eaves points with
        /// tile count 0. The start point is added first, so index 0 is the start corner and index 1
        /// the end corner. Adds zero, one or two points.
        /// </summary>
        private void InsertEavesPointsInTheRoofCorner(ref EavesPointParamCollection EavesPoints)
        {
            try
            {
                EqRay NewReflinModified = MoveReflineToEavesLine();
                VecXYZ SurfacePointUnderMouse = SurfacePoint(NewReflinModified.NewP1);
                if (SurfacePointUnderMouse != null)
                {
                    EavesPointParam EavesPoint = new EavesPointParam();
                    EavesPoint.mbComputeAboutCountTile = true;
                    EavesPoint.mdDistanceX = SurfacePointUnderMouse.X;
                    // The Y in the reference-line frame is negated because overhang is stored as a
                    // positive distance toward -Y.
                    EavesPoint.mdOverhang = SurfacePointUnderMouse.Y * -1;
                    EavesPoint.mlTileCount = 0;
                    EavesPoints.Add(EavesPoint);
                }
                VecXYZ SurfacePoint2 = SurfacePoint(NewReflinModified.NewP2);
                if (SurfacePoint2 != null)
                {
                    EavesPointParam EavesPoint = new EavesPointParam();
                    EavesPoint.mbComputeAboutCountTile = true;
                    EavesPoint.mdDistanceX = SurfacePoint2.X;
                    EavesPoint.mdOverhang = SurfacePoint2.Y * -1;
                    EavesPoint.mlTileCount = 0;
                    EavesPoints.Add(EavesPoint);
                }
            }
            catch (Exception er)
            {

                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Scans the vertices of every crease child surface (machine numbers 80399 to 80450) and
        /// keeps the one nearest RayPoint, expressed in the reference-line frame with Z set to 0.
        /// Vertices 1000000 or more away are never chosen; if none is closer, a default VecXYZ is
        /// returned, not null. This also changes the tree's current node.
        /// </summary>
        private VecXYZ SurfacePoint(VecXYZ RayPoint)
        {
            try
            {
                double distance = 1000000;
                VecXYZ SurfacePointPoint = new VecXYZ();
                longCollectionW SurfacesIDs = mProjectTree.BOUGH_GetTreeIDs(mCreaseID, 80399, 80450);
                for (int i = 0; SurfacesIDs != null && i < SurfacesIDs.GetCount(); i++)
                {
                    if (mProjectTree.NODE_SetAsCurrent(SurfacesIDs.GetItem(i)))
                    {
                        // This local variable shadows the field mSur, so the stored surface
                        // polygon is not replaced.
                        PolygonW mSur = mProjectTree.PLATE_GetPolygon(-1);
                        for (int j = 0; j < mSur.Count; j++)
                        {
                            VecXYZ p1 = new VecXYZ(mSur.Item(j).X, mSur.Item(j).Y, mSur.Item(j).Z);
                            double tempdistance = RayPoint.GetDistanceTo(p1);
                            if (tempdistance < Math.Abs(distance))
                            {
                                distance = tempdistance;
                                // Surface-local vertex to world through mSurfaceMat, then into the
                                // reference-line frame through mInvReflinemat.
                                SurfacePointPoint = mInvReflinemat.MultPoint(mSurfaceMat.MultPoint(new VecXYZ(mSur.Item(j))));
                                SurfacePointPoint.Z = 0;
                            }
                        }
                    }
                }

                return SurfacePointPoint;
            }
            catch (Exception er)
            {

                Globals.AddError(er);
                return null;
            }
        }

        /// <summary>
        /// Rejects an edge whose ancestor at parent level 2 has machine number 80461. Returns false
        /// if an exception is logged.
        /// </summary>
        protected bool IsValidRoofEdge(int edgeID)
        {
            try
            {
                int parentID = mProjectTree.NODE_GetParentID(edgeID, 2);
                int machineNumber=mProjectTree.NODE_GetMachineNumber(parentID);
                if (machineNumber == 80461)
                    return false;
                else
                    return true;
            }
            catch (Exception er)
            {

                Globals.AddError(er);
            }
            return false;
        }

        /// <summary>
        /// Intersects a vertical ray at (X, Y) with the plane through the surface origin, using the
        /// surface's local Z axis as normal. For example, for a plane z = 0.5·y, (100, 200) gives
        /// 100. If the intersection throws, 0 is returned and the error is logged.
        /// </summary>
        public static double ComputeZ(double X, double Y, Matrix43 surMat)
        {
            try
            {
                VecXYZ oSur = surMat.MultPoint(new VecXYZ(0, 0, 0));
                VecXYZ zAchSur = surMat.MultNormalNotNormalize(new VecXYZ(0, 0, 1));
                EqPlane SurPlane = new EqPlane(oSur, zAchSur);

                EqRay mRay = new EqRay(X, Y, 0, 0, 0, 1);
                return mRay.InterSection(SurPlane).Z;
            }
            catch (Exception er)
            {

                Globals.AddError(er);
                return 0;
            }
        }
    }
}
