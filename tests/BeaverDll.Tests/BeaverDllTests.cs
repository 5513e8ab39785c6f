/*
 * Unit tests for the drawing library. They cover the measurement text of a chain point and
 * interpoint cloning, and moving 2D objects between layers when one layer is locked. They also
 * cover reading INI files, placing anchored page objects and converting page metres to pixels. The
 * last checks are a downward working plane's local frame and sound lookup without a licence. Each
 * test builds its own small objects and checks the results.
 */
using System.IO;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.Sounds;
using BeaverDll.View2D;
using Xunit;

namespace BeaverDll.Tests
{
    public class MeasureTests
    {
        /// <summary>
        /// Builds a chain measurement along the X axis in m/cm format and puts one chaining point
        /// at its middle. dist3D is the length the point shows, and the test with -1 expects no
        /// text from it.
        /// </summary>
        static MeasurePointChaining3D ChainPoint(double dist3D)
        {
            MeasureFormatPara para = new MeasureFormatPara();
            para.mMeasureUnit = eMeasureUnit.m_cm;
            Obj2DMeasurementChain chain = new Obj2DMeasurementChain(null, new VecXY(0, 0), new VecXY(1, 0), 0, para, 0);
            return new MeasurePointChaining3D(chain, new VecXY(0.5, 0), 0.5, dist3D);
        }

        [Fact]
        public void ChainPointShowsItsLengthInMetresAndCentimetres()
        {
            MeasurePointChaining3D point = ChainPoint(1.2347);
            point.CreateTheMeasureText();
            // 1.2347 is split into 1.23 in the main text and 5 in the second text.
            Assert.Equal("1.23", point.mText);
            Assert.Equal("5", point.mText2);
        }

        [Fact]
        public void ChainPointWithoutLengthShowsNoText()
        {
            MeasurePointChaining3D point = ChainPoint(-1);
            point.CreateTheMeasureText();
            Assert.Equal("", point.mText);
            Assert.Equal("", point.mText2);
        }

        [Fact]
        public void ClonedInterPointsFindTheirNextGroupInTheClone()
        {
            // Two groups of two points: group 1 at x 0 and group 2 at x 4, each at y 0 and y 2.
            InterPointObjCollection points = new InterPointObjCollection();
            points.AddInterPoint(new VecXY(0, 0), null, 1);
            points.AddInterPoint(new VecXY(0, 2), null, 1);
            points.AddInterPoint(new VecXY(4, 0), null, 2);
            points.AddInterPoint(new VecXY(4, 2), null, 2);

            // The asserts read links from the clone. Its first point's links reach x 4 and y 2 in
            // group 2, and an axis point at y 1, halfway between 0 and 2. The second point has no
            // next link.
            InterPointObjCollection clone = points.Clone();
            Assert.Equal(4, clone[0].nextP1.X);
            Assert.Equal(2, clone[0].nextP2.Y);
            Assert.Equal(1, clone[0].nextPAchsis.Y);
            Assert.Null(clone[1].nextP1);
        }
    }

    public class LayerTests
    {
        [Fact]
        public void MovingToALayerLeavesItemsOfALockedLayerWhereTheyAre()
        {
            Obj2D free = new Obj2DPoint(0, 0, 4);
            Obj2D kept = new Obj2DPoint(1, 1, 4);
            // The fourth constructor argument is true only for B, the layer the test name calls
            // locked.
            LayerObjects source = new LayerObjects("A", 1, true, false);
            LayerObjects locked = new LayerObjects("B", 1, true, true);
            LayerObjects target = new LayerObjects("C", 1, true, false);
            source.AddObj(free);
            locked.AddObj(kept);
            PartialObjects partial = new PartialObjects("P", 2);
            partial.Add(source);
            partial.Add(locked);
            partial.Add(target);
            // The locked item comes first in the selection; the free one still moves after it.
            Obj2DList selection = new Obj2DList();
            selection.Add(kept);
            selection.Add(free);

            partial.Move(selection, target);

            // Only the free point reaches C; A is left empty and B keeps its item.
            Assert.Equal(new[] { free }, target);
            Assert.Empty(source);
            Assert.Equal(new[] { kept }, locked);
        }
    }

