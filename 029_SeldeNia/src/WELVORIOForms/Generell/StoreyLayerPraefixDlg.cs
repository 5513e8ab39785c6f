using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Asks for the prefix of the layers that the build sections are collected into. mIsOk and
    /// mStorLayText are read by the caller.
    /// </summary>
    public class StoreyLayerPraefixDlg : HrbBaseForm
    {
        private TextBox mTbPraefix = new TextBox();

        public bool mIsOk = false;
        public string mStorLayText = "";

        public StoreyLayerPraefixDlg(Plugin plugin)
            : base(plugin)
        {
            if (plugin == null) return;
            Text = plugin.GetStringFromResMan("makePackets");
            mTbPraefix.SetBounds(12, 12, 200, 21);
            Controls.Add(mTbPraefix);
            ClientSize = new Size(230, 80);
        }

        protected override bool EndOK()
        {
            mStorLayText = mTbPraefix.Text;
            mIsOk = true;
            return true;
        }
    }
}
