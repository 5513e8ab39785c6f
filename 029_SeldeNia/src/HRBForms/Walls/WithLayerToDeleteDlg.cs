using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Asks in which layer (1-based) the partition is deleted, or in all layers. mLayer and
    /// mAllLayers are read by the caller.
    /// </summary>
    public class WithLayerToDeleteDlg : HrbBaseForm
    {
        private CheckBox mChkAll = new CheckBox();
        private NumericUpDown mNumLayer = new NumericUpDown();

        public bool mAllLayers = false;
        public int mLayer = 1;

        public WithLayerToDeleteDlg(bool isCalledFromNemetschek)
        {
            mChkAll.Text = "Alle Lagen";
            mChkAll.SetBounds(12, 12, 200, 21);
            mNumLayer.Minimum = 1;
            mNumLayer.Maximum = 10;
            mNumLayer.SetBounds(12, 42, 80, 21);
            mChkAll.CheckedChanged += (s, e) => mNumLayer.Enabled = !mChkAll.Checked;
            Controls.Add(mChkAll);
            Controls.Add(mNumLayer);
            ClientSize = new Size(230, 110);
        }

        protected override bool EndOK()
        {
            mAllLayers = mChkAll.Checked;
            mLayer = (int)mNumLayer.Value;
            return true;
        }
    }
}
