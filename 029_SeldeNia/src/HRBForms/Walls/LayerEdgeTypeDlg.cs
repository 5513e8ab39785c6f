using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Edits the type number of a layer polygon's edge. EdgeType is read by the caller.
    /// </summary>
    public class LayerEdgeTypeDlg : HrbBaseForm
    {
        private NumericUpDown mNumType = new NumericUpDown();

        public LayerEdgeTypeDlg(int edgeType)
        {
            mNumType.Minimum = int.MinValue;
            mNumType.Maximum = int.MaxValue;
            mNumType.Value = edgeType;
            mNumType.SetBounds(12, 12, 120, 21);
            Controls.Add(mNumType);
            ClientSize = new Size(230, 80);
        }

        public int EdgeType
        {
            get { return (int)mNumType.Value; }
        }
    }
}
