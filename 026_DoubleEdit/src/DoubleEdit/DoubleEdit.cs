using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;

namespace DoubleEdit
{
	[Serializable]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class DoubleBox : TextBox
	{
		private object mSketchObj;

		public int SetColorBox;

		public Color Color = Color.Blue;

		private double mValue;

		private bool mbOK = true;

		private Label mLabelMeasure;

		public static int mDecimalPlaces;

		public static int mDecimalInchFoot;

		public static int mDecimalsAng;

		public static eLengthUnit mLengthUnit;

		public static int mMeasureUnit;

		public static eAngleUnit mAngleUnit;

		private eMeasureTyp mMeasureTyp;

		private double mMeasureFactor = 1.0;

		private string mMeasureText = "";

		private bool mShowMeasureText = true;

		private bool mCreateMeasureText = true;

		private bool mIsValueAlreadySet;

		private bool mDesignMode;

		public string getMeasureText()
		{
			return mMeasureText;
		}

		public void setMeasureTextVisible(bool vis)
		{
			mShowMeasureText = vis;
		}

		public bool CreateMeasureText
		{
			get
			{
				return mCreateMeasureText;
			}
			set
			{
				mCreateMeasureText = value;
			}
		}

		public object sketchObj
		{
			set
			{
				mSketchObj = value;
			}
		}

		public DoubleBox()
		{
		}

		private double roundValue()
		{
			try
			{
				if (mMeasureTyp == eMeasureTyp.piece)
				{
					return Math.Round(mValue, 0);
				}
				if (mMeasureTyp == eMeasureTyp.angle)
				{
					return Math.Round(mValue, mDecimalsAng);
				}
				return Math.Round(mValue, mDecimalPlaces);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return mValue;
			}
		}

		public eMeasureTyp MeasureTyp
		{
			get
			{
				return mMeasureTyp;
			}
			set
			{
				mMeasureTyp = value;
				mMeasureText = SetMeasureFactorAndText();
			}
		}

		public void SetMeasureTyp(eMeasureTyp typ)
		{
			mMeasureTyp = typ;
			mMeasureText = SetMeasureFactorAndText();
			if (mLabelMeasure != null)
			{
				mLabelMeasure.Text = mMeasureText;
			}
		}

		private string SetMeasureFactorAndText()
		{
			try
			{
				if (mMeasureTyp == eMeasureTyp.mm)
				{
					mMeasureFactor = 0.1;
					return "mm";
				}
				if (mMeasureTyp == eMeasureTyp.cm)
				{
					mMeasureFactor = 1.0;
					return "cm";
				}
				if (mMeasureTyp == eMeasureTyp.Meter)
				{
					mMeasureFactor = 100.0;
					return "m";
				}
				if (mMeasureTyp == eMeasureTyp.distance)
				{
					switch (mLengthUnit)
					{
					case eLengthUnit.mm:
						mMeasureFactor = 0.1;
						break;
					case eLengthUnit.cm:
						mMeasureFactor = 1.0;
						break;
					case eLengthUnit.dm:
						mMeasureFactor = 10.0;
						break;
					case eLengthUnit.m:
						mMeasureFactor = 100.0;
						break;
					case eLengthUnit.inch:
						mMeasureFactor = 2.54;
						break;
					case eLengthUnit.foot:
						mMeasureFactor = 30.48;
						break;
					case eLengthUnit.yard:
						mMeasureFactor = 91.44;
						break;
					}
					return mLengthUnit.ToString();
				}
				if (mMeasureTyp == eMeasureTyp.piece)
				{
					return "";
				}
				if (mMeasureTyp == eMeasureTyp.m2)
				{
					return "m²";
				}
				if (mMeasureTyp == eMeasureTyp.m3)
				{
					return "m³";
				}
				if (mMeasureTyp == eMeasureTyp.ton)
				{
					return "t";
				}
				if (mMeasureTyp == eMeasureTyp.kilo)
				{
					return "kg";
				}
				mMeasureFactor = 1.0;
				if (mMeasureTyp == eMeasureTyp.angle)
				{
					if (mAngleUnit == eAngleUnit.deg)
					{
						return "°";
					}
					return "%";
				}
				return "";
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return "";
			}
		}

		protected override void OnCreateControl()
		{
			if (Parent != null && mMeasureText.Length > 0 && mCreateMeasureText)
			{
				Rectangle clientRectangle = ClientRectangle;
				Point location = Location;
				int x = location.X + 3 + clientRectangle.Width;
				int y = location.Y;
				mLabelMeasure = new Label();
				mLabelMeasure.Location = new Point(x, y);
				mLabelMeasure.TabIndex = 0;
				if (mShowMeasureText)
				{
					mLabelMeasure.Text = mMeasureText;
				}
				else
				{
					mLabelMeasure.Text = "";
				}
				mLabelMeasure.TextAlign = ContentAlignment.MiddleLeft;
				mLabelMeasure.AutoSize = true;
				mLabelMeasure.BackColor = Color.Transparent;
				Parent.Controls.Add(mLabelMeasure);
				mLabelMeasure.Show();
				TextAlign = HorizontalAlignment.Right;
			}
			base.OnCreateControl();
		}

		protected override void SetVisibleCore(bool value)
		{
			if (mLabelMeasure != null)
			{
				mLabelMeasure.Visible = value;
				if (!value)
				{
					mLabelMeasure.BringToFront();
				}
			}
			base.SetVisibleCore(value);
		}

		protected Control GetParentToRefresh()
		{
			try
			{
				Control control = this;
				do
				{
					if (control is TabPage)
					{
						return control;
					}
					if (control is Form)
					{
						return control;
					}
					control = control.Parent;
				}
				while (control != null);
				return null;
			}
			catch
			{
				return null;
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (mSketchObj != null && mSketchObj is beaverSketch.SketchCrtl)
			{
				Color = Color.Red;
				try
				{
					Control parentToRefresh = GetParentToRefresh();
					if (parentToRefresh != null)
					{
						parentToRefresh.Invalidate(true);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString(), "Error");
				}
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			mIsValueAlreadySet = false;
		}

		private bool ConvertString()
		{
			if (mIsValueAlreadySet)
			{
				return true;
			}
			try
			{
				if (base.DesignMode)
				{
					return true;
				}
				MCppLink.DoubleW doubleW = new MCppLink.DoubleW();
				if (new MCppLink.StringW().StringToDouble(Text, doubleW))
				{
					mValue = doubleW.dVal;
					mbOK = true;
				}
				else
				{
					mValue = 0.0;
					mbOK = false;
				}
			}
			catch
			{
			}
			return mbOK;
		}

		protected override void OnLeave(EventArgs e)
		{
			if (ConvertString())
			{
				base.OnLeave(e);
				Color = Color.Blue;
			}
			else
			{
				try
				{
					if (IsDisposed)
					{
						return;
					}
					Type type = GetType();
					ResourceManager resourceManager = new ResourceManager("DoubleEdit.Resource1", type.Assembly);
					string text = resourceManager.GetString("wrongVal");
					string caption = resourceManager.GetString("doubleInput");
					MessageBox.Show(text, caption);
				}
				catch
				{
				}
				Focus();
			}
		}

		public double dValue
		{
			get
			{
				switch (mMeasureTyp)
				{
				case eMeasureTyp.nothing:
				case eMeasureTyp.distance:
				case eMeasureTyp.mm:
				case eMeasureTyp.cm:
				case eMeasureTyp.Meter:
					return mValue * mMeasureFactor;
				case eMeasureTyp.angle:
					if (mAngleUnit == eAngleUnit.deg)
					{
						return mValue;
					}
					return Math.Atan(mValue * 0.01) * 180.0 / Math.PI;
				case eMeasureTyp.piece:
				case eMeasureTyp.m2:
				case eMeasureTyp.m3:
				case eMeasureTyp.ton:
				case eMeasureTyp.kilo:
					return mValue;
				default:
					return 0.0;
				}
			}
			set
			{
				try
				{
					switch (mMeasureTyp)
					{
					case eMeasureTyp.nothing:
					case eMeasureTyp.distance:
					case eMeasureTyp.mm:
					case eMeasureTyp.cm:
					case eMeasureTyp.Meter:
						mValue = value / mMeasureFactor;
						break;
					case eMeasureTyp.angle:
						if (mAngleUnit == eAngleUnit.deg)
						{
							mValue = value;
						}
						else
						{
							mValue = Math.Tan(value * Math.PI / 180.0) * 100.0;
						}
						break;
					case eMeasureTyp.piece:
					case eMeasureTyp.m2:
					case eMeasureTyp.m3:
					case eMeasureTyp.ton:
					case eMeasureTyp.kilo:
						mValue = value;
						break;
					}
					Text = roundValue().ToString();
					mIsValueAlreadySet = true;
				}
				catch
				{
				}
			}
		}

		public bool bValueOK
		{
			get
			{
				ConvertString();
				return mbOK;
			}
		}

		public bool IsEqual(double val)
		{
			if (bValueOK)
			{
				if (Math.Abs(val - dValue) < 0.001)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		public bool IsNotEqual(double val)
		{
			return !IsEqual(val);
		}

		public int decimalPlaces
		{
			get
			{
				return mDecimalPlaces;
			}
			set
			{
			}
		}

		public void setVisibleAll(bool val)
		{
			Visible = val;
			mShowMeasureText = val;
			if (mLabelMeasure != null)
			{
				if (mShowMeasureText)
				{
					mLabelMeasure.Text = mMeasureText;
				}
				else
				{
					mLabelMeasure.Text = "";
				}
			}
		}
	}
	public enum eComponentDimType
	{
		timber,
		joist,
		steel,
		sheet,
		logCabin1,
		logCabin2,
		logCabin3,
		logCabin4,
		logCabinR,
		free,
		normal,
		RockBalls,
		log,
		longLog,
		timberCrate,
		rubbleCabion,
		longTimberLoh,
		beam,
		plate,
		BSPSquare,
		BSPRectangle,
		ProfileSheet,
		Rug,
		ProfileSheetOnBeams,
		G2,
		NONE,
		CONIC,
		GATE,
		STEP,
		Auto,
		STUDTYP_FLAT,
		T_STANDARD,
		T_BAUTEIL,
		T_FASFUESSE,
		T_KAEMPFER,
		cCDTStud,
		None = NONE,
		STEEL = steel,
		JOIST = joist,
		Steel = steel,
		Timber = timber
	}
	public enum eMeasureTyp
	{
		nothing,
		angle,
		distance,
		piece,
		m2,
		m3,
		ton,
		kilo,
		mm,
		cm,
		Meter,
		mmToleranz = mm,
		mmStar = mm,
		none = nothing,
		metric = distance,
		Length = distance,
		length = distance,
		sizeMM = mm,
		SPT_CM_05 = cm,
		eAngle = angle,
		Typ_Float_NC = distance,
		Distance = distance,
		Only_Positiv = distance,
		mtSize = distance,
		mt_length = distance,
		eMTcm = cm,
		eMTscalar = piece,
		Length_Metric = distance,
		LengthCM = cm,
		METERTYP = Meter,
		ORIGINALNUMERIC = piece,
		NUMERICORIGINAL = piece,
		Angle = angle,
		Value = nothing,
		None = nothing,
		LENGTH = distance,
		eLength = distance,
		Number = piece,
		eINT = piece,
		Scale = nothing,
		mmVector = mm,
		MM = mm,
		etLength = distance,
		L = distance,
		Degree = angle,
		tInt = distance,
		tAngle = angle,
		eDegMeasure = angle,
		MM_Cm = cm,
		megaInch = distance,
		all = distance,
		int_only = piece,
		svlist = distance,
		Metrisch = distance,
		MASS = distance,
		measureN__m_ = nothing,
		measure__mm_ = mm,
		measureGrad = angle,
		DT_None = nothing,
		fZweiStellen = distance,
		RealLength = distance,
		MT_LONG = distance,
		IntMeasure = distance,
		ANGLE = angle,
		FLOAT = nothing,
		mmINT = mm,
		_m = Meter,
		tDimension = distance,
		Automatic = distance,
		CM = cm,
		Laenge = distance,
		noMeasure = nothing,
		Default = nothing,
		Millimeter = mm,
		mmNat = mm,
		Angular = angle,
		Centimeter = cm,
		_Int = piece,
		MILLIMETER = mm,
		Metric = distance,
		Unvisiable = distance,
		INT = distance,
		LongMeasure = distance,
		Count = piece,
		millimeter = mm,
		NONE = nothing,
		MMUndKomma = mm,
		Grad = angle,
		dimension = distance,
		Double = distance,
		Int = piece,
		DEFAULT = nothing,
		Standard = distance,
		DistValue = distance,
		TimberSize = distance,
		eTypeLength = distance,
		eTypNoUnit = piece,
		Meter_3_Dec = Meter,
		GRAD_0_Dec = angle,
		tripleLength = distance,
		Allgemein = distance,
		Longitude = distance,
		TypelessNumber = piece,
		MilliMeter = mm,
		cmMessEinstellung = cm,
		eMMint = mm,
		One2Thousand = distance,
		Dist = distance,
		mmm = mm
	}
	public enum eLengthUnit
	{
		cm,
		mm,
		dm,
		m,
		inch,
		foot,
		yard,
		Mikro,
		Mili,
		Inches,
		Feet,
		Millimeter,
		Dezimeter,
		Meter,
		Centimeter,
		DecimalFoot,
		DecimalInch,
		FormatedInch,
		FractionInch,
		en,
		E_m,
		E_dm,
		E_cm,
		E_mm,
		E_inch,
		E_ft,
		E_yrd,
		Meters = Meter,
		Yard = yard,
		Inch = inch,
		Foot = foot,
		Zentimeter = Centimeter
	}
	public enum eAngleUnit
	{
		deg,
		pc,
		dAU_DECIMAL,
		eAU_Full360,
		DezimalGrad,
		Grad,
		Percentage,
		RadiantUnit,
		RadiusQuadrant,
		Degree = deg,
		grad = Grad,
		degree = deg,
		DEG = deg
	}
	public class LengthAndAngle : UserControl
	{
		private IContainer components;

		public DoubleEdit.DoubleBox dbAngle;

		public DoubleEdit.DoubleBox dbLength;

		private LabelX lblAng;

		private LabelX lblLen;

		public ButtonX btnTakeOver;

		public LengthAndAngle()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LengthAndAngle));
			lblAng = new DevComponents.DotNetBar.LabelX();
			lblLen = new DevComponents.DotNetBar.LabelX();
			btnTakeOver = new DevComponents.DotNetBar.ButtonX();
			dbAngle = new DoubleEdit.DoubleBox();
			dbLength = new DoubleEdit.DoubleBox();
			SuspendLayout();
			lblAng.BackgroundStyle.CornerType = eCornerType.Square;
			componentResourceManager.ApplyResources(lblAng, "lblAng");
			lblAng.Name = "lblAng";
			lblLen.BackgroundStyle.CornerType = eCornerType.Square;
			componentResourceManager.ApplyResources(lblLen, "lblLen");
			lblLen.Name = "lblLen";
			btnTakeOver.AccessibleRole = AccessibleRole.PushButton;
			btnTakeOver.ColorTable = eButtonColor.BlueWithBackground;
			componentResourceManager.ApplyResources(btnTakeOver, "btnTakeOver");
			btnTakeOver.Name = "btnTakeOver";
			btnTakeOver.Style = eDotNetBarStyle.StyleManagerControlled;
			dbAngle.decimalPlaces = 0;
			dbAngle.dValue = 0.0;
			componentResourceManager.ApplyResources(dbAngle, "dbAngle");
			dbAngle.MeasureTyp = eMeasureTyp.angle;
			dbAngle.Name = "dbAngle";
			dbLength.decimalPlaces = 0;
			dbLength.dValue = 0.0;
			componentResourceManager.ApplyResources(dbLength, "dbLength");
			dbLength.MeasureTyp = eMeasureTyp.distance;
			dbLength.Name = "dbLength";
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(btnTakeOver);
			Controls.Add(dbAngle);
			Controls.Add(dbLength);
			Controls.Add(lblAng);
			Controls.Add(lblLen);
			Name = "LengthAndAngle";
			ResumeLayout(false);
			PerformLayout();
		}
	}
	public class PreviewBox : UserControl
	{
		private PictureBox pictureBox1;

		private CheckBox chbToExport;

		private CheckBox chbWithTextField;

		private CheckBox chbMeasure;

		private Container components;

		private ComboBox comboBox1;

		private Label label1;

		private List<double> mMeasures;

		public bool mWithTextField = true;

		public bool mToExport = true;

		public bool mWithMeasure = true;

		public PreviewBox(List<double> measures)
		{
			InitializeComponent();
			mMeasures = measures;
			comboBox1.Enabled = label1.Enabled = mMeasures != null;
			if (mMeasures != null)
			{
				foreach (double current in mMeasures)
				{
					comboBox1.Items.Add("1 : " + current);
				}
				if (comboBox1.Items.Count > 1)
				{
					comboBox1.SelectedIndex = 1;
				}
				else if (comboBox1.Items.Count > 0)
				{
					comboBox1.SelectedIndex = 0;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PreviewBox));
			pictureBox1 = new System.Windows.Forms.PictureBox();
			chbToExport = new System.Windows.Forms.CheckBox();
			chbWithTextField = new System.Windows.Forms.CheckBox();
			chbMeasure = new System.Windows.Forms.CheckBox();
			comboBox1 = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			((ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			chbToExport.Checked = true;
			chbToExport.CheckState = System.Windows.Forms.CheckState.Checked;
			componentResourceManager.ApplyResources(chbToExport, "chbToExport");
			chbToExport.Name = "chbToExport";
			chbToExport.CheckedChanged += new System.EventHandler(chbToExport_CheckedChanged);
			chbWithTextField.Checked = true;
			chbWithTextField.CheckState = System.Windows.Forms.CheckState.Checked;
			componentResourceManager.ApplyResources(chbWithTextField, "chbWithTextField");
			chbWithTextField.Name = "chbWithTextField";
			chbWithTextField.CheckedChanged += new System.EventHandler(chbWithTextField_CheckedChanged);
			chbMeasure.Checked = true;
			chbMeasure.CheckState = System.Windows.Forms.CheckState.Checked;
			componentResourceManager.ApplyResources(chbMeasure, "chbMeasure");
			chbMeasure.Name = "chbMeasure";
			chbMeasure.CheckedChanged += new System.EventHandler(chbMeasure_CheckedChanged);
			comboBox1.FormattingEnabled = true;
			componentResourceManager.ApplyResources(comboBox1, "comboBox1");
			comboBox1.Name = "comboBox1";
			componentResourceManager.ApplyResources(label1, "label1");
			label1.Name = "label1";
			BackColor = System.Drawing.SystemColors.Info;
			Controls.Add(label1);
			Controls.Add(comboBox1);
			Controls.Add(chbMeasure);
			Controls.Add(chbWithTextField);
			Controls.Add(chbToExport);
			Controls.Add(pictureBox1);
			Name = "PreviewBox";
			componentResourceManager.ApplyResources(this, "$this");
			((ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void chbToExport_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chbToExport.Checked)
			{
				mToExport = true;
			}
			else
			{
				mToExport = false;
			}
		}

		private void chbWithTextField_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chbWithTextField.Checked)
			{
				mWithTextField = true;
			}
			else
			{
				mWithTextField = false;
			}
		}

		private void chbMeasure_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chbMeasure.Checked)
			{
				mWithMeasure = true;
			}
			else
			{
				mWithMeasure = false;
			}
		}

		public void SetBackgroundBitmapInPictureBox(Bitmap b)
		{
			pictureBox1.BackgroundImage = b;
		}

		public void SetCheckboxes(bool withTextField, bool withMeasure)
		{
			SetCheckboxes(toExport: true, withTextField, withMeasure);
		}

		public void SetCheckboxes(bool toExport, bool withTextField, bool withMeasure)
		{
			chbToExport.Checked = toExport;
			chbWithTextField.Checked = withTextField;
			chbMeasure.Checked = withMeasure;
		}

		public void SetMeasureVisible(bool visible)
		{
			chbMeasure.Visible = visible;
		}

		public void SetTextFieldVisible(bool visible)
		{
			chbWithTextField.Visible = visible;
		}

		public void SetToExportVisible(bool visible)
		{
			chbToExport.Visible = visible;
		}

		public double GetMeasurement()
		{
			if (!comboBox1.Enabled)
			{
				return -1.0;
			}
			return mMeasures[comboBox1.SelectedIndex];
		}
	}
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resource1
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("DoubleEdit.Resource1", typeof(Resource1).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string Degree => ResourceManager.GetString("Degree", resourceCulture);

		internal static string doubleInput => ResourceManager.GetString("doubleInput", resourceCulture);

		internal static string wrongVal => ResourceManager.GetString("wrongVal", resourceCulture);

		internal Resource1()
		{
		}
	}
	public class ImageLabelBox : UserControl
	{
		private bool mIsHighlighted;

