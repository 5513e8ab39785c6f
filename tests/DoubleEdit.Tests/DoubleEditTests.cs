/*
 * Tests three WinForms controls: DoubleBox converting between typed text and a stored value,
 * SketchCrtl's hit test on labels, and ucCompentTypeSelection mapping saved names to kinds and
 * list entries. Tests that change static settings (DoubleBox.mLengthUnit, DoubleBox.mAngleUnit,
 * Globals.mStandardPath) restore them in finally, so later tests see the old values. The type
 * selection tests write their definition files into a fresh temporary folder and point the
 * standard path at it.
 */
using System.IO;
using System.Windows.Forms;
using BeaverDll.Common;
using beaverSketch;
using DoubleEdit;
using Xunit;

namespace DoubleEdit.Tests
{
    public class DoubleBoxTests
    {
        [Fact]
        public void TypedLengthIsReadInTheLengthUnitAndReturnedInCentimetres()
        {
            // The length unit is static and shared by every DoubleBox, so it is saved here and put
            // back in finally.
            eLengthUnit old = DoubleBox.mLengthUnit;
            try
            {
                DoubleBox.mLengthUnit = eLengthUnit.mm;
                DoubleBox box = new DoubleBox();
                box.MeasureTyp = eMeasureTyp.distance;
                // With millimetres as the unit, "250" is read as 250 mm and dValue returns 25 cm.
                box.Text = "250";
                Assert.True(box.bValueOK);
                Assert.Equal(25.0, box.dValue, 6);
                Assert.True(box.IsEqual(25.0));

                box.Text = "abc";
                Assert.False(box.bValueOK);
                // With text that cannot be read, the test expects IsNotEqual to hold even against
                // 0.0.
                Assert.True(box.IsNotEqual(0.0));
            }
            finally
            {
                DoubleBox.mLengthUnit = old;
            }
        }

        [Fact]
        public void AngleInPercentAndPiecesAreConvertedAndRounded()
        {
            eAngleUnit old = DoubleBox.mAngleUnit;
            try
            {
                // 45 degrees is a slope of tan 45° = 1, so in this unit the box shows "100" while
                // dValue still returns 45.
                DoubleBox.mAngleUnit = eAngleUnit.pc;
                DoubleBox angle = new DoubleBox();
                angle.MeasureTyp = eMeasureTyp.angle;
                angle.dValue = 45.0;
                Assert.Equal("100", angle.Text);
                Assert.Equal(45.0, angle.dValue, 6);
            }
            finally
            {
                DoubleBox.mAngleUnit = old;
            }
            // A piece count uses no unit setting, so it is checked after the angle unit is
            // restored; 2.6 is rounded to "3".
            DoubleBox pieces = new DoubleBox();
            pieces.MeasureTyp = eMeasureTyp.piece;
            pieces.dValue = 2.6;
            Assert.Equal("3", pieces.Text);
        }
    }

    public class SketchCrtlTests
    {
        /// <summary>
        /// The subclass reaches the protected OnMouseMove, so hovering can be simulated without a
        /// real mouse and read back through Cursor.
        /// </summary>
        class Sketch : SketchCrtl
        {
            public Cursor CursorAt(int x, int y)
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                return Cursor;
            }
        }

        [Fact]
        public void OnlyPointsCloserThanTenPixelsToALabelHitIt()
        {
            Sketch sketch = new Sketch();
            sketch.AddElem(new DoubleBox(), 100, 50, 8, new Label { Text = "Breite (B)" });
            // (106,57) counts as a hit on the label and (106,58), one pixel lower, does not.
            Assert.Equal(Cursors.Hand, sketch.CursorAt(106, 57));
            Assert.Equal(Cursors.Default, sketch.CursorAt(106, 58));
        }
    }

    public class ComponentTypeSelectionTests
    {
        [Fact]
        public void SavedJoistNameSelectsItsTypeAndSizeAgain()
        {
            // The trailing separator is needed because file names are appended to this path by
            // plain string concatenation.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            string oldPath = Globals.mStandardPath;
            try
            {
                // Each type has a display name with a space and a strongName without one, plus two
                // sizes given by nh.
                File.WriteAllText(dir + "Joists.xml", "<Joists><T name=\"KVH 6\" strongName=\"KVH6\"><S nh=\"24\"/><S nh=\"30\"/></T>"
                    + "<T name=\"BSH 8\" strongName=\"BSH8\"><S nh=\"20\"/><S nh=\"28\"/></T></Joists>");
                Globals.mStandardPath = dir;
                ucCompentTypeSelection sel = new ucCompentTypeSelection();
                // The saved name is the strongName plus "_" plus a size, so "BSH8_28" selects type
                // BSH 8 with size 28 and shows as "BSH 8_28".
                sel.SetComponentDimType(eComponentDimType.joist, "BSH8_28");
                Assert.Equal(eComponentDimType.joist, sel.GetComponentDimType());
                Assert.Equal("BSH8_28", sel.ComponentTypeName);
                Assert.Equal("BSH 8_28", sel.ComponentName);

                // For timber with no saved name, the type name is "BEAM".
                sel.SetComponentDimType(eComponentDimType.timber, null);
                Assert.Equal("BEAM", sel.ComponentTypeName);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        // Without profile sheets the sheet item is left out of the list: the log profiles and the
        // free type after it keep their kinds, and a kind set from outside shows its own item.
        [Fact]
        public void WithoutProfileSheetsEachItemKeepsItsKind()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            string oldPath = Globals.mStandardPath;
            try
            {
                // The file is written as UTF-16, and its single type, Pfosten, becomes the name of
                // the free entry.
                File.WriteAllText(dir + "Deu_Achsbauteile.wbt", "[Bauteiltyp]\r\nName=Pfosten\r\n", System.Text.Encoding.Unicode);
                Globals.mStandardPath = dir;
                using (Form form = new Form())
                {
                    ucCompentTypeSelection sel = new ucCompentTypeSelection();
                    form.Controls.Add(sel);
                    form.Show();
                    sel.SetComponentDimType(eComponentDimType.timber, null);

                    // Indexes are positions in cboComponentType after SetComponentDimType has
                    // filled it; here the control sits on a shown form, unlike in the first test.
                    sel.cboComponentType.SelectedIndex = 3;
                    Assert.Equal("LogCabin", sel.ComponentTypeName);
                    sel.cboComponentType.SelectedIndex = 8;
                    Assert.Equal(eComponentDimType.free, sel.GetComponentDimType());
                    Assert.Equal("Pfosten", sel.ComponentTypeName);

                    sel.SetComponentDimType(eComponentDimType.logCabinR, null);
                    Assert.Equal(7, sel.cboComponentType.SelectedIndex);
                    Assert.Equal("RoundLog", sel.ComponentTypeName);
                }
            }
            finally
            {
                Globals.mStandardPath = oldPath;
                Directory.Delete(dir, true);
            }
        }
    }
}
