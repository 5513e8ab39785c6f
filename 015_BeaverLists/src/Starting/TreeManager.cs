/*
 * Reads a project node tree to collect node IDs and to work out quantities for checklists. The
 * quantities are wall, layer and cover areas, aperture areas, flashing lengths, insulation
 * volumes, the building ground area and the outer-wall perimeter; attribute and parameter readers
 * and rounding helpers sit beside them. The tree works through a current-node cursor: most calls
 * first move it with NODE_SetAsCurrent and then read the current node. Any helper such as
 * GetNodeParaDbl also moves the cursor, so code must set the node again before it reads the
 * current node. The aperture-ID finders feed the area methods, and the insulation methods combine
 * layer polygons, timber pillar nodes and aperture polygons. Failures are logged through ListError
 * or Globals and turned into sentinel values (null, 0, -1, -999, -1e16). Methods that read
 * aperture interfaces, visibility or area thresholds need the constructor that takes a
 * ListProjekt.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverLists.CommonList;
using VelveRix;
using IHrbWall = VelveRix.IHrbWall;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BeaverLists.Starting
{
    /// <summary>
    /// Die Klasse verwaltet den Baum, aus dem die Checkliste zusammen gestellt wird
    /// </summary>
    public class TreeManager
    {
        /// <summary>
        /// Hier befindet sich der Zugriff auf den Baum NCTreeStruct - hier ist das Handling verbesser
        /// </summary>
        private MCppLink.NCTreeStructW mOriginalTree;

        /// <summary>
        /// Project the manager was built from. Aperture interfaces (mGetAperture), the visibility
        /// switch, mHIsActiv and the minimum subtract area mdMinusOpenAreaHRB all come through it.
        /// It stays null after the tree-only constructor.
        /// </summary>
        private ListProjekt mParentProj;
        private ListDefaults mDefs;
        /// <summary>
        /// Supplies the node names for the keys "Door" and "Win". The aperture filters compare
        /// these names with nodes of machine number 30001.
        /// </summary>
        private ListsStringManager mStrMan;
        /// <summary>
        /// Becomes true only when the project constructor receives a non-null project, so callers
        /// can check it before using project-dependent methods.
        /// </summary>
        public bool mbIsInit = false;

        /// <summary>
        /// Erzeugen des Managers passend zum Projekt
        /// </summary>
        /// <param name="parentPro"></param>
        public TreeManager(ListProjekt parentPro)
        {
            // With a null project all fields keep their defaults, including a null tree, and
            // mbIsInit stays false.
            if (parentPro != null)
            {
                mbIsInit = true;
                mParentProj = parentPro;
                mOriginalTree = parentPro.TheTree;
                mDefs = parentPro.ProjDefaults;
                mStrMan = parentPro.StringMan;
            }
        }

        /// <summary>
        /// Erzeugen dieses Managers besonders geeignet für Formelteile
        /// </summary>
        /// <param name="projectTree"></param>
        public TreeManager(MCppLink.NCTreeStructW projectTree)
        {
            // This constructor leaves mParentProj and mDefs null and mbIsInit false, so only the
            // methods that touch nothing but the tree and the string manager are usable
            // afterwards.
            this.mOriginalTree = projectTree;
            this.mStrMan = new ListsStringManager();
        }

        /// <summary>
        /// Zugriff auf den Hauptbaum
        /// </summary>
        public MCppLink.NCTreeStructW NC_OriginalTree
        {
            get { return mOriginalTree; }
        }

        /// <summary>
        /// Name des Knotens zurückgeben
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public string Node_GetName(int nodeID)
        {
            // A node ID the tree cannot select yields an empty string rather than null.
            if (!this.mOriginalTree.NODE_SetAsCurrent(nodeID))
            {
                return string.Empty;
            }

            return this.mOriginalTree.NODE_GetName();
        }

        /// <summary>
        /// Öffnungen liegen entweder direkt im Layer 1 oder
        /// (bei Innenwänden zum Teil weiter innen (Schacht, Trennwand))
        /// in dem nicht unterstützten 2.Layer
        /// d.h. es wird nur der 1.Layer als gültig erkannt
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        internal MCppLink.longArrayW FindApertureIDsFrom_1stLayer(int nodeID)
        {
            try
            {
                // Guard chain: select the node, take its client at index 0, select that client,
                // and require wall layer number 1. Any failed step returns null, while an
                // exception returns an empty array, so callers must handle both.
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                if (!tree.NODE_SetAsCurrent(nodeID))
                {
                    return null;
                }

                // NODE_ClientSetAsCurrent returns the ID of the client at index 0. That client is
                // then selected by ID on the next line, because the layer-number query reads the
                // current node.
                int id = tree.NODE_ClientSetAsCurrent(0);
                if (!tree.NODE_SetAsCurrent(id))
                {
                    return null;
                }
                int wallLayerNum = tree.NODE_GetWallLayerNumber();
                if (wallLayerNum != 1)
                {
                    // Abbruch falls wir nicht im 1.Layer sind
                    // Projektion von Öffnungen muss korriegiert werden
                    return null;
                }

                // The search runs below the first-layer client, not below nodeID itself, so
                // machine-30001 nodes in other layers are not returned.
                return tree.BOUGH_GetTreeIDArray(id,
                                                 30001,
                                                 30001);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return new MCppLink.longArrayW();
            }

        }



        /// <summary>
        /// Finde alle Öffnungen, die in einer Wand sind
        /// Door, Win, Open --- 4005
        /// </summary>
        /// <returns></returns>
        internal intCollection FindApertureIDsFromWall(int wallID)
        {
            try
            {
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                if (!tree.NODE_SetAsCurrent(wallID))
                {
                    return null;
                }

                // Two search passes. Machine 30001 nodes anywhere below the wall switch to the
                // first-layer search; only when there are none is the wall searched for 30002 and
                // 30003 nodes.
                bool isFilled = false;
                MCppLink.longArrayW machFilter = new MCppLink.longArrayW();
                machFilter.Add(30001);
                MCppLink.longArrayW idArray = tree.BOUGH_GetTreeIDArray(wallID, machFilter);
                if (idArray != null && idArray.Count > 0)
                {
                    isFilled = true;
                    // The first-layer result replaces idArray. If that search returns null because
                    // the first client is not layer 1, the method returns null, and the
                    // 30002/30003 pass is skipped since isFilled is already true.
                    idArray = FindApertureIDsFrom_1stLayer(wallID);
                }

                // Example: a wall holding only 30002 windows yields an empty first pass, so this
                // branch collects them together with any 30003 nodes.
                if (!isFilled)
                {
                    machFilter = new MCppLink.longArrayW();
                    machFilter.Add(30002);
                    machFilter.Add(30003);

                    idArray = tree.BOUGH_GetTreeIDArray(wallID, machFilter);
                }

                // No hits gives null rather than an empty collection; callers such as
                // ComputeInsulationAndVolumeFromLayer test for null.
                if (idArray == null || idArray.Count < 1)
                {
                    return null;
                }

                intCollection result = new intCollection(idArray);
                return result;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Wenn es sich bei offenen Wandscheiben um Vliesfassaden handelt,
        /// werden die OpenIDs in diesem Wall-Layer themen bezogen gesammelt
        /// </summary>
        /// <param name="layerID"></param>
        /// <returns></returns>
        internal intCollection FindNewOpenIDsFromLayer(int layerID)
        {
            try
            {
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                if (!tree.NODE_SetAsCurrent(layerID))
                {
                    return null;
                }
                // Only machine number 4005 is collected, searched below the given layer node; an
                // empty hit list returns null.
                MCppLink.longArrayW machFilter = new MCppLink.longArrayW();
                machFilter.Add(4005);
                MCppLink.longArrayW idArray = tree.BOUGH_GetTreeIDArray(layerID, machFilter);
                if (idArray == null || idArray.Count < 1)
                {
                    return null;
                }

                intCollection result = new intCollection(idArray);
                return result;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Filtern eines 1-ebeligen Arrys im Baum
        /// Die übergebenen Layer sind nacheinander zu behandeln, zwecks Sortierung
        /// Es wird jeweils die Gesamtzahl im Baum gesucht
        /// </summary>
        /// <param name="LayerIDs"></param>
        /// <param name="machineFilter"></param>
        /// <returns></returns>
        internal intCollection treeIDsFromLayers(intCollection LayerIDs, MCppLink.longArrayW machineFilter)
        {
            // result is created before the try block, so every early exit and the catch hand back
            // the same possibly partly filled collection, never null.
            intCollection result = new intCollection();
            try
            {
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                // An empty filter, empty layer list or missing tree returns an empty collection
                // without touching the tree.
                if (machineFilter == null || machineFilter.Count < 1 ||
                    LayerIDs == null || LayerIDs.Count < 1 || tree == null)
                {
                    return result;
                }
                // The whole tree below root node 0 is searched once with the machine filter; each
                // layer number is then matched against this single list.
                if (!tree.NODE_SetAsCurrent(0))
                {
                    return result;
                }
                MCppLink.longArrayW treeIdArray = tree.BOUGH_GetTreeIDArray(0, machineFilter);
                if (treeIdArray == null || treeIdArray.Count < 1)
                {
                    return result;
                }

                // The outer loop walks the requested layer numbers in their given order and the
                // inner loop walks all matching nodes, so the result is grouped by layer in
                // request order. A layer number listed twice adds its IDs twice.
                int layNum = -1;
                foreach (intObj iObj in LayerIDs)
                {
                    // LayerIDs holds layer numbers, compared with NODE_GetLayerNumber below, not
                    // node IDs.
                    layNum = iObj.mVal;
                    for (int i = 0; i < treeIdArray.Count; i++)
                    {
                        int id = treeIdArray.ItemVal(i);
                        if (tree.NODE_SetAsCurrent(id))
                        {
                            // For a node of machine 70005 the layer number is taken from its
                            // parent. The node's own ID is still what is added to the result.
                            if (tree.NODE_GetMachineNumber() == 70005)
                            {
                                // Geprüft wird die Schließschicht der Wand
                                // Daher auf dessen Wand springen
                                int wallId = tree.NODE_GetParentID();
                                if (!tree.NODE_SetAsCurrent(wallId))
                                {
                                    // If the parent cannot be selected, the node is skipped rather
                                    // than tested against its own layer number.
                                    continue;
                                }
                            }

                            if (layNum == tree.NODE_GetLayerNumber())
                            {
                                result.Add(id);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return result;
            }
        }

        /// <summary>
        /// Filter von Bought-Level im Haupt-Layer-Baum 
        /// </summary>
        /// <param name="bSecIDs"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public intCollection treeIDsFromBuildingSections(intCollection bSecIDs, MCppLink.longArrayW filter)
        {
            // There is no try block here: a null bSecIDs or an exception from bough_getTreeIDArray
            // reaches the caller.
            intCollection result = new intCollection();
            foreach (intObj layerId in bSecIDs)
            {
                // Each building-section ID is searched with the same filter. The IDs are merged in
                // first-seen order, and a checkID is added only when result.FindVal returns zero
                // or less for it.
                List<int> idS = bough_getTreeIDArray(layerId.mVal, filter);
                foreach (int checkID in idS)
                {
                    if (result.FindVal(checkID) <= 0)
                    {
                        result.Add(checkID);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// minusArea gibt die Wandfläche zurück, die wegen der Öffnung zu
        /// entfernen ist.
        /// </summary>
        /// <param name="Typ"></param>
        /// <param name="apertIDs"></param>
        /// <param name="flashing"></param>
        /// <param name="minusArea"></param>
        /// <returns></returns>
        public double GetAreasFromApertures(eApertTyp Typ, intCollection apertIDs, ref double flashing, ref double minusArea)
        {
            try
            {
                // Returns the total aperture area of one kind. flashing is overwritten with this
                // call's sum, while minusArea is only increased, so callers can accumulate minus
                // areas over several calls but must read flashing after each.
                double mainResult = 0d;
                // apertIDs must not be null: apertIDs.Count throws and the catch returns 0.
                if (apertIDs.Count < 1)
                {
                    return mainResult;
                }
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                if (!tree.NODE_SetAsCurrent(0))
                {
                    return mainResult;
                }
                // The name filter for machine-30001 nodes starts as the "Door" string. Typ with
                // value 0 switches it to "Win", and every other value keeps "Door".
                string searchName = this.mStrMan.FindStringByKey("Door");
                if (Typ == 0)
                {
                    searchName = this.mStrMan.FindStringByKey("Win");
                }
                // First pass: select each ID and keep those matching Typ. Non-30001 nodes are
                // matched by machine number (door 30003, window 30002, open 4005) and 30001 nodes
                // by exact name equality with searchName.
                intCollection pickedIDs = new intCollection();
                foreach (intObj iObj in apertIDs)
                {
                    int id = iObj.mVal;
                    if (tree.NODE_SetAsCurrent(id))
                    {
                        // IDs that cannot be selected are skipped without a log entry.
                        int machNo = tree.NODE_GetMachineNumber();
                        if (machNo != 30001)
                        {
                            // Alles damit ich nicht einen Test stricken muss
                            switch (Typ)
                            {
                                case eApertTyp.door:
                                    if (machNo == 30003)
                                    {
                                        pickedIDs.Add(id);
                                    }
                                    break;
                                case eApertTyp.win:
                                    if (machNo == 30002)
                                    {
                                        pickedIDs.Add(id);
                                    }
                                    break;
                                case eApertTyp.open:
                                    if (machNo == 4005)
                                    {
                                        pickedIDs.Add(id);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // 30001 ist auch reine Boleche möglich
                            // Nicht alle dürfen dabei sein, denn z.B.
                            // Fensterbänke oder Türstürze und Bretter.
                            if (machNo == 30001)
                            {
                                string name = tree.NODE_GetName();
                                if (name == searchName)
                                {
                                    pickedIDs.Add(id);
                                }
                            }
                        }
                    }
                }
                // Second pass: sum areas of the picked IDs. The open branch measures round
                // openings found through their parent layer; every other Typ clips aperture
                // polygons against one layer polygon.
                double result = 0d;
                double flashResult = 0d;
                // In the open branch flashResult is never increased, so flashing is set to 0 for
                // open apertures.
                if (Typ == eApertTyp.open)
                {
                    foreach (intObj iObj in pickedIDs)
                    {
                        double apDiam = tree.NODE_ParameterGet(iObj.mVal, "D").dVal;
                        double apHZ = tree.NODE_ParameterGet(iObj.mVal, "HZ").dVal;
                        // An opening is measured only when D is 0 or D is not smaller than HZ.
                        // Example: D 100, HZ 80 passes; D 60, HZ 120 is skipped.
                        if (apDiam == 0 || !(apDiam < apHZ))
                        {
                            // Pooling bei Rundbogen ermitteln
                            // Joint-ID suchen
                            int isJointHRB = tree.NODE_GetJointID(iObj.mVal);
                            // Openings with a joint ID above 0 are skipped.
                            if (isJointHRB <= 0)
                            {
                                // Builds the filter 40000 to 40008 (nine numbers; the loop bound
                                // 40009 is exclusive) to find the nearest parent layer of the
                                // opening.
                                MCppLink.longArrayW decLays = new MCppLink.longArrayW();
                                for (int idecLay = 40000; idecLay < 40009; ++idecLay)
                                {
                                    decLays.Add(idecLay);
                                }
                                int declay = tree.NODE_FindParent(iObj.mVal, decLays);
                                int decType = tree.NODE_GetMachineNumber(declay);
                                // Only parents of machine 40008 or 40007 lead to an area; openings
                                // under other parent types add nothing.
                                if (decType == 40008 || decType == 40007)
                                {
                                    MCppLink.PolygonW poly = tree.PLATE_GetPolygon(declay);

                                    // Luecke bei Hintermauerung prüfen
                                    tree.NODE_SetAsCurrent(iObj.mVal);
                                    // The opening is selected again because the parent lookups
                                    // above may have moved the cursor, and NODE_AttribGet reads
                                    // the current node. An existing "AperCount" attribute excludes
                                    // the opening.
                                    MCppLink.AttributeW decAtt = tree.NODE_AttribGet("AperCount");
                                    if (decAtt == null)
                                    {
                                        // The plate polygon of the opening is used when there is
                                        // one; otherwise a circle of diameter D is approximated
                                        // below.
                                        MCppLink.PolygonW closePoly = tree.PLATE_GetPolygon(iObj.mVal);
                                        if (closePoly == null)
                                        {
                                            // Ersatzversuch, besonders für Pooling von Gauben
                                            // Naeherung durch 16Eck
                                            double decMaxH = tree.NODE_ParameterGet("D").dVal;
                                            closePoly = new MCppLink.PolygonW();
                                            // Step search: starting at 30 degrees, the step drops
                                            // by 1 until sin(step)·rad is at most 15. Example D
                                            // 100, rad 50: sin 17° · 50 ≈ 14.6 stops at 17. Then
                                            // countSteps = (int)(90/17) = 5 and the step becomes
                                            // 90/5 = 18.
                                            double rad = decMaxH * 0.5;
                                            double stackStep = 30.0;
                                            double yCur = Math.Sin(stackStep / (180.0) * Math.PI) * rad;
                                            while (yCur > 15.0)
                                            {
                                                stackStep = stackStep - 1.0;
                                                yCur = Math.Sin(stackStep / (180.0) * Math.PI) * rad;
                                            }
                                            // At least three steps per quarter. Example D 20, rad
                                            // 10: sin 30° · 10 = 5 needs no reduction,
                                            // (int)(90/30) = 3, and the step stays 30.
                                            int countSteps = (int)(90.0 / stackStep);
                                            if (countSteps < 3)
                                            {
                                                countSteps = 3;
                                            }

                                            stackStep = 90.0 / countSteps;
                                            double tmpStep = stackStep;
                                            List<VecXYZ> arcPoints = new List<VecXYZ>();
                                            // Collects the quarter-arc points at step, 2·step and
                                            // so on while the angle stays below 89°. With step 18
                                            // that gives 18, 36, 54 and 72 degrees (four points);
                                            // with step 30 it gives 30 and 60 (two points).
                                            do
                                            {
                                                double xCur = Math.Cos(tmpStep / (180.0) * Math.PI) * rad;
                                                yCur = Math.Sin(tmpStep / (180.0) * Math.PI) * rad;
                                                arcPoints.Add(new VecXYZ(xCur, yCur, 0));

                                                tmpStep = tmpStep + stackStep;
                                            } while (tmpStep < 89.0);

                                            // jetzt polygon füllen
                                            closePoly.Add(new MCppLink.PolyPointW(rad, 0, 0, rad));

                                            // The outline runs from the top point (rad, 0) over
                                            // the left (0, -rad), bottom (rad, -D) and right (D,
                                            // -rad) points, mirroring the quarter arc into each
                                            // quadrant around the centre (rad, -rad). Four arc
                                            // points give 20 vertices and two arc points give 12.
                                            for (int i = arcPoints.Count - 1; i >= 0; --i)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad - arcPoints[i].X, -rad + arcPoints[i].Y, 0));
                                            }
                                            closePoly.Add(new MCppLink.PolyPointW(0, -rad, 0));
                                            foreach (VecXYZ p in arcPoints)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad - p.X, -rad - p.Y, 0));
                                            }
                                            closePoly.Add(new MCppLink.PolyPointW(rad, -decMaxH, 0));
                                            for (int i = arcPoints.Count - 1; i >= 0; --i)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad + arcPoints[i].X, -rad - arcPoints[i].Y, 0));
                                            }
                                            closePoly.Add(new MCppLink.PolyPointW(decMaxH, -rad, 0));
                                            foreach (VecXYZ p in arcPoints)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad + p.X, -rad + p.Y, 0));
                                            }
                                        }

                                        // The factor 0.0001 scales polygon area to the unit used
                                        // for all results here, the same scaling the 0.01 length
                                        // factors use. Example: 25000 gives 2.5.
                                        double aperArea = closePoly.ComputeArea() * 0.0001;
                                        // Minus area only grows when the project is missing or the
                                        // area exceeds the threshold less 0.001. Example with
                                        // threshold 2.5: 2.4995 is subtracted, 2.49 is not. result
                                        // always grows.
                                        if (this.mParentProj == null ||
                                            aperArea > this.mParentProj.ProjectInfo.mdMinusOpenAreaHRB - 0.001)
                                        {
                                            // Wenn Größe nicht überprüfbar, dann erstmal abziehen???
                                            minusArea += aperArea;
                                        }

                                        result += aperArea;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (pickedIDs.Count > 0)
                {
                    // The reference layer is derived from the first picked aperture alone: its
                    // nearest 41010 parent, then the first node in 40000 to 40009 below that
                    // parent. All picked apertures are clipped against that one polygon.
                    int link = tree.NODE_FindParent(pickedIDs[0].mVal, 41010);

                    MCppLink.longArrayW filter2729 = tree.BOUGH_GetTreeIDArray(link, 40000, 40009);
                    MCppLink.PolygonW poly2729 = tree.PLATE_GetPolygon(filter2729.ItemVal(0));

                    foreach (intObj iObj in pickedIDs)
                    {
                        // mGetAperture is called through mParentProj, so this branch needs the
                        // project constructor; with a null project the catch returns 0.
                        IHrbWall.IAperture apertInterface = this.mParentProj.mGetAperture(iObj.mVal);
                        MCppLink.PolygonW apertPoly = apertInterface.GetPolygons(false)[0][0] as MCppLink.PolygonW;
                        // The first polygon of the aperture is moved by its position in the wall
                        // and its parapet before clipping, so it lies in the layer polygon's
                        // coordinates.
                        apertPoly.Translate(apertInterface.PositionInWall, apertInterface.Parapet);

                        // Apertures with no overlap with the layer (null or empty intersection)
                        // add neither area nor flashing.
                        MCppLink.PolygonArrayW polyInters2729_1 = MCppLink.PolygonW.BoolIntersection(poly2729, apertPoly, 1.0);
                        if (polyInters2729_1 == null || polyInters2729_1.Count < 1)
                        {
                            continue;
                        }

                        // Only the first piece of the intersection is measured.
                        double setArea = polyInters2729_1.Item(0).ComputeArea() * 0.0001;

                        if (this.mParentProj == null ||
                            setArea > this.mParentProj.ProjectInfo.mdMinusOpenAreaHRB - 0.001)
                        {
                            // Wenn Größe nicht überprüfbar, dann erstmal abziehen???
                            minusArea += setArea;
                        }
                        // Flashing is counted for each aperture that overlaps the layer, whether
                        // or not its area passed the minus threshold.
                        flashResult += GetFlashingFromAperture(iObj.mVal);
                        result += setArea;
                    }
                }

                // Results of 0 or less are reported as 0; flashing is written before that check.
                flashing = flashResult;
                if (result > 0d)
                {
                    return result;
                }
                return 0d;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Same selection as GetAreasFromApertures, but every area is clipped against the polygon
        /// of wallLayerID. Open apertures count only when that layer has machine number 40008 or
        /// 40007, and flashing is again only summed for non-open kinds.
        /// </summary>
        public double GetAreasFromAperturesInterWall(eApertTyp Typ, intCollection apertIDs, int wallLayerID, ref double flashing, ref double minusArea)
        {
            try
            {
                double mainResult = 0d;
                if (apertIDs.Count < 1)
                {
                    return mainResult;
                }
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                // The wall layer polygon is read before the name filter and reused for every
                // intersection.
                MCppLink.PolygonW wallPoly = tree.PLATE_GetPolygon(wallLayerID);
                if (!tree.NODE_SetAsCurrent(0))
                {
                    return mainResult;
                }
                string searchName = this.mStrMan.FindStringByKey("Door");
                if (Typ == 0)
                {
                    searchName = this.mStrMan.FindStringByKey("Win");
                }
                intCollection pickedIDs = new intCollection();
                foreach (intObj iObj in apertIDs)
                {
                    int id = iObj.mVal;
                    if (tree.NODE_SetAsCurrent(id))
                    {
                        int machNo = tree.NODE_GetMachineNumber();
                        if (machNo != 30001)
                        {
                            // Alles damit ich nicht einen Test stricken muss
                            switch (Typ)
                            {
                                case eApertTyp.door:
                                    if (machNo == 30003)
                                    {
                                        pickedIDs.Add(id);
                                    }
                                    break;
                                case eApertTyp.win:
                                    if (machNo == 30002)
                                    {
                                        pickedIDs.Add(id);
                                    }
                                    break;
                                case eApertTyp.open:
                                    if (machNo == 4005)
                                    {
                                        pickedIDs.Add(id);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // 30001 ist auch reine Boleche möglich
                            // Nicht alle dürfen dabei sein, denn z.B.
                            // Fensterbänke oder Türstürze und Bretter.
                            if (machNo == 30001)
                            {
                                string name = tree.NODE_GetName();
                                if (name == searchName)
                                {
                                    pickedIDs.Add(id);
                                }
                            }
                        }
                    }
                }
                double result = 0d;
                double flashResult = 0d;
                if (Typ == eApertTyp.open)
                {
                    // The layer type is checked once for all openings here, unlike
                    // GetAreasFromApertures, which checks the parent of each opening.
                    int machNo = tree.NODE_GetMachineNumber(wallLayerID);
                    if (machNo == 40008 ||
                        machNo == 40007)
                    {

                        foreach (intObj iObj in pickedIDs)
                        {
                            double apDiam = tree.NODE_ParameterGet(iObj.mVal, "D").dVal;
                            double apHZ = tree.NODE_ParameterGet(iObj.mVal, "HZ").dVal;
                            // Same D/HZ rule as in GetAreasFromApertures: D equal to 0 or D at
                            // least HZ.
                            if (apDiam == 0 || !(apDiam < apHZ))
                            {
                                // Pooling bei Rundbogen ermitteln
                                // Joint-ID suchen
                                int isJointHRB = tree.NODE_GetJointID(iObj.mVal);
                                if (isJointHRB <= 0)
                                {
                                    tree.NODE_SetAsCurrent(iObj.mVal);
                                    MCppLink.AttributeW decAtt = tree.NODE_AttribGet("AperCount");
                                    if (decAtt == null)
                                    {
                                        // A plate polygon found for the opening is clipped by the
                                        // wall layer. The circle fallback below is used as it is,
                                        // without clipping.
                                        MCppLink.PolygonW closePoly = tree.PLATE_GetPolygon(iObj.mVal);
                                        MCppLink.PolygonArrayW polyGonIntersect = null;
                                        if (closePoly == null)
                                        {
                                            // Ersatzversuch, besonders für Pooling von Gauben
                                            // Naeherung durch 16Eck
                                            double decMaxH = tree.NODE_ParameterGet("D").dVal;
                                            closePoly = new MCppLink.PolygonW();
                                            double rad = decMaxH * 0.5;
                                            double stackStep = 30.0;
                                            double yCur = Math.Sin(stackStep / (180.0) * Math.PI) * rad;
                                            while (yCur > 15.0)
                                            {
                                                stackStep = stackStep - 1.0;
                                                yCur = Math.Sin(stackStep / (180.0) * Math.PI) * rad;
                                            }
                                            int countSteps = (int)(90.0 / stackStep);
                                            if (countSteps < 3)
                                            {
                                                countSteps = 3;
                                            }

                                            stackStep = 90.0 / countSteps;
                                            double tmpStep = stackStep;
                                            List<VecXYZ> arcPoints = new List<VecXYZ>();
                                            do
                                            {
                                                double xCur = Math.Cos(tmpStep / (180.0) * Math.PI) * rad;
                                                yCur = Math.Sin(tmpStep / (180.0) * Math.PI) * rad;
                                                arcPoints.Add(new VecXYZ(xCur, yCur, 0));

                                                tmpStep = tmpStep + stackStep;
                                            } while (tmpStep < 89.0);

                                            // jetzt polygon füllen
                                            closePoly.Add(new MCppLink.PolyPointW(rad, 0, 0, rad));
                                            for (int i = arcPoints.Count - 1; i >= 0; --i)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad - arcPoints[i].X, -rad + arcPoints[i].Y, 0));
                                            }
                                            closePoly.Add(new MCppLink.PolyPointW(0, -rad, 0));
                                            foreach (VecXYZ p in arcPoints)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad - p.X, -rad - p.Y, 0));
                                            }
                                            closePoly.Add(new MCppLink.PolyPointW(rad, -decMaxH, 0));
                                            for (int i = arcPoints.Count - 1; i >= 0; --i)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad + arcPoints[i].X, -rad - arcPoints[i].Y, 0));
                                            }
                                            closePoly.Add(new MCppLink.PolyPointW(decMaxH, -rad, 0));
                                            foreach (VecXYZ p in arcPoints)
                                            {
                                                closePoly.Add(new MCppLink.PolyPointW(rad + p.X, -rad + p.Y, 0));
                                            }
                                            polyGonIntersect = new MCppLink.PolygonArrayW();
                                            polyGonIntersect.Add(closePoly);
                                        }
                                        else
                                        {
                                            // An opening whose polygon does not overlap the wall
                                            // layer is skipped.
                                            polyGonIntersect = MCppLink.PolygonW.BoolIntersection(wallPoly, closePoly, 1.0);
                                            if (polyGonIntersect == null || polyGonIntersect.Count < 1)
                                            {
                                                continue;
                                            }
                                        }

                                        // First piece of the intersection, scaled by 0.0001 and
                                        // compared with the project threshold exactly as in
                                        // GetAreasFromApertures.
                                        double aperArea = polyGonIntersect.Item(0).ComputeArea() * 0.0001;
                                        if (this.mParentProj == null ||
                                            aperArea > this.mParentProj.ProjectInfo.mdMinusOpenAreaHRB - 0.001)
                                        {
                                            // Wenn Größe nicht überprüfbar, dann erstmal abziehen???
                                            minusArea += aperArea;
                                        }

                                        result += aperArea;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Door and window apertures come from the project's aperture interface, so
                    // mParentProj must be set; otherwise the catch returns 0.
                    foreach (intObj iObj in pickedIDs)
                    {
                        IHrbWall.IAperture apertInterface = this.mParentProj.mGetAperture(iObj.mVal);
                        MCppLink.PolygonW closePoly = apertInterface.GetPolygons(false)[0][0] as MCppLink.PolygonW;
                        closePoly.Translate(apertInterface.PositionInWall, apertInterface.Parapet);
                        // Clipping against wallLayerID keeps only the part of each aperture inside
                        // this layer, which is what the per-layer insulation calculation
                        // subtracts.
                        MCppLink.PolygonArrayW polyGonIntersect = MCppLink.PolygonW.BoolIntersection(wallPoly, closePoly, 1.0);
                        if (polyGonIntersect == null || polyGonIntersect.Count < 1)
                        {
                            continue;
                        }

                        double aperArea = polyGonIntersect.Item(0).ComputeArea() * 0.0001;
                        if (this.mParentProj == null ||
                            aperArea > this.mParentProj.ProjectInfo.mdMinusOpenAreaHRB - 0.001)
                        {
                            // Wenn Größe nicht überprüfbar, dann erstmal abziehen???
                            minusArea += aperArea;
                        }
                        flashResult += GetFlashingFromAperture(iObj.mVal);
                        result += aperArea;
                    }
                }

                flashing = flashResult;
                if (result > 0d)
                {
                    return result;
                }
                return 0d;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Durchsuchen des MB-Baums nach dem Filter
        /// Rückgabe als 1-dim int-Array
        /// </summary>
        /// <param name="parentNodeID"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<int> bough_getTreeIDArray(int parentNodeID, MCppLink.longArrayW filter)
        {
            // Copies the tree's ID array into a List<int> of matching capacity. There is no try
            // block, so a null array or a tree exception reaches the caller.
            MCppLink.longArrayW j_getTreeIDArray = this.mOriginalTree.BOUGH_GetTreeIDArray(parentNodeID, filter);
            List<int> result = new List<int>(j_getTreeIDArray.Count);
            for (int i = 0; i < j_getTreeIDArray.Count; ++i)
            {
                result.Add(j_getTreeIDArray.ItemVal(i));
            }
            return result;
        }

        /// <summary>
        /// wird nicht verwendt, wenn das Polygon zur Öffnung nicht gefunden wird
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private double GetAreaFromAperture(int id)
        {
            // Sums the plate polygons of nodes with machine 30007, 30006 or 4005 below id. A node
            // is skipped when its parent, looked up with level argument 1, has machine number
            // 80014. The areas stay unscaled, unlike the 0.0001 scaling elsewhere.
            try
            {
                MCppLink.longArrayW wallSymbols = new MCppLink.longArrayW();
                wallSymbols.Add(30007);
                wallSymbols.Add(30006);
                wallSymbols.Add(4005);
                MCppLink.longArrayW subNodes = this.mOriginalTree.BOUGH_GetTreeIDArray(id, wallSymbols);
                double result = 0d;
                foreach (int resval in subNodes.mArray)
                {
                    // The parent lookup and the machine-number read both take IDs, so this loop
                    // does not depend on the current node.
                    if (this.mOriginalTree.NODE_GetMachineNumber(this.mOriginalTree.NODE_GetParentID(resval, 1)) != 80014)
                    {
                        MCppLink.PolygonW poly = this.mOriginalTree.PLATE_GetPolygon(resval);
                        result += poly.ComputeArea();
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Kernpunkt: Einzelöffnungen werden von den Hauptöffnungen ermittelt und in der Wand ausgeschnitten
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private double GetFlashingFromAperture(int id)
        {
            // Flashing length is the aperture's outline perimeter minus the lengths from
            // GetListBorderLength, scaled by 0.01. Example: a 100 by 200 outline (perimeter 600)
            // with border lengths totalling 100 gives (600 - 100) · 0.01 = 5.0.
            try
            {
                double result = 0;
                IHrbWall.IAperture apertInterface = this.mParentProj.mGetAperture(id);
                MCppLink.PolygonW apertPoly = apertInterface.GetPolygons(false)[0][0] as MCppLink.PolygonW;
                // The perimeter is taken from the untranslated first polygon; translation would
                // not change it.
                result = apertPoly.ComputePerimeter();
                List<double> bordLengths = apertInterface.GetListBorderLength();
                for (int i = 0; i < bordLengths.Count; ++i)
                {
                    result -= bordLengths[i];
                }
                return result * 0.01;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Grundfläche eines Building ansetzen, damit Außenoberfläche der Wand zu berechnen
        /// </summary>
        /// <param name="currentID"></param>
        /// <returns></returns>
        public double GetGroundAreaFromBuilding(int currentID)
        {
            // Ground area: find the 41010 walls below currentID, turn their axes into closed
            // polygons, and add the polygon areas scaled by 0.0001.
            try
            {
                // The two-number overload is called with 41010 twice; no hits returns 0 before any
                // axis work.
                MCppLink.longArrayW resArray = this.mOriginalTree.BOUGH_GetTreeIDArray(currentID, 41010, 41010);
                if (resArray.Count <= 0)
                {
                    return 0;
                }

                // GetWallAxises may return null on an error; GetPolygonFromRays then returns null,
                // which leads to 0 below.
                List<EqRay> axises = GetWallAxises(resArray, this.mOriginalTree);

                MCppLink.PolygonArrayW polyGon = GetPolygonFromRays(axises);
                if (polyGon == null)
                {
                    return 0;
                }

                // With several outer polygons, for example a building in two separate parts, the
                // areas are simply added together.
                if (polyGon.Count == 1)
                {
                    return polyGon.Item(0).ComputeArea() * 0.0001;
                }

                // Mehr als ein Polygon aussen, es wird die Gesamtflaeche addiert
                double result = 0;
                for (int idx = 0; idx < polyGon.Count; ++idx)
                {
                    MCppLink.PolygonW area = polyGon.Item(idx);
                    result += area.ComputeArea() * 0.0001;
                }
                return result;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0;
            }
        }

        /// <summary>
        /// Polygon im grossen Koordinatenbereich herstellen
        /// </summary>
        /// <param name="axises"></param>
        /// <returns></returns>
        public MCppLink.PolygonArrayW GetPolygonFromRays(List<EqRay> axises)
        {
            // Chains wall axes into closed outlines. Each chain becomes a polygon, and two or more
            // polygons are merged by a union. The list passed in is emptied as rays are taken from
            // it, so callers must not reuse it.
            try
            {
                if (axises == null)
                {
                    return null;
                }

                List<List<EqRay>> polyChains = new List<List<EqRay>>();
                // Each pass starts a chain with the first remaining ray. A single ray left over at
                // the end never starts a chain and is dropped.
                while (axises.Count > 1)
                {
                    List<EqRay> filledChain = new List<EqRay>();
                    filledChain.Add(axises[0]);
                    axises.RemoveAt(0);
                    for (int idx = 0; idx < axises.Count; ++idx)
                    {
                        // vorne anhängen
                        VecXYZ p1 = filledChain[filledChain.Count - 1].NewP2;
                        VecXYZ p2 = axises[idx].NewP2;

                        // A ray joins the end of the chain when any pair of endpoints (Org or
                        // NewP2) of the chain's last ray and the candidate meet within 0.001 in
                        // XY. Direction does not matter.
                        if (IsSamePointXY(p1, axises[idx].Org) ||
                            IsSamePointXY(filledChain[filledChain.Count - 1].Org, p2) ||
                            IsSamePointXY(filledChain[filledChain.Count - 1].Org, axises[idx].Org) ||
                            IsSamePointXY(p1, p2))
                        {
                            filledChain.Add(axises[idx]);
                            axises.RemoveAt(idx);
                            // After adding a ray the scan restarts at index 0 (idx -1 plus the
                            // loop increment), because rays skipped earlier may now connect to the
                            // new end.
                            idx = -1;
                            continue;
                        }

                        // Once the chain has two rays, its first ray is also tried as an
                        // attachment point, so a chain can grow at both ends.
                        if (filledChain.Count > 1)
                        {
                            p1 = filledChain[0].NewP2;
                            if (IsSamePointXY(p1, axises[idx].Org) ||
                                IsSamePointXY(filledChain[0].Org, p2) ||
                                IsSamePointXY(filledChain[0].Org, axises[idx].Org) ||
                                IsSamePointXY(p1, p2))
                            {
                                filledChain.Insert(0, axises[idx]);
                                axises.RemoveAt(idx);
                                idx = -1;
                                continue;
                            }
                        }
                    }
                    // Chains of one or two rays are discarded. Example: four walls of a rectangle
                    // form one chain of four and give one polygon.
                    if (filledChain.Count > 2)
                    {
                        polyChains.Add(filledChain);
                    }
                }

                MCppLink.PolygonArrayW result = new MCppLink.PolygonArrayW();
                for (int idx = 0; idx < polyChains.Count; ++idx)
                {
                    MCppLink.PolygonW resPoly = CreatePolygonFromRayList(polyChains[idx]);
                    if (resPoly != null)
                    {
                        result.Add(resPoly);
                    }
                }

                if (result.Count == 0)
                {
                    return null;
                }
                if (result.Count == 1)
                {
                    return result;
                }

                // Sonderfall mehr als 1 : Union zusammenstellen
                MCppLink.PolygonW.Set_Tolerance(0.0001);
                // The tolerance is set only for the union; the finally block resets it on every
                // path, including the early returns above.
                MCppLink.PolygonArrayW boolResult = MCppLink.PolygonW.BoolUnion(result, 1.0);
                // If the union fails or returns nothing, the separate polygons are returned
                // unmerged rather than null.
                if (boolResult == null || boolResult.Count == 0)
                {
                    return result;
                }

                return boolResult;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                MCppLink.PolygonW.Reset_Tolerance();
            }
            return null;
        }

        /// <summary>
        /// prüft, ob die Punkte in XY in der Nähe zusammen liegen
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        private bool IsSamePointXY(VecXYZ p1, VecXYZ p2)
        {
            try
            {
                // Points count as equal when their XY distance is under 0.001; Z is ignored.
                double dist = VecXYZ.GetDistanceXY(p1, p2);
                return dist < 0.001;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Mit einer logischen Knotenliste die Mittelachsen zurückgeben
        /// </summary>
        /// <param name="wallIds"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        private List<EqRay> GetWallAxises(MCppLink.longArrayW wallIds, MCppLink.NCTreeStructW tree)
        {
            // Builds one axis per wall from a FormularCut of that wall. An exception logs through
            // Globals and returns null instead of a partial list.
            try
            {
                List<EqRay> result = new List<EqRay>();
                for (int idx = 0; idx < wallIds.Count; ++idx)
                {
                    // With the view-visibility switch off every wall counts; with it on only walls
                    // for which mHIsActiv is true count.
                    if (!this.mParentProj.ProjectInfo.mbVisibleFromView ||
                        this.mParentProj.mHIsActiv(wallIds.ItemVal(idx)))
                    {
                        FormularCut fcut = new FormularCut(tree, wallIds.ItemVal(idx), ePageTypes.blank);
                        result.Add(fcut.GetAxis());
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// polygon erzeugen
        /// </summary>
        /// <param name="rays"></param>
        /// <returns></returns>
        private MCppLink.PolygonW CreatePolygonFromRayList(List<EqRay> rays)
        {
            // Turns one ray chain into a polygon. It starts with the first ray's two endpoints and
            // then appends or prepends rays that meet the current end or start, flattening Z to 0.
            // The list passed in is emptied as rays are used.
            try
            {
                if (rays == null || rays.Count < 2)
                {
                    return null;
                }
                MCppLink.PolygonW resPoly = new MCppLink.PolygonW();
                // Z is set to 0 on the first point so that the polygon lies in the XY plane.
                resPoly.Add(rays[0].Org.convertPolyPoint());
                resPoly.Item(0).Z = 0;

                VecXYZ lowest = rays[0].NewP2;
                lowest.Z = 0;
                resPoly.Add(lowest.convertPolyPoint());

                rays.RemoveAt(0);
                for (int idxRay = 0; idxRay < rays.Count; ++idxRay)
                {
                    // lowest always holds the current end point of the polygon. A ray whose Org
                    // meets it continues the outline forward.
                    VecXYZ rayP1 = rays[idxRay].Org;

                    // 1. hinzufügen
                    if (IsSamePointXY(lowest, rayP1))
                    {
                        // A connecting ray shorter than 0.9 in XY is removed without adding a
                        // point, so very short wall axes leave no vertex.
                        if (VecXYZ.GetDistanceXY(lowest, rays[idxRay].NewP2) > 0.9)
                        {
                            lowest = rays[idxRay].NewP2;
                            lowest.Z = 0;
                            resPoly.Add(lowest.convertPolyPoint());
                        }
                        rays.RemoveAt(idxRay);
                        idxRay = -1;
                        continue;
                    }

                    // 0. hinzufügen
                    if (IsSamePointXY(new VecXYZ(resPoly.Item(0)), rays[idxRay].NewP2))
                    {
                        // A ray whose NewP2 meets the polygon's start is prepended with its Org,
                        // extending the outline backwards. The 0.9 length check here measures from
                        // lowest, not from the start point.
                        if (VecXYZ.GetDistanceXY(lowest, rays[idxRay].Org) > 0.9)
                        {
                            VecXYZ prior2NewStart = rays[idxRay].Org;
                            prior2NewStart.Z = 0;
                            resPoly.Insert(0, prior2NewStart.convertPolyPoint());
                        }
                        rays.RemoveAt(idxRay);
                        idxRay = -1;
                        continue;
                    }
                }

                // Ueberbaeu
                if (rays.Count != 0)
                {
                    // Rays still left are tried once more in either direction: Org at the end adds
                    // NewP2, and NewP2 at the end adds Org. This joins walls whose axes were drawn
                    // the opposite way, and these additions have no 0.9 length check.
                    for (int idxRay = 0; idxRay < rays.Count; ++idxRay)
                    {
                        if (IsSamePointXY(lowest, rays[idxRay].Org))
                        {
                            lowest = rays[idxRay].NewP2;
                            lowest.Z = 0;
                            resPoly.Add(lowest.convertPolyPoint());
                            rays.RemoveAt(idxRay);
                            idxRay = -1;
                            continue;
                        }
                        if (IsSamePointXY(lowest, rays[idxRay].NewP2))
                        {
                            lowest = rays[idxRay].Org;
                            lowest.Z = 0;
                            resPoly.Add(lowest.convertPolyPoint());
                            rays.RemoveAt(idxRay);
                            idxRay = -1;
                            continue;
                        }
                    }
                }

                // When the last point lies within 0.01 of the first, it is removed, because the
                // polygon already closes back to its start.
                VecXYZ pzero = new VecXYZ(resPoly.Item(0));
                if (VecXYZ.GetDistanceXY(lowest, pzero) < 0.01)
                {
                    resPoly.RemoveAt(resPoly.Count - 1);
                }

                // Removes points that lie in line with their neighbours, so a wall split into
                // collinear pieces leaves no extra vertices.
                resPoly.DeleteAligningPoints();

                return resPoly;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// Wandflächenermittlung auf den Rohbau bezogen
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public double ComputeSingleWallArea(int nodeID)
        {
            // Sums the polygons of the clients of nodeID that have wall layer number 1 and scales
            // the sum by 0.0001. A missing node gives 0 and an exception gives -1.0.
            try
            {
                double result = 0d;
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                if (!tree.NODE_SetAsCurrent(nodeID))
                {
                    return result;
                }

                // The parent is selected again at the start of each iteration because selecting a
                // client moves the cursor, and NODE_ClientSetAsCurrent works on the current node.
                int cnt = tree.NODE_ClientGetCnt();
                for (int idx = 0; idx < cnt; ++idx)
                {
                    if (!tree.NODE_SetAsCurrent(nodeID))
                    {
                        continue;
                    }
                    if (tree.NODE_ClientSetAsCurrent(idx) < 0)
                    {
                        continue;
                    }
                    if (tree.NODE_GetWallLayerNumber() != 1)
                    {
                        continue;
                    }
                    // The polygon is read with argument -1 right after the client became current.
                    MCppLink.PolygonW poly = tree.PLATE_GetPolygon(-1);
                    if (poly != null)
                    {
                        result += poly.ComputeArea();
                    }
                }
                return result * 0.0001;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1.0;
            }
        }

        /// <summary>
        /// 20200618 Einzel-Layer-Area
        /// </summary>
        /// <param name="layerID"></param>
        /// <returns></returns>
        public double ComputeSingleLayerArea(int layerID)
        {
            // Area of one layer node's polygon scaled by 0.0001: 0 for a missing node or polygon,
            // -1.0 on an exception. Callers that subtract from it should watch for the -1.0.
            try
            {
                double result = 0d;
                MCppLink.NCTreeStructW tree = this.mOriginalTree;
                if (!tree.NODE_SetAsCurrent(layerID))
                {
                    return result;
                }

                MCppLink.PolygonW poly = tree.PLATE_GetPolygon(-1);
                if (poly == null)
                {
                    return result;
                }
                result += poly.ComputeArea();

                return result * 0.0001;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1.0;
            }
        }

        /// <summary>
        /// Calculates the inlay volume and the inlay area of a wall layer in one go.
        /// </summary>
        /// <param name="wallID"></param>
        /// <param name="volume"></param>
        /// <param name="openings"></param>
        /// <returns></returns>
        public double ComputeInsulationAndVolumeFromWall(int wallID, ref double volume, intCollection openings, double bruttoWallArea)
        {
            // Adds the net insulation area of all machine-40001 layers of a wall and writes their
            // net volume to volume. Pillar face areas and aperture overlaps are removed from the
            // area. Pillar volumes and aperture overlap volumes are removed from the layer volume.
            // bruttoWallArea is not read.
            try
            {
                double result = 0.0;
                if (!this.mOriginalTree.NODE_SetAsCurrent(wallID))
                {
                    return result;
                }
                // Filter = alle Layer einer Wand
                MCppLink.longArrayW layerIDs = this.mOriginalTree.BOUGH_GetTreeIDArray(wallID,
                                                                                       ListDefaults.MachNosHRB_Layers());

                if (layerIDs == null)
                {
                    return result;
                }

                // 2022-01-05 folgende Änderung 
                // wichtig bei Holzständerwand, alle Beplankungen müssen rausgerechnet werden
                // da der Ständer volumenseitig berücksichtigt.
                bool isFirstBeplInBoarder = true;
                // Accumulators across all layers: pillar face area, pillar volume, layer
                // (planking) volume, and the aperture area and volume overlapping each layer.
                double pillarArea = 0d;
                double pillarVolume = 0d;
                double beplVolume = 0d;
                MCppLink.longArrayW pillarFilter = ListDefaults.MachNosHRB_PillarLayerTimber();
                double pillarBruttoArea = 0d;
                double pillarAperturesArea = 0d;

                // GetNodeParaDbl and the pillar lookups move the cursor, so each layer is selected
                // again by ID at the top of the loop.
                for (int i = 0; i < layerIDs.Count; ++i)
                {
                    if (!this.mOriginalTree.NODE_SetAsCurrent(layerIDs.ItemVal(i)))
                    {
                        continue;
                    }
                    // Layers other than 40001 are skipped. The flag is only ever assigned true, so
                    // every valid pillar face area is subtracted below.
                    if (this.mOriginalTree.NODE_GetMachineNumber() != 40001)
                    {
                        // bei Rohdämmungen liegen auch Befestigungen darunter, die heraus gefiltert werden müssen
                        isFirstBeplInBoarder = true;
                        continue;
                    }
                    // HZ is the layer thickness. If the parameter is missing the value is -999,
                    // which removes the pillar volume step below. The layer volume then uses -999
                    // as well.
                    double decHz = this.GetNodeParaDbl(layerIDs.ItemVal(i), "HZ");

                    MCppLink.PolygonW layerPoly = this.mOriginalTree.PLATE_GetPolygon(layerIDs.ItemVal(i));
                    // The pillar filter comes from ListDefaults.MachNosHRB_PillarLayerTimber; the
                    // pillars are searched below each insulation layer.
                    MCppLink.longArrayW pillarIds = this.mOriginalTree.BOUGH_GetTreeIDArray(layerIDs.ItemVal(i), pillarFilter);
                    double pillarThickness = 0.0;
                    for (int k = 0; pillarIds != null && k < pillarIds.Count; ++k)
                    {
                        if (!this.mOriginalTree.NODE_SetAsCurrent(pillarIds.ItemVal(k)))
                        {
                            continue;
                        }
                        double pillarLX = this.GetNodeParaDbl(pillarIds.ItemVal(k), "LX");
                        double pillarHZ = this.GetNodeParaDbl(pillarIds.ItemVal(k), "HZ");
                        pillarThickness = this.GetNodeParaDbl(pillarIds.ItemVal(k), "WY");

                        // A missing LX or HZ (-999) skips the pillar completely. A missing WY
                        // skips only its volume, after its face area has been counted.
                        if (pillarLX < 0.0 || pillarHZ < 0.0)
                        {
                            continue;
                        }
                        // Face area LX·HZ scaled by 0.0001. Example: LX 6, HZ 250 gives 0.15.
                        if (isFirstBeplInBoarder)
                        {
                            pillarArea += pillarLX * pillarHZ * 0.0001;
                        }

                        if (decHz < 0 || pillarThickness < 0)
                        {
                            continue;
                        }

                        // A pillar thicker than the layer is clamped to the layer thickness.
                        // Example: WY 20 in a layer of HZ 16 counts as 16, so 6·250·16·0.000001 =
                        // 0.024.
                        if (pillarThickness > (decHz + 0.0001))
                        {
                            pillarThickness = decHz;
                        }

                        pillarVolume += pillarLX * pillarHZ * pillarThickness * 0.000001;
                    }
                    // Layer area scaled by 0.0001; its volume is that area times HZ·0.01. Example:
                    // 100000 gives 10, and with HZ 16 the volume is 1.6.
                    double thickMeter = layerPoly.ComputeArea() * 0.0001;
                    result += thickMeter;

                    // Oeffnungsflaeche : nur wichtig bei den AußenWänden
                    beplVolume += thickMeter * (decHz * 0.01);

                    // Each aperture is clipped against this layer's polygon, so an aperture counts
                    // once per insulation layer it overlaps. Null interfaces and apertures without
                    // overlap are skipped.
                    if (openings != null)
                    {
                        foreach (intObj oO in openings)
                        {
                            IHrbWall.IAperture apertInterface = this.mParentProj.mGetAperture(oO.mVal);
                            if (apertInterface == null)
                            {
                                continue;
                            }
                            MCppLink.PolygonW closePoly = apertInterface.GetPolygons(false)[0][0] as MCppLink.PolygonW;
                            closePoly.Translate(apertInterface.PositionInWall, apertInterface.Parapet);
                            MCppLink.PolygonArrayW polyGonIntersect = MCppLink.PolygonW.BoolIntersection(layerPoly, closePoly, 1.0);
                            if (polyGonIntersect == null || polyGonIntersect.Count < 1)
                            {
                                continue;
                            }

                            double openArea = polyGonIntersect.Item(0).ComputeArea() * 0.0001;

                            double closeArea = closePoly.ComputeArea();
                            // Example: 2.0 of overlap in a layer of HZ 16 removes 2.0 of area and
                            // 0.32 of volume.
                            pillarAperturesArea += openArea;
                            pillarBruttoArea += openArea * (decHz * 0.01);
                        }
                    }
                }

                // Example: 10 - 0.15 - 2.0 = 7.85 area and 1.6 - 0.024 - 0.32 = 1.256 volume.
                // volume is written even when the area comes out at 0 or less and 0 is returned.
                result = result - pillarArea - pillarAperturesArea;
                volume = beplVolume - pillarVolume - pillarBruttoArea;

                if (result > 0.0)
                {
                    return result;
                }
                return 0;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Calculates the inlay volume and the inlay area of a wall layer in one go.
        /// </summary>
        /// <param name="wallID"></param>
        /// <param name="volume"></param>
        /// <param name="openings"></param>
        /// <returns></returns>
        public double ComputeInsulationAndVolumeFromWallLayer(int wallID, int LayerNum, ref double volume, intCollection openings, double bruttoWallArea)
        {
            // Same calculation as ComputeInsulationAndVolumeFromWall, but for the single layer at
            // index LayerNum in the wall's layer list.
            try
            {
                double result = 0.0;
                if (!this.mOriginalTree.NODE_SetAsCurrent(wallID))
                {
                    return result;
                }
                // Filter = alle Layer einer Wand
                MCppLink.longArrayW layerIDs = this.mOriginalTree.BOUGH_GetTreeIDArray(wallID,
                                                                                       ListDefaults.MachNosHRB_Layers());
                if (layerIDs == null)
                {
                    return result;
                }

                // 2022-01-05 folgende Änderung 
                // wichtig bei Holzständerwand, alle Beplankungen müssen rausgerechnet werden
                // da der Ständer volumenseitig berücksichtigt.
                bool isFirstBeplInBoarder = true;
                double pillarArea = 0d;
                double pillarVolume = 0d;
                double beplVolume = 0d;
                MCppLink.longArrayW pillarFilter = ListDefaults.MachNosHRB_PillarLayerTimber();
                double pillarBruttoArea = 0d;
                double pillarAperturesArea = 0d;


                // LayerNum is an index into the filtered list of layers below the wall, not a
                // layer number from the tree.
                if (!this.mOriginalTree.NODE_SetAsCurrent(layerIDs.ItemVal(LayerNum)))
                {
                    return result;
                }
                // Unlike the early exits above, a layer that is not machine 40001 resets volume to
                // 0 before returning 0.
                if (this.mOriginalTree.NODE_GetMachineNumber() != 40001)
                {
                    // bei Rohdämmungen liegen auch Befestigungen darunter, die heraus gefiltert werden müssen
                    volume = 0d;
                    return result;
                }
                // From here on the steps match one pass of the wall loop in
                // ComputeInsulationAndVolumeFromWall, including the pillar clamp and the aperture
                // clipping against this layer's polygon.
                double decHz = this.GetNodeParaDbl(layerIDs.ItemVal(LayerNum), "HZ");

                MCppLink.PolygonW layerPoly = this.mOriginalTree.PLATE_GetPolygon(layerIDs.ItemVal(LayerNum));
                MCppLink.longArrayW pillarIds = this.mOriginalTree.BOUGH_GetTreeIDArray(layerIDs.ItemVal(LayerNum), pillarFilter);
                double pillarThickness = 0.0;
                for (int k = 0; pillarIds != null && k < pillarIds.Count; ++k)
                {
                    if (!this.mOriginalTree.NODE_SetAsCurrent(pillarIds.ItemVal(k)))
                    {
                        continue;
                    }
                    double pillarLX = this.GetNodeParaDbl(pillarIds.ItemVal(k), "LX");
                    double pillarHZ = this.GetNodeParaDbl(pillarIds.ItemVal(k), "HZ");
                    pillarThickness = this.GetNodeParaDbl(pillarIds.ItemVal(k), "WY");

                    if (pillarLX < 0.0 || pillarHZ < 0.0)
                    {
                        continue;
                    }
                    if (isFirstBeplInBoarder)
                    {
                        pillarArea += pillarLX * pillarHZ * 0.0001;
                    }

                    if (decHz < 0 || pillarThickness < 0)
                    {
                        continue;
                    }

                    if (pillarThickness > (decHz + 0.0001))
                    {
                        pillarThickness = decHz;
                    }

                    pillarVolume += pillarLX * pillarHZ * pillarThickness * 0.000001;
                }
                double thickMeter = layerPoly.ComputeArea() * 0.0001;
                result += thickMeter;

                // Oeffnungsflaeche : nur wichtig bei den AußenWänden
                beplVolume += thickMeter * (decHz * 0.01);

                if (openings != null)
                {
                    foreach (intObj oO in openings)
                    {
                        IHrbWall.IAperture apertInterface = this.mParentProj.mGetAperture(oO.mVal);
                        if (apertInterface == null)
                        {
                            continue;
                        }
                        MCppLink.PolygonW closePoly = apertInterface.GetPolygons(false)[0][0] as MCppLink.PolygonW;
                        closePoly.Translate(apertInterface.PositionInWall, apertInterface.Parapet);
                        MCppLink.PolygonArrayW polyGonIntersect = MCppLink.PolygonW.BoolIntersection(layerPoly, closePoly, 1.0);
                        if (polyGonIntersect == null || polyGonIntersect.Count < 1)
                        {
                            continue;
                        }

                        double openArea = polyGonIntersect.Item(0).ComputeArea() * 0.0001;

                        double closeArea = closePoly.ComputeArea();
                        pillarAperturesArea += openArea;
                        pillarBruttoArea += openArea * (decHz * 0.01);
                    }
                }

                // Net area and volume of this one layer; the area is reported as 0 when it is not
                // positive, but volume keeps its value.
                result = result - pillarArea - pillarAperturesArea;
                volume = beplVolume - pillarVolume - pillarBruttoArea;

                if (result > 0.0)
                {
                    return result;
                }
                return 0;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Mengenermittlung für Aufdachdaemmung
        /// </summary>
        /// <param name="coverID"></param>
        /// <param name="volume"></param>
        /// <param name="aperuresArea"></param>
        /// <returns></returns>
        public double ComputeInsulationAndVolumeFromCover(int coverID, ref double volume, double aperuresArea, double bruttoWallArea)
        {
            // Insulation above a cover: collects nodes 90000 to 90005 below coverID and keeps
            // those of machine 90002 or 90005. Their polygon areas are added, and their volumes
            // are taken from LX·WY·HZ.
            try
            {
                double result = 0.0;
                if (!this.mOriginalTree.NODE_SetAsCurrent(coverID))
                {
                    return result;
                }
                // The loop bound 90006 is exclusive, so the filter holds the six numbers 90000 to
                // 90005.
                MCppLink.longArrayW arr4Dec = new MCppLink.longArrayW();
                for (int k = 90000; k < 90006; ++k)
                {
                    arr4Dec.Add(k);
                }
                MCppLink.longArrayW declayerIDs = this.mOriginalTree.BOUGH_GetTreeIDArray(coverID, arr4Dec);
                if (declayerIDs == null)
                {
                    return result;
                }

                bool isFirstBeplInBoarder = true;
                double pillarArea = 0d;
                double pillarVolume = 0d;
                double beplVolume = 0d;
                // 10004 and 10126 are added to the pillar filter taken from ListDefaults, so
                // pillars of those machine numbers are subtracted too.
                MCppLink.longArrayW pillarFilter = ListDefaults.MachNosHRB_PillarLayerTimber();
                pillarFilter.Add(10004);
                pillarFilter.Add(10126);
                double passedHeight = 0d;
                for (int i = 0; i < declayerIDs.Count; ++i)
                {
                    if (!this.mOriginalTree.NODE_SetAsCurrent(declayerIDs.ItemVal(i)))
                    {
                        continue;
                    }
                    // Only 90002 and 90005 layers count; other layer types are skipped.
                    if (this.mOriginalTree.NODE_GetMachineNumber() != 90002 &&
                        this.mOriginalTree.NODE_GetMachineNumber() != 90005)
                    {
                        // bei Rohdämmungen und Vliesfassaden liegen auch Befestigungen darunter, die heraus gefiltert werden müssen
                        continue;
                    }
                    double decHz = this.GetNodeParaDbl(declayerIDs.ItemVal(i), "HZ");
                    double layerX = this.GetNodeParaDbl(declayerIDs.ItemVal(i), "LX");
                    double layerY = this.GetNodeParaDbl(declayerIDs.ItemVal(i), "WY");
                    MCppLink.PolygonW layerPoly = this.mOriginalTree.PLATE_GetPolygon(declayerIDs.ItemVal(i));

                    // passedHeight adds the HZ of every counted layer. Apertures are treated as
                    // passing through all of them. Example: layers of 12 and 8 give 20.
                    passedHeight += decHz;

                    MCppLink.longArrayW pillarIds = this.mOriginalTree.BOUGH_GetTreeIDArray(declayerIDs.ItemVal(i), pillarFilter);

                    double pillarThickness = 0.0;
                    for (int k = 0; pillarIds != null && k < pillarIds.Count; ++k)
                    {
                        if (!this.mOriginalTree.NODE_SetAsCurrent(pillarIds.ItemVal(k)))
                        {
                            continue;
                        }
                        double pillarLX = this.GetNodeParaDbl(pillarIds.ItemVal(k), "LX");
                        double pillarHZ = this.GetNodeParaDbl(pillarIds.ItemVal(k), "HZ");
                        pillarThickness = this.GetNodeParaDbl(pillarIds.ItemVal(k), "WY");

                        if (pillarLX < 0.0 || pillarHZ < 0.0)
                        {
                            continue;
                        }
                        if (isFirstBeplInBoarder)
                        {
                            pillarArea += pillarLX * pillarHZ * 0.0001;
                        }

                        if (decHz < 0 || pillarThickness < 0)
                        {
                            continue;
                        }

                        if (pillarThickness > (decHz + 0.0001))
                        {
                            pillarThickness = decHz;
                        }

                        pillarVolume += pillarLX * pillarHZ * pillarThickness * 0.000001;
                    }
                    double thickMeter = layerPoly.ComputeArea() * 0.0001;
                    result += thickMeter;

                    // Layer volume comes from its box parameters, not its polygon. Example: LX
                    // 500, WY 400, HZ 12 gives 500·400·12·0.000001 = 2.4.
                    beplVolume += layerX * layerY * decHz * 0.000001;
                }

                // The given aperture area is applied across the total thickness. Example: 1.5 with
                // passedHeight 20 removes 1.5·0.2 = 0.3 of volume.
                double aperuresVolume = aperuresArea * (passedHeight * 0.01);

                // aperuresArea is subtracted once from the summed area, whatever the number of
                // layers.
                result = result - pillarArea - aperuresArea;
                volume = beplVolume - pillarVolume - aperuresVolume;

                if (result > 0.0)
                {
                    return result;
                }
                return 0;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// 20200717
        /// </summary>
        /// <param name="wallID"></param>
        /// <param name="layerId"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        public double ComputeInsulationAndVolumeFromLayer(int wallID, int layerId, ref double volume, int machNum)
        {
            // für die TrennWandliste
            // berechnet volume und Flaeche in einem Zug.
            try
            {
                // Used for partition walls. It takes the area of one layer, subtracts windows,
                // doors and, for machine 40008 or 40007, open apertures clipped to that layer, and
                // derives the volume from the layer's own HZ.
                double result = 0.0;
                double aperTureArea = 0d;
                double flash = 0d;
                double minusWin = 0d;
                double minusDoor = 0d;
                double minusWinFactory = 0d;
                double minusDoorFactory = 0d;

                double winArea = 0;
                double doorArea = 0;
                double openArea = 0;

                // ComputeSingleLayerArea may return -1.0 on an exception, which would then flow
                // into the subtraction below.
                result = ComputeSingleLayerArea(layerId);

                // Apertures are searched on the wall, then measured per kind against layerId.
                // Flashing outputs land in minusWin, minusDoor and flash, and minus-area outputs
                // in the Factory variables; none of them feeds the result.
                intCollection apertsIds = this.FindApertureIDsFromWall(wallID);
                if (apertsIds != null)
                {
                    winArea = this.GetAreasFromAperturesInterWall(eApertTyp.win, apertsIds, layerId, ref minusWin, ref minusWinFactory);
                    doorArea = this.GetAreasFromAperturesInterWall(eApertTyp.door, apertsIds, layerId, ref minusDoor, ref minusDoorFactory);

                    // Open apertures count only when the caller passes machine number 40008 or
                    // 40007; the same check is repeated on layerId inside
                    // GetAreasFromAperturesInterWall.
                    if (machNum == 40008 ||
                    machNum == 40007)
                    {
                        openArea = GetAreasFromAperturesInterWall(eApertTyp.open, apertsIds, layerId, ref flash, ref minusWinFactory);
                    }
                }

                // Example: windows 2.0 and doors 1.5 and no opens give 3.5 to subtract.
                aperTureArea = winArea + doorArea + openArea;

                double pillarArea = 0d;
                double pillarVolume = 0d;
                double beplVolume = 0d;
                double layerThickness = 0d;
                MCppLink.longArrayW pillarFilter = ListDefaults.MachNosHRB_PillarLayerTimber();
                double pillarBruttoArea = 0d;

                // 2022-01-05 folgende Änderung 
                // wichtig bei Holzständerwand, alle Beplankungen müssen rausgerechnet werden
                // da der Ständer volumenseitig berücksichtigt.

                bool isFirstBeplInBoarder = true;
                double dPillarThickness = 0.0;


                if (!this.mOriginalTree.NODE_SetAsCurrent(layerId))
                {
                    return 0d;
                }

                // Pillars and thickness count only for a 40001 layer. For any other type
                // layerThickness stays 0, so the volume comes out as 0 while the area is still
                // reduced by the apertures.
                if (this.mOriginalTree.NODE_GetMachineNumber() == 40001)
                {
                    double decHz = this.GetNodeParaDbl(layerId, "HZ");
                    layerThickness += decHz;

                    MCppLink.longArrayW pillarIds = this.mOriginalTree.BOUGH_GetTreeIDArray(layerId, pillarFilter);

                    for (int k = 0; pillarIds != null && k < pillarIds.Count; ++k)
                    {
                        if (!this.mOriginalTree.NODE_SetAsCurrent(pillarIds.ItemVal(k)))
                        {
                            continue;
                        }
                        double pillarLX = this.GetNodeParaDbl(pillarIds.ItemVal(k), "LX");
                        double pillarHZ = this.GetNodeParaDbl(pillarIds.ItemVal(k), "HZ");
                        dPillarThickness = this.GetNodeParaDbl(pillarIds.ItemVal(k), "WY");


                        if (pillarLX < 0.0 || pillarHZ < 0.0)
                        {
                            continue;
                        }
                        if (isFirstBeplInBoarder)
                        {
                            pillarArea += pillarLX * pillarHZ * 0.0001;
                        }

                        if (decHz < 0 || dPillarThickness < 0)
                        {
                            continue;
                        }

                        if (dPillarThickness > (decHz + 0.0001))
                        {
                            dPillarThickness = decHz;
                        }
                        pillarVolume += pillarLX * pillarHZ * dPillarThickness * 0.000001;
                    }
                }

                // Layer and aperture volumes use the layer's HZ. Example: area 8.0 and HZ 10 give
                // 0.8; apertures 3.5 give 0.35.
                beplVolume = result * (layerThickness * 0.01);
                pillarBruttoArea = aperTureArea * (layerThickness * 0.01);

                // Example: 8.0 - 0.15 - 3.5 = 4.35 area and 0.8 - 0.024 - 0.35 = 0.426 volume; an
                // area of 0 or less is returned as 0.
                result = result - pillarArea - aperTureArea;
                volume = beplVolume - pillarVolume - pillarBruttoArea;

                if (result > 0.0)
                {
                    return result;
                }
                return 0;

            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// Über das Attribut prüfen, ob es sich um eine Außen- oder Innenwand handelt
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="wallId"></param>
        /// <returns></returns>
        private static eWallTyp IsOutsideOrInsideWall(MCppLink.NCTreeStructW tree, int wallId)
        {
            // Reads the "AussenWand" attribute. No node or no attribute gives nothing, an exact
            // "false" gives inner, and any other value gives outer. The comparison is
            // case-sensitive, unlike GetAttBool.
            try
            {
                if (!tree.NODE_SetAsCurrent(wallId))
                {
                    return eWallTyp.nothing;
                }
                string name = "AussenWand";
                MCppLink.AttributeW att = tree.NODE_AttribGet(name);
                if (att == null)
                {
                    return eWallTyp.nothing;
                }
                if (att.cVal == "false")
                {
                    return eWallTyp.inner;
                }

                return eWallTyp.outer;
            }
            catch (Exception e)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(e);
                return eWallTyp.nothing;
            }
        }

        /// <summary>
        /// Umfang
        /// </summary>
        /// <param name="currentID"></param>
        /// <returns></returns>
        public double ComputePerimeterOfOutWallsFromBuilding(int currentID)
        {
            // Adds the axis lengths of the outer 41010 walls below currentID and scales the sum by
            // 0.01. Inner walls and walls without the attribute are left out.
            try
            {
                MCppLink.longArrayW resArray = this.mOriginalTree.BOUGH_GetTreeIDArray(currentID, 41010, 41010);
                int cnt = resArray.Count;

                double result = 0;

                for (int i = 0; i < cnt; ++i)
                {
                    int wallID = resArray.ItemVal(i);
                    // Same visibility rule as GetWallAxises: all walls when the switch is off,
                    // otherwise only walls for which mHIsActiv is true.
                    if (!this.mParentProj.ProjectInfo.mbVisibleFromView ||
                        this.mParentProj.mHIsActiv(wallID))
                    {
                        // Only walls that IsOutsideOrInsideWall reports as outer add length.
                        if (IsOutsideOrInsideWall(this.mOriginalTree, wallID) != eWallTyp.outer)
                        {
                            continue;
                        }

                        EqRay wallP = GetWallPoints87(wallID);

                        // Außenwände messen, Innenwände zählen nicht zum Umfang
                        result += wallP.Dir.Length();
                    }
                }

                // Example: outer axes of 1000, 800, 1000 and 800 give 3600·0.01 = 36. If
                // GetWallPoints87 returns null, reading Dir throws and the catch returns 0 for the
                // whole building.
                return result * 0.01;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }

        /// <summary>
        /// User87 in Beaver in Meter, reduziert um Dicke
        /// und damit ungenau, daher zurücksetzen
        /// </summary>
        /// <param name="wallId"></param>
        /// <returns></returns>
        private EqRay GetWallPoints87(int wallId)
        {
            // Builds a FormularCut of the wall and asks for its axis shifted by minus half of
            // sizeY and minus half of sizeZ. An exception returns null.
            try
            {
                FormularCut cutFormat = new FormularCut(this.mOriginalTree, wallId, ePageTypes.blank);
                // FormularCut hat von den Axen Werte halbiert abgelegt
                double dirHalf = cutFormat.sizeY;
                double heightHalf = cutFormat.sizeZ;
                double dirZ = cutFormat.sizeX;
                EqRay ray87 = cutFormat.GetAxis(-0.5 * dirHalf, -0.5 * heightHalf);
                return ray87;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// 20190529
        /// Rundung soll beliebige Stellenzahl ermöglichen
        /// Wichtig : der Parameter round_mm muss bei der Rundung bleiben
        /// Rückgabe bei unveränderter 0, Abbruch Input = Output
        /// siehe Ausschnitt24 
        /// </summary>
        /// <param name="val"></param>
        /// <param name="digits"></param>
        /// <param name="round"></param>
        /// <returns></returns>
        static public double Round87(double val, int digits, bool round)
        {
            // With round set, the rounding overload is used. Otherwise the value is cut off after
            // digits decimals without rounding.
            if (round) //round_mm ist bei der Rundung zwingend 
            {
                return Round87(val, digits);
            }

            double errCase = val;
            try
            {
                // digits 1 to 6 select 10 to 1000000; any other digits keeps 1, which cuts to a
                // whole number.
                int rnd3 = 1;
                switch (digits)
                {
                    case 1: rnd3 = 10; break;
                    case 2: rnd3 = 100; break;
                    case 3: rnd3 = 1000; break;
                    case 4: rnd3 = 10000; break;
                    case 5: rnd3 = 100000; break;
                    case 6: rnd3 = 1000000; break;
                }

                // The cast to long truncates toward zero. Example: 2.349 with two digits becomes
                // 234.9, then 234, then 2.34; -2.349 becomes -2.34.
                val *= rnd3;
                val = (double)((long)val);
                val /= (double)rnd3;

                return val;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return errCase;
            }
        }

        /// <summary>
        /// Beaver Default = 2, d.h. 2 Stellen hinter dem Komma 
        /// 20190522 2 Stellen können zu wenig sein
        /// </summary>
        /// <param name="val"></param>
        /// <param name="digits"></param>
        /// <returns></returns>
        static public double Round87(double val, int digits)
        {
            // A value that already shows exactly digits decimals, or none at all, is returned
            // after the ToString/Parse round-trip in IsDigitsSame.
            if (IsDigitsSame(ref val, digits))
            {
                return val;
            }
            double errCase = val;
            try
            {
                // This table is one power of ten below the truncating overload: digits 2 selects
                // 10, and digits 1 or any value outside 1 to 6 selects 1.
                int rnd3 = 1;
                switch (digits)
                {
                    case 1: rnd3 = 1; break;
                    case 2: rnd3 = 10; break;
                    case 3: rnd3 = 100; break;
                    case 4: rnd3 = 1000; break;
                    case 5: rnd3 = 10000; break;
                    case 6: rnd3 = 100000; break;
                }

                // check is the scaled value cut to a whole number; it is used only to test whether
                // the scaled value is already whole.
                val *= rnd3;
                long check = (long)val;
                double small = 0.000001;

                // A scaled value within 0.000001 of a whole number is rounded normally. Example:
                // 2.3 with two digits gives 23.0, so the result is 2.3.
                if (Math.Abs(val - check) < small)
                {
                    val /= rnd3;
                    return Math.Round(val, digits);
                }

                // Otherwise 0.05 is added before the value is scaled back, which is half a unit of
                // the last kept decimal. Leftover digits then move positive values up: 2.341 with
                // two digits becomes 23.46, 2.346 and 2.35; 2.345 gives 2.35.
                val += 0.00005 * 1000;
                val /= rnd3;
                return Math.Round(val, digits);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return errCase;
            }
        }

        /// <summary>
        /// Reports whether dVal, formatted with the current culture, shows exactly digits decimals.
        /// A value with no separator at all reports true. dVal is replaced by the parsed form of
        /// its own text.
        /// </summary>
        static private bool IsDigitsSame(ref double dVal, int digits)
        {
            try
            {
                string sVal = dVal.ToString();
                dVal = double.Parse(sVal);

                // falscher Parameter oder richtige 2 stellen
                int idx = sVal.IndexOf(".", 0);
                // Both '.' and ',' are accepted as the decimal separator, whichever the culture's
                // ToString produced.
                if (idx < 0)
                {
                    idx = sVal.IndexOf(",", 0);
                }
                if (idx < 0)
                {
                    return true;
                }
                // Keeps only the text after the separator. Example: "2.345" leaves "345", which
                // has length 3, so digits 2 gives false.
                sVal = sVal.Remove(0, idx + 1);
                if (sVal.Length != digits)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// ist eine statische Kopie der Funktion innerhalb des TreeManager 
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="NodeID"></param>
        /// <param name="paraName"></param>
        /// <returns></returns>
        static public double GetNodeParaDbl(MCppLink.NCTreeStructW tree, int NodeID, string paraName)
        {
            // Static form of the parameter reader. Unlike the instance GetNodeParaDbl, it returns
            // -1.0 rather than -999.0 when the node or parameter is missing. Both values pass the
            // "< 0" checks used by callers.
            try
            {
                if (!tree.NODE_SetAsCurrent(NodeID))
                {
                    return -1.0;
                }
                MCppLink.ParameterW wPara = tree.NODE_ParameterGet(paraName);
                if (wPara != null)
                {
                    return wPara.dVal;
                }
                return -1.0;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1.0;
            }
        }
        /// <summary>
        /// Returns a new filter array with the machine numbers 80451, 80456 and 80458 on each call,
        /// so callers may add to it freely.
        /// </summary>
        static public MCppLink.longArrayW RoofApertureMachineNumb()
        {
            MCppLink.longArrayW result = new MCppLink.longArrayW();
            try
            {
                result.Add(80451);
                result.Add(80456);
                result.Add(80458);
                return result;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return result;
            }
        }
        /// <summary>
        /// Reads a string attribute and parses it as int. A missing node or attribute gives -1, and
        /// a non-numeric value makes int.Parse throw, which is logged and also gives -1.
        /// </summary>
        public int GetPosNum(int NodeID, string attName)
        {
            try
            {
                string res = this.GetAttString(NodeID, attName);
                if (res == null || res.Length < 1)
                {
                    return -1;
                }
                return (int.Parse(res));
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1;
            }
        }

        /// <summary>
        /// Looks up the first 80011 node below the root and walks its clients for one whose "Nr"
        /// attribute equals layerNum, returning that client's name.
        /// </summary>
        public string GetLayerName(int layerNum)
        {
            try
            {
                // Only the first 80011 node is searched; no such node returns an empty string.
                MCppLink.longArrayW layerIDs = this.mOriginalTree.BOUGH_GetTreeIDArray(0, 80011, 80011);
                if (layerIDs == null || layerIDs.Count < 1)
                {
                    return "";
                }

                if (!this.mOriginalTree.NODE_SetAsCurrent(layerIDs.ItemVal(0)))
                {
                    return "";
                }
                // The parent must be selected again on each pass because selecting a client moves
                // the cursor and NODE_ClientGetID reads the current node.
                int loops = this.mOriginalTree.NODE_ClientGetCnt();
                for (int i = 0; i < loops; ++i)
                {
                    this.mOriginalTree.NODE_SetAsCurrent(layerIDs.ItemVal(0));
                    int clientID = this.mOriginalTree.NODE_ClientGetID(i);
                    if (!this.mOriginalTree.NODE_SetAsCurrent(clientID))
                    {
                        return "";
                    }
                    MCppLink.AttributeW att = this.mOriginalTree.NODE_AttribGet("Nr");
                    // A client without "Nr" ends the whole search with an empty string rather than
                    // skipping to the next client. A non-numeric "Nr" throws in Convert.ToInt32
                    // and also ends in an empty string.
                    if (att == null)
                    {
                        return "";
                    }
                    if (Convert.ToInt32(att.cVal) == layerNum)
                    {
                        return this.mOriginalTree.NODE_GetName();
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return "";
            }
        }

        /// <summary>
        /// Wiedergabe der Wand-Nummer
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public int GetLayerNumber(int nodeID)
        {
            // A node that cannot be selected gives -1; otherwise the layer number of the node is
            // returned.
            if (!this.mOriginalTree.NODE_SetAsCurrent(nodeID))
            {
                return -1;
            }

            return this.mOriginalTree.NODE_GetLayerNumber();
        }

        /// <summary>
        /// Auslesen von Parametern im wichtigen Decimal-Format zwecks Kalkulation
        /// </summary>
        /// <param name="NodeID"></param>
        /// <param name="paraName"></param>
        /// <returns></returns>
        public double GetNodeParaDbl(int NodeID, string paraName)
        {
            // Parameter reader used by all quantity methods. It selects the node, which moves the
            // cursor, and returns -999.0 when the node or parameter is missing or the read throws.
            try
            {
                if (!this.mOriginalTree.NODE_SetAsCurrent(NodeID))
                {
                    return -999.0;
                }
                MCppLink.ParameterW wPara = this.mOriginalTree.NODE_ParameterGet(paraName);
                if (wPara != null)
                {
                    return wPara.dVal;
                }
                return -999.0;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -999.0;
            }
        }

        /// <summary>
        /// Länge abfragen
        /// </summary>
        /// <param name="iNodeID"></param>
        /// <returns></returns>
        public double GetNodeLength(int iNodeID)
        {
            // Delegates to the static overload with this manager's tree, so the -999.0 sentinel is
            // the same either way.
            try
            {
                return GetNodeLength(this.mOriginalTree, iNodeID);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -999.0;
            }
        }

        /// <summary>
        /// Länge durch Raum-Überprüfung 
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="iNodeID"></param>
        /// <returns></returns>
        static public double GetNodeLength(MCppLink.NCTreeStructW tree, int iNodeID)
        {
            // Length is the X extent of the box from NODE_GetBox: p2.X minus p1.X. Example: a box
            // from x 120 to x 620 gives 500. When the box call fails the value stays -999.0.
            try
            {
                if (!tree.NODE_SetAsCurrent(iNodeID))
                {
                    return -999.0;
                }
                MCppLink.XYZW p1 = new MCppLink.XYZW(0, 0, 0);
                MCppLink.XYZW p2 = new MCppLink.XYZW(0, 0, 0);
                double grandTotalWidth = -999.0;
                if (tree.NODE_GetBox(true, p1, p2, false))
                {
                    grandTotalWidth = p2.GetX() - p1.GetX();
                }
                return grandTotalWidth;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -999.0;
            }
        }

        /// <summary>
        /// Breite über den Parameterwert feststellen
        /// </summary>
        /// <param name="iNodeID"></param>
        /// <returns></returns>
        public double GetNodeWidth(int iNodeID)
        {
            // Width is the "WY" parameter and height below is "HZ"; both give -999.0 when the
            // value is missing.
            return this.GetNodeParaDbl(iNodeID, "WY");
        }

        /// <summary>
        /// Höhe feststellen
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public double GetNodeHeight(int NodeID)
        {
            return this.GetNodeParaDbl(NodeID, "HZ");
        }


        /// <summary>
        /// Anzahl wird versteckt im Attribut abgelegt
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        private int GetNodeCnt(int NodeID)
        {
            // Reads the "Cnt" attribute as an int: 0 for a missing node or attribute, and 0 after
            // logging when the text is not a whole number.
            try
            {
                if (!this.mOriginalTree.NODE_SetAsCurrent(NodeID))
                {
                    return 0;
                }
                MCppLink.AttributeW att = this.mOriginalTree.NODE_AttribGet("Cnt");
                if (att != null)
                {
                    return Int32.Parse(att.cVal);
                }
                return 0;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0;
            }
        }

        /// <summary>
        /// Gives false for a missing node, a missing attribute, or the value "false" in any letter
        /// case; every other text, including an empty one, gives true. The catch returns whatever
        /// ListError.AddErrorToList returns.
        /// </summary>
        public bool GetAttBool(int NodeID, string attName)
        {
            try
            {
                if (!this.mOriginalTree.NODE_SetAsCurrent(NodeID))
                {
                    return false;
                }
                MCppLink.AttributeW att = this.mOriginalTree.NODE_AttribGet(attName);
                if (att == null)
                {
                    return false;
                }
                // The third argument true makes String.Compare ignore case, so "False" and "FALSE"
                // also give false.
                if (String.Compare("false", att.cVal, true) == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// Tests whether testP, taken through VecXYZ.SchnittpunktSenkrechteEbene with the plane's P
        /// and N, lies on the edge segment within 0.01. The edge's matrix and ray go to the ref
        /// arguments only on success.
        /// </summary>
        public bool IsPointOnEdge(int edgeID, VecXYZ testP, EqPlane testPlane, ref Matrix43 matEdge, ref EqRay rayEdge)
        {
            try
            {
                Matrix43 matE = new Matrix43(this.NC_OriginalTree.NODE_GetMatrix(edgeID));
                double dDir = this.GetNodeParaDbl(edgeID, "LX");
                // An edge shorter than 0.01, or one without LX (-999), is rejected before any
                // geometry is built.
                if (dDir < 0.01)
                {
                    return false;
                }
                // The edge runs from local x 0 to x LX, turned into world points by the edge's
                // matrix. Example: LX 300 gives a 300-long segment starting at the matrix origin.
                EqRay lineWall = new EqRay(true, matE.MultPointX(0.0), matE.MultPointX(dDir));
                VecXYZ pEdge = VecXYZ.SchnittpunktSenkrechteEbene(testP,
                                                                  testPlane.P,
                                                                  testPlane.N);
                if (pEdge == null)
                {
                    return false;
                }

                // The 0.01 tolerance of IsPointOn matches the minimum edge length above.
                if (lineWall.IsPointOn(pEdge, 0.01))
                {
                    matEdge = matE;
                    rayEdge = lineWall;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// liefert true, wenn Start- und Zielpoint und die Matrix gefundne wurde
        /// </summary>
        /// <param name="reflID"></param>
        /// <param name="startP"></param>
        /// <param name="endP"></param>
        /// <returns></returns>
        public bool GetStartEndPointAndMatrixFromRefline(int reflID, ref VecXYZ startP, ref VecXYZ endP, ref Matrix43 mat)
        {
            // Reads the reference line length from the attribute "LX", not from the parameter that
            // IsPointOnEdge uses. A missing attribute gives -1e16, which fails the 0.01 check, and
            // the outputs then stay unchanged.
            try
            {
                double r = GetAttDouble(reflID, "LX");
                if (r < 0.01)
                {
                    return false;
                }
                // The start point is the matrix origin and the end point lies LX along the local X
                // axis. The three ref values are written only after both points exist.
                Matrix43 m44 = new Matrix43(this.NC_OriginalTree.NODE_GetMatrix(reflID));

                VecXYZ newP = m44.NewOrigin;
                VecXYZ finalP = m44.MultPointX(r);

                if (newP == null || finalP == null)
                {
                    return false;
                }

                startP = newP;
                endP = finalP;
                mat = m44;

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// String Attribut Wert zurückgeben
        /// </summary>
        /// <param name="NodeID"></param>
        /// <param name="attName"></param>
        /// <returns></returns>
        public string GetAttString(int NodeID, string attName)
        {
            // Returns the attribute text, or an empty string, never null, when the node or
            // attribute is missing or an exception occurs. GetPosNum and GetNodeMaterial rely on
            // this.
            try
            {
                if (!this.mOriginalTree.NODE_SetAsCurrent(NodeID))
                {
                    return "";
                }
                MCppLink.AttributeW att = this.mOriginalTree.NODE_AttribGet(attName);
                if (att != null)
                {
                    return att.cVal;
                }
                return "";
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return "";
            }
        }

        public double GetAttDouble(int NodeID, string attName)
        {
            try
            {
                if (!this.mOriginalTree.NODE_SetAsCurrent(NodeID))
                {
                    return -1e16;
                }
                MCppLink.AttributeW att = this.mOriginalTree.NODE_AttribGet(attName);
                if (att == null)
                {
                    return -1e16;
                }
                return Convert.ToDouble(att.cVal);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1e16;
            }
        }

        /// <summary>
        /// The material is the "Material" attribute; GetAttString already handles its own errors,
        /// so the empty-string result usually comes from there.
        /// </summary>
        public string GetNodeMaterial(int NodeID)
        {
            try
            {
                return this.GetAttString(NodeID, "Material");
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return "";
            }
        }

        /// <summary>
        /// Für die alte Spartenerkennung
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public int GetNodeMachineNumer(int NodeID)
        {
            // Passes the ID straight to the tree; -1 is returned only when the call throws.
            try
            {
                return this.mOriginalTree.NODE_GetMachineNumber(NodeID);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1;
            }
        }

        /// <summary>
        /// Für die Wandmengen wird eine Kopie des Baumes benötigt
        /// </summary>
        /// <param name="NodeId"></param>
        /// <returns></returns>
        internal WallCompParam CreateWallCompPara(int NodeId)
        {
            // Copies the node into a fresh tree under a logical client named "HelpNode" with the
            // node's matrix. A WallCompParam is then built on the copy; a failed copy or
            // calculation returns null.
            try
            {
                if (this.mOriginalTree == null)
                {
                    return null;
                }

                // The new tree is created with the argument false and gets its own root; the copy
                // is inserted below that root's new client.
                MCppLink.NCTreeStructW newTree = new MCppLink.NCTreeStructW(false);
                int newRootId = newTree.NODE_CreateLogicalClient(0, "HelpNode", this.mOriginalTree.NODE_GetMatrix(NodeId));

                // A negative copy ID, or a copy that cannot be selected in the new tree, ends with
                // null before any parameter object is built.
                int copyId = newTree.BOUGH_InsertNode(newRootId, true, this.mOriginalTree, NodeId, true);
                if (copyId < 0 || !newTree.NODE_SetAsCurrent(copyId))
                {
                    return null;
                }

                // WallCompParam receives the copied tree, this manager and the copy's ID; a false
                // result from its calculation discards it.
                WallCompParam wPara = new WallCompParam(newTree, this, copyId);
                if (!wPara.CalculateParamValuesFromPartForWallComp())
                {
                    return null;
                }

                return wPara;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Versatzparameter setzen und Für die Wandmengen wird eine Kopie des Baumes benötigt
        /// </summary>
        /// <param name="NodeId"></param>
        /// <returns></returns>
        internal ShifterParam CreateShifterPara(int NodeId)
        {
            // Same copy steps as CreateWallCompPara, but the copy feeds a ShifterParam, which must
            // finish CalculateParamValuesFromPart successfully or null is returned.
            try
            {

                if (this.mOriginalTree == null)
                {
                    return null;
                }

                MCppLink.NCTreeStructW newTree = new MCppLink.NCTreeStructW(false);
                int newRootId = newTree.NODE_CreateLogicalClient(0, "HelpNode", this.mOriginalTree.NODE_GetMatrix(NodeId));

                int copyId = newTree.BOUGH_InsertNode(newRootId, true, this.mOriginalTree, NodeId, true);
                if (copyId < 0 || !newTree.NODE_SetAsCurrent(copyId))
                {
                    return null;
                }

                ShifterParam shifter = new ShifterParam(newTree, this, copyId);
                if (!shifter.CalculateParamValuesFromPart())
                {
                    return null;
                }

                return shifter;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Neigung des Bauteils in Grad über seine Achse ermitteln
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public double GetPartPitch(int nodeID)
        {
            // Pitch in degrees of the part axis given by FormularCut, measured against the XY
            // plane; a missing node or an exception gives 0.
            try
            {
                if (!this.mOriginalTree.NODE_SetAsCurrent(nodeID))
                {
                    return 0;
                }
                FormularCut cutFormat = new FormularCut(this.mOriginalTree, nodeID, ePageTypes.blank);
                EqRay cutRay = cutFormat.GetAxis();
                VecXYZ dir = new VecXYZ(cutRay.Dir);

                // Example: axis direction (3, 0, 4) gives atan2(4, 3) ≈ 53.13 degrees. A vertical
                // axis has an XY length under 0.0001 and returns 0, not 90.
                double sqrtXY = Math.Sqrt(dir.X * dir.X + dir.Y * dir.Y);
                if (sqrtXY > 0.0001)
                {
                    return Math.Atan2(dir.Z, sqrtXY) * 180.0 / Math.PI;
                }
                return 0d;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return 0d;
            }
        }


        /// <summary>
        /// Selects the node and then reads the attribute of the current node through the overload
        /// below; a missing node gives -1.
        /// </summary>
        private int GetAttLong(int NodeID, string attName)
        {
            if (!this.mOriginalTree.NODE_SetAsCurrent(NodeID))
            {
                return -1;
            }
            return GetAttLong(attName);
        }

        /// <summary>
        /// Attribute bekommen 
        /// </summary>
        /// <param name="attName"></param>
        /// <returns></returns>
        private int GetAttLong(string attName)
        {
            // Reads from whichever node is current, so it must be called only after that node has
            // been selected. A missing attribute or non-numeric text gives -1.
            try
            {
                MCppLink.AttributeW att = this.mOriginalTree.NODE_AttribGet(attName);
                if (att != null)
                {
                    return System.Convert.ToInt32(att.cVal);
                }
                return -1;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return -1;
            }
        }
    } // class TreeManager
} // BeaverLists.Starting
