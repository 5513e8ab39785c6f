using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    }
}
