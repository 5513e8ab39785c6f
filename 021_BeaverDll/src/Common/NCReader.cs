/*
 * Builds the text shown for one node of an NCTreeStructW: its name and parent path, its measures
 * (plate area and perimeter, solid-surface totals or section sizes), material, list-attribute
 * sums, CNC and SL positions and a file link. These are returned as three strings. Small helpers
 * read attributes, find parents and format lengths and areas in the chosen unit. The helpers share
 * the tree's current node: NODE_SetAsCurrent and GetParentNode move it, and every call that takes
 * no node id reads whatever node is current at that moment. ComboBoxSuggestionProvider keeps
 * paired keys and values, fills or reads a ComboBox, and autocompletes typed text by prefix
 * through its key, text and leave handlers, which coordinate through one flag.
 */
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace BeaverDll.Common
{
    public class NcTreeUtils
    {
        /// <summary>
        /// Returns three strings in a fixed order: body (parent path, then name), body2 (measures,
        /// material, attribute sums, blank lines for a file) and mask (CNC / SL positions and file
        /// link). It returns null if anything throws. Later steps depend on the current node set
        /// earlier, so their order matters.
        /// </summary>
        public static List<string> GetToolTipInfoText(NCTreeStructW ncTree, BeaverRes.StringManager sm, int treeID, eMeasureUnit unit, double decInchFoot, int dec, bool mat, bool attr, bool cnc, bool group, bool snr, bool storey, bool bSec, bool showName, bool showArea, bool showScope, bool isToolTip)
        {
            try
            {

                List<string> infos = new List<string>();
                string body = "";
                string body2 = "";
                string mask = "";
                string name = "";
                // Everything below that calls the tree without a node id reads the current node.
                // If the node cannot be made current, only the material, attribute, position,
                // parent and file parts are built.
                if (ncTree.NODE_SetAsCurrent(treeID))
                {
                    int machine = ncTree.NODE_GetMachineNumber();
                    // For this machine number the client parent becomes current and its id
                    // replaces treeID. Name, measures and parent lookups then describe that
                    // parent, but `machine` keeps the original value.
                    if (machine == 11002)
                        treeID = ncTree.NODE_ClientParentAsCurrent();

                    if (showName)
                    {
                        name = ncTree.NODE_GetName();

                        // For these two machine numbers, the "TypName" attribute wins, then
                        // "Name". The node's own name is kept only when both are missing or empty.
                        if (machine == 30002 || machine == 30003)
                        {
                            AttributeW typeAtt = ncTree.NODE_AttribGet("Name");
                            AttributeW nameAtt = ncTree.NODE_AttribGet("TypName");
                            if (nameAtt != null && nameAtt.cVal.Length > 0)
                                name = nameAtt.cVal;
                            else if (typeAtt != null && typeAtt.cVal.Length > 0)
                                name = typeAtt.cVal;
                        }
                    }


                    // When a plate outline exists, area and perimeter come from this polygon.
                    // Otherwise the node is treated as a solid built from surfaces.
                    PolygonW poly = ncTree.PLATE_GetPolygon(-1);
                    if (poly != null)
                    {
                        double area = poly.ComputeArea();
                        double length = poly.ComputePerimeter();
                        if (sm == null) sm = new BeaverRes.StringManager();

                        // The non-short-circuit `&` gives the same result as `&&` here. With both
                        // flags the text is "AreaBru-label area/perimeter unit/", and the section
                        // measures are appended after the last slash.
                        if (showArea & showScope)
                        {
                            body2 += sm.FindStringByKey("AreaBru") + " " + ConvertQuadratToText(area, unit, decInchFoot, dec) + "/";
                            body2 += ConvertToText(length, unit, decInchFoot, dec, true) + "/";
                        }
                        else if (showArea) body2 += sm.FindStringByKey("AreaBru") + " " + ConvertQuadratToText(area, unit, decInchFoot, dec);
                        else if (showScope) body2 += ConvertToText(length, unit, decInchFoot, dec, true) + "/";
                        // Appends "Wy/Hz/length" or a diameter after the area and perimeter text.
                        // It is also applied when both flags are off.
                        body2 = SetBodyTimberMeasure(body2, ncTree, machine, unit, decInchFoot, dec);

                    }
                    else
                    {
                        PolygonArrayW faces = ncTree.TETRA_GetSurfaces();
                        if (faces != null && faces.Count > 0)
                        {

                            // Perimeter of a solid: first all face perimeters are summed. Then,
                            // for each ordered pair of faces (i, j), every edge of face j whose
                            // two endpoints both lie on vertices of face i (within 0.001) has its
                            // length subtracted.
                            double length = 0.0;
                            for (int i = 0; i < faces.Count; ++i)
                            {
                                poly = faces.Item(i);
                                length += ComputePerimeter3D(poly);

                                for (int j = 0; j < faces.Count; ++j)
                                {
                                    if (j != i)
                                    {
                                        PolygonW p = faces.Item(j);
                                        for (int k = 0; k < p.Count; ++k)
                                        {
                                            if (IsPointOnPolygonPoint(poly, p.Item(k)))
                                            {
                                                // The last point pairs with point 0, so the closing
                                                // edge of face j is tested too.
                                                int kk = k + 1;
                                                if (k == p.Count - 1)
                                                    kk = 0;
                                                if (IsPointOnPolygonPoint(poly, p.Item(kk)))
                                                    length -= GetEdgeLength(p.Item(k), p.Item(kk));
                                            }
                                        }
                                    }
                                }
                            }

                            double area = 0.0;

                            // Area of a solid is the sum of the face areas. Each face's plane
                            // comes from its first three vertices, so every face needs at least
                            // three points.
                            for (int i = 0; i < faces.Count; i++)
                            {
                                poly = faces.Item(i);

                                // The transform is built from the plane normal, then transposed
                                // and applied to the face in place before ComputeArea. The
                                // perimeter loop above runs before these faces are transformed.
                                EqPlane ep = new EqPlane(new VecXYZ(poly.Item(0)), new VecXYZ(poly.Item(1)), new VecXYZ(poly.Item(2)));
                                Matrix43 m;
                                m = Matrix43.ComputeTransformMatrix(ep.N, null, 0, true);
                                Matrix43 mt = m.Transpose();
                                poly.Trans(mt.ConvertW());
                                area += poly.ComputeArea();
                            }
                            if (sm == null) sm = new BeaverRes.StringManager();

                            // Unlike the plate branch, this one adds no trailing slash and no
                            // section measures.
                            if (showArea & showScope)
                            {
                                body2 += sm.FindStringByKey("AreaBru") + " " + ConvertQuadratToText(area, unit, decInchFoot, dec) + "/";
                                body2 += ConvertToText(length, unit, decInchFoot, dec, true);
                            }
                            else if (showArea) body2 += sm.FindStringByKey("AreaBru") + " " + ConvertQuadratToText(area, unit, decInchFoot, dec);
                            else if (showScope) body2 += ConvertToText(length, unit, decInchFoot, dec, true);

                        }
                        else
                        {
                            // With neither an outline nor surfaces, only the section measures or
                            // diameter are shown.
                            body2 = SetBodyTimberMeasure(body2, ncTree, machine, unit, decInchFoot, dec);
                        }

                    }
                }

                // GetAttibuteString returns empty when the attribute is missing, so nothing is
                // added. A tooltip puts the material on its own line; other output uses a space.
                if (mat)
                {
                    string material = GetAttibuteString(ncTree, "Material");
                    if (material != string.Empty)
                    {
                        if (isToolTip)
                            body2 += ("\n" + material);
                        else
                            body2 += (" " + material);
                    }
                }
                if (attr)
                {
                    // Each row is: the split attribute value parts, then the attribute name at
                    // Count-2 and the node id last. Index 3 holds the computed value. The
                    // "Attribute:" header is written once, before the first row. An empty or null
                    // result adds nothing.
                    List<List<object>> summes = GetSummesFromAttributes(ncTree, treeID);
                    if (summes != null)
                    {
                        bool prev = false;
                        for (int i = 0; i < summes.Count; i++)
                        {
                            if (!prev)
                            {
                                if (sm == null) sm = new BeaverRes.StringManager();
                                body2 += ("\n\n" + sm.FindStringByKey("Attribute") + ":\n");
                                prev = true;
                            }
                            double val;
                            // A numeric value is rounded to two decimals. For example, a row named
                            // "Len" whose value is 12.345 gives "Len=12.35". A value that does not
                            // parse is printed as it is.
                            var ttt = double.TryParse(summes[i][3].ToString(), out val);
                            if (ttt == true)
                                body2 += (summes[i][summes[i].Count - 2].ToString() + "=" + Math.Round(val, 2).ToString());
                            else
                                body2 += (summes[i][summes[i].Count - 2].ToString() + "=" + summes[i][3].ToString());

                            if (i < summes.Count - 1)
                                body2 += ("\n");
                        }
                    }
                }


                // The separator is only filled after a CNC position, so "SL: n" gets a leading " /
                // " only when a CNC position was written. A value of -1 means the attribute is
                // missing or not an integer.
                string separator = "";
                if (cnc)
                {
                    int cnc_pos = GetAttibuteLong(ncTree, "CNC_Pos");
                    if (cnc_pos != -1)
                    {
                        mask += ("CNC: " + cnc_pos.ToString());
                        separator += " / ";
                    }
                }
                if (snr)
                {
                    int sl_pos = GetAttibuteLong(ncTree, "SLI_POS");
                    if (sl_pos != -1)
                    {
                        mask += separator;
                        mask += ("SL: " + sl_pos.ToString());
                    }
                }

                if (storey)
                {
                    string storeyN = "";
                    int storeyID = -1;
                    // GetParentNode makes the found parent the current node, so later reads
                    // without an id would see the parent. The File read below passes treeID
                    // explicitly.
                    GetParentNode(ncTree, treeID, 80001, ref storeyN, ref storeyID);
                    // The " / " is appended even when no parent was found, which leaves an empty
                    // segment.
                    body += (storeyN + " / ");
                }
                if (bSec)
                {
                    string name2 = "";
                    int sid = -1;
                    GetParentNode(ncTree, treeID, 80002, ref name2, ref sid);
                    body += (name2 + " / ");
                }

                string orderName = "";
                int orderID = -1;
                // A parent with machine 41010 takes precedence. The 20001 parent is looked up only
                // when there is none and `group` is set.
                GetParentNode(ncTree, treeID, 41010, ref orderName, ref orderID);
                if (orderID != -1)
                    body += (orderName + " / ");
                else if (group)
                {
                    string groupN = "";
                    int groupID = -1;
                    GetParentNode(ncTree, treeID, 20001, ref groupN, ref groupID);
                    if (groupID != -1)
                        body += (groupN + " / ");
                }

                // The link text goes into mask only if the path exists on disk. The three blank
                // lines added to body2 go with that link text.
                string file = ncTree.NODE_AttribGet("File", treeID);
                if (file != null && File.Exists(file))
                {
                    string line = string.Format("<a>-TAB-> {0}-</a> ", file);
                    mask += line;
                    for (int i = 0; i < 3; ++i)
                        body2 += " \n";
                }

                // The node name comes last, after the storey / section / order-or-group path.
                body += name;
                infos.Add(body);
                infos.Add(body2);
                infos.Add(mask);
                return infos;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Appends "Wy/Hz/length" when all three parameters exist. For example, Wy=12, Hz=24,
        /// Lx=400 with unit cm and dec 1 gives "12/24/400". Otherwise, for machines 60003 and
        /// 70015, it appends "Ø" and Wy. The parameters are read from the current node. On an
        /// exception the text built so far is returned.
        /// </summary>
        private static string SetBodyTimberMeasure(string body, NCTreeStructW ncTree, int machine, eMeasureUnit unit, double decInchFoot, int dec)
        {
            try
            {
                ParameterW Wy = ncTree.NODE_ParameterGet("Wy");
                ParameterW Hz = ncTree.NODE_ParameterGet("Hz");
                ParameterW Lx = ncTree.NODE_ParameterGet("Lx");
                if (Wy != null && Hz != null && Lx != null)
                {
                    // The third value defaults to Lx and may be replaced by the bounding-box
                    // length below.
                    var width = Lx.dVal;


                    body += ConvertToText(Wy.dVal, unit, decInchFoot, dec);
                    body += "/";
                    body += ConvertToText(Hz.dVal, unit, decInchFoot, dec);

                    if (IsToolTipWithMeasureToShow(machine))
                    {
                        var ptMin = new XYZW(0, 0, 0);
                        var ptMax = new XYZW(0, 0, 0);
                        // The -999 start value means the box length is used only when NODE_GetBox
                        // succeeds and its X extent is positive.
                        double newLength = -999;
                        if (ncTree.NODE_GetBox(true, ptMin, ptMax, false))
                            newLength = ptMax.GetX() - ptMin.GetX();
                        if (newLength > 0)
                            width = newLength;
                    }

                    body += "/";
                    body += ConvertToText(width, unit, decInchFoot, dec);

                }
                else if (machine == 60003 || machine == 70015)
                {
                    if (Wy != null)
                    {
                        body += "Ø";
                        body += ConvertToText(Wy.dVal, unit, decInchFoot, dec);
                    }
                }

            }
            catch (Exception ex) { Globals.AddError(ex); }
            return body;

        }

        /// <summary>
        /// Returns false for machine numbers 80299 to 80313 inclusive. Those nodes keep Lx as their
        /// length instead of the box extent.
        /// </summary>
        private static bool IsToolTipWithMeasureToShow(int machine)
        {
            if (machine >= 80299 && machine <= 80313)
                return false;

            return true;
        }

        /// <summary>
        /// Tooltip variant: it calls the main builder with isToolTip true. When the result is null
        /// or body2 is empty, it returns "", formatMask, "", which puts the mask in the second
        /// slot, not the third.
        /// </summary>
        public static List<string> GetToolTipInfoText(NCTreeStructW ncTree, BeaverRes.StringManager sm, int treeID, eMeasureUnit unit, double decInchFoot, int dec, string formatMask, bool mat, bool attr, bool cnc, bool group, bool snr, bool storey, bool bSec, bool showName, bool showArea, bool showScope)
        {
            try
            {
                List<string> infos = GetToolTipInfoText(ncTree, sm, treeID, unit, decInchFoot, dec, mat, attr, cnc, group, snr, storey, bSec, showName, showArea, showScope, true);
                if (infos == null || infos[1].Length < 1)
                {
                    string body = "";
                    string mask = formatMask;
                    string emty = "";
                    return new List<string>() { body, mask, emty };
                }
                return infos;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads from the current node. A missing attribute or a conversion error gives 0.0, the
        /// same as a real zero.
        /// </summary>
        public static double GetAttibuteDouble(NCTreeStructW tree, string attName)
        {
            try
            {
                AttributeW attrDist = tree.NODE_AttribGet(attName);
                if (attrDist != null)
                {
                    return StringW.ConvertToDouble(attrDist.cVal);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return 0.0;
        }

        /// <summary>
        /// Reads from the current node. Convert.ToInt32 throws on non-numeric text, which is
        /// logged. Missing or non-integer values both give -1.
        /// </summary>
        public static int GetAttibuteLong(NCTreeStructW tree, string attName)
        {
            try
            {
                AttributeW attrDist = tree.NODE_AttribGet(attName);
                if (attrDist != null)
                {
                    return Convert.ToInt32(attrDist.cVal);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return -1;
        }

        /// <summary>
        /// Reads by explicit node id, so the current node does not matter. An empty value also
        /// yields -1, without logging.
        /// </summary>
        public static int GetAttibuteLong(NCTreeStructW tree, int nodeId, string attName)
        {
            try
            {
                string attrDist = tree.NODE_AttribGet(attName, nodeId);
                if (attrDist != null && attrDist.Length > 0)
                {
                    return Convert.ToInt32(attrDist);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return -1;
        }

        /// <summary>
        /// Reads from the current node and returns an empty string when the attribute is missing or
        /// an error occurs.
        /// </summary>
        public static string GetAttibuteString(NCTreeStructW tree, string attName)
        {
            try
            {
                AttributeW attrDist = tree.NODE_AttribGet(attName);
                if (attrDist != null)
                {
                    return attrDist.cVal;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return string.Empty;
        }

        /// <summary>
        /// The stored integer is passed to Color.FromArgb(int), so its top byte becomes alpha. A
        /// plain RGB value such as 255 therefore gives a fully transparent color. Errors return
        /// Color.Empty without logging.
        /// </summary>
        public static System.Drawing.Color ReadColor(NCTreeStructW tree, string key)
        {
            try
            {
                AttributeW attribute = tree.NODE_AttribGet(key);
                if (attribute != null)
                {
                    int clr = Convert.ToInt32(attribute.cVal);
                    return System.Drawing.Color.FromArgb(clr);
                }
                return System.Drawing.Color.Empty;
            }
            catch { }
            return System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Finds the nearest parent with the given machine number and makes it the current node. If
        /// the parent id cannot be made current, or anything throws, the outputs are reset to ""
        /// and -1.
        /// </summary>
        public static void GetParentNode(NCTreeStructW tree, int nodeId, int machine, ref string parentName, ref int parentID)
        {
            try
            {
                parentID = tree.NODE_FindParent(nodeId, machine);
                if (tree.NODE_SetAsCurrent(parentID))
                {
                    parentName = tree.NODE_GetName();
                    return;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            parentName = "";
            parentID = -1;
        }

        /// <summary>
        /// True when p lies within 0.001 of any vertex of poly. This is a vertex match, not a test
        /// against the polygon's edges.
        /// </summary>
        private static bool IsPointOnPolygonPoint(PolygonW poly, PolyPointW p)
        {
            try
            {
                for (int i = 0; i < poly.Count; ++i)
                {
                    if (GetEdgeLength(poly.Item(i), p) < 0.001)
                        return true;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return false;
        }

        private static double GetEdgeLength(PolyPointW p1, PolyPointW p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2) + Math.Pow(p2.Z - p1.Z, 2));
        }

        /// <summary>
        /// Sums the edges v→v+1 and then adds the closing edge from the last point back to point 0
        /// when there are at least three points. A triangle gives edges 0-1, 1-2 and 2-0. Two
        /// points give one edge; zero or one point gives 0.
        /// </summary>
        private static double ComputePerimeter3D(PolygonW p)
        {
            try
            {
                double length = 0.0;
                PolyPointW p1 = null;
                int cnt = p.Count - 1;
                for (int v = 0; v < cnt; ++v)
                {
                    p1 = p.Item(v + 1);
                    length += GetEdgeLength(p.Item(v), p1);
                }
                if (cnt > 1)
                    length += GetEdgeLength(p.Item(0), p1);

                return length;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return 0.0;

        }


        /// <summary>
        /// Collects every attribute of node `id` marked bForList. Each one becomes a row: its value
        /// split on ';', then its name, then the id. For non-"text" rows, element 3 is recomputed
        /// from element 4 (the calculation mode) and element 2 (the type). Any exception returns
        /// null without logging.
        /// </summary>
        public static List<List<object>> GetSummesFromAttributes(NCTreeStructW ncTree, int id)
        {
            try
            {
                List<List<object>> Infos = new List<List<object>>();
                // Makes `id` current. The attribute loop, NODE_GetBox and the bounding box used
                // below all act on this node.
                ncTree.NODE_SetAsCurrent(id);
                for (int i = 0; i < ncTree.NODE_AttribCnt(); i++)
                {
                    AttributeW wAtt = ncTree.NODE_AttribGet(i);
                    if (wAtt.bForList)
                    {
                        List<object> data = new List<object>();
                        string[] splitValue = wAtt.cVal.Split(';');
                        for (int j = 0; j < splitValue.Length; j++)
                            data.Add(splitValue[j]);
                        data.Add(wAtt.cName);
                        data.Add(id);
                        Infos.Add(data);
                    }
                }

                for (int i = 0; i < Infos.Count; i++)
                {
                    string machine = Infos[i][5].ToString().Split(';')[0];

                    if (Infos[i][2].ToString() != "text")
                    {
                        double value1, value = 0.0;
                        if (Infos[i] != null)
                        {
                            try
                            {
                                value1 = 0.0;
                                // A value that does not parse stays 0, so every product below
                                // becomes 0.
                                double.TryParse(Infos[i][3].ToString(), out value1); //get an atribute value from measure string
                                value = value1;
                            }
                            catch (Exception e) { }
                        }
                        double vol = 0.0;
                        string calc = Infos[i][4].ToString();
                        // A mode not listed here leaves vol at 0, and 0 is then written into
                        // element 3.
                        switch (calc)
                        {
                            case "nothing": vol = value;
                                break;
                            // Footprint area (plate outline, or sizeX × sizeY) times sizeZ times
                            // 1e-6 times the value. For example, 10 × 20 × 400 = 80000, giving
                            // 0.08 × value. The factors match the centimetre base that
                            // ConvertToText uses (ratio 1 for cm).
                            case "volume":
                                PolygonW res = ncTree.PLATE_GetPolygon(id);
                                FormularCut ffc = new FormularCut(ncTree, id, ePageTypes.axis);
                                if (res == null)
                                    vol = ffc.sizeX * ffc.sizeY;
                                else
                                    vol = res.ComputeArea();

                                vol = vol * ffc.sizeZ * 1.0e-6 * value; //parameter value, measure, attribute value multipy
                                break;
                            // The bounding box X extent times 1e-2 times the value. If NODE_GetBox
                            // fails, vol stays 0.
                            case "length":
                                var ptMin = new XYZW(0, 0, 0);
                                var ptMax = new XYZW(0, 0, 0);
                                if (ncTree.NODE_GetBox(true, ptMin, ptMax, false))
                                    vol = (ptMax.GetX() - ptMin.GetX()) * 1.0e-2 * value;
                                break;
                            // Without an outline, a rectangle is built: the axis points at
                            // +sizeY/2 and -sizeY/2 form one side, and that side is shifted by
                            // sizeX in Y. The area times 1e-4 is multiplied by the value only when
                            // it is positive.
                            case "area":
                                PolygonW pr = ncTree.PLATE_GetPolygon(id);
                                if (pr == null)
                                {
                                    ffc = new FormularCut(ncTree, id, ePageTypes.axis);
                                    EqRay r = ffc.GetAxis(ffc.sizeY * 0.5, 0.0);
                                    EqRay r2 = ffc.GetAxis(-ffc.sizeY * 0.5, 0.0);

                                    pr = new PolygonW();
                                    pr.Add(new PolyPointW(r.Org.X, r.Org.Y, 0.0));
                                    pr.Add(new PolyPointW(r2.Org.X, r2.Org.Y, 0.0));
                                    pr.Add(new PolyPointW(r2.Org.X, r2.Org.Y + ffc.sizeX, 0.0));
                                    pr.Add(new PolyPointW(r.Org.X, r.Org.Y + ffc.sizeX, 0.0));
                                }//if no polyline
                                if (pr != null)
                                {
                                    double tempArea = pr.ComputeArea() * 1.0e-4;
                                    if (tempArea > 0)
                                        vol = tempArea * value;
                                }
                                break;
                            // This and the following cases multiply the value by the number of
                            // client ids in a machine range, and give 0 when no array is returned.
                            case "SOLID_CNC_KERVE":
                                longArrayW Kerv_ = ncTree.NODE_GetClientIDs(id,
                                    200, 200); //KERVE count
                                if (Kerv_ != null)
                                    vol = value * Kerv_.Count;
                                else
                                    vol = 0.0;
                                break;
                            case "SOLID_CNC_FIRSTBLATT":
                                longArrayW FLA_ = ncTree.NODE_GetClientIDs(id,
                                    1100, 1100); //FIRSTBLATT count
                                if (FLA_ != null)
                                    vol = value * FLA_.Count;
                                break;
                            case "SOLID_CNC_HOBELN":
                                longArrayW Hobeln = ncTree.NODE_GetClientIDs(id,
                                    1400, 1400); //HOBELN count
                                if (Hobeln != null)
                                    vol = value * Hobeln.Count;
                                else
                                    vol = 0.0;
                                break;
                            case "SOLID_CNC_BOHRUNG":
                                longArrayW DRILLING_ = ncTree.NODE_GetClientIDs(id,
                                    400, 400); //BOHRUNG count
                                if (DRILLING_ != null)
                                    vol = value * DRILLING_.Count;
                                else
                                    vol = 0.0;
                                break;
                            case "SOLID_CNC_SW_ZAPFEN":
                                longArrayW SW_Z_ = ncTree.NODE_GetClientIDs(id,
                                    1700, 1705); //DOVETAIL count
                                if (SW_Z_ != null)
                                    vol = value * SW_Z_.Count;
                                else vol = 0.0;
                                break;
                        }
                        if (Infos[i][2].ToString() != "text")
                        {

                            // "piece" rows are rounded with Math.Round's default to-even rule, so
                            // 2.5 becomes 2 and 3.5 becomes 4. Other types keep the unrounded
                            // double.
                            if (Infos[i][2].ToString() == "piece")
                                Infos[i][3] = Math.Round(vol);
                            else
                                Infos[i][3] = vol;
                        }
                    }
                }
                return Infos;
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Returns one entry per id in the same order. Each entry is that node's row list, or null.
        /// Each call makes that id the current node.
        /// </summary>
        public static List<object> GetSummesFromAttributes(NCTreeStructW ncTree, longArrayW ids)
        {
            try
            {
                List<object> totalList = new List<object>();

                for (int i = 0; i < ids.Count; i++)
                {
                    totalList.Add(GetSummesFromAttributes(ncTree, ids.ItemVal(i)));
                }
                return totalList;
            }
            catch (Exception ex) { }
            return null;
        }


        /// <summary>
        /// Scales a centimetre value to the unit: mm ×10, inch ÷2.54, and so on. Units without a
        /// case, including inch_foot, keep ratio 1. inch_foot splits the value into feet, whole
        /// inches and eighths-style fractions of 1/decInchFoot. For example, 100 with decInchFoot 8
        /// gives 3 ft (91.44), 3 in (7.62), then 0.94 / 0.3175 = 2, printed as 3' 3 2/8".
        /// </summary>
        private static string ConvertToText(double val, eMeasureUnit unit, double decInchFoot, int dec, bool withMeasureUnit = false)
        {
            try
            {
                double ratio = 1.0;
                switch (unit)
                {
                    case eMeasureUnit.cm:
                        ratio = 1.0;
                        break;
                    case eMeasureUnit.mm:
                        ratio = 10.0;
                        break;
                    case eMeasureUnit.dm:
                        ratio = 0.1;
                        break;
                    case eMeasureUnit.m:
                        ratio = 0.01;
                        break;
                    case eMeasureUnit.inch:
                        ratio = 1.0 / 2.54;
                        break;
                    case eMeasureUnit.foot:
                        ratio = 1.0 / 30.48;
                        break;
                    case eMeasureUnit.yard:
                        ratio = 1.0 / 91.44;
                        break;
                    default:
                        ratio = 1.0;
                        break;
                }
                val = val * ratio;

                if (unit == eMeasureUnit.inch_foot)
                {

                    double oldVal = val;
                    int feet = (int)(oldVal / 30.48);
                    oldVal = oldVal - feet * 30.48;
                    int inch = (int)(oldVal / 2.54);
                    int allInch = (int)((oldVal - inch * 2.54) / (2.54 / decInchFoot));

                    string f = "";
                    if (feet != 0)
                        f = feet.ToString() + "\' ";

                    string i = "";
                    if (allInch != 0)
                        i = " " + allInch.ToString() + "/" + decInchFoot.ToString(); ;
                    return f + inch.ToString() + i + "\"";
                }

                // Trailing zeros are trimmed back to the separator, and a bare separator is
                // dropped. With dec 2, "12.50" becomes "12.5" and "12.00" becomes "12". With dec 0
                // the loop does not run.
                string res = val.ToString("F" + dec.ToString(), System.Globalization.NumberFormatInfo.CurrentInfo);
                int afterComa = res.Length - dec - 1;

                for (int i = res.Length - 1; i != afterComa; i--)
                {
                    if (res.Substring(i, 1) != "0")
                        break;
                    res = res.Remove(i);
                }
                string decSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                if (decSeparator.Length > 0 && res.EndsWith(decSeparator))
                    res = res.Remove(res.Length - decSeparator.Length);

                // The label is added only when withMeasureUnit is true. Units without a case get
                // "m".
                string measure = "";
                switch (unit)
                {
                    case eMeasureUnit.cm:
                        measure = "cm";
                        break;
                    case eMeasureUnit.mm:
                        measure = "mm";
                        break;
                    case eMeasureUnit.dm:
                        measure = "dm";
                        break;
                    case eMeasureUnit.m:
                        measure = "m";
                        break;
                    case eMeasureUnit.inch:
                        measure = "in";
                        break;
                    case eMeasureUnit.foot:
                        measure = "ft";
                        break;
                    case eMeasureUnit.yard:
                        measure = "yd";
                        break;
                    default:
                        measure = "m";
                        break;
                }

                if (withMeasureUnit)
                    return res + " " + measure;
                return res;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return "";
        }
        /// <summary>
        /// Converts cm² to m² (×0.0001) and trims zeros as ConvertToText does. For example, 50000
        /// with dec 2 gives "5.00", then "5 m²". The unit only changes the label to " sq.m" for
        /// inch, foot and inch_foot; the number is not converted.
        /// </summary>
        public static string ConvertQuadratToText(double val, eMeasureUnit unit, double decInchFoot, int dec)
        {
            try
            {
                val = val * 0.0001;
                string res = val.ToString("F" + dec.ToString(), System.Globalization.NumberFormatInfo.CurrentInfo);
                int afterComa = res.Length - dec - 1;

                for (int i = res.Length - 1; i != afterComa; i--)
                {
                    if (res.Substring(i, 1) != "0")
                        break;
                    res = res.Remove(i);
                }
                string decSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                if (decSeparator.Length > 0 && res.EndsWith(decSeparator))
                    res = res.Remove(res.Length - decSeparator.Length);

                string measure = "m";

                if (unit == eMeasureUnit.inch || unit == eMeasureUnit.foot || unit == eMeasureUnit.inch_foot)
                    return res + " sq." + measure;
                return res + " " + measure + "²";
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return "";
        }
    }
    /// <summary>
    /// Keeps keys and values in two collections paired by index, and drives prefix autocomplete on
    /// one ComboBox.
    /// </summary>
    public class ComboBoxSuggestionProvider
    {
        /// <summary>
        /// Public so callers can fill the collections directly. Add keeps both collections the same
        /// length so indices stay paired.
        /// </summary>
        public System.Collections.Specialized.StringCollection mValues;
        public intCollection mKeys;

        private System.Windows.Forms.ComboBox mCombo;

        /// <summary>
        /// Index in mValues of the last match. Searches start there, or just after it.
        /// </summary>
        private int lastFound = 0;
        /// <summary>
        /// When true, TextChanged does not autocomplete. Back, Delete, Leave and the code's own
        /// Text assignments set it; any other key clears it.
        /// </summary>
        private bool mNoSearch = true;

        public int DefaultKey = -1;
        public string DefaultValue = "";

        public ComboBoxSuggestionProvider()
        {
            mValues = new System.Collections.Specialized.StringCollection();
            mKeys = new intCollection();
        }
        public string GetValueByIndex(int Index)
        {
            if (Index < 0 || Index >= mValues.Count)
            {
                return "";
            }
            return mValues[Index];
        }
        /// <summary>
        /// Returns DefaultValue when the key is absent or has no matching value.
        /// </summary>
        public string GetValueByKey(int Key)
        {
            int inde = mKeys.IndexOf(Key);
            if (inde < 0 || inde >= mValues.Count)
            {
                return DefaultValue;
            }
            return mValues[inde];
        }
        public bool Contains(string name)
        {
            return mValues.Contains(name);
        }

        /// <summary>
        /// Case-insensitive match that returns the key of the first equal value, or DefaultKey if
        /// none matches.
        /// </summary>
        public int GetKey(string Value)
        {
            for (int i = 0; i < mKeys.Count; i++)
            {
                if (string.Compare(GetValueByIndex(i), Value, true) == 0)
                {
                    return mKeys[i].mVal;
                }
            }
            return DefaultKey;
        }
        /// <summary>
        /// Returns the index StringCollection.Add gives the new value, which is also the new key's
        /// index.
        /// </summary>
        public int Add(int Key, string Value)
        {
            mKeys.Add(Key);
            return mValues.Add(Value);
        }
        public void ConnectToComboBox(System.Windows.Forms.ComboBox combo)
        {
            ConnectToComboBox(combo, false);
        }
        /// <summary>
        /// With UseItemsFromComboBox, the combo's items become the values and their positions
        /// 0..n-1 become the keys. Otherwise the combo's items are replaced by mValues. A null
        /// combo returns before any handler is attached.
        /// </summary>
        public void ConnectToComboBox(System.Windows.Forms.ComboBox combo, bool UseItemsFromComboBox)
        {
            mCombo = combo;

            if (mCombo == null)
                return;

            if (UseItemsFromComboBox)
            {
                mValues.Clear();
                mKeys.Clear();

                for (int i = 0; i < mCombo.Items.Count; i++)
                {
                    mValues.Add(mCombo.Items[i].ToString());
                    mKeys.Add(i);
                }
            }
            else
            {
                mCombo.Items.Clear();
                for (int i = 0; i < mValues.Count; i++)
                {
                    mCombo.Items.Add(mValues[i]);
                }
            }

            mCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.combo_KeyDown);
            mCombo.TextChanged += new System.EventHandler(this.combo_TextChanged);
            mCombo.Leave += new System.EventHandler(this.combo_Leave);
        }

        public int Count
        {
            get { return mValues.Count; }
        }

        /// <summary>
        /// Case-insensitive comparison over the shorter length only. "AB" against "ABC" counts as a
        /// match, and an empty StartString matches everything.
        /// </summary>
        private bool StringStartsWith(string FullString, string StartString)
        {
            FullString = FullString.ToUpper();
            StartString = StartString.ToUpper();

            for (int i = 0; i < Math.Min(FullString.Length, StartString.Length); i++)
            {
                if (FullString[i] != StartString[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Cyclic search: it starts at lastFound (inclusive) or the item after it and wraps with
        /// modulo. On a match it stores the index and replaces Entry with the full value. With no
        /// values the loop does not run, so there is no modulo by zero.
        /// </summary>
        private bool Search(bool StartWithLastFound, ref string Entry)
        {
            int start = StartWithLastFound ? lastFound : lastFound + 1;

            for (int i = start; i < (mValues.Count + start); i++)
            {
                if (StringStartsWith(mValues[i % mValues.Count], Entry))
                {
                    lastFound = i % mValues.Count;
                    Entry = mValues[i % mValues.Count];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Up and Down jump to the next value starting with the text before the caret. The caret is
        /// kept and the completed tail is selected. The key is marked handled in both cases.
        /// </summary>
        private void combo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (mCombo == null)
                return;
            string searchString = null;
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Back:
                    mNoSearch = true;
                    break;
                case System.Windows.Forms.Keys.Delete:
                    mNoSearch = true;
                    break;
                case System.Windows.Forms.Keys.Up:
                case System.Windows.Forms.Keys.Down:
                    searchString = mCombo.Text.Substring(0, mCombo.SelectionStart);
                    if (Search(false, ref searchString))
                    {
                        int tempSelStart = mCombo.SelectionStart;
                        // Set before assigning Text so that the TextChanged raised by the
                        // assignment returns without searching again.
                        mNoSearch = true;
                        mCombo.Text = searchString;
                        mCombo.SelectionStart = tempSelStart;
                        mCombo.SelectionLength = mCombo.Text.Length - tempSelStart;
                    }
                    e.Handled = true;
                    break;
                default:
                    mNoSearch = false;
                    break;
            }
        }

        /// <summary>
        /// While typing, searches from the current match. On a hit the text is completed and the
        /// added tail is selected so that the next key replaces it. For example, with "Oak" and
        /// "Olive", typing "ol" becomes "Olive" with "ive" selected.
        /// </summary>
        private void combo_TextChanged(object sender, EventArgs e)
        {
            if (mCombo == null)
                return;
            if (mNoSearch)
                return;
            string searchString = mCombo.Text;
            if (searchString == "")
                return;

            if (Search(true, ref searchString) == true)
            {
                int tempSelStart = mCombo.SelectionStart;
                mNoSearch = true;
                // StringStartsWith can match a value shorter than the typed text. This check stops
                // such a match from shortening what was typed.
                if (mCombo.Text.Length <= searchString.Length)
                {
                    mCombo.Text = searchString;
                }
                // Re-enabled right after the program's own assignment, so the next typed character
                // searches again.
                mNoSearch = false;
                mCombo.SelectionStart = tempSelStart;
                mCombo.SelectionLength = mCombo.Text.Length - mCombo.SelectionStart;
            }
        }

        /// <summary>
        /// Stops autocomplete after focus leaves, until a key other than Back or Delete is pressed.
        /// </summary>
        private void combo_Leave(object sender, EventArgs e)
        {
            if (mCombo == null)
                return;
            mNoSearch = true;
        }
    }
}
