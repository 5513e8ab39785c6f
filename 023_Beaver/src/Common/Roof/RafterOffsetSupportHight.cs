/*
 * Recomputes the end cuts of rafters in a roof tree that carry a support-height offset or a chosen
 * placement type. For a roof style it gathers components (80202, 80211) and their rafters (10006,
 * 10007, 10031, 10032), clears each rafter's cutting units, finds the crease edge nearest each end
 * of the rafter axis, and trims the rafter against a plane chosen by that edge's machine number.
 * Placement type 1 also adds a saw cut along the rafter. Many reads and writes act on the tree's
 * current node, so the order of NODE_SetAsCurrent calls matters. Failures go to Globals.AddError
 * and return false or null.
 */
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// Keeps no fields; every result is written into the passed tree as cutting units, names and
    /// machine numbers.
    /// </summary>
    public class RafterOffsetSupportHight
    {
        /// <summary>
        /// Runs the whole recomputation for one roof style at once; success or failure is not
        /// exposed, and errors only reach Globals.AddError.
        /// </summary>
        public RafterOffsetSupportHight(MCppLink.NCTreeStructW tree, int roofstyleID)
        {
            ComputeRafterCutsAtMove(tree, roofstyleID);
        }

        /// <summary>
        /// Does no work, leaving the public per-rafter methods to be called directly.
        /// </summary>
        public RafterOffsetSupportHight(MCppLink.NCTreeStructW tree)
        {

        }

        /// <summary>
        /// Walks components, then their rafters, and returns false only if an exception escapes the
        /// loops; a rafter whose own cut fails does not stop the rest.
        /// </summary>
        private bool ComputeRafterCutsAtMove(MCppLink.NCTreeStructW tree, int roofstyleID)
        {
            try
            {
                // Machine numbers of the components searched under the roof style.
                longArrayW iLArray = new longArrayW();
                iLArray.Add(80202);
                iLArray.Add(80211);
                longArrayW iComponents = tree.BOUGH_GetTreeIDArray(roofstyleID, iLArray);
                // Rafter kinds handled; 10031 and 10032 are the ones IsSightRafter treats as sight
                // rafters.
                longArrayW iRafter = new longArrayW();
                iRafter.Add(10006);
                iRafter.Add(10007);
                iRafter.Add(10031);
                iRafter.Add(10032);
                for (int j = 0; j < iComponents.Count; j++)
                {
                    longArrayW iRafters = tree.BOUGH_GetTreeIDArray(iComponents.ItemVal(j), iRafter);
                    for (int i = 0; i < iRafters.Count; i++)
                    {
                        double val = TreeCNC.GetAttibuteDouble(tree, iRafters.ItemVal(i), SRoof.OffsetSupportHight);
                        // placeType is read with no node ID, unlike the offset read just before
                        // it.
                        int typ = TreeCNC.GetAttibuteLong(tree, "placeType");
                        // A rafter is skipped only when its offset is within 0.001 of zero and its
                        // place type is neither 1 nor 2; e.g. offset 0.0005 with type 0 is
                        // skipped, while offset 0 with type 2 is still recut.
                        if (Math.Abs(val) < 0.001 && typ !=1 && typ!= 2)
                            continue;

                        // Recutting clears the rafter's existing cutting units first, so it runs
                        // before the along-cut is added for type 1.
                        ComputeMoveRafterCut(tree, iRafters.ItemVal(i));
                        if (typ == 1)
                        {
                            SetAlongCutToRafter(tree, iRafters.ItemVal(i));
                        }
                    }
                }
                return true;

            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Leaves the rafter as the current node; callers that need another node must select it
        /// again afterwards, as GetEavesCutPlanes does with the crease.
        /// </summary>
        private bool IsSightRafter(NCTreeStructW tree, int rafterID)
        {
            tree.NODE_SetAsCurrent(rafterID);
            return tree.NODE_GetMachineNumber() == 10031 ||
                tree.NODE_GetMachineNumber() == 10032;

        }


        /// <summary>
        /// Places a saw cut along the rafter axis at half its height, bounded by the plane of the
        /// first plate found under the rafter's grandparent node; does nothing when no plate is
        /// found.
        /// </summary>
        public void SetAlongCutToRafter(NCTreeStructW tree, int rafterID)
        {
            try
            {
                bool sightRafter = IsSightRafter(tree, rafterID);
                // Parent two levels up; the plates are searched below it.
                int crease = tree.NODE_GetParentID(rafterID, 2);
                longArrayW ids;
                // Sight rafters use plates with machine number 80469, others the plate range
                // fromRaff1 to toRaff2.
                if (sightRafter)
                {
                    ids = tree.BOUGH_GetTreeIDArray(crease, 
                        80469,
                        80469
                        );
                }
                else
                {
                    ids = tree.BOUGH_GetTreeIDArray(crease,
                        ValueTypePlate.fromRaff1,
                        ValueTypePlate.toRaff2
                        );
                }

                if (ids == null || ids.Count == 0)
                    return;

                // The plane is taken from the first three polygon points after moving them into
                // tree coordinates with the plate's own matrix.
                PolygonW polygonW = tree.PLATE_GetPolygon(ids.ItemVal(0));
                Matrix43W matrix = tree.NODE_GetMatrix(ids.ItemVal(0));
                polygonW.Trans(matrix);
                EqPlane eqPlane = new EqPlane(new VecXYZ(polygonW.Item(0)), new VecXYZ(polygonW.Item(1)), new VecXYZ(polygonW.Item(2)));

                FormularCut fRafter = new FormularCut(tree, rafterID);
                tree.NODE_SetAsCurrent(rafterID);
                // The second plane is left default and the remaining numeric and flag arguments
                // are zero or false.
                tree.CNC_PlaceSawAlong(rafterID,
                    EqRay.Convert(fRafter.GetAxis(0, fRafter.sizeZ * 0.5)),
                        EqPlane.Convert(eqPlane),
                    new EqPlaneW(),
                    0,false,0,0);
            }
            catch(Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Clears both groups of cutting units on the rafter (both flag values), recomputes its
        /// moved end cuts, then calls TreeCNC.PlaceAlwaysCutsOnTheEnd for the rafter and returns
        /// CutMoveRafter's result.
        /// </summary>
        public bool ComputeMoveRafterCut(
            MCppLink.NCTreeStructW tree,
            int rafterID)
        {
            try
            {

                // Returns false without touching cuts when the rafter ID cannot be selected.
                if (!tree.NODE_SetAsCurrent(rafterID))
                    return false;
                tree.NODE_CNC_DeleteCuttingUnits(true);
                tree.NODE_CNC_DeleteCuttingUnits(false);

                bool isOK = CutMoveRafter(tree, rafterID);

                // Called after the trims, so its cuts are not removed by the deletions above.
                TreeCNC.PlaceAlwaysCutsOnTheEnd(tree, rafterID);

                return isOK;
            }



            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }
        /// <summary>
        /// Trims one end of the rafter against the edge FEdge whose plane the axis met at IPE;
        /// beginn selects the start end (NewP1) or the far end (NewP2). Returns false when the
        /// intersection lies nearer the other end, so an edge cannot cut the end it is farther
        /// from.
        /// </summary>
        private bool CutMoveRafterOnEdge(MCppLink.NCTreeStructW tree, int rafterID, VecXYZ IPE, EqRay RafterAxis, FormularCut FEdge, bool beginn)
        {
            VecXYZ P;
            int iCrease;
            double moveValue;

            TreeCNC tCNC;
            int

                iEdge;

            try
            {
                // A missing intersection or edge means no edge was found for this end, so nothing
                // is cut.
                if (IPE == null || RafterAxis == null || FEdge == null)
                    return false;

                P = RafterAxis.NewP1;
                if (beginn)
                {
                    // Example: an axis of length 5 with IPE 1 from Org and 4 from NewP2 passes for
                    // the start end; the same IPE is rejected for the far end.
                    if ((IPE.GetDistanceTo(RafterAxis.Org) > IPE.GetDistanceTo(RafterAxis.NewP2)))
                        return false;
                }
                else
                {
                    P = RafterAxis.NewP2;
                    if ((IPE.GetDistanceTo(RafterAxis.NewP2) > IPE.GetDistanceTo(RafterAxis.Org)))
                        return false;
                }

                // The back-cut offset comes from the crease, with a separate attribute for sight
                // rafters; only the 80303 and 80304 case uses it.
                iCrease = TreeCNC.FindParent(tree, rafterID, ValueTypeBough.RoofCrease);

                if (IsSightRafter(tree, rafterID))
                {
                    moveValue = TreeCNC.GetAttibuteDouble(tree, iCrease,
                    RoofCreaseW.SSightRidgeBackCut());
                }
                else
                {
                    moveValue = TreeCNC.GetAttibuteDouble(tree, iCrease,
                    RoofCreaseW.SRidgeBackCut());
                }

                // The edge must be current before its machine number is read for the switch.
                if (!tree.NODE_SetAsCurrent(FEdge.id))
                    return false;
                tCNC = new TreeCNC(tree);
                iEdge = -1;
                switch (tree.NODE_GetMachineNumber())
                {
                    case 80303:
                    case 80304:
                        // Plane through the edge axis start, with normal along the local Y of the
                        // frame built from the two axis points; the trim is shifted by the
                        // negative back-cut value.
                        Matrix43 mEdge = Matrix43.FromTwoPoints(
                                FEdge.GetAxis().Org,
                                FEdge.GetAxis().NewP2);
                        EqPlane eqEdge = new EqPlane(
                             mEdge.MultPoint(new VecXYZ()),
                             mEdge.MultNormal(new VecXYZ(0, 1, 0)));

                        return tCNC.TrimComponent(
                                rafterID, new EqPlane(P, new VecXYZ()), eqEdge, null, false, -moveValue, out iEdge) > -1;

                    case 80306:
                    case 80307:
                    case 80308:
                    case 80309:
                        // Board faces decide the cut; a successful trim (iEdge > -1) also renames
                        // the rafter and may change its machine number.
                        EqPlane eqEdge1 = FindCutplane(tree, tree.NODE_GetMachineNumber(), RafterAxis, P, FEdge);

                        tCNC.TrimComponent(
                                rafterID, new EqPlane(P, new VecXYZ()), eqEdge1, null, true, 0, out iEdge);

                        if (iEdge > -1)
                        {
                            SetNewRafterName(tree, rafterID, FEdge);
                        }
                        return iEdge > -1;

                    case 80302:
                        // Eaves edges get their own plane construction with an optional second
                        // cut.
                        return CutMoveRafterOnEaves(tree, rafterID, P, FEdge);

                    case 80310:
                        // The helper returns null when no neighbouring surface is found; that
                        // value is passed on to TrimComponent as it is.
                        EqPlane eqPlaneSuspention = CreatePlaneforMoveRafterOnSuspension(tree, FEdge);
                        return tCNC.TrimComponent(
                                rafterID, new EqPlane(P, new VecXYZ()), eqPlaneSuspention, null, false, 0, out iEdge) > -1;

                    case 80305:
                        EqPlane eqPlaneRupture = CreatePlaneforMoveRafterOnRupture(tree, FEdge);
                        return tCNC.TrimComponent(
                                rafterID, new EqPlane(P, new VecXYZ()), eqPlaneRupture, null, false, 0, out iEdge) > -1;

                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Builds a plane through the point MultPointX(0) of the plate matrix above the
        /// neighbouring roof edge, with normal along the plate's local Z; null when either lookup
        /// fails.
        /// </summary>
        private EqPlane CreatePlaneforMoveRafterOnRupture(NCTreeStructW tree, FormularCut FEdge)
        {
            try
            {

                RoofEdgePointW e = TreeCNC.FindNeighbourRoofEdge(tree, FEdge.id);
                if (e == null)
                    return null;
                // Nearest parent whose type lies between fromRaff1 and toRaff2; negative when
                // there is none.
                int plate = TreeCNC.FindParent(tree, e.TreeID, ValueTypePlate.fromRaff1, ValueTypePlate.toRaff2);
                if (plate < 0)
                    return null;
                Matrix43 matrix = new Matrix43(tree.NODE_GetMatrix(plate));
                return new EqPlane(matrix.MultPointX(0), matrix.MultNormal(new VecXYZ(0, 0, 1)));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }


        /// <summary>
        /// Same construction as the rupture plane, but from the matrix of the roof surface found
        /// next to the suspension edge.
        /// </summary>
        private EqPlane CreatePlaneforMoveRafterOnSuspension(NCTreeStructW tree, FormularCut FEdge)
        {
            try
            {
                RoofSurface s = TreeCNC.FindNeighbourRoofSurfaceFromSuspensionEdge(tree, FEdge.id);
                if (s == null)
                    return null;
                Matrix43 matrix = new Matrix43(s.matrix43W);
                return new EqPlane(matrix.MultPointX(0), matrix.MultNormal(new VecXYZ(0, 0, 1)));
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Trims the rafter end at an eaves edge with the head cut and optional second cut from
        /// GetEavesCutPlanes, which are built in a local frame and moved into tree coordinates
        /// here.
        /// </summary>
        private bool CutMoveRafterOnEaves(NCTreeStructW tree, int iRafter, VecXYZ P, FormularCut FEdge)
        {
            try
            {
                // Normale Lage
                FormularCut fRafter = new FormularCut(tree, iRafter);
                // Transforms a clone of the axis into rafter-local coordinates; only its origin is
                // used below.
                EqRay RafterAxis = EqRay.Clone(fRafter.GetAxis());
                RafterAxis.Trans(fRafter.matrixInvers);

                double val = TreeCNC.GetAttibuteDouble(tree, iRafter, SRoof.OffsetSupportHight);

                int crease = TreeCNC.FindParent(tree, FEdge.id, ValueTypeBough.RoofCrease, ValueTypeBough.RoofCrease);
                if (crease < 0)
                    return false;

                double pAngle = TreeCNC.GetAttibuteDouble(tree, crease, RoofCreaseW.SPitch()) * Globals.PI180;

                //Transform Matrix:
                //   Normale: iRafter-Eaves-Line
                EqRay eEaves = EqRay.Clone(FEdge.GetAxis());
                eEaves.Trans(FEdge.matrixInvers);

                // Horizontal perpendicular to the eaves direction, (x, y) turned by 90 degrees to
                // (-y, x); rot is minus its angle, so the rotation turns that perpendicular onto
                // +X. Example: eaves along (1,0,0) gives (0,1,0), atan2 = 90 degrees, rot = -90
                // degrees.
                VecXYZ vRotNew = new VecXYZ(-eEaves.Dir.Y, eEaves.Dir.X, 0);
                double rot = -Math.Atan2(vRotNew.Y, vRotNew.X);


                Matrix43 mRotZ = Matrix43.RotationZ(Math.Cos(rot), Math.Sin(rot));
                // Combined with the rotation, this places the cut frame at the rafter-local axis
                // origin, oriented across the eaves.
                Matrix43 mVector = Matrix43.Translation(RafterAxis.Org.X, RafterAxis.Org.Y, RafterAxis.Org.Z);
                Matrix43 matrix = mRotZ * mVector;

                //EqPlanes EqPlane: compute: cut at Eaves:

                EqPlane eq1 = null, eq2 = null;

                // Fills eq1 and eq2 in the cut frame; eq2 stays null when no second cut applies.
                if (!GetEavesCutPlanes(tree, iRafter, ref eq1, ref eq2))
                {
                    return false;
                }


                if (!tree.NODE_SetAsCurrent(iRafter))
                    return false;

                int vErstz = TreeCNC.GetAttibuteLong(tree, SRoof.OffsetSupportTyp);

                    //-----------------Compute Cut
                    eq1.Trans(matrix * FEdge.matrix);
                    TreeCNC tCNC = new TreeCNC(tree);
                    int iRes = -1;

                    // eq1 has been moved by the combined frame and the edge matrix; the head cut
                    // trims with flag false, and the second cut below with flag true, both against
                    // the same reference plane at P.
                    tCNC.TrimComponent(iRafter, new EqPlane(P, new VecXYZ()), eq1, null, false, 0, out iRes);
                    // The second plane gets the same transform only when it exists.
                    if(eq2 != null)
                    {
                        eq2.Trans(matrix * FEdge.matrix);
                        tCNC.TrimComponent(iRafter, new EqPlane(P, new VecXYZ()), eq2, null, true, 0, out iRes);
                    }
                return true;

            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Builds the eaves cut planes in a local X-Z plane (both normals have no Y part) from
        /// crease attributes: CutPlane1 passes through the origin, and CutPlane2 is set only when a
        /// second cut applies, otherwise left as passed in.
        /// </summary>
        private bool GetEavesCutPlanes(NCTreeStructW tree, int iRafter, ref EqPlane CutPlane1, ref EqPlane CutPlane2)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(iRafter))
                    return false;

                bool sRafter = IsSightRafter(tree, iRafter);

                // IsSightRafter has left the rafter current, so the crease is selected next; the
                // reads without a node ID below act on it.
                int crease = TreeCNC.FindParent(tree, iRafter, ValueTypeBough.RoofCrease);

                if (!tree.NODE_SetAsCurrent(crease))
                    return false;

                double pitch = TreeCNC.GetAttibuteDouble(tree, crease, RoofCreaseW.SPitch());

                int rafterHead;
                if (sRafter)
                    rafterHead = TreeCNC.GetAttibuteLong(tree, RoofCreaseW.SSightRafterSecTyp());
                else
                    rafterHead = TreeCNC.GetAttibuteLong(tree, RoofCreaseW.SRafterHeadTyp());

                double rafterCutAngle = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterCutAngle());
                bool withSecCut = TreeCNC.GetAttibuteLong(tree, RoofCreaseW.SRafterWithSecCut()) == 1;

                // Sight rafters never get a second cut.
                if (sRafter)
                    withSecCut = false;

                int rafterSecTyp = TreeCNC.GetAttibuteLong(tree, RoofCreaseW.SRafterSecTyp());
                double rafterCutAngle2 = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterCutAngle2());
                double rafterCutLen = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterCutLen());


                // Head type picks the first cut angle in degrees: 0 and unknown types use pitch -
                // 90, 1 gives -90, 2 gives 0, 3 gives minus the cut angle. Example: pitch 45 with
                // type 0 gives -45 degrees.
                double firstalpha = -90;
                switch (rafterHead)
                {
                    case 0: firstalpha = pitch - 90; break;
                    case 1: firstalpha = -90; break;
                    case 2: firstalpha = 0; break;
                    case 3: firstalpha = -rafterCutAngle; break;
                    default: firstalpha = pitch - 90; break;
                }
                firstalpha *= Globals.PI180;

                double cosFirstCut = Math.Cos(firstalpha);
                double sinFirstCut = Math.Sin(firstalpha);

                // Normal (sin, 0, -cos) of the first angle; for -45 degrees it is about (-0.707,
                // 0, -0.707).
                CutPlane1 = new EqPlane(
                        new VecXYZ(),
                        new VecXYZ(sinFirstCut, 0, -cosFirstCut));
                if (withSecCut)
                {
                    double alpha = 0;

                    // Only second-cut type 1 uses an angle; any other type keeps alpha 0, whose
                    // normal (0, 0, -1) gives a horizontal cut.
                    if (rafterSecTyp == 1)
                    {
                        alpha = pitch - rafterCutAngle2;
                    }

                    alpha *= Globals.PI180;

                    CutPlane2 = new EqPlane();
                    // The point lies rafterCutLen along (cos, 0, sin), a direction perpendicular
                    // to CutPlane1's normal and so inside that plane, so the second cut starts on
                    // the first cut face. Example: length 40 at -45 degrees gives about (28.3, 0,
                    // -28.3).
                    CutPlane2.P = new VecXYZ(rafterCutLen * cosFirstCut, 0, rafterCutLen * sinFirstCut);
                    CutPlane2.N = new VecXYZ(Math.Sin(alpha), 0, -Math.Cos(alpha));
                }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Renames a trimmed rafter by the edge it was cut at: 10006 becomes 10007 with the valley
        /// name for edges 80308 or 80309 and the angle name otherwise; 10007 gets the double name;
        /// other types stay as they are. Returns true even when renaming is skipped.
        /// </summary>
        private bool SetNewRafterName(NCTreeStructW tree, int iRafter, FormularCut FEdge)
        {
            try
            {
                    if (!tree.NODE_SetAsCurrent(iRafter))
                    return false;
                switch (tree.NODE_GetMachineNumber())
                {
                    case 10006:
                    {
                        if (!tree.NODE_SetAsCurrent(FEdge.id))
                            return false;
                        if (tree.NODE_GetMachineNumber() == 80308 ||
                            tree.NODE_GetMachineNumber() == 80309)
                        {
                            // NODE_SetName and NODE_SetMachineNumber act on the current node, so
                            // the rafter is selected again after the edge was checked.
                            if (tree.NODE_SetAsCurrent(iRafter))
                            {
                                tree.NODE_SetName(SetString.mJackRafterValley);
                                    tree.NODE_SetMachineNumber(10007);
                            }
                        }
                        else if (tree.NODE_SetAsCurrent(iRafter))
                        {
                            tree.NODE_SetName(SetString.mJackRafterAngle);
                            tree.NODE_SetMachineNumber(10007);
                        }
                        return true;
                    }
                    
                    case 10007:
                        {
                            // The rafter is still current from the selection at the top.
                            tree.NODE_SetName(SetString.mJackRafterDouble);
                            return true;
                        }
                    default: return true;
                }
            }
            catch(Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Finds the cut plane for board-type edges: the first matching board under the edge or its
        /// neighbouring roof edge, then a side face or bottom face by which side of the board the
        /// rafter lies; without any board, a plane through the edge axis.
        /// </summary>
        private EqPlane FindCutplane(
            NCTreeStructW tree,
            int EdgeMachine,
            EqRay RafterAxis,
            VecXYZ RafterP,
            FormularCut FEdge)
        {
            try
            {
                longArrayW iLa = new longArrayW();
                // 80306 and 80307 look for 10019, 80308 and 80309 for 10020 or 10112; any other
                // value leaves the list empty.
                switch (EdgeMachine)
                {
                    case 80306:
                    case 80307:
                        {
                            iLa.Add(10019);
                            break;
                        }
                    case 80308:
                    case 80309:
                        {
                            iLa.Add(10020);
                            iLa.Add(10112);
                            break;
                        }
                }
                longArrayW iPlates = tree.BOUGH_GetTreeIDArray(FEdge.id, iLa);

                // If the edge carries no board, the neighbouring roof edge is searched instead.
                if (iPlates == null || iPlates.Count < 1)
                {
                    RoofEdgePointW rPoint = TreeCNC.FindNeighbourRoofEdge(tree, FEdge.id);
                    if (rPoint != null)
                    {
                        iPlates = tree.BOUGH_GetTreeIDArray(rPoint.TreeID, iLa);
                    }
                }

                if (iPlates == null || iPlates.Count < 1)
                {
                    // Fallback matches the 80303/80304 plane: through the edge start, normal along
                    // the local Y of the edge frame.
                    Matrix43 mEdge = Matrix43.FromTwoPoints(
                            FEdge.GetAxis().Org,
                            FEdge.GetAxis().NewP2);
                    return new EqPlane(
                        mEdge.MultPoint(new VecXYZ()),
                        mEdge.MultNormal(new VecXYZ(0, 1, 0)));
                }

                FormularCut fPlate = new FormularCut(tree, iPlates.ItemVal(0));
                // The two side faces at plus and minus half the board width in local Y.
                EqPlane eqPlateFirst = fPlate.GetPlaneXZ(fPlate.sizeY * 0.5);
                EqPlane eqPlateSec = fPlate.GetPlaneXZ(-fPlate.sizeY * 0.5);

                EqRay RafterAxis_new = EqRay.Clone(RafterAxis);
                RafterAxis_new.Trans(fPlate.matrixInvers);

                // Of the two axis ends in board-local coordinates, keeps the Y farther from the
                // board mid-plane, which tells the side the rafter lies on.
                double yRafValue = RafterAxis_new.NewP2.Y;
                if (Math.Abs(RafterAxis_new.Org.Y) > Math.Abs(yRafValue))
                    yRafValue = RafterAxis_new.Org.Y;



                if (!tree.NODE_SetAsCurrent(fPlate.id))
                    return null;
                switch (tree.NODE_GetMachineNumber())
                {
                    case 10112:
                        {

                            // For 10112 the offset moves the value toward zero. Example: sizeY
                            // 100, Y -80, offset 30 gives -50, within 100, so the bottom plane is
                            // used; Y -150 gives -120 and the face at -sizeY/2.
                            double val = TreeCNC.GetAttibuteDouble(tree, fPlate.id, SRoof.AngelBoardOffsetZ);
                            if (yRafValue > 0)
                                yRafValue -= val;
                            else
                                yRafValue += val;


                            if (Math.Abs(yRafValue) > fPlate.sizeY)
                            {
                                if (yRafValue < 0)
                                    return fPlate.GetPlaneXZ(-fPlate.sizeY * 0.5);
                                else
                                    return fPlate.GetPlaneXZ(fPlate.sizeY * 0.5);
                            }
                            // Plane at the board's lower face in local Z with normal +Z, then
                            // moved into tree coordinates.
                            EqPlane eqPlate = new EqPlane(
                                new VecXYZ(0, 0, -fPlate.sizeZ * 0.5), new VecXYZ(0, 0, 1));

                            eqPlate.Trans(fPlate.matrix);
                            return eqPlate;
                        }
                    default:
                        {
                            // Other boards: negative Y picks the face at -sizeY/2, zero or
                            // positive the one at +sizeY/2.
                            if (yRafValue < 0)
                                return eqPlateSec;
                            return eqPlateFirst;
                        }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Among the crease's edges in the 80299 to 80313 machine range, finds for each end of the
        /// rafter axis the nearest edge plane whose intersection actually lies along that edge,
        /// then trims start and end.
        /// </summary>
        private bool CutMoveRafter(NCTreeStructW tree, int rafterID)
        {
            try
            {

                // 1. Neue Schnittpnkte berechnen
                FormularCut fRafter = new FormularCut(tree, rafterID);
                EqRay RafterAxis = fRafter.GetAxis();

                int iCrease = TreeCNC.FindParent(tree, rafterID, ValueTypeBough.RoofCrease, ValueTypeBough.RoofCrease);
                // Selects the crease first; an ID that cannot be selected ends with false.
                if (!tree.NODE_SetAsCurrent(iCrease))
                    return false;

                VecXYZ IPFirst = null, IPSecond = null;
                FormularCut firstF = null, secF = null;
                // 1e16 stands for no edge yet, so any real distance replaces it.
                double lengFirst = 1e16;
                double lengSec = 1e16;



                longArrayW iEdges = tree.BOUGH_GetTreeIDArray(iCrease, 80299, 80313);
                for (int i = 0; i < iEdges.Count; i++)
                {
                    FormularCut f = new FormularCut(tree, iEdges.ItemVal(i));
                    EqRay SurfaceAxis = f.GetAxis();
                    // Plane offset by the full sizeY in the edge's local Y.
                    EqPlane eqSurface = f.GetPlaneXZ(f.sizeY);

                    VecXYZ IP = RafterAxis.InterSection(eqSurface);
                    if (IP != null)
                    {
                        // Distances of this plane to the start and end of the rafter axis rank the
                        // edge for each end separately.
                        double lengFirst1 = eqSurface.DistanceToPointAbs(RafterAxis.Org);
                        double lengSec1 = eqSurface.DistanceToPointAbs(RafterAxis.NewP2);

                        // The intersection is projected in edge-local coordinates onto the edge
                        // axis; the foot point must lie on the axis segment with half the rafter
                        // width as tolerance, so planes hit beyond the edge's extent are passed
                        // over.
                        VecXYZ IPInPlane = f.matrixInvers.MultPoint(IP);
                        EqRay eqRay = new EqRay(true, f.matrixInvers.MultPoint(SurfaceAxis.Org), f.matrixInvers.MultPoint(SurfaceAxis.NewP2));
                        double num = 0.0;
                        VecXYZ sounderPoint = VecXYZ.SounderPoint(IPInPlane, eqRay.Org, eqRay.Dir, ref num);
                        double num2 = fRafter.sizeY * 0.5;
                        f.matrix.MultPoint(sounderPoint);
                        if (VecXYZ.IsPointOnLine(sounderPoint, eqRay.Org, eqRay.NewP2, num2))
                        {
                            // The same edge can win both ends; CutMoveRafterOnEdge then rejects
                            // the end its intersection is farther from.
                            if (lengFirst1 < lengFirst)
                            {
                                IPFirst = IP;
                                lengFirst = lengFirst1;
                                firstF = f;
                            }

                            if (lengSec1 < lengSec)
                            {
                                IPSecond = IP;
                                lengSec = lengSec1;
                                secF = f;
                            }
                        }
                    }

                }

                // The start end is trimmed before the far end, each against its own nearest edge.
                CutMoveRafterOnEdge(tree, rafterID, IPFirst, RafterAxis, firstF, true);
                CutMoveRafterOnEdge(tree, rafterID, IPSecond, RafterAxis, secF, false);

                return false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }


        }
    }
}
