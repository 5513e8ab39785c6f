namespace TimberConnectionSystem
{
    partial class Dialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnShowAll = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.gbAngle = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxBottomSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxrightSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxTopSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxleftSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbJoistHanger = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbDreh270 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDreh180 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDreh90 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDreh0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbEnds = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxBegin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbBezug = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panel1.SuspendLayout();
            this.gbAngle.SuspendLayout();
            this.gbJoistHanger.SuspendLayout();
            this.gbEnds.SuspendLayout();
            this.gbBezug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.BackColor = System.Drawing.Color.AliceBlue;
            this.beaverView3DControl1.backColorD3D = System.Drawing.Color.AliceBlue;
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.WIREFRAME_MESH;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.mRefPoint = null;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnShowAll);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnShowAll
            // 
            this.btnShowAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            resources.ApplyResources(this.btnShowAll, "btnShowAll");
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Click += new System.EventHandler(this.btnShowAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbAngle
            // 
            this.gbAngle.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbAngle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbAngle.Controls.Add(this.checkBoxBottomSide);
            this.gbAngle.Controls.Add(this.checkBoxrightSide);
            this.gbAngle.Controls.Add(this.checkBoxTopSide);
            this.gbAngle.Controls.Add(this.checkBoxleftSide);
            resources.ApplyResources(this.gbAngle, "gbAngle");
            this.gbAngle.Name = "gbAngle";
            // 
            // 
            // 
            this.gbAngle.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbAngle.Style.BackColorGradientAngle = 90;
            this.gbAngle.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbAngle.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngle.Style.BorderBottomWidth = 1;
            this.gbAngle.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbAngle.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngle.Style.BorderLeftWidth = 1;
            this.gbAngle.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngle.Style.BorderRightWidth = 1;
            this.gbAngle.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngle.Style.BorderTopWidth = 1;
            this.gbAngle.Style.CornerDiameter = 4;
            this.gbAngle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbAngle.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbAngle.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // checkBoxBottomSide
            // 
            this.checkBoxBottomSide.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxBottomSide, "checkBoxBottomSide");
            this.checkBoxBottomSide.Name = "checkBoxBottomSide";
            this.checkBoxBottomSide.CheckedChanged += new System.EventHandler(this.checkBoxSide_CheckedChanged);
            // 
            // checkBoxrightSide
            // 
            this.checkBoxrightSide.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxrightSide, "checkBoxrightSide");
            this.checkBoxrightSide.Name = "checkBoxrightSide";
            this.checkBoxrightSide.CheckedChanged += new System.EventHandler(this.checkBoxSide_CheckedChanged);
            // 
            // checkBoxTopSide
            // 
            this.checkBoxTopSide.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxTopSide, "checkBoxTopSide");
            this.checkBoxTopSide.Name = "checkBoxTopSide";
            this.checkBoxTopSide.CheckedChanged += new System.EventHandler(this.checkBoxSide_CheckedChanged);
            // 
            // checkBoxleftSide
            // 
            this.checkBoxleftSide.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxleftSide, "checkBoxleftSide");
            this.checkBoxleftSide.Name = "checkBoxleftSide";
            this.checkBoxleftSide.CheckedChanged += new System.EventHandler(this.checkBoxSide_CheckedChanged);
            // 
            // gbJoistHanger
            // 
            this.gbJoistHanger.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbJoistHanger.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbJoistHanger.Controls.Add(this.rbDreh270);
            this.gbJoistHanger.Controls.Add(this.rbDreh180);
            this.gbJoistHanger.Controls.Add(this.rbDreh90);
            this.gbJoistHanger.Controls.Add(this.rbDreh0);
            resources.ApplyResources(this.gbJoistHanger, "gbJoistHanger");
            this.gbJoistHanger.Name = "gbJoistHanger";
            // 
            // 
            // 
            this.gbJoistHanger.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbJoistHanger.Style.BackColorGradientAngle = 90;
            this.gbJoistHanger.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbJoistHanger.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbJoistHanger.Style.BorderBottomWidth = 1;
            this.gbJoistHanger.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbJoistHanger.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbJoistHanger.Style.BorderLeftWidth = 1;
            this.gbJoistHanger.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbJoistHanger.Style.BorderRightWidth = 1;
            this.gbJoistHanger.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbJoistHanger.Style.BorderTopWidth = 1;
            this.gbJoistHanger.Style.CornerDiameter = 4;
            this.gbJoistHanger.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbJoistHanger.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbJoistHanger.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // rbDreh270
            // 
            this.rbDreh270.BackColor = System.Drawing.Color.Transparent;
            this.rbDreh270.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbDreh270, "rbDreh270");
            this.rbDreh270.Name = "rbDreh270";
            this.rbDreh270.CheckedChanged += new System.EventHandler(this.rbDreh_CheckedChanged);
            // 
            // rbDreh180
            // 
            this.rbDreh180.BackColor = System.Drawing.Color.Transparent;
            this.rbDreh180.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbDreh180, "rbDreh180");
            this.rbDreh180.Name = "rbDreh180";
            this.rbDreh180.CheckedChanged += new System.EventHandler(this.rbDreh_CheckedChanged);
            // 
            // rbDreh90
            // 
            this.rbDreh90.BackColor = System.Drawing.Color.Transparent;
            this.rbDreh90.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbDreh90, "rbDreh90");
            this.rbDreh90.Name = "rbDreh90";
            this.rbDreh90.CheckedChanged += new System.EventHandler(this.rbDreh_CheckedChanged);
            // 
            // rbDreh0
            // 
            this.rbDreh0.BackColor = System.Drawing.Color.Transparent;
            this.rbDreh0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbDreh0, "rbDreh0");
            this.rbDreh0.Name = "rbDreh0";
            this.rbDreh0.CheckedChanged += new System.EventHandler(this.rbDreh_CheckedChanged);
            // 
            // gbEnds
            // 
            this.gbEnds.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbEnds.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbEnds.Controls.Add(this.checkBoxEnd);
            this.gbEnds.Controls.Add(this.checkBoxBegin);
            resources.ApplyResources(this.gbEnds, "gbEnds");
            this.gbEnds.Name = "gbEnds";
            // 
            // 
            // 
            this.gbEnds.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbEnds.Style.BackColorGradientAngle = 90;
            this.gbEnds.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbEnds.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEnds.Style.BorderBottomWidth = 1;
            this.gbEnds.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbEnds.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEnds.Style.BorderLeftWidth = 1;
            this.gbEnds.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEnds.Style.BorderRightWidth = 1;
            this.gbEnds.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEnds.Style.BorderTopWidth = 1;
            this.gbEnds.Style.CornerDiameter = 4;
            this.gbEnds.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbEnds.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbEnds.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbEnds.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // checkBoxEnd
            // 
            this.checkBoxEnd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxEnd, "checkBoxEnd");
            this.checkBoxEnd.Name = "checkBoxEnd";
            this.checkBoxEnd.CheckedChanged += new System.EventHandler(this.checkBoxBegin_CheckedChanged);
            // 
            // checkBoxBegin
            // 
            this.checkBoxBegin.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxBegin, "checkBoxBegin");
            this.checkBoxBegin.Name = "checkBoxBegin";
            this.checkBoxBegin.CheckedChanged += new System.EventHandler(this.checkBoxBegin_CheckedChanged);
            // 
            // gbBezug
            // 
            this.gbBezug.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbBezug.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbBezug.Controls.Add(this.checkBoxBottom);
            this.gbBezug.Controls.Add(this.checkBoxTop);
            this.gbBezug.Controls.Add(this.checkBoxRight);
            this.gbBezug.Controls.Add(this.checkBoxLeft);
            resources.ApplyResources(this.gbBezug, "gbBezug");
            this.gbBezug.Name = "gbBezug";
            // 
            // 
            // 
            this.gbBezug.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbBezug.Style.BackColorGradientAngle = 90;
            this.gbBezug.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbBezug.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBezug.Style.BorderBottomWidth = 1;
            this.gbBezug.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbBezug.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBezug.Style.BorderLeftWidth = 1;
            this.gbBezug.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBezug.Style.BorderRightWidth = 1;
            this.gbBezug.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBezug.Style.BorderTopWidth = 1;
            this.gbBezug.Style.CornerDiameter = 4;
            this.gbBezug.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbBezug.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbBezug.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // checkBoxBottom
            // 
            this.checkBoxBottom.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxBottom, "checkBoxBottom");
            this.checkBoxBottom.Name = "checkBoxBottom";
            this.checkBoxBottom.CheckedChanged += new System.EventHandler(this.checkBoxTop_CheckedChanged);
            // 
            // checkBoxTop
            // 
            this.checkBoxTop.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxTop, "checkBoxTop");
            this.checkBoxTop.Name = "checkBoxTop";
            this.checkBoxTop.CheckedChanged += new System.EventHandler(this.checkBoxTop_CheckedChanged);
            // 
            // checkBoxRight
            // 
            this.checkBoxRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxRight, "checkBoxRight");
            this.checkBoxRight.Name = "checkBoxRight";
            this.checkBoxRight.CheckedChanged += new System.EventHandler(this.checkBoxLeft_CheckedChanged);
            // 
            // checkBoxLeft
            // 
            this.checkBoxLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxLeft, "checkBoxLeft");
            this.checkBoxLeft.Name = "checkBoxLeft";
            this.checkBoxLeft.CheckedChanged += new System.EventHandler(this.checkBoxLeft_CheckedChanged);
            // 
            // tree
            // 
            this.tree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tree.AllowDrop = true;
            this.tree.BackColor = System.Drawing.SystemColors.Window;
            this.tree.BackgroundStyle.Class = "TreeBorderKey";
            resources.ApplyResources(this.tree, "tree");
            this.tree.DragDropEnabled = false;
            this.tree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tree.Name = "tree";
            this.tree.NodesConnector = this.nodeConnector1;
            this.tree.NodeStyle = this.elementStyle1;
            this.tree.PathSeparator = ";";
            this.tree.Styles.Add(this.elementStyle1);
            this.tree.SuspendPaint = false;
            this.tree.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.tree_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // Dialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tree);
            this.Controls.Add(this.gbBezug);
            this.Controls.Add(this.gbEnds);
            this.Controls.Add(this.gbJoistHanger);
            this.Controls.Add(this.gbAngle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.beaverView3DControl1);
            this.Name = "Dialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Dialog_Load);
            this.panel1.ResumeLayout(false);
            this.gbAngle.ResumeLayout(false);
            this.gbJoistHanger.ResumeLayout(false);
            this.gbEnds.ResumeLayout(false);
            this.gbBezug.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.GroupPanel gbAngle;
        private DevComponents.DotNetBar.Controls.GroupPanel gbJoistHanger;
        private DevComponents.DotNetBar.Controls.GroupPanel gbEnds;
        private DevComponents.DotNetBar.Controls.GroupPanel gbBezug;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBottomSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxrightSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTopSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxleftSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbDreh270;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbDreh180;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbDreh90;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbDreh0;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEnd;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBegin;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTop;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRight;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLeft;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBottom;
        private DevComponents.AdvTree.AdvTree tree;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ButtonX btnShowAll;
    }
}
