#pragma warning disable 1591

namespace Beaver
{
	namespace Forms
	{
		namespace Roof
		{
			public partial class CreateInfConsoleDlg
			{
				/// <summary>
				/// Required designer variable.
				/// </summary>
				private global::System.ComponentModel.IContainer components = null;

				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
				protected override void Dispose(bool disposing)
				{
					if (disposing && (components != null))
					{
						components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateInfConsoleDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.dbWidthVert = new DoubleEdit.DoubleBox();
            this.lblWidthVert = new DevComponents.DotNetBar.LabelX();
            this.gpVertical = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbHeightVert = new DoubleEdit.DoubleBox();
            this.gpVertCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbVertBackCut = new DoubleEdit.DoubleBox();
            this.lblVertBackCut = new DevComponents.DotNetBar.LabelX();
            this.rbCutVertTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbCutVertBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblHeihgtVert = new DevComponents.DotNetBar.LabelX();
            this.gpHorizontal = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpHoriCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbHoriBackCut = new DoubleEdit.DoubleBox();
            this.lblHoriBackCut = new DevComponents.DotNetBar.LabelX();
            this.rbCutHoriTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbCutHoriRefline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbCutHoriBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbHeightHori = new DoubleEdit.DoubleBox();
            this.lblHeightHori = new DevComponents.DotNetBar.LabelX();
            this.dbWidthHori = new DoubleEdit.DoubleBox();
            this.lblWidthHori = new DevComponents.DotNetBar.LabelX();
            this.dbHeightOK = new DoubleEdit.DoubleBox();
            this.lblHeightOK = new DevComponents.DotNetBar.LabelX();
            this.dbGroundMeasure = new DoubleEdit.DoubleBox();
            this.lblGroundMeasure = new DevComponents.DotNetBar.LabelX();
            this.dbHeightUK = new DoubleEdit.DoubleBox();
            this.lblHeightUK = new DevComponents.DotNetBar.LabelX();
            this.cbCutOnHori = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbStartHigh = new DoubleEdit.DoubleBox();
            this.lblStartHigh = new DevComponents.DotNetBar.LabelX();
            this.gpVertical.SuspendLayout();
            this.gpVertCut.SuspendLayout();
            this.gpHorizontal.SuspendLayout();
            this.gpHoriCut.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // dbWidthVert
            // 
            this.dbWidthVert.CreateMeasureText = true;
            this.dbWidthVert.decimalPlaces = 0;
            this.dbWidthVert.dValue = 0D;
            resources.ApplyResources(this.dbWidthVert, "dbWidthVert");
            this.dbWidthVert.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthVert.Name = "dbWidthVert";
            this.dbWidthVert.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblWidthVert
            // 
            this.lblWidthVert.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblWidthVert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidthVert, "lblWidthVert");
            this.lblWidthVert.Name = "lblWidthVert";
            // 
            // gpVertical
            // 
            // 
            // 
            // 
            this.gpVertical.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVertical.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpVertical.Controls.Add(this.dbHeightVert);
            this.gpVertical.Controls.Add(this.gpVertCut);
            this.gpVertical.Controls.Add(this.lblHeihgtVert);
            this.gpVertical.Controls.Add(this.dbWidthVert);
            this.gpVertical.Controls.Add(this.lblWidthVert);
            resources.ApplyResources(this.gpVertical, "gpVertical");
            this.gpVertical.Name = "gpVertical";
            // 
            // 
            // 
            this.gpVertical.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVertical.Style.BackColorGradientAngle = 90;
            this.gpVertical.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVertical.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertical.Style.BorderBottomWidth = 1;
            this.gpVertical.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVertical.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertical.Style.BorderLeftWidth = 1;
            this.gpVertical.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertical.Style.BorderRightWidth = 1;
            this.gpVertical.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertical.Style.BorderTopWidth = 1;
            this.gpVertical.Style.CornerDiameter = 4;
            this.gpVertical.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVertical.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpVertical.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpVertical.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpVertical.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpVertical.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbHeightVert
            // 
            this.dbHeightVert.CreateMeasureText = true;
            this.dbHeightVert.decimalPlaces = 0;
            this.dbHeightVert.dValue = 0D;
            resources.ApplyResources(this.dbHeightVert, "dbHeightVert");
            this.dbHeightVert.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightVert.Name = "dbHeightVert";
            this.dbHeightVert.Leave += new System.EventHandler(this.db_Leave);
            // 
            // gpVertCut
            // 
            this.gpVertCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpVertCut.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVertCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpVertCut.Controls.Add(this.dbVertBackCut);
            this.gpVertCut.Controls.Add(this.lblVertBackCut);
            this.gpVertCut.Controls.Add(this.rbCutVertTop);
            this.gpVertCut.Controls.Add(this.rbCutVertBottom);
            resources.ApplyResources(this.gpVertCut, "gpVertCut");
            this.gpVertCut.Name = "gpVertCut";
            // 
            // 
            // 
            this.gpVertCut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVertCut.Style.BackColorGradientAngle = 90;
            this.gpVertCut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVertCut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertCut.Style.BorderBottomWidth = 1;
            this.gpVertCut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVertCut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertCut.Style.BorderLeftWidth = 1;
            this.gpVertCut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertCut.Style.BorderRightWidth = 1;
            this.gpVertCut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVertCut.Style.BorderTopWidth = 1;
            this.gpVertCut.Style.CornerDiameter = 4;
            this.gpVertCut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVertCut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpVertCut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpVertCut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpVertCut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbVertBackCut
            // 
            this.dbVertBackCut.CreateMeasureText = true;
            this.dbVertBackCut.decimalPlaces = 0;
            this.dbVertBackCut.dValue = 0D;
            resources.ApplyResources(this.dbVertBackCut, "dbVertBackCut");
            this.dbVertBackCut.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbVertBackCut.Name = "dbVertBackCut";
            this.dbVertBackCut.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblVertBackCut
            // 
            this.lblVertBackCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblVertBackCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblVertBackCut, "lblVertBackCut");
            this.lblVertBackCut.Name = "lblVertBackCut";
            // 
            // rbCutVertTop
            // 
            // 
            // 
            // 
            this.rbCutVertTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCutVertTop.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbCutVertTop, "rbCutVertTop");
            this.rbCutVertTop.Name = "rbCutVertTop";
            this.rbCutVertTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbCutVertTop.CheckedChanged += new System.EventHandler(this.rbCutVert_CheckedChanged);
            // 
            // rbCutVertBottom
            // 
            // 
            // 
            // 
            this.rbCutVertBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCutVertBottom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbCutVertBottom.Checked = true;
            this.rbCutVertBottom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbCutVertBottom.CheckValue = "Y";
            resources.ApplyResources(this.rbCutVertBottom, "rbCutVertBottom");
            this.rbCutVertBottom.Name = "rbCutVertBottom";
            this.rbCutVertBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbCutVertBottom.CheckedChanged += new System.EventHandler(this.rbCutVert_CheckedChanged);
            // 
            // lblHeihgtVert
            // 
            this.lblHeihgtVert.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeihgtVert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeihgtVert, "lblHeihgtVert");
            this.lblHeihgtVert.Name = "lblHeihgtVert";
            // 
            // gpHorizontal
            // 
            // 
            // 
            // 
            this.gpHorizontal.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpHorizontal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpHorizontal.Controls.Add(this.gpHoriCut);
            this.gpHorizontal.Controls.Add(this.dbHeightHori);
            this.gpHorizontal.Controls.Add(this.lblHeightHori);
            this.gpHorizontal.Controls.Add(this.dbWidthHori);
            this.gpHorizontal.Controls.Add(this.lblWidthHori);
            resources.ApplyResources(this.gpHorizontal, "gpHorizontal");
            this.gpHorizontal.Name = "gpHorizontal";
            // 
            // 
            // 
            this.gpHorizontal.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpHorizontal.Style.BackColorGradientAngle = 90;
            this.gpHorizontal.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpHorizontal.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHorizontal.Style.BorderBottomWidth = 1;
            this.gpHorizontal.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpHorizontal.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHorizontal.Style.BorderLeftWidth = 1;
            this.gpHorizontal.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHorizontal.Style.BorderRightWidth = 1;
            this.gpHorizontal.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHorizontal.Style.BorderTopWidth = 1;
            this.gpHorizontal.Style.CornerDiameter = 4;
            this.gpHorizontal.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpHorizontal.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpHorizontal.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpHorizontal.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpHorizontal.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpHorizontal.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpHoriCut
            // 
            this.gpHoriCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpHoriCut.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpHoriCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpHoriCut.Controls.Add(this.dbHoriBackCut);
            this.gpHoriCut.Controls.Add(this.lblHoriBackCut);
            this.gpHoriCut.Controls.Add(this.rbCutHoriTop);
            this.gpHoriCut.Controls.Add(this.rbCutHoriRefline);
            this.gpHoriCut.Controls.Add(this.rbCutHoriBottom);
            resources.ApplyResources(this.gpHoriCut, "gpHoriCut");
            this.gpHoriCut.Name = "gpHoriCut";
            // 
            // 
            // 
            this.gpHoriCut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpHoriCut.Style.BackColorGradientAngle = 90;
            this.gpHoriCut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpHoriCut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHoriCut.Style.BorderBottomWidth = 1;
            this.gpHoriCut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpHoriCut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHoriCut.Style.BorderLeftWidth = 1;
            this.gpHoriCut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHoriCut.Style.BorderRightWidth = 1;
            this.gpHoriCut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHoriCut.Style.BorderTopWidth = 1;
            this.gpHoriCut.Style.CornerDiameter = 4;
            this.gpHoriCut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpHoriCut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpHoriCut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpHoriCut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpHoriCut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbHoriBackCut
            // 
            this.dbHoriBackCut.CreateMeasureText = true;
            this.dbHoriBackCut.decimalPlaces = 0;
            this.dbHoriBackCut.dValue = 0D;
            resources.ApplyResources(this.dbHoriBackCut, "dbHoriBackCut");
            this.dbHoriBackCut.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHoriBackCut.Name = "dbHoriBackCut";
            this.dbHoriBackCut.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblHoriBackCut
            // 
            this.lblHoriBackCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHoriBackCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHoriBackCut, "lblHoriBackCut");
            this.lblHoriBackCut.Name = "lblHoriBackCut";
            // 
            // rbCutHoriTop
            // 
            // 
            // 
            // 
            this.rbCutHoriTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCutHoriTop.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbCutHoriTop, "rbCutHoriTop");
            this.rbCutHoriTop.Name = "rbCutHoriTop";
            this.rbCutHoriTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbCutHoriTop.CheckedChanged += new System.EventHandler(this.rbCutHori_CheckedChanged);
            // 
            // rbCutHoriRefline
            // 
            // 
            // 
            // 
            this.rbCutHoriRefline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCutHoriRefline.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbCutHoriRefline, "rbCutHoriRefline");
            this.rbCutHoriRefline.Name = "rbCutHoriRefline";
            this.rbCutHoriRefline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbCutHoriRefline.CheckedChanged += new System.EventHandler(this.rbCutHori_CheckedChanged);
            // 
            // rbCutHoriBottom
            // 
            // 
            // 
            // 
            this.rbCutHoriBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCutHoriBottom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbCutHoriBottom.Checked = true;
            this.rbCutHoriBottom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbCutHoriBottom.CheckValue = "Y";
            resources.ApplyResources(this.rbCutHoriBottom, "rbCutHoriBottom");
            this.rbCutHoriBottom.Name = "rbCutHoriBottom";
            this.rbCutHoriBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbCutHoriBottom.CheckedChanged += new System.EventHandler(this.rbCutHori_CheckedChanged);
            // 
            // dbHeightHori
            // 
            this.dbHeightHori.CreateMeasureText = true;
            this.dbHeightHori.decimalPlaces = 0;
            this.dbHeightHori.dValue = 0D;
            resources.ApplyResources(this.dbHeightHori, "dbHeightHori");
            this.dbHeightHori.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightHori.Name = "dbHeightHori";
            this.dbHeightHori.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblHeightHori
            // 
            this.lblHeightHori.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeightHori.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeightHori, "lblHeightHori");
            this.lblHeightHori.Name = "lblHeightHori";
            // 
            // dbWidthHori
            // 
            this.dbWidthHori.CreateMeasureText = true;
            this.dbWidthHori.decimalPlaces = 0;
            this.dbWidthHori.dValue = 0D;
            resources.ApplyResources(this.dbWidthHori, "dbWidthHori");
            this.dbWidthHori.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthHori.Name = "dbWidthHori";
            this.dbWidthHori.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblWidthHori
            // 
            this.lblWidthHori.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblWidthHori.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidthHori, "lblWidthHori");
            this.lblWidthHori.Name = "lblWidthHori";
            // 
            // dbHeightOK
            // 
            this.dbHeightOK.CreateMeasureText = true;
            this.dbHeightOK.decimalPlaces = 0;
            this.dbHeightOK.dValue = 0D;
            resources.ApplyResources(this.dbHeightOK, "dbHeightOK");
            this.dbHeightOK.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightOK.Name = "dbHeightOK";
            this.dbHeightOK.Enter += new System.EventHandler(this.db_Enter);
            this.dbHeightOK.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblHeightOK
            // 
            this.lblHeightOK.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeightOK.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeightOK, "lblHeightOK");
            this.lblHeightOK.Name = "lblHeightOK";
            // 
            // dbGroundMeasure
            // 
            this.dbGroundMeasure.CreateMeasureText = true;
            this.dbGroundMeasure.decimalPlaces = 0;
            this.dbGroundMeasure.dValue = 0D;
            resources.ApplyResources(this.dbGroundMeasure, "dbGroundMeasure");
            this.dbGroundMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbGroundMeasure.Name = "dbGroundMeasure";
            this.dbGroundMeasure.Enter += new System.EventHandler(this.db_Enter);
            this.dbGroundMeasure.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblGroundMeasure
            // 
            this.lblGroundMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblGroundMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblGroundMeasure, "lblGroundMeasure");
            this.lblGroundMeasure.Name = "lblGroundMeasure";
            // 
            // dbHeightUK
            // 
            this.dbHeightUK.CreateMeasureText = true;
            this.dbHeightUK.decimalPlaces = 0;
            this.dbHeightUK.dValue = 0D;
            resources.ApplyResources(this.dbHeightUK, "dbHeightUK");
            this.dbHeightUK.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightUK.Name = "dbHeightUK";
            this.dbHeightUK.Enter += new System.EventHandler(this.db_Enter);
            this.dbHeightUK.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblHeightUK
            // 
            this.lblHeightUK.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeightUK.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeightUK, "lblHeightUK");
            this.lblHeightUK.Name = "lblHeightUK";
            // 
            // cbCutOnHori
            // 
            // 
            // 
            // 
            this.cbCutOnHori.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCutOnHori, "cbCutOnHori");
            this.cbCutOnHori.Name = "cbCutOnHori";
            this.cbCutOnHori.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCutOnHori.CheckedChanged += new System.EventHandler(this.cbCutOnHori_CheckedChanged);
            // 
            // cbCreate
            // 
            // 
            // 
            // 
            this.cbCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreate, "cbCreate");
            this.cbCreate.Name = "cbCreate";
            this.cbCreate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCreate.CheckedChanged += new System.EventHandler(this.cbCreate_CheckedChanged);
            // 
            // dbStartHigh
            // 
            this.dbStartHigh.CreateMeasureText = true;
            this.dbStartHigh.decimalPlaces = 0;
            this.dbStartHigh.dValue = 0D;
            resources.ApplyResources(this.dbStartHigh, "dbStartHigh");
            this.dbStartHigh.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbStartHigh.Name = "dbStartHigh";
            this.dbStartHigh.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblStartHigh
            // 
            this.lblStartHigh.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblStartHigh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStartHigh, "lblStartHigh");
            this.lblStartHigh.Name = "lblStartHigh";
            // 
            // CreateInfConsoleDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbStartHigh);
            this.Controls.Add(this.lblStartHigh);
            this.Controls.Add(this.cbCreate);
            this.Controls.Add(this.cbCutOnHori);
            this.Controls.Add(this.dbHeightUK);
            this.Controls.Add(this.lblHeightUK);
            this.Controls.Add(this.dbHeightOK);
            this.Controls.Add(this.lblHeightOK);
            this.Controls.Add(this.dbGroundMeasure);
            this.Controls.Add(this.lblGroundMeasure);
            this.Controls.Add(this.gpHorizontal);
            this.Controls.Add(this.gpVertical);
            this.Name = "CreateInfConsoleDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CreateInfConsoleDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.gpVertical, 0);
            this.Controls.SetChildIndex(this.gpHorizontal, 0);
            this.Controls.SetChildIndex(this.lblGroundMeasure, 0);
            this.Controls.SetChildIndex(this.dbGroundMeasure, 0);
            this.Controls.SetChildIndex(this.lblHeightOK, 0);
            this.Controls.SetChildIndex(this.dbHeightOK, 0);
            this.Controls.SetChildIndex(this.lblHeightUK, 0);
            this.Controls.SetChildIndex(this.dbHeightUK, 0);
            this.Controls.SetChildIndex(this.cbCutOnHori, 0);
            this.Controls.SetChildIndex(this.cbCreate, 0);
            this.Controls.SetChildIndex(this.lblStartHigh, 0);
            this.Controls.SetChildIndex(this.dbStartHigh, 0);
            this.gpVertical.ResumeLayout(false);
            this.gpVertical.PerformLayout();
            this.gpVertCut.ResumeLayout(false);
            this.gpVertCut.PerformLayout();
            this.gpHorizontal.ResumeLayout(false);
            this.gpHorizontal.PerformLayout();
            this.gpHoriCut.ResumeLayout(false);
            this.gpHoriCut.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
				}

				#endregion

				private DoubleEdit.DoubleBox dbWidthVert;
				private DevComponents.DotNetBar.LabelX lblWidthVert;
				private DevComponents.DotNetBar.Controls.GroupPanel gpVertical;
				private DoubleEdit.DoubleBox dbHeightVert;
				private DevComponents.DotNetBar.LabelX lblHeihgtVert;
				private DevComponents.DotNetBar.Controls.GroupPanel gpHorizontal;
				private DoubleEdit.DoubleBox dbHeightHori;
				private DevComponents.DotNetBar.LabelX lblHeightHori;
				private DoubleEdit.DoubleBox dbWidthHori;
				private DevComponents.DotNetBar.LabelX lblWidthHori;
				private DoubleEdit.DoubleBox dbHeightOK;
				private DevComponents.DotNetBar.LabelX lblHeightOK;
				private DoubleEdit.DoubleBox dbGroundMeasure;
				private DevComponents.DotNetBar.LabelX lblGroundMeasure;
				private DoubleEdit.DoubleBox dbHeightUK;
				private DevComponents.DotNetBar.LabelX lblHeightUK;
				private DevComponents.DotNetBar.Controls.CheckBoxX cbCutOnHori;
            private DevComponents.DotNetBar.Controls.GroupPanel gpHoriCut;
				private DevComponents.DotNetBar.Controls.GroupPanel gpVertCut;
				private DoubleEdit.DoubleBox dbVertBackCut;
				private DevComponents.DotNetBar.LabelX lblVertBackCut;
				private DevComponents.DotNetBar.Controls.CheckBoxX rbCutVertTop;
				private DevComponents.DotNetBar.Controls.CheckBoxX rbCutVertBottom;
				private DoubleEdit.DoubleBox dbHoriBackCut;
				private DevComponents.DotNetBar.LabelX lblHoriBackCut;
				private DevComponents.DotNetBar.Controls.CheckBoxX rbCutHoriTop;
				private DevComponents.DotNetBar.Controls.CheckBoxX rbCutHoriRefline;
				private DevComponents.DotNetBar.Controls.CheckBoxX rbCutHoriBottom;
            private DevComponents.DotNetBar.Controls.CheckBoxX cbCreate;
            private DoubleEdit.DoubleBox dbStartHigh;
            private DevComponents.DotNetBar.LabelX lblStartHigh;
			}
		}
	}
}

#pragma warning restore 1591
