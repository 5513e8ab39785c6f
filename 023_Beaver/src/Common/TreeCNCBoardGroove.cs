/*
 * Places a board between two beams that meet a target element and adds a groove on each of the two
 * end beams to hold it. PlaceBoardAndGrooves finds two bounding beam faces and a ray along which
 * the board runs. It then derives the board's start, angle and length from the placing type,
 * places the component, and cuts and trims it. Finally it adds one groove machining unit on each
 * end beam and joins each unit with the trim at the same end. GetNeighborPlane supplies the faces
 * next to a beam page and tags each plane with its FormularCut, so the end beams can be recovered
 * later. Failed page lookups and a failed bottom-plane intersection return -1; after placement the
 * board id is returned.
 */
using System;
using MCppLink;
using BeaverRes;
using BeaverDll.Common;

namespace Beaver.Common
{
    /// <summary>
    /// Every placement, cut and machining call goes through the inherited mTree.
    /// </summary>
    public class TreeCNCBoardGroove:TreeCNC
    {
        /// <summary>
        /// Joint type passed to JOINT_Create when a groove unit is linked with the trim cut at the
        /// same end.
        /// </summary>
        private const int CompJointMachining = 50011;
        StringManager mStringMan;
        public TreeCNCBoardGroove(StringManager stringMan, NCTreeStructW tree):base(tree)
        {
            mStringMan = stringMan;
        }
        /// <summary>
        /// Returns the placed board's node id or -1. dThickness is the board thickness and dDepth
        /// is how far each end trim plane is shifted. dHeadstart is an extra offset used by some
        /// placing types. isInside changes only the vert_middle and vert_front offsets.
        /// </summary>
        public int PlaceBoardAndGrooves(EqPlane bottPlane, FormularCut FTar, int JointID1, int JointID2, double dThickness, double dDepth, double dHeadstart, eBoardGroovePlacingTyp placeTyp, SolidObjMaterialW Material, bool isInside = false)
        {
            // A zero headstart is replaced by 0.00001, so the headstart offsets and length
            // additions below are never exactly zero.
            if (dHeadstart == 0.0)
                dHeadstart += 0.00001;
            int id_brett = -1;
            EqRay axisTar = FTar.GetAxis();
            Matrix43 mTransLocal = null;
            FormularCut beam1 = null;
            FormularCut beam2 = null;
            EqRay interRay = null;
            EqPlane tmpPlaneBeam1 = null;
            EqPlane tmpPlaneBeam2 = null;
            // A target with a near-zero Y or Z size is treated as a flat element, and its two
            // reference planes are built from its axis instead of from board pages.
            if (FTar.sizeY < 0.001 || FTar.sizeZ < 0.001)
            {//two board intersection
                // Builds a frame from the target axis; the two planes through that frame's origin
                // with normals +Z and -Y act as the board face and side planes.
                mTransLocal = Matrix43.RotationX(-1, 0) * Matrix43.FromTwoPoints(axisTar.Org, axisTar.NewP2);
                Matrix43.Invert(mTransLocal);
                tmpPlaneBeam1 = new EqPlane(mTransLocal.MultPoint(new VecXYZ()),
                                         mTransLocal.MultNormalNotNormalize(new VecXYZ(0, 0, 1)));
                tmpPlaneBeam2 = new EqPlane(mTransLocal.MultPoint(new VecXYZ()),
                                         mTransLocal.MultNormalNotNormalize(new VecXYZ(0, -1, 0)));
                int page1 = 0;
                int page2 = 0;
                EqPlaneW planeW1 = EqPlane.Convert(tmpPlaneBeam1);
                EqPlaneW planeW2 = EqPlane.Convert(tmpPlaneBeam2);
                // Each call finds the page of one joint beam against the two planes; both calls
                // must succeed or -1 is returned.
                bool bot1 = NcCollisionCollectionW.GetKerfRefPages(mTree, JointID1, planeW1, planeW2, ref page1);
                bool bot2 = NcCollisionCollectionW.GetKerfRefPages(mTree, JointID2, planeW1, planeW2, ref page2);
                if (bot1 & bot2)
                {
                    // Moves each page to its opposite on the cycle of four pages: 1 becomes 3, 2
                    // becomes 4, 3 becomes 5 and then 1, and 4 becomes 2.
                    page1 += 2; if (page1 > 4) page1 -= 4;
                    page2 += 2; if (page2 > 4) page2 -= 4;

                    beam1 = new FormularCut(mTree, JointID1, FormularCut.Page(page1));
                    beam2 = new FormularCut(mTree, JointID2, FormularCut.Page(page2));
                    // The reversed normals stay on these planes, which are reused later for the
                    // length search and as cut planes.
                    tmpPlaneBeam1.N *= -1.0; tmpPlaneBeam2.N *= -1.0;
                    interRay = EqPlane.GetInterRay(tmpPlaneBeam1, tmpPlaneBeam2);
                }
                else
                    return -1;
            }
            else
            {//modified beam and joint intersection technics
                int PageBoard = 0, PageSide = 0, PageBeam1 = 0;
                int PageBoard2 = 0; int PageSide2 = 0; int PageBeam2 = 0;
                // Both joints must report pages against the target and name the same board page;
                // otherwise -1 is returned.
                if (NcCollisionCollectionW.GetKerfRefPages(mTree, FTar.id, JointID1, ref PageBoard, ref PageSide, ref PageBeam1)
                    && NcCollisionCollectionW.GetKerfRefPages(mTree, FTar.id, JointID2, ref PageBoard2, ref PageSide2, ref PageBeam2))
                {
                    if (PageBoard != PageBoard2)
                        return -1;

                    // Opposite pages, computed the same way as in the flat-element branch.
                    PageBeam1 += 2; if (PageBeam1 > 4) PageBeam1 -= 4;
                    PageBeam2 += 2; if (PageBeam2 > 4) PageBeam2 -= 4;

                    beam1 = new FormularCut(mTree, JointID1, FormularCut.Page(PageBeam1));
                    beam2 = new FormularCut(mTree, JointID2, FormularCut.Page(PageBeam2));
                    FormularCut boardFace = new FormularCut(mTree, FTar.id, FormularCut.Page(PageBoard));
                    FormularCut boardSide = new FormularCut(mTree, FTar.id, FormularCut.Page(PageSide));

                    // The line where the board face and side planes meet is the ray the board runs
                    // along; the face matrix supplies the frame for the vertical placing types.
                    interRay = EqPlane.GetInterRay(boardFace.GetPlaneXY(), boardSide.GetPlaneXY());

                    mTransLocal = boardFace.matrix;

                    tmpPlaneBeam1 = boardFace.GetPlaneXY();
                    tmpPlaneBeam2 = boardSide.GetPlaneXY();
                }
                else
                    return -1;
            }
            // Only one branch runs, so this returns -1 for any path that left a beam or the ray
            // unset.
            if (beam1 == null || beam2 == null || interRay == null)
                return -1;
            // The pages before and after each beam's page are the faces that bound the board along
            // the ray.
            EqPlane[] neighbors = new EqPlane[4] {GetNeighborPlane(false, beam1),GetNeighborPlane(true, beam1),
                GetNeighborPlane(false, beam2),GetNeighborPlane(true, beam2)};
            double minLambda = 1e16;
            double maxLambda = -1e16;
            EqPlane eqPlaneNeighborMin = null;
            EqPlane eqPlaneNeighborMax = null;
            // The ray hits each neighbor face. A face whose normal, taken as a point on a ray
            // through the origin in the ray's direction, gives a parameter below 0.0001 is a start
            // candidate, and the lowest hit wins. The other faces are end candidates, and the
            // highest hit wins. Each chosen plane is rebuilt through its hit point and keeps the
            // face as its Tag.
            foreach (EqPlane p in neighbors)
            {
                VecXYZ interSec = interRay.InterSection(p);
                double lambda = EqRay.GetLambdaSounder(interRay, interSec);
                if (EqRay.GetLambdaSounder(new EqRay(false, new VecXYZ(), interRay.Dir), p.N) < 0.0001)
                {
                    if (lambda < minLambda)
                    {
                        eqPlaneNeighborMin = new EqPlane(interSec, p.N, p.Tag);
                        minLambda = lambda;
                    }
                }
                else
                    if (lambda > maxLambda)
                {
                    eqPlaneNeighborMax = new EqPlane(interSec, p.N, p.Tag);
                    maxLambda = lambda;
                }
            }
            // Winkel stays 0 for the vertical types; Mindestlaenge starts at 2 as the lowest board
            // length.
            double Winkel = 0;
            double Mindestlaenge = 2;

            // Spans from the start face hit to the end face hit.
            EqRay gerad = new EqRay(true, eqPlaneNeighborMin.P, eqPlaneNeighborMax.P);
            VecXYZ O = null;
            VecXYZ normPoint = null;
            switch (placeTyp)
            {
                case eBoardGroovePlacingTyp.right_angled_behind:
                case eBoardGroovePlacingTyp.right_angled_front:
                case eBoardGroovePlacingTyp.right_angled_middle:
                    // For right-angled types, O is the unit direction from the bottom plane to the
                    // start point, normPoint is the sideways direction across the ray, and Winkel
                    // is the negated X rotation of the frame these give.
                    VecXYZ pProj=EqPlane.GetPointProjection(bottPlane, gerad.Org);
                    O = VecXYZ.Normalize(gerad.Org-pProj);
                    normPoint = VecXYZ.Cross(VecXYZ.Normalize(interRay.Dir), O);
                    Winkel = -VecXYZ.CalcRotations(gerad.Org, gerad.NewP2, gerad.NewP2 + normPoint, false).X;
                    break;
                case eBoardGroovePlacingTyp.vert_behind:
                case eBoardGroovePlacingTyp.vert_front:
                case eBoardGroovePlacingTyp.vert_middle:
                    // For vertical types, O is the local Z axis of mTransLocal, so it follows the
                    // target instead of the bottom plane.
                    O = mTransLocal.MultNormalNotNormalize(new VecXYZ(0, 0, 1));
                    normPoint = VecXYZ.Cross(VecXYZ.Normalize(interRay.Dir), O);
                    break;
                default: return -1;
            }
            
            // Drops the start point onto the bottom plane along O; a null result means that line
            // does not meet the plane.
            VecXYZ baseP = gerad.Org + O;
            gerad.Org = bottPlane.Intersection(gerad.Org, baseP);
            if (gerad.Org == null)
                return -1;
            // Sideways shift across the ray, by placing type. Example with dThickness 20 and
            // dHeadstart 5: right_angled_front moves -5; right_angled_behind and vert_behind move
            // 15; vert_front moves -10, or 30 when isInside; vert_middle moves 20 only when
            // isInside; right_angled_middle does not move.
            switch (placeTyp)
            {
                case eBoardGroovePlacingTyp.right_angled_front:
                    gerad.Org.Add(normPoint * (-0.5 * dThickness + dHeadstart));
                    break;
                case eBoardGroovePlacingTyp.right_angled_behind:
                    gerad.Org.Add(normPoint * (0.5 * dThickness + dHeadstart));
                    break;
                case eBoardGroovePlacingTyp.vert_middle:
                    if (isInside)
                        gerad.Org.Add(normPoint * (dThickness));
                    break;
                case eBoardGroovePlacingTyp.vert_front:
                    if (isInside)
                        gerad.Org.Add(normPoint * (0.5 * dThickness + dThickness));
                    else
                        gerad.Org.Add(normPoint * (-0.5 * dThickness));
                    break;
                case eBoardGroovePlacingTyp.vert_behind:
                    gerad.Org.Add(normPoint * (0.5 * dThickness + dHeadstart));
                    break;
            }
            // Two rays along O through the two board faces, half a thickness on either side of the
            // start point.
            VecXYZ transVec1 = normPoint * (0.5 * dThickness);         
            EqRay tmpRay = new EqRay(false, gerad.Org + transVec1, O);
            EqRay tmpRayRight = new EqRay(false, gerad.Org - transVec1, O);

            // Hits of both face rays on both beam planes. Bottom entries 0 and 1 both come from
            // tmpRay, so each beam hit is paired with the bottom hit of its own ray. The longest
            // gap raises Mindestlaenge above 2, and a missing beam hit is skipped.
            VecXYZ[] Schzweisp = new VecXYZ[4];
            Schzweisp[0] = tmpRay.InterSection(tmpPlaneBeam1);
            Schzweisp[1] = tmpRay.InterSection(tmpPlaneBeam2);
            Schzweisp[2] = tmpRayRight.InterSection(tmpPlaneBeam1);
            Schzweisp[3] = tmpRayRight.InterSection(tmpPlaneBeam2);
            VecXYZ[] Schzweisp2 = new VecXYZ[4];
            Schzweisp2[0] = tmpRay.InterSection(bottPlane);
            Schzweisp2[1] = tmpRay.InterSection(bottPlane);
            Schzweisp2[2] = tmpRayRight.InterSection(bottPlane);
            Schzweisp2[3] = tmpRayRight.InterSection(bottPlane);
            for (int j = 0; j < 4; j++)
            {
                if (Schzweisp[j] != null)
                {
                    double abstand = Schzweisp2[j].GetDistanceTo(Schzweisp[j]);
                    Mindestlaenge = Math.Max(Mindestlaenge, abstand);
                }
            }
            VecXYZ transVec = null;
            switch (placeTyp)
            {
                case eBoardGroovePlacingTyp.right_angled_behind:
                case eBoardGroovePlacingTyp.right_angled_front:
                case eBoardGroovePlacingTyp.right_angled_middle:
                    // Rounds the length up to a whole number with a margin, so 37.2 gives 38 and
                    // 37.95 gives 39. The start then moves along O by half that length.
                    Mindestlaenge = Math.Floor(Mindestlaenge + 0.1) + 1;
                    transVec = O * (0.5 * Mindestlaenge);
                    break;
                case eBoardGroovePlacingTyp.vert_behind:
                case eBoardGroovePlacingTyp.vert_front:
                case eBoardGroovePlacingTyp.vert_middle:
                    VecXYZ first1 = tmpRay.InterSection(bottPlane);
                    VecXYZ sec1 = tmpRayRight.InterSection(bottPlane);
                    // The Z difference between the two face rays' bottom hits; half of it is taken
                    // off the shift along O.
                    double mindLengthPlacedOnBoard = Math.Abs(((first1 - sec1)).Z);
                    EqRay gerad2 = new EqRay(false, gerad.Org, O);
                    gerad.Org = gerad2.InterSection(bottPlane);
                    transVec = O * (0.5 * Mindestlaenge - 0.5 * mindLengthPlacedOnBoard);
                    double z = Mindestlaenge;
                    // Same rounding as above, and half of the added length is shifted back.
                    // Example: 37.95 becomes 39, deltaZ is 1.05, and the shift along O is -0.525.
                    Mindestlaenge = Math.Floor(Mindestlaenge + 0.1) + 1;
                    double deltaZ = Mindestlaenge - z;
                    transVec += O * (-0.5 * deltaZ);
                    // For every type except vert_behind, the headstart lengthens the board and
                    // moves its middle by half of it.
                    if (placeTyp != eBoardGroovePlacingTyp.vert_behind)
                    {
                        Mindestlaenge += dHeadstart;
                        transVec += O * (0.5 * dHeadstart);
                    }
                    break;
                default: return -1;
            }
            gerad.Org.Add(transVec);
            XYZW P2 = gerad.Org.convertW();
            XYZW P3 = gerad.NewP2.convertW();
            // Places the board as a BEAM component under the target's parent node, using the start
            // point, far end, angle, thickness and length found above; 10030 is set as its machine
            // number.
            if (mTree.NODE_SelectComponent("BEAM"))
            {
                mTree.SetPlacingTyp(false);
                if (mTree.NODE_SetAsCurrent(FTar.id))
                {
                    mTree.NODE_ClientParentAsCurrent();
                    id_brett = mTree.NODE_PlaceComponent(mStringMan.FindStringByKey("Board-Groove"), P2, P3, Winkel, dThickness, Mindestlaenge);
                    if (mTree.NODE_SetAsCurrent(id_brett))
                    {
                        if (Material != null)
                            mTree.NODE_SetMaterial(Material);
                        mTree.NODE_SetMachineNumber(10030);
                    }
                }
            }
            // No board was placed, so nothing is cut or grooved.
            if (id_brett < 0)
                return -1;
            FormularCut board = new FormularCut(mTree, id_brett);
            int NutPosL = -1;
            // Right-angled boards are cut along the plane at -sizeZ/2 against the beam planes:
            // middle uses both planes, front uses only tmpPlaneBeam2, and behind uses only
            // tmpPlaneBeam1.
            if (placeTyp == eBoardGroovePlacingTyp.right_angled_middle
                || placeTyp == eBoardGroovePlacingTyp.right_angled_front
                || placeTyp == eBoardGroovePlacingTyp.right_angled_behind)
            {
                EqPlane halfBoardPlane = board.GetPlaneXY(-board.sizeZ / 2.0);
                switch (placeTyp)
                {
                    case eBoardGroovePlacingTyp.right_angled_middle:
                        CutAlongComponent(id_brett, halfBoardPlane, tmpPlaneBeam1, tmpPlaneBeam2, out NutPosL);
                        break;
                    case eBoardGroovePlacingTyp.right_angled_front:
                        CutAlongComponent(id_brett, halfBoardPlane, tmpPlaneBeam2, null, out NutPosL);
                        break;
                    case eBoardGroovePlacingTyp.right_angled_behind:
                        CutAlongComponent(id_brett, halfBoardPlane, tmpPlaneBeam1, null, out NutPosL);
                        break;
                }
            }
            if( placeTyp == eBoardGroovePlacingTyp.vert_behind ||
                placeTyp == eBoardGroovePlacingTyp.vert_front ||
                placeTyp == eBoardGroovePlacingTyp.vert_middle)
            {
                // Vertical boards are cut along the plane at +sizeZ/2 against the bottom plane.
                EqPlane middleBoardPlane = board.GetPlaneXY(board.sizeZ / 2.0);
                CutAlongComponent(id_brett, middleBoardPlane, bottPlane, null, out NutPosL);
            }
            int idLen1 = -1;
            int idLen2 = -1;
            EqPlane plane1 = null;
            EqPlane plane2 = null;
            // mainLine runs along the board's local X axis, and secLine is the same line moved one
            // unit along local Z. Their hits on the start face span, together with the board's
            // local Y axis, the end plane of the board at that face.
            Matrix43 boardMatrix = new Matrix43(mTree.NODE_GetMatrix(id_brett));
            EqRay mainLine = new EqRay(true, boardMatrix.MultPointX(0), boardMatrix.MultPointX(1));
            EqRay secLine = new EqRay(false, boardMatrix.MultPoint(new VecXYZ(0, 0, 1)), mainLine.Dir);
            VecXYZ pL1 = mainLine.InterSection(eqPlaneNeighborMin);
            VecXYZ pL2 = secLine.InterSection(eqPlaneNeighborMin) - pL1;
            VecXYZ normVecL1 = boardMatrix.MultNormalNotNormalize(new VecXYZ(0, 1, 0));
            plane1 = new EqPlane(pL1, VecXYZ.Cross(pL2, normVecL1));
            // dDepth takes the sign that matches the neighbor face's normal, so the plane moves
            // the same way relative to that face whichever way the cross product pointed.
            if (EqRay.GetLambdaSounder(new EqRay(false, new VecXYZ(), eqPlaneNeighborMin.N), plane1.N) < 0.0)
                plane1.InParallelDisplace(-dDepth);
            else
                plane1.InParallelDisplace(dDepth);
            // Trims the board start with a plane at the start point facing the far end; idLen1
            // receives the trim node for the joint below.
            EqPlane tmpPlane = new EqPlane(gerad.Org, gerad.Dir);
            TrimComponent(id_brett, tmpPlane, plane1, null, false, 0, out idLen1);
            pL1 = mainLine.InterSection(eqPlaneNeighborMax);
            pL2 = secLine.InterSection(eqPlaneNeighborMax) - pL1;
            normVecL1 = boardMatrix.MultNormalNotNormalize(new VecXYZ(0, 1, 0));
            plane2 = new EqPlane(pL1, VecXYZ.Cross(pL2, normVecL1));
            if (EqRay.GetLambdaSounder(new EqRay(false, new VecXYZ(), eqPlaneNeighborMax.N), plane2.N) < 0.0)
                plane2.InParallelDisplace(-dDepth);
            else
                plane2.InParallelDisplace(dDepth);
            // Same trim at the far end, with the plane facing back toward the start.
            tmpPlane = new EqPlane(gerad.NewP2, gerad.Dir * -1);
            TrimComponent(id_brett, tmpPlane, plane2, null, false, 0, out idLen2);
            int N1 = -1;
            int N2 = -1;
            // The planes of board pages 1 and 3 give where each beam's axis enters and leaves the
            // board.
            FormularCut th1 = new FormularCut(mTree, id_brett, FormularCut.Page(1));
            FormularCut th5 = new FormularCut(mTree, id_brett, FormularCut.Page(3));
            EqPlane PL1 = th1.GetPlaneXY();
            EqPlane PL5 = th5.GetPlaneXY();

            // The Tag set by GetNeighborPlane returns the start face's FormularCut, and that beam
            // receives the first groove.
            FormularCut trimmedBeam = (FormularCut)eqPlaneNeighborMin.Tag;
            EqRay basis = trimmedBeam.GetAxis();
            EqRay nn = trimmedBeam.GetAxis(trimmedBeam.sizeY);
            // Moves all geometry into the beam's local frame; Trans changes the object it is
            // called on, so plane1 is transformed only after TrimComponent has used it.
            PL1.Trans(trimmedBeam.matrixInvers);
            PL5.Trans(trimmedBeam.matrixInvers);
            basis.Trans(trimmedBeam.matrixInvers);
            nn.Trans(trimmedBeam.matrixInvers);
            plane1.Trans(trimmedBeam.matrixInvers);
            VecXYZ oB = basis.InterSection(PL1); ;
            VecXYZ up = basis.InterSection(PL5);
            // H is the offset from the axis hit to the hit of the axis shifted by sizeY, and
            // Anstellw is its angle: H = (0, 1, 0) gives 0 and H = (-1, 0, 0) gives 90 degrees.
            VecXYZ H = nn.InterSection(PL1) - oB;
            int lageart = 0;
            double Anstellw = Math.Atan2(-H.X, H.Y);
            double Anstellw_GR = Anstellw * 180.0 / Math.PI;
            {
                EqRay z7 = th1.GetAxis();
                z7.Trans(trimmedBeam.matrixInvers);
                EqRay Ray1 = new EqRay(false, oB, z7.Dir);
                // Cloning the start face one unit away gives a second point along the board's page
                // 1 axis; after rotating by Anstellw about Z, its X and Z give the tilt sent as
                // Nei.
                EqPlane plane10 = EqPlane.CloneParallel(eqPlaneNeighborMin, 1);
                plane10.Trans(trimmedBeam.matrixInvers);
                VecXYZ ip = Ray1.InterSection(plane10);
                VecXYZ x12 = ip - oB;
                Matrix43 T7 = Matrix43.RotationZ(Math.Cos(Anstellw), Math.Sin(Anstellw));
                T7.MultNormal(H);
                VecXYZ y6 = T7.MultNormal(x12);
                double F5_1 = -Math.Atan2(y6.X, y6.Z) * 180.0 / Math.PI;
                // The ray's hit on the shifted end plane gives the groove depth T, and its X and Y
                // give where the unit is placed on the beam page.
                ip = Ray1.InterSection(plane1);
                double T5_1 = ip.Z;
                // RL is 1 when the beam axis meets page 3 at a larger local X than page 1.
                if (up.X > oB.X)
                    lageart = 1;
                // The parameters, reference page and current node are all set before
                // CNC_PlaceMachineUnit, which is given Z 0 on that page.
                if (mTree.CNC_SelectMachineUnit("CNC_Stellbrettnut"))
                {
                    mTree.CNC_UnitSetParameter("Wi", Anstellw_GR);
                    mTree.CNC_UnitSetParameter("Nei", F5_1);
                    mTree.CNC_UnitSetParameter("T", T5_1);
                    mTree.CNC_UnitSetParameter("B", dThickness + 0);
                    mTree.CNC_UnitSetParameter("NBs", 1.0);//NutBreit
                    mTree.CNC_UnitSetParameter("NGs", 0.0);//NutGrunding
                    mTree.CNC_UnitSetParameter("RL", lageart);//Reverse
                    mTree.CNC_SetReferencePage(FormularCut.Number(trimmedBeam.page));
                    if (mTree.NODE_SetAsCurrent(trimmedBeam.id))
                    {
                        N1 = mTree.CNC_PlaceMachineUnit(new XYZW(ip.X, ip.Y, 0));
                    }
                }
                // PL1 and PL5 were moved into the first beam's frame, so they are read again
                // before moving them into the second beam's frame.
                PL1 = th1.GetPlaneXY();
                PL5 = th5.GetPlaneXY();

                FormularCut Wandtrim;
                // The end face's Tag gives the second beam, and the same steps repeat with plane2
                // and ending in place of plane1 and up.
                Wandtrim = (FormularCut)eqPlaneNeighborMax.Tag;
                basis = Wandtrim.GetAxis();
                nn = Wandtrim.GetAxis(Wandtrim.sizeY);
                PL1.Trans(Wandtrim.matrixInvers);
                PL5.Trans(Wandtrim.matrixInvers);
                basis.Trans(Wandtrim.matrixInvers);
                nn.Trans(Wandtrim.matrixInvers);
                plane2.Trans(Wandtrim.matrixInvers);
                oB = basis.InterSection(PL1);
                VecXYZ ending = basis.InterSection(PL5);
                H = nn.InterSection(PL1) - oB;
                lageart = 0;
                Anstellw = Math.Atan2(-H.X, H.Y);
                Anstellw_GR = Anstellw * 180.0 / Math.PI;

                EqRay basis1 = th1.GetAxis();
                basis1.Trans(Wandtrim.matrixInvers);
                EqRay Ray2 = new EqRay(false, oB, basis1.Dir);
                EqPlane plane11 = EqPlane.CloneParallel(eqPlaneNeighborMax, 1);
                plane11.Trans(Wandtrim.matrixInvers);
                VecXYZ ip2 = Ray2.InterSection(plane11);
                VecXYZ interSecControl = ip2 - oB;
                Matrix43 T7_ = Matrix43.RotationZ(Math.Cos(Anstellw), Math.Sin(Anstellw));
                T7_.MultNormal(H);
                VecXYZ y6_ = T7_.MultNormal(interSecControl);
                double rl = -Math.Atan2(y6_.X, y6_.Z) * 180.0 / Math.PI;
                ip2 = Ray2.InterSection(plane2);
                double tl = ip2.Z;
                if (ending.X > oB.X)
                    lageart = 1;
                if (mTree.CNC_SelectMachineUnit("CNC_Stellbrettnut"))
                {
                    mTree.CNC_UnitSetParameter("Wi", Anstellw_GR);
                    mTree.CNC_UnitSetParameter("Nei", rl);
                    mTree.CNC_UnitSetParameter("T", tl);
                    mTree.CNC_UnitSetParameter("B", dThickness + 0);
                    mTree.CNC_UnitSetParameter("NBs", 1.0);//NutBreit
                    mTree.CNC_UnitSetParameter("NGs", 0.0);//NutGrunding
                    mTree.CNC_UnitSetParameter("RL", lageart);//Reverse
                    mTree.CNC_SetReferencePage(FormularCut.Number(Wandtrim.page));
                    if (mTree.NODE_SetAsCurrent(Wandtrim.id))
                    {
                        N2 = mTree.CNC_PlaceMachineUnit(new XYZW(ip2.X, ip2.Y, 0));
                    }
                }
                // A groove unit and the trim at the same end are linked in one joint only when
                // both ids are positive.
                if (N1 > 0 && idLen1 > 0)
                {
                    mTree.JOINT_Create("Stellbrett", CompJointMachining);
                    mTree.JOINT_Add(N1);
                    mTree.JOINT_Add(idLen1);
                }
                if (N2 > 0 && idLen2 > 0)
                {
                    mTree.JOINT_Create("Stellbrett", CompJointMachining);
                    mTree.JOINT_Add(N2);
                    mTree.JOINT_Add(idLen2);
                }
            }
            // The board id is returned even when a groove unit or joint was not created.
            return id_brett;
        }
        /// <summary>
        /// Returns the XY plane of the page before or after FBase's page on the cycle 1 to 4 of the
        /// same node, with that page's FormularCut as Tag; the next page after 4 is 1, and the page
        /// before 1 is 4.
        /// </summary>
        private EqPlane GetNeighborPlane(bool bNextElsePrev,FormularCut FBase)
        {
            FormularCut ret = null;
            if (bNextElsePrev)
            {
                int tmp = FormularCut.Number(FBase.page) + 1;
                if (tmp > 4) tmp = 1;
                ret = new FormularCut(mTree, FBase.id, FormularCut.Page(tmp));
            }
            else
            {
                int tmp = FormularCut.Number(FBase.page) - 1;
                if (tmp < 1) tmp = 4;
                ret = new FormularCut(mTree, FBase.id, FormularCut.Page(tmp));
            }
            EqPlane ret1 = ret.GetPlaneXY();
            ret1.Tag = ret;
            return ret1;
        }
    }
}
