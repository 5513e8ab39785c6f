using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Common;
using Beaver.Common.Roof.Dormer;
using Beaver.Forms.Defaults;
using Beaver.Forms.Roof.Defaults;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class TimberTests
    {
        private static MDIParent OpenMain()
        {
            MDIParent mdi = new MDIParent(null);
            Timer t = new Timer { Interval = 500 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            t.Stop();
            Globals.mStandardPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "TimberTests")).FullName + "\\";
            Directory.CreateDirectory(Globals.mStandardPath + "XmlFiles");
            return mdi;
        }

        private static NCTreeStructW Tree(MDIParent mdi)
        {
            return (NCTreeStructW)typeof(MDIParent).GetProperty("NcTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mdi);
        }

        private static Control Find(Control c, string name)
        {
            if (c.Name == name) return c;
            foreach (Control k in c.Controls) { Control r = Find(k, name); if (r != null) return r; }
            return null;
        }

        /// <summary>
        /// Inserts a timber from (0,0,0) to (4,0,0) as the insert command does in the host: the
        /// dialog's OK places it with the command's defaults (machine 10001) under node 0.
        /// </summary>
        private static int InsertTimber(NCTreeStructW tree)
        {
            CmdHowInsertComponent2Points cmd = new CmdHowInsertComponent2Points(true, eComponentTyp.timber);
            cmd.SetPoint1(new VecXYZ(0, 0, 0));
            cmd.SetPoint2(new VecXYZ(4, 0, 0));
            bool? ok = null;
            cmd.InsertDlgClosed += b => ok = b;
            int before = tree.BOUGH_GetTreeIDArray(0, 10001, 10001).Count;
            Form dlg = cmd.ShowDialogNEM(tree);
            ((Button)Find(dlg, "buttonOk")).PerformClick();
            Application.DoEvents();
            Assert.True(ok);
            longArrayW ids = tree.BOUGH_GetTreeIDArray(0, 10001, 10001);
            Assert.Equal(before + 1, ids.Count);
            return ids.ItemVal(ids.Count - 1);
        }

        // job 1: the roof style becomes a roof bough under a help node in the build section's
        // frame, with its style node and partial collection
        [Fact]
        public void RoofStyleBecomesRoofNodes()
        {
            MDIParent mdi = OpenMain();
            object project = typeof(MDIParent).GetField("mProject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mdi);
            NCTreeStructW tree = (NCTreeStructW)typeof(ProjectData).GetMethod("CreateFromRoofAss87", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(RoofStyleW), typeof(bool), typeof(bool), typeof(int) }, null).Invoke(project, new object[] { new RoofStyleW(), false, true, -1 });
            Assert.NotNull(tree);
            longArrayW styles = tree.BOUGH_GetTreeIDArray(0, 80102, 80102);
            Assert.Equal(1, styles.Count);
            Assert.Equal(1, tree.NODE_GetClientIDs(styles.ItemVal(0), 80109, 80109).Count);
            Assert.Equal("HelpNode", tree.NODE_GetName(tree.NODE_GetParentID(styles.ItemVal(0), 1)));
            mdi.Close();
        }

        // job 1: the arc dormer is built on a new style that keeps the dialog's switches
        [Fact]
        public void ArcDormerKeepsStyleSwitches()
        {
            Dormers d = new Dormers(false, new BeaverRes.StringManager());
            RoofStyleW src = new RoofStyleW();
            src.WithEavesBreak = true;
            RoofStyleW arc = d.CreateDormerArc(new DormersBaseParam(), src);
            Assert.NotNull(arc);
            Assert.NotSame(src, arc);
            Assert.True(arc.WithEavesBreak);
            Assert.Null(d.CreateDormerArc(null, src));
        }

        // job 2: in the host the insert dialog's OK places the timber, cancel places none
        [Fact]
        public void InsertDialogPlacesTimberOnOkOnly()
        {
            MDIParent mdi = OpenMain();
            NCTreeStructW tree = Tree(mdi);
            InsertTimber(tree);
            int placed = tree.BOUGH_GetTreeIDArray(0, 10001, 10001).Count;
            CmdHowInsertComponent2Points cmd = new CmdHowInsertComponent2Points(true, eComponentTyp.timber);
            cmd.SetPoint1(new VecXYZ(0, 1, 0));
            cmd.SetPoint2(new VecXYZ(4, 1, 0));
            bool? ok = null;
            cmd.InsertDlgClosed += b => ok = b;
            ((Button)Find(cmd.ShowDialogNEM(tree), "buttonCancel")).PerformClick();
            Application.DoEvents();
            Assert.False(ok);
            Assert.Equal(placed, tree.BOUGH_GetTreeIDArray(0, 10001, 10001).Count);
            mdi.Close();
        }

        // job 2: the free boring dialog's OK drills along the line into the face of the timber
        // that the host's plane names; a fixed distance is kept from the start, else the line
        // (400 less the overhangs) is divided evenly
        [Fact]
        public void FreeBoringDialogDrillsIntoTimber()
        {
            MDIParent mdi = OpenMain();
            NCTreeStructW tree = Tree(mdi);
            int timber = InsertTimber(tree);
            FormularCut F = new FormularCut(tree, timber, FormularCut.Page(0));
            Assert.Equal(400, F.sizeX, 3);
            EqPlane face = F.GetPlaneXZ(0.5 * F.sizeY) * 0.01;
            face.Tag = new intObj(timber);
            EqRay edge = F.GetAxis(0.5 * F.sizeY, 0.5 * F.sizeZ) * 0.01;
            EqRay line = F.GetAxis(0.5 * F.sizeY) * 0.01;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) ((Button)Find(f, "buttonOk")).PerformClick(); };
            t.Start();
            foreach (bool fix in new[] { true, false })
            {
                using (StreamWriter w = new StreamWriter(Globals.mStandardPath + "XmlFiles\\FreeBoringParaDlg.xml"))
                    new System.Xml.Serialization.XmlSerializer(typeof(FreeBoringParaDlgParam)).Serialize(w,
                        new FreeBoringParaDlgParam { mdDistance = 30, mdOverhang1 = 10, mdOverhang2 = 10, mDistanceFix = fix });
                var ids = new Beaver.Commands.Borings.CmdHowFreeBoringPara(face, edge).ShowBoringDlgNEM(tree, line.NewP1, line.NewP2, line.NewP1);
                Assert.NotNull(ids);
                Assert.Equal(fix ? 13 : 14, ids.Count);
                Assert.All(ids, id => Assert.Equal(timber, tree.NODE_GetParentID(id, 1)));
            }
            t.Stop();
            mdi.Close();
        }

        // job 2: in the host the planing dialog is built on the host's model and tree without a
        // main window: its preview pass over the timber picked near its start runs to the end,
        // and the attribute buttons, which open the main window's dialogs, are off (the kernel
        // stand-in gives no top page, so no planing is placed and its message is closed)
        [Fact]
        public void PlaningDialogInTheHostBuildsItsPreview()
        {
            MDIParent mdi = OpenMain();
            NCTreeStructW tree = Tree(mdi);
            int timber = InsertTimber(tree);
            BeaverDll.View3D.D3DSolidModel model = new BeaverDll.View3D.D3DSolidModel();
            Assert.True(model.CreateFromNCTreeStruct(tree));
            BeaverDll.View3D.XModel.MBaseObj solid = model.objCollection.Cast<BeaverDll.View3D.XModel.MBaseObj>().First(o => o.mTreeID == timber);
            model.boxCollection.Add(solid.CreateBoxElement(BeaverDll.eBoxTypes.BoxMgear, null, BeaverDll.eBorderThickness.Thin));
            model.boxCollection[0].mIdentPoint = new EqPlane(new VecXYZ(0.1, 0, 0.1), new VecXYZ(0, 0, 1));
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
                t.Start();
                using (Forms.PlaningDlg dlg = new Forms.PlaningDlg(model, tree, mdi.StrMan))
                {
                    Assert.Equal(mdi.StrMan.FindStringByKey("keine"), Find(dlg, "labelWarnings").Text);
                    dlg.Show();
                    Application.DoEvents();
                    Assert.False(Find(dlg, "btnAttrib").Enabled);
                    Assert.False(Find(dlg, "btnAttributeGroup").Enabled);
                }
            }
            mdi.Close();
        }

        // job 3: the joist hanger's borings go into the secondary beam, columns times lines, on
        // the side three on from the picked one (2 gives 1); from the far end the spacings turn
        // negative
        [Fact]
        public void StrongTieBoringsGoIntoSecondaryBeam()
        {
            MDIParent mdi = OpenMain();
            NCTreeStructW tree = Tree(mdi);
            int beam = InsertTimber(tree);
            StongTieConnectionParam par = new StongTieConnectionParam
            {
                miAmountColumns = 2, miAmountLines = 3, mdDiameterBoring_dB = 1.2,
                mdSpacingMetalLength_aFl = 10, mdBoring_aBl1 = 3, mdBoring_aBl2 = 4, mdBoring_aB1 = 5, mdBoring_aB2 = 5
            };
            WitchCutParamW cut = new WitchCutParamW { dAnLeft = 90, dPitchLeft = 90 };
            FormularCut F = new FormularCut(tree, beam, ePageTypes.back_6);
            TreeCNCStongTieConnection stc = new TreeCNCStongTieConnection(tree);
            Assert.True(stc.PlaceBoringsSTC(F, cut, 1, 2, out int[,] units, out int[,] bodies, par));
            Assert.Equal(6, units.Length);
            foreach (int id in units)
            {
                Assert.Equal(beam, tree.NODE_GetParentID(id, 1));
                tree.NODE_SetAsCurrent(id);
                Assert.Equal(1.2, TreeCNC.GetParameter(tree, "Boh"));
                Assert.Equal(1, tree.NODE_CNC_GetReferencePage());
            }
            Assert.True(par.mdBoring_aBl2 > 0);
            stc.PlaceBoringsSTC(F, cut, 0, 2, out units, out bodies, par);
            Assert.True(par.mdBoring_aBl2 < 0);
            mdi.Close();
        }
    }
}
