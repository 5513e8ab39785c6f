/*
 * Builds steel angle connectors as plate geometry in a node tree. It reads sizes from an XML data
 * node and places one angle on each enabled side at the docked start and/or end of a member.
 * Create reads the attributes into fields, copies the member's branch into mTree under a helper
 * node, then computes offsets and rotations for every enabled end and side, creates a logical node
 * and calls CreateAll. CreateAll tags that node and adds two leg plates, plus a third plate when v
 * is set; every plate method relies on the fields Create filled. The last created logical node is
 * also copied into mDlgViewTree.
 */
using System;
using MCppLink;
using BeaverRes;
using System.Xml;
using BeaverDll.Common;

namespace TimberConnectionSystem.ConnectSys
{
    /// <summary>
    /// Angle connector that works through the inherited members mTree, mDlgViewTree, mXMan,
    /// mParentId, mLogId and mlogicalPartIDs, none of which are declared here.
    /// </summary>
    class Angle : Base
    {
        /// <summary>
        /// Dimensions in model units: each is the XML attribute value divided by 10, so "120"
        /// becomes 12. l1 and l2 are the lengths of the two rectangular plates, b their width, d
        /// their thickness and bv the thickness of the extra plate.
        /// </summary>
        private double l1, l2, b, d, bv;
        /// <summary>
        /// Set from attribute "v"; when true, bv is read and CreateAll adds the third plate.
        /// </summary>
        private bool v;
        /// <summary>
        /// Item number copied to the "Nr" attribute of each created angle node.
        /// </summary>
        private string nr;
        /// <summary>
        /// Data node from the last Create call; CreateAll reads its parent's name as the
        /// manufacturer, so Create must run before any plate is built.
        /// </summary>
        private XmlNode mNode;


        public Angle(int parID, StringManager StrMan)
            : base(parID, StrMan)
        {
        }

