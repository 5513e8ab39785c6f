/*
 * Builds steel joist hangers as plate groups at one or both ends of a timber. Create reads the
 * hanger sizes from an XML catalogue node and inserts the parent timber from the source tree into
 * mTree under a helper node. It gets the timber's local axis origin and, for each docked end,
 * places one logical hanger node by move and spin movements. The placement depends on the face,
 * side and spin flags in DockingInfo. Each hanger is then filled with five plates by the private
 * Create helpers, which all rely on the fields Create has set.
 */
using System;
using System.Xml;
using BeaverDll.Common;
using BeaverRes;
using MCppLink;


namespace TimberConnectionSystem.ConnectSys
{
    class JoistHanger:Base
    {
        double t;                       //Dicke Springer
        double t2;                      //Dicke Blech hinten
        double b;                       //Breite
        double h;                       //Höhe
        /// <summary>
        /// In degrees and not divided by 10 like the length fields. CreateJHSide converts it to
        /// radians.
        /// </summary>
        double ang;                     //Winkel Springer
        double d;                       //Dicke der Bleche
        double bf;                      //Breite des Flansches
        /// <summary>
        /// Read from the 'in' attribute; it selects between the two pairs of flange offsets in
        /// CreateJHFlange.
        /// </summary>
        bool in1;
        /// <summary>
        /// Article number, copied unchanged into the Nr attribute.
        /// </summary>
        string nr;

        public JoistHanger(int parID, BeaverRes.StringManager StrMan)
            :base(parID, StrMan)
        {

        }

