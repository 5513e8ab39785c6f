using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace AlnoZo
{
    /// <summary>
    /// Holds the viewport a CAD file is read into before its meshes are handed to the host.
    /// </summary>
    internal class IfcDlg : Form
    {
        internal Model viewportLayout1;

        public IfcDlg()
        {
            viewportLayout1 = new Model { Dock = DockStyle.Fill };
            Controls.Add(viewportLayout1);
            ClientSize = new Size(640, 480);
        }
    }
}
