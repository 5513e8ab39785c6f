using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Beaver.Commands.Generell;
using Beaver.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class SteelPropertiesTests
    {
        // job: an HEA 200 placed in the build section as the steel insert dialog's OK places it,
        // picked by the properties command, opens the properties dialog on its profile HEA and
        // size 200, with the sizes of HEA from the shipped Steels.xml to choose from
        [Fact]
        public void PropertiesOfPlacedSteelListItsProfilesSizes()
        {
            EnumSwapTests.Within(120, () =>
            {
                using (Timer t = new Timer { Interval = 200 })
                {
                    string dir = Path.Combine(Path.GetTempPath(), "bsp" + Guid.NewGuid().ToString("N")) + "\\";
                    string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard/");
                    MDIParent mdi = new MDIParent(null);
                    Globals.mProgramPath = dir;
                    Globals.mStandardPath = dir + "Standard\\";
                    Directory.CreateDirectory(dir + "Standard/XmlFiles");
                    File.Copy(shipped + "Steels.xml", dir + "Standard/Steels.xml");
                    File.Copy(shipped + "XmlFiles/DisplayFilter.xml", dir + "Standard/XmlFiles/DisplayFilter.xml");
                    mdi.comData.BuildFontlist();
                    t.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            Button ok = f.Controls.Find("buttonOk", true).FirstOrDefault() as Button;
                            if (ok != null && !(f is Beaver.Forms.Generell.VersionInnovationsDlg)) ok.PerformClick(); else f.Close();
                        }
                    };
                    t.Start();
                    mdi.Show();
                    Application.DoEvents();
                    mdi.CreateNewProjectWithoutStoreyDlg();
                    // CreateComponent's calls for the dialog's steel: selected by strong name and
                    // size (SteelTypName), placed under name_size (SteelName) from world points
                    NCTreeStructW tree = mdi.NcTree;
                    tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
                    Assert.True(tree.NODE_SelectSteel("HEA200"));
                    tree.SetPlacingTyp(false);
                    int steel = tree.NODE_PlaceComponent("HEA_200", new XYZW(100, -300, 250), new XYZW(500, -300, 250), 0, 20, 19);
                    // The kernel's catalogue numbers a steel 10201; the stand-in tree holds no catalogue.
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
                }
            });
        }
    }
}
