/*
 * A dialog pairing a check box with a layer number field; the check box's handler keeps the field
 * enabled only while the box is cleared, so the number matters only when the whole wall is not
 * swapped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Asks whether the complete wall is swapped or only one layer (1-based). SwapCompleteWall and
    /// LayerNumber are read by the caller.
    /// </summary>
    public class SwapWallDlg : HrbBaseForm
    {
        private CheckBox mChkComplete = new CheckBox();
        private NumericUpDown mNumLayer = new NumericUpDown();

        public SwapWallDlg()
        {
            mChkComplete.Text = "Ganze Wand";
            mChkComplete.Checked = true;
            mChkComplete.SetBounds(12, 12, 200, 21);
            // The layer field accepts 1 to 10, so LayerNumber never returns 0, even while the
            // field is disabled.
            mNumLayer.Minimum = 1;
            mNumLayer.Maximum = 10;
            // The field starts disabled to match the initially checked box, because the handler
            // below fires only on later changes.
            mNumLayer.Enabled = false;
            mNumLayer.SetBounds(12, 42, 80, 21);
            mChkComplete.CheckedChanged += (s, e) => mNumLayer.Enabled = !mChkComplete.Checked;
            Controls.Add(mChkComplete);
            Controls.Add(mNumLayer);
            ClientSize = new Size(230, 110);
        }

        public bool SwapCompleteWall
        {
            get { return mChkComplete.Checked; }
        }

        public int LayerNumber
        {
            // The field's value (initially 1) is still returned when the complete wall is chosen,
            // so it is meaningful only when SwapCompleteWall is false.
            get { return (int)mNumLayer.Value; }
        }
    }
}
