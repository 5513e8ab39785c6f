/*
 * Drives the main window's cut, insert, mirror and connector commands on a live project tree and
 * checks the nodes they leave. Open builds the window on a temp program folder and starts a timer
 * whose ticks confirm every modal dialog, so commands that show dialogs run to their end
 * unattended. Timber places parts under a parent with a fixed machine number. The command tests
 * put picks into the model cache's boxCollection and set private step fields by reflection before
 * calling a later step. Pick coordinates are a hundredth of tree coordinates, so x 305 is picked
 * as 3.05.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Commands.Edit;
using Beaver.Commands.Generell;
using Beaver.Forms;
using Beaver.Forms.Components;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    /// <summary>
    /// Jobs that copy parts of the project tree into a buffer or another tree and back: cut,
    /// storey insert, mirror, timber connector.
    /// </summary>
    public class CopyInsertTests
    {
        // The main window on a new project; modal dialogs are confirmed with OK, after prepare.
        static MDIParent Open(System.Windows.Forms.Timer t, Action<Form> prepare = null)
        {
            // The trailing backslash matters because mStandardPath and later file paths are built
            // from it by plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "bci" + Guid.NewGuid().ToString("N")) + "\\";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = dir + "Standard\\";
            // Creates Standard\XmlFiles under the new folder, so the standard path set just above
            // exists before the window uses it.
            Directory.CreateDirectory(dir + "Standard/XmlFiles");
            mdi.comData.BuildFontlist();
            // A Windows Forms timer ticks on the UI thread, so it still fires while ShowDialog
            // runs its modal loop; each tick handles every modal form open at that moment.
            t.Tick += (s, e) =>
            {
                // ToList takes a copy first, because clicking OK or closing a form changes
                // Application.OpenForms while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // prepare runs before OK, so a test can fill in a dialog: the insert test
                    // loads its tree into InsertGroupDlg, and the connector test selects a
                    // catalogue node.
                    prepare?.Invoke(f);
                    // Dialogs name their OK button either buttonOk or btnOK; a form with neither
                    // is closed instead.
                    Button ok = (f.Controls.Find("buttonOk", true).FirstOrDefault() ?? f.Controls.Find("btnOK", true).FirstOrDefault()) as Button;
                    // VersionInnovationsDlg is closed rather than confirmed, even when it has such
                    // a button.
                    if (ok != null && !(f is Beaver.Forms.Generell.VersionInnovationsDlg))
                        ok.PerformClick();
                    else
                        f.Close();
                }
            };
            t.Start();
            // The timer is already started here, so dialogs that appear from this point on are
            // handled.
            mdi.Show();
            Application.DoEvents();
            mdi.CreateNewProjectWithoutStoreyDlg();
            return mdi;
        }

        static int Timber(NCTreeStructW tree, int parent, double x1, double y1, double z1, double x2, double y2, double z2)
        {
            // Making parent current puts the new part under it. The calls without an id that
            // follow act on the part just placed, which the cut test shows by naming B this way
            // and reading the name back.
            tree.NODE_SetAsCurrent(parent);
            // The last two numbers are the cross section: the joist hanger test calls a part from
            // this helper 10/20, and the beam it places with 16, 26 a 16/26.
            int id = tree.NODE_PlaceComponent("Balken", new XYZW(x1, y1, z1), new XYZW(x2, y2, z2), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            return id;
        }

        static double[] Params(NCTreeStructW tree, int id)
        {
            // The three size parameters in a fixed order, so readings taken before and after
            // compare as arrays.
            return new[] { "LX", "WY", "HZ" }.Select(p => tree.NODE_ParameterGet(id, p).dVal).ToArray();
        }

        // job: timber A cut at timber B's face through the cut command's dialog leaves B whole
        [Fact]
        public void CutKeepsTheTargetTimberWhole()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    MDIParent mdi = Open(t);
                    NCTreeStructW tree = mdi.NcTree;
                    int bs = mdi.project.CurrentBuildSectionID;
                    // A runs along x from 0 to 400; B crosses it along y at x 300, so with width
                    // 10, B's face toward A is at x 295.
                    int a = Timber(tree, bs, 0, 0, 0, 400, 0, 0);
                    int b = Timber(tree, bs, 300, -100, 0, 300, 100, 0);
                    tree.NODE_SetName("B");
                    double[] before = Params(tree, b);
                    CmdCreateCut cmd = new CmdCreateCut(mdi);
                    // The pick on A is its top face at x 350 with normal up; the pick on B is the
                    // plane x 295 facing -x, toward A.
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(a, new EqPlane(new VecXYZ(3.5, 0, 0.1), new VecXYZ(0, 0, 1))));
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(b, new EqPlane(new VecXYZ(2.95, 0, 0), new VecXYZ(-1, 0, 0))));
                    // The private pick count is set to 1 so that SetStepThree runs as if picking
                    // were done, with the two boxCollection entries above as the picks.
                    typeof(CmdEditComponentBase).GetField("mSelectedCnt1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cmd, 1);
                    cmd.SetStepThree();
                    // B must still be the same physical part under the build section, with its
                    // name, machine number and sizes unchanged.
                    Assert.True(tree.NODE_SetAsCurrent(b));
                    Assert.Equal("B", tree.NODE_GetName());
                    Assert.False(tree.NODE_IsLogical(b));
                    Assert.Equal(10001, tree.NODE_GetMachineNumber(b));
                    Assert.Equal(bs, tree.NODE_GetParentID(b, 1));
                    Assert.Equal(before, Params(tree, b));
                    mdi.Close();
                }
            });
        }

        // job: a saved storey (storey, building section, post) inserted at 5.5 m lands under the
        // building as storey - building section - post, the storey and its post at 550
        [Fact]
        public void InsertedStoreyHoldsItsPartsAtItsHeight()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vst");
                    // The group is built in a separate tree: storey OG, a building section under
                    // it and one post. Each logical node gets its own machine number so its copy
                    // can be recognised after insertion.
                    NCTreeStructW saved = new NCTreeStructW(false);
                    int storey = saved.NODE_CreateLogicalClient(0, "OG", new Matrix43W());
                    saved.NODE_SetMachineNumber(storey, 80001);
                    int bs = saved.NODE_CreateLogicalClient(storey, "BA", new Matrix43W());
                    saved.NODE_SetMachineNumber(bs, 80002);
                    Timber(saved, bs, 150, 0, 0, 150, 0, 250);
                    saved.SaveAsXML(file);
                    // The private tree field of InsertGroupDlg; prepare loads the saved file into
                    // it only while the dialog holds none, so a tree it already has is not
                    // replaced.
                    FieldInfo groupTree = typeof(InsertGroupDlg).GetField("mNcTree", BindingFlags.NonPublic | BindingFlags.Instance);
                    MDIParent mdi = Open(t, f =>
                    {
                        if (f is InsertGroupDlg && groupTree.GetValue(f) == null)
                        {
                            NCTreeStructW read = new NCTreeStructW(false);
                            read.LoadFromXML(file);
                            groupTree.SetValue(f, read);
                        }
                    });
                    NCTreeStructW tree = mdi.NcTree;
                    // The count is taken before inserting, so the new post is expected as one
                    // more.
                    int posts = tree.BOUGH_GetTreeIDArray(0, 10001, 10001).Count;
                    CmdInsertGroup cmd = new CmdInsertGroup(eGroupTyp.storey, mdi);
                    // 5.5 in pick units is z 550 in the tree.
                    cmd.InsertCroup(Matrix43.Translation(0, 0, 5.5), -1);
                    longArrayW ids = tree.BOUGH_GetTreeIDArray(0, 10001, 10001);
                    Assert.Equal(posts + 1, ids.Count);
                    // The last id is taken as the inserted post; its parents one and two levels up
                    // are the copied building section and storey.
                    int post = ids.ItemVal(ids.Count - 1);
                    int newStorey = tree.NODE_GetParentID(post, 2);
                    Assert.Equal(80002, tree.NODE_GetMachineNumber(tree.NODE_GetParentID(post, 1)));
                    Assert.Equal(80001, tree.NODE_GetMachineNumber(newStorey));
                    Assert.Equal("OG", tree.NODE_GetName(newStorey));
                    // The storey's origin is at z 550 from the translation; the post, saved at
                    // height 0, is at z 550 too, and its x stays at 150.
                    Assert.Equal(550, tree.NODE_GetMatrix(newStorey).Get43(), 6);
                    Assert.Equal(550, tree.NODE_GetMatrix(post).Get43(), 6);
                    Assert.Equal(150, tree.NODE_GetMatrix(post).Get41(), 6);
                    mdi.Close();
                }
            });
        }

        // The mirror command with the parts picked and the plane x = planeX picked on the face
        // of the last timber, its dialog's offset 0 and the answer Yes (add the mirrored
        // copies); the copies, in the parts' order.
        static int[] Mirror(MDIParent mdi, double planeX, int plane, params int[] parts)
        {
            NCTreeStructW tree = mdi.NcTree;
            // Ids are taken before the command so that Except leaves only the new copies. Except
            // keeps the tree's order, so a copied part's children follow it: the rail's slot comes
            // right after the rail's copy.
            int[] before = tree.BOUGH_GetTreeIDArray(0, 10001, 10001).mArray.ToArray();
            CmdMirror cmd = new CmdMirror(mdi, 0);
            foreach (int id in parts)
                mdi.D3DModelCache.boxCollection.Add(new MBaseObj(id));
            // The plane pick is a point at planeX / 100 on x with normal +x, so 305 becomes 3.05.
            mdi.D3DModelCache.boxCollection.Add(new MBaseObj(plane, eBoxTypes.BoxPlane) { mIdentPoint = new EqPlane(new VecXYZ(planeX / 100, 0, 0), new VecXYZ(1, 0, 0)) });
            // Setting mStep to 2 and calling OnCmdComeBack resumes the command after its picking
            // steps, with the active child view as its view.
            typeof(CmdMdiBase).GetField("mStep", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cmd, 2);
            cmd.OnCmdComeBack((ChildViewBase)mdi.ActiveMdiChild, cmd);
            // Type.EmptyTypes selects the private InsertComponents overload that takes no
            // parameters.
            typeof(CmdMirror).GetMethod("InsertComponents", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(cmd, null);
            return tree.BOUGH_GetTreeIDArray(0, 10001, 10001).mArray.Except(before).ToArray();
        }

        static double[] Axis(NCTreeStructW tree, int id)
        {
            XYZW p1 = new XYZW(), p2 = new XYZW();
            tree.NODE_GetAxisPoints(id, false, p1, p2);
            // Rounded to 6 places so exact array comparisons survive floating-point error.
            return new[] { p1.GetX(), p1.GetY(), p1.GetZ(), p2.GetX(), p2.GetY(), p2.GetZ() }.Select(v => Math.Round(v, 6)).ToArray();
        }

        // job: a post at x 150 mirrored about the plane x = 305 picked on another timber's face:
        // one copy is added, the post's, standing at x 460 from its top down
        [Fact]
        public void MirrorCopiesOnlyThePickedPartsToTheirPlace()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    MDIParent mdi = Open(t);
                    NCTreeStructW tree = mdi.NcTree;
                    int bs = mdi.project.CurrentBuildSectionID;
                    // The post stands at x 150 from z 0 to 250; the wall timber at x 310 with
                    // width 10 has its near face at x 305, where the plane is picked.
                    int post = Timber(tree, bs, 150, 0, 0, 150, 0, 250);
                    int wall = Timber(tree, bs, 310, -100, 0, 310, 100, 0);
                    // Single requires exactly one copy: the wall the plane was picked on is not
                    // copied.
                    int copy = Mirror(mdi, 305, wall, post).Single();
                    Matrix43W m = tree.NODE_GetMatrix(copy);
                    // 2 * 305 - 150 = 460. The copy's origin is at z 250, and Get13 of -1 shows
                    // its axis now points down from the top.
                    Assert.Equal(new[] { 460.0, 0, 250 }, new[] { m.Get41(), m.Get42(), m.Get43() }.Select(v => Math.Round(v, 6)));
                    Assert.Equal(-1, m.Get13(), 6);
                    Assert.Equal(bs, tree.NODE_GetParentID(copy, 1));
                    mdi.Close();
                }
            });
        }

        // job: mirrored about x = 286, a rail from (190,250,112) to (260,250,112) lands from 312 to
        // 382 (2 * 286 - 260, 2 * 286 - 190), a post from (156,200,0) to (156,200,245) at 416 from
        // its top down, a slot 10 long at X 20 on the rail on the copy from 352 to 362
        [Fact]
        public void MirrorLandsRailAndPostWhereTheHandSumsSay()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    MDIParent mdi = Open(t);
                    NCTreeStructW tree = mdi.NcTree;
                    int bs = mdi.project.CurrentBuildSectionID;
                    int rail = Timber(tree, bs, 190, 250, 112, 260, 250, 112);
                    int post = Timber(tree, bs, 156, 200, 0, 156, 200, 245);
                    // A slot 10 long, placed as a child of the rail at local x 20 to 30, is world
                    // 210 to 220 from the rail's start at 190; mirrored, 2 * 286 - 220 = 352 and 2
                    // * 286 - 210 = 362.
                    Timber(tree, rail, 20, 0, 0, 30, 0, 0);
                    // The plane is given directly as x 286; the timber placed at 286 only carries
                    // the pick.
                    int[] copies = Mirror(mdi, 286, Timber(tree, bs, 286, -100, 0, 286, 100, 0), rail, post);
                    // The indices follow tree order: the rail's copy, its slot's copy, then the
                    // post's copy.
                    Assert.Equal(new[] { 312.0, 250, 112, 382, 250, 112 }, Axis(tree, copies[0]));
                    Assert.Equal(new[] { 352.0, 250, 112, 362, 250, 112 }, Axis(tree, copies[1]));
                    Assert.Equal(new[] { 416.0, 200, 245, 416, 200, 0 }, Axis(tree, copies[2]));
                    mdi.Close();
                }
            });
        }

        // job: the timber connector dialog, the catalogue's joist hanger picked for a joist that
        // ends at a beam, places the connection in the build section on OK
        [Fact]
        public void TimberConnectorOkPlacesTheConnection()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // The catalogue tree is a private field; prepare selects the Balkenschuh node
                    // in it before OK is clicked.
                    FieldInfo catalogue = typeof(TimberConnectionDlg).GetField("advTree", BindingFlags.NonPublic | BindingFlags.Instance);
                    MDIParent mdi = Open(t, f =>
                    {
                        if (f is TimberConnectionDlg)
                        {
                            DevComponents.AdvTree.AdvTree tree = (DevComponents.AdvTree.AdvTree)catalogue.GetValue(f);
                            tree.SelectedNode = tree.FindNodeByText("Balkenschuh");
                        }
                    });
                    // Copies the connector catalogue from bin\Standard, five levels above the test
                    // output folder, into the temp standard folder; this must come after Open,
                    // which sets mStandardPath.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard/Deu_Verbinder.wbt"), Globals.mStandardPath + "Deu_Verbinder.wbt");
                    NCTreeStructW ncTree = mdi.NcTree;
                    int bs = mdi.project.CurrentBuildSectionID;
                    // The joist ends at 295, the near face of the 10-wide beam at x 300; the picks
                    // are the joist's top at x 290 and the beam's face at x 295 facing the joist.
                    int joist = Timber(ncTree, bs, 0, 0, 0, 295, 0, 0);
                    int beam = Timber(ncTree, bs, 300, -200, 0, 300, 200, 0);
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(joist, new EqPlane(new VecXYZ(2.9, 0, 0.1), new VecXYZ(0, 0, 1))));
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(beam, new EqPlane(new VecXYZ(2.95, 0, 0), new VecXYZ(-1, 0, 0))));
                    // The error list's length before the dialog, so only errors raised while it
                    // runs are checked.
                    int errors = Globals.mErrorList.Count;
                    // ShowDialog returns once a timer tick has selected the catalogue entry and
                    // clicked OK.
                    using (TimberConnectionDlg dlg = new TimberConnectionDlg(mdi, (ChildViewBase)mdi.ActiveMdiChild, "", 1))
                        dlg.ShowDialog();
                    Assert.DoesNotContain(Globals.mErrorList.Cast<object>().Skip(errors), e => e.ToString().Contains("NullReference"));
                    Assert.Contains(ncTree.BOUGH_GetTreeIDArray(bs, int.MinValue, int.MaxValue).mArray, id => ncTree.NODE_GetName(id) == "Balkenschuh");
                    mdi.Close();
                }
            });
        }

        // job: the joist hanger from its menu on a joist 10/20 that ends at a beam 16/26, the joist's
        // top face and the beam's side face picked: OK drills the hanger's borings into the joist
        // from its top face through its height (z 10..-10, half a unit past each face)
        [Fact]
        public void JoistHangerOkDrillsIntoTheJoist()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    MDIParent mdi = Open(t);
                    NCTreeStructW tree = mdi.NcTree;
                    int bs = mdi.project.CurrentBuildSectionID;
                    // The 10/20 joist ends at 292 = 300 - 16 / 2, the near face of the 16-wide
                    // beam.
                    int joist = Timber(tree, bs, 0, 0, 0, 292, 0, 0);
                    tree.NODE_SetAsCurrent(bs);
                    int beam = tree.NODE_PlaceComponent("Balken", new XYZW(300, -200, 0), new XYZW(300, 200, 0), 0, 16, 26);
                    tree.NODE_SetMachineNumber(10001);
                    // The menu handler adds the command to commandList; Single then requires
                    // exactly one such command.
                    mdi.menuItemStrongTieConnection_Click(null, null);
                    // The picks are the joist's top face at x 200 and the beam's side face at x
                    // 292 facing -x.
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(joist, new EqPlane(new VecXYZ(2, 0, 0.1), new VecXYZ(0, 0, 1))));
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(beam, new EqPlane(new VecXYZ(2.92, 0, 0), new VecXYZ(-1, 0, 0))));
                    mdi.commandList.OfType<CmdCreateJoistHangerConnection>().Single().SetStepThree();
                    longArrayW borings = tree.BOUGH_GetTreeIDArray(joist, 70015, 70015);
                    Assert.NotEqual(0, borings.Count);
                    foreach (int id in borings.mArray)
                    {
                        XYZW p1 = new XYZW(), p2 = new XYZW();
                        Assert.True(tree.NODE_GetAxisPoints(id, false, p1, p2));
                        // With the joist's top face at z 10 and height 20, each boring runs from
                        // 10.5 to -10.5; y within ±5 keeps it inside the joist's width of 10.
                        Assert.Equal(new[] { 10.5, -10.5 }, new[] { p1.GetZ(), p2.GetZ() }.Select(z => Math.Round(z, 6)));
                        Assert.InRange(p1.GetY(), -5.0, 5.0);
                    }
                    mdi.Close();
                }
            });
        }

        // job: the joist hanger's boring bodies are placed from world points (SetPlacingTyp(false)),
        // so they lie in the secondary beam of a storey at 2.5 m, not once more its height above
        [Fact]
        public void JoistHangerBoringBodiesLieInTheBeam()
        {
            // The tree is made directly, without the main window.
            NCTreeStructW tree = new NCTreeStructW(true);
            Matrix43W up = new Matrix43W();
            // Storey origin at z 250, so the beam placed at local z 1 lies around world z 251.
            up.SetOrigin(0, 0, 250);
            int storey = tree.NODE_CreateLogicalClient(0, "Storey", up);
            int beam = Timber(tree, storey, 0, 0, 1, 295, 0, 1);
            // 2 columns by 3 lines give the 6 bodies asserted below.
            Beaver.Common.StongTieConnectionParam par = new Beaver.Common.StongTieConnectionParam { miAmountColumns = 2, miAmountLines = 3, mdDiameterBoring_dB = 1.2, mdSpacingMetalLength_aFl = 10, mdBoring_aBl1 = 3, mdBoring_aBl2 = 4, mdBoring_aB1 = 5, mdBoring_aB2 = 5 };
            int[,] units, bodies;
            Assert.True(new Beaver.Common.TreeCNCStongTieConnection(tree).PlaceBoringsSTC(new FormularCut(tree, beam, ePageTypes.back_6),
                new WitchCutParamW { dAnLeft = 90, dPitchLeft = 90 }, 1, 2, out units, out bodies, par));
            Assert.Equal(6, bodies.Length);
            foreach (int body in bodies)
            {
                Assert.Equal(beam, tree.NODE_GetParentID(body, 1));
                // The beam's height of 20 around z 251 spans 241 to 261, and the range allows one
                // unit either side; a body near z 500 would fall outside it.
                Assert.InRange(tree.NODE_GetMatrix(body).Get43(), 240.0, 262.0);
            }
        }
    }
}
