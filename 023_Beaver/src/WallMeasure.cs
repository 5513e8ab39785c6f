/*
 * Turns node geometry from an NCTreeStructW into 2D anchor points for measurement lines in a wall,
 * ceiling or roof view. Most methods build planes for a node with FormularCut, reference-plane or
 * bounding-box data, scaled by 0.01 from tree values to the values the view matrix takes. They
 * intersect pairs of planes with EqPlane.GetInterRay and map each ray origin through the child
 * view's mMatPartialView into one of the public VecXY fields that callers read afterwards. The
 * layer methods (both GetWallandLayerRays overloads, GetCeilingandLayerRays and the four-argument
 * GetRaysOnTop) store mWallAxis, mLayerMin and mLayerMax, which the window and socket methods
 * later use to drop openings outside the layer. GetSummerTopRays must run before the two-argument
 * GetRaysOnTop because it sets mSummerBottom. Every public method catches its own exceptions and
 * hands them to Globals.AddError, so a failure leaves whatever fields were already written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WW.Math;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.IO;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using VelveRix;

namespace Beaver
{
    public class WallMeasure
    {
        /// <summary>
        /// Tree queried by every method; several methods call NODE_SetAsCurrent on other nodes and
        /// do not make the earlier node current again, so callers should not rely on the current
        /// node after a call.
        /// </summary>
        NCTreeStructW mTree;
        /// <summary>
        /// Lower end of the layer span along mWallAxis, ordered so it is the end nearer
        /// mWallAxis.Org; X and Y come from the axis, Z from the layer's bounding box, all stored
        /// at tree scale (100 times the view value). It stays null until a layer method fills it,
        /// and while it is null the window and socket methods skip their range checks.
        /// </summary>
        private VecXYZ mLayerMin;
        /// <summary>
        /// Upper end of the same span, the end farther from mWallAxis.Org; same scale and null rule
        /// as mLayerMin.
        /// </summary>
        private VecXYZ mLayerMax;
        /// <summary>
        /// Axis of the wall node's ePlanLeft FormularCut at tree scale; its origin is the point
        /// from which every range check measures distances.
        /// </summary>
        private EqRay mWallAxis;

        /// <summary>
        /// Each public mView field holds a point already mapped through a child view's
        /// mMatPartialView; a method overwrites only the fields it computes, so the others keep
        /// values from earlier calls.
        /// </summary>
        public VecXY mViewBottom;
        public VecXY mViewLeftBottom;
        public VecXY mViewLeftTop;
        /// <summary>
        /// Filled only by GetRaysOnVertical for the machine numbers handled in its second branch.
        /// </summary>
        public VecXY mViewLeftSummerTop;

        /// <summary>
        /// Lower-left corner of the padded layer box in the beam-ceiling methods; in
        /// GetCeilingandLayerRays it is the anchor the layer points are shifted to.
        /// </summary>
        public VecXY mViewBottomL;
        public VecXY mViewSillL;
        public VecXY mViewWindowTop;
        public VecXY mViewRight;
        public VecXY mViewLeft;

        /// <summary>
        /// Points for the enlarged window edges; set only by GetWindowRaysOnGround and, unlike
        /// mViewLeft and mViewRight, not cleared when that method rejects an opening.
        /// </summary>
        public VecXY mViewRightEnlarge;
        public VecXY mViewLeftEnlarge;

        /// <summary>
        /// Shared by the window and socket vertical methods; each of them sets both to null before
        /// its range check when layer data exists, so a rejected opening leaves them null.
        /// </summary>
        public VecXY mViewWinTop;
        public VecXY mViewWinBottom;

        /// <summary>
        /// Layer edges on the bottom line and the layer top; written by all three layer-ray
        /// methods.
        /// </summary>
        public VecXY mViewLayerLeft;
        public VecXY mViewLayerRight;
        /// <summary>
        /// Ends of the top face of the beam read by GetSummerTopRays.
        /// </summary>
        public VecXY mViewSummer;
        public VecXY mViewSummerS;
        public VecXY mViewTop;

        /// <summary>
        /// Enlarged top and bottom of an opening; set only by the GetWindowRaysOnVertical overload
        /// that takes enlargement values.
        /// </summary>
        public VecXY mViewWinTopEnlarge;
        public VecXY mViewWinBottomEnlarge;

        public VecXY mViewBackTop;

        public VecXY mViewBackBottom;

        public VecXY mViewLayerTop;

        /// <summary>
        /// Bottom plane of the last node handled by GetSummerTopRays, at view scale; the
        /// two-argument GetRaysOnTop intersects against it, so it must be set first.
        /// </summary>
        private EqPlane mSummerBottom;

        /// <summary>
        /// One point per entry of beamCeiling.List, in list order; the beam-ceiling methods replace
        /// all four lists with new ones on each call.
        /// </summary>
        public List<VecXY> LayerLeft = new List<VecXY>();
        public List<VecXY> LayerRight = new List<VecXY>();
        public List<VecXY> LayerBottom = new List<VecXY>();
        public List<VecXY> LayerTop = new List<VecXY>();

        /// <summary>
        /// Y of the first and the third-from-last polygon vertex after CreateMeasureInfos reverses
        /// the polygon, each rounded to one decimal.
        /// </summary>
        public double mY1;
        public double mY2;

        /// <summary>
        /// Last angle read, either a "Win" parameter in GetRaysOnVertical or the movement Z angle
        /// in GetSummerTopRays; GetSummerTopRays does nothing when the new angle equals this value.
        /// </summary>
        public double mangle;

        /// <summary>
        /// Vertex count of the last polygon read by CreateMeasureInfos, kept as a double.
        /// </summary>
        public double mcountpoly;

        /// <summary>
        /// Stores the tree; every plane, ray and view field starts null and mangle starts at 0, so
        /// the summer check in GetSummerTopRays treats an angle of 0 as already handled.
        /// </summary>
        public WallMeasure(NCTreeStructW tree)
        {
            mTree = tree;
        }


        /// <summary>
        /// Builds a TimberInfo from the node's bounding box: length, width and height are the box
        /// extents along X, Y and Z. For example a box from (0, 0, 0) to (400, 12, 24) gives length
        /// 400, width 12, height 24. The node is made current first because NODE_GetMachineNumber
        /// and NODE_GetBox take no id.
        /// </summary>
        public TimberInfo GetTimberInfos(int nodeId)
        {
            mTree.NODE_SetAsCurrent(nodeId);
            TimberInfo Infos = new TimberInfo
            {
                mMachineNumber = mTree.NODE_GetMachineNumber()
            };
            // Both points are passed to NODE_GetBox and read after it, so that call is what fills
            // them; a new TimberInfo is returned in every case.
            XYZW MinPoint = new XYZW();
            XYZW maxPoint = new XYZW();
            mTree.NODE_GetBox(true, MinPoint, maxPoint);

            double vecMinX = MinPoint.GetX();
            double vecMinY = MinPoint.GetY();
            double vecMinZ = MinPoint.GetZ();

            double vecMaxX = maxPoint.GetX();
            double vecMaxY = maxPoint.GetY();
            double vecMaxZ = maxPoint.GetZ();

            Infos.studID = nodeId;
            Infos.length = vecMaxX - vecMinX;
            Infos.width = vecMaxY - vecMinY; ;
            Infos.height = vecMaxZ - vecMinZ;

            return Infos;
        }
        /// <summary>
        /// Returns the record built by GetTimberInfos for nodeIDs; MachineNumber takes no part in
        /// the result.
        /// </summary>
        public TimberInfo TimberValues(int nodeIDs, int MachineNumber)
        {
            int StudID = nodeIDs;
            TimberInfo timber = GetTimberInfos(StudID);
            if (timber == null)
            {
                return null;
            }
            return timber;
        }

        /// <summary>
        /// Reads the current plate polygon of nodeID and stores its vertex count and two rounded Y
        /// values in mcountpoly, mY1 and mY2. It returns with the fields untouched when the node
        /// cannot be made current or no polygon comes back.
        /// </summary>
        public void CreateMeasureInfos(int nodeID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(nodeID)) return;
                PolygonW poly = mTree.PLATE_GetPolygon(-1);
                if (poly == null) return;

                int cntPoints = poly.Count;

                mcountpoly = cntPoints;

                // The reversal comes before the reads, so index 0 and Count - 3 refer to the
                // reversed vertex order; moving it would change which vertices supply mY1 and mY2.
                poly.ChangeSenseOfRotation();

                double vecMinZ = poly.Item(0).Y;
                // With fewer than three vertices this index is negative; any exception from it
                // ends in the catch block with mcountpoly already updated.
                double vecMaxZ = poly.Item(cntPoints - 3).Y;

                // Math.Round with one digit rounds exact midpoints to even, so 12.25 gives 12.2
                // and 12.75 gives 12.8.
                mY1 = System.Math.Round(vecMinZ, 1);
                mY2 = System.Math.Round(vecMaxZ, 1);

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Face planes of the node's solid, cloned before scaling by 0.01 to view scale; the five
        /// GetRefPlane methods pass face indices 5, 3, 2, 1 and 4.
        /// </summary>
        public EqPlane GetRefPlane_Bottom(int id)
        {
            return EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(id, 0, 5)) * 0.01;
        }
        public EqPlane GetRefPlane_Top(int id)
        {
            return EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(id, 0, 3)) * 0.01;
        }
        public EqPlane GetRefPlane_Left(int id)
        {
            // When no face plane comes back, or the node has one of the two listed machine
            // numbers, the plane is built from the node's ePlanLeft cut axis instead: it passes
            // through the axis origin and its normal is the normalised axis direction.
            EqPlane plane = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(id, 0, 2)) * 0.01;
            if (plane == null || mTree.NODE_GetMachineNumber(id) == 41010 || mTree.NODE_GetMachineNumber(id) == 80240)
            {
                FormularCut cut = new FormularCut(mTree, id, ePageTypes.ePlanLeft);
                EqRay axis = cut.GetAxis();
                return new EqPlane(axis.Org * 0.01, VecXYZ.Normalize(axis.Dir));
            }
            return plane;
        }
        public EqPlane GetRefPlane_Right(int id)
        {
            // Same fallback as GetRefPlane_Left, but the plane passes through axis.NewP2 instead
            // of axis.Org; both fallback planes share the normal axis.Dir, so they differ only in
            // position.
            EqPlane plane = EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(id, 0, 1)) * 0.01;
            if (plane == null || mTree.NODE_GetMachineNumber(id) == 41010 || mTree.NODE_GetMachineNumber(id) == 80240)
            {
                FormularCut cut = new FormularCut(mTree, id, ePageTypes.ePlanLeft);
                EqRay axis = cut.GetAxis();
                return new EqPlane(axis.NewP2 * 0.01, VecXYZ.Normalize(axis.Dir));
            }
            return plane;
        }
        public EqPlane GetRefPlane_Front(int id)
        {
            return EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(id, 0, 4)) * 0.01;
        }
        
        /// <summary>
        /// Finds the bottom-line points of a wall and one layer and writes mViewSillL, mViewBottomL
        /// and, when their rays exist, mViewLayerLeft, mViewLayerRight and mViewLayerTop. With
        /// timIds the planes come from the combined bounding box of those tessellated parts, and
        /// mLayerMin and mLayerMax are refreshed. With timIds null they come from the wall axis,
        /// the cut height and the reference planes of WallID and LayerID, and the layer range
        /// fields keep their old values.
        /// </summary>
        public void GetWallandLayerRays(int WallID, int LayerID, ChildWallView2D mchildview, longArrayW timIds, D3DSolidModel d3DModelCache)
        {
            try
            {
                // mWallAxis is replaced before any early return, so an empty timIds still leaves
                // the new wall axis stored.
                FormularCut cut = new FormularCut(mTree, WallID, ePageTypes.ePlanLeft);
                mWallAxis = cut.GetAxis();

                EqPlane WallTop;
                EqPlane Sill;
                EqPlane WallLeft;
                EqPlane WallRight;
                EqPlane LayerLeftPlane;
                EqPlane LayerFront;
                EqPlane LayerBottomPlane;

                //set all the rays here first
                if (timIds != null)
                {
                    if (timIds.Count == 0)
                        return;

                    // The box starts inverted at plus and minus 1e16 and is passed by ref to each
                    // GetBox call, so it accumulates over all found parts; if no part is found in
                    // the cache, the corners stay at those sentinels.
                    VecXYZ MinBoxl = new VecXYZ(1e16, 1e16, 1e16);
                    VecXYZ MaxBoxl = new VecXYZ(-1e16, -1e16, -1e16);

                    for (int i = 0; i < timIds.Count; i++)
                    {

                        MBaseObj xTess = d3DModelCache.FindTesselObj(timIds.ItemVal(i));

                        if (xTess != null)
                        {
                            xTess.GetBox(ref MinBoxl, ref MaxBoxl, false);
                        }
                    }

                    // Box corners are taken back to tree scale (times 100) before
                    // EqRay.SounderPoint maps them onto mWallAxis, because the axis comes from the
                    // tree.
                    mLayerMin = EqRay.SounderPoint(mWallAxis,(MinBoxl * 100));
                    mLayerMax = EqRay.SounderPoint(mWallAxis,(MaxBoxl * 100));

                    // Ordering is by distance from the axis origin, not by coordinate: with
                    // distances 500 and 120 the two points swap so mLayerMin is the one at 120.
                    // The window and socket range checks depend on this order.
                    if(mWallAxis.Org.GetDistanceTo(mLayerMin) > mWallAxis.Org.GetDistanceTo(mLayerMax)){
                        VecXYZ tmp = mLayerMin;
                        mLayerMin = mLayerMax;
                        mLayerMax = tmp;
                    }
                    // Scaled to view scale to build planes, then Z is replaced with the box's
                    // lowest and highest Z, which are already at view scale; the axis point only
                    // supplies X and Y.
                    mLayerMin *= 0.01;
                    mLayerMax *= 0.01;
                    mLayerMin.Z = MinBoxl.Z;
                    mLayerMax.Z = MaxBoxl.Z;

                    // WallTop and Sill are horizontal (normal 0, 0, 1) at the layer's top and
                    // bottom Z; WallLeft faces against the axis at the near end and WallRight
                    // along it at the far end. The three layer planes reuse these in this mode.
                    WallTop = new EqPlane(mLayerMax.X, mLayerMax.Y, mLayerMax.Z, 0, 0, 1);
                    Sill = new EqPlane(mLayerMax.X, mLayerMax.Y, mLayerMin.Z, 0, 0, 1);
                    WallLeft = new EqPlane(mLayerMin, VecXYZ.Normalize(mWallAxis.Dir * -1));
                    WallRight = new EqPlane(mLayerMax, VecXYZ.Normalize(mWallAxis.Dir));
                    LayerLeftPlane = WallLeft;
                    LayerFront = WallRight;
                    LayerBottomPlane = WallTop;

                    // Returned to tree scale so that mLayerMin and mLayerMax always hold
                    // tree-scale values; the range checks multiply Z by 0.01 before comparing with
                    // view-scale planes.
                    mLayerMin *= 100;
                    mLayerMax *= 100;
                }
                else
                {
                    // Without parts, the top plane sits cut.sizeZ above the axis origin and the
                    // sill at the origin, both scaled by 0.01: an origin at Z 0 with sizeZ 250
                    // puts WallTop at Z 2.5 and Sill at Z 0.
                    WallTop = new EqPlane(mWallAxis.Org.X *0.01, mWallAxis.Org.Y * 0.01, (mWallAxis.Org.Z + cut.sizeZ) * 0.01, 0, 0, 1);
                    Sill = new EqPlane(mWallAxis.Org.X * 0.01, mWallAxis.Org.Y * 0.01, mWallAxis.Org.Z * 0.01, 0, 0, 1);
                    WallLeft = GetRefPlane_Left(WallID);
                    WallRight = GetRefPlane_Right(WallID);
                    LayerLeftPlane = GetRefPlane_Left(LayerID);
                    LayerFront = GetRefPlane_Front(LayerID);
                    LayerBottomPlane = GetRefPlane_Bottom(LayerID);
                }

                // bottomLayer and sillLayer intersect the same two planes in opposite argument
                // order; the first feeds mViewSillL and the second mViewBottomL.
                EqRay bottomLayer = EqPlane.GetInterRay(WallLeft, Sill);
                EqRay wallTopLayer = EqPlane.GetInterRay(WallLeft, WallTop);
                mViewSillL = new VecXY(mchildview.mMatPartialView.MultPoint(bottomLayer.Org));
                EqRay sillLayer = EqPlane.GetInterRay(Sill, WallLeft);
                EqRay WallSilllLayer = EqPlane.GetInterRay(Sill, WallRight);
                mViewBottomL = new VecXY(mchildview.mMatPartialView.MultPoint(sillLayer.Org));
                EqRay lleftLayer = EqPlane.GetInterRay(LayerLeftPlane, Sill);
                EqRay rleftLayer = EqPlane.GetInterRay(LayerFront, Sill);
                // If LayerFront does not meet the sill, the edge is taken from LayerFront against
                // LayerLeftPlane and moved down to the Z of the left layer point so both layer
                // points lie on the same bottom line.
                if (rleftLayer == null)
                {
                    rleftLayer = EqPlane.GetInterRay(LayerFront, LayerLeftPlane);
                    if (rleftLayer != null)
                    {
                        rleftLayer.Org.Z = lleftLayer.Org.Z;
                    }
                }
                EqRay LayerUp = null;
                // LayerUp stays null when no bottom plane exists, and mViewLayerTop then keeps its
                // earlier value.
                if (LayerBottomPlane != null)
                {
                    LayerUp = EqPlane.GetInterRay(LayerLeftPlane, LayerBottomPlane);
                }
                // Each layer field is written only when its ray exists; otherwise the value from a
                // previous call remains.
                if (lleftLayer != null)
                    mViewLayerLeft = new VecXY(mchildview.mMatPartialView.MultPoint(lleftLayer.Org));
                if (rleftLayer != null)
                    mViewLayerRight = new VecXY(mchildview.mMatPartialView.MultPoint(rleftLayer.Org));
                if (LayerUp != null)
                    mViewLayerTop = new VecXY(mchildview.mMatPartialView.MultPoint(LayerUp.Org));
                
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }

        /// <summary>
        /// Beam-ceiling variant: instead of plane intersections it works on the 2D bounding box of
        /// obj2D (view scale), enlarged to the ceiling height and the wall cut width. It writes the
        /// outline points from that box and the layer points from a copy moved inward by the most
        /// negative layer offsets. It also fills one point per layer into LayerTop, LayerBottom,
        /// LayerLeft and LayerRight. A null obj2D or beamCeiling returns before any field is
        /// written.
        /// </summary>
        public void GetWallandLayerRays(int WallID, int LayerID, ChildWallView2D mchildview, longArrayW timIds, IBeamCeiling beamCeiling, D3DSolidModel d3DModelCache, Obj2DList obj2D, NCTreeStructW tree)
        {
            try
            {
                if (obj2D == null)
                    return;

                RectangleXY rect = obj2D.GetBox();
                // A box whose right edge rounds to 0 lies left of the origin and is mirrored in X:
                // with min.X -3.0 and max.X 0.0, the new max.X is 3.0 and the new min.X is 0.0. Y
                // is untouched.
                if (System.Math.Round(rect.mPointMax.X) == 0)
                {
                    double temp = rect.mPointMax.X;
                    rect.mPointMax = new VecXY(-rect.mPointMin.X,rect.mPointMax.Y);
                    rect.mPointMin = new VecXY(temp,rect.mPointMin.Y);
                }

                if (beamCeiling == null)
                    return;
                // The fourth point of beamCeiling.Points gives the target height at tree scale,
                // compared with the box height times 100. With maxY 250 and a box 2.0 high, pointY
                // is 200 and moveY 0.5.
                double maxY = beamCeiling.Points[3].Y;
                double pointY = rect.Height * 100;
                
                if (pointY < maxY)
                {
                    double moveY = (maxY - pointY) * 0.01;

                    // The box grows upward unless its top already equals the target when both are
                    // rounded to three digits; in that case it grows downward. With Top 2.0
                    // against 250, the values differ and mPointMax.Y rises by 0.5.
                    if (System.Math.Round(rect.Top * 100, 3) != System.Math.Round(maxY, 3))
                    {
                        rect.mPointMax.Y += moveY;
                    }
                    else
                    {
                        rect.mPointMin.Y -= moveY;
                    }
                    
                }

                // The cut is built with the adjusted box height times 100, so the height padding
                // must happen before this line; its axis replaces mWallAxis.
                FormularCut cut = new FormularCut(tree, WallID, ePageTypes.ePlanLeft, rect.Height * 100);
                mWallAxis = cut.GetAxis();

                // Same padding in X against the cut width: a 3.0 wide box is 300 against a sizeX
                // of 320, so moveX is 0.2 and the right edge moves out unless Right times 100
                // equals sizeX exactly. This comparison uses no rounding, unlike the height check.
                double realWidth = (rect.mPointMax.X - rect.mPointMin.X) * 100;
                if (realWidth < cut.sizeX)
                {
                    double moveX = (cut.sizeX - realWidth) * 0.01;
                    if (rect.Right * 100 != cut.sizeX)
                    {
                        rect.mPointMax.X += moveX;
                    }
                    else
                    {
                        rect.mPointMin.X -= moveX;
                    }
                }

                // Both branches build the same two planes from the box; only the timIds branch
                // refreshes mLayerMin and mLayerMax, by the same steps as the first overload, and
                // an empty timIds returns here.
                EqPlane WallTop;
                EqPlane Sill;

                //set all the rays here first
                if (timIds != null)
                {
                    if (timIds.Count == 0)
                        return;

                    VecXYZ MinBoxl = new VecXYZ(1e16, 1e16, 1e16);
                    VecXYZ MaxBoxl = new VecXYZ(-1e16, -1e16, -1e16);

                    for (int i = 0; i < timIds.Count; i++)
                    {

                        MBaseObj xTess = d3DModelCache.FindTesselObj(timIds.ItemVal(i));

                        if (xTess != null)
                        {
                            xTess.GetBox(ref MinBoxl, ref MaxBoxl, false);
                        }
                    }

                    mLayerMin = EqRay.SounderPoint(mWallAxis, (MinBoxl * 100));
                    mLayerMax = EqRay.SounderPoint(mWallAxis, (MaxBoxl * 100));

                    if (mWallAxis.Org.GetDistanceTo(mLayerMin) > mWallAxis.Org.GetDistanceTo(mLayerMax))
                    {
                        VecXYZ tmp = mLayerMin;
                        mLayerMin = mLayerMax;
                        mLayerMax = tmp;
                    }
                    mLayerMin *= 0.01;
                    mLayerMax *= 0.01;
                    mLayerMin.Z = MinBoxl.Z;
                    mLayerMax.Z = MaxBoxl.Z;

                    WallTop = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ + rect.Height, 0, 0, 1);
                    Sill = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ, 0, 0, 1);

                    mLayerMin *= 100;
                    mLayerMax *= 100;
                }
                else
                {
                    WallTop = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ + rect.Height, 0, 0, 1);
                    Sill = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ, 0, 0, 1);
                }

                // m_Box takes the padded corners of rect and then receives the layer offsets,
                // while rect keeps the outline used for the wall points below.
                RectangleXY m_Box = obj2D.GetBox();
                m_Box.mPointMax = rect.mPointMax;
                m_Box.mPointMin = rect.mPointMin;

                if (beamCeiling != null)
                {
                    LayerLeft = new List<VecXY>();
                    LayerRight = new List<VecXY>();
                    LayerBottom = new List<VecXY>();
                    LayerTop = new List<VecXY>();

                    // Each side starts at 0 and takes the minimum over all layers, so only
                    // negative offsets count; if every offset is zero or positive the box keeps
                    // its size. OffsetsXY is read as [0] bottom, [1] top, [2] left, [3] right.
                    double top = 0;
                    double bottom = 0;
                    double left = 0;
                    double right = 0;

                    for (int i = 0; i < beamCeiling.List.Count; i++)
                    {
                        ILayerParams layer = beamCeiling.List[i];
                        top = System.Math.Min(top, layer.OffsetsXY[1]);
                        bottom = System.Math.Min(bottom, layer.OffsetsXY[0]);
                        left = System.Math.Min(left, layer.OffsetsXY[2]);
                        right = System.Math.Min(right, layer.OffsetsXY[3]);
                    }

                    // The signs move each side inward for negative offsets: a top value of -12
                    // lowers Top by 0.12, and a bottom value of -8 raises Bottom by 0.08.
                    m_Box.Top += top * 0.01;
                    m_Box.Bottom += -bottom * 0.01;
                    m_Box.Left += -left * 0.01;
                    m_Box.Right += right * 0.01;

                    // Each layer point lies its own offset beyond the shrunk box edge, with the
                    // same sign rules; top and bottom points use the box's minimum X, and left and
                    // right points its minimum Y.
                    for (int i = 0; i < beamCeiling.List.Count; i++)
                    {
                        ILayerParams layer = beamCeiling.List[i];

                        LayerTop.Add(new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.mPointMin.X, m_Box.Top + layer.OffsetsXY[1] * 0.01)));
                        LayerBottom.Add(new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.mPointMin.X, m_Box.Bottom + -layer.OffsetsXY[0] * 0.01)));
                        LayerLeft.Add(new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.Left + -layer.OffsetsXY[2] * 0.01, m_Box.mPointMin.Y)));
                        LayerRight.Add(new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.Right + layer.OffsetsXY[3] * 0.01, m_Box.mPointMin.Y)));

                    }

                }

                // Wall outline points come from rect, layer points from m_Box; mViewBottom and
                // mViewLeftBottom are mapped from the same corner, so they are equal.
                mViewSillL = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin));
                mViewBottom = new VecXY(mchildview.mMatPartialView.MultPoint(rect.Left, rect.Bottom));
                mViewLeft = new VecXY(mchildview.mMatPartialView.MultPoint(rect.Left, rect.mPointMin.Y));
                mViewLeftTop = new VecXY(mchildview.mMatPartialView.MultPoint(rect.Left, rect.Top));
                mViewLeftBottom = new VecXY(mchildview.mMatPartialView.MultPoint(rect.Left, rect.Bottom));
                mViewRight = new VecXY(mchildview.mMatPartialView.MultPoint(rect.Right, rect.mPointMin.Y));
                mViewTop = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin.X, rect.Top));
                mViewBottomL = new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.Left, m_Box.Bottom));

                mViewLayerLeft = new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.Left, m_Box.mPointMin.Y));
                mViewLayerRight = new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.Right, m_Box.mPointMin.Y));
                mViewLayerTop = new VecXY(mchildview.mMatPartialView.MultPoint(m_Box.mPointMin.X, m_Box.Top));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }
        /// <summary>
        /// Ceiling variant of the beam-ceiling method, using the 2D objects of a partial drawing.
        /// It applies the same mirroring and layer offsets, but no height or width padding. Layer
        /// points and the layer box are mapped with the drawing's own transform where the wall
        /// version uses the child view matrix. At the end, the outline points are moved so
        /// mViewSillL lands on the transformed box corner realPoint, and the layer points so
        /// mViewBottomL lands on realPoint2. When rotate is set, the maximum X corner takes the
        /// place of the Right edge for the right points, and Right takes the place of Top for
        /// LayerTop.
        /// </summary>
        public void GetCeilingandLayerRays(int WallID, int LayerID, ChildWallView2D mchildview, longArrayW timIds, IBeamCeiling beamCeiling, D3DSolidModel d3DModelCache, D2DPartialGraphics partial, NCTreeStructW tree, bool rotate)
        {
            try
            {
                if (partial == null || partial.Objs2D == null)
                    return;

                RectangleXY rect = partial.Objs2D.GetBox();

                // realPoint is taken before the mirroring below, so it is the transformed lower
                // corner of the box as it comes from the drawing; the final alignment uses it as
                // the anchor for the outline points.
                VecXYZ realPoint = partial.mTransMatrix.MultPoint(rect.mPointMin);
                VecXYZ realPoint1 = partial.mTransMatrix.MultPoint(rect.mPointMax);
                if (System.Math.Round(rect.mPointMax.X) == 0)
                {
                    double temp = rect.mPointMax.X;
                    rect.mPointMax = new VecXY(-rect.mPointMin.X, rect.mPointMax.Y);
                    rect.mPointMin = new VecXY(temp, rect.mPointMin.Y);
                }

                if (beamCeiling == null)
                    return;

                // Only mWallAxis comes from this cut; unlike the wall variant, the box size is not
                // compared with it.
                FormularCut cut = new FormularCut(tree, WallID, ePageTypes.ePlanLeft, rect.Height * 100);
                mWallAxis = cut.GetAxis();

                EqPlane Sill;
                EqPlane WallTop;

                //set all the rays here first
                if (timIds != null)
                {
                    if (timIds.Count == 0)
                        return;

                    VecXYZ MinBoxl = new VecXYZ(1e16, 1e16, 1e16);
                    VecXYZ MaxBoxl = new VecXYZ(-1e16, -1e16, -1e16);

                    for (int i = 0; i < timIds.Count; i++)
                    {

                        MBaseObj xTess = d3DModelCache.FindTesselObj(timIds.ItemVal(i));

                        if (xTess != null)
                        {
                            xTess.GetBox(ref MinBoxl, ref MaxBoxl, false);
                        }
                    }

                    mLayerMin = EqRay.SounderPoint(mWallAxis, (MinBoxl * 100));
                    mLayerMax = EqRay.SounderPoint(mWallAxis, (MaxBoxl * 100));

                    if (mWallAxis.Org.GetDistanceTo(mLayerMin) > mWallAxis.Org.GetDistanceTo(mLayerMax))
                    {
                        VecXYZ tmp = mLayerMin;
                        mLayerMin = mLayerMax;
                        mLayerMax = tmp;
                    }
                    mLayerMin *= 0.01;
                    mLayerMax *= 0.01;
                    mLayerMin.Z = MinBoxl.Z;
                    mLayerMax.Z = MaxBoxl.Z;

                    WallTop = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ + rect.Height, 0, 0, 1);
                    Sill = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ, 0, 0, 1);

                    mLayerMin *= 100;
                    mLayerMax *= 100;
                }
                else
                {
                    WallTop = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ + rect.Height, 0, 0, 1);
                    Sill = new EqPlane(rect.mPointMin.X, rect.mPointMin.Y, rect.minZ, 0, 0, 1);
                }

                // A second box from the same objects is transformed before its corners are
                // overwritten, so realPoint2 and realPoint3 use the unmirrored corners.
                RectangleXY m_Box = partial.Objs2D.GetBox();

                VecXYZ realPoint2 = partial.mTransMatrix.MultPoint(m_Box.mPointMin);
                VecXYZ realPoint3 = partial.mTransMatrix.MultPoint(m_Box.mPointMax);

                m_Box.mPointMax = rect.mPointMax;
                m_Box.mPointMin = rect.mPointMin;

                if (beamCeiling != null)
                {
                    LayerLeft = new List<VecXY>();
                    LayerRight = new List<VecXY>();
                    LayerBottom = new List<VecXY>();
                    LayerTop = new List<VecXY>();

                    double top = 0;
                    double bottom = 0;
                    double left = 0;
                    double right = 0;

                    for (int i = 0; i < beamCeiling.List.Count; i++)
                    {
                        ILayerParams layer = beamCeiling.List[i];
                        top = System.Math.Min(top, layer.OffsetsXY[1]);
                        bottom = System.Math.Min(bottom, layer.OffsetsXY[0]);
                        left = System.Math.Min(left, layer.OffsetsXY[2]);
                        right = System.Math.Min(right, layer.OffsetsXY[3]);
                    }

                    m_Box.Top += top * 0.01;
                    m_Box.Bottom += -bottom * 0.01;
                    m_Box.Left += -left * 0.01;
                    m_Box.Right += right * 0.01;


                    // Top and bottom layer points take X from realPoint2 and only Y from the child
                    // view matrix.
                    for (int i = 0; i < beamCeiling.List.Count; i++)
                    {
                        ILayerParams layer = beamCeiling.List[i];
                        if (rotate)
                        {
                            LayerTop.Add(new VecXY(realPoint2.X, mchildview.mMatPartialView.MultPoint(m_Box.mPointMin.X, m_Box.Right + layer.OffsetsXY[1] * 0.01).Y));
                        }
                        else
                        {
                            LayerTop.Add(new VecXY(realPoint2.X, mchildview.mMatPartialView.MultPoint(m_Box.mPointMin.X, m_Box.Top + layer.OffsetsXY[1] * 0.01).Y));
                        }

                        LayerBottom.Add(new VecXY(realPoint2.X, mchildview.mMatPartialView.MultPoint(m_Box.mPointMin.X, m_Box.Bottom + -layer.OffsetsXY[0] * 0.01).Y));
                        
                        // The offset alone is mapped (not box edge plus offset), and the matrix's
                        // M41 term is subtracted from the result, leaving the mapped offset in X;
                        // that is added to realPoint2.X for left points and realPoint3.X for right
                        // points.
                        VecXYZ tempLL = mchildview.mMatPartialView.MultPoint(-layer.OffsetsXY[2] * 0.01, m_Box.mPointMin.Y);
                        LayerLeft.Add(new VecXY(realPoint2.X + (tempLL.X - mchildview.mMatPartialView.M41), tempLL.Y));
                        VecXYZ tempLR = mchildview.mMatPartialView.MultPoint(layer.OffsetsXY[3] * 0.01, m_Box.mPointMin.Y);
                        LayerRight.Add(new VecXY(realPoint3.X + (tempLR.X - mchildview.mMatPartialView.M41), tempLR.Y));

                    }

                }


                // Outline points are first mapped with the child view matrix and then aligned to
                // realPoint below, while the layer points use partial.mTransMatrix directly.
                mViewSillL = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin));
                mViewBottom = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin.X, rect.Bottom));
                mViewLeft = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin.X, rect.mPointMin.Y));
                mViewLeftTop = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin.X, rect.Top));
                mViewLeftBottom = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin.X, rect.Bottom));
                
                if (rotate)
                {
                    mViewRight = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMax.X, rect.mPointMin.Y));
                }
                else
                {
                    mViewRight = new VecXY(mchildview.mMatPartialView.MultPoint(rect.Right, rect.mPointMin.Y));
                }
                mViewTop = new VecXY(mchildview.mMatPartialView.MultPoint(rect.mPointMin.X, rect.Top));
                mViewBottomL = new VecXY(partial.mTransMatrix.MultPoint(m_Box.mPointMin.X, m_Box.Bottom));

                mViewLayerLeft = new VecXY(partial.mTransMatrix.MultPoint(m_Box.mPointMin.X, m_Box.mPointMin.Y));

                if (rotate)
                {
                    mViewLayerRight = new VecXY(partial.mTransMatrix.MultPoint(m_Box.mPointMax.X, m_Box.mPointMin.Y));
                }
                else
                {
                    mViewLayerRight = new VecXY(partial.mTransMatrix.MultPoint(m_Box.Right, m_Box.mPointMin.Y));
                }
                mViewLayerTop = new VecXY(partial.mTransMatrix.MultPoint(m_Box.mPointMin.X, m_Box.Top));

                // Differences within 0.0001 are ignored; otherwise the gap is subtracted from all
                // seven outline points, keeping their spacing. For example mViewSillL.X 5.2
                // against realPoint.X 5.0 gives move 0.2, and each X drops by 0.2. Both branches
                // do the same subtraction, for positive and negative gaps.
                if (mViewSillL.X - realPoint.X > 0.0001)
                {
                    double move = mViewSillL.X - realPoint.X;
                    mViewSillL.X -= move;
                    mViewBottom.X -= move;
                    mViewLeft.X -= move;
                    mViewLeftTop.X -= move;
                    mViewLeftBottom.X -= move;
                    mViewRight.X -= move;
                    mViewTop.X -= move;
                }
                else if (mViewSillL.X - realPoint.X < -0.0001)
                {
                    double move = mViewSillL.X - realPoint.X;
                    mViewSillL.X -= move;
                    mViewBottom.X -= move;
                    mViewLeft.X -= move;
                    mViewLeftTop.X -= move;
                    mViewLeftBottom.X -= move;
                    mViewRight.X -= move;
                    mViewTop.X -= move;
                }

                // Same alignment in Y for the outline points.
                if (mViewSillL.Y - realPoint.Y > 0.0001)
                {
                    double move = mViewSillL.Y - realPoint.Y;
                    mViewSillL.Y -= move;
                    mViewBottom.Y -= move;
                    mViewLeft.Y -= move;
                    mViewLeftTop.Y -= move;
                    mViewLeftBottom.Y -= move;
                    mViewRight.Y -= move;
                    mViewTop.Y -= move;
                }
                else if (mViewSillL.Y - realPoint.Y < -0.0001)
                {
                    double move = mViewSillL.Y - realPoint.Y;
                    mViewSillL.Y -= move;
                    mViewBottom.Y -= move;
                    mViewLeft.Y -= move;
                    mViewLeftTop.Y -= move;
                    mViewLeftBottom.Y -= move;
                    mViewRight.Y -= move;
                    mViewTop.Y -= move;
                }

                // The layer group (mViewBottomL and the three layer points) is aligned to
                // realPoint2 in the same way; the four Layer lists are not moved.
                if (mViewBottomL.X - realPoint2.X > 0.0001)
                {
                    double move = mViewBottomL.X - realPoint2.X;
                    mViewBottomL.X -= move;
                    mViewLayerLeft.X -= move;
                    mViewLayerRight.X -= move;
                    mViewLayerTop.X -= move;
                }
                else if (mViewBottomL.X - realPoint2.X < -0.0001)
                {
                    double move = mViewBottomL.X - realPoint2.X;
                    mViewBottomL.X -= move;
                    mViewLayerLeft.X -= move;
                    mViewLayerRight.X -= move;
                    mViewLayerTop.X -= move;
                }

                if (mViewBottomL.Y - realPoint2.Y > 0.0001)
                {
                    double move = mViewBottomL.Y - realPoint2.Y;
                    mViewBottomL.Y -= move;
                    mViewLayerLeft.Y -= move;
                    mViewLayerRight.Y -= move;
                    mViewLayerTop.Y -= move;
                }
                else if (mViewBottomL.Y - realPoint2.Y < -0.0001)
                {
                    double move = mViewBottomL.Y - realPoint2.Y;
                    mViewBottomL.Y -= move;
                    mViewLayerLeft.Y -= move;
                    mViewLayerRight.Y -= move;
                    mViewLayerTop.Y -= move;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }

        /// <summary>
        /// Maps the intersection of the node's top-page plane and left-side-page plane, both taken
        /// at offset 0, to mViewBottom. Nodes with the four listed machine numbers return without
        /// change, as do nodes that cannot be made current or whose planes do not meet.
        /// </summary>
        public void GetRaysOnGround(ChildWallView2D childview, int machineNumber, int nodeID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(nodeID)) return;
                if (machineNumber == 10123) return;
                if (machineNumber == 10122) return;
                if (machineNumber == 10125) return;
                if (machineNumber == 10130) return;

                FormularCut cutTop = new FormularCut(mTree, nodeID, ePageTypes.ePlanTop);
                FormularCut cutLeft = new FormularCut(mTree, nodeID, ePageTypes.ePlanLeftSide);

                EqPlane TopPlane = cutTop.GetPlaneXY(0) * 0.01;
                EqPlane LeftPlane = cutLeft.GetPlaneXY(0) * 0.01;

                EqRay LeftTopLayer = EqPlane.GetInterRay(TopPlane, LeftPlane);

                if (LeftTopLayer == null)
                    return;

                mViewBottom = new VecXY(childview.mMatPartialView.MultPoint(LeftTopLayer.Org));

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Finds the two side points of an opening on the bottom line, plain and widened by
        /// enlargeLeft and enlargeRight (tree scale). The side planes sit at 0.5 and 1.5 times
        /// sizeX of the opening's cut, one width apart: with sizeX 100 and enlargeLeft 10 they are
        /// at 50 and 150, and the widened left plane at 40. The base plane is at half sizeZ.
        /// </summary>
        public void GetWindowRaysOnGround(ChildWallView2D childview, int actID, double enlargeLeft = 0, double enlargeRight = 0)
        {
            try
            {
                EqPlane leftPlane = null;
                EqPlane rightPlane = null;
                EqPlane bottomPlane = null;

                

                FormularCut actCut = new FormularCut(mTree, actID, ePageTypes.ePlanLeft);
                leftPlane = actCut.GetPlaneYZ(actCut.sizeX * 0.5) * 0.01;
                EqPlane leftLargePlane = actCut.GetPlaneYZ(actCut.sizeX * 0.5 - enlargeLeft) * 0.01;
                rightPlane = actCut.GetPlaneYZ(actCut.sizeX * 1.5) * 0.01;
                EqPlane rightLargePlane = actCut.GetPlaneYZ(actCut.sizeX * 1.5 + enlargeRight) * 0.01;
                bottomPlane = actCut.GetPlaneXY(actCut.sizeZ * 0.5) * 0.01;


                EqRay sillLayer, wallSill;
                // check if the args isn't empty.
                if (mLayerMax != null && mLayerMin != null && mWallAxis != null)
                {
                    // Only reached when a layer method has run; clearing here means a rejected
                    // opening leaves both points null.
                    mViewLeft = mViewRight = null;
                    // check if in the up down of the wall.
                    if (bottomPlane.P.Z + actCut.sizeZ * 0.01 < (mLayerMin.Z * 0.01) || bottomPlane.P.Z > (mLayerMax.Z * 0.01))
                        return;
                    // if yes, check if in the left to the right.
                    // check if in the left of the wall.
                    VecXYZ LayerLeftPoint = EqRay.SounderPoint(mWallAxis, (leftPlane.P * 100));
                    // Plane points go back to tree scale so they can be compared with the
                    // tree-scale axis and layer ends.
                    VecXYZ LayerRigthPoint = EqRay.SounderPoint(mWallAxis, (rightPlane.P * 100));

                    // Both sides must lie between the layer ends measured from the axis origin:
                    // with mLayerMin at 100 and mLayerMax at 600, sides at 80 and 180 return
                    // because 80 is below 100.
                    if ((mWallAxis.Org.GetDistanceTo(LayerLeftPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                      || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                        || mWallAxis.Org.GetDistanceTo(LayerLeftPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)
                        || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)))
                        return;
                }
                //get the interval rays in rough and enlarged
                sillLayer = EqPlane.GetInterRay(leftPlane, bottomPlane);
                // The plain points are written before the widened rays are computed, so a failed
                // widened ray still leaves mViewLeft and mViewRight set.
                wallSill = EqPlane.GetInterRay(rightPlane, bottomPlane);
                //if rough is null, It means that the window is not inside the wall,so we don't need to display these rays
                if (sillLayer == null)
                    return;
                mViewLeft = new VecXY(childview.mMatPartialView.MultPoint(sillLayer.Org));
                if (wallSill == null)
                    return;
                mViewRight = new VecXY(childview.mMatPartialView.MultPoint(wallSill.Org));

                sillLayer = EqPlane.GetInterRay(leftLargePlane, bottomPlane);
                wallSill = EqPlane.GetInterRay(rightLargePlane, bottomPlane);
                //if largel is null, It means that the window is not inside the wall,so we don't need to display these rays
                if (sillLayer == null)
                    return;
                mViewLeftEnlarge = new VecXY(childview.mMatPartialView.MultPoint(sillLayer.Org));
                if (wallSill == null)
                    return;
                mViewRightEnlarge = new VecXY(childview.mMatPartialView.MultPoint(wallSill.Org));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Socket variant of the bottom-line method; the side planes come from the polygon's X
        /// extent instead of the cut width. half is half the width, the left plane sits at the
        /// centre and the right plane one width beyond it: X from 20 to 60 gives half 20, left at
        /// 40, right at 80. Range checks and writes match GetWindowRaysOnGround, without widened
        /// points.
        /// </summary>
        public void GetSocketRaysOnGround(ChildWallView2D childview, int actID)
        {
            try
            {
                EqPlane leftPlane = null;
                EqPlane rightPlane = null;
                EqPlane bottomPlane = null;

                

                PolygonW actPoly = mTree.PLATE_GetPolygon(actID);
                double minPoly_X = actPoly.Get_Xmin();
                double maxPoly_X = actPoly.Get_Xmax();
                double temp_X = (maxPoly_X - minPoly_X) * 0.5;

                FormularCut actCut = new FormularCut(mTree, actID, ePageTypes.ePlanLeft);
                leftPlane = actCut.GetPlaneYZ((minPoly_X + temp_X)) * 0.01;
                rightPlane = actCut.GetPlaneYZ((maxPoly_X + temp_X)) * 0.01;
                bottomPlane = actCut.GetPlaneXY(actCut.sizeZ * 0.5) * 0.01;

                EqRay sillLayer, wallSill;
                // check if the args isn't empty.
                if (mLayerMax != null && mLayerMin != null && mWallAxis != null)
                {
                    mViewLeft = mViewRight = null;
                    // check if in the up down of the wall.
                    if (bottomPlane.P.Z + actCut.sizeZ * 0.01 < (mLayerMin.Z * 0.01) || bottomPlane.P.Z > (mLayerMax.Z * 0.01))
                        return;
                    // if yes, check if in the left to the right.
                    // check if in the left of the wall.
                    VecXYZ LayerLeftPoint = EqRay.SounderPoint(mWallAxis, (leftPlane.P * 100));
                    VecXYZ LayerRigthPoint = EqRay.SounderPoint(mWallAxis, (rightPlane.P * 100));

                    if ((mWallAxis.Org.GetDistanceTo(LayerLeftPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                      || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                        || mWallAxis.Org.GetDistanceTo(LayerLeftPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)
                        || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)))
                        return;
                }
                sillLayer = EqPlane.GetInterRay(leftPlane, bottomPlane);
                wallSill = EqPlane.GetInterRay(rightPlane, bottomPlane);
                if (sillLayer == null)
                    return;
                mViewLeft = new VecXY(childview.mMatPartialView.MultPoint(sillLayer.Org));

                if (wallSill == null)
                    return;
                mViewRight = new VecXY(childview.mMatPartialView.MultPoint(wallSill.Org));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Finds roof-section points for the node from planes of its ePlanBottom cut: bottom and
        /// top at Z 0 and sizeZ, start and end at X 0 and sizeX. Which points are written depends
        /// on machineNumber, and a number outside the listed groups changes nothing.
        /// </summary>
        public void GetRaysOnVertical(ChildWallView2D childview, int machineNumber, int nodeID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(nodeID)) return;

                double top = 0, bottom = 0;

                FormularCut cutLeft = new FormularCut(mTree, nodeID, ePageTypes.ePlanBottom);

                EqPlane leftPlane = cutLeft.GetPlaneXY(0) * 0.01;
                EqPlane leftSummerPlane = cutLeft.GetPlaneXY(cutLeft.sizeZ) * 0.01;

                EqPlane leftPfettenPlane = cutLeft.GetPlaneYZ(0) * 0.01;
                EqPlane RightPfettenPlane = cutLeft.GetPlaneYZ(0) * 0.01;
                EqPlane leftPfettenEndPlane = cutLeft.GetPlaneYZ(cutLeft.sizeX) * 0.01;
                EqPlane rightPfettenEndPlane = cutLeft.GetPlaneYZ(cutLeft.sizeX) * 0.01;

                // This group writes only mViewWindowTop, from the top plane and the start plane.
                if (machineNumber == 10125 || machineNumber == 10130)
                {
                    //Summer Rays
                    EqRay WindowTopLayer = EqPlane.GetInterRay(leftSummerPlane, leftPfettenPlane);

                    if (WindowTopLayer == null)
                        return;

                    mViewWindowTop = new VecXY(childview.mMatPartialView.MultPoint(WindowTopLayer.Org));
                }

                // Child nodes carrying a "Win" value give the end angles: a child whose X movement
                // is below half the node's LX sets top, one above sets bottom, one exactly at the
                // middle is skipped, and the last match wins. NODE_ParameterGet reads the current
                // node, so nodeID is made current again before LX is read.
                if (machineNumber == 10123 || machineNumber == 10122 || machineNumber == 10127)
                {
                    longArrayW treeIDs = mTree.BOUGH_GetTreeIDArray(nodeID, 100, 100);
                    mTree.NODE_SetAsCurrent(nodeID);

                    double tbMiddle = mTree.NODE_ParameterGet("LX").dVal * 0.5;
                    int num = treeIDs.Count;
                    for (int i = 0; i < num; i++)
                    {
                        int pfettenID = treeIDs.ItemVal(i);
                        mTree.NODE_SetAsCurrent(pfettenID);

                        double nodeMX = mTree.NODE_MovementGet(0).dValX;
                        ParameterW beaverWinPara = mTree.NODE_ParameterGet("Win");
                        if (beaverWinPara != null && tbMiddle > nodeMX)
                        {
                            top = beaverWinPara.dVal;
                            mangle = top;
                        }
                        else if (beaverWinPara != null && tbMiddle < nodeMX)
                        {
                            bottom = beaverWinPara.dVal;
                        }
                    }

                    double tempTop = 0, tempBottom = 0;
                    // An angle of 0 counts as unset, and exactly 90 moves no plane. Otherwise the
                    // shift is sizeZ times the tangent of minus the angle's distance from 90: top
                    // 60 with sizeZ 20 gives tan(-30°) times 20, about -11.55, placing the plane
                    // at X 11.55. Below 90 the top value moves RightPfettenPlane, above 90 it
                    // moves leftPfettenPlane.
                    if (top != 0 && top < 90)
                    {
                        tempTop = System.Math.Tan(-1 * System.Math.PI * System.Math.Abs(90 - top) / 180);
                        double moveTop = cutLeft.sizeZ * tempTop;
                        RightPfettenPlane = cutLeft.GetPlaneYZ(-moveTop) * 0.01;
                    }
                    if (top != 0 && top > 90)
                    {
                        tempTop = System.Math.Tan(-1 * System.Math.PI * System.Math.Abs(90 - top) / 180);
                        double moveTop = cutLeft.sizeZ * tempTop;
                        leftPfettenPlane = cutLeft.GetPlaneYZ(-moveTop) * 0.01;
                    }
                    // The bottom angle works the same way from the far end: bottom 60 with sizeX
                    // 300 and sizeZ 20 puts the end plane at about 288.45. Below 90 it moves
                    // leftPfettenEndPlane, above 90 rightPfettenEndPlane.
                    if (bottom != 0 && bottom < 90)
                    {
                        tempBottom = System.Math.Tan(-1 * System.Math.PI * System.Math.Abs(90 - bottom) / 180);
                        double moveBottom = cutLeft.sizeZ * tempBottom;
                        leftPfettenEndPlane = cutLeft.GetPlaneYZ(cutLeft.sizeX + moveBottom) * 0.01;
                    }
                    if (bottom != 0 && bottom > 90)
                    {
                        tempBottom = System.Math.Tan(-1 * System.Math.PI * System.Math.Abs(90 - bottom) / 180);
                        double moveBottom = cutLeft.sizeZ * tempBottom;
                        rightPfettenEndPlane = cutLeft.GetPlaneYZ(cutLeft.sizeX + moveBottom) * 0.01;
                    }
                    // Each point pairs a horizontal plane with one start or end plane; writing
                    // stops at the first missing ray, so the later fields keep their old values.
                    EqRay leftLayerBottom = EqPlane.GetInterRay(leftPlane, leftPfettenPlane);
                    EqRay LeftLayerTop = EqPlane.GetInterRay(leftSummerPlane, RightPfettenPlane);
                    EqRay rightWallTop = EqPlane.GetInterRay(leftSummerPlane, leftPfettenEndPlane);
                    EqRay rightWallBottom = EqPlane.GetInterRay(leftPlane, rightPfettenEndPlane);

                    if (leftLayerBottom == null)
                        return;
                    mViewLeftBottom = new VecXY(childview.mMatPartialView.MultPoint(leftLayerBottom.Org));

                    if (LeftLayerTop == null)
                        return;
                    mViewLeftSummerTop = new VecXY(childview.mMatPartialView.MultPoint(LeftLayerTop.Org));


                    if (rightWallTop == null)
                        return;
                    mViewBackTop = new VecXY(childview.mMatPartialView.MultPoint(rightWallTop.Org));
                    if (rightWallBottom == null)
                        return;
                    mViewBackBottom = new VecXY(childview.mMatPartialView.MultPoint(rightWallBottom.Org));
                }
                // The "Win" value of the last client node that has one decides the page: 90 or
                // more uses the top page, anything lower, including no value at all, the bottom
                // page. Its plane is intersected with the right-side and left-side page planes.
                if (machineNumber == 10129 || machineNumber == 10126)
                {
                    longArrayW ClientTreeIDArray = mTree.NODE_GetClientIDs(nodeID, 0, 4999);

                    int Num2 = ClientTreeIDArray.Count;

                    for (int i = 0; i < Num2; i++)
                    {
                        int childID = ClientTreeIDArray.ItemVal(i);
                        mTree.NODE_SetAsCurrent(childID);
                        ParameterW beaverWinPara1 = mTree.NODE_ParameterGet("Win");
                        if (beaverWinPara1 != null)
                        {
                            top = beaverWinPara1.dVal;
                            mangle = top;

                            FormularCut dormerBackCut = new FormularCut(mTree, childID, ePageTypes.ePlanRight);
                        }
                    }
                    ePageTypes planType = ePageTypes.ePlanBottom;
                    if (top >= 90)
                    {
                        planType = ePageTypes.ePlanTop;
                    }

                    EqPlane leftNodePlane = (new FormularCut(mTree, nodeID, planType)).GetPlaneXY(0) * 0.01;
                    FormularCut nodeBroacket = new FormularCut(mTree, nodeID, ePageTypes.ePlanRightSide);
                    FormularCut nodePfette = new FormularCut(mTree, nodeID, ePageTypes.ePlanLeftSide);
                    EqPlane rightBroacketPlane = nodeBroacket.GetPlaneXY(0) * 0.01;
                    EqPlane leftPfettePlane = nodePfette.GetPlaneXY(0) * 0.01;

                    EqRay leftIntersectBroacket = EqPlane.GetInterRay(leftNodePlane, rightBroacketPlane);
                    EqRay leftIntersectPfette = EqPlane.GetInterRay(leftNodePlane, leftPfettePlane);
                    // Set Left point
                    if (leftIntersectBroacket == null)
                        return;
                    mViewLeftTop = new VecXY(childview.mMatPartialView.MultPoint(leftIntersectBroacket.Org));

                    // Set Right point
                    if (leftIntersectPfette == null)
                        return;
                    mViewLeftBottom = new VecXY(childview.mMatPartialView.MultPoint(leftIntersectPfette.Org));
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Finds the top and bottom of an opening along the vertical, plain and enlarged by
        /// enlargeTop and enlargeBottom (tree scale). The plain planes are moved by half sizeZ with
        /// InParallelDisplace, while the enlarged ones are built directly: with sizeZ 100 and both
        /// enlargements 10 they sit at 40 below and 160 above. The range check here rejects an
        /// opening that lies wholly below or above the layer.
        /// </summary>
        public void GetWindowRaysOnVertical(ChildWallView2D childview, int actID, double enlargeTop = 0, double enlargeBottom = 0)
        {
            try
            {
                EqPlane bottomPlane = null;
                EqPlane bottomLargelPlane = null;
                EqPlane topPlane = null;
                EqPlane topLargePlane = null;
                EqPlane leftPlane = null;

                FormularCut actCut = new FormularCut(mTree, actID, ePageTypes.ePlanBack);
                FormularCut actLeftCut = new FormularCut(mTree, actID, ePageTypes.ePlanLeftSide);
                bottomPlane = actCut.GetPlaneXY(0) * 0.01;
                bottomPlane.InParallelDisplace(0.5 * actCut.sizeZ * 0.01);
                bottomLargelPlane = actCut.GetPlaneXY(0.5 * actCut.sizeZ - enlargeBottom) * 0.01;
                topPlane = actCut.GetPlaneXY(actCut.sizeZ) * 0.01;
                topPlane.InParallelDisplace(0.5 * actCut.sizeZ * 0.01);
                topLargePlane = actCut.GetPlaneXY(actCut.sizeZ + 0.5 * actCut.sizeZ + enlargeTop) * 0.01;

                leftPlane = actLeftCut.GetPlaneXY(0) * 0.01;

                EqRay wallTop, wallBottom;

                if (mLayerMax != null && mLayerMin != null && mWallAxis != null)
                {
                    mViewWinTop = mViewWinBottom = null;
                    // check if in the up down of the wall.
                    if (topPlane.P.Z < (mLayerMin.Z * 0.01) || bottomPlane.P.Z > (mLayerMax.Z * 0.01))
                        return;
                    // if yes, check if in the left to the right.
                    // check if in the left of the wall.
                    VecXYZ LayerLeftPoint = EqRay.SounderPoint(mWallAxis, (leftPlane.P * 100));
                    // The second side plane is the first one shifted by the cut width, so the
                    // check covers both vertical edges of the opening.
                    EqPlane Plane2 = EqPlane.CloneParallel(leftPlane, actCut.sizeX * 0.01);
                    VecXYZ LayerRigthPoint = EqRay.SounderPoint(mWallAxis, (Plane2.P * 100));

                    if ((mWallAxis.Org.GetDistanceTo(LayerLeftPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                      || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                        || mWallAxis.Org.GetDistanceTo(LayerLeftPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)
                        || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)))
                        return;
                }

                //get the intervals of the rough
                wallTop = EqPlane.GetInterRay(topPlane, leftPlane);
                wallBottom = EqPlane.GetInterRay(bottomPlane, leftPlane);
                //if rough is null,It means that the window is not inside the wall,so we don't need to display these rays
                if (wallTop == null)
                    return;
                mViewWinTop = new VecXY(childview.mMatPartialView.MultPoint(wallTop.Org));

                if (wallBottom == null)
                    return;
                mViewWinBottom = new VecXY(childview.mMatPartialView.MultPoint(wallBottom.Org));

                //get the intervals of the enlarge
                wallTop = EqPlane.GetInterRay(topLargePlane, leftPlane);
                wallBottom = EqPlane.GetInterRay(bottomLargelPlane, leftPlane);

                mViewWinTopEnlarge = new VecXY(childview.mMatPartialView.MultPoint(wallTop.Org));
                mViewWinBottomEnlarge = new VecXY(childview.mMatPartialView.MultPoint(wallBottom.Org));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Socket variant: top and bottom planes sit at minus and plus half sizeY, then both are
        /// raised by the centre of the polygon's Y range. Y from 30 to 70 gives centre 50, adding
        /// 0.5 at view scale. The P.Z change moves each plane's reference point, and the rest
        /// matches the window version without enlargement.
        /// </summary>
        public void GetSocketRaysOnVertical(ChildWallView2D childview, int actID)
        {
            try
            {
                EqPlane bottomPlane = null;
                EqPlane topPlane = null;

                EqPlane leftPlane = null;

                FormularCut actCut = new FormularCut(mTree, actID, ePageTypes.ePlanLeft);
                FormularCut actLeftCut = new FormularCut(mTree, actID, ePageTypes.ePlanLeftSide);
                bottomPlane = actCut.GetPlaneXY((-actCut.sizeY * 0.5)) * 0.01;
                topPlane = actCut.GetPlaneXY((actCut.sizeY * 0.5)) * 0.01;

                PolygonW actPoly = mTree.PLATE_GetPolygon(actID);
                double minPoly_Y = actPoly.Get_Ymin();
                double maxPoly_Y = actPoly.Get_Ymax();
                double temp_Y = (maxPoly_Y - minPoly_Y) * 0.5;

                bottomPlane.P.Z += (minPoly_Y + temp_Y) * 0.01;
                topPlane.P.Z += (minPoly_Y + temp_Y) * 0.01;
                leftPlane = actLeftCut.GetPlaneXY(0) * 0.01;
                EqRay wallTop, wallBottom;

                if (mLayerMax != null && mLayerMin != null && mWallAxis != null)
                {
                    mViewWinTop = mViewWinBottom = null;
                    // check if in the up down of the wall.
                    if (topPlane.P.Z < (mLayerMin.Z * 0.01) || bottomPlane.P.Z > (mLayerMax.Z * 0.01))
                        return;
                    // if yes, check if in the left to the right.
                    // check if in the left of the wall.
                    VecXYZ LayerLeftPoint = EqRay.SounderPoint(mWallAxis, (leftPlane.P * 100));
                    EqPlane Plane2 = EqPlane.CloneParallel(leftPlane, actCut.sizeX * 0.01);
                    VecXYZ LayerRigthPoint = EqRay.SounderPoint(mWallAxis, (Plane2.P * 100));

                    if ((mWallAxis.Org.GetDistanceTo(LayerLeftPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                      || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                        || mWallAxis.Org.GetDistanceTo(LayerLeftPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)
                        || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)))
                        return;
                }

                //get the intervals of the rough
                wallTop = EqPlane.GetInterRay(topPlane, leftPlane);
                wallBottom = EqPlane.GetInterRay(bottomPlane, leftPlane);
                if (wallTop == null)
                    return;
                mViewWinTop = new VecXY(childview.mMatPartialView.MultPoint(wallTop.Org));

                if (wallBottom == null)
                    return;
                mViewWinBottom = new VecXY(childview.mMatPartialView.MultPoint(wallBottom.Org));

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Window vertical points without enlargement, from the same displaced planes as the other
        /// overload. Its range check is stricter: the bottom must be at or above the layer's lowest
        /// Z and the top at or below its highest Z, so an opening only partly inside is rejected.
        /// </summary>
        public void GetWindowRaysOnVertical(ChildWallView2D childview, int actID)
        {
            try
            {
                EqPlane bottomPlane = null;
                EqPlane topPlane = null;
                EqPlane leftPlane = null;

                FormularCut actCut = new FormularCut(mTree, actID, ePageTypes.ePlanBack);
                FormularCut actLeftCut = new FormularCut(mTree, actID, ePageTypes.ePlanLeftSide);
                bottomPlane = actCut.GetPlaneXY(0) * 0.01;
                bottomPlane.InParallelDisplace(0.5 * actCut.sizeZ * 0.01);
                topPlane = actCut.GetPlaneXY(actCut.sizeZ) * 0.01;
                leftPlane = actLeftCut.GetPlaneXY(0) * 0.01;
                topPlane.InParallelDisplace(0.5 * actCut.sizeZ * 0.01);

                EqRay wallTop, wallBottom;

                if (mLayerMax != null && mLayerMin != null && mWallAxis != null)
                {
                    mViewWinTop = mViewWinBottom = null;
                    // check if in the up down of the wall.
                    if (bottomPlane.P.Z < (mLayerMin.Z * 0.01) || topPlane.P.Z > (mLayerMax.Z * 0.01))
                        return;
                    // if yes, check if in the left to the right.
                    // check if in the left of the wall.
                    VecXYZ LayerLeftPoint = EqRay.SounderPoint(mWallAxis, (leftPlane.P * 100));
                    EqPlane Plane2 = EqPlane.CloneParallel(leftPlane, actCut.sizeX * 0.01);
                    VecXYZ LayerRigthPoint = EqRay.SounderPoint(mWallAxis, (Plane2.P * 100));

                    if ((mWallAxis.Org.GetDistanceTo(LayerLeftPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                      || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) < mWallAxis.Org.GetDistanceTo(mLayerMin)
                        || mWallAxis.Org.GetDistanceTo(LayerLeftPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)
                        || mWallAxis.Org.GetDistanceTo(LayerRigthPoint) > mWallAxis.Org.GetDistanceTo(mLayerMax)))
                        return;
                }

                //get the interval rays in rough
                wallTop = EqPlane.GetInterRay(bottomPlane, leftPlane);
                wallBottom = EqPlane.GetInterRay(topPlane, leftPlane);
                if (wallTop == null)
                    return;
                mViewWinTop = new VecXY(childview.mMatPartialView.MultPoint(wallTop.Org));

                if (wallBottom == null)
                    return;
                mViewWinBottom = new VecXY(childview.mMatPartialView.MultPoint(wallBottom.Org));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Finds both ends of a beam's top line and stores its bottom plane in mSummerBottom for
        /// GetRaysOnTop. It works only when the node's movement Z angle differs from mangle, and
        /// stores that angle at the end, so a second call with the same angle changes nothing.
        /// </summary>
        public void GetSummerTopRays(ChildWallView2D childview, int nodeID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(nodeID)) return;

                double summerangle = mTree.NODE_MovementGet(0).dValZ;
                double top = 0, bottom = 0;

                if (summerangle != mangle)
                {
                    FormularCut cutLeft = new FormularCut(mTree, nodeID, ePageTypes.ePlanTop);
                    mSummerBottom = cutLeft.GetPlaneXY(0) * 0.01;
                    EqPlane leftSummerPlane = cutLeft.GetPlaneYZ(cutLeft.sizeX) * 0.01;
                    EqPlane rightSummerPlane = cutLeft.GetPlaneYZ(0) * 0.01;

                    // Child angles are gathered as in GetRaysOnVertical, but only values below 90
                    // move a plane here.
                    longArrayW treeIDs = mTree.NODE_GetClientIDs(nodeID, 100, 100);
                    double tbMiddle = mTree.NODE_ParameterGet("LX").dVal / 2;
                    int num = treeIDs.Count;
                    for (int i = 0; i < num; i++)
                    {
                        int pfettenID = treeIDs.ItemVal(i);
                        mTree.NODE_SetAsCurrent(pfettenID);

                        double nodeMX = mTree.NODE_MovementGet(0).dValX;
                        ParameterW beaverWinPara = mTree.NODE_ParameterGet("Win");
                        if (beaverWinPara != null && tbMiddle > nodeMX)
                        {
                            top = beaverWinPara.dVal;

                        }
                        else if (beaverWinPara != null && tbMiddle < nodeMX)
                        {
                            bottom = beaverWinPara.dVal;
                        }
                    }

                    double tempTop = 0, tempBottom = 0;
                    if (top != 0 && top < 90)
                    {
                        tempTop = System.Math.Tan(-1 * System.Math.PI * System.Math.Abs(90 - top) / 180);
                        double moveTop = cutLeft.sizeZ * tempTop;
                        rightSummerPlane = cutLeft.GetPlaneYZ(-moveTop) * 0.01;
                    }
                    if (bottom != 0 && bottom < 90)
                    {
                        tempBottom = System.Math.Tan(-1 * System.Math.PI * System.Math.Abs(90 - bottom) / 180);
                        double moveBottom = cutLeft.sizeZ * tempBottom;
                        leftSummerPlane = cutLeft.GetPlaneYZ(cutLeft.sizeX + moveBottom) * 0.01;
                    }
                    double temp = 0;
                    // The angle is in degrees: sizeZ 20 with 45 gives 20 times tan(45°) = 20,
                    // which is then written into the Y part of the start plane's normal, tilting
                    // that plane.
                    if (summerangle != 0)
                    {

                        // summerangle is read from the movement in degrees and converted to
                        // radians for Tan.
                        temp = cutLeft.sizeZ * System.Math.Tan(summerangle * System.Math.PI / 180);

                    }
                    if (temp != 0)
                        rightSummerPlane.N.Y = temp;
                    // Neither ray is checked for null; any exception from a missing intersection
                    // goes to the catch block before mangle is updated, so the next call tries
                    // again.
                    EqRay rightSummerTop = EqPlane.GetInterRay(mSummerBottom, rightSummerPlane);
                    EqRay leftSummerTop = EqPlane.GetInterRay(leftSummerPlane, mSummerBottom);

                    mViewSummer = new VecXY(childview.mMatPartialView.MultPoint(rightSummerTop.Org));
                    mViewSummerS = new VecXY(childview.mMatPartialView.MultPoint(leftSummerTop.Org));
                    mangle = summerangle;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Maps the intersections of this node's planes at Z 0 and at sizeZ with mSummerBottom to
        /// mViewTop and mViewLeftTop; it needs GetSummerTopRays to have set mSummerBottom first.
        /// </summary>
        public void GetRaysOnTop(ChildWallView2D childview, int nodeID)
        {
            try
            {
                FormularCut cutLeft = new FormularCut(mTree, nodeID, ePageTypes.ePlanTop);
                EqPlane top = cutLeft.GetPlaneXY(0) * 0.01;

                EqPlane bottom = cutLeft.GetPlaneXY(cutLeft.sizeZ) * 0.01;

                EqRay leftTop = EqPlane.GetInterRay(top, mSummerBottom);
                EqRay leftBottom = EqPlane.GetInterRay(bottom, mSummerBottom);


                if (leftTop == null)
                    return;
                mViewTop = new VecXY(childview.mMatPartialView.MultPoint(leftTop.Org));
                mViewLeftTop = new VecXY(childview.mMatPartialView.MultPoint(leftBottom.Org));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Runs the two-argument GetRaysOnTop for obj2D's tree node, then sets mWallAxis, mLayerMin
        /// and mLayerMax from that single part's tessellated box, using the same steps as the layer
        /// methods. It maps the bottom-line ends to mViewLeft and mViewRight. If the part is not in
        /// the cache, the box stays at its plus and minus 1e16 sentinels.
        /// </summary>
        public void GetRaysOnTop(ChildWallView2D childview, int wallID, D3DSolidModel d3DModelCache, Obj2D obj2D)
        {
            try
            {
                if (obj2D == null)
                    return;

                GetRaysOnTop(childview, obj2D.treeID);
                FormularCut cut = new FormularCut(mTree, wallID, ePageTypes.ePlanLeft);
                mWallAxis = cut.GetAxis();

                //set all the rays here first

                VecXYZ MinBoxl = new VecXYZ(1e16, 1e16, 1e16);
                VecXYZ MaxBoxl = new VecXYZ(-1e16, -1e16, -1e16);

                MBaseObj xTess = d3DModelCache.FindTesselObj(obj2D.treeID);

                if (xTess != null)
                {
                    xTess.GetBox(ref MinBoxl, ref MaxBoxl, false);
                }

                mLayerMin = EqRay.SounderPoint(mWallAxis, (MinBoxl * 100));
                mLayerMax = EqRay.SounderPoint(mWallAxis, (MaxBoxl * 100));

                if (mWallAxis.Org.GetDistanceTo(mLayerMin) > mWallAxis.Org.GetDistanceTo(mLayerMax))
                {
                    VecXYZ tmp = mLayerMin;
                    mLayerMin = mLayerMax;
                    mLayerMax = tmp;
                }
                mLayerMin *= 0.01;
                mLayerMax *= 0.01;
                mLayerMin.Z = MinBoxl.Z;
                mLayerMax.Z = MaxBoxl.Z;


                // Sill is horizontal at the part's lowest Z; the end planes face against and along
                // the axis at the near and far ends.
                EqPlane Sill = new EqPlane(mLayerMax.X, mLayerMax.Y, mLayerMin.Z, 0, 0, 1);
                EqPlane WallLeft = new EqPlane(mLayerMin, VecXYZ.Normalize(mWallAxis.Dir * -1));
                EqPlane WallRight = new EqPlane(mLayerMax, VecXYZ.Normalize(mWallAxis.Dir));
                EqPlane LayerLeftPlane = WallLeft;

                mLayerMin *= 100;
                mLayerMax *= 100;

                EqRay lleftLayer = EqPlane.GetInterRay(LayerLeftPlane, Sill);
                EqRay rleftLayer = EqPlane.GetInterRay(WallRight, Sill);


                if (lleftLayer != null)
                    mViewLeft = new VecXY(childview.mMatPartialView.MultPoint(lleftLayer.Org));
                if (rleftLayer != null)
                    mViewRight = new VecXY(childview.mMatPartialView.MultPoint(rleftLayer.Org));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// New instance on the same tree with the listed fields assigned from this one. Fields
        /// missing from the initializer keep their defaults, so the four Layer lists start empty
        /// and the enlarged window points start null.
        /// </summary>
        public WallMeasure Clone()
        {
            return new WallMeasure(mTree)
            {
                mLayerMin = mLayerMin,
                mLayerMax = mLayerMax,
                mWallAxis = mWallAxis,
                mViewBottom = mViewBottom,
                mViewLeftBottom = mViewLeftBottom,
                mViewLeftTop = mViewLeftTop,
                mViewLeftSummerTop = mViewLeftSummerTop,
                mViewBottomL = mViewBottomL,
                mViewSillL = mViewSillL,
                mViewWindowTop = mViewWindowTop,
                mViewRight = mViewRight,
                mViewLeft = mViewLeft,
                mViewWinTop = mViewWinTop,
                mViewWinBottom = mViewWinBottom,
                mViewLayerLeft = mViewLayerLeft,
                mViewLayerRight = mViewLayerRight,
                mViewSummer = mViewSummer,
                mViewSummerS = mViewSummerS,
                mViewTop = mViewTop,
                mViewBackTop = mViewBackTop,
                mViewBackBottom = mViewBackBottom,
                mViewLayerTop = mViewLayerTop,
                mSummerBottom = mSummerBottom,
            
                mY1 = mY1,
                mY2 = mY2,
                mangle = mangle,
                mcountpoly = mcountpoly
            };
        }
    }
}
