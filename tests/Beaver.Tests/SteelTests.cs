using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Commands.Generell;
using Beaver.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class SteelTests
    {
        // Top2D's window on a new project, its standard folder holding the shipped files named
        static MDIParent Open(params string[] files)
        {
            MDIParent mdi = Top2D.Open();
            Globals.mStandardPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bst" + Guid.NewGuid().ToString("N"), "XmlFiles")).Parent.FullName + "/";
            foreach (string file in files)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard", file), Globals.mStandardPath + file);
            return mdi;
        }

        // job: Insert › steel, then its placing on a plane (the button that starts it needs a
        // licence), the plane at 2.5 m and the points (100,-300,250) and (500,-300,250) picked:
        // the dialog lists the shipped profiles with HEA and its sizes, and its OK places
        // the chosen steel along the two points under the build section
        [Fact]
        public void SteelDialogListsProfilesAndPlacesSteelOnOk()
        {
            EnumSwapTests.Within(120, () =>
            {
                MDIParent mdi = Open("Steels.xml", "deu_material.xml");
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
                // the OK keeps the steel's section, 0 wide and high without the kernel's steel
                // library, as the last used size of the timbers placed after it: put back
                double width = CmdHowInsertComponentBase.mDefaultWidth, height = CmdHowInsertComponentBase.mDefaultHeight;
                ((Button)dlg.Controls.Find("buttonOk", true).Single()).PerformClick();
                Application.DoEvents();
                CmdHowInsertComponentBase.mDefaultWidth = width;
                CmdHowInsertComponentBase.mDefaultHeight = height;
                Assert.Empty(Globals.mErrorList.Cast<object>().Skip(errors));
                int steel = tree.BOUGH_GetTreeIDArray(bs, int.MinValue, int.MaxValue).mArray.Single(id => tree.NODE_GetName(id) == "HEA_200");
                Assert.Equal(bs, tree.NODE_GetParentID(steel, 1));
                XYZW p1 = new XYZW(), p2 = new XYZW();
                Assert.True(tree.NODE_GetAxisPoints(steel, false, p1, p2));
                Assert.Equal(new[] { 100.0, -300, 250, 500, -300, 250 }, new[] { p1.GetX(), p1.GetY(), p1.GetZ(), p2.GetX(), p2.GetY(), p2.GetZ() }.Select(v => Math.Round(v, 6)));
                mdi.Close();
            });
        }

        // job: an HEA 200 placed in the build section as the steel insert dialog's OK places it,
        // picked by the properties command, opens the properties dialog on its profile HEA and
        // size 200, with the sizes of HEA from the shipped Steels.xml to choose from
        [Fact]
        public void PropertiesOfPlacedSteelListItsProfilesSizes()
        {
            EnumSwapTests.Within(120, () =>
            {
                MDIParent mdi = Open("Steels.xml", "XmlFiles/DisplayFilter.xml");
                // CreateComponent's calls for the dialog's steel: selected by strong name and
                // size (SteelTypName), placed under name_size (SteelName) from world points
                NCTreeStructW tree = mdi.NcTree;
                tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
                Assert.True(tree.NODE_SelectSteel("HEA200"));
                tree.SetPlacingTyp(false);
                int steel = tree.NODE_PlaceComponent("HEA_200", new XYZW(100, -300, 250), new XYZW(500, -300, 250), 0, 20, 19);
                // The kernel's catalogue gives a steel its section and the number 10201; the stand-in tree holds no catalogue.
                tree.NODE_SetMachineNumber(10201);
                mdi.project.ComputeTheModel(false);
                mdi.menuItemEditProperties_Click(null, null);
                CmdEditProperties cmd = mdi.commandList.OfType<CmdEditProperties>().Single();
                MBaseObj solid = mdi.D3DModelCache.objCollection.Cast<MBaseObj>().Single(o => o.mTreeID == steel);
                mdi.D3DModelCache.boxCollection.Add(solid.CreateBoxElement(eBoxTypes.BoxMgear, null, eBorderThickness.Thin));
                cmd.OnCmdComeBack((ChildViewBase)mdi.ActiveMdiChild, cmd);
                EditPropertiesDlg dlg = Application.OpenForms.OfType<EditPropertiesDlg>().Single();
                ComboBox profile = (ComboBox)dlg.Controls.Find("comboCompName", true).Single();
                ComboBox size = (ComboBox)dlg.Controls.Find("cbSize", true).Single();
                Assert.Equal("HEA", profile.Text);
                Assert.Equal(new[] { "HEA", "HEB", "IPE" }, profile.Items.Cast<string>());
                Assert.Equal("200", size.Text);
                Assert.Equal(new[] { "100", "120", "140", "160", "180", "200", "220", "240" }, size.Items.Cast<string>());
                dlg.Close();
                mdi.Close();
            });
        }
    }
}
