/*
 * Turns a closed wall polygon into cut timber parts in an NC tree. An instance keeps the polygon's
 * points, edge directions and edge normals. From these it builds offset polygons and places a
 * layer of evenly spaced timbers, with optional start, end and border timbers. It trims those
 * timbers to the polygon with planes found per timber, adds saw or witch cut units, and cuts
 * polygonal notches into boards. The static members handle openings: TrimComponents cuts the
 * wall's timbers around an aperture polygon, optionally with frame beams, and tags each cut timber
 * with an attribute named after the aperture's "Nr" value; DeleteAperture reads these tags back to
 * rejoin split timbers or re-trim them through ReplaceAperCut, and CreateModelObjects puts a
 * finished subtree into the project tree with its view objects and an undo step. Caught exceptions
 * go to Globals.AddError, after which a method returns a fallback such as null, 0, -1, an empty
 * PartitionData or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MCppLink; using BeaverDll.Common; using VelveRix; using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;

namespace SeldeNia.CommonHRB
{
    // mainly used for torpedofiller walls
    public class TimberWorkPoly
    {
        // P0--V0--P1
        //  \N0  /
        //   V3 V1
        //    \/_N1
        //    P3
        //    |
        //    P2
        // V1,V2 is V0,V1 offset with the distance cutDist[1]
        // V4,V4 is V3,V2 offset with the distance cutDist[3]
        // P4,P5 is P3,P2 offset with the distance cutDist[2]
        
        private List<VecXYZ> mPoints,mVecs,mVecsN;

        /// <summary>
        /// Copies the polygon and repeats its first point at the end, so mPoints has Count + 1
        /// entries and edge i always runs from mPoints[i] to mPoints[i + 1]. mVecsN holds one
        /// normal per edge. For a counter-clockwise polygon these normals point outward, because
        /// turning an edge by -90 degrees points to its right.
        /// </summary>
        public TimberWorkPoly(PolygonW poly) 
        {
            mPoints = new List<VecXYZ>(); mVecs = new List<VecXYZ>(); mVecsN = new List<VecXYZ>();
            for (int i = 0; i != poly.Count; i++)
            {
                mPoints.Add(new VecXYZ(poly.Item(i)));
            }
            mPoints.Add(new VecXYZ(poly.Item(0)));
            for (int i = 0; i != poly.Count; i++)
            {
                // mVecs[i] is the edge direction; the two-point constructor scales it to unit
                // length.
                mVecs.Add(new VecXYZ(mPoints[i], mPoints[i + 1]));
                // The normal is the edge direction turned by -90 degrees in XY, (x, y) -> (y, -x),
                // of unit length too. Edge (10, 0) gives normal (0, -1), so an offset along it
                // is in model units.
                mVecsN.Add(new VecXYZ(mVecs[i].Y, -mVecs[i].X, 0));
            }
            // Appending the first direction again lets code read mVecs[i + 1] for the last edge
            // without wrapping the index; mVecs then has as many entries as mPoints.
            mVecs.Add(mVecs[0]);
        }

        /// <summary>
        /// Returns a polygon with one vertex per edge, where each edge line is moved along its
        /// normal by offsets[class] and the class comes from GetOffsetIndex (0 bottom, 1 top, 2 and
        /// 3 sides), so offsets needs at least four entries. Vertex i is where the moved previous
        /// edge meets the moved edge i, so positive offsets on a counter-clockwise polygon move
        /// every edge outward.
        /// </summary>
        public PolygonW CreateOffsetPolygon(double[] offsets)
        {
            try
            {
                double off1, off2;
                // last starts at the edge count so that for i = 0 the previous edge index last - 1
                // wraps to the final edge; for later i it is simply i - 1.
                int last = mVecsN.Count;
                VecXYZ v;
                PolygonW poly = new PolygonW();
                //create polygon for refPoly
                // needed for creation of partitions
                for (int i = 0; i != mVecsN.Count; i++)
                {
                    if (i != 0) last = i;
                    // The normals have unit length, so the shift equals the offset in model units.
                    off1 = offsets[GetOffsetIndex(mVecs[last - 1])];
                    off2 = offsets[GetOffsetIndex(mVecs[i])];
                    // calc intersection points of the lines
                    v = GetInterSectionPoint(mPoints[last - 1] + mVecsN[last - 1] * off1,
                                             mPoints[i] + mVecsN[i] * off2, mVecs[last - 1], mVecs[i]);
                    // Only X and Y of the intersection are kept; Z is written as 0.
                    poly.Add(new PolyPointW(v.X, v.Y, 0));
                }
                return poly;
            }
            catch (Exception ex) { Globals.AddError(ex); return null; }
        }

        /// <summary>
        /// Places the timbers of one layer: the start timber, the evenly spaced timbers and the end
        /// timber, which CutTimbers then trims against this polygon. When refPoly is given, it also
        /// places one border timber per edge, trimmed by CutBorderTimbers. The timber axes are
        /// placed along fixed Y spans in the layer and only the trim calls fit them to the polygon.
        /// Any exception is logged and ends the method.
        /// </summary>
        public void CreatePartition(NCTreeStructW tree, TimberWorkPoly refPoly, ILayerParams lp, 
                                    double x1, double x2, double v,
                                    int layerID, int machineNum, int layerNum, string typeName)
        {
            try
            {
                PartitionData pd;
                VecXYZ p1,p2;
                double tmpX;
                // valsX gets the left and right face X of each timber in placement order;
                // CutTimbers reads entries 2k and 2k + 1 for the k-th timber ID it receives from
                // the layer.
                List<double> valsX = new List<double>();

                // Done before any placement; the later NODE_PlaceComponent calls pass no parent
                // node or component name of their own.
                tree.NODE_SetAsCurrent(layerID);
                tree.NODE_SelectComponent("Beam");
                // start X posistion of first partition and count of partitions
                if (lp.Measure > 0.1) 
                {
                    // A Measure at or below 0.1 counts as no spacing, so no regular timber is
                    // placed.
                    pd = GetPartitionData(refPoly, lp, x1, x2, lp.Measure1, lp.Measure, lp.Width, v);
                }else
                {
                    pd = new PartitionData();
                    pd.mCount = 0;
                }

                // Start and end timbers need both the layer flag and a computed width above 0.1;
                // GetPartitionData sets mWidth2 to 0 when only a start timber fits.
                if (lp.SetStartTimber && pd.mWidth1 > 0.1)
                {
                    tree.NODE_PlaceComponent(typeName, new XYZW(pd.mStartX1, -1000, 0), new XYZW(pd.mStartX1, 1000, 0), 0, pd.mWidth1, lp.Thick);
                    valsX.Add(pd.mStartX1-pd.mWidth1/2); valsX.Add(pd.mStartX1+pd.mWidth1/2);
                }
                for (int i = 0; i < pd.mCount; i++)
                {
                    // Regular timber k is centred at mStartX + k * Measure; e.g. mStartX 230 and
                    // Measure 300 give 230, 530 and 830. lp.Measure is read after
                    // GetPartitionData, which overwrites it when the spacing is fitted to the wall
                    // length.
                    tmpX = pd.mStartX + i * lp.Measure;
                    tree.NODE_PlaceComponent(typeName, new XYZW(tmpX, -9000, 0), new XYZW(tmpX, 9000, 0), 0, lp.Width, lp.Thick);
                    valsX.Add(tmpX - lp.Width/2); valsX.Add(tmpX + lp.Width/2);
                }
                if (lp.SetEndTimber && pd.mWidth2 > 0.1)
                {
                    tree.NODE_PlaceComponent(typeName, new XYZW(pd.mStartX2, -9000, 0), new XYZW(pd.mStartX2, 9000, 0), 0, pd.mWidth2, lp.Thick);
                    valsX.Add(pd.mStartX2-pd.mWidth2/2); valsX.Add(pd.mStartX2+pd.mWidth2/2);
                }
                // M is the layer node's current matrix; both cutting methods pass polygon points
                // and normals through it before building planes.
                Matrix43 M = new Matrix43(tree.NODE_GetCurrentMatrix());
                // The IDs are read back from the layer after placement, and CutTimbers pairs them
                // by position with valsX, so the i-th ID is taken as the i-th placed timber.
                longArrayW timberIDs = tree.BOUGH_GetTreeIDArray(layerID, -1, 0);
                CutTimbers(tree, M, timberIDs, valsX, lp, layerID, layerNum, machineNum);

                if (refPoly == null) return;

                // create border timbers
                tree.NODE_SetAsCurrent(layerID);
                // The same array is reused for the border timbers and gets exactly one entry per
                // polygon edge, in edge order.
                timberIDs.ClearArrayList();
                double val;
                for (int i = 0; i != mVecsN.Count; i++)
                {
                    val = lp.WidthBorders[GetOffsetIndex(mVecs[i])];
                    // A zero border width still adds -1, so entry i stays paired with edge i in
                    // CutBorderTimbers.
                    if (val == 0) {
                        timberIDs.Add(-1);
                        continue;
                    }
                    // The border timber axis is moved half its width against the edge normal, so
                    // one long face lies on the edge. Edge (10, 0) has normal (0, -1); with val
                    // 2, the axis is shifted by (0, 1). The shift does not depend on the edge
                    // length because the normal has unit length.
                    p1 = mPoints[i] - mVecsN[i] * val * 0.5;
                    p2 = mPoints[i+1] - mVecsN[i] * val * 0.5;
                    timberIDs.Add(tree.NODE_PlaceComponent(typeName, new XYZW(p1.X, p1.Y, 0),
                                                    new XYZW(p2.X, p2.Y, 0), 0, val, lp.Thick));
                }
                // Runs after CutTimbers because it shifts mVecs and mVecsN by one entry and leaves
                // them shifted, while the plane search of CutTimbers reads the lists as the
                // constructor built them.
                CutBorderTimbers(tree, M, timberIDs, lp, layerNum, machineNum);
            }
            catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }        
        }

        /// <summary>
        /// Works out where the timbers go along X between x1 and x2: mStartX and mCount for the
        /// regular timbers at spacing m, mStartX1 and mWidth1 for a start timber, and mStartX2 and
        /// mWidth2 for an end timber, all with nominal width b. The grid is anchored at x0 and
        /// shifted by the offset v; m1 is the spacing to the first grid line. An empty
        /// PartitionData comes back when the range misses the polygon or no spacing can be fitted.
        /// </summary>
        private PartitionData GetPartitionData(TimberWorkPoly refPoly, ILayerParams lp, double x1, double x2, double m1, double m, double b, double v)
        {
            try
            {
                PartitionData ret = new PartitionData();
                double x0,dif;
                

                // With refPoly, the range is this polygon's full X extent and the grid is anchored
                // on refPoly: at its left edge, or, for a fixed measure with MeasurePlace 0, at
                // the left face of a timber of width b centred in refPoly.
                if (refPoly != null)
                {
                    x1 = GetMinX();
                    x2 = GetMaxX();
                    if (lp.IsMeasureFix && lp.MeasurePlace == 0) // Maßmitte
                    {
                        // Example: refPoly X from 0 to 1000 and b 60 give x0 = 470, so a timber
                        // from 470 to 530 sits in the middle.
                        x0 = (refPoly.GetMinX() + refPoly.GetMaxX() - b) / 2;
                    }
                    else // start in innen
                        x0 = refPoly.GetMinX();
                }
                else
                {
                    // second argument 0.01, to get rid of the rounding errors
                    double x = GetMinX();
                    // Without refPoly, the requested range is clipped to this polygon's X extent,
                    // and a range wholly outside it returns nothing. Example: extent 0..1000 and
                    // request -50..400 give x1 = 0 and x2 = 400.
                    if (x1 < x - 0.01)
                    {
                        if (x2 > x)
                            x1 = x;
                        else return ret;
                    }
                    x = GetMaxX();
                    if (x2 > x + 0.01)
                    {
                        if (x1 < x)
                            x2 = x;
                        else return ret;
                    }
                    // A range narrower than one timber gets a single timber centred at x1 + b/2,
                    // which can reach past x2.
                    if (x2 - x1 < b)
                    {
                        ret.mCount = 1;
                        ret.mStartX = x1 + b/2;
                        return ret;
                    }
                    x0 = x1;
                }

                if (lp.IsMeasureFix == true)
                {
                    // Fixed spacing: a first spacing below 0.1 falls back to the regular spacing
                    // m.
                    if (m1 < 0.1) m1 = m;
                }
                else
                {   // adjust the grid to the wall length
                    // in so case the number of partitions is recalculated
                    // Without an approximate spacing nothing is partitioned, as in the dialog.
                    if (m1 < 0.1) return ret;
                    // The number of gaps is rounded to the nearest whole number and the free
                    // length spread evenly over them; e.g. x2 - x0 - b = 1000 with m1 300 gives
                    // 3.33 + 0.5, cast to 3, and a spacing of 333.33. The fitted value is written
                    // back to lp.Measure, so the caller sees it, and a result of 0 gaps returns
                    // nothing.
                    int num = (int)((x2 - x0 - b) / m1 + 0.5);
                    if (num != 0)
                    {
                        m1 = (x2 - x0 - b) / num;
                        lp.Measure = m1;
                        m = m1;
                    }
                    else return ret;
                }

                // offset relative to the internal wall
                if ((x1 - x0) > -0.001) v = x1 - x0 + v;
                else v = x1 - x0 - v;

                // v now combines the given offset with the distance from the anchor x0 to x1; when
                // x1 lies left of x0, the offset is subtracted instead of added. This branch
                // handles v at or above zero.
                if (v > -0.001)
                {// offset measure wider than width of first timber
                    // Beyond the first grid line, dif is how far x1 lies into the current spacing
                    // period, using m1 while still in the first period and m after it. Example: v
                    // 700, m1 = m = 300 and b 60 give dif = 400 % 300 = 100, mWidth1 = b and
                    // mStartX = x1 + 300 - 100 + 30 = x1 + 230.
                    if ((v - m1) > 0)
                    {
                        if ((v - m1) / m < 1.0)
                            dif = (v - m1) % m1;
                        else
                            dif = (v - m1) % m;
                        // When the grid timber starting at x1 - dif still overlaps x1 by more than
                        // 0.1, only the overlapping part b - dif becomes the start timber; e.g.
                        // dif 20 and b 60 give a width of 40.
                        if(dif + 0.1 < b)
                            ret.mWidth1 = b - dif;
                        else
                            ret.mWidth1 = b;
                        ret.mStartX = x1 + m - dif + b/2;
                    }
                    else
                    {
                        // Here v <= m1, so v - m1 <= 0, and the C# remainder keeps the sign of its
                        // left operand: dif lies in (-m1, 0]. Example: v 100, m1 300 and b 60 give
                        // dif -200, mWidth1 60 and mStartX = x1 + 200 + 30.
                        dif = (v - m1) % m1;
                        // dif is near 0 when v is near 0 or near m1; the first regular timber then
                        // starts a full m1 after x1.
                        if (Math.Abs(dif) < 0.1)
                        {
                            ret.mWidth1 = b;
                            ret.mStartX = x1 + m1 + b/2;
                        }
                        else
                        {
                            if (m1 + dif + 0.1 < b)
                                ret.mWidth1 = b - m1 - dif;
                            else
                                ret.mWidth1 = b;
                            ret.mStartX = x1 - dif + b / 2;
                        }
                    }
                }
                else
                {   // negative offset
                    // Negative offset: the next grid line lies (m + v) mod m after x1. Example: v
                    // -50 and m 300 give dif 250, a start timber of full width and mStartX = x1 +
                    // 250 + 30.
                    dif = Math.Abs((m + v) % m);
                    if (dif < 0.1)
                    {
                        ret.mWidth1 = b;
                        ret.mStartX = x1 + m + b/2;
                    }
                    else
                    {
                        // A gap before the first grid line that is narrower than b is filled by a
                        // start timber of exactly that width.
                        if(dif + 0.1 < b)
                            ret.mWidth1 = dif;
                        else
                            ret.mWidth1 = b;
                        ret.mStartX = x1 + dif + b/2;
                    }
                }

                // correction with first partition begin
                ret.mStartX1 = x1 + ret.mWidth1 / 2;
                // start refPos for the partition creation;
                ret.mCount = (int)((x2 - ret.mStartX) / m);
                // mCount is first the number of whole spacings from mStartX to x2, and dif is x2
                // minus the right face of the timber at index mCount. Example: x1 0, x2 1000,
                // mStartX 230, m 300 and b 60 give mCount 2 and dif = 1000 - 230 - 30 - 600 = 140.
                // That timber fits, so mCount becomes 3, and the end timber gets width 60 centred
                // at 970.
                dif = x2 - ret.mStartX-b/2 - ret.mCount * m;
                // A negative or tiny dif means the timber at index mCount would reach past x2, so
                // it is not counted; the end timber gets width b + dif when m + dif is below b +
                // 0.1, otherwise b.
                if (dif < 0.01)
                {
                    if(m + dif < b + 0.1)
                        ret.mWidth2 = b + dif;
                    else
                        ret.mWidth2 = b;
                }
                else 
                {
                    // Otherwise the timber at index mCount is counted, and a remaining gap under b
                    // + 0.1 sets the end timber's width.
                    if (dif < b + 0.1)
                    {
                        ret.mWidth2 = dif;
                        ret.mCount +=1;
                    }
                    else
                    {
                        ret.mWidth2 = b;
                        ret.mCount += 1;
                    }
                }
                // If no regular timber fits and the first would start past x2, only the start
                // timber stays. Its width is clamped so it does not pass x2. In this branch
                // mStartX1 is measured from x1.
                if (ret.mCount < 1 && ret.mStartX - b/2 + 0.1 > x2)
                {
                    // No end timber is placed in this case.
                    ret.mWidth2 = 0;
                    // v is the offset to the start Wand
                    if (v > 0)
                    {
                        // Example: x1 0, x2 100, v 30 and b 80: 30 + 80 > 100, so mWidth1 = 70 and
                        // mStartX1 = 0 + 30 + 35 = 65.
                        if (v + b > Math.Abs(x2 - x1)) ret.mWidth1 = Math.Abs(x2 - x1) - v;
                        else ret.mWidth1 = b;
                        // Here mStartX1 is x1 plus v plus half the width.
                        ret.mStartX1 = x1 + v + ret.mWidth1 / 2;
                    }else
                    {
                        // With v <= 0, the start timber begins at x1 and is b + v wide, or spans
                        // the whole range when that is shorter.
                        if (v + b > Math.Abs(x2 - x1)) ret.mWidth1 = Math.Abs(x2 - x1);
                        else ret.mWidth1 = b + v;
                        ret.mStartX1 = x1 + ret.mWidth1 / 2;
                    }
                }else ret.mStartX2 = x2 - ret.mWidth2/2;

                // Outside the single start timber case, the end timber's right face lies on x2.
                return ret;
            }
            catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); PartitionData ret = new PartitionData(); return ret; }
        }

        /// <summary>
        /// Trims each border timber at both ends by a plane through the edge's vertex, using the
        /// normal of the neighbouring edge, and adds a saw-cut unit per end. timberIDs must hold
        /// one entry per polygon edge in edge order, as CreatePartition builds it. Bottom and top
        /// edges are trimmed with distance 0, side edges with minus the border widths of their
        /// neighbouring edges.
        /// </summary>
        private void CutBorderTimbers(NCTreeStructW tree,Matrix43 mat, longArrayW timberIDs, 
                                        ILayerParams lp,int layerNum, int machineNum)
        {
            try
            {
                WitchCutParamW param = new WitchCutParamW();
                VecXYZ[] p = new VecXYZ[2];                 // start point and endpoint of timber
                double[] cutDist = new double[2];           // distance to inside of wall 
                // Prepends the last real edge, mVecs[Count - 2], because the final entry repeats
                // edge 0. After this, mVecs[k] is edge k - 1, so edge polyIndex - 1 has its
                // neighbours at polyIndex - 1 and polyIndex + 1. The lists stay shifted after this
                // method returns.
                mVecs.Insert(0, mVecs[mVecs.Count - 2]);
                // mVecsN becomes [N(last), N0, ..., N(last), N0], so polyIndex - 1 gives the
                // previous edge's normal and polyIndex + 1 the next edge's normal.
                mVecsN.Insert(0, mVecsN[mVecsN.Count - 1]);
                mVecsN.Add(mVecsN[1]);
                int polyIndex = 0;
                for(int i = 0; i < timberIDs.Count; i++)
                {
                    int timID = timberIDs.ItemVal(i);
                    // polyIndex is advanced before the current-node check, so it stays equal to
                    // the edge index plus 1 whether or not this entry is skipped.
                    polyIndex++;
                    if (!tree.NODE_SetAsCurrent(timID)) continue;
                    tree.NODE_SetMachineNumber(machineNum);
                    tree.NODE_SetWallLayerNumber(layerNum);
                    tree.NODE_AttribSet("Material", lp.MatName, true);
                    tree.NODE_AttribSet("VisuMat", "Standard", false);
                    // p[0] and p[1] are the edge's start and end vertices, taken through mat.
                    p[0] = mat.MultPoint(mPoints[polyIndex - 1]);
                    p[1] = mat.MultPoint(mPoints[polyIndex]);
                    
                    if (GetOffsetIndex(mVecs[polyIndex]) < 2)
                    {
                        cutDist[0] = 0; cutDist[1] = 0;
                    }
                    else
                    {
                        cutDist[0] = -lp.WidthBorders[GetOffsetIndex(mVecs[polyIndex-1])];
                        cutDist[1] = -lp.WidthBorders[GetOffsetIndex(mVecs[polyIndex+1])];
                    }

                    for (int j = 0; j != 2; j++)
                    {
                        // For j = 0, the start is trimmed with mVecsN[polyIndex - 1], the previous
                        // edge's normal; for j = 1, the end is trimmed with mVecsN[polyIndex + 1],
                        // the next edge's normal. The ray is given a zero direction vector.
                        tree.NODE_TrimComponent(timID, EqRay.Convert(new EqRay(p[j], new VecXYZ())),
                                                EqPlane.Convert(new EqPlane(p[j], mat.MultNormal(mVecsN[polyIndex + 2 * j - 1]))),
                                                new EqPlaneW(), cutDist[j], param);

                        // The saw-cut unit takes its values from param as it stands after the trim
                        // call, which receives the same param object each time.
                        if (tree.CNC_SelectMachineUnit("CNC_Saegeschnitt_0"))
                        {
                            tree.CNC_UnitSetParameter("Win", param.dAnLeft);
                            tree.CNC_UnitSetParameter("Nei", param.dPitchLeft);
                            tree.CNC_UnitSetParameter("Qm1", param.dZ);
                            tree.CNC_UnitSetParameter("Qm2", param.dY);
                            tree.CNC_UnitSetParameter("RL", param.lLeft);
                            tree.CNC_PlaceMachineUnit(new XYZW(param.dX, 0, 0));
                        }
                    }
                }
            }
            catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
        }

        /// <summary>
        /// Trims each placed timber at its low-Y and high-Y end to the polygon, using the planes
        /// GetCutPlanes finds for that timber's X range. Planes come in groups of four, two for the
        /// low end and two for the high end. When there are more groups, copies of the timber are
        /// inserted in the layer and each piece takes one group. After every trim, a saw cut
        /// (lCutTyp 0) or a witch cut (lCutTyp 1) unit is placed; other types get no unit.
        /// </summary>
        private void CutTimbers(NCTreeStructW tree, Matrix43 mat, longArrayW timberIDs,
                                List<double> valsX, ILayerParams lp, int layerID, int layerNum, int machineNum)
        {
            try
            {
                List<EqPlane> planes; // list containing the cutting planes outter and inner cuts
                List<int> orderPoints = new List<int>();
                WitchCutParamW param = new WitchCutParamW();
                // Two reference points at Y -1000 and +1000 in the layer, taken through mat;
                // comp[0] is passed with the low-end planes and comp[1] with the high-end planes.
                // Both rays have zero direction.
                VecXYZ p0 = mat.MultPoint(new VecXYZ(0, -1000, 0));
                VecXYZ p1 = mat.MultPoint(new VecXYZ(0, 1000, 0));
                // cutting planes have the same plane for each cut -> one EqPlane for all timbers
                EqRayW[] comp = { new EqRayW(p0.X, p0.Y, p0.Z, 0, 0, 0),
                                  new EqRayW(p1.X, p1.Y, p1.Z, 0, 0, 0)};

                int pointIndex = 0;
                for (int i = 0; i < timberIDs.Count; i++)
                {
                    int timID = timberIDs.ItemVal(i);
                    orderPoints.Clear();
                    // pointIndex counts up for every timber, including one skipped below, so it
                    // stays paired with that timber's X range.
                    planes = GetCutPlanes(mat, valsX[2 * pointIndex], valsX[2 * pointIndex + 1], lp.WidthBorders);
                    // With fewer than four planes, the timber gets no trim, attributes or
                    // machining data; pointIndex still moves on.
                    if (planes.Count < 4) { pointIndex++; continue; }
                    if (planes.Count > 4)
                    {
                        // Example: 8 planes give 8 / 4 - 1 = 1 copy, so the original node and one
                        // inserted node are trimmed as two separate pieces.
                        int num = planes.Count / 4 - 1;
                        orderPoints.Add(timID);
                        for (int j = 0; j != num; j++)
                        {
                            orderPoints.Add(tree.BOUGH_InsertNode((int)layerID, false, tree, timID));
                        }
                    }
                    else
                        orderPoints.Add(timID);

                    int counter = 0;
                    foreach (int id in orderPoints)
                    {
                        if (!tree.NODE_SetAsCurrent(id)) continue;
                        tree.NODE_SetMachineNumber(machineNum);
                        tree.NODE_SetWallLayerNumber(layerNum);
                        tree.NODE_AttribSet("Material", lp.MatName, true);
                        tree.NODE_AttribSet("VisuMat", "Standard", false);
                        // Cut normal to the timber axis (is used for outer cuts)
                        for (int j = 0; j != 2; j++)
                        {
                            // Piece number counter uses planes 4*counter and 4*counter + 1 at the
                            // low end (j = 0), and 4*counter + 2 and 4*counter + 3 at the high
                            // end.
                            tree.NODE_TrimComponent(id, comp[j], EqPlane.Convert(planes[4 * counter + 2 * j]),
                                                    EqPlane.Convert(planes[4 * counter + 2 * j + 1]), 0, param);
                            switch (param.lCutTyp)
                            {
                                case 0: // machining unit saw cut
                                    if (tree.CNC_SelectMachineUnit("CNC_Saegeschnitt_0")) 
                                    { 
                                        tree.CNC_UnitSetParameter("Win",param.dAnLeft); 
                                        tree.CNC_UnitSetParameter("Nei",param.dPitchLeft);
                                        tree.CNC_UnitSetParameter("Qm1",param.dZ); 
                                        tree.CNC_UnitSetParameter("Qm2", param.dY); 
                                        tree.CNC_UnitSetParameter("RL", param.lLeft);
                                        tree.CNC_PlaceMachineUnit(new XYZW(param.dX, 0, 0));    
                                    }
                                    break;                            
                                case 1: // machining unit witch cut
                                    if (tree.CNC_SelectMachineUnit("CNC_Hexenschnitt")) 
                                    {
                                        tree.CNC_UnitSetParameter("Hoe",param.dZ); // depth of cut
                                        tree.CNC_UnitSetParameter("WR",param.dAnRight); // angle of right sawblade
                                        tree.CNC_UnitSetParameter("NR",param.dPitchRight); // pitch of the right sawblade
                                        tree.CNC_UnitSetParameter("WL",param.dAnLeft); // angle of left sawblade
                                        tree.CNC_UnitSetParameter("NL",param.dPitchLeft); // pitch of the left sawblade
                                        tree.CNC_UnitSetParameter("RL", param.lLeft); // choise of saw blade 0 for left, 1 for right
                                        tree.CNC_SetReferencePage(param.lPage); // reference side of the workpice the machining unit refers to 
                                        tree.CNC_PlaceMachineUnit(new XYZW(param.dX, param.dY, 0)); 
                                    }
                                    break;
                            }
                        }
                        counter++;
                    }
                    pointIndex++;
                }
            }
            catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); }
        }

        /// <summary>
        /// Builds the trimming planes for a timber whose faces lie at X = x1 and X = x2. It
        /// collects where those two lines cross non-vertical polygon edges, orders the crossings by
        /// height and walks them in pairs. Each used pair gives a plane through a polygon vertex
        /// with the normal of the edge ending there, plus a second plane or an empty EqPlane, both
        /// shifted by minus the cutDists entry of their edge class.
        /// </summary>
        private List<EqPlane> GetCutPlanes(Matrix43 mat, double x1, double x2, double[] cutDists)
        {
            try
            {
                List<EqPlane> planes = new List<EqPlane>();
                List<double> h = new List<double>(), hCut = new List<double>();
                List<int> polyFaces = new List<int>(), polyFacesCut = new List<int>();
                double d;
                EqPlane ePlane, ePlane2;
                // save the 'height' of the beam start and end point and the
                // polygon vertex the cut intersects
                for (int i = 0; i != mPoints.Count - 1; i++)
                {
                    // Vertical edges are skipped; they have no single height at a given X and
                    // would divide by a near-zero X below.
                    if (Math.Abs(mVecs[i].X) < 1e-5) continue;

                    // A crossing counts only when x1 lies more than 0.1 inside the edge's X span,
                    // in either direction, so a face lying on a vertex gives no crossing.
                    if ((x1 - 0.1 > mPoints[i].X && x1 + 0.1 < mPoints[i + 1].X) || 
                         x1 - 0.1 > mPoints[i + 1].X && x1 + 0.1 < mPoints[i].X)
                    {
                        // Height of the edge line at x1: y = Pi.Y + (dir.Y / dir.X)(x1 - Pi.X);
                        // e.g. edge (0,0) to (10,5) at x1 = 4 gives 2. The stored face number i +
                        // 1 is the index of the edge's end vertex.
                        h.Add(mPoints[i].Y + mVecs[i].Y / mVecs[i].X * (x1 - mPoints[i].X));
                        polyFaces.Add(i+1);
                    }
                    if ((x2 - 0.1 > mPoints[i].X && x2 + 0.1 < mPoints[i + 1].X) || 
                         x2 - 0.1 > mPoints[i + 1].X && x2 + 0.1 < mPoints[i].X)
                    {
                        hCut.Add(mPoints[i].Y + mVecs[i].Y / mVecs[i].X * (x2 - mPoints[i].X));
                        polyFacesCut.Add(i + 1);
                    }

                }
                h.AddRange(hCut);
                // Crossings at x2 are stored with a negative sign so one list holds both faces; a
                // face number is never 0, since it is i + 1.
                foreach (int i in polyFacesCut) polyFaces.Add(-i);

                // sort the lists after 'height'
                // 'bubble sort' should not be to slow, 
                // since there a usual not more than 8 entries
                for (int i = 1; i < polyFaces.Count; i++)
                {
                    // Neighbouring heights are compared; when an entry is more than 0.01 lower
                    // than its predecessor, it is moved in front of an earlier entry with a larger
                    // height.
                    d = (h[i] - h[i - 1]);
                    if (Math.Abs(d) > 0.01)
                    {
                        if (d < 0)
                        {
                            for (int j = 0; j < i; j++)
                            {
                                d = h[i] - h[j];
                                if (h[i] < h[j])
                                {
                                    h.Insert(j, h[i]); polyFaces.Insert(j, polyFaces[i]);
                                    h.RemoveAt(i+1); polyFaces.RemoveAt(i+1);
                                }
                            }
                        }
                    }
                    else
                    {// intersection inside the voids
                        // For nearly equal heights, an x1 entry after an x1 entry of an adjacent
                        // edge, or an x2 entry after an x2 entry of a non-adjacent edge, moves one
                        // place forward.
                        if (polyFaces[i] > 0)
                        {
                            if (polyFaces[i - 1] > 0 && Math.Abs(polyFaces[i] - polyFaces[i - 1]) == 1)
                            {
                                h.Insert(i-1, h[i]); polyFaces.Insert(i-1, polyFaces[i]);
                                h.RemoveAt(i + 1); polyFaces.RemoveAt(i + 1);
                            }
                        }
                        else
                        {
                            if (polyFaces[i - 1] < 0 && Math.Abs(polyFaces[i] - polyFaces[i - 1]) != 1)
                            {
                                h.Insert(i-1, h[i]); polyFaces.Insert(i-1, polyFaces[i]);
                                h.RemoveAt(i + 1); polyFaces.RemoveAt(i + 1);
                            }
                        }
                    }
                }
                // The 0 sentinel lets the last real entry be read through polyFaces[i + 1].
                polyFaces.Add(0);

                // create cut planes for the ploygon vertexes
                // if there are several intersection points at the polygon vertex
                // cut normal to the polygon
                for (int i = 0; i != polyFaces.Count - 1; i++)
                {
                    // if no plane found skip it
                    ePlane = null; ePlane2 = null;
                    // Face numbers are vertex indices: mPoints[itPoint1] is the end vertex of edge
                    // itPoint1 - 1, whose normal is mVecsN[itPoint1 - 1].
                    int itPoint1 = Math.Abs(polyFaces[i]), itPoint2 = Math.Abs(polyFaces[i + 1]);

                    // cut on Vertex
                    if (itPoint1 == itPoint2)
                    {
                        // Both faces cross the same edge, so one plane along that edge trims this
                        // end, and the pair is consumed by skipping the next entry.
                        ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                        ePlane2 = null;
                        i += 1;
                    }
                    // end point inside various path and start point is not the first vertex
                    // cut plane between into two different points 
                    else if (polyFaces[i] * polyFaces[i + 1] < 0 &&
                            (Math.Abs(itPoint1 - itPoint2) == 1 || itPoint1 + itPoint2 == mPoints.Count))
                    {
                        // An x1 and an x2 crossing on neighbouring edges, or on the first and last
                        // edge (face numbers summing to mPoints.Count), mean this end spans a
                        // vertex, so one plane is built per edge. Example with 5 edges: faces 1
                        // and 5 sum to 6 = mPoints.Count.
                        ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                        // ePlane2 lies on edge itPoint2 - 1 in both branches; only its point
                        // differs, which is the edge's end vertex, or its start vertex for a lower
                        // index or the wrap-around pair.
                        if (itPoint2 > itPoint1 && itPoint1 + itPoint2 != mPoints.Count)
                            ePlane2 = new EqPlane(mat.MultPoint(mPoints[itPoint2]), mat.MultNormal(mVecsN[itPoint2 - 1]));
                        else
                            ePlane2 = new EqPlane(mat.MultPoint(mPoints[itPoint2 - 1]), mat.MultNormal(mVecsN[itPoint2 - 1]));
                        i += 1;
                    }
                    // don't cut on polygon vertex
                    else if (i == 0 || i == polyFaces.Count - 2)
                    {
                        // When no pair rule matched, the first and the last crossing of the sorted
                        // list still get a plane on their own edge.
                        ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                    }
                    // don't cut on polygon edges
                    else
                    {
                        // e.g. with u-shape form the beam not reach the end of polygon
                        // on this side of the u-shape
                        // should only be cut on polygon vertex in void
                        // need to find out which PolyPoint we are talking about
                        // cut when bottom
                        int pc = 0;
                        // Inner crossings get a plane only where the polygon turns in a set way.
                        // pc counts earlier crossings of the same face. x1 faces need the outgoing
                        // edge heading +Y and x2 faces -Y. An even count needs the incoming edge
                        // heading +X, an odd count -X.
                        ePlane2 = null; // no cut needed
                        if (polyFaces[i] > 0)
                        {
                            for (int j = 0; j != i; j++) if (polyFaces[j] > 0) pc++;
                            if (pc % 2 == 0)
                            {
                                if (mVecs[itPoint1 - 1].X > 0 && mVecs[itPoint1].Y > 0)
                                {
                                    ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                                }
                            }
                            else
                            {
                                if (mVecs[itPoint1 - 1].X < 0 && mVecs[itPoint1].Y > 0)
                                {
                                    ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j != i; j++) if (polyFaces[j] < 0) pc++;
                            if (pc % 2 == 0)
                            {
                                if (mVecs[itPoint1 - 1].X > 0 && mVecs[itPoint1].Y < 0)
                                {
                                    ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                                }
                            }
                            else
                            {
                                if (mVecs[itPoint1 - 1].X < 0 && mVecs[itPoint1].Y < 0)
                                {
                                    ePlane = new EqPlane(mat.MultPoint(mPoints[itPoint1]), mat.MultNormal(mVecsN[itPoint1 - 1]));
                                }
                            }
                        }
                    }
                    // Each built plane is followed by a second plane or an empty EqPlane, so every
                    // end that gets a plane adds exactly two entries for the groups of four in
                    // CutTimbers.
                    if (ePlane != null)
                    {
                        // The shift is minus the cutDists value, in CutTimbers the layer's
                        // WidthBorders, for the class of the edge ending at this vertex.
                        ePlane.InParallelDisplace(-cutDists[GetOffsetIndex(mVecs[itPoint1 - 1])]);
                        planes.Add(ePlane);
                        if (ePlane2 != null)
                        {
                            ePlane2.InParallelDisplace(-cutDists[GetOffsetIndex(mVecs[itPoint2 - 1])]);
                            planes.Add(ePlane2);
                        }
                        else
                            planes.Add(new EqPlane());
                    }
                }

                return planes;
            }
            catch (Exception ex) { BeaverDll.Common.Globals.AddError(ex); return null; }
        }

        /// <summary>
        /// Cuts polygonal notches into model objects where this polygon's vertices fall inside
        /// their faces. The polygon is scaled by 0.01 into the objects' units, and the scaled,
        /// inverted frame M takes triangle vertices into the polygon plane. For each object only
        /// the first surface facing along M's third row is tested. Runs of consecutive vertices
        /// inside it form one notch, opened and closed by points pushed far out along the
        /// neighbouring polygon edges. The first entry of objs is removed from the caller's
        /// collection.
        /// </summary>
        public void CreateNotchesInBoards(NCTreeStructW tree, MObjCollection objs, Matrix43 M)
        {
            try
            {
                VecXY[] triangle;
                VecXY[] edgeNormals = new VecXY[3];
                double[] tols;
                VecXY edge;
                double dot;
                int k;
                bool outside;
                List<VecXY> insidePoints = new List<VecXY>();
                List<VecXY> points = new List<VecXY>();
                List<int> pointIndices = new List<int>();
                VecXYZ normal;

                // polygon points in the units of the model objects
                foreach (VecXYZ p in mPoints)
                {
                    points.Add(new VecXY(p) * 0.01);
                }
                // normal is M's third row, the direction the tested surfaces must face.
                normal = new VecXYZ(M.M31, M.M32, M.M33);
                M.NewOrigin *= 0.01;
                M = Matrix43.Invert(M);
                ((List<MBaseObj>)objs).RemoveAt(0);
                // Drops the closing duplicate so each vertex is tested once and list indices equal
                // vertex numbers.
                points.RemoveAt(points.Count - 1);

                foreach (MBaseObj obj in (List<MBaseObj>)objs)
                {
                    foreach (SolidTesselSurface surface in (List<SolidTesselSurface>)obj.mSurfaces)
                    {
                        dot = VecXYZ.Dot(normal, surface.mNormalVector);
                        // Only surfaces whose normal has a dot product within 1e-5 of 1 with
                        // normal are used, so for unit vectors they face the same way.
                        if (dot < 0 || Math.Abs(dot - 1) > 1e-5) continue;

                        // collect the polygon points lying inside the surface triangles
                        foreach (SolidTriangle tri in surface.mArray)
                        {
                            // The first vertex is repeated so edge k runs from triangle[k] to
                            // triangle[k + 1].
                            triangle = new VecXY[] { M.MultPoint2(tri.v1), M.MultPoint2(tri.v2), M.MultPoint2(tri.v3), M.MultPoint2(tri.v1) };
                            // A point counts as inside when it lies at least 0.001 to the left of
                            // every edge. A set f12, f23 or f31 flag flips that edge's margin to
                            // -0.001, so points on that edge or just outside it also count.
                            tols = new double[] { 0.001, 0.001, 0.001 };
                            if (tri.f12) tols[0] *= -1;
                            if (tri.f23) tols[1] *= -1;
                            if (tri.f31) tols[2] *= -1;
                            for (k = 0; k != 3; k++)
                            {
                                edge = triangle[k + 1] - triangle[k];
                                // (-edge.Y, edge.X) is the edge's left normal, pointing into a
                                // counter-clockwise triangle.
                                edgeNormals[k] = VecXY.Normalize(new VecXY(-edge.Y, edge.X));
                            }
                            foreach (VecXY p in points)
                            {
                                outside = false;
                                k = 0;
                                foreach (VecXY n in edgeNormals)
                                {
                                    if (VecXY.Dot(n, p) - VecXY.Dot(n, triangle[k]) < tols[k])
                                    {
                                        outside = true;
                                        break;
                                    }
                                    k++;
                                }
                                if (!outside)
                                {
                                    insidePoints.Add(p);
                                    // IndexOf returns the first equal point, so pointIndices holds
                                    // the vertex number of each hit.
                                    pointIndices.Add(points.IndexOf(p));
                                }
                            }
                        }
                        break;
                    }
                    if (insidePoints.Count != 0)
                    {
                        List<VecXY> notch = new List<VecXY>();
                        // The vertex list is wrapped once at each end, so afterwards points[k] is
                        // vertex k - 1 and points[k + 2] is vertex k + 1; points[pointIndices[i]]
                        // is then the previous vertex.
                        points.Add(points[0]);
                        points.Insert(0, points[points.Count - 2]);
                        // A * 11 - B * 10 lies on the line from B through A, ten times the
                        // distance A - B beyond A; e.g. inside point (0,0) and previous vertex
                        // (1,0) give (11,0). The notch thus starts far out along the incoming
                        // edge.
                        notch.Add(points[pointIndices[0]] * 11.0 - insidePoints[0] * 10.0);
                        notch.Add(insidePoints[0]);
                        for (int i = 1; i != insidePoints.Count; i++)
                        {
                            // Consecutive vertex numbers extend the same notch; a gap closes the
                            // notch along the outgoing edge of its last vertex and starts a new
                            // one.
                            if (pointIndices[i] - pointIndices[i - 1] == 1)
                            {
                                notch.Add(insidePoints[i]);
                            }
                            else
                            {
                                // close the current notch and start a new one
                                notch.Add(points[pointIndices[i - 1] + 2] * 11.0 - insidePoints[i - 1] * 10.0);
                                PlacePolyNotch(notch, tree, obj.mTreeID);
                                notch.Clear();
                                notch.Add(points[pointIndices[i]] * 11.0 - insidePoints[i] * 10.0);
                                notch.Add(insidePoints[i]);
                            }
                        }
                        if (notch.Count != 0)
                        {
                            // The last notch is closed the same way, along the outgoing edge of
                            // its last inside point.
                            notch.Add(points[pointIndices[pointIndices.Count - 1] + 2] * 11.0 - notch[notch.Count - 1] * 10.0);
                            PlacePolyNotch(notch, tree, obj.mTreeID);
                        }
                        pointIndices.Clear();
                        insidePoints.Clear();
                        // Undoes the wrap so the next object sees the plain vertex list again.
                        points.RemoveAt(0);
                        points.RemoveAt(points.Count - 1);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Places a polygonal-hole unit on node comID from points in the 0.01-scaled units of
        /// CreateNotchesInBoards. The points are scaled back by 100 and taken into the node's local
        /// frame, measured from the first point, then reversed in orientation and placed at that
        /// first point.
        /// </summary>
        public void PlacePolyNotch(List<VecXY> points, NCTreeStructW tree, int comID)
        {
            try
            {
                PolygonW poly = new PolygonW();
                Matrix43W mInv;
                PolyPointW start;
                VecXYZW origin;
                foreach (VecXY p in points)
                {
                    poly.Add(new PolyPointW(p.X * 100, p.Y * 100, 0));
                }
                tree.NODE_SetAsCurrent(comID);
                mInv = Matrix43.InvertW(tree.NODE_GetCurrentMatrix());
                start = mInv.MultPoint(poly.Item(0));
                // polygon relative to its first point
                origin = mInv.GetOrigin();
                // Moving the inverse matrix's origin by the first point's local X and Y makes
                // Trans yield coordinates relative to that point, while Z keeps the plain inverse.
                mInv.SetOrigin(origin.X - start.X, origin.Y - start.Y, origin.Z);
                poly.Trans(mInv);
                poly.ChangeSenseOfRotation();
                if (tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal"))
                {
                    tree.CNC_PlaceMachineUnit(new XYZW(start.X, start.Y, 0), poly);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Scans every point in mPoints; the closing duplicate does not change the result. GetMaxX
        /// below works the same way with the opposite comparison.
        /// </summary>
        private double GetMinX()
        {
            try
            {
                double min = 1e16;
                foreach (VecXYZ p in mPoints)
                {
                    if (p.X < min) min = p.X;
                }
                return min;
            }
            catch (Exception ex) { Globals.AddError(ex); return 0; }
        }

        private double GetMaxX()
        {
            try
            {
                double max = -1e16;
                foreach (VecXYZ p in mPoints)
                {
                    if (p.X > max) max = p.X;
                }
                return max;
            }
            catch (Exception ex) { Globals.AddError(ex); return 0; }
        }

        // 0 bottom, 1 top, 2 and 3 the sides
        private int GetOffsetIndex(VecXYZ vec)
        {
            // Sorts an edge into bottom (0), top (1) or side (2 or 3), based on its direction. The
            // threshold 0.7072 is just over sin 45°, for the unit edge directions in mVecs, so
            // edges of any length are sorted by their angle. Vertical edges with X = 0 go to the
            // else branch.
            if (vec.X > 0)
            {
                // Example: direction (0.6, 0.8) has X > 0 and |Y| = 0.8 >= 0.7072 with Y > 0, so
                // it is a side edge, class 3.
                if (Math.Abs(vec.Y) < 0.7072) return 0;
                if (vec.Y > 0) return 3;
                return 2;
            }
            else
            {
                if (Math.Abs(vec.Y) < 0.7072) return 1;
                if (vec.Y > 0) return 3;
                return 2;
            }
        }

        // intersection of the lines a + t*u and b + s*v, b if they are parallel
        private VecXYZ GetInterSectionPoint(VecXYZ a, VecXYZ b, VecXYZ u, VecXYZ v)
        {
            try
            {
                // det is the 2D cross product of the directions, and t = ((b - a) x v) / (u x v)
                // solves a + t*u = b + s*v. Example: a (0,-1), u (1,0), b (11,0) and v (0,1) give
                // det -1, t 11 and the point (11,-1).
                double det = v.X * u.Y - u.X * v.Y;
                if (Math.Abs(det) > 1e-6)
                {
                    det = (v.X * (b.Y - a.Y) - v.Y * (b.X - a.X)) / det;
                    return a + u * det;
                }
                // Parallel directions (|det| <= 1e-6), such as two collinear edges, return the
                // point given for the second line.
                return b;
            }
            catch (Exception ex) { Globals.AddError(ex); return null; }
        }

        #region Notch - Aperture

        // Neue Zuschnittberechnung um die Löcher im Wandpolygon zu zeichnen
        public static void TrimComponents(NCTreeStructW tree, Matrix43 M,
                                            VecXY P1, VecXY P2, double Ly, double Wx, double Wy,
                                            int bcID, int apID, bool createBorder, Plugin plug)//Lb Break Ly loch Breite Wx Rahmenhoelzer breite
        {
            // Trims the timbers of wall bcID that aperture apID crosses. The aperture polygon is
            // taken into each timber group's frame, and each timber's box is tested with
            // GetInterPoints at its left and right side. One hit per side gives a single cut, more
            // hits split the timber into two cut pieces. Each cut timber gets an attribute named
            // after the aperture's "Nr" value, holding "p", "n" or a running number, which
            // DeleteAperture reads back. A negative apID does nothing.
            if (apID < 0) return;
            try
            {
                // matTag is used below as an attribute name on the cut timbers, not as a value.
                string matTag = tree.NODE_AttribGet("Nr", apID);
                longArrayW IDs = tree.BOUGH_GetTreeIDArray(bcID, 80245, -1);
                PolygonW poly = null; 
                longArrayW ids2, ids3;
                Matrix43W M2;
                EqPlane plane1, plane2;
                VecXY v;
                double radius;
                int comID, saveID;
                int border = 0;
                bool mergeNotch;
                List<VecXYZ> IPs = new List<VecXYZ>();
                List<VecXYZ> ortho = new List<VecXYZ>();
                List<VecXYZ> polyPoints = new List<VecXYZ>();
                List<VecXY> vecs = new List<VecXY>();
                List<VecXY> newPolygon = new List<VecXY>();
                XYZW tmp1 = new XYZW(), tmp2 = new XYZW();
                SawMillCNC saw = new SawMillCNC(tree);

                // With no matrix given, the opening's axis points, matrix, half width (parameter 1
                // times 0.5) and polygon are read from the aperture node itself; otherwise P1, P2,
                // Ly and M come from the caller.
                if (M == null)
                {
                    tree.NODE_SetAsCurrent(apID);
                    tree.NODE_GetAxisPoints(-1, true, tmp1, tmp2);
                    P1 = new VecXY(tmp1.GetX(), tmp1.GetY());
                    P2 = new VecXY(tmp2.GetX(), tmp2.GetY());
                    M = new Matrix43(tree.NODE_GetCurrentMatrix());
                    Ly = tree.NODE_ParameterGet(1).dVal * 0.5;
                    poly = tree.PLATE_GetPolygon(-1);
                }
                else
                    poly = tree.PLATE_GetPolygon(apID);

                // create rectangle and write all points into polyline
                newPolygon.Add(new VecXY(P1.X, P1.Y - Ly));
                // The rectangle spans P1.X to P2.X and 2 * Ly around P1.Y, ordered bottom-left,
                // bottom-right, top-right, top-left, then closed; e.g. P1 (0,0), P2 (100,0) and Ly
                // 20 give (0,-20), (100,-20), (100,20), (0,20).
                newPolygon.Add(new VecXY(P2.X, P1.Y - Ly));
                newPolygon.Add(new VecXY(P2.X, P1.Y + Ly));
                newPolygon.Add(new VecXY(P1.X, P1.Y + Ly));
                newPolygon.Add(newPolygon[0]);

                for (int i = 1; i != newPolygon.Count; i++)
                {
                    v = newPolygon[i] - newPolygon[i - 1];
                    // ortho[i] is the left normal (-v.Y, v.X) of rectangle edge i, passed through
                    // M; edge (100,0) gives (0,100) before the transform, scaled by the edge
                    // length.
                    ortho.Add(M.MultVec(-v.Y, v.X));
                }
            
                // transfrom polygon
                for (int i = 0; i != poly.Count; i++)
                {
                    // polyPoints is the aperture polygon in the frame of M, closed by repeating
                    // its first point so GetInterPoints also tests the last edge.
                    polyPoints.Add(M.MultPoint(poly.Item(i).X, poly.Item(i).Y,0));
                }
                polyPoints.Add(polyPoints[0]);

                for (int i = 0; i != IDs.Count; i++)
                {
                    comID = IDs.ItemVal(i);
                    tree.NODE_SetCurrent(comID);

                    // aperture for polygon diagonals
                    if (tree.NODE_GetMachineNumber() == 90001)
                    {
                        PlacePolyNotch(tree, polyPoints, comID, true);
                        continue;
                    }
                    if (createBorder && tree.NODE_GetMachineNumber() == 90002)
                    {
                        // For nodes with machine number 90002 and createBorder set, frame beams
                        // are placed first, and later cuts on this node use radius -Wx instead of
                        // 0. E1 and E2 pass through aperture points 0 and 2, both with ortho[0].
                        if (!CreateBorderBeams(tree, newPolygon, new EqPlane(polyPoints[0], ortho[0]), new EqPlane(polyPoints[2], ortho[0]), Wx, Wy, comID, plug))
                            continue;
                        radius = -Wx;
                    }
                    else
                        radius = 0;
                    // 80250 is the machine number CreateBorderBeams gives its opening client node.
                    ids2 = tree.BOUGH_GetTreeIDArray(comID, 80250, -1);
                    for (int j = 0; j != ids2.Count; j++)
                    {
                        saveID = ids2.ItemVal(j);
                        // M is reused here for the group's inverse matrix; the caller's M is not
                        // needed once polyPoints and ortho are built.
                        M = Matrix43.Invert(tree.NODE_GetMatrix(saveID));
                        M2 = M.ConvertW();
                        vecs.Clear();
                        foreach (VecXYZ p in polyPoints)
                        {
                            // vecs is the aperture polygon in the group's 2D frame, in which each
                            // timber box is measured.
                            vecs.Add(M.MultPoint2(p));
                        }
                        ids3 = tree.BOUGH_GetTreeIDArray(saveID, -1, 0);

                        for (int k = 0; k != ids3.Count; k++)
                        {
                            comID = ids3.ItemVal(k);
                            tree.NODE_SetCurrent(comID);
                            // P1 and P2 are the box's two corners in the group's frame; only their
                            // X and Y are used.
                            tree.NODE_GetBox(-1, M2, tmp1, tmp2, true);
                            P1 = new VecXY(tmp1.GetX(), tmp1.GetY());
                            P2 = new VecXY(tmp2.GetX(), tmp2.GetY());
                            IPs.Clear();

                            mergeNotch = false;
                            // First pass: hits at X = P1.X between the two box heights, with edges
                            // tested 0.1 inside the box. A single hit means the opening crosses
                            // this side once.
                            GetInterPoints(P1, P2, vecs, IPs, 0.1);
                            if (IPs.Count == 1) 
                            {
                                mergeNotch = true;
                            }

                            // Second pass: hits at X = P2.X, with edges tested 0.1 inside from the
                            // other side, added to the same list.
                            GetInterPoints(P2, P1, vecs, IPs, -0.1);
                            // With no hits on either side, the timber is not cut; only machine
                            // number 10129 gets a polygon notch, and only when an aperture vertex
                            // lies between its sides.
                            if (IPs.Count == 0) 
                            {
                                // for test mode, create aperture anyway (overlap intended,
                                // so feedback is simple to recognize)
                                if (tree.NODE_GetMachineNumber() == 10129)
                                {
                                    foreach (VecXY v2 in vecs)
                                        if (v2.X > P1.X && v2.X < P2.X)
                                        {
                                            PlacePolyNotch(tree, polyPoints, comID, false);
                                            break;
                                        } 
                                }
                                continue;
                            }
                            // One hit in total, or two hits that did not come one per side, leave
                            // the timber without a saw cut; only machine number 10129 gets a
                            // polygon notch.
                            if (IPs.Count == 1 || (!mergeNotch && IPs.Count == 2))
                            {
                                if (tree.NODE_GetMachineNumber() == 10129)
                                {
                                    PlacePolyNotch(tree, polyPoints, comID, false);
                                }
                                continue;
                            }
                       
                            // One hit per side: IPs[k].Z holds the index of the aperture edge hit,
                            // which selects both the plane's point and its normal in ortho.
                            if (IPs.Count == 2)
                            {
                                // cut on hole boarder                                 
                                plane1 = new EqPlane(polyPoints[(int)IPs[0].Z], ortho[(int)IPs[0].Z]);
                                plane2 = null;
                                if (IPs[0].Z != IPs[1].Z)
                                    plane2 = new EqPlane(polyPoints[(int)IPs[1].Z], ortho[(int)IPs[1].Z]);
                                // The sign of ortho's Y decides which axis end the cut is placed
                                // from and whether "p" or "n" is stored; DeleteAperture turns that
                                // tag into the sign ReplaceAperCut uses.
                                if (ortho[(int)IPs[0].Z].Y > 0) // cut orthogonal to polygon
                                {
                                    saw.PlaceCut(-1, tree.NODE_GetAxisPoint(-1, true, false, true), plane1, plane2, radius, false);
                                    tree.NODE_AttribSet(matTag, "p", -1, false);
                                }
                                else
                                {
                                    saw.PlaceCut(-1, tree.NODE_GetAxisPoint(-1, false, false, true), plane1, plane2, radius, false);
                                    tree.NODE_AttribSet(matTag, "n", -1, false);
                                }
                            }
                            else // bevel beam
                            {
                                // More than two hits: the timber node is copied; the original is
                                // cut at the edges of IPs 0 and 2 from one axis point, and the
                                // copy at the edges of IPs 1 and 3 from the other.
                                tree.NODE_GetAxisPoints(-1, false, tmp1, tmp2);
                                int saveID1 = tree.BOUGH_InsertNode(saveID, false, tree, comID);
                                // When the first side's hits are in descending Y, only their Z
                                // edge indices are swapped, and those of the second side with
                                // them.
                                if (IPs[0].Y > IPs[1].Y)
                                {
                                    int temp = (int)IPs[0].Z;
                                    IPs[0].Z = IPs[1].Z;
                                    IPs[1].Z = temp;
                                    temp = (int)IPs[2].Z;
                                    IPs[2].Z = IPs[3].Z;
                                    IPs[3].Z = temp;
                                }
                                // example peak up left
                                // IPs 0,2      x   plane (id-1 +h) for plane at cutting plane one
                                //              3   plane plane (id-1) for plane at cutting plane two
                                // IPs 1,3      2   plane (id-1 +h) for plane at cutting plane one
                                //              0   plane plane (id-1) for plane at cutting plane two
                                // same as above exept for point IPs[0] 
                                plane1 = new EqPlane(polyPoints[(int)IPs[0].Z], ortho[(int)IPs[0].Z]);
                                plane2 = null;
                                if (IPs[0].Z != IPs[2].Z)
                                    plane2 = new EqPlane(polyPoints[(int)IPs[2].Z], ortho[(int)IPs[2].Z]);
                                //bevel beam Betthöhe
                                saw.PlaceCut(-1, tmp2, plane1, plane2, radius, false);
                                // Both pieces get the same running number under matTag;
                                // DeleteAperture finds nodes with equal numbers and joins them
                                // back into one.
                                tree.NODE_AttribSet(matTag, border.ToString(), -1, false);

                                plane1 = new EqPlane(polyPoints[(int)IPs[1].Z], ortho[(int)IPs[1].Z]);
                                plane2 = null;
                                if (IPs[1].Z != IPs[3].Z)
                                    plane2 = new EqPlane(polyPoints[(int)IPs[3].Z], ortho[(int)IPs[3].Z]);
                                //bevel beam with 30 staggered
                                saw.PlaceCut(saveID1, tmp1, plane1, plane2, radius, false);
                                tree.NODE_AttribSet(matTag, border.ToString(), -1, false);

                                // border counts the split timbers within this call, so each split
                                // timber's pieces share their own number.
                                border++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex){ Globals.AddError(ex);}
        }

        #endregion
        #region BorderBeams
        // Zuschnitt mit senkr. Sägeschnitt
        public static bool CreateBorderBeams(NCTreeStructW tree, List<VecXY> poly, 
            EqPlane E1, EqPlane E2, double Wx, double Wy, int comID, Plugin plug)//Lb Break Ly loch Breite Wx Rahmenhoelzer breite
        {
            // Places four frame beams around the opening rectangle poly, under a new logical
            // client "Öffnung" of comID. Two beams of width Wx run along poly[0] to [1] and
            // poly[2] to [3], and two of width Wy along poly[1] to [2] and poly[3] to [0]. All
            // take parameter 2 of the current node as thickness and the material of the first
            // board found. The two Wy beams are then trimmed by E1 and E2. The method returns true
            // on every path.
            try
            {
                // Boards are looked up under comID with the filter values 80215 and 80216, then
                // the children of the first one found; without any, the material falls back to "NH
                // II".
                longArrayW boardIDs = tree.BOUGH_GetTreeIDArray(comID, 80215, 80216);
                if (boardIDs.Count != 0)
                    boardIDs = tree.BOUGH_GetTreeIDArray((int)boardIDs.ItemVal(0), -1, 0);
                double thickBeam;
                int clientID, topID, trimmedID;
                var boardNr = boardIDs.Count != 0 ? tree.NODE_AttribGet("Material", (int)boardIDs.ItemVal(0)) : "NH II";
                SawMillCNC saw = new SawMillCNC(tree);

                thickBeam = tree.NODE_ParameterGet(-1, 2);
                int layerNr = tree.NODE_GetWallLayerNumber();
                clientID = tree.NODE_CreateLogicalClient(comID, "Öffnung", (Matrix43W)null);
                tree.JOINT_Add(clientID);
                // das Rahmenholz rechts  Lb Breitebalken 
                tree.NODE_SetCurrent(clientID);
                // The client gets machine number 80250, which TrimComponents uses to find it
                // again.
                tree.NODE_SetMachineNumber(80250);
                tree.NODE_SelectComponent("BEAM_L");
                comID = tree.NODE_PlaceComponent(plug.GetStringFromResMan("Exchanger"), poly[0].Convert(),
                    poly[1].Convert(), 0, Wx, thickBeam);
                // Each beam is made current after placement so its material, machine number and
                // layer are set on it; the client is made current again before the next placement.
                tree.NODE_SetCurrent(comID);
                tree.NODE_AttribSet("Material", boardNr, true);
                // Wechsel auf SawMill Maschine
                tree.NODE_SetMachineNumber(10023);
                tree.NODE_SetWallLayerNumber(layerNr);
                // das Rahmenholz links
                tree.NODE_SetCurrent(clientID);
                comID = tree.NODE_PlaceComponent(plug.GetStringFromResMan("Exchanger"), poly[2].Convert(),
                    poly[3].Convert(), 0, Wx, thickBeam);
                tree.NODE_SetCurrent(comID);
                tree.NODE_AttribSet("Material", boardNr, true);
                tree.NODE_SetMachineNumber(10023);
                tree.NODE_SetWallLayerNumber(layerNr);
                // das Balken unter Lb Breitebalken Rahmenholz
                tree.NODE_SetCurrent(clientID);
                // comID now refers to this Wy beam; it and topID are the two beams trimmed below.
                comID = tree.NODE_PlaceComponent(plug.GetStringFromResMan("FillerBeam"), poly[1].Convert(),
                    poly[2].Convert(), 0, Wy, thickBeam);
                tree.NODE_SetCurrent(comID);
                tree.NODE_AttribSet("Material", boardNr, true);
                tree.NODE_SetMachineNumber(10022);
                tree.NODE_SetWallLayerNumber(layerNr);
                // das Balken über Lb Breitebalken
                tree.NODE_SetCurrent(clientID);
                topID = tree.NODE_PlaceComponent(plug.GetStringFromResMan("FillerBeam"), poly[3].Convert(),
                    poly[0].Convert(), 0, Wy, thickBeam);
                tree.NODE_SetCurrent(topID);
                tree.NODE_AttribSet("Material", boardNr, true);
                tree.NODE_SetMachineNumber(10022);
                tree.NODE_SetWallLayerNumber(layerNr);


                // Lb Breitebalken öffnung rechts zuschneiden
                saw.TrimComponent(comID, E1, E1, null, true, 0, out trimmedID, tree);
                // Lb Breitebalken öffnung links zuschneiden
                saw.TrimComponent(comID, E2, E2, null, true, 0, out trimmedID, tree);
                // Rahmenbalken öffnung zuschneiden
                saw.TrimComponent(topID, E1, E1, null, true, 0, out trimmedID, tree);
                saw.TrimComponent(topID, E2, E2, null, true, 0, out trimmedID, tree);
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return true;
        }
        #endregion
        #region Polygon
        // Maschienunit mit Ebenen, Ecke mit senkr. Sägeschnitt schneiden
        public static void PlacePolyNotch(NCTreeStructW tree, List<VecXYZ> points, int comID, bool bSolidPlate)
        {
            try
            {
                // Places a polygonal-hole unit from points, whose last entry is left out, so it
                // must repeat the first point. For a solid plate the polygon is taken into the
                // plate frame on reference page 1; otherwise it goes into reference page 2 of the
                // node. Z is then zeroed, and the placed unit is added as a joint.
                tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                PolygonW poly = new PolygonW();
                for (int i = 0; i != points.Count-1; i++)
                    poly.Add(new PolyPointW(points[i].X, points[i].Y, 0));
                if (bSolidPlate)
                {
                    tree.NODE_SetAsCurrent(comID);
                    tree.CNC_SetReferencePage(1);
                    poly.Trans(Matrix43.InvertW(tree.PLATE_GetMatrix()));
                }
                else
                {
                    tree.NODE_SetCurrent(comID);
                    tree.CNC_SetReferencePage(2);
                    poly.Trans(tree.NODE_GetReferencePageTrans(-1, 2).mpMatrixInv);
                }
                for (int i = 0; i != poly.Count; i++)
                    poly.Item(i).Z = 0;
                tree.JOINT_Add(tree.CNC_PlaceMachineUnit(new XYZW(), poly));
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        #endregion
        // used in TrimComponents
        public static void GetInterPoints(VecXY a, VecXY b, List<VecXY> poly, List<VecXYZ> IPs, double tol)
        {
            try
            {
                // Adds to IPs every crossing of a vertical line at a.X with a non-vertical edge of
                // poly that lies between a.Y and b.Y by more than 0.1. Each hit stores a.X, its Y
                // and the edge index in Z. tol shifts only the X span test, so 0.1 or -0.1 moves
                // that test just inside a box side. Hits are appended in edge order.
                VecXY vec;
                VecXYZ help = new VecXYZ(a); // z-value contains the the index for the polygon
                bool alternate = b.Y - a.Y > 0;
                for (int i = 0; i != poly.Count - 1; i++)
                {
                    vec = VecXY.Normalize(poly[i + 1] - poly[i]);
                    if (Math.Abs(vec.X) < 1e-5) continue;
                    if (vec.X > 0)
                    {
                        if ((a.X + tol < poly[i].X || a.X + tol > poly[i + 1].X)) continue;
                    }
                    else
                        if ((a.X + tol < poly[i + 1].X || a.X + tol > poly[i].X)) continue;

                    // Y of the edge line at x = a.X is poly[i].Y + (vec.Y / vec.X)(a.X -
                    // poly[i].X); e.g. edge (0,0) to (10,10) at a.X = 3 gives 3.
                    help.Y = a.Y + (vec.X * (poly[i].Y - a.Y) - vec.Y * (poly[i].X - a.X)) / vec.X;
                    // it's trivial to go the reverse way, hence next if's
                    if (alternate)
                    {
                        // Keeps only hits more than 0.1 inside both heights, whichever of a and b
                        // is higher.
                        if (help.Y < a.Y + 0.1 || help.Y + 0.1 > b.Y) continue;
                    }
                    else
                        if (help.Y < b.Y + 0.1 || help.Y + 0.1 > a.Y) continue;

                    // Z carries the edge index, which in TrimComponents also indexes polyPoints
                    // and ortho.
                    help.Z = i;
                    IPs.Add(new VecXYZ(help));
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #region delete aperure
        /// <summary>
        /// Deletes aperture apID and undoes its cuts. Tagged timbers are found under the nodes of
        /// bcID with machine numbers 90002 and 90003. Pairs with the same running number are joined
        /// back into one timber, and timbers tagged "p" or "n" are re-trimmed to the wall polygon
        /// by ReplaceAperCut. The aperture node is deleted before any join.
        /// </summary>
        public static void DeleteAperture(IPluginHost raltalia, NCTreeStructW tree, int bcID, int apID)
        {
            try
            {
                List<int> comIDs = new List<int>();
                List<string> matNames = new List<string>();
                longArrayW ids, tmp = tree.BOUGH_GetTreeIDArray(bcID, 90002, 0); // methods to get beam ids for aperture cuts
                tmp.Add(tree.BOUGH_GetTreeIDArray(bcID, 90003, 0));
                string matName = tree.NODE_AttribGet("Nr", apID);
                string str;
                Matrix43W M1;
                longArrayW ids2;
                VecXYZ p, p1;
                int tmpI,tmpI2;
                
                // Collect Trees cutting the to-be deleted aperture
                for (int i = 0; i != tmp.Count; i++) // min 4
                {
                    // Under 90002 nodes the cut timbers are searched with machine number 10004,
                    // otherwise with 10129, passed as both filter values.
                    if (tree.NODE_GetMachineNumber(tmp.mArray[i]) == 90002) ids = tree.BOUGH_GetTreeIDArray(tmp.mArray[i], 10004, 10004);// tfw brick wall beam
                    else ids = tree.BOUGH_GetTreeIDArray(tmp.mArray[i], 10129, 10129); // tfw beam
                    for (int j = 0; j != ids.Count; j++) // min 2
                    {
                        // matName is the aperture's "Nr" value used as an attribute name, as
                        // TrimComponents stored it; a non-null value marks a timber cut by this
                        // aperture.
                        str = tree.NODE_AttribGet(matName, ids.mArray[j]);
                        if (str != null) // aperture string found
                        {
                            comIDs.Add(ids.mArray[j]);
                            matNames.Add(str); // three string types nr, p and n 
                        }
                    }
                }
                tree.BOUGH_Delete(apID);
                // Without tagged timbers there is nothing to join or re-trim.
                if (comIDs.Count == 0) return;

                // Join/Delete the Cutting Trees/Solids
                List<int> polyFaceCut = new List<int>();
                for (int i = 0; i != comIDs.Count; i++)
                {
                    if (matNames[i] != "p" && matNames[i] != "n")
                    {
                        // search for other trees with the same cut
                        for (int j = i + 1; j != comIDs.Count; j++)
                        {
                            // Equal running numbers mark the two pieces of one split timber; the
                            // later piece is merged into the earlier one.
                            if (matNames[i] == matNames[j])
                            {
                                // move cutting tree 2(tmpI2) to cutting tree 1(tmpI)
                                // The position relative to the beam is saved and regained in 
                                // the original position at tmpI
                                tmpI = comIDs[i]; tmpI2 = comIDs[j];
                                tree.NODE_SetAsCurrent(tmpI);
                                M1 = tree.NODE_GetCurrentMatrixInv();
                                tree.NODE_CNC_DeleteCuttingUnits(false);
                                tree.NODE_SetCurrent(tmpI2);
                                // Calculate Matrix to transform cutting Tree 2
                                M1 = Matrix43.Multiply(M1, tree.NODE_GetMatrix(-1));
                                tree.NODE_CNC_DeleteCuttingUnits(true);
                                // transform children of cutting tree 2
                                ids2 = tree.BOUGH_GetTreeIDArray(tmpI2, -1, 0);
                                for (int k = 0; k != ids2.Count; k++)
                                {
                                    tree.BOUGH_TranslationCoordinates(ids2.mArray[k], M1);
                                    tree.BOUGH_InsertNode(tmpI, true, tree, ids2.mArray[k]);
                                }
                                // calc len of cutting tree 2
                                p = VecXYZ.convert(tree.NODE_GetAxisPoint(tmpI, false, false, true));
                                p1 = VecXYZ.convert(tree.NODE_GetAxisPoint(tmpI2, true, false, true));
                                // Parameter 0 of piece i becomes the distance between the axis
                                // points read for i and j, so the joined timber spans both pieces.
                                tree.NODE_ParameterSet(tmpI, 0, (p1 - p).Length());
                                tree.BOUGH_Delete(tmpI2, true);

                                // Piece j is dropped from both lists, and the break stops the
                                // inner loop from reading the shortened lists; the outer loop goes
                                // on with the next entry.
                                comIDs.RemoveAt(j);matNames.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    else // trees that cut different apertures back into the walls
                        if (matNames[i] == "p") polyFaceCut.Add(comIDs[i]);
                        else polyFaceCut.Add(-comIDs[i]);
                }
                // cut wall (polyline) back
                if (polyFaceCut.Count != 0)
                {
                    // Timbers tagged "p" arrive as positive IDs and "n" as negative IDs, which
                    // selects the edge search in ReplaceAperCut.
                    ReplaceAperCut(tree, polyFaceCut, bcID);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        // used in the RemoveAperture method 
        public static void ReplaceAperCut(NCTreeStructW tree, List<int> timIDs, int bcID)
        {
            // Re-trims each timber in timIDs to the wall polygon. The polygon of bcID's first
            // client is closed, moved by bcID's matrix and, per timber, taken into its parent's 2D
            // frame. GetInterPoint_pos (positive ID) or GetInterPoint_neg (negative ID) then finds
            // the polygon edge at each side of the timber, and both edges give trimming planes.
            // Timbers for which either search fails are skipped.
            try
            {
                PolygonW poly, poly2;
                Matrix43 M, M1;
                EqPlane ePlane, ePlane2;
                VecXY p1, p2, tS = null;
                double ly;
                int id1, id2, id;
                XYZW pos = new XYZW(), tmp = new XYZW();
                List<VecXY> help = new List<VecXY>();

                SawMillCNC saw = new SawMillCNC(tree);
                // Attention the polygon is turned arround, because all Beams are assumed to face the same direction
                poly = tree.PLATE_GetPolygon(tree.NODE_ClientGetID(bcID, 0));
                poly.Add(poly.Item(0));
                poly.Trans(tree.NODE_GetMatrix(bcID));

                foreach (int itTree in timIDs)
                {
                    id = Math.Abs(itTree);

                    M = new Matrix43(tree.NODE_GetMatrix(tree.NODE_GetParentID(id, 1)));
                    M1 = Matrix43.Invert(M);
                    help.Clear();
                    for (int i = poly.Count, j = 0; j < i; ++j)
                    {
                        PolyPointW polyItem = poly.Item(j);
                        help.Add(M1.MultPoint2(polyItem.X, polyItem.Y, polyItem.Z));
                    }
                    tree.NODE_GetAxisPoints(id, M1.ConvertW(), pos, tmp);

                    ly = tree.NODE_ParameterGet(id, 1) * 0.5;
                    // Example: axis points (100, 0) and (100, 500) with parameter 1 = 60 give p1
                    // (70, 0) and p2 (130, 500).
                    p1 = new VecXY(pos.GetX() - ly, pos.GetY());
                    p2 = new VecXY(tmp.GetX() + ly, tmp.GetY());
                    if (itTree > 0)
                    {
                        id1 = GetInterPoint_pos(p1, p2, help, tS, 0.1);
                        id2 = GetInterPoint_pos(p2, p1, help, tS, -0.1);
                    }
                    else
                    {
                        id1 = GetInterPoint_neg(p1, p2, help, tS, 0.1);
                        id2 = GetInterPoint_neg(p2, p1, help, tS, -0.1);
                    }
                    if (id1 < 0 || id2 < 0) continue;

                    // The plane passes through polygon vertex id1, with the left normal (-dy, dx)
                    // of edge id1 in the parent frame taken back through M.
                    ePlane = new EqPlane(new VecXYZ(poly.Item(id1)), M.MultVec(help[id1].Y - help[id1 + 1].Y, help[id1 + 1].X - help[id1].X));
                    ePlane2 = null;
                    // A second plane is used only when the two sides hit different edges.
                    if (id2 != id1)
                    {
                        ePlane2 = new EqPlane(new VecXYZ(poly.Item(id2)), M.MultVec(help[id2].Y - help[id2 + 1].Y, help[id2 + 1].X - help[id2].X));
                    }
                    // id is passed as the component and also receives the ID of the trimmed
                    // result.
                    saw.TrimComponent(id, ePlane, ePlane, ePlane2, false, 0, out id, tree);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        // used by replace aperCut
        public static int GetInterPoint_pos(VecXY a, VecXY b, List<VecXY> poly, VecXY S, double tol)
        {
            try
            {
                // Returns the index of the first edge running toward -X whose span contains a.X +
                // tol and whose Y at a.X is at or above the higher of a.Y and b.Y, or -1 when none
                // does. Example: edges whose Y at a.X lie below max(a.Y, b.Y) are skipped.
                VecXY vec;
                //0 always to get the positive intersection
                bool alternate = b.Y - a.Y > 0;
                S = new VecXY(a);
                for (int i = 0; i != poly.Count - 1; i++)
                {
                    vec = VecXY.Normalize(poly[i + 1] - poly[i]);
                    if (Math.Abs(vec.X) < 1e-5 || vec.X > 0) continue;
                    if (a.X + tol < poly[i + 1].X || a.X + tol > poly[i].X) continue;

                    S.Y = a.Y + (vec.X * (poly[i].Y - a.Y) - vec.Y * (poly[i].X - a.X)) / vec.X;
                    if (alternate)
                    {
                        if (S.Y < b.Y) continue;
                    }
                    else
                        if (S.Y < a.Y) continue;
                    return i;
                }
                return -1;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
        // used by replace aperCut
        public static int GetInterPoint_neg(VecXY a, VecXY b, List<VecXY> poly, VecXY S, double tol)
        {
            try
            {
                // Works like GetInterPoint_pos but only for edges running toward +X, and keeps the
                // first edge whose Y at a.X is at or below the higher of a.Y and b.Y, or returns
                // -1.
                VecXY vec;
                //0 always to get the positive intersection
                bool alternate = b.Y - a.Y > 0;
                S = new VecXY(a);
                for (int i = 0; i != poly.Count - 1; i++)
                {
                    vec = VecXY.Normalize(poly[i + 1] - poly[i]);
                    if (Math.Abs(vec.X) < 1e-5 || vec.X < 0) continue;
                    if (a.X + tol < poly[i].X || a.X + tol > poly[i + 1].X) continue;

                    S.Y = a.Y + (vec.X * (poly[i].Y - a.Y) - vec.Y * (poly[i].X - a.X)) / vec.X;
                    if (alternate)
                    {
                        if (S.Y > b.Y) continue;
                    }
                    else
                        if (S.Y > a.Y) continue;
                    return i;
                }
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
        #endregion
        #region model creation
        /// <summary>
        /// Puts subtree rootID of bufTree into the project tree, replacing the existing rootID
        /// subtree or inserting it under the current build section. It then computes the solids,
        /// adds one view object per solid and records an undo step. For a replace, the old subtree
        /// is first copied into tmpTree and its view objects are deleted, so the undo step holds
        /// the previous state; for an insert, bufTree is stored instead.
        /// </summary>
        public static void CreateModelObjects(IPluginHost raltalia, NCTreeStructW prjTree, NCTreeStructW bufTree,
                                                int rootID, bool bReplace)
        {
            try
            {
                NCTreeStructW tmpTree = new NCTreeStructW(false);
                int solCollID;
                if (bReplace)
                {
                    // remove draw modelobj
                    solCollID = prjTree.SOLID_CollectionCreate(rootID);
                    // SOLID_CollectionCreate returns the number of solids, so i runs over solid
                    // indices, and each solid's model object is removed before the subtree is
                    // replaced.
                    for (int i = 0; i != solCollID; i++) raltalia.DeleteModelObject(prjTree.SOLID_GetTreeID(i));
                    tmpTree.BOUGH_InsertNode(0, true, prjTree, rootID);
                    prjTree.BOUGH_Replace(rootID, bufTree, rootID);
                }
                else
                {
                    // rootID now names the inserted node in prjTree and is used by all later
                    // calls.
                    rootID = prjTree.BOUGH_InsertNode(raltalia.getCurrentBulidSection.Id, false, bufTree, rootID);
                }
                // draw modelobj
                prjTree.SOLID_Compute(rootID);
                solCollID = prjTree.SOLID_CollectionCreate(rootID);
                for (int i = 0; i != solCollID; i++)
                {
                    // Each solid becomes one MBaseObj, added to both the view's object collection
                    // and its replace collection.
                    MBaseObj bo = MBaseObj.CreateFromSolid(prjTree, i);
                    raltalia.ViewModell.objCollection.Add(bo);
                    raltalia.ViewModell.replaceObjCollection.Add(bo);
                }

                IUndoRedo undo = raltalia.newUndoObj;
                if (bReplace)
                {
                    undo.CreateUndoObject(prjTree, eInterfaceUndoTyp.UndoReplace);
                    undo.AddUndoPartialObj(tmpTree, eInterfaceUndoTyp.UndoReplace, rootID, rootID);
                }
                else
                {
                    undo.CreateUndoObject(prjTree, eInterfaceUndoTyp.UndoCreate);
                    undo.AddUndoPartialObj(bufTree, eInterfaceUndoTyp.UndoCreate, rootID, rootID);
                }
                // The undo step is attached, then the view is refreshed from the plugin.
                undo.AddUndoToBaseObj("");
                raltalia.RefreshSolidModelFromPlugin(false);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        #endregion
    }
}
