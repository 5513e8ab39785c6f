namespace DRABETRO
{
	partial class DRABETRODefaultsDlg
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

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRABETRODefaultsDlg));
			this.panelButtons = new DevComponents.DotNetBar.PanelEx();
			this.btnCancle = new DevComponents.DotNetBar.ButtonX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.gpWallPlate = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.dbInpWallPlateDimension = new DoubleEdit.DoubleBox();
			this.dbInpWallPlateHeight = new DoubleEdit.DoubleBox();
			this.dbInpWallPlateWidth = new DoubleEdit.DoubleBox();
			this.lbDimensionsWallPlate = new DevComponents.DotNetBar.LabelX();
			this.lbWallPlateWidth = new DevComponents.DotNetBar.LabelX();
			this.lbWallPlateHeight = new DevComponents.DotNetBar.LabelX();
			this.cboMittelPfette = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lbPadHeightMPfette = new DevComponents.DotNetBar.LabelX();
			this.lbWidthMPfette = new DevComponents.DotNetBar.LabelX();
			this.lbHeightMPfette = new DevComponents.DotNetBar.LabelX();
			this.cbMakeSpares = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpMittelpfette = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.dbPadHeightMPfette = new DoubleEdit.DoubleBox();
			this.dbHeightMPfette = new DoubleEdit.DoubleBox();
			this.dbWidthMPfette = new DoubleEdit.DoubleBox();
			this.gpSpare = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.dbSpareHeight = new DoubleEdit.DoubleBox();
			this.dbSpareAxisDimesion = new DoubleEdit.DoubleBox();
			this.dbSpareWidth = new DoubleEdit.DoubleBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.lbAchsmaß = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.cbMakeWalls = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.panelButtons.SuspendLayout();
			this.gpWallPlate.SuspendLayout();
			this.gpMittelpfette.SuspendLayout();
			this.gpSpare.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButtons
			// 
			this.panelButtons.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelButtons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelButtons.Controls.Add(this.btnCancle);
			this.panelButtons.Controls.Add(this.btnOK);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelButtons.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelButtons.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelButtons.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelButtons.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelButtons.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelButtons.Style.GradientAngle = 90;
			// 
			// btnCancle
			// 
			this.btnCancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnCancle, "btnCancle");
			this.btnCancle.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.btnOK.Name = "btnOK";
			this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// gpWallPlate
			// 
			this.gpWallPlate.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpWallPlate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpWallPlate.Controls.Add(this.dbInpWallPlateDimension);
			this.gpWallPlate.Controls.Add(this.dbInpWallPlateHeight);
			this.gpWallPlate.Controls.Add(this.dbInpWallPlateWidth);
			this.gpWallPlate.Controls.Add(this.lbDimensionsWallPlate);
			this.gpWallPlate.Controls.Add(this.lbWallPlateWidth);
			this.gpWallPlate.Controls.Add(this.lbWallPlateHeight);
			resources.ApplyResources(this.gpWallPlate, "gpWallPlate");
			this.gpWallPlate.Name = "gpWallPlate";
			this.gpWallPlate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.gpWallPlate.Style.BackColorGradientAngle = 90;
			this.gpWallPlate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.gpWallPlate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWallPlate.Style.BorderBottomWidth = 1;
			this.gpWallPlate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
			this.gpWallPlate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWallPlate.Style.BorderLeftWidth = 1;
			this.gpWallPlate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWallPlate.Style.BorderRightWidth = 1;
			this.gpWallPlate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWallPlate.Style.BorderTopWidth = 1;
			this.gpWallPlate.Style.CornerDiameter = 4;
			this.gpWallPlate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpWallPlate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.gpWallPlate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpWallPlate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpWallPlate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dbInpWallPlateDimension
			// 
			this.dbInpWallPlateDimension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbInpWallPlateDimension.decimalPlaces = 0;
			this.dbInpWallPlateDimension.dValue = 0D;
			resources.ApplyResources(this.dbInpWallPlateDimension, "dbInpWallPlateDimension");
			this.dbInpWallPlateDimension.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbInpWallPlateDimension.Name = "dbInpWallPlateDimension";
			// 
			// dbInpWallPlateHeight
			// 
			this.dbInpWallPlateHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbInpWallPlateHeight.decimalPlaces = 0;
			this.dbInpWallPlateHeight.dValue = 0D;
			resources.ApplyResources(this.dbInpWallPlateHeight, "dbInpWallPlateHeight");
			this.dbInpWallPlateHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbInpWallPlateHeight.Name = "dbInpWallPlateHeight";
			// 
			// dbInpWallPlateWidth
			// 
			this.dbInpWallPlateWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbInpWallPlateWidth.decimalPlaces = 0;
			this.dbInpWallPlateWidth.dValue = 0D;
			resources.ApplyResources(this.dbInpWallPlateWidth, "dbInpWallPlateWidth");
			this.dbInpWallPlateWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbInpWallPlateWidth.Name = "dbInpWallPlateWidth";
			// 
			// lbDimensionsWallPlate
			// 
			this.lbDimensionsWallPlate.BackColor = System.Drawing.Color.Transparent;
			this.lbDimensionsWallPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbDimensionsWallPlate, "lbDimensionsWallPlate");
			this.lbDimensionsWallPlate.Name = "lbDimensionsWallPlate";
			// 
			// lbWallPlateWidth
			// 
			this.lbWallPlateWidth.BackColor = System.Drawing.Color.Transparent;
			this.lbWallPlateWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbWallPlateWidth, "lbWallPlateWidth");
			this.lbWallPlateWidth.Name = "lbWallPlateWidth";
			// 
			// lbWallPlateHeight
			// 
			this.lbWallPlateHeight.BackColor = System.Drawing.Color.Transparent;
			this.lbWallPlateHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbWallPlateHeight, "lbWallPlateHeight");
			this.lbWallPlateHeight.Name = "lbWallPlateHeight";
			// 
			// cboMittelPfette
			// 
			this.cboMittelPfette.BackColor = System.Drawing.Color.Transparent;
			this.cboMittelPfette.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cboMittelPfette.Checked = true;
			this.cboMittelPfette.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cboMittelPfette.CheckValue = "Y";
			resources.ApplyResources(this.cboMittelPfette, "cboMittelPfette");
			this.cboMittelPfette.Name = "cboMittelPfette";
			this.cboMittelPfette.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.cboMittelPfette.CheckedChanged += new System.EventHandler(this.cboMittelPfette_CheckedChanged);
			// 
			// lbPadHeightMPfette
			// 
			this.lbPadHeightMPfette.BackColor = System.Drawing.Color.Transparent;
			this.lbPadHeightMPfette.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbPadHeightMPfette, "lbPadHeightMPfette");
			this.lbPadHeightMPfette.Name = "lbPadHeightMPfette";
			// 
			// lbWidthMPfette
			// 
			this.lbWidthMPfette.BackColor = System.Drawing.Color.Transparent;
			this.lbWidthMPfette.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbWidthMPfette, "lbWidthMPfette");
			this.lbWidthMPfette.Name = "lbWidthMPfette";
			// 
			// lbHeightMPfette
			// 
			this.lbHeightMPfette.BackColor = System.Drawing.Color.Transparent;
			this.lbHeightMPfette.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbHeightMPfette, "lbHeightMPfette");
			this.lbHeightMPfette.Name = "lbHeightMPfette";
			// 
			// cbMakeSpares
			// 
			this.cbMakeSpares.BackColor = System.Drawing.Color.Transparent;
			this.cbMakeSpares.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbMakeSpares.Checked = true;
			this.cbMakeSpares.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbMakeSpares.CheckValue = "Y";
			resources.ApplyResources(this.cbMakeSpares, "cbMakeSpares");
			this.cbMakeSpares.Name = "cbMakeSpares";
			this.cbMakeSpares.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.cbMakeSpares.CheckedChanged += new System.EventHandler(this.cbMakeSpares_CheckedChanged);
			// 
			// gpMittelpfette
			// 
			this.gpMittelpfette.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpMittelpfette.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpMittelpfette.Controls.Add(this.cboMittelPfette);
			this.gpMittelpfette.Controls.Add(this.dbPadHeightMPfette);
			this.gpMittelpfette.Controls.Add(this.lbHeightMPfette);
			this.gpMittelpfette.Controls.Add(this.lbPadHeightMPfette);
			this.gpMittelpfette.Controls.Add(this.lbWidthMPfette);
			this.gpMittelpfette.Controls.Add(this.dbHeightMPfette);
			this.gpMittelpfette.Controls.Add(this.dbWidthMPfette);
			resources.ApplyResources(this.gpMittelpfette, "gpMittelpfette");
			this.gpMittelpfette.Name = "gpMittelpfette";
			this.gpMittelpfette.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.gpMittelpfette.Style.BackColorGradientAngle = 90;
			this.gpMittelpfette.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.gpMittelpfette.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpMittelpfette.Style.BorderBottomWidth = 1;
			this.gpMittelpfette.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
			this.gpMittelpfette.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpMittelpfette.Style.BorderLeftWidth = 1;
			this.gpMittelpfette.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpMittelpfette.Style.BorderRightWidth = 1;
			this.gpMittelpfette.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpMittelpfette.Style.BorderTopWidth = 1;
			this.gpMittelpfette.Style.CornerDiameter = 4;
			this.gpMittelpfette.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpMittelpfette.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.gpMittelpfette.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpMittelpfette.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpMittelpfette.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dbPadHeightMPfette
			// 
			this.dbPadHeightMPfette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbPadHeightMPfette.decimalPlaces = 0;
			this.dbPadHeightMPfette.dValue = 0D;
			resources.ApplyResources(this.dbPadHeightMPfette, "dbPadHeightMPfette");
			this.dbPadHeightMPfette.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbPadHeightMPfette.Name = "dbPadHeightMPfette";
			// 
			// dbHeightMPfette
			// 
			this.dbHeightMPfette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbHeightMPfette.decimalPlaces = 0;
			this.dbHeightMPfette.dValue = 0D;
			resources.ApplyResources(this.dbHeightMPfette, "dbHeightMPfette");
			this.dbHeightMPfette.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbHeightMPfette.Name = "dbHeightMPfette";
			// 
			// dbWidthMPfette
			// 
			this.dbWidthMPfette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbWidthMPfette.decimalPlaces = 0;
			this.dbWidthMPfette.dValue = 0D;
			resources.ApplyResources(this.dbWidthMPfette, "dbWidthMPfette");
			this.dbWidthMPfette.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbWidthMPfette.Name = "dbWidthMPfette";
			// 
			// gpSpare
			// 
			resources.ApplyResources(this.gpSpare, "gpSpare");
			this.gpSpare.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpSpare.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpSpare.Controls.Add(this.dbSpareHeight);
			this.gpSpare.Controls.Add(this.dbSpareAxisDimesion);
			this.gpSpare.Controls.Add(this.dbSpareWidth);
			this.gpSpare.Controls.Add(this.cbMakeSpares);
			this.gpSpare.Controls.Add(this.labelX1);
			this.gpSpare.Controls.Add(this.lbAchsmaß);
			this.gpSpare.Controls.Add(this.labelX2);
			this.gpSpare.Name = "gpSpare";
			this.gpSpare.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.gpSpare.Style.BackColorGradientAngle = 90;
			this.gpSpare.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.gpSpare.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpare.Style.BorderBottomWidth = 1;
			this.gpSpare.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
			this.gpSpare.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpare.Style.BorderLeftWidth = 1;
			this.gpSpare.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpare.Style.BorderRightWidth = 1;
			this.gpSpare.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpare.Style.BorderTopWidth = 1;
			this.gpSpare.Style.CornerDiameter = 4;
			this.gpSpare.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpSpare.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.gpSpare.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpSpare.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSpare.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dbSpareHeight
			// 
			this.dbSpareHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbSpareHeight.decimalPlaces = 0;
			this.dbSpareHeight.dValue = 0D;
			resources.ApplyResources(this.dbSpareHeight, "dbSpareHeight");
			this.dbSpareHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbSpareHeight.Name = "dbSpareHeight";
			// 
			// dbSpareAxisDimesion
			// 
			this.dbSpareAxisDimesion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbSpareAxisDimesion.decimalPlaces = 0;
			this.dbSpareAxisDimesion.dValue = 0D;
			resources.ApplyResources(this.dbSpareAxisDimesion, "dbSpareAxisDimesion");
			this.dbSpareAxisDimesion.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbSpareAxisDimesion.Name = "dbSpareAxisDimesion";
			// 
			// dbSpareWidth
			// 
			this.dbSpareWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbSpareWidth.decimalPlaces = 0;
			this.dbSpareWidth.dValue = 0D;
			resources.ApplyResources(this.dbSpareWidth, "dbSpareWidth");
			this.dbSpareWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mmm;
			this.dbSpareWidth.Name = "dbSpareWidth";
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// lbAchsmaß
			// 
			this.lbAchsmaß.BackColor = System.Drawing.Color.Transparent;
			this.lbAchsmaß.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbAchsmaß, "lbAchsmaß");
			this.lbAchsmaß.Name = "lbAchsmaß";
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// cbMakeWalls
			// 
			resources.ApplyResources(this.cbMakeWalls, "cbMakeWalls");
			this.cbMakeWalls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbMakeWalls.Checked = true;
			this.cbMakeWalls.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbMakeWalls.CheckValue = "Y";
			this.cbMakeWalls.Name = "cbMakeWalls";
			this.cbMakeWalls.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// DRABETRODefaultsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.cbMakeWalls);
			this.Controls.Add(this.gpSpare);
			this.Controls.Add(this.gpMittelpfette);
			this.Controls.Add(this.gpWallPlate);
			this.Controls.Add(this.panelButtons);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DRABETRODefaultsDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.panelButtons.ResumeLayout(false);
			this.gpWallPlate.ResumeLayout(false);
			this.gpWallPlate.PerformLayout();
			this.gpMittelpfette.ResumeLayout(false);
			this.gpMittelpfette.PerformLayout();
			this.gpSpare.ResumeLayout(false);
			this.gpSpare.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.PanelEx panelButtons;
		private DevComponents.DotNetBar.ButtonX btnCancle;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.Controls.GroupPanel gpWallPlate;
		private DevComponents.DotNetBar.LabelX lbWallPlateWidth;
		private DevComponents.DotNetBar.LabelX lbWallPlateHeight;
		private DevComponents.DotNetBar.LabelX lbDimensionsWallPlate;
		public DoubleEdit.DoubleBox dbInpWallPlateDimension;
		public DoubleEdit.DoubleBox dbInpWallPlateHeight;
		public DoubleEdit.DoubleBox dbInpWallPlateWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cboMittelPfette;
		public DoubleEdit.DoubleBox dbPadHeightMPfette;
		private DevComponents.DotNetBar.LabelX lbPadHeightMPfette;
		public DoubleEdit.DoubleBox dbHeightMPfette;
		public DoubleEdit.DoubleBox dbWidthMPfette;
		private DevComponents.DotNetBar.LabelX lbWidthMPfette;
		private DevComponents.DotNetBar.LabelX lbHeightMPfette;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbMakeSpares;
		private DevComponents.DotNetBar.Controls.GroupPanel gpMittelpfette;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSpare;
		public DoubleEdit.DoubleBox dbSpareAxisDimesion;
		private DevComponents.DotNetBar.LabelX lbAchsmaß;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbMakeWalls;
		public DoubleEdit.DoubleBox dbSpareHeight;
		public DoubleEdit.DoubleBox dbSpareWidth;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelX2;
	}
}
