/*
 * Computes the cut parameters where a target member meets a joint member: a length, two depths,
 * two angles, a width, a type code and placement points. CalculateParam does all the work in one
 * pass. It picks edge lines of the target from the side codes lBezT and lBezJ and intersects them
 * with a front and a back plane of the joint. It maps the hits into the joint's frame through
 * FJoint.matrixInvers and reads every result off those points. Unless the cut runs completely
 * across, it also reads both members' bounding boxes from the NC tree to compute B. The properties
 * only expose the fields that call fills.
 */
using System;
using System.Windows.Forms;

using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

using BeaverDll.Common;
using DevComponents.DotNetBar;
using System.Web;
using MCppLink;

namespace Beaver.Common
{
    public class LapJointKerfParam
    {
        /// <summary>
        /// Type code 0, 1 or 2, set near the end of CalculateParam from the depths and the two
        /// angles.
        /// </summary>
        private int miTyp;
        private double mdL;
        private double mdNei;
        private double mdWi;
        private double mdTie1;
        private double mdTie2;
        private double mdB;
        /// <summary>
        /// Placement points in the joint's frame. P1 holds the front-plane hit with the larger X,
        /// and its X and Y can be replaced later while B is computed.
        /// </summary>
        private VecXYZ mPlatzP1;
        private VecXYZ mPlatzP2;
        /// <summary>
        /// Back-plane hit with the larger joint-local X; it is written and read only inside
        /// CalculateParam.
        /// </summary>
        private VecXYZ mPlatzP3;

        /// <summary>
        /// Used only to select the two members' nodes by id and read their bounding boxes.
        /// </summary>
        private MCppLink.NCTreeStructW mTree;
        /// <summary>
        /// Starts all scalar results at zero; the placement points keep their VecXYZ defaults until
        /// CalculateParam runs.
        /// </summary>
        public LapJointKerfParam(MCppLink.NCTreeStructW tree)
        {
            mTree = tree;
            miTyp = 0;
            mdL = 0.0;
            mdNei = 0.0;
            mdWi = 0.0;
            mdTie1 = 0.0;
            mdTie2 = 0.0;
            mdB = 0.0;
        }

        #region
        /// <summary>
        /// Plain accessors over the result fields; CalculateParam writes these fields, so values
        /// set here before it runs can be replaced.
        /// </summary>
        public int Typ
        {
            get
            {
                return miTyp;
            }
            set
            {
                miTyp = value;
            }
        }
        public double L
        {
            get
            {
                return mdL;
            }
            set
            {
                mdL = value;
            }
        }
        public double Nei
        {
            get
            {
                return mdNei;
            }
            set
            {
                mdNei = value;
            }
        }
        public double Wi
        {
            get
            {
                return mdWi;
            }
            set
            {
                mdWi = value;
            }
        }

