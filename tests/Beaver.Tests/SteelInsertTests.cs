using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Forms;
using BeaverDll.Common;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class SteelInsertTests
    {
        // job: Insert › steel, then its placing on a plane (the button that starts it needs a
        // licence), the plane at 2.5 m and the points (100,-300,250) and (500,-300,250) picked:
        // the dialog lists the shipped profiles with HEA and its sizes, and its OK places
        // the chosen steel along the two points under the build section
        [Fact]
        public void SteelDialogListsProfilesAndPlacesSteelOnOk()
        {
            EnumSwapTests.Within(120, () =>
            {
                MDIParent mdi = Top2D.Open();
                Globals.mStandardPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bst" + Guid.NewGuid().ToString("N"))).FullName + "/";
                foreach (string file in new[] { "Steels.xml", "deu_material.xml" })
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard", file), Globals.mStandardPath + file);
                NCTreeStructW tree = mdi.NcTree;
                int bs = mdi.project.CurrentBuildSectionID;
                mdi.menuItemInsertSteelComp_Click(null, EventArgs.Empty);
                int errors = Globals.mErrorList.Count;
                CmdHowInsertComponentBase cmd = new CmdHowInsertCompPlane2Points(mdi.commandList.OfType<CmdInsertComponent>().Single(), eComponentTyp.steel);
                ChildViewBase view = (ChildViewBase)mdi.ActiveMdiChild;
                cmd.OnSendReferencePlane(new EqPlane(new VecXYZ(0, 0, 2.5), new VecXYZ(0, 0, 1)));
                cmd.SetPoint1(new VecXYZ(1, -3, 2.5));
                cmd.OnContainerClick(view, EventArgs.Empty);
                cmd.SetPoint2(new VecXYZ(5, -3, 2.5));
                cmd.OnContainerClick(view, EventArgs.Empty);
                cmd.OnContainerClick(view, EventArgs.Empty);
                InsertSteelCompDlg dlg = Application.OpenForms.OfType<InsertSteelCompDlg>().Single();
                ComboBox type = (ComboBox)dlg.Controls.Find("cmbBoxType", true).Single();
                ComboBox size = (ComboBox)dlg.Controls.Find("cmbBoxSize", true).Single();
                Assert.Equal(new[] { "HEA", "HEB", "IPE" }, type.Items.Cast<string>());
                Assert.Equal("HEA", type.Text);
                // hovering the profile box shows its second name (name2) as the tip
                typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(type, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "100", "120", "140", "160", "180", "200", "220", "240" }, size.Items.Cast<string>());
                Assert.Equal("200", size.Text);
                ((Button)dlg.Controls.Find("buttonOk", true).Single()).PerformClick();
                Application.DoEvents();
                Assert.Empty(Globals.mErrorList.Cast<object>().Skip(errors));
                int steel = tree.BOUGH_GetTreeIDArray(bs, int.MinValue, int.MaxValue).mArray.Single(id => tree.NODE_GetName(id) == "HEA_200");
                Assert.Equal(bs, tree.NODE_GetParentID(steel, 1));
                XYZW p1 = new XYZW(), p2 = new XYZW();
                Assert.True(tree.NODE_GetAxisPoints(steel, false, p1, p2));
                Assert.Equal(new[] { 100.0, -300, 250, 500, -300, 250 }, new[] { p1.GetX(), p1.GetY(), p1.GetZ(), p2.GetX(), p2.GetY(), p2.GetZ() }.Select(v => Math.Round(v, 6)));
                mdi.Close();
            });
        }
    }
}
