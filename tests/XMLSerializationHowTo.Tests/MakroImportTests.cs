/*
 * Feeds a small NOI XML document through MakroImportDlg.GetTreeFromMakro and checks the resulting
 * tree for three things: no entries in the shared Globals.mErrorList, the first node's machine
 * number, and the material written by SaveAsXML. One test reloads the saved .vma file, which
 * DOCUMENT cannot deserialize, through the same import method. Another nests the polyhedron two
 * macro slides deep and checks that it still reaches the tree.
 */
using System.IO;
using BeaverDll.Common;
using MakroInterface;
using MCppLink;
using Xunit;

namespace XMLSerializationHowTo.Tests
{
    public class MakroImportTests
    {
        // A red triangle (points in tenths of the tree's unit) and a placement of subtype 991.
        const string Noi =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<DOCUMENT xmlns=\"NOISchema.xsd\">\n" +
            "  <VERSION info_1=\"2011\" />\n" +
            "  <MODEL_SECTION>\n" +
            "    <BASIS_POLYHEDRON3D>\n" +
            "      <GEOMETRY><GEO_PACKED_POLYHEDRON3D>\n" +
            "        <GEO_POINT_LIST_3D count=\"3\"><POINTS>0 0 0 1000 0 0 0 1000 0</POINTS></GEO_POINT_LIST_3D>\n" +
            "        <GEO_EDGE_LIST count=\"3\"><EDGES>1 2 2 3 3 1</EDGES></GEO_EDGE_LIST>\n" +
            "        <GEO_FACE_LIST count=\"1\"><FACES>3 1 2 3</FACES></GEO_FACE_LIST>\n" +
            "      </GEO_PACKED_POLYHEDRON3D></GEOMETRY>\n" +
            "      <COMMON_STYLE r=\"255\" g=\"0\" b=\"0\" alpha=\"0\" drawOrder=\"0\" isVisible=\"1\" />\n" +
            "    </BASIS_POLYHEDRON3D>\n" +
            "    <BASIS_MACROPLACEMENT>\n" +
            "      <BASIS_MACROPLACEMENT_STYLE type=\"0\" subType=\"991\">\n" +
            "        <GEO_MATRIX_4X4 m11=\"1\" m22=\"1\" m33=\"1\" m44=\"1\" />\n" +
            "      </BASIS_MACROPLACEMENT_STYLE>\n" +
            "    </BASIS_MACROPLACEMENT>\n" +
            "  </MODEL_SECTION>\n" +
            "</DOCUMENT>\n";

        /// <summary>
        /// Files go to the temp folder under fixed names and are overwritten on every run; each
        /// .vma output path is derived from these.
        /// </summary>
        static string Write(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ImportReadsPolyhedronAndPlacementIntoTree()
        {
            // mErrorList is static and shared, so it is cleared first to keep errors left by
            // earlier tests out of the empty check.
            Globals.mErrorList.Clear();
            string src = Write("makro_import.xml", Noi);
            NCTreeStructW tree = new MakroImportDlg(null, null).GetTreeFromMakro(src);

            Assert.Empty(Globals.mErrorList);
            Assert.Equal(30002, tree.NODE_GetMachineNumber(0));
            string vma = Path.ChangeExtension(src, ".vma");
            Assert.True(tree.SaveAsXML(vma));
            // The material name comes from the COMMON_STYLE colour, here r=255, g=0, b=0, giving
            // RGB_255_0_0.
            Assert.Contains("Material=\"RGB_255_0_0\"", File.ReadAllText(vma));
        }

        [Fact]
        public void SavedTreeIsNoNoiDocumentAndLoadsAsTree()
        {
            string src = Write("makro_tree.xml", Noi);
            NCTreeStructW tree = new MakroImportDlg(null, null).GetTreeFromMakro(src);
            string vma = Path.ChangeExtension(src, ".vma");
            tree.SaveAsXML(vma);

            // A null here shows the .vma is not a NOI DOCUMENT, yet GetTreeFromMakro still loads
            // it and yields the same machine number.
            Assert.Null(XmlSerialization2011.DOCUMENT.DeserializeObjekt(vma));
            NCTreeStructW loaded = new MakroImportDlg(null, null).GetTreeFromMakro(vma);
            Assert.Equal(30002, loaded.NODE_GetMachineNumber(0));
        }

        [Fact]
        public void PolyhedronOfANestedMacroSlideIsImported()
        {
            // After the red triangle, a macro whose slide holds a nested slide with the same
            // triangle in green.
            int from = Noi.IndexOf("    <BASIS_POLYHEDRON3D>"), to = Noi.IndexOf("    <BASIS_MACROPLACEMENT>");
            // from and to bracket the whole indented BASIS_POLYHEDRON3D block, and swapping only r
            // and g turns colour 255,0,0 into 0,255,0.
            string green = Noi.Substring(from, to - from).Replace("r=\"255\" g=\"0\"", "r=\"0\" g=\"255\"");
            string macro = "    <BASIS_MACRO><BASIS_OWNED_MACRO_SLIDES><BASIS_MACROSLIDE><OBJECTS><BASIS_MACROSLIDE><OBJECTS>\n" +
                green + "    </OBJECTS></BASIS_MACROSLIDE></OBJECTS></BASIS_MACROSLIDE></BASIS_OWNED_MACRO_SLIDES></BASIS_MACRO>\n";
            Globals.mErrorList.Clear();
            // Inserting at to puts the macro after the red polyhedron and before the placement, so
            // the document keeps its single placement.
            string src = Write("makro_nested.xml", Noi.Insert(to, macro));
            NCTreeStructW tree = new MakroImportDlg(null, null).GetTreeFromMakro(src);

            Assert.Empty(Globals.mErrorList);
            string vma = Path.ChangeExtension(src, ".vma");
            Assert.True(tree.SaveAsXML(vma));
            // Finding RGB_0_255_0 shows the green polyhedron inside the inner slide was imported,
            // not only the top-level red one.
            Assert.Contains("Material=\"RGB_0_255_0\"", File.ReadAllText(vma));
        }
    }
}