		private IContainer components;

		private PanelEx panelEx1;

		public PictureBox pBImage;

		private LabelX lblText;

		public string mIniFile = "";

		public ImageLabelBox(string labelText)
		{
			InitializeComponent();
			lblText.Text = labelText;
			panelEx1.Style.BorderColor.Color = Color.Maroon;
		}

		public void DoHighlight()
		{
			panelEx1.Style.BorderWidth = 6;
			mIsHighlighted = true;
		}

		public void ResetHighlight()
		{
			panelEx1.Style.BorderWidth = 0;
			mIsHighlighted = false;
		}

		public bool IsHighlighted => mIsHighlighted;

		public string LabelText => lblText.Text;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			panelEx1 = new DevComponents.DotNetBar.PanelEx();
			pBImage = new System.Windows.Forms.PictureBox();
			lblText = new DevComponents.DotNetBar.LabelX();
			panelEx1.SuspendLayout();
			((ISupportInitialize)pBImage).BeginInit();
			SuspendLayout();
			panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(pBImage);
			panelEx1.Controls.Add(lblText);
			panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			panelEx1.Location = new System.Drawing.Point(0, 0);
			panelEx1.Name = "panelEx1";
			panelEx1.Size = new System.Drawing.Size(300, 250);
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.Color = System.Drawing.Color.Maroon;
			panelEx1.Style.BorderWidth = 0;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			panelEx1.TabIndex = 0;
			pBImage.BackColor = System.Drawing.Color.White;
			pBImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			pBImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			pBImage.Location = new System.Drawing.Point(15, 15);
			pBImage.Name = "pBImage";
			pBImage.Size = new System.Drawing.Size(270, 190);
			pBImage.TabIndex = 1;
			pBImage.TabStop = false;
			lblText.BackgroundStyle.CornerType = eCornerType.Square;
			lblText.Location = new System.Drawing.Point(20, 210);
			lblText.Name = "lblText";
			lblText.Size = new System.Drawing.Size(210, 23);
			lblText.TabIndex = 0;
			lblText.Text = "text";
			lblText.TextAlignment = StringAlignment.Center;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			Name = "ImageLabelBox";
			Size = new System.Drawing.Size(300, 250);
			panelEx1.ResumeLayout(false);
			((ISupportInitialize)pBImage).EndInit();
			ResumeLayout(false);
		}
	}
}
