using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using BeaverDll.Common;
using BeaverDll.View2D;
using TakeOverCALMEVEXStandards;
using Xunit;

namespace TakeOverCALMEVEXStandards.Tests
{
    /// <summary>
    /// Each test runs the program as ResetStandard starts it, "target" "source" version, on an old
    /// and a new install in a folder beside the program (paths without a drive are taken from there).
    /// </summary>
    public class TakeOverTests : IDisposable
    {
        const string Xml = "Program/Standard/XmlFiles/";
        readonly string mName = "takeover" + Guid.NewGuid().ToString("N");

        string Root
        {
            get { return AppDomain.CurrentDomain.BaseDirectory + mName + "/"; }
        }

        void Old(string file, string text, Encoding enc = null)
        {
            Write("old/" + file, text, enc);
        }

        void New(string file, string text, Encoding enc = null)
        {
            Write("new/" + file, text, enc);
        }

        void Write(string file, string text, Encoding enc)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Root + file));
            File.WriteAllText(Root + file, text, enc ?? new UTF8Encoding(false));
        }

        string Target(string file)
        {
            return Root + "new/" + file;
        }

        XmlDocument Doc(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Target(file));
            return doc;
        }

        string Text(string file, string xpath)
        {
            XmlNode node = Doc(file).SelectSingleNode(xpath);
            return node == null ? null : node.InnerText;
        }

        void Run(int version)
        {
            Directory.CreateDirectory(Target(Xml + "Favorits"));
            TextReader input = Console.In;
            Console.SetIn(new StringReader(""));
            try
            {
                typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new[] { mName + "/new", mName + "/old/Program", version.ToString() } });
            }
            finally
            {
                Console.SetIn(input);
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
        }

        [Fact]
        public void ProgramFolderIsCopiedWithoutTheUntouchableFilesAndSetsCountTheFavourites()
        {
            Old("Program/raltalia.vel", "vel");
            Old("Program/Standard/notes.txt", "txt");
            Old("Program/Standard/sets.ini", "old sets");
            Old(Xml + "Steels.xml", "<Steels/>");
            Old(Xml + "Favorits/f1.xml", "<F/>");
            Old(Xml + "Favorits/f1.bmp", "bmp");
            New("Program/Standard/sets.ini", "[Sets]\nName=x\nCount=7\nShow=False\nRest=1\n");

            Run(12);

            Assert.Equal("vel", File.ReadAllText(Target("Program/raltalia.vel")));
            Assert.True(File.Exists(Target(Xml + "Favorits/f1.xml")));
            Assert.True(File.Exists(Target(Xml + "Favorits/f1.bmp")));
            Assert.False(File.Exists(Target("Program/Standard/notes.txt")));
            Assert.False(File.Exists(Target(Xml + "Steels.xml")));
            Assert.Equal(new[] { "[Sets]", "Name=x", "Count=1", "Show=True", "Rest=1" },
                File.ReadAllLines(Target("Program/Standard/sets.ini")));
        }

        /// <summary>
        /// A sets.ini too short to hold the favourite count and the flag after it cannot be read in
        /// full, so it is left as it is instead of being written anew from the lines read.
        /// </summary>
        [Fact]
        public void SetsIniThatCannotBeReadInFullIsKept()
        {
            Old("Program/raltalia.vel", "vel");
            Old(Xml + "Favorits/f1.xml", "<F/>");
            Old(Xml + "Favorits/f1.bmp", "bmp");
            New("Program/Standard/sets.ini", "[Sets]\nName=x\nCount=7\n");

            Run(12);

            Assert.Equal("[Sets]\nName=x\nCount=7\n", File.ReadAllText(Target("Program/Standard/sets.ini")));
        }

        /// <summary>
        /// A Projects folder beside the program is copied into the target as well; a project the
        /// target holds already is kept, and the others are copied still.
        /// </summary>
        [Fact]
        public void ProjectsBesideTheProgramAreCopiedWithoutOverwritingTheTargets()
        {
            Old("Program/raltalia.vel", "vel");
            Old("Projects/haus.vel", "alt");
            Old("Projects/Neu/neu.vel", "neu");
            New("Projects/haus.vel", "mein");

            Run(12);

            Assert.Equal("vel", File.ReadAllText(Target("Program/raltalia.vel")));
            Assert.Equal("mein", File.ReadAllText(Target("Projects/haus.vel")));
            Assert.Equal("neu", File.ReadAllText(Target("Projects/Neu/neu.vel")));
        }

        /// <summary>
        /// Sources before version 11: the program's settings keep the layout of the source with the
        /// target's values where both hold the node; the free measure settings are taken as a whole.
        /// </summary>
        [Fact]
        public void ProgramSettingsAreMerged()
        {
            Old(Xml + "raltaLia.xml", "<DefaultValues><Units>mm</Units><Grid>10</Grid>" +
                "<FreeMeasureSettingsDlg><Arrow>1</Arrow></FreeMeasureSettingsDlg></DefaultValues>");
            New(Xml + "raltalia.xml", "<DefaultValues><Units>cm</Units><Snap>1</Snap>" +
                "<FreeMeasureSettingsDlg><Arrow>2</Arrow><Color>red</Color></FreeMeasureSettingsDlg></DefaultValues>");

            Run(10);

            XmlNode root = Doc(Xml + "raltalia.xml").SelectSingleNode("DefaultValues");
            Assert.Equal("cm", root.SelectSingleNode("Units").InnerText);
            Assert.Equal("10", root.SelectSingleNode("Grid").InnerText);
            Assert.Equal("<Arrow>2</Arrow><Color>red</Color>", root.SelectSingleNode("FreeMeasureSettingsDlg").InnerXml);
        }

        /// <summary>
        /// A target that keeps its settings under another product's name is merged under that name.
        /// </summary>
        [Fact]
        public void ProgramSettingsOfAnotherProductNameKeepTheirName()
        {
            Old(Xml + "raltaLia.xml", "<DefaultValues><Units>mm</Units><Grid>10</Grid></DefaultValues>");
            New(Xml + "lignikon.xml", "<DefaultValues><Units>cm</Units></DefaultValues>");

            Run(10);

            Assert.False(File.Exists(Target(Xml + "raltalia.xml")));
            Assert.Equal("cm", Text(Xml + "lignikon.xml", "DefaultValues/Units"));
            Assert.Equal("10", Text(Xml + "lignikon.xml", "DefaultValues/Grid"));
        }

        /// <summary>
        /// Sources before version 11: a dialog's defaults are merged as the program's settings are.
        /// </summary>
        [Fact]
        public void DialogDefaultsAreMerged()
        {
            Old(Xml + "MaterialDefaults.xml", "<MatRoot><Wood>KVH</Wood><Steel>S235</Steel></MatRoot>");
            New(Xml + "MaterialDefaults.xml", "<MatRoot><Wood>BSH</Wood></MatRoot>");

            Run(10);

            Assert.Equal("BSH", Text(Xml + "MaterialDefaults.xml", "MatRoot/Wood"));
            Assert.Equal("S235", Text(Xml + "MaterialDefaults.xml", "MatRoot/Steel"));
        }

        /// <summary>
        /// Wall definitions of older versions, in a plain list or in groups, become groups; the
        /// summer and sill widths take the layer thickness before them.
        /// </summary>
        [Theory]
        [InlineData("<Walls><Wall name='AW 1' AW='1' hide='0'>{0}</Wall></Walls>")]
        [InlineData("<HRBGroups><Group name='Standard'><Wall name='AW 1' AW='1'>{0}</Wall></Group></HRBGroups>")]
        public void WallDefinitionsBecomeGroupsWithLayerThicknessForSummerAndSill(string walls)
        {
            string layer = "<Layer nr='0'><LayThick>6</LayThick><SummerWidthY>4</SummerWidthY><SillWidthY>4</SillWidthY></Layer>";
            Old(Xml + "WallLayerDefinition.xml", "<DefaultHRBValues><Language>de</Language>" + string.Format(walls, layer) + "</DefaultHRBValues>");

            Run(12);

            XmlDocument doc = Doc(Xml + "WallLayerDefinition.xml");
            Assert.Equal("de", doc.SelectSingleNode("DefaultHRBValues/Language").InnerText);
            XmlElement wall = (XmlElement)doc.SelectSingleNode("DefaultHRBValues/HRBGroups/Group[@name='Standard']/Wall");
            Assert.Equal(new[] { "name", "AW" }, wall.Attributes.Cast<XmlAttribute>().Select(a => a.Name));
            Assert.Equal("0", wall.SelectSingleNode("Layer/@nr").Value);
            Assert.Equal("6", wall.SelectSingleNode("Layer/SummerWidthY").InnerText);
            Assert.Equal("6", wall.SelectSingleNode("Layer/SillWidthY").InnerText);
        }

        /// <summary>
        /// Version 9 list defaults: the target's layout with the source's attribute values; the
        /// root keeps its own attributes.
        /// </summary>
        [Fact]
        public void ListDefaultsOfVersion9TakeTheSourceValues()
        {
            Old(Xml + "ListDefaults.xml", "<root><Column name='Pos' width='25'/></root>", Encoding.Unicode);
            New(Xml + "ListDefaults.xml", "<root><Column name='Pos' width='10'/><lists><list a='1'/></lists></root>", Encoding.Unicode);

            Run(9);

            XmlElement root = (XmlElement)Doc(Xml + "ListDefaults.xml").SelectSingleNode("root");
            Assert.Equal("25", root.SelectSingleNode("Column/@width").Value);
            Assert.Equal("1", root.SelectSingleNode("lists/list/@a").Value);
            Assert.Equal(0, root.Attributes.Count);
        }

        /// <summary>
        /// Windows of older versions list their wings without rows: each gets one row of as many
        /// wings; a window drawn by a macro gets an empty row.
        /// </summary>
        [Fact]
        public void WindowWingsAreGatheredIntoRows()
        {
            Old(Xml + "WindowStandards.xml", "<StandardWindows><LastWindow><ApertureWing/><ApertureWing/></LastWindow><ListWindows>" +
                "<Window><Name>W1</Name><ApertureWing/></Window><Window><Name>W2</Name><MakroPath>w.mak</MakroPath></Window>" +
                "</ListWindows></StandardWindows>");

            Run(10);

            SeldeNia.HRBForms.Apertures.StandardWindows w = Program.openWin(Target(Xml + "WindowStandards.xml"));
            Assert.Equal(2, w.LastWindow.WingRows.Single().Wings.Count);
            Assert.Single(w.ListWindows[0].WingRows.Single().Wings);
            Assert.Empty(w.ListWindows[1].WingRows.Single().Wings);
        }

        [Fact]
        public void DoorWingsAreGatheredIntoRows()
        {
            Old(Xml + "DoorStandards.xml", "<StandardDoor><LastDoor><ApertureWing/></LastDoor><ListDoors>" +
                "<Door><Name>D1</Name><ApertureWing/><ApertureWing/></Door></ListDoors></StandardDoor>");

            Run(10);

            SeldeNia.HRBForms.Apertures.StandardDoor d = Program.openDoor(Target(Xml + "DoorStandards.xml"));
            Assert.Single(d.LastDoor.WingRows.Single().Wings);
            Assert.Equal(2, d.ListDoors[0].WingRows.Single().Wings.Count);
        }

        /// <summary>
        /// The fonts written into title blocks become indices into the target's font list; the
        /// same font is listed once.
        /// </summary>
        [Fact]
        public void TitleBlockFontsBecomeIndicesIntoTheFontList()
        {
            string text = "<Text>\n<strFont>Arial, 12pt</strFont>\n<strFontStyle>Bold</strFontStyle>\n</Text>\n";
            Old(Xml + "ListTitleBlocks.xml", "<?xml version=\"1.0\"?>\n<TitleBlocks>\n" + text + text + "</TitleBlocks>\n");
            New(Xml + "D2DFonts.xml", "<?xml version=\"1.0\"?>\n<D2DFonts></D2DFonts>\n");

            Run(10);

            XmlDocument block = Doc(Xml + "ListTitleBlocks.xml");
            Assert.Empty(block.GetElementsByTagName("strFont"));
            Assert.Equal(new[] { "0", "0" }, block.GetElementsByTagName("mTextInd").Cast<XmlNode>().Select(n => n.InnerText));
            XmlNode font = Doc(Xml + "D2DFonts.xml").SelectSingleNode("D2DFonts").ChildNodes.Cast<XmlNode>().Single();
            D2DFont d2d = (D2DFont)Program.GetObjectFromDataString(font.InnerText);
            Assert.Equal(FontStyle.Bold, d2d.mFont.Style);
            Assert.Equal(12f, d2d.mFont.Size);
        }

        /// <summary>
        /// Below version 13 the files that came with 13 are not taken; below 14 nor is the machine
        /// selection.
        /// </summary>
        [Fact]
        public void FilesOfLaterVersionsAreNotTakenFromOlderOnes()
        {
            Old(Xml + "HatchStyles.xml", "<HATCHSTYLES><STYLE name='A'/></HATCHSTYLES>");
            Old(Xml + "ViewProperties.xml", "<root><V>1</V></root>");
            Old("Program/Standard/deu_material.xml", "<IniAwsFiles/>");
            Old(Xml + "MachineSelectDlg.xml", "<MachineSelectDlg><M>2</M><N>3</N></MachineSelectDlg>");
            New(Xml + "MachineSelectDlg.xml", "<MachineSelectDlg><M>1</M></MachineSelectDlg>");

            Run(12);

            Assert.False(File.Exists(Target(Xml + "HatchStyles.xml")));
            Assert.False(File.Exists(Target(Xml + "ViewProperties.xml")));
            Assert.False(File.Exists(Target("Program/Standard/deu_material.xml")));
            Assert.Equal("<MachineSelectDlg><M>1</M></MachineSelectDlg>", File.ReadAllText(Target(Xml + "MachineSelectDlg.xml")));
        }

        /// <summary>
        /// From version 13 on the materials of the source are merged into those of the target.
        /// </summary>
        [Fact]
        public void MaterialsOfVersion13AreMerged()
        {
            foreach (string name in new[] { "old", "new" })
            {
                IniAwsFiles mats = new IniAwsFiles();
                mats.mMatGroup.Add(new DataSetMatGrp(1, "Holz"));
                mats.mMaterial.Add(new DataSetMat { msName = name == "old" ? "C24" : "GL24h" });
                Directory.CreateDirectory(Root + name + "/Program/Standard");
                Assert.True(mats.SaveMaterial(Root + name + "/Program/Standard/deu_material.xml"));
            }

            Run(13);

            IniAwsFiles merged = new IniAwsFiles();
            Assert.True(merged.LoadMaterial(Target("Program/Standard/deu_material.xml")));
            Assert.Equal(new[] { "GL24h", "C24" }, merged.mMaterial.Cast<DataSetMat>().Select(m => m.msName));
        }
    }
}
