namespace Beaver.Forms.ChildViews
{
    partial class AutoCreateViewsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoCreateViewsDlg));
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.treeViewWall = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCNC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxUser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabControlViews = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemWall = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.treeViewSingle = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.tabItemSingleView = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.treeViewSecView = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.tabItemRoofSecView = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.treeViewCNC = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector4 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.tabItemCNC = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewWall)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlViews)).BeginInit();
            this.tabControlViews.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewSingle)).BeginInit();
            this.tabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewSecView)).BeginInit();
            this.tabControlPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCNC)).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // treeViewWall
            // 
            this.treeViewWall.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeViewWall.AllowDrop = true;
            this.treeViewWall.AntiAlias = false;
            this.treeViewWall.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewWall.BackgroundStyle.Class = "TreeBorderKey";
            this.treeViewWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.treeViewWall, "treeViewWall");
            this.treeViewWall.DragDropEnabled = false;
            this.treeViewWall.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeViewWall.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeViewWall.Name = "treeViewWall";
            this.treeViewWall.NodesConnector = this.nodeConnector1;
            this.treeViewWall.NodeStyle = this.elementStyle1;
            this.treeViewWall.PathSeparator = ";";
            this.treeViewWall.Styles.Add(this.elementStyle1);
            this.treeViewWall.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeView1_AfterCheck);
            this.treeViewWall.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeView1_NodeClick);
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
            // tabItem1
            // 
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.chbCNC);
            this.groupPanel1.Controls.Add(this.checkBoxUser);
            this.groupPanel1.Controls.Add(this.checkBoxAuto);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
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
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCNC
            // 
            this.chbCNC.BackColor = System.Drawing.Color.Transparent;
            this.chbCNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCNC, "chbCNC");
            this.chbCNC.Name = "chbCNC";
            this.chbCNC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxUser
            // 
            this.checkBoxUser.AntiAlias = false;
            this.checkBoxUser.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxUser.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.checkBoxUser, "checkBoxUser");
            this.checkBoxUser.Name = "checkBoxUser";
            this.checkBoxUser.CheckedChanged += new System.EventHandler(this.checkBoxUser_CheckedChanged);
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.AntiAlias = false;
            this.checkBoxAuto.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAuto.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxAuto.Checked = true;
            this.checkBoxAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAuto.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxAuto, "checkBoxAuto");
            this.checkBoxAuto.Name = "checkBoxAuto";
            // 
            // tabControlViews
            // 
            resources.ApplyResources(this.tabControlViews, "tabControlViews");
            this.tabControlViews.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControlViews.CanReorderTabs = false;
            this.tabControlViews.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControlViews.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControlViews.Controls.Add(this.tabControlPanel1);
            this.tabControlViews.Controls.Add(this.tabControlPanel2);
            this.tabControlViews.Controls.Add(this.tabControlPanel3);
            this.tabControlViews.Controls.Add(this.tabControlPanel4);
            this.tabControlViews.Name = "tabControlViews";
            this.tabControlViews.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControlViews.SelectedTabIndex = 0;
            this.tabControlViews.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControlViews.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControlViews.Tabs.Add(this.tabItemWall);
            this.tabControlViews.Tabs.Add(this.tabItemSingleView);
            this.tabControlViews.Tabs.Add(this.tabItemRoofSecView);
            this.tabControlViews.Tabs.Add(this.tabItemCNC);
            this.tabControlViews.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControlViews_TabIndexChanged);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.treeViewWall);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItemWall;
            // 
            // tabItemWall
            // 
            this.tabItemWall.AttachedControl = this.tabControlPanel1;
            this.tabItemWall.Name = "tabItemWall";
            resources.ApplyResources(this.tabItemWall, "tabItemWall");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.treeViewSingle);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItemSingleView;
            // 
            // treeViewSingle
            // 
            this.treeViewSingle.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeViewSingle.AllowDrop = true;
            this.treeViewSingle.AntiAlias = false;
            this.treeViewSingle.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewSingle.BackgroundStyle.Class = "TreeBorderKey";
            this.treeViewSingle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.treeViewSingle, "treeViewSingle");
            this.treeViewSingle.DragDropEnabled = false;
            this.treeViewSingle.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeViewSingle.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeViewSingle.Name = "treeViewSingle";
            this.treeViewSingle.NodesConnector = this.nodeConnector2;
            this.treeViewSingle.NodeStyle = this.elementStyle2;
            this.treeViewSingle.PathSeparator = ";";
            this.treeViewSingle.Styles.Add(this.elementStyle2);
            this.treeViewSingle.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeView1_AfterCheck);
            this.treeViewSingle.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeView1_NodeClick);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tabItemSingleView
            // 
            this.tabItemSingleView.AttachedControl = this.tabControlPanel2;
            this.tabItemSingleView.Name = "tabItemSingleView";
            resources.ApplyResources(this.tabItemSingleView, "tabItemSingleView");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.treeViewSecView);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabItem = this.tabItemRoofSecView;
            // 
            // treeViewSecView
            // 
            this.treeViewSecView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeViewSecView.AllowDrop = true;
            this.treeViewSecView.AntiAlias = false;
            this.treeViewSecView.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewSecView.BackgroundStyle.Class = "TreeBorderKey";
            this.treeViewSecView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.treeViewSecView, "treeViewSecView");
            this.treeViewSecView.DragDropEnabled = false;
            this.treeViewSecView.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeViewSecView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeViewSecView.Name = "treeViewSecView";
            this.treeViewSecView.NodesConnector = this.nodeConnector3;
            this.treeViewSecView.NodeStyle = this.elementStyle3;
            this.treeViewSecView.PathSeparator = ";";
            this.treeViewSecView.Styles.Add(this.elementStyle3);
            this.treeViewSecView.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeView1_AfterCheck);
            this.treeViewSecView.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeView1_NodeClick);
            // 
            // nodeConnector3
            // 
            this.nodeConnector3.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle3
            // 
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tabItemRoofSecView
            // 
            this.tabItemRoofSecView.AttachedControl = this.tabControlPanel3;
            this.tabItemRoofSecView.Name = "tabItemRoofSecView";
            resources.ApplyResources(this.tabItemRoofSecView, "tabItemRoofSecView");
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.treeViewCNC);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabItem = this.tabItemCNC;
            // 
            // treeViewCNC
            // 
            this.treeViewCNC.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeViewCNC.AllowDrop = true;
            this.treeViewCNC.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewCNC.BackgroundStyle.Class = "TreeBorderKey";
            this.treeViewCNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.treeViewCNC, "treeViewCNC");
            this.treeViewCNC.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeViewCNC.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeViewCNC.Name = "treeViewCNC";
            this.treeViewCNC.NodesConnector = this.nodeConnector4;
            this.treeViewCNC.NodeStyle = this.elementStyle4;
            this.treeViewCNC.PathSeparator = ";";
            this.treeViewCNC.Styles.Add(this.elementStyle4);
            this.treeViewCNC.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeView1_AfterCheck);
            this.treeViewCNC.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeView1_NodeClick);
            // 
            // nodeConnector4
            // 
            this.nodeConnector4.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle4
            // 
            this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tabItemCNC
            // 
            this.tabItemCNC.AttachedControl = this.tabControlPanel4;
            this.tabItemCNC.Name = "tabItemCNC";
            resources.ApplyResources(this.tabItemCNC, "tabItemCNC");
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.btnCancel);
            this.groupPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // AutoCreateViewsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CaptionAntiAlias = false;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.tabControlViews);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoCreateViewsDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AutoCreateViewsDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewWall)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlViews)).EndInit();
            this.tabControlViews.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewSingle)).EndInit();
            this.tabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewSecView)).EndInit();
            this.tabControlPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCNC)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.AdvTree.AdvTree treeViewWall;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUser;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAuto;
        private DevComponents.DotNetBar.TabControl tabControlViews;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemWall;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabItemRoofSecView;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItemSingleView;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.AdvTree.AdvTree treeViewSingle;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.AdvTree.AdvTree treeViewSecView;
        private DevComponents.AdvTree.NodeConnector nodeConnector3;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.AdvTree.AdvTree treeViewCNC;
        private DevComponents.AdvTree.NodeConnector nodeConnector4;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.TabItem tabItemCNC;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCNC;
    }
}
