using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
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
    // Dialogs that read their items and values from their resources or from the shipped
    // standard files, opened as their commands and menu entries open them.
    public class DialogResourceTests : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // the standard folder that the build fills beside the program: bin/Standard/ at the root
        static readonly string Shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard")) + "/";

        readonly string mDir = Path.Combine(Path.GetTempPath(), "bdr" + Guid.NewGuid().ToString("N")) + "/";
        readonly Timer mTimer = new Timer { Interval = 300 };
        Action<Form> mAnswer;

        public void Dispose()
        {
            mTimer.Dispose();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        static object F(object o, string n)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(n, All | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f.GetValue(o);
            }
            return null;
        }

        static void Click(Form f, string button)
        {
            ((Button)f.Controls.Find(button, true).Single()).PerformClick();
        }

        // Types text into the box and leaves it, as the user does before the next box.
        static void Type(Form f, string box, string text)
        {
            Control c = f.Controls.Find(box, true).Single();
            c.Text = text;
            typeof(Control).GetMethod("OnLeave", All).Invoke(c, new object[] { EventArgs.Empty });
        }

        // The main window on a new project; each modal dialog that comes up goes once to mAnswer,
        // the others that stay open are closed.
        MDIParent Open()
        {
            MDIParent mdi = new MDIParent(null);
            Globals.mProgramPath = mDir;
            Globals.mStandardPath = Directory.CreateDirectory(mDir + "Standard/XmlFiles").Parent.FullName + "/";
            mdi.comData.BuildFontlist();
            System.Collections.Generic.HashSet<Form> seen = new System.Collections.Generic.HashSet<Form>();
            System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();
            mTimer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // answered from the dialog's own loop, so that the timer also reaches the
                    // message boxes the answer brings up; a dialog is closed only once its answer
                    // has run (a busy machine may tick again before it does)
                    if (seen.Add(f) && mAnswer != null)
                        f.BeginInvoke(new Action(() => { try { mAnswer(f); } finally { answered.Add(f); } }));
                    else if ((mAnswer == null || answered.Contains(f)) && !(f is MaterialDlg.MaterialNewChange))
                        f.Close();
                }
            };
            mTimer.Start();
            mdi.Show();
            Application.DoEvents();
            mdi.CreateNewProjectWithoutStoreyDlg();
            return mdi;
        }

        // A timber 400 x 10 x 20 cm in the build section.
        static int Timber(MDIParent mdi, double y)
        {
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            int timber = tree.NODE_PlaceComponent("Balken", new XYZW(0, y, 0), new XYZW(400, y, 0), 0, 10, 20);
            tree.NODE_SetMachineNumber(10001);
            mdi.project.ComputeTheModel(false);
            return timber;
        }

        // job: the along-groove command opens its dialog with the pages to groove listed and the
        // shipped defaults, and its OK grooves the side that was picked as deep and long as typed
        [Fact]
        public void AlongGrooveDialogGroovesThePickedSide()
        {
            string[] pages = null;
            mAnswer = f =>
            {
                if (f is Forms.Edit.GrooveDlg)
                {
                    pages = ((CheckedListBox)f.Controls.Find("chlbPages", true).Single()).Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    Type(f, "dbDepth", "3.5");
                    Type(f, "dbLength", "180");
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            File.Copy(Shipped + "XmlFiles/GrooveDlg.xml", Globals.mStandardPath + "XmlFiles/GrooveDlg.xml");
            NCTreeStructW tree = mdi.NcTree;
            int timber = Timber(mdi, 0);
            mdi.view.SetBoxElement(timber);
            // picked on the top face
            mdi.D3DModelCache.boxCollection[0].mIdentPoint = new EqPlane(new VecXYZ(2, 0, 0.1), new VecXYZ(0, 0, 1));
            new Commands.Edit.CmdCreateAlongGroove(mdi).SetStepThree();
            mdi.Close();
            Assert.Equal(new[] { "Variabel", "Seite 1", "Seite 2", "Seite 3", "Seite 4" }, pages);
            tree.NODE_SetAsCurrent(timber);
            int groove = Enumerable.Range(0, tree.NODE_ClientGetCnt()).Select(i => tree.NODE_ClientGetID(i)).Single(id => tree.NODE_GetName(id) == "CNC_Nuten");
            tree.NODE_SetAsCurrent(groove);
            Assert.Equal(4, tree.NODE_CNC_GetReferencePage());
            Assert.Equal(3.5, tree.NODE_ParameterGet(groove, "T").dVal, 6);
            Assert.Equal(180, tree.NODE_ParameterGet(groove, "L").dVal, 6);
        }

        // job: the trim command on a timber with a target plane and then a picked box that gives
        // no plane opens its dialog on the one target, and its OK replaces the timber as one undo
        // step
        [Fact]
        public void TrimDialogWithOneTargetPlaneReplacesTheTimberOnOk()
        {
            bool opened = false;
            mAnswer = f =>
            {
                if (f is TrimComponentDlg)
                {
                    opened = true;
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            int[] timbers = { Timber(mdi, 0), Timber(mdi, 50), Timber(mdi, 100) };
            Commands.Edit.CmdCreateCut cmd = new Commands.Edit.CmdCreateCut(mdi);
            foreach (int timber in timbers)
                mdi.view.SetBoxElement(timber);
            // the timber picked on its top near its end, the target on its face, the last box
            // without a plane
            mdi.D3DModelCache.boxCollection[0].mIdentPoint = new EqPlane(new VecXYZ(3.9, 0, 0.1), new VecXYZ(0, 0, 1));
            mdi.D3DModelCache.boxCollection[1].mIdentPoint = new EqPlane(new VecXYZ(3, 0.5, 0.1), new VecXYZ(-1, 0, 0));
            mdi.D3DModelCache.boxCollection[2].mIdentPoint = null;
            typeof(Commands.Edit.CmdEditComponentBase).GetField("mSelectedCnt1", All).SetValue(cmd, 1);
            int undos = mdi.project.UndoList.Count;
            cmd.SetStepThree();
            mdi.Close();
            Assert.True(opened);
            Assert.Equal(undos + 1, mdi.project.UndoList.Count);
        }

        // job: the round-arch head profile (Typ 7) from its menu, depth 4, length 60, Pos X 10 (typed
        // in mm), on a purlin 14/22 from (40,0,310) to (560,0,310) picked on its top near its end,
        // places its unit at the length less Pos X along the purlin (520 - 10), not from the build
        // section's origin
        [Fact]
        public void RoundArchHeadProfileLandsPosXBeforeThePickedEnd()
        {
            mAnswer = f =>
            {
                if (f is Forms.PurlinHeadProfileDlg)
                {
                    ((DevComponents.DotNetBar.Controls.CheckBoxX)f.Controls.Find("radioTyp7", true).Single()).Checked = true;
                    Type(f, "dbDepth", "40");
                    Type(f, "dbLength_r", "600");
                    Type(f, "dbPosX_r", "100");
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            File.Copy(Shipped + "XmlFiles/PurlinHeadProfileDlg.xml", Globals.mStandardPath + "XmlFiles/PurlinHeadProfileDlg.xml");
            NCTreeStructW tree = mdi.NcTree;
            tree.NODE_SetAsCurrent(mdi.project.CurrentBuildSectionID);
            int purlin = tree.NODE_PlaceComponent("Pfette", new XYZW(40, 0, 310), new XYZW(560, 0, 310), 0, 14, 22);
            tree.NODE_SetMachineNumber(10001);
            mdi.project.ComputeTheModel(false);
            mdi.menuItemPurlinHeadProfile_Click(null, null);
            mdi.view.SetBoxElement(purlin);
            mdi.D3DModelCache.boxCollection[0].mIdentPoint = new EqPlane(new VecXYZ(5.5, 0, 3.21), new VecXYZ(0, 0, 1));
            Commands.Edit.CmdCreateHeadProfile cmd = mdi.commandList.OfType<Commands.Edit.CmdCreateHeadProfile>().Single();
            cmd.OnCmdComeBack((ChildViewBase)mdi.ActiveMdiChild, cmd);
            mdi.Close();
            int unit = tree.NODE_GetClientIDs(purlin, int.MinValue, int.MaxValue).mArray.Single(id => tree.NODE_GetName(id) == "CNC_Rundbogen_Konkav");
            Assert.Equal(510, tree.NODE_GetMatrix(unit).Get41() - tree.NODE_GetMatrix(purlin).Get41(), 6);
        }

        // job: the free contour of the head profile, drawn as its start marker and a line that
        // does not reach the marker: the contour is built from what joins the marker (the marker
        // alone) and the dialog goes on, instead of waiting for a segment that never comes
        [Fact]
        public void FreeContourWithALineOffTheMarkerReturns()
        {
            BeaverDll.View2D.Obj2DList objs = new BeaverDll.View2D.Obj2DList();
            objs.Add(new BeaverDll.View2D.Circle2D(null, null, new VecXY(0, 0), 0.1));
            objs.Add(new BeaverDll.View2D.Line2D(null, null, new VecXY(1, 1), new VecXY(2, 1)));
            System.Threading.Tasks.Task<PolygonW> contour = System.Threading.Tasks.Task.Run(() => PurlinHeadProfileDlg.CreateContourPolygon(objs));
            Assert.True(contour.Wait(10000));
            Assert.Equal(1, contour.Result.Count);
        }

        // job: Insert › steel, then its placing on a plane (the button that starts it needs a
        // licence), the plane at 2.5 m and the points (100,-300,250) and (500,-300,250) picked:
        // the dialog lists the shipped profiles with HEA and its sizes, and its OK places
        // the chosen steel along the two points under the build section
        [Fact]
        public void SteelDialogListsProfilesAndPlacesSteelOnOk()
        {
            MDIParent mdi = Open();
            File.Copy(Shipped + "Steels.xml", Globals.mStandardPath + "Steels.xml");
            File.Copy(Shipped + "deu_material.xml", Globals.mStandardPath + "deu_material.xml");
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
            typeof(Control).GetMethod("OnMouseHover", All).Invoke(type, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "100", "120", "140", "160", "180", "200", "220", "240" }, size.Items.Cast<string>());
            Assert.Equal("200", size.Text);
            // the OK keeps the steel's section, 0 wide and high without the kernel's steel
            // library, as the last used size of the timbers placed after it: put back
            double width = CmdHowInsertComponentBase.mDefaultWidth, height = CmdHowInsertComponentBase.mDefaultHeight;
            Click(dlg, "buttonOk");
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
        }

        // job: the lap joint command's plane and two points of the lap joint type, its defaults
        // with tear-free quality and recess, on a timber's top: the free lap joint dialog loads
        // with both boxes checked instead of failing in its load
        [Fact]
        public void FreeLapJointDialogOpensWithTheDefaultFlags()
        {
            bool[] flags = null;
            mAnswer = f =>
            {
                if (f is LapJointFreeDlg)
                    flags = new[] { "chbProcessingQuality", "chbRecess" }.Select(n => ((DevComponents.DotNetBar.Controls.CheckBoxX)f.Controls.Find(n, true).Single()).Checked).ToArray();
                f.Close();
            };
            MDIParent mdi = Open();
            int timber = Timber(mdi, 0);
            mdi.menuItemLapJointKerf_Click(null, EventArgs.Empty);
            Commands.Edit.CmdCreateLapJoint lap = mdi.commandList.OfType<Commands.Edit.CmdCreateLapJoint>().Single();
            lap.mDefaults = new Forms.Defaults.LapJointKerfDlg { mAusrissFrei = 1, mFreistich = 1 };
            mdi.view.SetBoxElement(timber);
            mdi.D3DModelCache.boxCollection[0].mIdentPoint = new EqPlane(new VecXYZ(1, 0, 0.1), new VecXYZ(0, 0, 1));
            CmdHowInsertCompPlane2Points cmd = new CmdHowInsertCompPlane2Points(lap, eComponentTyp.lapJointKerf);
            mdi.mCommands.Add(cmd);
            ChildViewBase view = (ChildViewBase)mdi.ActiveMdiChild;
            cmd.OnSendReferencePlane(new EqPlane(new VecXYZ(0, 0, 0.1), new VecXYZ(0, 0, 1)));
            cmd.SetPoint1(new VecXYZ(1, 0, 0.1));
            cmd.OnContainerClick(view, EventArgs.Empty);
            cmd.SetPoint2(new VecXYZ(2, 0, 0.1));
            cmd.OnContainerClick(view, EventArgs.Empty);
            cmd.OnContainerClick(view, EventArgs.Empty);
            mdi.Close();
            Assert.Equal(new[] { true, true }, flags);
        }

        // job: an HEA 200 placed in the build section as the steel insert dialog's OK places it,
        // picked by the properties command, opens the properties dialog on its profile HEA and
        // size 200, with the sizes of HEA from the shipped Steels.xml to choose from
        [Fact]
        public void PropertiesOfPlacedSteelListItsProfilesSizes()
        {
            MDIParent mdi = Open();
            File.Copy(Shipped + "Steels.xml", Globals.mStandardPath + "Steels.xml");
            File.Copy(Shipped + "XmlFiles/DisplayFilter.xml", Globals.mStandardPath + "XmlFiles/DisplayFilter.xml");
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
        }

        // job: the tile count opens its dialog on a roof's tile surface, with the four tile types,
        // and its OK places the surface's tiles, laid between the battens at the tile width
        [Fact]
        public void TileCountDialogPlacesTheTiles()
        {
            string[] types = null;
            mAnswer = f =>
            {
                if (f is Forms.Roof.RoofTileComputeDlg)
                {
                    types = ((ListView)f.Controls.Find("lvTileType", true).Single()).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            NCTreeStructW tree = mdi.NcTree;
            int crease = RoofAreaTests.RoofSide(tree, mdi.project.CurrentBuildSectionID);
            typeof(MDIParent).GetMethod("menuItemComputeRoofAreas_Click", All).Invoke(mdi, new object[] { null, null });
            int tile = tree.NODE_GetClientIDs(crease, 80461, 80461).ItemVal(0);
            // the roof side's battens with its tile type, as the roof assistant writes them
            tree.NODE_SetAsCurrent(tree.NODE_CreateLogicalClient(crease, "Lattung", new Matrix43W()));
            tree.NODE_SetMachineNumber(80136);
            string[][] battens = { new[] { MCppRoof.RoofBattensW.SBattensDistance(), "33" }, new[] { MCppRoof.RoofBattensW.SFirstDistance(), "33" },
                new[] { MCppRoof.RoofBattensW.SBattenWidth(), "5" }, new[] { MCppRoof.RoofBattensW.SBattenHeight(), "3" },
                new[] { "TileName", "Ziegel" }, new[] { "AbsIdx", "1" }, new[] { "TileWidth", "30" } };
            foreach (string[] b in battens)
                tree.NODE_AttribSet(b[0], b[1], false);

            Commands.Roofs.CmdComputeRoofTile cmd = new Commands.Roofs.CmdComputeRoofTile(mdi, "Ziegel", false);
            typeof(Commands.Roofs.CmdComputeRoofTile).GetField("mSourceSurfaceID", All).SetValue(cmd, tile);
            typeof(Commands.Roofs.CmdComputeRoofTile).GetMethod("ShowDialog", All).Invoke(cmd, null);
            mdi.Close();
            Assert.Equal(new[] { "Ziegel", "Halber Ziegel", "Ortgangziegel links", "Ortgangziegel rechts" }, types);
            int area = tree.BOUGH_GetTreeIDArray(mdi.project.CurrentBuildSectionID, 80513, 80513).mArray.Single();
            // 600 cm across at the tile width 30 gives 20 tiles a row, 400 cm up at the batten
            // distance 33 gives 12 rows
            Assert.Equal(240, tree.BOUGH_GetTreeIDArray(area, 80512, 80512).Count);
        }

        // job: the free mark opens with the shipped defaults, and its OK writes them back so that
        // the next opening reads them again
        [Fact]
        public void FreeMarkDialogOpensWithTheShippedDefaults()
        {
            int opened = 0;
            mAnswer = f =>
            {
                if (f is Forms.CreateFreeMarkerDlg && F(f, "mDefaults") != null)
                {
                    opened++;
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            File.Copy(Shipped + "XmlFiles/CreateFreeMarkerDlg.xml", Globals.mStandardPath + "XmlFiles/CreateFreeMarkerDlg.xml");
            int[] timbers = { Timber(mdi, 0), Timber(mdi, 50) };
            Commands.Edit.CmdCreateMark cmd = new Commands.Edit.CmdCreateMark(mdi);
            for (int i = 0; i < 2; i++)
            {
                // the timber to mark against first, then the one that gets the mark
                mdi.view.ClearBoxes();
                mdi.view.SetBoxElement(timbers[0]);
                mdi.view.SetBoxElement(timbers[1]);
                typeof(Commands.Edit.CmdEditComponentBase).GetField("mSelectedCnt1", All).SetValue(cmd, 1);
                cmd.SetStepThree();
            }
            mdi.Close();
            Assert.Equal(2, opened);
            XmlDocument saved = new XmlDocument();
            saved.Load(Globals.mStandardPath + "XmlFiles/CreateFreeMarkerDlg.xml");
            Assert.Equal("false", saved.DocumentElement["mbDesignNotch"].InnerText);
        }

        // job: a material added to the group "Holz" through the menu's material dialog is saved
        // in that group
        [Fact]
        public void MaterialAddedToHolzLandsInHolz()
        {
            string group = null;
            mAnswer = f =>
            {
                if (!(f is MaterialDlg.MaterialNewChange))
                {
                    // the dialog's question whether to save the changes is answered with yes
                    Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => group != null && (b.Text == "Yes" || b.DialogResult == DialogResult.Yes));
                    if (yes != null)
                        yes.PerformClick();
                    else
                        f.Close();
                    return;
                }
                DevComponents.AdvTree.AdvTree tree = (DevComponents.AdvTree.AdvTree)f.Controls.Find("trvMaterial", true).Single();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => n.Text == "Holz");
                Click(f, "btnNew");
                group = f.Controls.Find("cbMaterialGroup", true).Single().Text;
                f.Controls.Find("mtbName1", true).Single().Text = "Vollholz KVH";
                Click(f, "btnSave");
                Click(f, "btnSaveAndClose");
            };
            MDIParent mdi = Open();
            File.Copy(Shipped + "deu_material.xml", Globals.mStandardPath + "deu_material.xml");
            typeof(MDIParent).GetMethod("menuItemMatAddChange_Click", All).Invoke(mdi, new object[] { null, EventArgs.Empty });
            mdi.Close();
            Assert.Equal("Holz", group);
            XmlDocument saved = new XmlDocument();
            saved.Load(Globals.mStandardPath + "deu_material.xml");
            XmlNode added = saved.SelectSingleNode("//DataSetMat[msName='Vollholz KVH']");
            Assert.NotNull(added);
            string holz = saved.SelectSingleNode("//DataSetMatGrp[msName='Holz']/miNr").InnerText;
            Assert.Equal(holz, added["miGruppe"].InnerText);
        }

        // job: the layout size "Mittel" gives the buttons their middle size, which the settings
        // file keeps
        [Fact]
        public void MediumButtonSizeSurvivesTheSettingsFile()
        {
            mAnswer = f =>
            {
                if (f is Forms.Generell.LayoutSettingsDlg)
                {
                    ((DevComponents.DotNetBar.Controls.CheckBoxX)f.Controls.Find("rbButtonMedium", true).Single()).Checked = true;
                    ((ComboBox)f.Controls.Find("cbComboBoxSize", true).Single()).SelectedIndex = 1;
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            string ini = mdi.project.defaultValues.iniFilePath;
            bool had = File.Exists(ini);
            if (had)
                File.Copy(ini, ini + ".keep", true);
            try
            {
                mdi.project.defaultValues.mButtonSize = eButtonSize.Small;
                mdi.project.defaultValues.mComboBoxSize = eButtonSize.Big;
                typeof(MDIParent).GetMethod("setLayout_Click", All).Invoke(mdi, new object[] { null, EventArgs.Empty });
                Assert.Equal(eButtonSize.Medium, mdi.project.defaultValues.mButtonSize);
                Assert.Equal(new System.Drawing.Size(32, 32), mdi.project.defaultValues.ButtonSize);
                Assert.Equal(eButtonSize.Medium, mdi.project.defaultValues.mComboBoxSize);
                Common.DefaultValues read = new Common.DefaultValues(mdi.project);
                Assert.True(read.ReadXmlIni());
                Assert.Equal(eButtonSize.Medium, read.mButtonSize);
            }
            finally
            {
                mdi.Close();
                File.Delete(ini);
                if (had)
                    File.Move(ini + ".keep", ini);
            }
        }

        // job: with no group assignments stored yet, a group of the catalog given to the purlins
        // is written on OK to the file that the next opening reads
        [Fact]
        public void AttributeGroupGivenToPurlinsIsStored()
        {
            mAnswer = f =>
            {
                if (f is Forms.Edit.AttributeMacroSetOnProject)
                {
                    ((DevComponents.DotNetBar.SuperGrid.GridRow)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)F(f, "sgMacro")).PrimaryGrid.Rows[0]).SetActive();
                    ((DevComponents.DotNetBar.SuperGrid.GridRow)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)F(f, "sgCompTyp")).PrimaryGrid.Rows[1]).SetActive();
                    Click(f, "btnGive");
                    Click(f, "buttonOk");
                }
                f.Close();
            };
            MDIParent mdi = Open();
            using (StreamWriter w = new StreamWriter(Globals.mStandardPath + "XmlFiles/AttributeMacroCatalog.xml"))
                new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<Forms.Edit.AttributeMacro>)).Serialize(w, new System.Collections.Generic.List<Forms.Edit.AttributeMacro> { new Forms.Edit.AttributeMacro("Dämmung") });
            typeof(MDIParent).GetMethod("menuAttrMacKatToObj_Click", All).Invoke(mdi, new object[] { null, EventArgs.Empty });
            mdi.Close();
            System.Collections.Generic.List<Forms.Edit.AttributeComponent> stored = Forms.Edit.AttributeMacroSetOnProject.DeserializeData();
            Assert.NotNull(stored);
            Assert.Equal(new[] { 0, 1, 0, 0, 0 }, stored.Select(c => c.mListMacro.Count));
            Assert.Equal("Dämmung", stored[1].mListMacro[0].Name);
        }
    }
}
