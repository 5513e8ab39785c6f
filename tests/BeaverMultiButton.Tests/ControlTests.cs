/*
 * Checks three controls. The text and pen combo boxes are filled from their norm tables. They must
 * keep the last valid index when an out-of-range one is set, and go back to index 0 when filled
 * from an empty or null collection. MButton is tested inside a panel. There a plain button's click
 * checks it and unchecks its sibling buttons, while a toggle button flips on each click and stays
 * as it is when its siblings are clicked.
 */
using System;
using System.Windows.Forms;
using BeaverD2DPenComboBox;
using BeaverD2DTextComboBox;
using BeaverDll.View2D;
using BeaverMultiButton;
using Xunit;

namespace BeaverMultiButton.Tests
{
    public class ControlTests
    {
        [Fact]
        public void TextComboGivesBackTheNormTextIndexTheDialogSetsAndIgnoresOneOutOfRange()
        {
            BeaverD2DTextCombo combo = new BeaverD2DTextCombo();
            Assert.True(combo.CreateNormTextItems(D2DTextMM.InitNormTextTable()));
            combo.theNormTextIndex = D2DTextMM.TEXT_5_0;
            // 99 lies outside the table, so the setter keeps TEXT_5_0. The text shows it with a
            // decimal comma.
            combo.theNormTextIndex = 99;
            Assert.Equal("5,0 mm", combo.Text);
            Assert.Equal(D2DTextMM.TEXT_5_0, combo.theNormTextIndex);

            // Filling from an empty collection returns false and leaves the index at 0.
            Assert.False(combo.CreateNormTextItems(new D2DTextMMCollection()));
            Assert.Equal(0, combo.theNormTextIndex);
        }

        [Fact]
        public void PenComboGivesBackThePenIndexThatWasSetAndIgnoresOneOutOfRange()
        {
            BeaverD2DPenCombo combo = new BeaverD2DPenCombo();
            Assert.True(combo.CreateNormPenItems(D2DPenMM.InitNormPenTable()));
            combo.theNormPenIndex = D2DPenMM.PEN_0_70;
            // -1 is out of range, so PEN_0_70 stays selected.
            combo.theNormPenIndex = -1;
            Assert.Equal("0,70 mm", combo.Text);
            Assert.Equal(D2DPenMM.PEN_0_70, combo.theNormPenIndex);

            // A null table is refused the same way an empty one is, and the index falls back to 0.
            Assert.False(combo.CreateNormPenItems(null));
            Assert.Equal(0, combo.theNormPenIndex);
        }

        [Fact]
        public void ToggleButtonFlipsOnEachClickAndToolButtonUnchecksItsSiblings()
        {
            using (Form form = new Form())
            {
                Panel panel = new Panel();
                MButton layer = new MButton();
                layer.isToggle = true;
                MButton tool1 = new MButton();
                MButton tool2 = new MButton();
                // All three buttons share the panel as parent, which makes them siblings for the
                // unchecking.
                panel.Controls.AddRange(new Control[] { layer, tool1, tool2 });
                form.Controls.Add(panel);

                // The layer buttons of the wall view read Checked in their own Click handler.
                layer.CallClick(EventArgs.Empty);
                // The first click on a toggle button checks it.
                Assert.True(layer.Checked);
                tool1.CallClick(EventArgs.Empty);
                tool2.CallClick(EventArgs.Empty);
                Assert.True(tool2.Checked);
                // tool2's click unchecked tool1 but left the toggle button checked.
                Assert.False(tool1.Checked);
                Assert.True(layer.Checked);
                layer.CallClick(EventArgs.Empty);
                // A second click on the toggle button unchecks it.
                Assert.False(layer.Checked);
            }
        }
    }
}
