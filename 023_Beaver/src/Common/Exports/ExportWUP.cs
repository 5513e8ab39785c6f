/*
 * Turns one wall of the program's NC tree into the text lines of a machine interface file and
 * writes them to disk. Export copies the wall into mWallTree, builds the file name from the wall
 * and two parent nodes, and hands over to one of the two CreateInterfaceFile overloads, which
 * append records to mLines through the Write helpers. The layered path must run InitElementMatrix,
 * WriteTimberWork and CreateBattenWork before the panel writers, because those read
 * mElementMatrix, TW, TW1, TW2 and PBuf. Many helpers read the current node of mWallTree, so each
 * selects its node with NODE_SetCurrent before reading parameters or geometry. Face triangles are
 * chained into polygons, clipped and offset, and written as point, arc, drilling and nail-line
 * records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;
using System.Linq;
using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using XModel = BeaverDll.View3D.XModel;

namespace Beaver.Common.Exports
{
    /// <summary>
    /// Builds the lines of a wall production line interface file in mLines. It writes the header and
    /// element size first, then frame beams, battens and panel layers with their nailing, saw,
    /// mill, opening, drilling and pocket records. Machine number 10506 takes the single-board path
    /// instead.
    /// </summary>
    class ExportWUP
    {
        /// <summary>
        /// Working copy of the exported wall, built fresh by each Export call; the geometry and
        /// attribute reads of CreateInterfaceFile and its helpers go through it.
        /// </summary>
        protected MCppLink.NCTreeStructW mWallTree;
        /// <summary>
        /// Model-to-element transform in coordinates scaled by 10; set by InitElementMatrix on the
        /// layered path and from the inverted plate matrix on the single-plate path.
        /// </summary>
        protected Matrix43 mElementMatrix;

        /// <summary>
        /// Beam polygons the panel writers nail into: TW1 for the frame and the outer layers, TW2
        /// once a batten layer has been passed. Export also needs it to be non-null before it
        /// writes the file.
        /// </summary>
        protected List<MCppLink.PolygonW> TW;
        /// <summary>
        /// TW1 holds the frame beam polygons from WriteTimberWork, TW2 the batten polygons from
        /// CreateBattenWork; in both, Flag is the beam's node id and mDepth the beam height used to
        /// match panel faces.
        /// </summary>
        protected List<MCppLink.PolygonW> TW1, TW2;

        /// <summary>
        /// Boards of the last finished panel layer, read by CheckBoardContact when extra edge nail
        /// lines are placed.
        /// </summary>
        protected List<MCppLink.PolygonW> PBuf;

        /// <summary>
        /// Output lines in file order; every writer appends to it.
        /// </summary>
        protected List<string> mLines;

        /// <summary>
        /// F1 writes one decimal, so 12.345 becomes "12.3".
        /// </summary>
        protected string mNumberFormat = "F1";
        /// <summary>
        /// The en culture gives a point as decimal separator, both for formatted output and for the
        /// attribute values parsed in CreateInterfaceFile.
        /// </summary>
        protected CultureInfo mCulture = CultureInfo.CreateSpecificCulture("en");

        /// <summary>
        /// Set means the element x-axis runs along the model y-axis (see InitElementMatrix); it
        /// also swaps ELM width and height and is passed into every axis vector built from a node
        /// matrix.
        /// </summary>
        protected bool DirY;
        /// <summary>
        /// Selects WriteOutlineContour_Saw for layer outlines, clips openings at the outline and
        /// allows the PSG header for through openings.
        /// </summary>
        protected bool SawContour;
        /// <summary>
        /// Only used when SawContour is off; then layer outlines are milled.
        /// </summary>
        protected bool OutlineMilling;
        /// <summary>
        /// Keeps all openings out of the Boolean difference in Conflate and writes their cut
        /// contours as the open pieces lying inside the outline.
        /// </summary>
        protected bool ApertureSeparation;

        public ExportWUP(bool bDirY, bool bSawContour, bool bOutlineMilling, bool bApertureSeparation)
        {
            DirY = bDirY;
            SawContour = bSawContour;
            OutlineMilling = bOutlineMilling;
            ApertureSeparation = bApertureSeparation;
        }

        /// <summary>
        /// Returns true only when TW has been set, at least one line exists and the write
        /// succeeded; a negative wallId gives false at once.
        /// </summary>
        public bool Export(MDIParent Mdi, int wallId, int num1, int num2, double minN1, double minN2, double dt, double dia, string filePath)
        {
            // - Wand-ID überprüfen -------------------------------------

            if (wallId < 0) { return (false); }

            // mLines is rebuilt for every export. The instance keeps state (mWallTree, mElementMatrix, TW, PBuf) between
            // calls, so calls must not overlap.
            mLines = new List<string>();

            // - NCStruct mit Netto-Kopie initialisieren ----------------

            mWallTree = new MCppLink.NCTreeStructW(false);
            mWallTree.BOUGH_InsertNode(0, true, Mdi.NcTree, wallId);

            // - Datei-Namen zusammenstellen ----------------------------

            mWallTree.NODE_SetCurrent(wallId);
            mWallTree.NODE_MovementsClear();
            // The name is built right to left: wall name, then the parent found with 80002, then
            // the parent found with 80001 above it, so names G, P and W give "G_P_W".
            string name = "_" + mWallTree.NODE_GetName();
            int projectId = Mdi.NcTree.NODE_FindParent(wallId, 80002);

            // This moves the current node of the program's own tree, not of the copy; the
            // interface code below reads only the copy.
            Mdi.NcTree.NODE_SetCurrent(projectId);
            name = name.Insert(0, "_" + Mdi.NcTree.NODE_GetName());
            int groupId = Mdi.NcTree.NODE_FindParent(projectId, 80001);
            Mdi.NcTree.NODE_SetCurrent(groupId);
            name = name.Insert(0, Mdi.NcTree.NODE_GetName());

            // - Dokument anlegen ---------------------------------------

            if (mWallTree.NODE_GetMachineNumber() == 10506)
            {
                // The current node of the copy is still the wall set above, so the plate reads
                // inside this overload refer to it.
                CreateInterfaceFile(wallId, name, dt * 10);
            }
            else
            {
                // Layer positions become 0-based and lengths are scaled by 10; the two minimum
                // values also lose 0.1, so minN1 = 3 arrives as 29.9, which WritePanelLayer
                // doubles into the minimum overlap width for nail lines.
                CreateInterfaceFile(name, num1 - 1, num2 - 1, dt * 10, minN1 * 10 - 0.1, minN2 * 10 - 0.1, dia * 10);
            }

            // TW is assigned on the layered path only after a frame layer has been found; an empty
            // mLines means nothing was generated.
            if (TW != null && mLines.Count != 0)
            {
                if (File.Exists(filePath))
                {
                    // The old file is removed first, so a failed write leaves no earlier file
                    // behind under this path.
                    File.Delete(filePath);
                }
                return (WriteToFile(filePath));
            }

            return (false);
        }

        /// <summary>
        /// Writes UTF-16 text (Encoding.Unicode) with a byte order mark; any exception is caught
        /// and reported as false. A derived exporter can override the output step.
        /// </summary>
        protected virtual bool WriteToFile(string filePath)
        {
            try { File.WriteAllLines(filePath, mLines, Encoding.Unicode); return (true); }
            catch { return (false); }
        }

        /// <summary>
        /// Layered path. It gathers plug and hole data, picks the layers from num1 to num2 among
        /// the children with machine numbers 40000 to 40009, writes the header and finds the frame
        /// layer. Frame beams go to TW1, the first later 40001 layer supplies battens in TW2,
        /// layers after the frame are written as PLI records and layers before it as PLA records,
        /// nearest to the frame first.
        /// </summary>
        protected virtual void CreateInterfaceFile(string name, int num1, int num2, double dt, double minN1, double minN2, double dia)
        {
            // - Zusätzliche Attribute des Netto-
            // - Bereichs einlesen --------------------------------------

            MCppLink.longArrayW L = mWallTree.BOUGH_GetTreeIDArray(-1, 80232, 80232);
            // Plug entries hold node id, layer number and the values of attributes 3, 4 and 9;
            // hole entries hold node id, layer number and attributes 2 and 3. WritePanelLayer
            // reads index 1 as layer, index 3 as depth value and index 4 as an offset switch.
            List<double[]> Circels = new List<double[]>(L.Count);

            int i;
            for (i = 0; i != L.Count; i++)
            {
                // Attributes are split at semicolons; the fixed indices must exist, otherwise the
                // array access or int.Parse/double.Parse throws and the export stops with an
                // exception.
                string[] attribs = mWallTree.NODE_AttribGet("Plug", L.ItemVal(i)).Split(new char[] { ';' });
                Circels.Add(new double[] {
                    L.ItemVal(i), int.Parse(attribs[7]),
                    double.Parse(attribs[3],this.mCulture), double.Parse(attribs[4],this.mCulture),
                    double.Parse(attribs[9],this.mCulture) });
            }

            // Hole entries come from below the first node returned for 80233; when there is none,
            // no holes are added.
            L = mWallTree.BOUGH_GetTreeIDArray(-1, 80233, 0);

            if (L.Count != 0)
            {
                L = mWallTree.BOUGH_GetTreeIDArray(L.ItemVal(0), -1, 0);

                for (i = 0; i != L.Count; i++)
                {
                    string[] attribs = mWallTree.NODE_AttribGet("Hole", L.ItemVal(i)).Split(new char[] { ';' });
                    Circels.Add(new double[] {
                        L.ItemVal(i), int.Parse(attribs[6]),
                        double.Parse(attribs[2],this.mCulture), double.Parse(attribs[3],this.mCulture)});
                }
            }

            // - Machining Daten der Bauteile anlegen -------------------

            int machiningId = -1;
            // num1 and num2 are inclusive 0-based positions, so num1 = 1 and num2 = 3 ask for
            // three layers.
            int layerCount = num2 - num1 + 1;
            int elementNull = 0;
            var elements = new List<int>(layerCount);

            i = 0;
            // Walks the wall's children in order until enough layers are collected or
            // NODE_ClientGetID returns a negative id, so elements can end up shorter than
            // layerCount.
            while (elements.Count != layerCount)
            {
                int id = mWallTree.NODE_ClientGetID(++machiningId);
                if (id < 0) { break; }

                int machineNumber = mWallTree.NODE_GetMachineNumber(id);

                if (machineNumber >= 40000 && machineNumber <= 40009)
                {
                    // i counts only children in the 40000 to 40009 range, so the first num1 of
                    // them are skipped; with num1 = 1 the second such child is the first one kept.
                    if (i++ < num1) { continue; }

                    if (machineNumber == 40001 || machineNumber == 40002)
                    {
                        // Only 40001 and 40002 children keep their id; other numbers in the range
                        // get a -1 placeholder so positions still follow the layer order, and the
                        // writing loops below skip negative entries.
                        elements.Add(id);
                    }
                    else
                    {
                        elements.Add(-1);   // get no reference point ...
                    }
                }
            }

            // - Datei-Header anlegen -----------------------------------

            WriteFileHeader(name, mWallTree.NODE_AttribGet("AussenWand", -1), elements);

            // View direction along negative z, passed to every CreateFaceList call in this method.
            VecXYZ Direction = new VecXYZ(0f, 0f, -1f);

            // - Transformation in Element-Koordinaten ------------------

            machiningId = InitElementMatrix(elements, out elementNull);
            // Without a frame layer only the header lines remain and elementNull is -1.
            if (machiningId < 0) { return; }

            // The frame's faces are built with mElementMatrix, so TW1 polygons are in element
            // coordinates.
            mWallTree.BOUGH_SimplifyModel(machiningId);
            List<XModel.TFace> FaceList = new List<XModel.TFace>();
            D3DSolidModel.CreateFaceList(mWallTree, machiningId, mElementMatrix, Direction, 10d, FaceList);
            WriteTimberWork(FaceList, machiningId);

            // Panels directly after the frame nail into the frame beams.
            TW = TW1;

            // search for other basic part

            for (i = elementNull + 1; i != elements.Count; i++)
            {
                // Only the first 40001 layer after the frame becomes battens; FaceList is shared,
                // so its frame faces are cleared first.
                if (mWallTree.NODE_GetMachineNumber(elements[i]) == 40001)
                {
                    FaceList.Clear();
                    mWallTree.BOUGH_SimplifyModel(elements[i]);
                    D3DSolidModel.CreateFaceList(mWallTree, elements[i], mElementMatrix, Direction, 10d, FaceList);

                    CreateBattenWork(FaceList, elements[i]);
                    break;
                }
            }

            // Lower face z of the most recent 40001 layer, passed to each following panel as Zc so
            // WritePanelLayer can tell whether the panel lies directly on those beams.
            double zBottom = 0d;
            // Inner records are numbered PLI1, PLI2 and so on in writing order; a batten layer
            // takes a number too.
            int counter = 1;

            // Starts at the frame itself so zBottom is first taken from the frame's lower face.
            for (i = elementNull; i != elements.Count; i++)
            {
                if (elements[i] < 0) { continue; }

                if (mWallTree.NODE_GetMachineNumber(elements[i]) == 40001)
                {
                    // scan Lage des Basispartes
                    mWallTree.NODE_SetCurrent(elements[i]);

                    // Takes the point half a thickness below the layer's local origin into element
                    // coordinates and scales its z by 10; parameter 2 is the same value
                    // WritePanelLayer reads as layer thickness.
                    zBottom = Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1))
                               .MultPoint(0d, 0d, -0.5 * mWallTree.NODE_ParameterGet(-1, 2)).GetZ() * 10d;

                    // The frame writes no layer record here; a later 40001 layer is written as
                    // battens and makes TW2 the nail target for the layers after it.
                    if (i != elementNull)
                    {
                        TW = TW2;

                        WriteBattenLayer(elements[i],
                            "PLI" + (counter++) + "\t ");
                    }
                }
                else
                {
                    // Inner layers are written with bInSide true and the current zBottom as Zc.
                    WritePanelLayer(FaceList, elements[i], true,
                        "PLI" + (counter++) + "\t ", dt, minN1, minN2, dia, zBottom, Circels);
                }
            }

            // - Ausgabe der Rohling-Flächen ----------------------------

            counter = 1;
            // Outer layers nail into the frame beams again and are numbered PLA1, PLA2 and so on
            // from the frame outward.
            TW = TW1;

            // Walks backwards from the layer just before the frame, so the layer nearest to it
            // comes first; Zc is 0 for all of them.
            for (i = elementNull - 1; i != -1; i--)
            {
                if (elements[i] < 0) { continue; }

                WritePanelLayer(FaceList, elements[i], false,
                        "PLA" + (counter++) + "\t ", dt, minN1, minN2, dia, 0, Circels);
            }
        }

        /// <summary>
        /// Single-plate path: writes the header, one ELM and one PLI1 record for the plate, a
        /// milled outline, pockets from children found with 4000 and drillings from children found
        /// with 450. No layer selection or nailing takes place; TW is set to an empty list, which
        /// Export needs before it writes the file.
        /// </summary>
        private void CreateInterfaceFile(int pId, string name, double dt)
        {
            // - Datei-Header anlegen -----------------------------------

            WriteFileHeader(name, "false", null);

            // Plate points are mapped through the inverse of the plate matrix, so the plate's own
            // frame becomes the element frame.
            mElementMatrix = Matrix43.Invert(mWallTree.PLATE_GetMatrix(pId));

            TW = new List<MCppLink.PolygonW>(0);

            // Outline scaled by 10; xm and ym are the offset reported in PLI1, while ELM gets only
            // the extents.
            MCppLink.PolygonW pB = mWallTree.PLATE_GetPolygon(-1);
            pB.Multiply(10d);
            pB.Rearrange(0);

            double d = mWallTree.PLATE_GetThickness(-1) * 10d;
            double xm = pB.Get_Xmin();
            double ym = pB.Get_Ymin();

            // First three characters of the Material attribute; Substring throws when the
            // attribute is shorter. TrimEnd with an empty array trims trailing whitespace.
            name = mWallTree.NODE_AttribGet("Material", -1).Substring(0, 3).TrimEnd(new char[] { });
            // The index is looked up before the thickness is appended, so the lookup sees only the
            // three-letter code.
            string key = GetMaterialIndex(name);
            name += "-" + d;

            string z = d.ToString(mNumberFormat, mCulture);

            // ELM and PLI1 share width, height and thickness; ELM ends with 1, PLI1 adds the
            // offset, material index, name and 0.
            mLines.Add("ELM\t " + (pB.Get_Xmax() - xm).ToString(mNumberFormat, this.mCulture) + "," + (pB.Get_Ymax() - ym).ToString(mNumberFormat, this.mCulture) + "," + z + ",1;");
            mLines.Add("PLI1\t " + (pB.Get_Xmax() - xm).ToString(mNumberFormat, this.mCulture) + "," + (pB.Get_Ymax() - ym).ToString(mNumberFormat, this.mCulture) + "," + z + "," +
                xm.ToString(mNumberFormat, this.mCulture) + "," + ym.ToString(mNumberFormat, this.mCulture) + "," + key + "," + name + ",0");

            // Through-cut depth: thickness plus dt, negative; a thickness of 18 and dt of 2 give
            // "-20.0".
            string depth = (-d - dt).ToString(mNumberFormat, this.mCulture);

            // The outline is always milled here, whatever SawContour and OutlineMilling are set
            // to.
            WriteOutlineContour_Mill(pB, depth, z);

            // The inlines in pocket 

            MCppLink.longArrayW L = mWallTree.BOUGH_GetTreeIDArray(pId, 4000, 0);
            // Each child found with 4000 gives a pocket contour with its own PAF header.
            for (int j = 0; j != L.Count; j++)
            {
                mWallTree.NODE_SetCurrent(L.ItemVal(j));

                pB = mWallTree.PLATE_GetPolygon(-1);
                pB.Multiply(10d);
                pB.Rearrange(0);
                mLines.Add("PAF;");
                // D is the pocket depth before scaling; when it is 0 the pocket is cut through
                // with the plate depth.
                double g = mWallTree.NODE_ParameterGet(-1, "D");
                if (g != 0d)
                {
                    // La = 1 cuts with a negative depth from the face at z; otherwise the positive
                    // depth is measured from z = 0.
                    if (mWallTree.NODE_ParameterGet(-1, "La") == 1d)
                    {
                        WriteInlineContour(pB, (-g * 10d).ToString(mNumberFormat, this.mCulture), z, null);
                    }
                    else
                    {
                        WriteInlineContour(pB, (g * 10d).ToString(mNumberFormat, this.mCulture), "0", null);
                    }
                }
                else
                {
                    WriteInlineContour(pB, depth, z, null);
                }
            }

            // The drilling to make the face bores 

            L = mWallTree.BOUGH_GetTreeIDArray(pId, 450, 0);
            // Each child found with 450 becomes a drilling MP record.
            for (int j = 0; j != L.Count; j++)
            {
                mWallTree.NODE_SetCurrent(L.ItemVal(j));
                int page = mWallTree.NODE_CNC_GetReferencePage();
                MCppLink.XYZW pos = mWallTree.NODE_CNC_GetPosToParent();
                // The position is first taken through the drilling's reference page into the plate
                // frame, then into element coordinates scaled by 10.
                pos = mWallTree.NODE_GetReferencePageTrans(pId, page).mpMatrix.MultPoint(pos.GetX(), pos.GetY(), pos.GetZ());
                VecXYZ pB2 = mElementMatrix.MultPoint(pos.GetX() * 10d, pos.GetY() * 10d, pos.GetZ() * 10d);
                // T is the drill depth; the third MP value is half of D scaled by 10, so D = 0.8
                // gives 4.0.
                double h = mWallTree.NODE_ParameterGet(-1, "T") * 10d;
                mLines.Add("PAF;");

                if (h != 0d)
                {
                    // Page 3 drillings get a negative depth from z, other pages a positive depth
                    // from 0; a zero T drills through with the plate depth.
                    if (page == 3)
                    {
                        mLines.Add("MP\t " + pB2.X.ToString(mNumberFormat, this.mCulture) + "," + pB2.Y.ToString(mNumberFormat, this.mCulture) + "," + (mWallTree.NODE_ParameterGet(-1, "D") * 5).ToString(mNumberFormat, this.mCulture) + "," + (-h).ToString(mNumberFormat, this.mCulture) + ",211," + z + ";");
                    }
                    else
                    {
                        mLines.Add("MP\t " + pB2.X.ToString(mNumberFormat, this.mCulture) + "," + pB2.Y.ToString(mNumberFormat, this.mCulture) + "," + (mWallTree.NODE_ParameterGet(-1, "D") * 5).ToString(mNumberFormat, this.mCulture) + "," + h.ToString(mNumberFormat, this.mCulture) + ",211,0;");
                    }
                }
                else
                {
                    mLines.Add("MP\t " + pB2.X.ToString(mNumberFormat, this.mCulture) + "," + pB2.Y.ToString(mNumberFormat, this.mCulture) + "," + (mWallTree.NODE_ParameterGet(-1, "D") * 5).ToString(mNumberFormat, this.mCulture) + "," + depth + ",211," + z + ";");
                }
            }
        }

        /// <summary>
        /// Finds the first frame layer (40001) and builds mElementMatrix, which maps model coordinates into
        /// element coordinates scaled by 10. The origin is at the frame's lower corner and half its
        /// thickness. With DirY, x runs along the model y-axis; otherwise x runs mirrored from the
        /// right end. Returns the frame id and its index, or -1 with k = -1.
        /// </summary>
        private int InitElementMatrix(List<int> ids, out int k)
        {
            // Stops at the first entry whose machine number is 40001.
            foreach (int id in ids)
            {
                if (mWallTree.NODE_GetMachineNumber(id) == 40001)
                {
                    k = ids.IndexOf(id);

                    // transform matrix for all elements

                    mWallTree.NODE_SetCurrent(id);
                    MCppLink.PolygonW pB = mWallTree.PLATE_GetPolygon(-1);
                    // Pos is the layer's movement, added to the polygon extent to place the origin
                    // in model space.
                    MCppLink.XYZW Pos = mWallTree.NODE_MovementGet(-1, false);

                    if (DirY)
                    {
                        mElementMatrix = new Matrix43(0d, 0, 1, 1, 0, 0, 0, 1, 0,
                            (Pos.GetX() + pB.Get_Xmin()) * 10,
                            (Pos.GetY() - 0.5 * mWallTree.NODE_ParameterGet(-1, 2)) * 10,
                            (Pos.GetZ() + pB.Get_Ymin()) * 10);
                    }
                    else
                    {
                        mElementMatrix = new Matrix43(-1d, 0, 0, 0, 0, 1, 0, 1, 0,
                            (Pos.GetX() + pB.Get_Xmax()) * 10,
                            (Pos.GetY() - 0.5 * mWallTree.NODE_ParameterGet(-1, 2)) * 10,
                            (Pos.GetZ() + pB.Get_Ymin()) * 10);
                    }

                    // The matrix is built as element-to-model and inverted, so it maps model
                    // points into the element frame.
                    mElementMatrix = mElementMatrix.Invert();
                    return (id);
                }
            }

            k = -1;
            return (-1);
        }

        /// <summary>
        /// Writes VERSION, ELB, ELN and ELA; the wall is only marked as outside when the attribute
        /// is exactly "true". ids is null on the single-plate path, which writes its own ELM.
        /// </summary>
        private void WriteFileHeader(string name, string bOutside, List<int> ids)
        {
            mLines.Add("VERSION\t 3.4;");

            if (bOutside == "true")
            {
                mLines.Add("ELB\t AUSSENWAND;");
            }
            else
            {
                mLines.Add("ELB\t INNENNWAND;");
            }

            mLines.Add("ELN\t " + name + ";");
            mLines.Add("ELA\t INNEN;");

            if (ids != null)
            {
                WriteElementMeasurement(ids);
            }
        }

        /// <summary>
        /// Writes the element size from the combined bounding box of all layer outlines. The box
        /// starts at 0,0, so it always includes the origin. Width and height are swapped for DirY
        /// to match the orientation of mElementMatrix.
        /// </summary>
        private void WriteElementMeasurement(List<int> ids)
        {
            // Filled by GetBox for each polygon and reused for the next one.
            MCppLink.PolyPointW ptLU = new MCppLink.PolyPointW();
            MCppLink.PolyPointW ptRO = new MCppLink.PolyPointW();

            double LLx, LLy;
            // Example: outlines from (-1,0) to (250,280) give LLx = -1 and a width of (250 + 1) *
            // 10 = 2510.
            double ULx = LLx = 0.0;
            double ULy = LLy = 0.0;

            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] < 0) { continue; }

                MCppLink.PolygonW Line = mWallTree.PLATE_GetPolygon(ids[i]);
                Line.GetBox(ptLU, ptRO);

                LLx = Math.Min(LLx, ptLU.X);
                LLy = Math.Min(LLy, ptLU.Y);
                ULx = Math.Max(ULx, ptRO.X);
                ULy = Math.Max(ULy, ptRO.Y);
            }

            ULx = (ULx - LLx) * 10;
            ULy = (ULy - LLy) * 10;
            // Parameter 1 of the current node gives the element depth, scaled by 10.
            double z = mWallTree.NODE_ParameterGet(-1, 1) * 10;

            if (DirY)
            {
                mLines.Add("ELM\t " + ULy.ToString(mNumberFormat, this.mCulture) + "," + ULx.ToString(mNumberFormat, this.mCulture) + "," + z.ToString(mNumberFormat, this.mCulture) + ",1;");
            }
            else
            {
                mLines.Add("ELM\t " + ULx.ToString(mNumberFormat, this.mCulture) + "," + ULy.ToString(mNumberFormat, this.mCulture) + "," + z.ToString(mNumberFormat, this.mCulture) + ",1;");
            }
        }

        /// <summary>
        /// Turns the frame faces into beam polygons in TW1 and writes one record per beam.
        /// Rectangular beams along the element x-axis become UG, OG or LS for machine number 10123,
        /// 10122 or any other, those along y become QS, and all other beams are written as BT4 or
        /// BT6 through WriteBeam.
        /// </summary>
        private void WriteTimberWork(List<XModel.TFace> Parts, int id)
        {
            VecXYZ pV; double a, b, d;
            double Zmin = 0d;
            TW1 = new List<MCppLink.PolygonW>();

            CreatePolygonList(Parts, id, TW1, CreateBeamPolygon);

            foreach (MCppLink.PolygonW pB in TW1)
            {
                // Flag holds the face's node id, so the node reads below refer to this beam.
                mWallTree.NODE_SetCurrent(pB.Flag);

                // pV is the beam's local axis direction taken from its matrix, built with DirY.
                pV = new VecXYZ(mWallTree.NODE_LocalMatrix(-1), DirY);

                a = pB.Get_Xmin();
                b = pB.Get_Ymin();
                // d is the z of the first point and becomes the last field of the record.
                d = pB.Item(0).Z;

                // Zmin holds the beam length along pV from GetLx; it is the first number of the
                // record and WriteBeam's Lx.
                Zmin = GetLx(pB, pV);

                double Lx, Lny;

                // Parameters 1 and 2 swap roles when the axis points along z; mDepth keeps the
                // second value, which WritePanelLayer adds to the first point's z to match beams
                // against a panel face.
                if (Math.Abs(pV.Z - 1d) < 1e-5)
                {
                    Lx = mWallTree.NODE_ParameterGet(-1, 2) * 10;
                    Lny = mWallTree.NODE_ParameterGet(-1, 1) * 10;
                }
                else
                {
                    Lx = mWallTree.NODE_ParameterGet(-1, 1) * 10;
                    Lny = mWallTree.NODE_ParameterGet(-1, 2) * 10;
                }
                pB.mDepth = Lny;

                // Non-rectangular beams need the full point list, so they go to WriteBeam whatever
                // their axis.
                if (!pB.IsRectangular())
                {
                    string s;
                    if (pB.Count == 4)
                    {
                        s = "BT4\t ";
                    }
                    else
                    {
                        s = "BT6\t ";
                    }

                    WriteBeam(pB, new VecXY(-pV.X, pV.Y), Zmin, Lx, Lny, d, mWallTree.NODE_GetName(), s);
                    continue;
                }

                string s2;
                // Axis along x within 1e-5; the y test below works the same way.
                if (Math.Abs(Math.Abs(pV.X) - 1d) < 1e-5)
                {
                    if (mWallTree.NODE_GetMachineNumber() == 10123)
                    {
                        s2 = "UG\t ";
                    }
                    else if (mWallTree.NODE_GetMachineNumber() == 10122)
                    {
                        s2 = "OG\t ";
                    }
                    else
                    {
                        s2 = "LS\t ";
                    }
                }
                else if (Math.Abs(Math.Abs(pV.Y) - 1d) < 1e-5)
                {
                    s2 = "QS\t ";
                }
                else
                {
                    string s;
                    if (pB.Count == 4)
                    {
                        s = "BT4\t ";
                    }
                    else
                    {
                        s = "BT6\t ";
                    }

                    WriteBeam(pB, new VecXY(-pV.X, pV.Y), Zmin, Lx, Lny, d, mWallTree.NODE_GetName(), s);
                    continue;
                }

                // Record fields: length, Lx, Lny, minimum x and y, 0, node name and z.
                mLines.Add(s2 + Zmin.ToString(mNumberFormat, this.mCulture) + "," + Lx.ToString(mNumberFormat, this.mCulture) + "," + Lny.ToString(mNumberFormat, this.mCulture) + "," + a.ToString(mNumberFormat, this.mCulture) + "," + b.ToString(mNumberFormat, this.mCulture) + ",0," + mWallTree.NODE_GetName() + "," + d.ToString(mNumberFormat, this.mCulture) + ";");
            }
        }

        /// <summary>
        /// Builds TW2 from the batten layer's faces with the same mDepth rule as TW1 but writes no
        /// records; WriteBattenLayer writes them later.
        /// </summary>
        private void CreateBattenWork(List<XModel.TFace> Parts, int id)
        {
            TW2 = new List<MCppLink.PolygonW>();
            CreatePolygonList(Parts, id, TW2, CreateBeamPolygon);

            foreach (MCppLink.PolygonW polygonW in TW2)
            {
                mWallTree.NODE_SetCurrent(polygonW.Flag);
                VecXYZ vecXYZ = new VecXYZ(mWallTree.NODE_LocalMatrix(-1), DirY);
                if (Math.Abs(vecXYZ.Z - 1d) < 1e-5)
                {
                    polygonW.mDepth = mWallTree.NODE_ParameterGet(-1, 1) * 10;
                }
                else
                {
                    polygonW.mDepth = mWallTree.NODE_ParameterGet(-1, 2) * 10;
                }
            }
        }

        /// <summary>
        /// Writes one panel layer: board records and points, nail lines into the beams in TW, the
        /// outline cut, opening contours with their PSF contours, PSF contours from children found
        /// with 83014, plug and hole forms, and drillings from children found with 400. key is the
        /// record prefix, bInSide tells on which side of the frame the layer lies, Zc is zBottom or
        /// 0, and Forms is the plug and hole list.
        /// </summary>
        private void WritePanelLayer(List<XModel.TFace> Parts, int id, bool bInSide, string key, double dt, double minN1, double minN2, double dia, double Zc, List<double[]> Forms)
        {
            mWallTree.NODE_SetCurrent(id);
            MCppLink.PolygonW polygon = mWallTree.PLATE_GetPolygon(-1);
            // The node matrix is combined with mElementMatrix.ConvertW(0.1) and the result scaled
            // by 10, the pattern used for the node polygons below.
            polygon.Transform(Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), this.mElementMatrix.ConvertW(0.1)), 10d);
            polygon.SetDirection(false, false);

            List<MCppLink.PolygonW> boards = new List<MCppLink.PolygonW>();
            // Layer number, compared with index 1 of each form.
            int d = mWallTree.NODE_GetWallLayerNumber();
            string material = mWallTree.NODE_AttribGet("BauteilMat", -1).Substring(0, 3);
            string index = GetMaterialIndex(material);
            double num1 = 0d;
            // Layer thickness scaled by 10; H starts as its text and is reused below for other
            // fields.
            double num2 = mWallTree.NODE_ParameterGet(-1, 2) * 10;
            string z = null;

            string H = num2.ToString(this.mNumberFormat, this.mCulture);
            material = material.TrimEnd(new char[] { });
            material = material + " " + H;

            // Material index 20 is written as one board covering the whole outline; every other
            // index gets one record per board face.
            if (index != "20")
            {
                // Parts is the caller's FaceList and is overwritten with this layer's faces.
                Parts.Clear();
                D3DSolidModel.CreateFaceList(mWallTree, id, mElementMatrix, new VecXYZ(0f, 0f, -1f), 10d, Parts);
                CreatePolygonList(Parts, id, boards, CreatePanelPolygon);

                if (Parts.Count == 0)
                {
                    return;
                }

                // The boards' z is taken from the first board's first point.
                num1 = boards[0].Item(0).Z;
                z = num1.ToString(this.mNumberFormat, this.mCulture);

                foreach (MCppLink.PolygonW tP in boards)
                {
                    double xm = tP.Get_Xmin();
                    double lx = tP.Get_Xmax() - xm;
                    // Boards under 20 in either extent, for example 15 wide, get Flag -1, no
                    // record, and are removed below.
                    if (lx < 20)
                    {
                        tP.Flag = -1;
                        continue;
                    }
                    double ym = tP.Get_Ymin();
                    double ly = tP.Get_Ymax() - ym;
                    if (ly < 20)
                    {
                        tP.Flag = -1;
                        continue;
                    }

                    mLines.Add(key + lx.ToString(this.mNumberFormat, this.mCulture) + "," + ly.ToString(this.mNumberFormat, this.mCulture) + "," + H + "," +
                        xm.ToString(this.mNumberFormat, this.mCulture) + "," + ym.ToString(this.mNumberFormat, this.mCulture) + "," + index + "," +
                        material + "," + z + ";");

                    // Count + 1 points are written so the board outline ends on its first point
                    // again.
                    int count = tP.Count + 1;
                    for (int j = 0; j != count; j++)
                    {
                        mLines.Add("PP\t " + tP.Item(j).X.ToString(this.mNumberFormat, this.mCulture) + "," + tP.Item(j).Y.ToString(this.mNumberFormat, this.mCulture) + "," + H + "," + index + ",0.0," + z + ";");
                    }
                }

                var enumerable = from pP in boards.Cast<MCppLink.PolygonW>()
                                 where pP.Flag != -1
                                 select pP;

                // boards is only replaced when some board was dropped.
                if (enumerable.Count() != boards.Count)
                {
                    boards = enumerable.ToList();
                }
            }

            List<MCppLink.PolygonW> openings = new List<MCppLink.PolygonW>();
            // Openings are the children found with 4000; their polygons go through the reference
            // page of the parent, and each keeps mDepth = D*10, with 0 handled as a through cut,
            // and Flag = the Frei parameter, which later selects the wider offset.
            var longarrayw = mWallTree.BOUGH_GetTreeIDArray(id, 4000, 4000);

            for (int j = 0; j != longarrayw.Count; j++)
            {
                mWallTree.NODE_SetCurrent(longarrayw.ItemVal(j));
                MCppLink.PolygonW polygon2 = mWallTree.PLATE_GetPolygon(-1);
                polygon2.Transform(Matrix43.Multiply(mWallTree.NODE_GetReferencePageTrans(mWallTree.NODE_GetParentID(), mWallTree.NODE_CNC_GetReferencePage()).mpMatrix, mElementMatrix.ConvertW(0.1)), 10d);

                openings.Add(polygon2);

                polygon2.mDepth = mWallTree.NODE_ParameterGet(-1, "D") * 10;
                polygon2.Flag = (int)mWallTree.NODE_ParameterGet(-1, "Frei");
            }

            // Conflate removes duplicate openings from openings, returns the outline pieces to
            // cut, and may set an opening's mDepth to -1 or remove it from the list.
            MCppLink.PolygonArrayW polygonArrayW = Conflate(openings, polygon);
            // The opening loop moved the current node, so the layer is selected again before its
            // matrix and parameters are read.
            mWallTree.NODE_SetCurrent(id);

            if (index == "20")
            {
                // For index 20 the conflated outline pieces are the boards used for nailing.
                for (int j = 0; j != polygonArrayW.Count; j++)
                {
                    boards.Add(polygonArrayW.Item(j));
                }

                // z is taken half a thickness above the layer's local origin, the opposite side to
                // the one zBottom uses.
                num1 = Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1)).MultPoint(0d, 0d, 0.5 * mWallTree.NODE_ParameterGet(-1, 2)).GetZ() * 10;
                z = num1.ToString(this.mNumberFormat, this.mCulture);

                double XM = polygon.Get_Xmin();
                double YM = polygon.Get_Ymin();

                mLines.Add(key + (polygon.Get_Xmax() - XM).ToString(this.mNumberFormat, this.mCulture) + "," + (polygon.Get_Ymax() - YM).ToString(this.mNumberFormat, this.mCulture) + "," + H + "," + XM.ToString(this.mNumberFormat, this.mCulture) + "," + YM.ToString(this.mNumberFormat, this.mCulture) + "," + index + "," + material + "," + z + ";");

                int count = polygon.Count + 1;
                for (int j = 0; j != count; j++)
                {
                    mLines.Add("PP\t " + polygon.Item(j).X.ToString(this.mNumberFormat, this.mCulture) + "," + polygon.Item(j).Y.ToString(this.mNumberFormat, this.mCulture) +
                        "," + H + "," + index + ",0.0," + z + ";");
                }
            }

            // NailContour: its first character picks which minimum value applies, the text from
            // the fourth character on becomes the NR tail, and key keeps the first two characters.
            key = mWallTree.NODE_AttribGet("NailContour", -1);
            H = key.Remove(0, 3);
            key = key.Substring(0, 2);

            double nailDist;

            if (key[0] == '1')
            {
                index = "10;";
                // A nail line needs an overlap at least twice the minimum value; minN1 = 29.9
                // gives 59.8.
                nailDist = minN1 * 2;
            }
            else
            {
                index = "20;";
                nailDist = minN2 * 2;
            }

            // zComp is the z that a beam's first point plus its mDepth must match, within 1.
            double t = 0d, startY = 0d, endX = 0d, endY = 0d, zComp = num1;
            double endShortening = 30d;
            List<double[]> lines = null;

            // When the layer face lies more than 1 from Zc on its side, for example num1 = 12 with
            // Zc = 0 inside, the beams are matched at Zc instead, line ends are shortened by 60
            // instead of 30, and lines are collected so board edges can get extra nail lines.
            if ((bInSide && (num1 > (Zc + 1d))) || (!bInSide && (num1 < (Zc - num2 - 1d))))
            {
                zComp = Zc;
                endShortening = 60d;
                lines = new List<double[]>();
            }

            // Inner layers use beams whose first point z plus mDepth is within 1 of zComp; outer
            // layers use beams whose first point z is below 1. The query is lazy and runs again
            // for each board.
            var p_axis_collection = from pB2 in TW.Cast<MCppLink.PolygonW>()
                        where ((bInSide && Math.Abs(pB2.Item(0).Z + pB2.mDepth - zComp) < 1d)
                        || (!bInSide && pB2.Item(0).Z < 1d))
                        select pB2;

            foreach (MCppLink.PolygonW pB3 in boards)
            {
                if (lines != null)
                {
                    lines.Clear();
                }

                foreach (MCppLink.PolygonW pB4 in p_axis_collection)
                {
                    // Overlap of board and beam with tolerance 1; each piece takes the beam's node
                    // id so ComputeNailLine can read the beam axis.
                    MCppLink.PolygonArrayW polygonArrayW2 = MCppLink.PolygonW.BoolIntersection(pB3, pB4, 1.0);
                    if (polygonArrayW2 != null)
                    {
                        for (int j = 0; j != polygonArrayW2.Count; j++)
                        {
                            polygonArrayW2.Item(j).Flag = pB4.Flag;
                            if (ComputeNailLine(polygonArrayW2.Item(j), endShortening, nailDist, ref t, ref startY, ref endX, ref endY))
                            {
                                // NR record: start and end point, the NailContour tail and the 10
                                // or 20 index.
                                mLines.Add("NR\t " + t.ToString(this.mNumberFormat, this.mCulture) + "," + startY.ToString(this.mNumberFormat, this.mCulture) + "," + endX.ToString(this.mNumberFormat, this.mCulture) + "," + endY.ToString(this.mNumberFormat, this.mCulture) + "," + H + "," + index);

                                // Start / Ende -Position merken

                                if (lines != null)
                                {
                                    lines.Add(new double[] { t, startY, endX, endY });
                                }
                            }
                        }
                    }
                }

                // Nägel-Linie an Board-Rand hinzufügen

                if (lines != null)
                {
                    // Edge lines are checked against this board's lines only, since lines is
                    // cleared for each board.
                    CheckBoardEdgesNailing(pB3, lines, H, index);
                }
            }

            // From here z and H describe the outline cut: inner layers move z to the other face
            // and cut with a negative depth, outer layers keep z and cut with a positive one;
            // thickness 15 and dt 2 give "-17.0" or "17.0".
            if (bInSide)
            {
                num1 = num1 + num2;
                z = num1.ToString(this.mNumberFormat, this.mCulture);
                H = (-num2 - dt).ToString(this.mNumberFormat, this.mCulture);
            }
            else
            {
                H = (num2 + dt).ToString(this.mNumberFormat, this.mCulture);
            }

            for (int j = 0; j != polygonArrayW.Count; j++)
            {
                // With neither SawContour nor OutlineMilling set, no outline record is written.
                if (this.SawContour)
                {
                    this.WriteOutlineContour_Saw(polygonArrayW.Item(j), H, z);
                }
                else if (this.OutlineMilling)
                {
                    this.WriteOutlineContour_Mill(polygonArrayW.Item(j), H, z);
                }
            }

            if (this.SawContour)
            {
                // Openings with nonzero mDepth that cross the outline are cut at it and become
                // open contours.
                this.ClippInlines(openings, polygon);
            }

            List<MCppLink.PolygonW> openContour = new List<MCppLink.PolygonW>();

            string depth = null;
            // Back to the single minimum value, used as the offset around openings.
            nailDist *= 0.5;

            foreach (MCppLink.PolygonW pB3 in openings)
            {
                // Openings shallower than the layer keep their own depth with the layer's sign;
                // mDepth 0, -1 or at least the thickness use the full cut depth H.
                if (pB3.mDepth > 0d && pB3.mDepth < num2)
                {
                    if (bInSide)
                    {
                        depth = (-pB3.mDepth).ToString(this.mNumberFormat, this.mCulture);
                    }
                    else
                    {
                        depth = pB3.mDepth.ToString(this.mNumberFormat, this.mCulture);
                    }
                }
                else
                {
                    depth = H;
                }

                mLines.Add("PSF;");
                // A second point on an arc side that is not straight marks a circle, passed with
                // the plain offset; Flag 1 widens the offset by half of dia.
                if (pB3.Item(1).Typ != 0d && pB3.Item(1).iTyp != int.MaxValue)
                {
                    this.WritePSFContour(pB3, z, nailDist);
                }
                else if (pB3.Flag == 1)
                {
                    this.WritePSFContour(pB3.GetOffsetPolygon(nailDist + 0.5 * dia), z, nailDist + 0.5 * dia);
                }
                else
                {
                    this.WritePSFContour(pB3.GetOffsetPolygon(nailDist), z, nailDist);
                }

                // mDepth -1 comes from Conflate for holes that touch no outline piece; they get
                // only their PSF contour.
                if (pB3.mDepth < 0)
                {
                    // do nothing
                }
                else
                {
                    // The PSG header is chosen only with SawContour, a through opening and no arc
                    // side; otherwise PAF.
                    if (this.SawContour && pB3.mDepth == 0 && !pB3.ContainsArcSegment())
                    {
                        key = "PSG;";
                    }
                    else
                    {
                        key = "PAF;";
                    }

                    // With ApertureSeparation the cut is written as the open pieces of the opening
                    // that lie inside the outline.
                    if (this.ApertureSeparation)
                    {
                        openContour.Clear();
                        GetOpenContours(pB3, polygon, openContour);
                        openContour.ForEach((MCppLink.PolygonW _p) =>
                        {
                            this.WriteInlineContour(_p, depth, z, key);
                        });
                    }
                    else
                    {
                        this.WriteInlineContour(pB3, depth, z, key);
                    }
                }
            }

            // Children found with 83014 only add PSF contours, without offset.
            longarrayw = mWallTree.BOUGH_GetTreeIDArray(id, 83014, 0);
            for (int j = 0; j != longarrayw.Count; j++)
            {
                mWallTree.NODE_SetCurrent(longarrayw.ItemVal(j));
                MCppLink.PolygonW polygon2 = mWallTree.PLATE_GetPolygon(-1);
                polygon2.Transform(Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1)), 10d);

                mLines.Add("PSF;");
                this.WritePSFContour(polygon2, z, 0d);
            }

            // Forms on this layer get a PSF contour and a PAF cut; forms on other layers get only
            // a PSF contour, and only when they lie close enough to this layer.
            foreach (double[] form in Forms)
            {
                // Index 1 of a form holds its layer number.
                bool bLayer = (int)form[1] == d;
                int children;

                if (bLayer)
                {
                    // depth is set only for forms on this layer, the only ones whose cut is
                    // written.
                    if (bInSide)
                    {
                        depth = (-form[3] * 10).ToString(this.mNumberFormat, this.mCulture);
                    }
                    else
                    {
                        depth = (form[3] * 10).ToString(this.mNumberFormat, this.mCulture);
                    }
                }

                mWallTree.NODE_SetCurrent((int)form[0]);
                children = mWallTree.NODE_ClientGetCnt();

                // A form without children is written from its own polygon.
                if (children == 0)
                {
                    MCppLink.PolygonW p = mWallTree.PLATE_GetPolygon(-1);
                    p.Transform(Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1)), 10d);

                    if (!bLayer)
                    {
                        if (bInSide)
                        {
                            // Inner layers skip forms whose first point z is below 50 or exceeds
                            // num1 + 1 by more than form[3]*5 + 5; with form[3] = 4 and num1 =
                            // 100, any z above 126 is skipped.
                            if (p.Item(0).Z < 50 || (num1 + 1) < (p.Item(0).Z - form[3] * 5 - 5))
                            {
                                continue;
                            }
                        }
                        else if (p.Item(0).Z > 50 || (num1 - 1) > (p.Item(0).Z + form[3] * 5 + 5))
                        {
                            // Outer layers use the mirrored test: forms above 50 or further below
                            // num1 than form[3]*5 + 5 plus 1 are skipped.
                            continue;
                        }
                    }

                    mLines.Add("PSF");
                    WritePSFContour(p, z, nailDist);
                    if (bLayer)
                    {
                        mLines.Add("PAF;");
                        WriteInlineContour(p, depth, z, null);
                    }

                    continue;
                }

                // For forms with children each child polygon is written; the first child failing
                // the distance test ends the loop for the remaining children.
                for (int j = 0; j != children; j++)
                {
                    mWallTree.NODE_ClientSetCurrent(j);

                    MCppLink.PolygonW p = mWallTree.PLATE_GetPolygon(-1);
                    if (p == null) { continue; }

                    p.Transform(Matrix43.Multiply(mWallTree.NODE_GetMatrix(-1), mElementMatrix.ConvertW(0.1)), 10d);

                    if (!bLayer)
                    {
                        if (bInSide)
                        {
                            if (p.Item(0).Z < 50 || (num1 + 1) < (p.Item(0).Z - form[3] * 5 - 5))
                            {
                                break;
                            }
                        }
                        else if (p.Item(0).Z > 50 || (num1 - 1) > (p.Item(0).Z + form[3] * 5 + 5))
                        {
                            break;
                        }
                    }

                    mLines.Add("PSF");
                    // A nonzero form[4] writes the child contour offset by nailDist after its
                    // points are put in order and direction.
                    if (form[4] != 0)
                    {
                        p.Rearrange(0);
                        p.SetDirection(false, false, true);
                        WritePSFContour(p.GetOffsetPolygon(nailDist), z, nailDist);
                    }
                    else
                    {
                        WritePSFContour(p, z, nailDist);
                    }

                    if (bLayer)
                    {
                        mLines.Add("PAF;");
                        WriteInlineContour(p, depth, z, null);
                    }
                }
            }

            // Children found with 400 are drillings: a PSF circle enlarged by nailDist at depth 0
            // and a PAF drilling at its own depth.
            longarrayw = mWallTree.BOUGH_GetTreeIDArray(id, 400, 400);
            for (int j = 0; j != longarrayw.Count; j++)
            {
                mWallTree.NODE_SetCurrent(longarrayw.ItemVal(j));

                MCppLink.XYZW pos = mWallTree.NODE_CNC_GetPosToParent();
                int parentId = mWallTree.NODE_GetParentID();
                pos = mWallTree.NODE_GetReferencePageTrans(parentId, mWallTree.NODE_CNC_GetReferencePage()).mpMatrix.MultPoint(pos.GetX(), pos.GetY(), pos.GetZ());
                VecXYZ P = mElementMatrix.MultPoint(pos.GetX() * 10, pos.GetY() * 10, pos.GetZ() * 10);
                // num1 and num2 are reused: Boh*5 is half of Boh scaled by 10, so Boh = 8 gives
                // 40; LT*10 is the depth, and a zero LT uses the full cut depth H.
                num1 = mWallTree.NODE_ParameterGet(-1, "Boh") * 5;
                num2 = mWallTree.NODE_ParameterGet(-1, "LT") * 10;

                if (num2 != 0)
                {
                    if (bInSide)
                    {
                        depth = (-num2).ToString(this.mNumberFormat, this.mCulture);
                    }
                    else
                    {
                        depth = num2.ToString(this.mNumberFormat, this.mCulture);
                    }
                }
                else
                {
                    depth = H;
                }

                mLines.Add("PSF;");
                // The PSF value is nailDist larger than the drilling value, e.g. 40 + 29.9 = 69.9.
                mLines.Add("MP\t " + P.X.ToString(this.mNumberFormat, this.mCulture) + "," + P.Y.ToString(this.mNumberFormat, this.mCulture) + "," + (num1 + nailDist).ToString(this.mNumberFormat, this.mCulture) + ",0,0," + z + ";");
                mLines.Add("PAF;");
                mLines.Add("MP\t " + P.X.ToString(this.mNumberFormat, this.mCulture) + "," + P.Y.ToString(this.mNumberFormat, this.mCulture) + "," + num1.ToString(this.mNumberFormat, this.mCulture) + "," + depth + ",211," + z + ";");
            }

            // Only boards that were actually written remain in boards, so edge nail lines are only
            // checked against those.
            PBuf = boards;
        }

        /// <summary>
        /// Writes one record per batten in TW with the fixed material index 01, the layer thickness
        /// and the z of the first batten's first point; nothing is written when TW is empty.
        /// </summary>
        private void WriteBattenLayer(int id, string key)
        {
            if (this.TW.Count == 0)
            {
                return;
            }

            this.mWallTree.NODE_SetCurrent(id);
            string material = this.mWallTree.NODE_AttribGet("BauteilMat", -1).Substring(0, 3);
            string materialIndex = "01";
            string thickness = (this.mWallTree.NODE_ParameterGet(-1, 2) * 10.0).ToString(this.mNumberFormat, this.mCulture);
            string z = this.TW[0].Item(0).Z.ToString(this.mNumberFormat, this.mCulture);
            material = material.TrimEnd(new char[0]);
            material = material + " " + thickness;

            foreach (MCppLink.PolygonW current in this.TW)
            {
                double xMin = current.Get_Xmin();
                double yMin = current.Get_Ymin();
                this.mLines.Add(key +
                    (current.Get_Xmax() - xMin).ToString(this.mNumberFormat, this.mCulture) + "," +
                    (current.Get_Ymax() - yMin).ToString(this.mNumberFormat, this.mCulture) + "," +
                    thickness + "," +
                    xMin.ToString(this.mNumberFormat, this.mCulture) + "," +
                    yMin.ToString(this.mNumberFormat, this.mCulture) + "," +
                    materialIndex + "," +
                    material + "," +
                    z + ";");
            }
        }

        /// <summary>
        /// Writes a BT record with the beam's outline. It looks for the first side parallel to v
        /// and lists all points starting just after that side, so with Count = 4 and i = 1 the
        /// points 2, 3, 0 and 1 are written. With five points the start point is written again at
        /// the end, giving six.
        /// </summary>
        private void WriteBeam(MCppLink.PolygonW pB, VecXY v, double Lx, double Wy, double Hz, double z, string name, string key)
        {
            // Points are first put into one fixed direction so the side search and the listing
            // start from a known order.
            pB.SetDirection(false, false);
            int i;
            for (i = 0; i != pB.Count; i++)
            {
                MCppLink.VecXYZW sideVectorOrtho = pB.GetSideVectorOrtho(i, false);
                if (Math.Abs(sideVectorOrtho.X * v.X + sideVectorOrtho.Y * v.Y) < 1e-05)
                {
                    break;
                }
            }

            // Lx, Wy and Hz are the length, width and height handed over by WriteTimberWork.
            key = key + Lx.ToString(this.mNumberFormat, this.mCulture) + "," + Wy.ToString(this.mNumberFormat, this.mCulture) + "," + Hz.ToString(this.mNumberFormat, this.mCulture) + ",";
            int j = i + 1;
            int endIndex = pB.Count + i + 1;
            while (j != endIndex)
            {
                key = key + pB.Item(j).X.ToString(this.mNumberFormat, this.mCulture) + ",";
                key = key + pB.Item(j).Y.ToString(this.mNumberFormat, this.mCulture) + ",";
                j++;
            }
            if (pB.Count == 5)
            {
                key = key + pB.Item(j).X.ToString(this.mNumberFormat, this.mCulture) + ",";
                key = key + pB.Item(j).Y.ToString(this.mNumberFormat, this.mCulture) + ",";
            }
            key = key + "0," + name + "," + z.ToString(this.mNumberFormat, this.mCulture) + ";";
            this.mLines.Add(key);
        }

        /// <summary>
        /// Maps the first three characters of a material name to its index; any other text gives
        /// 30, the same as OSB. Index 20 makes WritePanelLayer write the layer as a single board.
        /// </summary>
        private string GetMaterialIndex(string name)
        {
            if (name == "Fer") { return "10"; }
            if (name == "HWF") { return "20"; }
            if (name == "OSB") { return "30"; }
            if (name == "Spa") { return "40"; }
            if (name == "Fas") { return "50"; }
            if (name == "Gip") { return "70"; }
            return "30";
        }

        /// <summary>
        /// For each face, gathers the triangle edges whose f12, f23 or f31 flag is false, gives the
        /// new polygon the face id as Flag and lets Create chain the edges into polygons added to
        /// PL. Faces with no such edges add nothing.
        /// </summary>
        private void CreatePolygonList(List<XModel.TFace> faces, int id, List<MCppLink.PolygonW> PL, CreatePolygon Create)
        {
            List<VecXYZ[]> S = new List<VecXYZ[]>();

            foreach (XModel.TFace tf in faces)
            {
                S.Clear();
                foreach (XModel.FTriangle tt in tf.Triangles)
                {
                    if (!tt.f12) { S.Add(new VecXYZ[] { tt.P1, tt.P2 }); }
                    if (!tt.f23) { S.Add(new VecXYZ[] { tt.P2, tt.P3 }); }
                    if (!tt.f31) { S.Add(new VecXYZ[] { tt.P3, tt.P1 }); }
                }
                if (S.Count != 0)
                {
                    var p = new MCppLink.PolygonW();

                    p.Flag = tf.Id;

                    Create(S, p, PL);
                }
            }
        }

        /// <summary>
        /// Chains edges end to start from the first edge until an edge ends at the starting point,
        /// then adds that closed polygon to PL without repeating the start point. Edges of any
        /// other loop on the face stay unused. Matching relies on VecXYZ equality.
        /// </summary>
        private void CreateBeamPolygon(List<VecXYZ[]> lines, MCppLink.PolygonW pts, List<MCppLink.PolygonW> PL)
        {
            VecXYZ s = lines[0][0];
            pts.Add(new MCppLink.PolyPointW(s.X, s.Y, s.Z));
            VecXYZ d = lines[0][1];
            pts.Add(new MCppLink.PolyPointW(d.X, d.Y, d.Z));
            lines.RemoveAt(0);

            while (true)
            {
                foreach (VecXYZ[] cV in lines)
                {
                    if (d != cV[0]) continue;
                    if (s == cV[1])
                    {
                        PL.Add(pts);
                        return;
                    }

                    d = cV[1];
                    pts.Add(new MCppLink.PolyPointW(d.X, d.Y, d.Z));
                    // Leaving the foreach right after Remove keeps the list from changing while it
                    // is enumerated; the while loop then starts a new scan.
                    lines.Remove(cV);
                    break;
                }
            }
        }

        /// <summary>
        /// Works like CreateBeamPolygon but keeps chaining until all edges are used, so a face with
        /// several loops yields several polygons, each with the first loop's Flag and set to one
        /// direction. Validate then removes loops that fall on earlier ones before they are added
        /// to PL.
        /// </summary>
        private void CreatePanelPolygon(List<VecXYZ[]> lines, MCppLink.PolygonW pts, List<MCppLink.PolygonW> PL)
        {
            List<MCppLink.PolygonW> OL = new List<MCppLink.PolygonW>();
            while (true)
            {
                VecXYZ s = lines[0][0];
                pts.Add(new MCppLink.PolyPointW(s.X, s.Y, s.Z));
                VecXYZ d = lines[0][1];
                pts.Add(new MCppLink.PolyPointW(d.X, d.Y, d.Z));
                lines.RemoveAt(0);

                do
                {
                    foreach (VecXYZ[] cV in lines)
                    {
                        if (d != cV[0]) continue;

                        d = cV[1];
                        lines.Remove(cV);

                        // Reaching the start closes the loop without adding the start point twice.
                        if (d == s) { break; }

                        pts.Add(new MCppLink.PolyPointW(d.X, d.Y, d.Z));
                        break;
                    }
                }
                while (lines.Count != 0 && d != s);

                OL.Add(pts);
                pts.SetDirection(false, false);

                if (lines.Count == 0) { break; }

                pts = new MCppLink.PolygonW();
                // Every loop of the face carries the same node id.
                pts.Flag = OL[0].Flag;
            }

            Validate(OL);
            PL.AddRange(OL);
        }

        /// <summary>
        /// For each pair, a later loop whose first point bPointIntersection reports on the earlier
        /// loop within 0.1 is removed; with loops A, B and C where B's first point meets A, only A
        /// and C remain. A single loop needs no check.
        /// </summary>
        private void Validate(List<MCppLink.PolygonW> OL)
        {
            if (OL.Count < 2) { return; }

            MCppLink.PolygonW Line = new MCppLink.PolygonW(1);

            for (int i = 0; i < OL.Count; i++)
            {
                int j = i + 1;

                while (j != OL.Count)
                {
                    Line.Clear();
                    Line.Add(OL[j].Item(0));

                    // No ++j here, since RemoveAt shifts the next loop into index j.
                    if (OL[i].bPointIntersection(Line, 0.1)) { OL.RemoveAt(j); continue; }

                    ++j;
                }
            }
        }

        /// <summary>
        /// Prepares the openings IN against the outline pOut and returns the outline pieces to cut.
        /// Openings kept as separate cuts are only reversed; the rest are subtracted from the
        /// outline with a Boolean difference, pass their arc and side data to the pieces they
        /// touch, and get the state the later PSF and cut steps in WritePanelLayer read.
        /// </summary>
        private MCppLink.PolygonArrayW Conflate(List<MCppLink.PolygonW> IN, MCppLink.PolygonW pOut)
        {
            MCppLink.PolygonArrayW HOL;
            List<int> Flags;
            MCppLink.PolygonArrayW resP;

            for (int i = 0; i != IN.Count; i++)
            {
                int j = i + 1;
                while (j != IN.Count)
                {
                    // Duplicates are removed in place, so later loops over IN (the caller's
                    // openings) see each opening only once.
                    if (IN[i].Compare(IN[j], 0.1))
                    {
                        IN.RemoveAt(j);
                        continue;
                    }

                    ++j;
                }
            }

            HOL = new MCppLink.PolygonArrayW(IN.Count);
            Flags = new List<int>(IN.Count);

            foreach (MCppLink.PolygonW p in IN)
            {
                // Kept separate: every opening when ApertureSeparation is set, partial-depth
                // openings, and with SawContour those with negative depth. They are reversed and
                // not subtracted.
                if (ApertureSeparation || p.mDepth > 0 || (SawContour && p.mDepth < 0))
                {
                    p.SetDirection(false, false, true);
                    continue;
                }

                // Flags keeps the Frei value by position in HOL so it can be restored after the
                // Boolean operation, which runs with Flag cleared to 0.
                Flags.Add(p.Flag);
                p.Flag = 0;
                HOL.Add(p);
            }

            if (ApertureSeparation || HOL.Count == 0)
            {
                // int.MaxValue as side type marks straight sides, which the contour writers output
                // as PP points.
                pOut.SetSideType(int.MaxValue);
                resP = new MCppLink.PolygonArrayW(1);
                resP.Add(pOut);
                return (resP);
            }

            // Outline minus the holes with tolerance 1; the result may have several pieces.
            resP = MCppLink.PolygonW.BoolDifference(pOut, HOL, false, 1d);

            for (int i = 0; i != resP.Count; i++)
            {
                resP.Item(i).SetSideType(int.MaxValue);
            }

            // The result counts as changed when it has more than one piece or a different point
            // count than pOut.
            if (resP.Count > 1 || resP.Item(0).Count != pOut.Count)
            {
                for (int i = 0; i != HOL.Count; i++)
                {
                    MCppLink.PolygonW pHO = HOL.Item(i);
                    pHO.Flag = Flags[i];
                    bool b = true;
                    for (int j = 0; j != resP.Count; j++)
                    {
                        MCppLink.PolygonW res = resP.Item(j);
                        // The first piece that intersects the hole keeps it as an interior hole in
                        // reverse direction; for the other pieces, a shared point makes the hole
                        // pass its side attributes to every point of that piece.
                        if (b && res.bPointIntersection(pHO, 0.1))
                        {
                            pHO.SetDirection(false, false, true);
                            b = false;
                        }
                        else
                        {
                            for (int k = 0; k != pHO.Count; k++)
                            {
                                if (res.FindPoint(pHO.Item(k), 0.1))
                                {
                                    k = 0;
                                    while (k != res.Count)
                                    {
                                        pHO.TransferAttributes(res.Item(k), 0.1);
                                        k = k + 1;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // A hole that intersects no piece gets mDepth -1, so WritePanelLayer writes
                    // only its PSF contour.
                    if (b)
                    {
                        pHO.mDepth = -1;
                        pHO.SetDirection(false, false, true);
                    }
                }

                return (resP);
            }

            // Unchanged result: holes that do not intersect the outline are removed from IN, so no
            // contour is written for them.
            pOut = resP.Item(0);

            for (int i = 0; i != HOL.Count; i++)
            {
                HOL.Item(i).Flag = Flags[i];
                HOL.Item(i).SetDirection(false, false, true);
                if (!pOut.bPointIntersection(HOL.Item(i), 0.1))
                {
                    IN.Remove(HOL.Item(i));
                }
            }

            return (resP);
        }

        /// <summary>
        /// Computes the nail line for one board-and-beam overlap p, with e the end shortening and t
        /// the minimum width. The line runs through the middle of the overlap along its long
        /// direction, is shortened by e at both ends and is accepted only when more than 60
        /// remains.
        /// </summary>
        private bool ComputeNailLine(MCppLink.PolygonW p, double e, double t, ref double X1, ref double Y1, ref double X2, ref double Y2)
        {
            if (p.Count == 4)
            {
                // Four points: the line joins the midpoints of the two shorter sides, and the
                // width across the long side must reach t; a 60 by 2400 overlap with t = 59.8
                // passes.
                if (p.GetSideLength(0) < p.GetSideLength(1))
                {
                    if (VecXY.DotAbs(p.GetSideVector(2, false), p.GetSideVectorOrtho(1, true)) < t) { return (false); }
                    X1 = 0.5 * (p.Item(0).X + p.Item(1).X);
                    Y1 = 0.5 * (p.Item(0).Y + p.Item(1).Y);
                    X2 = 0.5 * (p.Item(2).X + p.Item(3).X);
                    Y2 = 0.5 * (p.Item(2).Y + p.Item(3).Y);
                }
                else
                {
                    if (VecXY.DotAbs(p.GetSideVector(1, false), p.GetSideVectorOrtho(0, true)) < t) { return (false); }
                    X1 = 0.5 * (p.Item(3).X + p.Item(0).X);
                    Y1 = 0.5 * (p.Item(3).Y + p.Item(0).Y);
                    X2 = 0.5 * (p.Item(1).X + p.Item(2).X);
                    Y2 = 0.5 * (p.Item(1).Y + p.Item(2).Y);
                }
            }
            else
            {
                // Other shapes: the beam axis of the node in Flag selects the sides parallel to
                // it, whose end points are collected in pairs in x.
                VecXY V = new VecXY(mWallTree.NODE_LocalMatrix(p.Flag), DirY);
                MCppLink.PolygonW x = new MCppLink.PolygonW(4);
                MCppLink.VecXYZW W = null;
                int j;

                for (j = 0; j != p.Count; j++)
                {
                    W = p.GetSideVectorOrtho(j, false);
                    if (Math.Abs(W.X * V.X + W.Y * V.Y) < 1e-5)
                    {
                        x.Add(p.Item(j));
                        x.Add(p.Item(j + 1));
                    }
                }

                // At least two parallel sides are needed.
                if (x.Count < 4) { return (false); }

                // k is the start of the longest parallel side; pA is a quadrilateral from that
                // side, the start of the next pair and the point before it.
                double q = x.GetSideLength(0), r;

                int k = 0;
                for (j = 2; j < x.Count; j += 2)
                {
                    r = x.GetSideLength(j);
                    if (r > q) { q = r; k = j; }
                }

                MCppLink.PolygonW pA = new MCppLink.PolygonW(4);
                pA.Add(x.Item(k));
                pA.Add(x.Item(k + 1));
                pA.Add(x.Item(k + 2));
                pA.Add(x.Item(k - 1));

                W = pA.GetSideVectorOrtho(0, true);

                // d1 and d3 are the widths of the two cross sides, measured along the normal of
                // the long side.
                double d1 = VecXY.DotAbs(pA.GetSideVector(1, false), W);
                double d3 = VecXY.DotAbs(pA.GetSideVector(3, false), W);

                // Rejected when both ends are narrower than t.
                if (d1 < t && d3 < t) { return (false); }

                // Ends of nearly equal width: any concave point of p closer than t across the long
                // side rejects the line.
                if (Math.Abs(d1 - d3) < 1)
                {
                    V = new VecXY(W.X, W.Y);
                    for (j = 0; j != p.Count; j++)
                    {
                        if (p.IsPointConcave(j) && VecXY.DotAbs(V, new VecXY(pA.Item(0), p.Item(j))) < t)
                        {
                            return (false);
                        }
                    }
                }
                else if (d1 < d3)
                {
                    // One end narrower than t: corners 1 and 2 are moved onto the wider part,
                    // using a point of the third parallel side when x holds six points.
                    if (d1 < t)
                    {
                        if (x.Count == 6)
                        {
                            MCppLink.PolyPointW s = x.Item((k - 2));

                            pA.Item(1).X = s.X + d3 * W.X;
                            pA.Item(1).Y = s.Y + d3 * W.Y;

                            pA.Item(2).X = s.X;
                            pA.Item(2).Y = s.Y;
                        }
                        else
                        {
                            MCppLink.PolyPointW s = x.Item((k + 3));

                            pA.Item(1).X = s.X + d1 * W.X;
                            pA.Item(1).Y = s.Y + d1 * W.Y;

                            pA.Item(2).X = s.X + (d1 - d3) * W.X;
                            pA.Item(2).Y = s.Y + (d1 - d3) * W.Y;
                        }
                    }
                    else
                    {
                        // Both ends wide enough: corner 3 is set d1 from corner 0 along the
                        // normal, so the narrower width applies at both ends.
                        MCppLink.PolyPointW s = pA.Item(0);

                        pA.Item(3).X = s.X - d1 * W.X;
                        pA.Item(3).Y = s.Y - d1 * W.Y;
                    }
                }
                else if (d3 < t)
                {
                    // Mirror of the case above: corners 0 and 3 are moved onto the wider part.
                    if (x.Count == 6)
                    {
                        MCppLink.PolyPointW s = x.Item((k + 3));

                        pA.Item(0).X = s.X + d1 * W.X;
                        pA.Item(0).Y = s.Y + d1 * W.Y;

                        pA.Item(3).X = s.X;
                        pA.Item(3).Y = s.Y;
                    }
                    else
                    {
                        MCppLink.PolyPointW s = x.Item((k - 2));

                        pA.Item(0).X = s.X + d3 * W.X;
                        pA.Item(0).Y = s.Y + d3 * W.Y;

                        pA.Item(3).X = s.X + (d3 - d1) * W.X;
                        pA.Item(3).Y = s.Y + (d3 - d1) * W.Y;
                    }
                }
                else
                {
                    // Mirror case: corner 2 is set d3 from corner 1, the narrower width.
                    MCppLink.PolyPointW s = pA.Item(1);

                    pA.Item(2).X = s.X - d3 * W.X;
                    pA.Item(2).Y = s.Y - d3 * W.Y;
                }

                // The line runs from the midpoint of side 3-0 to that of side 1-2.
                X1 = 0.5 * (pA.Item(3).X + pA.Item(0).X);
                Y1 = 0.5 * (pA.Item(3).Y + pA.Item(0).Y);

                X2 = 0.5 * (pA.Item(1).X + pA.Item(2).X);
                Y2 = 0.5 * (pA.Item(1).Y + pA.Item(2).Y);
            }

            double c = X2 - X1, s1 = Y2 - Y1;

            // e becomes a fraction of the line length: a 2400 line with e = 30 moves each end 30
            // inward, leaving 2340.
            e = e / Math.Sqrt(c * c + s1 * s1);
            X1 = X1 + e * c; Y1 = Y1 + e * s1;
            X2 = X2 - e * c; Y2 = Y2 - e * s1;

            if (Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1)) > 60) { return (true); }

            return (false);
        }

        private void CheckBoardEdgesNailing(MCppLink.PolygonW po, List<double[]> lines, string t, string idx)
        {
            MCppLink.VecXYZW Vn;
            double d1, d2;
            bool b;

            // - Nägel-Linien zur Polygon-Outline hinzufügen ------------

            for (int i = 0; i != po.Count; i++)
            {
                // - Einen Kante vom Ursprungspolygon (po) suchen der parallel
                // - zu den Nägel-Linien (lines) verläuft ---------------
                //
                // - Norm-Vektor von der Kante berechnen ----------------

                Vn = po.GetSideVectorOrtho(i, true);
                b = false;

                foreach (double[] e in lines)
                {
                    // - Prüfung welche Nägel-Linie parallel zur Kante liegt

                    if (Math.Abs((e[2] - e[0]) * Vn.X + (e[3] - e[1]) * Vn.Y) < 1e-05)
                    {
                        // - Skalar-Produkt (Nägel-Linie -> Kante) 
                        // - berechnen um Übereinstimmung von Linien zu prüfen

                        d1 = (po.Item(i).X - e[0]) * Vn.X + (po.Item(i).Y - e[1]) * Vn.Y;

                        // - Prüfung der Übereinstimmung von Linien

                        if (d1 > 0 && d1 < 65)
                        {
                            // - Skalar-Produkt (Nägel-Linie -> Kante) für  
                            // - Anfangs- und End-Punkte berechnen

                            d1 = (e[1] - po.Item(i).Y) * Vn.X - (e[0] - po.Item(i).X) * Vn.Y;
                            // d1 and d2 are the positions of the line's start and end along the
                            // edge direction, measured from the edge's first point.
                            d2 = (e[3] - po.Item(i).Y) * Vn.X - (e[2] - po.Item(i).X) * Vn.Y;

                            // - Prüfung der Lage - Nägel - Linie

                            if (d1 > 0 || d2 > 0)
                            {
                                // The line covers the edge when one end lies past the edge start
                                // and one end short of its length.
                                if (d1 < po.GetSideLength(i) || d2 < po.GetSideLength(i))
                                {
                                    b = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (!b)
                {
                    // - Koordinaten für Start und Endpunkte der Nägel-Linie
                    // - Vektor zeigt immer nach außen

                    double x = Vn.X * 30d;
                    // Example: edge (0,0) to (1000,0) with Vn = (0,-1) gives a line from (30,30)
                    // to (970,30).
                    double y = Vn.Y * 30d;

                    double x1 = po.Item(i).X - x;
                    double x2 = po.Item(i + 1).X - x;
                    double y1 = po.Item(i).Y - y;
                    double y2 = po.Item(i + 1).Y - y;

                    x = x2 - x1;
                    y = y2 - y1;

                    // - Verkürzung der Linie an den Enden

                    double l = 30d / Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                    x1 = x1 + (l * x);
                    y1 = y1 + (l * y);
                    x2 = x2 - (l * x);
                    y2 = y2 - (l * y);

                    // PBuf is set only at the end of WritePanelLayer, so here it holds the boards
                    // of the layer written before this one.
                    if (CheckBoardContact(new MCppLink.PolyPointW(x1, y1, 0d)))
                    {
                        // - Nägel-Linie in Datei speichern -------------

                        mLines.Add("NR\t " + x1.ToString(this.mNumberFormat, this.mCulture) + "," + y1.ToString(this.mNumberFormat, this.mCulture) + "," + x2.ToString(this.mNumberFormat, this.mCulture) + "," + y2.ToString(this.mNumberFormat, this.mCulture) + "," + t + "," + idx);
                    }
                }
            }
        }

        /// <summary>
        /// True when P lies inside any board in PBuf with tolerance 10; false while PBuf is not yet
        /// set.
        /// </summary>
        private bool CheckBoardContact(MCppLink.PolyPointW P)
        {
            if (PBuf == null) { return (false); }

            foreach (MCppLink.PolygonW pB in PBuf)
            {
                if (pB.bPointInside(P, 10)) { return (true); }
            }
            return (false);
        }

        /// <summary>
        /// Builds a rectangle centred on the node's position in element coordinates. Half sizes are
        /// B*5 and L*5, swapped when the node is on page 1 or 3 or its DWi angle lies strictly
        /// between 1 and 179; B = 4 and L = 10 off those pages give a 40 by 100 rectangle.
        /// </summary>
        private MCppLink.PolygonW ComputePocketPolygon(int id)
        {
            mWallTree.NODE_SetCurrent(id);
            MCppLink.PolygonW p = new MCppLink.PolygonW(4);

            MCppLink.XYZW pos = mWallTree.NODE_CNC_GetPosToParent();
            int page = mWallTree.NODE_CNC_GetReferencePage();
            pos = mWallTree.NODE_GetReferencePageTrans(mWallTree.NODE_GetParentID(), page).mpMatrix.MultPoint(pos.GetX(), pos.GetY(), pos.GetZ());
            VecXYZ P = mElementMatrix.MultPoint(pos.GetX() * 10, pos.GetY() * 10, pos.GetZ() * 10);

            double Lx, Ly;
            double a = Math.Abs(mWallTree.NODE_ParameterGet(-1, "DWi"));

            if (page != 1 && page != 3 &&
                !((a > 1.0) && (a < 179.0)))
            {
                Lx = mWallTree.NODE_ParameterGet(-1, "B") * 5;
                Ly = mWallTree.NODE_ParameterGet(-1, "L") * 5;
            }
            else
            {
                Lx = mWallTree.NODE_ParameterGet(-1, "L") * 5;
                Ly = mWallTree.NODE_ParameterGet(-1, "B") * 5;
            }

            p.Add(new MCppLink.PolyPointW(P.X - Lx, P.Y - Ly, 0));
            p.Add(new MCppLink.PolyPointW(P.X + Lx, P.Y - Ly, 0));
            p.Add(new MCppLink.PolyPointW(P.X + Lx, P.Y + Ly, 0));
            p.Add(new MCppLink.PolyPointW(P.X - Lx, P.Y + Ly, 0));

            // On pages 1 and 3 the first point carries the node's z.
            if ((page == 1) || (page == 3))
            {
                p.Item(0).Z = P.Z;
            }

            return (p);
        }

        /// <summary>
        /// Returns the node's local axis direction in the plane, or null when one of its components
        /// is near 0, that is when it lies along the x- or y-axis.
        /// </summary>
        private VecXY GetAxisDirection(int id)
        {
            VecXY V = new VecXY(mWallTree.NODE_LocalMatrix(id), false);
            if (Math.Abs(V.X * V.Y) < 1e-5) { return (null); }
            return (V);
        }

        /// <summary>
        /// Length of p along v: the x or y extent when v lies along an axis, otherwise the x extent
        /// after rotating each point with v's components; v = (0.6,0.8) takes the point (10,0) to
        /// (6,8).
        /// </summary>
        private double GetLx(MCppLink.PolygonW p, VecXYZ v)
        {
            if (Math.Abs(Math.Abs(v.X) - 1d) < 1e-5)
            {
                return p.Get_Xmax() - p.Get_Xmin();
            }

            if (Math.Abs(Math.Abs(v.Y) - 1d) < 1e-5)
            {
                return p.Get_Ymax() - p.Get_Ymin();
            }

            MCppLink.PolygonW tmp = new MCppLink.PolygonW();
            MCppLink.PolyPointW pP;
            for (int i = 0; i != p.Count; i++)
            {
                pP = p.Item(i);
                tmp.Add(new MCppLink.PolyPointW(pP.X * v.X - pP.Y * v.Y, pP.X * v.Y + pP.Y * v.X, 0));
            }

            return (Math.Abs(tmp.Get_Xmax() - tmp.Get_Xmin()));
        }

        /// <summary>
        /// Writes an outline with SawContour: straight runs go under a PSG header as PP points and
        /// arc runs under a PAF header as KB records, switching headers when the kind changes. The
        /// loop runs to Count so the outline closes on its first point.
        /// </summary>
        private void WriteOutlineContour_Saw(MCppLink.PolygonW p, string t, string z)
        {
            bool s = p.Item(1).iTyp == int.MaxValue;
            if (s)
            {
                mLines.Add("PSG;");
            }
            else
            {
                mLines.Add("PAF;");
            }

            string key;

            // 221 for a concave corner without Tag, 211 for all others.
            if (p.Item(0).Tag == null && p.IsPointConcave(0))
                key = "221";
            else
                key = "211";

            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(0).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + key + ",0.0," + z + ";");

            int c = p.Count + 1;
            string r;
            for (int i = 1; i != c; i++)
            {
                if (p.Item(i).iTyp == int.MaxValue)
                {
                    if (!s)
                    {
                        mLines.Add("PSG;");
                        s = true;
                    }

                    if (p.Item(i).Tag == null && p.IsPointConcave(i))
                        r = "221";
                    else
                        r = "211";

                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + r + ",0.0," + z + ";");

                    continue;
                }

                // An arc starts here: the while below skips its inner Typ 0 points so i lands on
                // the arc's end point.
                if (s)
                {
                    mLines.Add("PAF;");
                    s = false;
                }

                while (p.Item(++i).Typ == 0) ;

                if (p.Item(i).Tag == null && p.IsPointConcave(i))
                    r = "221";
                else
                    r = "211";

                if (p.Item(i).iTyp == int.MaxValue)
                {
                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + r + ",0.0," + z + ";");
                    continue;
                }

                // Typ times 10 is written without sign; a negative Typ gives Acw and a positive
                // one Acc, so Typ -2.5 gives "25.0,Acw".
                if (p.Item(i).Typ < 0)
                {
                    mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * (-10)).ToString(mNumberFormat, this.mCulture) + ",Acw," + t + "," + r + ",0.0," + z + ";");
                }
                else
                {
                    mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * 10).ToString(mNumberFormat, this.mCulture) + ",Acc," + t + "," + r + ",0.0," + z + ";");
                }
            }
        }

        /// <summary>
        /// Same walk as WriteOutlineContour_Saw, but under one PAF header with no switching.
        /// </summary>
        private void WriteOutlineContour_Mill(MCppLink.PolygonW p, string t, string z)
        {
            mLines.Add("PAF;");
            string d;

            if (p.Item(0).Tag == null && p.IsPointConcave(0))
                d = "221";
            else
                d = "211";

            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(0).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + d + ",0.0," + z + ";");
            int c = p.Count + 1;
            for (int i = 1; i != c; i++)
            {
                if (p.Item(i).iTyp == int.MaxValue)
                {
                    if (p.Item(i).Tag == null && p.IsPointConcave(i))
                        d = "221";
                    else
                        d = "211";

                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + d + ",0.0," + z + ";");

                    continue;
                }

                while (p.Item(++i).Typ == 0) ;

                if (p.Item(i).Tag == null && p.IsPointConcave(i))
                    d = "221";
                else
                    d = "211";

                if (p.Item(i).iTyp == int.MaxValue)
                {
                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + d + ",0.0," + z + ";");
                }
                else if (p.Item(i).Typ < 0)
                {
                    mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * (-10)).ToString(mNumberFormat, this.mCulture) + ",Acw," + t + "," + d + ",0.0," + z + ";");
                }
                else
                {
                    mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * 10).ToString(mNumberFormat, this.mCulture) + ",Acc," + t + "," + d + ",0.0," + z + ";");
                }
            }
        }

        /// <summary>
        /// Writes an opening's cut contour with depth t at z, after key when given. A circle
        /// becomes one MP record; other contours become PP and KB records, and open contours end on
        /// their last point instead of returning to point 0.
        /// </summary>
        private void WriteInlineContour(MCppLink.PolygonW p, string t, string z, string key = null)
        {
            if (key != null)
            {
                mLines.Add(key);
            }

            if (p.Item(1).Typ != 0 && p.Item(1).iTyp != int.MaxValue)
            {
                // Centre is the midpoint of point 0 and the opposite point Count / 2, e.g. points
                // 0 and 4 of an eight-point circle; the value written is Typ of point 0 times 10.
                double tmp = p.Item(0).Typ * 10;
                double X1 = 0.5 * (p.Item(0).X + p.Item(p.Count / 2).X);
                double Y1 = 0.5 * (p.Item(0).Y + p.Item(p.Count / 2).Y);

                mLines.Add("MP\t " + X1.ToString(mNumberFormat, this.mCulture) + "," + Y1.ToString(mNumberFormat, this.mCulture) + "," + tmp.ToString(mNumberFormat, this.mCulture) + "," + t + ",211," + z + ";");
                return;
            }

            string d;

            // 111 for open contours, Flag 1 openings and concave corners, 121 otherwise.
            if (p.mOpenContour)
            {
                d = "111";
            }
            else if (p.Flag == 1 || p.IsPointConcave(0))
            {
                d = "111";
            }
            else
            {
                d = "121";
            }

            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(0).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + d + ",0.0," + z + ";");
            // Closed contours run to Count so they end on point 0 again; open ones stop at their
            // last point.
            int e = p.Count;
            if (!p.mOpenContour)
            {
                e++;
            }

            string d1, d2;
            int n;

            for (int i = 1; i != e; i++)
            {
                if (p.Item(i).iTyp == int.MaxValue)
                {
                    if (p.mOpenContour && i + 1 == e)
                    {
                        d = "111";
                    }
                    else if (p.Flag == 1 || p.IsPointConcave(i))
                    {
                        d = "111";
                    }
                    else
                    {
                        d = "121";
                    }

                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + d + ",0.0," + z + ";");
                    continue;
                }

                // n is the point before the arc; the loop then moves i to the arc's end point.
                n = i - 1;
                for (; p.Item(i).iTyp == 0; i++) ;

                if (p.mOpenContour && i + 1 == e)
                {
                    d = "111";
                }
                else if (p.Flag == 1 || p.IsPointConcave(i))
                {
                    d = "111";
                }
                else
                {
                    d = "121";
                }

                if (p.Item(i).iTyp == int.MaxValue)
                {
                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + t + "," + d + ",0.0," + z + ";");
                }
                else
                {
                    // Uppercase ACC/ACW for arcs over half a circle: the chord from the arc end to
                    // its middle point exceeds √2 times the radius only then, and a half circle
                    // gives exactly √2 times.
                    if (p.Item(i).GetDistanceTo(p.Item((i + n) / 2)) > Math.Sqrt(2) * Math.Abs(p.Item(i).Typ * 10))
                    {
                        d1 = ",ACC,";
                        d2 = ",ACW,";
                    }
                    else
                    {
                        d1 = ",Acc,";
                        d2 = ",Acw,";
                    }

                    if (p.Item(i).Typ < 0)
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * (-10)).ToString(mNumberFormat, this.mCulture) + d1 + t + "," + d + ",0.0," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * 10).ToString(mNumberFormat, this.mCulture) + d2 + t + "," + d + ",0.0," + z + ";");
                    }
                }
            }
        }

        /// <summary>
        /// Writes a PSF contour at z with all depths and types 0; arc values and the circle value
        /// are enlarged by dr, which callers pass as the offset they applied to the polygon.
        /// </summary>
        private void WritePSFContour(MCppLink.PolygonW p, string z, double dr)
        {
            if (p.Item(1).Typ != 0 && p.Item(1).iTyp != int.MaxValue)
            {
                double tmp = p.Item(0).Typ * 10;
                double X1 = 0.5 * (p.Item(0).X + p.Item(p.Count / 2).X);
                double Y1 = 0.5 * (p.Item(0).Y + p.Item(p.Count / 2).Y);

                mLines.Add("MP\t " + X1.ToString(mNumberFormat, this.mCulture) + "," + Y1.ToString(mNumberFormat, this.mCulture) + "," + (tmp + dr).ToString(mNumberFormat, this.mCulture) + ",0.0,0," + z + ";");
                return;
            }

            mLines.Add("PP\t " + p.Item(0).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(0).Y.ToString(mNumberFormat, this.mCulture) + ",0.0,0,0.0," + z + ";");
            int e = p.Count;
            if (!p.mOpenContour)
            {
                e++;
            }

            string d1, d2;
            int n;
            MCppLink.PolyPointW s, d;

            for (int i = 1; i != e; i++)
            {
                if (p.Item(i).iTyp == int.MaxValue)
                {
                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + ",0.0,0,0.0," + z + ";");
                    continue;
                }

                n = i - 1;
                s = p.Item(n);
                while (p.Item(++i).Typ == 0) ;

                if (p.Item(i).iTyp == int.MaxValue)
                {
                    mLines.Add("PP\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + ",0.0,0,0.0," + z + ";");
                }
                else
                {
                    d = p.Item((i + n) / 2);
                    // Law of cosines: the angle at the arc's middle point is acute only for arcs
                    // over half a circle, which then get the uppercase codes.
                    if (Math.Pow(p.Item(i).GetDistanceTo(s), 2) < Math.Pow(p.Item(i).GetDistanceTo(d), 2) + Math.Pow(s.GetDistanceTo(d), 2))
                    {
                        d1 = ",ACC,";
                        d2 = ",ACW,";
                    }
                    else
                    {
                        d1 = ",Acc,";
                        d2 = ",Acw,";
                    }

                    if (p.Item(i).Typ < 0)
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * (-10) + dr).ToString(mNumberFormat, this.mCulture) + d1 + "0.0,0,0.0," + z + ";");
                    }
                    else
                    {
                        mLines.Add("KB\t " + p.Item(i).X.ToString(mNumberFormat, this.mCulture) + "," + p.Item(i).Y.ToString(mNumberFormat, this.mCulture) + "," + (p.Item(i).Typ * 10 + dr).ToString(mNumberFormat, this.mCulture) + d2 + "0.0,0,0.0," + z + ";");
                    }
                }
            }
        }

        /// <summary>
        /// Openings with mDepth 0 are left whole; all others are clipped.
        /// </summary>
        private void ClippInlines(List<MCppLink.PolygonW> IL, MCppLink.PolygonW pOut)
        {
            foreach (MCppLink.PolygonW p in IL)
            {
                if (p.mDepth != 0)
                {
                    ClippInline(p, pOut);
                }
            }
        }

        /// <summary>
        /// Cuts an opening that reaches outside the outline. It finds two outside points that each
        /// have an inside neighbour, casts a ray from each towards that neighbour, moves both
        /// points to where the rays meet the outline, marks the contour open and rotates it so it
        /// starts at one of them. A last outside point whose neighbours are both outside, if any,
        /// is removed.
        /// </summary>
        private void ClippInline(MCppLink.PolygonW pIn, MCppLink.PolygonW pOut)
        {
            // Indices of pIn points lying outside pOut within 0.1; none means nothing to clip.
            MCppLink.longArrayW LIn = pOut.GetOutsidePoints(pIn, 0.1);
            if (LIn.Count == 0) { return; }

            EqRay ee1 = null, ee2 = null;

            int iin1 = 0, iin2 = 0;
            int itmp = -1;

            for (int i = 0; i != LIn.Count; i++)
            {
                if (ee1 == null)
                {
                    // Neighbour indices wrap: the point before 0 is Count - 1 and the point after
                    // the last is 0.
                    iin1 = LIn.mArray[i] - 1;
                    if (iin1 < 0)
                    {
                        iin1 = pIn.Count - 1;
                    }
                    if (!LIn.mArray.Contains(iin1))
                    {
                        ee1 = new EqRay(new VecXY(pIn.Item(LIn.mArray[i])), new VecXY(pIn.Item(iin1)));
                    }
                    else
                    {
                        iin1 = LIn.mArray[i] + 1;
                        if (iin1 == pIn.Count)
                        {
                            iin1 = 0;
                        }
                        if (!LIn.mArray.Contains(iin1))
                        {
                            ee1 = new EqRay(new VecXY(pIn.Item(LIn.mArray[i])), new VecXY(pIn.Item(iin1)));
                        }
                        else
                        {
                            itmp = LIn.mArray[i];
                        }
                    }
                    if (ee1 != null) { iin1 = LIn.mArray[i]; }
                }
                else if (ee2 != null)
                {
                    break;
                }
                else
                {
                    iin2 = LIn.mArray[i] - 1;
                    if (iin2 < 0)
                    {
                        iin2 = pIn.Count - 1;
                    }
                    if (!LIn.mArray.Contains(iin2))
                    {
                        ee2 = new EqRay(new VecXY(pIn.Item(LIn.mArray[i])), new VecXY(pIn.Item(iin2)));
                    }
                    else
                    {
                        iin2 = LIn.mArray[i] + 1;
                        if (iin2 == pIn.Count)
                        {
                            iin2 = 0;
                        }
                        if (!LIn.mArray.Contains(iin2))
                        {
                            ee2 = new EqRay(new VecXY(pIn.Item(LIn.mArray[i])), new VecXY(pIn.Item(iin2)));
                        }
                        else
                        {
                            itmp = LIn.mArray[i];
                        }
                    }
                    if (ee2 != null) { iin2 = LIn.mArray[i]; }
                }
            }

            // Both crossing rays are needed, otherwise the opening stays as it is.
            if (ee1 == null || ee2 == null) { return; }

            VecXY X1 = null, X2 = null;

            for (int i = 0; i != pOut.Count; i++)
            {
                if (X1 == null)
                {
                    if (VecXY.IsLineIntersection(ee1.Org, ee1.Dir, new VecXY(pOut.Item(i)), new VecXY(pOut.Item(i + 1))))
                    {
                        // Intersection of the ray with the outline side it crosses.
                        X1 = VecXY.GetInterPoint_Line_Line(ee1.Org, ee1.Dir, new VecXYZ(pOut.Item(i)), new VecXYZ(pOut.GetSideVector(i, false)));
                    }
                }
                else if (X2 != null) { break; }

                if (X2 == null)
                {
                    if (VecXY.IsLineIntersection(ee2.Org, ee2.Dir, new VecXY(pOut.Item(i)), new VecXY(pOut.Item(i + 1))))
                    {
                        X2 = VecXY.GetInterPoint_Line_Line(ee2.Org, ee2.Dir, new VecXYZ(pOut.Item(i)), new VecXYZ(pOut.GetSideVector(i, false)));
                    }
                }
                else if (X1 != null) { break; }
            }

            if (X1 == null || X2 == null) { return; }

            pIn.Item(iin1).X = X1.X; pIn.Item(iin1).Y = X1.Y;
            pIn.Item(iin2).X = X2.X; pIn.Item(iin2).Y = X2.Y;
            pIn.mOpenContour = true;

            int i1;

            if (itmp < 0)
            {
                if (iin2 > iin1 || iin1 == pIn.Count - 1)
                    i1 = iin2;
                else
                    i1 = iin1;
            }
            else
            {
                if (itmp == 0 || itmp == pIn.Count - 1)
                    i1 = Math.Min(iin1, iin2);
                else
                    i1 = Math.Max(iin1, iin2);

                // itmp is shifted by the same rotation so it still names the extra outside point.
                if (itmp < i1)
                {
                    itmp = (itmp + pIn.Count - i1);
                }
                else
                {
                    itmp -= i1;
                }
            }

            // Rotates the list left by i1: with i1 = 2, points 0, 1, 2, 3 become 2, 3, 0, 1.
            while (i1-- != 0)
            {
                pIn.Add(pIn.Item(0));
                pIn.RemoveAt(0);
            }

            if (itmp != -1)
            {
                pIn.RemoveAt(itmp);
            }
        }

        /// <summary>
        /// Replaces each polygon of IL that yields inside pieces with those open pieces in IN.
        /// </summary>
        private void CreateOpenContours(MCppLink.PolygonArrayW IL, List<MCppLink.PolygonW> IN, MCppLink.PolygonW pOut)
        {
            if (IL.Count == 0) { return; }

            List<MCppLink.PolygonW> HOL = new List<MCppLink.PolygonW>();
            for (int i = 0; i != IL.Count; i++)
            {
                GetOpenContours(IL.Item(i), pOut, HOL);
                if (HOL.Count != 0)
                {
                    IN.Remove(IL.Item(i));
                    IN.AddRange(HOL);
                    HOL.Clear();
                }
            }
        }

        /// <summary>
        /// Splits pIn into open pieces made of runs of points inside pOut within 0.1, each run
        /// extended by the outside point before and after it; every piece keeps pIn's Flag. When no
        /// piece is found, pIn itself is added unchanged.
        /// </summary>
        private void GetOpenContours(MCppLink.PolygonW pIn, MCppLink.PolygonW pOut, List<MCppLink.PolygonW> Res)
        {
            MCppLink.PolygonW p = null;
            int i1, i2 = 0, i;
            int s = 0;
            bool search = true;

            while (search)
            {
                search = false;

                // Finds the next point inside pOut, starting where the previous search stopped.
                while (i2 != pIn.Count)
                {
                    if (pOut.bPointInside(pIn.Item(i2), 0.1))
                    {
                        break;
                    }
                    ++i2;
                }

                if (i2 != pIn.Count)
                {
                    // Walks backwards from i2 by up to Count - 1 points, with negative indices
                    // that wrap, to find the outside point before the run.
                    i = i2 - pIn.Count + 1;
                    i1 = i2 - 1;
                    for (; i1 != i; --i1)
                    {
                        if (!pOut.bPointInside(pIn.Item(i1), 0.1))
                        {
                            break;
                        }
                    }

                    if (i1 != i)
                    {
                        i = pIn.Count + i1;
                        i2 = i2 + 1;
                        // Walks forward to the first outside point after the run.
                        for (; i2 != i; ++i2)
                        {
                            if (!pOut.bPointInside(pIn.Item(i2), 0.1))
                            {
                                break;
                            }
                        }

                        if (i2 != i)
                        {
                            p = new MCppLink.PolygonW();
                            i2 = i2 + 1;
                            for (; i1 != i2; ++i1)
                            {
                                p.Add(pIn.Item(i1));
                            }

                            p.mOpenContour = true;
                            p.Flag = pIn.Flag;
                            Res.Add(p);
                            s = s + p.Count;

                            // Searching goes on while more than two points of pIn are not yet used
                            // by pieces.
                            if (pIn.Count - s > 2) { search = true; }
                        }
                    }
                }
            }

            if (p == null) { Res.Add(pIn); }
        }

    }
}
