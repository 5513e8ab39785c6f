/*
 * Collects the settings for a new storey: name, level, FFB value, base plate size, ground plate,
 * building section name, and optionally a source storey whose walls and foundations are copied.
 * The caller sets mdNiveau and mdFFB before showing the form. Load fills the controls from them
 * and from the project tree. Closing writes mName, mdNiveau and mdFFB back and stores the checkbox
 * states in the project's defaultValues, after which the caller reads the public properties. The
 * source-storey list is rebuilt by InitSourceStoreys whenever the copy checkboxes change, and
 * CheckStoreyValuesToEnable decides whether the storey value panel is editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Model;

using MCppLink;
using DoubleEdit;
using BeaverDll.Common;

namespace Beaver.Forms
{
	public class CreateStoreyDlg : BeaverBaseForm
	{
        //Public variables
        public double                                       mdNiveau;
        /// <summary>
        /// Like mdNiveau, this is an input copied into boxFFB on Load and an output copied back
        /// from it on Closing.
        /// </summary>
        public double                                       mdFFB;
        /// <summary>
        /// Filled from comboBoxNames.Text only when the form closes, so it stays empty until then.
        /// </summary>
        public string  mName = "";
		//End public variables
		
		private DoubleEdit.DoubleBox doubleBoxNiveau;
        
		//...fenstevar
		private System.Windows.Forms.Label labelNiveau;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label lblWidth;
		private DoubleEdit.DoubleBox boxWidth;
		private DoubleEdit.DoubleBox boxThickness;
		private System.Windows.Forms.Label lblThickness;
		private DoubleEdit.DoubleBox boxLength;
		private System.Windows.Forms.Label lblLength;
		private System.Windows.Forms.Label lblBauAb;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.Controls.GroupPanel gpNewStoreyVals;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxNames;
		private DevComponents.Editors.ComboItem comboItem1;
		private DevComponents.Editors.ComboItem comboItem2;
		private DevComponents.Editors.ComboItem comboItem3;
		private DevComponents.Editors.ComboItem comboItem4;
		private DevComponents.Editors.ComboItem comboItem5;
		private DevComponents.Editors.ComboItem comboItem6;
		private DevComponents.Editors.ComboItem comboItem7;
		private DevComponents.DotNetBar.Controls.GroupPanel gbBasePlateDimension;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateBasePlate;
		public DevComponents.DotNetBar.Controls.TextBoxX tBoxBauAb;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbStartRoofAs;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateGroundPlate;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSourceStorey;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbSourceStorey;
		private System.Windows.Forms.Label lblSourceStorey;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbSourceStorey;
		private DevComponents.DotNetBar.Controls.ListViewEx lvBuildsecs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCopyWalls;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCopyBasePlate;
		private DoubleEdit.DoubleBox boxFFB;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.Controls.CheckBoxX chBStoreyAssist;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True while the entered names pass the checks in comboBoxNames_TextChanged;
		/// BeaverBaseForm_KeyDown forwards Return to the base form only while it is true.
		/// </summary>
		private bool mbName = true;

		//...fenstevar
		
		private stringCollection mStoreyNames;
		/// <summary>
		/// Index-aligned with cmbSourceStorey.Items: item i of the combo names mSourceStoreys[i],
		/// and both are rebuilt together in InitSourceStoreys.
		/// </summary>
		private List<StoreyInfo> mSourceStoreys;
		
		/// <summary>
		/// With roofCbVis, both assist checkboxes show, and storey assist is unchecked and disabled
		/// while the roof option is checked. Without it, storey assist appears only if the storey
		/// sound is available, and it is hidden again when newProject is false.
		/// </summary>
		public CreateStoreyDlg(bool roofCbVis, MDIParent parent, bool newProject)
			:base(parent){
			InitializeComponent();
			buttonFromStandardVisible = false;
            buttonStandardVisible = false;
			cbStartRoofAs.Visible = chBStoreyAssist.Visible = roofCbVis;
			cbCreateBasePlate.Checked = parent.project.defaultValues.mCreateBasePlate;
			if(roofCbVis){
				cbStartRoofAs.Checked = parent.project.defaultValues.mStartRoofAs;
				chBStoreyAssist.Enabled = !cbStartRoofAs.Checked;
				if(cbStartRoofAs.Checked){
					chBStoreyAssist.Checked = false;
				}
				else{
					chBStoreyAssist.Checked = parent.project.defaultValues.mStartStoreyAs;
				}
			}
			else{
				if(mMdiParent.mSounder.IsSoundAvailable(SOUND.st_storey_generic)){
					chBStoreyAssist.Visible = true;
					chBStoreyAssist.Checked = parent.project.defaultValues.mStartStoreyAs;
				}
				else{
					chBStoreyAssist.Checked = false;
				}
				
				if(!newProject){
					chBStoreyAssist.Visible = false;
					gpNewStoreyVals.Enabled = true;
				}
			}
		}
		
		/// <summary>
		/// HideSourceStorey(true) hides the section name and disables gpNewStoreyVals, and the next
		/// line re-shows the name per visibleBauName.
		/// </summary>
		public CreateStoreyDlg(MDIParent parent, bool visibleBauName)
			:base(parent){
			InitializeComponent();
			
			HideSourceStorey(true);
			// Set after HideSourceStorey, which hides the section name.
			lblBauAb.Visible = tBoxBauAb.Visible = visibleBauName;
			buttonFromStandardVisible = buttonStandardVisible = false;

			cbStartRoofAs.Visible = false;
			chBStoreyAssist.Visible = false;
		}
		
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Keys other than Return, and Return while a name is invalid, are not passed to the base
		/// handler.
		/// </summary>
		protected override void BeaverBaseForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			if(mbName && e.KeyCode == System.Windows.Forms.Keys.Return){
				base.BeaverBaseForm_KeyDown(sender, e);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateStoreyDlg));
			this.doubleBoxNiveau = new DoubleEdit.DoubleBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelNiveau = new System.Windows.Forms.Label();
			this.boxThickness = new DoubleEdit.DoubleBox();
			this.boxLength = new DoubleEdit.DoubleBox();
			this.boxWidth = new DoubleEdit.DoubleBox();
			this.lblThickness = new System.Windows.Forms.Label();
			this.lblLength = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblBauAb = new System.Windows.Forms.Label();
			this.gpNewStoreyVals = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.boxFFB = new DoubleEdit.DoubleBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxNames = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.comboItem3 = new DevComponents.Editors.ComboItem();
			this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.cbCreateBasePlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tBoxBauAb = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.gbBasePlateDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbStartRoofAs = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbCreateGroundPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpSourceStorey = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbCopyWalls = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbCopyBasePlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lvBuildsecs = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmbSourceStorey = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lblSourceStorey = new System.Windows.Forms.Label();
			this.chbSourceStorey = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chBStoreyAssist = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpNewStoreyVals.SuspendLayout();
			this.gbBasePlateDimension.SuspendLayout();
			this.gpSourceStorey.SuspendLayout();
			this.SuspendLayout();
			// 
			// doubleBoxNiveau
			// 
			this.doubleBoxNiveau.CreateMeasureText = true;
			this.doubleBoxNiveau.decimalPlaces = 0;
			this.doubleBoxNiveau.dValue = 0D;
			resources.ApplyResources(this.doubleBoxNiveau, "doubleBoxNiveau");
			this.doubleBoxNiveau.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.doubleBoxNiveau.Name = "doubleBoxNiveau";
			this.doubleBoxNiveau.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doubleBox_KeyDown);
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// labelNiveau
			// 
			this.labelNiveau.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelNiveau, "labelNiveau");
			this.labelNiveau.Name = "labelNiveau";
			// 
			// boxThickness
			// 
			this.boxThickness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.boxThickness.CreateMeasureText = true;
			this.boxThickness.decimalPlaces = 0;
			this.boxThickness.dValue = 0D;
			resources.ApplyResources(this.boxThickness, "boxThickness");
			this.boxThickness.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.boxThickness.Name = "boxThickness";
			this.boxThickness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doubleBox_KeyDown);
			// 
			// boxLength
			// 
			this.boxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.boxLength.CreateMeasureText = true;
			this.boxLength.decimalPlaces = 0;
			this.boxLength.dValue = 0D;
			resources.ApplyResources(this.boxLength, "boxLength");
			this.boxLength.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.boxLength.Name = "boxLength";
			this.boxLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doubleBox_KeyDown);
			// 
			// boxWidth
			// 
			this.boxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.boxWidth.CreateMeasureText = true;
			this.boxWidth.decimalPlaces = 0;
			this.boxWidth.dValue = 0D;
			resources.ApplyResources(this.boxWidth, "boxWidth");
			this.boxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.boxWidth.Name = "boxWidth";
			this.boxWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doubleBox_KeyDown);
			// 
			// lblThickness
			// 
			this.lblThickness.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblThickness, "lblThickness");
			this.lblThickness.Name = "lblThickness";
			// 
			// lblLength
			// 
			this.lblLength.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblLength, "lblLength");
			this.lblLength.Name = "lblLength";
			// 
			// lblWidth
			// 
			this.lblWidth.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.lblWidth.Name = "lblWidth";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Name = "label1";
			// 
			// lblBauAb
			// 
			resources.ApplyResources(this.lblBauAb, "lblBauAb");
			this.lblBauAb.Name = "lblBauAb";
			// 
			// gpNewStoreyVals
			// 
			this.gpNewStoreyVals.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpNewStoreyVals.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpNewStoreyVals.Controls.Add(this.boxFFB);
			this.gpNewStoreyVals.Controls.Add(this.label2);
			this.gpNewStoreyVals.Controls.Add(this.label1);
			this.gpNewStoreyVals.Controls.Add(this.comboBoxNames);
			this.gpNewStoreyVals.Controls.Add(this.labelName);
			this.gpNewStoreyVals.Controls.Add(this.doubleBoxNiveau);
			this.gpNewStoreyVals.Controls.Add(this.labelNiveau);
			resources.ApplyResources(this.gpNewStoreyVals, "gpNewStoreyVals");
			this.gpNewStoreyVals.Name = "gpNewStoreyVals";
			// 
			// 
			// 
			this.gpNewStoreyVals.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpNewStoreyVals.Style.BackColorGradientAngle = 90;
			this.gpNewStoreyVals.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpNewStoreyVals.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpNewStoreyVals.Style.BorderBottomWidth = 1;
			this.gpNewStoreyVals.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpNewStoreyVals.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpNewStoreyVals.Style.BorderLeftWidth = 1;
			this.gpNewStoreyVals.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpNewStoreyVals.Style.BorderRightWidth = 1;
			this.gpNewStoreyVals.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpNewStoreyVals.Style.BorderTopWidth = 1;
			this.gpNewStoreyVals.Style.CornerDiameter = 4;
			this.gpNewStoreyVals.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpNewStoreyVals.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpNewStoreyVals.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpNewStoreyVals.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpNewStoreyVals.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// boxFFB
			// 
			this.boxFFB.CreateMeasureText = true;
			this.boxFFB.decimalPlaces = 0;
			this.boxFFB.dValue = 0D;
			resources.ApplyResources(this.boxFFB, "boxFFB");
			this.boxFFB.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.boxFFB.Name = "boxFFB";
			this.boxFFB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doubleBox_KeyDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// comboBoxNames
			// 
			this.comboBoxNames.DisplayMember = "Text";
			this.comboBoxNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxNames.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxNames, "comboBoxNames");
			this.comboBoxNames.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7});
			this.comboBoxNames.Name = "comboBoxNames";
			this.comboBoxNames.TextChanged += new System.EventHandler(this.comboBoxNames_TextChanged);
			// 
			// comboItem1
			// 
			resources.ApplyResources(this.comboItem1, "comboItem1");
			// 
			// comboItem2
			// 
			resources.ApplyResources(this.comboItem2, "comboItem2");
			// 
			// comboItem3
			// 
			resources.ApplyResources(this.comboItem3, "comboItem3");
			// 
			// comboItem4
			// 
			resources.ApplyResources(this.comboItem4, "comboItem4");
			// 
			// comboItem5
			// 
			resources.ApplyResources(this.comboItem5, "comboItem5");
			// 
			// comboItem6
			// 
			resources.ApplyResources(this.comboItem6, "comboItem6");
			// 
			// comboItem7
			// 
			resources.ApplyResources(this.comboItem7, "comboItem7");
			// 
			// cbCreateBasePlate
			// 
			// 
			// 
			// 
			this.cbCreateBasePlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCreateBasePlate, "cbCreateBasePlate");
			this.cbCreateBasePlate.Name = "cbCreateBasePlate";
			this.cbCreateBasePlate.TabStop = false;
			this.cbCreateBasePlate.CheckedChanged += new System.EventHandler(this.cbCreateBasePlate_CheckedChanged);
			// 
			// tBoxBauAb
			// 
			// 
			// 
			// 
			this.tBoxBauAb.Border.Class = "TextBoxBorder";
			this.tBoxBauAb.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.tBoxBauAb, "tBoxBauAb");
			this.tBoxBauAb.Name = "tBoxBauAb";
			this.tBoxBauAb.TextChanged += new System.EventHandler(this.comboBoxNames_TextChanged);
			this.tBoxBauAb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doubleBox_KeyDown);
			// 
			// gbBasePlateDimension
			// 
			this.gbBasePlateDimension.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbBasePlateDimension.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gbBasePlateDimension.Controls.Add(this.boxThickness);
			this.gbBasePlateDimension.Controls.Add(this.lblLength);
			this.gbBasePlateDimension.Controls.Add(this.boxLength);
			this.gbBasePlateDimension.Controls.Add(this.lblWidth);
			this.gbBasePlateDimension.Controls.Add(this.boxWidth);
			this.gbBasePlateDimension.Controls.Add(this.lblThickness);
			resources.ApplyResources(this.gbBasePlateDimension, "gbBasePlateDimension");
			this.gbBasePlateDimension.Name = "gbBasePlateDimension";
			// 
			// 
			// 
			this.gbBasePlateDimension.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbBasePlateDimension.Style.BackColorGradientAngle = 90;
			this.gbBasePlateDimension.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbBasePlateDimension.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbBasePlateDimension.Style.BorderBottomWidth = 1;
			this.gbBasePlateDimension.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbBasePlateDimension.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbBasePlateDimension.Style.BorderLeftWidth = 1;
			this.gbBasePlateDimension.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbBasePlateDimension.Style.BorderRightWidth = 1;
			this.gbBasePlateDimension.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbBasePlateDimension.Style.BorderTopWidth = 1;
			this.gbBasePlateDimension.Style.CornerDiameter = 4;
			this.gbBasePlateDimension.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbBasePlateDimension.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gbBasePlateDimension.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gbBasePlateDimension.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gbBasePlateDimension.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbStartRoofAs
			// 
			// 
			// 
			// 
			this.cbStartRoofAs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbStartRoofAs.Checked = true;
			this.cbStartRoofAs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbStartRoofAs.CheckValue = "Y";
			resources.ApplyResources(this.cbStartRoofAs, "cbStartRoofAs");
			this.cbStartRoofAs.Name = "cbStartRoofAs";
			this.cbStartRoofAs.TabStop = false;
			this.cbStartRoofAs.CheckedChanged += new System.EventHandler(this.cbStartRoofAs_CheckedChanged);
			// 
			// chbCreateGroundPlate
			// 
			// 
			// 
			// 
			this.chbCreateGroundPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateGroundPlate, "chbCreateGroundPlate");
			this.chbCreateGroundPlate.Name = "chbCreateGroundPlate";
			this.chbCreateGroundPlate.TabStop = false;
			// 
			// gpSourceStorey
			// 
			this.gpSourceStorey.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpSourceStorey.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpSourceStorey.Controls.Add(this.chbCopyWalls);
			this.gpSourceStorey.Controls.Add(this.chbCopyBasePlate);
			this.gpSourceStorey.Controls.Add(this.lvBuildsecs);
			this.gpSourceStorey.Controls.Add(this.cmbSourceStorey);
			this.gpSourceStorey.Controls.Add(this.lblSourceStorey);
			resources.ApplyResources(this.gpSourceStorey, "gpSourceStorey");
			this.gpSourceStorey.Name = "gpSourceStorey";
			// 
			// 
			// 
			this.gpSourceStorey.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpSourceStorey.Style.BackColorGradientAngle = 90;
			this.gpSourceStorey.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpSourceStorey.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSourceStorey.Style.BorderBottomWidth = 1;
			this.gpSourceStorey.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpSourceStorey.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSourceStorey.Style.BorderLeftWidth = 1;
			this.gpSourceStorey.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSourceStorey.Style.BorderRightWidth = 1;
			this.gpSourceStorey.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSourceStorey.Style.BorderTopWidth = 1;
			this.gpSourceStorey.Style.CornerDiameter = 4;
			this.gpSourceStorey.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpSourceStorey.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpSourceStorey.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpSourceStorey.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSourceStorey.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chbCopyWalls
			// 
			this.chbCopyWalls.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCopyWalls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCopyWalls.Checked = true;
			this.chbCopyWalls.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbCopyWalls.CheckValue = "Y";
			resources.ApplyResources(this.chbCopyWalls, "chbCopyWalls");
			this.chbCopyWalls.Name = "chbCopyWalls";
			this.chbCopyWalls.TabStop = false;
			this.chbCopyWalls.CheckedChanged += new System.EventHandler(this.chbCopy_CheckedChanged);
			// 
			// chbCopyBasePlate
			// 
			this.chbCopyBasePlate.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCopyBasePlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCopyBasePlate.Checked = true;
			this.chbCopyBasePlate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbCopyBasePlate.CheckValue = "Y";
			resources.ApplyResources(this.chbCopyBasePlate, "chbCopyBasePlate");
			this.chbCopyBasePlate.Name = "chbCopyBasePlate";
			this.chbCopyBasePlate.TabStop = false;
			this.chbCopyBasePlate.CheckedChanged += new System.EventHandler(this.chbCopy_CheckedChanged);
			// 
			// lvBuildsecs
			// 
			// 
			// 
			// 
			this.lvBuildsecs.Border.Class = "ListViewBorder";
			this.lvBuildsecs.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvBuildsecs.CheckBoxes = true;
			this.lvBuildsecs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvBuildsecs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvBuildsecs.HideSelection = false;
			resources.ApplyResources(this.lvBuildsecs, "lvBuildsecs");
			this.lvBuildsecs.MultiSelect = false;
			this.lvBuildsecs.Name = "lvBuildsecs";
			this.lvBuildsecs.ShowGroups = false;
			this.lvBuildsecs.UseCompatibleStateImageBehavior = false;
			this.lvBuildsecs.View = System.Windows.Forms.View.Details;
			this.lvBuildsecs.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvBuildsecs_ItemChecked);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// cmbSourceStorey
			// 
			this.cmbSourceStorey.DisplayMember = "Text";
			this.cmbSourceStorey.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbSourceStorey.FormattingEnabled = true;
			resources.ApplyResources(this.cmbSourceStorey, "cmbSourceStorey");
			this.cmbSourceStorey.Name = "cmbSourceStorey";
			this.cmbSourceStorey.SelectedIndexChanged += new System.EventHandler(this.cmbSourceStorey_SelectedIndexChanged);
			// 
			// lblSourceStorey
			// 
			this.lblSourceStorey.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblSourceStorey, "lblSourceStorey");
			this.lblSourceStorey.Name = "lblSourceStorey";
			// 
			// chbSourceStorey
			// 
			this.chbSourceStorey.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbSourceStorey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbSourceStorey, "chbSourceStorey");
			this.chbSourceStorey.Name = "chbSourceStorey";
			this.chbSourceStorey.TabStop = false;
			this.chbSourceStorey.CheckedChanged += new System.EventHandler(this.chbSourceStorey_CheckedChanged);
			// 
			// chBStoreyAssist
			// 
			// 
			// 
			// 
			this.chBStoreyAssist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chBStoreyAssist, "chBStoreyAssist");
			this.chBStoreyAssist.Name = "chBStoreyAssist";
			this.chBStoreyAssist.TabStop = false;
			this.chBStoreyAssist.CheckedChanged += new System.EventHandler(this.chBStoreyAssist_CheckedChanged);
			// 
			// CreateStoreyDlg
			// 
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chBStoreyAssist);
			this.Controls.Add(this.chbSourceStorey);
			this.Controls.Add(this.gpSourceStorey);
			this.Controls.Add(this.cbStartRoofAs);
			this.Controls.Add(this.gbBasePlateDimension);
			this.Controls.Add(this.tBoxBauAb);
			this.Controls.Add(this.chbCreateGroundPlate);
			this.Controls.Add(this.cbCreateBasePlate);
			this.Controls.Add(this.gpNewStoreyVals);
			this.Controls.Add(this.lblBauAb);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = false;
			this.Name = "CreateStoreyDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CreateStoreyDlg_Closing);
			this.Load += new System.EventHandler(this.CreateStoreyDlg_Load);
			this.Controls.SetChildIndex(this.lblBauAb, 0);
			this.Controls.SetChildIndex(this.gpNewStoreyVals, 0);
			this.Controls.SetChildIndex(this.cbCreateBasePlate, 0);
			this.Controls.SetChildIndex(this.chbCreateGroundPlate, 0);
			this.Controls.SetChildIndex(this.tBoxBauAb, 0);
			this.Controls.SetChildIndex(this.gbBasePlateDimension, 0);
			this.Controls.SetChildIndex(this.cbStartRoofAs, 0);
			this.Controls.SetChildIndex(this.gpSourceStorey, 0);
			this.Controls.SetChildIndex(this.chbSourceStorey, 0);
			this.Controls.SetChildIndex(this.chBStoreyAssist, 0);
			this.gpNewStoreyVals.ResumeLayout(false);
			this.gpNewStoreyVals.PerformLayout();
			this.gbBasePlateDimension.ResumeLayout(false);
			this.gbBasePlateDimension.PerformLayout();
			this.gpSourceStorey.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private methods
		/// <summary>
		/// Runs after either constructor. Any base plate values set through the properties before
		/// showing are overwritten here with 400, 300 and 20.
		/// </summary>
		private void CreateStoreyDlg_Load(object sender, System.EventArgs e){
		    if(mMdiParent != null){
				mStoreyNames = Common.TreeCNC.getStoreyNames(mMdiParent.NcTree);
			}
			// No existing storeys means there is nothing to copy, so the source section is hidden
			// in its new-project form.
			if(mStoreyNames == null || mStoreyNames.Count < 1){
				HideSourceStorey(true);
			}
			else{
				InitSourceStoreys();
				// Storeys exist, but none has a building section with the element types checked
				// for copying, so the source controls are hidden without touching the name field.
				if(mSourceStoreys.Count < 1){
					HideSourceStorey(false);
				}
				else{
					// The selection-changed handler is attached again by InitSourceStoreys, so
					// this fills lvBuildsecs for the first storey.
					cmbSourceStorey.SelectedIndex = 0;
				}
			}
			if(!chbSourceStorey.Checked){
				gpSourceStorey.Enabled = false;
			}
			
			boxLength.dValue = 400;
			boxWidth.dValue = 300;
			boxThickness.dValue = 20;
			// Changing the selection raises TextChanged, which runs the name validation once with
			// the default name.
			comboBoxNames.SelectedIndex = 0;
			
			
		    doubleBoxNiveau.dValue = mdNiveau;		    
		    boxFFB.dValue	= mdFFB;

		    if(mMdiParent != null){
				// Setting the text also runs comboBoxNames_TextChanged, because tBoxBauAb shares
				// that handler.
				tBoxBauAb.Text = mMdiParent.project.GetUnusedBuildSecName(mMdiParent.project.CurrentBuildSectionID);
			}
			
			if(cbCreateBasePlate.Checked){
				gbBasePlateDimension.Enabled = true;
			}
			else{
				gbBasePlateDimension.Enabled = false;
			}
			
			chbCreateGroundPlate.Checked = mMdiParent.mProject.defaultValues.mCreateGroundPlate;
			
			// The FFB input is disabled only when neither the roof sound nor the storey sound is
			// available.
			if(!mMdiParent.mSounder.IsSoundAvailable(SOUND.st_roof_generic) &&
				!mMdiParent.mSounder.IsSoundAvailable(SOUND.st_storey_generic)){
				this.label2.Enabled = false;
				this.boxFFB.Enabled = false;
			}

			// Recomputes gpNewStoreyVals.Enabled last, replacing the values set by the
			// constructors and HideSourceStorey.
			CheckStoreyValuesToEnable();
		}
		
		/// <summary>
		/// Runs however the form closes, so the values and defaults are written back even on
		/// cancel.
		/// </summary>
		private void CreateStoreyDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e){
			mName = comboBoxNames.Text;
			mdNiveau = doubleBoxNiveau.dValue;
			mdFFB = boxFFB.dValue;

			//defaultValues
			mMdiParent.project.defaultValues.mStartRoofAs = cbStartRoofAs.Checked;
			mMdiParent.project.defaultValues.mCreateBasePlate = cbCreateBasePlate.Checked;
			mMdiParent.mProject.defaultValues.mCreateGroundPlate = chbCreateGroundPlate.Checked;
			mMdiParent.project.defaultValues.mStartStoreyAs = chBStoreyAssist.Checked;
		}

		private void cbCreateBasePlate_CheckedChanged(object sender, System.EventArgs e){
            // Goes through the property so the dimension group follows the checkbox.
            CreateBasePlate = cbCreateBasePlate.Checked;
		}
		
		/// <summary>
		/// Accept stays enabled only if the name is non-empty, matches no existing storey name
		/// (case-sensitive), and the section name is non-empty. Example: with names {"A","B"} and
		/// text "B", the first pass enables accept, the second matches and disables it, then
		/// returns. If mStoreyNames is null, nothing is checked.
		/// </summary>
		private void comboBoxNames_TextChanged(object sender, System.EventArgs e){
		    try{
				if(mStoreyNames == null){
					return;
				}
				
				if(comboBoxNames.Text == string.Empty){
				    label1.Text = "";
	                buttonAcceptEnable = false;
	                mbName = false;
					return;
				}
				
				foreach(string name in mStoreyNames)
					if(string.Compare(comboBoxNames.Text, name) == 0){
					    label1.Text = mMdiParent.StrMan.FindStringByKey("Name-Exists");
						buttonAcceptEnable = false;
						mbName = false;
					    return;
					}
					else{
					    label1.Text = "";
						buttonAcceptEnable = true;
						mbName = true;
	                }
				// Reached only when no existing name matched; an empty section name still blocks
				// accepting.
				if(tBoxBauAb.Text == string.Empty){
					buttonAcceptEnable = false;
					mbName = false;
				}
				else{
					buttonAcceptEnable = true;
					mbName = true;
				}
			}
			catch(Exception ex){
			    Globals.AddError(ex.Message);
			}
		}
        
        #endregion
        
        #region Public methods
        /// <summary>
        /// The setter also enables or disables the dimension inputs to match.
        /// </summary>
        public bool CreateBasePlate{
        	set{
        		cbCreateBasePlate.Checked = value;
				gbBasePlateDimension.Enabled = cbCreateBasePlate.Checked;
			}
			get{
				return cbCreateBasePlate.Checked;
			}
        }
        
        /// <summary>
        /// The getter reports visibility, not the checked state; the setter ties both together, so
        /// hiding the box also unchecks it.
        /// </summary>
        public bool CreateGroundPlateEnabled{
			get{
				return chbCreateGroundPlate.Visible;
			}
			set{
				chbCreateGroundPlate.Checked = value;
				chbCreateGroundPlate.Visible = value;
			}
		}
		
        /// <summary>
        /// Yields 0 when the box reports its value as invalid; the two sibling properties below
        /// behave the same way.
        /// </summary>
        public double BasePlateThickness{
        	set{
        		boxThickness.dValue = value;
			}
			get{
				if(boxThickness.bValueOK){
					return boxThickness.dValue;
				}
				return 0;
			}
        }
        
        public double BasePlateLength{
            set{
        		boxLength.dValue = value;
			}
			get{
				if(boxLength.bValueOK){
					return boxLength.dValue;
				}
				return 0;
			}
        }
        
        public string BuildingSectionName{
            get{
				return tBoxBauAb.Text;
			}
        }
        
        public double BasePlateWidth{
            set{
        		boxWidth.dValue = value;
			}
			get{
				if(boxWidth.bValueOK){
					return boxWidth.dValue;
				}
				return 0;
			}
        }
        
        public bool IsStartRoofAsChecked{
        	get{
        		return cbStartRoofAs.Checked;
        	}
        }

		/// <summary>
		/// Reports false while the box is disabled, such as when roof assist is checked, even if it
		/// still shows a tick.
		/// </summary>
		public bool IsStartStoreyAsChecked{
			get{
				if(!chBStoreyAssist.Enabled){
					return false;
				}
				return chBStoreyAssist.Checked;
			}
		}
        
        public bool CreateGroundPlate{
            get{
                return chbCreateGroundPlate.Checked;
            }
        }
        
		/// <summary>
		/// NODE_SetAsCurrent moves the tree's current node to each section so NODE_GetName can read
		/// its name. This leaves the current node changed afterwards.
		/// </summary>
		private void cmbSourceStorey_SelectedIndexChanged(object sender, System.EventArgs e){
			try{
				StoreyInfo storey = mSourceStoreys[cmbSourceStorey.SelectedIndex];

				lvBuildsecs.Items.Clear();
                for(int i = 0; i < storey.BuildCol.Count; i++){
                	BuildInfo build = storey.BuildCol[i];
                	this.ProjectTree().NODE_SetAsCurrent(build.BuildID);
					
					ListViewItem item = new ListViewItem(this.ProjectTree().NODE_GetName());
					// Adding a checked item raises ItemChecked, which copies every item's state
					// back into its BuildInfo.
					item.Checked = build.BuildVis;
					item.Tag = build;
					lvBuildsecs.Items.Add(item);
				}
			}
			catch(Exception ex){
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Copies each item's check state into the BuildInfo in its Tag, and stops at the first
		/// item without one.
		/// </summary>
		private void lvBuildsecs_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e){
			DevComponents.DotNetBar.Controls.ListViewEx lv = sender as DevComponents.DotNetBar.Controls.ListViewEx;
			if(lv == null){
				return;
			}
			
			foreach(ListViewItem item in lv.Items){
				BuildInfo build = item.Tag as BuildInfo;
				if(build == null){
					return;
				}
				build.BuildVis = item.Checked;
			}
		}
		
		/// <summary>
		/// Copying from a source storey and entering a new base plate or section name are mutually
		/// exclusive.
		/// </summary>
		private void chbSourceStorey_CheckedChanged(object sender, System.EventArgs e){
			this.gpSourceStorey.Enabled = chbSourceStorey.Checked;
			this.cbCreateBasePlate.Enabled = this.gbBasePlateDimension.Enabled = this.tBoxBauAb.Enabled = !this.chbSourceStorey.Checked;
		}
		
		/// <summary>
		/// Keeps at least one copy checkbox ticked: unchecking the last one re-checks the other.
		/// That raises this handler again, which then rebuilds the list.
		/// </summary>
		private void chbCopy_CheckedChanged(object sender, System.EventArgs e){
			try{
				if(!chbCopyWalls.Checked && !chbCopyBasePlate.Checked){
					if((sender as DevComponents.DotNetBar.Controls.CheckBoxX).Name == chbCopyWalls.Name){
						chbCopyBasePlate.Checked = true;
					}
					else{
						chbCopyWalls.Checked = true;
					}
					return;
				}
				

				// Read before InitSourceStoreys clears the list, so the same storey can be
				// reselected by StoreyID afterwards; it is null when copying is off.
				KeyValue<StoreyInfo, longArrayW> source = this.SourceStorey;
				StoreyInfo selStorey = source != null ? source.mKey : null;

				lvBuildsecs.Items.Clear();
				InitSourceStoreys();
				if(mSourceStoreys.Count < 1){
					return;
				}

				if(selStorey != null){
					for(int i = 0; i < mSourceStoreys.Count; i++){
						if(selStorey.StoreyID == mSourceStoreys[i].StoreyID){
							cmbSourceStorey.SelectedIndex = i;
							return;
						}
					}
				}
				// The previous storey no longer qualifies, or none was chosen, so the first one is
				// selected.
				cmbSourceStorey.SelectedIndex = 0;
			}
			catch(Exception ex){
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// The flag also disables the storey values and hides the section name; the width is always
		/// set to 317.
		/// </summary>
		private void HideSourceStorey(bool newProject){
			chbSourceStorey.Visible = false;
			gpSourceStorey.Visible = false;
			
			if(newProject){
				this.gpNewStoreyVals.Enabled = false;
				this.lblBauAb.Visible = false;
				this.tBoxBauAb.Visible = false;
			}
			this.Size = new System.Drawing.Size(317, this.Size.Height);
		}
		
		private void InitSourceStoreys(){
			try{
				// Detached so clearing and refilling the combo cannot run the selection handler
				// against a half-built mSourceStoreys; the finally block reattaches it even on
				// error.
				cmbSourceStorey.SelectedIndexChanged -= new EventHandler(cmbSourceStorey_SelectedIndexChanged);
				cmbSourceStorey.Items.Clear();
				cmbSourceStorey.Text = "";
				mSourceStoreys = new List<StoreyInfo>();
				longArrayW all_storeys = this.ProjectTree().BOUGH_GetTreeIDArray(0, TreeElemID.storey, TreeElemID.storey);

				for (int i = 0; i < all_storeys.Count; i++) {
					int storey_id = all_storeys.ItemVal(i);
					List<int> relevant_build_secs = GetRelevantBuildSections(storey_id);

					// Storeys with no matching sections are left out of both the list and the
					// combo, which keeps their indexes in step.
					if(relevant_build_secs != null && relevant_build_secs.Count > 0){
						StoreyInfo storey_info = new StoreyInfo(storey_id, false);
						foreach (int build_id in relevant_build_secs) {
							storey_info.BuildCol.AddInfo(new BuildInfo(build_id, true));
						}
						mSourceStoreys.Add(storey_info);

						this.ProjectTree().NODE_SetAsCurrent(storey_id);
						cmbSourceStorey.Items.Add(this.ProjectTree().NODE_GetName());
					}
				}
			}
			catch(Exception ex){
				Globals.AddError(ex);
			}
			finally{
				cmbSourceStorey.SelectedIndexChanged += new EventHandler(cmbSourceStorey_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Returns the IDs of the building sections under storeyId that contain at least one
		/// element of the checked copy types. It returns null when no type is checked or an
		/// exception occurs.
		/// </summary>
		private List<int> GetRelevantBuildSections(int storeyId){
			try {
				List<int> build_secs = new List<int>();
				longArrayW all_builds = this.ProjectTree().BOUGH_GetTreeIDArray(storeyId, TreeElemID.buildsection, TreeElemID.buildsection);
				
				longArrayW elemsToCheck = new longArrayW();
				if(chbCopyWalls.Checked){
					elemsToCheck.Add(TreeElemID.prPhysWall);
				}
				if(chbCopyBasePlate.Checked){
					elemsToCheck.Add(TreeElemID.foundation);
				}
				
				if(elemsToCheck.Count == 0){
					return null;
				}

				for (int i = 0; i < all_builds.Count; i++) {
					int build_id = all_builds.ItemVal(i);
					longArrayW search_result = this.ProjectTree().BOUGH_GetTreeIDArray(build_id, elemsToCheck);
					if (search_result != null && search_result.Count > 0) {
						build_secs.Add(build_id);
					}
				}

				return build_secs;
			}
			catch(Exception ex){
				Globals.AddError(ex);
			}
			return null;
		}
		
		/// <summary>
		/// Pairs the selected StoreyInfo with the element types to copy. It returns null when
		/// copying is off, the list is empty or the selection is out of range.
		/// </summary>
		public KeyValue<StoreyInfo, longArrayW> SourceStorey{
			get{
				if(!chbSourceStorey.Checked){
					return null;
				}
				if(mSourceStoreys == null || mSourceStoreys.Count == 0){
					return null;
				}
				if(this.cmbSourceStorey.SelectedIndex < 0 || this.cmbSourceStorey.SelectedIndex >= mSourceStoreys.Count){
					return null;
				}
				
				longArrayW elemsToCopy = new longArrayW();
				if(chbCopyWalls.Checked){
					elemsToCopy.Add(TreeElemID.prPhysWall);
				}
				if(chbCopyBasePlate.Checked){
					elemsToCopy.Add(TreeElemID.foundation);
				}

				return new KeyValue<StoreyInfo, longArrayW>(mSourceStoreys[cmbSourceStorey.SelectedIndex], elemsToCopy);
			}
		}
		
		/// <summary>
		/// Return in any number box or the section name box calls buttonOkClick directly.
		/// </summary>
		private void doubleBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			if(e.KeyCode == Keys.Return){
				buttonOkClick();
			}
		}

		/// <summary>
		/// Roof assist and storey assist exclude each other; the panel state is then recomputed.
		/// </summary>
		private void cbStartRoofAs_CheckedChanged(object sender, EventArgs e){
			if(this.cbStartRoofAs.Checked){
				this.chBStoreyAssist.Enabled = false;
			}
			else{
				this.chBStoreyAssist.Enabled = true;
			}
			CheckStoreyValuesToEnable();
		}

		private void chBStoreyAssist_CheckedChanged(object sender, EventArgs e){
			CheckStoreyValuesToEnable();
		}
		
		/// <summary>
		/// Enables or disables the StoreyValues.
		/// </summary>
		private void CheckStoreyValuesToEnable(){
			// The Visible checks matter because cbStartRoofAs is checked by default in the
			// designer and stays checked when the second constructor hides it. Without them, the
			// panel would stay disabled.
			if(this.cbStartRoofAs.Checked && this.cbStartRoofAs.Visible){
				this.gpNewStoreyVals.Enabled = false;
				return;
			}
			if(this.chBStoreyAssist.Checked && this.chBStoreyAssist.Visible && this.chBStoreyAssist.Enabled){
				this.gpNewStoreyVals.Enabled = false;
				return;
			}
			this.gpNewStoreyVals.Enabled = true;
		}
		#endregion
	}
}
