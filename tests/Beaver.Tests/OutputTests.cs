/*
 * These tests drive the real main window in-process. Each one builds a new project with two placed
 * rafters in a fresh temp program folder. It then runs an export, import, view or list and checks
 * the result in written files, the node tree or the open child windows. Open starts a 200 ms
 * WinForms timer that answers every modal form through Answer, so a dialog raised inside a
 * synchronous call gets the shared path sFile or is confirmed. The timer must be started before
 * any such call. sFile is static and set again by each Open, and every test closes the main window
 * when it is done.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Common.ExportsNew;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class OutputTests
    {
        // The answer the file dialogs get; the other modal dialogs are confirmed with OK.
        static string sFile;

        /// <summary>
        /// Chooses the answer from the buttons the form shows. A Save or Open button marks a file
        /// dialog: its combo box with empty text takes sFile, and First throws if there is none.
        /// Any other form gets its select-all button pressed first, so lists act on every entry.
        /// Then the OK button under either of two names is pressed. The version innovations dialog
        /// and forms without such a button are closed instead.
        /// </summary>
        static void Answer(Form f)
        {
            Button save = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
            if (save != null)
            {
                f.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = sFile;
                save.PerformClick();
                return;
            }
            // Find with true also searches nested containers, so buttons inside panels or group
            // boxes are found.
            Button all = f.Controls.Find("btnSelectAll", true).FirstOrDefault() as Button;
            if (all != null)
                all.PerformClick();
            Button ok = (f.Controls.Find("buttonOk", true).FirstOrDefault() ?? f.Controls.Find("btnOK", true).FirstOrDefault()) as Button;
            if (ok != null && !(f is Beaver.Forms.Generell.VersionInnovationsDlg))
                ok.PerformClick();
            else
                f.Close();
        }

        // The main window on a new project (storey, 3D view) with two rafters, the program's
        // paths in a temp folder.
        static MDIParent Open(Timer t, out int rafter)
        {
            // A GUID-named folder per call keeps each test's files apart; the trailing backslash
            // is needed because the paths below are built by concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "bto" + Guid.NewGuid().ToString("N")) + "\\";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = dir + "Standard\\";
            Directory.CreateDirectory(dir + "Standard/XmlFiles");
            mdi.comData.BuildFontlist();
            // Reset on every Open, so a file dialog answered in this test writes into this test's
            // own folder.
            sFile = dir + "out.dxf";
            // The modal forms are copied to a list first, because answering closes forms and that
            // would change Application.OpenForms during the loop. Ticks run on the UI thread, so
            // they are handled only while a message loop pumps, such as a modal dialog's loop or
            // DoEvents.
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) Answer(f); };
            t.Start();
            // Show and DoEvents let the window be created and its pending messages handled before
            // the project is made.
            mdi.Show();
            Application.DoEvents();
            mdi.CreateNewProjectWithoutStoreyDlg();
            NCTreeStructW tree = mdi.NcTree;
            rafter = 0;
            // Each pass makes the build section current again, because the calls after
            // NODE_PlaceComponent act on the newly placed node. Pass 0 places a rafter from
            // (0,0,0) to (400,0,0), pass 1 one at y = 100. rafter keeps the second id.
            for (int i = 0; i < 2; i++)
            {
                tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
                // The last two arguments, 10 and 20, are the ones the BVX test later finds as
                // DimensionZ 100 and DimensionY 200.
                rafter = tree.NODE_PlaceComponent("Sparren", new XYZW(0, 100 * i, 0), new XYZW(400, 100 * i, 0), 0, 10, 20);
                tree.NODE_SetMachineNumber(10001);
                tree.NODE_AttribSet("Material", "C24");
            }
            return mdi;
        }

        [Fact]
        public void BvxFileHoldsTheNumberedTimbers()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                // the machine tree as MachineListDlg builds it: one node per position number, its
                // count and the ids of the timbers that carry it
                NCTreeStructW machine = new NCTreeStructW(false);
                // The rafter is copied into a separate tree at root 0 and made current, so the
                // attributes below land on the copy. "0" and "1" carry rafter - 1 and rafter,
                // which relies on the two rafters having consecutive ids.
                machine.NODE_SetAsCurrent(machine.BOUGH_InsertNode(0, mdi.NcTree, rafter));
                machine.NODE_AttribSet("CNC_Pos", "1", false);
                machine.NODE_AttribSet("Cnt", "2", false);
                machine.NODE_AttribSet("0", (rafter - 1).ToString(), false);
                machine.NODE_AttribSet("1", rafter.ToString(), false);
                string file = Path.Combine(Globals.mProgramPath, "job.bvx");
                new Beaver.Common.Exports.ExportBVX(mdi, machine, new NcMachineW()).CreateInterfaceFile(file);
                // Only the first RectangularPart is read; if none were written, the cast gives
                // null and the asserts throw.
                System.Xml.XmlElement part = (System.Xml.XmlElement)new System.Xml.XmlDocument { InnerXml = File.ReadAllText(file) }.SelectSingleNode("/Job/Parts/RectangularPart");
                // PartNo comes from CNC_Pos, ReqQuantity from Cnt and Grade from the Material set
                // in Open. The expected 200 and 100 are the sections 20 and 10 as the export
                // reports them.
                Assert.Equal(new[] { "Sparren", "1", "2", "C24", "200", "100" }, new[] { part.GetAttribute("Name"), part.GetAttribute("PartNo"), part.GetAttribute("ReqQuantity"), part.GetAttribute("Grade"), part.GetAttribute("DimensionY"), part.GetAttribute("DimensionZ") });
                // One CADPosition for each of the two timber ids listed on the node.
                Assert.Equal(2, part.SelectNodes("CADPositionList/CADPosition").Count);
                mdi.Close();
            }
        }

        [Fact]
        public void MachineListWritesNothingWithoutLicence()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                // Single throws unless exactly one groupBoxMachine exists; the assert then fails
                // if any of its check boxes is enabled.
                using (Beaver.Forms.Generell.BuildMachineListDlg dlg = new Beaver.Forms.Generell.BuildMachineListDlg(mdi))
                    Assert.DoesNotContain(dlg.Controls.Find("groupBoxMachine", true).Single().Controls.OfType<CheckBox>(), b => b.Enabled);
                mdi.Close();
            }
        }

        [Fact]
        public void ViewsOpenOnTheProject()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                ChildView3D v3 = mdi.MdiChildren.OfType<ChildView3D>().Single();
                // The 3D view is opened by project creation; exactly one must exist, and it works
                // on the main window's tree object itself.
                Assert.Equal(82002, v3.viewInfo.machineNumber);
                Assert.Same(mdi.NcTree, v3.NcTree);

                // Open2DView reports success; the new view must be the only 2D child and share the
                // same tree.
                Assert.True(mdi.view.Open2DView(eViewTypes.XY, -1));
                ChildView2D v2 = mdi.MdiChildren.OfType<ChildView2D>().Single();
                Assert.Equal(82001, v2.viewInfo.machineNumber);
                Assert.Same(mdi.NcTree, v2.NcTree);
                // The view gets a print manager of its own, not the project's defaults object.
                Assert.NotSame(mdi.project.PrinterDefaults, v2.printManager);
                Assert.StartsWith("2 : ", v2.Text);
                mdi.Close();
            }
        }

        [Fact]
        public void ComponentDrawingOpensForTheSelectedTimber()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                ChildView3D v3 = mdi.MdiChildren.OfType<ChildView3D>().Single();
                CmdComponentSingleDrawing cmd = new CmdComponentSingleDrawing(mdi);
                // the kernel stand-in picks nothing: the timber is selected as a pick would box it
                mdi.D3DModelCache.boxCollection.Add(new CrossObj(new VecXYZ(0, 0, 0)) { mTreeID = rafter });
                // Calling the completion handler directly runs the command without any mouse
                // input. It must open exactly one drawing for the picked id and afterwards leave
                // the box collection empty.
                cmd.OnCmdComeBack(v3, cmd);
                ChildSingleCompDrawing2D drawing = mdi.MdiChildren.OfType<ChildSingleCompDrawing2D>().Single();
                Assert.Equal(rafter, drawing.mTreeID);
                Assert.Empty(mdi.D3DModelCache.boxCollection);
                mdi.Close();
            }
        }

        [Fact]
        public void MassListOpensOnTheProjectWithoutLicence()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                // unlicensed there is no autosaver to stop
                Assert.Null(mdi.AutoSaver);
                // The list program opens as its own top-level form, not as an MDI child, so it is
                // found through Application.OpenForms and closed separately below.
                mdi.mBeaverLoad.StartBeaverList();
                BeaverLists.ListMDI list = Application.OpenForms.OfType<BeaverLists.ListMDI>().Single();
                // The list works on the very tree object of the main window, not on a copy.
                Assert.Same(mdi.NcTree, list.TheProjekt.mRaltaLiaTree);
                Assert.IsType<BeaverLists.ListForms.TheList>(list.MdiChildren.Single());
                // unlicensed no list type is offered: the list keeps the carpenters' title, no rows
                Assert.Equal("CarpntrLst", list.MdiChildren.Single().Text);
                list.Close();
                mdi.Close();
            }
        }

        // the MBA exporter for several views writes a view's body once it is given the view's
        // graphics; asked before, the body fails and the error is logged
        [Fact]
        public void MbaBodyWithoutItsViewLogsTheError()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                Beaver.Common.MBA_Export mba = new Beaver.Common.MBA_Export(mdi, new BeaverDll.View2D.PageDimension(ePrintPageTypes.A4Q), true, eMBAType.Normal);
                // Cleared first so the assert sees only entries logged by this call.
                Globals.mErrorList.Clear();
                // With null the body fails inside; the test goes on, so the exception is caught
                // and logged, not thrown.
                mba.CreateDataBody(null);
                // An entry must name both the exception type and the method, so an unrelated
                // logged error does not pass.
                Assert.Contains(Globals.mErrorList.Cast<string>(), e => e.Contains("NullReferenceException") && e.Contains("CreateDataBody"));
                mdi.Close();
            }
        }

        [Fact]
        public void DxfExportWritesTheViewAndImportLandsInTheProject()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                Assert.True(mdi.view.Open2DView(eViewTypes.XY, -1));
                // The constructor itself runs the export; its save dialog is answered by Answer
                // with sFile.
                new ExportDxfNew(mdi, true);
                // the view's window title is the layer of its lines and texts
                string dxf = File.ReadAllText(sFile).Replace("\r", "");
                // In DXF group code 2 carries a name, so this finds the layer table record named
                // after the view's title.
                Assert.Contains("AcDbLayerTableRecord\n  2\n2 2D-Drauf\n", dxf);
                Assert.Contains("  0\nPOLYLINE\n", dxf);
                Assert.Contains("  0\nTEXT\n", dxf);

                // The 3D view is made active before the import, so it goes into the project tree
                // rather than into a 2D view.
                mdi.ActiveChild = mdi.MdiChildren.OfType<ChildView3D>().Single();
                new ImportDXFNew(mdi, sFile);
                NCTreeStructW tree = mdi.NcTree;
                // Every id up to GetLastID is tried; ids that cannot be made current are skipped,
                // and Single requires exactly one node with the layer name.
                int layer = Enumerable.Range(0, tree.GetLastID() + 1).Single(i => tree.NODE_SetAsCurrent(i) && tree.NODE_GetName() == "2 2D-Drauf");
                tree.NODE_SetAsCurrent(layer);
                Assert.Equal(mdi.project.CurrentBuildSectionID, tree.NODE_GetParentID());
                Assert.Equal(20001, tree.NODE_GetMachineNumber());
                // At least one node with number 70101 must have landed below the imported layer.
                Assert.True(tree.BOUGH_GetTreeIDArray(layer, 70101, 70101).Count > 0);
                mdi.Close();
            }
        }

        [Fact]
        public void DxfPolygonMeshImportKeepsTheVerticesOfEveryRow()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                // a mesh of two rows of three vertices, the second row at y = 1
                WW.Cad.Model.DxfModel model = new WW.Cad.Model.DxfModel();
                WW.Cad.Model.Tables.DxfLayer net = new WW.Cad.Model.Tables.DxfLayer("Netz");
                model.Layers.Add(net);
                // Two rows (M) of three vertices (N), added row by row: row i lies at y = i, and
                // vertex j at x = j, z = j².
                WW.Cad.Model.Entities.DxfPolygonMesh mesh = new WW.Cad.Model.Entities.DxfPolygonMesh { MVertexCount = 2, NVertexCount = 3, Layer = net };
                for (int i = 0; i < 2; i++)
                    for (int j = 0; j < 3; j++)
                        mesh.Vertices.Add(new WW.Cad.Model.Entities.DxfVertex3D(new WW.Math.Point3D(j, i, j * j)));
                model.Entities.Add(mesh);
                WW.Cad.IO.DxfWriter.Write(sFile, model);

                mdi.ActiveChild = mdi.MdiChildren.OfType<ChildView3D>().Single();
                new ImportDXFNew(mdi, sFile);
                NCTreeStructW tree = mdi.NcTree;
                // Single fails if the mesh gave no face object or more than one.
                int faceObj = Enumerable.Range(0, tree.GetLastID() + 1).Single(i => tree.NODE_IsFaceObj(i));
                System.Collections.Generic.List<XYZW> points = new System.Collections.Generic.List<XYZW>();
                Assert.True(tree.NODE_GetFaceObj(faceObj, points, null, null));
                // All 2 × 3 vertices are kept, and the two distinct y values 0 and 1 show that
                // neither row is lost.
                Assert.Equal(6, points.Count);
                Assert.Equal(2, points.Select(p => p.GetY()).Distinct().Count());
                mdi.Close();
            }
        }

        // a block placed inside another block is drawn in the top view where both inserts put it:
        // the inner insert's own place and turn count, as for the same line drawn there directly;
        // a 3D polyline in a block is placed by its insert as well
        [Fact]
        public void DxfNestedBlockLandsInTheTopViewWhereBothInsertsPutIt()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                Assert.True(mdi.view.Open2DView(eViewTypes.XY, -1));
                ChildView2D v2 = mdi.MdiChildren.OfType<ChildView2D>().Single();
                WW.Cad.Model.DxfModel model = new WW.Cad.Model.DxfModel();
                WW.Cad.Model.Tables.DxfLayer lines = new WW.Cad.Model.Tables.DxfLayer("Linien");
                model.Layers.Add(lines);
                WW.Cad.Model.DxfBlock inner = new WW.Cad.Model.DxfBlock("Innen");
                // Traced: the inner line (0,0)–(100,0), placed at (200,0) and turned 90°, runs
                // from (200,0) to (200,100). The outer insert at (1000,500) moves it to
                // (1200,500)–(1200,600), the same as the direct line added below.
                inner.Entities.Add(new WW.Cad.Model.Entities.DxfLine(new WW.Math.Point3D(0, 0, 0), new WW.Math.Point3D(100, 0, 0)) { Layer = lines });
                WW.Cad.Model.DxfBlock outer = new WW.Cad.Model.DxfBlock("Aussen");
                outer.Entities.Add(new WW.Cad.Model.Entities.DxfInsert { Block = inner, InsertionPoint = new WW.Math.Point3D(200, 0, 0), Rotation = Math.PI / 2, Layer = lines });
                WW.Cad.Model.Entities.DxfPolyline3D inBlock = new WW.Cad.Model.Entities.DxfPolyline3D { Layer = lines };
                WW.Cad.Model.Entities.DxfPolyline3D direct = new WW.Cad.Model.Entities.DxfPolyline3D { Layer = lines };
                for (int i = 0; i < 2; i++)
                {
                    // The block polyline (0,0)–(0,100) moved by the outer insert becomes
                    // (1000,500)–(1000,600), the same as the direct one.
                    inBlock.Vertices.Add(new WW.Cad.Model.Entities.DxfVertex3D(new WW.Math.Point3D(0, 100 * i, 0)));
                    direct.Vertices.Add(new WW.Cad.Model.Entities.DxfVertex3D(new WW.Math.Point3D(1000, 500 + 100 * i, 0)));
                }
                outer.Entities.Add(inBlock);
                model.Blocks.Add(inner);
                model.Blocks.Add(outer);
                model.Entities.Add(new WW.Cad.Model.Entities.DxfInsert { Block = outer, InsertionPoint = new WW.Math.Point3D(1000, 500, 0), Layer = lines });
                model.Entities.Add(new WW.Cad.Model.Entities.DxfLine(new WW.Math.Point3D(1200, 500, 0), new WW.Math.Point3D(1200, 600, 0)) { Layer = lines });
                model.Entities.Add(direct);
                WW.Cad.IO.DxfWriter.Write(sFile, model);

                mdi.ActiveChild = v2;
                new ImportDXFNew(mdi, sFile);
                // Imported layers appear in the view under their DXF name with the prefix EXT_.
                Assert.True(v2.mGraphics.SetCurrentLayer("EXT_Linien"));
                BeaverDll.View2D.Line2D[] drawn = v2.mGraphics.theExtObjs.OfType<BeaverDll.View2D.Line2D>().ToArray();
                // Exactly two lines must be drawn, the nested one and the direct one, and they
                // must agree to six decimals.
                Assert.Equal(2, drawn.Length);
                Assert.Equal(drawn[1].mP1.X, drawn[0].mP1.X, 6);
                Assert.Equal(drawn[1].mP1.Y, drawn[0].mP1.Y, 6);
                Assert.Equal(drawn[1].mP2.X, drawn[0].mP2.X, 6);
                Assert.Equal(drawn[1].mP2.Y, drawn[0].mP2.Y, 6);
                BeaverDll.View2D.Polyline2D[] polylines = v2.mGraphics.theExtObjs.OfType<BeaverDll.View2D.Polyline2D>().ToArray();
                Assert.Equal(2, polylines.Length);
                // Points are rounded to six decimals and compared as text in order, so both
                // polylines must match point by point.
                Assert.Equal(polylines[1].mPoints.Select(v => Math.Round(v.X, 6) + "," + Math.Round(v.Y, 6)), polylines[0].mPoints.Select(v => Math.Round(v.X, 6) + "," + Math.Round(v.Y, 6)));
                mdi.Close();
            }
        }

        // a multiline text turned below zero or past 90 degrees lies in the top view along its
        // own direction, not a quarter turn off it
        [Fact]
        public void DxfMultilineTextKeepsItsDirectionInTheTopView()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                Assert.True(mdi.view.Open2DView(eViewTypes.XY, -1));
                ChildView2D v2 = mdi.MdiChildren.OfType<ChildView2D>().Single();
                WW.Cad.Model.DxfModel model = new WW.Cad.Model.DxfModel();
                WW.Cad.Model.Tables.DxfLayer texts = new WW.Cad.Model.Tables.DxfLayer("Texte");
                model.Layers.Add(texts);
                foreach (double degrees in new[] { -30.0, 120.0 })
                {
                    double rad = degrees * Math.PI / 180;
                    // XAxis gives the direction as a unit vector: -30° gives (0.866, -0.5), 120°
                    // gives (-0.5, 0.866).
                    model.Entities.Add(new WW.Cad.Model.Entities.DxfMText { Text = "T" + degrees, XAxis = new WW.Math.Vector3D(Math.Cos(rad), Math.Sin(rad), 0), Layer = texts });
                }
                WW.Cad.IO.DxfWriter.Write(sFile, model);

                mdi.ActiveChild = v2;
                new ImportDXFNew(mdi, sFile);
                Assert.True(v2.mGraphics.SetCurrentLayer("EXT_Texte"));
                BeaverDll.View2D.Obj2DTextMM[] drawn = v2.mGraphics.theExtObjs.OfType<BeaverDll.View2D.Obj2DTextMM>().ToArray();
                Assert.Equal(2, drawn.Length);
                // Adding 360 before the modulo accepts -30 or 330 alike: (-30 + 360) % 360 = 330.
                Assert.Equal(330.0, (drawn[0].angleGRAD + 360) % 360, 6);
                // turned by half, it still lies on its line
                Assert.Equal(120.0, (drawn[1].angleGRAD + 360) % 180, 6);
                mdi.Close();
            }
        }

        // a DXF file named with its extension in capitals is read as DXF, not handed to the DWG reader
        [Fact]
        public void DxfFileWithUpperCaseExtensionIsImported()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int rafter;
                MDIParent mdi = Open(t, out rafter);
                WW.Cad.Model.DxfModel model = new WW.Cad.Model.DxfModel();
                WW.Cad.Model.Tables.DxfLayer lines = new WW.Cad.Model.Tables.DxfLayer("Linien");
                model.Layers.Add(lines);
                model.Entities.Add(new WW.Cad.Model.Entities.DxfLine(new WW.Math.Point3D(0, 0, 0), new WW.Math.Point3D(100, 0, 0)) { Layer = lines });
                // ChangeExtension gives out.DXF in the test's own folder.
                string file = Path.ChangeExtension(sFile, "DXF");
                WW.Cad.IO.DxfWriter.Write(file, model);

                mdi.ActiveChild = mdi.MdiChildren.OfType<ChildView3D>().Single();
                new ImportDXFNew(mdi, file);
                NCTreeStructW tree = mdi.NcTree;
                // The import must have created a node named after the layer Linien somewhere in
                // the tree.
                Assert.Contains(Enumerable.Range(0, tree.GetLastID() + 1), i => tree.NODE_SetAsCurrent(i) && tree.NODE_GetName() == "Linien");
                mdi.Close();
            }
        }
    }
}
