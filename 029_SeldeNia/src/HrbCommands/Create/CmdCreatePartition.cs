/*
 * Builds the timber partition of walls in the tree structure and fits it around the walls'
 * openings. BeginPartition walks the walls of the current storey, removes each wall's old
 * partition and calls CoordinatePartitionCreating, which lays timbers in each layer from the
 * wall's layer settings and then calls CoordinateAperturesOfWall. That method fills mAperture_IDs
 * and mSawCnc, which CoordinateApertureForPartition and CheckSlideWays then read, so it must run
 * before them. Most methods catch exceptions and record them with Globals.AddError instead of
 * passing them on.
 */
using System;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.DraviVio;
using SeldeNia.HrbWalls;
using SeldeNia.HrbCommon;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// Command to create the partition (timbers) in the layers of walls
    /// </summary>
    public class CmdCreatePartition : CommandBase
    {
        /// <summary>
        /// Set only by the constructor taking isClickCommand; the other constructor leaves them
        /// null, and BeginPartition then returns at once.
        /// </summary>
        protected NCTreeStructW mTree = null;
        protected TimberFinderFromTree mTimberFinder = null;
        protected SawMillCNC mSawCnc = null;
        // Openings of the wall that is partitioned
        protected longArrayW mAperture_IDs = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isClickCommand">false when only used to compute the partition</param>
        public CmdCreatePartition(Plugin parentPlug, bool isClickCommand)
            : base(parentPlug, isClickCommand)
        {
            if (mPlugInHRB == null) return;
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);
        }

        /// <summary>
        /// Constructor for NEMETSCHEK
        /// </summary>
        public CmdCreatePartition(bool isCalledFromNemetschek, Plugin parentPlug)
            : base(isCalledFromNemetschek, parentPlug)
        {
        }

        /// <summary>
        /// Partitions every wall of the current storey anew (an existing partition is removed
        /// first)
        /// </summary>
        public void BeginPartition()
        {
            try
            {
                if (mTree == null) return;
                longArrayW walls = mTimberFinder.GetHRBWalls(mPlugInHRB.Raltalia.getCurrentStorey.StoreyID, mTree);
                // A null wall list is treated as empty.
                for (int i = 0; walls != null && i < walls.Count; i++)
                {
                    int wallID = walls.ItemVal(i);
                    // A wall the finder cannot build is skipped, and its existing partition is
                    // left in place.
                    HRBWall wall = mTimberFinder.GetHRBWallFromTree(wallID, mTree, true, true, true);
                    if (wall == null) continue;
                    // The old partition is removed before the new one is laid, so each run
                    // rebuilds the wall from scratch.
                    WallFactory.DeletePartition(mPlugInHRB, mTree, mTimberFinder.GetWallLayers(wallID, mTree));
                    CoordinatePartitionCreating(wallID, mTree, wall);
                }
                // The solid model is refreshed once, after all walls are done.
                mPlugInHRB.Raltalia.RefreshSolidModelFromPlugin(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Lays the timbers of each layer of the wall (by the layer's partition settings of the wall
        /// definition) and fits them to the wall's openings
        /// </summary>
        public void CoordinatePartitionCreating(int wallID, NCTreeStructW tree, HRBWall wall)
        {
            try
            {
                if (tree == null || wall == null) return;
                TimberFinderFromTree finder = new TimberFinderFromTree(tree, mPlugInHRB);
                longArrayW layers = finder.GetWallLayers(wallID, tree);
                // Bound by both counts: with 3 layers in the tree but 2 layer settings in the
                // wall, only the first two layers get timbers.
                for (int i = 0; layers != null && i < layers.Count && i < wall.myLayers.Count; i++)
                {
                    int layerID = layers.ItemVal(i);
                    // The layer must be made current first; the polygon call with -1 relies on
                    // that current node.
                    if (!tree.NODE_SetAsCurrent(layerID)) continue;
                    PolygonW pg = tree.PLATE_GetPolygon(-1);
                    if (pg == null) continue;
                    LayerParamObject lpo = wall.myLayers[i];
                    WallFactory.PlaceTimberInWallLayer(tree, lpo, pg, layerID, wall.myLayers.Count, (int)lpo.AmntSummer, i + 1, "",
                        mPlugInHRB, 0.0, 0.0, 0.0, true, true);
                }
                // Runs even when no layer got timbers, because the openings' holes and slideways
                // still apply.
                CoordinateAperturesOfWall(wallID, tree, wall, layers);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fits the partition of the layers (all layers of the wall with null) to the wall's
        /// openings
        /// </summary>
        public void CoordinateAperturesOfWall(int wallID, NCTreeStructW tree, HRBWall wall, longArrayW layers)
        {
            // With null layers the layers are read from the tree again.
            if (layers == null) layers = new TimberFinderFromTree(tree, mPlugInHRB).GetWallLayers(wallID, tree);
            InitApertureIDS(wallID, tree);
            // Without openings there is nothing to fit.
            if (layers == null || mAperture_IDs == null || mAperture_IDs.Count == 0) return;
            mSawCnc = new SawMillCNC(tree);
            for (int i = 0; i < layers.Count; i++)
                CoordinateApertureForPartition(layers.ItemVal(i), i + 1, wall, tree, wallID);
            CheckSlideWays(layers);
        }

        /// <summary>
        /// The openings of the wall (windows 30002, doors 30003)
        /// </summary>
        protected void InitApertureIDS(int wallID, NCTreeStructW tree)
        {
            intCollection machines = new intCollection();
            machines.Add(30002);
            machines.Add(30003);
            mAperture_IDs = new TimberFinderFromTree(tree, mPlugInHRB).GetTimbers(wallID, machines, tree);
        }

        /// <summary>
        /// Fits the timbers of the layer to the openings: a timber running through an opening is
        /// split there, the part below it ends at the opening's bottom (UnderAper), the part above
        /// it starts at its top (AboveAper); the opening's hole is cut into the layer
        /// </summary>
        protected void CoordinateApertureForPartition(int layerID, int layerNum, HRBWall wall, NCTreeStructW tree, int wallID)
        {
            try
            {
                // NODE_GetMachineNumber below reads the current node, so the layer is made current
                // here.
                if (mAperture_IDs == null || !tree.NODE_SetAsCurrent(layerID)) return;
                // Layers with machine number 40007 get no splitting here; CheckSlideWays handles
                // openings in layers with log cabin settings.
                if (tree.NODE_GetMachineNumber() == 40007) return;
                // The inverted layer matrix maps world points into the layer's own coordinates.
                Matrix43 toLayer = new Matrix43(Matrix43.InvertW(tree.NODE_GetMatrix(layerID)));
                for (int a = 0; a < mAperture_IDs.Count; a++)
                {
                    int aperID = mAperture_IDs.ItemVal(a);
                    PolygonW outline = tree.PLATE_GetPolygon(aperID);
                    if (outline == null) continue;
                    Matrix43 aperToWorld = new Matrix43(tree.NODE_GetMatrix(aperID));
                    VecXYZ lo = toLayer.MultPoint(aperToWorld.MultPoint(outline.Get_Xmin(), outline.Get_Ymin(), 0.0));
                    VecXYZ hi = toLayer.MultPoint(aperToWorld.MultPoint(outline.Get_Xmax(), outline.Get_Ymax(), 0.0));
                    // Min and max are taken because the transform can swap the corners: lo.X =
                    // 1200 and hi.X = 200 give x0 = 200 and x1 = 1200.
                    double x0 = Math.Min(lo.X, hi.X), x1 = Math.Max(lo.X, hi.X), y0 = Math.Min(lo.Y, hi.Y), y1 = Math.Max(lo.Y, hi.Y);
                    int aperCnt = TreeHelper.GetAttLong(tree, aperID, "AperCount");
                    EqPlane bottom, top;
                    mSawCnc.ComputePlanesFromAperture(aperID, out bottom, out top);
                    // Only child nodes with machine numbers from 10000 to 10999 are checked.
                    longArrayW timbers = tree.BOUGH_GetTreeIDArray(layerID, 10000, 10999);
                    // Without a bottom plane no timber is split, but the hole is still cut.
                    for (int t = 0; bottom != null && timbers != null && t < timbers.Count; t++)
                    {
                        int timberID = timbers.ItemVal(t);
                        XYZW g1 = new XYZW(), g2 = new XYZW();
                        if (!tree.NODE_GetAxisPoints(timberID, false, g1, g2)) continue;
                        VecXYZ p1 = toLayer.MultPoint(g1), p2 = toLayer.MultPoint(g2);
                        bool vertical = Math.Abs(p1.X - p2.X) < 0.01;
                        // A timber is split only if it is vertical in the layer (X ends within
                        // 0.01), lies in the opening's X span and covers its whole height: with an
                        // opening from Y 800 to 2000, a timber from 0 to 2600 is split, one from 0
                        // to 1500 is not.
                        if (!vertical || p1.X < x0 || p1.X > x1 || Math.Min(p1.Y, p2.Y) > y0 || Math.Max(p1.Y, p2.Y) < y1) continue;
                        // low and high are the world axis points ordered by their height in the
                        // layer.
                        VecXYZ low = p1.Y < p2.Y ? new VecXYZ(g1.GetX(), g1.GetY(), g1.GetZ()) : new VecXYZ(g2.GetX(), g2.GetY(), g2.GetZ());
                        VecXYZ high = p1.Y < p2.Y ? new VecXYZ(g2.GetX(), g2.GetY(), g2.GetZ()) : new VecXYZ(g1.GetX(), g1.GetY(), g1.GetZ());
                        // The copy is inserted before any saw is placed, so it has the full length
                        // and becomes the part above the opening.
                        int upperID = tree.BOUGH_InsertNode(tree.NODE_GetParentID(timberID, 1), false, tree, timberID);
                        // The original becomes the part below the opening: it is sawn at the
                        // bottom plane and tagged UnderAper with the opening's AperCount.
                        tree.CNC_PlaceSaw(timberID, new EqRayW(high.X, high.Y, high.Z, 0, 0, 0), EqPlane.Convert(bottom), new EqPlaneW(), 0, false);
                        tree.NODE_AttribSet("UnderAper", aperCnt.ToString(), timberID, false);
                        // If the copy could not be inserted, only the lower part is kept.
                        if (upperID < 0) continue;
                        tree.CNC_PlaceSaw(upperID, new EqRayW(low.X, low.Y, low.Z, 0, 0, 0), EqPlane.Convert(top), new EqPlaneW(), 0, false);
                        tree.NODE_AttribSet("AboveAper", aperCnt.ToString(), upperID, false);
                    }
                    // The hole is cut after all timbers of this opening are split.
                    SawMillCNC.CutApertureHole(tree, layerID, aperID, null);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The slideways of the openings in the log layers (40007) of the wall
        /// </summary>
        protected void CheckSlideWays(longArrayW layers)
        {
            try
            {
                if (layers == null || mAperture_IDs == null || mSawCnc == null) return;
                for (int i = 0; i < layers.Count; i++)
                {
                    LayerParamObject lpo = mTimberFinder.GetLayerParams(layers.ItemVal(i), mTree, i + 1);
                    if (lpo == null || lpo.mLogcabinParam == null) continue;
                    // A fresh array per layer holds only this layer's settings at index i: with 3
                    // layers and i = 1 it is [null, settings, null].
                    LogcabinApertureParam[] param = new LogcabinApertureParam[layers.Count];
                    param[i] = lpo.mLogcabinParam;
                    for (int a = 0; a < mAperture_IDs.Count; a++)
                        mSawCnc.ComputeSlidewayInLogcabin(layers, mAperture_IDs.ItemVal(a), param, IsCalledFromNemetschek);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
