namespace Beaver.Forms.Edit
{
    partial class SawCutDlg
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SawCutDlg));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbDepth = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbBevel = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbPosX1 = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.dbPosY1 = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbPosX2 = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbPosY2 = new DoubleEdit.DoubleBox();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbSawRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbSawMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbSawLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbMeasureOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMeasureInside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
            this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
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
            // dbDepth
            // 
            this.dbDepth.CreateMeasureText = true;
            this.dbDepth.decimalPlaces = 0;
            this.dbDepth.dValue = 0D;
            resources.ApplyResources(this.dbDepth, "dbDepth");
            this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDepth.Name = "dbDepth";
            this.dbDepth.Leave += new System.EventHandler(this.dbDepth_Leave);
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
            // dbBevel
            // 
            this.dbBevel.CreateMeasureText = true;
            this.dbBevel.decimalPlaces = 0;
            this.dbBevel.dValue = 0D;
            resources.ApplyResources(this.dbBevel, "dbBevel");
            this.dbBevel.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbBevel.Name = "dbBevel";
            this.dbBevel.Leave += new System.EventHandler(this.dbBevel_Leave);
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
            // dbPosX1
            // 
            this.dbPosX1.CreateMeasureText = true;
            this.dbPosX1.decimalPlaces = 0;
            this.dbPosX1.dValue = 0D;
            resources.ApplyResources(this.dbPosX1, "dbPosX1");
            this.dbPosX1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPosX1.Name = "dbPosX1";
            this.dbPosX1.Leave += new System.EventHandler(this.dbPosX1_Leave);
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // dbPosY1
            // 
            this.dbPosY1.CreateMeasureText = true;
            this.dbPosY1.decimalPlaces = 0;
            this.dbPosY1.dValue = 0D;
            resources.ApplyResources(this.dbPosY1, "dbPosY1");
            this.dbPosY1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPosY1.Name = "dbPosY1";
            this.dbPosY1.Leave += new System.EventHandler(this.dbPosY1_Leave);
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
            // dbPosX2
            // 
            this.dbPosX2.CreateMeasureText = true;
            this.dbPosX2.decimalPlaces = 0;
            this.dbPosX2.dValue = 0D;
            resources.ApplyResources(this.dbPosX2, "dbPosX2");
            this.dbPosX2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPosX2.Name = "dbPosX2";
            this.dbPosX2.Leave += new System.EventHandler(this.dbPosX2_Leave);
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
            // dbPosY2
            // 
            this.dbPosY2.CreateMeasureText = true;
            this.dbPosY2.decimalPlaces = 0;
            this.dbPosY2.dValue = 0D;
            resources.ApplyResources(this.dbPosY2, "dbPosY2");
            this.dbPosY2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPosY2.Name = "dbPosY2";
            this.dbPosY2.Leave += new System.EventHandler(this.dbPosY2_Leave);
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.groupPanel1.Controls.Add(this.rdbSawRight);
            this.groupPanel1.Controls.Add(this.rdbSawMiddle);
            this.groupPanel1.Controls.Add(this.rdbSawLeft);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbSawRight
            // 
            this.rdbSawRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbSawRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbSawRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbSawRight, "rdbSawRight");
            this.rdbSawRight.Name = "rdbSawRight";
            this.rdbSawRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rdbSawRight.TabStop = false;
            // 
            // rdbSawMiddle
            // 
            this.rdbSawMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbSawMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbSawMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbSawMiddle, "rdbSawMiddle");
            this.rdbSawMiddle.Name = "rdbSawMiddle";
            this.rdbSawMiddle.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rdbSawMiddle.TabStop = false;
            // 
            // rdbSawLeft
            // 
            this.rdbSawLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbSawLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbSawLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbSawLeft, "rdbSawLeft");
            this.rdbSawLeft.Name = "rdbSawLeft";
            this.rdbSawLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rdbSawLeft.TabStop = false;
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.groupPanel2.Controls.Add(this.rdbMeasureOutside);
            this.groupPanel2.Controls.Add(this.rdbMeasureInside);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbMeasureOutside
            // 
            this.rdbMeasureOutside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbMeasureOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbMeasureOutside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbMeasureOutside, "rdbMeasureOutside");
            this.rdbMeasureOutside.Name = "rdbMeasureOutside";
            this.rdbMeasureOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rdbMeasureOutside.TabStop = false;
            // 
            // rdbMeasureInside
            // 
            this.rdbMeasureInside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbMeasureInside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbMeasureInside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbMeasureInside, "rdbMeasureInside");
            this.rdbMeasureInside.Name = "rdbMeasureInside";
            this.rdbMeasureInside.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rdbMeasureInside.TabStop = false;
            // 
            // SawCutDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.dbPosY2);
            this.Controls.Add(this.dbPosX2);
            this.Controls.Add(this.dbPosY1);
            this.Controls.Add(this.dbPosX1);
            this.Controls.Add(this.dbBevel);
            this.Controls.Add(this.dbDepth);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Name = "SawCutDlg";
            this.Load += new System.EventHandler(this.SawCutDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.labelX3, 0);
            this.Controls.SetChildIndex(this.labelX4, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.labelX6, 0);
            this.Controls.SetChildIndex(this.dbDepth, 0);
            this.Controls.SetChildIndex(this.dbBevel, 0);
            this.Controls.SetChildIndex(this.dbPosX1, 0);
            this.Controls.SetChildIndex(this.dbPosY1, 0);
            this.Controls.SetChildIndex(this.dbPosX2, 0);
            this.Controls.SetChildIndex(this.dbPosY2, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleEdit.DoubleBox dbDepth;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbBevel;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleEdit.DoubleBox dbPosX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DoubleEdit.DoubleBox dbPosY1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DoubleEdit.DoubleBox dbPosX2;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DoubleEdit.DoubleBox dbPosY2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbSawRight;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbSawMiddle;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbSawLeft;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbMeasureOutside;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbMeasureInside;
    }
}
