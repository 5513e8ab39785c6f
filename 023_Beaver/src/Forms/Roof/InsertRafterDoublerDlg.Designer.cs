using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Beaver.Forms.Roof
{
    partial class InsertRafterDoublerDlg
    {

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertRafterDoublerDlg));
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbAdditionEaves = new DoubleEdit.DoubleBox();
            this.lblAdditionRidge = new DevComponents.DotNetBar.LabelX();
            this.dbAdditionRidge = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbDistance = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbHeight = new DoubleEdit.DoubleBox();
            this.lblAdditionEavesWall = new DevComponents.DotNetBar.LabelX();
            this.dbAdditionRefline = new DoubleEdit.DoubleBox();
            this.chbRefline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.lblMatName = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chBAsFirring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpFirring = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblOverhangHori = new DevComponents.DotNetBar.LabelX();
            this.dbOverhangHori = new DoubleEdit.DoubleBox();
            this.chbWithOverhang = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbFirringAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFirringAngle = new DevComponents.DotNetBar.LabelX();
            this.dbFirringAngle = new DoubleEdit.DoubleBox();
            this.rbFirringDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpEavesCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbVert = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbHori = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRect = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblDisEavesFirring = new DevComponents.DotNetBar.LabelX();
            this.dbDisEavesFirring = new DoubleEdit.DoubleBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gpFirring.SuspendLayout();
            this.gpEavesCut.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtName
            // 
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // dbWidth
            // 
            this.dbWidth.CreateMeasureText = true;
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0D;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbWidth.Name = "dbWidth";
            this.dbWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbAdditionEaves
            // 
            this.dbAdditionEaves.CreateMeasureText = true;
            this.dbAdditionEaves.decimalPlaces = 0;
            this.dbAdditionEaves.dValue = 0D;
            resources.ApplyResources(this.dbAdditionEaves, "dbAdditionEaves");
            this.dbAdditionEaves.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbAdditionEaves.Name = "dbAdditionEaves";
            this.dbAdditionEaves.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAdditionRidge
            // 
            // 
            // 
            // 
            this.lblAdditionRidge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAdditionRidge, "lblAdditionRidge");
            this.lblAdditionRidge.Name = "lblAdditionRidge";
            // 
            // dbAdditionRidge
            // 
            this.dbAdditionRidge.CreateMeasureText = true;
            this.dbAdditionRidge.decimalPlaces = 0;
            this.dbAdditionRidge.dValue = 0D;
            resources.ApplyResources(this.dbAdditionRidge, "dbAdditionRidge");
            this.dbAdditionRidge.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbAdditionRidge.Name = "dbAdditionRidge";
            this.dbAdditionRidge.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // dbDistance
            // 
            this.dbDistance.CreateMeasureText = true;
            this.dbDistance.decimalPlaces = 0;
            this.dbDistance.dValue = 0D;
            resources.ApplyResources(this.dbDistance, "dbDistance");
            this.dbDistance.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbDistance.Name = "dbDistance";
            this.dbDistance.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // dbHeight
            // 
            this.dbHeight.CreateMeasureText = true;
            this.dbHeight.decimalPlaces = 0;
            this.dbHeight.dValue = 0D;
            resources.ApplyResources(this.dbHeight, "dbHeight");
            this.dbHeight.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbHeight.Name = "dbHeight";
            this.dbHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAdditionEavesWall
            // 
            // 
            // 
            // 
            this.lblAdditionEavesWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAdditionEavesWall, "lblAdditionEavesWall");
            this.lblAdditionEavesWall.Name = "lblAdditionEavesWall";
            // 
            // dbAdditionRefline
            // 
            this.dbAdditionRefline.CreateMeasureText = true;
            this.dbAdditionRefline.decimalPlaces = 0;
            this.dbAdditionRefline.dValue = 0D;
            resources.ApplyResources(this.dbAdditionRefline, "dbAdditionRefline");
            this.dbAdditionRefline.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbAdditionRefline.Name = "dbAdditionRefline";
            this.dbAdditionRefline.Leave += new System.EventHandler(this.db_Leave);
            // 
            // chbRefline
            // 
            // 
            // 
            // 
            this.chbRefline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRefline.Checked = true;
            this.chbRefline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRefline.CheckValue = "Y";
            resources.ApplyResources(this.chbRefline, "chbRefline");
            this.chbRefline.Name = "chbRefline";
            this.chbRefline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRefline.CheckedChanged += new System.EventHandler(this.chbRefline_CheckedChanged);
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // lblMatName
            // 
            // 
            // 
            // 
            this.lblMatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMatName, "lblMatName");
            this.lblMatName.Name = "lblMatName";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // chBAsFirring
            // 
            // 
            // 
            // 
            this.chBAsFirring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBAsFirring, "chBAsFirring");
            this.chBAsFirring.Name = "chBAsFirring";
            this.chBAsFirring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBAsFirring.CheckedChanged += new System.EventHandler(this.chBAsFirring_CheckedChanged);
            // 
            // gpFirring
            // 
            this.gpFirring.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFirring.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpFirring.Controls.Add(this.lblOverhangHori);
            this.gpFirring.Controls.Add(this.dbOverhangHori);
            this.gpFirring.Controls.Add(this.chbWithOverhang);
            this.gpFirring.Controls.Add(this.rbFirringAngle);
            this.gpFirring.Controls.Add(this.lblFirringAngle);
            this.gpFirring.Controls.Add(this.dbFirringAngle);
            this.gpFirring.Controls.Add(this.rbFirringDistance);
            this.gpFirring.Controls.Add(this.gpEavesCut);
            this.gpFirring.Controls.Add(this.lblDisEavesFirring);
            this.gpFirring.Controls.Add(this.dbDisEavesFirring);
            resources.ApplyResources(this.gpFirring, "gpFirring");
            this.gpFirring.Name = "gpFirring";
            // 
            // 
            // 
            this.gpFirring.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFirring.Style.BackColorGradientAngle = 90;
            this.gpFirring.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFirring.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFirring.Style.BorderBottomWidth = 1;
            this.gpFirring.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFirring.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFirring.Style.BorderLeftWidth = 1;
            this.gpFirring.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFirring.Style.BorderRightWidth = 1;
            this.gpFirring.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFirring.Style.BorderTopWidth = 1;
            this.gpFirring.Style.CornerDiameter = 4;
            this.gpFirring.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFirring.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpFirring.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpFirring.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpFirring.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblOverhangHori
            // 
            this.lblOverhangHori.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblOverhangHori.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblOverhangHori, "lblOverhangHori");
            this.lblOverhangHori.Name = "lblOverhangHori";
            // 
            // dbOverhangHori
            // 
            this.dbOverhangHori.CreateMeasureText = true;
            this.dbOverhangHori.decimalPlaces = 0;
            this.dbOverhangHori.dValue = 0D;
            resources.ApplyResources(this.dbOverhangHori, "dbOverhangHori");
            this.dbOverhangHori.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbOverhangHori.Name = "dbOverhangHori";
            this.dbOverhangHori.Leave += new System.EventHandler(this.dbOverhangHori_Leave);
            // 
            // chbWithOverhang
            // 
            this.chbWithOverhang.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbWithOverhang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbWithOverhang, "chbWithOverhang");
            this.chbWithOverhang.Name = "chbWithOverhang";
            this.chbWithOverhang.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbWithOverhang.CheckedChanged += new System.EventHandler(this.chbWithOverhang_CheckedChanged);
            // 
            // rbFirringAngle
            // 
            this.rbFirringAngle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbFirringAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFirringAngle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFirringAngle, "rbFirringAngle");
            this.rbFirringAngle.Name = "rbFirringAngle";
            this.rbFirringAngle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbFirringAngle.CheckedChanged += new System.EventHandler(this.rbFirringDistance_CheckedChanged);
            // 
            // lblFirringAngle
            // 
            this.lblFirringAngle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFirringAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblFirringAngle, "lblFirringAngle");
            this.lblFirringAngle.Name = "lblFirringAngle";
            // 
            // dbFirringAngle
            // 
            this.dbFirringAngle.CreateMeasureText = true;
            this.dbFirringAngle.decimalPlaces = 0;
            this.dbFirringAngle.dValue = 0D;
            resources.ApplyResources(this.dbFirringAngle, "dbFirringAngle");
            this.dbFirringAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Grad;
            this.dbFirringAngle.Name = "dbFirringAngle";
            this.dbFirringAngle.Leave += new System.EventHandler(this.db_Leave);
            // 
            // rbFirringDistance
            // 
            this.rbFirringDistance.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbFirringDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFirringDistance.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbFirringDistance.Checked = true;
            this.rbFirringDistance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbFirringDistance.CheckValue = "Y";
            resources.ApplyResources(this.rbFirringDistance, "rbFirringDistance");
            this.rbFirringDistance.Name = "rbFirringDistance";
            this.rbFirringDistance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbFirringDistance.CheckedChanged += new System.EventHandler(this.rbFirringDistance_CheckedChanged);
            // 
            // gpEavesCut
            // 
            this.gpEavesCut.BackColor = System.Drawing.Color.Transparent;
            this.gpEavesCut.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEavesCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpEavesCut.Controls.Add(this.rbVert);
            this.gpEavesCut.Controls.Add(this.rbHori);
            this.gpEavesCut.Controls.Add(this.rbRect);
            resources.ApplyResources(this.gpEavesCut, "gpEavesCut");
            this.gpEavesCut.Name = "gpEavesCut";
            // 
            // 
            // 
            this.gpEavesCut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpEavesCut.Style.BackColorGradientAngle = 90;
            this.gpEavesCut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpEavesCut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesCut.Style.BorderBottomWidth = 1;
            this.gpEavesCut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpEavesCut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesCut.Style.BorderLeftWidth = 1;
            this.gpEavesCut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesCut.Style.BorderRightWidth = 1;
            this.gpEavesCut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesCut.Style.BorderTopWidth = 1;
            this.gpEavesCut.Style.CornerDiameter = 4;
            this.gpEavesCut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEavesCut.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpEavesCut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpEavesCut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpEavesCut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpEavesCut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbVert
            // 
            this.rbVert.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbVert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbVert.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbVert, "rbVert");
            this.rbVert.Name = "rbVert";
            this.rbVert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbVert.CheckedChanged += new System.EventHandler(this.rbRect_CheckedChanged);
            // 
            // rbHori
            // 
            this.rbHori.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbHori.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbHori.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbHori, "rbHori");
            this.rbHori.Name = "rbHori";
            this.rbHori.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbHori.CheckedChanged += new System.EventHandler(this.rbRect_CheckedChanged);
            // 
            // rbRect
            // 
            this.rbRect.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbRect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRect.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbRect.Checked = true;
            this.rbRect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbRect.CheckValue = "Y";
            resources.ApplyResources(this.rbRect, "rbRect");
            this.rbRect.Name = "rbRect";
            this.rbRect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbRect.CheckedChanged += new System.EventHandler(this.rbRect_CheckedChanged);
            // 
            // lblDisEavesFirring
            // 
            this.lblDisEavesFirring.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblDisEavesFirring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblDisEavesFirring, "lblDisEavesFirring");
            this.lblDisEavesFirring.Name = "lblDisEavesFirring";
            // 
            // dbDisEavesFirring
            // 
            this.dbDisEavesFirring.CreateMeasureText = true;
            this.dbDisEavesFirring.decimalPlaces = 0;
            this.dbDisEavesFirring.dValue = 0D;
            resources.ApplyResources(this.dbDisEavesFirring, "dbDisEavesFirring");
            this.dbDisEavesFirring.MeasureTyp = DoubleEdit.eMeasureTyp.MMUndKomma;
            this.dbDisEavesFirring.Name = "dbDisEavesFirring";
            this.dbDisEavesFirring.Leave += new System.EventHandler(this.db_Leave);
            // 
            // InsertRafterDoublerDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpFirring);
            this.Controls.Add(this.chBAsFirring);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblMatName);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.chbRefline);
            this.Controls.Add(this.lblAdditionEavesWall);
            this.Controls.Add(this.dbAdditionRefline);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.dbHeight);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.dbDistance);
            this.Controls.Add(this.lblAdditionRidge);
            this.Controls.Add(this.dbAdditionRidge);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.dbAdditionEaves);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dbWidth);
            this.Controls.Add(this.txtName);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertRafterDoublerDlg";
            this.Load += new System.EventHandler(this.InsertRafterDoublerDlg_Load);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.dbWidth, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.dbAdditionEaves, 0);
            this.Controls.SetChildIndex(this.labelX3, 0);
            this.Controls.SetChildIndex(this.dbAdditionRidge, 0);
            this.Controls.SetChildIndex(this.lblAdditionRidge, 0);
            this.Controls.SetChildIndex(this.dbDistance, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.dbHeight, 0);
            this.Controls.SetChildIndex(this.labelX6, 0);
            this.Controls.SetChildIndex(this.dbAdditionRefline, 0);
            this.Controls.SetChildIndex(this.lblAdditionEavesWall, 0);
            this.Controls.SetChildIndex(this.chbRefline, 0);
            this.Controls.SetChildIndex(this.labelX8, 0);
            this.Controls.SetChildIndex(this.lblMatName, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.chBAsFirring, 0);
            this.Controls.SetChildIndex(this.gpFirring, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gpFirring.ResumeLayout(false);
            this.gpFirring.PerformLayout();
            this.gpEavesCut.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
