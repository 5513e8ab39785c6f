namespace Beaver.Forms.Generell
{
    partial class DlgShortCuts
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.AdvTree.AdvTree advMenueTree;
        private DevComponents.AdvTree.Node root;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lbFunktion;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX tbShortcut;
        private DevComponents.DotNetBar.ButtonX btnDel;
        private DevComponents.DotNetBar.ButtonX btnSetShortCut;
        private DevComponents.DotNetBar.Controls.TextBoxX tbGetShortCut;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbo;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboShortCut;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX lbInfo;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowOnlyShortCuts;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgShortCuts));
            this.advMenueTree = new DevComponents.AdvTree.AdvTree();
            this.root = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lbFunktion = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbShortcut = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnDel = new DevComponents.DotNetBar.ButtonX();
            this.btnSetShortCut = new DevComponents.DotNetBar.ButtonX();
            this.tbGetShortCut = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cboShortCut = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbInfo = new DevComponents.DotNetBar.LabelX();
            this.cbShowOnlyShortCuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.advMenueTree)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // advMenueTree
            // 
            this.advMenueTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advMenueTree.AllowDrop = true;
            resources.ApplyResources(this.advMenueTree, "advMenueTree");
            this.advMenueTree.BackColor = System.Drawing.SystemColors.Window;
            this.advMenueTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advMenueTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advMenueTree.DoubleClickTogglesNode = false;
            this.advMenueTree.DragDropEnabled = false;
            this.advMenueTree.DragDropNodeCopyEnabled = false;
            this.advMenueTree.HideSelection = true;
            this.advMenueTree.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.advMenueTree.MultiNodeDragCountVisible = false;
            this.advMenueTree.MultiNodeDragDropAllowed = false;
            this.advMenueTree.Name = "advMenueTree";
            this.advMenueTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.root});
            this.advMenueTree.NodesConnector = this.nodeConnector1;
            this.advMenueTree.NodeStyle = this.elementStyle1;
            this.advMenueTree.PathSeparator = ";";
            this.advMenueTree.Styles.Add(this.elementStyle1);
            this.advMenueTree.SelectedIndexChanged += new System.EventHandler(this.advMenueTree_SelectedIndexChanged);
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
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // lbFunktion
            // 
            resources.ApplyResources(this.lbFunktion, "lbFunktion");
            this.lbFunktion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbFunktion.Name = "lbFunktion";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // tbShortcut
            // 
            resources.ApplyResources(this.tbShortcut, "tbShortcut");
            this.tbShortcut.Border.Class = "TextBoxBorder";
            this.tbShortcut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbShortcut.Name = "tbShortcut";
            // 
            // btnDel
            // 
            this.btnDel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDel.Name = "btnDel";
            this.btnDel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSetShortCut
            // 
            this.btnSetShortCut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSetShortCut, "btnSetShortCut");
            this.btnSetShortCut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSetShortCut.Name = "btnSetShortCut";
            this.btnSetShortCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSetShortCut.Click += new System.EventHandler(this.btnSetShortCut_Click);
            // 
            // tbGetShortCut
            // 
            resources.ApplyResources(this.tbGetShortCut, "tbGetShortCut");
            this.tbGetShortCut.Border.Class = "TextBoxBorder";
            this.tbGetShortCut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGetShortCut.Name = "tbGetShortCut";
            // 
            // cbo
            // 
            this.cbo.DisplayMember = "Text";
            this.cbo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbo.FormattingEnabled = true;
            resources.ApplyResources(this.cbo, "cbo");
            this.cbo.Name = "cbo";
            this.cbo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboShortCut
            // 
            this.cboShortCut.DisplayMember = "Text";
            this.cboShortCut.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboShortCut.FormattingEnabled = true;
            resources.ApplyResources(this.cboShortCut, "cboShortCut");
            this.cboShortCut.Name = "cboShortCut";
            this.cboShortCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboShortCut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cboShortCut_KeyUp);
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.btnSetShortCut);
            this.groupPanel1.Controls.Add(this.cboShortCut);
            this.groupPanel1.Controls.Add(this.cbo);
            this.groupPanel1.Controls.Add(this.tbGetShortCut);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lbInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cbShowOnlyShortCuts
            // 
            this.cbShowOnlyShortCuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShowOnlyShortCuts, "cbShowOnlyShortCuts");
            this.cbShowOnlyShortCuts.Name = "cbShowOnlyShortCuts";
            this.cbShowOnlyShortCuts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbShowOnlyShortCuts.CheckedChanged += new System.EventHandler(this.cbShowOnlyShortCuts_CheckedChanged);
            // 
            // DlgShortCuts
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cbShowOnlyShortCuts);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.tbShortcut);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.lbFunktion);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.advMenueTree);
            this.DoubleBuffered = true;
            this.Name = "DlgShortCuts";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DlgShortCuts_Load);
            this.Controls.SetChildIndex(this.advMenueTree, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.lbFunktion, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.tbShortcut, 0);
            this.Controls.SetChildIndex(this.btnDel, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.lbInfo, 0);
            this.Controls.SetChildIndex(this.cbShowOnlyShortCuts, 0);
            ((System.ComponentModel.ISupportInitialize)(this.advMenueTree)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
