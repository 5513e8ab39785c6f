namespace Beaver.Forms.Edit
{
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;

	partial class PlateRoundingDlg
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlateRoundingDlg));
			this.grpCornerType = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbChamfer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbConvex = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbConcave = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labRadius = new DevComponents.DotNetBar.LabelX();
			this.dbRadius = new DoubleEdit.DoubleBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.dbDepth = new DoubleEdit.DoubleBox();
			this.grpCornerType.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCornerType
			// 
			this.grpCornerType.BackColor = System.Drawing.Color.Transparent;
			this.grpCornerType.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpCornerType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpCornerType.Controls.Add(this.rdbChamfer);
			this.grpCornerType.Controls.Add(this.rdbConvex);
			this.grpCornerType.Controls.Add(this.rdbConcave);
			resources.ApplyResources(this.grpCornerType, "grpCornerType");
			this.grpCornerType.Name = "grpCornerType";
			this.grpCornerType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpCornerType.Style.BackColorGradientAngle = 90;
			this.grpCornerType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpCornerType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCornerType.Style.BorderBottomWidth = 1;
			this.grpCornerType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpCornerType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCornerType.Style.BorderLeftWidth = 1;
			this.grpCornerType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCornerType.Style.BorderRightWidth = 1;
			this.grpCornerType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCornerType.Style.BorderTopWidth = 1;
			this.grpCornerType.Style.CornerDiameter = 4;
			this.grpCornerType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpCornerType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpCornerType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpCornerType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpCornerType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbChamfer
			// 
			this.rdbChamfer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbChamfer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbChamfer, "rdbChamfer");
			this.rdbChamfer.Name = "rdbChamfer";
			this.rdbChamfer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rdbChamfer.TabStop = false;
			this.rdbChamfer.CheckedChanged += new System.EventHandler(this.rdbCornerType_CheckedChanged);
			// 
			// rdbConvex
			// 
			this.rdbConvex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbConvex.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbConvex, "rdbConvex");
			this.rdbConvex.Name = "rdbConvex";
			this.rdbConvex.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rdbConvex.TabStop = false;
			this.rdbConvex.CheckedChanged += new System.EventHandler(this.rdbCornerType_CheckedChanged);
			// 
			// rdbConcave
			// 
			this.rdbConcave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbConcave.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbConcave, "rdbConcave");
			this.rdbConcave.Name = "rdbConcave";
			this.rdbConcave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rdbConcave.TabStop = false;
			this.rdbConcave.CheckedChanged += new System.EventHandler(this.rdbCornerType_CheckedChanged);
			// 
			// labRadius
			// 
			this.labRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labRadius, "labRadius");
			this.labRadius.Name = "labRadius";
			// 
			// dbRadius
			// 
			this.dbRadius.CreateMeasureText = true;
			this.dbRadius.decimalPlaces = 0;
			this.dbRadius.dValue = 0.0;
			resources.ApplyResources(this.dbRadius, "dbRadius");
			this.dbRadius.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbRadius.Name = "dbRadius";
			this.dbRadius.Leave += new System.EventHandler(this.dbRadius_Leave);
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// dbDepth
			// 
			this.dbDepth.CreateMeasureText = true;
			this.dbDepth.decimalPlaces = 0;
			this.dbDepth.dValue = 0.0;
			resources.ApplyResources(this.dbDepth, "dbDepth");
			this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbDepth.Name = "dbDepth";
			this.dbDepth.Leave += new System.EventHandler(this.dbDepth_Leave);
			// 
			// PlateRoundingDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.dbDepth);
			this.Controls.Add(this.dbRadius);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.labRadius);
			this.Controls.Add(this.grpCornerType);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PlateRoundingDlg";
			this.Load += new System.EventHandler(this.PlateRoundingDlg_Load);
			this.Controls.SetChildIndex(this.grpCornerType, 0);
			this.Controls.SetChildIndex(this.labRadius, 0);
			this.Controls.SetChildIndex(this.labelX1, 0);
			this.Controls.SetChildIndex(this.dbRadius, 0);
			this.Controls.SetChildIndex(this.dbDepth, 0);
			this.grpCornerType.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevComponents.DotNetBar.Controls.GroupPanel grpCornerType;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbChamfer;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbConcave;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbConvex;
		private DevComponents.DotNetBar.LabelX labRadius;
		private DoubleEdit.DoubleBox dbRadius;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DoubleEdit.DoubleBox dbDepth;
	}
}
