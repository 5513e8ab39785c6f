/*
 * Opens the main window on the program's bin folder, closing any modal dialog that start-up
 * raises, and checks that the macro plug-in was loaded, set both macro loaders and added its
 * import entry. It then saves a one-node macro into a temporary group folder, loads that folder
 * through the tree loader and reads the file back through the macro reader. A path with no file
 * behind it gives null.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class MacroPluginTests
    {
        // PluginManager loads the macro plug-in from Standard\PlugIn (MakroInterface.dll, its class
        // MakroInterface.Plugin); the plug-in gives the host its macro loaders, which read the macro
        // library (groups and .vma files) into a tree view and a macro file into a project tree, and
        // hangs the macro administration and import into the menus
        [Fact]
        public void MacroPlugInSetsTheHostsMacroLoaders()
        {
            MDIParent mdi = new MDIParent(null);
            // Five levels up from the test output folder; the trailing backslash is needed because
            // the standard path is built by appending to it.
            Globals.mProgramPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin")) + "\\";
            Globals.mStandardPath = Globals.mProgramPath + "Standard\\";
            Timer t = new Timer { Interval = 500 };
            // Closes every modal form at each tick, so a dialog raised during Show cannot block
            // the test; ToList copies the list before closing changes OpenForms.
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            t.Stop();

            Assert.Contains(mdi.PlugInMan.mIpi, p => p != null && p.GetType().FullName == "MakroInterface.Plugin");
            Assert.NotNull(mdi.PlugInMan.GetMakroTree);
            Assert.NotNull(mdi.PlugInMan.LoadADVTree);
            Assert.Contains(mdi.menuItemImport.SubItems.Cast<BaseItem>(), i => i.Name == "menuItemImpBautImport");

            // A Guid in the name keeps parallel or repeated runs apart.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "makro" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "Fenster"));
            NCTreeStructW makro = new NCTreeStructW();
            makro.NODE_SetAsCurrent(makro.NODE_CreateLogicalClient(0, "Gaube", new Matrix43W()));
            // This machine number is checked again once the file is read back, to show the round
            // trip kept it.
            makro.NODE_SetMachineNumber(80260);
            string file = Path.Combine(dir, "Fenster", "Gaube.vma");
            Assert.True(makro.SaveAsXML(file));

            Node root = new Node("Bauteile");
            mdi.PlugInMan.LoadADVTree(new DirectoryInfo(dir), root);
            Node group = root.Nodes.Cast<Node>().Single();
            Assert.Equal(new object[] { "Fenster", "D" }, new[] { group.Text, group.Tag });
            Assert.Equal(file, group.Nodes.Cast<Node>().Single().Name);

            NCTreeStructW read = mdi.PlugInMan.GetMakroTree(file);
            // Looks up the node by the same machine number in the tree read from disk.
            Assert.Equal(80260, read.NODE_GetMachineNumber(read.BOUGH_GetTreeIDArray(0, 80260, 80260).ItemVal(0)));
            Assert.Null(mdi.PlugInMan.GetMakroTree(Path.Combine(dir, "fehlt.vma")));
            Directory.Delete(dir, true);
            mdi.Close();
        }
    }
}
