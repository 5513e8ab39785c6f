/*
 * Tests of the list module built on small in-memory NC trees. Most tests point
 * Globals.mStandardPath at a fresh temp folder holding their own ListDefaults.xml, then restore
 * the old path and delete the folder in finally. That order matters because the path is shared
 * global state and parallel runs are switched off. Each builds storey, build-section and part
 * nodes, marks the checked nodes in a TreeView, sets a ListProjekt's info and fills a table
 * through TableManager. Grid tests instead open a list window through InList and replay edits with
 * Edit. The asserts trace lengths, areas, counts and totals back to the placed geometry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.Bases;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using BeaverLists.ListForms;
using BeaverLists.Starting;
using C1.Win.C1FlexGrid;
using MCppLink;
using VelveRix;
using Xunit;

// the lists' WinForms parts (TreeView) are not to be used from two threads at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeaverLists.Tests
{
    public class TimberListTests
    {
        // the list settings: timbers are 10101 and 10102, lengths get 5 added and are rounded up to 10
        const string Defaults = "<root><selectComps><filter a=\"10101\" b=\"10102\"/></selectComps>"
            + "<optsDlg addLen=\"5\" tol=\"10\" decs=\"2\"/></root>";

        /// <summary>
        /// Places a timber along X from (0, y, 0) to (len, y, 0) under bsec. The setters that
        /// follow take no node ID and so act on the current node, which the test expects to be the
        /// new timber. They set the machine number, WY, HZ and material C24.
        /// </summary>
        static int Timber(NCTreeStructW tree, int bsec, string name, int machine, double y, double len, double wy, double hz)
        {
            // Which node is current decides where the timber is placed.
            tree.NODE_SetAsCurrent(bsec);
            int id = tree.NODE_PlaceComponent(name, new XYZW(0, y, 0), new XYZW(len, y, 0), 0, 0, 0);
            tree.NODE_SetMachineNumber(machine);
            tree.NODE_ParameterSet("WY", wy);
            tree.NODE_ParameterSet("HZ", hz);
            tree.NODE_AttribSet("Material", "C24");
            return id;
        }

        [Fact]
        public void SawListRowsComeFromTheSelectedBuildSection()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            // The old path is saved before the try so that finally can restore it even if an
            // assert fails.
            string oldPath = Globals.mStandardPath;
            try
            {
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), Defaults, Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                // root - storey (80001) - build sections (80002) - timbers
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                // Going back to the storey before creating BA 2 makes it a sibling of BA 1, not
                // its child.
                tree.NODE_SetAsCurrent(storey);
                int other = tree.NODE_CreateLogicalClient("BA 2");
                tree.NODE_SetAsCurrent(other);
                tree.NODE_SetMachineNumber(80002);
                int r1 = Timber(tree, bsec, "Sparren", 10101, 0, 400, 10, 20);
                int r2 = Timber(tree, bsec, "Sparren", 10101, 100, 400, 10, 20);
                int p = Timber(tree, bsec, "Pfette", 10102, 200, 598, 16, 12);
                // Machine number 10500 is not in the filter, so this Latte gets no row.
                Timber(tree, bsec, "Latte", 10500, 300, 400, 4, 6);
                // This Sparren sits in BA 2, which is left unchecked in the tree view, so it gets
                // no row either.
                Timber(tree, other, "Sparren", 10101, 0, 400, 10, 20);

                // the options dialog hands on the checked storeys with their build sections
                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;
                sty.Nodes.Add("BA 2").Tag = other;

                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.carpenter, storey, bsec, -1, tv.Nodes, null, false)));
                long pos = 0;
                // pos is passed by reference and comes back as 2, the last position handed out: 1
                // for both Sparren and 2 for the Pfette.
                Timbers.TimberDataTable rows = new TableManager(proj).FillTimberSawList87New(ref pos, false, false, 0, 0);

                // Three rows: the two Sparren of BA 1 and the Pfette.
                Assert.Equal(3, rows.Rows.Count);
                Assert.Equal(2, pos);
                Timbers.TimberRow a = (Timbers.TimberRow)rows.Rows[0], b = (Timbers.TimberRow)rows.Rows[1], c = (Timbers.TimberRow)rows.Rows[2];
                Assert.Equal(new object[] { r1, "Sparren", 10101, "C24", "EG", "BA 1", 1L, 1L }, new object[] { a.TreeID, a.BtName, a.MachNo, a.Material, a.Storey, a.BuildSec, a.Pos, a.Cnt });
                // 400 + 5, rounded up to 410 cm, listed in m
                Assert.Equal(4.1, a.Length, 6);
                // Width and height come from WY 10 and HZ 20 in cm, listed in m. Vol is 4.1 × 0.1
                // × 0.2 = 0.082 m³, so it uses the cut length, not the 4 m placed.
                Assert.Equal(0.1, a.Width, 6);
                Assert.Equal(0.2, a.Height, 6);
                Assert.Equal(0.082, a.Vol, 6);
                Assert.Equal(2.5, a.Qm, 6);
                // an equal timber shares the position
                Assert.Equal(r2, b.TreeID);
                Assert.Equal(1L, b.Pos);
                // 598 + 5 -> 610; the smaller cross dimension is the width
                Assert.Equal(new object[] { p, 2L }, new object[] { c.TreeID, c.Pos });
                Assert.Equal(6.1, c.Length, 6);
                // WY is 16 and HZ is 12, so width 0.12 comes from HZ and height 0.16 from WY.
                Assert.Equal(0.12, c.Width, 6);
                Assert.Equal(0.16, c.Height, 6);
                // One pair per listed timber, and the Pfette's ID maps back to position 2.
                Assert.Equal(3, proj.ID_And_Length_Pairs.Count);
                Assert.Equal(2, proj.Get_SLI_POS_FromPartID(p));
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CutLengthAddsTheAllowanceAndRoundsUpToTheTolerance()
        {
            // 237 with allowance 2 and step 10: the gap up to 240 is 3, which holds the 2, so 240.
            // With allowance 5 the gap is too small: 237 + 5 = 242, then up to 250. With step 0 it
            // stays at 242.
            var help = new TreeHelper(new NCTreeStructW(true));
            // the gap to the next step already holds the allowance
            Assert.Equal(240, help.LengthFromAddAndTol(237, 2, 10), 6);
            // else the allowance is added first and then rounded up
            Assert.Equal(250, help.LengthFromAddAndTol(237, 5, 10), 6);
            // without a tolerance only the allowance is added
            Assert.Equal(242, help.LengthFromAddAndTol(237, 5, 0), 6);
        }

        [Fact]
        public void AuftragExportCountsBothCollarNumbersInTheAllMaterialsTotal()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            try
            {
                // collars are 10010 and 10013
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), "<root><selectComps><filter a=\"10010\" b=\"10013\"/></selectComps>"
                    + "<optsDlg addLen=\"5\" tol=\"10\" decs=\"2\"/></root>", Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                // Two Kehlbalken with the two filtered machine numbers, 400 and 300 cm long.
                Timber(tree, bsec, "Kehlbalken", 10010, 0, 400, 10, 20);
                Timber(tree, bsec, "Kehlbalken", 10013, 100, 300, 10, 20);

                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;

                var export = new ListExports.WAuf_Export();
                // The export takes the tree and the tree view's checked nodes directly, without a
                // ListProjekt.
                export.StartExport(tree, tv.Nodes, new ListExports.ProjectInfoParam(storey, bsec, -1, null, null, null, null), false, false);
                // 410 + 310 cm gives 7.2 m, expected both as running metres and as collar length,
                // so neither machine number is left out.
                ListExports.CarpenterValues values = export.CarpenterFromBSec(bsec);

                // 400 + 5 -> 410 and 300 + 5 -> 310 cm; both collars are in the all-materials total
                Assert.Equal(7.2, values.mNothing.mdLfm, 6);
                Assert.Equal(7.2, values.mNothing.mdCollarLen, 6);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }
    }

    public class ThreeDAreaListTests
    {
        /// <summary>
        /// Returns the axis-parallel rectangle from (x1, y1) to (x2, y2) at z 0 as four points in
        /// order around it.
        /// </summary>
        static PolygonW Rect(double x1, double y1, double x2, double y2)
        {
            PolygonW poly = new PolygonW();
            poly.Add(new PolyPointW(x1, y1, 0));
            poly.Add(new PolyPointW(x2, y1, 0));
            poly.Add(new PolyPointW(x2, y2, 0));
            poly.Add(new PolyPointW(x1, y2, 0));
            return poly;
        }

        // The list of the storey's build section, open with its closing question closed
        internal static void InList(NCTreeStructW tree, eListTypes type, int storey, int bsec, stringCollection filter, Action<TheList, C1FlexGrid> act)
        {
            var tv = new TreeView();
            TreeNode sty = tv.Nodes.Add("EG");
            sty.Tag = storey;
            sty.Checked = true;
            TreeNode b1 = sty.Nodes.Add("BA 1");
            b1.Tag = bsec;
            b1.Checked = true;
            var proj = new ListProjekt(tree, null, null, false);
            Assert.True(proj.SetProjInfo(new ProjInfo(proj, type, storey, bsec, -1, tv.Nodes, filter, false)));

            // The callback given IDs from the list does nothing here.
            ListMDI list = new ListMDI(proj, ids => { }, null, false);
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.Close();
                };
                t.Start();
                list.Show();
                // Single fails the test unless there is exactly one child window and one grid.
                TheList child = (TheList)list.MdiChildren.Single();
                act(child, child.MyGrids.Single());
                list.Close();
            }
        }

        // The user enters the value in the first selected row, as the grid edits it
        internal static void Edit(TheList child, C1FlexGrid grid, int r1, int r2, int col, string value)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            grid.Select(r1, col, r2, col);
            typeof(TheList).GetMethod("mC1FlexGrid_BeforeEdit", flags).Invoke(child, new object[] { grid, new RowColEventArgs(r1, col) });
            grid[r1, col] = value;
            typeof(TheList).GetMethod("mC1FlexGrid_AfterEdit", flags).Invoke(child, new object[] { grid, new RowColEventArgs(r1, col) });
        }

        [Fact]
        public void NetAreaIsTheGrossAreaLessThePartOfTheOpeningOnThePlate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            try
            {
                // the area list takes the plates 83010
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"),
                    "<root><selectArea><filter a=\"83010\"/></selectArea></root>", Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                // storey - build section - plate 500 x 200 cm - an opening (80451) reaching 50 cm over its edge
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetMachineNumber(80001);
                tree.NODE_SetAsCurrent(storey);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetMachineNumber(80002);
                tree.NODE_SetAsCurrent(bsec);
                // 500 × 200 cm is the 10 m² gross area.
                int plate = tree.PLATE_Create("Platte", Rect(0, 0, 500, 200), 83010, 2, null);
                // With the plate current, the opening is created as its child.
                tree.NODE_SetAsCurrent(plate);
                // The opening spans x 450 to 550; only 450 to 500 lies on the plate, so 50 × 100
                // cm = 0.5 m² is subtracted.
                tree.PLATE_Create("Fenster", Rect(450, 50, 550, 150), 80451, 0, null);

                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;

                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.threeDArea, storey, bsec, -1, tv.Nodes, new stringCollection(), false)));
                var rows = (Timbers.ThreeDAreaDataTable)new TableManager(proj).FillThreeDAreaParts();

                Assert.Equal(1, rows.Rows.Count);
                var row = (Timbers.ThreeDAreaRow)rows.Rows[0];
                Assert.Equal(plate, row.TreeID);
                Assert.Equal(1, row.ApertureCnt);
                // 10 m² gross less the 50 x 100 cm on the plate
                Assert.Equal(10, row.AreaBrutto, 6);
                Assert.Equal(0.5, row.ApertureQm, 6);
                Assert.Equal(9.5, row.AreaNetto, 6);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AnOpeningFoundBelowThePlateIsCountedOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            try
            {
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"),
                    "<root><selectArea><filter a=\"83010\"/></selectArea></root>", Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                // the opening (80230) is no direct opening client, so the search below the plate finds it
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetMachineNumber(80001);
                tree.NODE_SetAsCurrent(storey);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetMachineNumber(80002);
                tree.NODE_SetAsCurrent(bsec);
                int plate = tree.PLATE_Create("Platte", Rect(0, 0, 500, 200), 83010, 2, null);
                tree.NODE_SetAsCurrent(plate);
                // Same rectangle as in the previous test; only the machine number differs, so the
                // opening is found by the search below the plate.
                tree.PLATE_Create("Aussparung", Rect(450, 50, 550, 150), 80230, 0, null);

                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;

                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.threeDArea, storey, bsec, -1, tv.Nodes, new stringCollection(), false)));
                // Found twice, the opening would give a count of 2 and 1.0 m², leaving 9.0 net.
                var row = (Timbers.ThreeDAreaRow)new TableManager(proj).FillThreeDAreaParts().Rows[0];

                // without drill holes the search on the parent plate does not find it a second time
                Assert.Equal(1, row.ApertureCnt);
                Assert.Equal(0.5, row.ApertureQm, 6);
                Assert.Equal(9.5, row.AreaNetto, 6);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        // A 3D area list of two plates, 10 m² and 3 m², both "+": a sign set on the selected rows
        // moves each row's area in the total once, from that row's own sign before the edit.
        [Fact]
        public void SignSetOnSeveralRowsCountsEachRowOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            // The shipped defaults keep their column layout, with only that filter element swapped
            // for one that selects machine 83010.
            File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), File.ReadAllText(ListDefaultsTests.Shipped + "XmlFiles/ListDefaults.xml")
                .Replace("<filter flt1=\"10127\" flt2=\"10128\" flt3=\"10129\" flt4=\"10204\" />", "<filter a=\"83010\" />"), Encoding.Unicode);
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetMachineNumber(80001);
                tree.NODE_SetAsCurrent(storey);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetMachineNumber(80002);
                tree.NODE_SetAsCurrent(bsec);
                // bsec is made current again before each plate so both land directly under it: 10
                // m² and 3 m².
                tree.PLATE_Create("Platte", Rect(0, 0, 500, 200), 83010, 2, null);
                tree.NODE_SetAsCurrent(bsec);
                tree.PLATE_Create("Platte", Rect(0, 0, 300, 100), 83010, 2, null);
                InList(tree, eListTypes.threeDArea, storey, bsec, new stringCollection(), (child, grid) =>
                {
                    // The edits below take the row after first to be the second plate's row.
                    int first = Enumerable.Range(0, grid.Rows.Count).First(r => (string)grid[r, "Sign"] == "+");
                    // The row captioned Total: holds the signed sum in NETFL.
                    int total = Enumerable.Range(0, grid.Rows.Count).First(r => grid.Rows[r].Caption == "Total:");
                    int sign = grid.Cols["Sign"].Index;
                    Action<int, int, string> edit = (r1, r2, value) => Edit(child, grid, r1, r2, sign, value);
                    // 10 + 3 = 13 with both signs +.
                    Assert.Equal(13, Convert.ToDouble(grid[total, "NETFL"]), 6);

                    // Both rows to "-": each area is flipped once, -10 - 3 = -13.
                    edit(first, first + 1, "-");
                    Assert.Equal(new object[] { "-", "-" }, new[] { grid[first, sign], grid[first + 1, sign] });
                    Assert.Equal(-13, Convert.ToDouble(grid[total, "NETFL"]), 6);

                    // the second row alone back to "+", then both: only the first one changes
                    edit(first + 1, first + 1, "+");
                    // Only the second row changes: -13 + 2 × 3 = -7.
                    Assert.Equal(-7, Convert.ToDouble(grid[total, "NETFL"]), 6);
                    // Only the first row was "-": -7 + 2 × 10 = 13. The second, already "+", is
                    // not counted again.
                    edit(first, first + 1, "+");
                    Assert.Equal(13, Convert.ToDouble(grid[total, "NETFL"]), 6);
                    // The row below the total reads 13 as well.
                    Assert.Equal(13, Convert.ToDouble(grid[total + 1, "NETFL"]), 6);
                });
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }
    }

    public class FittingsListTests
    {
        // storey - build section - fittings (80605) "Winkel" on layer 101, "Winkel" on 102 and
        // "Anker" on 103, none with a material; the checked tree nodes are the build section or,
        // in layer mode, the layers named
        static Timbers.FittingsDataTable Fittings(int[] layers, out int bsec, out int[] ids)
        {
            // The table is filled inside the try, so finally restores the path and deletes the
            // folder only after the list is built.
            string dir = Path.Combine(Path.GetTempPath(), "blf" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            try
            {
                // An empty root gives the list no filter or options from the file.
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), "<root/>", Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                string[] names = { "Winkel", "Winkel", "Anker" };
                ids = new int[3];
                // bsec is made current each round because creating and numbering the previous
                // fitting left that fitting current. The layers run 101, 102, 103.
                for (int i = 0; i < 3; i++)
                {
                    tree.NODE_SetAsCurrent(bsec);
                    ids[i] = tree.NODE_CreateLogicalClient(names[i]);
                    tree.NODE_SetAsCurrent(ids[i]);
                    tree.NODE_SetMachineNumber(80605);
                    tree.NODE_SetLayerNumber(101 + i);
                }

                var tv = new TreeView();
                // A null layers argument selects build-section mode. Otherwise there is one
                // checked top-level node per layer, with the layer number as its Tag.
                if (layers == null)
                {
                    TreeNode sty = tv.Nodes.Add("EG");
                    sty.Tag = storey;
                    sty.Checked = true;
                    TreeNode b1 = sty.Nodes.Add("BA 1");
                    b1.Tag = bsec;
                    b1.Checked = true;
                }
                else
                    foreach (int layer in layers)
                    {
                        TreeNode lay = tv.Nodes.Add("Layer " + layer);
                        lay.Tag = layer;
                        lay.Checked = true;
                    }

                var proj = new ListProjekt(tree, null, null, false);
                var info = new ProjInfo(proj, eListTypes.fittings, storey, bsec, -1, tv.Nodes, null, false);
                // The layer flag is set on the info before SetProjInfo reads it.
                info.mbLayer = layers != null;
                Assert.True(proj.SetProjInfo(info));
                return new TableManager(proj).FillFittingsParts87();
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        // equal fittings of a build section share a row and are counted
        [Fact]
        public void EqualFittingsAreCountedAndOthersListed()
        {
            int bsec;
            int[] ids;
            Timbers.FittingsDataTable rows = Fittings(null, out bsec, out ids);

            // The two Winkel share one row with Cnt 2 and the first Winkel's ID, while the Anker
            // stands alone. Material is empty since none was set.
            Assert.Equal(2, rows.Rows.Count);
            Timbers.FittingsRow a = (Timbers.FittingsRow)rows.Rows[0], b = (Timbers.FittingsRow)rows.Rows[1];
            Assert.Equal(new object[] { ids[0], "Winkel", 2L, "", bsec, "BA 1" }, new object[] { a.TreeID, a.Name, a.Cnt, a.Material, a.BSecID, a.BuildSec });
            Assert.Equal(new object[] { ids[2], "Anker", 1L }, new object[] { b.TreeID, b.Name, b.Cnt });
        }

        // in layer mode the fittings of the checked layers are listed under their build section
        [Fact]
        public void LayerModeListsTheFittingsOfTheCheckedLayers()
        {
            int bsec;
            int[] ids;
            Timbers.FittingsDataTable rows = Fittings(new[] { 101, 103 }, out bsec, out ids);

            // Layers 101 and 103 hold the first Winkel and the Anker. The second Winkel on 102 is
            // unchecked, so Winkel counts 1.
            Assert.Equal(2, rows.Rows.Count);
            Timbers.FittingsRow a = (Timbers.FittingsRow)rows.Rows[0], b = (Timbers.FittingsRow)rows.Rows[1];
            Assert.Equal(new object[] { ids[0], "Winkel", 1L, bsec, "BA 1" }, new object[] { a.TreeID, a.Name, a.Cnt, a.BSecID, a.BuildSec });
            Assert.Equal(new object[] { ids[2], "Anker", 1L }, new object[] { b.TreeID, b.Name, b.Cnt });
        }

        // A fittings list (the shipped defaults give it no columns, so a layout is added) of the
        // build section's "Winkel" 2 and "Anker" 1: a fitting given another name moves its value
        // to the one total line of that name.
        [Fact]
        public void RenamedFittingIsTotalledOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blf" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            // A fittings block with captions, widths, visibility and empty units for six columns
            // is inserted before the winsDoors element of the shipped defaults.
            File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), File.ReadAllText(ListDefaultsTests.Shipped + "XmlFiles/ListDefaults.xml").Replace("<winsDoors>",
                "<fittings><caps Description=\"Description\" Size=\"Size\" Material=\"Material\" OtherSpecifictn=\"OtherSpecifictn\" Value=\"Value\" Unit=\"Unit\"/>"
                + "<width Description=\"120\" Size=\"60\" Material=\"60\" OtherSpecifictn=\"60\" Value=\"60\" Unit=\"60\"/><visi Description=\"1\" Size=\"1\" Material=\"1\" OtherSpecifictn=\"1\" Value=\"1\" Unit=\"1\"/>"
                + "<units Description=\"\" Size=\"\" Material=\"\" OtherSpecifictn=\"\" Value=\"\" Unit=\"\"/></fittings><winsDoors>"), Encoding.Unicode);
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                // These fittings get no layer number.
                foreach (string name in new[] { "Winkel", "Winkel", "Anker" })
                {
                    tree.NODE_SetAsCurrent(bsec);
                    tree.NODE_SetAsCurrent(tree.NODE_CreateLogicalClient(name));
                    tree.NODE_SetMachineNumber(80605);
                }
                ThreeDAreaListTests.InList(tree, eListTypes.fittings, storey, bsec, null, (child, grid) =>
                {
                    // Rows are found by their Description text, so a rename changes which row
                    // later lookups hit.
                    int desc = grid.Cols["Description"].Index;
                    // the fitting's row takes the name
                    Action<string, string> rename = (name, to) =>
                    {
                        int r = Enumerable.Range(0, grid.Rows.Count).First(i => (string)grid[i, desc] == name);
                        ThreeDAreaListTests.Edit(child, grid, r, r, desc, to);
                    };
                    // the total lines, from "Total:" on
                    Func<object[]> totals = () => Enumerable.Range(0, grid.Rows.Count).SkipWhile(r => grid.Rows[r].Caption != "Total:").Where(r => grid[r, "Value"] != null)
                        .Select(r => grid.Rows[r].Caption + grid[r, desc] + " " + grid[r, "Value"]).ToArray();
                    // totals skips to the Total: row and keeps rows with a Value. Only the first
                    // total row carries the caption, so the first entry starts with "Total:".
                    Assert.Equal(new object[] { "Total:Winkel 2", "Anker 1" }, totals());

                    // a name that no total line holds yet: the old line takes it
                    rename("Anker", "Schraube");
                    // The Anker line becomes Schraube 1 in place.
                    Assert.Equal(new object[] { "Total:Winkel 2", "Schraube 1" }, totals());

                    // a name that a later total line holds: the old line goes, that one takes it
                    rename("Winkel", "Schraube");
                    // Winkel's 2 joins Schraube's 1 on one line of 3, and the Winkel line goes.
                    Assert.Equal(new object[] { "Total:Schraube 3" }, totals());
                });
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }
    }

    public class CoverListTests
    {
        // a ceiling's data of a kind the program does not store
        [Serializable]
        class OtherCeiling : IBeamCeiling
        {
            /// <summary>
            /// The layers are copied over from the real ceiling, so the stored data differs from it
            /// only in its type.
            /// </summary>
            public List<ILayerParams> List { get; } = new List<ILayerParams>();
            public List<VecXY> Points { get; } = new List<VecXY>();
        }

        /// <summary>
        /// Serializes the object with BinaryFormatter and Base64-encodes the bytes, the string form
        /// put on the ceiling node here.
        /// </summary>
        static string Stored(object data)
        {
            using (MemoryStream mem = new MemoryStream())
            {
                new BinaryFormatter().Serialize(mem, data);
                return Convert.ToBase64String(mem.ToArray());
            }
        }

        [Fact]
        public void LayerMaterialIsReadFromTheCeilingsDataOfItsOwnKindOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), "blt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            string oldPath = Globals.mStandardPath;
            try
            {
                File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), "<root/>", Encoding.Unicode);
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;

                // storey - build section - ceiling (80240) with the beam ceiling dialog's data - its first layer (90000)
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetMachineNumber(80001);
                tree.NODE_SetAsCurrent(storey);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetMachineNumber(80002);
                tree.NODE_SetAsCurrent(bsec);
                int cover = tree.NODE_CreateLogicalClient("Decke");
                tree.NODE_SetMachineNumber(80240);
                tree.NODE_SetAsCurrent(cover);
                // The beam is placed under the ceiling node and numbered 90000, the first layer of
                // the ceiling.
                tree.NODE_PlaceComponent("Balken (1)", new XYZW(0, 0, 0), new XYZW(400, 0, 0), 0, 0, 0);
                tree.NODE_SetMachineNumber(90000);

                PolygonW poly = new PolygonW();
                poly.Add(new PolyPointW(0, 0, 0));
                poly.Add(new PolyPointW(400, 0, 0));
                poly.Add(new PolyPointW(400, 300, 0));
                // The ceiling's one layer carries the material KVH, which the row is expected to
                // show.
                var ceiling = new Beaver.Intern.Plugin.BeamCeiling(poly);
                ceiling.List.Add(new Beaver.Intern.Plugin.LayerParams { MatName = "KVH" });
                tree.NODE_SetAsCurrent(cover);
                // The serialized ceiling is stored on the ceiling node under the attribute data.
                tree.NODE_AttribSet("data", Stored(ceiling));

                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;

                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.coverList, storey, bsec, -1, tv.Nodes, new stringCollection(), false)));
                var rows = (Timbers.CoverListDataTable)new TableManager(proj).FillCoverList();
                Assert.Equal(1, rows.Rows.Count);
                Assert.Equal("KVH", ((Timbers.CoverListRow)rows.Rows[0]).Material);

                // the same layers in data of another kind are not read, as with damaged data
                OtherCeiling other = new OtherCeiling();
                other.List.AddRange(ceiling.List);
                tree.NODE_SetAsCurrent(cover);
                tree.NODE_AttribSet("data", Stored(other));
                // With data of the other type, FillCoverList gives null rather than a table.
                Assert.Null(new TableManager(proj).FillCoverList());
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        // the material summary of a cover list totals each column under its own name
        [Fact]
        public void MaterialSummaryKeepsEachColumnApart()
        {
            // One OSB row with a different number in each summed column, so a total drawn from the
            // wrong column would show.
            var table = new Timbers.CoverListDataTable();
            Timbers.CoverListRow row = table.NewCoverListRow();
            row.StryID = 1;
            row.BSecID = 2;
            row.Material = "OSB";
            row.BRTFL = 12;
            row.NETFL = 10;
            row.Apert = 2;
            row.Circumf = 14;
            row.InsulAreaShort = 9;
            row.InsulVolShort = 1.5;
            table.AddCoverListRow(row);

            ISummarizer sum = CarpentersSummarizer.getMaterialSummarizer(table, 2);

            // With a single row, each total equals that row's value in the same column.
            Assert.Equal(new[] { 12, 10, 2, 14, 9, 1.5 }, new[] { sum.getValue("BRTFL", "OSB"), sum.getValue("NETFL", "OSB"), sum.getValue("Apert", "OSB"),
                sum.getValue("Circumf", "OSB"), sum.getValue("InsulAreaShort", "OSB"), sum.getValue("InsulVolShort", "OSB") });
        }
    }
}
