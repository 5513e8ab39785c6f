using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Forms.Edit;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class PartOffsetTests
    {
        // The main window on a new project with one timber, 400 x 10 x 20 cm, at the height 250 cm,
        // its model computed; the view's name dialog is confirmed with OK, other modal dialogs are
        // closed.
        static MDIParent Open(Timer t, out int timber)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bpo" + Guid.NewGuid().ToString("N")) + "\\";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = dir + "Standard\\";
            Directory.CreateDirectory(dir + "Standard/XmlFiles");
            mdi.comData.BuildFontlist();
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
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
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            timber = tree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            mdi.project.ComputeTheModel(false);
            return mdi;
        }

        // The part offset dialog's OK gives the picked timber its offsets (1 left, 2 bottom,
        // 3 right, 4 top, in cm) and the cube around it, widened by them
        [Fact]
        public void PartOffsetGivesTheCubeAroundThePart()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                mdi.view.SetBoxElement(timber);
                using (PartOffsetDlg dlg = new PartOffsetDlg(mdi, null))
                {
                    DoubleEdit.DoubleBox[] boxes = dlg.Controls.OfType<DoubleEdit.DoubleBox>().ToArray();
                    for (int i = 0; i < 4; i++)
                        boxes[i].dValue = i + 1;
                    typeof(PartOffsetDlg).GetMethod("Click_OK", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
                }
                Assert.Equal("10;20;30;40", mdi.NcTree.NODE_AttribGet("PO", timber));
                MultiCubeObj cube = mdi.D3DModelCache.mMultiCubeObjs.Single();
                Assert.Equal(timber, cube.mId);
                Assert.Equal(new[] { 0f, -8f, 238f }, new[] { cube.mVertices[0].X, cube.mVertices[0].Y, cube.mVertices[0].Z });
                Assert.Equal(new[] { 400f, 6f, 264f }, new[] { cube.mVertices[6].X, cube.mVertices[6].Y, cube.mVertices[6].Z });
                mdi.Close();
            }
        }

        // The connector dialog asks on OK; answered No, it stays open, and closed then with the
        // window's close button it counts as canceled
        [Fact]
        public void ConnectorDialogClosedAfterARefusedOkIsCanceled()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                t.Stop();
                using (Timer no = new Timer { Interval = 200 })
                using (Beaver.Forms.Components.SaveTimConSysDlg dlg = new Beaver.Forms.Components.SaveTimConSysDlg(mdi, new NCTreeStructW(true), "V1"))
                {
                    no.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            f.DialogResult = DialogResult.No;
                    };
                    no.Start();
                    dlg.Show();
                    typeof(Beaver.Forms.Components.SaveTimConSysDlg).GetMethod("Click_OK", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
                    Assert.True(dlg.Visible);
                    dlg.Close();
                    Assert.True(dlg.canceled);
                }
                mdi.Close();
            }
        }

        // A part selected in the model shows its box in the top view
        [Fact]
        public void SelectedPartShowsItsBoxInTheTopView()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                Assert.True(mdi.view.Open2DView(eViewTypes.XY, -1));
                ChildView2D v2 = mdi.MdiChildren.OfType<ChildView2D>().Single();
                mdi.view.SetBoxElement(timber);
                mdi.view.RefreshBoxes();
                Assert.Contains(v2.mGraphics.TheBoxObjs.Cast<BeaverDll.View2D.Obj2D>(), o => o.mTreeID == timber);
                mdi.Close();
            }
        }

        // job "Roof glasses": a roof side shaped like a C, its rafters at 200 and 400 each in two
        // pieces, one in either arm; the strip between them falls into a piece in each arm, the
        // opening across the lower rafter at 400 is cut out of the lower glass, and the upper arm
        // keeps its glass
        [Fact]
        public void RoofGlassesFillTheStripPieceBesideAnOpeningToo()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                NCTreeStructW tree = mdi.NcTree;
                int crease = tree.NODE_CreateLogicalClient(mdi.project.CurrentBuildSectionID, "Dachseite", new Matrix43W());
                tree.NODE_SetAsCurrent(crease);
                tree.NODE_SetMachineNumber(80004);
                Func<double[], PolygonW> polygon = xy =>
                {
                    PolygonW poly = new PolygonW();
                    for (int i = 0; i < xy.Length; i += 2)
                        poly.Add(new PolyPointW(xy[i], xy[i + 1], 0));
                    return poly;
                };
                int surID = tree.PLATE_Create("Dachflaeche", polygon(new double[] { 0, 0, 600, 0, 600, 150, 150, 150, 150, 250, 600, 250, 600, 400, 0, 400 }), 80400, null);
                foreach (double x in new[] { 200.0, 400.0 })
                    foreach (double y in new[] { 0.0, 250.0 })
                    {
                        tree.NODE_SetAsCurrent(crease);
                        tree.NODE_PlaceComponent("Sparren", new XYZW(x, y, 0), new XYZW(x, y + 150, 0), 0, 10, 20);
                        tree.NODE_SetMachineNumber(10006);
                    }
                Beaver.Common.Roof.RoofSurface sur = Beaver.Common.TreeCNC.GetPlatePolygon87(tree, surID);
                sur.Holes.Add(new MCppRoof.RoofSurfaceW(1, 0, sur.matrix43W, polygon(new double[] { 300, 50, 500, 50, 500, 100, 300, 100 })));

                var cmd = new Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterGlasses(mdi, "Glas");
                var all = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterGlasses).GetField("mRefPlane", all).SetValue(cmd, new EqPlane(new VecXYZ(0, 0, 0), new VecXYZ(0, 0, 1)));
                typeof(Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterGlasses).GetField("mSurfaceID", all).SetValue(cmd, surID);
                cmd.PlaceComponents(sur, 5, "Glas", 2, "", "", 1);
                // the glasses between the rafters: the lower one 190 x 150 less the opening's 95 x 50
                var between = tree.BOUGH_GetTreeIDArray(mdi.project.CurrentBuildSectionID, 83010, 83010).mArray.Select(g => tree.PLATE_GetSurface(g))
                    .Where(g => Enumerable.Range(0, g.Count).All(i => g.Item(i).X > 200 && g.Item(i).X < 400));
                Assert.Equal(new[] { 23750.0, 28500.0 }, between.Select(g => Math.Round(Math.Abs(g.ComputeArea()), 3)).OrderBy(a => a));
                mdi.Close();
            }
        }

        // The roof glasses dialog of the plate bar lists the roof edges by their names
        [Fact]
        public void RoofGlassesDialogListsTheEdgeNames()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                using (Beaver.Forms.Roof.CreateRoofGlassesDlg dlg = new Beaver.Forms.Roof.CreateRoofGlassesDlg(mdi, -1, null))
                {
                    typeof(Beaver.Forms.Roof.CreateRoofGlassesDlg).GetMethod("CreateRoofGlassesDlg_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
                    ListView list = dlg.Controls.Find("listViewEx1", true).OfType<ListView>().Single();
                    Assert.Equal(SRoof.Roof_Traufe, list.Items[2].Text);
                    Assert.Equal(SRoof.Roof_Kehle, list.Items[8].Text);
                }
                mdi.Close();
            }
        }
    }
}