    public class IniFileTests
    {
        [Fact]
        public void ReadsSectionsEntriesAndDotDecimalsSkippingCommentsAndEmptyHeaders()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The content has a comment line, an inline comment after 12.5 and an empty []
                // header. Lost follows that empty header and belongs to no kept section, so only
                // General and Walls count.
                File.WriteAllText(file, "# wizard\n[General]\nWidth=12.5 # cm\nName=Beaver\n[]\nLost=1\n[Walls]\nCount=7\n");
                IniFile ini = new IniFile();
                Assert.True(ini.Read(file));
                Assert.Equal(2, ini.mSections.Count);
                // Lookups ignore case: "general" and "width" find General and Width.
                IniSection general = ini.SelectSection("general");
                Assert.Equal(12.5, general.SelectEntry("width").GetDouble());
                Assert.Equal("Beaver", general.SelectEntry("Name").GetString());
                Assert.Null(general.SelectEntry("Lost"));
                Assert.Equal(7, ini.SelectSection("Walls").SelectEntry("Count").GetLong());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MissingFileIsNotRead()
        {
            // Read returns false for a path with no file.
            Assert.False(new IniFile().Read(Path.Combine(Path.GetTempPath(), "no_such_wizard.ini")));
        }
    }

    public class PageTests
    {
        [Fact]
        public void AnchoredObjectsAllLandInTheInnerFrameCornerOfAnOffsetDevice()
        {
            D2DGraphics graph = new D2DGraphics(new System.Windows.Forms.Control(), new D2DStyleTables());
            // The device offset of (0.1, 0.05) is what later moves the boxes inside the frame
            // edge.
            graph.theDevice.Offset = new VecXY(0.1, 0.05);
            graph.theAnchoredObjs.AddObj(new Obj2DLine(new VecXYZ(0, 0, 0), new VecXYZ(0.02, 0.01, 0)));
            graph.theAnchoredObjs.AddObj(new Obj2DLine(new VecXYZ(0.3, 0.2, 0), new VecXYZ(0.31, 0.25, 0)));
            graph.PlaceAnchoredObjs();

            RectangleXY frame = graph.pageDimension.GetInnerFrameInMeter();
            for (int i = 0; i < 2; i++)
            {
                RectangleXY box = graph.theAnchoredObjs[i].GetBox();
                // Both lines end at the same corner whatever their start: 0.1 left of the inner
                // frame's right edge and 0.05 above its bottom, the device offset.
                Assert.Equal(frame.Right - 0.1, box.Right, 9);
                Assert.Equal(frame.Bottom - 0.05, box.Bottom, 9);
            }
        }

        [Fact]
        public void HalfAMetreDownThePageIsAsManyPixelsAsItsInchesAtTheDpi()
        {
            D2DMultyGraphics graph = new D2DMultyGraphics(new System.Windows.Forms.Control(), new D2DStyleTables());
            // The expected value is dpiY times 0.5 divided by the constant, truncated by the int
            // cast.
            Assert.Equal((int)(graph.dpiY * 0.5 / 0.025410449132323265), graph.YToPixel(0.5));
        }
    }

    public class WorkingPlaneTests
    {
        [Fact]
        public void DownwardPlaneTakesItsNormalAsLocalZ()
        {
            // A ceiling's underside: a point half a unit below it lies on the side its normal points to.
            EqPlane underside = new EqPlane(new VecXYZ(1, 2, 3), new VecXYZ(0, 0, -1));
            // The inverse plane matrix maps world points into the plane's frame. A point 0.5 below
            // (1, 2, 3) gets local Z +0.5 because local Z follows the downward normal.
            VecXYZ local = EqPlane.GetMatrixInvers(underside).MultPoint(new VecXYZ(1, 2, 2.5));
            Assert.Equal(0.5, local.Z, 9);
        }
    }

    public class LicenceTests
    {
        [Fact]
        public void WithoutLicenceNoSoundIsAvailable()
        {
            // With false passed in, the instance and static queries all report no sound.
            SoundControl sounder = new SoundControl(false);
            Assert.False(sounder.InitSoundsWithProduct());
            Assert.False(sounder.ExistsSounds());
            Assert.False(sounder.IsSoundAvailable(7000));
            Assert.False(SoundControl.s_IsSoundAvailable(true, 7013));
        }
    }
}
