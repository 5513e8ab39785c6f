using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Asks which layer's polygon a command adjusts (0 = all layers) and whether the timbers of the
    /// layer are changed with it. mLayer and ChangeTimbers are read by the caller.
    /// </summary>
    public class WhatLayerPolygonToAdjustDlg : HrbBaseForm
    {
        private ComboBox mCbLayer = new ComboBox();
        private CheckBox mChkTimbers = new CheckBox();

        /// <summary>
        /// Chosen layer, 1-based; 0 means all layers
        /// </summary>
        public int mLayer = 0;

        public WhatLayerPolygonToAdjustDlg(int layerCount, int currentLayer, bool changeTimbers)
            : this(layerCount, "", currentLayer, changeTimbers)
        {
        }

        public WhatLayerPolygonToAdjustDlg(int layerCount, string commandText, int currentLayer, bool changeTimbers)
        {
            Text = commandText;
            mCbLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            mCbLayer.Items.Add("0");
            for (int i = 1; i <= layerCount; i++) mCbLayer.Items.Add(i.ToString());
            mCbLayer.SelectedIndex = (currentLayer >= 0 && currentLayer <= layerCount) ? currentLayer : 0;
            mCbLayer.SetBounds(12, 12, 200, 21);
            mChkTimbers.Text = "Hölzer anpassen";
            mChkTimbers.Checked = changeTimbers;
            mChkTimbers.SetBounds(12, 42, 200, 21);
            Controls.Add(mCbLayer);
            Controls.Add(mChkTimbers);
            ClientSize = new Size(230, 110);
        }

        /// <summary>
        /// Whether the timbers of the layer are changed with its polygon
        /// </summary>
        public bool ChangeTimbers
        {
            get { return mChkTimbers.Checked; }
        }

        protected override bool EndOK()
        {
            mLayer = mCbLayer.SelectedIndex;
            return true;
        }
    }
}
