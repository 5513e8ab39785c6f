/*
 * A dialog that shows a BeaverProjectExplorer control above a bottom panel holding an OK button.
 * Its public methods pass calls on to the explorer and return its results, and OK closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using MCppLink;
using DevComponents.DotNetBar;
using BeaverExplorer;

namespace BeaverDll.Forms
{
    public class TreeXplorerDlg : Office2007Form
    {
        #region Members
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOk;
        private BeaverProjectExplorer beaverProjectExplorer1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        #region Constructors
        public TreeXplorerDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion
        #region Methods
        /// <summary>
        /// The designer container is disposed only when disposing is true; the base class then
        /// handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.beaverProjectExplorer1 = new BeaverExplorer.BeaverProjectExplorer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverProjectExplorer1
            // 
            this.beaverProjectExplorer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.beaverProjectExplorer1.DockPadding.All = 1;
            this.beaverProjectExplorer1.Location = new System.Drawing.Point(0, 0);
            this.beaverProjectExplorer1.Name = "beaverProjectExplorer1";
            this.beaverProjectExplorer1.Size = new System.Drawing.Size(264, 512);
            this.beaverProjectExplorer1.TabIndex = 0;
            this.beaverProjectExplorer1.withAttributs = true;
            this.beaverProjectExplorer1.withJoints = true;
            this.beaverProjectExplorer1.withLayerNumber = true;
            this.beaverProjectExplorer1.withMachineNumber = true;
            this.beaverProjectExplorer1.withMovements = true;
            this.beaverProjectExplorer1.withParameter = true;
            this.beaverProjectExplorer1.withSolids = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new System.Drawing.Point(0, 520);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 48);
            this.panel1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(184, 16);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // TreeXplorerDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(264, 566);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.beaverProjectExplorer1);
            this.Name = "TreeXplorerDlg";
            this.Text = "TreeXplorer";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Returns whatever the explorer reports for showing the component with this ID.
        /// </summary>
        public bool ShowTreeComponent(int componentID)
        {
            return beaverProjectExplorer1.ShowTreeComponent(componentID);
        }
        /// <summary>
        /// Passes the tree to the explorer and returns its result.
        /// </summary>
        public bool SetProject(NCTreeStructW ncTree)
        {
            return beaverProjectExplorer1.SetProject(ncTree);
        }
        public void RefreshPE()
        {
            // Calls the explorer's Refresh; the dialog itself is not refreshed.
            beaverProjectExplorer1.Refresh();
        }
        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