        public double Tie1
        {
            get
            {
                return mdTie1;
            }
            set
            {
                mdTie1 = value;
            }
        }
        public double Tie2
        {
            get
            {
                return mdTie2;
            }
            set
            {
                mdTie2 = value;
            }
        }
        public double B
        {
            get
            {
                return mdB;
            }
            set
            {
                mdB = value;
            }
        }
        public VecXYZ PlatzP1
        {
            get
            {
                return mPlatzP1;
            }
            set
            {
                mPlatzP1 = value;
            }
        }
        public VecXYZ PlatzP2
        {
            get
            {
                return mPlatzP2;
            }
            set
            {
                mPlatzP2 = value;
            }
        }
        #endregion
        /// <summary>
        /// lBezT and lBezJ select which side of the target and of the joint is used; each branch
        /// picks fixed corners by the signs of half sizeY and sizeZ, so the codes must match how
        /// FTar and FJoint are set up.
        /// </summary>
        public void CalculateParam(FormularCut FTar, FormularCut FJoint, Int64 lBezT, Int64 lBezJ, bool mbLapJointCompleteAcross)
        {
            // Stays 0 for lBezT 1 to 4. For 5 and 6 it records which test below passed (2 for the
            // XY normal, 1 for the XZ normal) and later chooses how section corners pair into edge
            // lines.
            int schraegblatt = 0;
            // mdL is sizeY of the target for codes 2 and 4 and sizeZ for 1 and 3.
            if (lBezT == 2 || lBezT == 4)
            {
                mdL = FTar.sizeY;
            }
            else if (lBezT == 1 || lBezT == 3)
            {
                mdL = FTar.sizeZ;
            }
            else if (lBezT == 5 || lBezT == 6)
            {
                // For 5 and 6 the length depends on orientation: a joint plane normal (XY for
                // lBezJ 2 and 4, XZ for 1 and 3) is multiplied with each target plane normal, and
                // that result is multiplied with the joint axis direction.
                VecXYZ formPlaneZJoint =new VecXYZ();
                if (lBezJ == 2 || lBezJ == 4)
                {
                    formPlaneZJoint = FJoint.GetPlaneXY(0).N;
                }
                else if (lBezJ == 1 || lBezJ == 3)
                {
                    formPlaneZJoint = FJoint.GetPlaneXZ(0).N;
                }
                VecXYZ formPlaneSkXTar = FTar.GetPlaneXY(0).N * formPlaneZJoint;
                VecXYZ formPlaneSkZTar = FTar.GetPlaneXZ(0).N * formPlaneZJoint;
                EqRay formAxis = FJoint.GetAxis();
                VecXYZ tmp = formAxis.Org - formAxis.NewP2;
                VecXYZ test = formPlaneSkXTar * tmp;
                VecXYZ test2 = formPlaneSkZTar * tmp;
                // A product shorter than 0.0001 decides the case; if both would pass, the XY test
                // wins.
                if (test.Length() < 0.0001)
                {
                    mdL = FTar.sizeY;
                    schraegblatt = 2;
                }
                else if (test2.Length() < 0.0001)
                {
                    mdL = FTar.sizeZ;
                    schraegblatt = 1;
                }
                else
                {
                    // Only a message is shown here; the method goes on with schraegblatt at 0, so
                    // the code 5 and 6 branches below assign no edge lines.
                    MessageBoxEx.Show("Blatt an gedrehten Pfosten nicht möglich");
                }
            }
            // Two target edge lines bounding one face: both at -sizeZ/2 for code 2, +sizeZ/2 for
            // 4, +sizeY/2 for 1 and -sizeY/2 for 3.
            EqRay formAxisBodenTar = new EqRay();
            EqRay formAxisDeckelTar = new EqRay();
            if (lBezT == 2)
            {
                formAxisBodenTar = FTar.GetAxis(-0.5 * FTar.sizeY, -0.5 * FTar.sizeZ);
                formAxisDeckelTar = FTar.GetAxis(0.5 * FTar.sizeY, -0.5 * FTar.sizeZ);
            }
            else if (lBezT == 4)
            {
                formAxisBodenTar = FTar.GetAxis(0.5 * FTar.sizeY, 0.5 * FTar.sizeZ);
                formAxisDeckelTar = FTar.GetAxis(-0.5 * FTar.sizeY, 0.5 * FTar.sizeZ);
            }
            else if (lBezT == 1)
            {
                formAxisBodenTar = FTar.GetAxis(0.5 * FTar.sizeY, 0.5 * FTar.sizeZ);
                formAxisDeckelTar = FTar.GetAxis(0.5 * FTar.sizeY, -0.5 * FTar.sizeZ);
            }
            else if (lBezT == 3)
            {
                formAxisBodenTar = FTar.GetAxis(-0.5 * FTar.sizeY, -0.5 * FTar.sizeZ);
                formAxisDeckelTar = FTar.GetAxis(-0.5 * FTar.sizeY, 0.5 * FTar.sizeZ);
            }
            else if (lBezT == 5)
            {
                // Four section corners at each axis origin. For schraegblatt 2 the lines run p0 to
                // p2 and p5 to p3; for 1 they run p5 to p2 and p0 to p3.
                VecXYZ p0 = FTar.GetAxis(-0.5 * FTar.sizeY, -0.5 * FTar.sizeZ).Org;
                VecXYZ p2 = FTar.GetAxis(-0.5 * FTar.sizeY, 0.5 * FTar.sizeZ).Org;
                VecXYZ p5 = FTar.GetAxis(0.5 * FTar.sizeY, 0.5 * FTar.sizeZ).Org;
                VecXYZ p3 = FTar.GetAxis(0.5 * FTar.sizeY, -0.5 * FTar.sizeZ).Org;
                if (schraegblatt == 2)
                {
                    formAxisBodenTar.Dir = p2 - p0;
                    formAxisBodenTar.Org = p0;
                    formAxisDeckelTar.Dir = p3 - p5;
                    formAxisDeckelTar.Org = p5;
                }
                else if (schraegblatt == 1)
                {
                    formAxisBodenTar.Dir = p2 - p5;
                    formAxisBodenTar.Org = p5;
                    formAxisDeckelTar.Dir = p3 - p0;
                    formAxisDeckelTar.Org = p0;
                }
            }
            
            else if (lBezT == 6)//doch 5er , aber neue geometrie im stirnholz
            {
                // Same pairing as code 5, but the corners come from the NewP2 end of each corner
                // axis instead of Org.
                VecXYZ p0n = FTar.GetAxis(-0.5 * FTar.sizeY, -0.5 * FTar.sizeZ).NewP2;
                VecXYZ p2n = FTar.GetAxis(-0.5 * FTar.sizeY, 0.5 * FTar.sizeZ).NewP2;
                VecXYZ p5n = FTar.GetAxis(0.5 * FTar.sizeY, 0.5 * FTar.sizeZ).NewP2;
                VecXYZ p3n = FTar.GetAxis(0.5 * FTar.sizeY, -0.5 * FTar.sizeZ).NewP2;
                if (schraegblatt == 2)
                {
                    formAxisBodenTar.Dir = p2n - p0n;
                    formAxisBodenTar.Org = p0n;
                    formAxisDeckelTar.Dir = p3n - p5n;
                    formAxisDeckelTar.Org = p5n;
                }
                else if (schraegblatt == 1)
                {
                    formAxisBodenTar.Dir = p2n - p5n;
                    formAxisBodenTar.Org = p5n;
                    formAxisDeckelTar.Dir = p3n - p0n;
                    formAxisDeckelTar.Org = p0n;
                }
            }
            EqRay.Clone(formAxisBodenTar).Trans(FJoint.matrixInvers);
            EqRay.Clone(formAxisDeckelTar).Trans(FJoint.matrixInvers);
            EqRay formAxisJoint = new EqRay();
            EqPlane formPlaneJoint = new EqPlane();
            EqPlane formPlaneBackJoint = new EqPlane();
            // sizeZ for joint codes 2 and 4 and sizeY for 1 and 3; used below as the upper limit
            // for a depth.
            double dJointT = 0;
            // Per joint code this sets a reference corner axis, the front plane the target lines
            // are cut with, and the opposite back plane. For example, code 2 uses the XZ plane
            // offset by -sizeY/2 as the front and +sizeY/2 as the back.
            if (lBezJ == 2)
            {
                formAxisJoint = FJoint.GetAxis(0.5 * FJoint.sizeY, -0.5 * FJoint.sizeZ);
                formPlaneJoint = FJoint.GetPlaneXZ(-0.5 * FJoint.sizeY);
                formPlaneBackJoint = FJoint.GetPlaneXZ(0.5 * FJoint.sizeY);
                dJointT = FJoint.sizeZ;
            }
            else if (lBezJ == 4)
            {
                formAxisJoint = FJoint.GetAxis(-0.5 * FJoint.sizeY, 0.5 * FJoint.sizeZ);
                formPlaneJoint = FJoint.GetPlaneXZ(0.5 * FJoint.sizeY);
                formPlaneBackJoint = FJoint.GetPlaneXZ(-0.5 * FJoint.sizeY);
                dJointT = FJoint.sizeZ;
            }
            else if (lBezJ == 1)
            {
                formAxisJoint = FJoint.GetAxis(0.5 * FJoint.sizeY, 0.5 * FJoint.sizeZ);
                formPlaneJoint = FJoint.GetPlaneXY(-0.5 * FJoint.sizeZ);
                formPlaneBackJoint = FJoint.GetPlaneXY(0.5 * FJoint.sizeZ);
                dJointT = FJoint.sizeY;
            }
            else if (lBezJ == 3)
            {
                formAxisJoint = FJoint.GetAxis(-0.5 * FJoint.sizeY, -0.5 * FJoint.sizeZ);
                formPlaneJoint = FJoint.GetPlaneXY(0.5 * FJoint.sizeZ);
                formPlaneBackJoint = FJoint.GetPlaneXY(-0.5 * FJoint.sizeZ);
                dJointT = FJoint.sizeY;
            }
            else if (lBezJ > 4)//Joint Stirn
            {
                // Codes above 4 end the method after the message. mdL may already be set, and all
                // other results keep their earlier values.
                MessageBoxEx.Show("Blatt an Stirnseite nicht möglich");
                return;
            }
            // The front-plane hits of the two target lines, each given by Org and NewP2, are moved
            // into the joint's frame so that X, Y and Z below are joint-local.
            VecXYZ plattenpunktA = formPlaneJoint.Intersection(formAxisBodenTar.Org, formAxisBodenTar.NewP2);
            VecXYZ plattenpunktB = formPlaneJoint.Intersection(formAxisDeckelTar.Org, formAxisDeckelTar.NewP2);
            VecXYZ plattenpunktAinv = plattenpunktA.TransformCoordinate(FJoint.matrixInvers);
            VecXYZ plattenpunktBinv = plattenpunktB.TransformCoordinate(FJoint.matrixInvers);
            VecXYZ formAxisJointInv = formAxisJoint.Org.TransformCoordinate(FJoint.matrixInvers);
            // P1 gets the hit with the larger joint-local X and P2 the other, so Tie1 belongs to
            // P1 and Tie2 to P2.
            if (plattenpunktAinv.X > plattenpunktBinv.X)
            {
                mPlatzP1 = plattenpunktAinv;
                mPlatzP2 = plattenpunktBinv;
            }
            else
            {
                mPlatzP1 = plattenpunktBinv;
                mPlatzP2 = plattenpunktAinv;
            }
            // Depths are measured from the reference corner, with the sign set per code. Code 2
            // takes point Z minus corner Z and code 4 the reverse; codes 3 and 1 do the same with
            // Y.
            if (lBezJ == 2)
            {
                mdTie1 = mPlatzP1.Z - formAxisJointInv.Z;
                mdTie2 = mPlatzP2.Z - formAxisJointInv.Z;
            }
            else if (lBezJ == 4)
            {
                mdTie1 = formAxisJointInv.Z - mPlatzP1.Z;
                mdTie2 = formAxisJointInv.Z - mPlatzP2.Z;
            }
            else if (lBezJ == 3)
            {
                mdTie1 = mPlatzP1.Y - formAxisJointInv.Y;
                mdTie2 = mPlatzP2.Y - formAxisJointInv.Y;
            }
            else if (lBezJ == 1)
            {
                mdTie1 = formAxisJointInv.Y - mPlatzP1.Y;
                mdTie2 = formAxisJointInv.Y - mPlatzP2.Y;
            }

            // Type 0 when both depths are under 0.001 or either exceeds dJointT, otherwise 1. For
            // example, depths 5 and 8 with dJointT 60 give 1, while 0.0005 and 0 give 0.
            if ((mdTie1 < 0.001 && mdTie2 < 0.001) || (mdTie1 > dJointT || mdTie2 > dJointT))//nutastete nach vorne
            {
                miTyp = 0;
            }
            else
            {
                miTyp = 1;
            }
            // Slope in degrees from the depth difference over the P1–P2 distance. Depths 10 and 20
            // at distance 20 give asin(0.5), which is 30. Coincident points divide by zero and
            // yield NaN.
            mdNei = 180 / System.Math.PI * System.Math.Asin((mdTie2 - mdTie1) / mPlatzP1.GetDistanceTo(mPlatzP2));
            // Back-plane hits of the same two lines. After the swap below, C holds the larger
            // joint-local X and becomes mPlatzP3.
            VecXYZ plattenpunktCinv = formPlaneBackJoint.Intersection(formAxisBodenTar.Org, formAxisBodenTar.NewP2);
            VecXYZ plattenpunktDinv = formPlaneBackJoint.Intersection(formAxisDeckelTar.Org, formAxisDeckelTar.NewP2);
            VecXYZ plattenpunktCinv2 = plattenpunktCinv.TransformCoordinate(FJoint.matrixInvers);
            VecXYZ plattenpunktDinv2 = plattenpunktDinv.TransformCoordinate(FJoint.matrixInvers);
            if (plattenpunktDinv2.X > plattenpunktCinv2.X)
            {
                VecXYZ tmp = plattenpunktDinv2;
                plattenpunktDinv2 = plattenpunktCinv2;
                plattenpunktCinv2 = tmp;
            }
            mPlatzP3 = plattenpunktCinv2;
            // Wi is the angle at C between the back-plane edge C to D and the direction to P1; the
            // SchnitwinkelEE result is scaled by 180/π.
            VecXYZ vecPosPlatz = mPlatzP1 - plattenpunktCinv2;
            VecXYZ vecPlatzTar = plattenpunktDinv2 - plattenpunktCinv2;
            mdWi = VecXYZ.SchnitwinkelEE(vecPlatzTar, vecPosPlatz) * 180.0 / Math.PI;
            // A slope above 0.1 degrees together with a Wi more than 0.01 away from 90 overrides
            // the earlier type with 2.
            if (System.Math.Abs(mdNei) > 0.1 && System.Math.Abs(mdWi - 90.0) > 0.01)
            {
                miTyp = 2;
            }
            // For a cut across the whole target no boxes are read: both P1.Y and B become 0.
            if (mbLapJointCompleteAcross)
            {
                mPlatzP1.Y = 0;
                mdB = 0;
            }
            else
            {
                XYZW tarMin = new XYZW();
                XYZW tarMax = new XYZW();
                // Each tree query first selects the node by the member's id and then reads its
                // box; the joint repeats the same two steps.
                mTree.NODE_SetAsCurrent(FTar.id);
                mTree.NODE_GetBox(true, tarMin, tarMax);
                VecXYZ pminTar = new VecXYZ(tarMin.GetX(), tarMin.GetY(), tarMin.GetZ());
                VecXYZ pmaxTar = new VecXYZ(tarMax.GetX(), tarMax.GetY(), tarMax.GetZ());

                XYZW jointMin = new XYZW();
                XYZW jointMax = new XYZW();
                mTree.NODE_SetAsCurrent(FJoint.id);
                mTree.NODE_GetBox(true, jointMin, jointMax);
                VecXYZ pminJoint = new VecXYZ(jointMin.GetX(), jointMin.GetY(), jointMin.GetZ());
                VecXYZ pmaxJoint = new VecXYZ(jointMax.GetX(), jointMax.GetY(), jointMax.GetZ());
                VecXYZ tarPointA = new VecXYZ();
                VecXYZ tarPointB = new VecXYZ();
                VecXYZ tarPointC = new VecXYZ();
                VecXYZ tarPointD = new VecXYZ();
                VecXYZ tarPointAT = new VecXYZ();
                VecXYZ tarPointBT = new VecXYZ();
                VecXYZ tarPointCT = new VecXYZ();
                VecXYZ tarPointDT = new VecXYZ();
                VecXYZ jointPointAT = new VecXYZ();
                VecXYZ jointPointBT = new VecXYZ();
                VecXYZ jointPointCT = new VecXYZ();
                VecXYZ jointPointDT = new VecXYZ();
                // Four target box corners on the face given by lBezT: minimum Z for 2, maximum Z
                // for 4, maximum Y for 1 and minimum Y for 3. A and B lie at minimum X, C and D at
                // maximum X.
                if (lBezT == 2)
                {
                    tarPointA = new VecXYZ(pminTar.X, pminTar.Y, pminTar.Z);
                    tarPointB = new VecXYZ(pminTar.X, pmaxTar.Y, pminTar.Z);
                    tarPointC = new VecXYZ(pmaxTar.X, pminTar.Y, pminTar.Z);
                    tarPointD = new VecXYZ(pmaxTar.X, pmaxTar.Y, pminTar.Z);
                }
                else if (lBezT == 4)
                {
                    tarPointA = new VecXYZ(pminTar.X, pminTar.Y, pmaxTar.Z);
                    tarPointB = new VecXYZ(pminTar.X, pmaxTar.Y, pmaxTar.Z);
                    tarPointC = new VecXYZ(pmaxTar.X, pminTar.Y, pmaxTar.Z);
                    tarPointD = new VecXYZ(pmaxTar.X, pmaxTar.Y, pmaxTar.Z);
                }
                else if (lBezT == 1)
                {
                    tarPointA = new VecXYZ(pminTar.X, pmaxTar.Y, pmaxTar.Z);
                    tarPointB = new VecXYZ(pminTar.X, pmaxTar.Y, pminTar.Z);
                    tarPointC = new VecXYZ(pmaxTar.X, pmaxTar.Y, pmaxTar.Z);
                    tarPointD = new VecXYZ(pmaxTar.X, pmaxTar.Y, pminTar.Z);
                }
                else if (lBezT == 3)
                {
                    tarPointA = new VecXYZ(pminTar.X, pminTar.Y, pmaxTar.Z);
                    tarPointB = new VecXYZ(pminTar.X, pminTar.Y, pminTar.Z);
                    tarPointC = new VecXYZ(pmaxTar.X, pminTar.Y, pmaxTar.Z);
                    tarPointD = new VecXYZ(pmaxTar.X, pminTar.Y, pminTar.Z);
                }
                // The corners pass through FTar.matrix and then FJoint.matrixInvers, so they can
                // be compared with the joint's box and with P1 and P3.
                tarPointAT = tarPointA.TransformCoordinate(FTar.matrix);
                tarPointBT = tarPointB.TransformCoordinate(FTar.matrix);
                tarPointCT = tarPointC.TransformCoordinate(FTar.matrix);
                tarPointDT = tarPointD.TransformCoordinate(FTar.matrix);

                jointPointAT = tarPointAT.TransformCoordinate(FJoint.matrixInvers);
                jointPointBT = tarPointBT.TransformCoordinate(FJoint.matrixInvers);
                jointPointCT = tarPointCT.TransformCoordinate(FJoint.matrixInvers);
                jointPointDT = tarPointDT.TransformCoordinate(FJoint.matrixInvers);
                // For codes 2 and 4, overlap is tested on joint-local Y, strictly inside the joint
                // box. These checks run only for lBezT below 5, and the else-if and else belong to
                // that guarded statement, so for 5 and 6 B and P1 keep their values from above.
                if (lBezJ == 2 || lBezJ == 4)//pfosten gerade
                {
                    if (lBezT<5)
                    if ((jointPointAT.Y > pminJoint.Y && jointPointAT.Y < pmaxJoint.Y) ||
                        (jointPointBT.Y > pminJoint.Y && jointPointBT.Y < pmaxJoint.Y))
                    {
                            // The sign of C's Y picks the reference. In the first case B is twice
                            // the larger distance from P1.Y to the A and B corners, and P1.Y
                            // becomes 0. Otherwise P3 is the reference, P1.Y becomes FJoint.sizeY
                            // and P1.X takes P3.X. For example, P1.Y 50 with corner Ys 20 and 90
                            // gives B = 2 × 40 = 80.
                            if ((jointPointCT.Y < 0 && lBezJ == 2) || (jointPointCT.Y > 0 && lBezJ == 4))
                            {
                                mdB = 2* System.Math.Max(System.Math.Abs(mPlatzP1.Y - jointPointAT.Y), System.Math.Abs(mPlatzP1.Y - jointPointBT.Y));
                                mPlatzP1.Y = 0;
                            }
                            else
                            {
                                mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP3.Y - jointPointAT.Y), System.Math.Abs(mPlatzP3.Y - jointPointBT.Y));
                                mPlatzP1.Y = FJoint.sizeY;
                                mPlatzP1.X = mPlatzP3.X;
                            }
                    }
                    else if ((jointPointCT.Y > pminJoint.Y && jointPointCT.Y < pmaxJoint.Y) ||
                             (jointPointDT.Y > pminJoint.Y && jointPointDT.Y < pmaxJoint.Y))
                    {
                        // Reached when only the C or D corner lies inside the joint box; the same
                        // rule applies with the two ends swapped, and A's sign decides.
                        if ((jointPointAT.Y<0 && lBezJ == 2) || (jointPointAT.Y>0 && lBezJ == 4))
                        {
                            mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP1.Y - jointPointCT.Y), System.Math.Abs(mPlatzP1.Y - jointPointDT.Y));
                            mPlatzP1.Y = 0;
                        }
                        else
                        {
                            mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP3.Y - jointPointCT.Y), System.Math.Abs(mPlatzP3.Y - jointPointDT.Y));
                            mPlatzP1.Y = FJoint.sizeY;
                            mPlatzP1.X = mPlatzP3.X;
                        }
                    }
                    else
                    {
                        // Neither end lies inside the joint box, so both B and P1.Y are 0.
                        mPlatzP1.Y = 0;
                        mdB = 0;
                    }
                }
                // Codes 1 and 3 repeat the same logic on joint-local Z. The results are still
                // written to P1.Y, using sizeZ as the far value.
                if (lBezJ == 1 || lBezJ == 3)//pfosten gedreht
                {
                    if (lBezT < 5)
                    if ((jointPointAT.Z > pminJoint.Z && jointPointAT.Z < pmaxJoint.Z) ||
                        (jointPointBT.Z > pminJoint.Z && jointPointBT.Z < pmaxJoint.Z))
                    {
                            if ((jointPointCT.Z < 0 && lBezJ == 1) || (jointPointCT.Z > 0 && lBezJ == 3))
                            {
                                mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP1.Z - jointPointAT.Z), System.Math.Abs(mPlatzP1.Z - jointPointBT.Z));
                                mPlatzP1.Y = 0;
                            }
                            else
                            {
                                mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP3.Z - jointPointAT.Z), System.Math.Abs(mPlatzP3.Z - jointPointBT.Z));
                                mPlatzP1.Y = FJoint.sizeZ;
                                mPlatzP1.X = mPlatzP3.X;
                            }
                    }
                    else if ((jointPointCT.Z > pminJoint.Z && jointPointCT.Z < pmaxJoint.Z) ||
                             (jointPointDT.Z > pminJoint.Z && jointPointDT.Z < pmaxJoint.Z))
                    {
                            if ((jointPointAT.Z < 0 && lBezJ == 1) || (jointPointAT.Z > 0 && lBezJ == 3))
                            {
                                mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP1.Z - jointPointCT.Z), System.Math.Abs(mPlatzP1.Z - jointPointDT.Z));
                                mPlatzP1.Y = 0;
                            }
                            else
                            {
                                mdB = 2 * System.Math.Max(System.Math.Abs(mPlatzP3.Z - jointPointCT.Z), System.Math.Abs(mPlatzP3.Z - jointPointDT.Z));
                                mPlatzP1.Y = FJoint.sizeZ;
                                mPlatzP1.X = mPlatzP3.X;
                            }
                    }
                    else
                    {
                        mPlatzP1.Y = 0;
                        mdB = 0;
                    }
                }
                
            }
            // Only for type 1, a Wi above 180 is reduced by 180, so 200 becomes 20.
            if (mdWi > 180 && miTyp == 1)
            {
                mdWi -= 180;
            }
        }
    }
}
