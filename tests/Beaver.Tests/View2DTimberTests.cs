using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class View2DTimberTests
    {
        // job 3: the top view of a project with one timber, 400 x 10 x 20 cm along X, draws the
        // edges of the timber's raw solid: the four of each of its six sides, 40 times as long as
        // wide seen from above
        [Fact]
        public void TopViewHoldsTheTimbersLines()
        {
            using (Timer t = new Timer { Interval = 200 })
            {
                string dir = Path.Combine(Path.GetTempPath(), "btv" + Guid.NewGuid().ToString("N")) + "\\";
                MDIParent mdi = new MDIParent(null);
                Globals.mProgramPath = dir;
                Globals.mStandardPath = dir + "Standard\\";
                Directory.CreateDirectory(dir + "Standard/XmlFiles");
                mdi.comData.BuildFontlist();
                // the view's name dialog is confirmed with OK, other modal dialogs are closed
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
                int timber = tree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
                tree.NODE_SetMachineNumber(10001);
                mdi.project.ComputeTheModel(false);

                Assert.True(mdi.view.Open2DView(eViewTypes.XY, -1));
                ChildView2D v2 = mdi.MdiChildren.OfType<ChildView2D>().Single();
                v2.RefreshSolidModel(true);
                v2.RefreshSolidModel(true);
                Obj2DTriangleGroup lines = v2.mGraphics[0].mObjs2D.OfType<Obj2DTriangleGroup>().Single(o => o.mTreeID == timber);
                Assert.Equal(24, lines.GetDrawingLines().Count);
                RectangleXY box = lines.GetBox();
                Assert.Equal(40.0, box.Width / box.Height, 6);
                mdi.Close();
            }
        }

        // The auto-text dialog of the top view, with the export of measurement points offered,
        // leaves the 3D point texts off when it is closed unchanged
        [Fact]
        public void AutoTextDialogInTheTopViewLeaves3DPointTextsOff()
        {
            MDIParent mdi = Top2D.Open();
            mdi.menuItemExportMeasurementPoints.Visible = true;
            typeof(ChildView2D).GetMethod("ButtonMeasureSetting2D", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(mdi.ActiveChild, null);
            Assert.False(mdi.menuItem3DPointText.Checked);
            mdi.Close();
        }

        // The auto-text dialog of the top view, closed unchanged, leaves the roof names and the
        // 3D area texts of the menu on
        [Fact]
        public void AutoTextDialogInTheTopViewKeepsTheMenusTexts()
        {
            MDIParent mdi = Top2D.Open();
            mdi.menuItemRoofNames.Visible = mdi.menuItemRoofNames.Checked = true;
            mdi.menuItemMeasureArea3D.Checked = true;
            typeof(ChildView2D).GetMethod("ButtonMeasureSetting2D", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(mdi.ActiveChild, null);
            Assert.True(mdi.menuItemRoofNames.Checked);
            Assert.True(mdi.menuItemMeasureArea3D.Checked);
            mdi.Close();
        }

        // The measure settings of the top view, with a purlin and a rafter drawn and a saved
        // filter of all kinds and purlins (as the settings file can hold them), keep all kinds in
        // the filter when closed unchanged
        [Fact]
        public void MeasureSettingsInTheTopViewKeepAllKinds()
        {
            MDIParent mdi = Top2D.Open();
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            tree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10008);
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            tree.NODE_PlaceComponent("Sparren", new XYZW(0, 100, 250), new XYZW(400, 100, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10006);
            mdi.project.ComputeTheModel(false);
            ((ChildView2D)mdi.ActiveChild).RefreshSolidModel(true);
            DisplayFilter filter = mdi.project.defaultValues.mMeasureFilter;
            filter.Clear();
            filter.AddFilter(0, 10000);
            filter.AddFilter(0, 10008);
            typeof(MDIParent).GetMethod("menuItemFontStyleMultiDimension_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
            Assert.True(filter.Find(0, 10000));
            mdi.Close();
        }

        // A timber's CNC text placed RightBelow (attribute field 3 "0") is painted in the top
        // view without an error: RightBelow is bottom_rigth, a placement the font draws.
        [Fact]
        public void CncTextPlacedRightBelowIsDrawn()
        {
            MDIParent mdi = Top2D.Open();
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            tree.NODE_PlaceComponent("Pfette", new XYZW(0, 0, 250), new XYZW(400, 0, 250), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            tree.NODE_AttribSet("CNC_Text", "A1;x;100;0");
            mdi.project.ComputeTheModel(false);
            ChildView2D v2 = (ChildView2D)mdi.ActiveChild;
            v2.RefreshSolidModel(true);
            Globals.mErrorList.Clear();
            v2.RefreshCncText();
            Obj2DTextMM text = v2.mGraphics.SetInternLayer("", 81019).OfType<Obj2DTextMM>().Single();
            v2.mGraphics.SetCurrentLayer();
            Assert.Equal(eTextPlacePoint.bottom_rigth, text.textPlacePoint);
            Assert.DoesNotContain(Globals.mErrorList.Cast<string>(), e => e.Contains("DrawText"));
            mdi.Close();
        }
    }
}
