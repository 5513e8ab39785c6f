using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.DraviVio;
using SeldeNia.HRBDefaults;
using SeldeNia.HRBForms.Apertures;
using SeldeNia.HrbCommands.Create;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HrbWalls;
using Xunit;
using eILayerTypes = VelveRix.IHrbWall.eILayerTypes;

namespace SeldeNia.Tests
{
    /// <summary>
    /// The wall plug-in's jobs that run without the host program: the plug-in is created as the
    /// host creates it, with no host attached.
    /// </summary>
    public class WallTests : IDisposable
    {
        readonly string mOldStandard = Globals.mStandardPath;
        readonly string mStandard = Path.Combine(Path.GetTempPath(), "seldenia" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public WallTests()
        {
            Directory.CreateDirectory(mStandard + "XmlFiles");
            Globals.mStandardPath = mStandard;
        }

        public void Dispose()
        {
            Globals.mStandardPath = mOldStandard;
            Directory.Delete(mStandard, true);
        }

        static LayerParamObject Layer(eILayerTypes typ, double thick, double offset)
        {
            return new LayerParamObject(false) { LayerTyp = typ, LayerThick = thick, LayerOffset = offset, LayerName = typ.ToString() };
        }

        static HRBWall Wall(string name, bool outside, params LayerParamObject[] layers)
        {
            HRBWall wall = new HRBWall(name) { mbOutSide = outside, WallHight = 250, IsChanged = true };
            wall.NewStartAndEndPoint(0, 0, 0, 400, 0, 0);
            foreach (LayerParamObject l in layers) wall.myLayers.Add(l);
            return wall;
        }

        /// <summary>
        /// Wall definitions are stored in their group and read back by name and side; storing one
        /// again replaces it, deleting it leaves the other side's.
        /// </summary>
        [Fact]
        public void WallDefinitionsAreStoredByNameAndSideAndReadBack()
        {
            DefaultHRBValues defs = new Plugin().HRBDefaultVals;
            LayerParamObject cladding = Layer(eILayerTypes.cladding, 2, 16);
            cladding.MatName = "Putz";
            Assert.True(defs.SaveWallDefinitionsXml(Wall("AW", true, Layer(eILayerTypes.stud, 12, 0)), "", false));
            Assert.True(defs.SaveWallDefinitionsXml(Wall("AW", true, Layer(eILayerTypes.stud, 16, 0), cladding), "", false));
            Assert.True(defs.SaveWallDefinitionsXml(Wall("AW", false, Layer(eILayerTypes.board, 1.5, 0)), "Innen", false));

            HRBWall outer = defs.LoadXmlWall("AW", true);
            Assert.Equal(new[] { eILayerTypes.stud + " 16 0", eILayerTypes.cladding + " 2 16" },
                outer.myLayers.Cast<LayerParamObject>().Select(l => l.LayerTyp + " " + l.LayerThick + " " + l.LayerOffset));
            Assert.Equal("Putz", outer.myLayers[1].MatName);
            Assert.Equal(250, outer.WallHight);
            Assert.Equal("Standard", defs.LoadXmlGroup("AW", true));
            Assert.Equal("Innen", defs.LoadXmlGroup("AW", false));

            Assert.True(defs.DeleteWallDefinintionXml_WithOutMessages("AW", true));
            Assert.Null(defs.LoadXmlWall("AW", true));
            Assert.Equal(eILayerTypes.board, defs.LoadXmlWall("AW", false).myLayers.Cast<LayerParamObject>().Single().LayerTyp);
        }

        /// <summary>
        /// Corner definitions are stored by name, read back and deleted; deleting with del false
        /// only tells whether one is stored.
        /// </summary>
        [Fact]
        public void CornerDefinitionsAreStoredReadBackAndDeleted()
        {
            DefaultHRBValues defs = new Plugin().HRBDefaultVals;
            CornerParamObject corner = new CornerParamObject
            {
                mCornerName = "E1", mConnectionType = ConnectionType.val, mCntW1 = 2, mCntW2 = 3, mWallName1 = "AW", mWallName2 = "IW",
                mExtraStud1 = new[] { true }, mCornerStudWidth1 = new[] { 6.0 }, mExtraStudWidth1 = new[] { 8.0 },
                mExtraStudThick1 = new[] { 6.0 }, mOffsetX1 = new[] { 0.0 },
                mExtraStud2 = new bool[0], mCornerStudWidth2 = new double[0], mExtraStudWidth2 = new double[0],
                mExtraStudThick2 = new double[0], mOffsetX2 = new double[0]
            };
            Assert.True(defs.SaveCornerDefinitionXml(corner, false));

            Assert.Equal(new[] { "E1" }, defs.GetAllXmlCorners().Cast<string>());
            CornerParamObject back = defs.LoadCornerFromXml("E1");
            Assert.Equal(ConnectionType.val, back.mConnectionType);
            Assert.Equal(3, back.mCntW2);
            Assert.Equal("IW", back.mWallName2);
            Assert.Equal(8.0, back.mExtraStudWidth1.Single());

            Assert.True(defs.DeleteXmlConnectionDefinition("E1", false));
            Assert.Single(defs.GetAllXmlCorners());
            Assert.True(defs.DeleteXmlConnectionDefinition("E1"));
            Assert.Empty(defs.GetAllXmlCorners());
        }

        /// <summary>
        /// A corner list read back from its file, changed and saved again, reads back with the
        /// changed lengthening.
        /// </summary>
        [Fact]
        public void CornerListReadBackChangedAndSavedAgainKeepsTheNewValues()
        {
            FieldInfo add = typeof(CornerParamObject).GetField("mAdd", BindingFlags.Instance | BindingFlags.NonPublic);
            string file = mStandard + "Ecken.xml";
            CornerParamObject corner = new CornerParamObject { mCornerName = "E1" };
            ((double[,])add.GetValue(corner))[1, 1] = 2.5;
            new ListCorner(new System.Collections.Generic.List<CornerParamObject> { corner }).SerializeObjekt(file);

            ListCorner read = ListCorner.DeserializeObjekt(file);
            ((double[,])add.GetValue(read.mListCorner.Single()))[1, 1] = 4;
            read.SerializeObjekt(file);

            CornerParamObject back = ListCorner.DeserializeObjekt(file).mListCorner.Single();
            Assert.Equal(4.0, ((double[,])add.GetValue(back))[1, 1]);
        }

        /// <summary>
        /// A copy of a corner definition takes its lengthening, layer numbers and consist flags
        /// along, and changing them in the copy leaves the definition it was copied from as it was.
        /// </summary>
        [Fact]
        public void CopiedCornerChangesItsOwnLayerTablesOnly()
        {
            BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
            Func<CornerParamObject, string, Array> table = (c, name) => (Array)typeof(CornerParamObject).GetField(name, all).GetValue(c);
            CornerParamObject corner = Corner("E1", 2);
            CornerParamObject copy = new CornerParamObject(corner);
            Assert.Equal(new object[] { 5.0, 2, false }, new[] { table(copy, "mAdd").GetValue(1, 1), table(copy, "mNumber").GetValue(1, 1), table(copy, "mConsist").GetValue(1, 1) });

            table(copy, "mAdd").SetValue(7.0, 1, 1);
            table(copy, "mNumber").SetValue(3, 1, 1);
            table(copy, "mConsist").SetValue(true, 1, 1);
            Assert.Equal(new object[] { 5.0, 2, false }, new[] { table(corner, "mAdd").GetValue(1, 1), table(corner, "mNumber").GetValue(1, 1), table(corner, "mConsist").GetValue(1, 1) });
        }

        /// <summary>
        /// A wall placed as the wall factory places it: the wall component from its start to its
        /// end point with its number, and its layer plates as in WallInTree.
        /// </summary>
        static int PlacedWall(NCTreeStructW tree, HRBWall wall, int number)
        {
            tree.NODE_SetAsCurrent(0);
            tree.NODE_SelectComponent("HRBWALL");
            int wallID = tree.NODE_PlaceComponent(wall.WallName + " " + number, new XYZW(wall.StartCoordinate.X, wall.StartCoordinate.Y, 0),
                new XYZW(wall.EndCoordinate.X, wall.EndCoordinate.Y, 0), 0, 18, wall.WallHight);
            tree.NODE_SetMachineNumber(41010);
            tree.NODE_AttribSet("WandNr", number.ToString(), true);
            return WithLayers(tree, wallID, wall);
        }

        /// <summary>
        /// A corner definition that joins the first n layers of both walls, each lengthened by 5.
        /// </summary>
        static CornerParamObject Corner(string name, int n)
        {
            CornerParamObject corner = new CornerParamObject
            {
                mCornerName = name, mExtraStud1 = new bool[0], mCornerStudWidth1 = new double[0], mExtraStudWidth1 = new double[0],
                mExtraStudThick1 = new double[0], mOffsetX1 = new double[0], mExtraStud2 = new bool[0], mCornerStudWidth2 = new double[0],
                mExtraStudWidth2 = new double[0], mExtraStudThick2 = new double[0], mOffsetX2 = new double[0]
            };
            BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
            int[,] number = (int[,])typeof(CornerParamObject).GetField("mNumber", all).GetValue(corner);
            double[,] adds = (double[,])typeof(CornerParamObject).GetField("mAdd", all).GetValue(corner);
            for (int i = 0; i < n; i++)
            {
                number[i, 0] = number[i, 1] = i + 1;
                adds[i, 0] = adds[i, 1] = 5;
            }
            return corner;
        }

        /// <summary>
        /// Switching the connection of two walls in the corner dialog to one that joins fewer
        /// layers leaves the other layers without the displacement of the connection chosen before.
        /// </summary>
        [Fact]
        public void CornerSwitchedToFewerJoinedLayersKeepsNoDisplacementOfTheOneBefore()
        {
            Plugin plug = new Plugin();
            Assert.True(plug.HRBDefaultVals.SaveCornerDefinitionXml(Corner("Zwei", 2), false));
            Assert.True(plug.HRBDefaultVals.SaveCornerDefinitionXml(Corner("Eine", 1), false));
            NCTreeStructW tree = new NCTreeStructW();
            int id1 = PlacedWall(tree, Wall("AW", true, Layer(eILayerTypes.stud, 16, 0), Layer(eILayerTypes.board, 2, 16)), 1);
            HRBWall wall2 = Wall("IW", true, Layer(eILayerTypes.stud, 16, 0), Layer(eILayerTypes.board, 2, 16));
            wall2.NewStartAndEndPoint(400, 0, 0, 400, 300, 0);
            int id2 = PlacedWall(tree, wall2, 2);
            CmdCreateCorner cmd = new CmdCreateCorner(true, plug, tree, id1, id2);
            Form dlg = cmd.CoordinateEditingForNemetschek();
            ListBox list = dlg.Controls.OfType<ListBox>().Single();
            FieldInfo delta = typeof(CmdCreateCorner).GetField("mDelta", BindingFlags.Instance | BindingFlags.NonPublic);
            // The first choice only arms the dialog, the second builds with two joined layers.
            list.SelectedIndex = 1;
            list.SelectedIndex = 0;
            Assert.NotEqual(0.0, ((double[,])delta.GetValue(cmd))[1, 0]);
            list.SelectedIndex = 1;
            dlg.Dispose();

            double[,] after = (double[,])delta.GetValue(cmd);
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { after[1, 0], after[1, 1] });
        }

