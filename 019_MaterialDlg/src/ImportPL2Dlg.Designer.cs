namespace MaterialDlg
{
    partial class ImportPL2Dlg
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPL2Dlg));
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.advTreeData = new DevComponents.AdvTree.AdvTree();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.csmiImport = new System.Windows.Forms.ToolStripMenuItem();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbxAktNode = new DevComponents.DotNetBar.LabelX();
            this.btnImport = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dgvSuperData_1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.sTabContViews = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeData)).BeginInit();
            this.cmsMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sTabContViews)).BeginInit();
            this.sTabContViews.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // advTreeData
            // 
            this.advTreeData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeData.AllowDrop = true;
            resources.ApplyResources(this.advTreeData, "advTreeData");
            this.advTreeData.BackColor = System.Drawing.SystemColors.Window;
            this.advTreeData.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeData.ContextMenuStrip = this.cmsMenu;
            this.advTreeData.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeData.Name = "advTreeData";
            this.advTreeData.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTreeData.NodesConnector = this.nodeConnector1;
            this.advTreeData.NodeStyle = this.elementStyle1;
            this.advTreeData.PathSeparator = ";";
            this.advTreeData.Styles.Add(this.elementStyle1);
            this.advTreeData.SelectedIndexChanged += new System.EventHandler(this.advTree1_SelectedIndexChanged);
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.csmiImport});
            this.cmsMenu.Name = "cmsMenu";
            resources.ApplyResources(this.cmsMenu, "cmsMenu");
            // 
            // csmiImport
            // 
            this.csmiImport.Name = "csmiImport";
            resources.ApplyResources(this.csmiImport, "csmiImport");
            this.csmiImport.Click += new System.EventHandler(this.csmiImport_Click);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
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
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lbxAktNode
            // 
            this.lbxAktNode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbxAktNode, "lbxAktNode");
            this.lbxAktNode.Name = "lbxAktNode";
            // 
            // btnImport
            // 
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImport.Name = "btnImport";
            this.btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // dgvSuperData_1
            // 
            this.dgvSuperData_1.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.dgvSuperData_1, "dgvSuperData_1");
            this.dgvSuperData_1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dgvSuperData_1.Name = "dgvSuperData_1";
            this.dgvSuperData_1.PrimaryGrid.Caption.Visible = false;
            this.dgvSuperData_1.PrimaryGrid.CheckBoxes = true;
            this.dgvSuperData_1.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.dgvSuperData_1.PrimaryGrid.ColumnHeader.RowHeight = 20;
            gridColumn1.DataType = null;
            gridColumn1.DisplayIndex = 0;
            gridColumn1.HeaderText = "Modelzuordnung";
            gridColumn1.InfoImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            gridColumn1.Name = "";
            gridColumn1.Width = 650;
            this.dgvSuperData_1.PrimaryGrid.Columns.Add(gridColumn1);
            this.dgvSuperData_1.PrimaryGrid.DefaultRowHeight = 0;
            this.dgvSuperData_1.PrimaryGrid.GroupHeaderHeight = 0;
            this.dgvSuperData_1.PrimaryGrid.RowHeaderWidth = 0;
            this.dgvSuperData_1.PrimaryGrid.ShowTreeButtons = true;
            this.dgvSuperData_1.PrimaryGrid.ShowTreeLines = true;
            this.dgvSuperData_1.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.PanelControlled;
            this.dgvSuperData_1.PrimaryGrid.TopLeftHeaderSelectBehavior = DevComponents.DotNetBar.SuperGrid.TopLeftHeaderSelectBehavior.NoSelection;
            this.dgvSuperData_1.PrimaryGrid.VirtualRowHeight = 0;
            this.dgvSuperData_1.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.dgvSuperData_BeginEdit);
            // 
            // sTabContViews
            // 
            resources.ApplyResources(this.sTabContViews, "sTabContViews");
            // 
            // 
            // 
            // 
            // 
            // 
            this.sTabContViews.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.sTabContViews.ControlBox.MenuBox.Name = "";
            this.sTabContViews.ControlBox.Name = "";
            this.sTabContViews.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sTabContViews.ControlBox.MenuBox,
            this.sTabContViews.ControlBox.CloseBox});
            this.sTabContViews.Controls.Add(this.superTabControlPanel2);
            this.sTabContViews.Name = "sTabContViews";
            this.sTabContViews.ReorderTabsEnabled = true;
            this.sTabContViews.SelectedTabIndex = 0;
            this.sTabContViews.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem2});
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.dgvSuperData_1);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.superTabItem2;
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel2;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // 
            // ImportPL2Dlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sTabContViews);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.lbxAktNode);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.advTreeData);
            this.DoubleBuffered = true;
            this.Name = "ImportPL2Dlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ImportPL2Dlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeData)).EndInit();
            this.cmsMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sTabContViews)).EndInit();
            this.sTabContViews.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.AdvTree.AdvTree advTreeData;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.LabelX lbxAktNode;
        private DevComponents.DotNetBar.ButtonX btnImport;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem csmiImport;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl dgvSuperData_1;
        private DevComponents.DotNetBar.SuperTabControl sTabContViews;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
    }
}
