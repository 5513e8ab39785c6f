// Stand-in for WW.Cad's DxfReader: reads a plain ASCII DXF file into a DxfModel — the header
// variables the program uses, the LAYER and LTYPE tables, blocks, the model space entities the
// program imports (LINE, POINT, CIRCLE, ARC, TEXT, ATTRIB, MTEXT, POLYLINE in its 2D, 3D,
// spline-fit, polygon and polyface mesh forms, LWPOLYLINE, 3DFACE, SPLINE, INSERT, linear,
// aligned and two-line angular DIMENSION, IMAGE, HATCH seed points) and IMAGEDEF objects.
// Other entities are skipped. Binary DXF is not read. Entity colours given by layer are
// resolved to their layer's colour.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math;

namespace WW.Cad.IO
{
    /// <summary>
    /// Decodes the bytes as Windows-1252 unless the UTF-8 rule applies, and never uses the code
    /// page a DXF file names in $DWGCODEPAGE. It then walks the sections once. The comments below
    /// name DXF data that the format carries and this reader drops.
    /// </summary>
    public class DxfReader
    {
        private struct Group
        {
            public int Code;
            public string Value;
        }

        private readonly List<Group> mGroups = new List<Group>();
        private int mPos;
        private readonly DxfModel mModel = new DxfModel();
        private readonly string mFolder;
        private readonly List<KeyValuePair<DxfInsert, string>> mInsertBlocks = new List<KeyValuePair<DxfInsert, string>>();
        private readonly List<KeyValuePair<DxfImage, string>> mImageDefs = new List<KeyValuePair<DxfImage, string>>();
        private readonly Dictionary<string, DxfImageDef> mImageDefsByHandle = new Dictionary<string, DxfImageDef>();

        private DxfReader(string folder)
        {
            mFolder = folder;
        }

        public static DxfModel Read(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                return Read(stream, Path.GetDirectoryName(Path.GetFullPath(fileName)));
            }
        }

        public static DxfModel Read(Stream stream)
        {
            return Read(stream, null);
        }

