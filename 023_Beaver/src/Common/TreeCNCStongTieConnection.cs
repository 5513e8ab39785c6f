/*
 * Places the machining steps and steel plates for one steel-plate joint between a main part FMain
 * and a second part FSecond in the NC tree mTree. Each Place method computes a position and then
 * runs the same call order on mTree: select a named machine unit, set its parameters, make the
 * target part's node current, set the reference page, and place the unit. IDs go back through out
 * parameters. Points are moved into FSecond's local frame with matrixInvers, shifted along local Y
 * by the single or double offsets from miConstructionSingleDouble, and moved back with matrix.
 * PlaceSteelPlates also builds a logical container node holding a web plate and a flange plate.
 */
using System;
using Beaver;
using MCppLink;
using BeaverDll.Common;
using System.Windows.Forms;
using BeaverDll;

namespace Beaver.Common
{
    /// <summary>
    /// Subclass of TreeCNC with four placement methods that share no fields of their own; all of
    /// them work through mTree and the passed StongTieConnectionParam.
    /// </summary>
    public class TreeCNCStongTieConnection : TreeCNC
    {
        /// <summary>
        /// Passes the tree to TreeCNC unchanged; there is no further setup.
        /// </summary>
        public TreeCNCStongTieConnection(NCTreeStructW tree) : base(tree)
        {

        }

        /*******************************************************************************************
        *								PlaceReductionSecSTC
        * ---------------------------------------------------------------------*/