        /// <summary>
        /// Returns mTree with one hanger per docked end. It returns null if a node cannot be made
        /// current or an exception is thrown, in which case the error is logged.
        /// </summary>
        public override NCTreeStructW Create(XmlNode node,NCTreeStructW oriTree, DockingInfo dock)
        {
            try
            {
                // Each length attribute is divided by 10, so t = "20" becomes 2.0. A missing
                // attribute leaves the field at its value from an earlier call, or 0.
                if (mXMan.GetAttributValueByName(node, "t") != null)
                {
                    t = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "t")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "t2") != null)
                {
                    t2 = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "t2")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "b") != null)
                {
                    b = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "b")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "h") != null)
                {
                    h = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "h")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "ang") != null)
                {
                    ang = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "ang"));
                }
                if (mXMan.GetAttributValueByName(node, "d") != null)
                {
                    d = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "d")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "bf") != null)
                {
                    bf = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "bf")) / 10.0;
                }
                if (mXMan.GetAttributValueByName(node, "in") != null)
                {
                    in1 = mXMan.StringToBool(mXMan.GetAttributValueByName(node, "in"));
                }
                if (mXMan.GetAttributValueByName(node, "nr") != null)
                {
                    nr = mXMan.GetAttributValueByName(node, "nr");
                }

                // Supplies sizeX, sizeY and sizeZ of the parent timber. sizeX serves as the
                // far-end offset, while sizeY and sizeZ serve as the side and face offsets.
                FormularCut CutHelp = new FormularCut(oriTree, mParentId);

                // This also leaves the timber current, so NODE_GetParentID below returns the
                // timber's parent.
                if (!oriTree.NODE_SetAsCurrent(mParentId))
                {
                    return null;
                }

                int oriParID = oriTree.NODE_GetParentID();
                Matrix43W oriParMatrix = oriTree.NODE_GetMatrix(oriParID);
                // A helper client under root 0 takes the matrix of the timber's parent. The timber
                // node from oriTree is then inserted beneath it.
                int tmep = mTree.NODE_CreateLogicalClient(0, "helpode", oriParMatrix);

                int itemp = mTree.BOUGH_InsertNode(tmep, false, oriTree, mParentId);
                if (!mTree.NODE_SetAsCurrent(itemp))
                {
                    return null;
                }

                Matrix43W matTemp = mTree.NODE_GetCurrentMatrix();
                // Axis origin of the inserted timber in its own frame. Its Y and Z components
                // shift the hanger sideways further down.
                VecXYZ localPoint = GetAxisPointLokal(mTree, itemp, matTemp);

                // Default offsets. z = -b/2 centres a hanger of width b on the axis, so b = 6
                // gives z = -3.
                double x = 0, y = 0, z = b / -2;

                // Base orientation. The spin flags below change only the x rotation, in 90 degree
                // steps.
                double xSpin = -90, ySpin = -180, zSpin = 180;

                // The flags are tested in order, so only the first one that is set takes effect.
                if (dock.spinInfo.s90)
                {
                    xSpin = xSpin - 90;
                }
                else if (dock.spinInfo.s180)
                {
                    xSpin = xSpin - 180;
                }
                else if (dock.spinInfo.s270)
                {
                    xSpin = xSpin - 270;
                }

                int parId = 0;


                // Pass i = 0 builds at the start end and pass i = 1 at the far end. The offsets
                // are reset at the top of each pass, but xSpin and ySpin are not.
                for (int i = 0; i < 2; i++)
                {
                    x = 0;
                    y = 0;
                    z = b / -2;
                    // Docking on top or bottom moves the hanger to that face, along y or, when the
                    // spin turns the section, along z. For example, top without spin with sizeZ =
                    // 20 and h = 12 gives y = 10 - 12 = -2.
                    if (dock.top)
                    {
                        if (dock.spinInfo.s90)
                        {
                            if (i == 0)
                                z = CutHelp.sizeZ / -2;
                            else
                                z = CutHelp.sizeZ / 2 - b;
                        }
                        else if (dock.spinInfo.s180)
                            y = CutHelp.sizeZ / -2;
                        else if (dock.spinInfo.s270)
                        {
                            if (i == 0)
                                z = CutHelp.sizeZ / 2 - b;
                            else
                                z = CutHelp.sizeZ / -2;
                        }
                        else
                            y = CutHelp.sizeZ / 2 - h;
                    }
                    else if (dock.bottom)
                    {
                        // Mirror of the top case: the two z values swap, and s180 and the unspun
                        // case swap their y positions.
                        if (dock.spinInfo.s90)
                        {
                            if (i == 0)
                                z = CutHelp.sizeZ / 2 - b;
                            else
                                z = CutHelp.sizeZ / -2;
                        }
                        else if (dock.spinInfo.s180)
                            y = CutHelp.sizeZ / 2 - h;
                        else if (dock.spinInfo.s270)
                        {
                            if (i == 0)
                                z = CutHelp.sizeZ / -2;
                            else
                                z = CutHelp.sizeZ / 2 - b;
                        }
                        else
                            y = CutHelp.sizeZ / -2;
                    }

                    // The start end is skipped unless docked there; the offsets just computed are
                    // dropped.
                    if (i == 0 && !dock.start)
                    {
                        continue;
                    }

                    if (i == 1)
                    {
                        // Reselects the inserted timber, because the first pass left a plate as
                        // the current node.
                        if (!mTree.NODE_SetAsCurrent(itemp))
                            return null;
                        if (!dock.end)
                            continue;
                        // At the far end, x moves back by sizeX and the spins turn by 180, plus a
                        // further 180 under s90 or s270. Without spin, xSpin goes from -90 to 90
                        // and ySpin from -180 to 0; under s90, xSpin goes from -180 to 180.
                        x = -CutHelp.sizeX;
                        ySpin = ySpin + 180;
                        xSpin = xSpin + 180;
                        if (dock.spinInfo.s90)
                            xSpin = xSpin + 180;
                        if (dock.spinInfo.s270)
                            xSpin = xSpin + 180;
                    }


                    // Left at the start end and right at the far end share this branch, matching
                    // the 180 degree turn at the far end. Without spin, b = 6 and sizeY = 16 give
                    // z = -3 - (8 - 3) = -8, which is -sizeY/2. The other branch gives -3 + 5 = 2,
                    // which is sizeY/2 - b.
                    if ((dock.left && i == 0) ||
                          (dock.right && i == 1))
                    {
                        if (dock.spinInfo.s90)
                        {
                            if (i == 0)
                                y = -CutHelp.sizeY / 2;
                            else
                                y = CutHelp.sizeY / 2 - h;
                        }
                        else if (dock.spinInfo.s180)
                            z = b / -2 + (CutHelp.sizeY / 2 - b / 2);
                        else if (dock.spinInfo.s270)
                        {
                            if (i == 0)
                                y = -CutHelp.sizeY / 2;
                            else
                                y = CutHelp.sizeY / 2 - h;
                        }
                        else
                            z = b / -2 - (CutHelp.sizeY / 2 - b / 2);

                    }
                    else if ((dock.right && i == 0) ||
                          (dock.left && i == 1))
                    {
                        if (dock.spinInfo.s90)
                        {
                            if (i == 0)
                                y = CutHelp.sizeY / 2 - h;
                            else
                                y = -CutHelp.sizeY / 2;
                        }
                        else if (dock.spinInfo.s180)
                            z = b / -2 - (CutHelp.sizeY / 2 - b / 2);
                        else if (dock.spinInfo.s270)
                        {
                            if (i == 0)
                                y = CutHelp.sizeY / 2 - h;
                            else
                                y = -CutHelp.sizeY / 2;
                        }
                        else
                            z = b / -2 + (CutHelp.sizeY / 2 - b / 2);
                    }

                    // Adds the local axis origin. Whether Y or Z is used, and with which sign,
                    // follows the spin and the end, because the hanger's axes are turned against
                    // the timber's.
                    if (dock.spinInfo.s90)
                    {
                        if (i == 1)
                        {
                            z = z - localPoint.Z;
                            y = y + localPoint.Y;
                        }
                        else
                        {
                            z = z + localPoint.Z;
                            y = y + localPoint.Y;
                        }
                    }
                    else if (dock.spinInfo.s180)
                    {
                        if (i == 1)
                        {
                            z = z + localPoint.Y;
                            y = y + localPoint.Z;
                        }
                        else
                        {
                            z = z - localPoint.Y;
                            y = y + localPoint.Z;
                        }
                    }
                    else if (dock.spinInfo.s270)
                    {
                        if (i == 1)
                        {
                            z = z + localPoint.Z;
                            y = y - localPoint.Y;
                        }
                        else
                        {
                            z = z - localPoint.Z;
                            y = y - localPoint.Y;
                        }
                    }
                    else
                    {
                        if (i == 1)
                        {
                            z = z - localPoint.Y;
                            y = y - localPoint.Z;
                        }
                        else
                        {
                            z = z + localPoint.Y;
                            y = y - localPoint.Z;
                        }
                    }

                    // One logical client per docked end, named by the localised "JoistHangers"
                    // string.
                    parId = mTree.NODE_CreateLogicalClient(StrMan.FindStringByKey("JoistHangers"));
                    if (!mTree.NODE_SetAsCurrent(parId))
                        return null;
                    this.mlogicalPartIDs.Add(parId);
                    mTree.NODE_AttribSet("Manufacturer", node.ParentNode.Name, true);
                    // Size is multiplied back by 10, so b = 6 and h = 12 give "60x120".
                    mTree.NODE_AttribSet("Size", (b * 10) + "x" + (h * 10), true);
                    mTree.NODE_AttribSet("Nr", nr, true);
                    mTree.NODE_SetMachineNumber(80602);
                    // The move is added before the spin. ToString formats each number with the
                    // current culture.
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, x.ToString(), y.ToString(), z.ToString());
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, xSpin.ToString(), ySpin.ToString(), zSpin.ToString());


                    // Plate order: near side, bottom, the side moved to z = b, then both flanges.
                    // Each helper makes parId current before creating its plate.
                    this.CreateJHSide(parId, true);
                    this.CreateJHBottom(parId);
                    this.CreateJHSide(parId, false);
                    this.CreateJHFlange(parId, true);
                    this.CreateJHFlange(parId, false);
                }

                // Holds the last hanger built, or 0 if neither the start nor the end is docked.
                this.mLogId = parId;

                // That hanger is also inserted under the dialog tree's root, and its movements
                // there are cleared.
                int Temp = this.mDlgViewTree.BOUGH_InsertNode(0, false, mTree, parId);
                this.mDlgViewTree.NODE_SetAsCurrent(Temp);
                this.mDlgViewTree.NODE_MovementsClear();

                return this.mTree;
            }
            catch (System.Exception ex)
            { Globals.AddError(ex); return null; }
        }

        /// <summary>
        /// Builds a bf by h plate of thickness d, spins it 90 degrees about y, and moves it along
        /// z. l selects the side and in1 the pair of offsets: with in1 set they are -bf (l true)
        /// and b (l false), otherwise 0 and b - bf. For example, b = 6 and bf = 3 give -3, 6, 0 or
        /// 3.
        /// </summary>
        private void CreateJHFlange(int parid, bool l)
        {
            PolygonW poly = new PolygonW();
            MCppLink.PolyPointW p1 = new MCppLink.PolyPointW(0, 0, 0);
            MCppLink.PolyPointW p2 = new MCppLink.PolyPointW(bf, 0, 0);
            MCppLink.PolyPointW p3 = new MCppLink.PolyPointW(bf, h, 0);
            MCppLink.PolyPointW p4 = new MCppLink.PolyPointW(0, h, 0);

            poly.Add(p1);
            poly.Add(p2);
            poly.Add(p3);
            poly.Add(p4);

            mTree.NODE_SetAsCurrent(parid);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int Temp = mTree.PLATE_Create("SolidSteel", poly, 80699, d, MakeMatrix());
            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            };

            if (mTree.NODE_SetAsCurrent(Temp))
            {
                if (l)
                {
                    if (in1)
                    {
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "0.0", "90.0", "0.0");
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", (bf * -1).ToString());
                    }
                    else
                    {
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "0.0", "90.0", "0.0");
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", "0.0");
                    };
                }
                else
                {
                    if (in1)
                    {
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "0.0", "90.0", "0.0");
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", (b).ToString());
                    }
                    else
                    {
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "0.0", "90.0", "0.0");
                        mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", (b - bf).ToString());
                    };
                };
            };
        }

        /// <summary>
        /// Builds a t2 by b plate of thickness d, spun -90 degrees about x and not moved. It spans
        /// the width b between the two side plates.
        /// </summary>
        private void CreateJHBottom(int parid)
        {
            PolygonW poly = new PolygonW();
            MCppLink.PolyPointW p1 = new MCppLink.PolyPointW(0, 0, 0);
            MCppLink.PolyPointW p2 = new MCppLink.PolyPointW(t2, 0, 0);
            MCppLink.PolyPointW p3 = new MCppLink.PolyPointW(t2, b, 0);
            MCppLink.PolyPointW p4 = new MCppLink.PolyPointW(0, b, 0);

            poly.Add(p1);
            poly.Add(p2);
            poly.Add(p3);
            poly.Add(p4);
            mTree.NODE_SetAsCurrent(parid);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int Temp = mTree.PLATE_Create("SolidSteel", poly, 80699, d, MakeMatrix());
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
        /// Builds a five-point side profile that steps from width t2 at the bottom to t up to
        /// height h. (ang * 2) * PI / 360 is ang converted to radians, so the step height is
        /// tan(ang) * (t2 - t); ang = 45, t2 = 8 and t = 5 give p3 = (5, 3). With v true the plate
        /// stays at z = 0; with v false it moves to z = b, the hanger width.
        /// </summary>
        private void CreateJHSide(int parid, bool v)
        {
            PolygonW poly = new PolygonW();
            MCppLink.PolyPointW p1 = new MCppLink.PolyPointW(0, 0, 0);
            MCppLink.PolyPointW p2 = new MCppLink.PolyPointW(t2, 0, 0);
            MCppLink.PolyPointW p3 = new MCppLink.PolyPointW(t, Math.Tan((ang * 2) * Math.PI / 360) * (t2 - t), 0);
            MCppLink.PolyPointW p4 = new MCppLink.PolyPointW(t, h, 0);
            MCppLink.PolyPointW p5 = new MCppLink.PolyPointW(0, h, 0);

            poly.Add(p1);
            poly.Add(p2);
            poly.Add(p3);
            poly.Add(p4);
            poly.Add(p5);

            mTree.NODE_SetAsCurrent(parid);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int Temp = mTree.PLATE_Create("SolidSteel", poly, 80699, d, MakeMatrix());
            if (mTree.NODE_SetAsCurrent(Temp))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            };
            if (mTree.NODE_SetAsCurrent(Temp))
            {
                if (v)
                {
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "0.0", "0.0", "0.0");
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", "0.0");
                }
                else
                {
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Spin, "0.0", "0.0", "0.0");
                    mTree.NODE_MovementAdd((int)ePMTypes.ePM_Move, "0.0", "0.0", b.ToString());
                };
            };
        }
    }
}