        private static DxfModel Read(Stream stream, string folder)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            byte[] bytes = copy.ToArray();
            string text = Encoding.GetEncoding(1252).GetString(bytes);
            if (text.StartsWith("AutoCAD Binary DXF"))
                throw new System.NotSupportedException("Binary DXF files cannot be read.");
            DxfReader reader = new DxfReader(folder);
            reader.Split(text);
            // From AutoCAD 2007 (AC1021) on, DXF files are UTF-8.
            if (string.CompareOrdinal(reader.HeaderValue("$ACADVER"), "AC1021") >= 0)
            {
                reader.mGroups.Clear();
                reader.Split(new UTF8Encoding(false).GetString(bytes));
            }
            reader.ReadAll();
            return reader.mModel;
        }

        private void Split(string text)
        {
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException("Not a DXF group code at line " + (i + 1) + ": " + lines[i]);
                mGroups.Add(new Group { Code = code, Value = lines[i + 1].TrimEnd('\r') });
            }
        }

        private string HeaderValue(string name)
        {
            for (int i = 0; i + 1 < mGroups.Count; i++)
            {
                if (mGroups[i].Code == 9 && mGroups[i].Value.Trim() == name)
                    return mGroups[i + 1].Value.Trim();
            }
            return "";
        }

        private bool At(int code, string value)
        {
            return mPos < mGroups.Count && mGroups[mPos].Code == code && mGroups[mPos].Value.Trim() == value;
        }

        private void ReadAll()
        {
            while (mPos < mGroups.Count && !At(0, "EOF"))
            {
                if (!At(0, "SECTION"))
                {
                    mPos++;
                    continue;
                }
                mPos++;
                string name = mPos < mGroups.Count ? mGroups[mPos].Value.Trim() : "";
                mPos++;
                switch (name)
                {
                    case "HEADER": ReadHeader(); break;
                    case "TABLES": ReadTables(); break;
                    case "BLOCKS": ReadBlocks(); break;
                    // Paper-space entities (group 67 set to 1) are not kept apart in a layout
                    // here; all of them land in the model's entities with the rest.
                    case "ENTITIES": mModel.Entities.AddRange(ReadEntities("ENDSEC")); break;
                    case "OBJECTS": ReadObjects(); break;
                }
                while (mPos < mGroups.Count && !At(0, "ENDSEC"))
                    mPos++;
                mPos++;
            }
            foreach (KeyValuePair<DxfInsert, string> kv in mInsertBlocks)
            {
                DxfBlock block = mModel.FindBlock(kv.Value);
                if (block == null)
                {
                    block = new DxfBlock(kv.Value);
                    mModel.Blocks.Add(block);
                }
                kv.Key.Block = block;
            }
            foreach (KeyValuePair<DxfImage, string> kv in mImageDefs)
            {
                DxfImageDef imageDef;
                if (!mImageDefsByHandle.TryGetValue(kv.Value, out imageDef))
                {
                    imageDef = new DxfImageDef(mModel);
                    mModel.Images.Add(imageDef);
                }
                kv.Key.ImageDef = imageDef;
            }
        }

        /// <summary>
        /// The groups from the current one up to the next group 0.
        /// </summary>
        private List<Group> ReadRecord()
        {
            List<Group> record = new List<Group>();
            mPos++;
            while (mPos < mGroups.Count && mGroups[mPos].Code != 0)
            {
                record.Add(mGroups[mPos]);
                mPos++;
            }
            return record;
        }

        private static string Str(List<Group> record, int code, string def)
        {
            foreach (Group g in record)
            {
                if (g.Code == code)
                    return g.Value;
            }
            return def;
        }

        private static bool Has(List<Group> record, int code)
        {
            foreach (Group g in record)
            {
                if (g.Code == code)
                    return true;
            }
            return false;
        }

        private static double Num(string value)
        {
            double d;
            double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return d;
        }

        private static double Dbl(List<Group> record, int code, double def)
        {
            string value = Str(record, code, null);
            return value == null ? def : Num(value);
        }

        private static int Int(List<Group> record, int code, int def)
        {
            return (int)Dbl(record, code, def);
        }

        private static Point3D Pt(List<Group> record, int code)
        {
            return new Point3D(Dbl(record, code, 0d), Dbl(record, code + 10, 0d), Dbl(record, code + 20, 0d));
        }

        private static Vector3D Vec(List<Group> record, int code, Vector3D def)
        {
            if (!Has(record, code))
                return def;
            Point3D p = Pt(record, code);
            return new Vector3D(p.X, p.Y, p.Z);
        }

        private static double Rad(double degrees)
        {
            return degrees * System.Math.PI / 180d;
        }

        private void ReadHeader()
        {
            while (mPos < mGroups.Count && !At(0, "ENDSEC"))
            {
                if (mGroups[mPos].Code != 9)
                {
                    mPos++;
                    continue;
                }
                string name = mGroups[mPos].Value.Trim();
                List<Group> values = new List<Group>();
                mPos++;
                while (mPos < mGroups.Count && mGroups[mPos].Code != 9 && mGroups[mPos].Code != 0)
                    values.Add(mGroups[mPos++]);
                switch (name)
                {
                    case "$ACADVER": mModel.Header.AcadVersion = Version(Str(values, 1, "").Trim()); break;
                    case "$INSUNITS": mModel.Header.InsUnits = (DrawingUnits)Int(values, 70, 0); break;
                    case "$EXTMIN": mModel.Header.ExtMin = Pt(values, 10); break;
                    case "$EXTMAX": mModel.Header.ExtMax = Pt(values, 10); break;
                    case "$CMLSCALE": mModel.Header.CurrentMultilineScale = Dbl(values, 40, 1d); break;
                }
            }
        }

        private static DxfVersion Version(string acadVer)
        {
            switch (acadVer)
            {
                case "AC1009": return DxfVersion.Dxf12;
                case "AC1018": return DxfVersion.Dxf18;
                case "AC1021": return DxfVersion.Dxf21;
                case "AC1024": return DxfVersion.Dxf24;
                case "AC1027": return DxfVersion.Dxf27;
                case "AC1032": return DxfVersion.Dxf32;
                // Any other version string, R13 (AC1012) and R14 (AC1014) among them, reports as
                // Dxf15.
                default: return DxfVersion.Dxf15;
            }
        }

        private void ReadTables()
        {
            while (mPos < mGroups.Count && !At(0, "ENDSEC"))
            {
                if (mGroups[mPos].Code != 0)
                {
                    mPos++;
                    continue;
                }
                string type = mGroups[mPos].Value.Trim();
                List<Group> record = ReadRecord();
                if (type == "LAYER")
                {
                    DxfLayer layer = mModel.GetOrAddLayer(Str(record, 2, "0"));
                    int index = Int(record, 62, 7);
                    // Only a negative colour index turns a layer off here. The frozen and locked
                    // bits of group 70 and the layer's line type in group 6 are not read.
                    layer.Enabled = index >= 0;
                    layer.Color = Has(record, 420) ? TrueColor(Int(record, 420, 0)) : WW.Cad.Model.Color.CreateFromColorIndex((short)System.Math.Abs(index));
                    layer.Handle = Handle(record);
                }
                else if (type == "LTYPE")
                {
                    List<double> elements = new List<double>();
                    foreach (Group g in record)
                    {
                        if (g.Code == 49)
                            elements.Add(Num(g.Value));
                    }
                    DxfLineType lineType = new DxfLineType(Str(record, 2, ""), elements.ToArray());
                    lineType.Handle = Handle(record);
                    mModel.LineTypes.Add(lineType);
                }
            }
        }

        private static ulong Handle(List<Group> record)
        {
            ulong handle;
            ulong.TryParse(Str(record, 5, "0").Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out handle);
            return handle;
        }

        private static WW.Cad.Model.Color TrueColor(int rgb)
        {
            return WW.Cad.Model.Color.CreateFrom(new ArgbColor(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF));
        }

        private void ReadBlocks()
        {
            while (mPos < mGroups.Count && !At(0, "ENDSEC"))
            {
                if (!At(0, "BLOCK"))
                {
                    mPos++;
                    continue;
                }
                List<Group> record = ReadRecord();
                DxfBlock block = new DxfBlock(Str(record, 2, ""));
                block.BasePoint = Pt(record, 10);
                block.Handle = Handle(record);
                block.Entities.AddRange(ReadEntities("ENDBLK"));
                if (At(0, "ENDBLK"))
                    ReadRecord();
                mModel.Blocks.Add(block);
            }
        }

        private void ReadObjects()
        {
            while (mPos < mGroups.Count && !At(0, "ENDSEC"))
            {
                if (!At(0, "IMAGEDEF"))
                {
                    mPos++;
                    continue;
                }
                List<Group> record = ReadRecord();
                DxfImageDef imageDef = new DxfImageDef(mModel);
                imageDef.Handle = Handle(record);
                imageDef.Filename = Str(record, 1, "");
                imageDef.Size = new Size2D(Dbl(record, 10, 0d), Dbl(record, 20, 0d));
                LoadBitmap(imageDef);
                mModel.Images.Add(imageDef);
                mImageDefsByHandle[Str(record, 5, "0").Trim().ToUpperInvariant()] = imageDef;
            }
        }

        /// <summary>
        /// The picture is read from its file name, else from the same name beside the DXF file.
        /// </summary>
        private void LoadBitmap(DxfImageDef imageDef)
        {
            try
            {
                string path = imageDef.Filename;
                if (string.IsNullOrEmpty(path))
                    return;
                if (!File.Exists(path) && mFolder != null)
                    path = Path.Combine(mFolder, Path.GetFileName(path.Replace('\\', '/')));
                if (!File.Exists(path))
                    return;
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
                {
                    imageDef.SetBitmap(new GdiBitmap(new System.Drawing.Bitmap(image)));
                }
                imageDef.ImageIsLoaded = true;
            }
            catch (System.Exception)
            {
                // A picture that cannot be loaded leaves the definition without a bitmap.
            }
        }

        private List<DxfEntity> ReadEntities(string end)
        {
            List<DxfEntity> entities = new List<DxfEntity>();
            while (mPos < mGroups.Count && !At(0, end) && !At(0, "ENDSEC") && !At(0, "EOF"))
            {
                if (mGroups[mPos].Code != 0)
                {
                    mPos++;
                    continue;
                }
                DxfEntity entity = ReadEntity();
                if (entity != null)
                    entities.Add(entity);
            }
            return entities;
        }

        private List<List<Group>> ReadSubRecords()
        {
            List<List<Group>> records = new List<List<Group>>();
            while (mPos < mGroups.Count && mGroups[mPos].Code == 0 && (At(0, "VERTEX") || At(0, "ATTRIB")))
                records.Add(ReadRecord());
            if (At(0, "SEQEND"))
                ReadRecord();
            return records;
        }

        private DxfEntity ReadEntity()
        {
            string type = mGroups[mPos].Value.Trim();
            List<Group> record = ReadRecord();
            DxfEntity entity;
            switch (type)
            {
                case "LINE":
                    entity = new DxfLine(Pt(record, 10), Pt(record, 11));
                    break;
                case "POINT":
                    entity = new DxfPoint(Pt(record, 10));
                    break;
                // The extrusion direction (group 210) is not read for circles or arcs. An entity
                // in a tilted or mirrored object coordinate system therefore keeps its raw
                // object-coordinate centre and angles.
                case "CIRCLE":
                    entity = new DxfCircle { Center = Pt(record, 10), Radius = Dbl(record, 40, 0d) };
                    break;
                case "ARC":
                    entity = new DxfArc(Pt(record, 10), Dbl(record, 40, 0d), Rad(Dbl(record, 50, 0d)), Rad(Dbl(record, 51, 360d)));
                    break;
                case "TEXT":
                    entity = ReadText(new DxfText(), record, 73);
                    break;
                case "MTEXT":
                    entity = ReadMText(record);
                    break;
                case "LWPOLYLINE":
                    entity = ReadLwPolyline(record);
                    break;
                case "POLYLINE":
                    entity = ReadPolyline(record, ReadSubRecords());
                    break;
                // Group 70, which marks the invisible edges of a face, is not read, so every edge
                // of the face counts as visible.
                case "3DFACE":
                    Dxf3DFace face = new Dxf3DFace();
                    for (int i = 0; i < 4; i++)
                        face.Points[i] = Pt(record, 10 + i);
                    entity = face;
                    break;
                case "SPLINE":
                    entity = ReadSpline(record);
                    break;
                case "INSERT":
                    entity = ReadInsert(record);
                    break;
                case "DIMENSION":
                    entity = ReadDimension(record);
                    break;
                case "IMAGE":
                    entity = ReadImage(record);
                    break;
                case "HATCH":
                    entity = ReadHatch(record);
                    break;
                default:
                    return null;
            }
            if (entity != null)
                ReadCommon(entity, record);
            return entity;
        }

        private void ReadCommon(DxfEntity entity, List<Group> record)
        {
            entity.Handle = Handle(record);
            entity.Layer = mModel.GetOrAddLayer(Str(record, 8, "0").Trim());
            string lineType = Str(record, 6, null);
            if (lineType != null)
                entity.LineType = mModel.FindLineType(lineType.Trim());
            // Only an index from 1 to 255 or a true colour is kept. Index 0 (by block) and 256 (by
            // layer) both become a fixed copy of the layer's colour, so the entity no longer
            // follows its layer or block.
            int index = Int(record, 62, 256);
            if (Has(record, 420))
                entity.Color = EntityColor.CreateFrom(TrueColor(Int(record, 420, 0)));
            else if (index > 0 && index < 256)
                entity.Color = EntityColor.CreateFrom(WW.Cad.Model.Color.CreateFromColorIndex((short)index));
            else
                entity.Color = EntityColor.CreateFrom(entity.Layer.Color);
        }

        private static DxfText ReadText(DxfText text, List<Group> record, int verticalCode)
        {
            text.AlignmentPoint1 = Pt(record, 10);
            if (Has(record, 11))
                text.AlignmentPoint2 = Pt(record, 11);
            text.Height = Dbl(record, 40, 1d);
            text.Text = Str(record, 1, "");
            text.Rotation = Rad(Dbl(record, 50, 0d));
            text.HorizontalAlignment = (TextHorizontalAlignment)Int(record, 72, 0);
            text.VerticalAlignment = (TextVerticalAlignment)Int(record, verticalCode, 0);
            return text;
        }

        private static DxfMText ReadMText(List<Group> record)
        {
            DxfMText text = new DxfMText();
            // The reference rectangle width (group 41) and the attachment point (group 71) are not
            // read.
            text.InsertionPoint = Pt(record, 10);
            text.Height = Dbl(record, 40, 1d);
            StringBuilder sb = new StringBuilder();
            foreach (Group g in record)
            {
                if (g.Code == 3)
                    sb.Append(g.Value);
            }
            sb.Append(Str(record, 1, ""));
            text.Text = sb.ToString();
            if (Has(record, 11))
                text.XAxis = Vec(record, 11, new Vector3D(1d, 0d, 0d));
            else
            {
                // Without a direction, group 50 gives the angle in radians.
                double angle = Dbl(record, 50, 0d);
                text.XAxis = new Vector3D(System.Math.Cos(angle), System.Math.Sin(angle), 0d);
            }
            return text;
        }

        private static DxfLwPolyline ReadLwPolyline(List<Group> record)
        {
            DxfLwPolyline polyline = new DxfLwPolyline();
            polyline.Closed = (Int(record, 70, 0) & 1) != 0;
            polyline.Elevation = Dbl(record, 38, 0d);
            polyline.Thickness = Dbl(record, 39, 0d);
            polyline.ZAxis = Vec(record, 210, Vector3D.ZAxis);
            // Start, end and constant widths (groups 40, 41 and 43) are not read, so a wide
            // polyline becomes a thin one.
            DxfLwPolyline.Vertex last = null;
            foreach (Group g in record)
            {
                if (g.Code == 10)
                {
                    last = new DxfLwPolyline.Vertex(new Point2D(Num(g.Value), 0d));
                    polyline.Vertices.Add(last);
                }
                else if (g.Code == 20 && last != null)
                    last.Position.Y = Num(g.Value);
                else if (g.Code == 42 && last != null)
                    last.Bulge = Num(g.Value);
            }
            return polyline;
        }

        private static DxfEntity ReadPolyline(List<Group> record, List<List<Group>> vertices)
        {
            int flags = Int(record, 70, 0);
            bool closed = (flags & 1) != 0;
            if ((flags & 64) != 0)
            {
                DxfPolyfaceMesh mesh = new DxfPolyfaceMesh();
                foreach (List<Group> v in vertices)
                {
                    int vFlags = Int(v, 70, 0);
                    if ((vFlags & 64) != 0)
                        mesh.Vertices.Add(new DxfVertex3D(Pt(v, 10)));
                    else if ((vFlags & 128) != 0)
                    {
                        List<DxfMeshFace.Corner> corners = new List<DxfMeshFace.Corner>();
                        for (int code = 71; code <= 74; code++)
                        {
                            int number = Int(v, code, 0);
                            if (number == 0 || System.Math.Abs(number) > mesh.Vertices.Count)
                                continue;
                            corners.Add(new DxfMeshFace.Corner(mesh.Vertices[System.Math.Abs(number) - 1], number > 0));
                        }
                        mesh.Faces.Add(new DxfMeshFace(corners.ToArray()));
                    }
                }
                return mesh;
            }
            if ((flags & 16) != 0)
            {
                DxfPolygonMesh mesh = new DxfPolygonMesh();
                mesh.MVertexCount = Int(record, 71, 0);
                mesh.NVertexCount = Int(record, 72, 0);
                foreach (List<Group> v in vertices)
                    mesh.Vertices.Add(new DxfVertex3D(Pt(v, 10)));
                return mesh;
            }
            if ((flags & 8) != 0)
            {
                if ((flags & 4) != 0)
                {
                    DxfPolyline3DSpline spline = new DxfPolyline3DSpline();
                    spline.Closed = closed;
                    foreach (List<Group> v in vertices)
                    {
                        if ((Int(v, 70, 0) & 16) != 0)
                            spline.Vertices.Add(new DxfVertex3D(Pt(v, 10)));
                        else
                            spline.ApproximationPoints.Add(new DxfVertex3D(Pt(v, 10)));
                    }
                    return spline;
                }
                DxfPolyline3D polyline3D = new DxfPolyline3D();
                polyline3D.Closed = closed;
                foreach (List<Group> v in vertices)
                {
                    if ((Int(v, 70, 0) & 16) == 0)
                        polyline3D.Vertices.Add(new DxfVertex3D(Pt(v, 10)));
                }
                return polyline3D;
            }
            DxfPolyline2D polyline = new DxfPolyline2D();
            polyline.Closed = closed;
            foreach (List<Group> v in vertices)
            {
                // Frame points of a spline-fit polyline are not drawn.
                if ((Int(v, 70, 0) & 16) != 0)
                    continue;
                // Vertex widths (groups 40 and 41) and the polyline's elevation are not read.
                DxfVertex2D vertex = new DxfVertex2D(new Point2D(Dbl(v, 10, 0d), Dbl(v, 20, 0d)));
                vertex.Bulge = Dbl(v, 42, 0d);
                polyline.Vertices.Add(vertex);
            }
            return polyline;
        }

        private static DxfSpline ReadSpline(List<Group> record)
        {
            DxfSpline spline = new DxfSpline();
            // Knots (group 40) and weights (group 41) are not read; the spline keeps only its
            // degree, its closed flag and its points.
            spline.Degree = Int(record, 71, 3);
            spline.Closed = (Int(record, 70, 0) & 1) != 0;
            // A spline given by fit points alone gets them as its control points.
            int pointCode = Has(record, 10) ? 10 : 11;
            for (int i = 0; i < record.Count; i++)
            {
                if (record[i].Code != pointCode)
                    continue;
                double y = i + 1 < record.Count && record[i + 1].Code == pointCode + 10 ? Num(record[i + 1].Value) : 0d;
                double z = i + 2 < record.Count && record[i + 2].Code == pointCode + 20 ? Num(record[i + 2].Value) : 0d;
                spline.ControlPoints.Add(new Point3D(Num(record[i].Value), y, z));
            }
            return spline;
        }

        private DxfInsert ReadInsert(List<Group> record)
        {
            DxfInsert insert = new DxfInsert();
            insert.InsertionPoint = Pt(record, 10);
            // Column and row counts (groups 70 and 71) and their spacing (44 and 45) are not read,
            // so an array insert yields a single copy; the extrusion direction (210) is also
            // ignored.
            insert.ScaleFactor = new Vector3D(Dbl(record, 41, 1d), Dbl(record, 42, 1d), Dbl(record, 43, 1d));
            insert.Rotation = Rad(Dbl(record, 50, 0d));
            mInsertBlocks.Add(new KeyValuePair<DxfInsert, string>(insert, Str(record, 2, "").Trim()));
            if (Int(record, 66, 0) == 1)
            {
                foreach (List<Group> sub in ReadSubRecords())
                {
                    DxfAttribute attribute = (DxfAttribute)ReadText(new DxfAttribute(), sub, 74);
                    attribute.TagString = Str(sub, 2, "");
                    ReadCommon(attribute, sub);
                    insert.Attributes.Add(attribute);
                }
            }
            return insert;
        }

        private static DxfEntity ReadDimension(List<Group> record)
        {
            switch (Int(record, 70, 0) & 7)
            {
                case 0:
                    return new DxfDimension.Linear
                    {
                        DimensionLineLocation = Pt(record, 10),
                        ExtensionLine1StartPoint = Pt(record, 13),
                        ExtensionLine2StartPoint = Pt(record, 14),
                        Rotation = Rad(Dbl(record, 50, 0d))
                    };
                case 1:
                    return new DxfDimension.Aligned
                    {
                        DimensionLineLocation = Pt(record, 10),
                        ExtensionLine1StartPoint = Pt(record, 13),
                        ExtensionLine2StartPoint = Pt(record, 14)
                    };
                case 2:
                    return new DxfDimension.Angular4Point
                    {
                        ExtensionLine1StartPoint = Pt(record, 13),
                        ExtensionLine1EndPoint = Pt(record, 14),
                        ExtensionLine2StartPoint = Pt(record, 15),
                        ExtensionLine2EndPoint = Pt(record, 10)
                    };
            }
            // Diameter, radius, three-point angular and ordinate dimensions (types 3 to 6) give
            // null and are dropped. None of the dimensions read here keep their text or the block
            // that holds their drawn geometry.
            return null;
        }

        private DxfImage ReadImage(List<Group> record)
        {
            DxfImage image = new DxfImage();
            image.InsertionPoint = Pt(record, 10);
            image.UVector = Vec(record, 11, new Vector3D(1d, 0d, 0d));
            image.VVector = Vec(record, 12, new Vector3D(0d, 1d, 0d));
            image.ImageDisplayFlags = (ImageDisplayFlags)Int(record, 70, 1);
            image.Visible = Int(record, 60, 0) == 0;
            mImageDefs.Add(new KeyValuePair<DxfImage, string>(image, Str(record, 340, "0").Trim().ToUpperInvariant()));
            return image;
        }

        private static DxfHatch ReadHatch(List<Group> record)
        {
            DxfHatch hatch = new DxfHatch();
            hatch.HatchStyle = (HatchStyle)Int(record, 75, 0);
            for (int i = 0; i < record.Count; i++)
            {
                if (record[i].Code != 98)
                    continue;
                int count = (int)Num(record[i].Value);
                for (int j = i + 1; j + 1 < record.Count && hatch.SeedPoints.Count < count; j++)
                {
                    if (record[j].Code == 10 && record[j + 1].Code == 20)
                        hatch.SeedPoints.Add(new Point2D(Num(record[j].Value), Num(record[j + 1].Value)));
                }
                break;
            }
            return hatch;
        }
    }
}
