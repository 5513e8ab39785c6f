using System;
using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.DraviVio;
using SeldeNia.HrbWalls;

namespace SeldeNia.CommonHRB
{
    /// <summary>
    /// Machining of walls in a CAD machining tree: cuts at timber ends, holes of openings in the
    /// wall layers and splitting of walls
    /// </summary>
    public class SawMillCNC
    {
        // Tree that is machined
        private NCTreeStructW mTree = null;

        public SawMillCNC(NCTreeStructW tree)
        {
            mTree = tree;
        }

        /// <summary>
        /// New wall node (HRBWALL) from start to end, without layers. Returns its id, -1 on failure.
        /// </summary>
        public int CreateWallWithoutLayer(NCTreeStructW tree, int parentID, string name, VecXYZ start, VecXYZ end, double width, double height)
        {
            try
            {
                tree.NODE_SetAsCurrent(parentID);
                if (!tree.NODE_SelectComponent("HRBWALL")) return -1;
                return tree.NODE_PlaceComponent(name, new XYZW(start.X, start.Y, start.Z), new XYZW(end.X, end.Y, end.Z), 0.0, width, height);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Layer of the wall (machine numbers 40000 to 40009) with the layer number; -1 when none
        /// </summary>
        public int GetWallLayerID(NCTreeStructW tree, int wallID, int layerNumber)
        {
            try
            {
                longArrayW layerIDs = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                for (int i = 0; layerIDs != null && i < layerIDs.Count; i++)
                {
                    int id = layerIDs.ItemVal(i);
                    if (!tree.NODE_SetAsCurrent(id)) continue;
                    if (tree.NODE_GetWallLayerNumber() == layerNumber) return id;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Copies the attributes of the node srcID of the machined tree to the node destID of tree
        /// </summary>
        public void CopyAttributes(NCTreeStructW tree, int destID, int srcID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(srcID)) return;
                List<AttributeW> attribs = new List<AttributeW>();
                int cnt = mTree.NODE_AttribCnt();
                for (int i = 0; i < cnt; i++)
                    attribs.Add(mTree.NODE_AttribGet(i));

                if (!tree.NODE_SetAsCurrent(destID)) return;
                foreach (AttributeW a in attribs)
                {
                    if (a == null) continue;
                    tree.NODE_AttribSet(a.cName, a.cVal, a.bForCompare, a.bForList, a.iUnit);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #region cuts
        /// <summary>
        /// A saw cut of the plane (in the coordinates of the node layerID, or global with -1) at the
        /// end of timberID that lies nearer to point
        /// </summary>
        private static int SawAt(NCTreeStructW tree, int timberID, int layerID, VecXYZ point, VecXYZ normal, double shift)
        {
            if (point == null || normal == null) return -1;
            VecXYZ p = point, n = VecXYZ.Normalize(normal);
            if (layerID >= 0)
            {
                Matrix43 m = new Matrix43(tree.NODE_GetMatrix(layerID));
                p = m.MultPoint(point);
                n = VecXYZ.Normalize(m.MultVec(normal));
            }
            EqPlane plane = new EqPlane(p + n * shift, n);
            return tree.CNC_PlaceSaw(timberID, new EqRayW(p.X, p.Y, p.Z, 0, 0, 0), EqPlane.Convert(plane), new EqPlaneW(), 0, false);
        }

        /// <summary>
        /// Cuts the ends of a timber of a layer: at its start with the plane through startPoint
        /// (normal startNormal), at its end with the plane through endPoint (normal endNormal), each
        /// left out when its point or normal is null. The planes are given in the coordinates of the
        /// layer; startShift and endShift move them along their normals. True when a cut was placed.
        /// </summary>
        public static bool PlaceCutAtTimberEnds(NCTreeStructW tree, VecXYZ axisStart, VecXYZ axisEnd, VecXYZ startPoint, VecXYZ endPoint,
                                                VecXYZ startNormal, VecXYZ endNormal, int layerID, int timberID, bool first, bool reversed,
                                                double startShift, double endShift, bool startCut, bool endCut)
        {
            try
            {
                bool placed = false;
                if (startPoint != null && startNormal != null)
                    placed |= SawAt(tree, timberID, layerID, startPoint, reversed ? startNormal * -1.0 : startNormal, startShift) >= 0;
                if (endPoint != null && endNormal != null)
                    placed |= SawAt(tree, timberID, layerID, endPoint, reversed ? endNormal * -1.0 : endNormal, endShift) >= 0;
                return placed;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Cuts the end of a timber that runs into a valley of the layer contour with the two
        /// planes of the valley's sides (through point1 and point2, normals normal1 and normal2)
        /// </summary>
        public static void PlaceValleyCutAtTimberEnd(NCTreeStructW tree, VecXYZ axisStart, VecXYZ axisEnd, VecXYZ point1, VecXYZ point2,
                                                     VecXYZ normal1, VecXYZ normal2, int layerID, int timberID, bool first, bool reversed)
        {
            try
            {
                SawAt(tree, timberID, layerID, point1, normal1, 0.0);
                SawAt(tree, timberID, layerID, point2, normal2, 0.0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Cuts one end of a horizontal timber with two planes of the layer contour (through
        /// point1 and point2, normals normal1 and normal2)
        /// </summary>
        public static void PlaceDoubleCutAtTimberH(NCTreeStructW tree, Matrix43W matrix, VecXYZ point1, VecXYZ point2, VecXYZ normal1, VecXYZ normal2,
                                                   int layerID, int timberID)
        {
            try
            {
                SawAt(tree, timberID, layerID, point1, normal1, 0.0);
                SawAt(tree, timberID, layerID, point2, normal2, 0.0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Right-angled cuts at the ends of the timber's axis (at start and/or end), moved inwards
        /// by dist
        /// </summary>
        public static void PlaceAlwaysCutsOnTheEnd(NCTreeStructW tree, int timberID, double dist, bool atStart, bool atEnd)
        {
            try
            {
                XYZW p1 = new XYZW(), p2 = new XYZW();
                if (!tree.NODE_GetAxisPoints(timberID, false, p1, p2)) return;
                VecXYZ a = new VecXYZ(p1.GetX(), p1.GetY(), p1.GetZ()), b = new VecXYZ(p2.GetX(), p2.GetY(), p2.GetZ());
                VecXYZ dir = VecXYZ.Normalize(b - a);
                if (atStart) SawAt(tree, timberID, -1, a, dir * -1.0, -dist);
                if (atEnd) SawAt(tree, timberID, -1, b, dir, -dist);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A saw cut on the node (the current node with -1) at the axis end refPoint with one or two
        /// planes, moved by dist
        /// </summary>
        public int PlaceCut(int nodeID, XYZW refPoint, EqPlane plane1, EqPlane plane2, double dist, bool addSaw)
        {
            try
            {
                if (plane1 == null) return -1;
                if (nodeID < 0) nodeID = mTree.NODE_GetCurrentID();
                return mTree.CNC_PlaceSaw(nodeID, new EqRayW(refPoint.GetX(), refPoint.GetY(), refPoint.GetZ(), 0, 0, 0),
                    EqPlane.Convert(plane1), plane2 == null ? new EqPlaneW() : EqPlane.Convert(plane2), dist, addSaw);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Trims the component to the planes (the part on the front of plane1, up to plane2); the
        /// id of the trimmed part is given back
        /// </summary>
        public bool TrimComponent(int compoID, EqPlane plane1, EqPlane plane2, EqPlane plane3, bool addSaw, double dist, out int trimmedID, NCTreeStructW tree)
        {
            trimmedID = compoID;
            try
            {
                XYZW p1 = new XYZW(), p2 = new XYZW();
                if (plane1 == null || !tree.NODE_GetAxisPoints(compoID, false, p1, p2)) return false;
                Ray trimDir = new EqRayW(p1.GetX(), p1.GetY(), p1.GetZ(), p2.GetX() - p1.GetX(), p2.GetY() - p1.GetY(), p2.GetZ() - p1.GetZ());
                int jointID = 0;
                int id = tree.CNC_PlaceSawAlong(compoID, trimDir, EqPlane.Convert(plane1), plane2 == null ? new EqPlaneW() : EqPlane.Convert(plane2), dist, addSaw, 0.0, 0, 0, ref jointID);
                return id >= 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        #endregion

        #region openings
        /// <summary>
        /// Openings (machine numbers 30002 windows, 30003 doors) at or below the node
        /// </summary>
        private static longArrayW GetApertures(NCTreeStructW tree, int nodeID)
        {
            longArrayW apers = new longArrayW();
            if (!tree.NODE_SetAsCurrent(nodeID)) return apers;
            int mach = tree.NODE_GetMachineNumber();
            if (mach == 30002 || mach == 30003) apers.Add(nodeID);
            longArrayW below = tree.BOUGH_GetTreeIDArray(nodeID, 30002, 30003);
            for (int i = 0; below != null && i < below.Count; i++) apers.Add(below.ItemVal(i));
            return apers;
        }

        /// <summary>
        /// Cuts the hole of the opening into the layer: a polygonal hole (machine number 301, with
        /// the opening's AperCount) of the opening's outline at its place in the layer
        /// </summary>
        public static int CutApertureHole(NCTreeStructW tree, int layerID, int aperID, string bem)
        {
            try
            {
                PolygonW outline = tree.PLATE_GetPolygon(aperID);
                if (outline == null || !tree.NODE_SetAsCurrent(aperID)) return -1;
                Matrix43 toLayer = new Matrix43(Matrix43.Multiply(tree.NODE_GetMatrix(aperID), Matrix43.InvertW(tree.NODE_GetMatrix(layerID))));
                PolygonW hole = new PolygonW();
                for (int i = 0; i < outline.Count; i++)
                {
                    VecXYZ p = toLayer.MultPoint(outline.Item(i));
                    hole.Add(new PolyPointW(p.X, p.Y, 0.0));
                }
                int aperCnt = TreeHelper.GetAttLong(tree, aperID, "AperCount");
                if (!tree.NODE_SetAsCurrent(layerID) || !tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal")) return -1;
                int unitID = tree.CNC_PlaceMachineUnit(layerID, new XYZW(0.0, 0.0, 0.0));
                if (unitID < 0 || !tree.NODE_SetAsCurrent(unitID)) return -1;
                tree.PLATE_SetPolygon(unitID, hole);
                tree.NODE_SetMachineNumber(301);
                tree.NODE_AttribSet("AperCount", aperCnt.ToString(), false);
                if (bem != null) tree.NODE_AttribSet("Bem", bem, false);
                return unitID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Cuts the holes of all openings of the layer's wall into the layer
        /// </summary>
        public static void InsertApertureHoleInWallLayer(NCTreeStructW tree, int layerID)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(layerID)) return;
                int wallID = tree.NODE_GetParentID(layerID, 1);
                longArrayW apers = GetApertures(tree, wallID);
                for (int i = 0; i < apers.Count; i++)
                    CutApertureHole(tree, layerID, apers.ItemVal(i), null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Cuts the holes of the openings at or below aperturesID into every layer of the wall
        /// </summary>
        public static void InsertApertureHoleInWallLayers(NCTreeStructW tree, int wallID, int aperturesID)
        {
            try
            {
                longArrayW layers = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                longArrayW apers = GetApertures(tree, aperturesID);
                for (int l = 0; layers != null && l < layers.Count; l++)
                    for (int i = 0; i < apers.Count; i++)
                        CutApertureHole(tree, layers.ItemVal(l), apers.ItemVal(i), null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The two horizontal planes of the opening (its bottom and its top) in the model
        /// </summary>
        public void ComputePlanesFromAperture(int aperID, out EqPlane plane1, out EqPlane plane2)
        {
            plane1 = plane2 = null;
            PolygonW outline = mTree.PLATE_GetPolygon(aperID);
            if (outline == null) return;
            Matrix43 m = new Matrix43(mTree.NODE_GetMatrix(aperID));
            double minY = outline.Get_Ymin(), maxY = outline.Get_Ymax();
            VecXYZ up = VecXYZ.Normalize(m.MultVec(new VecXYZ(0, 1, 0)));
            plane1 = new EqPlane(m.MultPoint(0.0, minY, 0.0), up);
            plane2 = new EqPlane(m.MultPoint(0.0, maxY, 0.0), up);
        }

        /// <summary>
        /// The two vertical planes of the opening (its left and its right side) in the model, which
        /// the logs of a log cabin wall are cut at
        /// </summary>
        public void ComputePlanesFromApertureForLogcabin(int aperID, out EqPlane plane1, out EqPlane plane2)
        {
            plane1 = plane2 = null;
            PolygonW outline = mTree.PLATE_GetPolygon(aperID);
            if (outline == null) return;
            Matrix43 m = new Matrix43(mTree.NODE_GetMatrix(aperID));
            VecXYZ side = VecXYZ.Normalize(m.MultVec(new VecXYZ(1, 0, 0)));
            plane1 = new EqPlane(m.MultPoint(outline.Get_Xmin(), 0.0, 0.0), side);
            plane2 = new EqPlane(m.MultPoint(outline.Get_Xmax(), 0.0, 0.0), side);
        }

        /// <summary>
        /// The slideways of the opening in the log layers of a log cabin wall (the kernel computes
        /// the sections of each log layer with the opening)
        /// </summary>
        public void ComputeSlidewayInLogcabin(longArrayW layers, int aperID, LogcabinApertureParam[] logParams, bool isCalledFromNemetschek)
        {
            try
            {
                if (layers == null || logParams == null) return;
                for (int i = 0; i < layers.Count && i < logParams.Length; i++)
                {
                    if (logParams[i] == null) continue;
                    if (!mTree.NODE_SetAsCurrent(layers.ItemVal(i)) || mTree.NODE_GetMachineNumber() != 40007) continue;
                    mTree.CNC_Logcabin_ComputeWallApertureSections(layers.ItemVal(i), aperID, logParams[i]);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region walls
        /// <summary>
        /// Copies the plug and socket units (machine number 10506) of the layer srcLayerID of srcTree
        /// into the layer destLayerID of destTree
        /// </summary>
        public static void CopyPlugSocketUnits(NCTreeStructW destTree, int destLayerID, NCTreeStructW srcTree, int srcLayerID)
        {
            try
            {
                longArrayW units = srcTree.BOUGH_GetTreeIDArray(srcLayerID, 10506, 10506);
                for (int i = 0; units != null && i < units.Count; i++)
                    destTree.BOUGH_InsertNode(destLayerID, false, srcTree, units.ItemVal(i));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies the attributes of the wall origWallID of the machined tree to the new wall; with a
        /// wall number (not -1) the new wall gets it as its WandNr
        /// </summary>
        public void CopyAttributesFromWall(NCTreeStructW tree, int newWallID, int origWallID, int wallNumber = -1)
        {
            CopyAttributes(tree, newWallID, origWallID);
            if (wallNumber < 0 || !tree.NODE_SetAsCurrent(newWallID)) return;
            tree.NODE_AttribSet("WandNr", wallNumber.ToString(), true);
        }

        /// <summary>
        /// Adds dx to the move along the wall of the node
        /// </summary>
        public void SetNewMovement(NCTreeStructW tree, int nodeID, double dx)
        {
            try
            {
                if (nodeID < 0) return;
                XYZW move = tree.NODE_MovementGet(nodeID, false);
                tree.NODE_MovementSet(nodeID, false, false, move.GetX() + dx, move.GetY(), move.GetZ());
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The two parts of the polygon on either side of the plane (each left out when empty); the
        /// plane is taken in the coordinates of the polygon
        /// </summary>
        public PolygonArrayW SeparatePolygonWithPlane(PolygonW poly, EqPlane plane, bool closed, object tag1, object tag2)
        {
            PolygonArrayW parts = new PolygonArrayW();
            if (poly == null || plane == null) return parts;
            foreach (double side in new[] { -1.0, 1.0 })
            {
                PolygonW part = new PolygonW();
                for (int i = 0; i < poly.Count; i++)
                {
                    PolyPointW a = poly.Item(i), b = poly.Item((i + 1) % poly.Count);
                    double da = side * VecXYZ.Dot(plane.N, new VecXYZ(a.X, a.Y, a.Z) - plane.P);
                    double db = side * VecXYZ.Dot(plane.N, new VecXYZ(b.X, b.Y, b.Z) - plane.P);
                    if (da >= 0) part.Add(new PolyPointW(a.X, a.Y, a.Z));
                    if ((da > 0 && db < 0) || (da < 0 && db > 0))
                    {
                        double t = da / (da - db);
                        part.Add(new PolyPointW(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), a.Z + t * (b.Z - a.Z)));
                    }
                }
                if (part.Count > 2) parts.Add(part);
            }
            return parts;
        }

        /// <summary>
        /// The layers of the original wall cut at the distance dx along the wall (the plane
        /// cutPlane): the part before it goes into wall 1, the part after it, moved back by dx,
        /// into wall 2
        /// </summary>
        public void InsertAndSeparateWallLayers(NCTreeStructW newTree, int wall1ID, int wall2ID, double dx, int origWallID, EqPlane cutPlane, bool withTimbers)
        {
            try
            {
                longArrayW layers = mTree.BOUGH_GetTreeIDArray(origWallID, 40000, 40009);
                for (int i = 0; layers != null && i < layers.Count; i++)
                {
                    int layerID = layers.ItemVal(i);
                    if (!mTree.NODE_SetAsCurrent(layerID)) continue;
                    string name = mTree.NODE_GetName();
                    int mach = mTree.NODE_GetMachineNumber();
                    double thick = mTree.PLATE_GetThickness(-1);
                    int layerNr = mTree.NODE_GetWallLayerNumber();
                    PolygonW poly = mTree.PLATE_GetPolygon(-1);
                    if (poly == null) continue;
                    double px = 0, py = 0, pz = 0;
                    TreeHelper.GetPointMovements(ref px, ref py, ref pz, layerID, mTree);
                    // the cut in the layer's plane: x = dx - px
                    EqPlane cut = new EqPlane(new VecXYZ(dx - px, 0, 0), new VecXYZ(1, 0, 0));
                    PolygonArrayW parts = SeparatePolygonWithPlane(poly, cut, true, null, null);
                    for (int j = 0; j < parts.Count; j++)
                    {
                        PolygonW part = parts.Item(j);
                        part.Flag = poly.Flag;
                        bool first = part.Get_Xmax() <= dx - px + 0.001;
                        double moveX = first ? px : px - dx;
                        if (!newTree.NODE_SetAsCurrent(first ? wall1ID : wall2ID)) continue;
                        int newID = newTree.PLATE_Create(name, part, mach, thick, WallFactory.MakeMatrix(moveX, py, pz, mach));
                        CopyAttributes(newTree, newID, layerID);
                        newTree.NODE_SetWallLayerNumber(newID, layerNr);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The layers of the original wall trimmed to the kept part: with left the part from the
        /// distance dist on (moved back by dist), else the part up to it
        /// </summary>
        public void TrimAndCutWallLayers(NCTreeStructW newTree, int newWallID, double dist, int origWallID, bool left, EqPlane cutPlane, bool withTimbers)
        {
            try
            {
                longArrayW layers = mTree.BOUGH_GetTreeIDArray(origWallID, 40000, 40009);
                for (int i = 0; layers != null && i < layers.Count; i++)
                {
                    int layerID = layers.ItemVal(i);
                    if (!mTree.NODE_SetAsCurrent(layerID)) continue;
                    string name = mTree.NODE_GetName();
                    int mach = mTree.NODE_GetMachineNumber();
                    double thick = mTree.PLATE_GetThickness(-1);
                    int layerNr = mTree.NODE_GetWallLayerNumber();
                    PolygonW poly = mTree.PLATE_GetPolygon(-1);
                    if (poly == null) continue;
                    double px = 0, py = 0, pz = 0;
                    TreeHelper.GetPointMovements(ref px, ref py, ref pz, layerID, mTree);
                    EqPlane cut = new EqPlane(new VecXYZ(dist - px, 0, 0), new VecXYZ(1, 0, 0));
                    PolygonArrayW parts = SeparatePolygonWithPlane(poly, cut, true, null, null);
                    for (int j = 0; j < parts.Count; j++)
                    {
                        PolygonW part = parts.Item(j);
                        bool before = part.Get_Xmax() <= dist - px + 0.001;
                        if (before == left) continue;
                        part.Flag = poly.Flag;
                        if (!newTree.NODE_SetAsCurrent(newWallID)) continue;
                        int newID = newTree.PLATE_Create(name, part, mach, thick, WallFactory.MakeMatrix(left ? px - dist : px, py, pz, mach));
                        CopyAttributes(newTree, newID, layerID);
                        newTree.NODE_SetWallLayerNumber(newID, layerNr);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The openings of the original wall into the two walls of its separation at dx: those
        /// before dx into wall 1, the others, moved back by dx, into wall 2; their holes are cut into
        /// the layers of their new wall
        /// </summary>
        public void InsertApertures(NCTreeStructW newTree, int wall1ID, int wall2ID, double dx, int origWallID)
        {
            InsertAperturesInto(newTree, wall1ID, 0.0, dx, origWallID);
            InsertAperturesInto(newTree, wall2ID, dx, double.MaxValue, origWallID);
        }

        /// <summary>
        /// The openings of the original wall into the kept part of it (with left from dist on, else
        /// up to dist)
        /// </summary>
        public void InsertApertures(NCTreeStructW newTree, int newWallID, double dist, int origWallID, bool left)
        {
            if (left) InsertAperturesInto(newTree, newWallID, dist, double.MaxValue, origWallID);
            else InsertAperturesInto(newTree, newWallID, 0.0, dist, origWallID);
        }

        private void InsertAperturesInto(NCTreeStructW newTree, int newWallID, double from, double to, int origWallID)
        {
            try
            {
                longArrayW groups = mTree.BOUGH_GetTreeIDArray(origWallID, 80230, 80230);
                if (groups == null || groups.Count < 1) return;
                longArrayW apers = GetApertures(mTree, groups.ItemVal(0));
                int groupID = -1;
                for (int i = 0; i < apers.Count; i++)
                {
                    double x = 0, y = 0, z = 0, gx = 0, gy = 0, gz = 0;
                    TreeHelper.GetPointMovements(ref x, ref y, ref z, apers.ItemVal(i), mTree);
                    TreeHelper.GetPointMovements(ref gx, ref gy, ref gz, groups.ItemVal(0), mTree);
                    if (x + gx < from || x + gx >= to) continue;
                    if (groupID < 0)
                    {
                        groupID = newTree.NODE_CreateLogicalClient(newWallID, "Apertures", null);
                        newTree.NODE_SetAsCurrent(groupID);
                        newTree.NODE_SetMachineNumber(80230);
                    }
                    int newID = newTree.BOUGH_InsertNode(groupID, false, mTree, apers.ItemVal(i));
                    SetNewMovement(newTree, newID, gx - from);
                }
                if (groupID >= 0) InsertApertureHoleInWallLayers(newTree, newWallID, groupID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Corner studs at the joint of the separated walls: the stud layers (machine number 40008)
        /// of wall 1 get a stud at their end, those of wall 2 one at their start
        /// </summary>
        public void InsertCornerStuds(NCTreeStructW newTree, int wall1ID, int wall2ID, double dx, int origWallID, Plugin plug)
        {
            PlaceJointStuds(newTree, wall1ID, false, plug);
            PlaceJointStuds(newTree, wall2ID, true, plug);
        }

        /// <summary>
        /// A corner stud at the cut end of the kept part (at its start with left, else at its end)
        /// </summary>
        public void InsertCornerStuds(NCTreeStructW newTree, int newWallID, double dist, int origWallID, bool left, Plugin plug, double matrixValue)
        {
            PlaceJointStuds(newTree, newWallID, left, plug);
        }

        private void PlaceJointStuds(NCTreeStructW tree, int wallID, bool atStart, Plugin plug)
        {
            try
            {
                longArrayW layers = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                for (int i = 0; layers != null && i < layers.Count; i++)
                {
                    int layerID = layers.ItemVal(i);
                    if (!tree.NODE_SetAsCurrent(layerID)) continue;
                    PolygonW poly = tree.PLATE_GetPolygon(-1);
                    if (poly == null || tree.NODE_GetMachineNumber() == 40007) continue;
                    double thick = tree.PLATE_GetThickness(-1);
                    double width = 6.0;
                    double x = atStart ? poly.Get_Xmin() + width * 0.5 : poly.Get_Xmax() - width * 0.5;
                    if (!tree.NODE_SelectComponent("BEAM")) continue;
                    tree.NODE_SetAsCurrent(layerID);
                    int studID = tree.NODE_PlaceComponent(plug.GetStringFromResMan("Stud"), new XYZW(x, poly.Get_Ymin(), 0.0),
                        new XYZW(x, poly.Get_Ymax(), 0.0), 0.0, thick, width);
                    if (!tree.NODE_SetAsCurrent(studID)) continue;
                    tree.NODE_SetMachineNumber(10121);
                    tree.NODE_SetWallLayerNumber(tree.NODE_GetWallLayerNumber(layerID));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
