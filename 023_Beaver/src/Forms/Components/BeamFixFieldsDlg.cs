/*
 * A dialog for editing a field of beams between a start and an end position, with optional fixed
 * beams at either end and a choice of start, middle or end placement. The constructors put a clone
 * of the parameter into mParam. On Load, the numeric boxes are registered on the sketch and
 * InitControls copies mParam into the controls; after that, mbFirstLoad is cleared. Each edit
 * writes its value back to mParam and calls ShowBeams from the base dialog. The count box is then
 * refreshed from mParam.mCntBeams.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;
using Beaver.Common.Roof;
using Beaver.Commands.Components;
using Beaver.Forms.Defaults;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DoubleEdit;
using beaverSketch;

namespace Beaver.Forms.Components
{
	/// <summary>
	/// Works on the inherited mParam, mDigits, ShowBeams and InitControls; fixPara is the same
	/// object seen as RafterFixFieldsParam.
	/// </summary>
	public class BeamFixFieldsDlg : BeamFieldsBaseDlg
	{
		private Label labelFsE;
		private DoubleBox doubleBoxFsE;
		private DoubleBox doubleBoxFsS;
		private Label labelFsS;
		private Label labelFieldbroad;
		private DoubleBox doubleBoxFieldbroad;
		private DoubleBox doubleBoxToTheSparre;
		private Label labelToTheSparre;
		private Label labelOhMeasure;
		private DoubleBox doubleBoxOhMeasure;
		private Label labelEndCorner;
		private DoubleBox doubleBoxEndCorner;
		private DoubleBox doubleBoxStartCorner;
		private Label labelStartCorner;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxField;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonEnd;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonMiddle;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonStart;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFixStart;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFixEnd;
        private beaverSketch.SketchCrtl sketchCrtlRafterCircaFieldsParam;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Stays true until Load has filled the controls, so the checkbox and radio handlers ignore
		/// the Checked changes that InitControls itself makes. The Leave handlers do not test it.
		/// </summary>
		bool mbFirstLoad = true;

		public BeamFixFieldsDlg(CmdHowInsertCompFields cmd, RafterFixFieldsParam param, RoofSurface surPoly2D) :
			base(cmd, param, surPoly2D)
		{
			InitializeComponent();
			mParam = param.Clone();
			// InitializeComponent sets both button flags to true, so these assignments must stay
			// after it to hide the buttons.
			buttonStandardVisible = false;
			buttonFromStandardVisible = false;
		}

		public BeamFixFieldsDlg(CmdHowInsertCompFields cmd, RafterFixFieldsParam param, RoofSurface surPoly2D, bool isCalledFromNemetschek)
            : base(cmd, param, surPoly2D, isCalledFromNemetschek)
		{
			InitializeComponent();
			mParam = param.Clone();
			buttonStandardVisible = false;
			buttonFromStandardVisible = false;
		}

		//Neu wegen Serialisierung der form
		public BeamFixFieldsDlg()
			: base()
		{
			// mParam is not set here, so whatever the base constructor leaves in it must be a
			// RafterFixFieldsParam before Load calls InitControls.
			InitializeComponent();
			//Die Buttons für auf Standard setzen und von Standard holen 
			//sollen bei diesem Dlg im Layout nicht dargestellt werden
			buttonStandardVisible = false;
			buttonFromStandardVisible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamFixFieldsDlg));
            this.labelFsE = new System.Windows.Forms.Label();
            this.doubleBoxFsE = new DoubleEdit.DoubleBox();
            this.doubleBoxFsS = new DoubleEdit.DoubleBox();
            this.labelFsS = new System.Windows.Forms.Label();
            this.labelFieldbroad = new System.Windows.Forms.Label();
            this.doubleBoxFieldbroad = new DoubleEdit.DoubleBox();
            this.doubleBoxToTheSparre = new DoubleEdit.DoubleBox();
            this.labelToTheSparre = new System.Windows.Forms.Label();
            this.labelOhMeasure = new System.Windows.Forms.Label();
            this.doubleBoxOhMeasure = new DoubleEdit.DoubleBox();
            this.labelEndCorner = new System.Windows.Forms.Label();
            this.doubleBoxEndCorner = new DoubleEdit.DoubleBox();
            this.doubleBoxStartCorner = new DoubleEdit.DoubleBox();
            this.labelStartCorner = new System.Windows.Forms.Label();
            this.sketchCrtlRafterCircaFieldsParam = new beaverSketch.SketchCrtl();
            this.groupBoxField = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxFixStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxFixEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxField.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFsE
            // 
            resources.ApplyResources(this.labelFsE, "labelFsE");
            this.labelFsE.Name = "labelFsE";
            // 
            // doubleBoxFsE
            // 
            this.doubleBoxFsE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFsE.decimalPlaces = 0;
            this.doubleBoxFsE.dValue = 0D;
            resources.ApplyResources(this.doubleBoxFsE, "doubleBoxFsE");
            this.doubleBoxFsE.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFsE.Name = "doubleBoxFsE";
            // 
            // doubleBoxFsS
            // 
            this.doubleBoxFsS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFsS.decimalPlaces = 0;
            this.doubleBoxFsS.dValue = 0D;
            resources.ApplyResources(this.doubleBoxFsS, "doubleBoxFsS");
            this.doubleBoxFsS.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFsS.Name = "doubleBoxFsS";
            // 
            // labelFsS
            // 
            resources.ApplyResources(this.labelFsS, "labelFsS");
            this.labelFsS.Name = "labelFsS";
            // 
            // labelFieldbroad
            // 
            this.labelFieldbroad.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelFieldbroad, "labelFieldbroad");
            this.labelFieldbroad.Name = "labelFieldbroad";
            // 
            // doubleBoxFieldbroad
            // 
            this.doubleBoxFieldbroad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFieldbroad.decimalPlaces = 0;
            this.doubleBoxFieldbroad.dValue = 0D;
            resources.ApplyResources(this.doubleBoxFieldbroad, "doubleBoxFieldbroad");
            this.doubleBoxFieldbroad.MeasureTyp = DoubleEdit.eMeasureTyp.LengthCM;
            this.doubleBoxFieldbroad.Name = "doubleBoxFieldbroad";
            this.doubleBoxFieldbroad.Leave += new System.EventHandler(this.doubleBoxFieldbroad_Leave);
            // 
            // doubleBoxToTheSparre
            // 
            this.doubleBoxToTheSparre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxToTheSparre.decimalPlaces = 0;
            this.doubleBoxToTheSparre.dValue = 0D;
            resources.ApplyResources(this.doubleBoxToTheSparre, "doubleBoxToTheSparre");
            this.doubleBoxToTheSparre.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxToTheSparre.Name = "doubleBoxToTheSparre";
            this.doubleBoxToTheSparre.Leave += new System.EventHandler(this.doubleBoxToTheSparre_Leave);
            // 
            // labelToTheSparre
            // 
            this.labelToTheSparre.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelToTheSparre, "labelToTheSparre");
            this.labelToTheSparre.Name = "labelToTheSparre";
            // 
            // labelOhMeasure
            // 
            this.labelOhMeasure.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelOhMeasure, "labelOhMeasure");
            this.labelOhMeasure.Name = "labelOhMeasure";
            // 
            // doubleBoxOhMeasure
            // 
            this.doubleBoxOhMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOhMeasure.decimalPlaces = 0;
            this.doubleBoxOhMeasure.dValue = 0D;
            resources.ApplyResources(this.doubleBoxOhMeasure, "doubleBoxOhMeasure");
            this.doubleBoxOhMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.LengthCM;
            this.doubleBoxOhMeasure.Name = "doubleBoxOhMeasure";
            this.doubleBoxOhMeasure.Leave += new System.EventHandler(this.doubleBoxOhMeasure_Leave);
            // 
            // labelEndCorner
            // 
            this.labelEndCorner.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelEndCorner, "labelEndCorner");
            this.labelEndCorner.Name = "labelEndCorner";
            // 
            // doubleBoxEndCorner
            // 
            this.doubleBoxEndCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxEndCorner.decimalPlaces = 0;
            this.doubleBoxEndCorner.dValue = 0D;
            resources.ApplyResources(this.doubleBoxEndCorner, "doubleBoxEndCorner");
            this.doubleBoxEndCorner.MeasureTyp = DoubleEdit.eMeasureTyp.LengthCM;
            this.doubleBoxEndCorner.Name = "doubleBoxEndCorner";
            this.doubleBoxEndCorner.Leave += new System.EventHandler(this.doubleBoxEndCorner_Leave);
            // 
            // doubleBoxStartCorner
            // 
            this.doubleBoxStartCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxStartCorner.decimalPlaces = 0;
            this.doubleBoxStartCorner.dValue = 0D;
            resources.ApplyResources(this.doubleBoxStartCorner, "doubleBoxStartCorner");
            this.doubleBoxStartCorner.MeasureTyp = DoubleEdit.eMeasureTyp.LengthCM;
            this.doubleBoxStartCorner.Name = "doubleBoxStartCorner";
            this.doubleBoxStartCorner.Leave += new System.EventHandler(this.doubleBoxStartCorner_Leave);
            // 
            // labelStartCorner
            // 
            this.labelStartCorner.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelStartCorner, "labelStartCorner");
            this.labelStartCorner.Name = "labelStartCorner";
            // 
            // sketchCrtlRafterCircaFieldsParam
            // 
            this.sketchCrtlRafterCircaFieldsParam.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlRafterCircaFieldsParam, "sketchCrtlRafterCircaFieldsParam");
            this.sketchCrtlRafterCircaFieldsParam.Name = "sketchCrtlRafterCircaFieldsParam";
            // 
            // groupBoxField
            // 
            this.groupBoxField.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxField.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxField.Controls.Add(this.sketchCrtlRafterCircaFieldsParam);
            this.groupBoxField.Controls.Add(this.labelFsE);
            this.groupBoxField.Controls.Add(this.doubleBoxStartCorner);
            this.groupBoxField.Controls.Add(this.doubleBoxFsE);
            this.groupBoxField.Controls.Add(this.labelStartCorner);
            this.groupBoxField.Controls.Add(this.doubleBoxFsS);
            this.groupBoxField.Controls.Add(this.checkBoxFixStart);
            this.groupBoxField.Controls.Add(this.checkBoxFixEnd);
            this.groupBoxField.Controls.Add(this.groupBox1);
            this.groupBoxField.Controls.Add(this.doubleBoxEndCorner);
            this.groupBoxField.Controls.Add(this.labelFsS);
            this.groupBoxField.Controls.Add(this.labelEndCorner);
            this.groupBoxField.Controls.Add(this.doubleBoxOhMeasure);
            this.groupBoxField.Controls.Add(this.labelOhMeasure);
            this.groupBoxField.Controls.Add(this.labelFieldbroad);
            this.groupBoxField.Controls.Add(this.labelToTheSparre);
            this.groupBoxField.Controls.Add(this.doubleBoxFieldbroad);
            this.groupBoxField.Controls.Add(this.doubleBoxToTheSparre);
            resources.ApplyResources(this.groupBoxField, "groupBoxField");
            this.groupBoxField.Name = "groupBoxField";
            // 
            // 
            // 
            this.groupBoxField.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxField.Style.BackColorGradientAngle = 90;
            this.groupBoxField.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxField.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxField.Style.BorderBottomWidth = 1;
            this.groupBoxField.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxField.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxField.Style.BorderLeftWidth = 1;
            this.groupBoxField.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxField.Style.BorderRightWidth = 1;
            this.groupBoxField.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxField.Style.BorderTopWidth = 1;
            this.groupBoxField.Style.CornerDiameter = 4;
            this.groupBoxField.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxField.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxField.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupBoxField.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxField.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxField.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxFixStart
            // 
            this.checkBoxFixStart.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxFixStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFixStart, "checkBoxFixStart");
            this.checkBoxFixStart.Name = "checkBoxFixStart";
            this.checkBoxFixStart.CheckedChanged += new System.EventHandler(this.checkBoxFixStart_CheckedChanged);
            // 
            // checkBoxFixEnd
            // 
            this.checkBoxFixEnd.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxFixEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFixEnd, "checkBoxFixEnd");
            this.checkBoxFixEnd.Name = "checkBoxFixEnd";
            this.checkBoxFixEnd.CheckedChanged += new System.EventHandler(this.checkBoxFixEnd_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox1.Controls.Add(this.radioButtonEnd);
            this.groupBox1.Controls.Add(this.radioButtonMiddle);
            this.groupBox1.Controls.Add(this.radioButtonStart);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // 
            // 
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioButtonEnd
            // 
            this.radioButtonEnd.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonEnd, "radioButtonEnd");
            this.radioButtonEnd.Name = "radioButtonEnd";
            this.radioButtonEnd.TabStop = false;
            this.radioButtonEnd.CheckedChanged += new System.EventHandler(this.radioButtonEnd_CheckedChanged);
            // 
            // radioButtonMiddle
            // 
            this.radioButtonMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonMiddle, "radioButtonMiddle");
            this.radioButtonMiddle.Name = "radioButtonMiddle";
            this.radioButtonMiddle.TabStop = false;
            this.radioButtonMiddle.CheckedChanged += new System.EventHandler(this.radioButtonMiddle_CheckedChanged);
            // 
            // radioButtonStart
            // 
            this.radioButtonStart.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonStart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonStart, "radioButtonStart");
            this.radioButtonStart.Name = "radioButtonStart";
            this.radioButtonStart.TabStop = false;
            this.radioButtonStart.CheckedChanged += new System.EventHandler(this.radioButtonStart_CheckedChanged);
            // 
            // BeamFixFieldsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupBoxField);
            this.DoubleBuffered = true;
            this.Name = "BeamFixFieldsDlg";
            this.Load += new System.EventHandler(this.RafterFixFieldsDlg_Load);
            this.Controls.SetChildIndex(this.groupBoxField, 0);
            this.groupBoxField.ResumeLayout(false);
            this.groupBoxField.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void RafterFixFieldsDlg_Load(object sender, System.EventArgs e)
		{
			try
			{	// DoubleQuantBox den Skizzencontrol mitteilen 
				// Each box registered on the sketch gets its own SketchCrtl first. The AddElem
				// numbers are passed as given, and the count box is never registered.
				doubleBoxStartCorner.sketchObj = new SketchCrtl();
				doubleBoxEndCorner.sketchObj=new SketchCrtl();
				doubleBoxOhMeasure.sketchObj=new SketchCrtl();
				doubleBoxFieldbroad.sketchObj=new SketchCrtl();
				doubleBoxFsS.sketchObj=new SketchCrtl();
				doubleBoxFsE.sketchObj=new SketchCrtl();
				sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxStartCorner, 65, 171, 8, labelStartCorner);
				sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxEndCorner, 110, 216, 8, labelEndCorner);
				sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxOhMeasure, 138, 44, 8, labelOhMeasure);
				sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFieldbroad, 147, 26, 8, labelFieldbroad);
				sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFsS, 89, 78, 8, labelFsS);
				sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFsE, 207, 78, 8, labelFsE);
				// This runs while mbFirstLoad is still true, so the Checked assignments inside
				// InitControls do not change mCntBeams.
				InitControls();
				mbFirstLoad = false;

			}
			catch (Exception ex)
			{
				// If an exception happens before mbFirstLoad is cleared, the flag stays true and
				// the checkbox and radio handlers do nothing for the rest of the dialog.
				Globals.AddError(ex);
			}
		}

		public RafterFixFieldsParam fixParams
		{
			// Each read returns a new clone of the current parameter.
			get { return fixPara.Clone(); }
		}

		private RafterFixFieldsParam fixPara
		{
			// The result is null when mParam is another parameter type. In that case InitControls
			// fails on fixPara.mFixStart, and the error is sent to Globals.AddError.
			get { return this.mParam as RafterFixFieldsParam; }
		}


		protected override void ShowBeams()
		{
			base.ShowBeams();
		}

		protected override void InitControls()
		{
			try
			{	//ButtonX das Flag mitgeben
				checkBoxFixStart.Checked = fixPara.mFixStart;
				checkBoxFixEnd.Checked = fixPara.mFixEnd;

				// Positions and the axis measure are shown rounded to mDigits places. The count on
				// the following line is shown unrounded.
				doubleBoxStartCorner.dValue = Math.Round(mParam.mStartPosCM, mDigits);
				doubleBoxEndCorner.dValue = Math.Round(mParam.mEndPosCM, mDigits);
				doubleBoxOhMeasure.dValue = Math.Round(mParam.AxisMeasure, mDigits);
				doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
				SetDoubleBoxFieldWidth();
				//Parts
				switch (fixPara.mSetParts)
				{
					case eParts.Start:
					// A mSetParts value other than Middle or End selects Start.
					default:
						radioButtonStart.Checked = true;
						break;

					case eParts.Middle:
						radioButtonMiddle.Checked = true;
						break;

					case eParts.End:
						radioButtonEnd.Checked = true;
						break;
				}

				// Runs after this dialog's controls are filled, so base logic sees the field
				// values already set.
				base.InitControls();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}

		}

		private void PrepareParamAndShowBeams()
		{
			if (mParam != null)
			{
				// The chained assignment stores the typed value in mParam and in the local
				// variable for the width calculation below.
				double dStartPos = mParam.mStartPosCM = doubleBoxStartCorner.dValue;
				double dEndPos = mParam.mEndPosCM = doubleBoxEndCorner.dValue;

				mParam.AxisMeasure = doubleBoxOhMeasure.dValue;
				// The count is reset to -1 before ShowBeams. The count box afterwards shows
				// whatever mCntBeams holds once ShowBeams returns.
				mParam.mCntBeams = -1;
				//Sparrenposition von klein nach groß
				if (dStartPos > dEndPos)
				{
					// Only the local variables are swapped; mParam keeps the order as typed. For
					// example, start 500 and end 200 give a field width of 300, and mStartPosCM
					// stays 500.
					double dTemp = dEndPos;
					dEndPos = dStartPos;
					dStartPos = dTemp;
				}
				//Sparrenvorschau erstellen
				ShowBeams();

				// Unlike SetDoubleBoxFieldWidth, this width is not rounded to mDigits.
				doubleBoxFieldbroad.dValue = Math.Abs(dEndPos - dStartPos);
				doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
			}

		}

		private void SetDoubleBoxFieldWidth()
		{
			// Takes the width from the stored positions rather than the boxes, so it is suitable
			// for the initial fill.
			double dStartPos = mParam.mStartPosCM;
			double dEndPos = mParam.mEndPosCM;
			//Sparrenposition von klein nach groß
			if (dStartPos > dEndPos)
			{
				double dTemp = dEndPos;
				dEndPos = dStartPos;
				dStartPos = dTemp;
			}

			double dVal = Math.Abs(dEndPos - dStartPos);
			SetDoubleBoxFieldWidth(dVal);
		}

		private void SetDoubleBoxFieldWidth(double val)
		{	//FIELDWITH 
			doubleBoxFieldbroad.dValue = Math.Round(val, mDigits);
		}

		private void doubleBoxStartCorner_Leave(object sender, System.EventArgs e)
		{
			// The comparison means leaving the box without a change does not redraw the beams.
			if (doubleBoxStartCorner.IsNotEqual(mParam.mStartPosCM))
				PrepareParamAndShowBeams();
		}

		private void doubleBoxEndCorner_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxEndCorner.IsNotEqual(mParam.mEndPosCM))
				PrepareParamAndShowBeams();
		}

		private void doubleBoxOhMeasure_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxOhMeasure.IsNotEqual(mParam.AxisMeasure))
				PrepareParamAndShowBeams();
		}



		private void doubleBoxToTheSparre_Leave(object sender, System.EventArgs e)
		{
			// The box holds the whole count, fixed end beams included, and is stored as typed.
			if (doubleBoxToTheSparre.IsNotEqual(mParam.mCntBeams))
			{
				mParam.mCntBeams = doubleBoxToTheSparre.dValue;
				ShowBeams();
			}
		}

		private void doubleBoxFieldbroad_Leave(object sender, System.EventArgs e)
		{
			// The typed width is stored as Fieldbroad without changing the start or end boxes, and
			// the count shown is whatever ShowBeams leaves in mCntBeams.
			if (doubleBoxFieldbroad.IsNotEqual(mParam.Fieldbroad))
			{
				mParam.Fieldbroad = doubleBoxFieldbroad.dValue;
				ShowBeams();
				doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
			}
		}

		private void checkBoxFixStart_CheckedChanged(object sender, EventArgs e)
		{
			if (!mbFirstLoad)
			{
				// Comparing against the stored flag keeps a repeated event from counting the same
				// change twice. For example, with a count of 10, checking the box gives 11 and
				// unchecking it gives 10 again.
				if (checkBoxFixStart.Checked != mParam.mFixStart)
				{
					if (checkBoxFixStart.Checked)
						mParam.mCntBeams++;
					else
						mParam.mCntBeams--;
					// The flag is stored only after the count has been adjusted, so the comparison
					// above sees the previous state.
					mParam.mFixStart = checkBoxFixStart.Checked;
					ShowBeams();
					doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
				}
			}
		}

		private void checkBoxFixEnd_CheckedChanged(object sender, EventArgs e)
		{
			if (!mbFirstLoad)
			{
				// Mirrors the start checkbox: checking adds one beam to mCntBeams and unchecking
				// removes one.
				if (checkBoxFixEnd.Checked != mParam.mFixEnd)
				{
					if (checkBoxFixEnd.Checked)
						mParam.mCntBeams++;
					else
						mParam.mCntBeams--;
					mParam.mFixEnd = checkBoxFixEnd.Checked;
					ShowBeams();
					doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
				}
			}
		}

		private void radioButtonStart_CheckedChanged(object sender, EventArgs e)
		{
			if (!mbFirstLoad)
			{
				// Only the change to checked is acted on, so unchecking a radio button alone
				// causes no redraw.
				if (radioButtonStart.Checked == true)
				{
					fixPara.mSetParts = eParts.Start;
					ShowBeams();
					doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
				}
			}
		}

		private void radioButtonMiddle_CheckedChanged(object sender, EventArgs e)
		{
			if (!mbFirstLoad)
			{
				if (radioButtonMiddle.Checked == true)
				{
					// Sets the placement through fixPara, because mSetParts belongs only to
					// RafterFixFieldsParam.
					fixPara.mSetParts = eParts.Middle;
					ShowBeams();
					doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
				}
			}
		}

		private void radioButtonEnd_CheckedChanged(object sender, EventArgs e)
		{
			if (!mbFirstLoad)
			{
				if (radioButtonEnd.Checked == true)
				{
					// After the redraw, the count box is refreshed so it matches the count
					// ShowBeams leaves for the new placement.
					fixPara.mSetParts = eParts.End;
					ShowBeams();
					doubleBoxToTheSparre.dValue = (double)mParam.mCntBeams;
				}
			}
		}
	}
}