        /// <summary>
        /// A wall as the project tree holds it: the wall node (41010) under a help node, with one
        /// layer plate a layer as the wall factory places them (outline of the wall's length and
        /// height, its offset, its wall layer number).
        /// </summary>
        static int WallInTree(NCTreeStructW tree, HRBWall wall)
        {
            int wallID = tree.NODE_CreateLogicalClient(tree.NODE_CreateLogicalClient(0, "HelpNode", null), wall.WallName, null);
            tree.NODE_SetMachineNumber(41010);
            return WithLayers(tree, wallID, wall);
        }

        static int WithLayers(NCTreeStructW tree, int wallID, HRBWall wall)
        {
            for (int i = 0; i < wall.myLayers.Count; i++)
            {
                LayerParamObject l = wall.myLayers[i];
                int machine = WallFactory.GetMachineNumber(l.LayerTyp, true);
                tree.NODE_SetAsCurrent(wallID);
                int layerID = tree.PLATE_Create(l.LayerName, WallFactory.MakePolygon(wall.WallLength, wall.WallHight), machine, l.LayerThick,
                    WallFactory.MakeMatrix(0, l.LayerOffset + l.LayerThick * 0.5, 0, machine));
                tree.NODE_SetWallLayerNumber(layerID, i + 1);
            }
            return wallID;
        }

