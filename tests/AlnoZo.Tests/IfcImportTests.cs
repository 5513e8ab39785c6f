using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using MCppLink;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using DevComponents.AdvTree;
using Xunit;

// both tests make a main window, which WinForms is not to do from two threads at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlnoZo.Tests
{
    public class IfcImportTests
    {
        // The meshes of a file without building or storey containers all go to the building
        // storey that the import makes for them, the first one too.
        [Fact]
        public void MeshesOfAFileWithoutStoreysAllLandOnTheBuilding()
        {
            Plugin plugin = new Plugin();
            plugin.Raltalia = new Beaver.Intern.Plugin.PluginManager(new Beaver.MDIParent(null));
            Type type = typeof(Plugin).Assembly.GetType("AlnoZo.IFC_Import");
            object import = Activator.CreateInstance(type, plugin, false);
            BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
            type.GetMethod("GetData", all).Invoke(import, new object[] { new List<Entity> { new Mesh(), new Mesh() }, new BlockKeyedCollection(), null });

            object storey = Assert.Single(((IList)type.GetField("mListStories", all).GetValue(import)).Cast<object>());
            Assert.Equal(2, ((IList)storey.GetType().GetProperty("ContObis").GetValue(storey)).Count);
        }

        public class Transformation
        {
            public double[,] Matrix = new double[4, 4];
        }

        // a building storey as the IFC reader gives it
        public class Container
        {
            public Dictionary<string, string> Identification = new Dictionary<string, string>();
            public string GUID;
            public Transformation LocalTransformation = new Transformation();
            public List<string> ContainedElements;

            public Container(string name, string guid, List<string> elements)
            {
                Identification.Add("Name", name);
                Identification.Add("KeyWord", "IfcBuildingStorey");
                GUID = guid;
                ContainedElements = elements;
            }
        }

        // Storeys that list no contained elements: a mesh without a parent goes on the last one,
        // the empty one between is dropped, and the dialog lists the storeys left.
        [Fact]
        public void StoreysWithoutElementListTakeTheMeshesAndEmptyOnesAreDropped()
        {
            Plugin plugin = new Plugin();
            plugin.Raltalia = new Beaver.Intern.Plugin.PluginManager(new Beaver.MDIParent(null));
            Type type = typeof(Plugin).Assembly.GetType("AlnoZo.IFC_Import");
            object import = Activator.CreateInstance(type, plugin, false);
            BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
            ReadIFC reader = new ReadIFC("haus.ifc");
            reader.Containers = new Dictionary<string, Container> {
                { "eg", new Container("EG", "eg", new List<string> { "wand" }) },
                { "dg", new Container("DG", "dg", null) },
                { "og", new Container("OG", "og", null) } };
            type.GetField("mIfcReader", all).SetValue(import, reader);
            object dlg = type.GetField("mViewDlg", all).GetValue(import);
            ((Model)dlg.GetType().GetField("model1", all).GetValue(dlg)).Entities.Add(new Mesh());
            WorkCompletedEventArgs e = new WorkCompletedEventArgs();
            ((WorkUnitEventArgs)e).WorkUnit = reader;

            type.GetMethod("viewportLayout1_WorkCompleted", all).Invoke(import, new object[] { null, e });

            AdvTree tree = (AdvTree)dlg.GetType().GetField("advTComponents", all).GetValue(dlg);
            Assert.Equal(new[] { "EG", "OG" }, tree.Nodes.Cast<Node>().Select(n => n.Text));
            Assert.Equal("Mesh", Assert.Single(tree.Nodes[1].Nodes.Cast<Node>()).Text);
        }

        // the wall maker, which the old import hands the walls of a storey to; this file has none
        class NoWalls : RealProxy
        {
            public NoWalls() : base(typeof(VelveRix.IHrbWall.ICreateManager)) { }

            public override IMessage Invoke(IMessage msg)
            {
                return new ReturnMessage(null, null, 0, null, (IMethodCallMessage)msg);
            }
        }

        // The old import gets a slab's outline and its opening from the reader, each closed by its
        // first point; at the next storey the slab becomes a plate with the opening cut out.
        [Fact]
        public void OldImportCutsTheOpeningsOfASlabOutOfItsPlate()
        {
            Beaver.MDIParent mdi = new Beaver.MDIParent(null);
            typeof(Beaver.MDIParent).GetMethod("InitNewProject", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mdi, null);
            Plugin plugin = new Plugin();
            plugin.Raltalia = new Beaver.Intern.Plugin.PluginManager(mdi);
            plugin.HRB = (VelveRix.IHrbWall.ICreateManager)new NoWalls().GetTransparentProxy();
            Type type = typeof(Plugin).Assembly.GetType("AlnoZo.IFC_Import_Old");
            object import = Activator.CreateInstance(type, plugin);
            BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
            Func<string, object[], object> call = (name, args) => type.GetMethod(name, all).Invoke(import, args);
            call("SetStorey", new object[] { "EG", 0.0 });
            call("SetSlab", new object[] { "Decke", 500.0, 20.0, 400.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 260.0, 1.0 });
            foreach (double[] p in new[] { new double[] { 0, 0 }, new double[] { 500, 0 }, new double[] { 500, 400 }, new double[] { 0, 400 }, new double[] { 0, 0 } })
                call("SetPointToSlab", new object[] { p[0], p[1], 0.0 });
            double[][] hole = { new double[] { 100, 100 }, new double[] { 200, 100 }, new double[] { 200, 150 }, new double[] { 100, 150 }, new double[] { 100, 100 } };
            for (int i = 0; i < hole.Length; i++)
                call("SetPointOpeningToSlab", new object[] { hole[i][0], hole[i][1], 0.0, i == hole.Length - 1 });

            call("SetStorey", new object[] { "OG", 280.0 });

            NCTreeStructW tree = plugin.Raltalia.getNCTreeStruct;
            int plate = tree.BOUGH_GetTreeIDArray(0, 10502, 10502).ItemVal(0);
            Assert.Equal(4, tree.PLATE_GetPolygon(plate).Count);
            PolygonW cut = tree.PLATE_GetPolygon(Assert.Single(tree.NODE_GetClientIDs(plate, int.MinValue, int.MaxValue).mArray));
            Assert.Equal(new[] { 100.0, 200, 200, 100 }, Enumerable.Range(0, cut.Count).Select(i => cut.Item(i).X));
            Assert.Equal(new[] { 100.0, 100, 150, 150 }, Enumerable.Range(0, cut.Count).Select(i => cut.Item(i).Y));
        }
    }
}
