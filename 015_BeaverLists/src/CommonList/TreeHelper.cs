using System;
using System.Collections.Generic;
using MCppLink;
using VelveRix;
using BeaverDll.Common;
using BeaverLists.Starting;
using System.Linq;

namespace BeaverLists.CommonList
{
    public class TreeHelper
    {
        public const int ROOT = 0;

        NCTreeStructW mTree;

        public TreeHelper(NCTreeStructW tree)
        {
            this.mTree = tree;
        }

        public NCTreeStructW Tree
        {
            get { return mTree; }
        }

        /// <summary>
        /// gibt die IDs zu einem bestimmten maschinentyp in einer bestimmten Ebene zurück
        /// </summary>
        /// <param name="LayerID">die gesuchte ebene</param>
        /// <param name="machineFilter">filter für die maschinen, die mit zurückgegeben werden sollen</param>
        /// <returns>treeIDs</returns>
        public longArrayW treeIDsFromLayer(int LayerID, longArrayW machineFilter)
        {
            longArrayW nodes = new longArrayW();
            try
            {
                // An empty filter returns an empty array, not null. Callers can count the result
                // directly.
                if (machineFilter == null || machineFilter.Count < 1) return nodes;
                if (!mTree.NODE_SetAsCurrent(ROOT)) return nodes;
                longArrayW ar = mTree.BOUGH_GetTreeIDArray(ROOT, machineFilter);
                if (ar == null || ar.Count < 1) return nodes;
                for (int i = 0; i < ar.Count; i++)
                {
                    int nodeID = ar.ItemVal(i);
                    // Nodes that cannot be selected are skipped silently. Only exact layer matches
                    // are kept.
                    if (mTree.NODE_SetAsCurrent(nodeID))
                    {
                        int layerN = mTree.NODE_GetLayerNumber();
                        if (LayerID == layerN)
                        {
                            nodes.Add(nodeID);
                        }
                    }
                }
                return nodes;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return nodes;
            }
        }

        /// <summary>
        /// gibt die IDs zu einem bestimmten Maschinentyp in einem Baumast zurück
        /// </summary>
        /// <param name="rootID">root id für den Baum</param>
        /// <param name="machineFilter">filter für die Maschinen, die mit zurückgegeben werden sollen</param>
        /// <returns>treeIDs</returns>
        public longArrayW treeIDsByMachine(int rootID, longArrayW machineFilter)
        {
            longArrayW ar = new longArrayW();
            try
            {
                if (machineFilter == null || machineFilter.Count < 1) return ar;
                if (!mTree.NODE_SetAsCurrent(rootID)) return ar;
                ar = mTree.BOUGH_GetTreeIDArray(rootID, machineFilter);
                return ar;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return ar;
            }
        }