        /// <summary>
        /// The host's "compute apertures in wall layers" call cuts the outline of each aperture of
        /// the wall into its layers, in the layer's coordinates, as a polygonal hole (301).
        /// </summary>
        [Fact]
        public void ApertureHolesAreCutIntoTheWallLayers()
        {
            Plugin plug = new Plugin();
            NCTreeStructW tree = new NCTreeStructW();
            int wallID = WallInTree(tree, Wall("AW", true, Layer(eILayerTypes.stud, 16, 0)));
            int layerID = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009).ItemVal(0);
            tree.NODE_SetAsCurrent(wallID);
            int aperID = tree.PLATE_Create("Fenster", WallFactory.MakePolygon(100, 120), 30002, 0, WallFactory.MakeMatrix(150, 8, 90, 30002));
            tree.NODE_AttribSet("AperCount", "3", false);

            typeof(Plugin).GetMethod("Raltalia_IComputeApertureInWallLayers", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(plug, new object[] { tree, wallID });

            longArrayW holes = tree.BOUGH_GetTreeIDArray(layerID, 301, 301);
            Assert.Equal(1, holes.Count);
            PolygonW hole = tree.PLATE_GetPolygon(holes.ItemVal(0));
            Assert.Equal(new[] { 150.0, 250.0, 90.0, 210.0 }, new[] { hole.Get_Xmin(), hole.Get_Xmax(), hole.Get_Ymin(), hole.Get_Ymax() });
            Assert.Equal(3, TreeHelper.GetAttLong(tree, holes.ItemVal(0), "AperCount"));
        }

