// Stand-in for WW.Cad's DxfWriter: writes a DxfModel as a plain ASCII DXF file — HEADER, TABLES
// (LTYPE, LAYER, STYLE), BLOCKS, ENTITIES and, for images, OBJECTS. Files of version Dxf21 and
// later are UTF-8, older ones Windows-1252. From Dxf15 on, entities carry handles and subclass
// markers, and the block records and the root dictionary are written; no CLASSES section, views,
// viewports or dimension styles are.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    public class DxfWriter
    {
        private TextWriter mOut;
        private readonly DxfModel mModel;
        private readonly bool mWithHandles;
        private ulong mNextHandle;

        private DxfWriter(TextWriter output, DxfModel model)
        {
            mOut = output;
            mModel = model;
            mWithHandles = model.Header.AcadVersion != DxfVersion.Dxf12;
        }

        public static void Write(string fileName, DxfModel model)
        {
            using (FileStream stream = File.Create(fileName))
            {
                Write(stream, model);
            }
        }

        public static void Write(Stream stream, DxfModel model)
        {
            Encoding encoding = model.Header.AcadVersion >= DxfVersion.Dxf21 ? (Encoding)new UTF8Encoding(false) : Encoding.GetEncoding(1252);
            StreamWriter output = new StreamWriter(stream, encoding);
            output.NewLine = "\r\n";
            new DxfWriter(output, model).WriteModel();
            output.Flush();
        }

        private void WriteModel()
        {
            if (mWithHandles)
                mModel.CheckAndSetHandles();
            mNextHandle = 0x20;
            foreach (DxfHandledObject obj in AllHandled())
            {
                if (obj.Handle >= mNextHandle)
                    mNextHandle = obj.Handle + 1;
            }
            // Every layer and line type that an entity uses is in the tables.
            mModel.GetOrAddLayer("0");
            List<DxfEntity> all = new List<DxfEntity>(mModel.Entities);
            foreach (DxfBlock block in mModel.Blocks)
                all.AddRange(block.Entities);
            foreach (DxfEntity entity in all)
            {
                if (entity == null)
                    continue;
                if (entity.Layer != null && !mModel.Layers.Contains(entity.Layer))
                    mModel.Layers.Add(entity.Layer);
                if (entity.LineType != null && !mModel.LineTypes.Contains(entity.LineType))
                    mModel.LineTypes.Add(entity.LineType);
            }
            SetExtents();

            // The sections after the header are written first, so that $HANDSEED lies above every
            // handle that they give out.
            TextWriter output = mOut;
            mOut = new StringWriter(CultureInfo.InvariantCulture);
            WriteTables();
            Section("BLOCKS");
            if (mWithHandles)
            {
                WriteBlock(new DxfBlock("*Model_Space"));
                WriteBlock(new DxfBlock("*Paper_Space"));
            }
            foreach (DxfBlock block in mModel.Blocks)
                WriteBlock(block);
            Pair(0, "ENDSEC");
            Section("ENTITIES");
            foreach (DxfEntity entity in mModel.Entities)
                WriteEntity(entity);
            Pair(0, "ENDSEC");
            if (mWithHandles)
            {
                Section("OBJECTS");
                string root = (mNextHandle++).ToString("X");
                string groups = (mNextHandle++).ToString("X");
                string images = (mNextHandle++).ToString("X");
                Pair(0, "DICTIONARY");
                Pair(5, root);
                Pair(330, "0");
                Subclass("AcDbDictionary");
                Pair(281, 1);
                Pair(3, "ACAD_GROUP");
                Pair(350, groups);
                if (mModel.Images.Count > 0)
                {
                    Pair(3, "ACAD_IMAGE_DICT");
                    Pair(350, images);
                }
                Pair(0, "DICTIONARY");
                Pair(5, groups);
                Pair(330, root);
                Subclass("AcDbDictionary");
                Pair(281, 1);
                if (mModel.Images.Count > 0)
                {
                    Pair(0, "DICTIONARY");
                    Pair(5, images);
                    Pair(330, root);
                    Subclass("AcDbDictionary");
                    Pair(281, 1);
                    for (int i = 0; i < mModel.Images.Count; i++)
                    {
                        if (mModel.Images[i].Handle == 0)
                            mModel.Images[i].Handle = mNextHandle++;
                        Pair(3, "IMAGE" + (i + 1));
                        Pair(350, mModel.Images[i].Handle.ToString("X"));
                    }
                }
                foreach (DxfImageDef imageDef in mModel.Images)
                {
                    Pair(0, "IMAGEDEF");
                    Handle(imageDef);
                    Pair(330, images);
                    Subclass("AcDbRasterImageDef");
                    Pair(90, 0);
                    Pair(1, imageDef.Filename ?? "");
                    Pair(10, imageDef.Size.X);
                    Pair(20, imageDef.Size.Y);
                    Pair(11, 1d);
                    Pair(21, 1d);
                    Pair(280, imageDef.ImageIsLoaded ? 1 : 0);
                    Pair(281, 0);
                }
                Pair(0, "ENDSEC");
            }
            Pair(0, "EOF");
            string body = mOut.ToString();
            mOut = output;
            WriteHeader();
            mOut.Write(body);
        }

        private IEnumerable<DxfHandledObject> AllHandled()
        {
            foreach (DxfLineType lineType in mModel.LineTypes) yield return lineType;
            foreach (DxfLayer layer in mModel.Layers) yield return layer;
            foreach (DxfBlock block in mModel.Blocks)
            {
                yield return block;
                foreach (DxfEntity entity in block.Entities)
                    if (entity != null) yield return entity;
            }
            foreach (DxfImageDef imageDef in mModel.Images) yield return imageDef;
            foreach (DxfEntity entity in mModel.Entities)
                if (entity != null) yield return entity;
        }

        /// <summary>
        /// $EXTMIN and $EXTMAX become the box of the model space entities.
        /// </summary>
        private void SetExtents()
        {
            List<Point3D> points = new List<Point3D>();
            foreach (DxfEntity entity in mModel.Entities)
            {
                if (entity != null)
                    entity.CollectPoints(points);
            }
            if (points.Count == 0)
                return;
            Point3D min = points[0];
            Point3D max = points[0];
            foreach (Point3D p in points)
            {
                min = new Point3D(System.Math.Min(min.X, p.X), System.Math.Min(min.Y, p.Y), System.Math.Min(min.Z, p.Z));
                max = new Point3D(System.Math.Max(max.X, p.X), System.Math.Max(max.Y, p.Y), System.Math.Max(max.Z, p.Z));
            }
            mModel.Header.ExtMin = min;
            mModel.Header.ExtMax = max;
        }

        private void WriteHeader()
        {
            DxfHeader header = mModel.Header;
            Section("HEADER");
            Pair(9, "$ACADVER");
            Pair(1, VersionString(header.AcadVersion));
            if (header.AcadVersion < DxfVersion.Dxf21)
            {
                Pair(9, "$DWGCODEPAGE");
                Pair(3, "ANSI_1252");
            }
            if (mWithHandles)
            {
                Pair(9, "$HANDSEED");
                Pair(5, mNextHandle.ToString("X"));
            }
            Pair(9, "$INSUNITS");
            Pair(70, (int)header.InsUnits);
            Pair(9, "$EXTMIN");
            Point(10, header.ExtMin);
            Pair(9, "$EXTMAX");
            Point(10, header.ExtMax);
            Pair(9, "$CMLSCALE");
            Pair(40, header.CurrentMultilineScale);
            Pair(0, "ENDSEC");
        }

        private void WriteTables()
        {
            Section("TABLES");
            List<DxfLineType> lineTypes = new List<DxfLineType>(mModel.LineTypes);
            if (mModel.FindLineType("CONTINUOUS") == null)
                lineTypes.Insert(0, new DxfLineType("CONTINUOUS", null));
            Table("LTYPE", lineTypes.Count);
            foreach (DxfLineType lineType in lineTypes)
            {
                Pair(0, "LTYPE");
                Handle(lineType);
                Subclass("AcDbSymbolTableRecord");
                Subclass("AcDbLinetypeTableRecord");
                Pair(2, lineType.Name);
                Pair(70, 0);
                Pair(3, "");
                Pair(72, 65);
                Pair(73, lineType.Elements.Length);
                Pair(40, lineType.PatternLength);
                foreach (double element in lineType.Elements)
                {
                    Pair(49, element);
                    if (mWithHandles)
                        Pair(74, 0);
                }
            }
            Pair(0, "ENDTAB");

            Table("LAYER", mModel.Layers.Count);
            foreach (DxfLayer layer in mModel.Layers)
            {
                Pair(0, "LAYER");
                Handle(layer);
                Subclass("AcDbSymbolTableRecord");
                Subclass("AcDbLayerTableRecord");
                Pair(2, layer.Name);
                Pair(70, 0);
                short index = layer.Color.ToColorIndex();
                Pair(62, layer.Enabled ? index : -index);
                if (layer.Color.ColorIndex <= 0 && mModel.Header.AcadVersion >= DxfVersion.Dxf18)
                    Pair(420, (layer.Color.R << 16) | (layer.Color.G << 8) | layer.Color.B);
                // In this stub every layer is written with the CONTINUOUS line type. In the DXF
                // format, group 6 of a LAYER record names that layer's own line type.
                Pair(6, "CONTINUOUS");
            }
            Pair(0, "ENDTAB");

            // This stub writes a single fixed STANDARD text style, whatever text styles the model
            // holds.
            Table("STYLE", 1);
            Pair(0, "STYLE");
            if (mWithHandles)
                Pair(5, (mNextHandle++).ToString("X"));
            Subclass("AcDbSymbolTableRecord");
            Subclass("AcDbTextStyleTableRecord");
            Pair(2, "STANDARD");
            Pair(70, 0);
            Pair(40, 0d);
            Pair(41, 1d);
            Pair(50, 0d);
            Pair(71, 0);
            Pair(42, 2.5);
            Pair(3, "txt");
            Pair(4, "");
            Pair(0, "ENDTAB");

            if (mWithHandles)
            {
                List<string> names = new List<string> { "*Model_Space", "*Paper_Space" };
                foreach (DxfBlock block in mModel.Blocks)
                    names.Add(block.Name);
                Table("BLOCK_RECORD", names.Count);
                foreach (string name in names)
                {
                    Pair(0, "BLOCK_RECORD");
                    Pair(5, (mNextHandle++).ToString("X"));
                    Subclass("AcDbSymbolTableRecord");
                    Subclass("AcDbBlockTableRecord");
                    Pair(2, name);
                }
                Pair(0, "ENDTAB");
            }
            Pair(0, "ENDSEC");
        }

        private void WriteBlock(DxfBlock block)
        {
            Pair(0, "BLOCK");
            Handle(block);
            Subclass("AcDbEntity");
            Pair(8, "0");
            Subclass("AcDbBlockBegin");
            Pair(2, block.Name);
            Pair(70, 0);
            Point(10, block.BasePoint);
            Pair(3, block.Name);
            Pair(1, "");
            foreach (DxfEntity entity in block.Entities)
                WriteEntity(entity);
            Pair(0, "ENDBLK");
            if (mWithHandles)
                Pair(5, (mNextHandle++).ToString("X"));
            Subclass("AcDbEntity");
            Pair(8, "0");
            Subclass("AcDbBlockEnd");
        }

        internal void WriteEntity(DxfEntity entity)
        {
            if (entity == null)
                return;
            Pair(0, entity.EntityType);
            Handle(entity);
            WriteCommon(entity);
            entity.WriteGroups(this);
            entity.WriteFollowers(this);
        }

        private void WriteCommon(DxfEntity entity)
        {
            Subclass("AcDbEntity");
            DxfImage image = entity as DxfImage;
            if (image != null && !image.Visible)
                Pair(60, 1);
            Pair(8, entity.Layer != null ? entity.Layer.Name : "0");
            if (entity.LineType != null)
                Pair(6, entity.LineType.Name);
            if (!entity.Color.IsByLayer)
            {
                WW.Cad.Model.Color color = entity.Color.Color;
                Pair(62, color.ToColorIndex());
                if (color.ColorIndex <= 0 && mModel.Header.AcadVersion >= DxfVersion.Dxf18)
                    Pair(420, (color.R << 16) | (color.G << 8) | color.B);
            }
        }

        /// <summary>
        /// Starts a VERTEX, ATTRIB or SEQEND that belongs to owner, on the owner's layer.
        /// </summary>
        internal void BeginSubEntity(string type, DxfEntity owner, params string[] subclasses)
        {
            Pair(0, type);
            if (mWithHandles)
                Pair(5, (mNextHandle++).ToString("X"));
            Subclass("AcDbEntity");
            Pair(8, owner.Layer != null ? owner.Layer.Name : "0");
            foreach (string subclass in subclasses)
                Subclass(subclass);
        }

        /// <summary>
        /// A subclass marker (group 100); files before Dxf15 have none.
        /// </summary>
        internal void Subclass(string name)
        {
            if (mWithHandles)
                Pair(100, name);
        }

        private void Handle(DxfHandledObject obj)
        {
            if (!mWithHandles)
                return;
            if (obj.Handle == 0)
                obj.Handle = mNextHandle++;
            Pair(5, obj.Handle.ToString("X"));
        }

        private void Section(string name)
        {
            Pair(0, "SECTION");
            Pair(2, name);
        }

        private void Table(string name, int count)
        {
            Pair(0, "TABLE");
            Pair(2, name);
            if (mWithHandles)
            {
                Pair(5, (mNextHandle++).ToString("X"));
                Subclass("AcDbSymbolTable");
            }
            Pair(70, count);
        }

        internal static string VersionString(DxfVersion version)
        {
            switch (version)
            {
                case DxfVersion.Dxf12: return "AC1009";
                case DxfVersion.Dxf18: return "AC1018";
                case DxfVersion.Dxf21: return "AC1021";
                case DxfVersion.Dxf24: return "AC1024";
                case DxfVersion.Dxf27: return "AC1027";
                case DxfVersion.Dxf32: return "AC1032";
                // Any version not matched above, including any release older than Dxf15 other than
                // Dxf12, is written as AC1015 in this stub. The DXF standard gives each release
                // its own $ACADVER code, for example AC1014 for R14.
                default: return "AC1015";
            }
        }

        internal void Pair(int code, string value)
        {
            mOut.WriteLine(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            // A value never spans lines in DXF.
            mOut.WriteLine((value ?? "").Replace("\r", "").Replace("\n", " "));
        }

        internal void Pair(int code, int value)
        {
            Pair(code, value.ToString(CultureInfo.InvariantCulture));
        }

        internal void Pair(int code, double value)
        {
            Pair(code, value.ToString("R", CultureInfo.InvariantCulture));
        }

        internal void Point(int code, Point3D p)
        {
            Pair(code, p.X);
            Pair(code + 10, p.Y);
            Pair(code + 20, p.Z);
        }
    }
}