        /// <summary>
        /// gibt Ids entsprechend der selektieren Bauabschnitte zurück (geliefert wird ein intcollection mit machine ids)
        /// </summary>
        /// <param name="userBldSecs">kollection der vom user selkektierten bauabschnitt</param>
        /// <param name="filter">selektierte filterelemente</param>
        /// <returns>Ids</returns>
        public longArrayW PartIDs_ByUserSelection(intCollection userBldSecs, longArrayW filter)
        {
            try
            {
                // Unlike the tree query methods, empty input here returns null.
                if (userBldSecs == null || userBldSecs.Count < 1 || filter == null || filter.Count < 1) return null;

                longArrayW ids = new longArrayW();
                foreach (intObj bs in userBldSecs)
                {
                    // Ids from overlapping building sections are appended without removing
                    // duplicates.
                    longArrayW ar = treeIDsByMachine(bs.mVal, filter);
                    if (ar != null)
                    {
                        for (int i = 0; i < ar.Count; i++)
                        {
                            ids.Add(ar.ItemVal(i));
                        }
                    }
                }
                return ids;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// sucht nach kante unter der kehle/grat-kante
        /// ist ein gang vorhanden sind die lenaen 6 und 9 (unten) vergleichbar
        /// 
        /// ___\_______/____
        /// 4   \.6   /.9   5
        ///  ____\   /______
        /// 1     \7 /   8   2
        /// ______\2/_______
        /// 
        /// longest edge
        /// ist keine schelle auf der seite vorhanden ist die länge zwischen 9 und 8 zu vergleichen
        /// zu berücksichtigen ist, das schelle und grat den den selben joint haben
        /// </summary>
        /// <param name="edges">alle kehl/grat-kanten</param>
        /// <returns>die kanten mit der längsten kante</returns>
        private longArrayW CheckEdgeAndJoint(longArrayW edges)
        {
            try
            {
                if (edges == null || edges.Count < 1) return edges;
                mTree.NODE_SetAsCurrent(edges.ItemVal(0));
                // Only edges under one of these four parent machines are filtered against their
                // joints. Any other edge set is returned as it came.
                if (mTree.NODE_FindParent(edges.ItemVal(0), 80414) < 0 &&
                    mTree.NODE_FindParent(edges.ItemVal(0), 80115) < 0 &&
                    mTree.NODE_FindParent(edges.ItemVal(0), 80118) < 0 &&
                    mTree.NODE_FindParent(edges.ItemVal(0), 80127) < 0) return edges;

                intCollection ids = new intCollection(edges);
                longArrayW retVal = new longArrayW();
                for (int i = 0; i < ids.Count; i++)
                {
                    int curId = ids[i].mVal;
                    int jointID = mTree.NODE_GetJointID(curId);
                    // An edge without a joint is kept as it is.
                    if (!mTree.JOINT_SetAsCurrent(jointID))
                    {
                        retVal.Add(curId);
                        // kein joint gefunden -> letzte schelle -> ignorieren
                        continue;
                    }
                    int cnt = mTree.JOINT_GetCntNodes();
                    for (int j = 0; j < cnt; j++)
                    {
                        int edgeID = mTree.JOINT_GetNodeID(j);
                        // Each joint node that is the edge itself, or invalid, adds curId once
                        // more. retVal can therefore hold the same id several times.
                        if (edgeID == curId || edgeID < 0)
                        {
                            retVal.Add(curId); // keine Unterkante gefunden Voll gang oder schelle
                            continue;
                        }

                        int sufIdOrg = mTree.NODE_FindParent(curId, 80101);
                        int sufIdSchelleOrg = mTree.NODE_FindParent(edgeID, 80101);
                        // A joint partner in the same 80101 parent is removed from the later
                        // entries of ids. Only indices after i are searched, so partners already
                        // visited stay.
                        if (sufIdOrg == sufIdSchelleOrg) // mit einand verbunden durch den joint aber mit den selben ebenen was nicht sein darf also überspringen
                        {
                            for (int tt = i + 1; tt < ids.Count; tt++)
                            {
                                if (ids[tt].mVal == edgeID)
                                {
                                    ids.RemoveAt(tt);
                                    break;
                                }
                            }
                        }
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return edges;
        }
        /// <summary>
        /// bestimmt die kante, die am weitesten oben ist (schelle oder gang) anhand der länge der doppel-kehle/grat-kanten 
        /// </summary>
        /// <param name="edges">die bestimmtung der längen</param>
        /// <returns>Keyvalue: key->id, value->Länge</returns>
        public TwoObjsCollection FindLongestEdgeIDs(longArrayW edges)
        {
            try
            {
                // The edges are filtered first. The membership tests below then run against this
                // filtered set, not the caller's original list.
                edges = CheckEdgeAndJoint(edges);
                List<KeyValuePair<int, double>> specialEdgePairs;
                TwoObjsCollection paarsOrg = RoofEdgePairs(edges, out specialEdgePairs);
                if (paarsOrg == null)
                {
                    return new TwoObjsCollection();
                }

                TwoObjsCollection paars = new TwoObjsCollection();
                if (specialEdgePairs != null)
                {
                    foreach (KeyValuePair<int, double> kvp in specialEdgePairs)
                    {
                        paars.Add(new KeyValuePair_(kvp.Key, kvp.Value));
                    }
                }

                foreach (KeyValuePair_ kvp in paarsOrg)
                {
                    double edgeLen1 = GetEdgeLineLen((int)kvp.mKeyObj);
                    double edgeLen2 = GetEdgeLineLen((int)kvp.mValueObj);
                    // Pairs where both edges are shorter than 0.01 are dropped entirely.
                    if (edgeLen1 - 0.01 < 0 && edgeLen2 - 0.01 < 0)
                    {
                        // if the triangles are not maybe protruding, ignore them.
                        continue;
                    }

                    // if 2nd line is longer than 1 this is the correct key. If 1st line is longer then 2nd line this is the key.
                    if (edgeLen1 + 0.001 > edgeLen2)
                    {
                        if (Is_ID_In_Collection(edges, (int)kvp.mKeyObj)) // if crease is in edges then add it
                        {
                            paars.Add(new KeyValuePair_(kvp.mKeyObj, edgeLen1));
                        }
                    }
                    else
                    {
                        if (Is_ID_In_Collection(edges, (int)kvp.mValueObj))
                        {
                            paars.Add(new KeyValuePair_(kvp.mValueObj, edgeLen2));
                        }
                    }
                }
                // now look if any edges are in list which in not in paars
                int edgeID = -1;
                // Edges that have no pair entry and no neighbour among machines 80300..80312 are
                // added with their own length. Edges with a negative length are dropped.
                for (int i = 0; i < edges.Count; i++)
                {
                    edgeID = edges.ItemVal(i);
                    bool ret = Is_ID_In_Collection(paars, edgeID);
                    if (ret) continue;

                    // no neighbor detected -> add separately
                    if (GetNeighborEdge(edgeID) == null)
                    {
                        double edgeLen = GetEdgeLineLen(edgeID);
                        if (edgeLen < 0) continue;
                        paars.Add(new KeyValuePair_(edgeID, edgeLen));
                    }
                }
                return paars;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return new TwoObjsCollection();
            }
        }

        /// <summary>
        /// prüft jetzt, ob ein wert schon in der collection enthalten ist
        /// </summary>
        /// <param name="col">die zu prüfene collection</param>
        /// <param name="id">der prüfwert</param>
        /// <returns>true-wenn vorhanden</returns>
        public bool Is_ID_In_Collection(longArrayW col, int id)
        {
            try
            {
                for (int i = 0; i < col.Count; i++)
                {
                    if (id == col.ItemVal(i))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// prüft jetzt, ob ein wert schon in der collection enthalten ist
        /// </summary>
        /// <param name="col">die zu prüfene collection</param>
        /// <param name="ids">die prüfwerte</param>
        /// <returns>true-wenn vorhanden</returns>
        public bool Is_ID_In_Collection(longArrayW col, List<int> ids)
        {
            try
            {
                if (ids == null)
                    return false;

                for (int i = 0; i < ids.Count; i++)
                {
                    for (int o = 0; o < col.Count; o++)
                    {
                        if (ids[i] == col.ItemVal(o))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// prüft jetzt, ob ein wert schon in der collection enthalten ist
        /// </summary>
        /// <param name="col">die zu prüfene collection</param>
        /// <param name="id">der prüfwert</param>
        /// <returns>true-wenn vorhanden</returns>
        public bool Is_ID_In_Collection(TwoObjsCollection col, int id)
        {
            try
            {
                foreach (KeyValuePair_ kvp in col)
                {
                    if ((int)kvp.mKeyObj == id) return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// findet heraus, ob die anderen beieinandergrenzenede teil-kanten der kante ebenfalls verge sind
        /// </summary>
        /// <param name="partialID">id der teilkante</param>
        /// <param name="treeMan">der statische tree-manager</param>
        /// <returns>true wenn alle teilkanten jedes verges kante auch verges sind</returns>
        internal bool IsPartialHipToVerge(int partialID, TreeManager treeMan)
        {
            try
            {
                // Only partials under an 80112 parent qualify. The decision rests on the first
                // crease with a non-empty Pitch, which must be exactly "90".
                if (mTree.NODE_FindParent(partialID, 80112) < 0) return false;
                intCollection refCreases = CreaseIDsFromRefLine(partialID, false);
                if (refCreases == null) return false;

                int cnt = 0;
                foreach (intObj id in refCreases)
                {
                    if (cnt > 0) break;
                    string pitchStr = treeMan.GetAttString(id.mVal, "Pitch");
                    if (pitchStr.Length < 1) continue;
                    cnt++;
                    if (pitchStr == "90") return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        #region Verge

        /// <summary>
        /// berechnet ob ein verge in der ebene links- oder rechtsseitig liegt
        /// </summary>
        /// <param name="vergeId">id des verges als beam</param>
        /// <param name="dLen">in wekcher ebene die lage berechnet werden soll</param>
        /// <returns>true wenn der ausgangspunkt nach EBENE 1-Links rotiert werden muß oder auf der Ebene liegt</returns>
        private bool IsLeftVerge(int vergeId, double dLen)
        {
            try
            {
                // The verge node is made current first, so its own matrix is used.
                if (!mTree.NODE_SetAsCurrent(vergeId)) return false;
                Matrix43W matrixW = mTree.NODE_GetCurrentMatrix();
                if (matrixW == null) return false;
                Matrix43 matrix = new Matrix43(matrixW);
                VecXYZ p0 = matrix.MultPointX(0f);
                VecXYZ pen = matrix.MultPointX(dLen);
                // The verge counts as right only when the point at dLen lies higher in Z than the
                // origin. Equal height counts as left.
                if ((pen - p0).Z > 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// berechnet allein anhand des Beams ob verge in der ebene nach links oder rechts aussteht
        /// bzw. zu gerade eave ist
        /// </summary>
        /// <param name="vergeId">id des brettets</param>
        /// <param name="dLen">von welcher staffelebene ausgegangen werden soll</param>
        /// <returns>true wenn der ausgangspunkt nach EBENE 1-Links rotiert werden muß oder auf der Ebene liegt</returns>
        public eVergeTyp IsVergeLeft_OrVergeToEave(int vergeId, double dLen)
        {
            try
            {
                // if 1st AND 2nd board is present and brett-grat correction ON, then correct formular direction
                bool bCorrFormDir = false;
                // bCorrFormDir is set only when some 80118 nodes are found.
                int vergeSurfaceID = mTree.NODE_FindParent(vergeId, 80201, 80201);
                if(vergeSurfaceID > 0)
                {
                    longArrayW ar = mTree.BOUGH_GetTreeIDArray(vergeSurfaceID, 80118, 80118);
                    bCorrFormDir = ar != null && ar.Count > 0;
                }
                
                eVergeTyp retVal = eVergeTyp.error;
                FormularCut fo1 = new FormularCut(mTree, vergeId, ePageTypes.ePageTypeNone);
                int idVergeAttatchedStaffel = mTree.NODE_FindParent(vergeId, 80121);
                if (idVergeAttatchedStaffel < 0) return retVal;
                FormularCut fo2 = new FormularCut(mTree, idVergeAttatchedStaffel, ePageTypes.ePageTypeNone);
                if (fo1 == null || fo2 == null)
                    return retVal;
                EqRay e1 = fo1.GetAxis();
                EqRay e2 = fo2.GetAxis();
                // This rotates the attached axis by 90° in the XY plane, (x, y) -> (y, -x), before
                // the angle is measured.
                if (bCorrFormDir)
                {
                    double xTemp = e2.Dir.X;
                    e2.Dir.X = e2.Dir.Y;
                    e2.Dir.Y = xTemp * -1;
                }
                if (e1 == null || e2 == null)
                    return retVal;

                VecXYZ v1 = new VecXYZ(e1.Dir.X, e1.Dir.Y, 0);
                VecXYZ v2 = new VecXYZ(e2.Dir.X, e2.Dir.Y, 0);
                // The angle is folded into 0..90°. A right angle within 0.0001 counts as a
                // straight verge, angles of 45° or less count as eave-like, and the rest as angled
                // verge.
                double angle = VecXYZ.SchnitwinkelEE(v1, v2) * 180 / Math.PI;
                angle = Math.Abs(angle);
                if (angle - 90 > 0)
                    angle = 180 - angle;

                if (90 - angle < 0.0001) // gerade oder fast gerade winkel
                {
                    if (IsLeftVerge(vergeId, dLen))
                        return eVergeTyp.vergeL;
                    return eVergeTyp.vergeR;
                }
                else
                {
                    // CompareTo(45) < 1 means angle <= 45.
                    if(angle.CompareTo(45) < 1)
                    {
                        if (IsLeftVerge(vergeId, dLen))
                            return eVergeTyp.angleEaveL;
                        return eVergeTyp.angleEaveR;
                    }
                    if (IsLeftVerge(vergeId, dLen))
                        return eVergeTyp.angleVergeL;
                    return eVergeTyp.angleVergeR;
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return eVergeTyp.error;
            }
        }

        #endregion

        #region internal helper methods

        /// <summary>
        /// berechnet die länge zu mehreren ids
        /// </summary>
        /// <param name="theIds">ids deren länge zusammenberechnet werden sollen</param>
        /// <returns>längen summe</returns>
        public double GetLengthFromParts(intCollection theIds, String paraName, ICheckActivHandler HIsActiv)
        {
            try
            {
                double retVal = 0;
                if (theIds == null) return retVal;
                foreach (intObj o in theIds)
                {
                    double parTmp = TreeManager.GetNodeParaDbl(mTree, o.mVal, paraName);
                    // Values below 0.01, including negatives and missing parameters, are skipped
                    // rather than summed.
                    if (parTmp - 0.01 < 0) continue;
                    retVal += parTmp;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// berechnet die länge zu mehreren ids
        /// </summary>
        /// <param name="theIds">ids deren länge zusammenberechnet werden sollen</param>
        /// <returns>längen summe</returns>
        public double GetLengthFromParts(intCollection theIds)
        {
            try
            {
                double retVal = 0;
                if (theIds == null) return retVal;
                foreach (intObj o in theIds)
                {
                    double parTmp = TreeManager.GetNodeLength(mTree, o.mVal);
                    if (parTmp - 0.01 < 0) continue;
                    retVal += parTmp;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// sucht nach passenden length zu einer Id
        /// </summary>
        /// <param name="coll">coll in der gesucht werden soll</param>
        /// <param name="id">gesuchte ID</param>
        /// <returns>zugewiesene length zur id</returns>
        public double GetMatchingValueFromID(TwoObjsCollection coll, int id)
        {
            try
            {
                double len = 0;
                foreach (KeyValuePair_ kvp in coll)
                {
                    if ((int)kvp.mKeyObj == id)
                    {
                        // An id that is not found gives 0. Only an exception gives -1, so a caller
                        // cannot tell a missing id from a zero length.
                        len = (double)kvp.mValueObj;
                        break;
                    }
                }
                return len;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// holt zu allen roof sides denballens und die zum ballen passenden laschen
        /// </summary>
        /// <param name="creaseIDs">die roofside ids</param>
        /// <param name="machine">ballen oder lasche</param>
        /// <returns>gefundenen balken und laschen</returns>
        public intCollection GetAllBattens(intCollection creaseIDs, int machine)
        {
            try
            {
                intCollection battens = new intCollection();
                foreach (intObj obj in creaseIDs)
                {
                    longArrayW ar = mTree.BOUGH_GetTreeIDArray(obj.mVal, machine, machine);
                    if (ar == null || ar.Count < 1)
                        continue;

                    for (int i = 0; i < ar.Count; i++)
                        battens.Add(ar.ItemVal(i));
                }
                return battens;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        public intCollection GetRafterIdsFromRoofSide(intCollection creaseIDs)
        {
            try
            {
                intCollection ids = new intCollection();
                longArrayW machines = new longArrayW();
                machines.Add(10007);
                machines.Add(10011);
                machines.Add(10006); // suche auch nach brettern ggf: des brett-grates
                foreach (intObj obj in creaseIDs)
                {
                    longArrayW ar = mTree.BOUGH_GetTreeIDArray(obj.mVal, machines);
                    if (ar == null || ar.Count < 1)
                        continue;

                    for (int i = 0; i < ar.Count; i++)
                        ids.Add(ar.ItemVal(i));
                }
                return ids;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        public intCollection GetRoofEdgesFromRoofSideForCounterBats(intCollection creaseIDs)
        {
            try
            {
                intCollection ids = new intCollection();
                longArrayW machines = new longArrayW();
                machines.Add(80306);
                machines.Add(80307);
                machines.Add(80308);
                machines.Add(80309);
                foreach (intObj obj in creaseIDs)
                {
                    intCollection partialRefLines = new intCollection(mTree.BOUGH_GetTreeIDArray(obj.mVal, 80399, 80450));
                    if (partialRefLines == null)
                        continue;
                    foreach (intObj obj2 in partialRefLines)
                    {
                        // The counter-batten edges are collected from every partial reference line
                        // of every crease.
                        ids.Add(new intCollection(mTree.BOUGH_GetTreeIDArray(obj2.mVal, machines)));
                    }
                }
                return ids;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// holt zu der teilsicht alle augesschnitte die in der teilsicht hegen
        /// </summary>
        /// <param name="creaseIDs">oben ermittelte teilsichten</param>
        /// <returns>gefundenen holes</returns>
        public intCollection GetRoofSideChimneyAndWindowHolesIDs(intCollection creaseIDs)
        {
            try
            {
                intCollection holes = new intCollection();
                foreach (intObj obj in creaseIDs)
                {
                    longArrayW ar = mTree.BOUGH_GetTreeIDArray(obj.mVal, TreeManager.RoofApertureMachineNumb());
                    if (ar == null)
                        continue;

                    for (int i = 0; i < ar.Count; i++)
                        holes.Add(ar.ItemVal(i));
                }
                return holes;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// bestimmt all roof light und die holds
        /// </summary>
        /// <param name="creaseID">hier muß der roogfmachine übergeben werden</param>
        /// <param name="ref_SurfaceIDs">null -> give roof light IDs, else give surface IDs where chimney resides</param>
        /// <returns>gibt entweder chimney ids oder surface ids</returns>
        public longArrayW GetRoofLightDormer_OrChimney_HoleIDs(int creaseID, intCollection ref_SurfaceIDs)
        {
            try
            {
                // aussparungen
                longArrayW holeIDs = mTree.BOUGH_GetTreeIDArray(creaseID, TreeManager.RoofApertureMachineNumb());
                if (holeIDs == null || holeIDs.Count < 1)
                    return null;

                longArrayW container = new longArrayW();
                int id = -1;
                int holeID = -1;
                for (int i = 0; i < holeIDs.Count; i++)
                {
                    holeID = holeIDs.ItemVal(i);
                    if (!mTree.NODE_SetAsCurrent(holeID))
                        continue;

                    // For joined holes, each joint partner is checked. With ref_SurfaceIDs given,
                    // 44001 partners add the partner id plus the hole's partial surface. Without
                    // it, 80201 partners add the hole itself.
                    if (mTree.NODE_GetJointID() > 0) // chimney or window!
                    {
                        int jointID = mTree.NODE_GetJointID();
                        if (!mTree.JOINT_SetAsCurrent(jointID))
                            continue;
                        for (int k = 0; k < mTree.JOINT_GetCntNodes(); k++)
                        {
                            // The joint is reselected each pass because NODE_SetAsCurrent below
                            // replaces the current node.
                            if (!mTree.JOINT_SetAsCurrent(jointID))
                                continue;

                            int otherID = mTree.JOINT_GetNodeID(k);
                            if (!mTree.NODE_SetAsCurrent(otherID))
                                continue;

                            if (mTree.NODE_GetMachineNumber() == 44001 && ref_SurfaceIDs != null)
                            {
                                // here the window 
                                int partialsurfaceIDFromWindow = mTree.NODE_FindParent(holeID, 80399, 80450);
                                if (partialsurfaceIDFromWindow < 0) continue;
                                container.Add(otherID);
                                ref_SurfaceIDs.Add(partialsurfaceIDFromWindow);
                                continue;
                            }
                            if (mTree.NODE_GetMachineNumber() == 80201 && ref_SurfaceIDs == null) // give back roofLightIDs (Dormer or TailbayDormer)
                                container.Add(holeID);
                        }
                    }
                    else
                    {
                        // Unjoined holes only matter in roof-light mode. The roof light above is
                        // returned, or the hole itself when there is none.
                        if (ref_SurfaceIDs != null) continue; //  give chimneyIDs (here  nothing to do
                        // give back roofLightIDs (Dormer or TailbayDormer)
                        id = GetRoofLightIDFromHoleID(holeID);
                        if (id < 0) // RoofLightID nicht vorhanden direkt aneinander gebaut
                        {
                            container.Add(holeID);
                        }
                        else
                            container.Add(id);
                    }
                }

                return container;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// berechnet den aktuellen wert + einem prozentopzuschlag
        /// </summary>
        /// <param name="val">der wert der aufgeschlagen werden soll</param>
        /// <param name="percent">der prozentzuschlag</param>
        /// <returns>der aufgeschlagene wert</returns>
        public double CalculateAdditionalPercent(double val, double percent, bool isSqm)
        {
            try
            {
                // A zero percent returns the input unchanged, skipping the scale round trip below.
                if (percent.CompareTo(0f) == 0)
                    return val;

                // When the value is not in m², it is scaled by 0.0001 before adding the percentage
                // and scaled back afterwards. Example: 20000 with 10 % becomes 2.0, then 2.2, then
                // 22000. The scale factor cancels out, so the result equals val * (1 +
                // percent/100) up to floating-point rounding.
                if (!isSqm)
                    val *= 0.0001;
                double additional = (val / 100) * percent;
                additional += val;
                if (!isSqm)
                    additional /= 0.0001;
                return additional;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        public EqPlane GetPlaneXYFromCrease(int CreaseId)
        {
            try
            {
                FormularCut foc = new FormularCut(mTree, CreaseId, ePageTypes.ePageTypeNone);
                if (foc == null)
                    return null;
                return foc.GetPlaneXY(0);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// berechnet den höchsten punkt des daches
        /// </summary>
        /// <param name="nodeID">knoten-id, zu dem der bauabschnitt gesucht wird</param>
        /// <returns></returns>
        public double GetBuildSecNiveau(int nodeID)
        {
            try
            {
                // The Z translation (M43) of the enclosing 80002 building section is its level. An
                // unresolved section gives 0.
                int bSecID = GetParent(nodeID, 80002);
                if (!mTree.NODE_SetAsCurrent(bSecID))
                    return 0;
                Matrix43W m = mTree.NODE_GetCurrentMatrix();
                if (m != null)
                    return m.Get43();
                return 0;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// ermittelt zu einem aussparungsloch die darüberliegende dachbox
        /// </summary>
        /// <param name="holeID">die node-id des lochs</param>
        /// <returns>die node-id der dachbox</returns>
        private int GetRoofLightIDFromHoleID(int holeID)
        {
            int retVal = -1;
            try
            {
                if (!mTree.NODE_SetAsCurrent(holeID)) return retVal;

                // The hole's client parent must be an 80206 roof box. Its first client id is
                // returned.
                if (mTree.NODE_ClientParentAsCurrent() < 0 || mTree.NODE_GetMachineNumber() != 80206) return retVal;
                return mTree.NODE_ClientGetID(0);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return retVal;
            }
        }

        /// <summary>
        /// prüft ob die sicht auch eine teilsicht ist und keine gaube
        /// </summary>
        /// <param name="rootID">root des subtrees</param>
        /// <returns>true-partial</returns>
        public intCollection RoofPartialsOnly(int rootID)
        {
            try
            {
                intCollection machs = new intCollection(treeIDsByMachine(rootID, ListDefaults.MachNosRoofPartials()));
                if (machs == null || machs.Count < 1) return null;

                intCollection machsNew = new intCollection();
                foreach (intObj o in machs)
                {
                    if (!mTree.NODE_SetAsCurrent(o.mVal))
                        continue;
                    // Partials under an 80200 parent, which are dormers, are left out.
                    if (mTree.NODE_FindParent(o.mVal, 80200) < 0)
                        machsNew.Add(o.mVal);
                }
                return machsNew;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// holt "alle" edges aktuell die edges zu teilsichten (keine gauben) ab teilsicht 
        /// </summary>
        /// <param name="refLineID">id auf die referenmzlinie für die lüängenbestimmung</param>
        /// <param name="allEdgesW">alle daten in einem W-Container</param>
        /// <returns>aktuell die edges zur teilsicht</returns>
        public longArrayW RoofEdgesFromRefLine(int refLineID, longArrayW allEdgesW, bool dormers)
        {
            try
            {
                if (allEdgesW == null || allEdgesW.Count < 1) return null;
                if (!mTree.NODE_SetAsCurrent(refLineID)) return null;

                intCollection edges = new intCollection(allEdgesW);

                longArrayW ar = new longArrayW();
                foreach (intObj o in edges)
                {
                    if (!mTree.NODE_SetAsCurrent(o.mVal))
                        continue;
                    int partSicht = mTree.NODE_FindParent(o.mVal, 80101, 80102);
                    if (partSicht < 0)
                        continue;
                    if (mTree.NODE_FindParent(partSicht, 80200) >= 0)
                    {
                        if (dormers) ar.Add(o.mVal);
                        continue;
                    }
                    if (!dormers) ar.Add(o.mVal);
                }
                return ar;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// ermittelt die darunterbefindlichen IDs der Edges, die zu den Teilsichten gehören
        /// </summary>
        /// <param name="roofPartialID">die id der teilsicht</param>
        /// <returns>die roofedgeIDs</returns>
        public intCollection PartialRefLineIDs(int roofPartialID, bool dormers = false)
        {
            try
            {
                longArrayW refLines = mTree.BOUGH_GetTreeIDArray(roofPartialID, 80121, 80121);
                if (refLines == null || refLines.Count < 1) return null;

                intCollection allRefLines = new intCollection(refLines);

                intCollection refs = new intCollection();
                foreach (intObj o in allRefLines)
                {
                    if (!mTree.NODE_SetAsCurrent(o.mVal)) continue;
                    int partSicht = mTree.NODE_FindParent(o.mVal, 80101, 80102);
                    if (partSicht < 0)
                        continue;
                    if (mTree.NODE_FindParent(partSicht, 80200) >= 0) // dannh ist es eine gaube
                    {
                        if (dormers) refs.Add(o.mVal);
                        continue;
                    }
                    if (!dormers) refs.Add(o.mVal);
                }
                return refs;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// bestimmt alle creases, die zu einer bestimmten teilesicht gehören
        /// </summary>
        /// <param name="refLineID">der id der teilsicht</param>
        /// <param name="dormers">true, wenn nach dormers gesucht wird</param>
        /// <returns>die IDS which match the criteria</returns>
        public intCollection CreaseIDsFromRefLine(int refLineID, bool dormers = false)
        {
            try
            {
                longArrayW refs = mTree.BOUGH_GetTreeIDArray(refLineID, 80004, 80004);
                if (refs == null || refs.Count < 1) return null;

                // bestimmung der relectieten creases von gauben
                if (dormers)
                {
                    longArrayW reflectedRefs = null;
                    // For dormers, creases of the first 80127 reflection under the partial view
                    // are appended before filtering, so mirrored creases are included.
                    int partSicht = mTree.NODE_FindParent(refLineID, 80101, 80101);  // holte mir den id der teilsicht
                    longArrayW reflectArray = mTree.BOUGH_GetTreeIDArray(partSicht, 80127, 80127);
                    if (reflectArray != null && reflectArray.Count > 0)
                    {
                        reflectedRefs = mTree.BOUGH_GetTreeIDArray(reflectArray.ItemVal(0), 80004, 80004);
                    }
                    if (reflectedRefs != null)
                    {
                        for (int i = 0; i < reflectedRefs.Count; i++)
                        {
                            refs.Add(reflectedRefs.ItemVal(i));
                        }
                    }
                }

                intCollection ids = new intCollection();
                if (refs == null) return ids;

                int id = -1;
                for (int i = 0; i < refs.Count; i++)
                {
                    id = refs.ItemVal(i);
                    if (!mTree.NODE_SetAsCurrent(id))
                        continue;
                    // Anything under an 80200 parent counts as dormer. The dormers flag picks
                    // exactly one of the two groups.
                    if (mTree.NODE_FindParent(id, 80200) >= 0) // gehört zu einer gaube
                    {
                        if (dormers) ids.Add(id);
                        continue;
                    }
                    if (!dormers) ids.Add(id);
                }
                return ids;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// bestimmung der parentgruppe nach dem node-id
        /// </summary>
        /// <param name="NodeID">id vom gesuchten node</param>
        /// <param name="parentName">der name der parentgruppe</param>
        /// <param name="machineNo">maschinennummer des gesuchten parents</param>
        /// <returns>id des parentnodes</returns>
        public int GetParentByMachine(int NodeID, ref String parentName, int machineNo)
        {
            try
            {
                int parID = GetParent(NodeID, machineNo);
                if (!mTree.NODE_SetAsCurrent(parID))
                    return -1;

                parentName = mTree.NODE_GetName();
                return parID;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// berechnet die fläche aller übergebenen flächen
        /// </summary>
        /// <param name="surfIDs">ids der zu berechnenden flächen</param>
        /// <returns></returns>
        public double GetAreaFromSurfacePolygon(longArrayW surfIDs, ICheckActivHandler HIsActiv)
        {
            try
            {
                double collArea = 0;
                if (surfIDs == null) return collArea;
                for (int i = 0; i < surfIDs.Count; i++)
                {
                    if (!mTree.NODE_SetAsCurrent(surfIDs.ItemVal(i))) continue;
                    // 80416 surfaces are meshes. Their area is the sum of triangle areas, half the
                    // cross product length.
                    if (mTree.NODE_GetMachineNumber(surfIDs.ItemVal(i)) == 80416)
                    {
                        List<XYZW> pts = new List<XYZW>();
                        List<Face> tris = new List<Face>();
                        if (mTree.NODE_GetFaceObj(surfIDs.ItemVal(i), pts, null, tris))
                        {
                            double areaa = 0.0;
                            List<VecXYZ> points = new List<VecXYZ>();
                            foreach (XYZW xyzw in pts)
                            {
                                points.Add(new VecXYZ(xyzw));
                            }
                            foreach (Face face in tris)
                            {
                                VecXYZ v = VecXYZ.Cross(points[face.m_Pts[1]] - points[face.m_Pts[0]], points[face.m_Pts[2]] - points[face.m_Pts[0]]);
                                if (v != null)
                                    areaa += v.Length() * 0.5;
                            }
                            collArea += areaa;
                        }
                    }
                    else
                    {
                        // When a plate has no polygon, the area falls back to the tetra surfaces.
                        // If that gives exactly 0, the polygon is rebuilt from child node origins.
                        // Those origins are flattened to the matrix translation, so the result
                        // assumes ordered, coplanar children.
                        PolygonW pw = mTree.PLATE_GetPolygon(-1);
                        if (pw == null)
                        {
                            // could be a polyhedron surface
                            double area = GetAreaFromSurfaceTetra(surfIDs.ItemVal(i));
                            if (area == 0)
                            {
                                List<Face> faces = new List<Face>();
                                List<XYZW> pts = new List<XYZW>();
                                List<XYZW> norms = new List<XYZW>();
                                if (mTree.NODE_GetFaceObj(-1, pts, norms, faces))
                                {
                                    longArrayW ids = mTree.BOUGH_GetTreeIDArray(surfIDs.ItemVal(i), 80299, 80313);
                                    pw = new PolygonW();
                                    for (int kl = 0; kl < ids.Count; kl++)
                                    {
                                        mTree.NODE_SetAsCurrent(ids.ItemVal(kl));
                                        Matrix43 m1 = new Matrix43(mTree.NODE_GetCurrentMatrix());
                                        pw.Add(new PolyPointW(m1.M41, m1.M42, m1.M43));
                                    }
                                    area = pw.ComputeArea();
                                }
                            }
                            collArea += area;
                        }
                        else
                        {
                            collArea += pw.ComputeArea();
                        }
                    }
                }
                return collArea;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// gibt die nutzbare dach fläche ohne kehlbalken zurück
        /// </summary>
        /// <param name="insulCollarsIDs">kehlbalken-ids</param>
        /// <param name="HIsActiv">is active handler</param>
        /// <returns></returns>
        public double GetAreaWithoutCollars(longArrayW insulCollarsIDs, ICheckActivHandler HIsActiv, double area)
        {
            try
            {
                double collArea = 0;
                if (insulCollarsIDs == null) return area;

                for (int i = 0; i < insulCollarsIDs.Count; i++)
                {
                    if (!mTree.NODE_SetAsCurrent(insulCollarsIDs.ItemVal(i))) continue;
                    PolygonW pw = mTree.PLATE_GetPolygon(-1);
                    if (pw == null)
                        continue;

                    PolyPointW min1 = new PolyPointW();
                    PolyPointW max1 = new PolyPointW();
                    pw.GetBox(min1, max1);

                    Matrix43W wMatrixInv = mTree.NODE_GetCurrentMatrixInv(); // kb ohne dreh und parrallelverschiebung
                    int parentID = mTree.NODE_GetParentID();
                    longArrayW idAr = mTree.BOUGH_GetTreeIDArray(parentID, 10010, 10010); // zugehörigen Doppelkehlsparren suchen
                    if (idAr == null)
                        continue;
                    Matrix43 mInvertTmp = new Matrix43(wMatrixInv);
                    for (int ii = 0; ii < idAr.Count; ii++)
                    {
                        int beamTmpID = idAr.ItemVal(ii);
                        FormularCut fo = new FormularCut(mTree, beamTmpID, ePageTypes.ePageTypeNone);
                        // The two axes offset by ±sizeY/2 give the beam's two long edges. They are
                        // moved into the collar plate's local frame so the intersection happens in
                        // 2D.
                        EqRay er1 = fo.GetAxis(fo.sizeY * 0.5, 0);
                        EqRay er2 = fo.GetAxis(-fo.sizeY * 0.5, 0);
                        er1.Trans(mInvertTmp);
                        er2.Trans(mInvertTmp);

                        PolygonW pwTmp = new PolygonW();
                        pwTmp.Add(new PolyPointW(er1.Org.X, er1.Org.Y, 0));
                        pwTmp.Add(new PolyPointW(er2.Org.X, er2.Org.Y, 0));
                        // The rectangle is extruded by sizeX away from the plate's bounding box
                        // side. This keeps the beam section overlapping the plate.
                        if (er2.Org.X > max1.X)
                        {
                            pwTmp.Add(new PolyPointW(er2.Org.X - fo.sizeX, er2.Org.Y, 0));
                            pwTmp.Add(new PolyPointW(er1.Org.X - fo.sizeX, er1.Org.Y, 0));
                        }
                        else
                        {
                            pwTmp.Add(new PolyPointW(er2.Org.X + fo.sizeX, er2.Org.Y, 0));
                            pwTmp.Add(new PolyPointW(er1.Org.X + fo.sizeX, er1.Org.Y, 0));
                        }

                        PolygonArrayW arr = PolygonW.BoolIntersection(pw, pwTmp, 1);
                        if (arr != null && arr.Count > 0)
                        {
                            for (int k = 0; k < arr.Count; k++)
                            {
                                PolygonW pwNew = arr.Item(k);
                                collArea += pwNew.ComputeArea();
                            }
                        }
                    }
                }
                // The overlap of each double crease rafter with each collar plate is subtracted
                // from the given area. A null id list returns area unchanged, and an exception
                // returns 0.
                return area - collArea;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// minus die fläche des balkens von den flächen
        /// </summary>
        /// <param name="surfIDs">die surfaces</param>
        /// <param name="HIsActiv">die is-active-function</param>
        /// <returns>die fläche ohne den balken</returns>
        public double GetAreaWithoutBeamFromSurfacePolygon(longArrayW surfIDs, ICheckActivHandler HIsActiv)
        {
            try
            {
                double collArea = 0;
                double nettoArea = 0;
                if (surfIDs == null) return collArea;
                for (int i = 0; i < surfIDs.Count; i++)
                {
                    if (!mTree.NODE_SetAsCurrent(surfIDs.ItemVal(i))) continue;
                    PolygonW pw = mTree.PLATE_GetPolygon(-1);
                    if (pw == null)
                        continue;
                    collArea += pw.ComputeArea();
                    Matrix43W wMatrixInv = mTree.NODE_GetCurrentMatrixInv(); // surface_rood

                    int partPlane = mTree.NODE_FindParent(surfIDs.ItemVal(i), 80004, 80004);
                    int partialSide = mTree.NODE_FindParent(partPlane, 80004, 80004);
                    // Only the first client of each kind is used. A kind without a client adds no
                    // beams.
                    longArrayW idsBshamFill = mTree.NODE_GetClientIDs(partialSide, 80202, 80202); // teilsicht
                    longArrayW idsBsham = mTree.NODE_GetClientIDs(partialSide, 83000, 83000);

                    longArrayW idArFlat = (idsBshamFill != null && idsBshamFill.Count > 0) ? mTree.BOUGH_GetTreeIDArray(idsBshamFill.ItemVal(0), 10006, 10027) : new longArrayW(); // zugehörigen flacheisen search
                    longArrayW idArBsham = (idsBsham != null && idsBsham.Count > 0) ? mTree.BOUGH_GetTreeIDArray(idsBsham.ItemVal(0), 10006, 10027) : new longArrayW();

                    Matrix43 mInvertTmp = new Matrix43(wMatrixInv);
                    for (int ii = 0; ii < idArFlat.Count; ii++)
                    {
                        int beamTmpID = idArFlat.ItemVal(ii);
                        FormularCut fo = new FormularCut(mTree, beamTmpID, ePageTypes.ePageTypeNone);
                        EqRay er1 = fo.GetAxis(fo.sizeY * 0.5, 0);
                        EqRay er2 = fo.GetAxis(-fo.sizeY * 0.5, 0);
                        er1.Trans(mInvertTmp);
                        er2.Trans(mInvertTmp);

                        PolygonW pwTmp = new PolygonW();
                        pwTmp.Add(new PolyPointW(er1.Org.X, er1.Org.Y, 0));
                        pwTmp.Add(new PolyPointW(er2.Org.X, er2.Org.Y, 0));
                        // Unlike the collar version, this rectangle always extends by sizeX in +Y
                        // of the surface frame.
                        pwTmp.Add(new PolyPointW(er2.Org.X, er2.Org.Y + fo.sizeX, 0));
                        pwTmp.Add(new PolyPointW(er1.Org.X, er1.Org.Y + fo.sizeX, 0));

                        PolygonArrayW arr = PolygonW.BoolIntersection(pw, pwTmp, 1);
                        if (arr != null && arr.Count > 0)
                        {
                            for (int k = 0; k < arr.Count; k++)
                            {
                                PolygonW pwNew = arr.Item(k);
                                nettoArea += pwNew.ComputeArea();
                            }
                        }
                    }
                    // ACHTUNG JETZT BSHAM
                    for (int ii = 0; ii < idArBsham.Count; ii++)
                    {
                        int beamTmpID = idArBsham.ItemVal(ii);
                        FormularCut fo = new FormularCut(mTree, beamTmpID, ePageTypes.ePageTypeNone);
                        EqRay er1 = fo.GetAxis(fo.sizeY * 0.5, 0);
                        EqRay er2 = fo.GetAxis(-fo.sizeY * 0.5, 0);
                        er1.Trans(mInvertTmp);
                        er2.Trans(mInvertTmp);

                        PolygonW pwTmp = new PolygonW();
                        pwTmp.Add(new PolyPointW(er1.Org.X, er1.Org.Y, 0));
                        pwTmp.Add(new PolyPointW(er2.Org.X, er2.Org.Y, 0));
                        pwTmp.Add(new PolyPointW(er2.Org.X, er2.Org.Y + fo.sizeX, 0));
                        pwTmp.Add(new PolyPointW(er1.Org.X, er1.Org.Y + fo.sizeX, 0));

                        PolygonArrayW arr = PolygonW.BoolIntersection(pw, pwTmp, 1);
                        if (arr != null && arr.Count > 0)
                        {
                            for (int k = 0; k < arr.Count; k++)
                            {
                                PolygonW pwNew = arr.Item(k);
                                nettoArea += pwNew.ComputeArea();
                            }
                        }
                    }
                }
                // This is the gross plate area minus the beam overlaps. Overlaps from both beam
                // lists are summed, so regions covered twice are subtracted twice.
                return collArea - nettoArea;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// berechnet die fläche der surface-polyhedron
        /// </summary>
        /// <param name="surID"></param>
        /// <returns></returns>
        private double GetAreaFromSurfaceTetra(int surID)
        {
            try
            {
                double ret = 0;
                PolygonArrayW polarray = mTree.TETRA_GetSurfaces();
                if (polarray != null && polarray.Count > 0)
                {
                    for (int p = 0; p < polarray.Count; p++)
                    {
                        PolygonW pol = polarray.Item(p);
                        // Each face is rotated so its normal becomes the Z axis, via the
                        // transposed rotation, before taking a planar area. The face plane comes
                        // from its first three points.
                        Matrix43 m0 = Matrix43.ComputeTransformMatrix((new EqPlane(new VecXYZ(pol.Item(0)), new VecXYZ(pol.Item(1)), new VecXYZ(pol.Item(2)))).N, null, 0, true);
                        m0 = m0.Transpose();
                        pol.Trans(m0.ConvertW());
                        ret += pol.ComputeArea();
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// berechnet aus dem suface-polygon die fläche
        /// </summary>
        /// <param name="nodeID">knoten-id der fläche</param>
        /// <returns>die fläche</returns>
        public double GetAreaFromSurfacePolygon(int nodeID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(nodeID))
                    return 0;

                PolygonW pw = mTree.PLATE_GetPolygon(-1);
                if (pw == null)
                    return 0;
                return pw.ComputeArea();
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// berechnet aus dem suface-polygon die fläche
        /// </summary>
        /// <param name="nodeID">knoten-id der fläche</param>
        /// <param name="sightRoof">ist das blatt der schräge oder das blatt 2 oder höher</param>
        /// <returns>die fläche wenn ist blatt ein anderes als dach wird null zurückgeben</returns>
        public double GetAreaFromSurfacePolygon(int nodeID, bool sightRoof)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(nodeID))
                    return 0;
                // Without sightRoof, only surfaces without an 80469 parent count. With it, only
                // those with one. A plate from the wrong side gives 0.
                if (!sightRoof)
                {
                    if (mTree.NODE_FindParent(nodeID, 80469) > 0)
                        return 0;
                }
                else
                {
                    if (mTree.NODE_FindParent(nodeID, 80469) < 1)
                        return 0;
                }

                PolygonW pw = mTree.PLATE_GetPolygon(-1);
                if (pw == null)
                    return 0;
                // The plate is taken to world space, then into the client parent's local frame,
                // and clipped against the parent polygon. Only the part lying on the parent
                // counts.
                Matrix43W wDrehungUndVerschieben = mTree.NODE_GetCurrentMatrix();
                pw.Trans(wDrehungUndVerschieben);
                // The return value is ignored. If no client parent exists, the current node stays
                // and the plate is clipped against itself.
                mTree.NODE_ClientParentAsCurrent();

                PolygonW pwNew = mTree.PLATE_GetPolygon(-1);
                if (pwNew == null)
                    return 0;
                Matrix43W invMatrix = mTree.NODE_GetCurrentMatrixInv();
                pw.Trans(invMatrix);

                PolygonArrayW wP = new PolygonArrayW();
                wP.Add(pwNew);
                PolygonArrayW wOp = new PolygonArrayW();
                wOp.Add(pw);
                PolygonArrayW wRetval = PolygonW.BoolIntersection(wP, wOp, 1);
                if (wRetval == null)
                    return 0;
                double ftmp = 0;
                for (int i = 0; i < wRetval.Count; i++)
                {
                    ftmp += wRetval.Item(i).ComputeArea();
                }
                return ftmp;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// berechnet die fläche einer dachbox
        /// </summary>
        /// <param name="nodeID">knoten-id der fläche</param>
        /// <returns>die fläche</returns>
        public double GetAreaFromRoofLight(int nodeID)
        {
            try
            {
                if (mTree.NODE_SetAsCurrent(nodeID))
                {
                    // The area is parameter 0 times parameter 1 of the node, in the model's own
                    // units with no conversion.
                    return mTree.NODE_ParameterGet(0).dVal * mTree.NODE_ParameterGet(1).dVal;
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
            return 0;
        }

        /// <summary>
        /// berechnet die lochfläche eines Schornsteins
        /// </summary>
        /// <param name="chimneyID">node-id auf den Kamin</param>
        /// <param name="creasePlane">die ebene auf denen der Schornstein sitzt</param>
        /// <param name="surfID">fläche auf der vermessen werden soll</param>
        /// <returns>die fläche</returns>
        public double GetHoleAreaFromChimney(int chimneyID, EqPlane creasePlane, int surfID)
        {
            try
            {
                if (creasePlane == null)
                    return 0;
                FormularCut holeFormula = new FormularCut(mTree, chimneyID, ePageTypes.ePageTypeNone);
                if (holeFormula == null)
                    return 0;

                // The chimney's two side axes are projected perpendicularly onto the crease plane.
                // The four points form the hole outline, which is then clipped with the surface
                // plate in its local frame.
                EqRay e0 = holeFormula.GetAxis(-holeFormula.sizeY * 0.5, 0);
                EqRay e1 = holeFormula.GetAxis(holeFormula.sizeY * 0.5, 0);
                double width = holeFormula.sizeX;

                VecXYZ p00 = VecXYZ.SchnittpunktSenkrechteEbene(e0.Org, creasePlane.P, creasePlane.N);
                VecXYZ pnn = VecXYZ.SchnittpunktSenkrechteEbene(e0.NewP2, creasePlane.P, creasePlane.N);
                VecXYZ p01 = VecXYZ.SchnittpunktSenkrechteEbene(e1.Org, creasePlane.P, creasePlane.N);
                VecXYZ pnn1 = VecXYZ.SchnittpunktSenkrechteEbene(e1.NewP2, creasePlane.P, creasePlane.N);
                if (p00 == null || pnn == null || p01 == null || pnn1 == null)
                    return 0;

                if (!mTree.NODE_SetAsCurrent(surfID))
                    return 0;

                PolygonW pwtemp = new PolygonW(4);
                pwtemp.Add(new PolyPointW(p00.X, p00.Y, p00.Z));
                pwtemp.Add(new PolyPointW(pnn.X, pnn.Y, pnn.Z));
                pwtemp.Add(new PolyPointW(pnn1.X, pnn1.Y, pnn1.Z));
                pwtemp.Add(new PolyPointW(p01.X, p01.Y, p01.Z));

                Matrix43 invMatrix = Matrix43.Invert(new Matrix43(mTree.NODE_GetMatrix(surfID)));

                pwtemp.Trans(invMatrix.ConvertW());
                PolygonArrayW polyArr = PolygonW.BoolIntersection(mTree.PLATE_GetPolygon(-1), pwtemp, 1);
                if (polyArr == null)
                    return 0;
                return polyArr.ComputeArea();
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// verfahrensweise zur flächenberechnung wenn maschinenummer 87
        /// </summary>
        /// <param name="len">Länge</param>
        /// <param name="wid">Breite</param>
        /// <param name="hi">Höhe</param>
        /// <returns>entsprechend die fläche in m²</returns>
        public double ComputePartArea87(double len, double wid, double hi)
        {
            try
            {
                // This is the full surface of a box, all six faces. The factor 0.0001 converts cm²
                // to m². Example: 100 x 10 x 20 gives (2000 + 4000 + 400) * 0.0001 = 0.64.
                return (len * wid * 2 + len * hi * 2 + wid * hi * 2) * 0.0001;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// verfahrensweise der volumenbestimmung für maschinenummer 87
        /// </summary>
        /// <param name="len">Länge</param>
        /// <param name="wid">Breite</param>
        /// <param name="hi">Höhe</param>
        /// <returns>das Volumen des balkens</returns>
        public double ComputePartVolume87(double len, double wid, double hi)
        {
            try
            {
                // Factor 0.000001 converts cm³ to m³. Example: 100 x 10 x 20 = 20000 cm³ = 0.02
                // m³.
                return len * wid * hi * 0.000001;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// bestimmt die Teilelänge anhand von TolAdd und TolMax
        /// </summary>
        /// <param name="dOriginalPartLength">zu ändernde Teillänge</param>
        /// <param name="dAdd">Zusatz der auf die Länge gerechnet wird</param>
        /// <param name="dTol">Toleranz -> Rundung der Hauptlänge auch nach Addition der Länge</param>
        /// <returns>die veränderte länge mit Zuschlag und vielleicht zusätzlicher Toleranzrundung</returns>
        public double LengthFromAddAndTol(double dOriginalPartLength, double dAdd, double dTol)
        {
            // Adds a surcharge dAdd and rounds up to the next multiple of dTol. With dTol near
            // zero only dAdd is added. Example: length 237, dAdd 5, dTol 10 gives a gap of 3 to
            // 240. Since 3 < 5, rounding restarts from 242 and the result is 250. With dAdd 2 the
            // gap of 3 already covers the surcharge, so the result is 240.
            double dPartLength = dOriginalPartLength;

            if (Math.Abs(dTol) < 0.001)
            {
                // keine tol (null) nur dAdd auf den zugschnitt hinzuzählen
                dPartLength += dAdd;
                return dPartLength;
            }

            {
                // prüfung ob der zuschnitt addidiert tol wert noch überschreitet
                double diff = CalcTolDiff(dOriginalPartLength, dTol);
                // If the rounding gap alone is at least the surcharge, rounding up to the next
                // multiple already includes dAdd. Adding dAdd on top would overshoot by a full
                // step.
                if (diff >= dAdd)
                {
                    // wenn diff aus originallänge aufaddiert mit TolAdd kleiner ist
                    // TolWert so hinzufügen wie berechnet der überstand gehalten wird
                    dPartLength += diff;
                }
                else
                {
                    // tolerierung auf die various längen
                    diff = CalcTolDiff(dOriginalPartLength + dAdd, dTol);
                    dPartLength += diff + dAdd;
                }
            }
            return dPartLength;
        }

        /// <summary>
        /// sucht aus einer collection die gleichen kanten die am weitesten im nach oben im array stehen
        /// </summary>
        /// <param name="edgesW">die ursprüngliche Kollection</param>
        /// <param name="specialEdgePairs">die len-collection speziell gekennzeichneten kanten in einer bestimmten Reihenfolge</param>
        /// <returns>die längste verge-kante</returns>
        private TwoObjsCollection RoofEdgePairs(longArrayW edgesW, out List<KeyValuePair<int, double>> specialEdgePairs)
        {
            specialEdgePairs = null;
            try
            {
                if (edgesW == null || edgesW.Count < 1) return null;
                intCollection edges = new intCollection(edgesW);

                TwoObjsCollection pairs = new TwoObjsCollection();
                foreach (intObj o in edges)
                {
                    int jointID = mTree.NODE_GetJointID(o.mVal);
                    if (!mTree.JOINT_SetAsCurrent(jointID)) continue;
                    int cnt = mTree.JOINT_GetCntNodes();
                    // A joint with more than two nodes holds several partial edges, for example
                    // from a walkway. These are summed and compared instead of being stored as
                    // simple pairs.
                    if (cnt > 2) // gang oder kehle bzw grat enthält nur ein jointnodes
                    {
                        bool passed = true;
                        int parentBelongingTo = mTree.NODE_FindParent(o.mVal, 80004); // teilsicht bestimmen
                        int bottomEdgeParent = -1;
                        double orgEdgeLen = GetEdgeLineLen(o.mVal);
                        double bottomEdgeLen = 0;
                        for (int i = 0; i < cnt; i++)
                        {
                            // The joint is made current again in every pass because calls like
                            // NODE_FindParent and GetEdgeLineLen below may move the tree's current
                            // pointer.
                            mTree.JOINT_SetAsCurrent(jointID);
                            int returnID = mTree.JOINT_GetNodeID(i);
                            if (returnID == o.mVal || returnID < 0) // die selbe kante über jointnodes
                                continue;
                            // mehr als zwei joins -> spezielle behandlung
                            if (specialEdgePairs != null)
                            {
                                foreach (KeyValuePair<int, double> kvpair in specialEdgePairs)
                                {
                                    if (kvpair.Key == returnID)
                                    {
                                        passed = false;
                                        break;
                                    }
                                }
                            }
                            if (!passed) break;
                            int parent = mTree.NODE_FindParent(returnID, 80004); // der andere kante die kante des anderen schelles bzw. gangs
                            // An edge in the same partial view as the original extends its length.
                            // Edges of another view are summed as the bottom edge, but only for
                            // the first other view met, so a third view is ignored.
                            if (parentBelongingTo == parent) // wenn es ein gang ist summieren sich die solle und ist fehlerbelastet
                            {
                                orgEdgeLen += GetEdgeLineLen(returnID);
                            }
                            else
                            {
                                if (bottomEdgeParent == -1)
                                    bottomEdgeParent = parent;
                                if (parent == bottomEdgeParent)
                                    bottomEdgeLen += GetEdgeLineLen(returnID);
                            }
                        }
                        // The summed top length must reach the bottom length within a 0.01
                        // tolerance before it counts as a special pair. An edge whose neighbour is
                        // already a special pair is skipped through passed.
                        if (passed && orgEdgeLen + 0.01 > bottomEdgeLen) // also ist ein gang
                        {
                            if (specialEdgePairs == null)
                                specialEdgePairs = new List<KeyValuePair<int, double>>();
                            specialEdgePairs.Add(new KeyValuePair<int, double>(o.mVal, orgEdgeLen));
                        }
                    }
                    else
                    {
                        // Joints with two nodes or fewer yield one pair per partner node with the
                        // edge as key. The same edge pair can therefore appear twice, once from
                        // each side.
                        for (int i = 0; i < cnt; i++)
                        {
                            int returnID = mTree.JOINT_GetNodeID(i);
                            if (returnID == o.mVal || returnID < 0)
                            {
                                continue;
                            }
                            pairs.Add(new KeyValuePair_(o.mVal, returnID));
                        }
                    }
                }
                return pairs;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// nach benachbarten Kanten suchen
        /// </summary>
        /// <param name="EdgeID">die referenzkante mit deren hilfe nachbarn zu finden sind</param>
        /// <returns>die gefundenen nachbarkanten</returns>
        public List<int> GetNeighborEdge(int EdgeID)
        {
            try
            {
                List<int> retVal = null;
                int jointID = mTree.NODE_GetJointID(EdgeID);
                if (!mTree.JOINT_SetAsCurrent(jointID)) return null;
                int cnt = mTree.JOINT_GetCntNodes();
                for (int i = 0; i < cnt; i++)
                {
                    int fnd = mTree.JOINT_GetNodeID(i);
                    if (fnd < 0)
                        continue;
                    if (fnd == EdgeID)
                        continue;
                    if (!mTree.NODE_SetAsCurrent(fnd))
                        continue;
                    int machineNo = mTree.NODE_GetMachineNumber();
                    // Only neighbours with machine numbers 80300..80312 count. Null means none
                    // were found, not an empty list.
                    if ((machineNo > 80299) && (machineNo < 80313))
                    {
                        if (retVal == null)
                            retVal = new List<int>();
                        retVal.Add(fnd);
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// findet einen Parent id zu einem anderen node-id
        /// </summary>
        /// <param name="nodeID">die node-id zu der der Parent gefunden werden soll</param>
        /// <param name="MachNo">machinen no. mit der die bezeichnung beginnen soll</param>
        /// <returns>id<0 -> nichts gefunden</returns>
        public int GetParent(int nodeID, int MachNo)
        {
            try
            {
                int id = -1;
                if (!mTree.NODE_SetAsCurrent(nodeID))
                    return id;
                // The same machine number is passed as both bounds, so only an exact match is
                // found.
                id = mTree.NODE_FindParent(nodeID, MachNo, MachNo);
                return id;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// bestimmt die länge der gang/schelle kante
        /// </summary>
        /// <param name="nodeID">id auf die betrachtete kante</param>
        /// <returns>die länge dieser kante</returns>
        private double GetEdgeLineLen(int nodeID)
        {
            return TreeManager.GetNodeParaDbl(mTree, nodeID, "LX");
        }

        /// <summary>
        /// berechnet die differenz von zu dtolden tol-werten
        /// </summary>
        /// <param name="dValue"></param>
        /// <param name="dTol"></param>
        /// <returns>toleranzdifferenz</returns>
        private double CalcTolDiff(double dValue, double dTol)
        {
            // Returns how far dValue is below the next multiple of dTol. An exact multiple, within
            // 0.0001, returns 0. Example: dValue 237, dTol 10 gives iMulti 23 and 240 - 237 = 3.
            if (Math.Abs(dTol) < 0.0001)
            {
                return 0.0;
            }
            // The cast truncates toward zero, so for negative dValue the next multiple taken is
            // the one toward zero plus one step.
            int iMulti = (int)(dValue / dTol);
            if (Math.Abs(dValue - (iMulti * dTol)) < 0.0001)
            {
                return 0.0;
            }
            return (double)(((iMulti + 1) * dTol) - dValue);
        }
        #endregion
    }
}
