/*
 * Reads one roof crease from the shared NC tree, derives its rafter and sight-rafter planes, and
 * turns plane intersections into 2D drawing points through the parent's view matrix.
 * CreateFromTree fills the planes and view points first; the measure-chain, purlin and dimension
 * methods then read those points and add chains, captions and dashed lines to
 * roofDrawing.graphics2D.theAutoMeasureObjs. All tree reads go through one current node that
 * NODE_SetAsCurrent moves, so each step selects the node it needs before reading parameters.
 * Exceptions in most methods are caught and handed to Globals.AddError instead of propagating.
 */
using System;
using Beaver.Common;
using System.Collections.Generic;

using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using System.Drawing;
using MeasureUtils = BeaverDll.MeasureUtils;

namespace Beaver.SectionDrawing2D{
    /// <summary>
    /// Holds the geometry of one crease, meaning its first rafter and optional sight rafter, plus
    /// the measure chains built from it. Tree access, view matrix, side and drawing settings are
    /// all borrowed from the parent collection through the properties near the end, so an instance
    /// is only usable while mCreases is set.
    /// </summary>
    public class CreaseInfo {
        // from tree Firstbeam
        public double      mNei;             
        /// <summary>
        /// Unscaled axis vector from start to end point after the 0.01 scaling; it is normalized
        /// wherever it is used as a direction, so only its orientation matters.
        /// </summary>
        public VecXYZ      mDir;              
        /// <summary>
        /// Offset read from the rafter's "TraufDelta" attribute; SetProjEdgeBoring subtracts it
        /// from each cutting's X position before converting to drawing units.
        /// </summary>
        public double      mTraufDelta;
        /// <summary>
        /// Rafter cross-section read from tree parameters "WY" and "HZ" in tree units; plane
        /// offsets divide mHeight by 100 to match the scaled plane coordinates.
        /// </summary>
        public double      mWidth;
        public double      mHeight;
        /// <summary>
        /// Top reference plane of the rafter from roofDrawing; nearly every view point below is an
        /// intersection with this plane or with mRafterLower.
        /// </summary>
        public EqPlane     mRafterUpper;
        /// <summary>
        /// Copy of mRafterUpper shifted by -mHeight/100, standing for the underside of the rafter.
        /// </summary>
        public EqPlane     mRafterLower;
        /// <summary>
        /// Eaves-end cut planes; mRafterCutBottom intersected with the upper plane gives the eaves
        /// point, mRafterCutBottom2 with the lower plane gives the second eaves view point.
        /// </summary>
        public EqPlane     mRafterCutBottom;
        public EqPlane     mRafterCutBottom2; 
        /// <summary>
        /// Ridge-end cut plane; intersected with the upper and lower planes it gives
        /// mViewRafterTopUpper and mViewRafterTopLower, and it is shifted by the back cut when the
        /// measure chains are built.
        /// </summary>
        public EqPlane     mRafterCutTop;
        /// <summary>
        /// Eaves notch planes built by SetEavesNotchPlane1 and SetEavesNotchPlane2; both stay null
        /// when the rafter has no notch cut, and their intersection gives mViewEavesNotch.
        /// </summary>
        public EqPlane     mEavesNotch1;   
        public EqPlane     mEavesNotch2;
        /// <summary>
        /// Projection edge reference planes 0 and 1 from roofDrawing; mViewProjEdge is only
        /// computed when both are present.
        /// </summary>
        public EqPlane     mProjEdge1;              
        public EqPlane     mProjEdge2;   
        /// <summary>
        /// 3D eaves point in scaled model space (NewP1 of the upper/bottom-cut intersection ray);
        /// SetProjEdgeBoring measures along mDir from here.
        /// </summary>
        public VecXYZ      mTraufPoint;           
        /// <summary>
        /// 2D drawing points produced by matrixView.MultPoint; any of them stays null when its
        /// planes are missing or do not intersect, and MakeMP silently skips null points.
        /// </summary>
        public VecXY       mViewRafterBottom;        
        public VecXY       mViewRafterBottom2;         
        public VecXY       mViewRafterTopUpper;         
        public VecXY       mViewRafterTopLower;         
        public VecXY       mViewEavesNotch;         
        public VecXY       mViewProjEdge;           
        public VecXY       mViewProjEdgeBoring1;           
        public VecXY       mViewProjEdgeBoring2;           
        /// <summary>
        /// Ridge point after the back-cut shift, recomputed by both CreateMeasureChain and
        /// CreateBattenMeasureChain.
        /// </summary>
        public VecXY       mViewRidgeTop;
        EqRay              interRayRidgeTop;
        /// <summary>
        /// Eaves points of the crease's further rafters (index 1 onward) on this rafter's upper
        /// plane, filled by CreateEavesViewPoints and added to the main chain.
        /// </summary>
        public VecXYCollection mViewExtraEavesPoints;
        // End tree MFirstbeam
        public  int        mCreaseID = -1;   // tree RoofCrease
        public  int        mRafterID = -1;   // tree Firstbeam
        /// <summary>
        /// Main rafter measure chain; the short MakeMP overloads write into it, so
        /// CreateMeasureChain must create it before those overloads or MeasurePurlins(false) run.
        /// </summary>
        public Obj2DMeasurementChain mMeasureChain;
        public Obj2DMeasurementChain mMeasureChainSR; // SightRafter
        public Obj2DMeasurementChain mBattenMeasureChain; // For show Top Batten out of Firstbeam

        /// <summary>
        /// Owning collection, which supplies tree, view matrix, side, drawing and crease count;
        /// IndexOf(this) on it also decides chain offsets and ridge purlin detection.
        /// </summary>
        public CreaseInfoCollection mCreases;
		public Obj2DMeasurementChain mMeasureChainAtCollar;
		/// <summary>
		/// Purlins found under this crease; stays null when the purlin group is absent, which makes
		/// MeasurePurlins do nothing.
		/// </summary>
		public PurlinInfoCollection mPurlinCol;
        internal CollarBeamInfoCollection mCollarCol;
		public RoofBattenInfos mBattenInfo;

		#region Sight rafter tree infos
		/// <summary>
		/// Sight-rafter counterparts of the rafter fields above, filled by CreateSightRafterValues
		/// from the first node of tree group 10031–10032 and left at their defaults when that group
		/// is empty.
		/// </summary>
		public int mSRafterID = -1;   // Sight rafter tree No
        public double mSRWidth;
        public double mSRHeight;
        public EqPlane mSRafterUpper;
        public EqPlane mSRafterLower;
        public EqPlane mSRafterCutBottom;
        public EqPlane mSRafterCutTop;
        public VecXYZ mSTraufPoint;
        public VecXY mViewSRafterBottom;
        public VecXY mViewSRafterTopUpper;
        public VecXY mViewSRafterTopLower;
        public VecXY mViewSRidgeTop;
		/// <summary>
		/// Ridge-top intersection of the sight rafter, set by CreateMeasureChainSR after the
		/// back-cut shift.
		/// </summary>
		EqRay interRaySRidgeTop;
		#endregion Sight rafter tree infos
		/// <summary>
		/// Only links the parent and crease ID; all geometry is filled later by CreateFromTree.
		/// </summary>
		public CreaseInfo(CreaseInfoCollection parent, int creaseID) {
            mCreases = parent;
            mCreaseID = creaseID;
        }
        /// <summary>
        /// Aliases for the eaves and ridge view points; both are null until CreateFromTree has
        /// intersected the relevant planes.
        /// </summary>
        public VecXY      traufPoint  { get { return mViewRafterBottom; } }
        public VecXY      ridgePoint  { get { return mViewRafterTopUpper;} }

        /// <summary>
        /// The MakeMP overloads differ only in argument order and defaults; all end in the last
        /// one, defaulting to an empty appendix and to mMeasureChain.
        /// </summary>
        private void MakeMP(VecXY viewPoint) {
            MakeMP(viewPoint, "");
        }
        private void MakeMP(VecXY viewPoint, string textAppendix) {
            MakeMP(viewPoint, textAppendix, mMeasureChain);
        }
        private void MakeMP(Obj2DMeasurementChain mc, VecXY viewPoint, string textAppendix) {
            MakeMP(viewPoint, textAppendix, mc);
        }
        private void MakeMP(Obj2DMeasurementChain mc, VecXY viewPoint) {
            MakeMP(viewPoint, "", mc);
        }
        /// <summary>
        /// Adds a vertical outer measure point to the given chain; a null point is ignored, which
        /// lets callers pass optional view points without checking them.
        /// </summary>
        private void MakeMP(VecXY viewPoint, string textAppendix, Obj2DMeasurementChain mc) {
            if (viewPoint == null) 
                return;
            MeasurePointVertical measurePoint = new MeasurePointVertical(mc, viewPoint);
            measurePoint.mTextAppendix = textAppendix;
            mc.AddMeasurePointOuter(measurePoint);
        }

