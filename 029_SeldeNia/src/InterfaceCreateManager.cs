using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using VelveRix;
using VelveRix.IHrbWall;

using SeldeNia.HRBForms;
using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;
using MCppLink;
using BeaverDll.Common;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms.Edit;
using SeldeNia.HrbCommands.Create;
using SeldeNia.HrbCommands.Edit;
using System.Collections.Specialized;
using MaterialDlg;
using SeldeNia.DraviVio;

namespace SeldeNia
{
    /// <summary>
    /// Schnittstelle des Plugins für das Erzeugen und das Parametrieren der Planungsobjekte <see cref="VelveRix.IHrbWall.IHrbWall"/>
    /// </summary>
    public class InterfaceCreateManager : ICreateManager
    {
        private Plugin mPlug = null;

        public InterfaceCreateManager(Plugin plug)
        {
            this.mPlug = plug;
        }

        /// <summary>
        /// Methode gibt ein neue Instanz vom Wandobjekt, das vom VelveRix und vom Plugin akzeptiert werden kann.
        /// </summary>
        /// <returns><see cref="IHrbWall">IHrbWall</see></returns>
        public IHrbWall NewWall()
        {
            return new HrbWalls.HRBWall();
        }

        /// <summary>
        /// Methode gibt ein neue Instanz vom Wandobjekt, das vom VelveRix und vom Plugin akzeptiert werden kann.
        /// </summary>
        /// <param name="wallName">Der Bezeichner</param>
        /// <param name="fromXML">Spezifiziert, ob die Wand aus XML gelesen wird</param>
        /// <returns></returns>
        public IHrbWall NewWall(string wallName, bool fromXML)
        {
            try
            {
                if (fromXML) return mPlug.HRBDefaultVals.LoadXmlWall(wallName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return new HrbWalls.HRBWall(wallName);
        }

        /// <summary>
        /// Methode gibt ein neue Instanz vom Wandobjekt, das vom VelveRix und vom Plugin akzeptiert werden kann.
        /// </summary>
        /// <param name="wallName">Der Bezeichner der Wand</param>
        /// <param name="layerName">Der Bezeichner der Ebene</param>
        /// <returns></returns>
        public IHrbWall NewWall(string wallName, string layerName)
        {
            return new HrbWalls.HRBWall(wallName, layerName);
        }

        /// <summary>
        /// Methode gibt eine Kopie der Wand, dass vom VelveRix und vom Plugin akzeptiert werden kann.
        /// </summary>
        /// <param name="w">Die Wand die kopiert werden will</param>
        /// <returns>Die kopierte Wand</returns>
        public IHrbWall NewWall(IHrbWall w)
        {
            if (w != null) return new HrbWalls.HRBWall((HRBWall)w);
            else return new HrbWalls.HRBWall();
        }

        /// <summary>
        /// Schnittstellen-Methode: Öffnung als <see cref="IAperture"/> aus dem Baum Holen.
        /// </summary>
        /// <param name="tree">Die Mutter des Baumstrukturobjektes</param>
        /// <param name="aperID">Die Id der Öffnnung im Baum</param>
        /// <returns>Öffnungsobjekt, dass von Vikon und Plugin akzeptiert wird.</returns>
        public IAperture GetAperture(NCTreeStructW tree, int aperID)
        {
            int typ;
            Aperture ap;
            try
            {
                if (!tree.NODE_SetAsCurrent(aperID)) return null;
                typ = tree.NODE_GetMachineNumber();
                if (typ == 30002) ap = new Window();
                else ap = new Door();
                ap.SetApertureValuesFromTree(tree, aperID, null, this.mPlug, false);
                return ap;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Get the start- and endindex of the related corner walls around the wall with the name of wallName.
        /// </summary>
        /// <param name="walls">the list of the walls</param>
        /// <param name="startIdx">start index of the walls</param>
        /// <param name="endIdx">end index of the walls</param>
        /// <param name="wallName">the wall name of the middle wall</param>
        private void GetStartEndIndexWithWallname(List<IHrbWall> walls, ref int startIdx, ref int endIdx, string wallName)
        {
            startIdx = 0;
            endIdx = 0;
            bool idxSetted = false;
            for (int i = 0; i < walls.Count; i++)
            {
                if (walls[i].WallName == wallName && !idxSetted)
                {
                    startIdx = i;
                    idxSetted = true;
                }
                else if (walls[i].WallName != wallName & idxSetted)
                {
                    endIdx = i - 1;
                    return;
                }
            }
            endIdx = walls.Count - 1;
        }

        /// <summary>
        /// Generate the walls from the given wallcollection and insert the walls into the tree. The related corners and
        /// the partitions of the walls will be inserted, too. The insertion is based on a FormularCutplace-Element.
        /// </summary>
        /// <param name="wallCol">the wallcollection with the wall parameters</param>
        /// <param name="puffer">the tree where to nodes will be created</param>
        /// <param name="withCorners">true, the related corners will be also generated</param>
        /// <param name="withPartition">true the related partitions of the walls will be also generated</param>
        public void SetWallsIntoRaltalia(List<VelveRix.IHrbWall.IHrbWall> wallCol, NCTreeStructW puffer, bool withCorners, bool withPartition)
        {
            try
            {
                if (wallCol == null || wallCol.Count < 1) return;

                int id = mPlug.Raltalia.getCurrentBulidSection.Id;
                WallCollection col = new WallCollection();
                List<IHrbWall> walls = new List<IHrbWall>(wallCol);
                // Regroups the walls so that all walls with the same name sit next to each other,
                // in order of first appearance; col is indexed in this order from now on while
                // wallCol keeps the caller's order, so the corner loops below only line up when
                // the caller already passes the walls grouped by name.
                while (walls.Count > 0)
                {
                    string wallName = walls[0].WallName;
                    for (int i = 0; i < walls.Count; i++)
                    {
                        if (walls[i].WallName == wallName)
                        {
                            col.AddHRBWall(new HRBWall((HRBWall)walls[i]));
                            // The index is stepped back after RemoveAt so the element that slid
                            // into slot i is checked too.
                            walls.RemoveAt(i);
                            i--;
                        }
                    }
                }
                walls = null;
                // Numbering goes on from the highest "WandNr" found in the current build section
                // and in puffer, so new walls never reuse a number seen there.
                int lastWallNumber = GetLastWallNumber(0, puffer);
                for (int i = 0; i < col.Count; i++)
                {
                    col[i].IsChanged = true;
                    col[i].ApertureToCreate = true;
                    col[i].WallNumber = ++lastWallNumber;
                    // add the number to the name if the last number is not at the end
                    if (!col[i].WallName.EndsWith(lastWallNumber.ToString())) col[i].WallName = col[i].WallName + " " + col[i].WallNumber.ToString();
                }

                // tell the fillfinder to make oop iteration with the timbers
                this.mPlug.Raltalia.getNCTreeStruct.SetPlacingTyp(true);

                int[,] setPosVals = null;
                CornerParamObject[,] paramList = null;
                // if corners should be generated, set the position of the timbers inside the corner
                // until now all corners are visible
                if (withCorners)
                {
                    ConnectionType[] type = new ConnectionType[wallCol.Count];
                    string oldName = wallCol[0].WallName;
                    int start = 0, end = 0;
                    this.GetStartEndIndexWithWallname(wallCol, ref start, ref end, oldName);

                    // get the type of the corners
                    for (int i = 0; i < wallCol.Count; i++)
                    {
                        if (oldName != wallCol[i].WallName)
                        {
                            oldName = wallCol[i].WallName;
                            this.GetStartEndIndexWithWallname(wallCol, ref start, ref end, oldName);
                        }

                        // Index of the preceding wall; type[i] describes the corner between that
                        // wall and wall i.
                        int setIdx = i - 1;
                        // At the first wall of a name group the previous wall is the group's last
                        // one, so the corner type is taken between the last and the first
                        // direction and the group is treated as a closed ring.
                        if (i == start) setIdx = end;

                        // the second index start
                        VecXYZ lastAxis = col[i].WallDirection;
                        lastAxis.Normalize();
                        // the first index start
                        VecXYZ firstAxis = col[setIdx].WallDirection;
                        firstAxis.Normalize();
                        if (StaticHelperMethods.IsArrisCorner(firstAxis, lastAxis)) type[i] = ConnectionType.arris;
                        else type[i] = ConnectionType.val;
                    }

                    // get the corners from defaults
                    StringCollection allCorners = this.mPlug.HRBDefaultVals.GetAllXmlCorners();
                    List<CornerParamObject> cornerList = new List<CornerParamObject>();
                    foreach (string cornerName in allCorners)
                    {
                        cornerList.Add(this.mPlug.HRBDefaultVals.LoadCornerFromXml(cornerName));
                    }

                    setPosVals = new int[wallCol.Count, 2];
                    paramList = new CornerParamObject[wallCol.Count, 2];
                    oldName = wallCol[0].WallName;
                    start = 0; end = 0;
                    this.GetStartEndIndexWithWallname(wallCol, ref start, ref end, oldName);
                    for (int i = 0; i < wallCol.Count; i++)
                    {
                        if (oldName != wallCol[i].WallName)
                        {
                            oldName = wallCol[i].WallName;
                            this.GetStartEndIndexWithWallname(wallCol, ref start, ref end, oldName);
                        }

                        // delete the widthnumber if necessary
                        string cornerName = col[i].WallName;
                        if (cornerName.EndsWith(col[i].WallNumber.ToString()))
                        {
                            cornerName = cornerName.Substring(0, cornerName.Length - col[i].WallNumber.ToString().Length);
                            cornerName = cornerName.Trim();
                        }

                        CornerParamObject firstCornerPar = GetCornerParamObjectFromList(cornerList, cornerName, type[i]);
                        CornerParamObject lastCornerPar = null;
                        // The wall ending a name group closes the loop, so its end corner uses the
                        // type computed for the group's first wall.
                        if (i == end) lastCornerPar = GetCornerParamObjectFromList(cornerList, cornerName, type[start]);
                        else
                        {
                            // For the last wall in the list the next type index wraps to 0
                            // (usethis = -1, then +1), so type[usethis + 1] never runs past the
                            // array.
                            int usethis = i; if (i >= (type.Length - 1)) usethis = -1;
                            lastCornerPar = GetCornerParamObjectFromList(cornerList, cornerName, type[usethis + 1]);
                        }

                        // Positions for timbers in the corners
                        if (i % 2 == 0)
                        {
                            setPosVals[i, 0] = 1;
                            setPosVals[i, 1] = 1;
                        }
                        else
                        {
                            setPosVals[i, 0] = 2;
                            setPosVals[i, 1] = 2;
                        }

                        // Positions for timbers in the corners
                        if (firstCornerPar != null) paramList[i, 0] = firstCornerPar;
                        if (lastCornerPar != null) paramList[i, 1] = lastCornerPar;
                    }
                }

                // Without a puffer the walls go into the model tree under the current build
                // section; with a puffer they go under its root id 0.
                if (puffer == null) puffer = this.mPlug.Raltalia.getNCTreeStruct;
                else id = 0;
                // The count of 41010 nodes before generation lets the loop below pick out just the
                // nodes that were created now, starting at lastIdx.
                longArrayW befSearch = puffer.BOUGH_GetTreeIDArray(id, 41010, 41010);
                int lastIdx = 0;
                if (befSearch != null) lastIdx = befSearch.Count;

                if (withCorners)
                {
                    List <KeyValue<string, HRBWall>> wl = new List<KeyValue<string, HRBWall>>();
                    foreach (HRBWall wall in col)
                        wl.Add(new KeyValue<string, HRBWall>(null, wall));
                    WallFactory.GenerateHRBWall(false, wl, paramList, setPosVals, null, puffer, this.mPlug, id);
                }
                else WallFactory.GenerateHRBWall(false, col, id, puffer, this.mPlug);

                befSearch = puffer.BOUGH_GetTreeIDArray(id, 41010, 41010);

                // Without a result list or without partition request the method stops here; the
                // walls are already generated.
                if (befSearch == null || !withPartition) return;
                CmdCreatePartition generatePartition = new CmdCreatePartition(this.mPlug, false);
                for (int i = lastIdx; i < befSearch.Count; i++)
                {
                    // The new nodes are assumed to come in the same order as col, so the i-th new
                    // node belongs to col[i - lastIdx].
                    int ownIndex = i - lastIdx;
                    foreach (LayerParamObject layer in col[ownIndex].myLayers)
                    {
                        if (layer.LayerTyp == eILayerTypes.Blockbohlen)
                        {
                            // Odd walls start their log layers with a half log width, matching the
                            // alternating corner positions set above.
                            if (ownIndex % 2 != 0)
                            {
                                layer.mStartWithHalfLogcabin = true;
                                layer.mStartTimberWidth = layer.TimberWidth * 0.5;
                            }
                        }
                    }
                    generatePartition.CoordinatePartitionCreating(befSearch.ItemVal(i), puffer, col[ownIndex]);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Get the related corner from the given list by the wall type name and the connecting type
        /// </summary>
        /// <param name="corners">the list with the cornerparameters</param>
        /// <param name="wallTypeName">the wall type name</param>
        /// <param name="type">the connection type of the wall connections</param>
        /// <returns>null or the related cornerparameter</returns>
        private CornerParamObject GetCornerParamObjectFromList(List<CornerParamObject> corners, string wallTypeName, ConnectionType type)
        {
            try
            {
                foreach (var item in corners)
                {
                    if (item.mConnectionType != type) continue;
                    // A corner matches only when both of its wall names equal the wanted type,
                    // that is a corner between two walls of the same type.
                    if (item.mWallName1 == wallTypeName && item.mWallName2 == wallTypeName)
                    {
                        return item;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Umsetzung der Wand in den Raltalia-Baum. Alle Wanddefinitionen in dieser Wand werden mit den Standard-Polygonen im Raltalia-Baum platziert. 
        /// Die Methode setzt standardmäßig die Wand direkt in die aktuelle Gebäudesektion, jedoch mit der Methode <see cref="SetWallIntoRaltalia(IHrbWall, NCTreeStructW, int, VecXYZ, VecXYZ, VecXYZ, bool, bool)">SetWallIntoRaltalia</see> kann dies gesteuert werden.
        /// </summary>
        /// <param name="wall">die Wand muss zwar nur <see cref="IHrbWall">IHrbWall</see> sein, 
        /// aber in der Realität bringt der Raltalia-Server die Instanz dieser Wand die vom Plugin stammt zurück.</param>
        public void SetWallIntoRaltalia(IHrbWall wall)
        {
            try
            {
                if (wall == null) return;

                // Die id der Gebäidesektion an eine Referenz gebunden
                int id = this.mPlug.Raltalia.getCurrentBulidSection.Id;

                // Das Baumstrukturobjekt an eine Referenz binden
                NCTreeStructW tree = this.mPlug.Raltalia.getNCTreeStruct;

                // Die Methode SetWallIntoRaltalia ausführen und die Wand in die aktuelle Gebäudesektion rein stellen
                // konkret in den Dokumentbaum.
                int wallId = SetWallIntoRaltalia(wall, tree, id, null, null, null, false, false);

                // Bei dem Fehlschlagen der Methode, jetzt rausgehen aber nicht in die catch geworfen werden
                if (wallId < 0) return;

                // Neues Undo-Objekt erzeugen
                IUndoRedo undoRedo = this.mPlug.Raltalia.newUndoObj;

                // Neue Puffer erzeugen, wo die Informationen für die Undo-Objekte im Raltalia-Server befördert werden kann 
                NCTreeStructW puffer = new NCTreeStructW(false);

                // Knotenpunkt im Puffer für die Undo-Methode einsetzen. Hier einfach die Methode initialisieren, aber nicht zusammenbinden.
                int bufID = puffer.BOUGH_InsertNode(0, true, tree, wallId);

                // Umsetzung auf den Raltalia-Server im Sinne des Rückgängig-Machens.
                undoRedo.AddUndoObj(tree, puffer, eInterfaceUndoTyp.ittTreeAddCompare, wallId, wallId, this.mPlug.GetStringFromResMan("createWall"));

                // Das 3D-Objekt erzeugen/zeichnen
                this.mPlug.Raltalia.CreateTesselObjForTree(wallId);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Umsetzung der Wand in den Raltalia-Baum. Alle Wanddefinitionen in dieser Wand werden mit den Standard-Polygonen im Raltalia-Baum platziert. 
        /// Hier ist es jedoch möglich einen speziellen Baumstrukturobjekt (NCTreeStruct aus MCppLink) mitzugeben.
        /// </summary>
        /// <param name="wall">die Wand muss zwar nur <see cref="IHrbWall">IHrbWall</see> sein, 
        /// aber in der Realität bringt der Raltalia-Server die Instanz dieser Wand die vom Plugin stammt zurück.</param>
        /// <param name="tree">das Baumstrukturobjekt, wo die Wand rein gesetzt wird</param>
        /// <param name="parentID">die ID des übergeordnete Objektes im Sinne des Baumstrukturobjektes</param>
        /// <param name="axisWall">the wall direction to determine the corner type</param>
        /// <param name="axisStart">evtl. the direction of the start corner to setting the position of the studs</param>
        /// <param name="axisEnd">evtl. the direction of the end corner to setting the position of the studs</param>
        /// <param name="cornerWall1">if true the first corner will be generaed differently, than the wall as the second. The timbers inside
        /// the corners and by the decutions will be set different position.</param>
        /// <param name="withPartition">true, the partition of the wall will be also generated</param>
        /// <returns>gibt die ID der Wand im Baumstrukturobjekt zurück</returns>
        public int SetWallIntoRaltalia(IHrbWall wall, NCTreeStructW tree, int parentID, VecXYZ axisWall, VecXYZ axisStart, VecXYZ axisEnd, bool cornerWall1, bool withPartition)
        {
            try
            {
                if (wall == null || tree == null) return -1;

                WallCollection col = new WallCollection();
                col.AddHRBWall((HRBWall)wall);
                col[0].IsChanged = true;
                col[0].ApertureToCreate = true;
                // the last wall number plus 1
                col[0].WallNumber = GetLastWallNumber(parentID, tree) + 1;
                // add the number to the name
                col[0].WallName = col[0].WallName + " " + col[0].WallNumber.ToString();

                tree.SetPlacingTyp(true);

                int[,] setPosVals = null;
                CornerParamObject[,] paramList = null;
                // Corners are computed only if at least one neighbour direction is given; axisWall
                // is then normalized and must not be null.
                if (axisStart != null || axisEnd != null)
                {
                    axisWall.Normalize();
                    if (axisEnd != null) axisEnd.Normalize();
                    if (axisStart != null) axisStart.Normalize();
                    ConnectionType typStart = ConnectionType.arris;
                    // A missing start or end direction leaves the type at arris, but then no
                    // corner parameter is looked up for that side anyway.
                    if (axisStart != null && !StaticHelperMethods.IsArrisCorner(axisStart, axisWall)) typStart = ConnectionType.val;
                    ConnectionType typEnd = ConnectionType.arris;
                    if (axisEnd != null && !StaticHelperMethods.IsArrisCorner(axisWall, axisEnd)) typEnd = ConnectionType.val;

                    // get the corners from defaults
                    StringCollection allCorners = this.mPlug.HRBDefaultVals.GetAllXmlCorners();
                    List<CornerParamObject> cornerList = new List<CornerParamObject>();
                    foreach (string xmlCornerName in allCorners)
                    {
                        cornerList.Add(this.mPlug.HRBDefaultVals.LoadCornerFromXml(xmlCornerName));
                    }

                    setPosVals = new int[1, 2];
                    paramList = new CornerParamObject[1, 2];

                    // delete the widthnumber if necessary
                    string cornerName = col[0].WallName;
                    if (cornerName.EndsWith(col[0].WallNumber.ToString()))
                    {
                        cornerName = cornerName.Substring(0, cornerName.Length - col[0].WallNumber.ToString().Length);
                        cornerName = cornerName.Trim();
                    }

                    CornerParamObject firstCornerPar = null;
                    if (axisStart != null) firstCornerPar = GetCornerParamObjectFromList(cornerList, cornerName, typStart);
                    CornerParamObject lastCornerPar = null;
                    if (axisEnd != null) lastCornerPar = GetCornerParamObjectFromList(cornerList, cornerName, typEnd);

                    // Positions for timbers in the corners
                    if (cornerWall1)
                    {
                        setPosVals[0, 0] = 1;
                        setPosVals[0, 1] = 1;
                    }
                    else
                    {
                        setPosVals[0, 0] = 2;
                        setPosVals[0, 1] = 2;
                    }

                    // Positions for timbers in the corners
                    if (firstCornerPar != null) paramList[0, 0] = firstCornerPar;
                    if (lastCornerPar != null) paramList[0, 1] = lastCornerPar;
                }

                // Without neighbours the wall is built in a separate buffer and its ids are
                // shifted past the tree's last id, so inserting it cannot collide with existing
                // node ids.
                if (axisEnd == null && axisStart==null)
                {
                    NCTreeStructW puffer = new NCTreeStructW();
                    WallFactory.GenerateHRBWall(false, col, 0, puffer, this.mPlug);

                    longArrayW pufferSearch = puffer.BOUGH_GetTreeIDArray(0, 41010, 41010);
                    if (pufferSearch == null || pufferSearch.Count < 1) return -1;

                    puffer.MoveIDs(pufferSearch.ItemVal(0), tree.GetLastID());
                    return tree.BOUGH_InsertNode(parentID, false, puffer, tree.GetLastID(), true);
                }

                List<KeyValue<string, HRBWall>> wl = new List<KeyValue<string, HRBWall>>();
                foreach (HRBWall ywall in col)
                    wl.Add(new KeyValue<string, HRBWall>(null, ywall));

                // The search runs from root 0 of tree, whatever parentID is; the first new 41010
                // node at lastIdx is taken as this wall.
                longArrayW befSearch = tree.BOUGH_GetTreeIDArray(0, 41010, 41010);
                int lastIdx = 0;
                if (befSearch != null) lastIdx = befSearch.Count;
                WallFactory.GenerateHRBWall(false, wl, paramList, setPosVals, null, tree, mPlug, parentID);

                befSearch = tree.BOUGH_GetTreeIDArray(0, 41010, 41010);
                // No new 41010 node means generation produced nothing, so -1 is returned.
                if (befSearch == null || befSearch.Count == lastIdx) return -1;
                if (withPartition)
                {
                    foreach (LayerParamObject layer in col[0].myLayers)
                    {
                        if (layer.LayerTyp == eILayerTypes.Blockbohlen)
                        {
                            // The wall that is not corner wall 1 starts its log layers with a half
                            // log, the same as the odd walls in the list version.
                            if (!cornerWall1)
                            {
                                layer.mStartWithHalfLogcabin = true;
                                layer.mStartTimberWidth = layer.TimberWidth * 0.5;
                            }
                        }
                    }
                    CmdCreatePartition ownCreatePartition = new CmdCreatePartition(this.mPlug, false);
                    ownCreatePartition.CoordinatePartitionCreating(befSearch.ItemVal(lastIdx), tree, col[0]);
                }

                return befSearch.ItemVal(lastIdx);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Create the partition for the given wall.
        /// </summary>
        /// <param name="tree">the tree with the wall and all its nodes</param>
        /// <param name="wallID">the id of the wall node in the tree</param>
        /// <param name="wall">the wallparameters</param>
        /// <param name="halfLog">true, the structure of the wall for logs will be half logs at start</param>
        public void CreatePartitionForWall(NCTreeStructW tree, int wallID, IHrbWall wall, bool halfLog)
        {
            try
            {
                HRBWall useWall = (HRBWall)wall;

                foreach (LayerParamObject layer in useWall.myLayers)
                {
                    if (layer.LayerTyp == eILayerTypes.Blockbohlen)
                    {
                        // Half log start sets the first log to half the timber width; otherwise it
                        // is reset to the full width, so earlier settings on the wall never carry
                        // over.
                        if (halfLog)
                        {
                            layer.mStartWithHalfLogcabin = true;
                            layer.mStartTimberWidth = layer.TimberWidth * 0.5;
                        }
                        else
                        {
                            layer.mStartWithHalfLogcabin = false;
                            layer.mStartTimberWidth = layer.TimberWidth;
                        }
                    }
                }
                CmdCreatePartition generatePartition = new CmdCreatePartition(this.mPlug, false);
                generatePartition.CoordinatePartitionCreating(wallID, tree, useWall);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Umsetzung der Wand in den Raltalia-Baum. Alle Wanddefinitionen in dieser Wand werden mit den Standard-Polygonen im Raltalia-Baum platziert. 
        /// Hier ist es jedoch möglich einen speziellen Baumstrukturobjekt (NCTreeStruct aus MCppLink) mitzugeben.
        /// </summary>
        /// <param name="wall">die Wand muss zwar nur <see cref="IHrbWall">IHrbWall</see> sein, 
        /// aber in der Realität bringt der Raltalia-Server die Instanz dieser Wand die vom Plugin stammt zurück.</param>
        /// <param name="tree">das Baumstrukturobjekt, wo die Wand rein gesetzt wird</param>
        /// <param name="parentID">die ID des übergeordnete Objektes im Sinne des Baumstrukturobjektes</param>
        /// <param name="wallPoly">the polygonvalues in wcs for the wall</param>
        /// <returns>gibt die ID der Wand im Baumstrukturobjekt zurück</returns>
        public int SetWallIntoRaltalia(IHrbWall wall, NCTreeStructW tree, int parentID, List<VecXYZ> wallPoly)
        {
            try
            {
                if (wall == null || tree == null) return -1;

                WallCollection col = new WallCollection();
                col.AddHRBWall((HRBWall)wall);
                col[0].IsChanged = true;
                col[0].ApertureToCreate = true;
                col[0].WallNumber = GetLastWallNumber(parentID, tree) + 1;
                col[0].WallName = col[0].WallName + " " + col[0].WallNumber.ToString();

                tree.SetPlacingTyp(true);

                NCTreeStructW puffer = new NCTreeStructW();
                WallFactory.GenerateHRBWall(false, col, 0, puffer, this.mPlug, null, null, 0, 0, false, wallPoly);
                longArrayW befSearch = puffer.BOUGH_GetTreeIDArray(0, 41010, 41010);
                if (befSearch == null || befSearch.Count < 1) return -1;

                return tree.BOUGH_InsertNode(parentID, false, puffer, befSearch.ItemVal(0));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Returns the last wall number before the given parentID and before the given tree.
        /// </summary>
        /// <param name="parentID">the given parent id</param>
        /// <param name="tree">the tree where to look</param>
        /// <returns>The last number</returns>
        private int GetLastWallNumber(int parentID, NCTreeStructW tree)
        {
            try
            {
                // try to find the last wall number in the current model
                int id = this.mPlug.Raltalia.getCurrentBulidSection.Id;
                NCTreeStructW model = this.mPlug.Raltalia.getNCTreeStruct;
                longArrayW befSearch = model.BOUGH_GetTreeIDArray(id, 41010, 41010);
                int biggestNumber = 0;
                if (befSearch != null && befSearch.Count > 0)
                {
                    for (int i = 0; i < befSearch.Count; i++)
                    {
                        int val = TreeHelper.GetAttLong(model, befSearch.ItemVal(i), "WandNr");
                        biggestNumber = Math.Max(biggestNumber, val);
                    }
                }

                if (tree != null)
                {
                    // Numbers are also collected under the nearest bough above parentID, or under
                    // parentID itself if there is none, to catch walls not yet in the model.
                    id = tree.NODE_FindParent(parentID, (int)eObjecttype.otBough);
                    if (id < 0) id = parentID;
                    befSearch = tree.BOUGH_GetTreeIDArray(id, 41010, 41010);
                    if (befSearch != null && befSearch.Count > 0)
                    {
                        for (int i = 0; i < befSearch.Count; i++)
                        {
                            int val = TreeHelper.GetAttLong(tree, befSearch.ItemVal(i), "WandNr");
                            biggestNumber = Math.Max(biggestNumber, val);
                        }
                    }
                }

                return biggestNumber;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // On error 0 is returned, so numbering starts again at 1.
            return 0;
        }

        /// <summary>
        /// Trimme die Wand-Parameter und, stelle die Trimmung im Raltalia-Server dar.
        /// </summary>
        /// <param name="tree">Die Wandparameter liegen im Baumstrukturobjekt, denn wird die Wandparameter zurückgegeben</param>
        /// <param name="wallID">Die Wand-ID-Referenz, die geändert werden muss</param>
        /// <param name="cutPlane">Die Schneidebene, die zum Trimmung benutzt wird</param>
        /// <param name="interPt">der Interpunkt zur Auswahl der Seite</param>
        /// <returns></returns>
        public NCTreeStructW TrimHrbWall(NCTreeStructW tree, int wallID, EqPlane cutPlane, VecXYZ interPt, double distance)
        {
            try
            {
                if (tree == null || cutPlane == null || interPt == null) return null;

                // The cut is made on a plane moved by distance; for a nonzero distance the
                // opposite shift is tested too, and the one lying on the kept side is used.
                EqPlane ownPlane = EqPlane.CloneParallel(cutPlane, distance);
                TimberFinderFromTree finder = new TimberFinderFromTree(tree, this.mPlug);
                double ownThickness = 0, ownWidth = 0;
                double height = 0;
                EqRay axis = finder.GetWallPointsAndParams(wallID, tree, ref height, ref ownThickness, ref ownWidth);
                var interSectionPoint = axis.InterSection(ownPlane);
                if (interSectionPoint == null) return null;
                // The wall part kept is the one on the side of interPt: true when interPt is
                // nearer the axis start.
                bool left = axis.Org.GetDistanceTo(interPt) < axis.NewP2.GetDistanceTo(interPt);
                if (!StaticHelperMethods.IsEqualFour(distance, 0))
                {
                    var secondPoint = axis.InterSection(cutPlane);
                    double disconduit = VecXYZ.GetDistanceXY(axis.Org, interSectionPoint);
                    double my = VecXYZ.GetDistanceXY(axis.Org, secondPoint);

                    var cutPlane2 = EqPlane.CloneParallel(cutPlane, -distance);
                    var teststPoint = axis.InterSection(cutPlane2);
                    VecXYZ teststRefs = VecXYZ.Normalize(axis.Dir);
                    VecXYZ ownteststRef = teststPoint - interSectionPoint;
                    ownteststRef.Normalize();

                    bool towardsDist = StaticHelperMethods.AreTheSamePoints(ownteststRef, teststRefs, true);
                    if (left == true)
                    {
                        if ((towardsDist && distance < 0) || (!towardsDist && distance > 0))
                        {
                            interSectionPoint = teststPoint;
                            ownPlane = cutPlane2;
                        }
                    }
                    else
                    {
                        if ((towardsDist && distance > 0) || (!towardsDist && distance < 0))
                        {
                            interSectionPoint = teststPoint;
                            ownPlane = cutPlane2;
                        }
                    }
                }
                // The final trim plane stands perpendicular to the wall axis through the cut
                // point, whatever the slope of the given plane.
                ownPlane = new EqPlane(interSectionPoint, VecXYZ.Normalize(axis.Dir));

                MCppLink.Matrix43W matrix = tree.NODE_GetMatrix(tree.NODE_GetParentID(wallID, 1));
                // Points are moved into the wall parent's local system, since the new wall node is
                // built there.
                Matrix43 newMat = new Matrix43(Matrix43.InvertW(matrix));
                axis.Org = newMat.MultPoint(axis.Org);
                interSectionPoint = newMat.MultPoint(interSectionPoint);

                if (!tree.NODE_SetAsCurrent(wallID)) return null;
                string wallName = tree.NODE_GetName();

                SawMillCNC saw = new SawMillCNC(tree);
                NCTreeStructW puffer = new NCTreeStructW(tree.GetLastID());

                //luft Aussparung links
                int wallNode = -1;
                EqRay rayCut;
                if (left == false)
                {
                    rayCut = new EqRay(true, axis.Org, interSectionPoint);
                    wallNode = saw.CreateWallWithoutLayer(puffer, 0, wallName, axis.Org, interSectionPoint, height, ownThickness);
                }
                else
                {
                    //luft Aussparung rechts
                    rayCut = new EqRay(true, interSectionPoint, axis.NewP2);
                    wallNode = saw.CreateWallWithoutLayer(puffer, 0, wallName, interSectionPoint, axis.NewP2, height, ownThickness);
                }

                saw.CopyAttributesFromWall(puffer, wallNode, wallID, -1);

                double minWidth = axis.Org.GetDistanceTo(interSectionPoint);
                double neuDist = 0;
                if (left == true)
                {
                    neuDist = minWidth;
                    // When the cut point is not on the axis, the kept part reaches past the start,
                    // so the shift becomes negative and no length is cut.
                    if (!axis.IsPointOn(interSectionPoint, 0.001))
                    {
                        neuDist = -minWidth;
                        minWidth = 0;
                    }
                }
                saw.TrimAndCutWallLayers(puffer, wallNode, minWidth, wallID, left, ownPlane, false);

                VecXYZ planAxis = VecXYZ.Normalize(axis.Dir);
                VecXYZ rayAxis = VecXYZ.Normalize(rayCut.Dir);
                // Openings and corner studs are copied only when the kept piece runs in the same
                // direction as the original axis.
                if (StaticHelperMethods.AreTheSamePoints(planAxis, rayAxis, false))
                {
                    saw.InsertApertures(puffer, wallNode, neuDist, wallID, left);
                    saw.InsertCornerStuds(puffer, wallNode, neuDist, wallID, left, this.mPlug, matrix.Get43());
                }

                // The old wall node is replaced by the trimmed one; the buffer is returned for
                // further use by the caller.
                tree.BOUGH_Replace(wallID, puffer, wallNode);

                return puffer;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Öffnet den Wanddefinitionsdialog aus dem Plugin zur Auswahl der schon definierten Wanddefinitionen.
        /// </summary>
        /// <returns>null wenn kein OK war, sonst das ausgewählte IHrbWall</returns>
        public IHrbWall CallWallDefinitionDlg()
        {
            try
            {
                // The dialog opens only if at least one of the wall commands is available;
                // otherwise null, the same as cancel.
                if (!this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieDoCreateWall) &&
                    !this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieDoCreateWallMiddle) &&
                    !this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieDoCreateWallOuter) &&
                    !this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieCmdEditFromWall)) return null;
                using (SelectDefinitionDlg dlg = new SelectDefinitionDlg(this.mPlug, false, false, false))
                {
                    dlg.ShowDialog();
                    if (dlg.DialogResult != DialogResult.OK) return null;
                    return dlg.mWall;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Öffnet den Wanddefinitionsdialog aus dem Plugin zur Parametrierung der Wandselektierung.
        /// </summary>
        /// <param name="pickedWalls"></param>
        public void InitCmdEditWallDefinitionFromWall(List<int> pickedWalls)
        {
            if (!this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieDoCreateWall) &&
                 !this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieDoCreateWallMiddle) &&
                 !this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieCmdEditFromWall)) return;
            if (pickedWalls != null) this.mPlug.ActiveHrbCommand = new HrbCommands.Edit.CmdEditWallDefintionFromWall(this.mPlug, pickedWalls);
        }

        /// <summary>
        /// Methode liest ein Wand-Objekt aus XML-Dateien und gibt es dem aufrufenden Programm zurück.
        /// </summary>
        /// <param name="wallName">Der Name der Wand</param>
        /// <returns><see cref="IHrbWall">IHrbWall</see> aus XML; null falls die Wand nicht gefunden wird.</returns>
        public IHrbWall GetWallFromXML(string wallName)
        {
            try
            {
                if (wallName == null || wallName == String.Empty) return null;
                return this.mPlug.HRBDefaultVals.LoadXmlWall(wallName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Methode gibt alle Wände (Name- und Typenliste) aus XML-Dateien zurück
        /// </summary>
        /// <returns>alle Wände (Name- und Typenliste) aus XML-Dateien</returns>
        public List<string> GetWallNameListFromXML()
        {
            try
            {
                stringCollection types = new stringCollection();
                stringCollection strCol = this.mPlug.HRBDefaultVals.AllXmlWallNamesAndTypes(ref types);
                List<string> retVal = new List<string>();
                foreach (var item in strCol)
                {
                    retVal.Add(item);
                }
                return retVal;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Die Wände werden der Dach angepasst. Das Ausgangspolygon, das geschnitten wird und evtl. die Aussparungspolygonen, die zu machen sind.
        /// </summary>
        /// <param name="groundPolys">Ausgangspolygon, das geschnitten wird</param>
        /// <param name="surPolys"></param>
        /// <param name="wallID">Die zu behandelnde Wand-ID im Baum</param>
        /// <param name="tree">Der Baum, wo wir uns rum trieben</param>
        /// <param name="cntRaehm">Evtl. die Rähmigkeit der Wand</param>
        /// <param name="borderAbove">Die Überstand der Wand in Richtung Dach</param>
        /// <param name="toRoof">true, die Wand wird zum Dach hin verlängert</param>
        /// <param name="withoutRoof">true, die Walnhöhen werden unabhängig vom Dach gemacht</param>
        public void AdjustWallToRoof(PolygonArrayW groundPolys, List<KeyValue<PolygonW, List<PolygonW>>> surPolys, int wallID, NCTreeStructW tree, int cntRaehm, double borderAbove, double roofDisplace, bool toRoof, bool withoutRoof)
        {
            try
            {
                CmdAdjustWallToRoof adjRoof = new CmdAdjustWallToRoof(this.mPlug, true);
                adjRoof.InitializeMembers(cntRaehm, borderAbove, roofDisplace, toRoof, withoutRoof, false);
                adjRoof.CoordinateTheLayersAdjustment(groundPolys, surPolys, wallID, tree);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Kreiert das Corner-Objekt im Sinne der Wandnamen. Das Kreieren im Sinne der Eckeinstellung aus Defaults.
        /// </summary>
        /// <param name="wallName">Name(Anzahl Riegelndefinition im String) der Wand</param>
        /// <param name="type">Eckentyp, das gesucht wird</param>
        /// <returns>Eckenobjekt, das gefunden wird</returns>
        private CornerParamObject CreateCornerForWallType(string wallName, ConnectionType type)
        {
            try
            {
                CornerParamObject corner = new CornerParamObject();
                corner.mCntW1 = corner.mCntW2 = 3;
                corner.mWallName1 = corner.mWallName2 = wallName;
                corner.mNumber = new int[10, 2];
                corner.mConsist = new bool[10, 2];

                corner.mExtraStud1 = new bool[1];
                corner.mExtraStud2 = new bool[1];
                corner.mExtraStudThick1 = new double[1];
                corner.mExtraStudThick2 = new double[1];
                corner.mExtraStudWidth1 = new double[1];
                corner.mExtraStudWidth2 = new double[1];
                corner.mOffsetX1 = new double[1];
                corner.mOffsetX2 = new double[1];
                corner.mCornerStudWidth1 = new double[1];
                corner.mCornerStudWidth2 = new double[1];

                if (type == ConnectionType.arris) // Grat
                {
                    corner.mConnectionType = ConnectionType.arris;
                    corner.mCornerName = "Grat";
                    corner.mNumber[0, 0] = 1;
                    corner.mNumber[1, 0] = 1;
                    corner.mNumber[2, 0] = 1;

                    corner.mNumber[0, 1] = 1;
                    corner.mNumber[1, 1] = 3;
                    corner.mNumber[2, 1] = 3;

                    corner.mConsist[0, 0] = true;
                    corner.mConsist[1, 0] = false;
                    corner.mConsist[2, 0] = false;

                    corner.mConsist[0, 1] = false;
                    corner.mConsist[1, 1] = false;
                    corner.mConsist[2, 1] = false;

                    corner.mExtraStud1[0] = true;
                    corner.mExtraStud2[0] = false;

                    corner.mCornerStudWidth1[0] = 6;
                    corner.mExtraStudThick1[0] = 6;
                    corner.mExtraStudWidth1[0] = 16;
                    corner.mOffsetX1[0] = 0;

                    corner.mCornerStudWidth2[0] = 6;
                    corner.mExtraStudThick2[0] = 6;
                    corner.mExtraStudWidth2[0] = 16;
                    corner.mOffsetX2[0] = 0;
                }
                else // Kehle
                {
                    corner.mConnectionType = ConnectionType.val;
                    corner.mCornerName = "Kehle";
                    corner.mNumber[0, 0] = 2;
                    corner.mNumber[1, 0] = 3;
                    corner.mNumber[2, 0] = 3;

                    corner.mNumber[0, 1] = 1;
                    corner.mNumber[1, 1] = 2;
                    corner.mNumber[2, 1] = 3;

                    corner.mConsist[0, 0] = false;
                    corner.mConsist[1, 0] = false;
                    corner.mConsist[2, 0] = true;

                    corner.mConsist[0, 1] = false;
                    corner.mConsist[1, 1] = false;
                    corner.mConsist[2, 1] = false;

                    corner.mExtraStud1[0] = true;
                    corner.mExtraStud2[0] = false;

                    corner.mCornerStudWidth1[0] = 6;
                    corner.mExtraStudThick1[0] = 6;
                    corner.mExtraStudWidth1[0] = 16;
                    corner.mOffsetX1[0] = 0;

                    corner.mCornerStudWidth2[0] = 6;
                    corner.mExtraStudThick2[0] = 6;
                    corner.mExtraStudWidth2[0] = 16;
                    corner.mOffsetX2[0] = 0;
                }

                return corner;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        public void ConvertWalls()
        {
            try
            {
                var ccw = new SeldeNia.HrbCommands.Edit.CmdConvertWalls(mPlug);
                ccw.ConvertWalls();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adjust wall to a dormers shape. Cut the wall toward the biggest parent roof and also toward the dormer roof.
        /// </summary>
        /// <param name="dormerRoofID">The id of the dormer to get the layer roofs to cut the wall</param>
        /// <param name="wallID">the id of the wall to cut</param>
        /// <param name="tree">the tree where to find the nodes</param>
        /// <param name="cutOnParentRoof">if true, the wall will be cut on the biggest roof of the caddy containing the dormer</param>
        /// <param name="cutToDormer">if true, the wall will be cut with the dormer layer roofs</param>
        public void AdjustWallToDormer(int dormerRoofID, int wallID, NCTreeStructW tree, bool cutOnParentRoof, bool cutToDormer)
        {
            try
            {
                if (tree == null) return;

                // Get the dormer roof layer from the tree
                longArrayW dormerWallIds = tree.BOUGH_GetTreeIDArray(dormerRoofID, 80399, 80450);
                // Without dormer roof layers (80399 to 80450) there is nothing to cut against, so
                // the wall stays untouched.
                if (dormerWallIds == null || dormerWallIds.Count == 0) return;

                // Find the related caddy of the dormer
                int caddyID = tree.NODE_FindParent(dormerRoofID, (int)eObjecttype.otBuildSect);
                if (caddyID == -1) return;

                // Get all auto layer roofs and the dormer layer of the caddy
                longArrayW roofTrees = tree.BOUGH_GetTreeIDArray(caddyID, 80399, 80450);
                if (roofTrees == null || roofTrees.Count == 0) return;

                // Runs down to index 1 only, so the first roof id is never removed even if it lies
                // under a node of type 80200; removing from the end keeps the lower indices valid
                // while deleting.
                for (int i = roofTrees.Count - 1; i > 0; i--)
                {
                    // Only roofs that have an 80200 parent are removed; the ones without such a
                    // parent are the caddy roofs the wall may be cut against.
                    if (tree.NODE_FindParent(roofTrees.ItemVal(i), 80200) == -1) continue;
                    roofTrees.mArray.RemoveAt(i);
                }

                List<EqPlane> caddyPlanes = new List<EqPlane>();
                List<PolygonW> caddyPolys = new List<PolygonW>();
                for (int i = 0; i < roofTrees.Count && cutOnParentRoof; i++)
                {
                    PolygonW poly = tree.PLATE_GetPolygon(roofTrees.ItemVal(i));
                    if (poly == null) continue;
                    poly.Trans(tree.NODE_GetMatrix(roofTrees.ItemVal(i)));
                    // The plane of each roof is taken from its first three polygon points in world
                    // coordinates, so these points must not lie on one line.
                    caddyPlanes.Add(new EqPlane(new VecXYZ(poly.Item(0)), new VecXYZ(poly.Item(1)), new VecXYZ(poly.Item(2))));
                    caddyPolys.Add(poly);
                }

                List<PolygonW> selPolys = new List<PolygonW>();
                for (int i = 0; i < dormerWallIds.Count && cutToDormer; i++)
                {
                    PolygonW poly = tree.PLATE_GetPolygon(dormerWallIds.ItemVal(i));
                    if (poly == null)
                    {
                        // Dormer parts without a plate polygon are cut with each of their surfaces
                        // instead.
                        tree.NODE_SetAsCurrent(dormerWallIds.ItemVal(i));
                        PolygonArrayW decArr = tree.TETRA_GetSurfaces();
                        // Do not trim the wall toward defective quads.
                        if (decArr != null && decArr.Count != 0)
                        {
                            MCppLink.Matrix43W mat = tree.NODE_GetCurrentMatrix();
                            for (int j = 0; j < decArr.Count; j++)
                            {
                                poly = decArr.Item(j);
                                poly.Trans(mat);
                                selPolys.Add(poly);                                
                            }
                        }
                    }
                    else
                    {
                        poly.Trans(tree.NODE_GetMatrix(dormerWallIds.ItemVal(i)));
                        selPolys.Add(poly);
                    }
                }                

                // Create the polygon with the max count points (also the EqRays will be counted)
                longArrayW hrbIds = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                SawMillCNC saw = new SawMillCNC(tree);
                for (int idx = 0; idx < hrbIds.Count; idx++)
                {
                    EqRay line = GetWallLayerAxis(tree, hrbIds.ItemVal(idx));
                    EqRayW ray = new EqRayW(line.Org.X, line.Org.Y, line.Dir.X, line.Dir.Y);

                    List<EqRay> cutRays = new List<EqRay>();
                    List<EqPlane> selPlanes = new List<EqPlane>();
                    foreach (PolygonW poly in selPolys)
                    {
                        EqRay compRay = GetClippLines(ray, GetZeroPolygon(poly), new VecXYZ(line.Org.X, line.Org.Y, 0),
                            new VecXYZ(line.Org.X + line.Dir.X, line.Org.Y + line.Dir.Y, 0));
                        if (compRay == null) continue;

                        selPlanes.Add(new EqPlane(new VecXYZ(poly.Item(0)), new VecXYZ(poly.Item(1)), new VecXYZ(poly.Item(2))));
                        cutRays.Add(compRay);
                    }
                    // Sort the rays in the right order
                    BubbleSort.Sort(cutRays, selPlanes, new VecXYZ(line.Org.X, line.Org.Y, 0));

                    List<VecXYZ> pts = new List<VecXYZ>();
                    for (int j = 0; j < cutRays.Count; j++)
                    {
                        pts.Add(EqPlane.GetPointProjectionVertical(selPlanes[j], cutRays[j].Org));
                        if (j == (cutRays.Count - 1)) pts.Add(EqPlane.GetPointProjectionVertical(selPlanes[j], cutRays[j].NewP2));
                    }

                    if (!cutToDormer)
                    {
                        PolygonW wallPoly = tree.PLATE_GetPolygon(hrbIds.ItemVal(idx));
                        double height = wallPoly.Get_Ymax() - wallPoly.Get_Ymin();
                        VecXYZ org = line.NewP1;
                        org.Z += height;
                        pts.Add(org);
                        org = line.NewP2;
                        org.Z += height;
                        pts.Add(org);
                    }

                    // Points closer than 0.001 to an earlier one are dropped so the new outline
                    // has no zero length edges.
                    for (int i = 0; i < pts.Count - 1; i++)
                    {
                        int idx2 = i + 1;
                        for (; idx2 < pts.Count; idx2++)
                            if (pts[i].GetDistanceTo(pts[idx2]) < 0.001)
                            {
                                pts.RemoveAt(idx2);
                                idx2--;
                            }
                    }

                    List<EqRay> caddysSelRays = new List<EqRay>();
                    List<PolygonW> caddySelPolys = new List<PolygonW>();
                    List<EqPlane> caddySelPlanes = new List<EqPlane>();
                    // Sort out the same caddy dependencies
                    for (int i = 0; i < caddyPlanes.Count; i++)
                    {
                        EqRay caddyComp = new EqRay(true, EqPlane.GetPointProjectionVertical(caddyPlanes[i], line.Org), EqPlane.GetPointProjectionVertical(caddyPlanes[i], line.NewP2));
                        if (caddysSelRays.Count != 0)
                        {
                            bool contCurr = false;
                            foreach (var compRay in caddysSelRays)
                            {
                                // Roofs giving the same projected start point as one already taken
                                // are skipped as duplicates.
                                if (compRay.Org.GetDistanceTo(caddyComp.Org) >= 0.0001) continue;
                                contCurr = true;
                                break;
                            }
                            if (contCurr) continue;
                        }
                        caddySelPolys.Add(caddyPolys[i]);
                        caddySelPlanes.Add(caddyPlanes[i]);
                        caddysSelRays.Add(caddyComp);
                    }


                    double diffMove = 0;
                    // If there the dormer will be cutted to related caddy dependencies,
                    // do not move the cutted wall inside the tree. If not, move the wall to the top
                    if (!cutOnParentRoof) caddysSelRays.Add(line);

                    List<VecXYZ> caddyCutPts = new List<VecXYZ>();
                    if (caddysSelRays.Count > 1)
                    {
                        // if the layers to cutting toward are lying at least approximately in an xy-plane
                        if (Math.Abs(caddysSelRays[0].Dir.Z) < 0.00001)
                        {
                            MCppLink.EqRayArrayW rays = new EqRayArrayW();
                            rays.Add(ray);
                            int chosenCaddy = 0;
                            foreach (var caddpoly in caddySelPolys)
                            {
                                // Make all points of the caddy zero, to avoid that the highest and unimportant roof is cutted. 
                                // Note that caddys are related to their 2d-shape
                                for (int j = 0; j < caddpoly.Count; j++)
                                    caddpoly.Item(j).Z = 0;

                                MCppLink.EqRayArrayW cutRay = MCppLink.PolygonW.ClippLines(rays, caddpoly, new PolygonArrayW(), 1.0);
                                if (cutRay != null && cutRay.Count != 0)
                                {
                                    break;
                                }
                                chosenCaddy++;
                            }
                            // If no caddy polygon meets the wall, chosenCaddy ends at the polygon
                            // count; when that is past the ray list the first ray is used.
                            if (chosenCaddy >= caddysSelRays.Count) chosenCaddy = 0;
                            caddyCutPts.Add(caddysSelRays[chosenCaddy].Org);
                            caddyCutPts.Add(caddysSelRays[chosenCaddy].NewP2);
                        }
                        else
                        {
                            // Check, if the given values are connectable to the next point. 
                            // When not, just choose the shortest dimension and trim the value to it.
                            // Maybe the dormer shape has discrepancies
                            if (caddysSelRays[0].Dir.Z > 0)
                            {
                                bool succeeded = true;
                                caddyCutPts.Add(caddysSelRays[0].Org);
                                // Adjacent roof rays are joined at their intersections; when one
                                // does not lie on its ray, only the shorter side ray is kept.
                                for (int j = 1; j < caddysSelRays.Count; j++)
                                {                                    
                                    var intersectPoint = EqRay.InterSectionTwoRays(caddysSelRays[j], caddysSelRays[j - 1]);
                                    if (intersectPoint != null && VecXYZ.IsPointOnLine(intersectPoint, caddysSelRays[j].Org, caddysSelRays[j].NewP2, 0.001))
                                    {
                                        caddyCutPts.Add(intersectPoint);
                                    }
                                    else
                                    {
                                        caddyCutPts.Clear();
                                        if (VecXYZ.GetDistanceXY(caddysSelRays[j].Org, intersectPoint) > VecXYZ.GetDistanceXY(caddysSelRays[j].NewP2, intersectPoint))
                                        {
                                            caddyCutPts.Add(caddysSelRays[j - 1].Org);
                                            caddyCutPts.Add(caddysSelRays[j - 1].NewP2);
                                        }
                                        else
                                        {
                                            caddyCutPts.Add(caddysSelRays[j].Org);
                                            caddyCutPts.Add(caddysSelRays[j].NewP2);
                                        }
                                        succeeded = false;
                                        break;
                                    }
                                }
                                if (succeeded) caddyCutPts.Add(caddysSelRays[caddysSelRays.Count - 1].NewP2);
                            }
                            else
                            {
                                bool succeeded = true;
                                caddyCutPts.Add(caddysSelRays[caddysSelRays.Count - 1].Org);
                                for (int j = 1; j < caddysSelRays.Count; j++)
                                {
                                    var intersectPoint = EqRay.InterSectionTwoRays(caddysSelRays[j], caddysSelRays[j - 1]);
                                    if (intersectPoint != null && VecXYZ.IsPointOnLine(intersectPoint, caddysSelRays[j].Org, caddysSelRays[j].NewP2, 0.001))
                                    {
                                        caddyCutPts.Add(intersectPoint);
                                    }
                                    else
                                    {
                                        caddyCutPts.Clear();
                                        if (VecXYZ.GetDistanceXY(caddysSelRays[j].Org, intersectPoint) > VecXYZ.GetDistanceXY(caddysSelRays[j].NewP2, intersectPoint))
                                        {
                                            caddyCutPts.Add(caddysSelRays[j].Org);
                                            caddyCutPts.Add(caddysSelRays[j].NewP2);
                                        }
                                        else
                                        {
                                            caddyCutPts.Add(caddysSelRays[j - 1].Org);
                                            caddyCutPts.Add(caddysSelRays[j - 1].NewP2);
                                        }
                                        succeeded = false;
                                        break;
                                    }
                                }
                                if (succeeded) caddyCutPts.Add(caddysSelRays[0].NewP2);
                            }
                        }
                    }
                    else
                    {
                        caddyCutPts.Add(caddysSelRays[0].Org);
                        caddyCutPts.Add(caddysSelRays[0].NewP2);
                    }

                    if (!cutToDormer)
                    {
                        EqRay ownAxis = null;
                        // With a sloped upper edge the outline end is moved to where it meets the
                        // base height; diffMove keeps that shift so the node can be moved by half
                        // of it.
                        if (!StaticHelperMethods.IsEqualTwo(caddyCutPts[0].Z, caddyCutPts[1].Z))
                        {
                            if (caddyCutPts[0].Z > caddyCutPts[1].Z) ownAxis = new EqRay(true, caddyCutPts[0], caddyCutPts[1]);
                            else ownAxis = new EqRay(true, caddyCutPts[caddyCutPts.Count - 2], caddyCutPts[caddyCutPts.Count - 1]);

                            VecXYZ myIntSect = ownAxis.InterSection(new EqPlane(pts[0], new VecXYZ(0, 0, 1)));

                            if (ownAxis.Dir.Z < 0)
                            {
                                diffMove = VecXYZ.GetDistanceXY(myIntSect, ownAxis.Org);
                                caddyCutPts[0] = new VecXYZ(myIntSect);
                                pts[0] = myIntSect;
                            }
                            else
                            {
                                diffMove = -VecXYZ.GetDistanceXY(myIntSect, caddyCutPts[caddyCutPts.Count - 1]);
                                caddyCutPts[caddyCutPts.Count - 1] = new VecXYZ(myIntSect);
                                pts[pts.Count - 1] = myIntSect;
                            }
                        }
                    }

                    PolygonW newPoly = new PolygonW();
                    // Remove identical beginnings and ends, due to they will be added to the polygon
                    // Only touch the endpoints, to avoid some other inconcitencies
                    if (caddyCutPts[0].GetDistanceTo(pts[0]) < 0.001) caddyCutPts.RemoveAt(0);
                    if (caddyCutPts[caddyCutPts.Count - 1].GetDistanceTo(pts[pts.Count - 1]) < 0.001) caddyCutPts.RemoveAt(caddyCutPts.Count - 1);
                    newPoly.Add(pts[0].convertPolyPoint());
                    foreach (var pt in caddyCutPts)
                        newPoly.Add(pt.convertPolyPoint());
                    // The lower points are added in reverse so the outline runs round without
                    // crossing; index 0 is not added again.
                    for (int j = pts.Count - 1; j != 0; j--)
                        newPoly.Add(pts[j].convertPolyPoint());

                    tree.NODE_SetAsCurrent(hrbIds.ItemVal(idx));
                    newPoly.Transform2D(Matrix43.InvertW(tree.PLATE_GetMatrix(-1)));
                    int machNr = tree.NODE_GetMachineNumber();
                    // Layers of type 40007 get their height parameter from the new outline and are
                    // re-centred below by the outline height and half the shift.
                    if (machNr == 40007)
                    {
                        tree.NODE_ParameterSet(-1, 2, newPoly.Get_Ymax() - newPoly.Get_Ymin());
                        newPoly.Flag = 1;
                    }
                    StaticHelperMethods.AnalysePolygonEdges(newPoly, false, true);
                    tree.PLATE_SetPolygon(hrbIds.ItemVal(idx), newPoly);

                    if (machNr == 40007)
                    {
                        double orgHeigth = TreeHelper.GetNodeHeight(tree, hrbIds.ItemVal(idx));
                        double polyHeight = newPoly.Get_Ymax() - newPoly.Get_Ymin();
                        polyHeight *= 0.5;
                        polyHeight = newPoly.Get_Ymax() - polyHeight;
                        tree.NODE_LocalMoveBough(hrbIds.ItemVal(idx), true, diffMove * 0.5, 0, polyHeight - orgHeigth * 0.5);
                    }

                    if (machNr == 40001)
                    {
                        longArrayW oughtSearch = new longArrayW();
                        oughtSearch.Add(10121);
                        oughtSearch.Add(10124);
                        longArrayW apertures = tree.BOUGH_GetTreeIDArray(hrbIds.ItemVal(idx), oughtSearch);
                       
                        // Search for apertures and cut some sections
                        if (apertures == null || apertures.Count == 0) continue;

                        List<EqRay> sideSurfaces = StaticHelperMethods.MakeRayListFromPolygon(tree, hrbIds.ItemVal(idx));
                        List<EqPlane> sidePlanes = StaticHelperMethods.GetPlaneListAboutEqrays(sideSurfaces);

                        int cnt = TreeHelper.GetAttLong(tree, hrbIds.ItemVal(idx), "AnzahlRaehm");
                        double raehmHeight = TreeHelper.GetAttDouble(tree, hrbIds.ItemVal(idx), "HoeheRaehm");
                        double realHeight = StaticHelperMethods.GetSillsHeightFromString(TreeHelper.GetAttString(tree, hrbIds.ItemVal(idx), "Sills"));
                        for (int i = 0; i < apertures.Count; i++)
                        {
                            FormularCut ownForm = new FormularCut(tree, apertures.ItemVal(i), ePageTypes.ptTimberPlacing);
                            EqRay axis = ownForm.GetAxis();
                            for (int j = 0; j < sidePlanes.Count; j++)
                            {
                                // Only side planes tagged 2 are used to cut openings.
                                if ((int)sidePlanes[j].Tag != 2) continue;
                                
                                VecXYZ interSec = axis.InterSection(sidePlanes[j]);
                                if (interSec == null) continue;
                                VecXYZ closestPoint = EqRay.SounderPoint(sideSurfaces[j], interSec);
                                if (!sideSurfaces[j].IsPointOn(closestPoint)) continue;

                                saw.PlaceCut(apertures.ItemVal(i), axis.NewP2.convertW(), sidePlanes[j], null, -cnt * raehmHeight, false);
                                break;
                            }

                            for (int j = 0; j < caddySelPlanes.Count; j++)
                            {
                                VecXYZ interSec = axis.InterSection(caddySelPlanes[j]);
                                if (interSec == null) continue;
                                VecXYZ closestPoint = EqRay.SounderPoint(caddysSelRays[j], interSec);
                                if (!caddysSelRays[j].IsPointOn(closestPoint)) continue;

                                saw.PlaceCut(apertures.ItemVal(i), axis.Org.convertW(), caddySelPlanes[j], null, -realHeight, false);
                                break;
                            }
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
        /// Get the axis of the wall layer node.
        /// </summary>
        /// <param name="tree">the tree object with the node</param>
        /// <param name="layerID">the id of the node with the wall layer in question</param>
        /// <returns>the ray with the starting and endpoint of the wall layer</returns>
        private EqRay GetWallLayerAxis(NCTreeStructW tree, int layerID)
        {
            try
            {
                FormularCut ownForm = new FormularCut(tree, layerID, ePageTypes.ptTimberPlacing);

                EqRay axis;
                // Type 40007 layers take the axis at the lower corner of the section; others take
                // the axis at half depth moved on by half its length.
                if (tree.NODE_GetMachineNumber(layerID) == 40007)
                    axis = ownForm.GetAxis(-ownForm.sizeY * 0.5, -ownForm.sizeZ * 0.5);
                else
                {
                    axis = ownForm.GetAxis(0, ownForm.sizeZ * 0.5);
                    axis.Org += axis.Dir * 0.5;
                }
                return axis;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        private EqRay GetClippLines(EqRayW line, PolygonW poly, VecXYZ startPt, VecXYZ endPt)
        {
            try
            {
                EqRayArrayW rays = new EqRayArrayW();
                rays.Add(line);
                rays = PolygonW.ClippLines(rays, poly, new PolygonArrayW(), 1);
                if (rays == null || rays.Count == 0) return null;
                
                EqRay outRay = new EqRay(rays.Item(0).OrgX, rays.Item(0).OrgY, rays.Item(0).DirX, rays.Item(0).DirY);
                double newPX = outRay.Org.X + outRay.Dir.X;
                double newPY = outRay.Org.Y + outRay.Dir.Y;
                VecXYZ newPoint = outRay.NewP2;

                // The clipped piece is dropped if neither it and the wall axis overlap at any end;
                // otherwise its ends are pulled onto the axis.
                if (!EqRay.IsPointOnLine(outRay.Org, startPt, endPt, 0.01) && !EqRay.IsPointOnLine(newPoint, startPt, endPt, 0.01) &&
                    !EqRay.IsPointOnLine(startPt, outRay.Org, newPoint, 0.01) && !EqRay.IsPointOnLine(endPt, outRay.Org, newPoint, 0.01))
                    return null;
                if (!EqRay.IsPointOnLine(outRay.Org, startPt, endPt, 0.01))
                {
                    outRay.Org.X = startPt.X;
                    outRay.Org.Y = startPt.Y;
                }
                if (!EqRay.IsPointOnLine(new VecXYZ(newPX, newPY, 0), startPt, endPt, 0.01))
                {
                    outRay.Dir.X = endPt.X - outRay.Org.X;
                    outRay.Dir.Y = endPt.Y - outRay.Org.Y;
                }
                else
                {
                    outRay.Dir.X = newPX - outRay.Org.X;
                    outRay.Dir.Y = newPY - outRay.Org.Y;
                }
                return outRay;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        private PolygonW GetZeroPolygon(PolygonW src)
        {
            try
            {
                PolygonW retVal = new PolygonW();
                for (int i = 0; i < src.Count; i++)
                {
                    retVal.Add(new PolyPointW(src.Item(i).X, src.Item(i).Y, 0));
                }
                return retVal;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                // On error the original polygon is returned, still with its Z values.
                return src;
            }
        }

        /// <summary>
        /// Create a HRB-Wall from the tree.
        /// </summary>
        /// <param name="wallID">the id of the tafelwerk</param>
        /// <param name="withApertures">included the apertures to the wall definition</param>
        /// <returns>the wallparameter</returns>
        public IHrbWall GetWallFromTree(int wallID, bool withApertures)
        {
            try
            {
                TimberFinderFromTree tt = new TimberFinderFromTree(this.mPlug.Raltalia.getNCTreeStruct, this.mPlug);
                return tt.GetHRBWallFromTree(wallID, this.mPlug.Raltalia.getNCTreeStruct, withApertures, true, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Edit an aperture to a plug socket.
        /// </summary>
        /// <param name="plugID">the id of the inserted plug node</param>
        public void StartEditPlugSocket(int plugID)
        {
            try
            {
                if (!this.mPlug.mSounder.IsSoundAvailable((short)soundplayerHRBCmds.ieDoCreateWallMiddle)) return;
                // The dialog works on the attribute set above the plug node, not on the plug node
                // itself.
                plugID = this.mPlug.Raltalia.getNCTreeStruct.NODE_FindParent(plugID, (int)eObjecttype.otAttSetNode);
                InsertPlugSocketDlg dlg = new InsertPlugSocketDlg(this.mPlug, plugID, "");
                dlg.ShowDialog();
                // After the dialog closes the helper boxes and runnings of the plugin are cleared
                // and redrawn.
                this.mPlug.Raltalia.ClearBoxesFromPlugin();
                this.mPlug.Raltalia.ClearRunningsFromPlugin();
                this.mPlug.Raltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
