/*
 * Works out how much of a wall part's area is taken up by openings. For each client node that is a
 * large-opening type, it gets an outline, adds it to the output list and adds its area to the
 * given row. Door platforms and stairs take their outline from the project's aperture object.
 * Round openings with no plate outline get a generated circle, and every other type is clipped to
 * the part polygon. The method leaves the shared NC tree on whatever node it visited last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelveRix;
using BeaverDll.Common;
using VelveRix.IHrbWall;
using BeaverDll;
using BeaverLists.Printing;
using BeaverLists.Starting;
using DevComponents.DotNetBar;
using MCppLink;
using System.Linq.Expressions;
using static System.Windows.Forms.ListViewItem;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;

namespace BeaverLists.DataSets
{
    public partial class TableManager
    {

        #region Опенки

        /// <summary>
        /// Returns the summed area of the openings that reach the project's minimum opening area.
        /// Every outline that passes the filters is added to polyList and counted in
        /// row.ApertureCnt and row.ApertureQm.
        /// </summary>
        private double setMinusApetureAndApertureInAreaListRowGetMinus(Timbers.AreaListRow row, longArrayW clientIDs, int threeDPartID, PolygonW parPoly, out List<PolygonW> polyList)
        {
            // Machine number of the 3D part itself. It decides below whether opening outlines are
            // named after their node.
            int machineNum = mTreeMan.GetNodeMachineNumer(threeDPartID);

            polyList = new List<PolygonW>();

            NCTreeStructW curT = mTreeMan.NC_OriginalTree;

            double plus = 0;

            longArrayW big_apertures = new longArrayW();

            // The opening types that count. A client node whose machine number is not in this list
            // is ignored.
            big_apertures.Add((int)NCDetail.Type.APERTURE_BIG_FION);
            big_apertures.Add((int)NCDetail.Type.APERTURE_BIG_SION);
            big_apertures.Add((int)NCDetail.Type.APERTURE_BIG_OLE_Fix);
            big_apertures.Add((int)NCDetail.Type.APERTURE_BIG_FD);
            big_apertures.Add((int)NCDetail.Type.APERTURE_BIG_UD);
            big_apertures.Add((int)NCDetail.Type.APERTURE_BIG_VD);
            big_apertures.Add((int)NCDetail.Type.APERTURE_ONE_DOOR);
            big_apertures.Add((int)NCDetail.Type.APERTURE_TWO_DOORS);
            big_apertures.Add((int)NCDetail.Type.APERTURE_MEMTEQ);
            big_apertures.Add((int)NCDetail.Type.DOOR_PLATFORM);
            big_apertures.Add((int)NCDetail.Type.DOOR_STAIRS);
            big_apertures.Add((int)NCDetail.Type.APERTURE_ERK_FI);
            big_apertures.Add((int)NCDetail.Type.APERTURE_TWO_DOORS);
            
            for (int i = 0; i < clientIDs.Count; i++)
            {                
                int item = clientIDs.ItemVal(i);
                // The node has to be made current before any NODE_ or PLATE_ getter, because those
                // calls read from the current node.
                curT.NODE_SetAsCurrent(item);
                if (item >= 1)
                {
                    int curMachNum = curT.NODE_GetMachineNumber();
                    if (big_apertures.mArray.Contains(curMachNum))
                    {                        
                        PolygonW poly = curT.PLATE_GetPolygon();

                        if (curMachNum == (int)NCDetail.Type.DOOR_PLATFORM || curMachNum == (int)NCDetail.Type.DOOR_STAIRS)
                        {
                            IAperture ap = mProject.mGetAperture(item);
                            List<List<object>> polys = ap.GetPolygons(false);
                            // Switches the current node to the 3D part so its movement can be
                            // read. The aperture's first polygon is then shifted by its position
                            // in the wall and by its parapet minus the part's Z movement.
                            curT.NODE_SetAsCurrent(threeDPartID);
                            var mt = curT.NODE_MovementGet();
                            if (mt == null)
                            {
                                mt = new MovementW();
                            }

                            poly = polys[0][0] as PolygonW;

                            poly.Translate(ap.PositionInWall, ap.Parapet - mt.dValZ);

                        }
                        else if (curMachNum == (int)NCDetail.Type.APERTURE_ERK_FI && curT.NODE_GetJointID(item) > 0)
                        {
                            continue;
                        }


                        if (curMachNum != (int)NCDetail.Type.APERTURE_ERK_FI)
                        {
                            // Clips the outline to the part polygon with a tolerance of 1.0. Only
                            // the first resulting piece is kept, and an opening that misses the
                            // part is dropped.
                            PolygonArrayW polysRet = PolygonW.BoolIntersection(parPoly, poly, 1.0);
                            if (polysRet == null || polysRet.Count < 1)
                            {
                                continue;
                            }

                            poly = polysRet.Item(0);
                        }
                        else if (curMachNum == (int)NCDetail.Type.APERTURE_ERK_FI && poly == null)
                        {
                            // Builds a circle from the D parameter, spanning 0..D in X and 0..-D
                            // in Y.
                            double diam = curT.NODE_ParameterGet("D").dVal;
                            poly = new PolygonW();

                            double R = diam * 0.5;
                            double grad = 30;
                            double va = Math.Sin(grad / 180 * Math.PI) * R;
                            // Lowers the step angle until the chord offset sin(grad)*R is at most
                            // 15. For example, D=200 gives R=100, and the loop stops at grad=8
                            // (13.9).
                            while (va > 15)
                            {
                                grad--;                                
                                va = Math.Sin(grad / 180 * Math.PI) * R;
                            }                            
                            // Spreads the points evenly over 90 degrees. With grad=8, count=11 and
                            // the step becomes 90/11, about 8.18, so pp holds 10 points at
                            // 8.18..81.8 degrees.
                            int count = (int)(90 / grad);

                            if (count < 3)
                            {
                                count = 3;
                            }

                            grad = 90.0 / count;

                            double myGrad = grad;
                            List<VecXYZ> pp = new List<VecXYZ>();
                            do
                            {
                                double x = Math.Cos(myGrad / 180 * Math.PI) * R;
                                double y = Math.Sin(myGrad / 180 * Math.PI) * R;
                                pp.Add(new VecXYZ(x, y, 0));
                                myGrad += grad;
                            } while (myGrad < 89);
                            

                            // Traces the full circle around its centre (R,-R), starting at the top
                            // point. It goes through the left point (0,-R), the bottom (R,-D) and
                            // the right (D,-R), using the quarter-arc points mirrored for each
                            // quadrant.
                            poly.Add(new PolyPointW(R, 0, 0, R));
                            for (int j = pp.Count - 1; j >= 0; j--)
                            {
                                poly.Add(new PolyPointW(R - pp[j].X, -R + pp[j].Y, 0));
                            }
                            poly.Add(new PolyPointW(0, -R, 0));
                            foreach (var v in pp)
                            {
                                poly.Add(new PolyPointW(R-v.X, -R-v.Y, 0));
                            }
                            poly.Add(new PolyPointW(R, -diam, 0));
                            for (int j = pp.Count - 1; j >= 0; j--)
                            {
                                poly.Add(new PolyPointW(R+pp[j].X, -R -pp[j].Y, 0));
                            }
                            poly.Add(new PolyPointW(diam, -R, 0));
                            foreach (var v in pp)
                            {
                                poly.Add(new PolyPointW(R + v.X, -R + v.Y, 0));
                            }

                            // Maps the node's origin into the part plate's coordinate system. The
                            // translation below then places the circle's centre (R,-R) exactly at
                            // v2.
                            Matrix43 RxPit = new Matrix43(curT.PLATE_GetMatrix(threeDPartID)).Invert();
                            Matrix43W m = curT.NODE_GetMatrix(item);
                            VecXYZ v2 = RxPit.MultPoint(new XYZW(m.Get41(), m.Get42(), m.Get43()));

                            poly.Translate(v2.X - 0.5 * diam
                                            , v2.Y + R);
                        }

                        // Counted only after the filters above have been passed.
                        row.ApertureCnt += 1;

                        if (machineNum == (int)NCDetail.Type.NODE_3D_HRB || machineNum == (int)NCDetail.Type.WINDOW_FION || machineNum == (int)NCDetail.Type.WINDOW_TYPICAL)
                        {
                            poly.mName = $@"{item}";
                        }

                        polyList.Add(poly);
                        // The raw polygon area is scaled by 0.0001, so an area of 25000 becomes
                        // 2.5.
                        double area = Math.Abs(poly.ComputeArea() * 0.0001);
                        row.ApertureQm += area;
                        // Only openings at or above the project minimum count, with a 0.001
                        // tolerance. With a minimum of 2.5, an area of 2.4995 still counts.
                        // Smaller openings appear only in ApertureQm and ApertureCnt.
                        if (area > mProject.ProjectInfo.mdMinusOpen3DArea - 0.001)
                        {
                            plus += area;
                            row.SubstractArea += area;
                        }

                    }
                }
            }
            // Holds the same sum that was added to row.SubstractArea during this call.
            return plus;
        }

        #endregion
        
    }



}
