/*
 * Builds timber-frame walls as nodes of an MCppLink NC tree. The GenerateHRBWall overloads place
 * one wall component for each changed HRBWall. Under it they create one plate per wall layer; the
 * plate outline is a rectangle, a given polygon or a roof-clipped polygon from MakePolygon,
 * shifted along the wall by corner displacements. Pillar layers also get corner and extra studs,
 * which AdjustVerticalTimbersToPolygonSides cuts to the plate outline. PlaceTimberInWallLayer
 * spreads studs, planks, battens or logs over a layer with the partition helpers, clips each
 * timber line to the layer polygon and saws its ends through PlaceCutsOnTimber, while
 * ComputeWallLayer builds a small sample wall from per-layer arrays. Nearly every tree call acts
 * on the tree's current node, so NODE_SetAsCurrent must come before each placement, attribute or
 * material call, and most methods catch errors, pass them to Globals.AddError and return null, -1,
 * 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using SeldeNia.CommonHRB;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using VelveRix;
using IHrbWall = VelveRix.IHrbWall;
using SeldeNia.DraviVio;


namespace SeldeNia.HrbWalls 
{
    /// <summary>
    /// Keeps no fields. Every method except TranslatePartitionMeasures is static, so data passes
    /// between them through parameters, ref and out values, and the tree's current node.
    /// </summary>
    public class WallFactory
    {
        public WallFactory()
		{
        }

        /// <summary>
        /// Builds the placement matrix for a wall-layer plate: nine rotation values followed by the
        /// translation (dx, dy, dz). 40007 is the value GetMachineNumber returns for an
        /// ILT_AISULATIONPLATE layer, so only those plates keep the identity rotation. Every other
        /// number gets the rotation rows (1,0,0), (0,0,1), (0,-1,0), which exchange the second and
        /// third axes with one sign flip. PlaceWoodPlateInWallLayer builds its own matrix instead
        /// of calling this.
        /// </summary>
        public static MCppLink.Matrix43W MakeMatrix(double dx, double dy, double dz, int iMachine)
        {
            if (iMachine == 40007)
                return new MCppLink.Matrix43W(1, 0, 0, 0, 1, 0, 0, 0, 1, dx, dy, dz);
            return new MCppLink.Matrix43W(1, 0, 0, 0, 0, 1, 0, -1, 0, dx, dy, dz);
        }

        /// <summary>
        /// Builds the default layer outline, a rectangle dWidth by dHeight with its lower left
        /// corner at the origin. GenerateHRBWall uses it when no roof polygon applies, and the
        /// other GenerateHRBWall uses it when no wall polygon is given. Example: 500 by 250 gives
        /// (0,250), (500,250), (500,0), (0,0).
        /// </summary>
        public static MCppLink.PolygonW MakePolygon(double dWidth, double dHeight)
        {
            try
            {
                MCppLink.PolygonW pg = new MCppLink.PolygonW();
                MCppLink.PolyPointW p1 = new MCppLink.PolyPointW();
                MCppLink.PolyPointW p2 = new MCppLink.PolyPointW();
                MCppLink.PolyPointW p3 = new MCppLink.PolyPointW();
                MCppLink.PolyPointW p4 = new MCppLink.PolyPointW();

                // Typ 2 marks the point that starts the top edge and Typ 1 the point that starts
                // the bottom edge; the two remaining corners get 0. PlaceSillsAndSummerInStudLayer
                // places sills along Typ 1 sides and summers along Typ 2 sides, and it skips Typ 0
                // sides.
                p4.X = 0;
                p4.Y = dHeight;
                p4.Typ = 2;

                p1.X = dWidth;
                p1.Y = dHeight;
                p1.Typ = 0;

                p2.X = dWidth;
                p2.Y = 0;
                p2.Typ = 1;

                p3.X = 0;
                p3.Y = 0;
                p3.Typ = 0;

                // The order of adding sets the edge order: top edge first, then the right, bottom
                // and left edges, so each side i runs from point i to point i + 1.
                pg.Add(p4);
                pg.Add(p1);
                pg.Add(p2);
                pg.Add(p3);
                return pg;
            }
            catch (Exception ex)
            {
                // On any error the failure goes to Globals.AddError and the caller receives null
                // instead of a polygon.
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Cuts a layer outline out of roof planes. Each entry of planes is a roof polygon (mKey)
        /// with optional hole polygons (mValue) in global coordinates. The edges are met with the
        /// vertical plane of the layer's outer face, the hits are moved into wall coordinates,
        /// trimmed to [startX, startX + layerLenght], bridged at wall height where no roof covers
        /// the layer, lowered by the back cut and capped at the maximum height. GetPolygonPoints
        /// then turns them into a 2D polygon. Returns null when no edge meets the layer; startX and
        /// layerLenght can come back changed.
        /// </summary>
        public static MCppLink.PolygonW MakePolygon(HRBWall w, int layerIdx, List<KeyValue<List<VecXYZ>, List<List<VecXYZ>>>> planes, ref double startX, ref double layerLenght, SeldeNia.HRBForms.Generell.RoofAdjustment ra)
        {
            try
            {
                // Without a wall or roof planes there is nothing to cut, and null lets the caller
                // fall back to the rectangle.
                if (w == null || planes == null)
                    return null;

                // mx maps wall-local points, with X measured along the wall from StartCoordinate,
                // into global space. Its inverse mXYZ below brings the roof hits back, so they can
                // be compared with startX and endX.
                Matrix43 mx = Matrix43.FromTwoPoints(w.StartCoordinate, w.EndCoordinate);
                // Start and end of the layer on its outer face in wall coordinates: X is the
                // distance along the wall, Y the layer's LayerOffset across it, and Z is zero. The
                // zero Z makes these two points the bottom corners in GetPolygonPoints.
                VecXYZ vXY1L = new VecXYZ(startX, w.myLayers[layerIdx].LayerOffset, 0);
                // End of the layer along the wall. Example: startX 120 and layerLenght 480 give
                // endX 600.
                double endX = layerLenght + startX;
                VecXYZ vXY2L = new VecXYZ(endX, w.myLayers[layerIdx].LayerOffset, 0);
                VecXYZ WallVectorXYp1 = mx.MultPoint(vXY1L);
                VecXYZ WallVectorXYp2 = mx.MultPoint(vXY2L);
                VecXYZ vNormWall;
                // Unit direction of the wall between the two global points, with its vertical part
                // zeroed after normalizing.
                vNormWall = VecXYZ.Normalize(WallVectorXYp2 - WallVectorXYp1);
                vNormWall.Z = 0;

                // The wall direction turned 90 degrees in the XY plane, (-y, x, 0). As the normal
                // of outsideLP it makes outsideLP the vertical plane that contains the layer's
                // outer face.
                VecXYZ vUp = new VecXYZ(-vNormWall.Y, vNormWall.X, 0);
                EqPlane outsideLP = new EqPlane(WallVectorXYp1, vUp);
                // The plane of the layer's inner face, parallel to the outer one at LayerThick
                // distance. GetIntersectionPoints uses it only to test hits that land on a
                // roof-polygon corner.
                EqPlane insideLP = EqPlane.CloneParallel(outsideLP, w.myLayers[layerIdx].LayerThick);

                List<KeyValue<VecXYZ, bool>> points = new List<KeyValue<VecXYZ, bool>>();
                int iPlane = 0;
                int pointCount = 0;

                // Every roof polygon and each of its holes adds its edge crossings with the outer
                // face. iPlane tags the hits with the index of their roof plane.
                foreach (KeyValue<List<VecXYZ>, List<List<VecXYZ>>> k in planes)
                {
                    List<VecXYZ> pl = k.mKey;

                    GetIntersectionPoints(points, outsideLP, insideLP, pl, iPlane);

                    if (k.mValue != null)
                    {
                        List<List<VecXYZ>> holePolys = k.mValue;

                        foreach (List<VecXYZ> holePoly in holePolys)
                        {
                            GetIntersectionPoints(points, outsideLP, insideLP, holePoly, iPlane);
                        }
                    }
                    iPlane++;
                    pointCount = points.Count;
                } // planes

                // No roof edge crosses the layer's face. null makes GenerateHRBWall use the plain
                // rectangle for this layer.
                if (points.Count < 1)
                    return null;

                // Inverse of mx: it maps global hits back into wall coordinates, so X becomes the
                // distance along the wall.
                Matrix43 mXYZ = Matrix43.Invert(mx);


                // localPts is the wall-local copy of points. Both lists go into the sort helpers
                // together, and the trimming loops below remove from both at the same index, so
                // they must keep the same length and order until
                // CheckAdjustmentAboutNormalWallHeight inserts into localPts alone.
                List<VecXYZ> localPts = StaticHelperMethods.ConvertPoints(mXYZ, points);
                StaticHelperMethods.SortVecxyzListOnX(localPts, points);
                StaticHelperMethods.CheckSortWithFlagAnd_X(localPts, points);

                List<VecXYZ> doublePoints = null;


                // RemoveSamePoints drops hits within 0.001 of each other from points, and the list
                // it returns is kept as doublePoints. CheckAdjustmentAboutNormalWallHeight skips
                // every local point found in that list. localPts is rebuilt because points has
                // changed.
                doublePoints = StaticHelperMethods.RemoveSamePoints(points, 0.001);
                localPts = StaticHelperMethods.ConvertPoints(mXYZ, points);




                if (localPts == null)
                    return null;
                
                // Drops leading hits while both the first and second lie left of startX (the
                // second may also sit on it), so the first kept hit is the last one before or on
                // the start. If the first kept hit lies right of startX, the roof does not reach
                // the layer start and startCrossed is set. Example: X values 50, 90, 150 with
                // startX 100 drop 50 and keep 90; X values 130, 200 keep 130 and set startCrossed.
                bool startCrossed = false, endCrossed = false, check = true;
                while (check)
                {
                    if (localPts.Count < 2)
                        break;

                    if (localPts[0].X < startX && (localPts[1].X < startX || StaticHelperMethods.IsEqualFour(startX, localPts[1].X)))
                    {
                        localPts.RemoveAt(0);
                        points.RemoveAt(0);
                    }
                    else
                    {
                        check = false;
                        if (!StaticHelperMethods.IsEqualFour(startX, localPts[0].X))
                            if (localPts[0].X > startX)
                                startCrossed = true;
                    }
                }


                // The same trimming from the other end against endX: trailing hits go while the
                // last two both lie right of endX. endCrossed is set when the last kept hit ends
                // before endX, meaning the roof stops short of the layer end.
                check = true;
                while (check)
                {
                    if (localPts.Count < 2)
                        break;
                    int last = localPts.Count - 1;
                    if (localPts[last].X > endX && (localPts[last - 1].X > endX || StaticHelperMethods.IsEqualFour(endX, localPts[last - 1].X)))
                    {
                        localPts.RemoveAt(last);
                        points.RemoveAt(points.Count - 1);
                    }
                    else
                    {
                        check = false;
                        if (!StaticHelperMethods.IsEqualFour(endX, localPts[last].X))
                            if (localPts[last].X < endX)
                                endCrossed = true;
                    }
                }

                // Duplicate hits in wall coordinates, so that they compare with localPts.
                List<VecXYZ> doublePointsL = StaticHelperMethods.ConvertPoints(mXYZ, doublePoints);

                // Inserts wall-height points between separate roof pieces. It has to run before
                // the start and end splices below; it leaves the first and last entries of
                // localPts where they are, and the splices rely on that.
                CheckAdjustmentAboutNormalWallHeight(w.WallHight, localPts, doublePointsL);


                VecXYZ startXWallLayerPoint = null, endXWallLayerPoint = null;
                // With the wall direction as its normal, outsideLP becomes the plane across the
                // wall through the layer start. Its Intersection with a roof segment then gives
                // the roof point exactly at startX.
                outsideLP.N = vNormWall;

                // The roof covers the start, so the first two global hits, which straddle startX
                // after trimming, give the exact roof point at startX.
                if (!startCrossed)
                    startXWallLayerPoint = outsideLP.Intersection(points[0].mKey, points[1].mKey);
                else
                {
                    // The roof begins inside the layer. Two points at WallHight with flag -10 go
                    // in front, so localPts starts (startX, WallHight), (x0, WallHight), then the
                    // roof point at x0: a flat stretch at wall height and a vertical step up to
                    // the roof.
                    localPts.Insert(0, new VecXYZ(localPts[0].X, localPts[0].Y, w.WallHight, -10));
                    localPts.Insert(0, new VecXYZ(vXY1L.X, vXY1L.Y, w.WallHight, -10));
                }
                if (!endCrossed)
                {
                    // Moves the cross plane to the layer end, so the last two hits give the roof
                    // point exactly at endX.
                    outsideLP.P = WallVectorXYp2;
                    endXWallLayerPoint = outsideLP.Intersection(points[points.Count - 1].mKey, points[points.Count - 2].mKey);
                }
                else
                {
                    // Mirror of the start case: a step from the last roof point down to WallHight,
                    // then a flat stretch at wall height to the layer end, both flagged -10.
                    int last = localPts.Count - 1;
                    localPts.Add(new VecXYZ(localPts[last].X, localPts[last].Y, w.WallHight, -10));
                    localPts.Add(new VecXYZ(vXY2L.X, vXY2L.Y, w.WallHight, -10));
                }
                // Replaces the first hit, which lies before or on startX, with the exact point at
                // startX converted to wall coordinates. points drops its first entry as well.
                if (startXWallLayerPoint != null)
                {
                    points.RemoveAt(0);
                    localPts.RemoveAt(0);
                    VecXYZ startP2 = mXYZ.MultPoint(startXWallLayerPoint);
                    localPts.Insert(0, startP2);
                }
                // Replaces the last hit with the exact point at endX in the same way.
                if (endXWallLayerPoint != null)
                {
                    points.RemoveAt(points.Count - 1);
                    localPts.RemoveAt(localPts.Count - 1);
                    VecXYZ endP2 = mXYZ.MultPoint(endXWallLayerPoint);
                    localPts.Add(endP2);
                }
                // Removes near-duplicates within 0.001 that the splices can create, for example
                // when the exact start point falls on the next hit.
                StaticHelperMethods.RemoveSamePoints(localPts, 0.001);

                // The back cut lowers the outline first, and the maximum height cap then applies
                // to the lowered line; swapping the two would cap before lowering.
                ComputeLayerBackCut(localPts, ra.dBackCut);
                if (ra.bMaxHeight)
                {
                    CheckAdjustmentAboutMaxHeight(localPts, ra.dMaxHeight);
                    StaticHelperMethods.RemoveSamePoints(localPts, 0.001);
                }

                // Turns the 3D outline into the plate's 2D polygon with heights measured from
                // LayerStartZ. startX and layerLenght may change there when the roof line dips
                // below the layer bottom at either end.
                MCppLink.PolygonW localPoly = GetPolygonPoints(vXY1L, vXY2L, localPts, ref startX, ref layerLenght, w.myLayers[layerIdx].LayerStartZ);
                // AnalysePolygonEdges is applied to the finished polygon before it goes back to
                // GenerateHRBWall.
                if (localPoly != null)
                    StaticHelperMethods.AnalysePolygonEdges(localPoly, false, false);
                return localPoly;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }

        }

		/// <summary>
		/// Adds to intersectionPoints each point where an edge of the closed roofPlane polygon
		/// crosses outsideLP, tagged with iPlane in iFlag and a flag that says whether the hit lies
		/// on a polygon corner. Hits stay in edge order; the caller sorts them afterwards.
		/// </summary>
		private static void GetIntersectionPoints(List<KeyValue<VecXYZ, bool>> intersectionPoints, EqPlane outsideLP, EqPlane insideLP, List<VecXYZ> roofPlane, int iPlane)
        {
            try
            {
                for (int ijk = 0; ijk < roofPlane.Count; ijk++)
                {
                    // The last edge wraps from the final vertex back to vertex 0, so the polygon
                    // is treated as closed without repeating its first point.
                    int iplp1 = ijk + 1;
                    if (ijk == roofPlane.Count - 1)
                        iplp1 = 0;
                    // Intersection works on the infinite line through the edge. A null result is
                    // skipped, and the check below drops hits that fall outside the edge.
                    VecXYZ xP = outsideLP.Intersection(roofPlane[ijk], roofPlane[iplp1]);

                    if (xP == null)
                        continue;

                    // Keeps only hits lying on the edge itself, with tolerance 0.001.
                    if (!VecXYZ.IsPointOnLine(xP, roofPlane[ijk], roofPlane[iplp1], 0.001))
                        continue;

                    bool onCorner = false;
                    // A hit within 0.001 of either end of the edge counts as a corner hit.
                    if (StaticHelperMethods.AreTheSamePoints(xP, roofPlane[ijk], true, 0.001) || StaticHelperMethods.AreTheSamePoints(xP, roofPlane[iplp1], true, 0.001))
                        onCorner = true;
                    if (onCorner)
                    {
                        // A corner hit is kept only if the same edge also reaches the inner face
                        // plane within its length. A roof corner that only touches the outer face
                        // without running into the layer thickness is therefore ignored.
                        VecXYZ xP2 = insideLP.Intersection(roofPlane[ijk], roofPlane[iplp1]);
                        if (!VecXYZ.IsPointOnLine(xP2, roofPlane[ijk], roofPlane[iplp1], 0.001))
                            continue;
                    }
                    xP.iFlag = iPlane;
                    intersectionPoints.Add(new KeyValue<VecXYZ, bool>(xP, onCorner));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Turns the wall-local outline into the plate polygon: X becomes the distance from startX
        /// and Z becomes the polygon's Y. startP and endP are the bottom corners; they are appended
        /// last, end before start, to close the outline. When the roof line runs below the layer
        /// bottom at either end, the bottom edge is shortened to where it meets the roof segment,
        /// and startX and layerLenght report the new extent.
        /// </summary>
        private static MCppLink.PolygonW GetPolygonPoints(VecXYZ startP, VecXYZ endP, List<VecXYZ> localPts, ref double startX, ref double layerLenght, double startZ)
        {
            // Heights become relative to the layer's own start height. startP and endP are not
            // shifted, so they stay at Z = 0, the layer bottom.
            for (int ki = 0; ki < localPts.Count; ki++)
            {
                localPts[ki].Z -= startZ;
            }
            // The last roof point sits exactly on the bottom end corner (compared by IsEqualTwo)
            // and is dropped, because endP is appended below anyway.
            if (StaticHelperMethods.IsEqualTwo(endP.X, localPts[localPts.Count - 1].X) && StaticHelperMethods.IsEqualTwo(endP.Z, localPts[localPts.Count - 1].Z))
            {
                localPts.RemoveAt(localPts.Count - 1);
            }
            else if (StaticHelperMethods.IsEqualTwo(endP.X, localPts[localPts.Count - 1].X) && endP.Z > localPts[localPts.Count - 1].Z)
            {
                //Abschneiden, weil dieser Bereich noch in diesem Layer ist und in einem nachfolgenden Layer mit abgedeckt wird
                VecXYZ V = EqRay.InterSectionTwoRays(new EqRay(true, startP, endP), new EqRay(true, localPts[localPts.Count - 1], localPts[localPts.Count - 2]));
                // Where the bottom edge meets the last roof segment becomes the new end corner,
                // replacing the dropped point below the bottom, so the polygon ends where the roof
                // line reaches the layer bottom.
                endP = V;
                localPts.RemoveAt(localPts.Count - 1);
            }
            // The first roof point sitting on the bottom start corner is dropped for the same
            // reason, because startP closes the outline.
            if (StaticHelperMethods.IsEqualTwo(startP.X, localPts[0].X) && StaticHelperMethods.IsEqualTwo(startP.Z, localPts[0].Z))
            {
                localPts.RemoveAt(0);
            }
            else if (StaticHelperMethods.IsEqualTwo(startP.X, localPts[0].X) && startP.Z > localPts[0].Z)
            {
                VecXYZ V = EqRay.InterSectionTwoRays(new EqRay(true, startP, endP), new EqRay(true, localPts[0], localPts[1]));
                // The new start lies dist further along the wall. Example: if the bottom edge
                // meets the roof 40 units to the right of startP, startX grows by 40 and all X
                // values below are measured from that point. GenerateHRBWall then uses this startX
                // as the plate's X translation.
                double dist = V.GetDistanceTo(startP);
                startX += dist;  //Neue startpunkte muuÃen in globalen Namen ausgegeben werden, der wird bei Plattenerzeugung wieder abgezogen
                startP = V;
                localPts.RemoveAt(0);
            }

            // The reported layer length is the bottom edge after any shortening at either end.
            layerLenght = startP.GetDistanceTo(endP);
            MCppLink.PolygonW polyLocal = new MCppLink.PolygonW();

            foreach (VecXYZ vp in localPts)
            {
                polyLocal.Add(new MCppLink.PolyPointW(vp.X - startX, vp.Z, 0));

            }
            polyLocal.Add(new MCppLink.PolyPointW(endP.X - startX, endP.Z, 0));
            polyLocal.Add(new MCppLink.PolyPointW(startP.X - startX, startP.Z, 0));
            // DeleteAligningPoints works on the closed list (roof points, end corner, start
            // corner), and its result is what the caller receives.
            return polyLocal.DeleteAligningPoints();
        }

        /// <summary>
        /// Bridges gaps between separately cut roof pieces at wall height. The sorted hits come in
        /// pairs, entry and exit of one roof plane. Between the exit of one piece and the entry of
        /// the next, two points at wallHigh with flag -10 are inserted. Example: hits at X 0, 400,
        /// 600, 1000 give 0, 400, (400, H), (600, H), 600, 1000, so the outline drops to wall
        /// height between 400 and 600.
        /// </summary>
        private static void CheckAdjustmentAboutNormalWallHeight(double wallHigh, List<VecXYZ> points, List<VecXYZ> doublePoints)
        {
            try
            {
                if (points == null || points.Count < 2)
                    return;
                // Starts at 1 and stops before the last point, so the first and last entries never
                // move, which MakePolygon's start and end splices rely on.
                for (int i = 1; i < points.Count - 1; i++)
                {
                    // A point that was a duplicate hit is a corner shared by two roof planes, so
                    // no gap opens after it.
                    if (doublePoints != null && StaticHelperMethods.IsPointInList(points[i], doublePoints))
                        continue;
                    // Two hits at the same place mean neighbouring roof pieces meet, and no bridge
                    // is needed. i++ together with the loop's ++ steps past the pair.
                    if (StaticHelperMethods.AreTheSamePoints(points[i], points[i + 1], false, 0.001))
                    {
                        i++;
                        continue;
                    }
                    // Both inserted points sit at wall height below or above their roof hits. Flag
                    // -10 makes ComputeLayerBackCut leave these wall-height segments alone.
                    VecXYZ vec1 = new VecXYZ(points[i].X, points[i].Y, wallHigh, -10);
                    VecXYZ vec2 = new VecXYZ(points[i + 1].X, points[i + 1].Y, wallHigh, -10);
                    points.Insert(i + 1, vec1);
                    points.Insert(i + 2, vec2);
                    // i += 3 with the loop's ++ moves four places: past the two new points and the
                    // old points[i + 1]. The hits are therefore taken in pairs (1,2), (3,4), and
                    // so on.
                    i += 3;
                }


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Caps the outline at maxHeight by walking its segments and clipping against the
        /// horizontal plane z = maxHeight. Points above the cap are pulled down onto it or replaced
        /// by crossings. Example: Z 250, 350, 250 at X 0, 100, 200 with cap 300 becomes 0:250,
        /// 50:300, 150:300, 200:250.
        /// </summary>
        private static void CheckAdjustmentAboutMaxHeight(List<VecXYZ> points, double maxHeight)
        {
            try
            {
                if (points == null || points.Count < 1)
                    return;
                // Plane through (0, 0, maxHeight) with normal +Z, that is, the horizontal cap.
                EqPlane max = new EqPlane(0, 0, maxHeight, 0, 0, 1);
                for (int i = 0; i < points.Count - 1; i++)
                {
                    // The segment already lies on the cap, or (next test) leaves the cap. Neither
                    // needs a change.
                    if (StaticHelperMethods.IsEqualFour(maxHeight, points[i].Z) && StaticHelperMethods.IsEqualFour(maxHeight, points[i + 1].Z))
                        continue;
                    if (StaticHelperMethods.IsEqualFour(maxHeight, points[i].Z) && !StaticHelperMethods.IsEqualFour(maxHeight, points[i + 1].Z))
                        continue;
                    // The segment arrives at the cap. From below it is kept. From above, point i
                    // is removed and i steps back, so the previous point's segment to the cap
                    // point is checked again.
                    if (!StaticHelperMethods.IsEqualFour(maxHeight, points[i].Z) && StaticHelperMethods.IsEqualFour(maxHeight, points[i + 1].Z))
                    {
                        if (maxHeight > points[i].Z)
                            continue;
                        points.RemoveAt(i);
                        --i;
                        continue;
                    }

                    if (points[i].Z < maxHeight && points[i + 1].Z < maxHeight)
                        continue;

                    // Both ends lie above the cap, so point i is flattened onto it. The next point
                    // is flattened only when it is the last one; otherwise it is handled as the
                    // next segment's start.
                    if (points[i].Z > maxHeight && points[i + 1].Z > maxHeight)
                    {
                        points[i].Z = maxHeight;
                        if (i + 1 == points.Count - 1)
                            points[i + 1].Z = maxHeight;
                        continue;
                    }
                    // The segment crosses the cap going down. At the first point a flat start at
                    // cap height is kept and the crossing is inserted after it; elsewhere point i
                    // is replaced by the crossing.
                    if (points[i].Z > maxHeight && points[i + 1].Z < maxHeight)
                    {
                        VecXYZ res = max.Intersection(points[i], points[i + 1]);
                        if (res == null)
                            continue;
                        if (i == 0)
                        {
                            points[i].Z = maxHeight;
                            points.Insert(i + 1, res);
                            ++i;
                        }
                        else
                            points[i] = res;
                        continue;
                    }

                    // The remaining case crosses the cap going up: the crossing is inserted after
                    // point i and skipped. The final point is flattened when it follows directly.
                    VecXYZ res1 = max.Intersection(points[i], points[i + 1]);
                    if (res1 == null)
                        continue;
                    points.Insert(i + 1, res1);
                    ++i;
                    if (i + 1 == points.Count - 1)
                        points[i + 1].Z = maxHeight;
                    continue;
                }

                // Tidies the capped outline: points within 0.001 are merged, then
                // RemovePointsAboutLine runs with the same tolerance.
                List<VecXYZ> doublePoints = StaticHelperMethods.RemoveSamePoints(points, 0.001);
                StaticHelperMethods.RemovePointsAboutLine(points, 0.001);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Lowers the roof outline by backCut, measured at right angles to each segment; a negative
        /// value raises it. Each segment is shifted down. Where two shifted segments share a point,
        /// that point takes the height at which the shifted lines meet, so the offset outline stays
        /// closed at its corners. Segments starting at a -10 wall-height point and degenerate
        /// segments are not shifted.
        /// </summary>
        private static void ComputeLayerBackCut(List<VecXYZ> points, double backCut)
        {
            try
            {
                // A zero back cut, or fewer than two points, leaves the outline as it is.
                if (points == null || points.Count < 2 || StaticHelperMethods.IsEqual(0, backCut))
                    return;
                List<VecXYZ[]> cutLines = new List<VecXYZ[]>();

                // offsetSign lets cutLen be computed from the magnitude; the subtraction below
                // multiplies the sign back in, so a positive backCut lowers and a negative one
                // raises.
                double offsetSign = 1;
                if (backCut < 0)
                    offsetSign = -1;
                for (int i = 0; i < points.Count - 1; i++)
                {
                    if (points[i].iFlag == -10)   // Flag -10 means, that this point is half on the wall so, no insect is needed ...
                    { 
                        
                        continue;

                    }
                    if (StaticHelperMethods.AreTheSamePoints(points[i], points[i + 1], false, 0.001))
                        continue;
                    // For a sloped segment the vertical drop must be larger to keep the
                    // right-angle offset: |backCut| times length over horizontal run. Example:
                    // backCut 5 on a 45 degree segment gives 5 times 1.414, so a drop of about
                    // 7.07; a vertical segment is skipped.
                    double cutLen = backCut * offsetSign;
                    if (!StaticHelperMethods.IsEqualFour(points[i].Z, points[i + 1].Z))
                    {
                        double len = points[i].GetDistanceTo(points[i + 1]);
                        double difX = points[i + 1].X - points[i].X;
                        if (StaticHelperMethods.IsEqualFour(0, difX))
                            continue;
                        cutLen = (len * cutLen) / difX;
                    }
                    // Each shifted segment remembers the indices of its source points in iFlag,
                    // which is how the merge below writes heights back into points.
                    cutLines.Add(new VecXYZ[2]);
                    cutLines[cutLines.Count - 1][0] = new VecXYZ(points[i].X, points[i].Y, points[i].Z - cutLen * offsetSign, i);
                    cutLines[cutLines.Count - 1][1] = new VecXYZ(points[i + 1].X, points[i + 1].Y, points[i + 1].Z - cutLen * offsetSign, i + 1);
                }

                //Start and end points do not fit ...
                if (cutLines.Count > 1)
                {
                    // Walks neighbouring shifted segments. The first segment's start always takes
                    // its shifted height directly.
                    for (int i = 0; i < cutLines.Count - 1; i++)
                    {
                        if (i == 0)
                            points[cutLines[0][0].iFlag].Z = cutLines[0][0].Z;  // Could cause an Exception
                        // When segment i ends at the same point where segment i + 1 starts, that
                        // point gets the Z where the two shifted lines intersect, so the offset
                        // corners meet.
                        if (cutLines[i][1].iFlag == cutLines[i + 1][0].iFlag)
                        {
                            VecXYZ Vec = EqRay.InterSectionTwoRays(new EqRay(true, cutLines[i][0], cutLines[i][1]), new EqRay(true, cutLines[i + 1][0], cutLines[i + 1][1]));
                            if (Vec == null)
                                continue;
                            points[cutLines[i][1].iFlag].Z = Vec.Z;
                        }
                        else
                        {
                            // Segments with a skipped segment between them do not share a point,
                            // so each end simply takes its own shifted height.
                            points[cutLines[i][1].iFlag].Z = cutLines[i][1].Z;
                            points[cutLines[i + 1][0].iFlag].Z = cutLines[i + 1][0].Z;
                        }
                        // On the last pair, the end of the final shifted segment is written as
                        // well.
                        if (i == cutLines.Count - 2)
                            points[cutLines[i + 1][1].iFlag].Z = cutLines[i + 1][1].Z;
                    }
                }
                else if (cutLines.Count == 1)
                {
                    // A single shifted segment moves both of its endpoints.
                    points[cutLines[0][0].iFlag].Z = cutLines[0][0].Z;
                    points[cutLines[0][1].iFlag].Z = cutLines[0][1].Z;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a small sample wall under root node 0: a wall component, then for each layer a
        /// "_PLATE" component with its pieces. For each piece group (iDim 0 to 3: studs or plates,
        /// sills, summers, infill) the arrays hold start and end along the axis, an offset point,
        /// first, regular and last spacing, rotation and widths, and the index range of pieces.
        /// With a corner object the sample shrinks to a short corner piece and is shifted or turned
        /// by delta, b1 and b2. perspect shortens layers the further they lie from the stud layer.
        /// </summary>
        public static void ComputeWallLayer(MCppLink.NCTreeStructW tree,
                                            LayerParamObjectCollection lPOCol, CornerParamObject cpobj, double[,] delta,
                                            double b1, double b2, bool first, bool perspect, Plugin plug)
        {
            try
            {
                // Fresh tree used only to create materials for the placed pieces, further down.
                MCppLink.NCTreeStructW Tree = new NCTreeStructW();
                // Root node 0 must become current first, because the wall component is placed
                // under the current node.
                if (!tree.NODE_SetAsCurrent(0))
                    return;

                if (tree.NODE_SelectComponent("WALL"))
                {
                    MCppLink.XYZW p1 = new MCppLink.XYZW(0, 0, 0);
                    MCppLink.XYZW p2 = new MCppLink.XYZW(0.01, 0, 0);
                    double placeDx = 0;
                    double placeDy = 0;

                    // The sample wall runs from the origin to (0.01, 0, 0) under a fixed name;
                    // layers and pieces are placed under it.
                    int wallID = tree.NODE_PlaceComponent("Wand1", p1, p2,
                                    0, placeDx, placeDy);

                    if (!tree.NODE_SetAsCurrent(wallID))
                        return;

                    // 41010 is the same number GenerateHRBWall sets on HRBWALL nodes.
                    tree.NODE_SetMachineNumber(41010);


                    int index = 0;
                    // index becomes the position of the first ILT_PILLAR layer, or stays 0 when
                    // there is none; its spacing values drive the sample's length below.
                    List<int> indeces = GetStudIndexFromWall(lPOCol);
                    if (indeces.Count != 0)
                        index = indeces[0];

                    foreach (LayerParamObject lpobj in lPOCol)
                    {
                        // The previous layer's placements moved the current node, so the wall is
                        // selected again before this layer is placed under it.
                        if (!tree.NODE_SetAsCurrent(wallID))
                            continue;

                        // loopEnd is the highest piece group placed for this layer: 0 means a
                        // single group, pillars raise it to 2 or 3. amountTimbers starts at six
                        // pieces.
                        int loopEnd = 0;
                        int amountTimbers = 6;

                        string layerComp = "PLATE";
                        double layerOffsetX = 0;

                        double startPositionX, startPositionY, timberStartX, timberEndX;

                        // All positions start at zero; timberEndX 0.01 makes the layer component a
                        // short stub unless a case below stretches it to the full partition.
                        timberStartX = timberEndX = startPositionY = startPositionX = layerOffsetX;
                        timberEndX = 0.01;

                        double offsetStartY, offsetEndY;
                        offsetStartY = offsetEndY = lpobj.LayerOffset + lpobj.LayerThick * 0.5; //Mitellinie der Wand ist bei 0 also auÃenkante der Wand ist startposition - wallWidth / 2

                        // startY is how far the layer reaches above or below the wall height.
                        double startY = lpobj.LayerHight - lpobj.LayerStartZ;

                        double timberThick = lpobj.LayerThick;
                        double timberWidth = lpobj.TimberWidth;
                        
                        // Fallback sample spacing, first offset, stud width and sample height when
                        // the wall has no stud layer.
                        double startXWall2 = 62.5;
                        double primdy = 62.5;
                        double primdx = 6;
                        double partition = 375;
                        double wallHight = 200;

                        
                        // With a stud layer present, its spacing, start offset and timber width
                        // set the sample length for every layer.
                        if (index != -1)
                        {
                            if (indeces.Count != 0)
                            {
                                primdy = lPOCol[index].ThePartition;
                                startXWall2 = lPOCol[index].PartitionStart;
                                primdx = lPOCol[index].TimberWidth;
                            }
                        }
                        else
                            index = 0;

                        // iDelta is how many layers this one lies from the stud layer. Example:
                        // stud layer 2 and layer 4 give iDelta 2.
                        int indexD = lPOCol.IndexOf(lpobj);
                        int iDelta = Math.Abs(index - indexD);

                        // Enough layers after the stud layer raise the piece count; the second
                        // test raises it when the stud layer itself lies far down the list.
                        // Example: 9 layers with stud layer 2: 9 - 3 = 6 is at least 5, so
                        // amountTimbers = 8.
                        if (lPOCol.Count - (index + 1) >= (amountTimbers - 1))
                            amountTimbers = lPOCol.Count - index + 1;
                        if (index >= amountTimbers - 1)
                            amountTimbers = index + 2;
                        // Sample length: spacing times (pieces - 1), plus start offset and stud
                        // width. With perspect each layer away from the stud layer loses one
                        // spacing, which staggers the layers. Example: spacing 62.5, 8 pieces,
                        // iDelta 2, start 62.5, width 6 give 62.5 * 5 + 68.5 = 381.
                        if (perspect)
                        {
                            partition = primdy * (amountTimbers - iDelta - 1) + startXWall2 + primdx;
                        }
                        else
                        {
                            // Without perspect the count is capped at six, giving 62.5 * 5 + 62.5
                            // + 6 = 381 with the fallback values.
                            if (amountTimbers > 6)
                                amountTimbers = 6;
                            partition = primdy * (amountTimbers - 1) + startXWall2 + primdx;
                        }

                        // With a corner object only a short corner piece is built: one spacing
                        // plus stud width plus a margin, 50 for a T connection on the first wall,
                        // otherwise the delta column of this layer plus 10. Example: 62.5 + 6 + 50
                        // = 118.5.
                        if (cpobj != null)
                        {
                            if (first)
                            {
                                if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T)
                                {
                                    partition = primdy + primdx + 50;
                                }
                                else
                                    partition = primdy + primdx + delta[indexD, 0] + 10;
                            }
                            else
                                partition = primdy + primdx + delta[indexD, 1] + 10;

                            // The corner sample is flat (height 0.1) with one piece. Sills, summer
                            // count and heights of lpobj are reset here, before the arrays below
                            // read them.
                            wallHight = 0.1;
                            timberEndX = 1;
                            amountTimbers = 1;
                            lpobj.AmntSummer = 0;
                            lpobj.Sills.Clear();
                            lpobj.LayerStartZ = lpobj.LayerHight = startY = 0;
                        }

                        // Row meaning per piece group iDim (column): vectorTimberX holds the start
                        // and end along the piece axis; pointTimberX the offset along X and along
                        // height; distTimberX the first, regular and last spacing; widthTimberX
                        // the rotation angle and the first, middle and last width;
                        // amntPartITimberX the first and last piece index.
                        double[,] vectorTimberX = new double[2, 4];
                        double[,] pointTimberX = new double[2, 4];
                        double[,] distTimberX = new double[3, 4];
                        double[,] widthTimberX = new double[4, 4];
                        int[,] amntPartITimberX = new int[2, 4];

                        // Defaults for all four groups: a horizontal piece from 0 to partition,
                        // spaced like the layer, with the layer's timber width.
                        for (int iLp = 0; iLp < 4; iLp++)
                        {
                            vectorTimberX[1, iLp] = partition;
                            distTimberX[0, iLp] = lpobj.PartitionStart;
                            distTimberX[1, iLp] = distTimberX[2, iLp] = lpobj.ThePartition;
                            widthTimberX[1, iLp] = widthTimberX[2, iLp] = widthTimberX[3, iLp] = lpobj.TimberWidth;
                        }

                        switch (lpobj.LayerTyp)
                        {
                            case IHrbWall.eILayerTypes.ILT_PLATE:
                                // Plate layers sit centred on half of the total height, as a
                                // single piece whose width is the full layer height
                                // (widthTimberX[3, 0]).
                                startPositionX = startPositionY = (wallHight + lpobj.LayerHight + lpobj.LayerStartZ) / 2;
                                widthTimberX[3, 0] = wallHight + startY;

                                break;
                            case IHrbWall.eILayerTypes.ILT_AISULATIONPLATE:
                                startPositionX = startPositionY = (wallHight + lpobj.LayerHight + lpobj.LayerStartZ) / 2;
                                widthTimberX[3, 0] = wallHight + startY;
                                // Insulation plates and standard layers also span the full
                                // partition along the wall.
                                timberEndX = partition;

                                break;
                            case IHrbWall.eILayerTypes.ILT_STANDARD:
                                startPositionX = startPositionY = (wallHight + lpobj.LayerHight + lpobj.LayerStartZ) / 2;
                                widthTimberX[3, 0] = wallHight + startY;
                                timberEndX = partition;

                                break;
                            case IHrbWall.eILayerTypes.ILT_PILLAR:

                                // Stud layers place studs, sills and summers (groups 0 to 2), plus
                                // infill between the studs (group 3) when the layer has
                                // insulation.
                                if (lpobj.mbInsulation)
                                    loopEnd = 3;
                                else
                                    loopEnd = 2;

                                double startWallThere = lpobj.GetSillsHeight();
                                double heighSummer = lpobj.AmntSummer * lpobj.SummerHight;
                                startPositionX = startPositionY = wallHight * 0.5 + lpobj.LayerStartZ;
                                // Stud length runs from the top of the sills to the underside of
                                // the summers, plus startY.
                                vectorTimberX[1, 0] = wallHight - startWallThere - heighSummer + startY;
                                pointTimberX[0, 0] = lpobj.TimberWidth * 0.5;
                                pointTimberX[1, 0] = startWallThere - wallHight * 0.5;
                                distTimberX[0, 0] = lpobj.PartitionStart;
                                // Last spacing chosen so the last stud's far face lands on
                                // partition. Example: partition 381, 6 pieces, spacing 62.5, first
                                // 62.5, width 6: 381 - 250 - 62.5 - 6 = 62.5, so the last stud
                                // starts at 375 and ends at 381.
                                distTimberX[2, 0] = partition - ((amountTimbers - 2) * lpobj.ThePartition) - lpobj.PartitionStart - lpobj.TimberWidth;
                                // An angle of a quarter turn makes the position formula run group
                                // 0 upright and spread it along X.
                                widthTimberX[0, 0] = Math.PI * 0.5;

                                if (perspect)
                                {
                                    // With perspect the stud count follows this layer's own
                                    // length. Example: (381 - 62.5) / 62.5 = 5.096, so 5 + 1 = 6.
                                    amntPartITimberX[1, 0] = (int)((partition - startXWall2) / lpobj.ThePartition) + 1;
                                    distTimberX[2, 0] = partition - ((amountTimbers - iDelta - 2) * lpobj.ThePartition) - lpobj.PartitionStart - lpobj.TimberWidth;
                                }
                                else
                                    amntPartITimberX[1, 0] = amountTimbers;

                                // At a corner, studs are TimberHeight wide. Layers at or beyond
                                // the count mCntW1 or mCntW2 of their side get one piece of that
                                // width instead of a row.
                                if (cpobj != null)
                                {
                                    widthTimberX[1, 0] = lpobj.TimberHeight;
                                    pointTimberX[0, 0] = lpobj.TimberHeight * 0.5;
                                    distTimberX[2, 0] = lpobj.PartitionStart;
                                    if (first)
                                    {
                                        if ((indexD >= cpobj.mCntW1))
                                        {
                                            amntPartITimberX[1, 0] = 0;
                                            widthTimberX[3, 0] = lpobj.TimberHeight;
                                        }
                                    }
                                    else
                                    {
                                        if ((indexD >= cpobj.mCntW2))
                                        {
                                            amntPartITimberX[1, 0] = 0;
                                            widthTimberX[3, 0] = lpobj.TimberHeight;
                                        }
                                    }
                                }

                                // Sills start at the layer bottom, with the first sill's height as
                                // spacing and width. Without sills, zeros are used and the index
                                // range 0 to -1 places none.
                                if (lpobj.Sills.Count != 0)
                                {
                                    pointTimberX[1, 1] = (lpobj.Sills[0].Height - wallHight) / 2;
                                    distTimberX[0, 1] = distTimberX[1, 1] = distTimberX[2, 1] = lpobj.Sills[0].Height;
                                    widthTimberX[1, 1] = widthTimberX[2, 1] = widthTimberX[3, 1] = lpobj.Sills[0].Height;
                                }
                                else
                                {
                                    pointTimberX[1, 1] = (0 - wallHight) / 2;
                                    distTimberX[0, 1] = distTimberX[1, 1] = distTimberX[2, 1] = 0;
                                    widthTimberX[1, 1] = widthTimberX[2, 1] = widthTimberX[3, 1] = 0;
                                }
                                // Last sill index: with three sills the pieces 0 to 2 are placed,
                                // and their heights are stacked in the iDim == 1 branch below.
                                amntPartITimberX[1, 1] = lpobj.Sills.Count - 1;

                                // Summers start at the top and are stacked downward, because the
                                // spacing is the negative summer height; AmntSummer - 1 is the
                                // last index.
                                pointTimberX[1, 2] = (wallHight - lpobj.SummerHight) / 2 + startY;
                                distTimberX[0, 2] = distTimberX[1, 2] = distTimberX[2, 2] = -lpobj.SummerHight;
                                widthTimberX[1, 2] = widthTimberX[2, 2] = widthTimberX[3, 2] = lpobj.SummerHight;
                                amntPartITimberX[1, 2] = (int)(lpobj.AmntSummer - 1);

                                // Infill between studs: the same length as the studs, centred in
                                // each gap. The first centre is (first + width) / 2 and the step
                                // (first + spacing) / 2. Widths are the gaps themselves: first
                                // minus width, spacing minus width, and the last gap. There is one
                                // piece fewer than studs.
                                vectorTimberX[1, 3] = wallHight - startWallThere - heighSummer + startY;
                                pointTimberX[0, 3] = (lpobj.PartitionStart + lpobj.TimberWidth) * 0.5;
                                pointTimberX[1, 3] = startWallThere - wallHight * 0.5;
                                distTimberX[0, 3] = (lpobj.PartitionStart + lpobj.ThePartition) * 0.5;
                                distTimberX[2, 3] = (distTimberX[2, 0] + distTimberX[1, 3]) * 0.5;
                                widthTimberX[0, 3] = Math.PI * 0.5;
                                widthTimberX[1, 3] = lpobj.PartitionStart - lpobj.TimberWidth;
                                widthTimberX[2, 3] = lpobj.ThePartition - lpobj.TimberWidth;
                                widthTimberX[3, 3] = (distTimberX[2, 0] - lpobj.TimberWidth);

                                if (perspect)
                                    amntPartITimberX[1, 3] = amntPartITimberX[1, 0] - 1;
                                else
                                    amntPartITimberX[1, 3] = amountTimbers - 1;

                                break;
                            case IHrbWall.eILayerTypes.ILT_LOGCABIN:
                            case IHrbWall.eILayerTypes.ILT_PLANKINSULATION:
                            case IHrbWall.eILayerTypes.ILT_BATTENINSULATION:
                                // restPartition is the clear gap between two timbers.
                                double restPartition = lpobj.ThePartition - lpobj.TimberWidth;
                                startPositionX = startPositionY = wallHight * 0.5 + lpobj.LayerStartZ;
                                double dista, dista2, dist, distRest;
                                // Vertical partition: upright pieces spread along the sample
                                // length. Horizontal partition: pieces lie flat and are stacked
                                // over the wall height, so dist is the length to fill.
                                if (lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL)
                                {
                                    vectorTimberX[1, 0] = wallHight + startY;
                                    pointTimberX[0, 0] = lpobj.TimberWidth * 0.5;
                                    pointTimberX[1, 0] = -wallHight * 0.5;
                                    widthTimberX[0, 0] = Math.PI * 0.5;
                                    dist = partition;
                                }
                                else
                                {
                                    pointTimberX[1, 0] = (lpobj.TimberWidth - wallHight) * 0.5;
                                    dist = wallHight + startY;
                                }
                                // Plank insulation with a rhombus profile moves its start and end
                                // outward by startY and sits half a layer thickness closer; the
                                // horizontal case also lowers the start by half a timber width.
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION &&
                                    lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL && (lpobj.RhombusType != ""))
                                {
                                    vectorTimberX[0, 0] -= startY;
                                    vectorTimberX[1, 0] += startY;
                                    offsetStartY = offsetEndY = offsetEndY - lpobj.LayerThick * 0.5;
                                }
                                else if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION &&
                                         lpobj.PartitionType == IHrbWall.eIPartition.IP_HORIZONTAL && (lpobj.RhombusType != ""))
                                {
                                    vectorTimberX[0, 0] -= startY;
                                    vectorTimberX[1, 0] += startY;
                                    offsetStartY = offsetEndY = offsetEndY - lpobj.LayerThick * 0.5;
                                    startPositionX = startPositionY = startPositionY - lpobj.TimberWidth * 0.5;
                                }


                                // Log layers start at the layer's own base height with the first
                                // log at zero offset.
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_LOGCABIN)
                                {
                                    startPositionX = startPositionY = lpobj.LayerStartZ;
                                    offsetStartY = offsetEndY = offsetEndY - lpobj.LayerThick * 0.5;
                                    pointTimberX[1, 0] = 0;
                                }

                                // Variable partition spreads an integer number of equal spacings
                                // over the length left after the first offset and one width.
                                // Example: dist 381, first 62.5, width 6, spacing 62.5: 312.5 /
                                // 62.5 = 5 spacings of 62.5, indices 0 to 6, and the last far face
                                // at 381.
                                if (lpobj.bVarPartition)
                                {
                                    dista = dist - lpobj.PartitionStart - lpobj.TimberWidth;
                                    dista2 = Math.Max(1, (int)Math.Round(dista / lpobj.ThePartition));
                                    distTimberX[1, 0] = dista / dista2;
                                    distTimberX[2, 0] = distTimberX[1, 0];
                                    amntPartITimberX[1, 0] = (int)dista2 + 1;
                                    if (dista < 0)
                                    {
                                        pointTimberX[1, 0] = 0;
                                        widthTimberX[3, 0] = dist;
                                        amntPartITimberX[1, 0] = 0;
                                    }
                                }
                                else
                                {
                                    // Fixed partition keeps the spacing and adjusts only the last
                                    // piece. Example: dist 384, first 62.5, width 6, spacing 62.5:
                                    // (321.5 + 56.5) / 62.5 floors to 6, rest 3.
                                    dista = dist - lpobj.PartitionStart;

                                    dista2 = (int)Math.Floor((dista + restPartition) / lpobj.ThePartition);

                                    distRest = dista + restPartition - dista2 * lpobj.ThePartition;

                                    // A rest narrower than one timber gives a thin last piece of
                                    // width rest. Other layers centre it with last spacing (3 + 6)
                                    // / 2 = 4.5, so the piece spans 381 to 384; log layers use a
                                    // full width as spacing.
                                    if (distRest < lpobj.TimberWidth && distRest > 0)
                                    {
                                        if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_LOGCABIN)
                                            distTimberX[2, 0] = lpobj.TimberWidth;
                                        else
                                            distTimberX[2, 0] = (distRest + lpobj.TimberWidth) * 0.5;
                                        widthTimberX[3, 0] = distRest;
                                        amntPartITimberX[1, 0] = (int)(dista2 + 1);
                                    }
                                    else
                                    {
                                        distTimberX[2, 0] = distRest;
                                        widthTimberX[3, 0] = lpobj.TimberWidth;
                                        amntPartITimberX[1, 0] = (int)(dista2 + 1);
                                    }
                                    // A rest of about zero means the last regular spacing already
                                    // ends at dist, so the count drops by one and the last spacing
                                    // is a full one.
                                    if (Math.Abs(distRest) < 0.001)
                                    {
                                        distTimberX[2, 0] = lpobj.ThePartition;
                                        amntPartITimberX[1, 0] = (int)dista2;
                                    }
                                    // Length shorter than the first offset: one piece covering all
                                    // of dist.
                                    if (dista < 0)
                                    {
                                        pointTimberX[1, 0] = 0;
                                        widthTimberX[3, 0] = dist;
                                        amntPartITimberX[1, 0] = 0;
                                    }

                                }

                                break;
                        }

                        // The "_PLATE" component carries the layer line; the pieces are placed
                        // under it further down.
                        if (tree.NODE_SelectComponent("_" + layerComp))
                        {
                            double prime1y = 0;
                            double prime1x = 1;
                            double drot = Math.PI * 0.5;
                            double primpoy = 0;
                            double primpoy2 = 0;

                            // First wall of a corner: the layer line is shifted along X by the
                            // delta column 0 of this layer; T connections centre a stud layer, and
                            // joint connections move it by partition minus twice delta.
                            if (cpobj != null && first)
                            {
                                if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T && lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                                {
                                    primpoy = (partition - primdy - primdx) * 0.5 - delta[indexD, 0];
                                }
                                else if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.joint)
                                {
                                    primpoy = partition - 2 * delta[indexD, 0];
                                }
                                else
                                    primpoy = -delta[indexD, 0];
                            }

                            // Second wall of a corner: val turns the layer the other way and
                            // shifts it by b2; arris and T shift it across by b1 minus delta; a
                            // joint mirrors X, the other types rotate by drot.
                            if (cpobj != null && !first)
                            {
                                if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.val)
                                {
                                    drot = -drot;
                                    primpoy = -b2;
                                    primpoy2 = delta[indexD, 1];
                                }
                                if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.arris)
                                {
                                    primpoy2 = b1 - delta[indexD, 1];
                                }

                                if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T)
                                {
                                    primpoy = (partition - delta[indexD, 1] + b2 + 40) * 0.5;
                                    primpoy2 = b1 - delta[indexD, 1];
                                }

                                if (cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.joint)
                                {
                                    primpoy = partition;
                                    primpoy2 = b2;
                                    prime1x = -1;
                                }
                                else
                                {
                                    prime1y = Math.Sin(drot);
                                    prime1x = Math.Cos(drot);
                                }
                            }

                            // Both ends of the layer line are turned by the angle whose cosine is
                            // prime1x and sine prime1y, then shifted by primpoy and primpoy2. With
                            // no corner this is the unchanged line at height startPositionX.
                            MCppLink.XYZW pVectorX1 = new MCppLink.XYZW(timberStartX * prime1x - offsetStartY * prime1y + primpoy, timberStartX * prime1y + offsetStartY * prime1x + primpoy2, startPositionX);
                            MCppLink.XYZW pVectorX2 = new MCppLink.XYZW(timberEndX * prime1x - offsetEndY * prime1y + primpoy, timberEndX * prime1y + offsetEndY * prime1x + primpoy2, startPositionY);
                            
                            int tID = -1;

                            // Steel and timber layers are placed under the layer's own name and
                            // then get their profile; the boolean results are not checked.
                            if (lpobj.TimberType == DoubleEdit.eComponentDimType.Steel || lpobj.TimberType == DoubleEdit.eComponentDimType.Timber)
                            {
                                tID = tree.NODE_PlaceComponent(lpobj.TimberName, pVectorX1, pVectorX2, 0, 0, 0);

                                bool wood = false;
                                if (lpobj.TimberType == DoubleEdit.eComponentDimType.Steel)
                                    wood = tree.NODE_SelectSteel(lpobj.TimberTypeName);
                                else
                                    wood = tree.NODE_SelectJoist(lpobj.TimberTypeName);
                            }
                            else
                            {
                                // Insulation plates are a single block, LayerThick by layer
                                // height, with their own number and material, and get no pieces;
                                // continue goes straight to the next layer.
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_AISULATIONPLATE)
                                {
                                    tID = tree.NODE_PlaceComponent("", pVectorX1, pVectorX2, 0, lpobj.LayerThick, widthTimberX[3, 0]);
                                    if (tree.NODE_SetAsCurrent(tID))
                                    {
                                        tree.NODE_SetMachineNumber(10000);
                                        tree.NODE_AttribSet("Material", lpobj.mMatName, true);
                                        tree.NODE_AttribSet("VisuMat", "Standard", false);
                                    }
                                    continue;

                                }
                                // Profile components other than the standard one get their
                                // parameters from the layer before placement. The case for each
                                // type decides whether QZ, GZ and FB, only FB, or RS is set.
                                if (lpobj.TimberType != DoubleEdit.eComponentDimType.T_STANDARD)
                                {
                                    if (tree.NODE_SelectComponent(lpobj.TimberTypeName))
                                    {
                                        if (lpobj.TimberType != DoubleEdit.eComponentDimType.T_BAUTEIL)
                                        {
                                            if (lpobj.TimberType != DoubleEdit.eComponentDimType.T_FASFUESSE)
                                            {
                                                if (lpobj.TimberType != DoubleEdit.eComponentDimType.T_KAEMPFER)//Kaempfer
                                                {
                                                    tree.NODE_ComponentSetParameter("QZ", lpobj.TimberQuill);
                                                    tree.NODE_ComponentSetParameter("GZ", lpobj.TimberQuill + 0.1);
                                                    tree.NODE_ComponentSetParameter("FB", lpobj.TimberChamber);
                                                }
                                                else
                                                    tree.NODE_ComponentSetParameter("RS", 3); //anzahl Segmente bei Kaempfer
                                            }
                                            else
                                                tree.NODE_ComponentSetParameter("FB", lpobj.TimberChamber);
                                        }
                                        tID = tree.NODE_PlaceComponent(lpobj.TimberName, pVectorX1, pVectorX2, 0,  0, 0.01); //RHOMBUS
                                    }
                                }
                                else if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION)
                                {
                                    // Plank insulation uses its rhombus component when one is
                                    // named, otherwise "_PLATE".
                                    if (lpobj.RhombusType != "")
                                        tree.NODE_SelectComponent(lpobj.RhombusType);
                                    else
                                        tree.NODE_SelectComponent("_" + layerComp);
                                    tID = tree.NODE_PlaceComponent(null, pVectorX1, pVectorX2, 0, 0, 0.01);
                                }
                                else
                                    tID = tree.NODE_PlaceComponent(null, pVectorX1, pVectorX2, 0, 0, 0.01); //RHOMBUS
                            }

                            // Pieces are placed under the layer node, so a layer that failed to
                            // place or select skips all its pieces.
                            if (!tree.NODE_SetAsCurrent(tID))
                            {
                                continue;
                            }
                            // Log layers select the log component and set its parameters by
                            // LogType before the pieces are placed. A round log's RS comes from
                            // SegmentsCross when Raltalia is present, otherwise 6.
                            if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_LOGCABIN)
                            {
                                tree.NODE_SelectComponent(lpobj.LogType);
                                if (lpobj.LogType != "LogCabin")
                                {
                                    if (lpobj.LogType != "RoundLog")
                                    {
                                        tree.NODE_ComponentSetParameter("QZ", lpobj.QuillHeight);
                                        tree.NODE_ComponentSetParameter("GZ", lpobj.QuillHeight + 0.1);
                                        tree.NODE_ComponentSetParameter("FB", lpobj.ChamfWidth);
                                    }
                                    else
                                    {
                                        if (plug.Raltalia == null)
                                            tree.NODE_ComponentSetParameter("RS", 6);
                                        else
                                            tree.NODE_ComponentSetParameter("RS", Math.Abs(plug.Raltalia.SegmentsCross));
                                        tree.NODE_ComponentSetParameter("NZ", lpobj.TimberWidth - lpobj.ThePartition);
                                    }
                                }
                                else
                                {
                                    tree.NODE_ComponentSetParameter("FB", lpobj.ChamfWidth);
                                }

                            }

                            // One pass for each piece group from 0 to loopEnd; each group has its
                            // own rotation from widthTimberX[0, iDim].
                            for (int iDim = 0; iDim <= loopEnd; iDim++)
                            {
                                double sin = Math.Sin(widthTimberX[0, iDim]);
                                double cos = Math.Cos(widthTimberX[0, iDim]);

                                int offsetSummer = 1;
                                int dummy = 0;
                                int offsetOben = 0;

                                // Piece offsets along the row: index 0 is at 0, a middle index k
                                // at first + (k - 1) * spacing, and the last index n at first + (n
                                // - 2) * spacing + last spacing. Example: first 62.5, spacing
                                // 62.5, last 50, n = 3 give 0, 62.5, 125, 175.
                                for (int iPartI = amntPartITimberX[0, iDim]; iPartI <= amntPartITimberX[1, iDim];
                                    iPartI++)
                                {
                                    if (iPartI == 0)
                                    {

                                        offsetSummer = offsetOben = 0;
                                        dummy = 1;
                                        timberWidth = widthTimberX[1, iDim];
                                    }
                                    else
                                    {
                                        offsetSummer = 1;
                                        dummy = offsetOben = 0;
                                        timberWidth = widthTimberX[2, iDim];
                                    }


                                    if (iPartI == amntPartITimberX[1, iDim])
                                    {
                                        dummy = -1;
                                        offsetOben = 1;
                                        timberWidth = widthTimberX[3, iDim];
                                    }
                                    // A lone piece (index 0 is also the last) sits at offset 0 but
                                    // keeps the last width from widthTimberX[3, iDim].
                                    if (iPartI == 0 && iPartI == amntPartITimberX[1, iDim])
                                    {
                                        offsetSummer = offsetOben = 0;
                                        dummy = 1;
                                    }
                                    int partiActual = (iPartI - 1 + dummy);

                                    // The angle turns the row: with a quarter turn the offset adds
                                    // along X and the axis runs in height (upright pieces); with 0
                                    // the axis runs along X and the offset stacks in height.
                                    MCppLink.XYZW p1Vector = new MCppLink.XYZW(vectorTimberX[0, iDim] * cos + pointTimberX[0, iDim] +
                                                                 (distTimberX[0, iDim] * offsetSummer +
                                                                  partiActual * distTimberX[1, iDim] +
                                                                  distTimberX[2, iDim] * offsetOben) * sin, 0,
                                                                 vectorTimberX[0, iDim] * sin + pointTimberX[1, iDim] +
                                                                 (distTimberX[0, iDim] * offsetSummer +
                                                                  partiActual * distTimberX[1, iDim] +
                                                                  distTimberX[2, iDim] * offsetOben) * cos);

                                    MCppLink.XYZW p2Vector = new MCppLink.XYZW(vectorTimberX[1, iDim] * cos + pointTimberX[0, iDim] +
                                                                 (distTimberX[0, iDim] * offsetSummer +
                                                                  partiActual * distTimberX[1, iDim] +
                                                                  distTimberX[2, iDim] * offsetOben) * sin, 0,
                                                                 vectorTimberX[1, iDim] * sin + pointTimberX[1, iDim] +
                                                                 (distTimberX[0, iDim] * offsetSummer +
                                                                  partiActual * distTimberX[1, iDim] +
                                                                  distTimberX[2, iDim] * offsetOben) * cos);
                                    // Rhombus planks are moved half a timber width to the side and
                                    // shortened at both ends by half a width plus the layer
                                    // thickness; horizontal ones also align the last plank's
                                    // height.
                                    if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION && lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL && (lpobj.RhombusType != ""))
                                    {
                                        p1Vector = new MCppLink.XYZW(p1Vector.GetX() + timberWidth * 0.5, p1Vector.GetY(), p1Vector.GetZ() + lpobj.TimberWidth * 0.5 + lpobj.LayerThick);
                                        p2Vector = new MCppLink.XYZW(p2Vector.GetX() + timberWidth * 0.5, p2Vector.GetY(), p2Vector.GetZ() - lpobj.TimberWidth * 0.5 - lpobj.LayerThick);
                                    }
                                    else if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION && lpobj.PartitionType == IHrbWall.eIPartition.IP_HORIZONTAL && (lpobj.RhombusType != ""))
                                    {
                                        p1Vector = new MCppLink.XYZW(p1Vector.GetX() + lpobj.TimberWidth * 0.5 + lpobj.LayerThick, p1Vector.GetY(), p1Vector.GetZ());
                                        p2Vector = new MCppLink.XYZW(p2Vector.GetX() - lpobj.TimberWidth * 0.5 - lpobj.LayerThick, p2Vector.GetY(), p2Vector.GetZ());
                                        if (iPartI == amntPartITimberX[1, iDim])
                                        {
                                            p1Vector = new MCppLink.XYZW(p1Vector.GetX(), p1Vector.GetY(), p1Vector.GetZ() + lpobj.TimberWidth * 0.5 - timberWidth * 0.5);
                                            p2Vector = new MCppLink.XYZW(p2Vector.GetX(), p2Vector.GetY(), p2Vector.GetZ() + lpobj.TimberWidth * 0.5 - timberWidth * 0.5);
                                        }
                                    }
                                    int pID = -1;
                                    {
                                        // Sills are re-placed with their own width and height,
                                        // centred across the layer thickness minus their Move, and
                                        // stacked in height.
                                        if (iDim == 1 && lpobj.Sills.Count != 0)
                                        {
                                            // hm is sill iPartI's centre height above the centre
                                            // of sill 0. Example: heights 10, 8, 6 give 5 + 8 + 3
                                            // = 16 for sill 2.
                                            double hm = 0;
                                            if (iPartI != 0)
                                            {
                                                hm += (lpobj.Sills[0].Height * 0.5);
                                                for (int iSml = 1; iSml < iPartI; iSml++)
                                                    hm += lpobj.Sills[iSml].Height;
                                                hm += (lpobj.Sills[iPartI].Height * 0.5);
                                            }
                                            double dhm = (lpobj.LayerThick - lpobj.Sills[iPartI].Width) * 0.5;

                                            p1Vector = new MCppLink.XYZW(vectorTimberX[0, iDim] * cos + pointTimberX[0, iDim] +
                                                                 (distTimberX[0, iDim] * offsetSummer +
                                                                  partiActual * distTimberX[1, iDim] +
                                                                  distTimberX[2, iDim] * offsetOben) * sin, dhm -lpobj.Sills[iPartI].Move, pointTimberX[1, iDim] + hm);

                                            p2Vector = new MCppLink.XYZW(vectorTimberX[1, iDim] * cos + pointTimberX[0, iDim] +
                                                                         (distTimberX[0, iDim] * offsetSummer +
                                                                          partiActual * distTimberX[1, iDim] +
                                                                          distTimberX[2, iDim] * offsetOben) * sin, dhm - lpobj.Sills[iPartI].Move,
                                                                         pointTimberX[1, iDim] + hm);

                                            // Steel and timber sills select a profile; other sill
                                            // types select their component, and the standard type
                                            // uses "_PLATE".
                                            if (lpobj.Sills[iPartI].Type == DoubleEdit.eComponentDimType.Steel || lpobj.Sills[iPartI].Type == DoubleEdit.eComponentDimType.Timber)
                                            {
                                                bool wood = false;
                                                if (lpobj.Sills[iPartI].Type == DoubleEdit.eComponentDimType.Steel)
                                                    wood = tree.NODE_SelectSteel(lpobj.Sills[iPartI].TypeName);
                                                else
                                                    wood = tree.NODE_SelectJoist(lpobj.Sills[iPartI].TypeName);
                                            }
                                            else if (lpobj.Sills[iPartI].Type != DoubleEdit.eComponentDimType.T_STANDARD)
                                                tree.NODE_SelectComponent(lpobj.Sills[iPartI].TypeName);
                                            else
                                                tree.NODE_SelectComponent("_" + layerComp);

                                            // Profile sills are turned a quarter turn when placed;
                                            // component sills are placed unturned.
                                            if (lpobj.Sills[iPartI].Type == DoubleEdit.eComponentDimType.Steel || lpobj.Sills[iPartI].Type == DoubleEdit.eComponentDimType.Timber)
                                                pID = tree.NODE_PlaceComponent(lpobj.Sills[iPartI].Name, p1Vector, p2Vector, Math.PI * 0.5, lpobj.Sills[iPartI].Width, lpobj.Sills[iPartI].Height);
                                            else
                                                pID = tree.NODE_PlaceComponent(lpobj.Sills[iPartI].Name, p1Vector, p2Vector, 0, lpobj.Sills[iPartI].Width, lpobj.Sills[iPartI].Height);
                                        }
                                        else if (iDim == 2)
                                        {
                                            // Summers follow the same rules as sills, with the
                                            // layer's summer type, width and height.
                                            if (lpobj.SummerType == DoubleEdit.eComponentDimType.Steel || lpobj.SummerType == DoubleEdit.eComponentDimType.Timber)
                                            {
                                                bool wood = false;
                                                if (lpobj.SummerType == DoubleEdit.eComponentDimType.Steel)
                                                    wood = tree.NODE_SelectSteel(lpobj.SummerTypeName);
                                                else
                                                    wood = tree.NODE_SelectJoist(lpobj.SummerTypeName);
                                            }
                                            else if (lpobj.SummerType != DoubleEdit.eComponentDimType.T_STANDARD)
                                                tree.NODE_SelectComponent(lpobj.SummerTypeName);
                                            else
                                                tree.NODE_SelectComponent("_" + layerComp);

                                            if (lpobj.SummerType == DoubleEdit.eComponentDimType.Steel || lpobj.SummerType == DoubleEdit.eComponentDimType.Timber)
                                                pID = tree.NODE_PlaceComponent(lpobj.SummerName, p1Vector, p2Vector, Math.PI * 0.5, lpobj.SummerWidth, lpobj.SummerHight); //RHOMBUS
                                            else
                                                pID = tree.NODE_PlaceComponent(lpobj.SummerName, p1Vector, p2Vector, 0, lpobj.SummerWidth, lpobj.SummerHight); //RHOMBUS
                                        }
                                        else if (lpobj.TimberType == DoubleEdit.eComponentDimType.Steel || lpobj.TimberType == DoubleEdit.eComponentDimType.Timber)
                                            pID = tree.NODE_PlaceComponent(null, p1Vector, p2Vector, Math.PI * 0.5, timberThick, timberWidth);

                                        else if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION &&
                                                 (lpobj.RhombusType != ""))
                                        {
                                            double dTimberThick = lpobj.LayerThick;

                                            pID = tree.NODE_PlaceComponent(null, p1Vector, p2Vector, 0,
                                                                          dTimberThick, timberWidth);
                                        }
                                        else
                                            pID = tree.NODE_PlaceComponent(null, p1Vector, p2Vector, 0, timberThick,
                                                                          timberWidth);
                                    }

                                    // Each piece must become current to receive its number and
                                    // material; a failed placement skips only that piece.
                                    if (!tree.NODE_SetAsCurrent(pID))
                                    {
                                        continue;
                                    }

                                    // Pieces carry the timber number for the layer type, that is,
                                    // GetMachineNumber with layer false.
                                    tree.NODE_SetMachineNumber(GetMachineNumber(lpobj.LayerTyp, false));

                                    // Infill (iDim 3) uses a fixed material name, and sills use
                                    // their own material.
                                    string sMat = lpobj.mMatName;
                                    if (iDim == 3)
                                        sMat = "Glaswolle";
                                    else if (iDim == 1)
                                        sMat = lpobj.Sills[iPartI].Material;
                                    // The material is made in the separate Tree; when that yields
                                    // null, the name is written as VisuMat instead.
                                    MCppLink.SolidObjMaterialW pM = (MCppLink.SolidObjMaterialW)Tree.StandardMaterialCreateFrom(sMat, "Standard");
                                    if (pM != null)
                                        tree.NODE_SetMaterial(pM);
                                    else
                                        tree.NODE_AttribSet("VisuMat", sMat, false);

                                    if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_LOGCABIN)
                                        SawMillCNC.PlaceAlwaysCutsOnTheEnd(tree, pID, 0, true, true);
                                    // Makes the layer node current again, so the next piece is
                                    // placed under the layer and not under this piece.
                                    tree.NODE_SetAsCurrent(tID);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error stops the whole sample and is only written to the console, not to
                // Globals.AddError.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds changed walls under parentID and returns, for each wall placed, its list key
        /// paired with the new tree id (null on error). Layer plates follow corners, given as
        /// corner objects per wall and end with neighbour indices and widths, and optional roof
        /// planes with per-layer adjustments. Pillar layers also get corner studs. Doors, windows
        /// and openings are inserted last.
        /// </summary>
        internal static List<KeyValue<string, int>> GenerateHRBWall(  bool IsCalledFromNemetschek, 
                                                                  List<KeyValue<string, HRBWall>> wallList,
                                                                  CornerParamObject[,] corners, int[,] cornerWallNumbers, double[,] tConWallWidth,
                                                                  MCppLink.NCTreeStructW tree, Plugin plug, 
                                                                  int parentID, List<KeyValue<string, List<KeyValue<List<VecXYZ>, List<List<VecXYZ>>>>>> planes = null,
                                                                  List<SeldeNia.HRBForms.Generell.RoofAdjustment[]> adjustParams = null)
        {
            try
            {
                List <KeyValue<string, int>> idsList = idsList = new List<KeyValue<string, int>>();
                TimberFinderFromTree TFT = new TimberFinderFromTree(tree, plug);

                LayerParamObjectCollection lPOCol;

                // i counts every wall, unchanged ones included, so it indexes corners,
                // cornerWallNumbers, tConWallWidth and adjustParams by list position.
                int i = -1;
                
                HRBWall wall;

                // Neighbour walls at corners are loaded by name through this helper, from the
                // plugin's default values.
                XMLMan xm = new XMLMan(plug.HRBDefaultVals);

                foreach (KeyValue<string, HRBWall> k in wallList)
               {
                    
                    wall = k.mValue;

                    i++;

                    // Walls without changes are left untouched and get no entry in the result.
                    if (!wall.IsChanged)
                        continue;

                    // The wall is placed under parentID, which must be current.
                    if (!tree.NODE_SetAsCurrent(parentID))
                        continue;

                    int wallID = -1;
                    if (tree.NODE_SelectComponent("HRBWALL"))
                    {
                        MCppLink.XYZW p1 = new MCppLink.XYZW(wall.StartCoordinate.X, wall.StartCoordinate.Y, wall.StartCoordinate.Z);
                        MCppLink.XYZW p2 = new MCppLink.XYZW(wall.EndCoordinate.X, wall.EndCoordinate.Y, wall.EndCoordinate.Z);

                        // The wall number is appended unless the name already ends with it.
                        // Example: "North" with number 2 becomes "North 2", and "North 2" is kept.
                        string name = wall.WallName + " " + wall.WallNumber.ToString();

                        if (wall.WallName.EndsWith(wall.WallNumber.ToString()))
                            name = wall.WallName;
                        // The wall component is placed from start to end with the wall's width and
                        // height.
                        wallID = tree.NODE_PlaceComponent(name, p1, p2,
                                        0, wall.WallWidth, wall.WallHight);

                        if (!tree.NODE_SetAsCurrent(wallID))
                            continue;

                        // 41010 is the same number ComputeWallLayer uses for its sample wall.
                        tree.NODE_SetMachineNumber(41010);

                        idsList.Add(new KeyValue<string, int>(k.mKey, wallID));


                        // Copies the wall's stored attributes onto the new node, then sets
                        // AussenWand and WandNr, both with the compare flag true.
                        if (wall.mAttributs != null)
                        {
                            foreach (MCppLink.AttributeW a in wall.mAttributs)
                            {
                                tree.NODE_AttribSet(a.cName, a.cVal, a.bForCompare);
                            }
                        }

                        if (wall.mbOutSide)
                            tree.NODE_AttribSet("AussenWand", "true", true);
                        else
                            tree.NODE_AttribSet("AussenWand", "false", true);

                        tree.NODE_AttribSet("WandNr", wall.WallNumber.ToString(), true);


                        lPOCol = k.mValue.myLayers;

                        BeaverDll.Common.MaterialDefaults MatDef = new BeaverDll.Common.MaterialDefaults();

                        // The wall body gets a plain colour material, named after its RGB values,
                        // from the default colour for 41000.
                        System.Drawing.Color col2 = MatDef.getColor(41000);
                        MCppLink.SolidObjMaterialW SolC2 = new MCppLink.SolidObjMaterialW();
                        SolC2.MatName = "RGB_" + col2.R.ToString() + "_" + col2.G.ToString() + "_" + col2.B.ToString();
                        SolC2.lIsTextured = 0;
                        SolC2.SetColor(col2.R, col2.G, col2.B);
                        tree.NODE_SetMaterial(SolC2);
                        // With layers the node's first client is removed, because plates replace
                        // it; without layers that client stays and carries the wall's material.
                        if (lPOCol != null && lPOCol.Count > 0)
                        {
                            int idWL = tree.NODE_ClientGetID(0);
                            tree.BOUGH_Delete(idWL);
                        }
                        else
                        {
                            if (wall.MatName != String.Empty)
                            {
                                tree.NODE_ClientSetAsCurrent(0);
                                tree.NODE_AttribSet("Material", wall.MatName, true);
                                tree.NODE_AttribSet("VisuMat", "Standard", false);
                            }
                        }

                        double wallH = wall.WallHight;
                        double wallL = wall.WallLength;
                        // i1 is the 1-based layer number, and i0 counts pillar layers only; it
                        // selects the corner-stud entries in PlaceCornerStuds.
                        int i1 = 0;
                        int i0 = 0;

                        int z = 0;
                        int other = 0;
                        HRBWall w1 = null, w2 = null;
                        // Neighbour walls for both ends: cornerWallNumbers says whether this wall
                        // is wall 1 or 2 of each corner, so the other name is taken. The inner try
                        // blocks turn an index error into an empty name.
                        if (cornerWallNumbers != null)
                        {
                            z = cornerWallNumbers[i, 0];
                            string wallName1 = String.Empty;
                            try
                            {
                                if (z == 1)
                                    wallName1 = corners[i, 0] != null ? corners[i, 0].mWallName2 : String.Empty;
                                else
                                    wallName1 = corners[i, 0] != null ? corners[i, 0].mWallName1 : String.Empty;
                            }
                            catch { }
                            other = cornerWallNumbers[i, 1];
                            string wallName2 = String.Empty;
                            try
                            {
                                if (other == 1)
                                    wallName2 = corners[i, 1] != null ? corners[i, 1].mWallName2 : String.Empty;
                                else
                                    wallName2 = corners[i, 1] != null ? corners[i, 1].mWallName1 : String.Empty;
                            }
                            catch { }
                            // A neighbour name that cannot be loaded falls back to this wall
                            // itself, so the corner maths always has a wall object.
                            if (wallName1 != String.Empty || wallName1.Length > 0)
                            {
                                w1 = xm.LoadXmlWall(wallName1);
                                if (w1 == null)
                                    w1 = wall;
                            }
                            if (wallName2 != String.Empty || wallName2.Length > 0)
                            {
                                w2 = xm.LoadXmlWall(wallName2);
                                if (w2 == null)
                                    w2 = wall;
                            }
                        }
                        if (lPOCol != null)
                        foreach (LayerParamObject lpobj in lPOCol)
                        {
                            // Default extent: start at 0, full wall length, unless corners shift
                            // the ends.
                            double x1 = 0;
                            double x2 = wallL;
                            string comp = "";

                            // comp is the tree component that must be selectable before the plate
                            // is made; layer types not mapped by SetDataForLayer leave it empty.
                            SetDataForLayer(lpobj.LayerTyp, ref comp, plug);

                            i1++;

                            if (!tree.NODE_SetAsCurrent(wallID))
                                continue;
                            if (tree.NODE_SelectComponent(comp))
                            {

                                if (corners != null)
                                {
                                    // Neighbour widths from tConWallWidth overwrite WallWidth on
                                    // the loaded neighbour objects before the corner maths.
                                    if (tConWallWidth != null)
                                    {
                                        if (w1 != null)
                                            w1.WallWidth = tConWallWidth[i, 0];
                                        if (w2 != null)
                                            w2.WallWidth = tConWallWidth[i, 1];
                                    }
                                    // Turns x1 into the plate's start along the wall and x2 into
                                    // its length, from both corners. z - 1 and other - 1 make the
                                    // neighbour numbers 0-based.
                                    ComputeCornerDisplacements(ref x1, ref x2, i1 - 1, corners[i, 0], z - 1, w1, corners[i, 1], other - 1, w2);
                                }
                                // Layer height: the wall height plus the layer's extra height,
                                // minus its start height. Example: wall 250, LayerHight 10,
                                // LayerStartZ 5 give 255.
                                double wallHight = wallH + lpobj.LayerHight - lpobj.LayerStartZ;
                                double primdLeng = x2;

                                MCppLink.PolygonW polyLeft = null;
                                int iCntSummers = -1;
                                
                                if (planes != null)
                                {
                                    // Roof planes are matched by the wall's key; only a match
                                    // gives a roof-cut outline.
                                    int iPlaneIdx = GetRoofPlaneIdx(k.mKey, planes);
                                    if (iPlaneIdx != -1)
                                    {
                                         // Without adjustment parameters a default RoofAdjustment
                                         // is used, and iCntSummers stays -1.
                                         SeldeNia.HRBForms.Generell.RoofAdjustment ra = new SeldeNia.HRBForms.Generell.RoofAdjustment();
                                        if(adjustParams != null)
                                        {
                                            if (adjustParams[i] != null)
                                            {
                                                // adjustParams is indexed by wall position and
                                                // 0-based layer index.
                                                if (adjustParams[i][i1 - 1] != null)
                                                {
                                                    ra = adjustParams[i][i1 - 1];
                                                    iCntSummers = ra.iCntSummer;
                                                }
                                            }
                                        }
                                        // x1 and primdLeng go by ref: a roof line dipping below
                                        // the layer at an end moves the start and shortens the
                                        // length, and both are used below.
                                        polyLeft = MakePolygon(wall, i1-1, planes[iPlaneIdx].mValue,  ref x1, ref primdLeng, ra);
                                    }
                                }
                                // No roof plane, or no roof edge met the layer: the plain
                                // rectangle of the current length and height.
                                if (polyLeft == null)
                                    polyLeft = MakePolygon(primdLeng, wallHight);

                                double pz = lpobj.LayerStartZ;
                                double py;
                                // Insulation plates are placed from their face, Flag 1 is set on
                                // their polygon, and MakeMatrix keeps them unrotated; other layers
                                // are placed from their centre line.
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_AISULATIONPLATE)
                                {
                                    py = lpobj.LayerOffset;
                                    polyLeft.Flag = 1;
                                }
                                else
                                    py = lpobj.LayerOffset + lpobj.LayerThick * 0.5; //Mitellinie der Wand ist bei 0 also auÃenkante der Wand ist startposition - wallWidth / 2

                                // The plate gets the layer polygon, the layer's number from
                                // GetMachineNumber, LayerThick as thickness, and a matrix moved to
                                // (x1, py, pz). The same number selects the rotation in
                                // MakeMatrix.
                                int lS1 = tree.PLATE_Create(lpobj.LayerName, polyLeft, GetMachineNumber(lpobj.LayerTyp, true), lpobj.LayerThick,
                                                            MakeMatrix(x1, py, pz, GetMachineNumber(lpobj.LayerTyp, true)));

                                if (!tree.NODE_SetAsCurrent(lS1))
                                {
                                    continue;
                                }

                                // Plate layer numbers are 1-based, matching i1.
                                tree.NODE_SetWallLayerNumber(i1);

                                SetMachineNumber(tree, lpobj.LayerTyp, true);
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_AISULATIONPLATE)
                                {
                                    tree.NODE_AttribSet("Material", lpobj.mMatName, true);
                                    tree.NODE_AttribSet("VisuMat", "Standard", false);
                                }
                                else
                                    tree.NODE_AttribSet("VisuMat", "Blau", false);
                                // Stud-layer plates record the summer count from the adjustment,
                                // or -1.
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                                    tree.NODE_AttribSet("DachRaehme", iCntSummers.ToString(), false);

                                // Area attribute: polygon area divided by 10000.
                                double dArea = polyLeft.ComputeArea() / 10000;
                                tree.NODE_AttribSet("Area", dArea.ToString(), true);

                                SetLayerAttrib(lpobj, lS1, tree);
                               

                                // Corner studs are cut against the plate polygon's side vectors,
                                // which are computed once per stud layer.
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                                {
                                    double[] dx = new double[polyLeft.Count];
                                    double[] dy = new double[polyLeft.Count];

                                    ComputeSideComponentsOfPolygon(polyLeft, dx, dy);

                                    // i0 picks the entry for this stud layer in the corner's
                                    // stud-width and extra-stud arrays.
                                    if (corners != null)
                                        PlaceCornerStuds(tree, lS1, i1 - 1, primdLeng, wallHight, lpobj, plug, corners[i, 0], z - 1, corners[i, 1], other - 1, dx, dy, polyLeft, iCntSummers, i0);
                                    i0++;
                                }
                            }
                        }
                    }

                    // Doors and windows are built in a changed copy of the tree, which is merged
                    // back only when something changed.
                    if (wall.ApertureToCreate && (wall.mWinCol != null || wall.mDoorCol != null))
                    {
                        bool hasChanged;
                        NCTreeStructW changedTree = TFT.InsertDoorsAndWindowsIntoWallNEW(IsCalledFromNemetschek, tree, wallID, wall.mWinCol, wall.mDoorCol, out hasChanged);

                        if (hasChanged)
                            TFT.UpdateTheTree(changedTree, tree, wallID, wallID, false);
                    }

                    // Openings are inserted for every changed wall, whatever its layers.
                    TFT.InsertOpeningIntoWall(tree, wallID, wall.mOpenCol);
               }
                return idsList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Index of the roof-plane entry whose key equals the first 36 characters of uuid, or -1. A
        /// uuid shorter than 36 characters makes Substring throw; the exception reaches the
        /// caller's catch.
        /// </summary>
        private static int GetRoofPlaneIdx(string uuid, List<KeyValue<string, List<KeyValue<List<VecXYZ>, List<List<VecXYZ>>>>>> planes)
        {
            if (planes == null || planes.Count < 1)
                return -1;

            string uuid2 = uuid.Substring(0, 36);

            for (int i = 0; i < planes.Count; i++)
            {
                if (uuid2 == planes[i].mKey)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Shifts the layer start x1 and the end x2 by the neighbour walls at both corners, then
        /// turns x2 into the length. For a non-T corner the shift is the neighbour's cut layer
        /// offset, plus its thickness for arris without consist or val with consist, minus mAdd;
        /// val negates the sum. T corners leave that end unchanged. Example: wall 1000, start shift
        /// 13, end shift 20: the plate starts at 13 with length 967 and ends at 980.
        /// </summary>
        private static void ComputeCornerDisplacements(ref double x1, ref double x2, int layerIdx, CornerParamObject cobj1, int wallNr1, HRBWall w1, CornerParamObject cobj2, int wallNr2, HRBWall w2)
        {
            try
            {
                if (cobj1 != null || w1 != null)
                {
                    // mNumber holds 1-based layer numbers of the neighbour that this layer is cut
                    // against.
                    int cutLayerNr = cobj1.mNumber[layerIdx, wallNr1] - 1;
                    if (!(cobj1.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T))
                    {
                        x1 = w1.myLayers[cutLayerNr].LayerOffset;

                        if (!cobj1.mConsist[layerIdx, wallNr1] && cobj1.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.arris)
                            x1 += w1.myLayers[cutLayerNr].LayerThick;
                        else if (cobj1.mConsist[layerIdx, wallNr1] && SeldeNia.HRBDefaults.ConnectionType.val == cobj1.mConnectionType)
                            x1 += w1.myLayers[cutLayerNr].LayerThick;

                        // val connections flip the sign, because the layer reaches past the corner
                        // instead of stopping short.
                        if (SeldeNia.HRBDefaults.ConnectionType.val == cobj1.mConnectionType)
                            x1 = -(x1 + cobj1.mAdd[layerIdx, wallNr1]);
                        else
                            x1 -= cobj1.mAdd[layerIdx, wallNr1];
                    }
                }

                if (cobj2 != null || w2 != null)
                {
                    int cutLayerNr = cobj2.mNumber[layerIdx, wallNr2] - 1;
                    if (!(cobj2.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T))
                    {
                        double x = w2.myLayers[cutLayerNr].LayerOffset;

                        if (!cobj2.mConsist[layerIdx, wallNr2] && cobj2.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.arris)
                            x += w2.myLayers[cutLayerNr].LayerThick;
                        else if (cobj2.mConsist[layerIdx, wallNr2] && SeldeNia.HRBDefaults.ConnectionType.val == cobj2.mConnectionType)
                            x += w2.myLayers[cutLayerNr].LayerThick;

                        if (SeldeNia.HRBDefaults.ConnectionType.val == cobj2.mConnectionType)
                            x = -(x + cobj2.mAdd[layerIdx, wallNr2]);
                        else
                            x -= cobj2.mAdd[layerIdx, wallNr2];

                        // The end shift is taken off the end position.
                        x2 -= x;
                    }
                }
                // From here on x2 is the length from x1 to the end, not the end position.
                x2 -= x1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Start or end shift of a layer at a T connection, against neighbour wall w. The
        /// neighbour's cut layer offset, plus its thickness depending on mConsist, minus mAdd, is
        /// measured from the neighbour's full width; mReflectWall1 reverses which side counts.
        /// start stores the result as x, otherwise it is subtracted from x.
        /// </summary>
        private static void Compute_T_ConnectionDisplacement(ref double x, int layerIdx, CornerParamObject cobj, int wallNr, HRBWall w, int layerCutNr, bool start)
        {
            try
            {
                if (cobj == null || w == null)
                    return;
                if (!cobj.mReflectWall1)
                {
                    double x2 = w.myLayers[layerCutNr].LayerOffset;
                    if (!cobj.mConsist[layerIdx, wallNr])
                        x2 += w.myLayers[layerCutNr].LayerThick;

                    x2 -= cobj.mAdd[layerIdx, wallNr];

                    double wl1 = w.myLayers[0].LayerOffset;
                    double wl2 = w.GetWallLayerWidth() - wl1;

                    double a = w.WallWidth - wl2;

                    // Non-reflected: the measure is taken relative to the neighbour's far face by
                    // subtracting its full width.
                    x2 -= w.WallWidth;
                    if (start)
                    {
                        x = x2;
                    }
                    else
                    {
                        x = x - x2;
                    }
                }
                else
                {
                    double x2 = w.myLayers[layerCutNr].LayerOffset;
                    if (cobj.mConsist[layerIdx, wallNr])
                        x2 += w.myLayers[layerCutNr].LayerThick;

                    x2 -= cobj.mAdd[layerIdx, wallNr];
                    double wl1 = w.myLayers[0].LayerOffset;
                    double wl2 = w.GetWallLayerWidth() - wl1;

                    double a = w.WallWidth - wl2;
                    // Reflected: the measure is counted from the other face, as width minus
                    // offset.
                    x2 = w.WallWidth - x2;

                    if (start)
                    {
                        x = x2;
                    }
                    else
                    {
                        x = x - x2;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        
        
        /// <summary>
        /// Places the corner studs of one stud layer under layerID: at the start for corner 1 and
        /// at the end for corner 2, skipping T connections. Studs run from the sill top to the
        /// summer underside at the layer's face. Each placed stud, and each extra stud, is cut to
        /// the layer polygon by AdjustVerticalTimbersToPolygonSides.
        /// </summary>
        private static void PlaceCornerStuds(MCppLink.NCTreeStructW tree, int layerID, int layerIdx, double layerLenght, double layerHigh, LayerParamObject lpobj, Plugin plug,
                                             CornerParamObject cobj1, int wallNr1, CornerParamObject cobj2, int wallNr2,
                                             double[] dx, double[] dy, MCppLink.PolygonW layerPoly, int cntSummers, int iStud)
        {
            try
            {
                if (tree == null || plug == null)
                    return;

                double start = 0;
                // Studs sit on the layer's face, at minus half the layer thickness.
                double z = -lpobj.LayerThick * 0.5;
                string CornerStudName;
                // Stud names come from the plugin's resources, one for each end.
                CornerStudName = plug.GetStringFromResMan("CornerStud1");

                string cornerStudNameRight;
                cornerStudNameRight = plug.GetStringFromResMan("CornerStud2");

                if (cobj1 != null && !(cobj1.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T))
                {
                    // wallNr 0 reads the wall-1 width array and any other value the wall-2 array;
                    // iStud is the position of the stud layer.
                    if (wallNr1 == 0)
                    {
                        double width = cobj1.mCornerStudWidth1[iStud];

                        
                        // A width of 0 means no corner stud on this side.
                        if (width != 0)
                        {
                            MCppLink.XYZW p1 = new MCppLink.XYZW(start, lpobj.GetSillsHeight(), z);
                            MCppLink.XYZW p2 = new MCppLink.XYZW(start, layerHigh - lpobj.AmntSummer * lpobj.SummerHight, z);
                            int id = PlaceStudInLayer(p1, p2, CornerStudName, Math.PI * 0.5, lpobj.LayerThick, width, tree, layerID, layerIdx, lpobj.mMatName);
                            if (id > 0)
                            {
                                // The stud just placed is current, so it is cut to the polygon at
                                // its X position; passing null angles makes the helper compute
                                // them.
                                AdjustVerticalTimbersToPolygonSides(tree, lpobj, layerPoly, dx, dy, null, start, layerID, id, cntSummers);                                
                            }
                        }
                    }
                    else
                    {
                        double width = cobj1.mCornerStudWidth2[iStud];
                        if (width != 0)
                        {
                            MCppLink.XYZW p1 = new MCppLink.XYZW(start, lpobj.GetSillsHeight(), z);
                            MCppLink.XYZW p2 = new MCppLink.XYZW(start, layerHigh - lpobj.AmntSummer * lpobj.SummerHight, z);
                            int id = PlaceStudInLayer(p1, p2, CornerStudName, Math.PI * 0.5, lpobj.LayerThick, width, tree, layerID, layerIdx, lpobj.mMatName);

                            if (id > 0)
                            {
                                AdjustVerticalTimbersToPolygonSides(tree, lpobj, layerPoly, dx, dy, null, start, layerID, id, cntSummers);
                            }
                        }
                    }
                    // The extra stud reports its X through moveX1, and that X is used to cut it.
                    double moveX1 = 0;
                    int idExtra = PlaceCornerExtraStud(tree, layerID, layerIdx, layerLenght, layerHigh, lpobj, plug, cobj1, wallNr1, true, out moveX1, iStud);
                    if (idExtra > 0)
                    {
                        AdjustVerticalTimbersToPolygonSides(tree, lpobj, layerPoly, dx, dy, null, moveX1, layerID, idExtra, cntSummers);
                    }

                }
                // The end corner measures from the layer end, so each stud starts one width before
                // it.
                start = layerLenght;
                z = -lpobj.LayerThick * 0.5;
                if (cobj2 != null && !(cobj2.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T))
                {

                    if (wallNr2 == 0)
                    {
                        double width = cobj2.mCornerStudWidth1[iStud];
                        if (width != 0)
                        {
                            MCppLink.XYZW p1 = new MCppLink.XYZW(start - width, lpobj.GetSillsHeight(), z);
                            MCppLink.XYZW p2 = new MCppLink.XYZW(start - width, layerHigh - lpobj.AmntSummer * lpobj.SummerHight, z);
                            int id = PlaceStudInLayer(p1, p2, cornerStudNameRight, Math.PI * 0.5, lpobj.LayerThick, width, tree, layerID, layerIdx, lpobj.mMatName);

                            if (id > 0)
                            {
                                AdjustVerticalTimbersToPolygonSides(tree, lpobj, layerPoly, dx, dy, null, start - width, layerID, id, cntSummers);
                            }
                        }
                    }
                    else
                    {
                        double width = cobj2.mCornerStudWidth2[iStud];
                        if (width != 0)
                        {
                            MCppLink.XYZW p1 = new MCppLink.XYZW(start - width, lpobj.GetSillsHeight(), z);
                            MCppLink.XYZW p2 = new MCppLink.XYZW(start - width, layerHigh - lpobj.AmntSummer * lpobj.SummerHight, z);
                            int id = PlaceStudInLayer(p1, p2, cornerStudNameRight, Math.PI * 0.5, lpobj.LayerThick, width, tree, layerID, layerIdx, lpobj.mMatName);

                            if (id > 0)
                            {
                                AdjustVerticalTimbersToPolygonSides(tree, lpobj, layerPoly, dx, dy, null, start - width, layerID, id, cntSummers);
                            }
                        }
                    }
                    double moveX1 = 0;
                    int idExtra = PlaceCornerExtraStud(tree, layerID, layerIdx, layerLenght, layerHigh, lpobj, plug, cobj2, wallNr2, false, out moveX1, iStud);
                    if (idExtra > 0)
                    {
                        AdjustVerticalTimbersToPolygonSides(tree, lpobj, layerPoly, dx, dy, null, moveX1, layerID, idExtra, cntSummers);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places the optional extra stud next to a corner stud and returns its id, or -1 when the
        /// flag for this stud layer is off or placing fails. moveX receives its X position. At the
        /// start it lies after offset plus corner width; at the end it lies before them, minus its
        /// own width.
        /// </summary>
        private static int PlaceCornerExtraStud(MCppLink.NCTreeStructW tree, int layerID, int layerIdx, double layerLenght, double layerHigh, LayerParamObject lpobj, Plugin plug,
                                                CornerParamObject cobj, int wallNr, bool start, out double moveX, int iStud)
        {
            moveX = 0;
            try
            {
                if (wallNr == 0)
                {
                    if (!cobj.mExtraStud1[iStud])
                        return -1;
                }
                else
                {
                    if (!cobj.mExtraStud2[iStud])
                        return -1;
                }
                double x, y, z;
                double width, height, startOffsetX, widthLeft;

                // Width, thickness, offset and corner-stud width come from the wall-1 arrays for
                // wallNr 0, otherwise from the wall-2 arrays.
                if (wallNr == 0)
                {
                    width = cobj.mExtraStudWidth1[iStud];
                    height = cobj.mExtraStudThick1[iStud];
                    startOffsetX = cobj.mOffsetX1[iStud];
                    widthLeft = cobj.mCornerStudWidth1[iStud];
                }
                else
                {
                    width = cobj.mExtraStudWidth2[iStud];
                    height = cobj.mExtraStudThick2[iStud];
                    startOffsetX = cobj.mOffsetX2[iStud];
                    widthLeft = cobj.mCornerStudWidth2[iStud];
                }
                MCppLink.XYZW p1, p2;
                if (start)
                {
                    x = startOffsetX + widthLeft;
                    // arris puts the extra stud flush with the face at minus half the thickness;
                    // other types put it against the opposite face, thickness minus its height.
                    if (cobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.arris)
                        z = -lpobj.LayerThick * 0.5;
                    else
                        z = lpobj.LayerThick * 0.5 - height;

                    p1 = new MCppLink.XYZW(x, lpobj.GetSillsHeight(), z);
                    p2 = new MCppLink.XYZW(x, layerHigh - lpobj.AmntSummer * lpobj.SummerHight, z);
                }
                else
                {
                    // End side example: length 500, offset 10, corner width 6, stud width 4 give x
                    // = 480.
                    x = layerLenght - startOffsetX - widthLeft - width;
                    if (cobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.arris)
                        z = -lpobj.LayerThick * 0.5;
                    else
                        z = lpobj.LayerThick * 0.5 - height;
                    p1 = new MCppLink.XYZW(x, lpobj.GetSillsHeight(), z);
                    p2 = new MCppLink.XYZW(x, layerHigh - lpobj.AmntSummer * lpobj.SummerHight, z);

                }
                string studName = "";
                if (start)
                    studName = plug.GetStringFromResMan("ExtraStud1");
                else
                    studName = plug.GetStringFromResMan("ExtraStud2");
                moveX = x;
                return PlaceStudInLayer(p1, p2, studName, Math.PI * 0.5, height, width, tree, layerID, layerIdx, lpobj.mMatName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }



        /// <summary>
        /// Places one stud under layerID and gives it wall layer number layerIdx + 1, number 10121,
        /// VisuMat and material. Returns its id, or -1 when the tree or points are missing, the
        /// layer cannot be selected, or either size is about zero.
        /// </summary>
        private static int PlaceStudInLayer(MCppLink.XYZW p1, MCppLink.XYZW p2, string name, double rot, double width, double height, MCppLink.NCTreeStructW tree, int layerID, int layerIdx, string materialName)
        {
            try
            {
                if (tree == null || p1 == null || p2 == null)
                    return -1;

                if (!tree.NODE_SetAsCurrent(layerID))
                    return -1;

                // Zero or near-zero sizes (0.001 or below for width, under 0.001 for height) mean
                // no stud.
                if (width <= 0.001 || height < 0.001)
                    return -1;

                // The layer must be current here, because the stud is placed under the current
                // node.
                int id = tree.NODE_PlaceComponent(name, p1, p2, rot, width, height);

                if (tree.NODE_SetAsCurrent(id))
                {
                    tree.NODE_SetWallLayerNumber(layerIdx + 1);
                    tree.NODE_SetMachineNumber(10121);
                    tree.NODE_AttribSet("VisuMat", "Standard", true);
                    tree.NODE_AttribSet("Material", materialName, true);
                }

                return id;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Variant without corners and without a project tree: the walls are built in tree under buildID.
        /// </summary>
        internal static void GenerateHRBWall(bool IsCalledFromNemetschek, WallCollection wallCol, int buildID, MCppLink.NCTreeStructW tree, Plugin plug)
        {
            // Passes null for the project tree, corner object, deltas and wall polygon, zero for
            // both wall ids and false for endPoint. Every layer therefore becomes a full-length
            // rectangle unless wall.surface holds points, and no layer number is copied from a
            // project tree.
            GenerateHRBWall(IsCalledFromNemetschek, wallCol, buildID, null, tree, plug, null, null, 0, 0, false, null);
        }

        internal static void GenerateHRBWall( bool IsCalledFromNemetschek, WallCollection wallCol, int buildID, 
                                              MCppLink.NCTreeStructW tree, Plugin plug, CornerParamObject cpobj, double[,] delta,
                                              int wallID1, int wallID2, bool endPoint, List<VecXYZ> wallPoly)
        {
            // Forwards to the main overload with null as ProjectTree.
            GenerateHRBWall( IsCalledFromNemetschek, wallCol, buildID, null, tree, plug, cpobj, delta, wallID1, wallID2, endPoint, wallPoly);
        }

        /// <summary>
        /// Places every changed wall of wallCol under buildID with one plate per layer. The layer
        /// outline is a rectangle sized from corner data read from ProjectTree, or from wallPoly
        /// when given; a non-empty wall.surface replaces both. When wallID1 is non-zero the
        /// project's layer number is copied. Walls without layers keep their body and reset door
        /// and window enlargements, and apertures and openings follow.
        /// </summary>
        public static void GenerateHRBWall( bool IsCalledFromNemetschek, WallCollection wallCol, int buildID, MCppLink.NCTreeStructW ProjectTree,
                                            MCppLink.NCTreeStructW tree, Plugin plug, CornerParamObject cpobj, double[,] delta,
                                            int wallID1, int wallID2, bool endPoint, List<VecXYZ> wallPoly)
        {
            try
            {
                TimberFinderFromTree TFT = new TimberFinderFromTree(tree, plug);

                LayerParamObjectCollection lPOCol;

                foreach (HRBWall wall in wallCol)
                {
                    if (!wall.IsChanged)
                        continue;

                    // buildID must be current so that the wall is placed under it; otherwise the
                    // wall is skipped.
                    if (!tree.NODE_SetAsCurrent(buildID))
                        continue;

                    int wallID = -1;
                    if (tree.NODE_SelectComponent("HRBWALL"))
                    {
                        MCppLink.XYZW p1 = new MCppLink.XYZW(wall.StartCoordinate.X, wall.StartCoordinate.Y, wall.StartCoordinate.Z);
                        MCppLink.XYZW p2 = new MCppLink.XYZW(wall.EndCoordinate.X, wall.EndCoordinate.Y, wall.EndCoordinate.Z);

                        wallID = tree.NODE_PlaceComponent(wall.WallName, p1, p2,
                                        0, wall.WallWidth, wall.WallHight);
                        if (!tree.NODE_SetAsCurrent(wallID))
                            continue;

                        BeaverDll.Common.MaterialDefaults MatDef = new BeaverDll.Common.MaterialDefaults();

                        System.Drawing.Color col2 = MatDef.getColor(41000);
                        MCppLink.SolidObjMaterialW SolC2 = new MCppLink.SolidObjMaterialW();
                        SolC2.MatName = "RGB_" + col2.R.ToString() + "_" + col2.G.ToString() + "_" + col2.B.ToString();
                        SolC2.lIsTextured = 0;
                        SolC2.SetColor(col2.R, col2.G, col2.B);
                        tree.NODE_SetMaterial(SolC2);
                        // A non-zero wallID1 copies the layer number of the wall's mRaltaLiaWallID
                        // node from ProjectTree.
                        if (wallID1 != 0)
                            tree.NODE_SetLayerNumber(ProjectTree.NODE_GetLayerNumber(wall.mRaltaLiaWallID));

                        if (wall.mAttributs != null)
                        {
                            foreach (MCppLink.AttributeW a in wall.mAttributs)
                            {
                                tree.NODE_AttribSet(a.cName, a.cVal, a.bForCompare);
                            }
                        }

                        // AussenWand is written here with the compare flag false, while the list
                        // overload writes it with true.
                        if (wall.mbOutSide)
                            tree.NODE_AttribSet("AussenWand", "true", false);
                        else
                            tree.NODE_AttribSet("AussenWand", "false", false);

                        tree.NODE_AttribSet("WandNr", wall.WallNumber.ToString(), true);


                        lPOCol = wall.myLayers;

                        // With layers the body client 0 is removed and replaced by one plate per
                        // layer.
                        if (lPOCol != null && lPOCol.Count > 0)
                        {
                            int idWL = tree.NODE_ClientGetID(0);
                            tree.BOUGH_Delete(idWL);

                            double wallH = wall.WallHight;
                            double wallL = wall.WallLength;
                            int i1 = 0;
                            foreach (LayerParamObject lpobj in lPOCol)
                            {
                                double x = 0;
                                double xl = wallL;

                                string comp = "";
                                SetDataForLayer(lpobj.LayerTyp, ref comp, plug);

                                i1++;

                                if (!tree.NODE_SetAsCurrent(wallID))
                                    continue;

                                if (tree.NODE_SelectComponent(comp))
                                {
                                    MCppLink.PolygonW polyLeft = null;

                                    // Without a given wall polygon the outline is a rectangle; a
                                    // corner object moves its ends.
                                    if (wallPoly == null)
                                    {
                                        if (cpobj != null)
                                        {
                                            double rLen;

                                            double rStart;

                                            rStart = rLen = 0;
                                            // Walls other than position 1 in a collection of
                                            // several read their layer from wallID1; position 1,
                                            // or a single wall, reads from wallID2.
                                            if (wallCol.IndexOf(wall) != 1 && !(wallCol.Count == 1))
                                            {
                                                // SetLayerParams fills its first ref with the layer
                                                // timber length and its second with the point
                                                // movement, so rStart receives the length and rLen
                                                // the movement. Example: movement 12, wall 500,
                                                // delta 8 give x 12 and xl 508.
                                                if (IsCalledFromNemetschek)
                                                    SetLayerParams(true, ref rStart, ref rLen, plug, ProjectTree, wallID1, i1);
                                                else
                                                    SetLayerParams(false, ref rStart, ref rLen, plug, ProjectTree, wallID1, i1);
                                                x = rLen;
                                                xl = wallL + delta[i1 - 1, 0];
                                            }
                                            else
                                            {
                                                if (IsCalledFromNemetschek)
                                                    SetLayerParams(true, ref rStart, ref rLen, plug, ProjectTree, wallID2, i1);
                                                else
                                                    SetLayerParams(false, ref rStart, ref rLen, plug, ProjectTree, wallID2, i1);
                                                // For the wall2 side, x goes back by delta and the
                                                // end is length plus movement. Example: delta 8,
                                                // length 300, movement 12 give x -8, xl 312, a
                                                // rectangle 320 long.
                                                if (!(cpobj.mConnectionType == SeldeNia.HRBDefaults.ConnectionType.T))
                                                {
                                                    x = -delta[i1 - 1, 1];
                                                    xl = rStart + rLen;
                                                }
                                                else //Sonderfall
                                                {
                                                    // At a T connection endPoint chooses which of the
                                                    // two rules applies.
                                                    if (!endPoint)
                                                    {
                                                        x = -delta[i1 - 1, 1];
                                                        xl = rStart + rLen;
                                                    }
                                                    else
                                                    {
                                                        x = rLen;
                                                        xl = wallL + delta[i1 - 1, 1];
                                                    }
                                                }
                                            }
                                        }

                                        double wallHight = wallH + lpobj.LayerHight - lpobj.LayerStartZ;

                                        if (wallHight < 0.1) // hier wird der Wert fÃ¼r bodenlose Wandanfangspunkte berÃ¼cksichtigt
                                            wallHight = 100;


                                        // The rectangle is as long as the distance between start
                                        // and end, and its placement X is x.
                                        double primdLeng = xl - x;

                                        polyLeft = MakePolygon(primdLeng, wallHight);
                                    }
                                    else
                                    {
                                        // A given wall polygon is used as it is, with X along the
                                        // wall and Z as height, starting at 0.
                                        x = 0;
                                        polyLeft = new PolygonW();
                                        foreach (VecXYZ v in wallPoly)
                                            polyLeft.Add(new PolyPointW(v.X, v.Z, 0));
                                    }
                                    // A non-empty wall.surface overrides both the rectangle and
                                    // wallPoly.
                                    if (wall.surface != null)
                                    {
                                        if (wall.surface.Count > 0)
                                        {
                                            polyLeft = new PolygonW();
                                            foreach (VecXYZ v in wall.surface)
                                                polyLeft.Add(new PolyPointW(v.X, v.Z, 0));
                                        }
                                    }

                                    double pz = lpobj.LayerStartZ;
                                    double py;
                                    if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_AISULATIONPLATE)
                                    {
                                        py = lpobj.LayerOffset;
                                        polyLeft.Flag = 1;
                                    }
                                    else
                                        py = lpobj.LayerOffset + lpobj.LayerThick * 0.5; //Mitellinie der Wand ist bei 0 also auÃenkante der Wand ist startposition - wallWidth / 2

                                    // The plate is created the same way as in the list overload,
                                    // moved to x along the wall.
                                    int lS1 = tree.PLATE_Create(lpobj.LayerName, polyLeft, GetMachineNumber(lpobj.LayerTyp, true), lpobj.LayerThick,
                                                                MakeMatrix(x, py, pz, GetMachineNumber(lpobj.LayerTyp, true)));

                                    if (!tree.NODE_SetAsCurrent(lS1))
                                    {
                                        continue;
                                    }

                                    tree.NODE_SetWallLayerNumber(i1);

                                    SetMachineNumber(tree, lpobj.LayerTyp, true);
                                    // The plate also gets the project's layer number when wallID1
                                    // is non-zero.
                                    if (wallID1 != 0)
                                        tree.NODE_SetLayerNumber(ProjectTree.NODE_GetLayerNumber(wall.mRaltaLiaWallID));
                                    if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_AISULATIONPLATE)
                                    {
                                        tree.NODE_AttribSet("Material", lpobj.mMatName, true);
                                        tree.NODE_AttribSet("VisuMat", "Standard", false);
                                    }
                                    else
                                        SetSolidEdgeColor(tree, MatDef, lpobj.LayerTyp);

                                    // Area attribute: polygon area divided by 10000.
                                    double dArea = polyLeft.ComputeArea() / 10000;
                                    tree.NODE_AttribSet("Area", dArea.ToString(), true);

                                    SetLayerAttrib(lpobj, lS1, tree);
                                }
                            }
                        }
                        else
                        {
                            // Walls without layers keep their body client. Window and door
                            // enlargements are reset to a single all-zero entry.
                            if (wall.MatName != String.Empty)
                            {
                                tree.NODE_ClientSetAsCurrent(0);
                                tree.NODE_AttribSet("Material", wall.MatName, true);
                                tree.NODE_AttribSet("VisuMat", "Standard", false);
                            }
                            if (wall.mWinCol != null)
                            {
                                foreach (Window w in wall.mWinCol)
                                {
                                    w.ClearEnlargements();
                                    w.AddEnlargement(0, 0, 0, 0);
                                }
                            }
                            if (wall.mDoorCol != null)
                            {
                                foreach (Door d in wall.mDoorCol)
                                {
                                    d.ClearEnlargements();
                                    d.AddEnlargement(0, 0, 0, 0);
                                }
                            }
                        }
                    }
                    // Apertures are built when windows exist and creation is on, or when any doors
                    // exist; the merged tree is written back whenever one was returned.
                    if ((wall.ApertureToCreate && wall.mWinCol != null && wall.mWinCol.Count > 0) || (wall.mDoorCol != null && wall.mDoorCol.Count > 0))
                    {
                        bool hasChanged;
                        NCTreeStructW changedTree = TFT.InsertDoorsAndWindowsIntoWallNEW(IsCalledFromNemetschek, tree, wallID, wall.mWinCol, wall.mDoorCol, out hasChanged);

                        if (changedTree != null)
                            TFT.UpdateTheTree(changedTree, tree, wallID, wallID, false);
                    }

                    TFT.InsertOpeningIntoWall(tree, wallID, wall.mOpenCol);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Gives the current node a colour material chosen by layer type: a number is picked for
        /// each type, with 40003 for any other type. MatDef returns the colour string for it; the
        /// string is parsed as a packed ARGB integer and used to name and colour the material.
        /// Int32.Parse throws on a non-numeric string, and no catch here stops it.
        /// </summary>
        public static void SetSolidEdgeColor(MCppLink.NCTreeStructW tree, BeaverDll.Common.MaterialDefaults MatDef, IHrbWall.eILayerTypes type)
        {
            int machine;
            if (type == IHrbWall.eILayerTypes.ILT_PILLAR)
                machine = 40001;
            else if (type == IHrbWall.eILayerTypes.ILT_PLATE)
                machine = 40002;
            else if (type == IHrbWall.eILayerTypes.ILT_BATTENINSULATION)
                machine = 40006;
            else if (type == IHrbWall.eILayerTypes.ILT_PLANKINSULATION)
                machine = 40004;
            else
                machine = 40003;

            if (MatDef == null)
                MatDef = new BeaverDll.Common.MaterialDefaults();
            MCppLink.SolidObjMaterialW solMat = new MCppLink.SolidObjMaterialW();
            System.Drawing.Color col = System.Drawing.Color.FromArgb(Int32.Parse(MatDef.GetColorStringByMachine(machine)));
            solMat.MatName = "RGB_" + col.R.ToString() + "_" + col.G.ToString() + "_" + col.B.ToString() + "_0";
            solMat.SetColor(col.R, col.G, col.B);
            tree.NODE_SetMaterial(solMat);
        }
        /// <summary>
        /// Writes the layer's timber, partition and profile settings as attributes on the current
        /// node; the layerid argument is not read. Stud layers add summer and sill data, plate
        /// layers add NailContour, and every layer gets Ref-Schicht, enlargements, log parameters
        /// and the log profile values.
        /// </summary>
        public static void SetLayerAttrib(LayerParamObject lpObj, int layerid, MCppLink.NCTreeStructW tree)
        {
            try
            {
                tree.NODE_AttribSet("BauteilMat", lpObj.mMatName, false);
                tree.NODE_AttribSet("Breite", lpObj.TimberWidth.ToString(), false);
                tree.NODE_AttribSet("Hoehe", lpObj.TimberHeight.ToString(), false);
                tree.NODE_AttribSet("TimberType", lpObj.TimberType.ToString(), false);
                tree.NODE_AttribSet("TimberTypeName", lpObj.TimberName, false);
                tree.NODE_AttribSet("RhombusType", lpObj.RhombusType.ToString(), false);
                tree.NODE_AttribSet("SchichtUeOb", lpObj.LayerHight.ToString(), false);
                tree.NODE_AttribSet("Teilung", lpObj.ThePartition.ToString(), false);
                tree.NODE_AttribSet("ErsteTeilung", lpObj.PartitionStart.ToString(), false);
                tree.NODE_AttribSet("TeilungsTyp", lpObj.PartitionType.ToString(), false);
                tree.NODE_AttribSet("TimberQuill", lpObj.TimberQuill.ToString(), false);
                tree.NODE_AttribSet("TimberChamber", lpObj.TimberChamber.ToString(), false);

                if (lpObj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                {

                    tree.NODE_AttribSet("AnzahlRaehm", lpObj.AmntSummer.ToString(), false);
                    tree.NODE_AttribSet("HoeheRaehm", lpObj.SummerHight.ToString(), false);
                    tree.NODE_AttribSet("SummerWidth", lpObj.SummerWidth.ToString(), false);
                    tree.NODE_AttribSet("SummerType", lpObj.SummerType.ToString(), false);
                    tree.NODE_AttribSet("SummerTypeName", lpObj.SummerName.ToString(), false);
                    tree.NODE_AttribSet("SummerQuill", lpObj.SummerQuill.ToString(), false);
                    tree.NODE_AttribSet("SummerChamber", lpObj.SummerChamber.ToString(), false);

                    string sills = lpObj.GetSillsString();
                    if (!String.IsNullOrEmpty(sills))
                        tree.NODE_AttribSet("Sills", sills, false);

                }
                else if (lpObj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLATE)
                {

                    // NailContour holds the tool id and ten times the nail spacing, separated by a
                    // semicolon. Example: tool 3 with spacing 1.5 gives "3;15".
                    tree.NODE_AttribSet("NailContour", lpObj.mToolId.ToString() + ";" + (lpObj.mNailSpace * 10).ToString(), false);
                }

                if (lpObj.RefForPartitionLayer)
                    tree.NODE_AttribSet("Ref-Schicht", "1", false);
                else
                    tree.NODE_AttribSet("Ref-Schicht", "0", false);

                // Enlarge holds the window enlargement, a colon, then the door enlargement.
                StringBuilder st = new StringBuilder();

                lpObj.GetWindowEnlargement().AppendToStringBuilder(st);
                st.Append(':');
                lpObj.GetDoorEnlargement().AppendToStringBuilder(st);

                tree.NODE_AttribSet("Enlarge", st.ToString(), false);

                st = new StringBuilder();
                (lpObj.GetLogcabinParam() as LogcabinApertureParam).AppendToStringBuilder(st);
                tree.NODE_AttribSet("LogParam", st.ToString(), false);

                // These three are written with the compare flag true, unlike the other attributes.
                tree.NODE_AttribSet("LogType", lpObj.LogType, true);
                tree.NODE_AttribSet("QZ", lpObj.QuillHeight.ToString(), true);
                tree.NODE_AttribSet("FB", lpObj.ChamfWidth.ToString(), true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fills dx and dy with side vectors of pg. When pg has more points than the arrays, entry
        /// i is point i + 1 minus point i. Otherwise entry 0 is the closing side (point 0 minus the
        /// last point) and entry i is point i minus point i - 1. GetExChangedPolygon prepends the
        /// last point, so the first rule on the exchanged polygon gives the same values as the
        /// second rule on the original.
        /// </summary>
        public static void ComputeSideComponentsOfPolygon(MCppLink.PolygonW pg, double[] dx, double[] dy)
        {
            try
            {
                if (pg.Count > dx.Length)
                {
                    for (int i = 0; i != dx.Length; i++)
                    {
                        dx[i] = pg.Item(i + 1).X - pg.Item(i).X;
                        dy[i] = pg.Item(i + 1).Y - pg.Item(i).Y;
                    }
                }
                else
                {
                    // Example for a rectangle (0,250), (500,250), (500,0), (0,0) with arrays of 4:
                    // dx = 0, 500, 0, -500 and dy = 250, 0, -250, 0.
                    dx[0] = pg.Item(0).X - pg.Item(pg.Count - 1).X;
                    dy[0] = pg.Item(0).Y - pg.Item(pg.Count - 1).Y;
                    for (int i = 1; i != pg.Count; i++)
                    {
                        dx[i] = pg.Item(i).X - pg.Item(i - 1).X;
                        dy[i] = pg.Item(i).Y - pg.Item(i - 1).Y;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fills angles with the direction of each side from ComputeSideComponentsOfPolygon, in
        /// radians. Nearly vertical or horizontal sides (within 0.001) get exact quarter or half
        /// turns. Otherwise the arctangent is corrected by a half turn with the sign of dy when dx
        /// is negative. Example: dx -1, dy 1 gives -pi/4 + pi = 3pi/4.
        /// </summary>
        public static void ComputeSideAnglesOfPolygon(MCppLink.PolygonW pg, double[] angles)
        {
            try
            {
                double[] dx = new double[angles.Length];
                double[] dy = new double[angles.Length];
                ComputeSideComponentsOfPolygon(pg, dx, dy);
                for (int i = 0; i != dx.Length; i++)
                {
                    if (Math.Abs(dx[i]) < 0.001)
                    {
                        if (dy[i] > 0)
                        {
                            angles[i] = Math.PI * 0.5;
                        }
                        else
                        {
                            angles[i] = -Math.PI * 0.5;
                        }
                    }
                    else if (Math.Abs(dy[i]) < 0.001)
                    {
                        if (dx[i] > 0)
                        {
                            angles[i] = 0;
                        }
                        else
                        {
                            angles[i] = Math.PI;
                        }
                    }
                    else if (dx[i] < 0)
                        angles[i] = Math.Atan(dy[i] / dx[i]) + Math.Sign(dy[i]) * Math.PI;
                    else
                        angles[i] = Math.Atan(dy[i] / dx[i]);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same angles, but the side vectors stay in the caller's dx and dy arrays for later use.
        /// </summary>
        public static void ComputeSideAnglesOfPolygon(MCppLink.PolygonW pg, double[] dx, double[] dy, double[] angles)
        {
            try
            {
                ComputeSideComponentsOfPolygon(pg, dx, dy);
                for (int i = 0; i != dx.Length; i++)
                {
                    if (Math.Abs(dx[i]) < 0.001)
                    {
                        if (dy[i] > 0)
                        {
                            angles[i] = Math.PI * 0.5;
                        }
                        else
                        {
                            angles[i] = -Math.PI * 0.5;
                        }
                    }
                    else if (Math.Abs(dy[i]) < 0.001)
                    {
                        if (dx[i] > 0)
                        {
                            angles[i] = 0;
                        }
                        else
                        {
                            angles[i] = Math.PI;
                        }
                    }
                    else if (dx[i] < 0)
                        angles[i] = Math.Atan(dy[i] / dx[i]) + Math.PI * Math.Sign(dy[i]);
                    else
                        angles[i] = Math.Atan(dy[i] / dx[i]);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fills the first cnt entries of lengths with side lengths; cnt also sizes the side-vector
        /// arrays and so selects the indexing rule in ComputeSideComponentsOfPolygon.
        /// </summary>
        public static void ComputeSideLengthsOfPolygon(MCppLink.PolygonW pg, double[] lengths, int cnt)
        {
            try
            {
                double[] dx = new double[cnt];
                double[] dy = new double[cnt];
                ComputeSideComponentsOfPolygon(pg, dx, dy);
                for (int i = 0; i < cnt; i++)
                {
                    lengths[i] = Math.Sqrt(Math.Pow(dx[i], 2) + Math.Pow(dy[i], 2));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Returns a new polygon with the last point first, followed by all points. Example: A, B,
        /// C, D becomes D, A, B, C, D, so side i runs from the original point i - 1 to point i. On
        /// error the input is returned.
        /// </summary>
        public static MCppLink.PolygonW GetExChangedPolygon(MCppLink.PolygonW poly)
        {
            try
            {
                MCppLink.PolygonW res = new MCppLink.PolygonW();
                res.Add(poly.Item(poly.Count - 1));
                for (int i = 0; i != poly.Count; i++)
                {
                    res.Add(poly.Item(i));
                }
                return res;
                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return poly;
            }
        }

        /// <summary>
        /// Reads, for the 1-based layer layerCount of wall wallID, the layer timber's length into l
        /// and its point movement into u; the rotation is read and dropped. Without a layer list
        /// both refs stay unchanged.
        /// </summary>
        public static void SetLayerParams(bool IsCalledFromNemetschek, ref double l, ref double u, Plugin plug, MCppLink.NCTreeStructW Tree, int wallID, int layerCount)
        {
            try
            {
                TimberFinderFromTree ftree = new TimberFinderFromTree(Tree, plug);
                MCppLink.longArrayW Larr = null;

                Larr = ftree.GetWallLayers(wallID);

                if (Larr == null)
                    return;

                int endIndex = Larr.ItemVal(layerCount - 1);

                TimberParams parm = ftree.GetTimberParams(endIndex);

                l = parm.length;
                double rot = 0;
                ftree.GetPointMovements(ref u, ref rot, endIndex);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Maps a layer type to the tree component that must be selectable before its plate is
        /// made; types not listed leave comp as passed in.
        /// </summary>
        public static void SetDataForLayer(IHrbWall.eILayerTypes layerType, ref string comp, Plugin plug)
        {
            try
            {
                switch (layerType)
                {
                    case IHrbWall.eILayerTypes.ILT_PLATE:
                        comp = "LAYER_PLATE";
                        break;
                    case IHrbWall.eILayerTypes.ILT_PILLAR:
                        comp = "LAYER_PILLAR";
                        break;
                    case IHrbWall.eILayerTypes.ILT_AISULATIONPLATE:
                        comp = "LAYER_PLATE";
                        break;
                    case IHrbWall.eILayerTypes.ILT_STANDARD:
                        comp = "LAYER_PLATE";
                        break;
                    case IHrbWall.eILayerTypes.ILT_LOGCABIN:
                        comp = "LAYER_LOGCABIN";
                        break;
                    case IHrbWall.eILayerTypes.ILT_PLANKINSULATION:
                        comp = "LAYER_PILLAR";
                        break;
                    case IHrbWall.eILayerTypes.ILT_BATTENINSULATION:
                        comp = "LAYER_PILLAR";
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets the number for a layer type on the current node: layer true for the layer plate,
        /// false for the timber. For layer true each case sets the same value GetMachineNumber
        /// returns. Insulation plates and standard layers set nothing when layer is false.
        /// </summary>
        public static void SetMachineNumber(MCppLink.NCTreeStructW tree, IHrbWall.eILayerTypes layerType, bool layer)
        {
            try
            {
                switch (layerType)
                {
                    case IHrbWall.eILayerTypes.ILT_PLATE:
                        if (layer)
                            tree.NODE_SetMachineNumber(40002);
                        else
                            tree.NODE_SetMachineNumber(10129);
                        break;
                    case IHrbWall.eILayerTypes.ILT_PILLAR:
                        if (layer)
                            tree.NODE_SetMachineNumber(40001);
                        else
                            tree.NODE_SetMachineNumber(10121);
                        break;
                    case IHrbWall.eILayerTypes.ILT_AISULATIONPLATE:
                        if (layer)
                            tree.NODE_SetMachineNumber(40007);
                        break;
                    case IHrbWall.eILayerTypes.ILT_STANDARD: // Gips Platte
                        if (layer)
                            tree.NODE_SetMachineNumber(40008);
                        break;
                    case IHrbWall.eILayerTypes.ILT_LOGCABIN:
                        if (layer)
                            tree.NODE_SetMachineNumber(40003);
                        else
                            tree.NODE_SetMachineNumber(10002);
                        break;
                    case IHrbWall.eILayerTypes.ILT_PLANKINSULATION:
                        if (layer)
                            tree.NODE_SetMachineNumber(40004);
                        else
                            tree.NODE_SetMachineNumber(10127);
                        break;
                    case IHrbWall.eILayerTypes.ILT_BATTENINSULATION:
                        if (layer)
                            tree.NODE_SetMachineNumber(40006);
                        else
                            tree.NODE_SetMachineNumber(10126);
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the number for a layer type, as a layer (layer true) or as its timbers; -1 for
        /// any type not listed.
        /// </summary>
        public static int GetMachineNumber(IHrbWall.eILayerTypes layerType, bool layer)
        {
            try
            {
                switch (layerType)
                {
                    case IHrbWall.eILayerTypes.ILT_PLATE:
                        if (layer)
                            return 40002;
                        return 10129;
                    case IHrbWall.eILayerTypes.ILT_PILLAR:
                        if (layer)
                            return 40001;
                        return 10121;
                    case IHrbWall.eILayerTypes.ILT_AISULATIONPLATE:
                        if (layer)
                            return 40007;
                        return 10128;
                    case IHrbWall.eILayerTypes.ILT_STANDARD:
                        if (layer)
                            return 40008;
                        return 40008;
                    case IHrbWall.eILayerTypes.ILT_LOGCABIN:
                        if (layer)
                            return 40003;
                        return 10003;
                    case IHrbWall.eILayerTypes.ILT_PLANKINSULATION:
                        if (layer)
                            return 40004;
                        return 10127;
                    case IHrbWall.eILayerTypes.ILT_BATTENINSULATION:
                        if (layer)
                            return 40006;
                        return 10126;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }



        /// <summary>
        /// Places sills along the polygon's Typ 1 sides and summers along its Typ 2 sides under
        /// parID. Each side holds a stack of pieces offset by the heights placed before them, and
        /// each piece gets its end cuts from SetSillSummerBackCuts. m sets the summer count; a
        /// negative m uses AmntSummer.
        /// </summary>
        public static void PlaceSillsAndSummerInStudLayer(MCppLink.NCTreeStructW tree, LayerParamObject lpobj, MCppLink.PolygonW pg, double[] angles, int parID, int layerCount, int m,
                                                          int layerIndex, string layerName, Plugin plug)
        {
            try
            {
                VecXYZ st = null, en = null, enn = null, stt = null;
                XYZW p1, p2;
                double lay = 0;
                double wallDX;
                int id;
                string compName;
                int summerCount = m;

                // Without given angles they are computed from the original polygon, which is then
                // exchanged so its sides line up with those angles.
                if (angles == null)
                {
                    angles = new double[pg.Count];

                    ComputeSideAnglesOfPolygon(pg, angles);
                    pg = GetExChangedPolygon(pg);
                }
                // One pair of end-cut codes for each polygon point: -1 for a plain end, 0 or 1 for
                // a cut against the neighbouring side.
                List<KeyValue<int, int>> backCuts = SetSillSummerBackCuts(pg);
                SolidObjMaterialW solidMaterialS;
                if (plug != null && plug.Raltalia != null)
                    solidMaterialS = (MCppLink.SolidObjMaterialW)plug.Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(lpobj.mMatName, "Standard");
                else
                    solidMaterialS = (MCppLink.SolidObjMaterialW)tree.StandardMaterialCreateFrom(lpobj.mMatName, "Standard");

                SolidObjMaterialW solidMaterial;

                // Total heights of the sill stack and the summer stack are used as setbacks when a
                // neighbouring side's stack is met.
                double heightSill = lpobj.GetSillsHeight();
                double height = lpobj.SummerHight * summerCount;

                if (summerCount < 0)
                    height = lpobj.SummerHight * lpobj.AmntSummer;
                // Only Typ 1 and Typ 2 sides get pieces, and the last point starts no side.
                for (int i = 0; i != pg.Count - 1; i++)
                {
                    summerCount = m;
                    // The cosine of the side angle converts stack heights into vertical offsets on
                    // sloped sides.
                    wallDX = Math.Cos(angles[i]);

                    if (pg.Item(i).Typ != 1 && pg.Item(i).Typ != 2)
                        continue;
                    double ang = Math.PI * 0.5;
                    double prim1 = 0;
                    double prim2 = 0;
                    bool sills = false;

                    // On sill sides the stack count is the number of sills; each sill brings its
                    // own type, size and material.
                    if (pg.Item(i).Typ == 1)
                    {
                        sills = true;
                        compName = plug.GetStringFromResMan("Sill");
                        summerCount = lpobj.Sills.Count;
                    }
                    else
                    {
                        if (lpobj.SummerType == DoubleEdit.eComponentDimType.T_STANDARD)
                            tree.NODE_SelectComponent("LAYER_PLATE");
                        else if (lpobj.SummerType == DoubleEdit.eComponentDimType.Steel)
                        {
                            tree.NODE_SelectSteel(lpobj.SummerTypeName);

                            // Steel and timber profiles are turned a further quarter turn and
                            // shifted by half their sloped height and half the layer thickness.
                            ang += Math.PI * 0.5;
                            prim1 = lpobj.SummerHight / wallDX * 0.5;
                            prim2 = lpobj.LayerThick * 0.5;

                        }
                        else if (lpobj.SummerType == DoubleEdit.eComponentDimType.Timber)
                        {
                            tree.NODE_SelectJoist(lpobj.SummerTypeName);

                            ang += Math.PI * 0.5;
                            prim1 = lpobj.SummerHight / wallDX * 0.5;
                            prim2 = lpobj.LayerThick * 0.5;
                        }
                        else if (lpobj.TimberType == DoubleEdit.eComponentDimType.T_BAUTEIL)
                            tree.NODE_SelectComponent(lpobj.SummerTypeName);

                        compName = plug.GetStringFromResMan("Summer");
                        lay = lpobj.SummerHight;
                        // A summer count below zero is replaced by the layer's AmntSummer.
                        if (summerCount < 0)
                        {
                            summerCount = (int)lpobj.AmntSummer;
                        }
                    }

                    st = new VecXYZ(pg.Item(i));
                    en = new VecXYZ(pg.Item(i + 1));


                    bool start = false;
                    bool end = false;

                    double primoy = 0;
                    double primoy2 = 0;
                    // A plain start cut runs along the side. Otherwise the start cut plane is at
                    // right angles to the previous side (the wrap from index 0 goes to the last
                    // real side), and code 1 sets it back by that side's stack height.
                    if (backCuts[i].mKey == -1)
                        stt = new VecXYZ(System.Math.Cos(angles[i]), 0, System.Math.Sin(angles[i]));
                    else
                    {
                        int id2 = i - 1;
                        if (i == 0)
                            id2 = pg.Count - 2;
                        VecXYZW v0 = pg.GetSideVector(id2, true);
                        stt = new VecXYZ(-v0.Y, v0.X, 0);
                        stt.Normalize();
                        start = true;
                        if (backCuts[i].mKey == 1)
                        {
                            if (pg.Item(id2).iTyp == 1)
                                primoy = heightSill;
                            else
                                primoy = height;
                        }
                    }

                    // Same rule at the end against the next side; the next index wraps to 0 past
                    // the last real side.
                    if (backCuts[i].mValue == -1)
                        enn = new VecXYZ(System.Math.Cos(angles[i]), 0, System.Math.Sin(angles[i]));
                    else
                    {
                        int id3 = i + 1;
                        if (id3 == pg.Count - 1)
                            id3 = 0;
                        VecXYZW v1 = pg.GetSideVector(id3, true);
                        enn = new VecXYZ(-v1.Y, v1.X, 0);
                        enn.Normalize();
                        end = true;
                        if (backCuts[i].mValue == 1)
                        {
                            if (pg.Item(id3).iTyp == 1)
                                primoy2 = heightSill;
                            else
                                primoy2 = height;
                        }
                    }

                    double x = 0;
                    double tblay = lpobj.LayerThick;
                    // Stacks the pieces: x sums the heights placed so far on this side.
                    for (int k = 0; k != summerCount; k++)
                    {
                        if (sills)
                        {
                            prim2 = 0;
                            if (lpobj.Sills[k].Type == DoubleEdit.eComponentDimType.T_STANDARD)
                                tree.NODE_SelectComponent("LAYER_PLATE");
                            else if (lpobj.Sills[k].Type == DoubleEdit.eComponentDimType.Steel)
                            {
                                tree.NODE_SelectSteel(lpobj.Sills[k].TypeName);

                                ang += Math.PI * 0.5;
                                prim1 = lpobj.Sills[k].Height / wallDX * 0.5;
                                prim2 = lpobj.LayerThick * 0.5;
                            }
                            else if (lpobj.Sills[k].Type == DoubleEdit.eComponentDimType.Timber)
                            {
                                tree.NODE_SelectJoist(lpobj.Sills[k].TypeName);

                                ang += Math.PI * 0.5;
                                prim1 = lpobj.Sills[k].Height / wallDX * 0.5;
                                prim2 = lpobj.LayerThick * 0.5;
                            }
                            else if (lpobj.TimberType == DoubleEdit.eComponentDimType.T_BAUTEIL)
                                tree.NODE_SelectComponent(lpobj.Sills[k].TypeName);

                            // Sills shift sideways by their Move and use their own height and
                            // width.
                            prim2 += lpobj.Sills[k].Move;
                            lay = lpobj.Sills[k].Height;
                            tblay = lpobj.Sills[k].Width;
                            if (plug != null && plug.Raltalia != null)
                                solidMaterial = (MCppLink.SolidObjMaterialW)plug.Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(lpobj.Sills[k].Material, "Standard");
                            else
                                solidMaterial = (MCppLink.SolidObjMaterialW)tree.StandardMaterialCreateFrom(lpobj.Sills[k].Material, "Standard");
                        }
                        else
                            solidMaterial = solidMaterialS;

                        // Pieces with a height below 0.001 are skipped and add nothing to the
                        // stack.
                        if (lay < 0.001)
                            continue;

                        // The stack offset divided by the cosine keeps the offset at right angles
                        // on sloped sides. Example: 10 already placed on a 30 degree side gives
                        // about 11.55.
                        double v = x / wallDX;
                        x += lay;

                        p1 = new XYZW(st.X, st.Y - v - prim1, -lpobj.LayerThick * 0.5 + prim2);
                        p2 = new XYZW(en.X, en.Y - v - prim1, -lpobj.LayerThick * 0.5 + prim2);

                        // parID is made current before each piece, because the previous piece
                        // became current after placement.
                        tree.NODE_SetAsCurrent(parID);
                        id = tree.NODE_PlaceComponent(compName, p1, p2, ang, tblay, lay);

                        if (!tree.NODE_SetAsCurrent(id))
                        {
                            continue;
                        }

                        tree.NODE_SetWallLayerNumber(layerCount);
                        tree.NODE_SetLayerNumber(layerIndex);

                        tree.NODE_SetMaterial(solidMaterial);
                        if (layerName != null)
                            tree.NODE_AttribSet("Bem", layerName, false);
                        // Sills get 10123 and summers 10122, decided by the resource name used.
                        if (compName.CompareTo(plug.GetStringFromResMan("Sill")) == 0)
                        {
                            tree.NODE_SetMachineNumber(10123);
                        }
                        else
                        {
                            tree.NODE_SetMachineNumber(10122);
                        }

                        // The end cuts use start and end points, cut directions and setbacks;
                        // primoy and primoy2 are passed negated.
                        SawMillCNC.PlaceCutAtTimberEnds(tree, null, null, st, en, stt, enn, parID, id, true, false, -primoy, -primoy2, start, end);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns one pair of end-cut codes for each polygon point i (side i): -1 for a plain end,
        /// 0 or 1 for a cut against the neighbouring side, the pair being (start, end). Typ 0 sides
        /// and sides shorter than 0.1 get (-1, -1). Short neighbour sides are skipped when looking
        /// for the previous and next side.
        /// </summary>
        private static List<KeyValue<int, int>> SetSillSummerBackCuts(MCppLink.PolygonW poly)
        {
            try
            {
                List<KeyValue<int, int>> cuts = new List<KeyValue<int, int>>();

                int a = -1;
                int b = -1;
                
                for (int i = 0; i < poly.Count; i++)
                {
                    if (poly.Item(i).iTyp == 0 || poly.GetSideLength(i) < 0.1)// Standard
                    {
                        cuts.Add(new KeyValue<int, int>(-1, -1));
                        continue;
                    }
                    
                    // For side 0 the previous side is the last one, or the one before it if the
                    // last is shorter than 0.1.
                    if (i == 0)
                    {
                        a = poly.Count - 1;
                        if (poly.GetSideLength(a) < 0.1)
                            a--;
                    }
                    else
                        a = i - 1;

                    if (i == poly.Count - 1)
                        b = 0;
                    else
                    {
                        // The next side skips one short side and wraps to 0.
                        b = i + 1;
                        if (poly.GetSideLength(b) < 0.1)
                        {
                            b++;
                            if (b == poly.Count)
                                b = 0;
                        }

                    }

                    int aCut = -1;
                    int bCut = -1;

                    // Sill sides cut with code 0 where they meet a summer side.
                    if (poly.Item(i).iTyp == 1) // Sill
                    {
                        if (poly.Item(a).iTyp == 2)
                            aCut = 0;
                        if (poly.Item(b).iTyp == 2)
                            bCut = 0;
                        cuts.Add(new KeyValue<int, int>(aCut, bCut));
                    }
                    else
                    {
                        // Summer sides cut with code 1 against a sill neighbour. Against another
                        // summer side, a horizontal neighbour gives 1; otherwise the codes follow
                        // the Y parts of both side vectors.
                        if (poly.Item(a).iTyp == 1)
                            aCut = 1;
                        else if (poly.Item(a).iTyp == 2)
                        {
                            VecXYZW va = poly.GetSideVector(a, false);
                            if (Math.Abs(va.Y) < 0.001)
                                aCut = 1;
                            else
                            {
                                VecXYZW vs = poly.GetSideVector(i, false);
                                if (Math.Abs(vs.Y) < 0.001)
                                    aCut = 0;
                                else if (va.Y < 1 && vs.Y < 1)
                                    aCut = 1;
                                else if (va.Y > 1 && vs.Y > 1)
                                    aCut = 0;
                                else
                                    aCut = -1;
                            }
                        }
                        // Same at the end, with the sloped cases giving the opposite codes to the
                        // start.
                        if (poly.Item(b).iTyp == 1)
                            bCut = 1;
                        else if (poly.Item(b).iTyp == 2)
                        {
                            VecXYZW vb = poly.GetSideVector(b, false);
                            if (Math.Abs(vb.Y) < 0.001)
                                bCut = 1;
                            else
                            {
                                VecXYZW vs = poly.GetSideVector(i, false);
                                if (Math.Abs(vs.Y) < 0.001)
                                    bCut = 0;
                                else if (vb.Y < 1 && vs.Y < 1)
                                    bCut = 0;
                                else if (vb.Y > 1 && vs.Y > 1)
                                    bCut = 1;
                                else
                                    bCut = -1;
                            }
                        }
                        cuts.Add(new KeyValue<int, int>(aCut, bCut));
                    }
                    
                }
                return cuts;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Creates one solid plate from pg under parID, number 10506, thickness LayerThick, moved
        /// by half the thickness. It sets its material, wall layer number, optional layer number
        /// and Bem comment; bAuto is not read.
        /// </summary>
        public static int PlaceWoodPlateInWallLayer(MCppLink.NCTreeStructW tree, LayerParamObject lpobj, PolygonW pg, int parID,
                                               int layerCnt, int layerNum, string comment, Plugin plug, bool bAuto)
        {
            try
            {
                tree.NODE_SetAsCurrent(parID);
                pg.Flag = 1;
                // The rotation rows (1,0,0), (0,0,-1), (0,-1,0) differ from MakeMatrix's; Flag 1
                // is set on pg first.
                int lPlat = tree.PLATE_Create(plug.GetStringFromResMan("Holzmassiv"), pg, 10506, lpobj.LayerThick,
                                              new Matrix43W(1, 0, 0, 0, 0, -1, 0, -1, 0, 0, 0, lpobj.LayerThick * 0.5));

                if (!tree.NODE_SetAsCurrent(lPlat)) return -1;

                SolidObjMaterialW solidMaterial;
                if (plug != null && plug.Raltalia != null)
                    solidMaterial = (MCppLink.SolidObjMaterialW)plug.Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(lpobj.mMatName, "Standard");
                else
                    solidMaterial = (MCppLink.SolidObjMaterialW)tree.StandardMaterialCreateFrom(lpobj.mMatName, "Standard");

                tree.NODE_SetMaterial(solidMaterial);

                tree.NODE_SetWallLayerNumber(layerCnt);
                if (layerNum != -1)
                    tree.NODE_SetLayerNumber(layerNum);
                if (comment != null)
                    tree.NODE_AttribSet("Bem", comment, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }




        /// <summary>
        /// Spreads the layer's timbers over polygon pg under parID and returns how many were
        /// intended, 0 on error. The partition rule sets the count and the first and last spacing:
        /// left, right, middle or approximate. Each timber becomes a line across the layer, is
        /// clipped to pg, placed and sawn to the layer contour. Stud layers may also get sills and
        /// summers, and standard layers become one solid plate.
        /// </summary>
        public static int PlaceTimberInWallLayer(MCppLink.NCTreeStructW tree, LayerParamObject lpobj, PolygonW pg, int parID,
                                                int layerCnt, int summerCnt, int layerNum, string comment, Plugin plug, 
                                                double refDist, double u, double L, bool bAuto, bool bCreateBorder)
        {
            try
            {
                // Timber widths below 0.01 place nothing and return 0.
                if (lpobj.TimberWidth < 0.01)
                    return 0;
                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_STANDARD)
                {
                    return PlaceWoodPlateInWallLayer(tree, lpobj, pg, parID, layerCnt, layerNum, comment, plug, bAuto);
                }

                SolidObjMaterialW solidMaterial;
                if (plug != null && plug.Raltalia != null)
                    solidMaterial = (MCppLink.SolidObjMaterialW)plug.Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(lpobj.mMatName, "Standard");
                else
                    solidMaterial = (MCppLink.SolidObjMaterialW)tree.StandardMaterialCreateFrom(lpobj.mMatName, "Standard");


                double lt = lpobj.TimberWidth;
                double startTimberWidth = lpobj.TimberWidth;
                double endTimberWidth = lpobj.TimberWidth;

                double timberDist = lpobj.ThePartition;
                double SX2 = lpobj.PartitionStart;

                double SX1 = lpobj.PartitionStart;
                double timberWidth;
                double rZ = lpobj.LayerThick;

                double ys;
                double zSZStart, zSZEnd;
                double rot, other = 0;

                string compName = "";
                double[] dx = new double[pg.Count];

                double[] dy = new double[pg.Count];
                double[] angles = new double[pg.Count];

                // Vertical partition: timbers run upward from the sills, spread along X over L,
                // and are ys long.
                if (lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL) //Vertical
                {
                    rot = Math.PI * 0.5;

                    ys = GetMaxY(pg);

                    zSZStart = -lpobj.LayerThick * 0.5;
                    // The polygon is exchanged so the side arrays below use the same indexing as
                    // AdjustVerticalTimbersToPolygonSides.
                    pg = GetExChangedPolygon(pg);
                    // With bAuto the start u and width L come from the polygon's X range,
                    // overriding the passed values.
                    if (bAuto)
                    {
                        u = pg.Get_Xmin();
                        L = pg.Get_Xmax() - u;
                    }
                    // Left or right alignment counts refDist into the length to fill.
                    if (!lpobj.bVarPartition && (lpobj.mStartA || lpobj.mStartB))
                    {
                        L += refDist;
                    }

                }
                else
                {
                    if (bAuto)
                    {
                        u = pg.Get_Xmin();
                        L = pg.Get_Xmax() - u;
                    }
                    rot = -Math.PI * 0.5;   //Baum ist anders herum als Polygon
                    zSZStart = lpobj.LayerThick * 0.5;
                    // Horizontal partition: timbers run along X for ys = L, and the height to fill
                    // is the polygon's maximum Y.
                    ys = L;

                    // A log start width below 0.01 is set to the regular width on lpobj itself;
                    // the fill height is corrected by the difference between the two widths.
                    if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_LOGCABIN)
                    {
                        if (lpobj.mStartTimberWidth < 0.01) // ist der Startwert 0, soll die Einstellung nicht mehr ber³cksichtigt werden und es gilt der allgemeine Balkenwert
                        {
                            lpobj.mStartTimberWidth = (lt);
                        }
                        L = GetMaxY(pg) + lt - lpobj.mStartTimberWidth;
                    }
                    else
                    {
                        L = GetMaxY(pg);
                    }
                }

                // dx, dy and angles are sized for the original point count, which gives the same
                // side values whether or not pg was exchanged.
                ComputeSideAnglesOfPolygon(pg, dx, dy, angles);
                int n21 = 0;
                int lay = 10002;
                if (!lpobj.bVarPartition)
                {

                    // Left alignment fills the last spacing and end width; the first spacing is
                    // PartitionStart minus refDist. Plate layers also use that value as the first
                    // width.
                    if (lpobj.mStartA)
                    {
                        ComputeDataForLeftPartition(lpobj, L, ref endTimberWidth, ref SX1, ref n21);
                        SX2 = lpobj.PartitionStart - refDist;

                        if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLATE)
                        {

                            startTimberWidth = SX2;
                        }
                    }
                    else if (lpobj.mStartB)
                    {
                        ComputeDataForRightPartition(lpobj, L, ref startTimberWidth, ref SX2, ref n21);
                        SX1 = lpobj.PartitionStart - refDist;

                        if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLATE)
                        {
                            endTimberWidth = SX1;
                            SX1 = lpobj.TimberWidth;
                        }
                    }
                    else
                    {
                        // Middle alignment centres the pattern on L / 2 - refDist.
                        ComputeDataForMiddlePartition(lpobj, L * 0.5 - refDist, L, ref startTimberWidth, ref endTimberWidth, ref SX2, ref SX1, ref n21);
                    }
                }
                else
                {
                    // Approximate partition replaces the spacing with an even one.
                    ComputeCircaPartition(lpobj, L, ref timberDist, ref SX2, ref SX1, ref n21);
                }
                // With no regular spacing, the single last timber spans L minus refDist.
                if (n21 == 0)
                {
                    endTimberWidth = L - refDist;
                }
                switch (lpobj.LayerTyp)
                {
                    case IHrbWall.eILayerTypes.ILT_PLATE:

                        compName = plug.GetStringFromResMan("Plate");
                        lay = 10129;
                        break;
                    case IHrbWall.eILayerTypes.ILT_PILLAR:
                        compName = plug.GetStringFromResMan("Pillar");
                        lay = 10121;
                        // Stud timbers start above the sills and stop below the summers, so both
                        // stacks come off their length.
                        other = lpobj.GetSillsHeight();
                        ys = ys - other - lpobj.AmntSummer * lpobj.SummerHight;

                        // Sills and summers are placed only when bCreateBorder is set.
                        if (bCreateBorder)
                        {


                            PlaceSillsAndSummerInStudLayer(tree, lpobj, pg, angles, parID, layerCnt, summerCnt, layerNum, comment, plug);
                        }

                        break;
                    // Log layers need their log component; if it cannot be selected, nothing is
                    // placed and 0 is returned.
                    case IHrbWall.eILayerTypes.ILT_LOGCABIN:

                        if (!tree.NODE_SelectComponent(lpobj.LogType)) return 0;

                        if (lpobj.LogType != "LogCabin")
                        {
                            if (lpobj.LogType != "RoundLog")
                            {
                                tree.NODE_ComponentSetParameter("QZ", lpobj.QuillHeight);
                                tree.NODE_ComponentSetParameter("GZ", lpobj.QuillHeight + 0.1);
                                tree.NODE_ComponentSetParameter("FB", lpobj.ChamfWidth);
                            }
                            else
                            {
                                if (plug.Raltalia == null)
                                    tree.NODE_ComponentSetParameter("RS", 6);
                                else
                                    tree.NODE_ComponentSetParameter("RS", Math.Abs(plug.Raltalia.SegmentsCross));
                                tree.NODE_ComponentSetParameter("NZ", lpobj.TimberWidth - lpobj.ThePartition);
                                lay = 10003;
                            }
                        }
                        else
                        {
                            tree.NODE_ComponentSetParameter("FB", lpobj.ChamfWidth);
                        }
                        compName = plug.GetStringFromResMan("LogCabin");
                        // Logs use the regular width for the last log and measure from the start
                        // log width.
                        endTimberWidth = lt;
                        L = L - lt + lpobj.mStartTimberWidth;
                        if (lpobj.mStartTimberWidth != 0)
                            other = lpobj.mStartTimberWidth - lt;

                        break;
                    case IHrbWall.eILayerTypes.ILT_PLANKINSULATION:
                        compName = plug.GetStringFromResMan("Plank");
                        lay = 10127;
                        break;
                    case IHrbWall.eILayerTypes.ILT_BATTENINSULATION:
                        compName = plug.GetStringFromResMan("Batten");
                        lay = 10126;
                        break;
                }

                // The first timber line: upward at X = u for vertical, along X at height other for
                // horizontal.
                double x1, x2, y1, y2;
                if (lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL)
                {
                    x1 = u;
                    x2 = u;
                    y1 = other;
                    y2 = other + ys;

                }
                else
                {
                    x1 = u;
                    x2 = u + ys;
                    y1 = other;
                    y2 = other;
                }

                // Finds the layer node that holds the contour: if parID does not carry a number
                // from 40000 to 40009 (the range of the layer numbers set by SetMachineNumber),
                // its parent is used.
                int lppp = parID;
                int machine = tree.NODE_GetMachineNumber(parID);
                if (machine < 40000 || machine > 40009)
                    lppp = tree.NODE_GetParentID(parID, 1);

                // The layer's outline as rays and as cut planes, one for each edge;
                // PlaceCutsOnTimber saws each timber against them.
                List<EqRay> contourRays = StaticHelperMethods.MakeRayListFromPolygon(tree, lppp);
                List<EqPlane> cutPlanes = StaticHelperMethods.GetPlaneListAboutEqrays(contourRays);

                // The component or profile selected here is the one that CreateTimbersInWallLayer
                // places.
                if (lpobj.TimberType == DoubleEdit.eComponentDimType.Steel)
                {
                    tree.NODE_SelectSteel(lpobj.TimberTypeName);
                    compName = lpobj.TimberName;
                }
                else if (lpobj.TimberType == DoubleEdit.eComponentDimType.Timber)
                {
                    tree.NODE_SelectJoist(lpobj.TimberTypeName);
                    compName = lpobj.TimberName;
                }
                else if (lpobj.TimberType == DoubleEdit.eComponentDimType.T_BAUTEIL)
                    tree.NODE_SelectComponent(lpobj.TimberTypeName);
                else if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLANKINSULATION)  // Bodenlattung
                {
                    if (lpobj.RhombusType != "")
                        tree.NODE_SelectComponent(lpobj.RhombusType);
                    else
                        tree.NODE_SelectComponent("LAYER_PLATE");
                }
                else if (lpobj.LayerTyp != IHrbWall.eILayerTypes.ILT_LOGCABIN)
                    tree.NODE_SelectComponent("LAYER_PLATE");


                // k runs from 0 to n21: the first timber, the regular ones, and the last one.
                int n23 = n21 + 1;
                for (int k = 0; k < n23; k++)
                {
                    EqRayArrayW l = new MCppLink.EqRayArrayW();
                    // The first timber is skipped when the layer has no start timber; with bAuto
                    // only stud layers skip it.
                    if (k == 0)
                    {
                        if (bAuto)
                        {
                            if (!lpobj.mbStartTimber && lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                                continue;
                        }
                        else
                        {
                            if (!lpobj.mbStartTimber)
                                continue;
                        }

                        // When the first is also the last (n21 == 0), it takes the end width.
                        if (k == n21)
                        {
                            timberWidth = endTimberWidth;
                        }
                        else
                        {
                            timberWidth = startTimberWidth;
                        }
                    }
                    else if (k == n21)
                    {
                        // The last timber is skipped the same way when there is no end timber.
                        if (bAuto)
                        {
                            if (!lpobj.mbEndTimber && lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                                continue;
                        }
                        else
                        {
                            if (!lpobj.mbEndTimber)
                                continue;
                        }


                        timberWidth = endTimberWidth;

                        if (lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL)
                        {
                            // Last position: u + SX2 + (k - 2) * spacing + SX1. Example: SX2 62.5,
                            // spacing 62.5, SX1 50, k = 5 give 62.5 + 187.5 + 50 = 300.
                            x1 = x2 = u + SX2 + (k - 2) * timberDist + SX1;
                        }
                        else
                        {
                            y1 = y2 = other + SX2 + (k - 2) * timberDist + SX1;
                        }
                    }
                    else
                    {
                        // Middle timbers: u + SX2 + (k - 1) * spacing, with the regular width.
                        timberWidth = lt;
                        if (lpobj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL)
                        {
                            x1 = x2 = u + SX2 + (k - 1) * timberDist;
                        }
                        else
                        {
                            y1 = y2 = other + SX2 + (k - 1) * timberDist;
                        }
                    }

                    l.Add(new EqRayW(x1, y1, x2 - x1, y2 - y1));
                    PolygonArrayW t = new PolygonArrayW();

                    // Clips the timber line to the polygon; the result can hold several pieces.
                    EqRayArrayW clipLines = MCppLink.PolygonW.ClippLines(l, pg, t, 1);
                    // When clipping yields nothing, the unclipped line is used.
                    if (clipLines == null || clipLines.Count == 0)
                        clipLines = l;
                    else if (clipLines.Count == l.Count)
                    {
                        // A single clipped piece shorter than 0.01 gets the line's unit direction
                        // back, so it still has an axis.
                        if (clipLines.Item(0).Length < 0.01)
                        {
                            VecXYZ v = new VecXYZ(l.Item(0).DirX, l.Item(0).DirY, l.Item(0).DirZ);
                            v.Normalize();

                            clipLines.Item(0).DirX = v.X;
                            clipLines.Item(0).DirY = v.Y;
                            clipLines.Item(0).DirZ = v.Z;
                        }
                    }

                    // The first and last timbers get a cut along the axis (used by log layers),
                    // and L is passed as the last width.
                    CreateTimbersInWallLayer(clipLines, zSZStart, tree, parID, layerCnt, solidMaterial, lpobj, summerCnt, layerNum,
                                                    comment, lay, compName, rZ, timberWidth, rot, contourRays, cutPlanes,
                                                    (k == 0 || k == n21), (k == 0), L);
                }
                // The result counts the planned timbers without a missing start or end timber.
                if (!lpobj.mbStartTimber)
                    n21--;
                if (!lpobj.mbEndTimber)
                    n21--;
                return n21 + 1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Places one timber for each clipped line under parentID and saws it to the layer contour.
        /// A timber with fewer than two end cuts is deleted. Standard timbers lie on the line at
        /// height z; steel or timber profiles in stud and batten layers are moved half a width and
        /// turned a quarter turn more. Log layers get a cut along the axis on the first and last
        /// timbers.
        /// </summary>
        private static void CreateTimbersInWallLayer(EqRayArrayW timberLines, double z, MCppLink.NCTreeStructW tree, int parentID, int layerCnt, SolidObjMaterialW material,
                                LayerParamObject lpObj, int summerCnt, int layerNum, string comment, int machine, string name, double timberThick, double timberWidth, double rotX,
                                List<EqRay> edges, List<EqPlane> cutPlanes, bool makeAlongCut, bool firstTimber, double lastWidth)
        {
            try
            {
                if (timberLines == null)
                    return;

                for (int j = 0; j < timberLines.Count; j++)
                {
                    // parentID must be current for each placement, because the previous timber
                    // became current.
                    tree.NODE_SetAsCurrent(parentID);
                    EqRayW r0 = timberLines.Item(j);
                    int id = -1;
                    bool logcabin = false;
                    if (lpObj.TimberType == DoubleEdit.eComponentDimType.T_STANDARD)
                        id = tree.NODE_PlaceComponent(name, new XYZW(r0.OrgX, r0.OrgY, z), new XYZW(
                                                            r0.OrgX + r0.DirX, r0.OrgY + r0.DirY, z), rotX, timberThick,
                                                            timberWidth);
                    else if (lpObj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR || lpObj.LayerTyp == IHrbWall.eILayerTypes.ILT_BATTENINSULATION)
                    {
                        // Profile timbers in these layers pass true as switchTimberSides, so
                        // PlaceCutsOnTimber uses their Y faces.
                        logcabin = true;
                        if (lpObj.PartitionType == IHrbWall.eIPartition.IP_VERTICAL)
                        {
                            // Vertical profiles run from the top of the sills to the underside of
                            // the summers.
                            id = tree.NODE_PlaceComponent(name, new XYZW(r0.OrgX + lpObj.TimberWidth * 0.5, r0.OrgY + lpObj.GetSillsHeight(), 0), new XYZW(
                                                            r0.OrgX + r0.DirX + lpObj.TimberWidth * 0.5, r0.OrgY + r0.DirY - lpObj.AmntSummer * lpObj.SummerHight, 0), rotX + Math.PI * 0.5, timberThick,
                                                            timberWidth);
                        }
                        else
                        {
                            id = tree.NODE_PlaceComponent(name, new XYZW(r0.OrgX, r0.OrgY + lpObj.TimberWidth * 0.5, 0), new XYZW(
                                                            r0.OrgX + r0.DirX, r0.OrgY + r0.DirY + lpObj.TimberWidth * 0.5, 0), rotX + Math.PI * 0.5, timberThick,
                                                            timberWidth);
                        }
                    }

                    // For other type combinations id stays -1, and this check decides whether the
                    // rest is done.
                    if (!tree.NODE_SetAsCurrent(id))
                    {
                        continue;
                    }
                    tree.NODE_SetMachineNumber(machine);
                    // A timber that cannot be sawn at both ends against the contour is removed.
                    if (PlaceCutsOnTimber(tree, id, edges, cutPlanes, lpObj, summerCnt, 0, logcabin) == false)
                    {
                        tree.BOUGH_Delete(id);
                        continue;
                    }

                    if (material != null)
                        tree.NODE_SetMaterial(material);

                    tree.NODE_SetMaterial(material);
                    tree.NODE_SetWallLayerNumber(layerCnt);
                    if (layerNum != -1)
                        tree.NODE_SetLayerNumber(layerNum);
                    if (comment != null)
                        tree.NODE_AttribSet("Bem", comment, true);
                    if (lpObj.LayerTyp == IHrbWall.eILayerTypes.ILT_LOGCABIN)
                    {
                        if (firstTimber && makeAlongCut)
                        {
                            // The first log is cut along its axis at height 0 with half its width,
                            // reference side 2.
                            CutAlongTimberAxis(tree, 0, lpObj.TimberWidth * 0.5, 0, id, parentID, 2);
                        }
                        else if (makeAlongCut)
                        {
                            // The last log is cut at lastWidth with the layer's mSlope, reference
                            // side 4; -100 as h skips the minimum-height check.
                            CutAlongTimberAxis(tree, lastWidth, -100, lpObj.mSlope, id, parentID, 4);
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
        /// Saws both ends of a timber against the layer contour and returns true when more than one
        /// saw cut was placed. One face line of the timber is intersected with the edge planes. Of
        /// the sorted hits, the first two decide the end planes, and the opposite face line decides
        /// a second outer plane for each end. Sill and summer edges (Tag 1 and 2) set the cuts back
        /// by their stack height.
        /// </summary>
        internal static bool PlaceCutsOnTimber(MCppLink.NCTreeStructW tree, int timberID, List<EqRay> edges, List<EqPlane> cutPlanes,
                                                LayerParamObject lpobj, int summerCnt, int cutsOnEnds = 0, bool switchTimberSides = false)
        {
            try
            {
                int cutCount = 0;

                double summerHigh = 0;
                double sillHigh = 0;

                // Stud layers set their ends back from sill and summer edges; a summerCnt of -1
                // uses AmntSummer.
                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                {
                    if (summerCnt == -1)
                        summerCnt = (int)lpobj.AmntSummer;
                    summerHigh = summerCnt * lpobj.SummerHight;
                    sillHigh = lpobj.GetSillsHeight();
                }

                FormularCut fcut = new FormularCut(tree, timberID, ePageTypes.PAGE_USERPROPERTIES);

                EqRay line, periLine;

                // line and periLine are the timber axis moved to the two opposite faces: along Z
                // normally, along Y with switchTimberSides.
                if (!switchTimberSides)
                {
                    line = fcut.GetAxis(0, -0.5 * fcut.sizeZ);
                    periLine = fcut.GetAxis(0, 0.5 * fcut.sizeZ);
                }
                else
                {
                    line = fcut.GetAxis(-0.5 * fcut.sizeY, 0);
                    periLine = fcut.GetAxis(0.5 * fcut.sizeY, 0);
                }

                List<KeyValue<int, VecXYZ>> points = new List<KeyValue<int, VecXYZ>>();
                bool first = false, reverse = false;


                // The first pass accepts only hits on the face segment itself. If fewer than two
                // are found, a second pass accepts hits anywhere on the infinite line. If that
                // finds none, the faces are swapped once and both passes repeat. Otherwise false
                // is returned.
                while (true)
                {
                    for (int i = 0; i < edges.Count; i++)
                    {
                        // A hit counts when it lies on the edge within 0.01, or when its foot
                        // point (SounderPoint) on the edge does.
                        VecXYZ v = line.InterSection(cutPlanes[i]);

                        if (v == null)
                            continue;

                        if (!edges[i].IsPointOn(v, 0.01))
                        {
                            VecXYZ vh = EqRay.SounderPoint(edges[i], v);

                            if (!edges[i].IsPointOn(vh, 0.01))
                                continue;
                        }

                        if (!first)
                        {
                            if (!line.IsPointOn(v, 0.01))
                                continue;
                        }

                        points.Add(new KeyValue<int, VecXYZ>(i, v));
                    }
                    if (first && (!reverse) && points.Count == 0)
                    {
                        EqRay l = line;
                        line = periLine;
                        periLine = l;
                        reverse = true;
                        first = false;
                        continue;
                    }

                    // Two or more hits are enough to cut both ends.
                    if (points.Count >= 2)
                        break;

                    points.Clear();
                    if (first)
                        return false;
                    first = true;
                }

                // Hits are sorted by signed distance along the face line, so the first two are the
                // start-side and end-side edges.
                points = SortList(line.Org, line.Dir, points, edges);
                List<KeyValue<int, VecXYZ>> rPoints = new List<KeyValue<int, VecXYZ>>();
                for (int i = 0; i < points.Count; i++)
                {

                    KeyValue<int, VecXYZ> point = points[i];


                    // For each hit, the opposite face is tested against the same edge plane first.
                    // If that hit is off the edge, the next edge is tried (for the first hit) or
                    // the previous one (for the others), then the edge on the other side.
                    VecXYZ v = periLine.InterSection(cutPlanes[point.mKey]);
                    if (edges[point.mKey].IsPointOn(v, 0.01))
                    {
                        rPoints.Add(new KeyValue<int, VecXYZ>(point.mKey, v));
                        continue;
                    }

                    VecXYZ vh = EqRay.SounderPoint(edges[point.mKey], v);

                    if (edges[point.mKey].IsPointOn(vh, 0.01))
                    {
                        rPoints.Add(new KeyValue<int, VecXYZ>(point.mKey, v));
                        continue;
                    }

                    int edgeID;
                    if (i == 0)
                    {
                        edgeID = point.mKey + 1;
                        if (point.mKey == edges.Count - 1)
                            edgeID = 0;
                    }

                    else
                    {
                        edgeID = point.mKey - 1;
                        if (point.mKey == 0)
                            edgeID = edges.Count - 1;
                    }
                    v = periLine.InterSection(cutPlanes[edgeID]);
                    if (v != null)
                        if (!edges[edgeID].IsPointOn(v, 0.001))
                            v = null;

                    // The opposite face may not use the edge already used at the other end.
                    if ((i == 0) && (edgeID == points[1].mKey) || (i != 0) && (edgeID == points[0].mKey))
                        v = null;

                    if (v == null)
                    {
                        if (i == 0)
                        {
                            edgeID = point.mKey - 1;
                            if (point.mKey == 0)
                                edgeID = edges.Count - 1;
                        }

                        else
                        {
                            edgeID = point.mKey + 1;
                            if (point.mKey == edges.Count - 1)
                                edgeID = 0;
                        }

                        v = periLine.InterSection(cutPlanes[edgeID]);
                        if (v != null)
                            if (!edges[edgeID].IsPointOn(v, 0.001))
                                v = null;

                    }


                    rPoints.Add(new KeyValue<int, VecXYZ>(edgeID, v));

                }

                // Interior hits closer than 0.001 to their successor are removed from whichever
                // list does not match the next entry's edge.
                if (points.Count > 2 && rPoints.Count > 2)
                {
                    for (int i = 1; i < points.Count - 1; i++)
                    {
                        if (points[i].mValue.GetDistanceTo(points[i + 1].mValue) < 0.001)
                            if (points[i + 1].mKey == rPoints[i + 1].mKey)
                                points.RemoveAt(i);
                            else
                                rPoints.RemoveAt(i);

                    }
                }

                EqRayW CutLine0 = null;

                // cutsOnEnds 2 skips the start cut and 1 skips the end cut; 0 cuts both.
                if (!(cutsOnEnds == 2))

                    CutLine0 = new EqRayW(line.Org.X, line.Org.Y, line.Org.Z, 0, 0, 0);

                EqPlaneW outPlane1;

                // The outer plane is the opposite face's edge plane only when it differs from the
                // main edge; otherwise an empty plane is used.
                if (rPoints[0].mValue != null)

                    if (rPoints[0].mKey != points[0].mKey)

                        outPlane1 = EqPlane.Convert(cutPlanes[rPoints[0].mKey]);

                    else
                        outPlane1 = new EqPlaneW();

                else
                    outPlane1 = new EqPlaneW();



                double back1 = 0;

                // Tag 1 edges set the cut back by the sill height and Tag 2 edges by the summer
                // height; the setback is passed negated.
                if ((int)(object)edges[points[0].mKey].Tag == 1)
                    back1 = sillHigh;
                else if ((int)(object)edges[points[0].mKey].Tag == 2)
                    back1 = summerHigh;



                bool cutIn1 = true;

                // If the start saw fails here, it is tried once more after the end saw is placed.
                if (CutLine0 != null && tree.CNC_PlaceSaw(timberID, CutLine0, EqPlane.Convert(cutPlanes[points[0].mKey]), outPlane1, -back1, false) != -1)
                {
                    cutIn1 = false;
                    cutCount++;
                }
                EqRayW CutLine1 = null;

                if (!(cutsOnEnds == 1))
                {
                    // The end cut is set at the face line's end point.
                    VecXYZ vp1 = line.NewP2;
                    CutLine1 = new EqRayW((vp1.X), vp1.Y, vp1.Z, 0, 0, 0);
                }
                EqPlaneW outPlane2;
                if (rPoints[1].mValue != null)
                    if (rPoints[1].mKey != points[1].mKey)
                        outPlane2 = EqPlane.Convert(cutPlanes[rPoints[1].mKey]);
                    else
                        outPlane2 = new EqPlaneW();
                else
                    outPlane2 = new EqPlaneW();

                double back2 = 0;
                if ((int)(object)edges[points[1].mKey].Tag == 1)
                {
                    back2 = sillHigh;
                }
                else if ((int)(object)edges[points[1].mKey].Tag == 2)
                {
                    back2 = summerHigh;
                }
                if (CutLine1 != null && (tree.CNC_PlaceSaw(timberID, CutLine1, EqPlane.Convert(cutPlanes[points[1].mKey]), outPlane2, -back2, false) != -1))
                    cutCount++;
                if (cutIn1 && CutLine0 != null && ((tree.CNC_PlaceSaw(timberID, CutLine0, EqPlane.Convert(cutPlanes[points[0].mKey]), outPlane1, -back1, false) != -1)))
                        cutCount++;
                // Succeeds only when two or more saw cuts went in.
                return (cutCount > 1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }

        }

        /// <summary>
        /// Insertion sort of pts by distance to v. A point whose distance equals an existing one
        /// within 0.001 goes after it. Example: distances 5, 2, 5 order as 2, 5, 5. On error pts is
        /// returned unchanged.
        /// </summary>
        private static List<KeyValue<int, VecXYZ>> SortList(VecXYZ v, List<KeyValue<int, VecXYZ>> pts)
        {
            try
            {
                List<KeyValue<int, VecXYZ>> res = new List<KeyValue<int, VecXYZ>>();
                res.Add(pts[0]);
                List<double> dists = new List<double>();
                dists.Add(pts[0].mValue.GetDistanceTo(v));

                for (int i = 1; i < pts.Count; i++)
                {
                    double dist = pts[i].mValue.GetDistanceTo(v);
                    bool added = false;
                    for (int j = 0; j < dists.Count; j++)
                    {
                        if (Math.Abs(dists[j] - dist) < 0.001)
                            continue;
                        if (dists[j] > dist)
                        {
                            dists.Insert(j, dist);
                            res.Insert(j, pts[i]);
                            added = true;
                            break;
                        }
                    }
                    if (added)
                        continue;
                    dists.Add(dist);
                    res.Add(pts[i]);
                }
                return res;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return pts;
            }
        }
        /// <summary>
        /// Sorts hits by signed distance from v along dir: hits behind v count as negative. The
        /// first pair of nearly equal distances (under 0.01, two edges meeting at a corner) is then
        /// ordered by the edges' directions away from that corner.
        /// </summary>
        private static List<KeyValue<int, VecXYZ>> SortList(VecXYZ v, VecXYZ dir, List<KeyValue<int, VecXYZ>> pts, List<EqRay> edges)
        {
            try
            {
                dir = VecXYZ.Normalize(dir);
                List<KeyValue<int, VecXYZ>> res = new List<KeyValue<int, VecXYZ>>();
                res.Add(pts[0]);
                List<double> dists = new List<double>();

                double dis = pts[0].mValue.GetDistanceTo(v);
                VecXYZ difference = pts[0].mValue - v;
                difference.Normalize();
                // The unit vector from v to the hit lying more than 0.5 from dir (an angle of
                // about 29 degrees or more) marks the hit as behind v.
                if (((difference).GetDistanceTo(dir)) > 0.5)
                    dists.Add(-dis);
                else
                    dists.Add(dis);

                for (int i = 1; i < pts.Count; i++)
                {
                    dis = pts[i].mValue.GetDistanceTo(v);
                    difference = pts[i].mValue - v;
                    difference.Normalize();
                    if (((difference).GetDistanceTo(dir)) > 0.5)
                        dis = -dis;

                    bool added = false;
                    for (int j = 0; j < dists.Count; j++)
                    {
                        if (Math.Abs(dists[j] - dis) < 0.001)
                            continue;
                        if (dists[j] > dis)
                        {
                            dists.Insert(j, dis);
                            res.Insert(j, pts[i]);
                            added = true;
                            break;
                        }
                    }
                    if (added)
                        continue;
                    dists.Add(dis);
                    res.Add(pts[i]);
                }


                for (int i = 0; i < dists.Count - 1; i++)
                {
                    if (Math.Abs(dists[i] - dists[i + 1]) < 0.01)
                    {
                        EqRay edge1 = edges[res[i].mKey];
                        EqRay edge2 = edges[res[i + 1].mKey];
                        VecXYZ dir1;
                        VecXYZ dir2;
                        // Both direction vectors point away from the shared corner: one edge's own
                        // direction and the other edge reversed, depending on which edge starts
                        // there.
                        if (edge1.Org.GetDistanceTo(edge2.NewP2) < 0.01)
                        {
                            dir1 = VecXYZ.Normalize(edge1.Dir);
                            dir2 = VecXYZ.Normalize(edge2.Org - edge2.NewP2);
                        }

                        else
                        {
                            dir1 = VecXYZ.Normalize(edge1.Org - edge1.NewP2);
                            dir2 = VecXYZ.Normalize(edge2.Dir);
                        }


                        // If dir is closer to the first edge's direction, the pair is swapped, so
                        // that edge's hit comes second. Only the first tie is handled.
                        if (dir.GetDistanceTo(dir1) < dir.GetDistanceTo(dir2))
                        {
                            KeyValue<int, VecXYZ> k = res[i];
                            res[i] = res[i + 1];
                            res[i + 1] = k;
                            break;
                        }

                    }
                }
                return res;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return pts;
            }
        }


        /// <summary>
        /// Saws along the current timber's axis with a plane through its origin at global height z
        /// (z plus the parent's origin Z). The plane normal is the timber's local Z turned by beta
        /// degrees towards minus local Y. The timber must be current, because its axis and matrix
        /// are read from the current node.
        /// </summary>
        public static void CutAlongTimberAxis(MCppLink.NCTreeStructW tree, double z, double h, double beta, int timberID, int parentID, int refSide)
        {
            try
            {
                MCppLink.XYZW org = new MCppLink.XYZW();
                MCppLink.XYZW dir = new MCppLink.XYZW();
                tree.NODE_GetAxisPoints(org, dir);
                z += tree.NODE_GetMatrix(parentID).MultPoint(0, 0, 0).GetZ();
                // With a positive h the cut is skipped when fewer than 0.1 of material would
                // remain above the axis start. Example: z 100, axis start 103, h 3 gives 0, so no
                // cut.
                if ((h > 0) && (z - org.GetZ() + h < 0.1))
                    return;

                // Degrees to radians. Example: 30 becomes about 0.5236.
                beta = (beta * Math.PI) / 180d;

                Matrix43 timberMx = new Matrix43(tree.NODE_GetCurrentMatrix());
                VecXYZ v0 = timberMx.MultVec(0, -Math.Sin(beta), Math.Cos(beta));
                VecXYZ p0 = timberMx.MultPoint(0, 0, 0);

                int err = 0;
                // The saw along uses the plane through (p0.X, p0.Y, z) and refSide as its
                // reference side; err is passed by ref and not checked.
                tree.CNC_PlaceSawAlong(timberID, new EqRayW(), new EqPlaneW(p0.X, p0.Y, z, v0.X, v0.Y, v0.Z),
                                                           new EqPlaneW(), 0, true, 0, 0, refSide, ref err);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Marks a stud's position on the sill below it and on the summer. The last entry of
        /// suppIDs is the summer. The sill is the entry of the first side whose end X lies right of
        /// x, among the first cnt - 2 points. Marking codes 4 and 2 are used; ids of 0 or below are
        /// skipped.
        /// </summary>
        public static void PlaceStudMarkOnSillAndSummer(MCppLink.NCTreeStructW tree, PolygonW pg, double x, int[] suppIDs, int timberID, int cnt)
        {
            try
            {
                int sumID = suppIDs[suppIDs.Length - 1];
                int sillID = -1;

                for (int i = 0; i < cnt - 2; i++)
                {
                    if (x < pg.Item(i + 1).X)
                    {
                        sillID = suppIDs[i];
                        break;
                    }

                }
                if (sillID > 0)
                {
                    tree.NODE_SetAsCurrent(sillID);
                    tree.CNC_PlaceMarking(sillID, 4, timberID);
                }
                if (sumID > 0)
                {
                    tree.NODE_SetAsCurrent(sumID);
                    tree.CNC_PlaceMarking(sumID, 2, timberID);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the id of the first direct client of nodeID whose name equals name, or -1.
        /// </summary>
        public static int FindOutTreeID(MCppLink.NCTreeStructW tree, int nodeID, string name)
        {
            try
            {
                if (tree.NODE_SetAsCurrent(nodeID))
                {
                    int id;

                    int cnt = tree.NODE_ClientGetCnt();

                    for (int j = 0; j < cnt; j++)
                    {
                        // The parent is made current again for each index, because selecting a
                        // client moves the current node.
                        tree.NODE_SetAsCurrent(nodeID);
                        id = tree.NODE_ClientGetID(j);
                        tree.NODE_SetAsCurrent(id);
                        if (tree.NODE_GetName() == name)
                            return id;
                    }

                }
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Returns the HZ parameter of the component named name in the wall's 1-based layer
        /// layerCount, or 0 when it is not found.
        /// </summary>
        public static double FindOutCornerStudWidth(MCppLink.NCTreeStructW tree, int wallID, int layerCount, string name)
        {
            try
            {
                double primRet = 0;
                tree.NODE_SetAsCurrent(wallID);
                int id = tree.NODE_ClientGetID(layerCount - 1);
                int compID = FindOutTreeID(tree, id, name);

                if (tree.NODE_SetAsCurrent(compID))
                {
                    primRet = tree.NODE_ParameterGet("HZ").dVal;
                }
                return primRet;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }

        }

        /// <summary>
        /// Reads the extra stud named name from the wall's 1-based layer layerCount: HZ into b, WY
        /// into h, and its X movement into both x1 and x2. Returns false when the tree or wall is
        /// missing or the stud is not found.
        /// </summary>
        public static bool FindOutExtraStudParams(MCppLink.NCTreeStructW tree, int wallID,
                                                  int layerCount, string name, ref double x1,
                                                  ref double x2, ref double h, ref double b, Plugin plug)
        {
            try
            {
                if (tree == null)
                    return false;
                TimberFinderFromTree ftree = new TimberFinderFromTree(tree, plug);

                if (!tree.NODE_SetAsCurrent(wallID))
                    return false;

                int id = tree.NODE_ClientGetID(layerCount - 1);
                int compID = FindOutTreeID(tree, id, name);

                if (tree.NODE_SetAsCurrent(compID))
                {
                    b = tree.NODE_ParameterGet("HZ").dVal;
                    h = tree.NODE_ParameterGet("WY").dVal;
                    TreeHelper.GetPointMovements(ref x1, ref x2, compID, tree);
                    // x2 is overwritten with x1, so both report the same position.
                    x2 = x1;
                    return true;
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
        /// Largest Y of all points of pg; any exception returns 0.
        /// </summary>
        public static double GetMaxY(MCppLink.PolygonW pg)
        {
            try
            {
                double max = pg.Item(0).Y;

                for (int i = 1; i != pg.Count; i++)
                {
                    if (pg.Item(i).Y > max)
                    {
                        max = pg.Item(i).Y;
                    }
                }
                return max;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Saws the current vertical timber's top end to the polygon sides above it, below m
        /// summers. For each side above the timber's X span, a left turn into the following side
        /// gives a valley cut over both sides and skips that side; otherwise it gives an end cut on
        /// the single side. Returns the last end-cut result.
        /// </summary>
        public static bool AdjustVerticalTimbersToPolygonSides(MCppLink.NCTreeStructW tree, LayerParamObject lpobj, PolygonW pg, double[] dx, double[] dy, double[] angles, double x, int layerID, int timberID, int m)
        {
            try
            {
                VecXYZ st1, st2, en1, en2;
                XYZW anf = new MCppLink.XYZW();
                XYZW ende = new MCppLink.XYZW();

                tree.NODE_GetAxisPoints(anf, ende);

                double halfDi;
                // An axis pointing down means x is the timber's right face, so its span is x -
                // width to x; otherwise x to x + width.
                if (ende.GetZ() < anf.GetZ())
                {
                    halfDi = x;
                    x -= lpobj.TimberWidth;
                }
                else
                    halfDi = x + lpobj.TimberWidth;


                // Without angles the polygon is exchanged, the angles are computed, and earlier
                // CNC entries of codes 100 and 103 are cleared from the timber. dx and dy from the
                // caller then index the exchanged sides.
                if (angles == null)
                {
                    angles = new double[pg.Count];
                    pg = GetExChangedPolygon(pg);
                    ComputeSideAnglesOfPolygon(pg, angles);
                    tree.BOUGH_Delete_CNC(timberID, -1, 100);
                    tree.BOUGH_Delete_CNC(timberID, -1, 103);
                }
                VecXYZ XAxis = new VecXYZ(1, 0, 0);

                if (m == -1)
                {
                    m = (int)lpobj.AmntSummer;
                }

                double y = 0;
                // The exchanged polygon repeats the closing point, so Count - 2 sides are
                // examined.
                int n21 = pg.Count - 2;
                bool back = true;
                for (int i = 0; i != n21; i++)
                {
                    // The first side whose end point lies right of x is the side above the timber.
                    if (x < pg.Item(i + 1).X)
                    {
                        if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                        {
                            // A sloped summer's vertical thickness is its height divided by the
                            // cosine of the side angle.
                            y = lpobj.SummerHight / Math.Cos(angles[i]);
                        }

                        for (int k = i; k != n21; k++)
                        {
                            // st1 is the side's start moved down below the m summers; en1 is the
                            // side vector laid into the X-Z plane.
                            st1 = new VecXYZ(pg.Item(k).X, pg.Item(k).Y - y * m, 0);
                            en1 = new VecXYZ(dx[k], 0, -dy[k]);


                            if (halfDi > pg.Item(k).X)
                            {
                                if (lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                                {
                                    y = lpobj.SummerHight / Math.Cos(angles[k + 1]);
                                }

                                st2 = new VecXYZ(pg.Item(k + 2).X, pg.Item(k + 2).Y - y * m, 0);
                                en2 = new VecXYZ(dx[k + 1], 0, -dy[k + 1]);

                                // The Y of the cross product equals dx1 * dy2 - dy1 * dx2, which
                                // is positive when the next side turns anticlockwise.
                                if (VecXYZ.Cross(en1, en2).Y > 0)
                                {
                                    SawMillCNC.PlaceValleyCutAtTimberEnd(tree, VecXYZ.convert(anf), VecXYZ.convert(ende), st1, st2, en1, en2, layerID, timberID, (k == i), (ende.GetZ() < anf.GetZ()));
                                    k++;
                                }
                                else
                                    back = SawMillCNC.PlaceCutAtTimberEnds(tree, VecXYZ.convert(anf), VecXYZ.convert(ende), null, st1, XAxis, en1, layerID, timberID, (k == i), (ende.GetZ() < anf.GetZ()), 0, 0, false, false);
                            }
                        }

                        return (back);
                    }
                }
                return back;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Saws both ends of a horizontal timber at height y to the polygon sides it meets: forward
        /// from the start for one end, backward from index n - 3 for the other. Where the timber's
        /// top (y + width) passes a corner below maxY, a double cut over both sides is used;
        /// otherwise a single end cut.
        /// </summary>
        public static void AdjustHorizontalTimbersToPolygonSides(MCppLink.NCTreeStructW tree, PolygonW pg, double width,
                                    double[] dx, double[] dy, double y, double maxY, int layerID, int timberID, int n)
        {
            try
            {
                VecXYZ va = null, ve = null, ea = null, ee = null, fa = null, fe = null, ga = null, ge = null;
                // A timber above the polygon's highest point is left as it is.
                if (y > pg.Get_Ymax())
                    return;

                int i;

                // Finds the first point above y; its side gives the cut direction (-dy, 0, dx).
                // The loop has no upper bound.
                for (i = 0; ; i++)
                {
                    if (y < pg.Item(i).Y)
                    {
                        va = new VecXYZ(pg.Item(i));
                        ea = new VecXYZ(-dy[i], 0, dx[i]);
                        if (y + width > pg.Item(i).Y && (y + width < maxY))
                        {
                            ee = new VecXYZ(pg.Item(i + 1));
                            ge = new VecXYZ(-dy[i + 1], 0, dx[i + 1]);
                        }

                        break;
                    }
                }
                // The backward search starts at index n - 3 and moves down.
                i = 2;

                for (; ; i++)
                {
                    if (y < pg.Item(n - i - 1).Y)
                    {
                        ve = new VecXYZ(pg.Item(n - i - 1));
                        fa = new VecXYZ(-dy[n - i], 0, dx[n - i]);
                        if ((y + width > pg.Item(n - i - 1).Y) && (y + width < maxY))
                        {
                            fe = new VecXYZ(pg.Item(n - i - 2));
                            ga = new VecXYZ(-dy[n - i - 1], 0, dx[n - i - 1]);
                        }
                        break;
                    }
                }

                // The pairs decide the cuts: double cuts where the top crosses a corner, plain end
                // cuts otherwise.
                if (ge != null)
                {
                    if (ga != null)
                    {
                        SawMillCNC.PlaceDoubleCutAtTimberH(tree, null, va, ee, ea, ge, layerID, timberID);
                        SawMillCNC.PlaceDoubleCutAtTimberH(tree, null, ve, fe, fa, ga, layerID, timberID);
                    }
                    else
                    {
                        SawMillCNC.PlaceDoubleCutAtTimberH(tree, null, va, ee, ea, ge, layerID, timberID);
                        SawMillCNC.PlaceCutAtTimberEnds(tree, null, null, ve, ve, null, fa, layerID, timberID, false, false, 0, 0, false, false);
                    }
                }
                else
                {
                    if (ga != null)
                    {
                        SawMillCNC.PlaceDoubleCutAtTimberH(tree, null, ve, fe, fa, ga, layerID, timberID);
                        SawMillCNC.PlaceCutAtTimberEnds(tree, null, null, va, va, ea, null, layerID, timberID, true, false, 0, 0, false, false);
                    }
                    else
                        SawMillCNC.PlaceCutAtTimberEnds(tree, null, null, va, ve, ea, fa, layerID, timberID, true, false, 0, 0, false, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Sets both flags, then clears end when the timber's UnderAper attribute is above -1 and
        /// start when its AboveAper attribute is above -1.
        /// </summary>
        private static void IsEndOrStartToAdjust(ref bool start, ref bool end, int timID, MCppLink.NCTreeStructW tree)
        {
            try
            {
                end = start = true;
                int pIDan, pIDen;
                pIDen = pIDan = -1;
                pIDen = SeldeNia.DraviVio.TreeHelper.GetAttLong(tree, timID, "UnderAper");
                pIDan = SeldeNia.DraviVio.TreeHelper.GetAttLong(tree, timID, "AboveAper");

                if (pIDen > -1) end = false;
                if (pIDan > -1) start = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }
        /// <summary>
        /// Counts the timbers that fit after the first offset (the regular spacing when middle is
        /// true). amount is floor((length - first + spacing - width) / spacing), and rest is what
        /// remains. Example: 384, first 62.5, spacing 62.5, width 6 give floor(378 / 62.5) = 6 and
        /// rest 3; 381 gives 6 and rest 0.
        /// </summary>
        public static void ComputeRestOfPartitionLength(LayerParamObject lpobj, double length, ref double rest, ref int amount, bool middle)
        {
            try
            {
                double l;
                double part;
                if (!middle)
                    part = lpobj.PartitionStart;
                else
                    part = lpobj.ThePartition;

                // Adding the clear gap lets a last timber count when its width fits flush at the
                // end.
                double check = lpobj.ThePartition - lpobj.TimberWidth;

                l = length - part;
                amount = (int)Math.Floor((l + check) / lpobj.ThePartition);
                rest = l + check - amount * lpobj.ThePartition;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        private void TranslatePartitionMeasures(double refDist, ref double startWidth, ref double endWidth, ref double startPartition)
        {
        }
        /// <summary>
        /// Left-aligned partition: timbers run from the start, and the end gets the leftover. A
        /// rest narrower than one timber becomes a thin last timber of width rest. A larger rest
        /// becomes the last spacing. A zero rest means the last spacing is a full one, with one
        /// timber fewer. Example: 384 gives end width 3, n21 7 and last spacing 6, so the lines sit
        /// at 0, 62.5, …, 375, 381.
        /// </summary>
        public static void ComputeDataForLeftPartition(LayerParamObject lpobj, double length, ref double endWidth, ref double p2, ref int n21)
        {

            try
            {
                double rest = 0;
                int amount = 0;

                ComputeRestOfPartitionLength(lpobj, length, ref rest, ref amount, false);

                if (rest < lpobj.TimberWidth && rest > 0)
                {
                    endWidth = rest;
                    n21 = amount + 1;
                    // The last spacing is the timber width, or the spacing when the spacing is
                    // smaller.
                    if (lpobj.ThePartition - lpobj.TimberWidth < 0)
                        p2 = lpobj.ThePartition;
                    else
                        p2 = lpobj.TimberWidth;
                }
                else
                {
                    if (Math.Abs(rest) > 0.001)
                    {
                        p2 = rest;
                        n21 = amount + 1;
                    }
                    else
                    {
                        p2 = lpobj.ThePartition;
                        n21 = amount;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Right-aligned partition: the same count, but the leftover goes to the start. A narrow
        /// rest gives a thin first timber and first spacing rest.
        /// </summary>
        public static void ComputeDataForRightPartition(LayerParamObject lpobj, double length, ref double startWidth, ref double p1, ref int n21)
        {


            try
            {
                double rest = 0;
                int amount = 0;

                ComputeRestOfPartitionLength(lpobj, length, ref rest, ref amount, false);

                if (rest < lpobj.TimberWidth && rest > 0)
                {
                    startWidth = rest;
                    n21 = amount + 1;
                    p1 = rest;

                }
                else
                {
                    if (Math.Abs(rest) > 0.001)
                    {
                        p1 = rest;
                        n21 = amount + 1;
                    }
                    else
                    {
                        p1 = lpobj.ThePartition;
                        n21 = amount;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Middle partition: the first spacing is set so that a timber is centred on lengthL; the
        /// leftover at the end becomes the last spacing or a narrow last timber. n21 is added to,
        /// so it must start at 0. Example: length 400, lengthL 200, width 6, spacing 62.5: first
        /// spacing 9.5, 6 full spacings, last spacing 9.5, n21 8, giving lines at 0, 9.5, 72, …,
        /// 384.5, 394.
        /// </summary>
        public static void ComputeDataForMiddlePartition(LayerParamObject lpobj, double lengthL, double length, ref double startWidth, ref double endWidth, ref double p1, ref double p2, ref int n21)
        {

            try
            {
                // The remainder of (centre - half width) divided by the spacing. Example: (200 -
                // 3) % 62.5 = 9.5.
                double rest = (lengthL - lpobj.TimberWidth * 0.5) % lpobj.ThePartition;
                // Full spacings after the first one. Example: (400 - 9.5) / 62.5 truncates to 6.
                int iTimbers = (int)((length - rest) / lpobj.ThePartition);
                // A remainder under 0.1 means a timber already lands on the start, so the first
                // spacing is a full one.
                if (Math.Abs(rest) < 0.1)
                {
                    p1 = lpobj.ThePartition;
                }
                else
                {
                    p1 = rest;
                    n21 = n21 + 1;
                    // A first spacing no wider than a timber plus 0.1 makes the first timber that
                    // narrow.
                    if (rest < lpobj.TimberWidth + 0.1)
                    {
                        startWidth = rest;
                    }
                }

                // What is left at the end after the first spacing, one timber and all full
                // spacings. Example: 400 - 9.5 - 6 - 375 = 9.5.
                rest = length - rest - lpobj.TimberWidth - lpobj.ThePartition * iTimbers;
                if (Math.Abs(rest) < 0.1)
                {
                    p2 = lpobj.ThePartition;
                }
                else if (rest < 0)
                {
                    // A negative leftover narrows the last timber by that amount.
                    p2 = lpobj.ThePartition;
                    endWidth = lpobj.TimberWidth + rest;
                }
                else
                {
                    // A leftover at most a timber plus 0.1 wide becomes a thin last timber; a
                    // wider one becomes the last spacing.
                    n21 = n21 + 1;
                    if (rest < lpobj.TimberWidth + 0.1)
                    {
                        p2 = lpobj.TimberWidth;
                        endWidth = rest;
                    }
                    else
                    {
                        p2 = rest;
                    }
                }
                n21 = n21 + iTimbers;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Approximate partition: the count is the nearest whole number of spacings, and the
        /// spacing is made even so that the timbers fill the length exactly. Which timbers exist
        /// (start, end, both, or a plate layer) decides how widths come off. p is the spacing, p1
        /// the first and p2 the last. A count of 0 makes p the whole length.
        /// </summary>
        public static void ComputeCircaPartition(LayerParamObject lpobj, double length, ref double p, ref double p1, ref double p2, ref int n21)
        {

            try
            {
                // Example: length 400, spacing 62.5 gives a count of 6.
                n21 = (int)Math.Round(length / lpobj.ThePartition);
                if (n21 == 0)
                {
                    p = length;
                    return;
                }

                double primd;
                // With both end timbers, or for plates, all spacings are (length - width) / count.
                // Example: 394 / 6 is about 65.67, so the last line sits at 394.
                if ((lpobj.mbStartTimber && lpobj.mbEndTimber) || lpobj.LayerTyp == IHrbWall.eILayerTypes.ILT_PLATE)
                {
                    p2 = p1 = p = primd = (length - lpobj.TimberWidth) / n21;
                }
                else if (lpobj.mbStartTimber)
                    p1 = p = primd = (length - lpobj.TimberWidth * n21) / n21 + lpobj.TimberWidth;
                else if (lpobj.mbEndTimber)
                {
                    // With only an end timber, the first spacing is the clear gap and the regular
                    // and last spacings add one width.
                    p1 = primd = (length - lpobj.TimberWidth * n21) / n21;
                    p = p2 = p1 + lpobj.TimberWidth;
                }
                else
                {
                    // With neither end timber, one width fewer is taken off and the gaps are
                    // spread over the count.
                    p1 = primd = (length - lpobj.TimberWidth * (n21 - 1)) / n21;
                    p = p1 + lpobj.TimberWidth;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Positions of all ILT_PILLAR layers in list order (null on error); ComputeWallLayer uses
        /// the first one.
        /// </summary>
        public static List<int> GetStudIndexFromWall(LayerParamObjectCollection lpocol)
        {
            try
            {
                List<int> res = new List<int>();
                for (int i = 0; i != lpocol.Count; i++)
                {
                    if (lpocol[i].LayerTyp == IHrbWall.eILayerTypes.ILT_PILLAR)
                        res.Add(i);
                }
                return res;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }


        /// <summary>
        /// Returns the Nr of the node named name below the layers node, creating a logical client
        /// when none exists. A new client takes the Nr of the client at index (existing count - 1)
        /// plus 1, or the existing count when that client has no Nr. Example: three clients with
        /// last Nr 5 give 6. Any parse or tree error returns -1.
        /// </summary>
        public static int CreatePacketLayer(string name, MCppLink.NCTreeStructW tree)
        {
            try
            {
                if (name.Length < 0)
                    return -1;
                int pID;
                int parID;
                parID = GoToLayers(tree);
                if (parID < 0)
                    return -1;
                //Cur Layer da, ansehen, ob Name drin, wenn ja anzahl Clientelemente +1 zurÃ¼ckgeben

                MCppLink.longArrayW arr = tree.BOUGH_GetTreeIDArray(parID, -1, 0);

                // An existing node with the same name returns its stored Nr.
                for (int i = 0; i != arr.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(arr.ItemVal(i)) && tree.NODE_GetName().CompareTo(name) == 0)
                    {
                        return int.Parse(tree.NODE_AttribGet("Nr").cVal);
                    }
                }
                if (!tree.NODE_SetAsCurrent(parID))
                    return -1;

                // parID now refers to the new client, which receives the Nr at the end.
                parID = tree.NODE_CreateLogicalClient(name);

                pID = arr.Count + 1;
                if (pID > 0)
                {
                    tree.NODE_ClientSetAsCurrent(pID - 2);
                    MCppLink.AttributeW w = tree.NODE_AttribGet("Nr");
                    if (w != null)
                    {
                        pID = int.Parse(w.cVal) + 1;
                    }
                    else
                    {
                        pID--;
                    }
                }
                else
                {
                    pID = 0;
                }

                tree.NODE_SetAsCurrent(parID);
                tree.NODE_AttribSet("Nr", pID.ToString(), false);
                return pID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }

        }
        /// <summary>
        /// Returns the id of the first direct client of root node 0 carrying the given number, or
        /// -1.
        /// </summary>
        private static int GetParentID(MCppLink.NCTreeStructW tree, int machine)
        {
            if (!tree.NODE_SetCurrent(0))
                return -1;

            int parentID = -1;
            int amount = tree.NODE_ClientGetCnt();

            for (int i = 0; i < amount; i++)
            {
                // The root is made current again for each index, because selecting a client moves
                // the current node.
                tree.NODE_SetCurrent(0);
                tree.NODE_ClientSetAsCurrent(i);
                if (tree.NODE_GetMachineNumber() == machine)
                {
                    parentID = tree.NODE_GetCurrentID();
                    break;
                }
            }
            return parentID;
        }


        //Ãffnet die Ebene "Schichten" und erstellt diese, falls sie noch nicht vorhanden ist.
        public static int GoToLayers(MCppLink.NCTreeStructW tree)
        {
            try
            {
                tree.NODE_SetCurrent(0);

                // 80011 marks the layers node; when it is missing, a client is created under the
                // root and given that number.
                int anz = GetParentID(tree, 80011);

                if (anz < 0)
                {
                    tree.NODE_SetCurrent(0);

                    anz = tree.NODE_CreateLogicalClient("Layers");
                    if (anz < 0) return -1;

                    tree.NODE_SetCurrent(anz);
                    tree.NODE_SetMachineNumber(80011);

                }
                else
                {
                    // A found node must still be selectable and carry 80011, otherwise -1 is
                    // returned.
                    if (!tree.NODE_SetCurrent(anz)) return -1;
                    if (!(tree.NODE_GetMachineNumber() == 80011)) return -1;
                }
                return anz;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// For each layer id, deletes the nodes that BOUGH_GetTreeIDArray returns for the three
        /// listed numbers. Each deletion first removes the node's tessellated object through
        /// Raltalia, when the plugin and Raltalia are present.
        /// </summary>
        public static void DeletePartition(Plugin PlugInHRB, MCppLink.NCTreeStructW tree, MCppLink.longArrayW layerIDs)
        {
            try
            {
                MCppLink.longArrayW arrw;
                MCppLink.longArrayW arrt = new MCppLink.longArrayW();
                arrt.Add(80215);
                arrt.Add(80216);
                arrt.Add(10133);
                int id;

                for (int i = 0; i != layerIDs.Count; i++)
                {
                    arrw = tree.BOUGH_GetTreeIDArray(layerIDs.ItemVal(i), arrt);
                    for (int j = 0; j < arrw.Count; j++)
                    {
                        id = arrw.ItemVal(j);
                        if (PlugInHRB != null && PlugInHRB.Raltalia != null)
                            PlugInHRB.Raltalia.DeleteTesselObjFromTree(id);
                        tree.BOUGH_Delete(id, true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The same deletion for a single layer id.
        /// </summary>
        public static void DeletePartition(Plugin PlugInHRB, MCppLink.NCTreeStructW tree, int layerID)
        {
            try
            {
                MCppLink.longArrayW arrt = new MCppLink.longArrayW();
                arrt.Add(80215);
                arrt.Add(80216);
                arrt.Add(10133);
                int id;
                MCppLink.longArrayW arrw = tree.BOUGH_GetTreeIDArray(layerID, arrt);
                for (int j = 0; j < arrw.Count; j++)
                {
                    id = arrw.ItemVal(j);
                    if (PlugInHRB != null && PlugInHRB.Raltalia != null)
                        PlugInHRB.Raltalia.DeleteTesselObjFromTree(id);
                    tree.BOUGH_Delete(id, true, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
