/*
 * Each fact points the process-wide Globals.mStandardPath at the shipped standard folder, or at a
 * temporary folder holding a copy of its ListDefaults.xml, and saves and restores the old value
 * around the test. It then builds a small node tree of storey, build section and timbers or tiles,
 * and binds it to a ListProjekt through a TreeView of checked nodes tagged with the tree ids. With
 * that project it drives the list code: the default columns, the timber table, the options and
 * sorting dialogs, the list window's grid and Excel export, the area arithmetic of the new-line
 * dialog, and removing and inserting roof tile lines. Modal dialogs block the test thread, so a
 * WinForms timer ticking every 200 ms answers or closes them from inside their message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.Bases;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using BeaverLists.ListForms;
using BeaverLists.ListForms.GenerellDialogs;
using BeaverLists.Starting;
using C1.Win.C1FlexGrid;
using MCppLink;
using Xunit;

namespace BeaverLists.Tests
{
    /// <summary>
    /// The class keeps no state of its own apart from the Shipped path, so every fact builds its
    /// own tree and project and restores the shared standard path in its finally block.
    /// </summary>
    public class ListDefaultsTests
    {
        // the standard folder that the build fills beside the program: bin/Standard/ at the root
        internal static readonly string Shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard")) + "/";

        /// <summary>
        /// Places a 400-long component along x at height y under the build section and returns its
        /// node id. The 8 and 16 set here come back as the grid's Width 8.0 and Hight 16.0, and the
        /// 400 comes back as the Length 4.1 m the later asserts expect.
        /// </summary>
        static int Timber(NCTreeStructW tree, int bsec, string name, int machine, double y)
        {
            // The build section must be current before placement, because the placement call takes
            // no parent id.
            tree.NODE_SetAsCurrent(bsec);
            // The machine number, parameters and material follow immediately, before any other
            // node is made current, since those setters also take no node id.
            int id = tree.NODE_PlaceComponent(name, new XYZW(0, y, 0), new XYZW(400, y, 0), 0, 0, 0);
            tree.NODE_SetMachineNumber(machine);
            tree.NODE_ParameterSet("WY", 8);
            tree.NODE_ParameterSet("HZ", 16);
            tree.NODE_AttribSet("Material", "C24");
            return id;
        }

        // storey (80001) - build section (80002) - a rafter, a purlin and, with room, a part of no
        // timber type; the carpenter list on both, checked as the options dialog hands them on
        static ListProjekt Carpenter(bool room, out int rafter, out int purlin)
        {
            // Node 0 is made current so the storey is created at the top of the tree. Each later
            // logical client is created under the node made current just before it.
            var tree = new NCTreeStructW(true);
            tree.NODE_SetAsCurrent(0);
            int storey = tree.NODE_CreateLogicalClient("EG");
            tree.NODE_SetAsCurrent(storey);
            tree.NODE_SetMachineNumber(80001);
            int bsec = tree.NODE_CreateLogicalClient("BA 1");
            tree.NODE_SetAsCurrent(bsec);
            tree.NODE_SetMachineNumber(80002);
            // Rafter and purlin are placed in this order at y 0 and 100, and their ids go out so
            // the tests can check that the table rows keep this order.
            rafter = Timber(tree, bsec, "Sparren", 10006, 0);
            purlin = Timber(tree, bsec, "Pfette", 10008, 100);
            // The room part is made only for the first fact, and its id is discarded. That fact
            // still expects two rows, so the selection filter leaves out machine number 10504.
            if (room)
                Timber(tree, bsec, "Raum", 10504, 200);

            // The TreeView stands in for the selection tree. Its node Tags hold the tree ids and
            // its check marks mark the storey and build section as chosen, and ProjInfo receives
            // tv.Nodes.
            var tv = new TreeView();
            TreeNode sty = tv.Nodes.Add("EG");
            sty.Tag = storey;
            sty.Checked = true;
            TreeNode b1 = sty.Nodes.Add("BA 1");
            b1.Tag = bsec;
            b1.Checked = true;

            var proj = new ListProjekt(tree, null, null, false);
            // SetProjInfo reports success as a bool. Asserting it stops a broken setup here rather
            // than at a later, less telling assert.
            Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.carpenter, storey, bsec, -1, tv.Nodes, null, false)));
            return proj;
        }

        // the shipped list defaults: the timber list finds its columns, and its rows are the
        // timber types of the selection filter, cut to the options' allowance and tolerance
        [Fact]
        public void TimberListTakesItsColumnsAndTypesFromTheShippedDefaults()
        {
            // The old path is kept so the finally block can put it back, even when an assert
            // throws.
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = Shipped;

                int rafter, purlin;
                ListProjekt proj = Carpenter(true, out rafter, out purlin);

                // every column the timber list fills has its caption, width, visibility and unit
                var lpdo = new ListPrintingDefaultsObject(eListTypes.carpenter, proj.ProjDefaults.XmlMan);
                Assert.True(lpdo.AllCollectionsFilled);
                stringCollection keys = proj.ProjDefaults.XmlMan.GetColIndexerFromXmlByListType(eListTypes.carpenter);
                // Every name in ListTimberColumnsIndex must be a key, and the assert message names
                // the one that is missing.
                foreach (string col in Enum.GetNames(typeof(ListTimberColumnsIndex)))
                    Assert.True(keys.Contains(col), col);
                Assert.True(keys.Contains("PosNum"));

                // pos is passed by reference and starts at 0. The table comes back holding two
                // rows, one each for the rafter and the purlin.
                long pos = 0;
                Timbers.TimberDataTable rows = new TableManager(proj).FillTimberSawList87New(ref pos, false, false, 0, 0);
                Assert.Equal(2, rows.Rows.Count);
                // The cast to TimberRow holds because the filled table is a typed
                // Timbers.TimberDataTable.
                Timbers.TimberRow a = (Timbers.TimberRow)rows.Rows[0], b = (Timbers.TimberRow)rows.Rows[1];
                Assert.Equal(new[] { rafter, purlin }, new[] { a.TreeID, b.TreeID });
                // 400 + 5, rounded up to 410 cm
                Assert.Equal(4.1, a.Length, 6);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
            }
        }

        // The options dialog's OK reads the picture column of each list's shipped defaults and
        // then sets the project's measure system from its box.
        [Fact]
        public void OptionsOkSetsTheMeasureSystem()
        {
            // The GUID in "N" form gives each run its own folder. Only ListDefaults.xml is copied,
            // so anything the dialog writes under the standard path lands in this throwaway copy.
            string dir = Path.Combine(Path.GetTempPath(), "bmo" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            File.Copy(Shipped + "XmlFiles/ListDefaults.xml", Path.Combine(dir, "XmlFiles", "ListDefaults.xml"));
            string oldPath = Globals.mStandardPath;
            try
            {
                // The trailing separator keeps the folder usable by code that appends file paths
                // to the standard path the way it does to Shipped.
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                int rafter, purlin;
                ListProjekt proj = Carpenter(false, out rafter, out purlin);
                var dlg = new OptionsDlg(proj, -1, -1, -1);
                // Timer resolves to System.Windows.Forms.Timer here. Its Tick runs on the UI
                // thread inside ShowDialog's modal loop, which is what lets the handler touch the
                // dialog's controls while ShowDialog has not returned.
                using (Timer t = new Timer { Interval = 200 })
                {
                    // the message that no list is licensed is closed; the dialog gets imperial and OK
                    t.Tick += (s, e) =>
                    {
                        // The open forms are copied with ToList before any is closed, because
                        // closing a form changes Application.OpenForms while it is being
                        // enumerated.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != dlg).ToList())
                            f.Close();
                        // The box is set only once the options dialog is the last modal form left.
                        // The item is picked by the project's own string for "imperial", so it
                        // matches the text the box holds.
                        if (dlg.Visible && Application.OpenForms.Cast<Form>().Count(f => f.Modal) == 1)
                        {
                            ((ComboBox)dlg.Controls.Find("cmbBoxMeasureKind", true).Single()).SelectedItem = proj.StringMan.FindStringByKey("imperial");
                            ((Button)dlg.Controls.Find("btnOK", true).Single()).PerformClick();
                        }
                    };
                    t.Start();
                    // ShowDialog returns only after the tick handler has clicked OK, or it waits
                    // forever if the dialog never becomes the only modal form.
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                }
                // The measure system is read from the project after the dialog has closed, so this
                // checks what OK stored rather than what the box showed.
                Assert.Equal(eMeasureSystem.imperial, proj.mMeasureSystem);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                // The copied defaults folder is removed recursively, including whatever the dialog
                // wrote into it.
                Directory.Delete(dir, true);
            }
        }

        // The sorting options of the carpenter list, whose stored sort is Remark alone: Length
        // and then Width checked, Width moved up past Length takes its place in the order, the
        // order numbers stay beside their boxes, and OK stores the new order.
        [Fact]
        public void SortColumnMovedUpTakesThePlaceAbove()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bso" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            File.Copy(Shipped + "XmlFiles/ListDefaults.xml", Path.Combine(dir, "XmlFiles", "ListDefaults.xml"));
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                int rafter, purlin;
                ListProjekt proj = Carpenter(false, out rafter, out purlin);
                using (var dlg = new SortingOptsDlg(proj))
                {
                    // Show, not ShowDialog, keeps the test running and creates the controls, so
                    // their Top positions can be compared.
                    dlg.Show();
                    Control checks = dlg.Controls.Find("grpBoxChecks", true).Single();
                    Control order = dlg.Controls.Find("grpBoxOrder", true).Single();
                    // Controls["Length"] looks a check box up by control name within the checks
                    // group.
                    CheckBox length = (CheckBox)checks.Controls["Length"], width = (CheckBox)checks.Controls["Width"];
                    // A box's order label is the control at the same index in the order group, so
                    // the pair stays linked by index, not by position.
                    Func<CheckBox, Control> label = box => order.Controls[checks.Controls.IndexOf(box)];
                    // Length's position is kept so the assert after the move can show that Width
                    // took its place.
                    int lengthY = length.Top;
                    length.Checked = true;
                    width.Checked = true;
                    // The numbers are 2 and 3 because the stored Remark already holds place 1.
                    Assert.Equal(new[] { "2", "3" }, new[] { label(length).Text, label(width).Text });

                    ((Button)dlg.Controls.Find("btnUp", true).Single()).PerformClick();
                    // Width now stands where Length stood. Both labels moved with their boxes, and
                    // the numbers still run 2 then 3 in their new order.
                    Assert.Equal(lengthY, width.Top);
                    Assert.Equal(new[] { width.Top, length.Top }, new[] { label(width).Top, label(length).Top });
                    Assert.Equal(new[] { "2", "3" }, new[] { label(width).Text, label(length).Text });

                    ((Button)dlg.Controls.Find("btnOK", true).Single()).PerformClick();
                }
                // A fresh SortOption reads the stored order after the dialog has been disposed.
                // getSortName is called for each index from 0 to getCountSortNames() - 1.
                SortOption stored = new SortOption(proj, eListTypes.carpenter);
                Assert.Equal(new[] { "Remark", "Width", "Length" }, Enumerable.Range(0, stored.getCountSortNames()).Select(stored.getSortName).ToArray());
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A depth-first search of the menu tree by exact text. Each item is tested before its own
        /// submenus, the first match wins, and null comes back when nothing matches. MenuItem is
        /// itself a Menu, which is what makes the recursion possible.
        /// </summary>
        static MenuItem Find(Menu menu, string text)
        {
            foreach (MenuItem item in menu.MenuItems)
            {
                MenuItem found = item.Text == text ? item : Find(item, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        // The carpenter list as the list starter opens it after its options (the licence decides
        // only which list types the options offer): its grid holds a row a timber, and its Excel
        // export, an .xlsx where the save dialog points without Excel, holds the same rows.
        [Fact]
        public void CarpenterListShowsTheTimbersAndExportsThemToExcel()
        {
            string oldPath = Globals.mStandardPath;
            // The temporary .xlsx path is fixed in advance so the tick handler can type it into
            // the save dialog and the test can read the file afterwards.
            string file = Path.Combine(Path.GetTempPath(), "cl" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                Globals.mStandardPath = Shipped;
                int rafter, purlin;
                ListProjekt proj = Carpenter(false, out rafter, out purlin);

                // the program hands in its highlighting of the listed timbers
                ListMDI list = new ListMDI(proj, ids => { }, null, false);
                using (Timer t = new Timer { Interval = 200 })
                {
                    // the save dialog gets the file's name in its second box; the closing question: No;
                    // anything else is closed
                    t.Tick += (s, e) =>
                    {
                        // Each open modal form is handled in turn. If a form has a second box of
                        // exactly type ComboBox, the file path goes into it; the exact type test
                        // leaves out derived combo types.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            ComboBox name = f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).Skip(1).FirstOrDefault();
                            if (name != null)
                                name.Text = file;
                            // A btnCancel found anywhere in the form comes before a top-level
                            // button captioned Save, because Concat puts it first and
                            // FirstOrDefault takes it. A form with neither button is closed.
                            Button answer = f.Controls.Find("btnCancel", true).Concat(f.Controls.OfType<Button>().Where(b => b.Text == "Save")).OfType<Button>().FirstOrDefault();
                            if (answer != null)
                                answer.PerformClick();
                            else
                                f.Close();
                        }
                    };
                    t.Start();
                    list.Show();
                    // Single throws unless the window has exactly one MDI child, a BaseList with
                    // exactly one grid.
                    C1FlexGrid grid = ((BaseList)list.MdiChildren.Single()).MyGrids.Single();
                    // Data rows run from Rows.Fixed to the last row, and rows with no PartName are
                    // skipped, so only timber lines are compared.
                    var rows = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Where(r => grid[r, "PartName"] != null)
                        .Select(r => new object[] { grid[r, "PartName"], grid[r, "Length"], grid[r, "Width"], grid[r, "Hight"] }).ToList();
                    // 400 + 5 cm rounded up to 4.1 m, the cross-section in cm
                    Assert.Equal(new[] { new object[] { "Sparren", 4.1, 8.0, 16.0 }, new object[] { "Pfette", 4.1, 8.0, 16.0 } }, rows);

                    // The Excel menu item opens the save dialog, which the timer fills in. Closing
                    // the window then raises the closing question, which the timer also answers.
                    Find(list.Menu, "Excel").PerformClick();
                    list.Close();
                }
                // The file is read back with EPPlus after the window is closed, and the package is
                // disposed right after the check.
                using (var xlsx = new OfficeOpenXml.ExcelPackage(new FileInfo(file)))
                {
                    var ws = xlsx.Workbook.Worksheets.Single();
                    // Only rows with text in column 3 and a double in column 6 are kept, which
                    // drops the header lines. Columns 3, 6, 7 and 8 hold name, length, width and
                    // height.
                    var rows = Enumerable.Range(1, ws.Dimension.End.Row).Where(r => ws.Cells[r, 3].Value is string && ws.Cells[r, 6].Value is double)
                        .Select(r => new object[] { ws.Cells[r, 3].Value, ws.Cells[r, 6].Value, ws.Cells[r, 7].Value, ws.Cells[r, 8].Value }).ToList();
                    Assert.Equal(new[] { new object[] { "Sparren", 4.1, 8.0, 16.0 }, new object[] { "Pfette", 4.1, 8.0, 16.0 } }, rows);
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                // The finally block deletes the file. File.Delete does not throw when the file was
                // never written.
                File.Delete(file);
            }
        }

        // The new-line dialog of a wall list sets a gross area typed as text back to 1 and works
        // out the net area from it, as its other number columns do.
        [Fact]
        public void WallLineDialogResetsATextAreaAndWorksOutTheNetArea()
        {
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = Shipped;
                int rafter, purlin;
                ListProjekt proj = Carpenter(false, out rafter, out purlin);
                // The new-line dialog is made for the wall list type, and its grid is looked up by
                // control name.
                using (var dlg = new CreateGridRowDlg(proj, eListTypes.wallList))
                {
                    C1FlexGrid grid = (C1FlexGrid)dlg.Controls.Find("mC1FlexGrid", true).Single();
                    // The first row after the fixed rows is the line being entered.
                    int row = grid.Rows.Fixed;
                    grid[row, "BRTFL"] = "zwölf";
                    grid[row, "ApertWin"] = 0.25;
                    grid[row, "ApertDoor"] = 0.5;
                    // The after-edit handler is private, so it is called through reflection with
                    // the row and the BRTFL column, as if an edit had just ended in that cell.
                    typeof(CreateGridRowDlg).GetMethod("mC1FlexGrid_AfterEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(dlg, new object[] { grid, new RowColEventArgs(row, grid.Cols["BRTFL"].Index) });
                    // "zwölf" is not a number, so the gross area becomes 1. The net area is then 1
                    // − 0.25 − 0.5 = 0.25.
                    Assert.Equal(1.0, grid[row, "BRTFL"]);
                    Assert.Equal(0.25, grid[row, "NETFL"]);
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
            }
        }

        // The new-line dialog of a wall list works out the net area from the first gross area typed
        // in, while the opening cells are still empty, and takes the free openings off it too, as
        // the list does.
        [Fact]
        public void WallLineDialogWorksOutTheNetAreaFromEmptyAndFreeOpenings()
        {
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = Shipped;
                int rafter, purlin;
                ListProjekt proj = Carpenter(false, out rafter, out purlin);
                using (var dlg = new CreateGridRowDlg(proj, eListTypes.wallList))
                {
                    C1FlexGrid grid = (C1FlexGrid)dlg.Controls.Find("mC1FlexGrid", true).Single();
                    int row = grid.Rows.Fixed;
                    // The handler is looked up once and called after each gross area is set.
                    var afterEdit = typeof(CreateGridRowDlg).GetMethod("mC1FlexGrid_AfterEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    grid[row, "BRTFL"] = 12.0;
                    afterEdit.Invoke(dlg, new object[] { grid, new RowColEventArgs(row, grid.Cols["BRTFL"].Index) });
                    // With the opening cells still empty the net area is the gross area, 12.
                    Assert.Equal(12.0, grid[row, "NETFL"]);

                    grid[row, "ApertWin"] = 3.0;
                    grid[row, "ApertDoor"] = 2.0;
                    grid[row, "AperFree"] = 1.0;
                    grid[row, "BRTFL"] = 20.0;
                    // The net area is 20 − 3 (windows) − 2 (doors) − 1 (free openings) = 14.
                    afterEdit.Invoke(dlg, new object[] { grid, new RowColEventArgs(row, grid.Cols["BRTFL"].Index) });
                    Assert.Equal(14.0, grid[row, "NETFL"]);
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
            }
        }

        // A roof tile list (the shipped defaults give it no columns, so a layout is added): removing
        // a tile line takes that line and its emptied total, and every other line stays; a tile line
        // is taken off its own tile's total, not off a tile whose name begins with the same name.
        [Fact]
        public void RemovingARoofTileLineKeepsTheOtherLines()
        {
            string dir = Path.Combine(Path.GetTempPath(), "brt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            // The copy gets a roofTiles layout inserted just before the winsDoors element:
            // captions, widths, visibility and units for Name, Amount, Ridge, Hip and Remark. It
            // is written as UTF-16. If the shipped file lacks "<winsDoors>", Replace changes
            // nothing and the list has no columns.
            File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), File.ReadAllText(Shipped + "XmlFiles/ListDefaults.xml").Replace("<winsDoors>",
                "<roofTiles><caps Name=\"Name\" Amount=\"Amount\" Ridge=\"Ridge\" Hip=\"Hip\" Remark=\"Remark\"/><width Name=\"120\" Amount=\"60\" Ridge=\"60\" Hip=\"60\" Remark=\"80\"/>"
                + "<visi Name=\"1\" Amount=\"1\" Ridge=\"1\" Hip=\"1\" Remark=\"1\"/><units Name=\"\" Amount=\"\" Ridge=\"mtr\" Hip=\"mtr\" Remark=\"\"/></roofTiles><winsDoors>"), Encoding.Unicode);
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                // storey - build section - tile group (80513) - tiles (80512)
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                int group = tree.NODE_CreateLogicalClient("Deckung");
                tree.NODE_SetAsCurrent(group);
                tree.NODE_SetMachineNumber(80513);
                // The tile group carries a TileName attribute set to Biber.
                tree.NODE_AttribSet("TileName", "Biber");
                // "Ziegel" appears twice, so the two lines merge into an amount of 2, and "Ziegel
                // rot" begins with "Ziegel", which is the prefix case the removal must not touch.
                foreach (string name in new[] { "Ziegel rot", "Ziegel", "Ziegel", "Ortgang" })
                {
                    // The group is made current again on each pass, because the previous pass left
                    // the new tile current.
                    tree.NODE_SetAsCurrent(group);
                    tree.NODE_SetAsCurrent(tree.NODE_CreateLogicalClient(name));
                    tree.NODE_SetMachineNumber(80512);
                }
                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;
                var proj = new ListProjekt(tree, null, null, false);
                // The project is set up for the roof tile list with the same storey and build
                // section selection as the carpenter helper.
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.roofTiles, storey, bsec, -1, tv.Nodes, null, false)));

                ListMDI list = new ListMDI(proj, ids => { }, null, false);
                using (Timer t = new Timer { Interval = 200 })
                {
                    // the closing question is closed
                    t.Tick += (s, e) =>
                    {
                        // Closing the list raises a question as a modal form, and this closes it
                        // without clicking any button.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            f.Close();
                    };
                    t.Start();
                    list.Show();
                    TheList child = (TheList)list.MdiChildren.Single();
                    C1FlexGrid grid = child.MyGrids.Single();
                    // the lines, then the total: Ziegel 2, Ortgang 1, the lengths 0
                    Func<object[]> rows = () => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Where(r => grid[r, "Amount"] != null)
                        .Select(r => grid[r, "Name"] + " " + grid[r, "Amount"]).ToArray();
                    // The first four entries are the build section's lines and the last four are
                    // the total.
                    Assert.Equal(new object[] { "Ziegel rot 1", "Ziegel 2", "Ortgang 1", "Laengen 0", "Ziegel rot 1", "Ziegel 2", "Ortgang 1", "Laengen 0" }, rows());

                    // First finds the section's Ortgang line, which comes before the Ortgang in
                    // the total.
                    int ortgang = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count).First(r => (string)grid[r, "Name"] == "Ortgang");
                    // Selecting the row is what the private RemoveLine works on, so the selection
                    // must come before the reflective call.
                    grid.Select(ortgang, 1);
                    typeof(TheList).GetMethod("RemoveLine", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(child, null);
                    // The Ortgang line and its emptied total are gone, and all other lines are
                    // unchanged.
                    Assert.Equal(new object[] { "Ziegel rot 1", "Ziegel 2", "Laengen 0", "Ziegel rot 1", "Ziegel 2", "Laengen 0" }, rows());

                    // Removing the section's Ziegel line (amount 2) also takes away the Ziegel
                    // total, while Ziegel rot keeps its 1 in both places.
                    grid.Select(Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count).First(r => (string)grid[r, "Name"] == "Ziegel"), 1);
                    typeof(TheList).GetMethod("RemoveLine", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(child, null);
                    Assert.Equal(new object[] { "Ziegel rot 1", "Laengen 0", "Ziegel rot 1", "Laengen 0" }, rows());
                    list.Close();
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        // A roof tile list of two build sections: a tile line inserted as a copy is counted in its own
        // tile's subtotal and total, not in those of a tile whose name begins with the same name.
        [Fact]
        public void InsertingARoofTileLineCountsItInItsOwnTotal()
        {
            string dir = Path.Combine(Path.GetTempPath(), "brt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            File.WriteAllText(Path.Combine(dir, "XmlFiles", "ListDefaults.xml"), File.ReadAllText(Shipped + "XmlFiles/ListDefaults.xml").Replace("<winsDoors>",
                "<roofTiles><caps Name=\"Name\" Amount=\"Amount\" Ridge=\"Ridge\" Hip=\"Hip\" Remark=\"Remark\"/><width Name=\"120\" Amount=\"60\" Ridge=\"60\" Hip=\"60\" Remark=\"80\"/>"
                + "<visi Name=\"1\" Amount=\"1\" Ridge=\"1\" Hip=\"1\" Remark=\"1\"/><units Name=\"\" Amount=\"\" Ridge=\"mtr\" Hip=\"mtr\" Remark=\"\"/></roofTiles><winsDoors>"), Encoding.Unicode);
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
                // storey - build sections - tile group (80513) - tiles (80512)
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                // bsec stays −1 until the first section is made, and then holds that section's id
                // for ProjInfo.
                int bsec = -1;
                // BA 1 holds Ziegel rot and Ziegel, and BA 2 holds only Ziegel, so the totals add
                // Ziegel across sections to 2.
                foreach (string[] tiles in new[] { new[] { "BA 1", "Ziegel rot", "Ziegel" }, new[] { "BA 2", "Ziegel" } })
                {
                    tree.NODE_SetAsCurrent(storey);
                    int sec = tree.NODE_CreateLogicalClient(tiles[0]);
                    tree.NODE_SetAsCurrent(sec);
                    tree.NODE_SetMachineNumber(80002);
                    int group = tree.NODE_CreateLogicalClient("Deckung");
                    tree.NODE_SetAsCurrent(group);
                    tree.NODE_SetMachineNumber(80513);
                    tree.NODE_AttribSet("TileName", "Biber");
                    foreach (string name in tiles.Skip(1))
                    {
                        tree.NODE_SetAsCurrent(group);
                        tree.NODE_SetAsCurrent(tree.NODE_CreateLogicalClient(name));
                        tree.NODE_SetMachineNumber(80512);
                    }
                    TreeNode b = sty.Nodes.Add(tiles[0]);
                    b.Tag = sec;
                    b.Checked = true;
                    if (bsec < 0)
                        bsec = sec;
                }
                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.roofTiles, storey, bsec, -1, tv.Nodes, null, false)));

                ListMDI list = new ListMDI(proj, ids => { }, null, false);
                using (Timer t = new Timer { Interval = 200 })
                {
                    // the new line's dialog gets OK; the closing question is closed
                    t.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            // The new-line dialog is closed by setting its DialogResult to OK,
                            // which accepts the copied row. Any other modal form is closed without
                            // an answer.
                            if (f is CreateGridRowDlg)
                                f.DialogResult = DialogResult.OK;
                            else
                                f.Close();
                        }
                    };
                    t.Start();
                    list.Show();
                    TheList child = (TheList)list.MdiChildren.Single();
                    C1FlexGrid grid = child.MyGrids.Single();
                    Func<object[]> rows = () => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Where(r => grid[r, "Amount"] != null)
                        .Select(r => grid[r, "Name"] + " " + grid[r, "Amount"]).ToArray();
                    // the lines of each section, then the storey's subtotal and the total
                    Assert.Equal(new object[] { "Ziegel rot 1", "Ziegel 1", "Laengen 0", "Ziegel 1", "Laengen 0",
                        "Ziegel rot 1", "Ziegel 2", "Laengen 0", "Ziegel rot 1", "Ziegel 2", "Laengen 0" }, rows());

                    // The first Ziegel row belongs to BA 1, and the private InsertNewRow gets its
                    // index as the row to copy.
                    int ziegel = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count).First(r => (string)grid[r, "Name"] == "Ziegel");
                    typeof(TheList).GetMethod("InsertNewRow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(child, new object[] { ziegel });
                    // BA 1 gains a second Ziegel 1 line, and the subtotal and total for Ziegel
                    // rise from 2 to 3, while Ziegel rot stays at 1.
                    Assert.Equal(new object[] { "Ziegel rot 1", "Ziegel 1", "Ziegel 1", "Laengen 0", "Ziegel 1", "Laengen 0",
                        "Ziegel rot 1", "Ziegel 3", "Laengen 0", "Ziegel rot 1", "Ziegel 3", "Laengen 0" }, rows());
                    list.Close();
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                // The temporary folder with the altered defaults is deleted recursively after the
                // standard path has been restored.
                Directory.Delete(dir, true);
            }
        }
    }
}
