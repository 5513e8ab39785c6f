using System.Windows.Forms;

namespace Beaver.Forms.Roof
{
    partial class CreateRoofGlassesDlg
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
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateRoofGlassesDlg));
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.gpEnlarge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbRafter = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbEdge = new DoubleEdit.DoubleBox();
            this.lblRoofEdge = new DevComponents.DotNetBar.LabelX();
            this.dbThick = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.lblMatName = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblRafterCnt = new DevComponents.DotNetBar.LabelX();
            this.iiRafterCnt = new DevComponents.Editors.IntegerInput();
            this.gpEnlarge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiRafterCnt)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewEx1
            // 
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            // 
            // 
            // 
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.MultiSelect = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.Details;
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // gpEnlarge
            // 
            resources.ApplyResources(this.gpEnlarge, "gpEnlarge");
            // 
            // 
            // 
            this.gpEnlarge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.gpEnlarge.Style.BackColorGradientAngle = 90;
            this.gpEnlarge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.gpEnlarge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderBottomWidth = 1;
            this.gpEnlarge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.gpEnlarge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderLeftWidth = 1;
            this.gpEnlarge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderRightWidth = 1;
            this.gpEnlarge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderTopWidth = 1;
            this.gpEnlarge.Style.CornerDiameter = 4;
            this.gpEnlarge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEnlarge.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpEnlarge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.gpEnlarge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEnlarge.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEnlarge.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)8;
            this.gpEnlarge.Controls.Add(this.dbRafter);
            this.gpEnlarge.Controls.Add(this.labelX2);
            this.gpEnlarge.Controls.Add(this.dbEdge);
            this.gpEnlarge.Controls.Add(this.lblRoofEdge);
            this.gpEnlarge.Name = "gpEnlarge";
            this.gpEnlarge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlarge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbRafter
            // 
            this.dbRafter.CreateMeasureText = true;
            this.dbRafter.decimalPlaces = 0;
            this.dbRafter.dValue = 0;
            resources.ApplyResources(this.dbRafter, "dbRafter");
            this.dbRafter.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRafter.Name = "dbRafter";
            this.dbRafter.Leave += new System.EventHandler(this.dbRafter_Leave);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbEdge
            // 
            this.dbEdge.CreateMeasureText = true;
            this.dbEdge.decimalPlaces = 0;
            this.dbEdge.dValue = 0;
            resources.ApplyResources(this.dbEdge, "dbEdge");
            this.dbEdge.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEdge.Name = "dbEdge";
            this.dbEdge.Leave += new System.EventHandler(this.dbEdge_Leave);
            // 
            // lblRoofEdge
            // 
            this.lblRoofEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblRoofEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblRoofEdge, "lblRoofEdge");
            this.lblRoofEdge.Name = "lblRoofEdge";
            // 
            // dbThick
            // 
            this.dbThick.CreateMeasureText = true;
            this.dbThick.decimalPlaces = 0;
            this.dbThick.dValue = 0;
            resources.ApplyResources(this.dbThick, "dbThick");
            this.dbThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThick.Name = "dbThick";
            this.dbThick.Leave += new System.EventHandler(this.dbRafter_Leave);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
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
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // lblMatName
            // 
            this.lblMatName.BackColor = System.Drawing.Color.Transparent;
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
            // lblRafterCnt
            // 
            this.lblRafterCnt.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblRafterCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblRafterCnt, "lblRafterCnt");
            this.lblRafterCnt.Name = "lblRafterCnt";
            // 
            // iiRafterCnt
            // 
            // 
            // 
            // 
            this.iiRafterCnt.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiRafterCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiRafterCnt.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiRafterCnt, "iiRafterCnt");
            this.iiRafterCnt.MaxValue = 3;
            this.iiRafterCnt.MinValue = 1;
            this.iiRafterCnt.Name = "iiRafterCnt";
            this.iiRafterCnt.ShowUpDown = true;
            this.iiRafterCnt.Value = 1;
            this.iiRafterCnt.ValueChanged += new System.EventHandler(this.iiRafterCnt_ValueChanged);
            // 
            // CreateRoofGlassesDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.iiRafterCnt);
            this.Controls.Add(this.lblRafterCnt);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblMatName);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.dbThick);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.gpEnlarge);
            this.Controls.Add(this.listViewEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateRoofGlassesDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CreateRoofGlassesDlg_Load);
            this.Controls.SetChildIndex(this.listViewEx1, 0);
            this.Controls.SetChildIndex(this.gpEnlarge, 0);
            this.Controls.SetChildIndex(this.labelX3, 0);
            this.Controls.SetChildIndex(this.dbThick, 0);
            this.Controls.SetChildIndex(this.labelX4, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.lblMatName, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lblRafterCnt, 0);
            this.Controls.SetChildIndex(this.iiRafterCnt, 0);
            this.gpEnlarge.ResumeLayout(false);
            this.gpEnlarge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiRafterCnt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpEnlarge;
        private DoubleEdit.DoubleBox dbRafter;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbEdge;
        private DevComponents.DotNetBar.LabelX lblRoofEdge;
        private DoubleEdit.DoubleBox dbThick;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX lblMatName;
        private PictureBox pictureBox1;
        private DevComponents.DotNetBar.LabelX lblRafterCnt;
        private DevComponents.Editors.IntegerInput iiRafterCnt;
    }
}
