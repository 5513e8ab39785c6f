/*
 * Each test opens the main window on a new project with one placed timber and a material set, then
 * triggers one export or command and checks what it leaves behind. A timer passes every modal form
 * to Answer, which records its type in a static list and fills save dialogs with a path in the
 * temp folder. Open sets both statics and clears the list after setup, so it must run first, and
 * the list then holds only the dialogs that the test's own action opened. The DXF and BVX tests
 * read back the files that the exports wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Common.ExportsNew;
using BeaverDll.Common;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class KernelStandInTests
    {
        // The answer the file dialogs get; the other modal dialogs are noted and confirmed with OK
        // or closed.
        static string sFile;
        /// <summary>
        /// This list is static and shared by all tests in the class, so it only holds the current
        /// test's dialogs because Open clears it.
        /// </summary>
        static List<Type> sSeen = new List<Type>();

        static void Answer(Form f)
        {
            sSeen.Add(f.GetType());
            // A save dialog is recognised by a button captioned "Save"; its empty combo box is
            // taken as the file name field, and First throws if there is none.
            Button save = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
            if (save != null)
            {
                f.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = sFile;
                save.PerformClick();
                return;
            }
            Button ok = f.Controls.Find("btnOK", true).FirstOrDefault() as Button;
            // Among the other dialogs only the child-selection export dialog is confirmed; every
            // other form is closed.
            if (ok != null && f is Beaver.Forms.Dxf_Forms.SelectChildForExportDlg)
                ok.PerformClick();
            else
                f.Close();
        }

        // The main window on a new project with one timber, 400 x 10 x 20 cm, at the height
        // 250 cm, the program's paths in a temp folder.
        static MDIParent Open(Timer t, out int timber)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bks" + Guid.NewGuid().ToString("N")) + "\\";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = dir + "Standard\\";
            Directory.CreateDirectory(dir + "Standard/XmlFiles");
            mdi.comData.BuildFontlist();
            // The DXF test later reads back the export from this path.
            sFile = dir + "out.dxf";
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) Answer(f); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            mdi.CreateNewProjectWithoutStoreyDlg();
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            timber = tree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            tree.NODE_AttribSet("Material", "C24");
            sSeen.Clear();
            return mdi;
        }

        // job 3: the model holds the timber's raw solid, and the 3D DXF export writes it as a
        // mesh of its 12 triangles at its place
        [Fact]
        public void DxfExportHoldsTheTimbersSolid()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                // The model must be computed before the timber's tessellated object can be found
                // in the cache.
                mdi.project.ComputeTheModel(false);
                BeaverDll.View3D.XModel.MBaseObj obj = mdi.D3DModelCache.FindTesselObj(timber);
                Assert.IsType<BeaverDll.View3D.XModel.SolidTesselObj>(obj);
                // A raw box has six faces.
                Assert.Equal(6, obj.mSurfaces.Count);
                // The export works on the active child, so the 3D view is made active first.
                mdi.ActiveChild = mdi.MdiChildren.OfType<ChildView3D>().Single();
                new ExportDxfNew(mdi, false);
                string dxf = File.ReadAllText(sFile).Replace("\r", "");
                // Splitting on the VERTEX marker and skipping the text before the first vertex
                // leaves one chunk per vertex; 12 triangles times 3 vertices gives at least 36.
                string[] vertices = dxf.Split(new[] { "  0\nVERTEX\n" }, StringSplitOptions.None).Skip(1).ToArray();
                Assert.True(vertices.Length >= 36);
                // In DXF the group codes 10 and 30 carry the X and Z coordinates, so this looks
                // for a vertex with x 4 and z 2.6.
                Assert.Contains(vertices, v => v.Contains(" 10\n4\n") && v.Contains(" 30\n2.6\n"));
                mdi.Close();
            }
        }

        // job 2: the BVX part's position is the timber's place, its own movement is none
        [Fact]
        public void BvxPartLiesAtTheTimbersPlace()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                // A separate machine tree gets one node that refers to the timber, with its count
                // and entry attributes set for the export to read.
                NCTreeStructW machine = new NCTreeStructW(false);
                machine.NODE_SetAsCurrent(machine.BOUGH_InsertNode(0, mdi.NcTree, timber));
                machine.NODE_AttribSet("CNC_Pos", "1", false);
                machine.NODE_AttribSet("Cnt", "1", false);
                machine.NODE_AttribSet("0", timber.ToString(), false);
                string file = Path.Combine(Globals.mProgramPath, "job.bvx");
                new Beaver.Common.Exports.ExportBVX(mdi, machine, new NcMachineW()).CreateInterfaceFile(file);
                // The written file is parsed, and the XPath takes the first CAD position of the
                // first rectangular part.
                System.Xml.XmlElement pos = (System.Xml.XmlElement)new System.Xml.XmlDocument { InnerXml = File.ReadAllText(file) }.SelectSingleNode("/Job/Parts/RectangularPart/CADPositionList/CADPosition");
                // The three coordinates are joined with bars so that one comparison shows all of
                // them when it fails.
                Assert.Equal("0|-50|2600", pos.GetAttribute("P0x") + "|" + pos.GetAttribute("P0y") + "|" + pos.GetAttribute("P0z"));
                mdi.Close();
            }
        }

        // job 4: the roof insert command starts the roof assistant's helper and hands it its
        // callbacks, on to its building wizard
        [Fact]
        public void RoofInsertCommandStartsTheRoofAssistant()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                // Clearing the list first makes the check see only the errors logged by the
                // command.
                Globals.mErrorList.Clear();
                new CmdInsertRoof(mdi, false);
                Assert.DoesNotContain(Globals.mErrorList.Cast<string>(), e => e.Contains("DllNotFoundException") || e.Contains("ProjectData"));
                mdi.Close();
            }
        }

        // job 6: the program settings' colours dialog opens from its menu
        [Fact]
        public void ColoursDialogOpens()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                int timber;
                MDIParent mdi = Open(t, out timber);
                typeof(MDIParent).GetMethod("propertysColors_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
                // The dialog counts as opened when the timer has handed it to Answer as a modal
                // form.
                Assert.Contains(typeof(Beaver.Forms.ProgSettingsColorDlg), sSeen);
                mdi.Close();
            }
        }
    }
}
