using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Asks how walls are adjusted to the roof: all walls, single walls, or walls to a selected roof
    /// (with its name). AdjustType and SelectRoofText are read by the caller.
    /// </summary>
    public class WitchLayerToAdjustDlg : HrbBaseForm
    {
        private RadioButton mRbAll = new RadioButton();
        private RadioButton mRbSingle = new RadioButton();
        private RadioButton mRbSelRoof = new RadioButton();
        private TextBox mTbRoof = new TextBox();

        public WitchLayerToAdjustDlg()
        {
            mRbAll.Text = "Alle Wände";
            mRbAll.Checked = true;
            mRbAll.SetBounds(12, 12, 200, 21);
            mRbSingle.Text = "Einzelne Wände";
            mRbSingle.SetBounds(12, 36, 200, 21);
            mRbSelRoof.Text = "Wände an gewähltes Dach";
            mRbSelRoof.SetBounds(12, 60, 200, 21);
            mTbRoof.SetBounds(30, 84, 182, 21);
            Controls.AddRange(new Control[] { mRbAll, mRbSingle, mRbSelRoof, mTbRoof });
            ClientSize = new Size(230, 150);
        }

        public eAdjustType AdjustType
        {
            get
            {
                if (mRbSingle.Checked) return eAdjustType.singelwall;
                if (mRbSelRoof.Checked) return eAdjustType.selectRoof;
                return eAdjustType.allWalls;
            }
        }

        public string SelectRoofText
        {
            get { return mTbRoof.Text; }
        }
    }
}