        /// <summary>
        /// Collects extra eaves points for the rafters after the first in the crease's rafter
        /// group, by intersecting this rafter's upper plane with each other rafter's bottom cut
        /// plane. The list is recreated on each call, and the tree's current node is left on the
        /// last rafter visited.
        /// </summary>
        private void CreateEavesViewPoints() {
            try {
                mViewExtraEavesPoints = new VecXYCollection();
                if ( !tree.NODE_SetAsCurrent(mCreaseID) )
                    return;
                longCollectionW cC = tree.BOUGH_GetTreeIDs(mCreaseID, 10006, 10007);
                // With one rafter or none there are no extra points; index 0 is the rafter
                // CreateFromTree already handled.
                if ( cC == null || cC.GetCount() <= 1 )
                    return;
                int cnt = cC.GetCount();
                for ( int i = 1; i < cnt; i++ ) {
                    int cid = cC.GetItem(i);
                    if ( tree.NODE_SetAsCurrent(cid) ) {
                        EqPlane  planeCutBtom = roofDrawing.GetCutPlane_Bottom(cid);
                        EqPlane  planeCutBtom2 = roofDrawing.GetCutPlane_Bottom2(cid);
                        EqRay interRay = null;
                        if ( mRafterUpper != null && planeCutBtom != null )
                            interRay = EqPlane.GetInterRay(mRafterUpper, planeCutBtom);
                        if ( interRay != null )
                            mViewExtraEavesPoints.Add(new VecXY(matrixView.MultPoint(interRay.Org)));
                    }
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reads the first rafter of the crease, fills all rafter planes and view points, then runs
        /// notch, projection-edge, sight-rafter, purlin and extra-eaves steps that depend on them.
        /// For the first crease (creaseItem 0) it also replaces the ref wall-height points with
        /// drawing points on the rafter, sight rafter and roof-tile planes. An early return leaves
        /// the ref points untouched.
        /// </summary>
        public void CreateFromTree(ref VecXY wallHeight, ref VecXY sightWallHeight, ref VecXY wallHeihgtRoofTile,int creaseItem) {
            try {
                if ( !tree.NODE_SetAsCurrent(mCreaseID) )
                    return;

                longCollectionW cC = tree.BOUGH_GetTreeIDs(mCreaseID, 10006, 10007); //Firstbeam
                if ( cC == null )
                    return;
                // The loop bound of 1 means only the first rafter of the group is read.
                for ( int i = 0; i < 1; i++ ) {
                    int cid = cC.GetItem(i);
                    if ( tree.NODE_SetAsCurrent(cid) ) {
                        XYZW startPos = new XYZW();
                        XYZW endPos = new XYZW();

                        if ( !tree.NODE_GetAxisPoints(startPos, endPos) )
                            return;

                        // Tree coordinates are scaled by 0.01 to the model units used by the
                        // roofDrawing planes.
                        float scaleFactor = 0.01f;
                        VecXYZ vecStart = new VecXYZ(startPos.GetX() * scaleFactor, startPos.GetY() * scaleFactor, startPos.GetZ() * scaleFactor);
                        VecXYZ vecEnd = new VecXYZ(endPos.GetX() * scaleFactor, endPos.GetY() * scaleFactor, endPos.GetZ() * scaleFactor);
                        VecXYZ vecDir = vecEnd - vecStart;
                        // Example: axis (3, 0, 4) on the left side gives Atan2(4, 3) ≈ 0.927 rad
                        // (53.13°); a right-side rafter running (-3, 0, 4) negates X and gets the
                        // same 0.927.
                        double nei = Math.Atan2(vecDir.Z, +vecDir.X);
                        if ( side == eSide.right )
                            nei = Math.Atan2(vecDir.Z, -vecDir.X);
                        mNei = nei;
                        mWidth = TreeCNC.GetParameter(tree, "WY");
                        mHeight = TreeCNC.GetParameter(tree, "HZ");
                        mDir = new VecXYZ(vecDir);

                        mRafterID = cid;
                        mTraufDelta = TreeCNC.GetAttibuteDouble(tree, "TraufDelta");
                        mRafterUpper = roofDrawing.GetRefPlane_RafterTop(cid);
                        // The lower plane is a shifted copy so that mRafterUpper itself keeps its
                        // position.
                        mRafterLower = new EqPlane(mRafterUpper);
                        mRafterLower.InParallelDisplace(-mHeight / 100.0);
                        mRafterCutBottom = roofDrawing.GetCutPlane_Bottom(cid);
                        mRafterCutBottom2 = roofDrawing.GetCutPlane_Bottom2(cid);
                        mRafterCutTop = roofDrawing.GetCutPlane_Top(cid);
                        // Both notch setters need mRafterUpper, mRafterCutBottom, mRafterID and
                        // mDir already set, and they reset the current node to mRafterID, so they
                        // must stay after those assignments.
                        SetEavesNotchPlane1();
                        SetEavesNotchPlane2();
                        mProjEdge1 = roofDrawing.GetRefPlane_ProjEdge(cid, 0);
                        mProjEdge2 = roofDrawing.GetRefPlane_ProjEdge(cid, 1);
                        EqRay interRayRafterTraufPoint = null;
                        EqRay interRayRafterRidgePoint = null;
                        EqRay interRayRafterRidgePointCut = null;
                        if ( mRafterUpper != null ) {
                            if ( mRafterCutBottom != null )
                                interRayRafterTraufPoint = EqPlane.GetInterRay(mRafterUpper, mRafterCutBottom);
                            if ( mRafterCutTop != null )
                                interRayRafterRidgePoint = EqPlane.GetInterRay(mRafterUpper, mRafterCutTop);
                            // Both projection edges must exist, but only the second is intersected
                            // with the lower plane for mViewProjEdge.
                            if ( mProjEdge1 != null && mProjEdge2 != null ) {
                                EqRay interRay = EqPlane.GetInterRay(mProjEdge2, mRafterLower);
                                if ( interRay != null )
                                    mViewProjEdge = new VecXY(matrixView.MultPoint(interRay.Org));
                            }
                        }
                        if ( mRafterLower != null && mRafterCutTop != null )
                            interRayRafterRidgePointCut = EqPlane.GetInterRay(mRafterLower, mRafterCutTop);
                        if ( interRayRafterTraufPoint != null ) {
                            // The 3D point keeps the ray's NewP1 while the view point uses its
                            // Org.
                            mTraufPoint = interRayRafterTraufPoint.NewP1;
                            mViewRafterBottom = new VecXY(matrixView.MultPoint(interRayRafterTraufPoint.Org));
                        }
                        if ( interRayRafterRidgePoint != null )
                            mViewRafterTopUpper = new VecXY(matrixView.MultPoint(interRayRafterRidgePoint.Org));
                        if ( interRayRafterRidgePointCut != null )
                            mViewRafterTopLower = new VecXY(matrixView.MultPoint(interRayRafterRidgePointCut.Org));
                        if ( mRafterLower != null && mRafterCutBottom2 != null ) {
                            EqRay interRay = EqPlane.GetInterRay(mRafterLower, mRafterCutBottom2);
                            if ( interRay != null )
                                mViewRafterBottom2 = new VecXY(matrixView.MultPoint(interRay.Org));
                        }
                        if ( mEavesNotch1 != null && mEavesNotch2 != null ) {
                            EqRay interRay = EqPlane.GetInterRay(mEavesNotch1, mEavesNotch2);
                            if ( interRay != null )
                                mViewEavesNotch = new VecXY(matrixView.MultPoint(interRay.Org));
                        }
                        // Needs mTraufPoint and mDir from above, so it runs only after the eaves
                        // intersection.
                        SetProjEdgeBoring(0);
                        SetProjEdgeBoring(1);
                        // Sight-rafter and purlin steps move the tree's current node, and
                        // CreatePurlinInfos compares against mViewRafterTopUpper, so they follow
                        // the rafter intersections.
                        CreateSightRafterValues();
						CreatePurlinInfos();

						CreateEavesViewPoints();
                    }
                }
                // The incoming X of each ref point is used as a model X; the plane is intersected
                // with the vertical line through (X, 0, 0)–(X, 0, 1) and the hit is projected to
                // the drawing, replacing the ref value.
                if ( creaseItem == 0 ) {
                    wallHeight = new VecXY(matrixView.MultPoint(mRafterUpper.Intersection(new VecXYZ(wallHeight.X, 0, 0), new VecXYZ(wallHeight.X, 0, 1))));
                    // Without a sight rafter the sight wall height becomes null so callers can
                    // tell it is absent.
                    if ( mSRafterUpper != null )
                        sightWallHeight = new VecXY(matrixView.MultPoint(mSRafterUpper.Intersection(new VecXYZ(sightWallHeight.X, 0, 0), new VecXYZ(sightWallHeight.X, 0, 1))));
                    else
                        sightWallHeight = null;
                    if ( roofDrawing.setting.mShowRoofLayer ) {
                        // Only the first roof-tile node's top plane is used for the roof-tile wall
                        // height.
                        longArrayW listRoofTile = tree.BOUGH_GetTreeIDArray(mCreaseID, (int)eCreaseSubGroups.RoofTile, (int)eCreaseSubGroups.RoofTile); // Untergliederung Dacheindeckung
                        if ( listRoofTile != null && listRoofTile.Count > 0 ) {
                            EqPlane planeRafterTop = roofDrawing.GetRefPlane_RafterTop(listRoofTile.ItemVal(0));
                            wallHeihgtRoofTile = new VecXY(matrixView.MultPoint(planeRafterTop.Intersection(new VecXYZ(wallHeihgtRoofTile.X, 0, 0), new VecXYZ(wallHeihgtRoofTile.X, 0, 1))));
                        }
                    }
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sight-rafter version of the rafter part of CreateFromTree, using the first node of group
        /// 10031–10032. It sets mSRafterID before reading the axis, so a failed axis read still
        /// leaves the ID set but the planes unset.
        /// </summary>
        private void CreateSightRafterValues() {
            try {
				longCollectionW cC;
				cC = tree.BOUGH_GetTreeIDs(mCreaseID, 10031, 10032);
                if ( cC == null || cC.GetCount()== 0 )
                    return;
                if ( !tree.NODE_SetAsCurrent(cC.GetItem(0)) )
                    return;
                mSRafterID = cC.GetItem(0);
                XYZW startPos = new XYZW();
                XYZW endPos = new XYZW();
                if ( !tree.NODE_GetAxisPoints(startPos, endPos) )
                    return;
                float scaleFactor = 0.01f;
                VecXYZ vecStart = new VecXYZ(startPos.GetX() * scaleFactor, startPos.GetY() * scaleFactor, startPos.GetZ() * scaleFactor);
                VecXYZ vecEnd = new VecXYZ(endPos.GetX() * scaleFactor, endPos.GetY() * scaleFactor, endPos.GetZ() * scaleFactor);
                mSRWidth = TreeCNC.GetParameter(tree, "WY");
                mSRHeight = TreeCNC.GetParameter(tree, "HZ");

                mSRafterUpper = roofDrawing.GetRefPlane_RafterTop(mSRafterID);
                mSRafterLower = new EqPlane(mSRafterUpper);
                // Same shift as the rafter: the sight rafter height in tree units divided by 100.
                mSRafterLower.InParallelDisplace(-mSRHeight / 100.0);
                mSRafterCutBottom = roofDrawing.GetCutPlane_Bottom(mSRafterID);
                mSRafterCutTop = roofDrawing.GetCutPlane_Top(mSRafterID);
                EqRay interRayRafterTraufPoint = null;
                EqRay interRayRafterRidgePoint = null;
                EqRay interRayRafterPointCut = null;
                if ( mSRafterUpper != null ) {
                    if ( mSRafterCutBottom != null)
                        interRayRafterTraufPoint = EqPlane.GetInterRay(mSRafterUpper, mSRafterCutBottom);
                    if ( mSRafterCutTop != null )
                        interRayRafterRidgePoint = EqPlane.GetInterRay(mSRafterUpper, mSRafterCutTop);
                }
                if ( mSRafterLower != null && mSRafterCutTop != null )
                    interRayRafterPointCut = EqPlane.GetInterRay(mSRafterLower, mSRafterCutTop);
                if ( interRayRafterTraufPoint != null ) {
                    // As for the rafter, the 3D point takes NewP1 and the view point takes Org.
                    mSTraufPoint = interRayRafterTraufPoint.NewP1;
                    mViewSRafterBottom = new VecXY(matrixView.MultPoint(interRayRafterTraufPoint.Org));
                }
                if ( interRayRafterRidgePoint != null )
                    mViewSRafterTopUpper = new VecXY(matrixView.MultPoint(interRayRafterRidgePoint.Org));
                if ( interRayRafterPointCut != null )
                    mViewSRafterTopLower = new VecXY(matrixView.MultPoint(interRayRafterPointCut.Org));

            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds left-side chained measures through the roof-layer build-up. Planes are taken from
        /// the rafter top and from the top and bottom faces of each layer part; they are cut by a
        /// plane normal to the rafter axis and projected, near-duplicates are dropped, and
        /// consecutive points are grouped into chains of at most two segments each.
        /// </summary>
        internal void CreateRoofLayerMeasureChain() {
            try {
                longArrayW list = new longArrayW();
                list.Add(10208); // mDTerminatedBeamBottomCopy always appears in gap formula
                // Five consecutive group IDs from RoofLayer to RoofLayer + 4 are added after the
                // fixed group.
                for ( int groupID = (int)eCreaseSubGroups.RoofLayer; groupID <= (int)eCreaseSubGroups.RoofLayer + 4; groupID++ )
                    list.Add(groupID);
                longArrayW listPart = tree.BOUGH_GetTreeIDArray(mCreaseID, list);
                if ( listPart == null || listPart.Count == 0 )
                    return;
                // Abstandsmaße von P[0] = Unterkante Rafter
                List<EqPlane> lp = new List<EqPlane>();
                FormularCut fc = new FormularCut(tree, mRafterID, ePageTypes.CutObj);
                // The rafter's reference plane is its XY plane at +half sizeZ; distances of all
                // other planes are measured from it.
                EqPlane p0 = fc.GetPlaneXY(fc.sizeZ * 0.5);
                lp.Add(p0);
                for ( int i = 0; i < listPart.Count; i++ ) {
                    // Each layer part contributes two planes, at +half and -half its sizeZ, so a
                    // part adds both of its faces.
                    FormularCut fc1 = new FormularCut(tree, listPart.ItemVal(i), ePageTypes.CutObj);
                    lp.Add(fc1.GetPlaneXY(fc1.sizeZ * 0.5));
                    lp.Add(fc1.GetPlaneXY(-fc1.sizeZ * 0.5));
                }
                List<double> d = new List<double>();
                for ( int i = 0; i < lp.Count; i++ )
                    d.Add(p0.DistanceToPoint(lp[i].P));
                // BubbleSort.Sort receives the distances and the planes together; the chain points
                // below are built in the order lp has after this call.
                BubbleSort.Sort(d, lp);
                // Innenseite Rafter wenn garnix entfernt wird, aber parallel zur Draufsicht
                EqRay r = fc.GetAxis();
                // The cutting plane passes through Org + Dir * 0.5 of the rafter axis with the
                // axis as normal, so all layer planes are cut along one cross section.
                EqPlane viewPlane = new EqPlane(r.Org + r.Dir * 0.5, VecXYZ.Normalize(r.Dir));
                List<VecXY> bl = new List<VecXY>();
                // Intersection origins are multiplied by 0.01 before projection, so these planes
                // are in unscaled tree units. lp[0] is seeded here, which makes its own pass in
                // the loop a duplicate that gets skipped.
                bl.Add(new VecXY(matrixView.MultPoint(EqPlane.GetInterRay(viewPlane, lp[0]).Org * 0.01)));
                foreach ( EqPlane p in lp ) {
                    VecXY v = new VecXY(matrixView.MultPoint(EqPlane.GetInterRay(viewPlane, p).Org * 0.01));
                    bool ok = true;
                    foreach ( VecXY pv in bl ) {
                        // Points closer than 0.0001 in drawing units count as the same level, so
                        // coincident faces of touching layers give one measure point.
                        if ( pv.GetDistanceTo(v) < 0.0001 ) {
                            ok = false;
                            break;
                        }
                    }
                    if ( ok )
                        bl.Add(v);
                }
                // A chain needs at least two distinct points.
                if ( bl.Count < 2 )
                    return;

                MeasureUtils.MeasureFormatPara mf = roofDrawing.GetDefaultMeasureFormat(true);
                mf.mMeasureChainType = eMeasureTypes.eChainLeft;
                Obj2DMeasurementChain mc = null;
                // Even i starts a chain from bl[i] to bl[i+2] and odd i adds the second segment
                // and finishes it. Example with 4 points: i=0 opens 0→2, i=1 closes it, i=2 equals
                // Count-2 so it opens 2→3 and closes at once. With 5 points the chains are 0→2 and
                // 2→4.
                for ( int i = 0; i < bl.Count - 1; i++ ) {
                    bool add = true;
                    if ( i % 2 == 0 ) {
                        add = false;
                        int add2 = 2;
                        if ( i == bl.Count - 2 ) {
                            add = true;
                            add2 = 1;
                        }
                        // The offset grows by 0.1*i divided by the partial's scale, so successive
                        // chains are stacked apart instead of overlapping.
                        mc = new Obj2DMeasurementChain(roofDrawing.graphics2D.mPartials[0], bl[i], bl[i + add2], 0 + 0.1 * i / roofDrawing.graphics2D.mPartials[0].masure,  // Abstandslinien nur bei ungeraden Mässen
                                                        mf, 81003);
                        mc.mTextIndex = roofDrawing.CaptionSettings.Index_MES_CHAIN;
                        mc.mFillColor = mc.mEdgeColor;
                    }
                    // Each segment is a chaining point at bl[i] with the length up to bl[i+1].
                    MeasurePointChaining mpc = new MeasurePointChaining(mc, bl[i], bl[i].GetDistanceTo(bl[i + 1]));
                    mc.AddMeasurePoint(mpc, false);
                    if ( add ) {
                        // Points are arranged and the chain is registered only once it is
                        // complete, on odd i or on the final single-segment chain.
                        mc.ArrangeMeasurePoints();
                        roofDrawing.graphics2D.theAutoMeasureObjs.Add(mc);
                    }
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds PurlinInfo entries for each purlin under the crease, marks the ridge purlin, and
        /// on the right side reuses the left side's ridge purlin. The left-side collection must
        /// have been processed first, because the right side reads its mRidgePurlinInfo.
        /// </summary>
        private void CreatePurlinInfos() {
            try {
                int purlinGroup = (int)eCreaseSubGroups.PurlinBoard; // Untergliederung Pfetten
                longCollectionW cC = tree.BOUGH_GetTreeIDs(mCreaseID, purlinGroup, purlinGroup);
                if ( cC != null ) {
                    mPurlinCol = new PurlinInfoCollection(this);
                    for ( int purlinInd = 0; purlinInd < cC.GetCount(); purlinInd++ ) {
                        int purlinID = cC.GetItem(purlinInd);
                        if ( tree.NODE_SetAsCurrent(purlinID) ) {
                            EqPlane cutOuter = roofDrawing.GetRefPlane_PurlinOuter(purlinID);
                            EqPlane cutInner = roofDrawing.GetRefPlane_PurlinInner(purlinID);
                            EqPlane cutUpper = roofDrawing.GetRefPlane_PurlinUpper(purlinID);
                            EqPlane cutLower = roofDrawing.GetRefPlane_PurlinLower(purlinID);
                            // Reads the sight-rafter kerf flag from the purlin node, which is
                            // current after NODE_SetAsCurrent above.
                            bool sightRafter = TreeCNC.GetAttributeBool(tree, RoofPurlinW.SKerfForSightRafter());
                            PurlinInfo purlinInfo = new PurlinInfo(purlinID, cutOuter, cutInner, cutUpper, cutLower, sightRafter);
                            if ( purlinInfo.CreateFromCrease(this) ) {
                                // A purlin is the ridge purlin only on the left side, in the last
                                // crease, as the last purlin of the group, and with its upper
                                // inner corner beyond the rafter's ridge point in X; the parent
                                // collection keeps a reference to it.
                                if ( mCreases.IndexOf(this) == cntCreases - 1 && purlinInd == cC.GetCount() - 1 && side == eSide.left && purlinInfo.mViewCornerUpperInner.X > mViewRafterTopUpper.X ) { // is ridge Purlin
                                    purlinInfo.mIsRidgePurlin = true;
                                    mCreases.mRidgePurlinInfo = purlinInfo;
                                }
                                mPurlinCol.Add(purlinInfo);
                            }
                        }
                    }
                }
                if ( mCreases.mRoofMeasure.mCreaseInfosLeft != null ) {
                    PurlinInfo leftRidgePurlin = mCreases.mRoofMeasure.mCreaseInfosLeft.mRidgePurlinInfo;
                    if ( mCreases.IndexOf(this) == cntCreases - 1 && side == eSide.right && leftRidgePurlin != null ) {
                        // Inner and outer planes are passed in swapped order, so the left ridge
                        // purlin is rebuilt as seen from the right-side crease before
                        // CreateFromCrease recomputes it here.
                        PurlinInfo purlinInfo = new PurlinInfo(leftRidgePurlin.mPurlinID, leftRidgePurlin.mPlaneInner, leftRidgePurlin.mPlaneOuter, leftRidgePurlin.mPlaneUpper, leftRidgePurlin.mPlaneLower, leftRidgePurlin.mKervForSightRafter);
                        purlinInfo.mIsRidgePurlin = true;
                        if ( mPurlinCol == null ) 
                            mPurlinCol = new PurlinInfoCollection(this);
                        if ( purlinInfo.CreateFromCrease(this) ) {
                            mPurlinCol.Add(purlinInfo);
                            mCreases.mRidgePurlinInfo = purlinInfo;
                        }
                        else if ( cC == null )
                            mPurlinCol = null;
                    }
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

		/// <summary>
		/// Adds to the given chain the projected bottom-centre point of each batten under the
		/// crease, and once a ridge point from a batten's top plane and the rafter cut top. Batten
		/// planes come from the CNC solid in tree units, so the rafter cut is multiplied by 100 to
		/// match and the intersection scaled by 0.01 before projection.
		/// </summary>
		protected virtual void addMeasureOnBatten(Obj2DMeasurementChain mc) {
			try {
				VecXY viewRidgePoint = null;

				longArrayW la = tree.BOUGH_GetTreeIDArray(mCreaseID, (int)eCreaseSubGroups.FirstBeamBatten, (int)eCreaseSubGroups.FirstBeamBatten);
				foreach ( int id in la.mArray ) {
					EqPlane planeWoodBottom = EqPlane.Clone(tree.NODE_CNC_GetPlaneFromSolid(id, (int)ePageTypes.CutObj, (int)eCutObjPlaneIDs.BottomCenter));
					VecXY viewRidgePoint1 = new VecXY(planeWoodBottom.P);
					viewRidgePoint1 = new VecXY(matrixView.MultPoint(planeWoodBottom.P * 0.01));
					MakeMP(mc, viewRidgePoint1);
					// The ridge point is sought until one batten's top plane yields an
					// intersection; later battens no longer try.
					if ( viewRidgePoint == null ) {
						planeWoodBottom = EqPlane.Clone(tree.NODE_CNC_GetPlaneFromSolid(id, (int)ePageTypes.CutObj, (int)eCutObjPlaneIDs.Top));
						EqRay interRay = EqPlane.GetInterRay(planeWoodBottom, mRafterCutTop * 100);
						if ( interRay != null )
							viewRidgePoint = new VecXY(matrixView.MultPoint(interRay.Org * 0.01));
					}
				}
				if ( viewRidgePoint != null ) {
					MakeMP(mc, viewRidgePoint);
				}


			}
			catch ( Exception ex ) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Builds the green batten chain from eaves to the back-cut ridge point, including batten
		/// points from addMeasureOnBatten. The offset starts at getDistCreaseChain, gains 0.01 on
		/// odd crease indexes and flips sign on the right side; with mRafterNullOnRidge the end
		/// points swap and the sign flips again. Example: 0.02, index 1, right, null on ridge gives
		/// 0.03 → -0.03 → 0.03.
		/// </summary>
		public void CreateBattenMeasureChain(double backCut, double profilWidth) {
            try {
                if ( mViewRafterBottom == null || mViewRafterTopUpper == null )
                    return;

                double overhangMeasureChain = roofDrawing.getDistCreaseChain;
                if ( mCreases.IndexOf(this) % 2 != 0 ) // else measure chain and hip rafter mesasure chain could be placed at the same place
                    overhangMeasureChain += 0.01;
                if ( side == eSide.right )
                    overhangMeasureChain *= -1;

                if ( mRafterCutTop == null )
                    return;
                EqPlane rafterCutTopExt = new EqPlane(mRafterCutTop);
                // backCut is in tree units, so it is scaled by 0.01 before moving the cut plane
                // inward.
                rafterCutTopExt.InParallelDisplace(-backCut * 0.01);
                interRayRidgeTop = EqPlane.GetInterRay(mRafterUpper, rafterCutTopExt);
                mViewRidgeTop = new VecXY(matrixView.MultPoint(interRayRidgeTop.Org));
                MeasureUtils.MeasureFormatPara mf = roofDrawing.GetDefaultMeasureFormat(true);
                VecXY measPoint1 = new VecXY(mViewRafterBottom);
                VecXY measPoint2 = new VecXY(mViewRidgeTop);
                if ( roofDrawing.setting.mRafterNullOnRidge ) {
                    VecXY.Exchange(ref measPoint1, ref measPoint2);
                    overhangMeasureChain *= -1;
                }
                mBattenMeasureChain = new Obj2DMeasurementChain(graphic, measPoint1, measPoint2, overhangMeasureChain, mf, 81003, roofDrawing.setting.mBattenMeasureLineDotted);
                mBattenMeasureChain.mEdgeColor = mBattenMeasureChain.mFillColor = Color.Green;
                mBattenMeasureChain.mTextIndex = roofDrawing.CaptionSettings.Index_MES_CHAIN;
                // The lower ridge point is only added when the chain classifies it as outer.
                MeasurePointVertical measurePoint = new MeasurePointVertical(mBattenMeasureChain, mViewRafterTopLower);
                if ( mBattenMeasureChain.IsMeasurePointOuter(measurePoint) )
                    mBattenMeasureChain.AddMeasurePointOuter(measurePoint);
                // A non-zero back cut gets the localized "ridgePoint" label appended so the
                // shifted ridge point is marked.
                if ( backCut != 0 ) {
                    string textVP = roofDrawing.StrMan.FindStringByKey("ridgePoint");
                    MakeMP(mBattenMeasureChain, mViewRidgeTop, " " + textVP);
                }
                else
                    MakeMP(mBattenMeasureChain, mViewRidgeTop);
                addMeasureOnBatten(mBattenMeasureChain);
               
                // The zero point is the ridge when mRafterNullOnRidge is set, otherwise the eaves
                // point; it is added as a normal point when AddMeasurePointNullExt declines it.
                if ( roofDrawing.setting.mRafterNullOnRidge )
                    measurePoint = new MeasurePointVertical(mBattenMeasureChain, mViewRidgeTop);
                else
                    measurePoint = new MeasurePointVertical(mBattenMeasureChain, mViewRafterBottom);

                if ( !mBattenMeasureChain.AddMeasurePointNullExt(measurePoint) ) {
                    mBattenMeasureChain.AddMeasurePoint(measurePoint);
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }
       
        /// <summary>
        /// Builds the main rafter chain from eaves to the back-cut ridge point with all rafter view
        /// points and purlin markers. The offset is the same as for the batten chain plus 0.012
        /// when battens are shown, which places this chain past the batten chain. It sets
        /// mMeasureChain, which the short MakeMP overloads and MeasurePurlins(false) write into.
        /// </summary>
        public void CreateMeasureChain(double backCut, double profilWidth) {
            try {
                if ( mViewRafterBottom == null || mViewRafterTopUpper == null )
                    return;

                double overhangMeasureChain = roofDrawing.getDistCreaseChain;
                if ( roofDrawing.setting.mBatten )
                    overhangMeasureChain += 0.012;
                if ( mCreases.IndexOf(this) % 2 != 0 ) // else measure chain and hip rafter mesasure chain could be placed at the same place
                    overhangMeasureChain += 0.01;
                if ( side == eSide.right )
                    overhangMeasureChain *= -1;

                if ( mRafterCutTop == null)
                    return;
                EqPlane rafterCutTopExt = new EqPlane(mRafterCutTop);
                rafterCutTopExt.InParallelDisplace(-backCut * 0.01);
                interRayRidgeTop = EqPlane.GetInterRay(mRafterUpper, rafterCutTopExt);
                mViewRidgeTop = new VecXY(matrixView.MultPoint(interRayRidgeTop.Org));
                MeasureUtils.MeasureFormatPara mf = roofDrawing.GetDefaultMeasureFormat(true);
                VecXY measPoint1 = new VecXY(mViewRafterBottom);
                VecXY measPoint2 = new VecXY(mViewRidgeTop);
                if ( roofDrawing.setting.mRafterNullOnRidge ) {
                    VecXY.Exchange(ref measPoint1, ref measPoint2);
                    overhangMeasureChain *= -1;
                }
                mMeasureChain = new Obj2DMeasurementChain(graphic, measPoint1, measPoint2, overhangMeasureChain, mf, 81003, roofDrawing.setting.mRafterMeasureLineDotted);
                // When the rafter measure line is turned off, the chain's edge is transparent but
                // its points and texts are still built.
                if ( mCreases.mRoofMeasure.mRoofDrawing.setting.mRafterMeasureLine )
                    mMeasureChain.mEdgeColor = mMeasureChain.mFillColor = Color.Blue;
                else
                    mMeasureChain.mEdgeColor = Color.Transparent;
                mMeasureChain.mTextIndex = roofDrawing.CaptionSettings.Index_MES_CHAIN;
                MeasurePointVertical measurePoint = new MeasurePointVertical(mMeasureChain, mViewRafterTopLower);
                if ( mMeasureChain.IsMeasurePointOuter(measurePoint) )
                    mMeasureChain.AddMeasurePointOuter(measurePoint);
                if ( backCut != 0 ) {
                    string textVP = roofDrawing.StrMan.FindStringByKey("ridgePoint");
                    MakeMP(mViewRidgeTop, " " + textVP);
                }
                else
                    MakeMP(mViewRidgeTop);

                // Null view points are skipped by MakeMP, so rafters without a second eaves cut,
                // notch or projection edge just get fewer points.
                MakeMP(mViewRafterBottom);
                MakeMP(mViewRafterBottom2);
                MakeMP(mViewEavesNotch);
                MakeMP(mViewProjEdge);
                if ( mViewExtraEavesPoints != null && mViewExtraEavesPoints.Count > 0 ) {
                    foreach ( VecXY extraEavesPoint in mViewExtraEavesPoints )
                        MakeMP(extraEavesPoint);
                }

				// Purlins
				MeasurePurlins(false);

                if ( roofDrawing.setting.mRafterNullOnRidge )
                    measurePoint = new MeasurePointVertical(mMeasureChain, mViewRidgeTop);
                else
                    measurePoint = new MeasurePointVertical(mMeasureChain, mViewRafterBottom);

                // Same zero-point rule as in CreateBattenMeasureChain.
                if ( !mMeasureChain.AddMeasurePointNullExt(measurePoint) ) {
                    mMeasureChain.AddMeasurePoint(measurePoint);
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Sight-rafter chain, built like CreateMeasureChain but on the sight-rafter points, with
        /// only ridge, eaves and sight-rafter purlin markers. Because mViewSRafterBottom is only
        /// set when mSRafterUpper exists, the guard also ensures that plane is present.
        /// </summary>
        public void CreateMeasureChainSR(double backCut, double profilWidth) {
            try {
                if ( mViewSRafterBottom == null || mViewSRafterTopUpper == null )
                    return;

                double overhangMeasureChain = roofDrawing.getDistCreaseChain;
                if ( roofDrawing.setting.mRafterMeasureLine )
                    overhangMeasureChain += 0.025;
                // The offset grows by the model distance between the rafter and sight-rafter top
                // planes divided by the drawing scale, so the chain moves out by the gap between
                // the two rafters in the drawing.
                double deltaSR = Math.Abs(mRafterUpper.DistanceToPoint(mSRafterUpper.P));
                overhangMeasureChain += deltaSR / roofDrawing.mGraphic.masure;
                if ( mCreases.IndexOf(this) % 2 != 0 ) // else measure chain and hip rafter mesasure chain could be placed at the same place
                    overhangMeasureChain += 0.01;
                if ( side == eSide.right )
                    overhangMeasureChain *= -1;

                if ( mSRafterCutTop == null )
                    return;
                EqPlane sRafterCutTopExt = new EqPlane(mSRafterCutTop);
                sRafterCutTopExt.InParallelDisplace(-backCut * 0.01);
                interRaySRidgeTop = EqPlane.GetInterRay(mSRafterUpper, sRafterCutTopExt);
                mViewSRidgeTop = new VecXY(matrixView.MultPoint(interRaySRidgeTop.Org));
                MeasureUtils.MeasureFormatPara mf = roofDrawing.GetDefaultMeasureFormat(true);
                VecXY measPoint1 = new VecXY(mViewSRafterBottom);
                VecXY measPoint2 = new VecXY(mViewSRidgeTop);
                if ( roofDrawing.setting.mRafterNullOnRidge ) {
                    VecXY.Exchange(ref measPoint1, ref measPoint2);
                    overhangMeasureChain *= -1;
                }
                mMeasureChainSR = new Obj2DMeasurementChain(graphic, measPoint1, measPoint2, overhangMeasureChain, mf, 81003, roofDrawing.setting.mRafterMeasureLineDotted);
                if ( mCreases.mRoofMeasure.mRoofDrawing.setting.mSightRafterMeasureLine )
                    mMeasureChainSR.mEdgeColor = mMeasureChainSR.mFillColor = Color.BlueViolet;
                else
                    mMeasureChainSR.mEdgeColor = Color.Transparent;
                mMeasureChainSR.mTextIndex = roofDrawing.CaptionSettings.Index_MES_CHAIN;
                MeasurePointVertical measurePoint = new MeasurePointVertical(mMeasureChainSR, mViewSRafterTopLower);
                if ( mMeasureChainSR.IsMeasurePointOuter(measurePoint) )
                    mMeasureChainSR.AddMeasurePointOuter(measurePoint);
                // MakeMP is called with mMeasureChainSR explicitly; the short overloads would
                // write into the main chain instead.
                if ( backCut != 0 ) {
                    string textVP = roofDrawing.StrMan.FindStringByKey("ridgePoint");
                    MakeMP(mViewSRidgeTop, " " + textVP, mMeasureChainSR);
                }
                else
                    MakeMP(mViewSRidgeTop, "", mMeasureChainSR);
                MakeMP(mViewSRafterBottom, "", mMeasureChainSR);

                // Purlins
                MeasurePurlins(true);

                if ( roofDrawing.setting.mRafterNullOnRidge )
                    measurePoint = new MeasurePointVertical(mMeasureChainSR, mViewSRidgeTop);
                else
                    measurePoint = new MeasurePointVertical(mMeasureChainSR, mViewSRafterBottom);
                if ( !mMeasureChainSR.AddMeasurePointNullExt(measurePoint) ) {
                    mMeasureChainSR.AddMeasurePoint(measurePoint);
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds purlin markers to the main chain, or with sightRafter true to mMeasureChainSR, so
        /// the matching chain must already exist.
        /// </summary>
        private void MeasurePurlins(bool sightRafter) {
            try {
                if ( mPurlinCol == null )
                    return;
                foreach ( PurlinInfo purlinInfo in mPurlinCol ) {
                    MeasurePurlin(purlinInfo, sightRafter);
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Adds a labelled measure point and a dashed helper line for each purlin face whose Obholz
        /// value is below the rafter depth plus 0.5. The depth is mHeight, or with mRafterShowOS
        /// the depth along the plumb line, mHeight / sin(90° - mNei). Example: mHeight 20, mNei 30°
        /// gives 20/0.866 + 0.5 ≈ 23.59, so an Obholz of 3 is shown.
        /// </summary>
        private void MeasurePurlin(PurlinInfo purlinInfo, bool sightRafter) {
            try {
                if ( !purlinInfo.mComputed )
                    return;
                double alpha = Math.PI / 2 - mNei;
                double orignalDistFromPurlinToTop = mHeight;
                double sin = Math.Sin(alpha);
                string shortT = roofDrawing.StrMan.FindStringByKey("rOH");
                if ( roofDrawing.setting.mRafterShowOS ) {
                    shortT = roofDrawing.StrMan.FindStringByKey("sOH");
                    // The sine check keeps a near-vertical alpha from dividing by zero; the depth
                    // then stays mHeight.
                    if ( Math.Abs(sin) > 0.000001 )
                        orignalDistFromPurlinToTop = mHeight / sin;
                }
                orignalDistFromPurlinToTop += 0.5;

				// Outer and inner faces are checked separately, each against its own Obholz value.
				bool show = orignalDistFromPurlinToTop > purlinInfo.mObholzOuter;
				if(!sightRafter) {
					if(show) {
						MeasurePointVertical purlinMeasure = new MeasurePointVertical(mMeasureChain, purlinInfo.mViewOuterToRafterUpper);
						// The label appends the Obholz value and the short text chosen above
						// ("rOH" or "sOH").
						purlinMeasure.mTextAppendix = " / " + ProjectData.ConvertToText(purlinInfo.mObholzOuter, false) + " " + shortT;
						mMeasureChain.AddMeasurePointOuter(purlinMeasure);
						VecXYZ p1 = new VecXYZ(purlinInfo.mViewOuterToRafterUpper);
						VecXYZ p2 = new VecXYZ(purlinInfo.mViewCornerUpperOuter);
						// The dashed line joins the measure point on the rafter top to the
						// purlin's upper corner and uses the chain's pen.
						Obj2DLine objLine = new Obj2DLine(p1, p2, lineColor, false);
						objLine.mPenStyle = 3; // dashed
						objLine.mPenIndex = mMeasureChain.mPenIndex;
						roofDrawing.graphics2D.theAutoMeasureObjs.Add(objLine);
					}
					show = orignalDistFromPurlinToTop > purlinInfo.mObholzInnner;
					if(show) {
						MeasurePointVertical purlinMeasure = new MeasurePointVertical(mMeasureChain, purlinInfo.mViewInnerToRafterUpper);
						purlinMeasure.mTextAppendix = " / " + ProjectData.ConvertToText(purlinInfo.mObholzInnner, false) + " " + shortT;
						mMeasureChain.AddMeasurePointOuter(purlinMeasure);
						VecXYZ p1 = new VecXYZ(purlinInfo.mViewInnerToRafterUpper);
						VecXYZ p2 = new VecXYZ(purlinInfo.mViewCornerUpperInner);
						Obj2DLine objLine = new Obj2DLine(p1, p2, lineColor, false);
						objLine.mPenStyle = 3; // dashed
						objLine.mPenIndex = mMeasureChain.mPenIndex;
						roofDrawing.graphics2D.theAutoMeasureObjs.Add(objLine);
					}

				} else if(purlinInfo.mKervForSightRafter) {
					show = orignalDistFromPurlinToTop > purlinInfo.mObholzSROuter;
					if(show) {
						MeasurePointVertical purlinMeasure = new MeasurePointVertical(mMeasureChainSR, purlinInfo.mViewOuterToSRafterUpper);
						purlinMeasure.mTextAppendix = " / " + ProjectData.ConvertToText(purlinInfo.mObholzSROuter, false) + " " + shortT;
						mMeasureChainSR.AddMeasurePointOuter(purlinMeasure);
						VecXYZ p1 = new VecXYZ(purlinInfo.mViewOuterToSRafterUpper);
						VecXYZ p2 = new VecXYZ(purlinInfo.mViewCornerUpperOuter);
						Obj2DLine objLine = new Obj2DLine(p1, p2, lineColor, false);
						objLine.mPenStyle = 3; // dashed
						objLine.mPenIndex = mMeasureChainSR.mPenIndex;
						roofDrawing.graphics2D.theAutoMeasureObjs.Add(objLine);
					}
					show = orignalDistFromPurlinToTop > purlinInfo.mObholzSRInner;
					if(show) {
						MeasurePointVertical purlinMeasure = new MeasurePointVertical(mMeasureChainSR, purlinInfo.mViewInnerToSRafterUpper);
						purlinMeasure.mTextAppendix = " / " + ProjectData.ConvertToText(purlinInfo.mObholzSRInner, false) + " " + shortT;
						mMeasureChainSR.AddMeasurePointOuter(purlinMeasure);
						VecXYZ p1 = new VecXYZ(purlinInfo.mViewInnerToSRafterUpper);
						VecXYZ p2 = new VecXYZ(purlinInfo.mViewCornerUpperInner);
						Obj2DLine objLine = new Obj2DLine(p1, p2, lineColor, false);
						objLine.mPenStyle = 3; // dashed
						objLine.mPenIndex = mMeasureChainSR.mPenIndex;
						roofDrawing.graphics2D.theAutoMeasureObjs.Add(objLine);
					}
				}
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Adds one outer point at the collar beam's upper-left corner to the main chain, labelled
        /// with that corner's drawing Y value; uncomputed collar beams are skipped.
        /// </summary>
        private void MeasureCollar(CollarBeamInfo collarBeamInfo) {
            try {
                if ( !collarBeamInfo.mComputed )
                    return;
                MeasurePointVertical purlinMeasure = new MeasurePointVertical(mMeasureChain, collarBeamInfo.mViewCornerUpperL);
                purlinMeasure.mTextAppendix = " / " + ProjectData.ConvertToText(collarBeamInfo.mViewCornerUpperL.Y, false);
                mMeasureChain.AddMeasurePointOuter(purlinMeasure);
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Places the width/height caption, the rafter slope arc and the eaves cut angle captions.
        /// Positions are taken along the eaves-to-ridge line and pushed off it perpendicularly,
        /// with side = -1 mirroring all offsets for the right side. drawPC chooses between
        /// ConvertAngelToPCString and plain degree text.
        /// </summary>
        public void PlaceRafterDimensionValues(bool drawPC) {
            try {
                if ( mViewRafterBottom == null || mViewRafterTopUpper == null )
                    return;

                double side = 1.0;
                if ( this.side == eSide.right )
                    side = -1.0;
                double fontHeight = roofDrawing.graphics2D.theDevice.normTableStyles.mFontList[(int)roofDrawing.CaptionSettings.Index_TXT_DIMENSION].mHeightM;
                VecXY p1 = new VecXY(mViewRafterBottom);
                VecXY p2 = new VecXY(mViewRafterTopUpper);
                VecXY dir = VecXY.Normalize(p2 - p1);
                LineXY l = new LineXY(p1, p2);
                VecXY perp = l.GetVerticalDir();
                // Captions sit a third of the way from the eaves to the ridge.
                double measL = p1.GetDistanceTo(p2) / 3.0;
                double angle = mNei * 180.0 / Math.PI;
                VecXY p = p1 + dir * measL;
                VecXY pt = new VecXY(p);
                pt -= perp * side * 0.001;
                // Half the rafter height converted to drawing units; example mHeight 24, masure 50
                // gives 0.5*24/50/100 = 0.0024.
                double delta = 0.5 * mHeight / roofDrawing.mGraphic.masure / 100.0;
                p += perp * (side * delta);
                string wh = ProjectData.ConvertToText(mWidth, false) + "/" + ProjectData.ConvertToText(mHeight, false);
                VecXY pti = new VecXY(pt);
                // The point is lifted by one font height plus 0.003 and passed with the line's end
                // points to VecXY.SounderPoint to find where the angle text goes.
                pti.Y += fontHeight + 0.003;
                VecXY pos = VecXY.SounderPoint(pti, l.mP1, l.mP2);
                string angleT = "";
                if ( drawPC ) 
                    angleT = ProjectData.ConvertAngelToPCString(angle, true);
                else
                    angleT = doubleObj.ConvertToText(angle, 1) + "°";
                if ( roofDrawing.setting.mRafterShowDim ) {
                    Obj2DCaption objWHP = new Obj2DCaption(p, pt, wh, 81011);
                    objWHP.mTextInd = roofDrawing.CaptionSettings.Index_TXT_DIMENSION;
                    objWHP.mEdgeColor = objWHP.mFillColor = Color.FromArgb(roofDrawing.CaptionSettings.Color_TXT_DIMENSION);
                    objWHP.partialGraphics = roofDrawing.graphics2D.mPartials[0];
                    roofDrawing.graphics2D.theAutoMeasureObjs.Add(objWHP);
                }
                // The angle text moves further from the rafter (0.015 instead of 0.007) when the
                // roof layer is drawn.
                if ( roofDrawing.setting.mShowRoofLayer )
                    pos -= perp * side * 0.015;
                else
                    pos -= perp * side * 0.007;
                VecXY angP1 = new VecXY(mViewRafterBottom);
                // The arc is measured between a horizontal ray from the eaves point, pointing
                // toward the side's interior, and the rafter line.
                VecXY angP2 = new VecXY(mViewRafterBottom.X + side, mViewRafterBottom.Y);
                VecXY angP3 = new VecXY(mViewRafterTopUpper);
                VecXY angP33 = new VecXY(pos.X, pos.Y);
                if ( roofDrawing.setting.mRafterShowArc ) {
                    Obj2DMeasureAngle objAng = new Obj2DMeasureAngle(angP1, angP2, angP3, angP33, drawPC);
                    objAng.mShowLineToAnglePoint = false;
                    objAng.mTextInd = roofDrawing.CaptionSettings.Index_MES_DEFAULT;
                    objAng.mEdgeColor = objAng.mFillColor = Color.FromArgb(roofDrawing.CaptionSettings.Color_MES_DEFAULT);
                    objAng.partialGraphics = roofDrawing.graphics2D.mPartials[0];
                    roofDrawing.graphics2D.theAutoMeasureObjs.Add(objAng);
                }
                if ( roofDrawing.setting.mAngleRafterShow ) {
                    // Cut angle text is 180 - (pitch of the cut normal + slope); example pitch 90°
                    // and slope 30° give 60°.
                    double angRafterTraufSchmiege = EqPlane.Pitch(mRafterCutBottom.N) * 180.0 / (double)Math.PI;
                    VecXY interRP = new VecXY(matrixView.MultPoint(EqPlane.GetInterRay(mRafterCutBottom, mRafterLower).Org));
                    dir = VecXY.Normalize(interRP - mViewRafterBottom);
                    dir.Normalize();
                    dir *= 0.5;
                    string angleText = "";
                    if ( drawPC ) 
                        angleText = ProjectData.ConvertAngelToPCString(180.0 - (angRafterTraufSchmiege + angle), true);
                    else
                        angleText = (180.0 - (angRafterTraufSchmiege + angle)).ToString()+"°";

                    Obj2DCaption objTraufAngle = new Obj2DCaption(mViewRafterBottom, interRP + dir * 0.01, angleText, 81011);
                    objTraufAngle.mTextInd = roofDrawing.CaptionSettings.Index_TXT_DIMENSION;
                    objTraufAngle.mEdgeColor = objTraufAngle.mFillColor = Color.FromArgb(roofDrawing.CaptionSettings.Color_TXT_DIMENSION);
                    // Text rotation follows the cut pitch, negated on the left and turned by 180°
                    // on the right so it reads along the cut.
                    if ( side > 0 )
                        objTraufAngle.mTextAng = -angRafterTraufSchmiege;
                    else
                        objTraufAngle.mTextAng = angRafterTraufSchmiege + 180;
                    objTraufAngle.partialGraphics = roofDrawing.graphics2D.mPartials[0];
                    roofDrawing.graphics2D.theAutoMeasureObjs.Add(objTraufAngle);
                    if ( mRafterCutBottom2 != null ) {
                        double angRafterTraufSchmiege1 = EqPlane.Pitch(mRafterCutBottom2.N) * 180.0 / (double)Math.PI;
                        interRP = new VecXY(matrixView.MultPoint(EqPlane.GetInterRay(mRafterCutBottom2, mRafterUpper).Org));
                        // For the second cut the angle is pitch + slope, or slope - pitch when the
                        // cut normal's X points against the side; example left side, slope 30,
                        // pitch 20, N.X < 0 gives 10 and rotation +20.
                        string angleT1 = (angRafterTraufSchmiege1 + angle).ToString();
                        if ( side > 0 ) {
                            if ( mRafterCutBottom2.N.X < 0 ) {
                                angleT1 = (angle - angRafterTraufSchmiege1).ToString();
                                angRafterTraufSchmiege1 = -angRafterTraufSchmiege1;
                            }
                        }
                        else {
                            if ( mRafterCutBottom2.N.X > 0 ) {
                                angleT1 = (angle - angRafterTraufSchmiege1).ToString();
                                angRafterTraufSchmiege1 = -angRafterTraufSchmiege1;
                            }
                        }

                        dir = VecXY.Normalize(interRP - mViewRafterBottom2);
                        dir.Normalize();
                        dir *= 0.5;
                        angleText = "";
                        if ( drawPC ) 
                            angleText = ProjectData.ConvertAngelToPCString(Double.Parse(angleT1), true);
                        else
                            angleText = angleT1+"°";

                        Obj2DCaption objTraufAngle1 = new Obj2DCaption(mViewRafterBottom2, interRP + dir * 0.01, angleText, 81011);
                        objTraufAngle1.mTextInd = roofDrawing.CaptionSettings.Index_TXT_DIMENSION;
                        objTraufAngle1.mEdgeColor = objTraufAngle1.mFillColor = Color.FromArgb(roofDrawing.CaptionSettings.Color_TXT_DIMENSION);

                        if ( side > 0 )
                            objTraufAngle1.mTextAng = -angRafterTraufSchmiege1;
                        else
                            objTraufAngle1.mTextAng = angRafterTraufSchmiege1;
                        objTraufAngle1.partialGraphics = roofDrawing.graphics2D.mPartials[0];
                        roofDrawing.graphics2D.theAutoMeasureObjs.Add(objTraufAngle1);
                    }
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places the sight rafter's width/height caption a quarter of the way along it and, when
        /// mRafterDistance is set, a short chain showing the gap between the rafter underside and
        /// the sight-rafter top.
        /// </summary>
        public void PlaceSightRafterDimensionValues() {
            try {
                if ( mViewSRafterBottom == null || mViewSRafterTopUpper == null )
                    return;

                double side = 1.0;
                if ( this.side == eSide.right )
                    side = -1.0;
                double fontHeight = roofDrawing.graphics2D.theDevice.normTableStyles.mFontList[(int)roofDrawing.CaptionSettings.Index_TXT_DIMENSION].mHeightM;
                VecXY p1 = new VecXY(mViewSRafterBottom);
                VecXY p2 = new VecXY(mViewSRafterTopUpper);
                VecXY dir = VecXY.Normalize(p2 - p1);
                VecXY perp = new LineXY(p1, p2).GetVerticalDir();
                double measL = p1.GetDistanceTo(p2) / 4.0;
                VecXY p = p1 + dir * measL;
                VecXY pt = new VecXY(p);
                pt += perp * side * 0.005;
                double delta = 0.5 * mSRHeight / roofDrawing.mGraphic.masure / 100.0;
                p += perp * (side * delta);
                string wh = ProjectData.ConvertToText(mSRWidth, false) + "/" + ProjectData.ConvertToText(mSRHeight, false);
                if ( roofDrawing.setting.mSightRafterShowDim ) {
                    Obj2DCaption objWHP = new Obj2DCaption(p, pt, wh, 81011);
                    objWHP.mTextInd = roofDrawing.CaptionSettings.Index_TXT_DIMENSION;
                    objWHP.mEdgeColor = objWHP.mFillColor = Color.FromArgb(roofDrawing.CaptionSettings.Color_TXT_DIMENSION);
                    objWHP.partialGraphics = roofDrawing.graphics2D.mPartials[0];
                    roofDrawing.graphics2D.theAutoMeasureObjs.Add(objWHP);
                }
                if ( roofDrawing.setting.mRafterDistance ) {
                    // The gap is the model distance from the rafter's lower plane to a point on
                    // the sight-rafter upper plane, divided by the drawing scale and drawn
                    // perpendicular at one third of the sight rafter's length.
                    double delta1 = Math.Abs(mRafterLower.DistanceToPoint(mSRafterUpper.P));
                    measL = p1.GetDistanceTo(p2) / 3.0;
                    VecXY p12 = p1 + dir * measL;
                    delta1 /= roofDrawing.mGraphic.masure;
                    VecXY p11 = p12 - perp * (side * delta1);
                    MeasureUtils.MeasureFormatPara mf = roofDrawing.GetDefaultMeasureFormat(true);
                    mf.mMeasureChainType = eMeasureTypes.eChainLeft;
                    Obj2DMeasurementChain objWDR = new Obj2DMeasurementChain(roofDrawing.graphics2D.mPartials[0],p12,p11, 0,  
                                                                                mf, 81003);
                    objWDR.mTextIndex = roofDrawing.CaptionSettings.Index_MES_CHAIN;
                    objWDR.mEdgeColor = objWDR.mFillColor = Color.Black;
                    MeasurePointChaining mpc = new MeasurePointChaining(objWDR, p12, p12.GetDistanceTo(p11));
                    objWDR.AddMeasurePoint(mpc, true);
                    objWDR.CreateMeasureText();
                    roofDrawing.graphics2D.theAutoMeasureObjs.Add(objWDR);
                }
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Pass-through properties to the parent collection; cntCreases also writes back to it.
        /// </summary>
        public Matrix43 matrixView                 { get { return mCreases.mRoofMeasure.matrixView; } }
        public NCTreeStructW tree                   { get { return mCreases.tree; } }
        public D2DPartialGraphics graphic           { get { return mCreases.graphic; } }
        public ChildRoofSectionDrawing2D roofDrawing { get { return mCreases.mRoofDrawing; } }
        public eSide side                           { get { return mCreases.side; } }
        public Color lineColor                      { get { return mCreases.lineColor; }}
        public int cntCreases                       { get { return mCreases.cntCreases; } set {mCreases.cntCreases = value;}}
        
        /// <summary>
        /// Computes the drawing point of rafter cutting 0 or 1 along the rafter from the eaves
        /// point: the cutting's X position relative to its parent minus mTraufDelta, divided by
        /// 100. Example: X 150, mTraufDelta 30 gives 1.2 model units along mDir. At least two
        /// cuttings must exist; the current node is left on the cutting.
        /// </summary>
        public void SetProjEdgeBoring(int item) {
            if ( mTraufPoint == null )
                return;
            longCollectionW fb = tree.BOUGH_GetTreeIDs(mRafterID, (int)eBeamSecGroups.RafterCutting, (int)eBeamSecGroups.RafterCutting);
            if ( fb != null && fb.GetCount() >= 2 ) {
                int 水槽転び = fb.GetItem(item);
                if ( tree.NODE_SetAsCurrent(水槽転び) ) {
                    int r = tree.NODE_CNC_GetReferencePage();
                    XYZW p2p = tree.NODE_CNC_GetPosToParent();
                    if ( p2p != null ) {
                        double dp = (p2p.GetX() - mTraufDelta) / 100.0;
                        VecXYZ p = new VecXYZ(mTraufPoint);
                        VecXYZ d = VecXYZ.Normalize(mDir);
                        p += d * dp;
                        if ( item == 0 )
                            mViewProjEdgeBoring1 = new VecXY(matrixView.MultPoint(p));
                        else if ( item == 1 )
                            mViewProjEdgeBoring2 = new VecXY(matrixView.MultPoint(p));
                    }
                }
            }

        }
        /// <summary>
        /// Builds the first notch plane as the rafter top shifted down by mHeight minus the notch
        /// parameter "T", so it lies T above the underside. Example: mHeight 24, T 4 gives a shift
        /// of -0.20. The plane stays null without a notch cut, and the current node is set back to
        /// the rafter.
        /// </summary>
        public void SetEavesNotchPlane1() {
            try {
                mEavesNotch1 = null;
                if ( mRafterUpper == null || tree == null )
                    return;
                longCollectionW cuts = tree.BOUGH_GetTreeIDs(mRafterID, (int)eBeamSecGroups.EaverNotch, (int)eBeamSecGroups.EaverNotch);//Traufausklinkung
                if ( cuts != null && cuts.GetCount() > 0 ) {
                    int cut = cuts.GetItem(0);
                    if ( tree.NODE_SetAsCurrent(cut) ) {
                        double thickness = TreeCNC.GetParameter(tree, "T");
                        EqPlane eaveRefPlane = new EqPlane(mRafterUpper);
                        eaveRefPlane.InParallelDisplace((-mHeight + thickness) / 100.0);
                        mEavesNotch1 = new EqPlane(eaveRefPlane);
                    }
                }
                tree.NODE_SetAsCurrent(mRafterID);
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Builds the second notch plane normal to the rafter direction through the eaves point
        /// (top plane ∩ bottom cut), moved along the rafter by the rafter's "LengthFromEavePoint"
        /// attribute divided by 100. Its intersection with the first notch plane gives
        /// mViewEavesNotch in CreateFromTree.
        /// </summary>
        public void SetEavesNotchPlane2() {
            try {
                mEavesNotch2 = null;
                if ( mRafterUpper == null || mRafterCutBottom == null || tree == null )
                    return;
                longCollectionW cuts = tree.BOUGH_GetTreeIDs(mRafterID, (int)eBeamSecGroups.EaverNotch, (int)eBeamSecGroups.EaverNotch);//Traufausklinkung
                if ( cuts != null && cuts.GetCount() > 0 ) {
                    EqPlane datumPoint = new EqPlane(EqPlane.GetInterRay(mRafterUpper, mRafterCutBottom).Org, VecXYZ.Normalize(mDir));
                    // The attribute is read from the rafter node, so the rafter is made current
                    // before switching to the notch cut.
                    tree.NODE_SetAsCurrent(mRafterID);
                    double lengthFromEavePoint = TreeCNC.GetAttibuteDouble(tree, "LengthFromEavePoint");
                    int cut = cuts.GetItem(0);
                    if ( tree.NODE_SetAsCurrent(cut) ) {
                        datumPoint.InParallelDisplace(lengthFromEavePoint / 100.0);
                        mEavesNotch2 = new EqPlane(datumPoint);
                    }
                }
                tree.NODE_SetAsCurrent(mRafterID);
            }
            catch(Exception ex) {
                Globals.AddError(ex);
            }
        }
    }
}
