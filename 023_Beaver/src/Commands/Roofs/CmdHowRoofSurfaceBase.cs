/*
 * Runs the interactive steps shared by roof-surface editing commands: step 1 picks a roof surface,
 * step 2 picks an edge or point on it, and step 3 picks by screen box, each step resetting the
 * pick filters on the shared model cache. Surface, section and crease matrices are read from the
 * project tree so that picked geometry can be moved between global tree coordinates and the
 * surface's local plane coordinates. Tree coordinates are 100 times the view coordinates, which is
 * why values are multiplied by 100 going in and by 0.01 coming out. InitListWithMovedEdge copies
 * mPolyBuffer into mPolyPointsCol with one edge shifted, the preview methods draw that polygon,
 * and TrimSurfaces writes it back through ReplaceSurface with an undo entry. Most methods catch
 * exceptions, report them through Globals.AddError and return a neutral value such as false, -1, 0
 * or null.
 */
namespace Beaver.Commands.Roofs
{
    using Beaver.Commands.Components;
    using Beaver.Common;
    using Beaver.Common.Roof;
    using Beaver.Forms;
    using Beaver.Undo;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll;
    using BeaverRes;
    using DevComponents.DotNetBar;
    using MCppLink;
    using MCppRoof;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the picked surface, edge and cursor state in fields, so derived commands must call the
    /// step and preview methods in order: surface information first, then the edge and place point,
    /// then the polygon rebuild.
    /// </summary>
    public class CmdHowRoofSurfaceBase : CmdHowBase
    {
        /// <summary>
        /// Inverse of mReflinemat, used by SetRoofEdgeMachinNumber to bring a picked edge ray into
        /// the reference-line frame before comparing it.
        /// </summary>
        public Matrix43 mInvReflinemat;
        public Matrix43 mInvSurfaceMat;
        /// <summary>
        /// Tree ID of the roof edge currently chosen on the surface, or -1 before one is chosen;
        /// read by the parameterless GetRoofEdgeRayGlobal87 and by PrepareForBattensDisMoving.
        /// </summary>
        protected int mEdgeID = -1;
        /// <summary>
        /// Reference plane set in the constructor; FindSurfaceEdge projects the cursor onto it, and
        /// its normal is passed when projecting onto the surface plane.
        /// </summary>
        protected EqPlane mNullPlane;
        /// <summary>
        /// Surface outline in local plane coordinates before any edit; it is the source that
        /// InitListWithMovedEdge copies and the size check TrimSurfaces compares against.
        /// </summary>
        protected PolygonW mPolyBuffer;
        protected VecXYZ mRefDir = new VecXYZ();
        public Matrix43 mReflinemat;
        protected EqRay mRefLine;
        public EqRay mRoofEdgeRay;
        protected VecXYZ mSounderOnEdge = new VecXYZ();
        public int mSectionID = -1;
        protected PolygonW mSur;
        /// <summary>
        /// Plane of the picked surface, filled by Place_RunningPlane; GetPlacePoints fails while it
        /// is null.
        /// </summary>
        protected EqPlane mSurPlane;
        protected int mSurID = -1;
        public Matrix43 mSurfaceMat;
        /// <summary>
        /// Set by FindEdgeEndPointNearMousePoint to whichever end of mRoofEdgeRay lies nearer to
        /// the cursor.
        /// </summary>
        protected VecXYZ mSurfacePointShift;
        public int mSurfaceID = -1;
        public int mCreaseID = -1;
        /// <summary>
        /// Point on the surface plane in view units; TrimSurfaces converts it in place to local
        /// tree units, and later code in that call compares it against local polygon points.
        /// </summary>
        protected VecXYZ mPlacePoint;
        protected VecXYZ mCursorWorld;
        /// <summary>
        /// Working copy of the surface outline with the moved edge applied, in local tree units; it
        /// is rebuilt by InitListWithMovedEdge and consumed by TrimSurfaces.
        /// </summary>
        internal VecXYZCollection mPolyPointsCol;
        public NCTreeStructW mBufferTree;
        /// <summary>
        /// True when the step-2 surface's machine number lies outside 80399–80451; edge rays then
        /// come from the picked model edge rather than from tree edge nodes.
        /// </summary>
        protected bool mIsQuantitySurvey;
        protected intCollection mShowQuantitys;


        // Fields for checking new or import filter
        private List<int> mListFilter = new List<int>();
        /// <summary>
        /// The constructor compares project filter IDs against this value and copies the matching
        /// filter's entries into mListFilter.
        /// </summary>
        private int nDisplayFilterId = 1;


        /// <summary>
        /// Gathers the entries of every project filter whose ID equals nDisplayFilterId, so two
        /// filters sharing that ID both contribute, and entries may repeat.
        /// </summary>
        internal CmdHowRoofSurfaceBase(CmdMdiBase parentCmd, bool showRoofEdges) : base(parentCmd)
        {
            if (mMdiParent.mProject.mFilter != null)
            {
                for (int i = 0; i < mMdiParent.mProject.mFilter.Count; i++)
                {
                    if (mMdiParent.mProject.mFilter[i].mID == nDisplayFilterId)
                    {
                        if (mMdiParent.mProject.mFilter[i].mEntrys.Count > 0)
                        {
                            for (int j = 0; j < mMdiParent.mProject.mFilter[i].mEntrys.Count; j++)
                            {
                                // Add the layer values for each entries
                                mListFilter.Add(mMdiParent.mProject.mFilter[i].mEntrys[j]);
                            }
                        }
                    }
                }
            }

            // Shows the roof edges before any pick when the caller asks for it; the reference
            // plane is fetched afterwards and mSurfaceID starts unset.
            if (showRoofEdges)
            {
                TreeCNC_Roof.ShowRoofEdges(mMdiParent);
            }
            mNullPlane = GetRefplaneGlobalInMeter87();
            mSurfaceID = -1;
        }

        /// <summary>
        /// Builds the command from a tree and a known surface ID rather than from an MDI parent;
        /// the step methods return early whenever mMdiParent is null.
        /// </summary>
        public CmdHowRoofSurfaceBase(bool isCalledFromNemetschek, NCTreeStructW tree, StringManager strMan, int surfaceID) : base(tree, isCalledFromNemetschek, strMan, null)
        {
            mSurfaceID = surfaceID;
        }

