using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Beaver.Intern.Views;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class SurfaceDrawingTests
    {
        // The main window on a new project with one timber, 400 x 10 x 20 cm along X at height
        // 250 cm; modal dialogs are confirmed with OK.
        static MDIParent Open(Timer t, out int timber)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bsd" + Guid.NewGuid().ToString("N")) + "\\";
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
            mdi.NcTree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            timber = mdi.NcTree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            mdi.NcTree.NODE_SetMachineNumber(10001);
            return mdi;
        }

        // job: the user-defined view of the timber seen from above (as the command builds it from
        // the picked part and plane) draws the edges of the timber's solid: the four of each of
        // its six sides, 40 times as long as wide
        [Fact]
        public void UserdefinedViewHoldsTheTimbersLines()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                mdi.project.ComputeTheModel(false);
                ViewPartialProps p = new ViewPartialProps { mCompoIDs = new List<int> { timber }, mViewType = (byte)eViewTypes.PerspectiveClip,
                    mComFilter = mdi.mProject.mFilter.Clone(), mCutOrg = new VecXYZ(0, 0, 1) };
                Assert.True(mdi.view.Open2DMultiView(new List<ViewPartialProps> { p }));
                MultiView2D v = mdi.MdiChildren.OfType<MultiView2D>().Single();
                Obj2DTriangleGroup lines = v.mGraphics[0].mObjs2D.OfType<Obj2DTriangleGroup>().Single(o => o.mTreeID == timber);
                Assert.Equal(24, lines.GetDrawingLines().Count);
                RectangleXY box = lines.GetBox();
                Assert.Equal(40.0, box.Width / box.Height, 6);
                mdi.Close();
            }
        }

        // job: the sectional drawing in the front view, cut 1 m before the timber with a depth of
        // 2 m (as the cut view command opens it), draws the timber and not a second one 3 m behind
        [Fact]
        public void SectionalDrawingHoldsTheTimbersInItsDepth()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                mdi.NcTree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
                int behind = mdi.NcTree.NODE_PlaceComponent("Pfette", new XYZW(0, 300, 250), new XYZW(400, 300, 250), 0, 10, 20);
                mdi.NcTree.NODE_SetMachineNumber(10001);
                mdi.project.ComputeTheModel(false);
                VisualAngles angles = new VisualAngles(eViewTypes.XZ);
                VecXYZ dir = Matrix43.Invert(angles.GetViewMatrix()).MultNormal(new VecXYZ(0, 0, -1));
                ChildSectionalDrawing drawing = new ChildSectionalDrawing(dir * -1.0, angles, new Beaver.Forms.Defaults.SectionalDrawingDlg { mDepthCM = 200 }, 0) { printManager = mdi.project.PrinterDefaults };
                drawing.SetViewInfo(null, 0x14084, "A");
                mdi.AddChild(drawing, true);
                drawing.RefreshSolidModel(true);
                drawing.RefreshSolidModel(true);
                Assert.Single(drawing.mGraphics[0].mObjs2D.OfType<Obj2DTriangleGroup>().Where(o => o.mTreeID == timber));
                Assert.DoesNotContain(drawing.mGraphics[0].mObjs2D.OfType<Obj2DTriangleGroup>(), o => o.mTreeID == behind);
                mdi.Close();
            }
        }

        // job: the area view of a plate (as the area view command opens it for the picked plate)
        // looks at the plate face-on, here a plate of 400 x 300 standing upright along Y
        [Fact]
        public void AreaViewShowsThePlateFaceOn()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                mdi.NcTree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
                PolygonW poly = new PolygonW();
                poly.Add(new PolyPointW(0, 0, 0));
                poly.Add(new PolyPointW(400, 0, 0));
                poly.Add(new PolyPointW(400, 300, 0));
                poly.Add(new PolyPointW(0, 300, 0));
                int plate = mdi.NcTree.PLATE_Create("Platte", poly, 10100, 10.0, new Matrix43W(0, 1, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0));
                mdi.project.ComputeTheModel(false);
                Assert.True(mdi.view.Open2DAreaView(mdi.project.PrinterDefaults.Clone(), null, plate, false, true));
                ChildView2D v = mdi.MdiChildren.OfType<ChildView2D>().Last();
                v.RefreshSolidModel(true);
                v.RefreshSolidModel(true);
                RectangleXY box = v.mGraphics[0].mObjs2D.OfType<Obj2DTriangleGroup>().Single(o => o.mTreeID == plate).GetBox();
                Assert.Equal(4.0 / 3.0, box.Width / box.Height, 6);
                mdi.Close();
            }
        }
    }
}
