/*
 * Imports one storey's floor plates, walls, windows and doors into the current building, scaling
 * every length by a fixed factor. StartImport takes the last storey of the building and its first
 * build section, then calls CreateBasePlate and CreateWalls in that order. CreateWalls collects
 * the storey's own walls together with dormer walls found recursively under its roofs. It turns
 * each one into a wall copied from a named template, or a fresh wall when no template exists.
 * Window and door positions come from nearest and farthest vertex distances in the XY plane.
 */
using BeaverDll.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlnoZo
{
    class ImportWalls
    {
        /// <summary>
        /// Scale applied to every imported coordinate, thickness, width and level before it reaches
        /// the building.
        /// </summary>
        private double mFactor;
        private Plugin mPlugin;

        internal ImportWalls(Plugin plug, Storey st, double factor)
        {
            // The storey passed here is the one StartImport imports; a null storey makes
            // StartImport return false.
            this.mPlugin = plug;
            this.mStorey = st;
            this.mFactor = factor;
        }

        internal bool StartImport()
        {
            try
            {
                // Both helpers below catch and log their own exceptions, so true only means the
                // storey, building and build section were found.
                if (this.mStorey == null)
                    return false;
                VelveRix.IBuilding build = this.mPlugin.Raltalia.getCurrentBuilding;
                if (build == null)
                    return false;
                VelveRix.IStoreyArray fs = build.GetStoreys();
                // The import always targets the last storey in the building's list and the first
                // build section of that storey.
                VelveRix.IStorey lastStorey = fs.Item(fs.Count - 1);
                VelveRix.IBulidSection buildSec = lastStorey.GetBuildSections().Item(0);
                CreateBasePlate(this.mStorey, buildSec);
                CreateWalls(this.mStorey, lastStorey.StoreyID);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private void CreateBasePlate(Storey storey, VelveRix.IBulidSection buildSec)
        {
            try
            {
                foreach (Floorplate plate in storey.mPlates)
                {
                    List<VecXYZ> outerBound = new List<VecXYZ>();
                    // Vertices are read from last to first, so the outer boundary is passed in the
                    // reverse of its source order, and each point is scaled by mFactor.
                    for (int i = plate.geometry.poly.Count - 1; i >= 0; i--)
                    {
                        point pp = plate.geometry.poly[i];
                        pp.Scal(mFactor);
                        outerBound.Add(new VecXYZ(pp.x, pp.y, pp.z));
                    }
                    // innerBounds stays null when the plate has no openings; otherwise it holds
                    // one reversed, scaled ring per opening.
                    List<List<VecXYZ>> innerBounds = null;
                    if (plate.mOpenings != null && plate.mOpenings.Count > 0)
                    {
                        innerBounds = new List<List<VecXYZ>>();
                        foreach (Opening op in plate.mOpenings)
                        {
                            List<VecXYZ> innerBound = new List<VecXYZ>();
                            for (int i = op.geometry.poly.Count - 1; i >= 0; i--)
                            {
                                point pp = op.geometry.poly[i];
                                pp.Scal(mFactor);
                                innerBound.Add(new VecXYZ(pp.x, pp.y, pp.z));
                            }
                            innerBounds.Add(innerBound);
                        }
                    }
                    buildSec.CreateBasePlate(plate.mName, plate.thickness * mFactor, 0.0, outerBound, innerBounds);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds all walls first and hands them over in one SetWallsIntoRaltalia call; an exception
        /// anywhere means none of them are inserted.
        /// </summary>
        private void CreateWalls(Storey storey, int storeyId)
        {
            try
            {
                // Makes the target storey node current before any wall is created.
                this.mPlugin.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(storeyId);
                List<VelveRix.IHrbWall.IHrbWall> hrbWalls = new List<VelveRix.IHrbWall.IHrbWall>();

                // Storey level in scaled units; wall bottoms and window parapets are measured
                // relative to it.
                double dNiveau = storey.mNiveau * mFactor;
                int nNr = 0;
                var wAll = GetAllWallsFromStorey(storey);
                if (wAll == null)
                    return;
                VelveRix.IHrbWall.IHrbWall wall = null;
                foreach (Wall w in wAll)
                {
                    // The template is fetched by name only when the name differs from the previous
                    // wall's, so consecutive walls with the same name share one lookup.
                    if (wall == null)
                        wall = mPlugin.HRB.GetWallFromXML(w.mName);
                    else if (wall.WallName != w.mName)
                        wall = mPlugin.HRB.GetWallFromXML(w.mName);

                    VelveRix.IHrbWall.IHrbWall newWall = null;
                    // With no template the wall is created from the name alone, and later windows
                    // and doors get no layer enlargements.
                    if (wall == null)
                        newWall = mPlugin.HRB.NewWall(w.mName, w.mName);
                    else
                        newWall = mPlugin.HRB.NewWall(wall);
                    // Walls are numbered 1, 2, 3 in the order they are processed.
                    newWall.WallNumber = (++nNr);
                    newWall.WallWidth = w.mWidth * mFactor;

                    GetMinMax(w.geometry.poly, out double zMin, out double zMax, 'z');

                    newWall.WallHight = (zMax - zMin) * mFactor;
                    // A wall whose z-range gives a height under 0.1 gets a height of 10 instead.
                    if (newWall.WallHight < 0.1)
                        newWall.WallHight = 10;
                    // Example: zMin 3.0, factor 1 and level 2.5 give a wall bottom of 0.5 above
                    // the storey level.
                    double zBot = zMin * mFactor - dNiveau;

                    // The two edge points are scaled before use, so later distance checks against
                    // window and door vertices compare values in the same units.
                    w.wallBuildingEdge[0].Scal(mFactor);
                    w.wallBuildingEdge[1].Scal(mFactor);
                    newWall.NewStartAndEndPoint(
                        w.wallBuildingEdge[0].x, w.wallBuildingEdge[0].y, zBot,
                        w.wallBuildingEdge[1].x, w.wallBuildingEdge[1].y, zBot);

                    if (w.mWindows != null && w.mWindows.Count > 0)
                    {
                        foreach (Window wio in w.mWindows)
                        {
                            // The window polygon is scaled before its extents and distances are
                            // measured.
                            ScalList(wio.geometry.poly);
                            var newAp = newWall.NewWindow();

                            GetMinMax(wio.geometry.poly, out double zMin1, out double zMax1, 'z');
                            // The vertex nearest in XY to the wall's start point gives the
                            // position along the wall. The largest XY distance from that vertex to
                            // any other vertex gives the width. Example: vertices 2.0 and 3.2
                            // along the wall give position 2.0 and width 1.2, because heights are
                            // ignored.
                            var dBegin = GetMinDistancePktXY(w.wallBuildingEdge[0], wio.geometry.poly, out double minD);
                            GetMaxDistancePktXY(wio.geometry.poly[dBegin], wio.geometry.poly, out double maxD);
                            // A window with almost no width is skipped. It has already been
                            // created by NewWindow but is never added to the collection.
                            if (maxD < 0.01)
                                continue;

                            newAp.PositionInWall = minD;
                            // Parapet is the window bottom measured from the wall bottom, both in
                            // scaled units relative to the storey level.
                            newAp.Parapet = zMin1 - dNiveau - zBot;
                            newAp.Height = zMax1 - zMin1;
                            newAp.Width = maxD;

                            if (newAp.Height < 0.01)
                                continue;
                            if (wall != null)
                            {
                                // One enlargement is added for each layer of the new wall, and
                                // only when a template was found.
                                for (int i = 0; i < newWall.layers.GetCount(); i++)
                                {
                                    var win = newWall.layers.GetItem(i).GetWindowEnlargement();
                                    newAp.AddEnlargement(win.Left, win.Right,
                                                        win.Bottom, win.Top);
                                }
                            }
                            // The window collection is created lazily when the first valid window
                            // is added.
                            if (newWall.windows == null)
                                newWall.NewWindowCollection();
                            newWall.windows.AddAperture(newAp);
                        }
                    }
                    if (w.mDoors != null && w.mDoors.Count > 0)
                    {
                        foreach (Door doo in w.mDoors)
                        {
                            // Doors follow the same steps as windows but take each layer's door
                            // enlargement instead of the window one.
                            var newAp = newWall.NewDoor();
                            ScalList(doo.geometry.poly);

                            GetMinMax(doo.geometry.poly, out double zMin1, out double zMax1, 'z');
                            var dBegin = GetMinDistancePktXY(w.wallBuildingEdge[0], doo.geometry.poly, out double minD);
                            GetMaxDistancePktXY(doo.geometry.poly[dBegin], doo.geometry.poly, out double maxD);
                            if (maxD < 0.01)
                                continue;

                            newAp.PositionInWall = minD;
                            newAp.Parapet = zMin1 - dNiveau - zBot;
                            newAp.Height = zMax1 - zMin1;
                            newAp.Width = maxD;

                            if (newAp.Height < 0.01)
                                continue;
                            if (wall != null)
                            {
                                for (int i = 0; i < newWall.layers.GetCount(); i++)
                                {
                                    var win = newWall.layers.GetItem(i).GetDoorEnlargement();
                                    newAp.AddEnlargement(win.Left, win.Right,
                                                        win.Bottom, win.Top);

                                }
                            }
                            if (newWall.doors == null)
                                newWall.NewDoorCollection();
                            newWall.doors.AddAperture(newAp);


                        }
                    }

                    hrbWalls.Add(newWall);

                }
                // The hand-over is skipped entirely when no wall was built.
                if (hrbWalls.Count > 0)
                    mPlugin.HRB.SetWallsIntoRaltalia(hrbWalls, (MCppLink.NCTreeStructW)null, false, false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Storey to import, set once in the constructor.
        /// </summary>
        Storey mStorey;
        private List<Wall> GetAllWallsFromStorey(Storey s)
        {
            try
            {
                if (s == null)
                    return null;
                // Dormer walls are appended to the storey's own mWalls list, not to a copy, so a
                // second call on the same storey would add them again.
                var walls = s.mWalls;
                foreach (var ro in s.mRoofs)
                {
                    foreach (var rf in ro.mRoofFace)
                    {
                        AddWallsFromRoofFace(rf, walls);
                    }
                }
                return walls;
            }
            catch (Exception ex)
            {
                // A null result makes CreateWalls return without creating anything.
                Globals.AddError(ex);
            }
            return null;
        }
        private void AddWallsFromRoofFace(RoofFace rf, List<Wall> walls)
        {
            try
            {
                // Recurses through child roof faces, adding each child's dormer walls before
                // descending into its nested faces.
                foreach (var ch in rf.mRoofChild)
                {
                    foreach (var w in ch.dormer.mWalls)
                    {
                        walls.Add(w);
                    }
                    foreach (var rf2 in ch.mRoofFace)
                        AddWallsFromRoofFace(rf2, walls);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Applies Scal with mFactor to every point of the list.
        /// </summary>
        private void ScalList(List<point> pts)
        {
            foreach (var p in pts)
            {
                p.Scal(mFactor);
            }
        }
        /// <summary>
        /// Returns the index of the first point with the smallest XY distance to p. For an empty
        /// list it returns 0 and leaves minDis at 1e+16.
        /// </summary>
        private int GetMinDistancePktXY(point p, List<point> pts, out double minDis)
        {
            minDis = 1e+16;
            int pos = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double dis = pts[i].GetDistanceToXY(p);
                if (dis < minDis)
                {
                    minDis = dis;
                    pos = i;
                }
            }
            return pos;
        }
        /// <summary>
        /// Returns the index of the first point with the largest XY distance to p. The callers use
        /// only maxDis.
        /// </summary>
        private int GetMaxDistancePktXY(point p, List<point> pts, out double maxDis)
        {
            maxDis = -1e+16;
            int pos = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double dis = pts[i].GetDistanceToXY(p);
                if (dis > maxDis)
                {
                    maxDis = dis;
                    pos = i;
                }
            }
            return pos;
        }
        private void GetMinMax(List<point> pts,
            out double minX, out double minY, out double minZ,
            out double maxX, out double maxY, out double maxZ)
        {
            // A null or empty list leaves the minima at 1e+16 and the maxima at -1e+16.
            minX = minY = minZ = 1e+16;
            maxX = maxY = maxZ = -1e+16;
            if (pts == null)
                return;
            foreach (point p in pts)
            {
                minX = Math.Min(minX, p.x);
                minY = Math.Min(minY, p.y);
                minZ = Math.Min(minZ, p.z);
                maxX = Math.Max(maxX, p.x);
                maxY = Math.Max(maxY, p.y);
                maxZ = Math.Max(maxZ, p.z);
            }
        }
        private void GetMinMax(List<point> pts,
            out double minX, out double minY,
            out double maxX, out double maxY)
        {
            minX = minY = 1e+16;
            maxX = maxY = -1e+16;
            if (pts == null)
                return;
            foreach (point p in pts)
            {
                minX = Math.Min(minX, p.x);
                minY = Math.Min(minY, p.y);
                maxX = Math.Max(maxX, p.x);
                maxY = Math.Max(maxY, p.y);
            }
        }
        /// <summary>
        /// The filter 'y' or 'z' selects that coordinate, and any other character selects x. A null
        /// list leaves min at 1e+16 and max at -1e+16.
        /// </summary>
        private void GetMinMax(List<point> pts, out double min, out double max, char filter)
        {
            min = 1e+16;
            max = -1e+16;
            if (pts == null)
                return;
            if (filter == 'y')
            {
                foreach (point p in pts)
                {
                    min = Math.Min(min, p.y);
                    max = Math.Max(max, p.y);
                }
            }
            else if (filter == 'z')
            {
                foreach (point p in pts)
                {
                    min = Math.Min(min, p.z);
                    max = Math.Max(max, p.z);
                }
            }
            else
            {
                foreach (point p in pts)
                {
                    min = Math.Min(min, p.x);
                    max = Math.Max(max, p.x);
                }
            }
        }
    }
}