        /// <summary>
        /// Limits picking to a single roof surface or surface hole, clears the view boxes and sets
        /// mStep to 1 before the status bar text is refreshed.
        /// </summary>
        protected virtual void SetStep1()
        {
            if (mMdiParent == null)
            {
                return;
            }
            TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.ptSingle;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(ProjectData.RoofSurfacesCol(false, false, true, true));
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(mMdiParent.mProject.RoofSurfaceHoles(true));
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.Refresh();
            mStep = 1;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Switches to point picking on the chosen surface; the machine number decides whether roof
        /// edges or only nodes of the surface's own type can be picked.
        /// </summary>
        protected virtual void SetStep2()
        {
            if (mMdiParent == null)
            {
                return;
            }
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.ptPoint;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            // When mSurfaceID cannot be made current, the pick filter and mIsQuantitySurvey keep
            // their values from before this call.
            if (mMdiParent.NcTree.NODE_SetAsCurrent(mSurfaceID))
            {
                int SurfaceType = mMdiParent.NcTree.NODE_GetMachineNumber();
                if (SurfaceType >= 80399 && SurfaceType <= 80451)
                {
                    mIsQuantitySurvey = false;
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(RoofSurface.RoofEdgesTypes());
                    TreeCNC_Roof.ShowRoofEdges(mMdiParent);
                }
                else
                {
                    mIsQuantitySurvey = true;
                    intCollection col = new intCollection();
                    col.Add(SurfaceType);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = col;
                }
            }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Box picking with no pick filter and an unpick filter holding only -1; mStep becomes 3.
        /// </summary>
        protected void SetStep3()
        {
            if (mMdiParent == null)
            {
                return;
            }
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ptScreenBox;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(-1);
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Returns the roof surface machine numbers plus 60003 as a filter that callers can use to
        /// exclude those nodes from picking.
        /// </summary>
        protected intCollection UnPickCollection()
        {
            intCollection unPickFilter = new intCollection(ProjectData.RoofSurfacesCol(false, false, true, true));
            unPickFilter.Add(60003);
            return unPickFilter;
        }
        /// <summary>
        /// The function text is always set; the to-do text changes only when the step text is
        /// non-empty, and it then has mTextStepExt appended.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string s = getStepText(mStep);
            if (s.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(s + mTextStepExt);
            }
        }

        protected EqRay GetRoofEdgeRayGlobal87()
        {
            return GetRoofEdgeRayGlobal87(mEdgeID);
        }

        /// <summary>
        /// Returns null when the node cannot be made current, and also in quantity mode when the
        /// last pick was not a trace point, plate point or plane line.
        /// </summary>
        protected EqRay GetRoofEdgeRayGlobal87(int ID)
        {
            EqRay ray;
            try
            {
                if (mProjectTree.NODE_SetAsCurrent(ID))
                {
                    // Tree edges store their length as parameter LX along the node's local X axis,
                    // so the ray runs from the node origin to X = LX in global tree coordinates.
                    if (!mIsQuantitySurvey)
                    {
                        Matrix43 m = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                        double lx = TreeCNC.GetParameter(mProjectTree, "LX");
                        return new EqRay(true, m.MultPointX(0.0), m.MultPointX(lx));
                    }
                    // In quantity mode the node ID only has to exist; the ray comes from the model
                    // edge under the last pick, scaled by 100 into tree units.
                    PickParameter p = mMdiParent.D3DModelCache.mParameter;
                    if (p.mCurModelEdge != null && (p.mPickResultTyp == ePickResults.prTracePoint || p.mPickResultTyp == ePickResults.prPlatePoint || p.mPickResultTyp == ePickResults.prPlaneLine))
                    {
                        return p.mCurModelEdge * 100.0;
                    }
                }
                return null;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                ray = null;
            }
            return ray;
        }

        /// <summary>
        /// Returns the index of the edge whose perpendicular foot from the cursor lies within the
        /// segment and is closest to it in XY, or -1 when none qualifies; as a side effect it
        /// updates mCursorWorld.
        /// </summary>
        protected int FindSurfaceEdge(EqRayCollection Edges)
        {
            try
            {
                if (Edges == null)
                {
                    return -1;
                }
                VecXYZ p = new VecXYZ();
                if (!Get_RunningCursorPointsOnPlane(mNullPlane, ref this.mCursorWorld, ref p))
                {
                    return -1;
                }
                VecXYZ cursorWorld = this.mCursorWorld * 100.0;
                double Distance = 0.0;
                double MinDist = 1E+16;
                int index = -1;
                for (int i = 0; i < Edges.Count; i++)
                {
                    // The lambda is treated as a distance along Dir, so dividing by the Dir length
                    // gives the fraction. For example, an edge 400 long with lambda 100 gives l =
                    // 0.25, a foot a quarter of the way along.
                    double ZObenLambda = EqRay.GetLambdaSounder(Edges[i], cursorWorld);
                    double dx = Edges[i].Dir.Length();
                    // The 1e-6 tolerance keeps feet that land exactly on an endpoint, and
                    // zero-length edges are skipped so the division cannot be by zero.
                    if ((dx > 0.000001) && ((ZObenLambda > -0.000001) && (ZObenLambda < (dx + 0.000001))))
                    {
                        double l = ZObenLambda / dx;
                        VecXYZ Sounder = Edges[i].Org + ((VecXYZ)(Edges[i].Dir * l));
                        // Height is ignored, so on a steep roof the edge that looks nearest in
                        // plan view wins.
                        Distance = VecXYZ.GetDistanceXY(Sounder, cursorWorld);
                        if (Distance < MinDist)
                        {
                            MinDist = Distance;
                            index = i;
                        }
                    }
                }
                return index;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return -1;
            }
        }

        /// <summary>
        /// Projects the running cursor onto the surface plane and also passes the reference plane
        /// normal; returns false until Place_RunningPlane has set mSurPlane.
        /// </summary>
        protected bool GetPlacePoints(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {
                if (this.mSurPlane == null)
                {
                    return false;
                }
                return Get_RunningCursorPointsOnPlane(mSurPlane, this.mNullPlane.N, ref cursorWourld, ref planePoint);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
        }

        /// <summary>
        /// Draws the polygon as a closed red outline: each point joins the next and the last joins
        /// back to index 0. Points are mapped from local to global with mSurfaceMat and scaled by
        /// 0.01 into view units, so mSurfaceMat must already be set.
        /// </summary>
        public void CreateSurfaceEdgeLines(VecXYZCollection Col)
        {
            if (Col != null)
            {
                for (int i = 0; i < Col.Count; i++)
                {
                    int index = i + 1;
                    if (index >= Col.Count)
                    {
                        index = 0;
                    }
                    VecXYZ p1 = ((VecXYZ)(mSurfaceMat.MultPoint(Col[i]))) * 0.01;
                    VecXYZ p2 = ((VecXYZ)(mSurfaceMat.MultPoint(Col[index]))) * 0.01;
                    AddRunningLine(Mdi, p1, p2, Color.Red);
                }
            }
        }

        /// <summary>
        /// Reads the name, machine number and VisuMat attribute of a surface node. The material
        /// comes from the node's Material attribute, or from the material definitions for the
        /// machine number if that attribute is absent, and is left unchanged when neither is
        /// available.
        /// </summary>
        private bool CopySurfaceInfoFromSurfaceNode(
            int iSurfaceID,
            ref string StName,
            ref int iMachine,
            ref string StVisumat,
            ref string sMaterial)
        {
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(iSurfaceID))
                {
                    return false;
                }
                StName = mProjectTree.NODE_GetName();
                iMachine = mProjectTree.NODE_GetMachineNumber();
                StVisumat = TreeCNC.GetAttibuteString(mProjectTree, "VisuMat");
                AttributeW aw = mProjectTree.NODE_AttribGet("Material");
                if (aw != null)
                {
                    sMaterial = aw.cVal;
                }
                else if (mMdiParent != null)
                {
                    sMaterial = mMdiParent.mProject.MatDefs.GetMatStringByMachine(iMachine);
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
        /// Collects the IDs of the nodes under SurID whose machine number is one of the seven
        /// listed; returns null if the tree call throws.
        /// </summary>
        private longArrayW GetSurfaceHoleIDs(int SurID)
        {
            try
            {
                longArrayW TypeMachines = new longArrayW();
                TypeMachines.Add(80451);
                TypeMachines.Add(80456);
                TypeMachines.Add(80458);
                TypeMachines.Add(80453);
                TypeMachines.Add(80452);
                TypeMachines.Add(80454);
                TypeMachines.Add(80455);
                return mProjectTree.BOUGH_GetTreeIDArray(SurID, TypeMachines);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return null;
            }
        }

        /// <summary>
        /// Searches the surface's client nodes for an edge matching EdgeRay within tolerance 1.0
        /// and returns that node's machine number, or 80300 when nothing matches or an error
        /// occurs.
        /// </summary>
        private int SetRoofEdgeMachinNumber(EqRay EdgeRay)
        {
            try
            {
                if (mProjectTree.NODE_SetAsCurrent(mSurfaceID))
                {
                    int Count = mProjectTree.NODE_ClientGetCnt();
                    for (int i = 0; i < Count; i++)
                    {
                        // The surface is made current again on each pass because
                        // GetRoofEdgeRayGlobal87 and the node lookup move the current node, while
                        // NODE_ClientGetID reads relative to it.
                        if (mProjectTree.NODE_SetAsCurrent(mSurfaceID))
                        {
                            int ID = mProjectTree.NODE_ClientGetID(i);
                            if (mProjectTree.NODE_SetAsCurrent(ID))
                            {
                                EqRay lEdgeRay = new EqRay(mInvReflinemat.MultPoint(EdgeRay.Org), mInvReflinemat.MultPoint(EdgeRay.NewP2));
                                EqRay gEdgeRay = GetRoofEdgeRayGlobal87(ID);
                                // The tree edge is brought into surface-local coordinates, whereas
                                // EdgeRay goes through mInvReflinemat, so both of those inverse
                                // matrices must be set first.
                                EqRay lgEdgeRay = new EqRay(mInvSurfaceMat.MultPoint(gEdgeRay.Org), mInvSurfaceMat.MultPoint(gEdgeRay.NewP2));
                                if (EqRay.ComparePoints(lgEdgeRay, lEdgeRay, 1.0)
                                    &&
                                    mProjectTree.NODE_SetAsCurrent(ID))
                                {
                                    return mProjectTree.NODE_GetMachineNumber();
                                }
                            }
                        }
                    }
                }
                return 80300;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return 80300;
            }
        }

        /// <summary>
        /// Reads the pitch attribute from the nearest ancestor with machine number 80004; returns 0
        /// when the surface node cannot be made current or the read throws.
        /// </summary>
        protected double FindCreasePitch(int SurID)
        {
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(SurID))
                {
                    return 0.0;
                }
                int ParentID = TreeCNC.FindParent(mProjectTree, SurID, 80004);
                double pitch = TreeCNC.GetAttibuteDouble(mProjectTree, ParentID, RoofCreaseW.SPitch());
                return pitch;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return 0.0;
            }
        }

        /// <summary>
        /// Fills the caller's section and crease IDs and the reference-line and surface matrices
        /// for a surface node, leaving every ref argument untouched when the node is not found.
        /// </summary>
        public static void SetSurfaceInformation87(
            NCTreeStructW tree, 
            int SurfaceID, 
            ref int SectionID, 
            ref int CreaseID, 
            ref Matrix43 Reflinemat, 
            ref Matrix43 InvReflinemat, 
            ref EqRay RefLine, 
            ref Matrix43 SurfaceMat, 
            ref Matrix43 InvSurfaceMat)
        {
            try
            {
                if (tree.NODE_SetAsCurrent(SurfaceID))
                {
                    SectionID = TreeCNC.FindParent(tree, SurfaceID, 80121);
                    CreaseID = TreeCNC.FindParent(tree, SurfaceID, 80004);
                    if (tree.NODE_SetAsCurrent(SectionID))
                    {
                        // The section matrix is used here only to build RefLine along its X axis
                        // from 0 to LX; Reflinemat and its inverse are rebuilt from RefLine
                        // further down.
                        Reflinemat = new Matrix43(tree.NODE_GetCurrentMatrix());
                        InvReflinemat = Matrix43.Invert(Reflinemat);
                        double lx = TreeCNC.GetParameter(tree, "LX");
                        RefLine = new EqRay(true, Reflinemat.MultPointX(0.0), Reflinemat.MultPointX(lx));
                    }
                    tree.NODE_SetAsCurrent(SurfaceID);
                    SurfaceMat = new Matrix43(tree.NODE_GetCurrentMatrix());
                    InvSurfaceMat = Matrix43.Invert(SurfaceMat);
                    // If the section node could not be made current, RefLine still holds the value
                    // passed in, and Reflinemat is derived from that.
                    Reflinemat = Matrix43.FromTwoPoints(RefLine.Org, RefLine.NewP2);
                    InvReflinemat = Matrix43.Invert(Reflinemat);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
        /// <summary>
        /// Sets mSurPlane from the running pick, then ties the direction of its normal to the
        /// current view ray.
        /// </summary>
        protected void Place_RunningPlane()
        {
            try
            {
                Place_RunningPlane(ref mSurPlane);
                if (mChildView != null && mSurPlane != null)
                {
                    VecXYZ P2 = mSurPlane.P + mChildView.viewRay.Dir;
                    // A positive distance for the plane point shifted along the view direction
                    // makes the normal flip, so one view direction always gives the same
                    // orientation.
                    if (mSurPlane.DistanceToPoint(P2) > 0.00001)
                    {
                        mSurPlane.N = mSurPlane.N * -1.0;
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Removes points lying within 0.001 of another point. For example, with A, B and A' where
        /// A' is 0.0005 from A, the pair j=0, k=2 removes A, leaving B and A', and the shrunken
        /// bound i stops the inner loop.
        /// </summary>
        protected void ControlSurfacePointsOfDoublePoints87(ref VecXYZCollection PolyPoints)
        {
            try
            {
                if (PolyPoints.Count >= 0)
                {
                    for (int i = PolyPoints.Count, j = 0; j < i; j++)
                    {
                        for (int k = 0; k < i; k++)
                        {
                            if ((j != k) && (Math.Abs(PolyPoints[j].GetDistanceTo(PolyPoints[k])) < 0.001))
                            {
                                PolyPoints.RemoveAt(j);
                                i--;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Compares only the point at iNumberOfPoint with every other point and removes it whenever
        /// one lies within 0.001.
        /// </summary>
        protected void ControlSurfacePointsOfDoublePoints87(ref VecXYZCollection PolyPoints, int iNumberOfPoint)
        {
            try
            {
                if (PolyPoints.Count < 0)
                {
                    return;
                }
                if (iNumberOfPoint >= 0 && iNumberOfPoint <= PolyPoints.Count)
                {
                    for (int i = PolyPoints.Count, j = 0; j < i; j++)
                    {
                        if ((iNumberOfPoint != j) && (Math.Abs(PolyPoints[iNumberOfPoint].GetDistanceTo(PolyPoints[j])) < 0.001))
                        {
                            PolyPoints.RemoveAt(iNumberOfPoint);
                            i--;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Removes the point at iNumberOfPoint when it lies within 0.001 of a neighbour, treating
        /// the list as a ring. For index 0 of five points, before is 4 and after is 1.
        /// </summary>
        protected void ControlSurfacePointsOfDoublePointsBeforAndAfter87(ref VecXYZCollection PolyPoints, int iNumberOfPoint)
        {
            try
            {
                if (PolyPoints.Count < 0)
                {
                    return;
                }
                if (iNumberOfPoint >= 0 && iNumberOfPoint <= PolyPoints.Count)
                {
                    int Count = PolyPoints.Count;
                    int after = iNumberOfPoint + 1;
                    int before = iNumberOfPoint - 1;
                    if (after == Count)
                    {
                        after = 0;
                    }
                    if (before < 0)
                    {
                        before = Count - 1;
                    }
                    if ((Math.Abs(PolyPoints[iNumberOfPoint].GetDistanceTo(PolyPoints[after])) < 0.001) || (Math.Abs(PolyPoints[iNumberOfPoint].GetDistanceTo(PolyPoints[before])) < 0.001))
                    {
                        PolyPoints.RemoveAt(iNumberOfPoint);
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Needs mRoofEdgeRay and mSurPlane. It projects the cursor, drops a perpendicular from it
        /// onto the edge, and stores the end whose XY distance to that foot is smaller.
        /// </summary>
        protected void FindEdgeEndPointNearMousePoint()
        {
            try
            {
                if (!GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                {
                    return;
                }
                VecXYZ Sounder = EqRay.SounderPoint(mRoofEdgeRay, mCursorWorld * 100.0);
                double DistanceTop = VecXYZ.GetDistanceXY(Sounder, mRoofEdgeRay.Org);
                double DistanceBottom = VecXYZ.GetDistanceXY(Sounder, mRoofEdgeRay.NewP2);
                // When the distances are equal, NewP2 is chosen.
                if (Math.Abs(DistanceTop) < Math.Abs(DistanceBottom))
                {
                    mSurfacePointShift = mRoofEdgeRay.NewP1;
                }
                else
                {
                    mSurfacePointShift = mRoofEdgeRay.NewP2;
                }
                // The pick result is set to plate point so that the following steps treat the pick
                // as a point on the plate.
                this.Model.mParameter.mPickResultTyp = ePickResults.prPlatePoint;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Runs while the cursor moves: it takes the hovered tree node as the edge candidate and
        /// draws the edge that results from it.
        /// </summary>
        protected void SetRunningSurfaceEdges87()
        {
            try
            {
                if (mCurrentTreeID < 0)
                {
                    return;
                }
                // A hovered node that resolves to a ray becomes mEdgeID; if the node cannot be
                // made current, mEdgeID keeps its previous value.
                if (mProjectTree.NODE_SetAsCurrent(mCurrentTreeID))
                {
                    mEdgeID = mCurrentTreeID;
                    mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                    if (mRoofEdgeRay == null)
                    {
                        return;
                    }
                }
                if (mIsQuantitySurvey)
                {
                    // In quantity mode the surface outline is rebuilt as flat edges in the plate's
                    // own XY, and the picked edge is highlighted in yellow only if it matches one
                    // of them within 0.01.
                    RoofSurface RS = TreeCNC.GetPlatePolygon87(mProjectTree, mSurfaceID);
                    if (RS != null)
                    {
                        EqRayCollection EdgeCol = new EqRayCollection();
                        for (int i = 0; i < RS.Count(); i++)
                        {
                            RoofEdgePointW P1 = RS.Item(i);
                            RoofEdgePointW P2 = RS.ItemNext(i);
                            VecXYZ virStart = new VecXYZ(P1.X, P1.Y, 0.0);
                            VecXYZ virEnd = new VecXYZ(P2.X, P2.Y, 0.0);
                            EdgeCol.Add(new EqRay(true, virStart, virEnd));
                        }
                        if (mRoofEdgeRay != null)
                        {
                            EqRay virEdgeRay = EqRay.TransCoordinates(mRoofEdgeRay, RS.mMatrixInv);
                            // Z of the transformed origin is zeroed so that it can be compared
                            // with the flat outline edges.
                            virEdgeRay.Org.Z = 0.0;
                            foreach (EqRay R in EdgeCol)
                            {
                                if (EqRay.ComparePoints(virEdgeRay, R, 0.01))
                                {
                                    AddRunningLine(Mdi, mRoofEdgeRay.Org * 0.01, mRoofEdgeRay.NewP2 * 0.01, Color.Yellow);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the hovered node's roof-surface ancestor is not the chosen surface, the
                    // edge of the chosen surface nearest the cursor (machine numbers 80299–80313)
                    // is taken instead.
                    int ParentID = TreeCNC.FindParent(mProjectTree, mCurrentTreeID, ProjectData.RoofSurfacesCol(false, false, true, true));
                    if (ParentID != mSurfaceID)
                    {
                        longArrayW TreeIDs = mProjectTree.BOUGH_GetTreeIDArray(mSurfaceID, 80299, 80313);
                        if (TreeIDs.Count < 1)
                        {
                            return;
                        }
                        EqRayCollection EdgeCol = new EqRayCollection();
                        for (int i = 0; i < TreeIDs.Count; i++)
                        {
                            EqRay R = GetRoofEdgeRayGlobal87(TreeIDs.ItemVal(i));
                            EdgeCol.Add(R);
                        }
                        int index = FindSurfaceEdge(EdgeCol);
                        if (index >= 0)
                            mEdgeID = TreeIDs.ItemVal(index);
                        else
                            return;
                    }
                    mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                    // The chosen edge gets the view's selection box and a black running line in
                    // view units.
                    mMdiParent.view.SetBoxElement(mEdgeID);
                    if (mRoofEdgeRay != null)
                    {
                        AddRunningLine(Mdi, mRoofEdgeRay.Org * 0.01, mRoofEdgeRay.NewP2 * 0.01, Color.Black);
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Writes mPolyPointsCol back to the chosen surface, recording everything it replaces in
        /// one undo entry. S identifies the vertex to move on linked surfaces; when S is null, the
        /// place point is inserted on the matching edge instead.
        /// </summary>
        protected void TrimSurfaces(VecXYZ S)
        {
            // A working polygon that is missing, or has fewer points than the original, sends the
            // command back to step 1 without changing anything.
            if (mPolyPointsCol == null || mPolyPointsCol.Count < mPolyBuffer.Count)
            {
                SetStep1();
                return;
            }
            NCTreeStructW bufTree;
            // The undo object is created before any edit, and each subtree is copied into a fresh
            // buffer tree before it is changed so that the undo can restore it.
            UndoNcTreeObj UndoMove = new UndoNcTreeObj(mProjectTree, eUndoTyp.Replace);
            // Converts the place point in place from view units to local tree units, the units
            // used by the polygon comparisons below and in TrimLinkedSurface.
            this.mPlacePoint = this.mInvSurfaceMat.MultPoint(this.mPlacePoint * 100.0);
            string stMsg = null;
            int otherType = 0;
            int surfaceType = mProjectTree.NODE_GetMachineNumber(mSurfaceID);
            // For machine numbers 80400–80449 and 80469, when the project always computes roof
            // details, the derived view objects of the ancestor in 80110–80119 are deleted now and
            // the roof is recomputed after the edit.
            bool br = surfaceType >= 80400 && surfaceType < 80450 || surfaceType == 80469;
            if (br && mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
            {
                mMdiParent.view.DeleteBoughObjects(mProjectTree.NODE_FindParent(mCreaseID, 80110, 80119));
            }

            // Commands that only move an edge or an edge part skip this. Machine numbers 80460 and
            // 80463 each ask whether the surfaces of the other type under the same crease should
            // be trimmed too.
            if (!(this is CmdHowRoofSurfaceMoveEdge || this is CmdHowRoofSurfaceMoveEdgePart))
            {
                if (surfaceType == 80460)
                {
                    stMsg = this.mStrMan.FindStringByKey("TrimVisSur");
                    otherType = 80463;
                }
                else if (surfaceType == 80463)
                {
                    stMsg = this.mStrMan.FindStringByKey("TrimInvisSur");
                    otherType = 80460;
                }
                if(stMsg != null && MessageBox.Show(stMsg, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    longArrayW otherSurfaces = mProjectTree.BOUGH_GetTreeIDArray(mCreaseID, otherType, otherType);
                    for(int i = 0; i != otherSurfaces.Count; ++i)
                    {
                        int surID = otherSurfaces.ItemVal(i);
                        bufTree = new NCTreeStructW(false);
                        bufTree.BOUGH_InsertNode(0, true, mProjectTree, surID);
                        UndoMove.AddPartialTree(bufTree, surID, surID);
                        TrimLinkedSurface(S, surID, otherType);
                    }
                }
            }

            // If the place point coincides in XY with the first original vertex, the first working
            // point is dropped so the outline does not repeat it; edge-part moves keep it.
            if (!(this is CmdHowRoofSurfaceMoveEdgePart) && Math.Abs(this.mPolyBuffer.Item(0).X - this.mPlacePoint.X) < 0.001 && Math.Abs(this.mPolyBuffer.Item(0).Y - this.mPlacePoint.Y) < 0.001)
            {
                this.mPolyPointsCol.RemoveAt(0);
            }
            bufTree = new NCTreeStructW(false);
            if (br && mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
            {
                // In the recompute branch the whole ancestor in 80101–80102 goes into the undo
                // entry, because ComputeRoof rebuilds more than this one surface.
                int creaseID = bufTree.BOUGH_InsertNode(0, true, this.mProjectTree, this.mProjectTree.NODE_FindParent(this.mCreaseID, 80101, 80102));
                UndoMove.AddPartialTree(bufTree, creaseID, creaseID);
                this.ReplaceSurface(this.mPolyPointsCol, this.mSurfaceID, surfaceType, true);
                Structure RoofStr = new Structure(mMdiParent.mProject);
                RoofStr.ComputeRoof(mProjectTree.NODE_FindParent(this.mCreaseID, 80110, 80119), true, true, true, true, true);
            }
            else
            {
                bufTree.BOUGH_InsertNode(0, true, this.mProjectTree, this.mSurfaceID);
                UndoMove.AddPartialTree(bufTree, this.mSurfaceID, this.mSurfaceID);
                this.ReplaceSurface(this.mPolyPointsCol, this.mSurfaceID, surfaceType, false);
                mMdiParent.view.RefreshSolidModel(false);
            }
            // The undo entry is added only while it has not been disposed.
            if (!UndoMove.disposed)
            {
                mMdiParent.AddUndo(UndoMove);
            }
        }

        /// <summary>
        /// Adjusts one linked surface and rewrites it only when a vertex was moved or the place
        /// point was inserted.
        /// </summary>
        private void TrimLinkedSurface(VecXYZ S, int surID, int typeNum)
        {
            PolygonW pl = mProjectTree.PLATE_GetPolygon(surID);
            if(pl == null)
            {
                return;
            }
            bool trim = false;
            VecXYZCollection points = new VecXYZCollection();
            mBufferTree = new NCTreeStructW(true);
            for(int i = 0, n = pl.Count; i != n; ++i)
            {
                points.Add(new VecXYZ(pl.Item(i)));
            }
            // With S given, the first vertex matching S in XY is moved to the place point, unless
            // CheckPlacePoint finds the outline already starts at the place point.
            if(S != null)
            {
                if(CheckPlacePoint(points, S))
                {
                    foreach (VecXYZ p in points)
                    {
                        if (System.Math.Abs(p.X - S.X) < 0.001 && System.Math.Abs(p.Y - S.Y) < 0.001)
                        {
                            p.X = mPlacePoint.X;
                            p.Y = mPlacePoint.Y;
                            trim = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                bool found = false;
                VecXYZ virStart = mInvSurfaceMat.MultPoint(mRoofEdgeRay.Org);
                VecXYZ virEnd = mInvSurfaceMat.MultPoint(mRoofEdgeRay.NewP2);
                // The first point is appended to close the ring, so an edge from the last vertex
                // back to the first can also be found; the copy is removed again below.
                points.Add(points[0]);
                int k = 0;
                int save = 0;
                foreach (VecXYZ p in points)
                {
                    // The scan stops at the second of two consecutive vertices that match either
                    // end of the roof edge. For example, if the edge ends match P1 and P2, the
                    // break comes at k=2 and the place point is inserted at index 2, between them.
                    if (System.Math.Abs(p.X - virStart.X) < 0.001 && System.Math.Abs(p.Y - virStart.Y) < 0.001 || System.Math.Abs(p.X - virEnd.X) < 0.001 && System.Math.Abs(p.Y - virEnd.Y) < 0.001)
                    {
                        if (found && k - save == 1)
                        {
                            break;
                        }
                        found = true;
                        save = k;
                    }
                    k++;
                }
                // With four points plus the appended P0 and edge ends at P3 and P0, matches at k=0
                // and k=3 are not adjacent, but the appended P0 at k=4 is, so the place point is
                // inserted at index 4, before the copy is removed.
                if (k - save == 1)
                {
                    points.Insert(this.mPlacePoint, k);
                    trim = true;
                }
                points.RemoveAt(points.Count - 1);
            }
            if (trim)
            {
                ReplaceSurface(points, surID, typeNum, false);
            }
        }

        /// <summary>
        /// Returns false, after removing the vertex matching P, only when the outline's first point
        /// already equals the place point in XY; otherwise returns true so that P may be moved.
        /// </summary>
        private bool CheckPlacePoint(VecXYZCollection points, VecXYZ P)
        {
            if (Math.Abs(points[0].X - this.mPlacePoint.X) < 0.001 && Math.Abs(points[0].Y - this.mPlacePoint.Y) < 0.001)
            {
                foreach (VecXYZ p in points)
                {
                    if (Math.Abs(p.X - P.X) < 0.001 && Math.Abs(p.Y - P.Y) < 0.001)
                    {
                        points.Remove(p);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces a surface polygon from local points with Z set to 0, and for edge analysis or
        /// machine number 80461 it rebuilds the surface's edge nodes and their edge types.
        /// </summary>
        private void ReplaceSurface(VecXYZCollection points, int surID, int typeNum, bool bAnalyseEdges)
        {
            try
            {
                // View objects are deleted and recreated here unless the caller recomputes the
                // whole roof, which is when edges are analysed and roof details are always
                // computed.
                if (!bAnalyseEdges || !mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                {
                    mMdiParent.view.DeleteBoughObjects(surID);
                }
                PolygonW p = new PolygonW();
                foreach (VecXYZ pp in points)
                {
                    p.Add(new PolyPointW(pp.X, pp.Y, 0));
                }
                p.CheckPointAligning(false);
                mProjectTree.NODE_SetCurrent(surID);
                mProjectTree.PLATE_SetPolygon(-1, p);
                if(bAnalyseEdges || (typeNum == 80461))
                {
                    if(bAnalyseEdges)
                    {
                        mProjectTree.NODE_AttribSet(SetString.mRoofStyleManuell, true.ToString(), -1, false);
                    }
                    // Existing 80123 nodes under the current node are deleted before new edges are
                    // created from the polygon.
                    longArrayW bufTrees = mProjectTree.BOUGH_GetTreeIDArray(-1, 80123, 0);
                    for(int i = 0; i != bufTrees.Count; ++i)
                    {
                        mProjectTree.BOUGH_Delete(bufTrees.ItemVal(i), true, false);
                    }
                    // The crease ID used for joining climbs from the surface to its 80101/80102
                    // ancestor, moves up a level through an 80200 section when there is one, and
                    // ends at an 80103 ancestor if that exists.
                    int creaseID = mProjectTree.NODE_FindParent(surID, 80101, 80102);
                    if(creaseID != -1)
                    {
                        int sectionID = mProjectTree.NODE_FindParent(creaseID, 80200);
                        if(sectionID != -1)
                        {
                            creaseID = mProjectTree.NODE_FindParent(sectionID, 80101, 80102);
                        }
                        sectionID = mProjectTree.NODE_FindParent(creaseID, 80103);
                        if(sectionID != -1)
                        {
                            creaseID = sectionID;
                        }
                    }
                    FromRoofAss.CreateTreeRoofEdges(mProjectTree, p);
                    mProjectTree.NODE_ParentSetCurrent(-1, 2, -1);
                    longArrayW creaseIDs = new longArrayW();
                    creaseIDs.Add(creaseID);
                    TreeRoof.GetConflatedRoofIDs(mProjectTree, null, creaseIDs);
                    RoofSurfaceCollection roofCols;
                    if(bAnalyseEdges)
                    {
                        roofCols = FromRoofAss.SetRoofEdgeJoints(mProjectTree, 1, true, creaseIDs, false);
                    }
                    else
                    {
                        for(int i = 0; i != creaseIDs.Count; ++i)
                        {
                            // Without edge analysis the crease IDs are negated before being passed
                            // to SetRoofEdgeJoints.
                            creaseIDs.mArray[i] = -creaseIDs.ItemVal(i);
                        }
                        roofCols = FromRoofAss.SetRoofEdgeJoints(mProjectTree, 1, true, creaseIDs, false);
                    }
                    mProjectTree.NODE_SetCurrent(surID);
                    RoofSurface RS = null;
                    foreach(RoofSurface r in roofCols)
                    {
                        // Takes the edge types for surID from the joined result; if no entry has
                        // that tree ID, RS stays null and the renaming below throws, which is then
                        // reported.
                        if(r.TreeID == surID)
                        {
                            mProjectTree.PLATE_SetTypes(-1, r);
                            RS = r;
                            break;
                        }
                    }
                    // The renaming works under the last client of the surface. Only 80300 nodes
                    // take RS's machine number and name, every other type except 80301 also
                    // advances j, and 80301 nodes are skipped without consuming an entry. For
                    // example, clients 80300, 80301, 80302, 80300 use RS entries 0 and 2.
                    mProjectTree.NODE_ClientSetCurrentAsParent(mProjectTree.NODE_ClientGetCnt() - 1);
                    int count = mProjectTree.NODE_ClientGetCnt();
                    for(int i = 0, j = 0; i != count; ++i)
                    {
                        mProjectTree.NODE_ClientSetCurrent(i);
                        if(mProjectTree.NODE_GetMachineNumber() == 80300)
                        {
                            mProjectTree.NODE_SetName(RoofSurface.GetRoofEdgesName(RS.Item(j).MACHINE));
                            mProjectTree.NODE_SetMachineNumber(RS.Item(j++).MACHINE);
                        }
                        else if(mProjectTree.NODE_GetMachineNumber() != 80301)
                        {
                            ++j;
                        }
                    }
                }
                if (!bAnalyseEdges || !mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                {
                    mMdiParent.view.CreateBoughObjects87(surID);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Looks up the tree ID of the surface edge whose local XY start and end match R within
        /// 0.01, or returns -1.
        /// </summary>
        public int GetRoofEdgeID(EqRay R)
        {
            try
            {
                XYZW P1 = new XYZW();
                XYZW P2 = new XYZW();
                EqRayCollection allTreeEdges = new EqRayCollection();
                Matrix43 InvSurMat = Matrix43.Invert(mProjectTree.NODE_GetMatrix(this.mSurfaceID));
                longArrayW TreeIds = mProjectTree.BOUGH_GetTreeIDArray(mSurfaceID, 80299, 80313);
                for (int i = 0; i != TreeIds.Count; ++i)
                {
                    mProjectTree.NODE_SetAsCurrent(TreeIds.ItemVal(i));
                    mProjectTree.NODE_GetAxisPoints(P1, P2);
                    // Each edge is built with EqRay's false flag, and the loop below compares its
                    // Org with R's local start and its Dir with R's local end.
                    allTreeEdges.Add(new EqRay(false, InvSurMat.MultPoint2(P1), InvSurMat.MultPoint2(P2)));
                }
                VecXY i1 = InvSurMat.MultPoint2(R.Org);
                VecXY i2 = InvSurMat.MultPoint2(R.NewP2);
                foreach (EqRay c in allTreeEdges)
                {
                    if (System.Math.Abs(c.Org.X - i1.X) < 0.01 && System.Math.Abs(c.Org.Y - i1.Y) < 0.01 && System.Math.Abs(c.Dir.X - i2.X) < 0.01 && System.Math.Abs(c.Dir.Y - i2.Y) < 0.01)
                    {
                        return TreeIds.ItemVal(allTreeEdges.IndexOf(c));
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return -1;
        }

        /// <summary>
        /// Builds mPolyPointsCol from mPolyBuffer with the edge matching edgeLocal moved parallel
        /// through pointLocal; its two vertices become the moved edge's intersections with the
        /// neighbouring edges.
        /// </summary>
        protected virtual bool InitListWithMovedEdge(EqRay edgeLocal, VecXYZ pointLocal)
        {
            try
            {
                if (edgeLocal == null || pointLocal == null || this.mPolyBuffer == null)
                    return false;
                int nSounderIndex87 = CmdHowCreateEavesPointBase.FindInsertSurfaceEdge87(mPolyBuffer, edgeLocal);
                if (nSounderIndex87 < 0 || nSounderIndex87 >= mPolyBuffer.Count)
                    return false;
                // The offset is the XY vector from pointLocal's perpendicular foot on the edge to
                // the point itself. For example, an edge along X at y=0 and a point (300, 50) give
                // dx=0 and dy=50.
                VecXYZ vSounder = VecXYZ.SounderPoint(pointLocal, edgeLocal.Org, edgeLocal.Dir);
                double dx = pointLocal.X - vSounder.X;
                double dy = pointLocal.Y - vSounder.Y;

                // EqRay also moved:
                EqRay edgeMoved = new EqRay(edgeLocal.Org, edgeLocal.NewP2);
                // Only the origin is shifted, which moves the line parallel to itself by (dx, dy)
                // and leaves its direction unchanged.
                edgeMoved.Org.X += dx;
                edgeMoved.Org.Y += dy;
                VecXYZ p1 = null; 
                VecXYZ p2 = null;
                PolyPointW p1iM1;
                PolyPointW p1i;
                PolyPointW p2i;
                PolyPointW p2iP1;
                // Each branch chooses the two points of the previous edge and the next edge around
                // the ring, so for index 0 the previous edge wraps to the last vertex; at least
                // three points are needed.
                if (nSounderIndex87 == 0)
                {
                    p1iM1 = mPolyBuffer.Item(mPolyBuffer.Count - 1);
                    p1i = mPolyBuffer.Item(nSounderIndex87);
                    p2i = mPolyBuffer.Item(1);
                    p2iP1 = mPolyBuffer.Item(2);
                }
                else if (nSounderIndex87 == mPolyBuffer.Count - 1)
                {
                    p1iM1 = mPolyBuffer.Item(nSounderIndex87);
                    p1i = mPolyBuffer.Item(nSounderIndex87 - 1);
                    p2i = mPolyBuffer.Item(0);
                    p2iP1 = mPolyBuffer.Item(1);
                }
                else
                {
                    p1iM1 = mPolyBuffer.Item(nSounderIndex87);
                    p1i = mPolyBuffer.Item(nSounderIndex87 - 1);
                    p2i = mPolyBuffer.Item(nSounderIndex87 + 1);
                    if (nSounderIndex87 + 2 >= mPolyBuffer.Count)
                    {
                        p2iP1 = mPolyBuffer.Item(0);
                    }
                    else
                    {
                        p2iP1 = mPolyBuffer.Item(nSounderIndex87 + 2);
                    }
                }
                // Returns false without touching mPolyPointsCol whenever either intersection is
                // null.
                p1 = EqRay.InterSectionTwoRays(edgeMoved, new EqRay(true, p1iM1.X, p1iM1.Y, p1iM1.Z, p1i.X, p1i.Y, p1i.Z));
                if (p1 == null)
                {
                    return false;
                }
                p2 = EqRay.InterSectionTwoRays(edgeMoved, new EqRay(true, p2i.X, p2i.Y, p2i.Z, p2iP1.X, p2iP1.Y, p2iP1.Z));
                if (p2 == null)
                {
                    return false;
                }
                this.mPolyPointsCol = new VecXYZCollection();
                for (int i = 0; i < this.mPolyBuffer.Count; i++)
                {
                    this.mPolyPointsCol.Add(new VecXYZ(this.mPolyBuffer.Item(i)));
                }
                // When the moved edge is the closing edge, its end vertex is index 0.
                if(nSounderIndex87 == mPolyBuffer.Count - 1)
                {
                    this.mPolyPointsCol[nSounderIndex87] = p1;
                    this.mPolyPointsCol[0] = p2;
                }
                else
                {
                    this.mPolyPointsCol[nSounderIndex87] = p1;
                    this.mPolyPointsCol[nSounderIndex87 + 1] = p2;
                }
                return true;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return false;
        }

        /// <summary>
        /// Asks for the exact distance from the picked edge and rebuilds the polygon at that
        /// distance, keeping the side of the edge the place point lies on; cancelling returns to
        /// step 2 and gives false.
        /// </summary>
        protected bool ShowDistanceDialog(bool battenDis)
        {
            try
            {
                if (mRoofEdgeRay != null && mPlacePoint != null)
                {
                    EqRay roofEdgeRayLocalOrientation = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);
                    roofEdgeRayLocalOrientation.Org.Z = 0;
                    VecXYZ placePoint = mPlacePoint * 100.0;
                    // The current offset is the perpendicular from the local place point to the
                    // flattened edge, and its length is the dialog's starting value.
                    VecXYZ p1Local = mInvSurfaceMat.MultPoint(placePoint);

                    VecXYZ sounder = VecXYZ.SounderPoint(p1Local, roofEdgeRayLocalOrientation.Org, roofEdgeRayLocalOrientation.Dir);
                    VecXYZ dirVec = p1Local - sounder;

                    if (battenDis)
                    {
                        using (AuxLineParaDlg frm = new AuxLineParaDlg(this, dirVec.Length(), 1.0, this.mMdiParent.StrMan.FindStringByKey("Abstand"), this.mMdiParent.StrMan.FindStringByKey("piece"), true, true))
                        { // display battens gap dialog
                            frm.ShowDialog();
                            if (frm.canceled)
                            {
                                SetStep2();
                                return false;
                            }
                            dirVec.Normalize();
                            // In the battens variant, the distance is the product of the dialog's
                            // two values. For example, a gap of 30 and 2 pieces move the edge by
                            // 60.
                            dirVec *= frm.mDistance * frm.mDistance2;
                            p1Local = sounder + dirVec;
                            // mPlacePoint is updated to the confirmed position in view units, so
                            // TrimSurfaces uses the typed distance instead of the cursor position.
                            mPlacePoint = mSurfaceMat.MultPoint(p1Local) * 0.01;
                            if (!InitListWithMovedEdge(roofEdgeRayLocalOrientation, p1Local))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        using (AuxLineParaDlg frm = new AuxLineParaDlg(this, dirVec.Length(), null, true))
                        { // not display battens gap dialog
                            frm.ShowDialog();
                            if (frm.canceled)
                            {
                                SetStep2();
                                return false;
                            }
                            dirVec.Normalize();
                            dirVec *= frm.mDistance;
                            p1Local = sounder + dirVec;
                            mPlacePoint = mSurfaceMat.MultPoint(p1Local) * 0.01;
                            if (!InitListWithMovedEdge(roofEdgeRayLocalOrientation, p1Local))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return false;
        }
        /// <summary>
        /// Preview for cursor movement: the outline is rebuilt through the projected cursor and
        /// drawn, with a blue line and markers joining the cursor to its projection on the surface
        /// plane.
        /// </summary>
        protected virtual void SetRunningEdge()
        {
            try
            {
                if (mRoofEdgeRay != null && GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                {
                    EqRay roofEdgeRayLocalOrientation = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);
                    roofEdgeRayLocalOrientation.Org.Z = 0;
                    VecXYZ placePoint = mPlacePoint * 100.0;
                    VecXYZ p1Local = mInvSurfaceMat.MultPoint(placePoint);

                    if (!InitListWithMovedEdge(roofEdgeRayLocalOrientation, p1Local))
                    {
                        return;
                    }
                    CreateSurfaceEdgeLines(mPolyPointsCol);
                    AddRunningLine(Mdi, mCursorWorld, placePoint * 0.01, Color.Blue);
                    AddRuningCursorObj(mCursorWorld, Color.Blue);
                    AddRuningCursorObj(placePoint * 0.01, Color.Red);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Redraws the outline with the edge moved disInMeter view units from its original line,
        /// toward the side of the current place point, and leaves mPlacePoint unchanged.
        /// </summary>
        public override void RefreshPreview1(double disInMeter)
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                if (mRoofEdgeRay != null && mPlacePoint != null)
                {
                    VecXYZ placePoint = mPlacePoint * 100.0;
                    VecXYZ sounder = EqRay.SounderPoint(mRoofEdgeRay, placePoint);
                    VecXYZ dirVec = placePoint - sounder;
                    dirVec.Normalize();
                    // The distance is scaled by 100 because the edge ray and the place point are
                    // in tree units here.
                    dirVec *= disInMeter * 100.0;
                    placePoint = sounder + dirVec;
                    VecXYZ p1Local = mInvSurfaceMat.MultPoint(placePoint);

                    EqRay roofEdgeRayLocalOrientation = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);
                    roofEdgeRayLocalOrientation.Org.Z = 0;

                    if (!InitListWithMovedEdge(roofEdgeRayLocalOrientation, p1Local))
                    {
                        return;
                    }

                    CreateSurfaceEdgeLines(mPolyPointsCol);
                    mMdiParent.view.RefreshBoxes();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Checks that the edge has machine number 80302, the surface type lies in 80399–80450 and
        /// the crease has 80136 nodes, then asks the user; only after a yes does it place the point
        /// one batten distance from the edge and preview it.
        /// </summary>
        protected bool PrepareForBattensDisMoving(ref double battenDis)
        {
            try
            {
                battenDis = 0.0;
                if (mEdgeID < 0 || mProjectTree.NODE_GetMachineNumber(mEdgeID) != 80302)
                {
                    return false;
                }
                int surType = mProjectTree.NODE_GetMachineNumber(mSurfaceID);
                if (surType < 80399 || surType > 80450)
                {
                    return false;
                }
                longArrayW battenIDs = mProjectTree.BOUGH_GetTreeIDArray(mCreaseID, 80136, 80136);
                if (battenIDs == null || battenIDs.Count < 1)
                {
                    return false;
                }
                if(MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("TraufeLattenVerschieben"), mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return false;
                }
                battenDis = TreeCNC.GetAttibuteDouble(mProjectTree, battenIDs.ItemVal(0), RoofBattensW.SBattensDistance());
                // (Dir.Y, -Dir.X) is Dir turned a quarter turn in XY; for Dir (1,0,0) it gives
                // (0,-1,0). Its length is normalised after projection, so it only sets the side.
                VecXYZ normalVec = new VecXYZ(mRoofEdgeRay.Dir.Y, -mRoofEdgeRay.Dir.X, 0.0);
                mPlacePoint = normalVec + mRoofEdgeRay.Org;
                // Projecting onto the surface plane, scaled into tree units, tilts the offset into
                // the roof slope, so the batten distance is measured along the roof and not in
                // plan.
                mPlacePoint = EqPlane.GetPointProjection(mSurPlane * 100.0, mPlacePoint);
                mPlacePoint -= mRoofEdgeRay.Org;
                mPlacePoint.Normalize();
                mPlacePoint *= battenDis;
                mPlacePoint += mRoofEdgeRay.Org;
                // The result is converted back to view units to match mPlacePoint, and the preview
                // distance receives the same 0.01 scaling.
                mPlacePoint *= 0.01;
                RefreshPreview1(battenDis * 0.01);
                return true;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return false;
        }
    }
}
