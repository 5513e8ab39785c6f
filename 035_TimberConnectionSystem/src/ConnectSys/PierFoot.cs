/*
 * Builds steel pier feet at one or both ends of a timber. Each foot is a bottom plate, a round rod
 * and a top plate. Create reads the sizes from an XML catalogue node and inserts the parent timber
 * into mTree under a helper node. It then places one logical node per docked end, offset by the
 * face and side flags and the timber's local axis origin, and fills it through the three private
 * plate helpers. ComputeArcPoints supplies the rod's outline as points around a circle.
 */
using System;
using System.Xml;
using BeaverDll.Common;
using BeaverRes;
using MCppLink;


namespace TimberConnectionSystem.ConnectSys
{
    class PierFoot:Base
    {
        double tu;                      //Breite Unten
        double bu;                      //Dicke Unten
        double to;                      //Breite Oben
        double bo;                      //Dicke Oben
        double ls;                      //Länge Stange
        double ds;                      //Dicke Stange
        double dis;                     //Distanz der Stange
        /// <summary>
        /// Read from attribute "do". It is the top plate thickness, and half of it adds to dis in
        /// the y setback.
        /// </summary>
        double dio;                     //Dicke obener Platte
        /// <summary>
        /// Read from attribute "du"; it is the bottom plate thickness.
        /// </summary>
        double diu;                     //Dicke unterer Platte
        string nr;

        public PierFoot(int parID, BeaverRes.StringManager StrMan)
            :base(parID, StrMan)
        {

        }

