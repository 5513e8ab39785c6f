using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Common.ExportsNew;
using Beaver.SectionDrawing2D;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class ViewScaleExportTests
    {
        // the standard folder that the build fills beside the program: bin/Standard/ at the root
        private static readonly string Shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard")) + "/";

        // The main window on a new project with the shipped display filter and one timber,
        // 400 x 10 x 20 cm along X at height 250 cm; the file dialogs save to file, the other
        // modal dialogs are confirmed with OK.
        static MDIParent Open(Timer t, string file, out int timber)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bvs" + Guid.NewGuid().ToString("N")) + "\\";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = dir + "Standard\\";
            Directory.CreateDirectory(dir + "Standard/XmlFiles");
            File.Copy(Shipped + "XmlFiles/DisplayFilter.xml", dir + "Standard/XmlFiles/DisplayFilter.xml");
            mdi.comData.BuildFontlist();
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Button save = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                    if (save != null)
                    {
                        f.Controls.OfType<ComboBox>().First(c => c.Text == "" && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = dir + file;
                        save.PerformClick();
                        continue;
                    }
                    Button ok = (f.Controls.Find("buttonOk", true).FirstOrDefault() ?? f.Controls.Find("btnOK", true).FirstOrDefault()) as Button;
                    if (ok != null && !(f is Beaver.Forms.Generell.VersionInnovationsDlg))
                        ok.PerformClick();
                    else
                        f.Close();
                }
            };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            mdi.CreateNewProjectWithoutStoreyDlg();
            mdi.NcTree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            timber = mdi.NcTree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            mdi.NcTree.NODE_SetMachineNumber(10001);
            mdi.project.ComputeTheModel(false);
            return mdi;
        }

        static ChildView2D Menu(MDIParent mdi, string handler)
        {
            typeof(MDIParent).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
            ChildView2D v = mdi.MdiChildren.OfType<ChildView2D>().Single();
            v.RefreshSolidModel(true);
            v.RefreshSolidModel(true);
            return v;
        }

        // job: the front view (View > 2D front) looks along Y: the timber spans its x from 0 to
        // 4 m and its z from 2.4 to 2.6 m
        [Fact]
        public void FrontViewSpansTheTimbersXAndZ()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, "out.dxf", out timber);
                RectangleXY box = Menu(mdi, "menuNew2DFront_Click").mGraphics[0].mObjs2D.Single(o => o.mTreeID == timber).GetBox();
                Assert.Equal(new[] { 0.0, 4.0, 2.4, 2.6 }, new[] { box.Left, box.Right, box.Bottom, box.Top }.Select(d => Math.Round(d, 6)));
                mdi.Close();
            }
        }

        // job: the top view's automatic scale is the first that fits the 4 m timber on the sheet,
        // not the start value 5
        [Fact]
        public void TopViewScaleFitsTheTimber()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, "out.dxf", out timber);
                Assert.Equal(20.0, Menu(mdi, "menuNew2DTop_Click").printManager.mSetMasure);
                mdi.Close();
            }
        }

        // job: the 2D DXF export of the top view holds the timber's edges as lines
        [Fact]
        public void DxfExportOfTheTopViewHoldsTheTimbersLines()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, "out.dxf", out timber);
                Menu(mdi, "menuNew2DTop_Click");
                new ExportDxfNew(mdi, true);
                Assert.Contains("  0\nLINE\n", File.ReadAllText(Globals.mProgramPath + "out.dxf").Replace("\r", ""));
                mdi.Close();
            }
        }

        // job: with the shipped display filter the timber is shown, and the 3D DXF export writes
        // its mesh
        [Fact]
        public void ShippedFilterShowsTheTimberAndTheDxf3DHoldsItsMesh()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, "out3d.dxf", out timber);
                Assert.True(mdi.D3DModelCache.objCollection.Cast<MBaseObj>().Single(o => o.mTreeID == timber).mIsActiveToView);
                new ExportDxfNew(mdi, false);
                Assert.Contains("AcDbPolyFaceMesh", File.ReadAllText(Globals.mProgramPath + "out3d.dxf"));
                mdi.Close();
            }
        }

        // job: with the shipped display filter the new project's base plate is shown, and the
        // IFC4 export that the plug-in AlnoZo hangs into File > Export writes it as a slab
        [Fact]
        public void ShippedFilterShowsTheBasePlateAndTheIfcHoldsItsSlab()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, "out.ifc", out timber);
                mdi.view.RebuildAll();
                int plate = mdi.NcTree.BOUGH_GetTreeIDArray(0, 10502, 10502).mArray.Single();
                Assert.True(mdi.D3DModelCache.objCollection.Cast<MBaseObj>().Single(o => o.mTreeID == plate).mIsActiveToView);
                AlnoZo.Plugin plugin = new AlnoZo.Plugin();
                plugin.Raltalia = mdi.PlugInMan;
                Type export = typeof(AlnoZo.Plugin).Assembly.GetType("AlnoZo.XBimIFC.XBimExport");
                export.GetMethod("StartExport", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
                    Activator.CreateInstance(export, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { plugin }, null), null);
                Assert.Contains(File.ReadAllLines(Globals.mProgramPath + "out.ifc"), l => l.Contains("IFCSLAB(") && l.Contains("'" + mdi.NcTree.NODE_GetName(plate) + "'"));
                mdi.Close();
            }
        }

        // job: the roof section drawing of a roof side opens its window, its refresh throws
        // nothing and its drawing holds the battens-info layer (the kernel lays no roof partial
        // here, so the roof's own parts stay undrawn)
        [Fact]
        public void RoofSectionDrawingOpens()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, "out.dxf", out timber);
                NCTreeStructW tree = mdi.NcTree;
                int style = tree.NODE_CreateLogicalClient(mdi.project.CurrentBuildSectionID, "Dach", new Matrix43W());
                tree.NODE_SetAsCurrent(style);
                tree.NODE_SetMachineNumber(80101);
                int partial = tree.NODE_CreateLogicalClient(style, "Satteldach", new Matrix43W());
                tree.NODE_SetAsCurrent(partial);
                tree.NODE_SetMachineNumber(80111);
                int crease = tree.NODE_CreateLogicalClient(partial, "Dachseite", new Matrix43W());
                tree.NODE_SetAsCurrent(crease);
                tree.NODE_SetMachineNumber(80004);
                PolygonW sur = new PolygonW();
                sur.Add(new PolyPointW(0, 0, 0));
                sur.Add(new PolyPointW(600, 0, 0));
                sur.Add(new PolyPointW(600, 400, 0));
                int surface = tree.PLATE_Create("Dachflaeche", sur, 80400, null);
                Beaver.Commands.Roofs.CmdRoofSectionDrawing cmd = new Beaver.Commands.Roofs.CmdRoofSectionDrawing(mdi, 1, true);
                typeof(Beaver.Commands.Roofs.CmdRoofSectionDrawing).GetField("mSurfaceID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cmd, surface);
                int errors = Globals.mErrorList.Count;
                Assert.True((bool)typeof(Beaver.Commands.Roofs.CmdRoofSectionDrawing).GetMethod("CreateDrawing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cmd, null));
                ChildRoofSectionDrawing2D drawing = mdi.MdiChildren.OfType<ChildRoofSectionDrawing2D>().Single();
                Assert.Equal(partial, drawing.GetValidationID());
                Assert.DoesNotContain(Globals.mErrorList.Cast<string>().Skip(errors), e => e.Split('\n').ElementAtOrDefault(1)?.Contains("ChildRoofSectionDrawing2D.RefreshSolidModel") == true);
                Assert.NotNull(drawing.mGraphics.theBattenInfoObjs);
                mdi.Close();
            }
        }
    }
}