        /// <summary>
        /// Returns mTree with the new angle nodes, or null when a node cannot be made current or
        /// when an exception is caught and logged. dock decides which ends (start, end) and which
        /// sides (sideInfo left, right, top, bottom) get an angle, and dock.left and dock.right
        /// pick the edge an angle is pushed to.
        /// </summary>
        public override NCTreeStructW Create(XmlNode node, NCTreeStructW oriTree, DockingInfo dock)
        {
            try
            {
                mNode = node;

                // Each value is divided by 10 on reading and multiplied by 10 again for the Size
                // text in CreateAll.
                if (mXMan.GetAttributValueByName(node, "l1") != null)
                    l1 = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "l1")) / 10;
                if (mXMan.GetAttributValueByName(node, "l2") != null)
                    l2 = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "l2")) / 10;
                if (mXMan.GetAttributValueByName(node, "b") != null)
                    b = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "b")) / 10;
                if (mXMan.GetAttributValueByName(node, "d") != null)
                    d = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "d")) / 10;
                if (mXMan.GetAttributValueByName(node, "v") != null)
                    v = mXMan.StringToBool(mXMan.GetAttributValueByName(node, "v"));
                if (mXMan.GetAttributValueByName(node, "nr") != null)
                    nr = mXMan.GetAttributValueByName(node, "nr");
                // bv is only read when v is already true, so v must be parsed before it.
                if (v && mXMan.GetAttributValueByName(node, "bv") != null)
                    bv = mXMan.StringToDouble(mXMan.GetAttributValueByName(node, "bv")) / 10;

                // mParentId must exist in oriTree; the matrix of its parent node becomes the
                // placement of the helper node.
                if (!oriTree.NODE_SetAsCurrent(mParentId))
                    return null;

                int tempId = oriTree.NODE_GetParentID();
                Matrix43W orimat = oriTree.NODE_GetMatrix(tempId);

                // A helper logical node at the root of mTree receives the copied member branch, so
                // the angles are placed relative to the member.
                int mainId = mTree.NODE_CreateLogicalClient(0, "helpode", orimat);

                // Inserts the oriTree branch at mParentId under the helper node; the returned id
                // is made current again before each angle is created.
                int itemId = mTree.BOUGH_InsertNode(mainId, false, oriTree, mParentId);

                if (!mTree.NODE_SetAsCurrent(itemId))
                    return null;

                Matrix43W mat = mTree.NODE_GetCurrentMatrix();
                // The components of axisPoint shift each side's offsets below; which component is
                // used and with which sign depends on the side and the end.
                VecXYZ axisPoint = GetAxisPointLokal(mTree, itemId, mat);
                // fc supplies the member sizes: sizeY and sizeZ feed the side offsets, and sizeX
                // is the offset used at the end.
                BeaverDll.Common.FormularCut fc = new BeaverDll.Common.FormularCut(oriTree, mParentId, BeaverDll.Common.ePageTypes.ePageTypeSummary);

                double sizeZ, rotX, diffZ, diffX, sizeY, rotY1, rotY2;
                sizeZ = l1 / -2;
                diffZ = 0;
                sizeY = fc.sizeY / 2 + d;
                rotX = -90;
                rotY1 = 180;
                rotY2 = 90;
                int logicalId = 0;

                for (int dockingInfo = 0; dockingInfo < 2; dockingInfo++)
                {
                    // first Dockinginfo is start second docking is end
                    if (dockingInfo == 0 && dock.start == false)
                        continue;
                    else
                    {
                        // For the end pass, itemId is made current again before dock.end is
                        // tested; the pass is skipped when dock.end is false.
                        if (dockingInfo == 1)
                        {
                            if (!mTree.NODE_SetAsCurrent(itemId))
                                return null;
                            if (dock.end == false)
                                continue;
                            diffZ = (b + l1 / 2) * -1 - fc.sizeX - axisPoint.X;
                            rotX = 180;
                        }

                        // Sides in order: 0 left, 1 right, 2 top, 3 bottom, each skipped when its
                        // sideInfo flag is false. Top and bottom swap the roles of Y and Z, so
                        // fc.sizeY and axisPoint.Y feed sizeZ, while fc.sizeZ and axisPoint.Z feed
                        // sizeY.
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == 0)
                            {
                                if (dock.sideInfo.left == false)
                                    continue;
                                if (!mTree.NODE_SetAsCurrent(itemId))
                                    return null;

                                // Default for a left angle when neither dock.left nor dock.right
                                // is set: the width b is centred on the axis point.
                                sizeZ = (b / -2) - axisPoint.Z;
                                sizeY = fc.sizeY / 2 + d - axisPoint.Y;
                                rotY1 = 180;
                                rotY2 = -90;

                                if (dockingInfo == 1)
                                {
                                    sizeZ = (b / -2) + axisPoint.Z;
                                    sizeY = fc.sizeY / 2 + d - axisPoint.Y;
                                    rotY1 = 180;
                                    rotY2 = 90;
                                    // When both dock.left and dock.right are set, the right branch
                                    // runs last and wins. At the end, with fc.sizeZ 20, b 8 and
                                    // axisPoint.Z 1, dock.left gives 10 - 8 + 1 = 3 and dock.right
                                    // gives -10 + 1 = -9.
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeZ / 2 - b + axisPoint.Z;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeZ / -2 + axisPoint.Z;
                                    }
                                    // diffZ of -fc.sizeX moves the end angle along the second
                                    // offset to the far end.
                                    diffZ = -fc.sizeX;
                                    rotX = 90;
                                }
                                else
                                {
                                    // At the start, with fc.sizeZ 20, b 8 and axisPoint.Z 1,
                                    // dock.left gives -10 - 1 = -11 and dock.right gives 10 - 8 -
                                    // 1 = 1, so the angle is pushed to one edge of the side.
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeZ / -2 - axisPoint.Z;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeZ / 2 - b - axisPoint.Z;
                                    }

                                    rotX = 90;
                                    diffZ = 0;
                                }
                            }
                            // The right side mirrors the left: the signs of axisPoint and of rotY2
                            // are reversed and rotX is -90.
                            if (i == 1)
                            {
                                if (dock.sideInfo.right == false)
                                    continue;
                                if (!mTree.NODE_SetAsCurrent(itemId))
                                    return null;

                                sizeZ = (b / -2) + axisPoint.Z;
                                sizeY = fc.sizeY / 2 + d + axisPoint.Y;
                                rotY1 = 180;
                                rotY2 = 90;

                                if (dockingInfo == 1)
                                {
                                    rotY1 = 180;
                                    rotY2 = -90;
                                    sizeZ = (b / -2) - axisPoint.Z;
                                    sizeY = fc.sizeY / 2 + d + axisPoint.Y;
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeZ / 2 - b - axisPoint.Z;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeZ / -2 - axisPoint.Z;
                                    }
                                    rotX = -90;
                                    diffZ = -fc.sizeX;
                                }
                                else
                                {
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeZ / -2 + axisPoint.Z;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeZ / 2 - b + axisPoint.Z;
                                    }
                                    rotX = -90;
                                    diffZ = 0;
                                }
                            }
                            // Top side: the width b is laid across fc.sizeY, and d is added to
                            // half of fc.sizeZ.
                            if (i == 2)
                            {
                                if (dock.sideInfo.top == false)
                                    continue;
                                if (!mTree.NODE_SetAsCurrent(itemId))
                                    return null;

                                sizeZ = (b / -2) + axisPoint.Y;
                                sizeY = fc.sizeZ / 2 + d - axisPoint.Z;
                                rotY1 = 90;
                                rotY2 = 180;
                                if (dockingInfo == 1)
                                {
                                    sizeZ = (b / -2) - axisPoint.Y;
                                    sizeY = fc.sizeZ / 2 + d - axisPoint.Z;
                                    rotY1 = 90;
                                    rotY2 = 0;
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeY / 2 - b - axisPoint.Y;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeY / -2 - axisPoint.Y;
                                    }
                                    rotX = 180;
                                    diffZ = -fc.sizeX;
                                }
                                else
                                {
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeY / -2 + axisPoint.Y;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeY / 2 - b + axisPoint.Y;
                                    }
                                    rotX = 0;
                                    diffZ = 0;
                                }
                            }
                            // Bottom mirrors top with the axisPoint signs reversed; rotY2 is 0 at
                            // the start and 180 at the end.
                            if (i == 3)
                            {
                                if (dock.sideInfo.bottom == false)
                                    continue;
                                if (!mTree.NODE_SetAsCurrent(itemId))
                                    return null;

                                sizeZ = (b / -2) - axisPoint.Y;
                                sizeY = fc.sizeZ / 2 + d + axisPoint.Z;
                                rotY1 = 90;
                                rotY2 = 0;
                                if (dockingInfo == 1)
                                {
                                    sizeZ = (b / -2) + axisPoint.Y;
                                    sizeY = fc.sizeZ / 2 + d + axisPoint.Z;
                                    rotY1 = 90;
                                    rotY2 = 180;
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeY / 2 - b + axisPoint.Y;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeY / -2 + axisPoint.Y;
                                    }
                                    rotX = 180;
                                    diffZ = -fc.sizeX;
                                }
                                else
                                {
                                    if (dock.left)
                                    {
                                        sizeZ = fc.sizeY / -2 - axisPoint.Y;
                                    }
                                    if (dock.right)
                                    {
                                        sizeZ = fc.sizeY / 2 - b - axisPoint.Y;
                                    }
                                    rotX = 0;
                                    diffZ = 0;
                                }
                            }
                            // Each enabled side of each enabled end gets its own logical node,
                            // named by the localized "Angles" string.
                            logicalId = mTree.NODE_CreateLogicalClient(StrMan.FindStringByKey("Angles"));
                            if (!mTree.NODE_SetAsCurrent(logicalId))
                                return null;

                            // Movement 1 takes the offsets in the order sizeZ, diffZ, sizeY, and
                            // movement 2 takes the angles rotX, rotY2, rotY1. Each value is passed
                            // as text formatted in the current culture.
                            mTree.NODE_MovementAdd(1, sizeZ.ToString(), diffZ.ToString(), sizeY.ToString());
                            mTree.NODE_MovementAdd(2, rotX.ToString(), rotY2.ToString(), rotY1.ToString());
                            // CreateAll sets attributes on the node made current just above, so it
                            // must run before any other node is made current.
                            CreateAll(logicalId);
                        }
                    }
                }
                // Only the last created angle is stored in mLogId and copied into mDlgViewTree;
                // logicalId stays 0 when no side was enabled.
                mLogId = logicalId;
                int where = mDlgViewTree.BOUGH_InsertNode(0, false, mTree, logicalId);
                mDlgViewTree.NODE_SetAsCurrent(where);
                // The movements of the copy in mDlgViewTree are cleared, so it drops the side
                // offset and rotation applied in mTree.
                mDlgViewTree.NODE_MovementsClear();

                return mTree;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and turned into a null result.
                Globals.AddError(ex);
                return null;
            }

        }

        /// <summary>
        /// Records logID in mlogicalPartIDs, writes attributes to the current node, then adds the
        /// plates. Size is rebuilt in the XML's units: for example, l1 12 and b 8 give "120x80".
        /// </summary>
        private void CreateAll(int logID)
        {
            mlogicalPartIDs.Add(logID);

            mTree.NODE_AttribSet("Manufacturer", mNode.ParentNode.Name, true);
            mTree.NODE_AttribSet("Size", Convert.ToString(l1 * 10) + "x" + Convert.ToString(b * 10), true);
            mTree.NODE_AttribSet("Nr", nr, true);
            mTree.NODE_SetMachineNumber(80603);

            // The two legs are always made; the third plate is made only when v is true.
            CreateFirstAngPart(logID);
            CreateSecAngPart(logID);
            if (v)
                CreateVPart(logID);
        }

        /// <summary>
        /// First leg: a b by l1 rectangle in the XY plane with thickness d, shifted by -d/2 on the
        /// third offset.
        /// </summary>
        private void CreateFirstAngPart(int parid)
        {
            PolygonW connPoly = new PolygonW();

            PolyPointW p1 = new PolyPointW(0, 0, 0);
            PolyPointW p2 = new PolyPointW(b, 0, 0);
            PolyPointW p3 = new PolyPointW(b, l1, 0);
            PolyPointW p4 = new PolyPointW(0, l1, 0);

            connPoly.Add(p1);
            connPoly.Add(p2);
            connPoly.Add(p3);
            connPoly.Add(p4);

            // The plate is created under parid; the component selection and the placing type are
            // set directly before every PLATE_Create call.
            mTree.NODE_SetAsCurrent(parid);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int plateId = mTree.PLATE_Create("SolidSteel", connPoly, 80699, d, MakeMatrix());

            // Material and offsets are set only when the new plate can be made current.
            if (mTree.NODE_SetAsCurrent(plateId))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            }
            if (mTree.NODE_SetAsCurrent(plateId))
            {
                mTree.NODE_MovementAdd(2, "0.0", "0.0", "0.0");
                mTree.NODE_MovementAdd(1, "0.0", "0.0", (d / 2 * -1).ToString());
            }
        }

        /// <summary>
        /// Second leg: a b by l2 rectangle with thickness d, turned -90 on the first angle and
        /// shifted d/2 on the second offset, so it stands at a right angle to the first leg.
        /// </summary>
        private void CreateSecAngPart(int parid)
        {
            PolygonW connPoly = new PolygonW();

            PolyPointW p1 = new PolyPointW(0, 0, 0);
            PolyPointW p2 = new PolyPointW(b, 0, 0);
            PolyPointW p3 = new PolyPointW(b, l2, 0);
            PolyPointW p4 = new PolyPointW(0, l2, 0);

            connPoly.Add(p1);
            connPoly.Add(p2);
            connPoly.Add(p3);
            connPoly.Add(p4);

            mTree.NODE_SetAsCurrent(parid);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int plateId = mTree.PLATE_Create("SolidSteel", connPoly, 80699, d, MakeMatrix());

            if (mTree.NODE_SetAsCurrent(plateId))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            }
            if (mTree.NODE_SetAsCurrent(plateId))
            {
                mTree.NODE_MovementAdd(2, "-90.0", "0.0", "0.0");
                mTree.NODE_MovementAdd(1, "0.0", (d / 2).ToString(), "0.0");
            }
        }

        /// <summary>
        /// Third plate with thickness bv. For l1 = l2 = 10 and d = 0.4, its corners are (0,0),
        /// (8,0), (0.8,0.8) and (0,8): two edges run along the axes, each a fifth of l2 shorter
        /// than the legs, and the inner corner sits at 2d.
        /// </summary>
        private void CreateVPart(int parid)
        {
            PolygonW connPoly = new PolygonW();

            PolyPointW p1 = new PolyPointW(0, 0, 0);
            PolyPointW p2 = new PolyPointW(l2 - (l2 / 5), 0, 0);
            PolyPointW p3 = new PolyPointW(d * 2, d * 2, 0);
            PolyPointW p4 = new PolyPointW(0, l1 - (l2 / 5), 0);

            connPoly.Add(p1);
            connPoly.Add(p2);
            connPoly.Add(p3);
            connPoly.Add(p4);

            mTree.NODE_SetAsCurrent(parid);
            mTree.NODE_SelectComponent("PLATE");
            mTree.SetPlacingTyp(true);
            int plateId = mTree.PLATE_Create("SolidSteel", connPoly, 80699, bv, MakeMatrix());

            if (mTree.NODE_SetAsCurrent(plateId))
            {
                mTree.NODE_AttribSet("VisuMat", "Standard", true);
                mTree.NODE_AttribSet("Material", "S185", true);
            }
            if (mTree.NODE_SetAsCurrent(plateId))
            {
                // Turned (-90, 90, 90), then moved by half the width b and by half the thickness d
                // on the other two offsets.
                mTree.NODE_MovementAdd(2, "-90.0", "90.0", "90.0");
                mTree.NODE_MovementAdd(1, (b / 2).ToString(), (d / 2).ToString(), (d / 2).ToString());
            }
        }
    }
}
