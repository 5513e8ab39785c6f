using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Forms.Edit;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class PartOffsetTests
    {
        // The main window on a new project with one timber, 400 x 10 x 20 cm, at the height 250 cm.
        static MDIParent Open(out int timber)
        {
            string dir = Path.Combine(Path.GetTempPath(), "bpo" + Guid.NewGuid().ToString("N")) + "\\";
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = dir;
            Globals.mStandardPath = dir + "Standard\\";
            Directory.CreateDirectory(dir + "Standard/XmlFiles");
            mdi.comData.BuildFontlist();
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
                // the start's modal dialogs are closed
                t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
                t.Start();
                int timber;
                MDIParent mdi = Open(out timber);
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
    }
}
