/*
 * Builds the geometry for the wall tool: a Matrix43 with an identity 3x3 block, a rectangular
 * outline polygon, and, in ComputeWallLayer, a wall's layer and member nodes. ComputeWallLayer
 * places a wall axis under node 0. For each layer parameter object it then places a layer axis
 * under that wall axis, and a run of timber members under each layer axis. Each member's position
 * comes from small per-group tables of lengths, shifts, spacings, angles, widths and counts. The
 * tree's current node is shared state: each placement goes under whichever node was made current
 * last, so the order of the SetAsCurrent calls decides the tree's shape.
 */
using System;
using MCppLink;
using VelveRix.Base;
using VelveRix.Model;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.Model;

namespace ArconInterface.HRBWalls
{
    /// <summary>
    /// Holds no state; the working members are static, so the constructor does nothing.
    /// </summary>
    public class WallFactory
    {
        public WallFactory()
        {

        }
        /// <summary>
        /// Fills the first nine values with a 3x3 identity block and the last three with zero, then
        /// converts the result to the wrapper type with ConvertW.
        /// </summary>
        public static MCppLink.Matrix43W MakeMatrix()
        {
            Matrix43 oMat = new Matrix43(1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0);
            return oMat.ConvertW();
        }

        /// <summary>
        /// Builds a dWidth by dHeight rectangle with one corner at the origin, adding corners in
        /// the order (0,h), (w,h), (w,0), (0,0). Any exception is recorded through Globals.AddError
        /// and null is returned, so callers must check the result.
        /// </summary>
        public static MCppLink.PolygonW MakePolygon(double dWidth, double dHeight)
        {
            try
            {
                MCppLink.PolygonW oWall = new MCppLink.PolygonW();
                MCppLink.PolyPointW oPoint1 = new MCppLink.PolyPointW();
                MCppLink.PolyPointW oPoint2 = new MCppLink.PolyPointW();
                MCppLink.PolyPointW oPoint3 = new MCppLink.PolyPointW();
                MCppLink.PolyPointW oPoint4 = new MCppLink.PolyPointW();
                oPoint4.X = 0.0;
                oPoint4.Y = dHeight;
                oPoint1.X = dWidth;
                oPoint1.Y = dHeight;
                oPoint2.X = dWidth;
                oPoint2.Y = 0.0;
                oPoint3.X = 0.0;
                oPoint3.Y = 0.0;
                oWall.Add(oPoint4); oWall.Add(oPoint1); oWall.Add(oPoint2); oWall.Add(oPoint3);
                oWall.Flag = 1;
                return oWall;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// perspect makes window frames derive their stud count from the partition instead of using
        /// six. plug supplies the localized text shown when a node cannot be made current.
        /// </summary>
        internal static void ComputeWallLayer(MCppLink.NCTreeStructW tree, VelveRix.IHrbWall.ILayerParamObjCollection lPOCol,
                                                                double[,] delta, double b1, double b2, bool first, bool perspect, Plugin plug)
        {
            try
            {
                // current node is the node where the wall is placed
                if (!tree.NODE_SetAsCurrent(0)) return;

                // If node 0 cannot be made current or WALL cannot be selected, the method returns
                // without placing anything.
                if (!tree.NODE_SelectComponent("WALL")) return;

                    // The wall axis is placed at the origin with a direction vector along +x and
                    // no rotation.
                    MCppLink.XYZW oPnt = new MCppLink.XYZW(0.0, 0.0, 0.0);
                    MCppLink.XYZW yAxi = new MCppLink.XYZW(0.01, 0.0, 0.0);
                    double rot = 0.0;
                    double pitch = 0.0;
                    double rool = 0.0;
                    // This id is kept so that every layer can be placed under the same wall axis.
                    int nAxiPlaceId1 = tree.NODE_PlaceComponent("Wand1", oPnt, yAxi, rot, pitch, rool);
                    if (!tree.NODE_SetAsCurrent(nAxiPlaceId1)) return;
                    tree.NODE_SetMachineNumber((int)eMachineNoToComponent.Wallaxis_41000);

                //*******************************************************
                // compute the timber geometry
                int nCount = lPOCol.GetCount();
                for (int n = 0; n < nCount; n++)
                {
                    // The previous layer left its own axis or member current, so the wall axis
                    // must be made current again first; if that fails, this layer is skipped.
                    VelveRix.IHrbWall.ILayerParamObj lPO = lPOCol.GetItem(n);
                    // first place an Axis for the timber 
                    if (tree.NODE_SetAsCurrent(nAxiPlaceId1))
                    {
                        int mode = 0;
                        int amt = 6;                // amount of partitions
                        string mat = "PLATE";
                        double shift = 0.0;
                        double mspx, X1, y0, y1;
                        // mspx, y0 and y1 start at zero, and X1 gives the layer axis its x
                        // direction.
                        mspx = X1 = y0 = y1 = shift;
                        X1 = 0.01;
                        double x0, x1;
                        // This is the middle of the layer across the wall thickness: the layer
                        // offset plus half the thickness.
                        x0 = x1 = lPO.LayerOffset + lPO.LayerThick * 0.5;
                        // dH is the default member length and horizontal run; dD is read only by
                        // the perspective stud count.
                        double dH = 375.0, dD = 62.5;
                        double dl = lPO.LayerHight - lPO.LayerStartZ;
                        double dt = lPO.LayerThick;
                        double dW = lPO.TimberWidth;
                        double wH = 200.0;

                        // Column k describes one group of members. mD holds start and end along
                        // the member; tD holds the group's x and z shift; cD holds the first,
                        // regular and last spacing; aD holds the angle in row 0 and the first,
                        // middle and last member widths in rows 1 to 3; nD holds the first and
                        // last member index.
                        double[,] mD = new double[2, 4];
                        double[,] tD = new double[2, 4];
                        double[,] cD = new double[3, 4];
                        double[,] aD = new double[4, 4];
                        int[,] nD = new int[2, 4];

                        // By default every group runs 0 to 375, spaced by the layer partition,
                        // with the timber width on every member.
                        for (int i = 0; i < 4; i++)
                        {
                            mD[1, i] = dH;
                            cD[0, i] = lPO.PartitionStart;
                            cD[1, i] = cD[2, i] = lPO.ThePartition;
                            aD[1, i] = lPO.TimberWidth;
                            aD[2, i] = aD[3, i] = lPO.TimberWidth;
                        }
                        // Layer types not listed keep the defaults: mode 0 and one horizontal
                        // member of width aD[3,0].
                        switch (lPO.LayerTyp)
                        {
                            case VelveRix.IHrbWall.eILayerTypes.GConnector:
                            case VelveRix.IHrbWall.eILayerTypes.C40:
                            case VelveRix.IHrbWall.eILayerTypes.C30:
                            {
                                // Plate layers keep nD at 0, so one member is placed. Its width
                                // covers wH + dl. Example: start 0 and height 250 give width 450
                                // and an axis height of 225.
                                y0 = y1 = (wH + lPO.LayerHight + lPO.LayerStartZ) / 2.0;
                                aD[3, 0] = wH + dl;
                            }
                            break;
                            case VelveRix.IHrbWall.eILayerTypes.Windowframe:
                            {
                                // Mode 2 places groups 0 to 2: vertical studs, the sill stack and
                                // the summer stack.
                                mode = 2;
                                double hSh = lPO.AmntSill * lPO.SillHight;
                                double hSu = lPO.AmntSummer * lPO.SummerHight;
                                y0 = y1 = wH / 2.0 + lPO.LayerStartZ;

                                // The stud length leaves room for the sill and summer stacks.
                                // Example: wH 200, two 10 sills, one 12 summer and dl 250 give 200
                                // - 20 - 12 + 250 = 418.
                                mD[1, 0] = wH - hSh - hSu + dl;

                                tD[0, 0] = lPO.TimberWidth / 2.0;
                                tD[1, 0] = hSh - wH / 2.0;

                                cD[0, 0] = lPO.PartitionStart;
                                // This last gap puts the final stud's offset at dH - TimberWidth.
                                // Example: start 30, partition 62.5, width 6 gives 375 - 250 - 30
                                // - 6 = 89, and 30 + 4*62.5 + 89 = 369.
                                cD[2, 0] = dH - (amt - 2) * lPO.ThePartition - lPO.PartitionStart - lPO.TimberWidth;

                                aD[0, 0] = Math.PI / 2.0;

                                int add = 0;
                                if (!perspect)
                                {
                                    nD[1, 0] = amt;
                                }
                                else
                                {
                                    // Example: partition 50 gives (375 - 62.5) / 50 = 6.25, which
                                    // truncates to 6, plus 1 is 7, so studs run from index 0 to 7.
                                    nD[1, 0] = (int)((dH - dD) / lPO.ThePartition) + 1;                                    
                                    // The last gap is recomputed from the derived stud count.
                                    cD[2, 0] = dH - (nD[1, 0] - add - 2) * lPO.ThePartition - lPO.PartitionStart - lPO.TimberWidth;
                                }

                                // Sills stack upward from (SillHight - wH) / 2, one sill height
                                // apart, each as wide as a sill is high.
                                tD[1, 1] = (lPO.SillHight - wH) / 2.0;
                                cD[0, 1] = cD[1, 1] = cD[2, 1] = lPO.SillHight;
                                aD[1, 1] = aD[2, 1] = aD[3, 1] = lPO.SillHight;

                                // The last index AmntSill - 1 yields AmntSill members; the cast
                                // drops any fraction.
                                nD[1, 1] = (int)(lPO.AmntSill - 1);

                                tD[1, 2] = (wH - lPO.SummerHight) / 2.0 + dl;
                                // The negative spacing stacks summers downward from their start
                                // height.
                                cD[0, 2] = cD[1, 2] = cD[2, 2] = -lPO.SummerHight;
                                aD[1, 2] = aD[2, 2] = aD[3, 2] = lPO.SummerHight;
                                nD[1, 2] = (int)(lPO.AmntSummer - 1);

                                mD[1, 3] = wH - hSh - hSu + dl;
                                
                                tD[0, 3] = (lPO.PartitionStart + lPO.TimberWidth) / 2.0;
                                tD[1, 3] = hSh - wH / 2.0;
                                cD[0, 3] = (lPO.PartitionStart + lPO.ThePartition) / 2.0;
                                cD[2, 3] = (cD[2, 0] + cD[1, 3]) / 2.0;
                                aD[0, 3] = Math.PI / 2.0;
                                aD[1, 3] = lPO.PartitionStart - lPO.TimberWidth;
                                aD[2, 3] = lPO.ThePartition - lPO.TimberWidth;
                                aD[3, 3] = cD[2, 0] - lPO.TimberWidth;
                                if (perspect)
                                    nD[1, 3] = nD[1, 0] - 1;
                                else
                                    nD[1, 3] = amt - 1;
                            }
                            break;
                            case VelveRix.IHrbWall.eILayerTypes.Log:
                            case VelveRix.IHrbWall.eILayerTypes.Interior:
                            case VelveRix.IHrbWall.eILayerTypes.Beam:
                            {
                                // dP is the clear gap between two neighbouring timbers.
                                double dP = lPO.ThePartition - lPO.TimberWidth;
                                y0 = y1 = wH / 2.0 + lPO.LayerStartZ;
                                double amn, wR;
                                // AtBottom gives vertical studs spread across the 375 run;
                                // otherwise horizontal members are stacked over the layer height,
                                // and that height becomes the run wR.
                                if (lPO.PartitionType == VelveRix.IHrbWall.eIPartition.AtBottom)
                                {
                                    mD[1, 0] = wH + dl;
                                    tD[0, 0] = lPO.TimberWidth / 2.0;
                                    tD[1, 0] = -wH / 2.0;
                                    aD[0, 0] = Math.PI / 2.0;
                                    wR = dH;
                                }
                                else
                                {
                                    tD[1, 0] = (lPO.TimberWidth - wH) / 2.0;
                                    wR = wH + dl;
                                }
                                // if it is a log wall we nee to change constants
                                if (lPO.LayerTyp == VelveRix.IHrbWall.eILayerTypes.Log)
                                {
                                    // Log layers sit at LayerStartZ with the axis moved back to
                                    // LayerOffset, and they take their component name from
                                    // LogType.
                                    y0 = y1 = lPO.LayerStartZ;
                                    x0 = x1 = x1 - lPO.LayerThick / 2.0;
                                    tD[1, 0] = 0.0;
                                    mat = lPO.LogType;
                                }

                                if (lPO.bVarPartition)
                                {
                                    // Variable spacing stretches the partition so that a whole
                                    // number of bays fills amn. Example: amn 363, partition 62.5
                                    // gives 6 bays of 60.5. The rounded count is at least 1.
                                    amn = wR - lPO.PartitionStart - lPO.TimberWidth;
                                    int pcn = Math.Max(1, (int)Math.Round(amn / lPO.ThePartition));
                                    cD[1, 0] = amn / pcn;
                                    cD[2, 0] = cD[1, 0];
                                    // The last offset is PartitionStart + amn = wR - TimberWidth,
                                    // so the final member ends flush with wR.
                                    nD[1, 0] = pcn + 1;
                                    // When the run is shorter than the start plus one timber, it
                                    // collapses to a single member as wide as wR.
                                    if (amn < 0.0)
                                    {
                                        tD[1, 0] = 0.0;
                                        aD[3, 0] = wR;
                                        nD[1, 0] = 0;
                                    }
                                }
                                else
                                {
                                    // Example: wR 375, start 30, partition 62.5 and width 6 give
                                    // dP 56.5, amn 345, pcn 6 and amd 26.5. That yields 7 members
                                    // whose last offset is 30 + 5*62.5 + 26.5 = 369 = 375 - 6.
                                    amn = wR - lPO.PartitionStart;
                                    int pcn = (int)Math.Floor((amn + dP) / lPO.ThePartition);
                                    double amd = amn + dP - pcn * lPO.ThePartition;
                                    // A remainder narrower than one timber makes the last member
                                    // only amd wide.
                                    if (amd < lPO.TimberWidth && amd > 0.0)
                                    {
                                        if (lPO.LayerTyp == VelveRix.IHrbWall.eILayerTypes.Log)
                                            cD[2, 0] = lPO.TimberWidth;
                                        else
                                            cD[2, 0] = (amd + lPO.TimberWidth) / 2.0;
                                        aD[3, 0] = amd;
                                        nD[1, 0] = pcn + 1;
                                    }
                                    else
                                    {
                                        cD[2, 0] = amd;
                                        aD[3, 0] = lPO.TimberWidth;
                                        nD[1, 0] = pcn + 1;
                                    }
                                    // On an exact fit the extra member is dropped, and the last
                                    // gap is a full partition, still ending at wR - TimberWidth.
                                    if (Math.Abs(amd) < 0.001)
                                    {
                                        cD[2, 0] = lPO.ThePartition;
                                        nD[1, 0] = pcn;
                                    }
                                    if (amn < 0.0)
                                    {
                                        tD[1, 0] = 0.0;
                                        aD[3, 0] = wR;
                                        nD[1, 0] = 0;
                                    }
                                }
                            }
                            break;
                        }
                        // If the material component cannot be selected, the layer is skipped
                        // without a message.
                        if (tree.NODE_SelectComponent(mat))
                        {
                            if (lPO.LayerTyp == VelveRix.IHrbWall.eILayerTypes.Log)
                            {
                                // The parameter names and values are passed to the component as
                                // they stand.
                                if (lPO.LogType == "LogCabin")
                                {
                                    tree.NODE_ComponentSetParameter("FB", lPO.ChamfWidth);
                                }
                                else if (lPO.LogType == "LogCabin_R" || lPO.LogType == "LogCabin_NR")
                                {
                                    tree.NODE_ComponentSetParameter("RS", 3.0);

                                    if (lPO.LogType == "LogCabin_NR")
                                        tree.NODE_ComponentSetParameter("NZ", lPO.ThePartition);
                                }
                                else
                                {
                                    tree.NODE_ComponentSetParameter("QZ", lPO.QuillHeight);
                                    tree.NODE_ComponentSetParameter("GZ", lPO.QuillHeight + 0.1);
                                    tree.NODE_ComponentSetParameter("FB", lPO.ChamfWidth);
                                }
                            }

                            // With these constants the rotation and shift terms cancel: oPos is
                            // (0, x0, y0) and oDir is (100.01, x1, y1), so the layer axis runs
                            // along +x through the layer's middle.
                            double yrn = 0, axKS = 1, xShK = 0, yShK = 0;
                            MCppLink.XYZW oPos = new MCppLink.XYZW(mspx * axKS - x0 * yrn + xShK, mspx * yrn + x0 * axKS + yShK, y0);
                            MCppLink.XYZW oDir = new MCppLink.XYZW(X1 * axKS - x1 * yrn + xShK + 100.0, X1 * yrn + x1 * axKS + yShK, y1);

                            int nAxiPlaceId2 = tree.NODE_PlaceComponent("ssssss", oPos, oDir, 0.01, 0.01, 0.01);
                            // If the layer axis cannot be made current, a message is shown and
                            // none of this layer's members are placed.
                            if (!tree.NODE_SetAsCurrent(nAxiPlaceId2))
                            {
                                System.Windows.Forms.MessageBox.Show(plug.StringFindByKey("ErrorLayerGenerateFailed"));
                            }
                            else
                            {
                                tree.NODE_SetWallLayerNumber(n + 1);
                                tree.NODE_SetMachineNumber((int)eMachineNoToComponent.BohleEinlassNr_40002);

                                // Groups 0 to mode are placed.
                                for (int k = 0; k <= mode; k++)
                                {
                                    double sn = Math.Sin(aD[0, k]);
                                    double cs = Math.Cos(aD[0, k]);
                                    int pa = 1; int al = 0; int fs = 0;
                                    // pa, al and fs choose which spacings add up to a member's
                                    // offset, and dW picks the first, middle or last width.
                                    for (int p = nD[0, k]; p <= nD[1, k]; p++)
                                    {
                                        if (p == 0)
                                        { 
                                            pa = 0; fs = 0; al = 1;
                                            dW = aD[1, k];
                                        }
                                        else
                                        { 
                                            pa = 1; al = 0; fs = 0;
                                            dW = aD[2, k];
                                        }
                                        if (p == nD[1, k]) 
                                        { 
                                            al = -1; fs = 1;
                                            dW = aD[3, k];
                                        }
                                        if (p == 0 && p == nD[1, k]) 
                                        { 
                                            pa = 0; fs = 0; al = 1; 
                                        }
                                        // Tracing the offset: p=0 gives 0; p=1 gives cD0; p=j
                                        // gives cD0 + (j-1)*cD1; the last p=N gives cD0 +
                                        // (N-2)*cD1 + cD2. A lone member sits at offset 0 but
                                        // takes the last width aD3.
                                        int fr = p - 1 + al;
                                        // At angle 0 the member runs along x from mD0+tD0 to
                                        // mD1+tD0 at height tD1 plus the offset. At pi/2 it stands
                                        // vertically at x = tD0 plus the offset, from height
                                        // mD0+tD1 to mD1+tD1.
                                        MCppLink.XYZW Q1 = new MCppLink.XYZW(mD[0, k] * cs + tD[0, k] + (cD[0, k] * pa + fr * cD[1, k] + cD[2, k] * fs) * sn, 0.0, mD[0, k] * sn + tD[1, k] + (cD[0, k] * pa + fr * cD[1, k] + cD[2, k] * fs) * cs);
                                        MCppLink.XYZW Q2 = new MCppLink.XYZW(mD[1, k] * cs + tD[0, k] + (cD[0, k] * pa + fr * cD[1, k] + cD[2, k] * fs) * sn, 0.0, mD[1, k] * sn + tD[1, k] + (cD[0, k] * pa + fr * cD[1, k] + cD[2, k] * fs) * cs);
                                        // The layer thickness and the member width go in the last
                                        // two slots.
                                        int nAxiPlaceId3 = tree.NODE_PlaceComponent("sss", Q1, Q2, 0.0, dt, dW);	
                                        if (!tree.NODE_SetAsCurrent(nAxiPlaceId3))
                                        {
                                            System.Windows.Forms.MessageBox.Show(plug.StringFindByKey("ErrorNoComponent"));
                                        }
                                        else
                                        {
                                            tree.NODE_SetMachineNumber((int)eMachineNoToComponent.Platte_Quer_10129);
                                            // The member node is numbered by its index in the run,
                                            // starting at 1.
                                            tree.NODE_SetWallLayerNumber(p + 1);
                                            string maT = lPO.MatName;

                                            if (k == 3)
                                                maT = "Glaswolle";

                                            // If no standard material can be created, the name is
                                            // stored in the VisuMat attribute instead.
                                            SolidObjMaterialW matPtr = tree.StandardMaterialCreateFrom(maT, "Standard");

                                            if (tree.NODE_SetAsCurrent(nAxiPlaceId3))
                                            {
                                                if (matPtr != null)
                                                    tree.NODE_SetMaterial(matPtr);
                                                else
                                                    tree.NODE_AttribSet("VisuMat", maT, false);
                                                // The layer axis is made current again so that the
                                                // next member is placed under it and not under this
                                                // member.
                                                tree.NODE_SetAsCurrent(nAxiPlaceId2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception only reaches the console; nodes placed before the failure stay in
                // the tree.
                System.Console.WriteLine(e.Message);
            }
        }
    }

}
