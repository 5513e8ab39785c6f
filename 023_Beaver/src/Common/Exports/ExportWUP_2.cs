/*
 * Turns a wall element in mWallTree into the text records of an interface file: header lines with
 * element type, name and size, one record per beam, and for each panel layer its panel outlines,
 * nail lines, saw or mill contours, cutouts and MP point pairs. CreateInterfaceFile drives the
 * run. It gathers the nodes of a client index range, takes the first one with machine number 40001
 * as reference, builds mElementMatrix from it, and writes the beams before the layers on either
 * side. Geometry is mapped through mElementMatrix with a scale of 10, and numbers are formatted
 * with mNumberFormat and mCulture. WriteTimberWork stores the beam outlines in TW, which
 * WritePanelLayer later intersects with each layer for the nail lines; WriteToFile saves the
 * collected mLines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Beaver;
using MCppLink;
using Beaver.Common;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Common.Exports
{
	/// <summary>
	/// Uses mLines, mWallTree, mElementMatrix, TW, DirY, SawContour, mNumberFormat and mCulture,
	/// none of which are declared here, so they come through ExportWUP; the methods below only
	/// append to mLines.
	/// </summary>
	internal class ExportWUP_2 : ExportWUP
	{
        /// <summary>
        /// Forwards the direction and saw-contour choices to the base together with two fixed
        /// flags, true and false.
        /// </summary>
        public ExportWUP_2(bool bDirY, bool bSawContour)
            : base(bDirY, bSawContour, true, false)
        { }

        /// <summary>
        /// Writes each entry of mLines as one line in ASCII, so any character outside that range,
        /// for example in a node name, is replaced by '?'. Every exception from the write, such as
        /// a bad path or a locked file, is swallowed and reported only as false.
        /// </summary>
        protected override bool WriteToFile(String filePath)
        {
            try
            {
                File.WriteAllLines(filePath, mLines, Encoding.ASCII);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// num1 and num2 form an inclusive range of client indices; name goes into the ELN record,
        /// and dt, minN1, minN2 and dia are passed on to every layer. Entries after the reference
        /// plate become inner layers PLI1, PLI2, ..., and entries before it, walked backwards,
        /// become outer layers PLA1, PLA2, .... Example: nodes [A, other, B(40001), C, D] give ix =
        /// 2, C as PLI1, D as PLI2 and A as PLA1; B itself gets no panel layer.
        /// </summary>
        protected override void CreateInterfaceFile(String name, int num1, int num2, double dt, double minN1, double minN2, double dia)
        {
            // num1 is consumed as the loop counter. Only machine numbers 40001 and 40002 keep
            // their id; others keep their slot as -1, so list positions still follow the client
            // order that the split around ix depends on.
            List<int> list = new List<int>(num2 - num1);

            while (num1 <= num2)
            {
                int id = mWallTree.NODE_ClientGetID(num1++);
                int typ = mWallTree.NODE_GetMachineNumber(id);
                if (typ == 40001 || typ == 40002)
                {
                    list.Add(id);
                }
                else
                {
                    list.Add(-1);
                }
            }

            // The header is added before the reference search, so a run without a 40001 node still
            // leaves these header lines in mLines.
            WriteFileHeader(name, mWallTree.NODE_AttribGet("AussenWand", -1), list);

            BeaverDll.Common.VecXYZ vA = new BeaverDll.Common.VecXYZ(0f, 0f, -1f);

            // Besides returning the id, InitElementMatrix sets mElementMatrix and the current
            // node; ix receives the reference entry's list index.
            int iA = InitElementMatrix(list, out int ix);

            // Nothing after the header is written in this case, since every later step maps
            // geometry through mElementMatrix.
            if (iA < 0)
            {
                //  Fehler:  keine Platte als Nullidx unter dem Element gefunden
                return;
            }

            mWallTree.BOUGH_SimplifyModel(iA);

            List<TFace> FA = new List<TFace>();
            // The beam faces are built with mElementMatrix and viewed along -Z;
            // WriteTimberWork fills TW, which the nail lines of every layer read later, so it must
            // run before the layers.
            BeaverDll.View3D.D3DSolidModel.CreateFaceList(mWallTree, iA, mElementMatrix, vA, 10, FA);

            WriteTimberWork(FA, iA);

            // num1 is reused as the running layer number; -1 slots are skipped without using up a
            // number, and the key gets two trailing spaces like the other record keys.
            num1 = 1;
            for (int i = ix + 1; i != list.Count; i++)
            {
                int id = list[i];
                if (id >= 0)
                {
                    //  PLInnenseite
                    WritePanelLayer(FA, id, true, "PLI" + (num1++) + "  ", dt, minN1, minN2, dia);
                }
            }

            num1 = 1;
            // Walks from the entry just before the reference back to index 0, so the layer next to
            // the reference becomes PLA1.
            for (int i = ix - 1; i != -1; i--)
            {
                int id = list[i];
                if (id >= 0)
                {
                    //  PLAussenseite
                    WritePanelLayer(FA, id, false, "PLA" + (num1++) + "  ", dt, minN1, minN2, dia);
                }
            }
        }

        /// <summary>
        /// Returns the id of the first plate with machine number 40001 and its list index in k, or
        /// -1 for both. mElementMatrix is built from its polygon box and position, scaled by 10 and inverted so
        /// the model is mapped into element coordinates. DirY swaps the axes so the element length
        /// runs along machine X.
        /// </summary>
        int InitElementMatrix(List<int> ids, out int k)
        {
            for (int i = 0; i != ids.Count; i++)
            {
                int id = ids[i];
                if (mWallTree.NODE_GetMachineNumber(id) == 40001)
                {
                    k = i;
                    // The polygon, movement and parameter reads below that pass -1 run after this
                    // call.
                    mWallTree.NODE_SetCurrent(id);
                    PolygonW p = mWallTree.PLATE_GetPolygon(-1);
                    XYZW q = mWallTree.NODE_MovementGet(-1, false);

                    // Both branches put the origin at the movement q plus a polygon box corner,
                    // with Y shifted back by half of parameter 2, all times 10. Example without
                    // DirY: q.X = 100 and Xmax = 500 give an X origin of (100 + 500) * 10 = 6000;
                    // with DirY the X origin comes from Xmin instead, and the first matrix entry
                    // is 0 rather than -1.
                    if (DirY)
                    {
                        //
                        //      T1 -->  S3
                        //               +---------+
                        //               |         | d1
                        //               +---------+
                        //                   d0
                        //
                        mElementMatrix = new Matrix43(0, 0, 1, 1, 0, 0, 0, 1, 0, (q.GetX() + p.Get_Xmin()) * 10, (q.GetY() - 0.5 * mWallTree.NODE_ParameterGet(-1, 2)) * 10, (q.GetZ() + p.Get_Ymin()) * 10);
                    }
                    else
                    {
                        //      S3 <-- T1X
                        //               +---------+
                        //               |         | d1
                        //               +---------+
                        //                   d0
                        //
                        mElementMatrix = new Matrix43(-1, 0, 0, 0, 0, 1, 0, 1, 0, (q.GetX() + p.Get_Xmax()) * 10, (q.GetY() - 0.5 * mWallTree.NODE_ParameterGet(-1, 2)) * 10, (q.GetZ() + p.Get_Ymin()) * 10);
                    }
                    mElementMatrix = mElementMatrix.Invert();

                    return id;
                }
            }

            // CreateInterfaceFile treats the negative result as having no reference and returns
            // right after the header.
            k = -1;
            return -1;
        }

        /// <summary>
        /// Record order is fixed: VERSION, ELB, ELN with the element name, ELA, then ELM from
        /// WriteElementMeasurement. Only the exact string "true" selects AUSSENWAND; any other
        /// value, including a different letter case or null, gives INNENNWAND.
        /// </summary>
        void WriteFileHeader(String name, String bOutside, List<int> ids)
        {
            mLines.Add("VERSION  2.0;");

            //  Wandart = Aussenwand?
            if (bOutside == "true")
            {
                mLines.Add("ELB  AUSSENWAND;");
            }
            else
            {
                mLines.Add("ELB  INNENNWAND;");
            }

            mLines.Add("ELN  " + name + ";");
            mLines.Add("ELA  INNEN;");

            WriteElementMeasurement(ids);
        }

        /// <summary>
        /// Computes the ELM sizes from the union of the 2D boxes of all kept nodes in ids, read
        /// with PLATE_GetPolygon in their own coordinates, not through mElementMatrix. The box
        /// starts at (0,0), so it always contains the origin, and a list of only -1 entries yields
        /// 0 by 0.
        /// </summary>
        void WriteElementMeasurement(List<int> ids)
        {
            PolyPointW p1 = new PolyPointW();
            PolyPointW p2 = new PolyPointW();

            double x = 0;
            double y = 0;
            double X = 0;
            double Y = 0;

            foreach (int id in ids)
            {
                if (id >= 0)
                {
                    mWallTree.PLATE_GetPolygon(id).GetBox(p1, p2);

                    // Example: boxes (0,0)-(250,120) and (-5,0)-(250,125) leave x = -5, X = 250, Y
                    // = 125, which become sizes 2550 and 1250 after the scaling below.
                    x = Math.Min(x, p1.X);
                    y = Math.Min(y, p1.Y);
                    X = Math.Max(X, p2.X);
                    Y = Math.Max(Y, p2.Y);
                }
            }

            X = (X - x) * 10;
            Y = (Y - y) * 10;
            // Parameter 1 of the node current at this point; CreateInterfaceFile calls this before
            // InitElementMatrix changes the current node.
            double z = mWallTree.NODE_ParameterGet(-1, 1) * 10;

            // With DirY the two sizes are swapped to match the axes of mElementMatrix.
            if (DirY)
            {
                mLines.Add("ELM  " + Y.ToString(mNumberFormat, mCulture) +
                              "," + X.ToString(mNumberFormat, mCulture) +
                              "," + z.ToString(mNumberFormat, mCulture) +
                              ",1;");
            }
            else
            {
                mLines.Add("ELM  " + X.ToString(mNumberFormat, mCulture) +
                              "," + Y.ToString(mNumberFormat, mCulture) +
                              "," + z.ToString(mNumberFormat, mCulture) +
                              ",1;");
            }
        }

        /// <summary>
        /// Converts the reference plate's faces into one outline per beam with CreateBeamPolygon,
        /// keeps them in TW and writes one record each. Axis-parallel rectangles get a short record
        /// keyed UG, OG, LS or QS. All other shapes go through WriteBeam, with BT4 for four points
        /// and BT6 otherwise. p.Flag carries the beam's node id, set by CreatePolygonList from the
        /// face Id.
        /// </summary>
        void WriteTimberWork(List<TFace> Parts, int id)
        {
            VecXYZ V;
            double x, y, z, Lx = 0;
            // TW is replaced, not extended, on every call.
            TW = new List<PolygonW>();

            CreatePolygonList(Parts, id, TW, new CreatePolygon(CreateBeamPolygon));

            foreach (PolygonW p in TW)
            {
                mWallTree.NODE_SetCurrent(p.Flag);
                // V is the beam axis built from the node's local matrix, with DirY passed along.
                V = new VecXYZ(mWallTree.NODE_LocalMatrix(-1), DirY);
                x = p.Get_Xmin();
                y = p.Get_Ymin();
                z = p.Item(0).Z;
                Lx = GetLx(p, V);
                double Wy, Hz;
                // Only V.Z within 1e-5 of +1 takes this branch, where parameter 2 goes to Wy and
                // parameter 1 to Hz, the reverse of the other axes; V.Z = -1 takes the else
                // branch.
                if (Math.Abs(V.Z - 1) < 1e-05)
                {
                    //  VecZ
                    Wy = mWallTree.NODE_ParameterGet(-1, 2) * 10;
                    Hz = mWallTree.NODE_ParameterGet(-1, 1) * 10;
                }
                else
                {
                    //  VecX, VecY
                    Wy = mWallTree.NODE_ParameterGet(-1, 1) * 10;
                    Hz = mWallTree.NODE_ParameterGet(-1, 2) * 10;
                }
                // Hz is kept in mDepth for WritePanelLayer, which compares the first z plus mDepth
                // with the layer z to decide whether an inner layer is nailed to this beam.
                p.mDepth = Hz;

                // Non-rectangular outlines go to WriteBeam and skip the axis classification below.
                if (!p.IsRectangular())
                {
                    String key;
                    if (p.Count == 4)
                    {
                        key = "BT4  ";
                    }
                    else
                    {
                        key = "BT6  ";
                    }
                    WriteBeam(p, new VecXY(-V.X, V.Y), Lx, Wy, Hz, z, mWallTree.NODE_GetName(), key);
                    continue;
                }

                String sn;
                // |V.X| within 1e-5 of 1 means the beam runs along element X: machine number 10123
                // gives UG, 10122 gives OG, anything else LS. Beams along Y get QS, and oblique
                // rectangles fall back to the BT records.
                if (Math.Abs(Math.Abs(V.X) - 1) < 1e-05)
                {
                    //  Balken entlang Achse 1
                    if (mWallTree.NODE_GetMachineNumber() == 10123)
                    {
                        sn = "UG  ";
                    }
                    else if (mWallTree.NODE_GetMachineNumber() == 10122)
                    {
                        sn = "OG  ";
                    }
                    else
                    {
                        sn = "LS  ";
                    }
                }
                else if (Math.Abs(Math.Abs(V.Y) - 1) < 1e-05)
                {
                    //  Balken entlang Achse 2
                    sn = "QS  ";
                }
                else
                {
                    String key;
                    if (p.Count == 4)
                    {
                        key = "BT4  ";
                    }
                    else
                    {
                        key = "BT6  ";
                    }
                    WriteBeam(p, new VecXY(-V.X, V.Y), Lx, Wy, Hz, z, mWallTree.NODE_GetName(), key);
                    continue;
                }
                // Fields: Lx, Wy, Hz, box minimum x and y, a fixed 0, node name, and z of the
                // first vertex.
                mLines.Add(sn + Lx.ToString(mNumberFormat, mCulture) +
                            "," + Wy.ToString(mNumberFormat, mCulture) +
                            "," + Hz.ToString(mNumberFormat, mCulture) +
                            "," + x.ToString(mNumberFormat, mCulture) +
                            "," + y.ToString(mNumberFormat, mCulture) +
                            ",0," +
                            mWallTree.NODE_GetName() +
                            ","+z.ToString(mNumberFormat, mCulture) +
                            ";");
            }
        }

        /// <summary>
        /// Writes one panel layer id. Material code 20 is written as the single transformed plate
        /// outline; every other material is written as the outlines found in the layer's faces.
        /// Nail lines over the TW beams follow, then outline contours of the plate minus its
        /// through cuts, cutout pockets and contours, and MP pairs for the 400-range nodes. bInSide
        /// flips depth signs and moves the contour z; key is the panel record name from
        /// CreateInterfaceFile and is later reused for the nail attribute.
        /// </summary>
        void WritePanelLayer(List<TFace> Parts, int id, bool bInSide, String key, double dt, double minN1, double minN2, double dia)
        {
            mWallTree.NODE_SetCurrent(id);

            PolygonW pan = mWallTree.PLATE_GetPolygon(-1);
            // The plate polygon is mapped by its node matrix times mElementMatrix (ConvertW(0.1))
            // and scaled by 10, the same frame the face lists use.
            pan.Transform(Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1)), 10);
            pan.SetDirection(false, false);

            List<PolygonW> OL = new List<PolygonW>();

            double x, y;

            // The first three characters of BauteilMat pick the material code, so the attribute
            // needs at least three characters or Substring throws.
            string sn = mWallTree.NODE_AttribGet("BauteilMat", -1).Substring(0, 3);
            string typ = GetMaterialIndex(sn);
            double zop = 0;
            double d0 = mWallTree.NODE_ParameterGet(-1, 2)*10;
            string z0 = null;
            string sd0 = d0.ToString(mNumberFormat, mCulture);
            // Example: prefix "OSB" with parameter 2 = 1.5 gives d0 = 15 and sn "OSB-15"; this
            // value uses mCulture only, without mNumberFormat.
            sn = sn + "-" + d0.ToString(mCulture);

            // Parts is cleared because it still holds the reference plate's faces from
            // CreateInterfaceFile; the caller's list is overwritten with this layer's faces.
            if (typ != "20")
            {
                //  Tafelwerk

                Parts.Clear();
                BeaverDll.View3D.D3DSolidModel.CreateFaceList(mWallTree, id, mElementMatrix, new BeaverDll.Common.VecXYZ(0, 0, -1), 10, Parts);

                CreatePolygonList(Parts, id, OL, new CreatePolygon(CreatePanelPolygon));
                // A layer without faces writes nothing at all, not even cutouts or MP pairs.
                if (Parts.Count == 0)
                {
                    return;
                }

                // z0 is the z of the first vertex of the first outline and is used by the panel,
                // PP and nail records of this layer.
                zop = OL[0].Item(0).Z;
                z0 = zop.ToString(mNumberFormat, mCulture);

                foreach (PolygonW p in OL)
                {
                    x = p.Get_Xmin();
                    y = p.Get_Ymin();
                    // Panel record: width and height of the outline's box, sd0, box minimum x and
                    // y, material code, sn and z0.
                    mLines.Add(key + (p.Get_Xmax() - x).ToString(mNumberFormat, mCulture) +
                                 "," + (p.Get_Ymax() - y).ToString(mNumberFormat, mCulture) +
                                 "," + sd0 +
                                 "," + x.ToString(mNumberFormat, mCulture) +
                                 "," + y.ToString(mNumberFormat, mCulture) +
                                 "," + typ +
                                 "," + sn +
                                 "," + z0 +
                                  ";");
                    // Count + 1 PP lines are written, one more than the vertex count, so the
                    // outline ends on the index after its last vertex.
                    int n = p.Count + 1;
                    for (int i = 0; i != n; i++)
                    {
                        mLines.Add("PP  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + sd0 +
                                   "," + typ +
                                   ",0.0," + z0 + ";");
                    }
                }
            }

            //  Ausschnitte
            List<PolygonW> IN = new List<PolygonW>();
            // Cutouts are the ids BOUGH_GetTreeIDArray returns for this layer with 4000, 4000.
            // Each outline is moved through its parent's reference page transform, then
            // mElementMatrix, and scaled by 10. mDepth is parameter D times 10, and Flag is
            // parameter Frei cut to an int.
            longArrayW AL = mWallTree.BOUGH_GetTreeIDArray(id, 4000, 4000);

            for (int i = 0; i != AL.Count; i++)
            {
                mWallTree.NODE_SetCurrent(AL.ItemVal(i));
                PolygonW p1 = mWallTree.PLATE_GetPolygon(-1);
                //  Transformation zum Parent zur Boden-/Deckenplatte
                p1.Transform(Matrix43.Multiply(mWallTree.NODE_GetReferencePageTrans(mWallTree.NODE_GetParentID(),
                                               mWallTree.NODE_CNC_GetReferencePage()).mpMatrix, mElementMatrix.ConvertW(0.1)), 10);
                IN.Add(p1);
                p1.mDepth = mWallTree.NODE_ParameterGet(-1, "D") * 10;
                p1.Flag = (int)mWallTree.NODE_ParameterGet(-1, "Frei");
            }

            // Conflate removes duplicate and outside cutouts from IN. It returns the plate minus
            // its through cuts, or a list holding only pan when there are none.
            PolygonArrayW CP = Conflate(IN, pan);
            // Only when the plate outline changed: each vertex of each resulting piece takes its
            // attributes from the first cutout with Flag 2 or more and depth 0 whose
            // TransferAttributes accepts that point within 0.1.
            if (CP.Count > 1 || CP.Item(0) != pan)
            {
                foreach (PolygonW p1 in CP)
                {
                    for (int i2 = 0; i2 != p1.Count; i2++)
                    {
                        foreach (PolygonW p2 in IN)
                        {
                            if (p2.Flag >= 2 && p2.mDepth == 0 && p2.TransferAttributes(p1.Item(i2), 0.1))
                                break;
                        }
                    }
                }
            }

            // The cutout loop changed the current node; the code-20 branch below reads parameter 2
            // of this layer again.
            mWallTree.NODE_SetCurrent(id);
            // For code 20, pan also joins OL, so the nail lines are computed against the whole
            // plate outline.
            if (typ == "20")
            {
                OL.Add(pan);
                // For this material z is the panel mid-plane: half the thickness along local Z,
                // mapped by mElementMatrix and scaled by 10.
                zop = Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1)).
                      MultPoint(0, 0, 0.5 * mWallTree.NODE_ParameterGet(-1, 2)).GetZ()*10;
                z0 = zop.ToString(mNumberFormat, mCulture);

                x = pan.Get_Xmin();
                y = pan.Get_Ymin();
                mLines.Add(key + (pan.Get_Xmax() - x).ToString(mNumberFormat, mCulture) +
                             "," + (pan.Get_Ymax() - y).ToString(mNumberFormat, mCulture) +
                             "," + sd0 +
                             "," + x.ToString(mNumberFormat, mCulture) +
                             "," + y.ToString(mNumberFormat, mCulture) +
                             "," + typ +
                             "," + sn +
                             "," + z0 +
                              ";");
                int n = pan.Count + 1;
                for (int i = 0; i != n; i++)
                {
                    mLines.Add("PP  " + pan.Item(i).X.ToString(mNumberFormat, mCulture) +
                               "," + pan.Item(i).Y.ToString(mNumberFormat, mCulture) +
                               "," + sd0 +
                               "," + typ +
                               ",0.0," + z0 + ";");
                }
            }

            //  NailContour

            key = mWallTree.NODE_AttribGet("NailContour", -1);
            // NailContour feeds both nail fields: the characters from index 3 on become sd0 for
            // the NR records, and the first two become key. Example: "15 80" gives key "15" and
            // sd0 "80"; the leading '1' picks typ "10;" and dn = 2 * minN1, while any other first
            // character picks "20;" and 2 * minN2. The attribute needs at least three characters.
            sd0 = key.Remove(0, 3);
            key = key.Substring(0, 2);

            double dn;
            if (key[0] == '1')
            {
                typ = "10;";
                dn = minN1 * 2;
            }
            else
            {
                typ = "20;";
                dn = minN2 * 2;
            }

            double x1, y1, x2, y2;
            x1 = y1 = x2 = y2 = 0;

            // Each TW beam is intersected with each outline in OL. Inner layers skip beams whose
            // first z plus mDepth plus 1 lies below zop; outer layers skip beams whose first z is
            // above 1.
            foreach (PolygonW p in TW)
            {
                if (bInSide)
                {
                    if(p.Item(0).Z+p.mDepth+1<zop)
                        continue;
                }
                else if (p.Item(0).Z > 1)
                {
                    continue;
                }
                foreach (PolygonW p1 in OL)
                {
                    // A null result is skipped. Each piece gets the beam's node id in Flag, which
                    // ComputeNailLine reads for pieces with more than four points.
                    PolygonArrayW PA = PolygonW.BoolIntersection(p1, p, 1);
                    if (PA != null)
                    {
                        for (int i = 0; i != PA.Count; i++)
                        {
                            PA.Item(i).Flag = p.Flag;
                            if (ComputeNailLine(PA.Item(i), dn, ref x1, ref y1, ref x2, ref y2))
                            {
                                // NR record: start and end of the shortened line, the NailContour
                                // suffix, and typ, whose ';' ends the record.
                                mLines.Add("NR  " + x1.ToString(mNumberFormat, mCulture) +
                                         "," + y1.ToString(mNumberFormat, mCulture) +
                                         "," + x2.ToString(mNumberFormat, mCulture) +
                                         "," + y2.ToString(mNumberFormat, mCulture) +
                                         "," + sd0 +
                                         "," + typ);
                            }
                        }
                    }
                }
            }

            // From here sd0 is the contour depth, no longer the nail suffix: -(d0 + dt) for inner
            // layers, whose z0 also moves up by d0, and d0 + dt for outer ones. Example: d0 = 15
            // and dt = 2 give "-17" inside and "17" outside.
            if (bInSide)
            {
                zop = zop + d0;
                z0 = zop.ToString(mNumberFormat, mCulture);
                sd0 = (-d0 - dt).ToString(mNumberFormat, mCulture);
            }
            else
            {
                sd0 = (d0 + dt).ToString(mNumberFormat, mCulture);
            }

            // Each piece of the plate minus its through cuts gets an outline contour, sawn or
            // milled as SawContour selects.
            for (int i = 0; i != CP.Count; i++)
            {
                if (SawContour)
                {
                    WriteOutlineContour_Saw(CP.Item(i), sd0, z0);
                }
                else
                {
                    WriteOutlineContour_Mill(CP.Item(i), sd0, z0);
                }
            }

            // In saw mode, cutouts with a nonzero depth are clipped against pan as transformed at
            // the start, not against the pieces in CP.
            if (SawContour)
            {
                ClippInlines(IN, pan);
            }

            // dn goes back from twice to once minN1 or minN2, the offset used for the pocket
            // contours below.
            dn *= 0.5;

            foreach (PolygonW p in IN)
            {
                // A cutout shallower than d0 writes its own depth, negative for inner layers;
                // through or deeper cuts use sd0. Example: mDepth 8 with d0 15 gives "-8" inside
                // and "8" outside.
                if (p.mDepth > 0 && p.mDepth < d0)
                {
                    if (bInSide)
                    {
                        typ = (-p.mDepth).ToString(mNumberFormat, mCulture);
                    }
                    else
                    {
                        typ = p.mDepth.ToString(mNumberFormat, mCulture);
                    }
                }
                else
                {
                    typ = sd0;
                }

                mLines.Add("PSF;");

                // A key-hole (point 1 with a nonzero Typ on a side that is not straight) is
                // written as is. Flag 1 or 3 is offset by dn plus half of dia, and anything else
                // by dn. The same amount widens sizes and radii in WritePSFContour.
                if (p.Item(1).Typ != 0 && p.Item(1).iTyp != Int32.MaxValue)
                {
                    WritePSFContour(p, z0, dn);
                }
                else if (p.Flag == 1 || p.Flag == 3)
                {
                    WritePSFContour(p.GetOffsetPolygon(dn + 0.5 * dia), z0, dn + 0.5 * dia);
                }
                else
                {
                    WritePSFContour(p.GetOffsetPolygon(dn), z0, dn);
                }

                // Only cutouts with Flag 0 or 1 also get a cutting contour; Conflate adds 2 to the
                // Flag of the cuts it marks. The saw is used only for depth-0 cuts without arcs,
                // and milling for everything else.
                if (p.Flag < 2)
                {
                    if (SawContour && p.mDepth == 0 && !p.ContainsArcSegment())
                    {
                        WriteInlineContour_Saw(p, typ, z0);
                    }
                    else
                    {
                        WriteInlineContour_Mill(p, typ, z0);
                    }
                }
            }


            // MP pairs for the ids BOUGH_GetTreeIDArray returns with 400, 400. Each position to
            // parent goes through the parent's reference page transform, then through
            // mElementMatrix at scale 10.
            AL = mWallTree.BOUGH_GetTreeIDArray(id, 400, 400);
            for (int i = 0; i != AL.Count; i++)
            {
                mWallTree.NODE_SetCurrent(AL.ItemVal(i));
                XYZW z = mWallTree.NODE_CNC_GetPosToParent();
                //  Transformation zum Parent zur Boden-/Deckenplatte
                z = mWallTree.NODE_GetReferencePageTrans(mWallTree.NODE_GetParentID(),
                    this.mWallTree.NODE_CNC_GetReferencePage()).mpMatrix
                    .MultPoint(z.GetX(), z.GetY(), z.GetZ());
                BeaverDll.Common.VecXYZ v = mElementMatrix.MultPoint(z.GetX()*10, z.GetY()*10, z.GetZ()*10);
                // d0 and zop are overwritten here with Boh times 5 and LT times 10, so the layer
                // values are gone after this loop; z0 still holds the contour z.
                d0 = mWallTree.NODE_ParameterGet(-1, "Boh") * 5;
                zop = mWallTree.NODE_ParameterGet(-1, "LT") * 10;
                // A nonzero LT gives the depth field, negative for inner layers; LT = 0 falls back
                // to sd0.
                if (zop != 0)
                {
                    if (bInSide)
                    {
                        typ = (-zop).ToString(mNumberFormat, mCulture);
                    }
                    else
                    {
                        typ = zop.ToString(mNumberFormat, mCulture);
                    }
                }
                else
                {
                    typ = sd0;
                }

                // Each node writes a PSF point sized d0 + dn, then a PAF point sized d0 with depth
                // typ and 211. Example: Boh 2 and dn 5 give 15 and 10.
                mLines.Add("PSF;");
                mLines.Add("MP  " + v.X.ToString(mNumberFormat, mCulture) + "," + v.Y.ToString(mNumberFormat, mCulture) + "," + (d0 + dn).ToString(mNumberFormat, mCulture) + ",0,0," + z0 + ";");

                mLines.Add("PAF;");
                mLines.Add("MP  " + v.X.ToString(mNumberFormat, mCulture) + "," + v.Y.ToString(mNumberFormat, mCulture) + "," + d0.ToString(mNumberFormat, mCulture) + "," + typ + ",211," + z0 + ";");
            }
        }

        /// <summary>
        /// Writes a BT4 or BT6 record for a beam whose outline is not an axis-parallel rectangle.
        /// After SetDirection it finds the first side whose orthogonal vector is perpendicular to
        /// v, which is a side parallel to v. It then lists every vertex starting at that side's end
        /// point, followed by 0, the name and z.
        /// </summary>
        void WriteBeam(PolygonW pB, VecXY v, double Lx, double Wy, double Hz, double z, String name, String key)
        {
            pB.SetDirection(false, false);
            int i = 0;
            VecXYZW vP;

            //   Hilfsvektor orthogonal zur Achsrichtung vergeben (positiv zur 3D-Seite)
            for (; i != pB.Count; i++)
            {
                vP=pB.GetSideVectorOrtho(i,false);
                if (Math.Abs((vP.X) * (v.X) + (vP.Y) * (v.Y)) < 1e-05)
                    break;
            }

            key += Lx.ToString(mNumberFormat, mCulture) + "," + Wy.ToString(mNumberFormat, mCulture) + "," + Hz.ToString(mNumberFormat, mCulture) + ",";
            // Example: four points with side 1 matching give i = 1, so vertices 2, 3, 4 and 5 are
            // written, including indices past the last vertex. If no side matches, the search ends
            // at Count and the list starts at Count + 1.
            i++;
            int n = pB.Count + i;
            for (; i != n; i++)
            {
                key += pB.Item(i).X.ToString(mNumberFormat, mCulture) + ",";
                key += pB.Item(i).Y.ToString(mNumberFormat, mCulture) + ",";
            }
            // A five-point outline adds one more pair, read at the index where the loop stopped.
            if (pB.Count == 5)
            {
                key += pB.Item(i).X.ToString(mNumberFormat, mCulture) + ",";
                key += pB.Item(i).Y.ToString(mNumberFormat, mCulture) + ",";
            }

            key += "0," + name + "," + z.ToString(mNumberFormat, mCulture) + ";";
            mLines.Add(key);
        }

        /// <summary>
        /// Maps the three-letter material prefix to the code written in panel and PP records. Any
        /// unlisted prefix gets "30", the same as OSB; "20" is the code WritePanelLayer writes as a
        /// single plate outline.
        /// </summary>
        String GetMaterialIndex(String name)
        {
            switch (name)
            {
                case "Fer":
                    return ("10");
                case "HWF":
                    return ("20");
                case "OSB":
                    return ("30");
                case "Spa":
                    return ("40");
                case "Fas":
                    return ("50");
                case "Gip":
                    return ("70");
            }
            //  string Unbekannt
            return ("30");
        }

        /// <summary>
        /// For each face, collects the triangle edges whose flag (f12, f23, f31) is false and hands
        /// them to Create as one edge list. The new polygon's Flag is the face Id, which callers
        /// use as a node id. Faces with no such edge produce no polygon. The lines list is reused
        /// and cleared per face, and Create removes edges from it as it chains them.
        /// </summary>
        void CreatePolygonList(List<TFace> faces, int id, List<PolygonW> PL, CreatePolygon Create)
        {
            List<VecXYZ[]> lines = new List<VecXYZ[]>();

            foreach (TFace p in faces)
            {
                lines.Clear();
                foreach (FTriangle t in p.Triangles)
                {
                    if (!t.f12)
                    {
                        lines.Add(new VecXYZ[2] { t.P1, t.P2 });
                    }
                    if (!t.f23)
                    {
                        lines.Add(new VecXYZ[2] { t.P2, t.P3 });
                    }
                    if (!t.f31)
                    {
                        lines.Add(new VecXYZ[2] { t.P3, t.P1 });
                    }
                }
                if (lines.Count != 0)
                {
                    PolygonW pts = new PolygonW();
                    pts.Flag = p.Id;
                    Create(lines, pts, PL);
                }
            }
        }

        /// <summary>
        /// Chains the edges head to tail from the first one and adds the polygon to PL once an edge
        /// leads back to the start point; that closing edge adds no point. The outer loop only ends
        /// on that closing edge, so the edges must contain a closed chain through the first one.
        /// Edges outside this chain are left unused.
        /// </summary>
        void CreateBeamPolygon(List<VecXYZ[]> lines, PolygonW pts, List<PolygonW> PL)
        {
            VecXYZ p1, p2;

            p1 = lines[0][0];
            pts.Add(new PolyPointW(p1.X, p1.Y, p1.Z));

            p2 = lines[0][1];
            pts.Add(new PolyPointW(p2.X, p2.Y, p2.Z));

            lines.RemoveAt(0);

            while (true)
            {
                foreach (VecXYZ[] l in lines)
                {
                    if (p2 == l[0])
                    {
                        if (p1 == l[1]) // Kreis geschlossen
                        {
                            PL.Add(pts);
                            return;
                        }

                        p2 = l[1];
                        pts.Add(new PolyPointW(p2.X, p2.Y, p2.Z));
                        // Removing from lines inside the foreach is only allowed because break
                        // follows at once; the next pass of while starts a fresh enumeration.
                        lines.Remove(l);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Like CreateBeamPolygon, but turns all edges into loops. Each loop starts at the first
        /// remaining edge and ends when an edge returns to p0, without adding that point twice.
        /// Each finished polygon is oriented with SetDirection, and a new one with the first
        /// polygon's Flag is started until no edges remain. Example: the eight edges of two
        /// separate rectangles give two four-point polygons.
        /// </summary>
        void CreatePanelPolygon(List<VecXYZ[]> lines, PolygonW pts, List<PolygonW> PL)
        {
            List<PolygonW> PA = new List<PolygonW>();
            VecXYZ p0, p;

            while (true)
            {
                p0 = lines[0][0];
                pts.Add(new PolyPointW(p0.X, p0.Y, p0.Z));

                p = lines[0][1];
                pts.Add(new PolyPointW(p.X, p.Y, p.Z));

                lines.RemoveAt(0);

                while (true)
                {

                    foreach (VecXYZ[] l in lines)
                    {
                        if (p == l[0])
                        {
                            p = l[1];
                            lines.Remove(l);
                            if (p == p0)    // Kreis geschlossen
                            {
                                break;
                            }

                            pts.Add(new PolyPointW(p.X, p.Y, p.Z));
                            break;
                        }
                    }
                    // The last loop is stored here once all edges are used; the outer check then
                    // stops.
                    if (lines.Count == 0)
                    {
                        PA.Add(pts);
                        pts.SetDirection(false, false);
                        break;
                    }
                    if (p == p0)    // Kreis geschlossen
                    {
                        break;
                    }
                }
                if (lines.Count == 0)
                {
                    break;
                }

                // Every loop but the last is stored here; the replacement polygon keeps the face
                // Id in Flag.
                PA.Add(pts);
                pts.SetDirection(false, false);
                pts = new PolygonW();
                pts.Flag = PA[0].Flag;
            }

            //  Polygone, deren Startpunkt in einem anderen Polygon liegt, entfernen
            Validate(PA);

            PL.AddRange(PA);
        }

        /// <summary>
        /// For each polygon i, drops every later polygon whose first vertex lies in i within 0.1.
        /// Only later polygons are removed, so list order decides which of two overlapping outlines
        /// stays; fewer than two polygons are left unchanged.
        /// </summary>
        void Validate(List<PolygonW> OL)
        {
            if (OL.Count < 2)
                return;

            PolygonW pA = new PolygonW(1);

            for (int i = 0; i < OL.Count; i++)
            {
                for (int j = i + 1; j != OL.Count; )
                {
                    pA.Clear();
                    pA.Add(OL[j].Item(0));
                    // pA holds just that one start point, so the intersection test covers a single
                    // point.
                    if (OL[i].bPointIntersection(pA, 0.1))
                    {
                        OL.RemoveAt(j);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// First drops duplicate cutouts; Compare works within 0.1, and the earlier one stays.
        /// Through cuts go into PA, their Flag saved in a and set to 0 for the boolean step: mDepth
        /// 0, plus negative depths when SawContour is off. Returns pOut minus these cuts. IN loses
        /// the cuts judged outside the plate, and restored Flags can gain 2.
        /// </summary>
        PolygonArrayW Conflate(List<PolygonW> IN, PolygonW pOut)
        {
            for (int i = 0; i != IN.Count; i++)
            {
                for (int j = i + 1; j != IN.Count; )
                {
                    if (IN[i].Compare(IN[j], 0.1))
                    {
                        IN.RemoveAt(j);
                    }
                    else
                    {
                        j++;
                    }
                }
            }


            PolygonArrayW PA = new PolygonArrayW(IN.Count);
            List<int> a = new List<int>(IN.Count);

            foreach (PolygonW p in IN)
            {
                p.SetDirection(false, false, true);
                if (p.mDepth <= 0)
                {
                    if (!SawContour || p.mDepth >= 0)
                    {
                        a.Add(p.Flag);
                        p.Flag = 0;
                        PA.Add(p);
                    }
                }
            }

            // No through cuts: pOut gets side type Int32.MaxValue, which the contour writers emit
            // as plain PP points, and is returned alone.
            if (PA.Count == 0)
            {
                pOut.SetSideType(Int32.MaxValue);
                PolygonArrayW PA1 = new PolygonArrayW(1);
                PA1.Add(pOut);
                return PA1;
            }

            // Difference with tolerance 1. The result counts as changed when it has more than one
            // piece or its first piece's vertex count differs from pOut's.
            PolygonArrayW PC = PolygonW.BoolDifference(pOut, PA, false, 1);

            if (PC.Count > 1 || PC.Item(0).Count != pOut.Count)
            {
                PolygonW pn;
                bool res;

                // For each through cut, res starts true. If the cut meets pOut, res turns false on
                // the first piece, and that piece skips the vertex test. Every other piece is
                // searched for a cut vertex within 0.1, and a hit adds 2 to Flag; once Flag
                // exceeds 1 the scan stops. With a single piece and a cut inside pOut, no vertex
                // test runs. A cut whose res stays true is removed from IN.
                for (int i = 0; i != PA.Count; i++)
                {
                    // Defaultwert einstellen: Ausschnittelement
                    // Ausnahme: Kontur eines Ausschnitts
                    pn = PA.Item(i);
                    pn.Flag = a[i];
                    //    1*2: Ausschnittelement
                    //    2  : Kontur eins Ausschnitts

                    res = true;
                    for (int j = 0; j != PC.Count; j++)
                    {
                        if (res && pOut.bPointIntersection(PA.Item(i), 0.1))
                        {
                            res = false;
                        }
                        else
                        {
                            //  Überprüfung, ob sich der Ausschnitt mit der herausgeschnittenen Fläche deckt

                            for (int j1 = 0; j1 != pn.Count; j1++)
                            {
                                if (PC.Item(j).FindPoint(pn.Item(j1), 0.1))
                                {
                                    pn.Flag += 2;
                                    //  Markierung für die Kontur
                                    break;
                                }
                            }
                            if (pn.Flag > 1)
                            {
                                break;
                            }
                        }
                    }

                    if (res)
                    // Ausschnitt außerhalb der Wand !
                    {
                        IN.Remove(pn);
                    }
                }
            }
            else
            {
                // One piece with pOut's vertex count: the piece replaces pOut only inside this
                // method and gets side type Int32.MaxValue. Cuts that do not meet it are removed
                // from IN; the others keep their saved Flag with nothing added.
                pOut = PC.Item(0);
                pOut.SetSideType(Int32.MaxValue);

                PolygonW pn;
                for (int i = 0; i != PA.Count; i++)
                {
                    // Defaultwert einstellen: Ausschnittelement
                    // Ausnahme: Kontur eines Ausschnitts
                    pn = PA.Item(i);
                    pn.Flag = a[i];
                    //    1*2: Ausschnittelement
                    //    2  : Kontur eins Ausschnitts

                    if (!pOut.bPointIntersection(pn, 0.1))
                    {
                        //  Ausschnitt außerhalb der Wand !
                        IN.Remove(pn);
                    }
                }
            }
            // Both branches return PC, the difference pieces.
            return PC;
        }

        /// <summary>
        /// Computes a nail line through the middle of p, a piece of a beam outline cut by a panel
        /// outline, and returns false when the width test against t fails. For four points it joins
        /// the midpoints of the two shorter sides. For more points it first keeps only the sides
        /// parallel to the axis of node p.Flag. Finally the line is shortened by 30 at each end.
        /// </summary>
        bool ComputeNailLine(PolygonW p, double t, ref double X1, ref double Y1, ref double X2, ref double Y2)
        {
            //  Phasenbehaftetete Nagelung in Balkenlaengsrichtung
            if (p.Count == 4)
            {
                // The absolute dot product of side 2 with the orthogonal of side 1 must reach t,
                // the doubled dn from WritePanelLayer.
                if (VecXY.DotAbs(p.GetSideVector(2, false), p.GetSideVectorOrtho(1, true)) < t)
                {
                    return false;
                }
                // Example: (0,0), (100,0), (100,40), (0,40) has side 0 = 100 and side 1 = 40, so
                // the else branch joins (0,20) and (100,20).
                if (p.GetSideLength(0) < p.GetSideLength(1))
                {
                    X1 = 0.5 * (p.Item(0).X + p.Item(1).X);
                    Y1 = 0.5 * (p.Item(0).Y + p.Item(1).Y);

                    X2 = 0.5 * (p.Item(2).X + p.Item(3).X);
                    Y2 = 0.5 * (p.Item(2).Y + p.Item(3).Y);
                }
                else
                {
                    if (VecXY.DotAbs(p.GetSideVector(1, false), p.GetSideVectorOrtho(0, true)) < t)
                        return false;

                    X1 = 0.5 * (p.Item(3).X + p.Item(0).X);
                    Y1 = 0.5 * (p.Item(3).Y + p.Item(0).Y);

                    X2 = 0.5 * (p.Item(1).X + p.Item(2).X);
                    Y2 = 0.5 * (p.Item(1).Y + p.Item(2).Y);
                }
            }
            else
            {
                //     >4
                VecXY vA = new VecXY(mWallTree.NODE_LocalMatrix(p.Flag), DirY);
                PolygonW pA = new PolygonW(4);

                // Collects both end points of every side whose orthogonal is perpendicular to vA,
                // that is, every side parallel to the beam axis; two such sides give four corners.
                for (int j = 0; j != p.Count; j++)
                {
                    //       p3
                    //      /  \
                    //  p0 /    \ p2
                    //     \    /
                    //      \  /
                    //       p1
                    //
                    VecXYZW v = p.GetSideVectorOrtho(j, false);
                    //  Ist der Vektor orthogonal zur Achsrichtung ?
                    if (Math.Abs((v.X) * (vA.X) + (v.Y) * (vA.Y)) < 1e-05)
                    {
                        pA.Add(p.Item(j));
                        pA.Add(p.Item(j + 1));
                    }
                }

                // Fewer than two parallel sides gives no nail line.
                if (pA.Count < 4)
                {
                    return false;
                }
                // More than two parallel sides: the longest collected side is found at even
                // indices 0, 2, 4, ... and kept with the point after it and the point before it.
                // minIdx holds that side's start despite its name.
                if (pA.Count > 4)
                {
                    //  Polygon enthält Zwickel an den Winkelendpunkten:
                    //  Vektoren mit maximaler Laenge verwenden
                    double m = pA.GetSideLength(0);
                    double md;
                    int minIdx = 0;

                    for (int i = 2; i < pA.Count; i += 2)
                    {
                        md = pA.GetSideLength(i);
                        if (md > m)
                        {
                            minIdx = i;
                            m = md;
                        }
                    }

                    PolygonW pA1 = new PolygonW(4);
                    pA1.Add(pA.Item(minIdx));
                    pA1.Add(pA.Item(minIdx + 1));
                    pA1.Add(pA.Item(minIdx + 2));
                    pA1.Add(pA.Item(minIdx - 1));
                    pA = pA1;
                }

                if (VecXY.DotAbs(pA.GetSideVector(1, false), pA.GetSideVectorOrtho(0, true)) < t)
                {
                    return false;
                }

                // Line from the midpoint of points 3 and 0 to the midpoint of points 1 and 2.
                X1 = 0.5 * (pA.Item(3).X + pA.Item(0).X);
                Y1 = 0.5 * (pA.Item(3).Y + pA.Item(0).Y);

                X2 = 0.5 * (pA.Item(1).X + pA.Item(2).X);
                Y2 = 0.5 * (pA.Item(1).Y + pA.Item(2).Y);
            }

            double dx = X2 - X1;
            double dy = Y2 - Y1;
            // dd is 30 over the line length, so each end moves 30 units inward. Example: a line
            // from x 0 to 100 becomes 30 to 70; lines shorter than 60 come out reversed.
            double dd = 30 / Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
            X1 = X1 + dd * dx;
            Y1 = Y1 + dd * dy;
            X2 = X2 - dd * dx;
            Y2 = Y2 - dd * dy;

            return true;
        }

        /// <summary>
        /// Builds a rectangle around the element position of node id, with half sizes of parameters
        /// L and B times 5. Pages 1 and 3, or an absolute DWi strictly between 1 and 179, put L
        /// along X and B along Y; otherwise the two swap. alpha first holds that angle, then the Y
        /// half size. Example: page 1 with L 20 and B 10 spans v.X ± 100 and v.Y ± 50.
        /// </summary>
        PolygonW ComputePocketPolygon(int id)
        {
            this.mWallTree.NODE_SetCurrent(id);

            XYZW z = this.mWallTree.NODE_CNC_GetPosToParent();
            int page = this.mWallTree.NODE_CNC_GetReferencePage();
            z = this.mWallTree.NODE_GetReferencePageTrans(
                mWallTree.NODE_GetParentID(),
                page).mpMatrix
                .MultPoint(z.GetX(), z.GetY(), z.GetZ());
            VecXYZ v = mElementMatrix.MultPoint(z.GetX() * 10, z.GetY() * 10, z.GetZ() * 10);

            double p;
            double alpha = Math.Abs(
                mWallTree.NODE_ParameterGet(-1, "DWi"));
            if (page == 1 || page == 3 ||
                (alpha > 1 && alpha < 179))
            {
                //  up, down
                p = mWallTree.NODE_ParameterGet(-1, "L") * 5;
                alpha = mWallTree.NODE_ParameterGet(-1, "B") * 5;
            }
            else
            {
                //  left, right
                p = mWallTree.NODE_ParameterGet(-1, "B") * 5;
                alpha = mWallTree.NODE_ParameterGet(-1, "L") * 5;
            }

            PolygonW p1 = new PolygonW(4);

            p1.Add(new PolyPointW(v.X - p, v.Y - alpha, 0));
            p1.Add(new PolyPointW(v.X + p, v.Y - alpha, 0));
            p1.Add(new PolyPointW(v.X + p, v.Y + alpha, 0));
            p1.Add(new PolyPointW(v.X - p, v.Y + alpha, 0));
            // All corners get z 0, except that on pages 1 and 3 the first corner takes the element
            // z.
            if (page == 1 || page == 3)
            {
                p1.Item(0).Z = v.Z;
            }

            return p1;
        }

        /// <summary>
        /// Returns the in-plane axis of node id from its local matrix, read with DirY off. It
        /// returns null when X times Y is within 1e-5 of zero, which covers axes along X or Y, so
        /// only oblique axes come back.
        /// </summary>
        VecXY GetAxisDirection(int id)
        {
            VecXY vXY = new VecXY(
                mWallTree.NODE_LocalMatrix(id), false);
            if (Math.Abs(vXY.X * vXY.Y) < 1e-05)
                return null;

            return vXY;
        }

        /// <summary>
        /// For an axis along X or Y, returns the box extent in that direction. Otherwise it
        /// multiplies each vertex as a complex number by (v.X, v.Y) and returns the X extent of the
        /// result. Example: v = (0.6, 0.8) maps (100, 0) to (60, 80).
        /// </summary>
        double GetLx(PolygonW p, VecXYZ v)
        {
            if (Math.Abs(Math.Abs(v.X) - 1) < 1e-05)
                return p.Get_Xmax() - p.Get_Xmin();
            if (Math.Abs(Math.Abs(v.Y) - 1) < 1e-05)
                return p.Get_Ymax() - p.Get_Ymin();

            PolygonW p1 = new PolygonW();

            for (int i = 0; i != p.Count; i++)
            {
                PolyPointW p2 = p.Item(i);
                p1.Add(new PolyPointW((p2.X) * (v.X) - (p2.Y) * (v.Y),
                       (p2.X) * (v.Y) + (p2.Y) * (v.X), 0));
            }
            return (Math.Abs(p1.Get_Xmax() - p1.Get_Xmin()));
        }

        /// <summary>
        /// Saw outline: each straight side becomes its own PSG block with start and end point, and
        /// each arc becomes a PAF block with start point and KB end. Points with Typ 0 are skipped
        /// ahead to the next nonzero Typ. Concave vertices without a Tag get 221, all others 211.
        /// </summary>
        void WriteOutlineContour_Saw(PolygonW p, String t, String z)
        {
            //  Außenkontur
            String typ;
            if (p.Item(0).Tag == null && p.IsPointConcave(0))
            {
                typ = "221";
            }
            else
            {
                typ = "211";
            }
            // line buffers the previous point and is only written at the start of the next block,
            // so each block begins where the last one ended.
            String line = "PP  " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                                "," + p.Item(0).Y.ToString(mNumberFormat, mCulture) +
                                "," + t +
                                "," + typ +
                                ",0.0," + z + ";";

            int n = p.Count + 1;
            for (int i = 1; i != n; i++)
            {
                if (p.Item(i).Typ == 0)
                {
                    while (p.Item(++i).Typ == 0) ;
                }
                if (p.Item(i).Tag == null && p.IsPointConcave(i))
                {
                    typ = "221";
                }
                else
                {
                    typ = "211";
                }
                //  SAW

                if (p.Item(i).iTyp == Int32.MaxValue)
                {
                    // Straight side (iTyp Int32.MaxValue): both ends are written, and the end
                    // becomes the buffered start of the next block.
                    mLines.Add("PSG;");
                    mLines.Add(line);
                    line = "PP  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                 "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                 "," + t +
                                 "," + typ +
                                 ",0.0," + z + ";";
                    mLines.Add(line);
                }
                else
                {
                    mLines.Add("PAF;");
                    mLines.Add(line);
                    if (p.Item(i).iTyp == Int32.MaxValue)
                    {
                        mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else if (p.Item(i).Typ < 0)
                    {
                        // Arc radius is 10 times |Typ|: negative Typ is written Acw and positive
                        // Acc. Example: Typ -5 gives radius 50, Acw.
                        mLines.Add("KB  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (-10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acw" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acc" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    // The arc end is buffered, not written, until the next block starts.
                    line = "PP  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                 "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                 "," + t +
                                 "," + typ +
                                 ",0.0," + z + ";";
                }
            }
        }

        /// <summary>
        /// Inner counterpart of WriteOutlineContour_Saw with the same block structure. Convex
        /// vertices of a Flag 0 polygon get 121, all others 111, and arc labels are swapped:
        /// negative Typ is Acc, positive Acw.
        /// </summary>
        void WriteInlineContour_Saw(PolygonW p, String t, String z)
        {
            //  Innenkontur
            String typ;
            if (p.Flag == 0 && !p.IsPointConcave(0))
            {
                typ = "121";
            }
            else
            {
                typ = "111";
            }
            String line = "PP  " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                                 "," + p.Item(0).Y.ToString(mNumberFormat, mCulture) +
                                 "," + t +
                                 "," + typ +
                                 ",0.0," + z + ";";


            int n = p.Count + 1;
            for (int i = 1; i != n; i++)
            {
                if (p.Item(i).Typ == 0)
                {
                    while (p.Item(++i).Typ == 0) ;
                }
                if (p.Flag == 0 && !p.IsPointConcave(i))
                {
                    typ = "121";
                }
                else
                {
                    typ = "111";
                }
                //  SAW

                if (p.Item(i).iTyp == Int32.MaxValue)
                {
                    mLines.Add("PSG;");
                    mLines.Add(line);
                    line = "PP  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                 "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                 "," + t +
                                 "," + typ +
                                 ",0.0," + z + ";";
                    mLines.Add(line);
                }
                else
                {
                    mLines.Add("PAF;");
                    mLines.Add(line);
                    if (p.Item(i).iTyp == Int32.MaxValue)
                    {
                        mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else if (p.Item(i).Typ < 0)
                    {
                        mLines.Add("KB  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (-10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acc" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acw" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    line = "PP  " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                 "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                 "," + t +
                                 "," + typ +
                                 ",0.0," + z + ";";
                }
            }
        }

        /// <summary>
        /// Milled outline as one PAF block: the start point, then the polygon reversed in place by
        /// ChangeSenseOfRotation and walked from index 1 to Count. Straight points become PP lines;
        /// arcs become KB lines with radius 10 times |Typ|, negative Acw and positive Acc. Concave
        /// vertices without a Tag get 121, others 111. p stays reversed after the call.
        /// </summary>
        void WriteOutlineContour_Mill(PolygonW p, String t, String z)
        {
            mLines.Add("PAF;");

            //  Außenkontur
            String typ;
            if (p.Item(0).Tag == null && p.IsPointConcave(0))
            {
                typ = "121";
            }
            else
            {
                typ = "111";
            }

            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                    "," + p.Item(0).Y.ToString(mNumberFormat, mCulture) +
                    "," + t +
                    "," + typ +
                    ",0.0," + z + ";");

            // n is taken before the reversal, and the first point was written in the original
            // order.
            int n = p.Count + 1;
            p.ChangeSenseOfRotation();

            for (int i = 1; i != n; i++)
            {
                if (p.Item(i).iTyp == Int32.MaxValue)
                {
                    if (p.Item(i).Tag == null && p.IsPointConcave(i))
                    {
                        typ = "121";
                    }
                    else
                    {
                        typ = "111";
                    }

                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                 "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                 "," + t +
                                 "," + typ +
                                 ",0.0," + z + ";");
                }
                else
                {
                    while (p.Item(++i).Typ == 0) ;
                    if (p.Item(i).Tag == null && p.IsPointConcave(i))
                    {
                        typ = "121";
                    }
                    else
                    {
                        typ = "111";
                    }

                    if (p.Item(i).iTyp == Int32.MaxValue)
                    {
                        mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else if (p.Item(i).Typ < 0)
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (-10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acw" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acc" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                }
            }
        }

        /// <summary>
        /// Milled cutout contour in one PAF block. A key-hole becomes a single MP at point 0 moved
        /// down by d0, sized d0 = 10 times point 0's Typ; for example Typ 3 gives 30. Otherwise the
        /// start point is written, the polygon is reversed in place and walked to Count for closed
        /// contours, or to Count - 1 for contours ClippInline left open.
        /// </summary>
        void WriteInlineContour_Mill(PolygonW p, String t, String z)
        {
            mLines.Add("PAF;");

            //  Innenkontur
            String typ;
            if (p.Item(1).Typ != 0 && p.Item(1).iTyp != Int32.MaxValue)
            {
                //  key-hole
                double d0 = p.Item(0).Typ * 10;
                mLines.Add("MP\t " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                           "," + (p.Item(0).Y - d0).ToString(mNumberFormat, mCulture) +
                           "," + d0.ToString(mNumberFormat, mCulture) +
                           "," + t +
                           ",211" +
                           "," + z + ";");
                return;
            }

            // Open contours start with 211; closed ones start with 221 when Flag is 1 or the start
            // point is concave.
            if (p.mOpenContour)
            {
                typ = "211";
            }
            else if (p.Flag == 1 || p.IsPointConcave(0))
            {
                typ = "221";
            }
            else
            {
                typ = "211";
            }

            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                           "," + p.Item(0).Y.ToString(mNumberFormat, mCulture) +
                           "," + t +
                           "," + typ +
                           ",0.0," + z + ";");

            int n = p.Count;
            if (!p.mOpenContour)
            {
                n++;
            }
            p.ChangeSenseOfRotation();

            for (int i = 1; i != n; i++)
            {
                if (p.Item(i).iTyp == Int32.MaxValue)
                {
                    // The last point of an open contour gets 211. Other points get 221 when Flag
                    // is 0 and the point is convex, and 211 otherwise.
                    if (p.mOpenContour && (i + 1) == n)
                        typ = "211";
                    else
                    if (p.Flag == 0 && !p.IsPointConcave(i))
                    {
                        typ = "221";
                    }
                    else
                    {
                        typ = "211";
                    }

                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                }
                else
                {
                    while (p.Item(++i).Typ == 0) ;
                    if (p.mOpenContour && (i + 1) == n)
                        typ = "211";
                    else
                    if (p.Flag == 0 && !p.IsPointConcave(i))
                    {
                        typ = "221";
                    }
                    else
                    {
                        typ = "211";
                    }

                    if (p.Item(i).iTyp == Int32.MaxValue)
                    {
                        mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else if (p.Item(i).Typ < 0)
                    {
                        // Negative Typ is labelled Acc here and positive Acw, as in the saw inner
                        // contour.
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (-10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acc" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (10 * p.Item(i).Typ).ToString(mNumberFormat, mCulture) +
                                   ",Acw" +
                                   "," + t +
                                   "," + typ +
                                   ",0.0," + z + ";");
                    }
                }
            }
        }

        /// <summary>
        /// Pocket path before a cutout: the same walk as WriteInlineContour_Mill but without
        /// reversal, and every point gets depth 0.0 and type 0. dr widens the key-hole size and
        /// every arc radius. Example: Typ 2 and dr 10 give radius 30.
        /// </summary>
        void WritePSFContour(PolygonW p, String z, double dr)
        {
            if (p.Item(1).Typ != 0 && p.Item(1).iTyp != Int32.MaxValue)
            {
                //  key-hole
                double d0 = p.Item(0).Typ * 10;
                mLines.Add("MP\t " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                           "," + (p.Item(0).Y - d0).ToString(mNumberFormat, mCulture) +
                           "," + (d0 + dr).ToString(mNumberFormat, mCulture) +
                           ",0.0" +
                           ",0" +
                           "," + z + ";");
                return;
            }


            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, mCulture) +
                           "," + p.Item(0).Y.ToString(mNumberFormat, mCulture) +
                           ",0.0,0,0.0," + z + ";");

            int n = p.Count;
            if (!p.mOpenContour)
            {
                n++;
            }
            for (int i = 1; i != n; i++)
            {
                if (p.Item(i).iTyp == Int32.MaxValue)
                {
                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   ",0.0,0,0.0," + z + ";");
                }
                else
                {
                    while (p.Item(++i).Typ == 0) ;
                    if (p.Item(i).iTyp == Int32.MaxValue)
                        mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   ",0.0,0,0.0," + z + ";");
                    else if (p.Item(i).Typ < 0)
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (-10 * p.Item(i).Typ + dr).ToString(mNumberFormat, mCulture) +
                                   ",Acc" +
                                   ",0.0,0,0.0" + "," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, mCulture) +
                                   "," + p.Item(i).Y.ToString(mNumberFormat, mCulture) +
                                   "," + (10 * p.Item(i).Typ + dr).ToString(mNumberFormat, mCulture) +
                                   ",Acw" +
                                   ",0.0,0,0.0," + z + ";");
                    }
                }
            }
        }

        /// <summary>
        /// Only cutouts with a nonzero depth are clipped; the depth-0 ones are those Conflate
        /// subtracted from the plate in saw mode.
        /// </summary>
        void ClippInlines(List<PolygonW> IL, PolygonW pOut)
        {
            foreach (PolygonW p in IL)
            {
                if (p.mDepth != 0)
                {
                    ClippInline(p, pOut);
                }
            }
        }
        /// <summary>
        /// Cuts a cutout back to pOut. It finds the vertices of pIn outside pOut and picks two that
        /// each have an inside neighbour. Each is moved along the line toward that neighbour onto
        /// the first side of pOut it crosses. The contour is then marked open and rotated, and one
        /// outside vertex with both neighbours outside is removed. Nothing changes when either ray
        /// or either crossing point is missing.
        /// </summary>
        void ClippInline(PolygonW pIn, PolygonW pOut)
        {
            longArrayW a = pOut.GetOutsidePoints(pIn, 0.1);

            if (a.Count == 0)
                return;

            EqRay r1 = null, r2 = null;
            int I1 = 0, I2 = 0;

            int idx = -1, j;

            // Example: a four-point cutout with vertices 1 and 2 outside gives a = [1, 2]. Vertex
            // 1 has inside neighbour 0, so r1 runs from 1 toward 0 with I1 = 1. Vertex 2 has
            // neighbour 1 outside but 3 inside, so r2 runs from 2 toward 3 with I2 = 2.
            for (int i = 0; i != a.Count; i++)
            {
                if (r1 == null)
                {
                    I1 = a.mArray[i] - 1;
                    if (I1 < 0)
                        I1 = pIn.Count - 1;
                    if (!a.mArray.Contains(I1))
                    {
                        r1 = new EqRay(new VecXY(pIn.Item(a.mArray[i])),
                                       new VecXY(pIn.Item(I1)));
                    }
                    else
                    {
                        I1 = a.mArray[i] + 1;
                        if (I1 == pIn.Count)
                            I1 = 0;
                        if (!a.mArray.Contains(I1))
                        {
                            r1 = new EqRay(new VecXY(pIn.Item(a.mArray[i])),
                                           new VecXY(pIn.Item(I1)));
                        }
                        else
                        {
                            //  Keine eindeutige Bestimmung
                            idx = a.mArray[i];
                            // A vertex with both neighbours outside cannot give a ray; idx keeps
                            // the last such vertex for removal.
                            continue;
                        }
                    }
                    if(r1 != null)
                        I1 = a.mArray[i];
                }
                else
                {
                    if (r2 != null)
                    {
                        break;
                    }
                    I2 = a.mArray[i] - 1;
                    if (I2 < 0)
                        I2 = pIn.Count - 1;
                    if (!a.mArray.Contains(I2))
                    {
                        r2 = new EqRay(new VecXY(pIn.Item(a.mArray[i])),
                                       new VecXY(pIn.Item(I2)));
                    }
                    else
                    {
                        I2 = a.mArray[i] + 1;
                        if (I2 == pIn.Count)
                            I2 = 0;
                        if (!a.mArray.Contains(I2))
                        {
                            r2 = new EqRay(new VecXY(pIn.Item(a.mArray[i])),
                                           new VecXY(pIn.Item(I2)));
                        }
                        else
                        {
                            idx = a.mArray[i];
                            continue;
                        }
                    }
                    if (r2 != null)
                        I2 = a.mArray[i];
                }
            }

            if (r1 == null || r2 == null)
                return;

            VecXY p1 = null, p2 = null;

            // Walks the sides of pOut and keeps, for each ray, the crossing with the first side it
            // intersects; the loop stops once both points are found.
            for (int i = 0; i != pOut.Count; i++)
            {
                if (p1 == null)
                {
                    if (VecXY.IsLineIntersection(r1.Org, r1.Dir, new VecXY(pOut.Item(i)),
                        new VecXY(pOut.Item(i + 1))))
                    {
                        p1 = VecXY.GetInterPoint_Line_Line(r1.Org, r1.Dir,
                            new VecXYZ(pOut.Item(i)),
                            new VecXYZ(pOut.GetSideVector(i, false)));
                    }
                }
                else
                {
                    if (p2 != null)
                        break;
                }
                if (p2 == null)
                {
                    if (VecXY.IsLineIntersection(r2.Org, r2.Dir, new VecXY(pOut.Item(i)),
                        new VecXY(pOut.Item(i + 1))))
                    {
                        p2 = VecXY.GetInterPoint_Line_Line(r2.Org, r2.Dir,
                            new VecXYZ(pOut.Item(i)),
                            new VecXYZ(pOut.GetSideVector(i, false)));
                    }
                }
                else
                {
                    if (p1 != null)
                        break;
                }
            }

            if (p1 == null || p2 == null)
                return;

            pIn.Item(I1).X = p1.X;
            pIn.Item(I1).Y = p1.Y;
            pIn.Item(I2).X = p2.X;
            pIn.Item(I2).Y = p2.Y;

            // Open contours are walked one point short by the writers, so the stretch between the
            // two moved vertices is not cut.
            pIn.mOpenContour = true;

            // Continuing the example: I2 > I1, so j = 2, and two rotations give the order 2, 3, 0,
            // 1, running from one moved vertex to the other.
            if (idx < 0)
            {
                if (I2 > I1 || I1 == (pIn.Count - 1))
                    j = I2;
                else
                    j = I1;
            }
            else
            {
                if (idx == 0 || idx == (pIn.Count - 1))
                {
                    j = Math.Min(I1, I2);
                }
                else
                {
                    j = Math.Max(I1, I2);
                }

                // Maps idx to its position after rotating by j. Example: with 5 points and j = 3,
                // idx 1 ends at 3 and idx 4 at 1.
                if (idx < j)
                {
                    idx += pIn.Count - j;
                }
                else
                {
                    idx -= j;
                }
            }

            // Each step appends the first point and drops it from the front, rotating the contour
            // by one.
            while (j-- != 0)
            {
                pIn.Add(pIn.Item(0));
                pIn.RemoveAt(0);
            }

            if (idx != -1)
            {
                pIn.RemoveAt(idx);
            }
        }
	}
}