        public bool PlaceReductionSecSTC(FormularCut FSecond,
            EqPlane CutPlane, EqPlane mTargetPlane, EqRay ReferenceRay ,WitchCutParamW wCutPara,
            double dRL, int SideSec, out int cncReductionID1, out int cncReductionID2, StongTieConnectionParam Param)
        {
            //Init Values
            cncReductionID1 = -1;
            // Both IDs stay -1 for any reduction that is not placed, whether on the early return
            // below or because the unit selection fails.
            cncReductionID2 = -1;

            // On page 2 the cut angles are mirrored, so a dAnLeft of 60 becomes 120 before cp is
            // chosen below.
            if (SideSec == 2)
            {
                wCutPara.dAnLeft = 180-wCutPara.dAnLeft;
                wCutPara.dPitchLeft = 180-wCutPara.dPitchLeft;
            }

            // A depth or width below 0.0001 means no reduction is wanted; the method then returns
            // false and places nothing.
            if (Param.mdDepthReduction_tA1 < 0.0001 || Param.mdWidthReduction_bA1 < 0.0001)
                return false;

            EqPlane TargetPlaneCorr = mTargetPlane * 100;

            // d equals dFp/2 - tA2 + d2, for example 10/2 - 4 + 2 = 3, and Corr is the target
            // plane moved parallel by that amount. PlaceReductionMainSTC uses the same d, and
            // PlaceSteelPlates uses its negative as dz.
            double d = Param.mdFlangeThickness_dFp / 2 - Param.mdDepthReduction_tA2 + Param.mdEdgeSpacing_d2;
            EqPlane Corr = new EqPlane(TargetPlaneCorr);
            Corr.InParallelDisplace(d);

            VecXYZ OrgCorrection = new VecXYZ();

            // The reference ray end chosen as OrgCorrection is later measured against along local
            // X to get xo1 and xo2.
            if (TargetPlaneCorr.DistanceToPointAbs(ReferenceRay.Org) <
                TargetPlaneCorr.DistanceToPointAbs(ReferenceRay.NewP2))
                OrgCorrection = ReferenceRay.NewP1;
            else
                OrgCorrection = ReferenceRay.NewP2;

            // Place first reduction on top 
            double dZ1 = 0;
            // When dRL is 0, positions are measured from the far end of FSecond (sizeX); otherwise
            // they are measured from 0.
            if (dRL == 0)
                dZ1 = FSecond.sizeX;

            double x1 = 0;
            double x2 = 0;

            // x-Position and positions on the side from quartering
            double yo1 = 0;

            // In single construction there is one reduction on the ray itself. In double
            // construction yo1 = -sizeY/2 + aFq, for example -100 + 40 = -60, and yo2 = +60, which
            // gives two rays symmetric about the original one.
            if (Param.miConstructionSingleDouble == 0)
                yo1 = 0;
            else
                yo1 = -FSecond.sizeY / 2 + Param.mdCrossMeasure_aFq;

            double yo2 = -yo1;

            VecXYZ[] P_0 = { new VecXYZ(), new VecXYZ() };

            // The first pass always runs. The second pass runs only in double construction, so
            // P_0[1] stays a zero vector for single construction.
            for (int Zaehler = 0; Zaehler < 2; Zaehler++)
            {
                double OffsetY = 0;
                if (Zaehler == 0)
                    OffsetY = yo1;
                if (Zaehler == 1)
                {
                    if (Param.miConstructionSingleDouble == 0)
                        break;
                    OffsetY = yo2;
                }

                VecXYZ RefP1 = new VecXYZ();
                VecXYZ RefP2 = new VecXYZ();
                VecXYZ VecDirAx = new VecXYZ(0, 1, 0);

                RefP1 = ReferenceRay.NewP1;
                RefP2 = ReferenceRay.NewP2;
                // The ray is shifted along FSecond's own Y axis by converting it to local
                // coordinates, adding OffsetY, and converting it back. This keeps the intersection
                // with Corr in world coordinates.
                RefP1 = RefP1.TransformCoordinate(FSecond.matrixInvers);
                RefP2 = RefP2.TransformCoordinate(FSecond.matrixInvers);

                RefP1 += VecDirAx * OffsetY;
                RefP2 += VecDirAx * OffsetY;

                RefP1 = RefP1.TransformCoordinate(FSecond.matrix);
                RefP2 = RefP2.TransformCoordinate(FSecond.matrix);

                EqRay CorrAx = new EqRay(RefP1, RefP2);

                if (Zaehler == 0)
                    P_0[0] = Corr.Intersection(RefP1, RefP2);
                if (Zaehler == 1)
                    P_0[1] = Corr.Intersection(RefP1, RefP2);

            }

            OrgCorrection = OrgCorrection.TransformCoordinate(FSecond.matrixInvers);

            // A ray from the displaced-plane point along the cut plane normal; intersecting it
            // with CutPlane projects that point onto the cut face.
            EqRay CorrAxUp = new EqRay(P_0[0].X,
                P_0[0].Y,
                P_0[0].Z,
                CutPlane.N.X,
                CutPlane.N.Y,
                CutPlane.N.Z);

            VecXYZ PCorrUp = CutPlane.Intersection(CorrAxUp.Org, CorrAxUp.NewP2);
            PCorrUp = PCorrUp.TransformCoordinate(FSecond.matrixInvers);
            // x1 is the local Y of the projected point, and xo1 is its X distance from
            // OrgCorrection; that distance is the shift applied later for an angled cut.
            x1 = PCorrUp.Y;
            double xo1 = Math.Abs(OrgCorrection.X - PCorrUp.X);

            VecXYZ PCorrDwn = new VecXYZ();
            double xo2 = 0;

            // Only double construction computes the second projection; otherwise x2 and xo2 keep
            // 0.
            if (Param.miConstructionSingleDouble == 1)
            {
                EqRay CorrAxDwn = new EqRay(P_0[1].X,
                    P_0[1].Y,
                    P_0[1].Z,
                    CutPlane.N.X,
                    CutPlane.N.Y,
                    CutPlane.N.Z);

                PCorrDwn = CutPlane.Intersection(CorrAxDwn.Org, CorrAxDwn.NewP2);
                PCorrDwn = PCorrDwn.TransformCoordinate(FSecond.matrixInvers);
                x2 = PCorrDwn.Y;
                xo2 = Math.Abs(OrgCorrection.X - PCorrDwn.X);
            }

            // Y is flipped to be measured from the opposite face; a local Y of 70 on a 200-wide
            // part gives 130. In single construction x2 becomes sizeY but is not used.
            x1 = FSecond.sizeY - x1;
            x2 = FSecond.sizeY - x2;

            double L = Param.mdWidthReduction_bA1;
            double B = 0;
            double T = Param.mdDepthReduction_tA1;

            // cp is the pitch angle if it differs from 90 by more than 0.01, else the horizontal
            // angle if that differs, else 90.
            double cp = 90;

            if (System.Math.Abs(wCutPara.dPitchLeft - 90) > 0.01)
                cp = wCutPara.dPitchLeft;
            else if (System.Math.Abs(wCutPara.dAnLeft - 90) > 0.01)
                cp = wCutPara.dAnLeft;

            double xup = dZ1;
            double xlw = dZ1;

            double Qm2up = 0;

            bool SkewedCornerCoords = false;

            // The skewed case applies to miDirType 1 with a pitched cut, or to miDirType 0 with an
            // angled cut. In that case Qm2up is sizeZ, for type 1 only when cp exceeds 90.
            if (Param.miDirType == 1 && System.Math.Abs(wCutPara.dPitchLeft - 90) > 0.01)
            {
                SkewedCornerCoords = true;
                if (cp > 90)
                    Qm2up = FSecond.sizeZ;
            }


            if (Param.miDirType == 0 && System.Math.Abs(wCutPara.dAnLeft - 90) > 0.01)
            {
                SkewedCornerCoords = true;
                Qm2up = FSecond.sizeZ;
            }

            // For a non-skewed oblique cut, each reduction moves inward by its projection offset:
            // forward from the 0 end, backward from the sizeX end. For example, with dZ1 = 3000
            // and xo1 = 25, xup becomes 2975.
            if (System.Math.Abs(cp - 90) > 0.01 && !SkewedCornerCoords)
            {
                // It is assumed x-position in undeformed Beam
                if (dZ1 < 0.01)
                {
                    xup += xo1;
                    xlw += xo2;
                }
                else
                {
                    xup -= xo1;
                    xlw -= xo2;
                }
            }

            // The non-skewed placement uses Wi = 180 - cp, so cp 90 gives 90 and cp 60 gives 120,
            // at (xup, x1) on page SideSec.
            if (!SkewedCornerCoords)
            {
                // Place Reduction in Second Part
                int Side = SideSec;

                // The parameters must be set after the unit is selected and before it is placed;
                // if selection fails, the ID stays -1.
                if (mTree.CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
                {
                    mTree.CNC_UnitSetParameter("Qm2", Qm2up);
                    mTree.CNC_UnitSetParameter("L", L);
                    mTree.CNC_UnitSetParameter("B", B);
                    mTree.CNC_UnitSetParameter("T", T);
                    mTree.CNC_UnitSetParameter("Wi", 180 - cp);
                    mTree.CNC_UnitSetParameter("RL", dRL);
                    mTree.CNC_UnitSetParameter("ARF", Param.miARF);

                    mTree.NODE_SetAsCurrent(FSecond.id);
                    mTree.CNC_SetReferencePage(Side);

                    cncReductionID1 = mTree.CNC_PlaceMachineUnit(new XYZW(xup, x1, 0));
                }
                // The second reduction uses identical parameters at (xlw, x2) and exists only in
                // double construction.
                if (Param.miConstructionSingleDouble == 1 &&
                mTree.CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
                {
                    mTree.CNC_UnitSetParameter("Qm2", Qm2up);
                    mTree.CNC_UnitSetParameter("L", L);
                    mTree.CNC_UnitSetParameter("B", B);
                    mTree.CNC_UnitSetParameter("T", T);
                    mTree.CNC_UnitSetParameter("Wi", 180 - cp);
                    mTree.CNC_UnitSetParameter("RL", dRL);
                    mTree.CNC_UnitSetParameter("ARF", Param.miARF);

                    mTree.NODE_SetAsCurrent(FSecond.id);
                    mTree.CNC_SetReferencePage(Side);

                    cncReductionID2 = mTree.CNC_PlaceMachineUnit(new XYZW(xlw, x2, 0));
                }

            }

            // In the skewed case the reference page steps back by one with wrap-around, so page 1
            // becomes 4 and page 3 becomes 2. L and B are swapped, Qm2 carries the Y position, and
            // Wi is cp itself.
            if (SkewedCornerCoords)
            {
                // Place Reduction in Second Part
                int SideZ = SideSec - 1;
                if (SideZ < 1) SideZ = SideZ + 4;

                if (mTree.CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
                {
                    mTree.CNC_UnitSetParameter("Qm2", x1);
                    mTree.CNC_UnitSetParameter("L", B);
                    mTree.CNC_UnitSetParameter("B", L);
                    mTree.CNC_UnitSetParameter("T", T);
                    mTree.CNC_UnitSetParameter("Wi", cp);
                    mTree.CNC_UnitSetParameter("RL", dRL);
                    mTree.CNC_UnitSetParameter("ARF", Param.miARF);

                    mTree.NODE_SetAsCurrent(FSecond.id);
                    mTree.CNC_SetReferencePage(SideZ);

                    // X is corrected by Qm2up / tan(cp), with the sign set by dRL: 2*dRL - 1 is +1
                    // for dRL 1 and -1 for dRL 0. For example, Qm2up 100 and cp 45 shift xup by
                    // ±100; a Qm2up of 0 gives no shift.
                    cncReductionID1 = mTree.CNC_PlaceMachineUnit(new XYZW(xup + Qm2up / Math.Tan(cp / 180.0 * Math.PI) * (2 * dRL - 1), Qm2up, 0));
                }


                if (Param.miConstructionSingleDouble == 1 &&
                mTree.CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
                {
                    mTree.CNC_UnitSetParameter("Qm2", x2);
                    mTree.CNC_UnitSetParameter("L", B);
                    mTree.CNC_UnitSetParameter("B", L);
                    mTree.CNC_UnitSetParameter("T", T);
                    mTree.CNC_UnitSetParameter("Wi", cp);
                    mTree.CNC_UnitSetParameter("RL", dRL);
                    mTree.CNC_UnitSetParameter("ARF", Param.miARF);

                    mTree.NODE_SetAsCurrent(FSecond.id);
                    mTree.CNC_SetReferencePage(SideZ);

                    cncReductionID2 = mTree.CNC_PlaceMachineUnit(new XYZW(xlw + Qm2up / Math.Tan(cp / 180.0 * Math.PI) * (2 * dRL - 1), Qm2up, 0));
                }

            }


            // Returns true even if a unit selection failed, so callers must check the IDs for -1.
            return true;
        }

        /*******************************************************************************************
        *								PlaceReductionMainSTC
        * ---------------------------------------------------------------------*/

        public bool PlaceReductionMainSTC(FormularCut FMain, FormularCut FSecond, 
            EqPlane mTargetPlane, EqRay ReferenceRay, WitchCutParamW wCutPara, int iSideM, 
            out int cncReductionID, StongTieConnectionParam Param)
        {
            //Init Values
            cncReductionID = -1;

            // With no depth or width for the main-part reduction, the method returns false and
            // leaves the ID at -1.
            if ( Param.mdDepthReduction_tA2 < 0.0001 ||
                Param.mdWidthReduction_bA2 < 0.0001)
                return false;

            //Correct Target Planes
            EqPlane TargetPlaneCorr = mTargetPlane * 100;

            // This is the same displaced plane as in PlaceReductionSecSTC, so both reductions
            // refer to one flange position.
            double d = Param.mdFlangeThickness_dFp / 2 - Param.mdDepthReduction_tA2 + Param.mdEdgeSpacing_d2;
            EqPlane Corr = new EqPlane(TargetPlaneCorr);

            Corr.InParallelDisplace(d);


            double yo1 = 0;

            // The offsets come from FSecond's width even though the reduction is cut into FMain,
            // because the rays run across the second part.
            if (Param.miConstructionSingleDouble == 0)
                yo1 = 0;
            else
                yo1 = -FSecond.sizeY / 2 + Param.mdCrossMeasure_aFq;

            double yo2 = -yo1;

            VecXYZ P1 = new VecXYZ();

            // One reduction is placed per pass, and each pass assigns cncReductionID.
            for (int Zaehler = 0; Zaehler < 2; Zaehler++)
            {
                double OffsetY = 0;
                if (Zaehler == 0)
                    OffsetY = yo1;
                if (Zaehler == 1)
                {
                    if (Param.miConstructionSingleDouble == 0)
                        break;
                    OffsetY = yo2;
                }

                VecXYZ ReferenceRayP1 = new VecXYZ();
                VecXYZ ReferenceRayP2 = new VecXYZ();
                VecXYZ VecDirAx = new VecXYZ(0, 1, 0);
                VecXYZ VecNorAx = new VecXYZ(0, 0, 1);

                ReferenceRayP1 = ReferenceRay.NewP1;
                ReferenceRayP2 = ReferenceRay.NewP2;
                ReferenceRayP1 = ReferenceRayP1.TransformCoordinate(FSecond.matrixInvers);
                ReferenceRayP2 = ReferenceRayP2.TransformCoordinate(FSecond.matrixInvers);

                ReferenceRayP1 += VecDirAx * OffsetY;
                ReferenceRayP2 += VecDirAx * OffsetY;

                // Rueckstand moves the ray along FSecond's local Z by half the web height plus
                // aFo; for example, 100/2 + 20 = 70.
                double Rueckstand = Param.mdStickHeight_hSp / 2 + Param.mdSpacingMetalCross_aFo;

                ReferenceRayP1 += VecNorAx * Rueckstand;
                ReferenceRayP2 += VecNorAx * Rueckstand;

                ReferenceRayP1 = ReferenceRayP1.TransformCoordinate(FSecond.matrix);
                ReferenceRayP2 = ReferenceRayP2.TransformCoordinate(FSecond.matrix);

                EqRay newa = new EqRay(ReferenceRayP1, ReferenceRayP2);

                // P1 is where the shifted ray meets the displaced plane, in world coordinates.
                P1 = Corr.Intersection(ReferenceRayP1, ReferenceRayP2);

                double x1 = 0;
                double L = Param.mdWidthReduction_bA2;
                double B = 0;
                double T = Param.mdDepthReduction_tA2;
                double y1 = 0;

                // am is the distance between the centre-axis origins of both parts. bmsign is 1
                // when am is at least BM, and it chooses which side of P1 the reduction extends
                // to; it is also passed as RL.
                double am = FSecond.GetAxis(FSecond.sizeY / 2, FSecond.sizeZ / 2).Org.GetDistanceTo(FMain.GetAxis(FMain.sizeY / 2, FMain.sizeZ / 2).Org);

                double BM = 0;
                double bmsign = 0;
                if (Param.miDirType == 0)
                {
                    BM = ReferenceRay.Org.GetDistanceTo(FMain.GetAxis(FMain.sizeY / 2, FMain.sizeZ / 2).Org);
                }
                else if (Param.miDirType == 1)
                {
                    EqRay r = new EqRay();
                    BM = FSecond.GetAxis(0, 0).Org.GetDistanceTo(FMain.GetAxis(FMain.sizeY / 2, FMain.sizeZ / 2).Org);
                }

                if (am < BM)
                    bmsign = 0;
                else
                    bmsign = 1;

                // P1 is converted to FMain's local frame because the unit is placed on FMain.
                P1 = P1.TransformCoordinate(FMain.matrixInvers);

                // PartOnLowSide is true when FMain's axis origin is nearer FSecond's bottom XY
                // plane than its top plane at sizeZ.
                EqPlane PlaneLow = FSecond.GetPlaneXY(0);
                EqPlane PlaneHigh = FSecond.GetPlaneXY(FSecond.sizeZ);
                EqRay Ray = FMain.GetAxis(0, 0);

                bool PartOnLowSide = false;
                if (PlaneLow.DistanceToPointAbs(Ray.Org) < PlaneHigh.DistanceToPointAbs(Ray.Org))
                    PartOnLowSide = true;

                double h = 0;
                if (Param.miDirType == 0)
                {
                    // In a typical joint, the height runs from P1 to the facing side plus half the
                    // flange height. For example, with sizeY 240, P1.Y 150 and hFp 100, the height
                    // is 240 - 150 + 50 = 140 on the high side and 150 + 50 = 200 on the low side.
                    if (Param.mbTypicalJoint)
                    {
                        if (!PartOnLowSide)
                        {
                            h = FMain.sizeY - P1.Y + Param.mdFlangeHeight_hFp / 2;
                        }
                        else
                        {
                            h = P1.Y + Param.mdFlangeHeight_hFp / 2;
                        }
                    }
                    else
                        h = Param.mdHeightReduction_hA2;


                    B = h;

                    // y1 centres a reduction of width h against the face it starts from: h/2 on
                    // the low side, sizeY - h/2 on the other side.
                    if (PartOnLowSide)
                        y1 = h / 2;
                    else
                        y1 = FMain.sizeY - h / 2;

                    // x1 is offset by half the length so that one edge of the reduction lies at
                    // P1.X; with P1.X 500 and L 80, x1 is 460 for bmsign 1 and 540 for bmsign 0.
                    if (bmsign == 1)
                        x1 = P1.X - L / 2;
                    if (bmsign == 0)
                        x1 = P1.X + L / 2;

                }
                // For miDirType 1 the height is the flange height or hA2, and L and B are swapped
                // so that the reduction runs the other way on FMain.
                if (Param.miDirType == 1)
                {
                    if (Param.mbTypicalJoint)
                        h = Param.mdFlangeHeight_hFp;
                    else
                        h = Param.mdHeightReduction_hA2;


                    B = h;

                    y1 = P1.Y;


                    double sidesw = L;
                    L = B;
                    B = sidesw;

                    if (bmsign == 1)
                    {
                        x1 = P1.X - L / 2;
                        if (Param.mbTypicalJoint)
                            x1 -= (h - Param.mdFlangeHeight_hFp) / 2;
                    }

                    if (bmsign == 0)
                    {
                        x1 = P1.X + L / 2;
                        if (Param.mbTypicalJoint)
                            x1 += (h - Param.mdFlangeHeight_hFp) / 2;
                    }
                }

                // Both depths T1 and T2 are equal and the inclination Nei is 0, so the unit cuts a
                // flat reduction on FMain at page iSideM.
                if (mTree.CNC_SelectMachineUnit("CNC_Blatt_laengs_geneigt"))
                {
                    mTree.CNC_UnitSetParameter("L", L);
                    mTree.CNC_UnitSetParameter("B", B);
                    mTree.CNC_UnitSetParameter("T1", T);
                    mTree.CNC_UnitSetParameter("T2", T);
                    mTree.CNC_UnitSetParameter("Nei", 0);
                    mTree.CNC_UnitSetParameter("RL", bmsign);
                    mTree.CNC_UnitSetParameter("ARF", Param.miARF);
                    mTree.NODE_SetAsCurrent(FMain.id);

                    mTree.CNC_SetReferencePage(iSideM);
                    cncReductionID = mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(x1, y1, 0));
                }
            }

            // Returns true whether or not a unit was placed.
            return true;
        }



        /***************************************************************************************
        *                                 PlaceSlotSTC
        ***************************************************************************************/
        /// <summary>
        /// PlaceSlot: Place CNC-processing KlAusnehmung
        /// </summary>

        public bool PlaceSlotSTC(FormularCut FSecond, WitchCutParamW wCutPara, 
            double dRL, int SideSec,
            out int cncSlotID1, out int cncSlotID2, StongTieConnectionParam Param)
        {
            //Init Values
            cncSlotID1 = -1;
            // Slot IDs stay -1 for any slot not placed.
            cncSlotID2 = -1;

            // Turning the slot moves it to the opposite page with wrap-around: 3 becomes 1 and 4
            // becomes 2.
            if (Param.mbTurnSlot)
            {
                SideSec = SideSec + 2;
                if (SideSec > 4) SideSec = SideSec - 4;
            }

            //Init Values
            double dZ1 = 0;
            // As in the reductions, dRL 0 measures X from the far end sizeX.
            if (dRL == 0)
                dZ1 = FSecond.sizeX;


            double L = Param.mdLengthSlot_aSl;
            double B = Param.mdWidthSlot_bS;
            double T = Param.mdDepthSlot_tS;

            // x-Position and positions on the side from quartering
            double yo1 = 0;
            // Here yo1 and yo2 are absolute local Y positions, not offsets: the centre for single
            // construction, or aFq and sizeY - aFq for double construction (40 and 160 on a
            // 200-wide part). yo2 is used only in double construction.
            if (Param.miConstructionSingleDouble == 0)
                yo1 = FSecond.sizeY / 2;
            else
                yo1 = Param.mdCrossMeasure_aFq;
            double yo2 = FSecond.sizeY - Param.mdCrossMeasure_aFq;


            // cp is chosen as in PlaceReductionSecSTC.
            double cp = 90;

            if (System.Math.Abs(wCutPara.dPitchLeft - 90) > 0.01)
                cp = wCutPara.dPitchLeft;
            else if (System.Math.Abs(wCutPara.dAnLeft - 90) > 0.01)
                cp = wCutPara.dAnLeft;


            double xUp = dZ1;
            double xLw = dZ1;

            double xHard = dZ1;

            // ang is the supplement of cp in radians; cp 60 gives 120 degrees, about 2.094.
            double ang = (180 - cp) / 180 * Math.PI;

            bool SkewedCornerCoords = false;

            // Changes are needed for Diagonal cuts
            if (Param.miDirType == 1 && System.Math.Abs(wCutPara.dPitchLeft - 90) > 0.01)
            {
                SkewedCornerCoords = true;
            }
            else if (Param.miDirType == 0 && System.Math.Abs(wCutPara.dAnLeft - 90) > 0.01)
            {
                SkewedCornerCoords = true;
                cp = 180 - wCutPara.dAnLeft;
            }


            // The X shift is the distance from the far Y face divided by tan(ang). For example,
            // with sizeY 200 and yo1 100, as1 is 100; with cp 60, |100 / tan 120°| is about 57.7,
            // so xUp is 57.7 from the 0 end.
            if (System.Math.Abs(cp - 90) > 0.01 && !SkewedCornerCoords)
            {
                double as1 = FSecond.sizeY - yo1;
                double as2 = FSecond.sizeY - yo2;
                if (dZ1 < 0.01)
                {
                    xUp += Math.Abs(as1 / Math.Tan(ang));
                    xLw += Math.Abs(as2 / Math.Tan(ang));

                    // In double construction xHard takes the shift nearer the end face, the
                    // smaller one from 0 or the larger one from sizeX, and both slots share that
                    // single X.
                    if (Param.miConstructionSingleDouble == 0)           //obere Hälfte
                        xHard = xUp;          //erst obere SND-Hälfte
                    else if (xUp < xLw)
                        xHard = xUp;
                    else
                        xHard = xLw;
                }
                else
                {
                    xUp -= Math.Abs(as1 / Math.Tan(ang));
                    xLw -= Math.Abs(as2 / Math.Tan(ang));

                    if (Param.miConstructionSingleDouble == 0)           //obere Hälfte
                        xHard = xUp;        //erst obere SND-Hälfte
                    else if (xUp > xLw)
                        xHard = xUp;
                    else
                        xHard = xLw;
                }
            }



            // Insert Slot in second Part
            if (mTree.CNC_SelectMachineUnit("CNC_Schlitz"))
            {
                mTree.CNC_UnitSetParameter("L", L);
                mTree.CNC_UnitSetParameter("B", B);
                mTree.CNC_UnitSetParameter("T", T);
                mTree.CNC_UnitSetParameter("RL", dRL);
                mTree.CNC_UnitSetParameter("ARF", Param.miARF);

                mTree.NODE_SetAsCurrent(FSecond.id);
                mTree.CNC_SetReferencePage(SideSec);

                cncSlotID1 = mTree.CNC_PlaceMachineUnit(new XYZW(xHard, yo1, 0));
            }





            // The second slot has the same size and X but sits at yo2, and it is placed only in
            // double construction.
            if (Param.miConstructionSingleDouble == 1 &&
              mTree.CNC_SelectMachineUnit("CNC_Schlitz"))
            {
                mTree.CNC_UnitSetParameter("L", L);
                mTree.CNC_UnitSetParameter("B", B);
                mTree.CNC_UnitSetParameter("T", T);
                mTree.CNC_UnitSetParameter("RL", dRL);
                mTree.CNC_UnitSetParameter("ARF", Param.miARF);

                mTree.NODE_SetAsCurrent(FSecond.id);
                mTree.CNC_SetReferencePage(SideSec);

                cncSlotID2 = mTree.CNC_PlaceMachineUnit(new XYZW(xHard, yo2, 0));
            }


            return true;
        }



        /***************************************************************************************
        *                                 PlaceBoringsSTC
        ***************************************************************************************/
        /// <summary>
        /// PlaceBorings: Place CNC-processing Bohrung
        /// </summary>

        public bool PlaceBoringsSTC(FormularCut FSecond, WitchCutParamW wCutPara, double dRL, int SideSec,
            out int[,] cncBoringID, out int[,] BoringBodyIDs, StongTieConnectionParam Param)
        {
            // Desclare local Variables
            FormularCut BoringPart = null;

            //Init Values
            cncBoringID = new int[Param.miAmountColumns, Param.miAmountLines];
            // Both arrays are sized columns × lines; entries for failed selections in cncBoringID
            // keep the array default 0.
            BoringBodyIDs = new int[Param.miAmountColumns, Param.miAmountLines];

            // A length of 0 is passed both to the unit (LT) and to the boring body.
            double YBoringLength = 0;

            // Adding 3 and wrapping steps the page back by one: 1 becomes 4 and 2 becomes 1.
            SideSec = SideSec + 3;


            if (SideSec > 4) //1-4
                SideSec = SideSec - 4;


            double yo1_sec=1;


            // These are the same Y positions as the slot uses; here they feed only the X
            // correction pCorrX.
            if (Param.miConstructionSingleDouble == 0)           //obere Hälfte
                yo1_sec = FSecond.sizeY / 2;          //erst obere SND-Hälfte
            else
                yo1_sec = Param.mdCrossMeasure_aFq;

            double yo2_sec = FSecond.sizeY - Param.mdCrossMeasure_aFq;



            double cp = 90;

            if (Math.Abs(wCutPara.dPitchLeft - 90) > 0.01)
                cp = wCutPara.dPitchLeft;
            else if (Math.Abs(wCutPara.dAnLeft - 90) > 0.01)
                cp = wCutPara.dAnLeft;


            double pCorrX = 0;
            double xpair_sec = 0;
            double xpair = 0;

            bool SkewedCornerCoords = false;


            if (Param.miDirType == 1 && System.Math.Abs(wCutPara.dPitchLeft - 90) > 0.01)
            {
                SkewedCornerCoords = true;
            }
            else if (Param.miDirType == 0 && System.Math.Abs(wCutPara.dAnLeft - 90) > 0.01)
            {
                SkewedCornerCoords = true;
                cp = 180 - wCutPara.dAnLeft;
            }

            double ang = (180 - cp) / 180 * Math.PI;

            // pCorrX is the slot's X shift without dZ1 and follows the same rule: single
            // construction uses the upper offset, and double construction uses the smaller offset.
            // It is added to the boring X below only for pitched cuts.
            if (System.Math.Abs(cp - 90) > 0.01 && !SkewedCornerCoords)
            {

                double as1 = FSecond.sizeY - yo1_sec;
                double as2 = FSecond.sizeY - yo2_sec;

                xpair_sec += Math.Abs(as1 / Math.Tan(ang));
                xpair += Math.Abs(as2 / Math.Tan(ang));

                if (Param.miConstructionSingleDouble == 0)           //obere Hälfte
                    pCorrX = xpair_sec;        //erst obere SND-Hälfte
                else if (xpair_sec < xpair)
                    pCorrX = xpair_sec;
                else
                    pCorrX = xpair;

            }

            double DBoring = Param.mdDiameterBoring_dB;

            double StixOffset1 = 0;

            double y1 = Param.mdSpacingMetalCross_aFo + Param.mdBoring_aBo1;
            double y2 = Param.mdSpacingMetalCross_aFo + Param.mdBoring_aBo2;
            double y3 = Param.mdSpacingMetalCross_aFo + Param.mdBoring_aBo3;
            double y4 = Param.mdSpacingMetalCross_aFo + Param.mdBoring_aBo4;
            double y5 = Param.mdSpacingMetalCross_aFo + Param.mdBoring_aBo5;
            // BoMakShift is 90 degrees unless dAnLeft deviates by more than 0.1, in which case it
            // is dAnLeft in radians.
            double BoMakShift = (Math.PI) / 2;

            if (Math.Abs(wCutPara.dAnLeft - 90) > 0.1)
            {
                BoMakShift = wCutPara.dAnLeft / 180 * Math.PI;
            }

            // Calculate hole position of bottom chord
            VecXYZ SlopeChord = new VecXYZ();      // Slope direction of chord
            // SlopeChord is a unit vector in local XZ at that angle, and ChordSlope is the plane
            // through the origin with that normal. At 90 degrees the plane is z = 0.
            SlopeChord.X = Math.Cos(BoMakShift);
            SlopeChord.Z = Math.Sin(BoMakShift);
            SlopeChord.Y = 0;

            VecXYZ origin = new VecXYZ(0, 0, 0);       // Origin of chord length
            EqPlane ChordSlope = new EqPlane(origin, SlopeChord);


            VecXYZ VecMovCross = new VecXYZ(1, 0, 0);  // Help vectors;
            VecXYZ VecMovVert = new VecXYZ(0, 0, 1);

            // FirstBoring on edge (x- moved correction)

            origin +=
                VecMovCross * (Param.mdSpacingMetalLength_aFl - Param.mdBoring_aBl1) -
                VecMovVert * (Param.mdSpacingMetalCross_aFo + Param.mdBoring_aBo1);

            // The first boring point starts at (aFl - aBl1, 0, -(aFo + aBo1)). Its distance to
            // ChordSlope gives y1, and the foot of the perpendicular gives xo1. For example, with
            // aFl 100, aBl1 30, aFo 20 and aBo1 25 at 90 degrees, the point (70, 0, -45) gives xo1
            // = 70 and |y1| = 45.
            y1 = -ChordSlope.DistanceToPoint(origin);
            double xo1 = ChordSlope.Intersection(origin, origin + SlopeChord).Length();


            // Second Boring 
            origin = origin - VecMovCross * (Param.mdBoring_aBl2) + VecMovVert * Param.mdBoring_aBo1 - VecMovVert * Param.mdBoring_aBo2;

            y2 = -ChordSlope.DistanceToPoint(origin);
            double xo2 = ChordSlope.Intersection(origin, origin + SlopeChord).Length();


            // Third Boring
            origin = origin - VecMovCross * (Param.mdBoring_aBl3) + VecMovVert * Param.mdBoring_aBo2 - VecMovVert * Param.mdBoring_aBo3;


            y3 = -ChordSlope.DistanceToPoint(origin);
            double xo3 = ChordSlope.Intersection(origin, origin + SlopeChord).Length();

            // Fourth Boring
            origin = origin - VecMovCross * (Param.mdBoring_aBl4) + VecMovVert * Param.mdBoring_aBo3 - VecMovVert * Param.mdBoring_aBo4;

            y4 = -ChordSlope.DistanceToPoint(origin);
            double xo4 = ChordSlope.Intersection(origin, origin + SlopeChord).Length();

            // Fifth Boring
            origin = origin - VecMovCross * (Param.mdBoring_aBl5) + VecMovVert * Param.mdBoring_aBo4 - VecMovVert * Param.mdBoring_aBo5;

            y5 = -ChordSlope.DistanceToPoint(origin);
            double xo5 = ChordSlope.Intersection(origin, origin + SlopeChord).Length();

            // Correction for asymetric cut
            if (Math.Abs(wCutPara.dAnLeft - 90) < 0.1)
            {
                xo1 += pCorrX;
                xo2 += pCorrX;
                xo3 += pCorrX;
                xo4 += pCorrX;
                xo5 += pCorrX;
            }

            // For dRL 0, X is mirrored from the far end: sizeX 3000 and xo1 70 give 2930. The aBl
            // spacings in Param are also given a negative sign, and positive otherwise.
            if (dRL == 0)
            {
                xo1 = FSecond.sizeX - xo1;
                xo2 = FSecond.sizeX - xo2;
                xo3 = FSecond.sizeX - xo3;
                xo4 = FSecond.sizeX - xo4;
                xo5 = FSecond.sizeX - xo5;

                Param.mdBoring_aBl1 = -Math.Abs(Param.mdBoring_aBl1);
                Param.mdBoring_aBl2 = -Math.Abs(Param.mdBoring_aBl2);
                Param.mdBoring_aBl3 = -Math.Abs(Param.mdBoring_aBl3);
                Param.mdBoring_aBl4 = -Math.Abs(Param.mdBoring_aBl4);
                Param.mdBoring_aBl5 = -Math.Abs(Param.mdBoring_aBl5);


            }
            else
            {
                Param.mdBoring_aBl1 = Math.Abs(Param.mdBoring_aBl1);
                Param.mdBoring_aBl2 = Math.Abs(Param.mdBoring_aBl2);
                Param.mdBoring_aBl3 = Math.Abs(Param.mdBoring_aBl3);
                Param.mdBoring_aBl4 = Math.Abs(Param.mdBoring_aBl4);
                Param.mdBoring_aBl5 = Math.Abs(Param.mdBoring_aBl5);

            }


            double LpartBo = Param.mdSpacingMetalLength_aFl;

            // Each column picks its X, its starting Y and its line spacing aB_k. Only columns 0 to
            // 4 have their own values.
            for (int LoopIndex = 0; LoopIndex < Param.miAmountColumns; LoopIndex++)
            {
                // Set boring in horizonal direction
                switch (LoopIndex)
                {
                    case 0:
                        LpartBo -= Math.Abs(Param.mdBoring_aBl1);
                        StixOffset1 = Param.mdBoring_aB1;
                        break;

                    case 1:
                        xo1 = xo2;
                        LpartBo -= Math.Abs(Param.mdBoring_aBl2);

                        y1 = y2;
                        StixOffset1 = Param.mdBoring_aB2;
                        break;

                    case 2:
                        xo1 = xo3;
                        LpartBo -= Math.Abs(Param.mdBoring_aBl3);
                        y1 = y3;
                        StixOffset1 = Param.mdBoring_aB3;
                        break;

                    case 3:
                        xo1 = xo4;
                        LpartBo -= Math.Abs(Param.mdBoring_aBl4);

                        y1 = y4;
                        StixOffset1 = Param.mdBoring_aB4;
                        break;

                    case 4:
                        xo1 = xo5;
                        LpartBo -= Math.Abs(Param.mdBoring_aBl5);

                        y1 = y5;
                        StixOffset1 = Param.mdBoring_aB5;
                        break;
                }


                double shift = 0;

                // Correction of drilling distance in cross direction for asymmetric cut
                if (Math.Abs(wCutPara.dAnLeft - 90) > 0.1)
                {
                    shift = StixOffset1 * Math.Cos(wCutPara.dAnLeft / 180 * Math.PI);
                    StixOffset1 *= Math.Sin(wCutPara.dAnLeft / 180 * Math.PI);
                }

                if (dRL == 0)
                {
                    shift = -shift;
                }

                // x-coordinate
                double x = xo1;

                // y-coordinate
                for (int j = 0; j < Param.miAmountLines; j++)
                {
                    if (j > 0)
                    {
                        y1 += StixOffset1;
                        x += shift;
                    }

                    // Each boring is a CNC_Bohrung on FSecond at the shifted page, with its ID
                    // stored at [column, line].
                    if (mTree.CNC_SelectMachineUnit("CNC_Bohrung"))
                    {
                        mTree.CNC_UnitSetParameter("Boh", DBoring);
                        mTree.CNC_UnitSetParameter("LT", YBoringLength);

                        mTree.NODE_SetAsCurrent(FSecond.id);
                        mTree.CNC_SetReferencePage(SideSec);

                        cncBoringID[LoopIndex, j] = mTree.CNC_PlaceMachineUnit(new XYZW(x, y1, 0));
                    }

                    // ++++++++++++++++++++++++ BoringBody ++++++++++++++++++++++++


                    if (BoringPart == null)
                        BoringPart = new FormularCut(mTree, FSecond.id, FormularCut.Page(SideSec));

                    int BoringBodyID = TreeCNC.PlaceBoringBody(mTree, BoringPart, new VecXYZ(x, y1, 0), DBoring, YBoringLength);

                    // The body ID is stored even when the CNC unit selection failed, so both
                    // arrays can differ in which entries are filled.
                    BoringBodyIDs[LoopIndex, j] = BoringBodyID;
                }
            }
            // Always returns true.
            return true;
        }



        public bool PlaceSteelPlates(string TypeName, FormularCut FMain, FormularCut FSecond, 
            EqPlane mTargetPlane, EqPlane CutPlane,
            EqRay ReferenceRay, EqRay ReferenceRayQue, WitchCutParamW wCutPara,
            StongTieConnectionParam Param, 
            SolidObjMaterialW plateMaterial, int SideSec, ListBox listBoxExtras, 
            ref int NewNodeID, out VecXYZ[] P_0)
        {
            // P_0 receives the world start point of each web plate; the second entry stays a zero
            // vector in single construction.
            P_0 = new VecXYZ[] { new VecXYZ(), new VecXYZ()};


            // The offset sign is the reverse of the reduction methods: sizeY 200 and aFq 40 give
            // yo1 = +60 and yo2 = -60.
            double yo1 = 0;
            if (Param.miConstructionSingleDouble == 0)
                yo1 = 0;
            else
                yo1 = +FSecond.sizeY / 2 - Param.mdCrossMeasure_aFq;
                
            double yo2 = -yo1;


            for (int Zaehler = 0; Zaehler < 2; Zaehler++)
            {
                double OffsetY = 0;
                if (Zaehler == 0)
                    OffsetY = yo1;
                if (Zaehler == 1)
                {
                    if (Param.miConstructionSingleDouble == 0)
                        break;
                    OffsetY = yo2;
                }

                VecXYZ P0 = new VecXYZ(0, 0, 0);
                VecXYZ P1 = new VecXYZ();
                VecXYZ P2 = new VecXYZ();
                VecXYZ RefNew = new VecXYZ();
                VecXYZ VecDirStab = new VecXYZ(0, 1, 0);
                VecXYZ VecNorStab = new VecXYZ(0, 0, 1);

                double dJointLength = Param.mdFlangeLength_lFp;
                double dJointHeight = Param.mdFlangeHeight_hFp;

                VecXYZ VecDep = FMain.GetAxis(0, 0).Dir;
                VecDep.Normalize();

                // To which side of the plane has the jointed beam to go? (Origin of moving direction)
                EqPlane Corr = mTargetPlane * 100;
                VecXYZ NP = VecDep * Corr.N;
                NP.Normalize();

                VecXYZ RefP2Corr = ReferenceRay.NewP2;

                // The end of the reference ray nearer the target plane becomes the start P1, and
                // RefNew is local +X or -X so that the plate runs away from that end.
                if (Corr.DistanceToPointAbs(ReferenceRay.Org) <
                    Corr.DistanceToPointAbs(RefP2Corr))
                {
                    P1 = ReferenceRay.NewP1;
                    RefNew = new VecXYZ(1, 0, 0);
                }
                else
                {
                    P1 = new VecXYZ(RefP2Corr);
                    RefNew = new VecXYZ(-1, 0, 0);
                }
                RefNew.Normalize();

                // On an angled cut the start lies on the cut plane and the end is aFl along the
                // target normal. VecNorStab comes from the plane through P0 with normal NP, moved
                // into FSecond's frame and flipped to positive local Z.
                if (Math.Abs(wCutPara.dAnLeft - 90) > 0.1)
                {
                    // Start on the cut plane
                    P1 = CutPlane.Intersection(ReferenceRay.Org, RefP2Corr);
                    P2 = P1 + Corr.N * Param.mdSpacingMetalLength_aFl;

                    // Generate fake plane with same normal vector
                    EqPlane FakeTargetPlane = new EqPlane(P0, NP);
                    // Shift fake plane to the second part
                    FakeTargetPlane.Trans(FSecond.matrixInvers);
                    VecNorStab = FakeTargetPlane.N;
                    if (VecNorStab.Z < 0)
                        VecNorStab *= -1;

                    P1 = P1.TransformCoordinate(FSecond.matrixInvers);
                    P2 = P2.TransformCoordinate(FSecond.matrixInvers);
                }
                else
                {
                    P1 = P1.TransformCoordinate(FSecond.matrixInvers);
                    P2 = P1 + RefNew * Param.mdSpacingMetalLength_aFl;
                }

                //Correction for edge distance
                double t3 = Param.mdFlangeThickness_dFp / 2 - Param.mdJointWidth_aFu - Param.mdDepthReduction_tA2 + Param.mdEdgeSpacing_d2;

                EqPlane PlaneTargetCorr = new EqPlane(Corr);
                PlaneTargetCorr.InParallelDisplace(t3);

                VecXYZ P2Corr = PlaneTargetCorr.Intersection(ReferenceRay.Org,
                    RefP2Corr);

                VecXYZ P2Ref = Corr.Intersection(ReferenceRay.Org, RefP2Corr);
                double delta = P2Corr.GetDistanceTo(P2Ref);

                P1 -= RefNew * delta;

                //Adding y of the cut to the origin
                P1 += VecDirStab * OffsetY;
                P2 += VecDirStab * OffsetY;

                // cAngle is the pitch deviation from 90 in radians. For miDirType 0 with a pitch,
                // double construction returns false in the first pass, before anything has been
                // placed.
                if (Math.Abs(wCutPara.dAnLeft - 90) < 0.1)
                {
                    double cAngle = (wCutPara.dPitchLeft - 90) / 180 * Math.PI;

                    if (Param.miDirType == 0)
                    {
                        double movedx = 0;

                        double movedy = 0;

                        if (Math.Abs(wCutPara.dPitchLeft - 90) > 0.1)
                        {

                            if (Param.miConstructionSingleDouble == 1)
                                return false;

                            if (wCutPara.dPitchLeft > 90)
                            {
                                // movedx shifts both ends along RefNew by the half width times
                                // tan(cAngle). With OffsetY 0, sizeY 200 and a pitch of 100, this
                                // is 100 × tan 10° ≈ 17.6.
                                movedx = Math.Abs((FSecond.sizeY / 2 + OffsetY) * Math.Tan(cAngle));
                                movedy = Math.Abs(2 * OffsetY * Math.Tan(cAngle));
                                if (Zaehler == 0 && Param.miConstructionSingleDouble==1)
                                    P2 -= RefNew * movedy;

                            }
                            else
                            {
                                movedx = Math.Abs((FSecond.sizeY / 2 - OffsetY) * Math.Tan(cAngle));
                                movedy = Math.Abs(2 * OffsetY * Math.Tan(cAngle));
                                if (Zaehler == 1)
                                    P2 -= RefNew * movedy;

                            }

                            P1 += RefNew * movedx;
                            P2 += RefNew * movedx;
                        }

                    }
                    else if (Param.miDirType == 1 && Math.Abs(wCutPara.dPitchLeft - 90) > 0.1 &&
                        Param.miConstructionSingleDouble == 1)
                        return false;
                }
                else
                {
                    // For an angled cut the same idea uses dAnLeft and divides by its tangent: 100
                    // / tan 60° ≈ 57.7 for miDirType 1 in single construction.
                    double cAngle = wCutPara.dAnLeft / 180 * Math.PI;

                    if (Param.miDirType == 1)
                    {

                        double movedx = 0;

                        double movedy = 0;

                        if (Math.Abs(wCutPara.dAnLeft - 90) > 0.1)
                        {

                            if (Param.miConstructionSingleDouble == 1)
                                return false;

                            if (wCutPara.dAnLeft > 90)
                            {
                                movedx = Math.Abs((FSecond.sizeY / 2 + OffsetY) / Math.Tan(cAngle));
                                movedy = Math.Abs(2 * OffsetY * Math.Tan(cAngle));
                                if (Zaehler == 0 && Param.miConstructionSingleDouble == 1)
                                    P2 -= RefNew * movedy;
                            }
                            else
                            {
                                movedx = Math.Abs((FSecond.sizeY / 2 - OffsetY) / Math.Tan(cAngle));
                                movedy = Math.Abs(2 * OffsetY * Math.Tan(cAngle));
                                if (Zaehler == 1)
                                    P2 -= RefNew * movedy;

                            }

                            P1 += RefNew * movedx;
                            P2 += RefNew * movedx;
                        }
                    }
                    else if (Param.miDirType == 0 && Math.Abs(wCutPara.dAnLeft - 90) > 0.1 &&
                        Param.miConstructionSingleDouble == 1)
                        return false;
                }

                // The web plate is raised by half its height plus aFo, the same amount as
                // Rueckstand in the main reduction. P3 marks local +Y so that CalcRotations can
                // derive the plate's roll from three world points.
                double ws = Param.mdStickHeight_hSp / 2 + Param.mdSpacingMetalCross_aFo;
                P1 += VecNorStab * ws;
                P2 += VecNorStab * ws;
                VecXYZ P3 = P1 + VecDirStab;

                P1 = P1.TransformCoordinate(FSecond.matrix);
                P2 = P2.TransformCoordinate(FSecond.matrix);
                P3 = P3.TransformCoordinate(FSecond.matrix);

                P0 = P1;

                if (Zaehler == 0)
                    P_0[0] = P0;
                else if (Zaehler == 1)
                    P_0[1] = P0;

                VecXYZ r1 = VecXYZ.CalcRotations(P1, P2, P3, false);
                XYZW A1 = new XYZW(P1.X, P1.Y, P1.Z);
                XYZW E1 = new XYZW(P2.X, P2.Y, P2.Z);

                //Location for Stick

                VecXYZ cKante = P0.TransformCoordinate(FMain.matrixInvers);
                VecXYZ cAxis = FMain.GetAxis(FMain.sizeY / 2, 0).Org.TransformCoordinate(FMain.matrixInvers);
                cAxis.X = cKante.X;

                VecXYZ Kante1 = new VecXYZ(1, 0, 0);

                // For miDirType 1 the flange length and height are swapped, which also changes the
                // height passed when the flange is placed.
                if (Param.miDirType == 1)
                {
                    double swx = dJointLength;
                    dJointLength = dJointHeight;
                    dJointHeight = swx;
                }

                VecXYZ refUp = cAxis + Kante1 * dJointLength / 2;
                VecXYZ refDwn = cAxis - Kante1 * dJointLength / 2;

                //Move y of flanche

                double dz = -Param.mdFlangeThickness_dFp / 2 + Param.mdDepthReduction_tA2 - Param.mdEdgeSpacing_d2;

                refUp += VecNorStab * dz;
                refDwn += VecNorStab * dz;

                // This is the same low-side test as PartOnLowSide in PlaceReductionMainSTC.
                EqPlane PlaneLow = FSecond.GetPlaneXY(0);
                EqPlane PlaneHigh = FSecond.GetPlaneXY(FSecond.sizeZ);
                bool OnLower = false;
                EqRay Ray = FMain.GetAxis(0, 0);
                if (PlaneLow.DistanceToPointAbs(Ray.Org) < PlaneHigh.DistanceToPointAbs(Ray.Org))
                    OnLower = true;

                double lcKante = 0;

                if (!Param.mbTypicalJoint)
                {
                    if (Param.miDirType == 0)
                    {
                        // Without a typical joint, the flange is offset by half the main height
                        // minus hA2 plus half the flange height: 120 - 140 + 50 = 30, negated on
                        // the low side.
                        lcKante = FMain.sizeY / 2 - Param.mdHeightReduction_hA2 + Param.mdFlangeHeight_hFp / 2;

                        if (OnLower)
                            lcKante = -lcKante;
                    }
                    else
                    {
                        lcKante = -FMain.sizeY / 2 + cKante.Y;
                    }
                }
                else
                {
                    // In a typical joint, the offset follows the web start's Y from FMain's
                    // centre, corrected by d1 minus half the height difference between flange and
                    // web, toward or away from the low side.
                    lcKante = -FMain.sizeY / 2 + cKante.Y;

                    if (OnLower)
                    {
                        lcKante += (Param.mdEdgeSpacing_d1 - (Param.mdFlangeHeight_hFp - Param.mdStickHeight_hSp) / 2);
                    }
                    else
                    {
                        lcKante -= (Param.mdEdgeSpacing_d1 - (Param.mdFlangeHeight_hFp - Param.mdStickHeight_hSp) / 2);
                    }
                }

                refUp += VecDirStab * lcKante;
                refDwn += VecDirStab * lcKante;

                // refNor marks the flange normal so that CalcRotations yields the flange roll.
                VecXYZ refNor = refUp + VecNorStab;

                refUp = refUp.TransformCoordinate(FMain.matrix);
                refDwn = refDwn.TransformCoordinate(FMain.matrix);
                refNor = refNor.TransformCoordinate(FMain.matrix);

                VecXYZ r2 = VecXYZ.CalcRotations(refUp, refDwn, refNor, false);

                XYZW RefP1W = new XYZW(refUp.X, refUp.Y, refUp.Z);
                XYZW RefP2W = new XYZW(refDwn.X, refDwn.Y, refDwn.Z);

                int cNetId = -1;

                // Nodes are created only for a typical joint; otherwise the method only fills P_0
                // and returns true.
                if (Param.mbTypicalJoint)
                {
                    if (mTree.NODE_SetAsCurrent(FSecond.id))
                    {

                        // Create Connection container

                        mTree.SetPlacingTyp(false);

                        // An empty TypeName falls back to a fixed container name.
                        string name = TypeName;
                        if (name.Length < 1)
                            name = "STRONG_TIE_CONNECTION";

                        cNetId = mTree.NODE_CreateLogicalClient(name);

                        // If the container cannot be created, no plates are placed and NewNodeID
                        // keeps its incoming value.
                        if (cNetId > 0)
                        {
                            mTree.NODE_SetAsCurrent(cNetId);
                            mTree.NODE_SetMachineNumber(70005);

                            //Insert additional parameters

                            string ownProp = "";

                            // Each list box entry becomes an attribute named Extra0, Extra1 and so
                            // on, with the entry's ToString text as its value.
                            for (int inx = 0; inx < listBoxExtras.Items.Count; inx++)
                            {
                                ownProp = "Extra" + inx.ToString();
                                mTree.NODE_AttribSet(ownProp, 
                                    listBoxExtras.Items[inx].ToString(),true);
                            }
                            
                            EqRay rp = FMain.GetAxis();
                            
                            //Base system

                            EqPlane sndlower = FSecond.GetPlaneXZ(0);
                            // FMain's axis meets two parallel XZ planes of FSecond 10 apart; the
                            // difference between the hits, converted with MultNormal, gives only
                            // the axis direction in FSecond's frame.
                            EqPlane sndupper = FSecond.GetPlaneXZ(10);


                            VecXYZ ptlow = rp.InterSection(sndlower);
                            VecXYZ ptup = rp.InterSection(sndupper);

                            VecXYZ vs;
                            if (ptup !=null || ptlow != null)
                                vs = FSecond.matrixInvers.MultNormal(ptup-ptlow);           // Account just direction

                            else
                                vs = new VecXYZ();
                            


                            // AngleZ defaults to 90 when the direction has almost no X part.
                            // Otherwise it is the atan2 angle in degrees, with the sign flipped by
                            // the side of X: (1, 1) gives -45 and (-1, 1) gives 45.
                            double MAnzZ = 90;

                            if (Math.Abs(vs.X) > 0.0017)
                            {
                                if (vs.X < 0)
                                    MAnzZ = Math.Atan2(vs.Y, (-vs.X)) / Math.PI * 180.0;
                                else
                                    MAnzZ = -Math.Atan2(vs.Y, (vs.X)) / Math.PI * 180.0;
                            }

                            // The angles are stored as text with the default double formatting.
                            mTree.NODE_AttribSet("AngleZ", MAnzZ.ToString(), true);
                            mTree.NODE_AttribSet("AngleY", wCutPara.dAnLeft.ToString(), true);

                            int cnetid1 = -1;
                            int cnetid2 = -1;

                            // The web plate runs from A1 to E1 with thickness dSp and height hSp.
                            // Its ID stays -1 if the component cannot be selected.
                            if (mTree.NODE_SelectComponent("STEEL_PLATE"))
                            {
                                cnetid1 = mTree.NODE_PlaceComponent("Stegblech",
                                    A1, E1, -r1.X,
                                    Param.mdStickThickness_dSp, Param.mdStickHeight_hSp);

                            }

                            // The flange plate runs from RefP1W to RefP2W with thickness dFp and
                            // the possibly swapped joint height.
                            if (mTree.NODE_SelectComponent("STEEL_PLATE"))
                            {
                                cnetid2 = mTree.NODE_PlaceComponent("Flanschblech",
                                    RefP1W, RefP2W, -r2.X,
                                    Param.mdFlangeThickness_dFp, dJointHeight);
                            }

                            // The material is set only on plate nodes that can be made current.
                            if (plateMaterial != null)
                            {
                                if (mTree.NODE_SetAsCurrent(cnetid1))
                                {
                                    mTree.NODE_SetMaterial(plateMaterial);
                                }
                                if (mTree.NODE_SetAsCurrent(cnetid2))
                                {
                                    mTree.NODE_SetMaterial(plateMaterial);
                                }
                            }
                            // In double construction the second pass assigns its own container ID
                            // here.
                            NewNodeID = cNetId;
                        }
                    }

                }
            }


            // The method returns false only for the refused angle and double-construction
            // combinations above.
            return true;
        }
    }
}
