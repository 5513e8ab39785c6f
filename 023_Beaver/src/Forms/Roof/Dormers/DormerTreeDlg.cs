/*
 * Form that fills its client area with an NC tree view and shows the given tree, including
 * attributes, machine numbers and parameters.
 */
using System.Windows.Forms;

using BeaverNcTreeView;
using MCppLink;

namespace Beaver.Forms.Roof.Dormers
{
    /// <summary>
    /// Shows the tree of the dormer preview (the buffer of the dormer dialog) with its parameters.
    /// </summary>
    public class DormerTreeDlg : DevComponents.DotNetBar.Office2007Form
    {
        private NcTreeViewCrtl ncTreeView;

        public DormerTreeDlg(NCTreeStructW tree)
        {
            InitializeComponent();
            ncTreeView.ShowNcTree(tree);
        }

        private void InitializeComponent()
        {
            this.ncTreeView = new NcTreeViewCrtl();
            this.SuspendLayout();
            // 
            // ncTreeView
            // 
            this.ncTreeView.Dock = DockStyle.Fill;
            this.ncTreeView.Name = "ncTreeView";
            this.ncTreeView.withAttributs = true;
            this.ncTreeView.withMachineNumber = true;
            this.ncTreeView.withParameter = true;
            // 
            // DormerTreeDlg
            // 
            this.ClientSize = new System.Drawing.Size(400, 600);
            this.Controls.Add(this.ncTreeView);
            this.Name = "DormerTreeDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gaube - Explorer";
            this.ResumeLayout(false);
        }
    }
}
