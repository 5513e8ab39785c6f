using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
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
    }
}
