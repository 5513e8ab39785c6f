using System;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class ModelTests
    {
        // The main window with a new project (InitNewProject, as CreateNewProject starts it) and one storey.
        static MDIParent Open(out ProjectData p)
        {
            MDIParent mdi = new MDIParent(null);
            // The dialogs keep their places in <standard path>user.config.
            Globals.mStandardPath = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "BeaverModel")).FullName + "/";
            Timer t = new Timer { Interval = 300 };
            // Modal dialogs are closed; a new view's name and a caption's text are taken as offered.
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                if (f is Beaver.Forms.Generell.SetWindowNameDlg || f is Beaver.Forms.CaptionDlg) f.Controls.Find("buttonOk", true).Concat(f.Controls.OfType<Button>().Where(b => b.Text == "OK")).OfType<Button>().First().PerformClick(); else f.Close(); };
            t.Start();
            mdi.FormClosed += (s, e) => t.Stop();
            mdi.Show();
            Application.DoEvents();
            p = mdi.mProject;
            mdi.InitNewProject();
            Assert.True(p.CreateStorey("EG", "", 0, true, false, 0, 0, 0, false, null));
            Assert.True(mdi.view.Open3DView(false));
            return mdi;
        }

        static int[] Ids(NCTreeStructW tree, int machine)
        {
            longArrayW a = tree.BOUGH_GetTreeIDArray(0, machine, machine);
            return Enumerable.Range(0, a.Count).Select(i => a.ItemVal(i)).ToArray();
        }

        [Fact]
        public void StoreyAndLayersLandInTheTree()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            int storey = Ids(tree, 80001).Single();
            Assert.Equal("EG", tree.NODE_GetName(storey));
            Assert.Equal(storey, tree.NODE_GetParentID(Ids(tree, 80002).Single(), 1));
            int n1 = 0, n2 = 0;
            p.CreateLayer("L1", ref n1);
            int l2 = p.CreateLayer("L2", ref n2);
            Assert.Equal(p.GoToLayers(), tree.NODE_GetParentID(l2, 1));
            Assert.Equal(new[] { 0, 1 }, new[] { n1, n2 });
            Assert.Equal("1", tree.NODE_AttribGet("Nr", l2));
            Assert.True(p.DeleteCurrentLayer(0));
            Assert.Equal(new[] { l2 }, Enumerable.Range(0, tree.NODE_SetAsCurrent(p.GoToLayers()) ? tree.NODE_ClientGetCnt() : 0).Select(i => tree.NODE_ClientGetID(i)));
            // A storey with base and ground plate: both plates in its building section, the ground plate shown.
            Assert.True(p.CreateStorey("OG", "", 280, true, true, 400, 300, 20, true, null));
            int baseplate = tree.BOUGH_GetTreeIDArray(p.CurrentBuildSectionID, 10502, 10502).ItemVal(0);
            Assert.Equal(20, tree.PLATE_GetThickness(baseplate));
            Assert.Equal(1, tree.BOUGH_GetTreeIDArray(p.CurrentBuildSectionID, 83011, 83011).Count);
            Assert.True(p.mFilter.Find(2, 83011));
            mdi.Close();
        }

        // A plug-in sets the storey level 262.5 on a system with a decimal comma: the level's
        // movement text has a dot, as its other values
        [Fact]
        public void StoreyLevelSetByAPlugInIsWrittenWithADot()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            int storey = Ids(tree, 80001).Single();
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                new Beaver.Intern.Plugin.Storey(mdi, storey).StoreyNiveau = 262.5;
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            tree.NODE_SetAsCurrent(storey);
            Assert.Equal(new[] { "0.0", "0.0", "262.5" }, new[] { tree.NODE_MovementGet(0).cValX, tree.NODE_MovementGet(0).cValY, tree.NODE_MovementGet(0).cValZ });
            mdi.Close();
        }

        // The storey dialog asked to show the building section name, opened on a project with a
        // storey, shows the name with the unused section name in it
        [Fact]
        public void StoreyDialogShowsTheSectionNameOnRequest()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            using (Forms.CreateStoreyDlg dlg = new Forms.CreateStoreyDlg(mdi, true))
            {
                dlg.Show();
                Application.DoEvents();
                Control name = dlg.Controls.Find("tBoxBauAb", true).Single();
                Assert.True(name.Visible);
                Assert.Equal(p.GetUnusedBuildSecName(p.CurrentBuildSectionID), name.Text);
                dlg.Close();
            }
            mdi.Close();
        }

        // The wall node is made by the wall plug-in, which hands its wall maker (HRB) out only under a
        // licence; the axis that the wall commands place from the picked points is the program's own.
        [Fact]
        public void WallAxisFollowsThePlacingSide()
        {
            var m = Matrix43.Init();
            var seg = new EqRay(true, new VecXYZ(0, 0, 0), new VecXYZ(3, 0, 0));
            Func<int, int, EqRay> axis = (b, e) => Beaver.Commands.Wall.CmdHowInsertWallBase.GetAxisFromWorldPoints(m, seg, b, e, 0.3, 0);
            // 0: on the axis, 1: inside (half the width to the right), 2: outside.
            Assert.Equal(0, axis(0, 0).Org.Y, 9);
            Assert.Equal(-0.15, axis(1, 1).Org.Y, 9);
            Assert.Equal(-0.15, axis(1, 1).NewP2.Y, 9);
            Assert.Equal(0.15, axis(2, 2).NewP2.Y, 9);
            Assert.Equal(3, axis(2, 2).NewP2.X, 9);
            // Inside at the start, outside at the end: the axis crosses, tilted by asin(0.3 / 3).
            Assert.Equal(-0.15 * Math.Sqrt(0.99), axis(1, 2).Org.Y, 9);
            Assert.Equal(0.15 * Math.Sqrt(0.99), axis(1, 2).NewP2.Y, 9);
        }

        class Plate : Beaver.Commands.CmdCreatePlate
        {
            public Plate(MDIParent m, bool hole = false) : base(m, false, hole, false, null) { }
            public int Target;
            // The points picked on the plane z = 0 (of the plate Target for a hole), then finish and the dialog's OK.
            public void Create(params double[] xy)
            {
                mRefPlane = new EqPlane(new VecXYZ(0, 0, 0), new VecXYZ(0, 0, 1)) { Tag = Target };
                mMatrix = new Matrix43W(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0);
                mMatrixInv = new Matrix43W(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0);
                for (int i = 0; i < xy.Length; i += 2) mPoints.Add(new PolyPointW(xy[i], xy[i + 1], 0));
                mnuFinish_Click(null, null);
                if (!mbDiff) CreatePlateNode();
                Form dlg = Application.OpenForms.OfType<Beaver.Forms.PlateParamsDlg>().Single();
                ((Button)dlg.Controls.Find("buttonOk", true).Single()).PerformClick();
            }
        }

        [Fact]
        public void PlateLandsInTheBuildingSection()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            new Plate(mdi).Create(0, 0, 400, 0, 400, 300, 0, 300);
            NCTreeStructW tree = p.NcTree;
            int plate = tree.BOUGH_GetTreeIDArray(p.CurrentBuildSectionID, -1, -1).ItemVal(0);
            Assert.Equal(10, tree.PLATE_GetThickness(plate));
            Assert.Equal(4, tree.PLATE_GetPolygon(plate).Count);
            Assert.Single(p.UndoList.Cast<object>());
            // A hole cut into the plate lands under it.
            new Plate(mdi, true) { Target = plate }.Create(100, 100, 200, 100, 200, 200);
            int hole = tree.NODE_ClientGetID(tree.NODE_SetAsCurrent(plate) ? tree.NODE_ClientGetCnt() - 1 : -1);
            Assert.Equal("Hole", tree.NODE_GetName(hole));
            Assert.Equal(3, tree.PLATE_GetPolygon(hole).Count);
            Assert.Equal(2, p.UndoList.Count);
            mdi.Close();
        }

        [Fact]
        public void DeleteCommandRemovesTheSelectedPlate()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            new Plate(mdi).Create(0, 0, 400, 0, 400, 300, 0, 300);
            int plate = p.NcTree.BOUGH_GetTreeIDArray(p.CurrentBuildSectionID, -1, -1).ItemVal(0);
            var cmd = new Beaver.Commands.Delete.CmdDeleteComponent(mdi);
            // The pick (the kernel's tessellation is a stand-in) selects the plate's box.
            p.D3DModelCache.boxCollection.Add(new BeaverDll.View3D.XModel.Line3DObj { mTreeID = plate });
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            Assert.False(p.NcTree.NODE_SetAsCurrent(plate));
            Assert.Equal(2, p.UndoList.Count);
            mdi.Close();
        }

        [Fact]
        public void DeleteByBuildingSectionTakesOnlyItsAuxLines()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            new AuxLine(mdi).Place(0, 0, 1, 0);
            int keep = tree.NODE_GetCurrentID();
            Assert.True(p.CreateStorey("OG", 280, true));
            new AuxLine(mdi).Place(0, 0, 1, 0);
            int gone = tree.NODE_GetCurrentID();
            // The kernel's catalogue numbers an aux line 70001; the stand-in tree holds no catalogue.
            foreach (int id in new[] { keep, gone }) { Assert.Equal("AUXILIARY_LINE", tree.NODE_AttribGet("TypName", id)); tree.NODE_SetAsCurrent(id); tree.NODE_SetMachineNumber(70001); }
            tree.NODE_SetAsCurrent(p.CurrentBuildSectionID);
            int group = tree.NODE_CreateLogicalClient("G");
            tree.NODE_SetAsCurrent(group);
            tree.NODE_SetMachineNumber(20001);
            var cmd = new Beaver.Commands.Delete.CmdDeleteAuxLines(mdi);
            var how = new Beaver.Commands.Delete.CmdHowDeleteByStoryOrBuildSec(cmd, p.CurrentBuildSectionID, (int)Beaver.Commands.eDeleteMode.AuxLine);
            how.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            Assert.False(tree.NODE_SetAsCurrent(gone));
            Assert.True(tree.NODE_SetAsCurrent(keep));
            Assert.Equal(1, p.UndoList.Count);
            // Coming back, the delete command clears groups left empty.
            cmd.OnCmdComeBack((ChildViewBase)mdi.ActiveChild, how);
            Assert.False(tree.NODE_SetAsCurrent(group));
            mdi.Close();
        }

        // A line selection of rafters across a purlin alone boxes nothing; the right click back
        // takes away no box, so the rafter picked before it stays selected.
        [Fact]
        public void LineSelectionStepsBackOverItsOwnBoxesOnly()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            tree.NODE_SetAsCurrent(p.CurrentBuildSectionID);
            int rafter = tree.NODE_PlaceComponent("Sparren", new XYZW(0, 200, 250), new XYZW(400, 200, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10006);
            tree.NODE_SetAsCurrent(p.CurrentBuildSectionID);
            int purlin = tree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            p.ComputeTheModel(false);
            p.D3DModelCache.mParameter.mPickFilter = new intCollection(10006, 10007);
            var cmd = new Beaver.Commands.CmdHowSelectOnLine(new Beaver.Commands.Delete.CmdDeleteComponent(mdi), Beaver.Commands.eSelectDialogTypes.multy, BeaverDll.eBoxTypes.enumNC_Selected);
            mdi.view.SetBoxElement(rafter);
            // The line crosses the purlin at its middle, square to it.
            VecXYZ min = new VecXYZ(1E+16, 1E+16, 1E+16), max = new VecXYZ(-1E+16, -1E+16, -1E+16);
            Assert.True(p.D3DModelCache.FindTesselObj(purlin).GetBox(ref min, ref max, true));
            double x = (min.X + max.X) * 0.5, z = (min.Z + max.Z) * 0.5, w = max.Y - min.Y;
            var all = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(Beaver.Commands.CmdHowSelectOnLine).GetField("mP1", all).SetValue(cmd, new VecXYZ(x, min.Y - w, z));
            typeof(Beaver.Commands.CmdHowSelectOnLine).GetField("mP2", all).SetValue(cmd, new VecXYZ(x, max.Y + w, z));
            typeof(Beaver.Commands.CmdHowSelectOnLine).GetMethod("StepThree", all).Invoke(cmd, null);
            cmd.mMouseButtonRigth = true;
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            Assert.Equal(new[] { rafter }, p.D3DModelCache.boxCollection.Cast<BeaverDll.View3D.XModel.MBaseObj>().Select(b => b.mTreeID));
            mdi.Close();
        }

        // A line selection across a rafter that the filter admits boxes it at the point where the
        // line meets it.
        [Fact]
        public void LineSelectionBoxesTheAdmittedPartItCrosses()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            tree.NODE_SetAsCurrent(p.CurrentBuildSectionID);
            int rafter = tree.NODE_PlaceComponent("Sparren", new XYZW(0, 200, 250), new XYZW(400, 200, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10006);
            p.ComputeTheModel(false);
            p.D3DModelCache.mParameter.mPickFilter = new intCollection(10006, 10007);
            var cmd = new Beaver.Commands.CmdHowSelectOnLine(new Beaver.Commands.Delete.CmdDeleteComponent(mdi), Beaver.Commands.eSelectDialogTypes.multy, BeaverDll.eBoxTypes.enumNC_Selected);
            VecXYZ min = new VecXYZ(1E+16, 1E+16, 1E+16), max = new VecXYZ(-1E+16, -1E+16, -1E+16);
            Assert.True(p.D3DModelCache.FindTesselObj(rafter).GetBox(ref min, ref max, true));
            double x = (min.X + max.X) * 0.5, z = (min.Z + max.Z) * 0.5, w = max.Y - min.Y;
            var all = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(Beaver.Commands.CmdHowSelectOnLine).GetField("mP1", all).SetValue(cmd, new VecXYZ(x, min.Y - w, z));
            typeof(Beaver.Commands.CmdHowSelectOnLine).GetField("mP2", all).SetValue(cmd, new VecXYZ(x, max.Y + w, z));
            typeof(Beaver.Commands.CmdHowSelectOnLine).GetMethod("StepThree", all).Invoke(cmd, null);
            Assert.Equal(new[] { rafter }, p.D3DModelCache.boxCollection.Cast<BeaverDll.View3D.XModel.MBaseObj>().Select(b => b.mTreeID));
            Assert.Null(p.D3DModelCache.FindTesselObj(rafter).mIdentPoint);
            mdi.Close();
        }

        class ParaWall : Beaver.Commands.Wall.CmdHowInsertWallPara
        {
            public ParaWall(MDIParent m) : base(new Beaver.Commands.CmdInsertWall(m))
            {
                // the edge picked in step 1: along X, the wall to be placed on its +Y side
                mRefEdge = new EqRay(true, new VecXYZ(0, 0, 0), new VecXYZ(3, 0, 0));
                mRefDir = new VecXYZ(0, 1, 0);
            }
            // The distance dialog of step 2 confirmed with d.
            public void Distance(double d)
            {
                mStep = 2;
                SetDistance(d);
                mStep = 3;
            }
        }

        // job "Parallel wall": the distance 0.5 set, a right click back to step 2 and 0.5 set
        // again; the wall stays 0.5 from the picked edge
        [Fact]
        public void ParallelWallSetAgainAfterStepBackKeepsItsDistance()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            var wall = new ParaWall(mdi);
            wall.Distance(0.5);
            wall.mMouseButtonRigth = true;
            wall.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            wall.mMouseButtonRigth = false;
            Assert.Equal(2, wall.step);
            wall.Distance(0.5);
            Assert.Equal(new[] { 0.5, 0.5 }, new[] { wall.StartP.Y, wall.EndP.Y }.Select(y => Math.Round(y, 9)));
            mdi.Close();
        }

        class SinglePick : Beaver.Commands.CmdHowSelectSingle
        {
            public SinglePick(MDIParent m) : base(new Beaver.Commands.Delete.CmdDeleteComponent(m), Beaver.Commands.eSelectDialogTypes.change, BeaverDll.eBoxTypes.ELEMENT) { }
            // A click on a 2D object: no tree node and no point where the view ray meets a solid.
            public void Click(ChildViewBase view, BeaverDll.View2D.Obj2D obj, bool shift)
            {
                mChildView = view;
                mCurrentTreeID = -1;
                mCurrentObj2D = obj;
                mCurrentInterPoint = null;
                mIsBeingShiftKey = shift;
                OnContainerClick(view, EventArgs.Empty);
            }
        }

        // A single selection in change mode: a 2D line picked, then another one with Shift; the
        // second one is boxed and held as the selection.
        [Fact]
        public void ShiftPickOfA2DObjectInChangeModeSelectsIt()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            Assert.True(mdi.view.Open2DView(BeaverDll.eViewTypes.XY, 0));
            ChildViewBase view = (ChildViewBase)mdi.ActiveChild;
            var first = new BeaverDll.View2D.Line2D(new VecXY(0, 0), new VecXY(1, 0));
            var second = new BeaverDll.View2D.Line2D(new VecXY(0, 1), new VecXY(1, 1));
            var pick = new SinglePick(mdi);
            pick.Click(view, first, false);
            pick.Click(view, second, true);
            Assert.Contains(p.D3DModelCache.boxCollection.Cast<BeaverDll.View3D.XModel.MBaseObj>(), b => b.mTag == second);
            Assert.Equal(1, pick.cntSelectedElements);
            mdi.Close();
        }

        // Delete in region: a box drawn over unit A, then the third pick on the drawn line itself,
        // where the box has no width, offers no unit; the command starts again at the first pick.
        // So does a box drawn over A, a right click back to the second pick, that pick again and
        // the third pick with no box drawn since.
        [Fact]
        public void DeleteInRegionWithoutWidthOffersNoUnit()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            tree.NODE_SetAsCurrent(p.CurrentBuildSectionID);
            tree.NODE_PlaceComponent("A", new XYZW(0, 0, 0), new XYZW(100, 0, 0), 0, 10, 20);
            tree.NODE_SetMachineNumber(70002);
            p.ComputeTheModel(false);
            var cmd = new Beaver.Commands.Delete.CmdDeleteInRegion(mdi);
            var all = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            Action<string, object> set = (f, v) => typeof(Beaver.Commands.Delete.CmdDeleteInRegion).GetField(f, all).SetValue(cmd, v);
            Action<string, object[]> call = (m, a) => typeof(Beaver.Commands.Delete.CmdDeleteInRegion).GetMethod(m, all).Invoke(cmd, a);
            set("mP1", new VecXYZ(-0.5, -0.5, -1));
            call("SetStepTwo", null);
            set("mP2", new VecXYZ(1.5, -0.5, -1));
            call("SetStepThree", null);
            call("ShowPreviewQuader", new object[] { new VecXYZ(1, 0.5, 1) });
            call("ShowPreviewQuader", new object[] { new VecXYZ(1, -0.5, 1) });
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            Form dlg = Application.OpenForms.OfType<Beaver.Forms.Generell.DeleteInRegionDlg>().FirstOrDefault();
            dlg?.Close();
            Assert.Null(dlg);
            Assert.Equal(1, cmd.step);
            set("mP1", new VecXYZ(-0.5, -0.5, -1));
            call("SetStepTwo", null);
            set("mP2", new VecXYZ(1.5, -0.5, -1));
            call("SetStepThree", null);
            call("ShowPreviewQuader", new object[] { new VecXYZ(1, 0.5, 1) });
            cmd.mMouseButtonRigth = true;
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            cmd.mMouseButtonRigth = false;
            Assert.Equal(2, cmd.step);
            set("mP2", new VecXYZ(1.5, -0.5, -1));
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            cmd.OnContainerClick(mdi.ActiveChild, EventArgs.Empty);
            dlg = Application.OpenForms.OfType<Beaver.Forms.Generell.DeleteInRegionDlg>().FirstOrDefault();
            dlg?.Close();
            Assert.Null(dlg);
            Assert.Equal(1, cmd.step);
            mdi.Close();
        }

        class AuxLine : Beaver.Commands.Auxiliary.CmdHowAuxLineBase
        {
            public AuxLine(MDIParent m) : base(new Beaver.Commands.Auxiliary.CmdAuxLine(m, Beaver.Commands.Auxiliary.eAuxLineTypes.LineTwoPoints), Beaver.Commands.Auxiliary.eAuxLineTypes.LineTwoPoints) { }
            public bool Place(double x1, double y1, double x2, double y2)
            {
                mRefPlane = new EqPlane(new VecXYZ(0, 0, 0), new VecXYZ(0, 0, 1));
                return PlaceAuxLine(new EqRay(new VecXYZ(x1, y1, 0), new VecXYZ(x2, y2, 0)));
            }
        }

        class Line2D : Beaver.Commands.Auxiliary.CmdCreate2PointLine
        {
            public Line2D(MDIParent m) : base(m, false, true) { }
            // The second click, with both points taken and the preview drawn.
            public void Click(double x1, double y1, double x2, double y2)
            {
                mbShowDlg = false;
                mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                mP1 = new VecXY(x1, y1);
                mP2 = new VecXY(x2, y2);
                mChildView.graphics2D.theRunningObjs.Add(new BeaverDll.View2D.Line2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));
                mStep = 2;
                OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        class Dimension : Beaver.Commands.Measure.CmdHowMeasurePP
        {
            public Dimension(MDIParent m) : base(new Beaver.Commands.Measure.CmdMeasure(m, Beaver.Commands.Measure.eMeasureCommandType.measure_single), BeaverDll.eMeasureTypes.horizontal) { }
            // Start and end picked on a 2D object, the place clicked, then the right click that ends the chain.
            public void Place(BeaverDll.View2D.Obj2D on, double x1, double x2, double y)
            {
                mStartPointParentObj2 = on;
                mStartPoint = new VecXYZ(x1, 0, 0);
                mEndPoint = new VecXYZ(x2, 0, 0);
                mStep = 3;
                OnContainerClick(mChildView, EventArgs.Empty);
                mPlacePoint = new VecXYZ(x1, y, 0);
                OnContainerClick(mChildView, EventArgs.Empty);
                mMouseButtonRigth = true;
                OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        class Caption : Beaver.Commands.CmdCreateAlignedText
        {
            public Caption(MDIParent m) : base(m, true, false) { }
            // Both points and the place clicked; the caption dialog comes with the last click.
            public void Click(double x1, double y1, double x2, double y2)
            {
                mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                mP1 = new VecXY(x1, y1);
                mP2 = new VecXY(x2, y2);
                for (int i = 0; i < 3; i++) OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        [Fact]
        public void AuxLineAndObjects2DLand()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            AuxLine aux = new AuxLine(mdi);
            Assert.True(aux.Place(0, 0, 3, 4));
            Assert.False(aux.Place(1, 1, 1, 1.000001));
            NCTreeStructW tree = p.NcTree;
            Assert.Equal(1, tree.NODE_SetAsCurrent(p.CurrentBuildSectionID) ? tree.NODE_ClientGetCnt() : -1);
            int auxline = tree.NODE_ClientGetID(0);
            Assert.Equal("AUXILIARY_LINE", tree.NODE_AttribGet("TypName", auxline));
            Assert.Equal(500, tree.NODE_ParameterGet(auxline, "L").dVal, 6);
            Assert.True(mdi.view.Open2DView(BeaverDll.eViewTypes.XY, 0));
            new Line2D(mdi).Click(0, 0, 1, 1);
            var objs = ((ChildViewBase)mdi.ActiveChild).graphics2D.theExtObjs;
            var line = Assert.IsType<BeaverDll.View2D.Line2D>(objs.Cast<object>().Single());
            new Dimension(mdi).Place(line, 0, 2, 1);
            Assert.IsType<BeaverDll.View2D.Obj2DMeasurementChain>(objs.Cast<object>().Last());
            new Caption(mdi).Click(0, 0, 1, 1);
            Assert.Equal(45, Assert.IsType<BeaverDll.View2D.Obj2DCaption>(objs.Cast<object>().Last()).mTextAng, 6);
            Assert.Equal(3, p.UndoList.Count);
            mdi.Close();
        }

        // job "Resolve group" on a selected stop (operation, machine part, stop): the parts under
        // the stop go up to the operation
        [Fact]
        public void ResolvedStopHandsItsPartsToTheOperation()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            Func<int, int, int> node = (parent, machine) => { int id = tree.NODE_CreateLogicalClient(parent, "N" + machine, new Matrix43W()); tree.NODE_SetAsCurrent(id); tree.NODE_SetMachineNumber(machine); return id; };
            int operation = node(p.CurrentBuildSectionID, 80109);
            int stop = node(node(operation, 80101), 80410);
            int part = node(stop, 10001);
            p.D3DModelCache.boxCollection.Add(new BeaverDll.View3D.XModel.MBaseObj(stop) { mFilterNumber = 80410 });
            new Beaver.Commands.Generell.CmdGroupResolve(mdi);
            Assert.Equal(operation, tree.NODE_GetParentID(part));
            mdi.Close();
        }

        class AutoMeasure : Beaver.Commands.Measure.CmdAutoMeasure_Wall
        {
            public AutoMeasure(MDIParent m) : base(m) { }
            // Step 2 with the chains of the last mouse move, then the click that places them.
            public void Click(params BeaverDll.View2D.Obj2DMeasurementChain[] chains)
            {
                typeof(Beaver.Commands.Measure.CmdAutoMeasureBase).GetField("mMeasureChains", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this, chains.ToList());
                mStep = 2;
                OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        // job "Measure wall": two chain rows placed by one click are one undo step
        [Fact]
        public void AutoMeasureChainsPlacedByOneClickAreOneUndoStep()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            Assert.True(mdi.view.Open2DView(BeaverDll.eViewTypes.XY, 0));
            ChildViewBase view = (ChildViewBase)mdi.ActiveChild;
            Func<double, BeaverDll.View2D.Obj2DMeasurementChain> chain = d => new BeaverDll.View2D.Obj2DMeasurementChain(view.graphics2D[view.PartialItem], new VecXY(0, 0), new VecXY(1, 0), d, new BeaverDll.MeasureUtils.MeasureFormatPara(), 81003, false);
            new AutoMeasure(mdi).Click(chain(0.5), chain(1));
            Assert.Equal(2, view.graphics2D.theExtObjs.Count);
            Assert.Single(p.UndoList.Cast<object>());
            mdi.Close();
        }

        class BoardWallView : ChildWallView2D
        {
            public BoardWallView() : base(-1, false, false, false) { }
            // The ground points of the given parts, left edges and centres, as the plain ground chain takes them.
            public System.Collections.Generic.List<VecXY> Ground(MDIParent m, params int[] parts)
            {
                mMdi = m;
                mWallMeasure = new WallMeasure(m.NcTree);
                mMatPartialView = Matrix43.Init();
                mInfoCol = new TimberInfoCollection();
                foreach (int part in parts)
                    mInfoCol.Add(new TimberInfo(part));
                return getMeasureOnGround(true, true, false);
            }
        }

        // job "Measure wall": a layer of boards (type 10127) gives a left point and a centre per
        // board on the ground chain, the last centre one board on
        [Fact]
        public void WallBoardsGiveTheirGroundPoints()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            NCTreeStructW tree = p.NcTree;
            int[] boards = new int[3];
            for (int i = 0; i < 3; i++)
            {
                tree.NODE_SetAsCurrent(p.CurrentBuildSectionID);
                boards[i] = tree.NODE_PlaceComponent("Schalung", new XYZW(20 * i, 0, 0), new XYZW(20 * i, 0, 250), 0, 2, 20);
                tree.NODE_SetMachineNumber(10127);
                tree.NODE_MovementAdd(1, "0", "0", "10");
            }
            // made without its window: the tool bar's cursors are not found here
            BoardWallView view = (BoardWallView)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BoardWallView));
            System.Collections.Generic.List<VecXY> ground = view.Ground(mdi, boards);
            Assert.Equal(new[] { -0.2, -0.1, 0, 0.1, 0.2, 0.3 }, ground.Select(v => Math.Round(v.X, 6)));
            // two boards: no spacing before the last one to take its centre from
            Assert.Equal(new[] { -0.2, -0.1, 0 }, view.Ground(mdi, boards[0], boards[1]).Select(v => Math.Round(v.X, 6)));
            mdi.Close();
        }

        // job "Polygon wizard": an opening clicked right beside the start of its edge is shown
        // where it was clicked, on the side where it is merged, as one clicked further along
        [Fact]
        public void WizardOpeningIsShownOnTheClickedSide()
        {
            IniFile form = new IniFile();
            IniSection section = new IniSection { mName = "Form" };
            foreach (string[] e in new[] { new[] { "Name", "Rechteck" }, new[] { "M1", "40" }, new[] { "M2", "20" }, new[] { "P1", "0,0" }, new[] { "P2", "M1,0" }, new[] { "P3", "M1,M2" }, new[] { "P4", "0,M2" } })
                section.mEntrys.Add(new IniEntry(e[0]) { entryWerte = e[1] });
            form.mSections.Add(section);
            IniFile openings = new IniFile();
            openings.mSections.Add(new IniSection { mName = "Openings" });
            var manager = new Beaver.Common.PolygonWizard.OpeningManager(openings, null);
            var template = new Beaver.Common.PolygonWizard.Template(form);
            // the edge on screen at scale 1, where Y points down: 30 below it is -30 across the edge
            EqRay local = new EqRay(new VecXY(0, 0), new VecXY(200, 0));
            EqRay pixel = new EqRay(new VecXY(100, 200), new VecXY(300, 200));
            foreach (int along in new[] { 50, 0 })
            {
                var opening = new Beaver.Common.PolygonWizard.Opening(template, local, pixel, new VecXYZ(along, -30, 0), new VecXYZ(along, -30, 0), manager, 0, new System.Drawing.Point(100 + along, 230));
                Assert.Equal(new System.Drawing.PointF(100 + along, 230), opening.PixelPoint());
            }
        }

        class MeasurePoint : Beaver.Commands.CmdInsertMeasurePoint
        {
            public MeasurePoint(MDIParent m) : base(m) { }
            // The point picked for the boxed chains.
            public void Click(double x, double y)
            {
                mP1 = new VecXY(x, y);
                OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        // job "Insert measure point": a point that the first boxed chain already holds still goes
        // into the second one
        [Fact]
        public void MeasurePointGoesIntoEveryBoxedChain()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            Assert.True(mdi.view.Open2DView(BeaverDll.eViewTypes.XY, 0));
            ChildViewBase view = (ChildViewBase)mdi.ActiveChild;
            Func<double, BeaverDll.View2D.Obj2DMeasurementChain> chain = l =>
            {
                var c = new BeaverDll.View2D.Obj2DMeasurementChain(view.graphics2D[view.PartialItem], new VecXY(0, 0), new VecXY(l, 0), 0.5, new BeaverDll.MeasureUtils.MeasureFormatPara(), 81003, false);
                c.AddMeasurePoint(new BeaverDll.View2D.MeasurePointChaining(c, new VecXY(0, 0), l));
                return c;
            };
            view.graphics2D.TheBoxObjs.Add(chain(1));
            view.graphics2D.TheBoxObjs.Add(chain(2));
            new MeasurePoint(mdi).Click(1, 0);
            Assert.Equal(new[] { 1, 2 }, view.graphics2D.TheBoxObjs.Cast<BeaverDll.View2D.Obj2DMeasurementChain>().Select(c => c.mPoints.Count));
            mdi.Close();
        }

        // job "Select": a boxed macro shrinks by 1 % at each repeat of a held '<', and '>' pressed
        // meanwhile does not shrink it; once that key is let go, '>' grows it. Here '<' and '>'
        // come from the comma and period keys with Shift.
        [Fact]
        public void MacroGrowsWithTheGrowKeyAfterTheShrinkKey()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            Assert.True(mdi.view.Open2DView(BeaverDll.eViewTypes.XY, 0));
            ChildViewBase view = (ChildViewBase)mdi.ActiveChild;
            var macro = new BeaverDll.View2D.Macro2D(new BeaverDll.View2D.Obj2DList { new BeaverDll.View2D.Line2D(new VecXY(0, 0), new VecXY(1, 0), view.graphics2D[view.PartialItem]) });
            view.graphics2D.thePartialObjs.Add(macro);
            view.graphics2D.TheBoxObjs.Add(macro);
            p.D3DModelCache.boxCollection.Add(new BeaverDll.View3D.XModel.Carrier2DObj(macro));
            view.graphics2D.mTheGripObjs.Add(macro.CreateGrips());
            var cmd = new Beaver.Commands.CmdSelectionAndInfo(mdi);
            Action<string, Keys> hold = (chars, key) =>
            {
                foreach (char c in chars) cmd.OnContainerKeyPress(view, new KeyPressEventArgs(c));
                cmd.OnContainerKeyUp(view, new KeyEventArgs(key | Keys.Shift));
            };
            hold("<<<>", Keys.Oemcomma);
            Assert.Equal(0.99 * 0.99, view.graphics2D.TheBoxObjs[0].GetBox().Width, 9);
            hold(">>>", Keys.OemPeriod);
            Assert.Equal(0.99 * 0.99 * 1.01 * 1.01, view.graphics2D.TheBoxObjs[0].GetBox().Width, 9);
            mdi.Close();
        }

        // A copy of the free measure settings keeps their colour
        [Fact]
        public void CopiedMeasureSettingsKeepTheirColour()
        {
            Beaver.Forms.Defaults.FreeMeasureSettingsDlg settings = new Beaver.Forms.Defaults.FreeMeasureSettingsDlg { miColor = System.Drawing.Color.Red.ToArgb() };
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), settings.Clone().miColor);
        }

        // Opening a project copies the data of its ProjInfo.para into the project tree: the
        // builder, planner and contractor come back from the tree with the project name.
        [Fact]
        public void ProjectInfoIsCopiedIntoTheTreeWhole()
        {
            Beaver.Forms.Defaults.ProjectDataDlgParam data = new Beaver.Forms.Defaults.ProjectDataDlgParam { mProName = "Haus", mBauName = "Muster", mPlanOrt = "Ulm", mTragNName = "Eva", mbShowNextProject = true };
            NCTreeStructW tree = new NCTreeStructW(true);
            Assert.True(Beaver.Forms.Defaults.ProjectDataDlgParam.ProjectDataToTree(data, tree));
            Beaver.Forms.Defaults.ProjectDataDlgParam read = Beaver.Forms.Defaults.ProjectDataDlgParam.ProjectDataFromTree(tree);
            Assert.Equal(new[] { "Haus", "Muster", "Ulm", "Eva" }, new[] { read.mProName, read.mBauName, read.mPlanOrt, read.mTragNName });
            Assert.True(read.mbShowNextProject);
        }

        // job "Floor plate from element planes": a click with no element picked, then a height,
        // gives no plate; the command goes back to picking the planes
        [Fact]
        public void FloorPlateWithNoPlanePickedGoesBackToPicking()
        {
            ProjectData p;
            MDIParent mdi = Open(out p);
            ChildViewBase view = (ChildViewBase)mdi.ActiveChild;
            var cmd = new Beaver.Commands.CmdCreateFloorPlate(mdi);
            cmd.OnCmdComeBack(view, cmd);
            Assert.Equal(2, cmd.step);
            cmd.mSelPoint1 = new VecXYZ(0, 0, 1);
            cmd.OnCmdComeBack(view, cmd);
            Assert.Equal(1, cmd.step);
            mdi.Close();
        }
    }
}
