/*
 * Builds two list tables from the building tree for the sections or layers the user selected: a
 * ceiling-structure list and a single-shell wall list, with one row per layer node. Each row holds
 * ancestor storey and section names, material, layer number and width, gross and net area, opening
 * areas, insulation values and, when enabled, a small outline sketch as a bitmap. Both fill
 * methods read the shared fields mTreeMan and mProject and move the current node of the original
 * tree with NODE_SetAsCurrent. Calls such as PLATE_GetPolygon therefore read whichever node was
 * set just before them. The private binder limits which types the stored ceiling data may
 * deserialize to, and the last method writes edge-length labels onto a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BeaverDll;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using MCppLink;
using VelveRix;

namespace BeaverLists.DataSets
{
    public partial class TableManager
    {
        /// <summary>
        /// Liste Deckenaufbau
        /// </summary>
        public DataTable FillCoverList()
        {
            // Without a tree manager there is nothing to read, so an empty typed table is returned
            // rather than null.
            if (mTreeMan == null)
            {
                return new Timbers.CoverListDataTable();
            }

            // Any exception escaping the row loop is logged through ListError, and the method then
            // returns an empty table, so rows built before the failure are discarded.
            try
            {
                Timbers.CoverListDataTable DataTab = new Timbers.CoverListDataTable();

                // The same tree object backs TreeHelper and the direct NODE_ and PLATE_ calls
                // below, so they share one current-node setting.
                NCTreeStructW origTree = mTreeMan.NC_OriginalTree;
                BeaverLists.CommonList.TreeHelper treeHelp = new BeaverLists.CommonList.TreeHelper(origTree);

                // Parent1
                longArrayW par1Ids = new longArrayW();
                // The selection is resolved to parent nodes of machine number 80240; each such
                // node becomes one cover whose layers are listed.
                par1Ids.Add(80240); // BuildSection
                longArrayW machineIds = new longArrayW();
                // Adds the six machine numbers 90000 to 90005; a descendant of the cover with any
                // of them counts as a layer.
                for (int i = 90000; i < 90006; i++)
                {
                    machineIds.Add(i); // BSH, NH, HBH, SH, HAH, AH
                }

                string bname = null;
                string sname = null;
                string coverName = null;
                int index = 1;
                intCollection buildIDs = mProject.ProjectInfo.UserSel_BuildIDs;
                intCollection treeIDs;
                // mbLayer decides whether the user's selected IDs are treated as layer IDs or as
                // building-section IDs when looking up the cover nodes.
                if (!mProject.ProjectInfo.mbLayer)
                {
                    treeIDs = mTreeMan.treeIDsFromBuildingSections(buildIDs, par1Ids);
                }
                else
                {
                    treeIDs = mTreeMan.treeIDsFromLayers(buildIDs, par1Ids);
                }

                stringCollection list = mProject.ProjectInfo.SelectedMaterials;
                foreach (intObj obj in treeIDs)
                {
                    // Walks up from the cover to the ancestors with machine numbers 80002 and
                    // 80001; the IDs go to BSecID and StryID, and the names are written into bname
                    // and sname through ref.
                    int bid = treeHelp.GetParentByMachine(obj.mVal, ref bname, 80002);
                    int sid = treeHelp.GetParentByMachine(obj.mVal, ref sname, 80001);
                    treeHelp.GetParentByMachine(obj.mVal, ref coverName, 80240);

                    // One row is produced for each entry here that passes the visibility and
                    // material filters.
                    List<int> coverIDs = mTreeMan.bough_getTreeIDArray(obj.mVal, machineIds);
                    object data = null;
                    try
                    {
                        // The cover node's "data" attribute is Base64 text of a BinaryFormatter
                        // stream; it is decoded and deserialized with BeamCeilingBinder so only
                        // the admitted types can be built.
                        mProject.mRaltaLiaTree.NODE_SetAsCurrent(obj.mVal);
                        using (MemoryStream restored = new MemoryStream(Convert.FromBase64String(mProject.mRaltaLiaTree.NODE_AttribGet("data").cVal)))
                        {
                            data = new BinaryFormatter { Binder = new BeamCeilingBinder() }.Deserialize(restored);
                        }
                    }
                    catch (Exception ee)
                    {
                        // A decode or binder failure logs the error and returns null for the whole
                        // method, not an empty table, so callers must handle a null result.
                        Globals.AddError(ee);
                        return null;
                    }

                    // A null result leaves bc null, and the layer material then falls back to
                    // sMat; an object of another type makes the cast throw into the outer catch.
                    IBeamCeiling bc = (IBeamCeiling)data;

                    // Node IDs fetched with 41020 as both bounds; for layers other than 90001 they
                    // are the source of the opening area.
                    longCollectionW insIDs = mTreeMan.NC_OriginalTree.BOUGH_GetTreeIDs(obj.mVal, 41020, 41020);
                    for (int i = 0; i < coverIDs.Count; i++)
                    {
                        // When the list is limited to what the view shows, layers the project
                        // reports as inactive are skipped.
                        if (mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(coverIDs[i]))
                        {
                            continue;
                        }
                        // An empty Material attribute falls back to the VisuMat attribute.
                        string sMat = mTreeMan.GetAttString(coverIDs[i], "Material");
                        if (sMat == "")
                        {
                            sMat = mTreeMan.GetAttString(coverIDs[i], "VisuMat");
                        }
                        // Unless mWasTreeDArea is set, every material met is added to the
                        // selection, so the filter below always admits it; only with mWasTreeDArea
                        // set does the selection restrict rows.
                        if (!mProject.ProjectInfo.mWasTreeDArea &&
                            !list.Contains(sMat))
                        {
                            list.Add(sMat);
                        }
                        // An empty selection means no filtering; otherwise the row is kept only
                        // when sMat equals one of the selected names exactly.
                        if (list != null && list.Count > 0)
                        {
                            bool insert = false;
                            foreach (string aMat in list)
                            {
                                if (aMat == sMat)
                                {
                                    insert = true;
                                    break;
                                }
                            }
                            if (!insert)
                            {
                                continue;
                            }
                        }

                        // The row is filled in edit mode and added to the table at the end of the
                        // iteration.
                        Timbers.CoverListRow newRow = DataTab.NewCoverListRow();
                        newRow.BeginEdit();
                        newRow.StryID = sid;
                        newRow.Storey = sname;
                        newRow.BSecID = bid;
                        newRow.BuildSec = bname;
                        newRow.CoverID = obj.mVal;
                        newRow.CoverName = coverName;
                        newRow.TreeID = coverIDs[i];
                        // Layer thickness comes from the node height, except for machine 90001,
                        // where width and height are swapped; the same swap is repeated for width
                        // and height further down.
                        newRow.LayerWidth = mTreeMan.GetNodeHeight(coverIDs[i]);
                        if (mTreeMan.GetNodeMachineNumer(coverIDs[i]) == 90001) // Nurd
                        {
                            newRow.LayerWidth = mTreeMan.GetNodeWidth(coverIDs[i]);
                        }
                        // The node name is expected as "Name (n)": for "Layer (3)" this gives Name
                        // "Layer" and LayerNum 3. A name without '(' makes parts[1] throw, and the
                        // outer catch returns an empty table.
                        string[] parts = mTreeMan.Node_GetName(coverIDs[i]).Split(new char[] { '(' });
                        newRow.Name = parts[0].Trim();
                        newRow.LayerNum = int.Parse(parts[1].Replace(')', ' ').Trim());
                        if (bc != null)
                        {
                            // LayerNum is one-based, so layer 3 reads the material of bc.List[2].
                            newRow.Material = bc.List[newRow.LayerNum - 1].MatName;
                        }
                        else
                        {
                            newRow.Material = sMat;
                        }

                        // Flächen ind gleicher Ebene
                        List<PolygonW> edges = new List<PolygonW>();
                        double area = 0;
                        double insulArea = 0.0;
                        double insulVol = 0.0;
                        // For machine 90001 the openings are descendants with machine number 4005;
                        // for the other layer types they are the insIDs nodes.
                        if (origTree.NODE_GetMachineNumber(coverIDs[i]) == 90001) // Nurd
                        {
                            longArrayW vscr = new longArrayW();
                            vscr.Add(4005); // vscr
                            longArrayW vscrIds = mTreeMan.NC_OriginalTree.BOUGH_GetTreeIDArray(coverIDs[i], vscr);
                            if (vscrIds != null)
                            {
                                // The inverse of the layer matrix maps each opening's world
                                // position into the layer's local coordinates, where its outline
                                // polygon lives.
                                Matrix43 invert90001 = new Matrix43(origTree.NODE_GetMatrix(coverIDs[i])).Invert();
                                for (int vs = 0; vs < vscrIds.Count; vs++)
                                {
                                    // Makes the opening current so that PLATE_GetPolygon and
                                    // NODE_ParameterGet("D") below read this opening.
                                    origTree.NODE_SetAsCurrent(vscrIds.ItemVal(vs));
                                    int machNum = origTree.NODE_GetMachineNumber();

                                    Matrix43W m90005 = origTree.NODE_GetMatrix(vscrIds.ItemVal(vs));
                                    // Get41 to Get43 are the fourth-row entries of the opening's
                                    // matrix, its translation, which becomes the local position of
                                    // the opening.
                                    VecXYZ pos90005 = invert90001.MultPoint(new XYZW(m90005.Get41(), m90005.Get42(), m90005.Get43()));

                                    PolygonW pol = origTree.PLATE_GetPolygon();
                                    // An opening without a plate polygon is treated as round and
                                    // approximated by a polygon built from its diameter parameter
                                    // D.
                                    if (pol == null)
                                    { // NKOKU
                                        double diameter = origTree.NODE_ParameterGet("D").dVal;
                                        pol = new PolygonW();
                                        double radWall = diameter * 0.5;
                                        double incAngle = 30;
                                        double ySinus = Math.Sin(incAngle / 180 * Math.PI) * radWall;
                                        // Lowers the step angle from 30 degrees until the arc rise
                                        // sin(step) times radius is at most 15. For D 100 and
                                        // radius 50, sin 30° × 50 = 25 is too large, and the loop
                                        // stops at 17°, where the rise is about 14.6.
                                        while (ySinus > 15)
                                        {
                                            incAngle--;
                                            ySinus = Math.Sin(incAngle / 180 * Math.PI) * radWall;
                                        }
                                        // so viele Punkte machen, daß die Schrittweite um die rechte und die linke Seite symetrisch verteilt wird
                                        int schrittzahl = (int)(90 / incAngle);
                                        // The count of steps per quarter circle is at least 3, so
                                        // small circles still get corners: for D 20 the 30° start
                                        // already fits, giving 3 steps.
                                        if (schrittzahl < 3) schrittzahl = 3;
                                        // Rounds the step so that it divides 90 exactly: 90 / 17
                                        // gives 5 steps, so the step becomes 18°.
                                        incAngle = 90.0 / schrittzahl;
                                        double ang = incAngle;
                                        List<VecXYZ> pointsRight = new List<VecXYZ>();
                                        // Collects the interior arc points of one quarter. With an
                                        // 18° step these are 18, 36, 54 and 72°; the loop stops
                                        // before 90 because the axis points are added separately.
                                        do
                                        {
                                            double x1 = Math.Cos(ang / 180 * Math.PI) * radWall;
                                            double y1 = Math.Sin(ang / 180 * Math.PI) * radWall;
                                            pointsRight.Add(new VecXYZ(x1, y1, 0));
                                            ang += incAngle;
                                        } while (ang < 89);



                                        // The ring starts at (rad, 0) and runs through quarter
                                        // arcs via (0, -rad), (rad, -diameter) and (diameter,
                                        // -rad). The centre is (rad, -rad) inside the box from 0
                                        // to diameter and 0 to -diameter, giving 4 + 4 × 4 = 20
                                        // points for D 100.
                                        pol.Add(new PolyPointW(radWall, 0, 0, radWall));
                                        for (int vao = pointsRight.Count - 1; vao >= 0; vao--)
                                        {
                                            pol.Add(new PolyPointW(radWall - pointsRight[vao].X, -radWall + pointsRight[vao].Y, 0));
                                        }
                                        pol.Add(new PolyPointW(0, -radWall, 0));
                                        foreach (VecXYZ op in pointsRight)
                                        {
                                            pol.Add(new PolyPointW(radWall - op.X, -radWall - op.Y, 0));
                                        }
                                        pol.Add(new PolyPointW(radWall, -diameter, 0));
                                        for (int bc1 = pointsRight.Count - 1; bc1 >= 0; bc1--)
                                        {
                                            pol.Add(new PolyPointW(radWall + pointsRight[bc1].X, -radWall - pointsRight[bc1].Y, 0));
                                        }
                                        pol.Add(new PolyPointW(diameter, -radWall, 0));
                                        foreach (VecXYZ w in pointsRight)
                                        {
                                            pol.Add(new PolyPointW(radWall + w.X, -radWall + w.Y, 0));
                                        }
                                        // Shifts the circle so that its centre lands on the
                                        // opening's local position.
                                        pol.Translate(pos90005.X - radWall, pos90005.Y + radWall);
                                    }

                                    edges.Add(pol);
                                    // Math.Abs makes the sum independent of the sign ComputeArea
                                    // returns; each area is scaled by 0.0001 into the units of the
                                    // area columns.
                                    area += Math.Abs(pol.ComputeArea() * 0.0001);
                                }
                            }
                        }
                        else if (insIDs != null)
                        {
                            for (int j = 0; j < insIDs.GetCount(); j++)
                            {
                                origTree.NODE_SetAsCurrent(insIDs.GetItem(j));
                                PolygonW polygon = origTree.PLATE_GetPolygon();
                                if (polygon != null)
                                {
                                    edges.Add(polygon);
                                    area += Math.Abs(polygon.ComputeArea() * 0.0001);
                                }
                                else
                                {
                                    // An opening without a polygon counts as its width times its
                                    // length, with the same 0.0001 scale.
                                    area += Math.Abs(mTreeMan.GetNodeWidth(insIDs.GetItem(j)) *
                                        mTreeMan.GetNodeLength(insIDs.GetItem(j)) * 0.0001);
                                }
                            }
                        }


                        double width = mTreeMan.GetNodeWidth(coverIDs[i]);
                        if (mTreeMan.GetNodeMachineNumer(coverIDs[i]) == 90001) // Nurd
                        {
                            width = mTreeMan.GetNodeHeight(coverIDs[i]);
                        }
                        double height = mTreeMan.GetNodeHeight(coverIDs[i]);
                        if (mTreeMan.GetNodeMachineNumer(coverIDs[i]) == 90001) // Nurd
                        {
                            height = mTreeMan.GetNodeWidth(coverIDs[i]);
                        }
                        double length = mTreeMan.GetNodeLength(coverIDs[i]);
                        // ComputeInsulationAndVolumeFromCover receives the summed opening area and
                        // a part area from ComputePartArea87; it returns the insulation area and
                        // writes the insulation volume into insulVol.
                        insulArea = mTreeMan.ComputeInsulationAndVolumeFromCover(coverIDs[i], ref insulVol, area, treeHelp.ComputePartArea87(length, width, height));

                        newRow.Apert = area;
                        // Gross area is length × width × 0.0001 and net area is gross minus
                        // openings. For length 500, width 300 and opening area 2, this gives 15
                        // gross and 13 net.
                        newRow.BRTFL = length * width * 0.0001; // Brutto = Länge * Breite
                        newRow.NETFL = newRow.BRTFL - area; // Netto = Brutto - Aperturen
                        // A negative insulation area from the helper is shown as 0.
                        if (insulArea < 0)
                        {
                            newRow.InsulAreaShort = 0;
                        }
                        else
                        {
                            newRow.InsulAreaShort = insulArea;
                        }
                        newRow.InsulVolShort = insulVol;
                        // The perimeter of the length-by-width rectangle is scaled by 0.01: (500 ×
                        // 2 + 300 × 2) × 0.01 = 16.
                        newRow.Circumf = (length * 2 + width * 2) * 0.01;
                        newRow.Remark = "";

                        // The layer is made current again, because the opening loop moved the
                        // current node away from it.
                        origTree.NODE_SetAsCurrent(coverIDs[i]);
                        PolygonW pw = origTree.PLATE_GetPolygon();
                        // The sketch is drawn only when the layer has an outline and the project
                        // enables cover images. The outline goes to index 0, so it sets the scale
                        // and shift for the openings drawn after it.
                        if (pw != null && mProject.ProjectInfo.showImageCoverList)
                        {
                            edges.Insert(0, pw);
                            double scalX = 1;
                            double scalY = 1;
                            Bitmap bmp = null;
                            Pen pen = new Pen(Brushes.Black, 1);
                            double xShift = 0;
                            double yShift = 0;
                            for (int j = 0; j < edges.Count; j++)
                            {
                                PolygonW pol = edges[j];
                                double xmax = pol.Get_Xmax() - pol.Get_Xmin();
                                double ymax = pol.Get_Ymax() - pol.Get_Ymin();
                                if (j == 0)
                                {
                                    // The scale factors come only from the outline, so that it
                                    // fits a box 99 wide and 19 high. An outline 500 by 250 gives
                                    // scalX 0.198 and scalY 0.076.
                                    scalX = 99 / xmax;
                                    scalY = 19 / ymax;
                                }
                                PolygonW pa = new PolygonW();
                                for (int k = 0; k < pol.Count; k++)
                                {
                                    PolyPointW pp = pol.Item(k);
                                    // Y is negated because bitmap Y grows downward, whereas model
                                    // Y grows upward.
                                    pa.Add(new PolyPointW(pp.X, -pp.Y, pp.Z));
                                }
                                if (j == 0)
                                {
                                    // The shift is taken from the outline's minimum corner and
                                    // reused for every later polygon, so openings stay in place
                                    // relative to the outline.
                                    if (pa.Get_Xmin() < 0 || pa.Get_Xmin() > 0)
                                    {
                                        xShift = pa.Get_Xmin();
                                    }
                                    if (pa.Get_Ymin() < 0 || pa.Get_Ymin() > 0)
                                    {
                                        yShift = pa.Get_Ymin();
                                    }
                                }
                                pa.Translate(-xShift, -yShift);
                                // A 2-unit margin is added before scaling, and the bitmap size is
                                // padded by 4 pixels to hold it.
                                pa.Translate(2, 2);
                                if (bmp == null)
                                {
                                    // The smaller factor is used for both axes to keep the aspect
                                    // ratio. For 500 by 250 at 0.076, the bitmap is (int)38 + 4 =
                                    // 42 by (int)19 + 4 = 23 pixels.
                                    if (scalX < scalY)
                                    {
                                        bmp = new Bitmap((int)(xmax * scalX) + 4, (int)(ymax * scalX) + 4);
                                    }
                                    else
                                    {
                                        bmp = new Bitmap((int)(xmax * scalY) + 4, (int)(ymax * scalY) + 4);
                                    }
                                }
                                // Each polygon gets a short-lived Graphics on the same bitmap, so
                                // all outlines end up drawn on one image.
                                using (Graphics graph = Graphics.FromImage(bmp))
                                {
                                    PointF[] pts = new PointF[pa.Count];
                                    for (int ppt = 0; ppt < pa.Count; ppt++)
                                    {
                                        PolyPointW pp = pa.Item(ppt);
                                        if (scalX < scalY)
                                        {
                                            pts[ppt] = new PointF((float)(pp.X * scalX), (float)(pp.Y * scalX));
                                        }
                                        else
                                        {
                                            pts[ppt] = new PointF((float)(pp.X * scalY), (float)(pp.Y * scalY));
                                        }
                                    }
                                    graph.DrawPolygon(pen, pts);
                                    // The bitmap's Tag collects the transformed polygons in
                                    // drawing order, outline first, with coordinates before
                                    // scaling.
                                    if (bmp.Tag == null)
                                    {
                                        bmp.Tag = new List<PolygonW> { pa };
                                    }
                                    else
                                    {
                                        List<PolygonW> lstTag = bmp.Tag as List<PolygonW>;
                                        lstTag.Add(pa);
                                        bmp.Tag = lstTag;
                                    }
                                }
                            }
                            newRow.Picture = bmp;
                            pen.Dispose();
                        }

                        index++;
                        // Adding the row and calling AcceptChanges leaves it in the Unchanged
                        // state, so the filled table carries no pending edits.
                        DataTab.Rows.Add(newRow);
                        newRow.AcceptChanges();
                        newRow.EndEdit();
                    }
                }
                return DataTab;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return new Timbers.CoverListDataTable();
            }
        }

        /// <summary>
        /// admits only the types a ceiling's stored data is made of; the program's BeamCeiling and
        /// LayerParams go by name, as the lists do not reference the program
        /// </summary>
        private sealed class BeamCeilingBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Types admitted by exact identity: the layer-parameter interface, VecXY, and lists of
            /// either.
            /// </summary>
            private static readonly Type[] mTypes = { typeof(ILayerParams), typeof(List<ILayerParams>), typeof(VecXY), typeof(List<VecXY>) };
            /// <summary>
            /// Program types compared by the text "FullName, simple assembly name", so the lists
            /// need no reference to the assembly that defines them.
            /// </summary>
            private static readonly string[] mProgramTypes = { "Beaver.Intern.Plugin.BeamCeiling, raltaLia", "Beaver.Intern.Plugin.LayerParams, raltaLia" };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the requested type without throwing; a name that cannot be resolved
                // gives null and is rejected below.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                // Array types are checked by their element type, so VecXY[] passes because VecXY
                // is admitted.
                Type e = t != null && t.IsArray ? t.GetElementType() : t;
                // Any other type, including a generic list of a type not named in mTypes, raises
                // SerializationException. In FillCoverList that exception ends in the inner catch,
                // which returns null.
                if (e == null || (Array.IndexOf(mTypes, e) < 0 && Array.IndexOf(mProgramTypes, e.FullName + ", " + e.Assembly.GetName().Name) < 0))
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
                return t;
            }
        }

        /// <summary>
        /// Liste einschaliger Wandaufbau
        /// </summary>
        public DataTable FillWallList()
        {
            // Without a tree manager an empty wall table is returned.
            if (mTreeMan == null)
            {
                return new Timbers.SingleWallDataTable();
            }

            // Exceptions in the row loop are logged through ListError and replaced by an empty
            // table.
            try
            {
                Timbers.SingleWallDataTable DataTab = new Timbers.SingleWallDataTable();

                NCTreeStructW origTree = mTreeMan.NC_OriginalTree;
                BeaverLists.CommonList.TreeHelper treeHelp = new BeaverLists.CommonList.TreeHelper(origTree);

                // Parent1
                longArrayW par1Ids = new longArrayW();
                // The selection is resolved to parent nodes of machine number 41010; each becomes
                // one wall whose layers are listed.
                par1Ids.Add(41010); // EWall
                longArrayW machineIds = new longArrayW();
                // Adds the nine machine numbers 40000 to 40008 that count as wall layers.
                for (int i = 40000; i < 40009; i++)
                {
                    machineIds.Add(i); // Wall
                }

                string bname = null;
                string sname = null;
                string wallName = null;
                int index = 1;
                intCollection buildIDs = mProject.ProjectInfo.UserSel_BuildIDs;
                intCollection treeIDs;
                if (!mProject.ProjectInfo.mbLayer)
                {
                    treeIDs = mTreeMan.treeIDsFromBuildingSections(buildIDs, par1Ids);
                }
                else
                {
                    treeIDs = mTreeMan.treeIDsFromLayers(buildIDs, par1Ids);
                }

                stringCollection list = mProject.ProjectInfo.SelectedMaterials;
                foreach (intObj obj in treeIDs)
                {
                    int bid = treeHelp.GetParentByMachine(obj.mVal, ref bname, 80002);
                    int sid = treeHelp.GetParentByMachine(obj.mVal, ref sname, 80001);
                    treeHelp.GetParentByMachine(obj.mVal, ref wallName, 41010);

                    // One row is produced for each layer ID here that passes the filters; its
                    // position i also serves as a fallback layer number and as the layer index for
                    // the insulation call.
                    List<int> wallIDs = mTreeMan.bough_getTreeIDArray(obj.mVal, machineIds);

                    for (int i = 0; i < wallIDs.Count; i++)
                    {
                        if (mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(wallIDs[i]))
                        {
                            continue;
                        }
                        // The machine number is read once and reused for the checks on 40007
                        // below.
                        int machNum = mTreeMan.GetNodeMachineNumer(wallIDs[i]);
                        // An empty node material falls back to the BauteilMat attribute.
                        string sMat = mTreeMan.GetNodeMaterial(wallIDs[i]);
                        if (sMat == "")
                        {
                            sMat = mTreeMan.GetAttString(wallIDs[i], "BauteilMat");
                        }
                        // Same rule as in the cover list: unless mWasTreeDArea is set, the
                        // material is added to the selection, so the filter admits it.
                        if (!mProject.ProjectInfo.mWasTreeDArea &&
                            !list.Contains(sMat))
                        {
                            list.Add(sMat);
                        }
                        if (list != null && list.Count > 0)
                        {
                            bool insert = false;
                            foreach (string aMat in list)
                            {
                                if (aMat == sMat)
                                {
                                    insert = true;
                                    break;
                                }
                            }
                            if (!insert)
                            {
                                continue;
                            }
                        }

                        Timbers.SingleWallRow newRow = DataTab.NewSingleWallRow();
                        newRow.BeginEdit();
                        newRow.StryID = sid;
                        newRow.Storey = sname;
                        newRow.BSecID = bid;
                        newRow.BuildSec = bname;
                        newRow.WallID = obj.mVal;
                        newRow.WallName = wallName;
                        newRow.TreeID = wallIDs[i];
                        newRow.Material = sMat;
                        // A negative layer number from the tree is replaced by the layer's
                        // one-based position in wallIDs.
                        newRow.LayerNum = origTree.NODE_GetWallLayerNumber(wallIDs[i]);
                        if (newRow.LayerNum < 0)
                        {
                            newRow.LayerNum = i + 1;
                        }
                        newRow.LayerWidth = mTreeMan.GetNodeHeight(wallIDs[i]);
                        // For machine 40007 the layer width comes from the node width instead of
                        // its height.
                        if (machNum == 40007) // Rohrwand
                        {
                            newRow.LayerWidth = newRow.LayerWidth = mTreeMan.GetNodeWidth(wallIDs[i]);
                        }
                        newRow.Name = mTreeMan.Node_GetName(wallIDs[i]);

                        double wallBRT = 0;
                        double wallNET = 0;
                        double winApert = 0;
                        double insulVol = 0;
                        double doorApert = 0;
                        double freiApert = 0;
                        double WinNET = 0;
                        double WinBRT = 0;
                        double doorNET = 0;
                        double doorBRT = 0;
                        double freiNET = 0;
                        double freiBRT = 0;
                        // Apertures are found for the whole wall, but their areas are computed
                        // against the current layer wallIDs[i].
                        intCollection apertIds = mTreeMan.FindApertureIDsFromWall(obj.mVal);
                        if (apertIds != null)
                        {
                            // The helper fills gross and net areas through ref; its return value
                            // is replaced by the net area, and the gross area is kept for the
                            // WinFlash column.
                            winApert = mTreeMan.GetAreasFromAperturesInterWall(BeaverLists.CommonList.eApertTyp.win,
                                apertIds, wallIDs[i], ref WinBRT, ref WinNET);
                            winApert = WinNET;
                            doorApert = mTreeMan.GetAreasFromAperturesInterWall(BeaverLists.CommonList.eApertTyp.door,
                            apertIds, wallIDs[i], ref doorBRT, ref doorNET);
                            doorApert = doorNET;
                        }
                        // Layers of machine 40007 also have free openings of their own, whose net
                        // area goes to AperFree.
                        if (machNum == 40007) // Rohrwand
                        {
                            intCollection openIds = mTreeMan.FindNewOpenIDsFromLayer(wallIDs[i]);
                            if (openIds != null && openIds.Count > 0)
                            {
                                freiApert = mTreeMan.GetAreasFromAperturesInterWall(BeaverLists.CommonList.eApertTyp.open,
                                openIds, wallIDs[i], ref freiBRT, ref freiNET);
                                freiApert = freiNET;

                                if (apertIds == null)
                                {
                                    apertIds = new intCollection();
                                }
                                // An opening is added to apertIds, and so drawn in the sketch,
                                // only when its joint ID is not positive, its D is 0 or at least
                                // its HZ, and it has no AperCount attribute.
                                for (int j = 0; j < openIds.Count; j++)
                                {
                                    origTree.NODE_SetAsCurrent(openIds[j].mVal);
                                    if (origTree.NODE_GetJointID(openIds[j].mVal) <= 0)
                                    {
                                        double diameter = origTree.NODE_ParameterGet(openIds[j].mVal, "D").dVal;
                                        double height = origTree.NODE_ParameterGet(openIds[j].mVal, "HZ").dVal;
                                        if (diameter == 0 || diameter >= height)
                                        {
                                            // The attribute is read from the current node, which
                                            // was set to this opening just above.
                                            if (origTree.NODE_AttribGet("AperCount") == null)
                                            {
                                                apertIds.Add(openIds[j]); // in Aperturen-Array aufnehmen
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Without an outline polygon, gross area stays 0 and no sketch is drawn,
                        // but the row is still added.
                        origTree.NODE_SetAsCurrent(wallIDs[i]);
                        PolygonW pw = origTree.PLATE_GetPolygon();
                        if (pw != null)
                        {
                            wallBRT = pw.ComputeArea() * 0.0001;

                            List<PolygonW> pols = new List<PolygonW>();
                            pols.Add(pw);
                            if (apertIds != null)
                            {
                                // The inverse matrix maps aperture positions into layer
                                // coordinates; for 40007 the plate matrix is used instead of the
                                // node matrix.
                                Matrix43 invert40007 = new Matrix43(origTree.NODE_GetMatrix(wallIDs[i])).Invert();
                                if (machNum == 40007)
                                {
                                    invert40007 = new Matrix43(origTree.PLATE_GetMatrix(wallIDs[i])).Invert();
                                }
                                for (int j = 0; j < apertIds.Count; j++)
                                {
                                    origTree.NODE_SetAsCurrent(apertIds[j].mVal);
                                    Matrix43W m40005 = origTree.NODE_GetMatrix(apertIds[j].mVal);
                                    VecXYZ pos40005 = invert40007.MultPoint(new XYZW(m40005.Get41(), m40005.Get42(), m40005.Get43()));

                                    PolygonW apertW = origTree.PLATE_GetPolygon();
                                    // Apertures of machine 4005 get special geometry. Without a
                                    // polygon they become a circle; with one, in a layer other
                                    // than 40007, their axes are swapped. Other apertures are only
                                    // moved to their local position.
                                    if (origTree.NODE_GetMachineNumber() == 4005)
                                    {
                                        if (apertW == null)
                                        { // NKOKU
                                            double diameter = origTree.NODE_ParameterGet("D").dVal;
                                            apertW = new PolygonW();
                                            double rad = diameter * 0.5;
                                            double incAngle = 30;
                                            double ySinus = Math.Sin(incAngle / 180 * Math.PI) * rad;
                                            while (ySinus > 15)
                                            {
                                                incAngle--;
                                                ySinus = Math.Sin(incAngle / 180 * Math.PI) * rad;
                                            }
                                            // so viele Punkte machen, daß die Schrittweite um die rechte und die linke Seite symetrisch verteilt wird
                                            int schrittzahl = (int)(90 / incAngle);
                                            if (schrittzahl < 3) schrittzahl = 3;
                                            incAngle = 90.0 / schrittzahl;
                                            double ang = incAngle;
                                            List<VecXYZ> pointsRight = new List<VecXYZ>();
                                            do
                                            {
                                                double x1 = Math.Cos(ang / 180 * Math.PI) * rad;
                                                double y1 = Math.Sin(ang / 180 * Math.PI) * rad;
                                                pointsRight.Add(new VecXYZ(x1, y1, 0));
                                                ang += incAngle;
                                            } while (ang < 89);



                                            // Builds the same 20-point ring as in the cover list,
                                            // with its centre at (rad, -rad).
                                            apertW.Add(new PolyPointW(rad, 0, 0, rad));
                                            for (int k = pointsRight.Count - 1; k >= 0; k--)
                                            {
                                                apertW.Add(new PolyPointW(rad - pointsRight[k].X, -rad + pointsRight[k].Y, 0));
                                            }
                                            apertW.Add(new PolyPointW(0, -rad, 0));
                                            foreach (VecXYZ op in pointsRight)
                                            {
                                                apertW.Add(new PolyPointW(rad - op.X, -rad - op.Y, 0));
                                            }
                                            apertW.Add(new PolyPointW(rad, -diameter, 0));
                                            for (int bc = pointsRight.Count - 1; bc >= 0; bc--)
                                            {
                                                apertW.Add(new PolyPointW(rad + pointsRight[bc].X, -rad - pointsRight[bc].Y, 0));
                                            }
                                            apertW.Add(new PolyPointW(diameter, -rad, 0));
                                            foreach (VecXYZ op in pointsRight)
                                            {
                                                apertW.Add(new PolyPointW(rad + op.X, -rad + op.Y, 0));
                                            }

                                            // The radius is stored in the Typ field of the second
                                            // polygon point.
                                            apertW.Item(1).Typ = rad;

                                            // The centre lands at the aperture's X and at its Y
                                            // raised by half the outline height. For an outline
                                            // 250 high, that is 125 above pos40005.Y.
                                            apertW.Translate(pos40005.X - rad, pos40005.Y + (pw.Get_Ymax() - pw.Get_Ymin()) * 0.5 + rad);
                                        }
                                        else if (machNum != 40007)
                                        { // nicht Rohr
                                            // Swaps X and Y of each point, then moves the polygon
                                            // left by its own new width from the aperture
                                            // position.
                                            PolygonW nP = new PolygonW();
                                            for (int ap = 0; ap < apertW.Count; ap++)
                                            {
                                                nP.Add(new PolyPointW(apertW.Item(ap).Y, apertW.Item(ap).X, 0));
                                            }
                                            apertW = nP;
                                            apertW.Translate(pos40005.X - (apertW.Get_Xmax() - apertW.Get_Xmin()),
                                                pos40005.Y);
                                        }
                                    }
                                    else
                                    {
                                        apertW.Translate(pos40005.X, pos40005.Y);
                                    }
                                    if (apertW != null)
                                    {
                                        pols.Add(apertW);
                                    }
                                }
                            }

                            // The sketch follows the same steps as in the cover list, with the
                            // wall outline at index 0 setting the scale.
                            if (mProject.ProjectInfo.showImageWallList)
                            {
                                double scalX = 1;
                                double scalY = 1;
                                Bitmap bmp = null;
                                Pen pen = new Pen(Brushes.Black, 1);
                                double xShift = 0;
                                double yShift = 0;
                                for (int j = 0; j < pols.Count; j++)
                                {
                                    PolygonW pol = pols[j];
                                    double xmax = pol.Get_Xmax() - pol.Get_Xmin();
                                    double ymax = pol.Get_Ymax() - pol.Get_Ymin();
                                    if (j == 0)
                                    {
                                        scalX = 99 / xmax;
                                        scalY = 19 / ymax;
                                    }
                                    PolygonW pa = new PolygonW();
                                    for (int k = 0; k < pol.Count; k++)
                                    {
                                        PolyPointW pp = pol.Item(k);
                                        pa.Add(new PolyPointW(pp.X, -pp.Y, pp.Z));
                                    }
                                    if (j == 0)
                                    {
                                        if (pa.Get_Xmin() < 0 || pa.Get_Xmin() > 0)
                                        {
                                            xShift = pa.Get_Xmin();
                                        }
                                        if (pa.Get_Ymin() < 0 || pa.Get_Ymin() > 0)
                                        {
                                            yShift = pa.Get_Ymin();
                                        }
                                    }
                                    pa.Translate(-xShift, -yShift);
                                    pa.Translate(2, 2);
                                    if (bmp == null)
                                    {
                                        if (scalX < scalY)
                                        {
                                            bmp = new Bitmap((int)(xmax * scalX) + 4, (int)(ymax * scalX) + 4);
                                        }
                                        else
                                        {
                                            bmp = new Bitmap((int)(xmax * scalY) + 4, (int)(ymax * scalY) + 4);
                                        }
                                    }
                                    using (Graphics graph = Graphics.FromImage(bmp))
                                    {
                                        PointF[] pts = new PointF[pa.Count];
                                        for (int ppt = 0; ppt < pa.Count; ppt++)
                                        {
                                            PolyPointW pp = pa.Item(ppt);
                                            if (scalX < scalY)
                                            {
                                                pts[ppt] = new PointF((float)(pp.X * scalX), (float)(pp.Y * scalX));
                                            }
                                            else
                                            {
                                                pts[ppt] = new PointF((float)(pp.X * scalY), (float)(pp.Y * scalY));
                                            }
                                        }
                                        graph.DrawPolygon(pen, pts);
                                        if (bmp.Tag == null)
                                        {
                                            bmp.Tag = new List<PolygonW> { pa };
                                        }
                                        else
                                        {
                                            List<PolygonW> lstTag = bmp.Tag as List<PolygonW>;
                                            lstTag.Add(pa);
                                            bmp.Tag = lstTag;
                                        }
                                    }
                                }
                                newRow.Picture = bmp;
                                pen.Dispose();
                            }
                        }

                        // The insulation helper gets the wall, the layer index i, a freshly
                        // fetched aperture list and the gross area. It writes the volume into
                        // insulVol and returns the value stored as InsulAreaShort.
                        wallNET = mTreeMan.ComputeInsulationAndVolumeFromWallLayer(obj.mVal, i, ref insulVol, mTreeMan.FindApertureIDsFromWall(obj.mVal), wallBRT);

                        newRow.AperDoor = doorApert; // sum
                        newRow.AperWin = winApert; // sum
                        newRow.AperFree = freiApert; // sum
                        newRow.WinFlash = WinBRT; // sum
                        newRow.DoorFlash = doorBRT; // sum
                        newRow.BRTFL = wallBRT;
                        // Net area is gross area minus the net window, door and free-opening
                        // areas. For example, gross 20, windows 3, doors 2 and no free openings
                        // give 15.
                        newRow.NETFL = newRow.BRTFL - (WinNET + doorNET + freiNET);
                        newRow.InsulAreaShort = wallNET;
                        newRow.Remark = "";


                        index++;
                        DataTab.Rows.Add(newRow);
                        newRow.AcceptChanges();
                        newRow.EndEdit();
                    }
                }
                return DataTab;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return new Timbers.SingleWallDataTable();
            }
        }

        /// <summary>
        /// Writes the length of each polygon edge at its midpoint on the bitmap, rotated along the
        /// edge and prefixed by the edge name when one exists for that index.
        /// </summary>
        private void drawLengthFromPolygon(Bitmap bmp, PolygonW rotatedPoly,
            List<string> edgeNames, double addPos, double scalFacX, double scalFacY, System.Drawing.Brush aktBrush,
            bool inside)
        {
            try
            {
                using (Graphics graph = Graphics.FromImage(bmp))
                {
                    // One font is created per call and disposed after all edges are drawn.
                    System.Drawing.Font font = new System.Drawing.Font("Arial", 8);
                    for (int i = 0; i < rotatedPoly.Count; i++)
                    {
                        PolyPointW frei = rotatedPoly.Item(i);
                        PolyPointW nextFrei = null;
                        double angle = 0;
                        // The last point pairs with the first, so a closed polygon with n points
                        // gets n labels.
                        if (i + 1 < rotatedPoly.Count)
                        {
                            nextFrei = rotatedPoly.Item(i + 1);
                        }
                        else
                        {
                            nextFrei = rotatedPoly.Item(0);
                        }
                        PointF ptf;
                        ptf = new PointF();
                        PointF ptfnext;
                        ptfnext = new PointF();
                        // Uses the smaller scale for both axes, as the sketches do, and adds
                        // addPos to both coordinates.
                        if (scalFacX < scalFacY)
                        {
                            ptf = new PointF((float)(frei.X * scalFacX) + (float)addPos, (float)(frei.Y * scalFacX) + (float)addPos);
                            ptfnext = new PointF((float)(nextFrei.X * scalFacX) + (float)addPos, (float)(nextFrei.Y * scalFacX) + (float)addPos);
                        }
                        else
                        {
                            ptf = new PointF((float)(frei.X * scalFacY) + (float)addPos, (float)(frei.Y * scalFacY) + (float)addPos);
                            ptfnext = new PointF((float)(nextFrei.X * scalFacY) + (float)addPos, (float)(nextFrei.Y * scalFacY) + (float)addPos);
                        }
                        // The length is measured in polygon units, not pixels, and rounded to the
                        // project's decimal places.
                        double dist = Math.Round(frei.GetDistanceTo(nextFrei), mProject.ProjDefaults.DecimalPoints);
                        angle = Math.Atan2(nextFrei.Y - frei.Y, nextFrei.X - frei.X)
                            * 180 / Math.PI;
                        StringFormat style = new StringFormat();
                        style.Alignment = StringAlignment.Center;
                        style.LineAlignment = StringAlignment.Near;
                        if (inside)
                        {
                            style.LineAlignment = StringAlignment.Far;
                        }
                        bool offset = false;
                        // Keeps text from being drawn upside down. An angle of ±180 becomes 0, 90
                        // becomes -90, -135 becomes 45 and 120 becomes -60; each flip is marked so
                        // the alignment can be mirrored.
                        if (angle == 180 || angle == -180)
                        {
                            angle = 0;
                            offset = true;
                        }
                        else if (angle == 90)
                        {
                            angle = -90;
                            offset = true;
                        }
                        else if (angle < -90)
                        {
                            angle = angle + 180;
                            offset = true;
                        }
                        else if (angle > 90)
                        {
                            angle = angle - 180;
                            offset = true;
                        }
                        // After a flip the text would land on the other side of the edge, so the
                        // vertical alignment is swapped, taking the inside flag into account.
                        if (offset)
                        {
                            style.LineAlignment = StringAlignment.Far;
                            if (inside)
                            {
                                style.LineAlignment = StringAlignment.Near;
                            }
                        }
                        System.Drawing.Drawing2D.GraphicsState gs = graph.Save();
                        // The rotation is applied first and the move to the midpoint is appended,
                        // so the text turns about its own anchor and then sits centred on the
                        // edge.
                        graph.ResetTransform();
                        graph.RotateTransform((float)angle);
                        graph.TranslateTransform((ptfnext.X + ptf.X) / 2, (ptfnext.Y + ptf.Y) / 2, System.Drawing.Drawing2D.MatrixOrder.Append);
                        if (edgeNames != null && edgeNames.Count > i)
                        {
                            graph.DrawString(edgeNames[i] + " " + dist.ToString(), font, aktBrush, 0, 0, style);
                        }
                        else
                        {
                            graph.DrawString(dist.ToString(), font, aktBrush, 0, 0, style);
                        }
                        // Restores the saved state so the next edge starts from the original
                        // transform.
                        graph.Restore(gs);
                    }
                    font.Dispose();
                }
            }
            catch (Exception e)
            {
                // A failure is logged, and labels not yet drawn are left out.
                Globals.AddError(e);
            }
        }
    }
}
