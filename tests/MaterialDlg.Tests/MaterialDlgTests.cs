/*
 * Tests the roof tile definition dialog, the new group dialog and the material dialog. Each test
 * first calls NewStandardPath to point Globals.mStandardPath at a new temporary folder, then
 * writes the XML the dialog reads there. Dialogs are shown without being modal and are driven
 * through their private controls, which are fetched by reflection. OK is pressed with
 * PerformClick, and the results are read from public properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using MaterialDlg;
using Xunit;

namespace MaterialDlg.Tests
{
    public class MaterialDlgTests
    {
        /// <summary>
        /// One manufacturer with two tiles: Biber sets every field, including a fractional
        /// vergeRight, while Falz sets only eaves and dis.
        /// </summary>
        const string RoofTileDef =
            "<?xml version=\"1.0\"?>\n<ArrayOfRoofTileManufactor>\n" +
            "  <RoofTileManufactor><name>Ziegelwerk</name><roofTiles>\n" +
            "    <RoofTileInfo><name>Biber</name><eaves>38</eaves><dis>17</dis><lastDis>16</lastDis><ridge>4</ridge><width>18</width>" +
            "<vergeLeft>9</vergeLeft><vergeRight>9.5</vergeRight><format>18/38</format><weight>1.9</weight><AbsIdx>7</AbsIdx></RoofTileInfo>\n" +
            "    <RoofTileInfo><name>Falz</name><eaves>34</eaves><dis>33</dis></RoofTileInfo>\n" +
            "  </roofTiles></RoofTileManufactor>\n</ArrayOfRoofTileManufactor>\n";

        /// <summary>
        /// Each material's miGruppe matches a group's miNr, so NH II belongs to Holz and Stahl to
        /// Metall.
        /// </summary>
        const string Materials =
            "<?xml version=\"1.0\"?>\n<IniAwsFiles>\n" +
            "  <mMaterial>\n" +
            "    <DataSetMat><msName>NH II</msName><msName2>Nadelholz</msName2><miGruppe>1</miGruppe></DataSetMat>\n" +
            "    <DataSetMat><msName>Stahl</msName><msName2></msName2><miGruppe>2</miGruppe></DataSetMat>\n" +
            "  </mMaterial>\n" +
            "  <mMatGroup>\n" +
            "    <DataSetMatGrp><miNr>1</miNr><msName>Holz</msName></DataSetMatGrp>\n" +
            "    <DataSetMatGrp><miNr>2</miNr><msName>Metall</msName></DataSetMatGrp>\n" +
            "  </mMatGroup>\n</IniAwsFiles>\n";

        /// <summary>
        /// Creates the XmlFiles subfolder and sets the standard path with a trailing separator, but
        /// returns the folder without one so callers can use Path.Combine.
        /// </summary>
        static string NewStandardPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mdt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
            return dir;
        }

        /// <summary>
        /// Reads a private instance field by name; if no such field exists, GetField returns null
        /// and the call throws.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// The tile name has the form manufacturer/tile and preselects that tile; pressing OK must
        /// set DialogResult.OK and fill RoofTile.
        /// </summary>
        static RoofTileInfo ChooseRoofTile(string tileName)
        {
            using (var dlg = new RoofTileDefinitionDlg(false, null, tileName))
            {
                dlg.Show();
                Field<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                return dlg.RoofTile;
            }
        }

        [Fact]
        public void RoofTileDialogOffersTheTilesOfTheDefinitionFileAndReturnsTheChosenOne()
        {
            string dir = NewStandardPath();
            File.WriteAllText(Path.Combine(dir, "XmlFiles", "RoofTileDef.xml"), RoofTileDef);

            RoofTileInfo tile = ChooseRoofTile("Ziegelwerk/Biber");

            Assert.Equal("Biber", tile.name);
            Assert.Equal("Ziegelwerk", tile.parentName);
            Assert.Equal(38, tile.eaves);
            Assert.Equal(17, tile.dis);
            Assert.Equal(9.5, tile.vergeRight);
            // AbsIdx is read back as the string "7", not as a number.
            Assert.Equal("7", tile.AbsIdx);
        }

        [Fact]
        public void DefinedTilesAreStoredOnOkAndReadBackUnchanged()
        {
            string dir = NewStandardPath();
            string file = Path.Combine(dir, "XmlFiles", "RoofTileDef.xml");
            File.WriteAllText(file, RoofTileDef);

            // Opened with true as the first argument, unlike ChooseRoofTile, so that edits are
            // taken over and stored.
            using (var dlg = new RoofTileDefinitionDlg(true, null))
            {
                dlg.Show();
                var tree = Field<DevComponents.AdvTree.AdvTree>(dlg, "advTree");
                // Selecting the tile fills the edit fields; OK takes them over into the tile and
                // stores the whole list.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                Field<Button>(dlg, "btnOK").PerformClick();
            }
            // A changed file shows the list was rewritten, and reading it back must still give the
            // original values.
            Assert.NotEqual(RoofTileDef, File.ReadAllText(file));

            RoofTileInfo tile = ChooseRoofTile("Ziegelwerk/Biber");
            Assert.Equal(38, tile.eaves);
            Assert.Equal(16, tile.lastDis);
            Assert.Equal(9.5, tile.vergeRight);
            Assert.Equal(1.9, tile.weight);
            Assert.Equal("18/38", tile.format);
        }

        [Fact]
        public void NewGroupRefusesTheNameOfAnotherGroupButKeepsItsOwn()
        {
            NewStandardPath();
            var mat = new IniAwsFiles();
            mat.mMatGroup.Add(new DataSetMatGrp(1, "Holz"));
            mat.mMatGroup.Add(new DataSetMatGrp(2, "Metall"));
            // A Windows Forms timer ticks only while a message loop runs, and the modal "group
            // exists" message box runs one; without this timer that box would block the test.
            using (var t = new Timer { Interval = 200 })
            {
                // the message that the group exists is closed
                t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
                t.Start();
                // a new group and a record without a name stay open with their data unchanged
                foreach (DataSetMatGrp dsmg in new[] { null, new DataSetMatGrp(3, "") })
                {
                    using (var dlg = new NewGroup(dsmg, mat))
                    {
                        dlg.Show();
                        // "Holz" is already the name of group 1, so saving under it has to be
                        // refused.
                        Field<MaskedTextBox>(dlg, "tbGrp").Text = "Holz";
                        dlg.GruppeSpeichern_Click(null, EventArgs.Empty);
                        Assert.True(dlg.Visible);
                        // The dialog keeps the same record reference, or null, and does not rename
                        // it on a refused save.
                        Assert.Same(dsmg, dlg.DSMG);
                        Assert.True(dsmg == null || dsmg.msName == "");
                    }
                }
                // a group saved under its own name closes
                using (var dlg = new NewGroup(mat.mMatGroup[1], mat))
                {
                    dlg.Show();
                    dlg.GruppeSpeichern_Click(null, EventArgs.Empty);
                    Assert.False(dlg.Visible);
                    Assert.Equal("Metall", dlg.DSMG.msName);
                }
            }
        }

        [Fact]
        public void MaterialDialogReturnsTheMaterialAndGroupOfTheTreeSelection()
        {
            // The material file sits directly in the standard path, not in XmlFiles.
            string dir = NewStandardPath();
            File.WriteAllText(Path.Combine(dir, "deu_material.xml"), Materials);

            using (var dlg = new ShowMaterialDlg())
            {
                // Stahl is preselected, and its miGruppe 2 leads to group Metall.
                dlg.materialName = "Stahl";
                dlg.Show();
                Field<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal("Metall", dlg.msMatGrp);
                Assert.Equal("Stahl", dlg.msMatNameKurz);
            }

            // A group filter hides the other groups, so their materials cannot be chosen and the
            // dialog keeps its defaults.
            using (var dlg = new ShowMaterialDlg(new intCollection(new[] { 1 })))
            {
                dlg.materialName = "Stahl";
                dlg.Show();
                Field<Button>(dlg, "btnOK").PerformClick();
                // Although Stahl was asked for, the result is group 1 and its only material, NH
                // II.
                Assert.Equal("Holz", dlg.msMatGrp);
                Assert.Equal("NH II", dlg.msMatNameKurz);
            }
        }
    }
}
