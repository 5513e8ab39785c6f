namespace Beaver.Forms.Edit
{
    partial class AttributeMacroSetOnProject
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeMacroSetOnProject));
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background3 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background4 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background5 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background6 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Background background7 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background8 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background9 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background10 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background11 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background12 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            this.btnDel = new DevComponents.DotNetBar.ButtonX();
            this.btnGive = new DevComponents.DotNetBar.ButtonX();
            this.rbStage = new System.Windows.Forms.RadioButton();
            this.rbaktStory = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.btnCalc = new DevComponents.DotNetBar.ButtonX();
            this.btnAttributeCatalog = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboUseShortName = new System.Windows.Forms.CheckBox();
            this.sgCompTyp = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.sgMacro = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnGive
            // 
            this.btnGive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGive.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnGive, "btnGive");
            this.btnGive.Name = "btnGive";
            this.btnGive.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // rbStage
            // 
            resources.ApplyResources(this.rbStage, "rbStage");
            this.rbStage.BackColor = System.Drawing.Color.Transparent;
            this.rbStage.Name = "rbStage";
            this.rbStage.UseVisualStyleBackColor = false;
            // 
            // rbaktStory
            // 
            resources.ApplyResources(this.rbaktStory, "rbaktStory");
            this.rbaktStory.BackColor = System.Drawing.Color.Transparent;
            this.rbaktStory.Name = "rbaktStory";
            this.rbaktStory.UseVisualStyleBackColor = false;
            // 
            // rbAll
            // 
            resources.ApplyResources(this.rbAll, "rbAll");
            this.rbAll.BackColor = System.Drawing.Color.Transparent;
            this.rbAll.Checked = true;
            this.rbAll.Name = "rbAll";
            this.rbAll.TabStop = true;
            this.rbAll.UseVisualStyleBackColor = false;
            // 
            // btnCalc
            // 
            this.btnCalc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCalc, "btnCalc");
            this.btnCalc.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // btnAttributeCatalog
            // 
            this.btnAttributeCatalog.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAttributeCatalog, "btnAttributeCatalog");
            this.btnAttributeCatalog.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAttributeCatalog.Name = "btnAttributeCatalog";
            this.btnAttributeCatalog.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAttributeCatalog.Click += new System.EventHandler(this.btnAttributeCatalog_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.rbStage);
            this.groupPanel2.Controls.Add(this.rbaktStory);
            this.groupPanel2.Controls.Add(this.rbAll);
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
            // cboUseShortName
            // 
            resources.ApplyResources(this.cboUseShortName, "cboUseShortName");
            this.cboUseShortName.Checked = true;
            this.cboUseShortName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboUseShortName.Name = "cboUseShortName";
            this.cboUseShortName.UseVisualStyleBackColor = true;
            this.cboUseShortName.CheckedChanged += new System.EventHandler(this.cboUseShortName_CheckedChanged);
            // 
            // sgCompTyp
            // 
            this.sgCompTyp.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.sgCompTyp, "sgCompTyp");
            this.sgCompTyp.LicenseKey = "YOUR-LICENSE-KEY";
            this.sgCompTyp.Name = "sgCompTyp";
            this.sgCompTyp.PrimaryGrid.Caption.Visible = false;
            this.sgCompTyp.PrimaryGrid.CheckBoxes = true;
            this.sgCompTyp.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.sgCompTyp.PrimaryGrid.ColumnHeader.RowHeight = 20;
            gridColumn1.DataType = null;
            gridColumn1.HeaderText = "Bauteiltyp";
            gridColumn1.Name = "";
            gridColumn1.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            gridColumn1.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.sgCompTyp.PrimaryGrid.Columns.Add(gridColumn1);
            this.sgCompTyp.PrimaryGrid.DefaultRowHeight = 0;
            background1.Color1 = System.Drawing.Color.Silver;
            background1.Color2 = System.Drawing.Color.Silver;
            this.sgCompTyp.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background = background1;
            background2.Color1 = System.Drawing.Color.Gainsboro;
            background2.Color2 = System.Drawing.Color.Gainsboro;
            this.sgCompTyp.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background = background2;
            background3.Color1 = System.Drawing.Color.Silver;
            background3.Color2 = System.Drawing.Color.Silver;
            this.sgCompTyp.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = background3;
            background4.Color1 = System.Drawing.Color.Silver;
            background4.Color2 = System.Drawing.Color.Silver;
            this.sgCompTyp.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background = background4;
            background5.Color1 = System.Drawing.Color.Gainsboro;
            background5.Color2 = System.Drawing.Color.Gainsboro;
            this.sgCompTyp.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background = background5;
            background6.Color1 = System.Drawing.Color.Silver;
            background6.Color2 = System.Drawing.Color.Silver;
            this.sgCompTyp.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background = background6;
            this.sgCompTyp.PrimaryGrid.GroupHeaderHeight = 0;
            this.sgCompTyp.PrimaryGrid.MultiSelect = false;
            this.sgCompTyp.PrimaryGrid.RowDragBehavior = DevComponents.DotNetBar.SuperGrid.RowDragBehavior.Default | DevComponents.DotNetBar.SuperGrid.RowDragBehavior.NotifyRowDragComplete;
            this.sgCompTyp.PrimaryGrid.RowHeaderWidth = 0;
            this.sgCompTyp.PrimaryGrid.ShowTreeButtons = true;
            this.sgCompTyp.PrimaryGrid.ShowTreeLines = true;
            this.sgCompTyp.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.Never;
            this.sgCompTyp.PrimaryGrid.TopLeftHeaderSelectBehavior = DevComponents.DotNetBar.SuperGrid.TopLeftHeaderSelectBehavior.Default;
            this.sgCompTyp.PrimaryGrid.VirtualRowHeight = 0;
            this.sgCompTyp.CellActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellActivatedEventArgs>(this.sgCompTyp_CellActivated);
            this.sgCompTyp.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.sgCompTyp_BeginEdit);
            this.sgCompTyp.RowClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowClickEventArgs>(this.sgCompTyp_SelectionChanged);
            this.sgCompTyp.SelectionChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.sgCompTyp_SelectionChanged);
            // 
            // sgMacro
            // 
            this.sgMacro.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.sgMacro, "sgMacro");
            this.sgMacro.LicenseKey = "YOUR-LICENSE-KEY";
            this.sgMacro.Name = "sgMacro";
            this.sgMacro.PrimaryGrid.Caption.Visible = false;
            this.sgMacro.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.sgMacro.PrimaryGrid.ColumnHeader.RowHeight = 20;
            gridColumn2.DataType = null;
            gridColumn2.HeaderText = "Attribut-Gruppe";
            gridColumn2.Name = "";
            gridColumn2.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            gridColumn2.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.sgMacro.PrimaryGrid.Columns.Add(gridColumn2);
            this.sgMacro.PrimaryGrid.DefaultRowHeight = 0;
            background7.Color1 = System.Drawing.Color.Silver;
            background7.Color2 = System.Drawing.Color.Silver;
            this.sgMacro.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background = background7;
            background8.Color1 = System.Drawing.Color.Gainsboro;
            background8.Color2 = System.Drawing.Color.Gainsboro;
            this.sgMacro.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background = background8;
            background9.Color1 = System.Drawing.Color.Silver;
            background9.Color2 = System.Drawing.Color.Silver;
            this.sgMacro.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = background9;
            background10.Color1 = System.Drawing.Color.Silver;
            background10.Color2 = System.Drawing.Color.Silver;
            this.sgMacro.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background = background10;
            background11.Color1 = System.Drawing.Color.Gainsboro;
            background11.Color2 = System.Drawing.Color.Gainsboro;
            this.sgMacro.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background = background11;
            background12.Color1 = System.Drawing.Color.Silver;
            background12.Color2 = System.Drawing.Color.Silver;
            this.sgMacro.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background = background12;
            this.sgMacro.PrimaryGrid.GroupHeaderHeight = 0;
            this.sgMacro.PrimaryGrid.MultiSelect = false;
            this.sgMacro.PrimaryGrid.RowDragBehavior = DevComponents.DotNetBar.SuperGrid.RowDragBehavior.Default | DevComponents.DotNetBar.SuperGrid.RowDragBehavior.NotifyRowDragComplete;
            this.sgMacro.PrimaryGrid.RowHeaderWidth = 0;
            this.sgMacro.PrimaryGrid.ShowTreeButtons = true;
            this.sgMacro.PrimaryGrid.ShowTreeLines = true;
            this.sgMacro.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.Never;
            this.sgMacro.PrimaryGrid.TopLeftHeaderSelectBehavior = DevComponents.DotNetBar.SuperGrid.TopLeftHeaderSelectBehavior.Default;
            this.sgMacro.PrimaryGrid.VirtualRowHeight = 0;
            this.sgMacro.CellActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellActivatedEventArgs>(this.sgMacro_CellActivated);
            this.sgMacro.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.sgMacro_BeginEdit);
            this.sgMacro.RowClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowClickEventArgs>(this.sgMacro_SelectionChanged);
            this.sgMacro.SelectionChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.sgMacro_SelectionChanged);
            // 
            // AttributeMacroSetOnProject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sgMacro);
            this.Controls.Add(this.sgCompTyp);
            this.Controls.Add(this.cboUseShortName);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.btnAttributeCatalog);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnGive);
            this.DoubleBuffered = true;
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttributeMacroSetOnProject";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AttributeMacroSetOnProject_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AttributeMacroSetOnProject_KeyDown);
            this.Controls.SetChildIndex(this.btnGive, 0);
            this.Controls.SetChildIndex(this.btnDel, 0);
            this.Controls.SetChildIndex(this.btnCalc, 0);
            this.Controls.SetChildIndex(this.btnAttributeCatalog, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.cboUseShortName, 0);
            this.Controls.SetChildIndex(this.sgCompTyp, 0);
            this.Controls.SetChildIndex(this.sgMacro, 0);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.ButtonX btnDel;
        private DevComponents.DotNetBar.ButtonX btnGive;
        private System.Windows.Forms.RadioButton rbStage;
        private System.Windows.Forms.RadioButton rbaktStory;
        private System.Windows.Forms.RadioButton rbAll;
        private DevComponents.DotNetBar.ButtonX btnCalc;
        private DevComponents.DotNetBar.ButtonX btnAttributeCatalog;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.CheckBox cboUseShortName;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl sgCompTyp;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl sgMacro;
    }
}
