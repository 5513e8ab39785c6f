namespace SeldeNia.HRBForms.Generell
{
    partial class CreateInsulationDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateInsulationDlg));
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.colCreate = new DevComponents.AdvTree.ColumnHeader();
            this.colLayerName = new DevComponents.AdvTree.ColumnHeader();
            this.colInsulName = new DevComponents.AdvTree.ColumnHeader();
            this.colMaterial = new DevComponents.AdvTree.ColumnHeader();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblThick = new DevComponents.DotNetBar.LabelX();
            this.dbThick = new DoubleEdit.DoubleBox();
            this.btnMaterial = new DevComponents.DotNetBar.ButtonX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.colCreate);
            this.advTree1.Columns.Add(this.colLayerName);
            this.advTree1.Columns.Add(this.colInsulName);
            this.advTree1.Columns.Add(this.colMaterial);
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.FullRowSelect = false;
            this.advTree1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.MultiNodeDragCountVisible = false;
            this.advTree1.MultiNodeDragDropAllowed = false;
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionPerCell = true;
            this.advTree1.Styles.Add(this.elementStyle1);
            // 
            // colCreate
            // 
            this.colCreate.Name = "colCreate";
            resources.ApplyResources(this.colCreate, "colCreate");
            this.colCreate.Width.Absolute = 60;
            // 
            // colLayerName
            // 
            this.colLayerName.Name = "colLayerName";
            resources.ApplyResources(this.colLayerName, "colLayerName");
            this.colLayerName.Width.Absolute = 100;
            // 
            // colInsulName
            // 
            this.colInsulName.Name = "colInsulName";
            resources.ApplyResources(this.colInsulName, "colInsulName");
            this.colInsulName.Width.Absolute = 100;
            // 
            // colMaterial
            // 
            this.colMaterial.Name = "colMaterial";
            resources.ApplyResources(this.colMaterial, "colMaterial");
            this.colMaterial.Width.Absolute = 140;
            // 
            // node1
            // 
            this.node1.Name = "node1";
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
            // txtName
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblThick
            // 
            this.lblThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblThick, "lblThick");
            this.lblThick.Name = "lblThick";
            // 
            // dbThick
            // 
            this.dbThick.decimalPlaces = 0;
            this.dbThick.dValue = 0D;
            resources.ApplyResources(this.dbThick, "dbThick");
            this.dbThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThick.Name = "dbThick";
            this.dbThick.Leave += new System.EventHandler(this.dbThick_Leave);
            // 
            // btnMaterial
            // 
            this.btnMaterial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMaterial.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnMaterial, "btnMaterial");
            this.btnMaterial.Name = "btnMaterial";
            this.btnMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMaterial.Click += new System.EventHandler(this.btnMaterial_Click);
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            // 
            // CreateInsulationDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.btnMaterial);
            this.Controls.Add(this.dbThick);
            this.Controls.Add(this.lblThick);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.advTree1);
            this.Controls.Add(this.lblName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateInsulationDlg";
            this.panelVisible = true;
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.advTree1, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.lblThick, 0);
            this.Controls.SetChildIndex(this.dbThick, 0);
            this.Controls.SetChildIndex(this.btnMaterial, 0);
            this.Controls.SetChildIndex(this.lblMaterial, 0);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.ColumnHeader colCreate;
        private DevComponents.AdvTree.ColumnHeader colLayerName;
        private DevComponents.AdvTree.ColumnHeader colInsulName;
        private DevComponents.AdvTree.ColumnHeader colMaterial;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private DevComponents.DotNetBar.LabelX lblThick;
        private DoubleEdit.DoubleBox dbThick;
        private DevComponents.DotNetBar.ButtonX btnMaterial;
        private DevComponents.DotNetBar.LabelX lblMaterial;
    }
}
