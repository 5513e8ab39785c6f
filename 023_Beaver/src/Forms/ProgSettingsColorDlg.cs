/*
 * A settings dialog edits the 3D view's background, solid-edge colour, texture, transparency and
 * line options plus four roof grid colours, and moves them between its controls and the shared
 * defaultValues store. The constructor fills the controls through FromStandard. Picks are held in
 * the preview labels' BackColor until SaveStandard copies them back, along with the checkbox and
 * slider states. EndOK saves first, then applies the new settings to the active 3D child view. The
 * background image setting is one mode digit ('0' none, '1' normal, '2' zoom) followed by the file
 * path, and every reader strips or reads that first character.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D;
using Beaver.Commands.Material;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;
using Beaver.Forms.Dxf_Forms;

namespace Beaver.Forms
{
    public class ProgSettingsColorDlg : BeaverBaseForm
    {
        /// <summary>
        /// FromStandard must run after InitializeComponent because it writes into the controls. The
        /// two assignments after it hide the base form's standard buttons, overriding the true
        /// values set during initialization.
        /// </summary>
        public ProgSettingsColorDlg(MDIParent parent)
            : base(parent)
        {
            InitializeComponent();
            FromStandard();
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
        }

        private Label label1;
        private Button buColor3D;
        private Label colorlabel3D;
        private TabControl tabControl1;
        private TabPage tabPage3D;
        private TabPage tabPageRoof;
        private Label colorlabelLineEavesPoint;
        private Button buColorLineEavesPoint;
        private Label labelColorLineEavesPoint;
        private Label colorlabelTileGrid;
        private Button buColorTileGrid;
        private Label labelColorTileGrid;
        private Label colorlabelBattenGrid;
        private Button buColorBattenGrid;
        private Label labelColorBattenGrid;
        private Label colorlabelHalfTileGrid;
        private Label labelColorHalfTileGrid;
        private Button buColorHalfTileGrid;
        private Button btnImage3D;
        private Label label2;
        private PictureBox pictureBox3D;
        private PictureBox pictureBoxTexture;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbNone;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbZoom;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbNormal;
        private DevComponents.DotNetBar.Controls.GroupPanel grpImageMode;
        private Button btnSolidEdgeColor;
        private Label colorLabelSolidEdge;
        private Label label4;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAutoColorSolidEdge;
        private TabPage tabPage3D_Parts;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbIncreaseVisualDetermination;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSmoothLines;
        private DevComponents.DotNetBar.Controls.Slider sliderTransparency;
        private Label label3;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources. Note
        /// that chbSmoothLines and chbIncreaseVisualDetermination are wired to the same
        /// CheckedChanged handler as chbAutoColorSolidEdge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgSettingsColorDlg));
            this.colorlabel3D = new System.Windows.Forms.Label();
            this.buColor3D = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3D = new System.Windows.Forms.TabPage();
            this.grpImageMode = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbNone = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbZoom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbNormal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pictureBox3D = new System.Windows.Forms.PictureBox();
            this.btnImage3D = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3D_Parts = new System.Windows.Forms.TabPage();
            this.sliderTransparency = new DevComponents.DotNetBar.Controls.Slider();
            this.pictureBoxTexture = new System.Windows.Forms.PictureBox();
            this.chbIncreaseVisualDetermination = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSmoothLines = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAutoColorSolidEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnSolidEdgeColor = new System.Windows.Forms.Button();
            this.colorLabelSolidEdge = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageRoof = new System.Windows.Forms.TabPage();
            this.buColorHalfTileGrid = new System.Windows.Forms.Button();
            this.labelColorHalfTileGrid = new System.Windows.Forms.Label();
            this.colorlabelHalfTileGrid = new System.Windows.Forms.Label();
            this.colorlabelLineEavesPoint = new System.Windows.Forms.Label();
            this.buColorLineEavesPoint = new System.Windows.Forms.Button();
            this.labelColorLineEavesPoint = new System.Windows.Forms.Label();
            this.colorlabelTileGrid = new System.Windows.Forms.Label();
            this.buColorTileGrid = new System.Windows.Forms.Button();
            this.labelColorTileGrid = new System.Windows.Forms.Label();
            this.colorlabelBattenGrid = new System.Windows.Forms.Label();
            this.buColorBattenGrid = new System.Windows.Forms.Button();
            this.labelColorBattenGrid = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage3D.SuspendLayout();
            this.grpImageMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).BeginInit();
            this.tabPage3D_Parts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTexture)).BeginInit();
            this.tabPageRoof.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorlabel3D
            // 
            this.colorlabel3D.BackColor = System.Drawing.Color.White;
            this.colorlabel3D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorlabel3D, "colorlabel3D");
            this.colorlabel3D.Name = "colorlabel3D";
            // 
            // buColor3D
            // 
            resources.ApplyResources(this.buColor3D, "buColor3D");
            this.buColor3D.Name = "buColor3D";
            this.buColor3D.Click += new System.EventHandler(this.buColor3D_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3D);
            this.tabControl1.Controls.Add(this.tabPage3D_Parts);
            this.tabControl1.Controls.Add(this.tabPageRoof);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage3D
            // 
            this.tabPage3D.Controls.Add(this.grpImageMode);
            this.tabPage3D.Controls.Add(this.pictureBox3D);
            this.tabPage3D.Controls.Add(this.btnImage3D);
            this.tabPage3D.Controls.Add(this.buColor3D);
            this.tabPage3D.Controls.Add(this.colorlabel3D);
            this.tabPage3D.Controls.Add(this.label2);
            this.tabPage3D.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPage3D, "tabPage3D");
            this.tabPage3D.Name = "tabPage3D";
            // 
            // grpImageMode
            // 
            // 
            // 
            // 
            this.grpImageMode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grpImageMode.Style.BackColorGradientAngle = 90;
            this.grpImageMode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpImageMode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImageMode.Style.BorderBottomWidth = 1;
            this.grpImageMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpImageMode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImageMode.Style.BorderLeftWidth = 1;
            this.grpImageMode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImageMode.Style.BorderRightWidth = 1;
            this.grpImageMode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImageMode.Style.BorderTopWidth = 1;
            this.grpImageMode.Style.CornerDiameter = 4;
            this.grpImageMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpImageMode.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpImageMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpImageMode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpImageMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpImageMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpImageMode.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpImageMode.Controls.Add(this.rdbNone);
            this.grpImageMode.Controls.Add(this.rdbZoom);
            this.grpImageMode.Controls.Add(this.rdbNormal);
            this.grpImageMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.grpImageMode, "grpImageMode");
            this.grpImageMode.Name = "grpImageMode";
            // 
            // rdbNone
            // 
            this.rdbNone.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbNone.Checked = true;
            this.rdbNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbNone.CheckValue = "Y";
            resources.ApplyResources(this.rdbNone, "rdbNone");
            this.rdbNone.Name = "rdbNone";
            this.rdbNone.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // rdbZoom
            // 
            this.rdbZoom.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbZoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbZoom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbZoom, "rdbZoom");
            this.rdbZoom.Name = "rdbZoom";
            this.rdbZoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // rdbNormal
            // 
            this.rdbNormal.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbNormal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbNormal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbNormal, "rdbNormal");
            this.rdbNormal.Name = "rdbNormal";
            this.rdbNormal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // pictureBox3D
            // 
            this.pictureBox3D.BackColor = System.Drawing.Color.White;
            this.pictureBox3D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox3D, "pictureBox3D");
            this.pictureBox3D.Name = "pictureBox3D";
            this.pictureBox3D.TabStop = false;
            // 
            // btnImage3D
            // 
            resources.ApplyResources(this.btnImage3D, "btnImage3D");
            this.btnImage3D.Name = "btnImage3D";
            this.btnImage3D.Click += new System.EventHandler(this.btnImage3D_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabPage3D_Parts
            // 
            this.tabPage3D_Parts.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3D_Parts.Controls.Add(this.sliderTransparency);
            this.tabPage3D_Parts.Controls.Add(this.pictureBoxTexture);
            this.tabPage3D_Parts.Controls.Add(this.chbIncreaseVisualDetermination);
            this.tabPage3D_Parts.Controls.Add(this.chbSmoothLines);
            this.tabPage3D_Parts.Controls.Add(this.chbAutoColorSolidEdge);
            this.tabPage3D_Parts.Controls.Add(this.btnSolidEdgeColor);
            this.tabPage3D_Parts.Controls.Add(this.colorLabelSolidEdge);
            this.tabPage3D_Parts.Controls.Add(this.label3);
            this.tabPage3D_Parts.Controls.Add(this.label4);
            resources.ApplyResources(this.tabPage3D_Parts, "tabPage3D_Parts");
            this.tabPage3D_Parts.Name = "tabPage3D_Parts";
            // 
            // sliderTransparency
            // 
            this.sliderTransparency.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.sliderTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderTransparency.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
            resources.ApplyResources(this.sliderTransparency, "sliderTransparency");
            this.sliderTransparency.Name = "sliderTransparency";
            this.sliderTransparency.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.sliderTransparency.Value = 0;
            // 
            // pictureBoxTexture
            // 
            this.pictureBoxTexture.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBoxTexture, "pictureBoxTexture");
            this.pictureBoxTexture.Name = "pictureBoxTexture";
            this.pictureBoxTexture.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxTexture, resources.GetString("pictureBoxTexture.ToolTip"));
            this.pictureBoxTexture.Click += new System.EventHandler(this.pictureBoxTexture_Click);
            // 
            // chbIncreaseVisualDetermination
            // 
            this.chbIncreaseVisualDetermination.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbIncreaseVisualDetermination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbIncreaseVisualDetermination, "chbIncreaseVisualDetermination");
            this.chbIncreaseVisualDetermination.Name = "chbIncreaseVisualDetermination";
            this.chbIncreaseVisualDetermination.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbIncreaseVisualDetermination.CheckedChanged += new System.EventHandler(this.chbAutoColorSolidEdge_CheckedChanged);
            // 
            // chbSmoothLines
            // 
            this.chbSmoothLines.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSmoothLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSmoothLines, "chbSmoothLines");
            this.chbSmoothLines.Name = "chbSmoothLines";
            this.chbSmoothLines.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbSmoothLines.CheckedChanged += new System.EventHandler(this.chbAutoColorSolidEdge_CheckedChanged);
            // 
            // chbAutoColorSolidEdge
            // 
            this.chbAutoColorSolidEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbAutoColorSolidEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAutoColorSolidEdge, "chbAutoColorSolidEdge");
            this.chbAutoColorSolidEdge.Name = "chbAutoColorSolidEdge";
            this.chbAutoColorSolidEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbAutoColorSolidEdge.CheckedChanged += new System.EventHandler(this.chbAutoColorSolidEdge_CheckedChanged);
            // 
            // btnSolidEdgeColor
            // 
            resources.ApplyResources(this.btnSolidEdgeColor, "btnSolidEdgeColor");
            this.btnSolidEdgeColor.Name = "btnSolidEdgeColor";
            this.btnSolidEdgeColor.Click += new System.EventHandler(this.btnSolidEdgeColor_Click);
            // 
            // colorLabelSolidEdge
            // 
            this.colorLabelSolidEdge.BackColor = System.Drawing.Color.White;
            this.colorLabelSolidEdge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorLabelSolidEdge, "colorLabelSolidEdge");
            this.colorLabelSolidEdge.Name = "colorLabelSolidEdge";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabPageRoof
            // 
            this.tabPageRoof.Controls.Add(this.buColorHalfTileGrid);
            this.tabPageRoof.Controls.Add(this.labelColorHalfTileGrid);
            this.tabPageRoof.Controls.Add(this.colorlabelHalfTileGrid);
            this.tabPageRoof.Controls.Add(this.colorlabelLineEavesPoint);
            this.tabPageRoof.Controls.Add(this.buColorLineEavesPoint);
            this.tabPageRoof.Controls.Add(this.labelColorLineEavesPoint);
            this.tabPageRoof.Controls.Add(this.colorlabelTileGrid);
            this.tabPageRoof.Controls.Add(this.buColorTileGrid);
            this.tabPageRoof.Controls.Add(this.labelColorTileGrid);
            this.tabPageRoof.Controls.Add(this.colorlabelBattenGrid);
            this.tabPageRoof.Controls.Add(this.buColorBattenGrid);
            this.tabPageRoof.Controls.Add(this.labelColorBattenGrid);
            resources.ApplyResources(this.tabPageRoof, "tabPageRoof");
            this.tabPageRoof.Name = "tabPageRoof";
            // 
            // buColorHalfTileGrid
            // 
            resources.ApplyResources(this.buColorHalfTileGrid, "buColorHalfTileGrid");
            this.buColorHalfTileGrid.Name = "buColorHalfTileGrid";
            this.buColorHalfTileGrid.Click += new System.EventHandler(this.Click_buColorHalfTileGrid);
            // 
            // labelColorHalfTileGrid
            // 
            resources.ApplyResources(this.labelColorHalfTileGrid, "labelColorHalfTileGrid");
            this.labelColorHalfTileGrid.Name = "labelColorHalfTileGrid";
            // 
            // colorlabelHalfTileGrid
            // 
            this.colorlabelHalfTileGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorlabelHalfTileGrid, "colorlabelHalfTileGrid");
            this.colorlabelHalfTileGrid.Name = "colorlabelHalfTileGrid";
            // 
            // colorlabelLineEavesPoint
            // 
            this.colorlabelLineEavesPoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorlabelLineEavesPoint, "colorlabelLineEavesPoint");
            this.colorlabelLineEavesPoint.Name = "colorlabelLineEavesPoint";
            // 
            // buColorLineEavesPoint
            // 
            resources.ApplyResources(this.buColorLineEavesPoint, "buColorLineEavesPoint");
            this.buColorLineEavesPoint.Name = "buColorLineEavesPoint";
            this.buColorLineEavesPoint.Click += new System.EventHandler(this.Click_buColorLineEavesPoint);
            // 
            // labelColorLineEavesPoint
            // 
            resources.ApplyResources(this.labelColorLineEavesPoint, "labelColorLineEavesPoint");
            this.labelColorLineEavesPoint.Name = "labelColorLineEavesPoint";
            // 
            // colorlabelTileGrid
            // 
            this.colorlabelTileGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorlabelTileGrid, "colorlabelTileGrid");
            this.colorlabelTileGrid.Name = "colorlabelTileGrid";
            // 
            // buColorTileGrid
            // 
            resources.ApplyResources(this.buColorTileGrid, "buColorTileGrid");
            this.buColorTileGrid.Name = "buColorTileGrid";
            this.buColorTileGrid.Click += new System.EventHandler(this.Click_buColorTileGrid);
            // 
            // labelColorTileGrid
            // 
            resources.ApplyResources(this.labelColorTileGrid, "labelColorTileGrid");
            this.labelColorTileGrid.Name = "labelColorTileGrid";
            // 
            // colorlabelBattenGrid
            // 
            this.colorlabelBattenGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorlabelBattenGrid, "colorlabelBattenGrid");
            this.colorlabelBattenGrid.Name = "colorlabelBattenGrid";
            // 
            // buColorBattenGrid
            // 
            resources.ApplyResources(this.buColorBattenGrid, "buColorBattenGrid");
            this.buColorBattenGrid.Name = "buColorBattenGrid";
            this.buColorBattenGrid.Click += new System.EventHandler(this.Click_buColorBattenGrid);
            // 
            // labelColorBattenGrid
            // 
            resources.ApplyResources(this.labelColorBattenGrid, "labelColorBattenGrid");
            this.labelColorBattenGrid.Name = "labelColorBattenGrid";
            // 
            // ProgSettingsColorDlg
            // 
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProgSettingsColorDlg";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3D.ResumeLayout(false);
            this.grpImageMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).EndInit();
            this.tabPage3D_Parts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTexture)).EndInit();
            this.tabPageRoof.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the picked colour on OK. On Cancel, or when the dialog throws (the error is
        /// logged via Globals.AddError), it returns the colour passed in, so callers that assign
        /// the result back leave their label unchanged.
        /// </summary>
        private Color GetAnyColor(Color col)
        {
            try
            {
                using (var colordlg = new ColorDialog())
                {
                    colordlg.Color = col;
                    if (colordlg.ShowDialog() == DialogResult.OK)
                        return colordlg.Color;

                    return col;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return col;
            }

        }

		private void buColor3D_Click(object sender, System.EventArgs e)
		{
			colorlabel3D.BackColor = GetAnyColor(colorlabel3D.BackColor);
		}

        private void btnSolidEdgeColor_Click(object sender, System.EventArgs e)
        {
            // The picker starts from the stored solid-edge default rather than the label, and
            // offers eight preset colours.
            var dlg = new ColorDlg(defaultValues.mProgSettingsColorDlg.mColor_SolidEdge, new System.Drawing.Color[] { System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue, System.Drawing.Color.Yellow, System.Drawing.Color.Magenta, System.Drawing.Color.Cyan, System.Drawing.Color.Black, System.Drawing.Color.White});
            dlg.ShowDialog();
            // Whatever TheColor holds after the dialog closes goes to both the label and
            // defaultValues at once, not only when SaveStandard runs.
            colorLabelSolidEdge.BackColor = dlg.TheColor;
            defaultValues.mProgSettingsColorDlg.mColor_SolidEdge = dlg.TheColor;
        }

		private void btnImage3D_Click(object sender, System.EventArgs e)
		{
			using (var fiDlg = new OpenFileDialog())
			{
				fiDlg.ShowHelp = true;
				fiDlg.Filter = @"Bilddateien(*.gif; *.png; *.jpg; *.bmp; *.ico)|*.gif;*.png;*.jpg;*.bmp;*.ico";
				if (fiDlg.ShowDialog() == DialogResult.OK)
				{
					// Image.FromFile keeps the file open while the image lives, so the previous
					// image is disposed before a new one replaces it.
					if (pictureBox3D.Image != null)
						pictureBox3D.Image.Dispose();
					string sFileName = fiDlg.FileName;
					pictureBox3D.Image = System.Drawing.Image.FromFile(sFileName);
					// The mode digit is chosen from the radio buttons, with Zoom as the fallback.
					// For example, picking "pic.png" with Zoom checked stores "2pic.png".
					if (rdbNone.Checked)
					{
						sFileName = sFileName.Insert(0, @"0");
					}
					else if (rdbNormal.Checked)
					{
						sFileName = sFileName.Insert(0, @"1");
					}
					else
					{
						sFileName = sFileName.Insert(0, @"2");
					}

					defaultValues.mProgSettingsColorDlg.mBackgroundImage = sFileName;
				}
			}
		}

        /// <summary>
        /// Only chbAutoColorSolidEdge is read here, so toggling the other two checkboxes that share
        /// this handler just reapplies the same state. Color.Empty on the label marks automatic
        /// edge colouring; SaveStandard stores it and FromStandard tests IsEmpty to restore the
        /// checkbox.
        /// </summary>
        private void chbAutoColorSolidEdge_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chbAutoColorSolidEdge.Checked)
            {
                btnSolidEdgeColor.Enabled = false;
                colorLabelSolidEdge.BackColor = Color.Empty;
            }
            else
            {
                btnSolidEdgeColor.Enabled = true;
                colorLabelSolidEdge.BackColor = defaultValues.mProgSettingsColorDlg.mColor_SolidEdge;
            }
        }

		private void pictureBoxTexture_Click(object sender, System.EventArgs e)
		{
            // The material command gets a null parent and the current texture name. On OK, the
            // name it returns is stored relative to Globals.texturePath, which is prefixed to
            // build the file to load.
            var dlg = new CmdInitSetMaterial((MDIParent)null, true, defaultValues.mProgSettingsColorDlg.mTexturePath, false);
			if (dlg.GetDialogResult == DialogResult.OK)
			{
				if (pictureBoxTexture.Image != null)
					pictureBoxTexture.Image.Dispose();
                defaultValues.mProgSettingsColorDlg.mTexturePath = dlg.msMatNameLang;
				pictureBoxTexture.Image = System.Drawing.Image.FromFile(Globals.texturePath + dlg.msMatNameLang);
			}
		}


		/// <summary>
		/// SaveStandard runs first so defaultValues, including the re-prefixed background mode, is
		/// current before the view reads it. Any exception is logged, and base.EndOK still runs.
		/// </summary>
		protected override bool EndOK()
		{
			try
			{
				SaveStandard();
				var cld3D = mMdiParent.ActiveChild as ChildView3D;
				if (cld3D != null)
				{
                    // In None mode the sprite scene is cleared and the clear colour comes from the
                    // label with alpha 0. RawColorBGRA takes its channels in B, G, R, A order.
                    if (rdbNone.Checked)
                    {
                        cld3D.InitSpriteScene("", 0, 0, false);
                        cld3D.mBackColor = new RawColorBGRA(colorlabel3D.BackColor.B, colorlabel3D.BackColor.G, colorlabel3D.BackColor.R, (byte)0);
                    }
                    else if (pictureBox3D.Image != null)
                        cld3D.InitSpriteScene(defaultValues.mProgSettingsColorDlg.mBackgroundImage.Remove(0,1), pictureBox3D.Image.Width, pictureBox3D.Image.Height, rdbZoom.Checked);

                    // Reloads the device's standard texture; SaveStandard set
                    // D3DSolidDevice.mStandardTexture just before.
                    cld3D.SolidDevice.LoadStandardTexture();

                    // Antialiased lines are enabled only when the checkbox is set and the device's
                    // line caps report Antialias support.
                    cld3D.mDevice.SetRenderState(RenderState.AntialiasedLineEnable, chbSmoothLines.Checked && cld3D.mDevice.Capabilities.LineCaps.HasFlag(SharpDX.Direct3D9.LineCaps.Antialias));

                    cld3D.SetDepthStencilFormat(chbIncreaseVisualDetermination.Checked);

                    cld3D.RefreshAll(false);
				}
			}
			catch (System.Exception ex)
			{
				Globals.AddError(ex);
			}

			return base.EndOK();
		}

		protected override void SaveStandard()
		{
			if (defaultValues != null)
			{
                // The stored 3D colour keeps only RGB and alpha 0. FromStandard restores alpha 255
                // when reading it back.
                int A = 0, R, G, B;
                var col = colorlabel3D.BackColor;
                R = col.R;
                G = col.G;
                B = col.B;
                defaultValues.mProgSettingsColorDlg.mColor_3D = Color.FromArgb(A, R, G, B);


                if (chbAutoColorSolidEdge.Checked)
                    defaultValues.mProgSettingsColorDlg.mColor_SolidEdge = Color.Empty;
                else
                    defaultValues.mProgSettingsColorDlg.mColor_SolidEdge = colorLabelSolidEdge.BackColor;

                // An existing entry is re-prefixed with the current radio digit, so changing only
                // the mode still records it. For example, "2pic.png" with None checked becomes
                // "0pic.png".
                if(defaultValues.mProgSettingsColorDlg.mBackgroundImage != null)
                {
                    string sPath = defaultValues.mProgSettingsColorDlg.mBackgroundImage.Substring(1);
                    if (rdbNone.Checked)
                    {
                        defaultValues.mProgSettingsColorDlg.mBackgroundImage = sPath.Insert(0, "0");
                    }
                    else if (rdbNormal.Checked)
                    {
                        defaultValues.mProgSettingsColorDlg.mBackgroundImage = sPath.Insert(0, "1");
                    }
                    else
                    {
                        defaultValues.mProgSettingsColorDlg.mBackgroundImage = sPath.Insert(0, "2");
                    }
                }

                D3DSolidDevice.mStandardTexture = defaultValues.mProgSettingsColorDlg.mTexturePath;
                // The device gets the slider value scaled by 2.55 and truncated by the short cast.
                // defaultValues keeps the raw slider value, which FromStandard puts back into the
                // slider unscaled.
                D3DSolidDevice.mTransparencyValue = (short)(sliderTransparency.Value * 2.55);

                defaultValues.mProgSettingsColorDlg.mTransparencyValue = (short)sliderTransparency.Value;

                defaultValues.mProgSettingsColorDlg.mSmoothLines = chbSmoothLines.Checked;
                defaultValues.mProgSettingsColorDlg.mIncreaseVisualDetermination = chbIncreaseVisualDetermination.Checked;

                var cBattenGrid = colorlabelBattenGrid.BackColor;
                // Rebuilding through FromArgb copies all four channels, so a named colour is
                // stored as a plain ARGB value.
                defaultValues.mRoofPropertiesDlg.mBattenGridColor = Color.FromArgb(cBattenGrid.A, cBattenGrid.R, cBattenGrid.G, cBattenGrid.B);

                var cTileGrid = colorlabelTileGrid.BackColor;
                defaultValues.mRoofPropertiesDlg.mTileGridColor = Color.FromArgb(cTileGrid.A, cTileGrid.R, cTileGrid.G, cTileGrid.B);

                var cHalfTileGrid = colorlabelHalfTileGrid.BackColor;
                defaultValues.mRoofPropertiesDlg.mHalfTileGridColor = Color.FromArgb(cHalfTileGrid.A, cHalfTileGrid.R, cHalfTileGrid.G, cHalfTileGrid.B);

                var cLineEavesPoint = colorlabelLineEavesPoint.BackColor;
                defaultValues.mRoofPropertiesDlg.mLineEavesPointColor = Color.FromArgb(cLineEavesPoint.A, cLineEavesPoint.R, cLineEavesPoint.G, cLineEavesPoint.B);
			}
		}

		protected override void FromStandard()
		{
			if (defaultValues != null)
			{
                int A = 255, R, G, B; // FromArgb needs an A, otherwise A = 0
                Color col = defaultValues.mProgSettingsColorDlg.mColor_3D;
                R = col.R;
                G = col.G;
                B = col.B;
                var col3D = Color.FromArgb(A, R, G, B);
                colorlabel3D.BackColor = col3D;

                colorLabelSolidEdge.BackColor = defaultValues.mProgSettingsColorDlg.mColor_SolidEdge;
                // Setting Checked can raise the shared CheckedChanged handler, which sets the
                // label and button again to match. The explicit Enabled line covers the case where
                // the value does not change.
                chbAutoColorSolidEdge.Checked = defaultValues.mProgSettingsColorDlg.mColor_SolidEdge.IsEmpty;
                btnSolidEdgeColor.Enabled = !chbAutoColorSolidEdge.Checked;
                // The image is loaded only if its file still exists. The mode digit is read either
                // way, and any digit other than '0' or '1' selects Zoom.
                if (defaultValues.mProgSettingsColorDlg.mBackgroundImage != null)
                {
                    string sPath = defaultValues.mProgSettingsColorDlg.mBackgroundImage.Substring(1);

                    if (File.Exists(sPath))
                    {
                        pictureBox3D.Image = System.Drawing.Image.FromFile(sPath);
                    }
                    sPath = defaultValues.mProgSettingsColorDlg.mBackgroundImage.Substring(0, 1);
                    if (sPath == "0")
                    {
                        rdbNone.Checked = true;
                    }
                    else if (sPath == "1")
                    {
                        rdbNormal.Checked = true;
                    }
                    else
                    {
                        rdbZoom.Checked = true;
                    }
                }
                // The texture name is relative to Globals.texturePath; the preview is loaded only
                // if that combined file exists.
                if(File.Exists(Globals.texturePath + defaultValues.mProgSettingsColorDlg.mTexturePath))
                    pictureBoxTexture.Image = new System.Drawing.Bitmap(Globals.texturePath + defaultValues.mProgSettingsColorDlg.mTexturePath);

                sliderTransparency.Value = (int)defaultValues.mProgSettingsColorDlg.mTransparencyValue;

                chbSmoothLines.Checked = defaultValues.mProgSettingsColorDlg.mSmoothLines;
                chbIncreaseVisualDetermination.Checked = defaultValues.mProgSettingsColorDlg.mIncreaseVisualDetermination;

                // The roof colours are assigned as stored, with their own alpha, unlike the 3D
                // colour above.
                colorlabelBattenGrid.BackColor = defaultValues.mRoofPropertiesDlg.mBattenGridColor;
                colorlabelTileGrid.BackColor = defaultValues.mRoofPropertiesDlg.mTileGridColor;
                colorlabelHalfTileGrid.BackColor = defaultValues.mRoofPropertiesDlg.mHalfTileGridColor;
                colorlabelLineEavesPoint.BackColor = defaultValues.mRoofPropertiesDlg.mLineEavesPointColor;
			}
		}

		/// <summary>
		/// Each roof grid button opens the common picker on its own preview label. Cancelling keeps
		/// the label's current colour.
		/// </summary>
		private void Click_buColorBattenGrid(object sender, System.EventArgs e)
		{
			colorlabelBattenGrid.BackColor = GetAnyColor(colorlabelBattenGrid.BackColor);
		}

		private void Click_buColorTileGrid(object sender, System.EventArgs e)
		{
			colorlabelTileGrid.BackColor = GetAnyColor(colorlabelTileGrid.BackColor);
		}

		private void Click_buColorHalfTileGrid(object sender, System.EventArgs e)
		{
			colorlabelHalfTileGrid.BackColor = GetAnyColor(colorlabelHalfTileGrid.BackColor);
		}

        private void Click_buColorLineEavesPoint(object sender, System.EventArgs e)
        {
            colorlabelLineEavesPoint.BackColor = GetAnyColor(colorlabelLineEavesPoint.BackColor);
        }

		/// <summary>
		/// These getters return the live label colours, that is the current picks, which can differ
		/// from what defaultValues holds if SaveStandard has not run.
		/// </summary>
		public Color backColor3D
		{
			get
			{
				return colorlabel3D.BackColor;
			}
		}

		public Color BattenGridColor
		{
			get
			{
				return colorlabelBattenGrid.BackColor;
			}
		}

		public Color TileGridColor
		{
			get
			{
				return colorlabelTileGrid.BackColor;
			}
        }

		public Color HalfTileGridColor
		{
			get
			{
				return colorlabelHalfTileGrid.BackColor;
			}
        }

        public Color LineEavesPointColor
        {
            get
            {
                return colorlabelLineEavesPoint.BackColor;
            }
        }

    }
}
