/*
 * Fills roof-part rows of the Timbers data set from the tree. One method sums roof edge lengths
 * per edge style into a RoofPartsRow, one sums batten lengths, and three compute a dormer side
 * area into the last row of a RoofPartsDataTable; small helpers compare timber sizes and lengths
 * and set placeholder values. The edge method shares savedEdgesIDs with its caller across calls,
 * so an edge already counted (or whose neighbour was) is not counted again for a later row. The
 * dormer entry point dispatches on the parent style's DormerTyp attribute and uses a ref counter
 * so it proceeds at most twice; in the general case the first pass measures from the start of the
 * dormer front line and the second from its end. Lengths are scaled by 0.01 and areas by 0.0001
 * before being stored, and exceptions inside the try blocks go to ListError.AddErrorToList, whose
 * result the fill methods return while the comparison and placeholder helpers return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MCppLink;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.CommonList;
using static BeaverLists.DataSets.Timbers;
using BeaverLists.Starting;

namespace BeaverLists.DataSets
    {
    public partial class TableManager
        {
        /// <summary>
        /// Sums the lengths of the reference-line edges that are still unclaimed into the edge
        /// columns of row, grouped by each edge's machine number, and stores the claimed edge IDs
        /// in row.TreeID. savedEdgesIDs is owned by the caller and grows with every edge this call
        /// counts, so a later call for another row skips those edges. Returns true after writing
        /// the totals; the early exits return false and an exception returns whatever
        /// ListError.AddErrorToList gives.
        /// </summary>
        private bool FillRoofPartsRowRoofEdges(ref Timbers.RoofPartsRow row, ref longArrayW savedEdgesIDs, longArrayW refLineEdgesW, CommonList.RoofPartsParam userParam, CommonList.TreeHelper help)
            {
            try
                {
                //setze auf null da nach fehl anschl.versuch nicht 0 stehen bleibt, bzw. nicht freie edges hat
                if (row == null)
                    {
                    return false;
                    }

                // Only this exit clears every edge column before returning false; the null-row and
                // null-helper exits leave the row as it was.
                if (savedEdgesIDs == null || refLineEdgesW==null)
                    {
                    row.BeginEdit();
                    row.VergeL = row.VergeR = row.angVergL = row.angVergR = row.Eave =
                     row.angEaveL = row.angEaveR = row.PentRidge = row.Rigde = row.Bruch = row.Hip = row.VerfHip = row.Valley =
                     row.ValleyPlank = row.Suspens = row.HoleEdge = row.wallJoint = 0.0;
                    row.OtherEdge = 0.0;
                    row.Additnl = 0.0;
                    row.Extra = 0.0;
                    row.EndEdit();
                    return false;
                    }

                if (help == null)
                    {
                    return false;
                    }

                MCppLink.NCTreeStructW tree = help.Tree;
                // FindLongestEdgeIDs pairs edge IDs with a value; that value, cast to double
                // further down, is what gets summed per edge style.
                BeaverDll.Common.TwoObjsCollection longestEdgesIDs = help.FindLongestEdgeIDs(refLineEdgesW);
                if (longestEdgesIDs == null)
                    {
                    return false;
                    }

                // Wrapping refLineEdgesW in an intCollection lets the loop walk it with foreach
                // and read each ID through mVal.
                BeaverDll.Common.intCollection refLineEdgesT = new BeaverDll.Common.intCollection(refLineEdgesW);
                BeaverDll.Common.TwoObjsCollection longestEdgeList = new BeaverDll.Common.TwoObjsCollection();
                //gehe durch die liste mit den refline edges, hole dir die edges, die zur d.Form gehören, füg diese zur list hinzu
                foreach (BeaverDll.Common.intObj obj in refLineEdgesT)
                    {
                    // An edge is taken only when it is among the longest edges, is not yet in
                    // savedEdgesIDs, and the edge GetNeighborEdge reports for it is not in
                    // savedEdgesIDs either; failing any test skips it for this row.
                    if (!help.Is_ID_In_Collection(longestEdgesIDs, obj.mVal))
                        {
                        continue;
                        }

                    if (help.Is_ID_In_Collection(savedEdgesIDs, obj.mVal))
                        {
                        continue;
                        }

                    if (help.Is_ID_In_Collection(savedEdgesIDs, help.GetNeighborEdge(obj.mVal)))
                        {
                        continue;
                        }

                    // The value stored with this ID becomes the amount added to the edge's total;
                    // it must be a boxed double or the cast in the next loop throws and the whole
                    // fill ends in the catch.
                    object obDir = help.GetMatchingValueFromID(longestEdgesIDs, obj.mVal);
                    longestEdgeList.Add( new BeaverDll.Common.KeyValuePair_(obj.mVal ,obDir));
                    }

                // One accumulator per edge column, all starting at zero; they are summed in the
                // loop and scaled only when written to the row.
                double verg, vergr, eave, angvergr, angvergl, angeaveL, angeaveR, pentRid, rigde, bruch, 
                    hip, vrfHip, valley, vrfVal, suspens, holeEde, othre, wallJoint;
                verg = vergr = eave = angvergr = angvergl = angeaveL = angeaveR = pentRid = rigde = bruch = hip = vrfHip = valley =
                 vrfVal = suspens = holeEde = othre = wallJoint = 0.0;

                // myTyp is overwritten for every verge-style edge before it is read, so this
                // initial value has no effect.
                BeaverLists.CommonList.eVergeTyp myTyp = CommonList.eVergeTyp.vergeL;

                for (int p = 0; p < longestEdgeList.Count; p++)
                    {
                    int edgeID = ((int)longestEdgeList[p].mKeyObj);
                    double dir = (double)longestEdgeList[p].mValueObj;
                    // NODE_GetMachineNumber takes no ID and reads the current node, so the edge
                    // must be made current first; an edge that cannot be made current is skipped
                    // and not recorded as saved.
                    if (!tree.NODE_SetAsCurrent(edgeID))
                        {
                        continue;
                        }

                    int styleNumber = tree.NODE_GetMachineNumber();
                    // Each recognised machine number adds the edge's value to exactly one
                    // accumulator. Example: two edges labelled 80306 with values 320 and 180 give
                    // hip = 500, written as Hip = 5.0.
                    switch (styleNumber)
                        {
                        //All Standardedges
                        case 80300:
                            othre = othre + dir;
                            break;

                        //Standardegde auf Verge zu existieren in alle Richtung
                        case 80301:
                            // For this style the helper decides, from the edge ID and its value,
                            // whether the length goes to a verge, angled-verge or angled-eave
                            // column; any other result is counted with the 80300 edges.
                            myTyp = help.IsVergeLeft_OrVergeToEave(edgeID, dir);
                            switch (myTyp)
                                {
                                case BeaverLists.CommonList.eVergeTyp.angleEaveL:
                                    angeaveL = angeaveL + dir;
                                    break;

                                case BeaverLists.CommonList.eVergeTyp.angleEaveR:
                                    angeaveR = angeaveR + dir;
                                    break;

                                case BeaverLists.CommonList.eVergeTyp.vergeL:
                                    verg = verg + dir;
                                    break;

                                case BeaverLists.CommonList.eVergeTyp.vergeR:
                                    vergr = vergr + dir;
                                    break;

                                case BeaverLists.CommonList.eVergeTyp.angleVergeL:
                                    angvergl = angvergl + dir;
                                    break;

                                case BeaverLists.CommonList.eVergeTyp.angleVergeR:
                                    angvergr = angvergr + dir;
                                    break;

                                default:
                                    othre = othre + dir;
                                    break;
                                }
                                // This break leaves the outer switch, so the verge edge is still
                                // recorded in savedEdgesIDs below.
                                break;

                        //Standardedge auf Trauf
                        case 80302:
                            eave = eave + dir;
                            break;

                        //PentRidge
                        case 80303:
                            pentRid = pentRid + dir;
                            break;

                        //Rigde
                        case 80304:
                            rigde = rigde + dir;
                            break;

                        //Bruch
                        case 80305:
                            bruch = bruch + dir;
                            break;

                        //Grat
                        case 80306:
                            hip = hip + dir;
                            break;

                        //VerfGrat
                        case 80307:
                            vrfHip = vrfHip + dir;
                            break;

                        //Kehle
                        case 80308:
                            valley = valley + dir;
                            break;

                        //Kehlelatte
                        case 80309:
                            vrfVal = vrfVal + dir;
                            break;

                        //Suspens
                        case 80310:
                            suspens = suspens + dir;
                            break;

                        //HoleEdge
                        case 80311:
                            holeEde = holeEde + dir;
                            break;

                        //wallJoint
                        case 80312:
                            wallJoint = wallJoint + dir;
                            break;
                        default:
                            // An unknown machine number uses continue, which skips the Add below,
                            // so such an edge is neither summed nor claimed and stays available
                            // for a later row.
                            continue;
                        }
                   // Recording the edge here is what makes later calls with the same savedEdgesIDs
                   // skip it and any edge whose neighbour it is.
                   savedEdgesIDs.Add(edgeID);
                   }

                //Dachdefinition anpassen im Falle Pent und RidgeSelbe,Gratabhängig; Kehleabh.
                if (userParam.mbIsInit)
                    {
                    //pent und Ridge - ein Wert
                    if (userParam.mbCombineRigdeAndPent)
                        {
                        // Folding happens only when userParam.mbIsInit is set; the pent total then
                        // moves into the ridge column, e.g. ridge 400 plus pent 150 gives Rigde
                        // 5.5 and PentRidge 0.0.
                        rigde = rigde + pentRid;
                        pentRid = 0.0;
                        }

                    //Grat halbgrat
                    if (userParam.mbCombineHipAndHalfHip)
                        {
                        // Same folding for the second hip total: it is added to Hip and VerfHip is
                        // written as zero.
                        hip = hip + vrfHip;
                        vrfHip = 0.0;
                        }

                    //Kehle/verl.Kehle
                    if (userParam.mbCombineValleyAndVBoard)
                        {
                        // Same folding for the valley plank total: it is added to Valley and
                        // ValleyPlank is written as zero.
                        valley = valley + vrfVal;
                        vrfVal = 0.0;
                        }
                    }

                // All columns are set inside one BeginEdit/EndEdit pair; each stored length is the
                // raw sum times 0.01, so a raw total of 250 is written as 2.5.
                row.BeginEdit();
                row.VergeL = verg * 0.01;
                row.VergeR = vergr * 0.01;
                row.angVergL = angvergl * 0.01;
                row.angVergR = angvergr * 0.01;
                row.Eave = eave * 0.01;
                row.angEaveL = angeaveL * 0.01;
                row.angEaveR = angeaveR * 0.01;
                row.PentRidge = pentRid * 0.01;
                row.Rigde = rigde * 0.01;
                row.Bruch = bruch * 0.01;
                row.Hip = hip * 0.01;
                row.VerfHip = vrfHip * 0.01;
                row.Valley = valley * 0.01;
                row.ValleyPlank = vrfVal * 0.01;
                row.Suspens = suspens * 0.01;
                row.HoleEdge = holeEde * 0.01;
                row.wallJoint = wallJoint * 0.01;
                row.OtherEdge = 0.0;
                row.Additnl = 0.0;
                row.Extra = 0.0;
                // TreeID receives every ID in savedEdgesIDs, which includes edges claimed by
                // earlier calls sharing the same list, not only those counted for this row.
                List<int> bimIDList = new List<int>();
                for (int p = 0; p < savedEdgesIDs.Count; p++)
                    {
                    bimIDList.Add(savedEdgesIDs.ItemVal(p));
                    }
                row.TreeID = bimIDList;
                row.EndEdit();
                return true;
                }
            catch (Exception e1)
                {
                // EndEdit here closes an edit that may have been opened by BeginEdit before the
                // exception.
                row.EndEdit();
                return CommonList.ListError.AddErrorToList(e1);
                }
            }

        /// <summary>
        /// Totals one batten group found under the given creases into row.Batten and a second group
        /// into row.CounterBat, and lists the crease IDs in row.TreeID. A null row or helper, or an
        /// empty crease list, returns false without touching the row.
        /// </summary>
        private bool FillRoofPartsRowBattens(ref Timbers.RoofPartsRow row, BeaverDll.Common.intCollection creaseIDs,
         CommonList.TreeHelper help)
            {
            try
                {
                if (row == null)
                    {
                    return false;
                    }

                if (help == null)
                    {
                    return false;
                    }

                if (creaseIDs == null || creaseIDs.Count < 1)
                    {
                    return false;
                    }

                // GetAllBattens is queried twice with two different numeric filters; the first
                // result feeds Batten and the second feeds CounterBat.
                BeaverDll.Common.intCollection battensBod = help.GetAllBattens(creaseIDs, 10203);
                help.GetRoofSideChimneyAndWindowHolesIDs(creaseIDs);
                BeaverDll.Common.intCollection holeBattensBod = help.GetAllBattens(creaseIDs, 10208);

                double len, batLen, holeBatLen;
                batLen = len = holeBatLen = 0.0;

                if (battensBod != null && battensBod.Count > 0)
                    {
                    // The first group is measured through the overload taking "LX" and
                    // mProject.mHIsActiv, the second through the shorter overload; a length of
                    // zero or less is ignored, so an empty or failed measurement leaves that total
                    // at 0.
                    len = help.GetLengthFromParts(battensBod, "LX", mProject.mHIsActiv);
                    if (len > 0.0)
                        {
                        batLen = batLen + len;
                        }
                    }
                if (holeBattensBod != null && holeBattensBod.Count > 0)
                    {
                    len = help.GetLengthFromParts(holeBattensBod);
                    if (len > 0.0)
                        {
                        holeBatLen = holeBatLen + len;
                        }
                    }

                row.BeginEdit();
                // Both totals are scaled by 0.01 like the edge lengths, e.g. 1840 becomes 18.4.
                row.Batten = batLen * 0.01;
                row.CounterBat = holeBatLen * 0.01;

                //BimIDList abfüllen
                List<int> bimIDList = new List<int>();
                // TreeID lists the crease IDs passed in, in their collection order, not the IDs of
                // the battens found.
                for (int p = 0; p < creaseIDs.Count; p++)
                    {
                    bimIDList.Add(creaseIDs[p].mVal);
                    }
                row.TreeID = bimIDList;
                row.EndEdit();
                return true;
                }
            catch (Exception e1)
                {
                row.EndEdit();
                return CommonList.ListError.AddErrorToList(e1);
                }
            }

        /// <summary>
        /// Entry point for one dormer side: reads DormerTyp and CreaseItem from the parent style
        /// node, hands trapezoid and shed dormers to their own methods, returns false for triangle,
        /// arc and bat dormers, and computes the side area itself for any other type. The result
        /// goes into Additnl of the table's last row, so the caller must have added that row
        /// beforehand. maxTwoTimes is a caller-owned counter that allows two passes.
        /// </summary>
        private bool FillRoofPartsRowDormerSideArea(ref Timbers.RoofPartsDataTable tab, int dormerFrontReflID, int dormerReflID, int dormerParentStyle,
        BeaverDll.Common.intCollection parentCreaseIDs, CommonList.TreeHelper help, ref int maxTwoTimes)
            {
            // The counter is checked and raised before any other test, so a pass that later fails
            // still uses up one of the two calls; starting from 0, the first call sees 1, the
            // second 2, and a third returns false at once.
            if (maxTwoTimes > 1)
                {
                return false;
                }
            maxTwoTimes = maxTwoTimes + 1;

            MCppLink.NCTreeStructW tree = help.Tree;
            if (tree == null)
                {
                return false;
                }

            // NODE_AttribGet reads from the current node, so the parent style node is made current
            // first.
            if (!tree.NODE_SetAsCurrent(dormerParentStyle))
                {
                return false;
                }

            AttributeW dormerTypAtt = tree.NODE_AttribGet("DormerTyp");
            AttributeW creaseItemAtt = tree.NODE_AttribGet("CreaseItem");
            if (dormerTypAtt == null || creaseItemAtt == null)
                {
                return false;
                }

            // Trapezoid and shed dormers are not given maxTwoTimes; each computes one side and
            // doubles it.
            switch (dormerTypAtt.cVal)
                {
                case "DormerTrapezoid":
                    return FillRoofPartsRowDormerSideAreaTrapezoid(ref tab, dormerFrontReflID, dormerParentStyle, parentCreaseIDs, creaseItemAtt, help);

                case "DormerShed":
                    return FillRoofPartsRowDormerSideAreaShed(ref tab, dormerFrontReflID, parentCreaseIDs, creaseItemAtt, help);

                case "DormerTriangle":
                case "DormerArc":
                case "DormerBat":
                    return false;
                }

            //DormerHip, DormerSaddel
            Timbers.RoofPartsRow row = tab.Rows[tab.Rows.Count - 1] as Timbers.RoofPartsRow;
            row.Additnl = 0.0;
            // When the front reference line and the dormer reference line are the same ID, false
            // is returned and Additnl stays 0.0.
            if (dormerFrontReflID == dormerReflID)
                {
                return false;
                }

            if (row == null || parentCreaseIDs == null || parentCreaseIDs.Count < 1)
                {
                return false;
                }

            try
                {
                // CreaseItem is stored as text and gives the position within parentCreaseIDs where
                // the walk starts; Convert.ToInt32 throws on non-numeric text, which the catch
                // reports.
                int creaseItem = System.Convert.ToInt32(creaseItemAtt.cVal);
                BeaverDll.Common.Matrix43 matrix = null;
                BeaverDll.Common.VecXYZ startPt = null;
                BeaverDll.Common.VecXYZ endPt = null;
                // The start and end of the front reference line fix both the base point and the
                // front direction.
                if (!mTreeMan.GetStartEndPointAndMatrixFromRefline(dormerFrontReflID, ref startPt, ref endPt, ref matrix))
                    {
                    return false;
                    }

                if (startPt == null || endPt == null)
                    {
                    return false;
                    }

                BeaverDll.Common.VecXYZ basePt = null;
                // The counter, already raised above, picks the end to measure from: 1 uses
                // startPt, 2 uses endPt.
                if (maxTwoTimes == 1)
                    {
                    basePt = startPt;
                    }
                else
                    {
                    basePt = endPt;
                    }

                // direction runs from start to end; the side ray below uses it turned 90 degrees
                // in plan, e.g. (4, 3, z) becomes (-3, 4, 0).
                BeaverDll.Common.VecXYZ direction = BeaverDll.Common.VecXYZ.Subtract(endPt, startPt);
                // Only the first crease found under the dormer reference line defines the dormer
                // plane.
                longArrayW dormerCreaseIDs = tree.BOUGH_GetTreeIDArray(dormerReflID, 80004, 80004);
                if (dormerCreaseIDs == null || dormerCreaseIDs.Count < 1)
                    {
                    return false;
                    }

                BeaverDll.Common.EqPlane dormerPlane = help.GetPlaneXYFromCrease(dormerCreaseIDs.ItemVal(0));
                if (dormerPlane == null)
                    {
                    return false;
                    }

                // dormerPt, from SchnittpunktSenkrechteEbene of basePt with the dormer plane,
                // becomes the polygon's second corner and the side ray's origin.
                BeaverDll.Common.VecXYZ dormerPt = BeaverDll.Common.VecXYZ.SchnittpunktSenkrechteEbene(basePt, dormerPlane.P, dormerPlane.N);
                if (dormerPt == null)
                    {
                    return false;
                    }

                // The side ray runs from dormerPt perpendicular in plan to the front line;
                // sidePlane is built through its origin and a second point on it for the
                // inner-point search.
                BeaverDll.Common.EqRay sideRay = new BeaverDll.Common.EqRay(false, dormerPt, new BeaverDll.Common.VecXYZ(-direction.Y, direction.X, 0.0));
                BeaverDll.Common.VecXYZ sideRayP2 = sideRay.NewP2;
                BeaverDll.Common.EqPlane sidePlane = BeaverDll.Common.EqPlane.CreatePlane(0.0, sideRay.Org, sideRayP2);

                // The roof ancestor's bottom FormularCut supplies planes offset by the profile
                // width.
                int roofID = tree.NODE_FindParent(dormerParentStyle, 80121);
                if (roofID < 0)
                    {
                    return false;
                    }

                BeaverDll.Common.FormularCut cut = new BeaverDll.Common.FormularCut(tree, roofID, BeaverDll.Common.ePageTypes.Bottom);

                BeaverDll.Common.VecXYZ firstPt = null;
                BeaverDll.Common.VecXYZ lastPt = null;
                BeaverDll.Common.VecXYZCollection innerPts = new BeaverDll.Common.VecXYZCollection();
                int index = -1;
                // Walks the parent creases from position creaseItem on: the crease at creaseItem
                // gives firstPt, and each crease whose intersection with the side ray lies more
                // than its ProfilWidth (plus 0.0001) from the ray origin adds an inner point,
                // until one lies within that width and becomes lastPt. Example: distance 30 with
                // width 20 adds an inner point; distance 15 with width 20 ends the walk.
                foreach (BeaverDll.Common.intObj crease in parentCreaseIDs)
                    {
                    if (lastPt != null)
                        {
                        break;
                        }

                    // index counts every crease, including skipped ones, so it always equals the
                    // crease's position in parentCreaseIDs.
                    index++;
                    if (index < creaseItem)
                        {
                        continue;
                        }

                    BeaverDll.Common.EqPlane creasePlane = help.GetPlaneXYFromCrease(crease.mVal);
                    if (creasePlane == null)
                        {
                        continue;
                        }

                    // If the crease at creaseItem has no plane, firstPt is never set and the
                    // method returns false after the loop.
                    if (index == creaseItem && firstPt == null)
                        {
                        firstPt = BeaverDll.Common.VecXYZ.SchnittpunktSenkrechteEbene(basePt, creasePlane.P, creasePlane.N);
                        }

                    BeaverDll.Common.VecXYZ interPt = sideRay.InterSection(creasePlane);
                    if (interPt == null)
                        {
                        continue;
                        }

                    // With a single parent crease its intersection ends the walk without any width
                    // check.
                    if (parentCreaseIDs.Count < 2)
                        {
                        lastPt = interPt;
                        break;
                        }

                    double profilWidth = mTreeMan.GetAttDouble(crease.mVal, "ProfilWidth");
                    // A crease whose ProfilWidth is below 0.001 is passed over without adding a
                    // point.
                    if (profilWidth < 0.001)
                        {
                        continue;
                        }

                    if (interPt.GetDistanceTo(sideRay.Org) - profilWidth > 0.0001)
                        {
                        // The inner point is where the side plane meets the roof cut plane offset
                        // by minus the profile width, taken on this crease's plane; if either
                        // intersection fails no point is added but the walk goes on.
                        BeaverDll.Common.EqPlane offsetPlane = cut.GetPlaneXZ(-profilWidth);
                        BeaverDll.Common.EqRay interRay = BeaverDll.Common.EqPlane.GetInterRay(sidePlane, offsetPlane);
                        if (interRay != null)
                            {
                            BeaverDll.Common.VecXYZ innerPt = interRay.InterSection(creasePlane);
                            if (innerPt != null)
                                {
                                innerPts.Add(innerPt);
                                }
                            }
                        }
                    else
                        {
                        lastPt = interPt;
                        break;
                        }
                    }

                // Both ends are required; a walk that never reached a crease within its width
                // leaves lastPt null and stores nothing.
                if (firstPt == null || lastPt == null)
                    {
                    return false;
                    }

                // Corners are ordered firstPt, dormerPt, lastPt, then the inner points in the
                // order found.
                BeaverDll.Common.VecXYZCollection polygon = new BeaverDll.Common.VecXYZCollection();
                polygon.Add(firstPt);
                polygon.Add(dormerPt);
                polygon.Add(lastPt);
                foreach (BeaverDll.Common.VecXYZ pt in innerPts)
                    {
                    polygon.Add(pt);
                    }

                // The area is computed from the polygon and the two points of the side ray, then
                // scaled by 0.0001 into Additnl, so 45000 becomes 4.5.
                double area = CommonList.Listhelper.ComputeGlobalCoordinatesAreaPolyGon87(polygon, sideRay.Org, sideRayP2);
                row.Additnl = area * 0.0001;
                return true;
                }
            catch (Exception e1)
                {
                return CommonList.ListError.AddErrorToList(e1);
                }
            finally
                {
                // EndEdit runs on every exit from the try, including the false returns and the
                // catch.
                row.EndEdit();
                }
            }

        /// <summary>
        /// Side area of a trapezoid dormer, computed once from the front line's start point and
        /// doubled. It proceeds only when the parent style has TrapezoidWingsSupporting set, the
        /// front line has a wing with exactly two hips and at least one crease, and startPt lies on
        /// one of those hips. The far side is bounded by that hip ray instead of a ray
        /// perpendicular to the front.
        /// </summary>
        private bool FillRoofPartsRowDormerSideAreaTrapezoid(ref Timbers.RoofPartsDataTable tab, int dormerFrontReflID, int dormerParentStyle,
        BeaverDll.Common.intCollection parentCreaseIDs, AttributeW creaseItemAtt, CommonList.TreeHelper help)
            {
            // Like the general case it writes into the last table row, so the caller must have
            // added that row first.
            Timbers.RoofPartsRow row = tab.Rows[tab.Rows.Count - 1] as Timbers.RoofPartsRow;
            if (row == null || parentCreaseIDs == null || parentCreaseIDs.Count < 1)
                {
                return false;
                }

            try
                {
                MCppLink.NCTreeStructW tree = help.Tree;
                if (tree == null)
                    {
                    return false;
                    }

                if (!mTreeMan.GetAttBool(dormerParentStyle, "TrapezoidWingsSupporting"))
                    {
                    return false;
                    }

                int creaseItem = System.Convert.ToInt32(creaseItemAtt.cVal);
                BeaverDll.Common.Matrix43 matrix = null;
                BeaverDll.Common.VecXYZ startPt = null;
                BeaverDll.Common.VecXYZ endPt = null;
                if (!mTreeMan.GetStartEndPointAndMatrixFromRefline(dormerFrontReflID, ref startPt, ref endPt, ref matrix))
                    {
                    return false;
                    }

                if (startPt == null || endPt == null)
                    {
                    return false;
                    }

                longArrayW wingIDs = tree.BOUGH_GetTreeIDArray(dormerFrontReflID, 80410, 80410);
                if (wingIDs == null || wingIDs.Count < 1)
                    {
                    return false;
                    }

                longArrayW dormerCreaseIDs = tree.BOUGH_GetTreeIDArray(dormerFrontReflID, 80004, 80004);
                if (dormerCreaseIDs == null || dormerCreaseIDs.Count < 1)
                    {
                    return false;
                    }

                longArrayW hipIDs = tree.BOUGH_GetTreeIDArray(wingIDs.ItemVal(0), 80306, 80306);
                // Exactly two hips under the first wing are expected; any other count ends the
                // method.
                if (hipIDs == null || hipIDs.Count != 2)
                    {
                    return false;
                    }

                int dormerCreaseID = dormerCreaseIDs.ItemVal(0);
                BeaverDll.Common.EqPlane dormerPlane = help.GetPlaneXYFromCrease(dormerCreaseID);
                if (dormerPlane == null)
                    {
                    return false;
                    }

                int hipID = -1;
                BeaverDll.Common.Matrix43 edgeMatrix = null;
                BeaverDll.Common.EqRay hipRay = null;
                int edgeID = hipIDs.ItemVal(0);
                // The first hip is tried and then the second; IsPointOnEdge also fills edgeMatrix
                // and hipRay, so hipRay belongs to whichever hip startPt lies on.
                if (!mTreeMan.IsPointOnEdge(edgeID, startPt, dormerPlane, ref edgeMatrix, ref hipRay))
                    {
                    edgeID = hipIDs.ItemVal(1);
                    if (!mTreeMan.IsPointOnEdge(edgeID, startPt, dormerPlane, ref edgeMatrix, ref hipRay))
                        {
                        return false;
                        }
                    }
                hipID = edgeID;

                if (hipID < 0 || hipRay == null)
                    {
                    return false;
                    }

                BeaverDll.Common.VecXYZ hipRayP2 = hipRay.NewP2;
                // verticalPlane is built from the hip ray dropped to z = 0; kink points are taken
                // where the line shared by two neighbouring crease planes meets it.
                BeaverDll.Common.EqPlane verticalPlane = BeaverDll.Common.EqPlane.CreatePlane(0.0, new BeaverDll.Common.VecXYZ(hipRay.Org.X, hipRay.Org.Y, 0.0),
                    new BeaverDll.Common.VecXYZ(hipRayP2.X, hipRayP2.Y, 0.0));
                BeaverDll.Common.VecXYZ firstPt = null;
                BeaverDll.Common.VecXYZ dormerPt = BeaverDll.Common.VecXYZ.SchnittpunktSenkrechteEbene(startPt, dormerPlane.P, dormerPlane.N);
                BeaverDll.Common.VecXYZ lastPt = null;
                int creaseCount = parentCreaseIDs.Count;
                int index = -1;
                BeaverDll.Common.VecXYZCollection innerPts = new BeaverDll.Common.VecXYZCollection();
                foreach (BeaverDll.Common.intObj crease in parentCreaseIDs)
                    {
                    if (lastPt != null)
                        {
                        break;
                        }

                    index++;
                    if (index < creaseItem)
                        {
                        continue;
                        }

                    BeaverDll.Common.EqPlane creasePlane = help.GetPlaneXYFromCrease(crease.mVal);
                    if (creasePlane == null)
                        {
                        continue;
                        }

                    if (index == creaseItem && firstPt == null)
                        {
                        firstPt = BeaverDll.Common.VecXYZ.SchnittpunktSenkrechteEbene(startPt, creasePlane.P, creasePlane.N);
                        }

                    // With one crease the hip ray meets it directly for lastPt. Otherwise each
                    // non-last crease gives a kink point with the next crease, kept as an inner
                    // point while the dormer crease's ProfilHeight plus this crease's
                    // GetBuildSecNiveau is above the kink's Z; else the hip ray's intersection
                    // with this crease ends the walk. Example: 250 plus 300 against Z 500 keeps
                    // the kink, against Z 600 ends it. The last crease always ends it.
                    if (creaseCount == 1)
                        {
                        lastPt = hipRay.InterSection(creasePlane);
                        }
                    else if (index + 1 < creaseCount)
                        {
                        BeaverDll.Common.EqPlane nextPlane = help.GetPlaneXYFromCrease(parentCreaseIDs[index + 1].mVal);
                        if (nextPlane == null)
                            {
                            // A missing next plane, or no kink ray between the two planes, skips
                            // this crease without ending the walk.
                            continue;
                            }

                        BeaverDll.Common.EqRay kinkRay = BeaverDll.Common.EqPlane.GetInterRay(nextPlane, creasePlane);
                        if (kinkRay == null)
                            {
                            continue;
                            }

                        BeaverDll.Common.VecXYZ kinkPt = kinkRay.InterSection(verticalPlane);
                        double niveau = help.GetBuildSecNiveau(crease.mVal);
                        if (mTreeMan.GetAttDouble(dormerCreaseID, "ProfilHeight") + niveau - kinkPt.Z > 0.0)
                            {
                            innerPts.Add(kinkPt);
                            }
                        else
                            {
                            lastPt = hipRay.InterSection(creasePlane);
                            }
                        }
                    else
                        {
                        lastPt = hipRay.InterSection(creasePlane);
                        }
                    }

                // lastPt comes from InterSection and may stay null if the hip ray misses the
                // plane; the walk then moves to the next crease, and a null after the loop returns
                // false.
                if (lastPt == null || dormerPt == null || firstPt == null)
                    {
                    return false;
                    }

                BeaverDll.Common.VecXYZCollection polygon = new BeaverDll.Common.VecXYZCollection();
                polygon.Add(firstPt);
                polygon.Add(dormerPt);
                polygon.Add(lastPt);
                foreach (BeaverDll.Common.VecXYZ pt in innerPts)
                    {
                    polygon.Add(pt);
                    }

                // The area uses the hip ray's two points dropped to z = 0 and is doubled before
                // the 0.0001 scaling, so 20000 becomes 2 * 20000 * 0.0001 = 4.0.
                double area = CommonList.Listhelper.ComputeGlobalCoordinatesAreaPolyGon87(polygon, new BeaverDll.Common.VecXYZ(hipRay.Org.X, hipRay.Org.Y, 0.0),
                    new BeaverDll.Common.VecXYZ(hipRayP2.X, hipRayP2.Y, 0.0));
                area = area * 2.0;
                row.Additnl = area * 0.0001;
                return true;
                }
            catch (Exception e1)
                {
                return CommonList.ListError.AddErrorToList(e1);
                }
            finally
                {
                row.EndEdit();
                }
            }

        /// <summary>
        /// Side area of a shed dormer, computed once from the front line's start point and doubled.
        /// The front line must carry exactly one crease; a horizontal ray from that crease's top
        /// cut is intersected with each parent crease from creaseItem on, and points are collected
        /// as in the general case except that the width test measures from each intersection to the
        /// roof plane.
        /// </summary>
        private bool FillRoofPartsRowDormerSideAreaShed(ref Timbers.RoofPartsDataTable tab, int dormerFrontReflID,
        BeaverDll.Common.intCollection parentCreaseIDs, AttributeW creaseAtt, CommonList.TreeHelper help)
            {
            Timbers.RoofPartsRow row = tab.Rows[tab.Rows.Count - 1] as Timbers.RoofPartsRow;
            if (row == null || parentCreaseIDs == null || parentCreaseIDs.Count < 1)
                {
                return false;
                }

            try
                {
                MCppLink.NCTreeStructW tree = help.Tree;
                if (tree == null)
                    {
                    return false;
                    }

                int creaseItem = System.Convert.ToInt32(creaseAtt.cVal);
                // The roof is found from the first parent crease, and its top cut plane at offset
                // 0.0 serves for the width test.
                int roofID = tree.NODE_FindParent(parentCreaseIDs[0].mVal, 80121);
                if (roofID < 0)
                    {
                    return false;
                    }

                BeaverDll.Common.EqPlane roofPlane = new BeaverDll.Common.FormularCut(tree, roofID, BeaverDll.Common.ePageTypes.Top).GetPlaneXZ(0.0);
                if (roofPlane == null)
                    {
                    return false;
                    }

                BeaverDll.Common.Matrix43 matrix = null;
                BeaverDll.Common.VecXYZ startPt = null;
                BeaverDll.Common.VecXYZ endPt = null;
                if (!mTreeMan.GetStartEndPointAndMatrixFromRefline(dormerFrontReflID, ref startPt, ref endPt, ref matrix))
                    {
                    return false;
                    }

                if (startPt == null || endPt == null)
                    {
                    return false;
                    }

                BeaverDll.Common.VecXYZ direction = BeaverDll.Common.VecXYZ.Subtract(endPt, startPt);
                longArrayW dormerCreaseIDs = tree.BOUGH_GetTreeIDArray(dormerFrontReflID, 80004, 80004);
                // A shed dormer needs exactly one crease under its front line; none or several
                // return false.
                if (dormerCreaseIDs == null || dormerCreaseIDs.Count != 1)
                    {
                    return false;
                    }

                int dormerCreaseID = dormerCreaseIDs.ItemVal(0);
                if (dormerCreaseID < 0)
                    {
                    return false;
                    }

                BeaverDll.Common.EqRay horizontalRay = new BeaverDll.Common.FormularCut(tree, dormerCreaseID, BeaverDll.Common.ePageTypes.Top).GetHorizontalRay();
                BeaverDll.Common.VecXYZ horizontalRayP2 = horizontalRay.NewP2;
                BeaverDll.Common.EqPlane dormerPlane = help.GetPlaneXYFromCrease(dormerCreaseID);
                if (horizontalRay == null || dormerPlane == null)
                    {
                    return false;
                    }

                // verticalPlane is the horizontal ray dropped to z = 0; kink points between
                // neighbouring parent creases are taken where their shared line meets it.
                BeaverDll.Common.EqPlane verticalPlane = BeaverDll.Common.EqPlane.CreatePlane(0.0, new BeaverDll.Common.VecXYZ(horizontalRay.Org.X, horizontalRay.Org.Y, 0.0),
                    new BeaverDll.Common.VecXYZ(horizontalRayP2.X, horizontalRayP2.Y, 0.0));
                BeaverDll.Common.VecXYZ dormerPt = BeaverDll.Common.VecXYZ.SchnittpunktSenkrechteEbene(startPt, dormerPlane.P, dormerPlane.N);
                if (dormerPt == null)
                    {
                    return false;
                    }

                BeaverDll.Common.VecXYZ firstPt = null;
                BeaverDll.Common.VecXYZ lastPt = null;
                BeaverDll.Common.VecXYZCollection innerPts = new BeaverDll.Common.VecXYZCollection();
                int creaseCount = parentCreaseIDs.Count;
                int index = -1;
                foreach (BeaverDll.Common.intObj crease in parentCreaseIDs)
                    {
                    if (lastPt != null)
                        {
                        break;
                        }

                    index++;
                    if (index < creaseItem)
                        {
                        continue;
                        }

                    BeaverDll.Common.EqPlane creasePlane = help.GetPlaneXYFromCrease(crease.mVal);
                    if (creasePlane == null)
                        {
                        continue;
                        }

                    if (index == creaseItem && firstPt == null)
                        {
                        firstPt = BeaverDll.Common.VecXYZ.SchnittpunktSenkrechteEbene(startPt, creasePlane.P, creasePlane.N);
                        }

                    BeaverDll.Common.VecXYZ interPt = horizontalRay.InterSection(creasePlane);
                    if (interPt == null)
                        {
                        continue;
                        }

                    // With one parent crease the first intersection ends the walk.
                    if (creaseCount == 1)
                        {
                        lastPt = interPt;
                        break;
                        }

                    if (index + 1 < creaseCount)
                        {
                        double profilWidth = mTreeMan.GetAttDouble(crease.mVal, "ProfilWidth");
                        if (profilWidth < 0.001)
                            {
                            continue;
                            }

                        // From the intersection, a ray perpendicular in plan to the front line
                        // runs to the roof plane; if that distance exceeds ProfilWidth by more
                        // than 0.0001 the kink with the next crease is kept as an inner point,
                        // otherwise this intersection becomes lastPt. Example: distance 26 with
                        // width 24 keeps the kink; 23 ends the walk.
                        BeaverDll.Common.VecXYZ roofPt = new BeaverDll.Common.EqRay(false, interPt, new BeaverDll.Common.VecXYZ(-direction.Y, direction.X, 0.0)).InterSection(roofPlane);
                        if (roofPt == null)
                            {
                            continue;
                            }

                        if (interPt.GetDistanceTo(roofPt) - profilWidth > 0.0001)
                            {
                            BeaverDll.Common.EqPlane nextPlane = help.GetPlaneXYFromCrease(parentCreaseIDs[index + 1].mVal);
                            if (nextPlane != null)
                                {
                                BeaverDll.Common.EqRay kinkRay = BeaverDll.Common.EqPlane.GetInterRay(nextPlane, creasePlane);
                                if (kinkRay != null)
                                    {
                                    BeaverDll.Common.VecXYZ kinkPt = kinkRay.InterSection(verticalPlane);
                                    if (kinkPt != null)
                                        {
                                        innerPts.Add(kinkPt);
                                        }
                                    }
                                }
                            }
                        else
                            {
                            lastPt = interPt;
                            }
                        }
                    else
                        {
                        // The last parent crease always closes the polygon with its intersection.
                        lastPt = interPt;
                        }
                    }

                if (firstPt == null || dormerPt == null || lastPt == null)
                    {
                    return false;
                    }

                BeaverDll.Common.VecXYZCollection polygon = new BeaverDll.Common.VecXYZCollection();
                polygon.Add(firstPt);
                polygon.Add(dormerPt);
                polygon.Add(lastPt);
                foreach (BeaverDll.Common.VecXYZ pt in innerPts)
                    {
                    polygon.Add(pt);
                    }

                // The area is taken relative to a ray from startPt perpendicular in plan to the
                // front line, then doubled and scaled by 0.0001.
                BeaverDll.Common.EqRay frontRay = new BeaverDll.Common.EqRay(false, startPt, new BeaverDll.Common.VecXYZ(-direction.Y, direction.X, 0.0));
                double area = CommonList.Listhelper.ComputeGlobalCoordinatesAreaPolyGon87(polygon, frontRay.Org, frontRay.NewP2);
                area = area * 2.0;
                row.Additnl = area * 0.0001;
                return true;
                }
            catch (Exception e1)
                {
                return CommonList.ListError.AddErrorToList(e1);
                }
            finally
                {
                row.EndEdit();
                }
            }

        /// <summary>
        /// Two timber rows have the same cross-section when height and width each differ by less
        /// than 0.0001; if ProjectInfo.mMinIsWidth is set, swapped dimensions also match, so 8 x 16
        /// equals 16 x 8, otherwise that pair is unequal.
        /// </summary>
        private bool CompareHeightAndWidth(Timbers.TimberRow row1, Timbers.TimberRow row2)
            {
            try
                {
                double firstHeight = row1.Height;
                double secondHeight = row2.Height;

                double firstWidth = row1.Width;
                double secondWidth = row2.Width;

                bool equal = false;
                if ((System.Math.Abs(firstHeight - secondHeight) < 0.0001) && System.Math.Abs(firstWidth - secondWidth) < 0.0001)
                    {
                    equal = true;
                    }

                //noch pruefen ob min ist width
                if (!equal && mProject.ProjectInfo.mMinIsWidth)
                    {
                    if ((System.Math.Abs(firstWidth - secondHeight) < 0.0001) && (System.Math.Abs(firstHeight - secondWidth) < 0.0001))
                        {
                        equal = true;
                        }
                    }

                return equal;
                }
            catch (System.Exception noch)
                {
                CommonList.ListError.AddErrorToList(noch);
                return false;
                }
            }

        /// <summary>
        /// Lengths count as equal when they differ by less than 0.0001, e.g. 2.00005 and 2.0 match,
        /// 2.0002 and 2.0 do not.
        /// </summary>
        private bool CompareLenght(double len1, double len2)
            {
            try
                {
                bool equal = false;
                if ((System.Math.Abs(len1 - len2) < 0.0001))
                    {
                    equal = true;
                    }
                return equal;
                }
            catch (System.Exception noch)
                {
                CommonList.ListError.AddErrorToList(noch);
                return false;
                }
            }

        /// <summary>
        /// Sets Wall and WallLayer to the placeholder "nix" and, only when isHrb is true, Pos to 0.
        /// Returns true unless an assignment throws, in which case the error is logged and false is
        /// returned.
        /// </summary>
        private bool AddMissingValsToTimbersRow(Timbers.TimberRow row, bool isHrb, bool isSawlist)
            {
            try
                {
                int rowLeng = row.ItemArray.GetLength(0);
                string nix = "nix";
                int zero = 0;
                if (isHrb)
                    {
                    row.Pos = zero;
                    }
                row.Wall = nix;
                row.WallLayer = nix;
                return true;
                }
            catch (System.Exception noch)
                {
                CommonList.ListError.AddErrorToList(noch);
                return false;
                }
            }
        }
    }
