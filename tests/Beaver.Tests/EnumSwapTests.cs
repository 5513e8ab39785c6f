using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Commands.Edit;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    /// <summary>
    /// Jobs that rest on enum members standing for distinct values: the processing commands'
    /// pick filter walks the layer box types from start to end, and the component drawing gets
    /// its layers by the kind of view.
    /// </summary>
    public class EnumSwapTests
    {
        // Runs the body on its own thread; a body that does not return within the time fails
        // the test instead of blocking the run.
        internal static void Within(int seconds, Action body)
        {
            Exception error = null;
            Thread th = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            th.IsBackground = true;
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            if (!th.Join(seconds * 1000))
            {
                th.Abort();
                Assert.True(false, "no return within " + seconds + " s");
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        // The main window on a new project with one timber from (0,0,0) to (400,0,0); modal
        // dialogs are confirmed with OK.
        static MDIParent Open(System.Windows.Forms.Timer t, out int timber)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bte" + Guid.NewGuid().ToString("N")) + "\\";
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
            timber = tree.NODE_PlaceComponent("Balken", new XYZW(0, 0, 0), new XYZW(400, 0, 0), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            return mdi;
        }

        // job: the tenon command from its menu starts, hides the layer box types from the pick
        // (each range up to its end) and waits for the supporting components
        [Fact]
        public void TenonCommandStartsAndWaitsForItsPick()
        {
            Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    int timber;
                    MDIParent mdi = Open(t, out timber);
                    mdi.menuItemCreatePeg_Click(mdi.menuItemCreatePeg, EventArgs.Empty);
                    Assert.IsType<CmdCreateTenon_Mortise>(mdi.currentCommand.mParentCmd);
                    Assert.IsType<Beaver.Buttons.HowSelect>(mdi.currentHowBtns);
                    intCollection unpick = mdi.D3DModelCache.mParameter.mUnPickFilter;
                    Assert.True(unpick.IndexOf((int)eBoxTypes.layerKeskupola_1_1) >= 0);
                    Assert.True(unpick.IndexOf((int)eBoxTypes.layer_Abdichtung) >= 0);
                    Assert.True(unpick.IndexOf((int)eBoxTypes.DormerReferenceSurface) < 0);
                    Assert.True(unpick.IndexOf((int)eBoxTypes.layer_Last) < 0);
                    Assert.True(unpick.IndexOf((int)eBoxTypes.seitenholz) < 0);
                    mdi.Close();
                }
            });
        }

        // job: the component drawing of a placed timber opens as a window of its own and builds
        // its drawing without an error
        [Fact]
        public void ComponentDrawingOfTimberOpens()
        {
            Within(120, () =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    int timber;
                    MDIParent mdi = Open(t, out timber);
                    ChildViewBase view = (ChildViewBase)mdi.ActiveMdiChild;
                    typeof(MDIParent).GetMethod("menuItemSingleCompDrawing_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
                    CmdComponentSingleDrawing cmd = Assert.IsType<CmdComponentSingleDrawing>(mdi.currentCommand.mParentCmd);
                    mdi.D3DModelCache.boxCollection.Add(new MBaseObj(timber));
                    int errors = Globals.mErrorList.Count;
                    cmd.OnCmdComeBack(view, cmd);
                    ChildSingleCompDrawing2D drawing = mdi.MdiChildren.OfType<ChildSingleCompDrawing2D>().Single();
                    drawing.RefreshSolidModel(true);
                    drawing.RefreshSolidModel(true);
                    Application.DoEvents();
                    Assert.DoesNotContain(Globals.mErrorList.Cast<string>().Skip(errors), x => x.Contains("ChildSingleCompDrawing2D"));
                    Assert.NotNull(drawing.mGraphics.theBattenInfoObjs);
                    mdi.Close();
                }
            });
        }
    }
}