        /// <summary>
        /// A window dialog whose frame material has no texture file on disk still loads, and the
        /// height the user then enters is taken into the window.
        /// </summary>
        [Fact]
        public void WindowDialogWithAMissingFrameTextureTakesTheEnteredHeight()
        {
            Globals.texturePath = mStandard;
            IniAwsFiles materials = new IniAwsFiles();
            materials.mMaterial.Add(new DataSetMat { msName = new Window().mMaterialFrame, msTextur = "fehlt.jpg" });
            Assert.True(materials.SaveMaterial());
            CreateWindowDlg dlg = new CreateWindowDlg(true, new Plugin(), new NCTreeStructW(), -1, new VecXYZ(100, 0, 80), new VecXYZ(120, 0, 130));
            dlg.Aperture = new Window();
            dlg.Show();

            dlg.dblHeight.dValue = 140;
            dlg.SetWindowData();
            dlg.Dispose();
            Assert.Equal(140, dlg.Aperture.Height);
        }

        /// <summary>
        /// A copy of a wall keeps each layer's maximal length, slope and start side, and a window's
        /// log cabin parameters that name the wall's second layer, a log layer, behind a stud layer.
        /// </summary>
        [Fact]
        public void CopiedWallKeepsItsLayerSettingsAndTheWindowLogParamsOfItsSecondLayer()
        {
            LayerParamObject logs = Layer(eILayerTypes.logcabin, 12, 16);
            logs.LayerName = "B";
            logs.MaxLength = 500;
            logs.mSlope = 10;
            logs.mStartA = false;
            logs.mStartB = true;
            HRBWall wall = Wall("AW", true, Layer(eILayerTypes.stud, 16, 0), logs);
            Window win = new Window { mLogParams = new[] { new LogcabinApertureParam { mLayerIndexInWall = 2, mLayerName = "B" } } };
            wall.mWinCol = new WindowCollection();
            wall.mWinCol.AddAperture(win);

            HRBWall copy = new HRBWall(wall);

            LayerParamObject copiedLogs = copy.myLayers[1];
            Assert.Equal(new[] { 500.0, 10.0 }, new[] { copiedLogs.MaxLength, copiedLogs.mSlope });
            Assert.Equal(new[] { false, true }, new[] { copiedLogs.mStartA, copiedLogs.mStartB });
            Assert.NotNull(copy.mWinCol[0].mLogParams);
            Assert.Equal("B", copy.mWinCol[0].mLogParams.Single().mLayerName);
        }

        /// <summary>
        /// Definitions stored on a machine of one culture are read alike on another.
        /// </summary>
        [Fact]
        public void DecimalsInDefinitionsDoNotDependOnTheCulture()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                DefaultHRBValues defs = new Plugin().HRBDefaultVals;
                defs.SaveWallDefinitionsXml(Wall("IW", false, Layer(eILayerTypes.board, 1.5, 0.25)), "", false);
                defs.SaveCornerDefinitionXml(new CornerParamObject
                {
                    mCornerName = "E", mExtraStud1 = new[] { false }, mCornerStudWidth1 = new[] { 6.5 }, mExtraStudWidth1 = new[] { 0.0 },
                    mExtraStudThick1 = new[] { 0.0 }, mOffsetX1 = new[] { 0.0 }, mExtraStud2 = new bool[0], mCornerStudWidth2 = new double[0],
                    mExtraStudWidth2 = new double[0], mExtraStudThick2 = new double[0], mOffsetX2 = new double[0]
                }, false);

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                LayerParamObject board = defs.LoadXmlWall("IW", false).myLayers[0];
                Assert.Equal(new[] { 1.5, 0.25 }, new[] { board.LayerThick, board.LayerOffset });
                Assert.Equal(6.5, defs.LoadCornerFromXml("E").mCornerStudWidth1.Single());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}
