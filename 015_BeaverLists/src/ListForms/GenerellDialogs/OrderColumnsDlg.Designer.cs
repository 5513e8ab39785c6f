namespace BeaverLists.ListForms.GenerellDialogs
{
    partial class OrderColumnsDlg
    {
        
        
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderColumnsDlg));
            this.advColumns = new DevComponents.AdvTree.AdvTree();
            this.root = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.lbList = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.advColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // advColumns
            // 
            this.advColumns.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advColumns.AllowDrop = true;
            this.advColumns.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advColumns.BackgroundStyle.Class = "TreeBorderKey";
            this.advColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advColumns.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.advColumns, "advColumns");
            this.advColumns.Name = "advColumns";
            this.advColumns.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.root});
            this.advColumns.NodesConnector = this.nodeConnector1;
            this.advColumns.NodeStyle = this.elementStyle1;
            this.advColumns.PathSeparator = ";";
            this.advColumns.Styles.Add(this.elementStyle1);
            this.advColumns.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advColumns_BeforeNodeDrop);
            this.advColumns.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advColumns_AfterNodeDrop);
            // 
            // root
            // 
            this.root.Expanded = true;
            this.root.Name = "root";
            resources.ApplyResources(this.root, "root");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // lbList
            // 
            this.lbList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbList, "lbList");
            this.lbList.Name = "lbList";
            // 
            // OrderColumnsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbList);
            this.Controls.Add(this.advColumns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OrderColumnsDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.OrderColumnsDlg_Load);
            this.Controls.SetChildIndex(this.advColumns, 0);
            this.Controls.SetChildIndex(this.lbList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.advColumns)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree advColumns;
        private DevComponents.AdvTree.Node root;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.LabelX lbList;
    }
}