        /// <summary>
        /// Returns mTree with one foot per docked end. It returns null if a node cannot be made
        /// current or an exception is thrown, in which case the error is logged.
        /// </summary>
        public override NCTreeStructW Create(XmlNode node, NCTreeStructW oriTree, DockingInfo dock)
        {
            try
            {
                // Lengths are divided by 10, and absent attributes keep their earlier values.
                if (mXMan.GetAttributValueByName(node, "tu") != null)
                {
                    tu = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "tu")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "bu") != null)
                {
                    bu = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "bu")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "to") != null)
                {
                    to = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "to")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "bo") != null)
                {
                    bo = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "bo")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "ls") != null)
                {
                    ls = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "ls")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "ds") != null)
                {
                    ds = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "ds")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "dis") != null)
                {
                    dis = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "dis")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "do") != null)
                {
                    dio = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "do")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "du") != null)
                {
                    diu = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "du")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "nr") != null)
                {
                    nr = mXMan.GetAttributValueByName(node, "nr");
                }

                // This also leaves the timber current for the NODE_GetParentID call below.
                if (!oriTree.NODE_SetAsCurrent(mParentId))
                {
                    return null;
                }

                int oriParID = oriTree.NODE_GetParentID();
                Matrix43W oriParMatrix = oriTree.NODE_GetMatrix(oriParID);
                int tmep = mTree.NODE_CreateLogicalClient(0, "helpode", oriParMatrix);

                int itemp = mTree.BOUGH_InsertNode(tmep, false, oriTree, mParentId);
                if (!mTree.NODE_SetAsCurrent(itemp))
                {
                    return null;
                }

                Matrix43W matTemp = mTree.NODE_GetCurrentMatrix();
                VecXYZ localPoint = GetAxisPointLokal(mTree, itemp, matTemp);

                // Start-end defaults: x centres the bottom width tu, y sets the foot back by dis +
                // dio/2, and z centres the depth bu. Each is corrected by the local axis origin.
                double x = (tu / 2) * -1 - localPoint.Y,
                            y = ((dis + dio / 2) * -1) - localPoint.X,
                            z = bu / 2 * -1 + localPoint.Z;

                FormularCut CutHelp = new FormularCut(oriTree, mParentId);

                double zSpin = 0;
                // Top or bottom docking moves x to that face, centred on the wider plate's offset.
                // For example, sizeY = 16, tu = 10 and to = 12 give top 8 - 10 - 1 = -3 and bottom
                // -8 + 1 = -7, before subtracting localPoint.Y.
                if (dock.top)
                {
                    x = CutHelp.sizeY / 2 - tu - (to - tu) / 2 - localPoint.Y;
                }
                else if (dock.bottom)
                {
                    x = CutHelp.sizeY / -2 - (tu - to) / 2 - localPoint.Y;
                }



                int parId = 0;

                // Pass i = 0 is the start end and pass i = 1 the far end. Unlike the hanger loop,
                // z is not reset between passes.
                for (int i = 0; i < 2; i++)
                {

                    if (i == 0 && !dock.start)
                    {
                        continue;
                    }

                    if (i == 1)
                    {
                        if (!mTree.NODE_SetAsCurrent(itemp))
                            return null;
                        if (!dock.end)
                            continue;
                        // Far end: the same setback is measured from -sizeX, and the first spin
                        // component becomes 180.
                        y = ((dis + dio / 2) * -1) - CutHelp.sizeX - localPoint.X;
                        zSpin = 180;
                    }

                    // For left at the start end or right at the far end, z brings the top plate
                    // flush with the face. For example, sizeZ = 20, bu = 10 and bo = 12 give 10 -
                    // 10 - 1 = -1, while the opposite branch gives 1 - 10 = -9.
                    if ((dock.left && i == 0) ||
                            (dock.right && i == 1))
                    {
                        z = CutHelp.sizeZ / 2 - bu - (bo - bu) / 2;
                        if (i == 1)
                        {
                            z = z - localPoint.Z;
                        }
                        else
                        {
                            z = z + localPoint.Z;
                        }

                    }
                    else if ((dock.right && i == 0) ||
                    (dock.left && i == 1))
                    {
                        z = ((CutHelp.sizeZ / 2 - bu - (bo - bu) / 2) * -1) - bu;
                        if (i == 1)
                        {
                            z = z - localPoint.Z;
                        }
                        else
                        {
                            z = z + localPoint.Z;
                        }
                    }
                    else
                    {
                        // With neither side docked, z still holds the default -bu/2 +
                        // localPoint.Z, so subtracting twice localPoint.Z flips the sign of the
                        // axis shift at the far end.
                        if (i == 1)
                        {
                            z = z - localPoint.Z * 2;
                        }
                    }


                    parId = mTree.NODE_CreateLogicalClient(StrMan.FindStringByKey("PierFoot"));
                    if (!mTree.NODE_SetAsCurrent(parId))
                        return null;
                    this.mlogicalPartIDs.Add(parId);
                    mTree.NODE_AttribSet("Manufacturer", node.ParentNode.Name, true);
                    // Reported as bo x to x ls, each multiplied back by 10.
                    mTree.NODE_AttribSet("Size", (bo * 10) + "x" + (to * 10) + "x" + (ls * 10), true);
                    mTree.NODE_AttribSet("Nr", nr, true);
                    mTree.NODE_SetMachineNumber(80601);
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, x.ToString(), y.ToString(), z.ToString());
                    // zSpin goes in the first spin component and 90 in the third.
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, zSpin.ToString(), "0.0", "90.0");

                    // Plate order: bottom, rod, top. Each helper makes logID current before
                    // creating its plate.
                    this.CreatePFBottom(parId);
                    this.CreatePFStange(parId);
                    this.CreatePFTop(parId);
                }

                // Holds the last foot built, or 0 if neither end is docked.
                this.mLogId = parId;

                int Temp = this.mDlgViewTree.BOUGH_InsertNode(0, false, mTree, parId);
                this.mDlgViewTree.NODE_SetAsCurrent(Temp);
                this.mDlgViewTree.NODE_MovementsClear();

                return this.mTree;
            }
            catch (System.Exception ex)
            { Globals.AddError(ex); return null; }
        }

        /// <summary>
        /// Builds the rod as a circle of diameter ds extruded to length ls, spun -90 degrees about
        /// x and moved onto the bottom plate.
        /// </summary>
        private void CreatePFStange(int logID)
        {
            PolygonW poly = new PolygonW();
            VecXYZ center = new VecXYZ(ds / 2, ds / 2, 0);
            poly.Add(new MCppLink.PolyPointW(center.X, center.Y, center.Z));
            // Gives angles 0, 30 ... 360, then 360 again once the 390 step is clamped. That makes
            // 14 ring points after the centre point added above.
            VecXYZCollection col = this.ComputeArcPoints(center, ds / 2, 0, 360);
            for (int i = 0; i < col.Count; i++)
            {
                poly.Add(new MCppLink.PolyPointW(col[i].X, col[i].Y, (double)0));
            }

            mTree.NODE_SetAsCurrent(logID);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int Temp = mTree.PLATE_Create("SolidSteel", poly, 80699, ls, MakeMatrix());
            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            };

            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "-90.0", "0.0", "0.0");
                // Moves the circle's centre from ds/2 to tu/2 and bu/2. For example, tu = 10 and
                // ds = 2 give an x offset of 4, so the centre lands at 5.
                mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, (tu / 2 - ds / 2).ToString(), (ls / 2).ToString(), (bu / 2 - ds / 2).ToString());
            };
        }

        /// <summary>
        /// Builds the bottom plate, tu wide and bu deep with thickness diu, spun -90 degrees about
        /// x at the foot's origin.
        /// </summary>
        private void CreatePFBottom(int logID)
        {
            PolygonW poly = new PolygonW();
            MCppLink.PolyPointW p1 = new MCppLink.PolyPointW(0, 0, 0);
            MCppLink.PolyPointW p2 = new MCppLink.PolyPointW(0, bu, 0);
            MCppLink.PolyPointW p3 = new MCppLink.PolyPointW(tu, bu, 0);
            MCppLink.PolyPointW p4 = new MCppLink.PolyPointW(tu, 0, 0);

            poly.Add(p1);
            poly.Add(p2);
            poly.Add(p3);
            poly.Add(p4);

            mTree.NODE_SetAsCurrent(logID);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int Temp = mTree.PLATE_Create("SolidSteel", poly, 80699, diu, MakeMatrix());
            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            };

            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "-90.0", "0.0", "0.0");
                mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", "0.0");
            };
        }

        /// <summary>
        /// Builds the top plate, to wide and bo deep with thickness dio, centred over the bottom
        /// plate and raised by dis. For example, tu = 10 and to = 12 give x = -1, so it overhangs
        /// by 1 on each side.
        /// </summary>
        private void CreatePFTop(int logID)
        {
            PolygonW poly = new PolygonW();
            MCppLink.PolyPointW p1 = new MCppLink.PolyPointW(0, 0, 0);
            MCppLink.PolyPointW p2 = new MCppLink.PolyPointW(0, bo, 0);
            MCppLink.PolyPointW p3 = new MCppLink.PolyPointW(to, bo, 0);
            MCppLink.PolyPointW p4 = new MCppLink.PolyPointW(to, 0, 0);

            poly.Add(p1);
            poly.Add(p2);
            poly.Add(p3);
            poly.Add(p4);

            mTree.NODE_SetAsCurrent(logID);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int Temp = mTree.PLATE_Create("SolidSteel", poly, 80699, dio, MakeMatrix());
            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            };

            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "-90.0", "0.0", "0.0");
                mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, ((tu - to) / 2).ToString(), (dis).ToString(), ((bu - bo) / 2).ToString());
            };
        }

        /// <summary>
        /// Returns points on a circle of the given radius around center, from startAngle to
        /// endAngle in degrees and in steps of 30. A null center or any exception gives null; an
        /// exception is also logged.
        /// </summary>
        VecXYZCollection ComputeArcPoints(VecXYZ center, double radius, double startAngle, double endAngle)
        {
            try
            {
                if (center == null)
                {
                    return null;
                }

                VecXYZCollection arcCollection = new VecXYZCollection();
                double angle = startAngle, dX = 0, dY = 0;
                bool end = false;
                do
                {
                    // The step past endAngle is clamped to endAngle and ends the loop after this
                    // point is added.
                    if (angle > endAngle)
                    {
                        angle = endAngle;
                        end = true;
                    }

                    // Angles of 0 or below all give the point (radius, 0) rather than their cosine
                    // and sine.
                    if (angle > 0)
                    {
                        dX = Math.Cos(angle / 180 * Math.PI) * radius;
                        dY = Math.Sin(angle / 180 * Math.PI) * radius;
                    }
                    else
                    {
                        dX = radius;
                        dY = 0;

                    }

                    VecXYZ p = new VecXYZ(center.X + dX, center.Y + dY, center.Z);

                    arcCollection.Add(p);

                    angle += 30;


                }
                while (!end);

                return arcCollection;
            }
            catch (Exception ex)
            { BeaverDll.Common.Globals.AddError(ex); return null; }
        }
    }
}
