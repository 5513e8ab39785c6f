/*
 * Tests that drive the plugin's internal Collada and Welvano export classes through reflection,
 * since their constructors and methods are not public. Node puts a named client under the tree's
 * root, Square builds a two-triangle solid tied to that node, and Export hands the solids to the
 * host's view model, wires a Plugin to the host and runs StartExport into a temporary file. The
 * Collada tests then read that file back as XML. The Welvano test instead builds roof faces in the
 * tree and checks the clipping planes written into a StoryType.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using VelveRix;
using Xunit;

namespace AlnoZo.Tests
{
    public class ColladaExportTests
    {
        /// <summary>
        /// Every COLLADA element sits in this namespace, so each lookup must be qualified with it
        /// or Element returns null and the assertions fail with a null reference.
        /// </summary>
        static readonly XNamespace C = "http://www.collada.org/2005/11/COLLADASchema";

        // A 1 m square in the XY plane as two triangles sharing the diagonal.
        static MBaseObj Square(int treeID, int filter)
        {
            SolidTesselSurface sur = new SolidTesselSurface(2);
            sur.mArray[0] = new SolidTriangle { v1 = new VecXYZ(0, 0, 0), v2 = new VecXYZ(1, 0, 0), v3 = new VecXYZ(1, 1, 0) };
            sur.mArray[1] = new SolidTriangle { v1 = new VecXYZ(0, 0, 0), v2 = new VecXYZ(1, 1, 0), v3 = new VecXYZ(0, 1, 0) };
            MBaseObj obj = new MBaseObj(treeID);
            obj.mIsActiveToView = true;
            // The filter number marks the kind of solid; the second test passes 30003 to make a
            // hole, which the export must leave out.
            obj.filterNumber = filter;
            obj.mSurfaces = new SolidTesselSurfaceCollection { sur };
            return obj;
        }

        // Runs the export the Collada menu item starts, into file, for the given objects.
        static XDocument Export(string file, IPluginHost host, params MBaseObj[] objs)
        {
            host.ViewModell.objCollection.AddRange(objs);
            Plugin plugin = new Plugin();
            plugin.Raltalia = host;

            Type type = typeof(Plugin).Assembly.GetType("AlnoZo.Collada.CoordinateCollada");
            // The constructor is non-public, so NonPublic binding is needed; it takes the plugin
            // wired to the host above.
            object col = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { plugin }, null);
            MethodInfo export = type.GetMethod("StartExport", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
            // The file is loaded only after StartExport reports true, so a failed export stops
            // here rather than at a missing file.
            Assert.True((bool)export.Invoke(col, new object[] { file }));
            return XDocument.Load(file);
        }

        static int Node(NCTreeStructW tree, string name, string material)
        {
            // New nodes become clients of the current node, so making the root (0) current first
            // puts every node under the same parent, whatever the previous call left current.
            tree.NODE_SetAsCurrent(0);
            int id = tree.NODE_CreateLogicalClient(name);
            // The new node is made current so that the attribute below is written onto it; a null
            // material leaves it without one, which is the bare case of the second test.
            tree.NODE_SetAsCurrent(id);
            if (material != null)
                tree.NODE_AttribSet("Material", material);
            return id;
        }

        [Fact]
        public void ExportWritesEachVisibleSolidAsDoubleSidedMeshInInchesBoundToTheFallbackMaterial()
        {
            // A fresh GUID in the name keeps runs from reading each other's files.
            string file = Path.Combine(Path.GetTempPath(), "alnozo" + Guid.NewGuid().ToString("N") + ".dae");
            var host = new Beaver.Intern.Plugin.PluginManager(new Beaver.MDIParent(null));
            int id = Node(host.getNCTreeStruct, "Wand", "Holz");

            XDocument doc = Export(file, host, Square(id, 0));

            XElement root = doc.Root;
            Assert.Equal(C + "COLLADA", root.Name);
            Assert.Equal("1.4.1", (string)root.Attribute("version"));
            // 0.0254 metres per unit declares the document in inches.
            Assert.Equal("0.0254", (string)root.Element(C + "asset").Element(C + "unit").Attribute("meter"));
            XElement geo = root.Element(C + "library_geometries").Elements(C + "geometry").Single();
            // 4 distinct corners, written once per side: 8 points of 3 floats; 1 m is 39.3701 inch.
            XElement pos = geo.Descendants(C + "float_array").First();
            Assert.Equal("24", (string)pos.Attribute("count"));
            // InvariantCulture keeps the decimal point readable on machines with a comma locale.
            double[] f = ((string)pos).Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(new double[] { 0, 0, 0, 39.3701, 0, 0, 39.3701, 39.3701, 0, 0, 39.3701, 0 }, f.Take(12));
            Assert.Equal(f.Take(12), f.Skip(12));
            // Front triangles, then the same triangles turned round on the back copies of the
            // points; p pairs each vertex index with a texture coordinate index.
            XElement tri = geo.Descendants(C + "triangles").Single();
            Assert.Equal("4", (string)tri.Attribute("count"));
            int[] p = ((string)tri.Element(C + "p")).Split(' ').Select(int.Parse).ToArray();
            // The even positions are the vertex indices. The back triangles are the front ones
            // shifted by 4 with the last two corners swapped: 0,1,2 becomes 4,6,5, which reverses
            // the winding.
            Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 4, 6, 5, 4, 7, 6 }, p.Where((v, i) => i % 2 == 0));
            // No textured material is named "Holz", so the mesh binds to the fallback material 0.
            XElement inst = root.Descendants(C + "instance_material").Single();
            Assert.Equal("Material2", (string)inst.Attribute("symbol"));
            Assert.Equal((string)tri.Attribute("material"), (string)inst.Attribute("symbol"));
            string mat0 = (string)root.Element(C + "library_materials").Elements(C + "material").First().Attribute("id");
            // The binding targets the id of the first material in the library.
            Assert.Equal("#" + mat0, (string)inst.Attribute("target"));
            string scene = (string)root.Element(C + "library_visual_scenes").Element(C + "visual_scene").Attribute("id");
            Assert.Equal("#" + scene, (string)root.Element(C + "scene").Element(C + "instance_visual_scene").Attribute("url"));
        }

        [Fact]
        public void ExportLeavesOutHiddenSolidsHolesAndSolidsWithoutMaterial()
        {
            string file = Path.Combine(Path.GetTempPath(), "alnozo" + Guid.NewGuid().ToString("N") + ".dae");
            var host = new Beaver.Intern.Plugin.PluginManager(new Beaver.MDIParent(null));
            NCTreeStructW tree = host.getNCTreeStruct;
            MBaseObj shown = Square(Node(tree, "Wand", "Holz"), 0);
            MBaseObj hidden = Square(Node(tree, "Versteckt", "Holz"), 0);
            hidden.mIsActiveToView = false;
            MBaseObj hole = Square(Node(tree, "Loch", "Holz"), 30003);
            MBaseObj bare = Square(Node(tree, "Ohne", null), 0);

            // The shown solid comes last, so passing does not rest on the export simply keeping
            // its first input.
            XDocument doc = Export(file, host, hidden, hole, bare, shown);

            // Only the visible, non-hole solid with a material remains, as one geometry and one
            // node.
            Assert.Single(doc.Root.Element(C + "library_geometries").Elements(C + "geometry"));
            Assert.Single(doc.Root.Element(C + "library_nodes").Elements(C + "node"));
        }

        static PolygonW Poly(params double[] xyz)
        {
            PolygonW poly = new PolygonW();
            // The coordinates come as flat x, y, z triples, one point per triple.
            for (int i = 0; i < xyz.Length; i += 3)
                poly.Add(new PolyPointW(xyz[i], xyz[i + 1], xyz[i + 2]));
            return poly;
        }

        // The Welvano export writes a roof surface that is no plate as one clipping plane per
        // face, in mm, instead of its last face alone.
        [Fact]
        public void WelvanoClippingPlanesKeepEveryFaceOfARoofSurface()
        {
            var host = new Beaver.Intern.Plugin.PluginManager(new Beaver.MDIParent(null));
            NCTreeStructW tree = host.getNCTreeStruct;
            int storey = Node(tree, "EG", null);
            tree.NODE_SetAsCurrent(storey);
            int surface = tree.NODE_CreateLogicalClient("Dachfläche");
            tree.NODE_SetMachineNumber(surface, 80400);
            // Two triangular faces in cm; the machine number 80400 is what the export reads as a
            // roof surface.
            tree.TETRA_SetSurfaces(surface, new PolygonArrayW { Poly(0, 0, 0, 100, 0, 0, 100, 50, 50), Poly(100, 0, 0, 200, 0, 0, 200, 50, 50) });
            Plugin plugin = new Plugin();
            plugin.Raltalia = host;
            Type type = typeof(Plugin).Assembly.GetType("Welvano.ExportWelvano");
            object export = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { plugin }, null);
            Welvano.StoryType st = new Welvano.StoryType();

            // The method fills st.ClippPlane from the surfaces found under the storey node.
            type.GetMethod("SetClippPlaneToStorey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { storey, st });

            // The cm values become mm: the first face's X values 0, 100, 100 give 0, 1000, 1000,
            // and the second face's 100, 200, 200 give 1000, 2000, 2000.
            Assert.Equal(new[] { 0.0, 1000, 1000, 1000, 2000, 2000 }, st.ClippPlane.SelectMany(c => c.Polygon).Select(pt => pt.X));
            // One plane per face, each keeping its three points.
            Assert.Equal(new[] { 3, 3 }, st.ClippPlane.Select(c => c.Polygon.Count));
        }
    }
}
