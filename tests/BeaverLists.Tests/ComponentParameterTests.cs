/*
 * Builds a throwaway standard folder holding a ListDefaults.xml and points Globals.mStandardPath
 * at it. It then places one timber in a fresh tree under a storey and a building section, and
 * mirrors that hierarchy in a checked TreeView. The carpenter's timber list is filled through
 * ListProjekt and TableManager, and the first row's length, width, height and volume are compared
 * with the placed geometry. The finally block restores the global path and deletes the folder,
 * because mStandardPath is static state that other code reads as well.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.Bases;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using BeaverLists.Starting;
using MCppLink;
using Xunit;

namespace BeaverLists.Tests
{
    public class ComponentParameterTests
    {
        // job 1: a timber placed as the program places it (length from its points, width and
        // height given to NODE_PlaceComponent) is listed with its width, height and volume
        [Fact]
        public void PlacedTimberIsListedWithItsCrossSection()
        {
            // A new Guid in the folder name keeps repeated or parallel runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "bcp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            try
            {
                // The file is written as UTF-16 (Encoding.Unicode). Its filter values are the
                // machine number the timber gets below.
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"),
                    "<root><selectComps><filter a=\"10101\" b=\"10101\"/></selectComps><optsDlg addLen=\"0\" tol=\"0\" decs=\"2\"/></root>", Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                // The tree is built by moving the current node: each created client becomes
                // current, and the next call works on it.
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                // The points (0,0,0) and (400,0,0) give a length of 400, and width 10 and height
                // 20 are passed in directly. NODE_SetMachineNumber and NODE_AttribSet on the next
                // lines then act on this timber.
                int timber = tree.NODE_PlaceComponent("Sparren", new XYZW(0, 0, 0), new XYZW(400, 0, 0), 0, 10, 20);
                tree.NODE_SetMachineNumber(10101);
                tree.NODE_AttribSet("Material", "C24");

                // Each TreeNode's Tag carries the tree id of its node. The Checked flags mark the
                // storey and the section as part of the list.
                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;

                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.carpenter, storey, bsec, -1, tv.Nodes, null, false)));
                long pos = 0;
                // pos starts at 0 and is passed by ref, so the fill can move it on.
                Timbers.TimberRow row = (Timbers.TimberRow)new TableManager(proj).FillTimberSawList87New(ref pos, false, false, 0, 0).Rows[0];
                Assert.Equal(timber, row.TreeID);
                // Listed sizes are a hundredth of the model values: 400 → 4.0, 10 → 0.1, 20 → 0.2.
                // The volume is 4.0 × 0.1 × 0.2 = 0.08.
                Assert.Equal(4.0, row.Length, 6);
                Assert.Equal(0.1, row.Width, 6);
                Assert.Equal(0.2, row.Height, 6);
                Assert.Equal(0.08, row.Vol, 6);
                // the tree's own readers take the same values under the kernel's short names
                Assert.Equal(20, tree.NODE_ParameterGet(timber, "H").dVal, 6);
            }
            finally
            {
                // Restoring the path comes before the delete, so the global never points at a
                // removed folder.
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }
    }
}
