using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlnoZo.Collada
{
    /// <summary>
    /// Stand-in for the upload dialog of the online model service, which cannot be reached here:
    /// it shows the zip that SketchFab_Click_Export wrote and the model name, and uploads nothing.
    /// </summary>
    internal class ExportToSketchFabDlg : Form
    {
        private Plugin mPlugin;
        private string mZipFile;
        private TextBox txtFile;
        private TextBox txtName;
        private Button btnOk;

        internal ExportToSketchFabDlg(Plugin plug, string zipFile, string modelName)
        {
            mPlugin = plug;
            mZipFile = zipFile;

            txtFile = new TextBox { Location = new Point(12, 12), Width = 360, ReadOnly = true, Text = zipFile };
            txtName = new TextBox { Location = new Point(12, 40), Width = 360, Text = modelName };
            btnOk = new Button { Location = new Point(297, 70), Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(txtFile);
            Controls.Add(txtName);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            Text = "SketchFab";
            ClientSize = new Size(384, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
