/*
 * Shows and edits general options of the open project: four parameters of the NC tree (DSIZE,
 * Round, Drilling, PlaningDepth) and many fields of the project's default values. Load fills the
 * controls from these sources. EndOK compares the edited values with the stored ones, writes them
 * back, updates or rebuilds the model view when a geometric value changed, and persists the
 * defaults through SaveXmlIni. The auto-calculation and colour-from-material options are stored
 * the moment their boxes change instead. EndOK needs the defaults to still hold the old values
 * while it compares, so its comparisons come before its assignments.
 */
using System;


using System.ComponentModel;


using System.Drawing;


using System.Windows.Forms;



using MCppLink;

using BeaverDll;

using Beaver.Common;



namespace Beaver.Forms

{
  /// <summary>
  /// The controls are created and laid out in InitializeComponent, filled by the Load handler and
  /// read back in EndOK.
  /// </summary>
  public class PropertysGenerellDlg : Beaver.Forms.BeaverBaseForm

  {

	private System.Windows.Forms.Label label1;

	/// <summary>
	/// Holds the DSIZE node parameter in millimetres, shown without decimals.
	/// </summary>
	private DoubleEdit.DoubleBox doubleBoxDSize;

	private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;

	private DevComponents.DotNetBar.Controls.GroupPanel groupBoxAutoCalc;

	private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAutoCalc;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbUseCNC_DoubleCut;

	private System.Windows.Forms.Label label2;

	private DoubleEdit.DoubleBox dbTolCollision;

	private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbBlockCncRenumeration;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbShowRoofSurfaceVolume;

	private DevComponents.DotNetBar.LabelX labelX1;

	private DoubleEdit.DoubleBox dbAdditionPurlin;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbBoringDetailed;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbSWJointDetailed;

	private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbUseRoofTileEdges;

    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;

	private DevComponents.DotNetBar.LabelX labelX2;

	private DoubleEdit.DoubleBox dbOffsetPos;

	/// <summary>
	/// The three position boxes use radio style inside groupPanel3 and map to ePosMarkPosition in
	/// both Load and EndOK.
	/// </summary>
	private DevComponents.DotNetBar.Controls.CheckBoxX rdbPosStart;

	private DevComponents.DotNetBar.Controls.CheckBoxX rdbPosEnd;

	private DevComponents.DotNetBar.Controls.CheckBoxX rdbPosMiddle;

	private DevComponents.DotNetBar.Controls.GroupPanel gbBorder;

	/// <summary>
	/// The border boxes also use radio style. The designer checks rbBorderThick, but Load always
	/// overrides that with the stored thickness.
	/// </summary>
	private DevComponents.DotNetBar.Controls.CheckBoxX rbBorderMedium;

	private DevComponents.DotNetBar.Controls.CheckBoxX rbBorderThin;

	private DevComponents.DotNetBar.Controls.CheckBoxX rbBorderThick;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbUseColorFromMat;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbViewArrangingObjs2d;

	private DevComponents.DotNetBar.Controls.CheckBoxX chbSeparateScarfJoint;

	private System.Windows.Forms.Label label3;

	/// <summary>
	/// A changed value here triggers the per-element planing update in EndOK.
	/// </summary>
	private DoubleEdit.DoubleBox dbPlaningDepth;

	private DevComponents.DotNetBar.Controls.CheckBoxX chBDoAsync;

    /// <summary>
    /// Designer container, released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;



    public PropertysGenerellDlg(MDIParent mdiParent)

        : base(mdiParent)

    {

      InitializeComponent();

      // These lines follow InitializeComponent, which sets both flags to true. Placed before it,
      // they would be overwritten and the buttons would show.
      buttonFromStandardVisible = false;

      buttonStandardVisible = false;

    }



    /// <summary> 

    /// Clean up any resources being used.

    /// </summary>

	protected override void Dispose( bool disposing )

	{

		// The designer container is disposed only on an explicit Dispose. The base form then
		// releases its own resources.
		if( disposing && components != null )

			components.Dispose();

		base.Dispose( disposing );

	}



	/// <summary>
	/// Creates the controls, applies localized text and layout from the resource file, nests them
	/// in the group panels and hooks up the events. chbUseRoofTileEdges shares checkBoxAutoCalc's
	/// handler and chbViewArrangingObjs2d shares chbUseColorFromMat's handler.
	/// </summary>
	private void InitializeComponent()

	{

		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertysGenerellDlg));

		label1 = new System.Windows.Forms.Label();

		doubleBoxDSize = new DoubleEdit.DoubleBox();

		groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();

		chbBlockCncRenumeration = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chbSeparateScarfJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chbUseCNC_DoubleCut = new DevComponents.DotNetBar.Controls.CheckBoxX();

		label3 = new System.Windows.Forms.Label();

		dbPlaningDepth = new DoubleEdit.DoubleBox();

		groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();

		chbBoringDetailed = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chbSWJointDetailed = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chbShowRoofSurfaceVolume = new DevComponents.DotNetBar.Controls.CheckBoxX();

		groupBoxAutoCalc = new DevComponents.DotNetBar.Controls.GroupPanel();

		labelX1 = new DevComponents.DotNetBar.LabelX();

		dbAdditionPurlin = new DoubleEdit.DoubleBox();

		checkBoxAutoCalc = new DevComponents.DotNetBar.Controls.CheckBoxX();

		label2 = new System.Windows.Forms.Label();

		dbTolCollision = new DoubleEdit.DoubleBox();

		groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();

		chbViewArrangingObjs2d = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chbUseColorFromMat = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chbUseRoofTileEdges = new DevComponents.DotNetBar.Controls.CheckBoxX();

        groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();

        labelX2 = new DevComponents.DotNetBar.LabelX();

		dbOffsetPos = new DoubleEdit.DoubleBox();

		rdbPosEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();

		rdbPosMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();

		rdbPosStart = new DevComponents.DotNetBar.Controls.CheckBoxX();

		gbBorder = new DevComponents.DotNetBar.Controls.GroupPanel();

		rbBorderMedium = new DevComponents.DotNetBar.Controls.CheckBoxX();

		rbBorderThin = new DevComponents.DotNetBar.Controls.CheckBoxX();

		rbBorderThick = new DevComponents.DotNetBar.Controls.CheckBoxX();

		chBDoAsync = new DevComponents.DotNetBar.Controls.CheckBoxX();

		groupBox1.SuspendLayout();

		groupPanel1.SuspendLayout();

		groupBoxAutoCalc.SuspendLayout();

		groupPanel2.SuspendLayout();

        groupPanel3.SuspendLayout();

		gbBorder.SuspendLayout();

		SuspendLayout();

		// label1

		label1.BackColor = System.Drawing.Color.Transparent;

		resources.ApplyResources(label1, "label1");

		label1.Name = "label1";

		// doubleBoxDSize

		doubleBoxDSize.CreateMeasureText = true;

		doubleBoxDSize.decimalPlaces = 0;

		doubleBoxDSize.dValue = 0;

		resources.ApplyResources(doubleBoxDSize, "doubleBoxDSize");

		doubleBoxDSize.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;

		doubleBoxDSize.Name = "doubleBoxDSize";

		// groupBox1

		groupBox1.BackColor = System.Drawing.Color.Transparent;

		groupBox1.CanvasColor = System.Drawing.SystemColors.Control;

		groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;

		groupBox1.Controls.Add(this.chbBlockCncRenumeration);

		groupBox1.Controls.Add(this.chbSeparateScarfJoint);

		groupBox1.Controls.Add(this.chbUseCNC_DoubleCut);

		groupBox1.Controls.Add(this.label3);

		groupBox1.Controls.Add(this.dbPlaningDepth);

		groupBox1.Controls.Add(this.label1);

		groupBox1.Controls.Add(this.doubleBoxDSize);

		resources.ApplyResources(groupBox1, "groupBox1");

		groupBox1.Name = "groupBox1";

		groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;

		groupBox1.Style.BackColorGradientAngle = 90;

		groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;

		groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBox1.Style.BorderBottomWidth = 1;

		groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;

		groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBox1.Style.BorderLeftWidth = 1;

		groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBox1.Style.BorderRightWidth = 1;

		groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBox1.Style.BorderTopWidth = 1;

		groupBox1.Style.CornerDiameter = 4;

		groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;

		groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;

		groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

		groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		// chbBlockCncRenumeration

		chbBlockCncRenumeration.BackColor = System.Drawing.Color.Transparent;

		this.chbBlockCncRenumeration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbBlockCncRenumeration, "chbBlockCncRenumeration");

		chbBlockCncRenumeration.Name = "chbBlockCncRenumeration";

		// chbSeparateScarfJoint

		chbSeparateScarfJoint.BackColor = System.Drawing.Color.Transparent;

		this.chbSeparateScarfJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbSeparateScarfJoint, "chbSeparateScarfJoint");

		chbSeparateScarfJoint.Name = "chbSeparateScarfJoint";

		// chbUseCNC_DoubleCut

		chbUseCNC_DoubleCut.BackColor = System.Drawing.Color.Transparent;

		this.chbUseCNC_DoubleCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbUseCNC_DoubleCut, "chbUseCNC_DoubleCut");

		chbUseCNC_DoubleCut.Name = "chbUseCNC_DoubleCut";

		// label3

		label3.BackColor = System.Drawing.Color.Transparent;

		resources.ApplyResources(label3, "label3");

		label3.Name = "label3";

		// dbPlaningDepth

		dbPlaningDepth.CreateMeasureText = true;

		dbPlaningDepth.decimalPlaces = 0;

		dbPlaningDepth.dValue = 0;

		resources.ApplyResources(dbPlaningDepth, "dbPlaningDepth");

		dbPlaningDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;

		dbPlaningDepth.Name = "dbPlaningDepth";

		// groupPanel1

		groupPanel1.BackColor = System.Drawing.Color.Transparent;

		groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;

		groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;

		groupPanel1.Controls.Add(this.chBDoAsync);

		groupPanel1.Controls.Add(this.chbBoringDetailed);

		groupPanel1.Controls.Add(this.chbSWJointDetailed);

		groupPanel1.Controls.Add(this.chbShowRoofSurfaceVolume);

		resources.ApplyResources(groupPanel1, "groupPanel1");

		groupPanel1.Name = "groupPanel1";

		groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;

		groupPanel1.Style.BackColorGradientAngle = 90;

		groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;

		groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel1.Style.BorderBottomWidth = 1;

		groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;

		groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel1.Style.BorderLeftWidth = 1;

		groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel1.Style.BorderRightWidth = 1;

		groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel1.Style.BorderTopWidth = 1;

		groupPanel1.Style.CornerDiameter = 4;

		groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;

		groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;

		groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

		groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		// chbBoringDetailed

		chbBoringDetailed.BackColor = System.Drawing.Color.Transparent;

		this.chbBoringDetailed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbBoringDetailed, "chbBoringDetailed");

		chbBoringDetailed.Name = "chbBoringDetailed";

		// chbSWJointDetailed

		chbSWJointDetailed.BackColor = System.Drawing.Color.Transparent;

		this.chbSWJointDetailed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbSWJointDetailed, "chbSWJointDetailed");

		chbSWJointDetailed.Name = "chbSWJointDetailed";

		// chbShowRoofSurfaceVolume

		chbShowRoofSurfaceVolume.BackColor = System.Drawing.Color.Transparent;

		this.chbShowRoofSurfaceVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbShowRoofSurfaceVolume, "chbShowRoofSurfaceVolume");

		chbShowRoofSurfaceVolume.Name = "chbShowRoofSurfaceVolume";

		// groupBoxAutoCalc

		groupBoxAutoCalc.BackColor = System.Drawing.Color.Transparent;

		groupBoxAutoCalc.CanvasColor = System.Drawing.SystemColors.Control;

		groupBoxAutoCalc.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;

		groupBoxAutoCalc.Controls.Add(this.labelX1);

		groupBoxAutoCalc.Controls.Add(this.dbAdditionPurlin);

		groupBoxAutoCalc.Controls.Add(this.checkBoxAutoCalc);

		resources.ApplyResources(groupBoxAutoCalc, "groupBoxAutoCalc");

		groupBoxAutoCalc.Name = "groupBoxAutoCalc";

		groupBoxAutoCalc.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;

		groupBoxAutoCalc.Style.BackColorGradientAngle = 90;

		groupBoxAutoCalc.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;

		groupBoxAutoCalc.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBoxAutoCalc.Style.BorderBottomWidth = 1;

		groupBoxAutoCalc.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;

		groupBoxAutoCalc.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBoxAutoCalc.Style.BorderLeftWidth = 1;

		groupBoxAutoCalc.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBoxAutoCalc.Style.BorderRightWidth = 1;

		groupBoxAutoCalc.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupBoxAutoCalc.Style.BorderTopWidth = 1;

		groupBoxAutoCalc.Style.CornerDiameter = 4;

		groupBoxAutoCalc.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;

		groupBoxAutoCalc.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;

		groupBoxAutoCalc.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

		groupBoxAutoCalc.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		groupBoxAutoCalc.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		// labelX1

		this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(labelX1, "labelX1");

		labelX1.Name = "labelX1";

		// dbAdditionPurlin

		dbAdditionPurlin.CreateMeasureText = true;

		dbAdditionPurlin.decimalPlaces = 0;

		dbAdditionPurlin.dValue = 0;

		resources.ApplyResources(dbAdditionPurlin, "dbAdditionPurlin");

		dbAdditionPurlin.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;

		dbAdditionPurlin.Name = "dbAdditionPurlin";

		// checkBoxAutoCalc

		checkBoxAutoCalc.BackColor = System.Drawing.Color.Transparent;

		this.checkBoxAutoCalc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(checkBoxAutoCalc, "checkBoxAutoCalc");

		checkBoxAutoCalc.Name = "checkBoxAutoCalc";

		checkBoxAutoCalc.CheckedChanged += new System.EventHandler(this.checkBoxAutoCalc_CheckedChanged);

		// label2

		label2.BackColor = System.Drawing.Color.Transparent;

		resources.ApplyResources(label2, "label2");

		label2.Name = "label2";

		// dbTolCollision

		dbTolCollision.CreateMeasureText = true;

		dbTolCollision.decimalPlaces = 0;

		dbTolCollision.dValue = 0;

		resources.ApplyResources(dbTolCollision, "dbTolCollision");

		dbTolCollision.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;

		dbTolCollision.Name = "dbTolCollision";

		// groupPanel2

		groupPanel2.BackColor = System.Drawing.Color.Transparent;

		groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;

		groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;

		groupPanel2.Controls.Add(this.chbViewArrangingObjs2d);

		groupPanel2.Controls.Add(this.chbUseColorFromMat);

		groupPanel2.Controls.Add(this.chbUseRoofTileEdges);

        groupPanel2.Controls.Add(this.groupPanel3);

		resources.ApplyResources(groupPanel2, "groupPanel2");

		groupPanel2.Name = "groupPanel2";

		groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;

		groupPanel2.Style.BackColorGradientAngle = 90;

		groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;

		groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel2.Style.BorderBottomWidth = 1;

		groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;

		groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel2.Style.BorderLeftWidth = 1;

		groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel2.Style.BorderRightWidth = 1;

		groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;

		groupPanel2.Style.BorderTopWidth = 1;

		groupPanel2.Style.CornerDiameter = 4;

		groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;

		groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;

		groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

		groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		// chbViewArrangingObjs2d

		chbViewArrangingObjs2d.BackColor = System.Drawing.Color.Transparent;

		this.chbViewArrangingObjs2d.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbViewArrangingObjs2d, "chbViewArrangingObjs2d");

		chbViewArrangingObjs2d.Name = "chbViewArrangingObjs2d";

		chbViewArrangingObjs2d.CheckedChanged += new System.EventHandler(this.chbUseColorFromMat_CheckedChanged);

		// chbUseColorFromMat

		chbUseColorFromMat.BackColor = System.Drawing.Color.Transparent;

		this.chbUseColorFromMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbUseColorFromMat, "chbUseColorFromMat");

		chbUseColorFromMat.Name = "chbUseColorFromMat";

		chbUseColorFromMat.CheckedChanged += new System.EventHandler(this.chbUseColorFromMat_CheckedChanged);

		// chbUseRoofTileEdges

		chbUseRoofTileEdges.BackColor = System.Drawing.Color.Transparent;

		this.chbUseRoofTileEdges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chbUseRoofTileEdges, "chbUseRoofTileEdges");

		chbUseRoofTileEdges.Name = "chbUseRoofTileEdges";

		chbUseRoofTileEdges.CheckedChanged += new System.EventHandler(this.checkBoxAutoCalc_CheckedChanged);

		// groupPanel3

		groupPanel3.BackColor = System.Drawing.Color.Transparent;

        groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;

        groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;

        groupPanel3.Controls.Add(this.labelX2);

		groupPanel3.Controls.Add(this.dbOffsetPos);

		groupPanel3.Controls.Add(this.rdbPosEnd);

		groupPanel3.Controls.Add(this.rdbPosMiddle);

		groupPanel3.Controls.Add(this.rdbPosStart);

		resources.ApplyResources(groupPanel3, "groupPanel3");

        groupPanel3.Name = "groupPanel3";

        groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;

        groupPanel3.Style.BackColorGradientAngle = 90;

        groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;

        groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;

        groupPanel3.Style.BorderBottomWidth = 1;

        groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;

        groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;

        groupPanel3.Style.BorderLeftWidth = 1;

        groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;

        groupPanel3.Style.BorderRightWidth = 1;

        groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;

        groupPanel3.Style.BorderTopWidth = 1;

        groupPanel3.Style.CornerDiameter = 4;

        groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;

        groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;

        groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

        groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;

        groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		// labelX2

		this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(labelX2, "labelX2");

		labelX2.Name = "labelX2";

		// dbOffsetPos

		dbOffsetPos.CreateMeasureText = true;

		dbOffsetPos.decimalPlaces = 0;

		dbOffsetPos.dValue = 0;

		resources.ApplyResources(dbOffsetPos, "dbOffsetPos");

		dbOffsetPos.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;

		dbOffsetPos.Name = "dbOffsetPos";

		// rdbPosEnd

		rdbPosEnd.BackColor = System.Drawing.Color.Transparent;

		this.rdbPosEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		rdbPosEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

		resources.ApplyResources(rdbPosEnd, "rdbPosEnd");

		rdbPosEnd.Name = "rdbPosEnd";

		// rdbPosMiddle

		rdbPosMiddle.BackColor = System.Drawing.Color.Transparent;

		this.rdbPosMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		rdbPosMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

		resources.ApplyResources(rdbPosMiddle, "rdbPosMiddle");

		rdbPosMiddle.Name = "rdbPosMiddle";

		// rdbPosStart

		rdbPosStart.BackColor = System.Drawing.Color.Transparent;

		this.rdbPosStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		rdbPosStart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

		resources.ApplyResources(rdbPosStart, "rdbPosStart");

		rdbPosStart.Name = "rdbPosStart";

		// gbBorder

		gbBorder.CanvasColor = System.Drawing.SystemColors.Control;

		gbBorder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;

		gbBorder.Controls.Add(this.rbBorderMedium);

		gbBorder.Controls.Add(this.rbBorderThin);

		gbBorder.Controls.Add(this.rbBorderThick);

		resources.ApplyResources(gbBorder, "gbBorder");

		gbBorder.Name = "gbBorder";

		gbBorder.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;

		gbBorder.Style.BackColorGradientAngle = 90;

		gbBorder.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;

		gbBorder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;

		gbBorder.Style.BorderBottomWidth = 1;

		gbBorder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;

		gbBorder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;

		gbBorder.Style.BorderLeftWidth = 1;

		gbBorder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;

		gbBorder.Style.BorderRightWidth = 1;

		gbBorder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;

		gbBorder.Style.BorderTopWidth = 1;

		gbBorder.Style.CornerDiameter = 4;

		gbBorder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;

		gbBorder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;

		gbBorder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

		gbBorder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		gbBorder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		// rbBorderMedium

		rbBorderMedium.BackColor = System.Drawing.Color.Transparent;

		this.rbBorderMedium.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		rbBorderMedium.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

		resources.ApplyResources(rbBorderMedium, "rbBorderMedium");

		rbBorderMedium.Name = "rbBorderMedium";

		// rbBorderThin

		rbBorderThin.BackColor = System.Drawing.Color.Transparent;

		this.rbBorderThin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		rbBorderThin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

		resources.ApplyResources(rbBorderThin, "rbBorderThin");

		rbBorderThin.Name = "rbBorderThin";

		// rbBorderThick

		rbBorderThick.BackColor = System.Drawing.Color.Transparent;

		this.rbBorderThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		rbBorderThick.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;

		rbBorderThick.Checked = true;

		rbBorderThick.CheckState = System.Windows.Forms.CheckState.Checked;

		rbBorderThick.CheckValue = "Y";

		resources.ApplyResources(rbBorderThick, "rbBorderThick");

		rbBorderThick.Name = "rbBorderThick";

		// chBDoAsync

		chBDoAsync.BackColor = System.Drawing.Color.Transparent;

		this.chBDoAsync.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(chBDoAsync, "chBDoAsync");

		chBDoAsync.Name = "chBDoAsync";

		// PropertysGenerellDlg

		buttonCancelVisible = true;

		buttonFromStandardVisible = true;

		buttonStandardVisible = true;

		resources.ApplyResources(this, "$this");

		this.Controls.Add(this.gbBorder);

		this.Controls.Add(this.groupPanel1);

		this.Controls.Add(this.groupPanel2);

		this.Controls.Add(this.groupBoxAutoCalc);

		this.Controls.Add(this.label2);

		this.Controls.Add(this.groupBox1);

		this.Controls.Add(this.dbTolCollision);

		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;

		this.Name = "PropertysGenerellDlg";

		this.Load += new System.EventHandler(this.PropertysGenerellDlg_Load);

		this.Controls.SetChildIndex(this.dbTolCollision, 0);

		this.Controls.SetChildIndex(this.groupBox1, 0);

		this.Controls.SetChildIndex(this.label2, 0);

		this.Controls.SetChildIndex(this.groupBoxAutoCalc, 0);

		this.Controls.SetChildIndex(this.groupPanel2, 0);

		this.Controls.SetChildIndex(this.groupPanel1, 0);

		this.Controls.SetChildIndex(this.gbBorder, 0);

		groupBox1.ResumeLayout(false);

		groupBox1.PerformLayout();

		groupPanel1.ResumeLayout(false);

		groupBoxAutoCalc.ResumeLayout(false);

		groupBoxAutoCalc.PerformLayout();

		groupPanel2.ResumeLayout(false);

        groupPanel3.ResumeLayout(false);

        groupPanel3.PerformLayout();

		gbBorder.ResumeLayout(false);

		this.ResumeLayout(false);

		this.PerformLayout();



	}



	private void PropertysGenerellDlg_Load(object sender, EventArgs e)

	{

      // Parameters are read from the node made current here. If that fails they come from the
      // current node, which is also the node EndOK compares and writes against.
      mMdiParent.NcTree.NODE_SetAsCurrent(0);

      // Index -1 reads from the current node.
      doubleBoxDSize.dValue = mMdiParent.NcTree.NODE_ParameterGet(-1, "DSIZE");
      // Any nonzero value counts as checked. For example, 0 leaves the box clear, while 1 or 2
      // checks it.
      chbSWJointDetailed.Checked = !(mMdiParent.NcTree.NODE_ParameterGet(-1, "Round") == 0);
      chbBoringDetailed.Checked = !(mMdiParent.NcTree.NODE_ParameterGet(-1, "Drilling") == 0);
      // Setting Checked fires checkBoxAutoCalc_CheckedChanged, which writes the same value back.
      // This must stay ahead of the chbUseRoofTileEdges assignment, whose change event also copies
      // checkBoxAutoCalc.Checked into mAlwaysComputeRoofDetails.
      checkBoxAutoCalc.Checked = mMdiParent.project.defaultValues.mAlwaysComputeRoofDetails;
      chbUseColorFromMat.Checked = mMdiParent.project.defaultValues.mUseColorFromMat;
      chbUseCNC_DoubleCut.Checked = mMdiParent.mProject.defaultValues.mUseCNC_DoubleCut;
      chbSeparateScarfJoint.Checked = mMdiParent.mProject.defaultValues.mSeparateCNC_ScarfJoint;
      chbBlockCncRenumeration.Checked = mMdiParent.mProject.defaultValues.mBlockCncRenumeration;
	  chbShowRoofSurfaceVolume.Checked = mMdiParent.mProject.defaultValues.mShowRoofSurfaceVolume;
      dbTolCollision.dValue = mMdiParent.mProject.defaultValues.mdTolCollision;
      dbAdditionPurlin.dValue = mMdiParent.mProject.defaultValues.mdAdditionPurlin;
	  chBDoAsync.Checked = mMdiParent.project.defaultValues.mbDoAsync;
      chbUseRoofTileEdges.Checked = mMdiParent.mProject.defaultValues.mUseRoofTileEdges;
      // ePosMinMaxStart selects start, ePosMin selects middle, and every other value selects end.
      // EndOK stores end as ePosMax, so any other stored value becomes ePosMax after OK.
      if (mMdiParent.mProject.defaultValues.mPosMarkPosition == ePosMarkPosition.ePosMinMaxStart)
        rdbPosStart.Checked = true;
      else if (mMdiParent.mProject.defaultValues.mPosMarkPosition == ePosMarkPosition.ePosMin)
        rdbPosMiddle.Checked = true;
      else
        rdbPosEnd.Checked = true;
      // BORDER_1 maps to thick, BORDER_2 to medium and anything else to thin, which EndOK saves as
      // BORDER_3.
      if (mMdiParent.mProject.defaultValues.mBorderThickness == eBorderThickness.BORDER_1)
        rbBorderThick.Checked = true;
      else if (mMdiParent.mProject.defaultValues.mBorderThickness == eBorderThickness.BORDER_2)
        rbBorderMedium.Checked = true;
      else
        rbBorderThin.Checked = true;
      dbOffsetPos.dValue = mMdiParent.mProject.defaultValues.mPosMarkOffset;
      dbPlaningDepth.dValue = mMdiParent.mProject.defaultValues.PlaningDepth;
      chbViewArrangingObjs2d.Checked = mMdiParent.mProject.defaultValues.mbViewArrangingObjs2d;
    }



    protected override bool EndOK()

    {

      // This is an exact comparison against the still unchanged default: 20 stored and 20 entered
      // gives false, while 20 and 25 gives true. It must run before PlaningDepth is overwritten
      // near the end.
      bool actAutomClaculate = !((mMdiParent.mProject.defaultValues.PlaningDepth - dbPlaningDepth.dValue) == 0);

      // The node parameter is written whether or not it changed.
      mMdiParent.NcTree.NODE_ParameterSet("PlaningDepth", dbPlaningDepth.dValue);

      bool bRefresh = false;

      double dWert = mMdiParent.NcTree.NODE_ParameterGet(-1, "DSIZE");

      // Changes up to 0.1 are ignored. With 20 stored, entering 20.05 keeps the node value, while
      // 20.2 writes it and requests a full rebuild.
      if ((Math.Abs(doubleBoxDSize.dValue - dWert)) > 0.1)

      {

        mMdiParent.NcTree.NODE_ParameterSet("DSIZE", doubleBoxDSize.dValue);

        bRefresh = true;

      }

      dWert = mMdiParent.NcTree.NODE_ParameterGet(-1, "Round");

      // When the box no longer matches, the parameter is flipped by writing 1 minus the stored
      // value, so 0 becomes 1 and 1 becomes 0.
      if (dWert != DefaultValues.BoolToInt(chbSWJointDetailed.Checked))

      {

        mMdiParent.NcTree.NODE_ParameterSet("Round", 1 - dWert);

        bRefresh = true;

      }

      dWert = mMdiParent.NcTree.NODE_ParameterGet(-1, "Drilling");

      // Uses the same flip as Round, applied to Drilling.
      if (dWert != DefaultValues.BoolToInt(chbBoringDetailed.Checked))

      {

        mMdiParent.NcTree.NODE_ParameterSet("Drilling", 1 - dWert);

        bRefresh = true;

      }
      if (actAutomClaculate)
      {
          MCppLink.longArrayW akt = mMdiParent.NcTree.BOUGH_GetTreeIDArray(2, 10000, 10151);
          MCppLink.longArrayW typAll = new MCppLink.longArrayW();
          typAll.Add(1400);
          typAll.Add(83010);

          // For each id returned above, the ids found under it with 1400 get parameter 6 set to
          // the new planing depth, and those found with 83010 get parameter 2.
          foreach (int gen in akt.mArray)
          {

              MCppLink.longArrayW g4s = mMdiParent.NcTree.BOUGH_GetTreeIDArray(gen, 1400, 0);
              bool bG4 = g4s.Count != 0;
              foreach (int id in g4s.mArray)
              {
                  mMdiParent.NcTree.NODE_ParameterSet(id, 6, dbPlaningDepth.dValue);
              }
              MCppLink.longArrayW series = mMdiParent.NcTree.BOUGH_GetTreeIDArray(gen, 83010, 0);
              if (!bG4)
                  bG4 = series.Count != 0;
              foreach (int id in series.mArray)
              {
                  mMdiParent.NcTree.NODE_ParameterSet(id, 2, dbPlaningDepth.dValue);
              }
              // Objects are recreated only for elements that had at least one matching id.
              if (bG4)
              {
                  mMdiParent.view.CreateBoughObjects_Replace(gen);
              }
          }
          // A solid refresh is done only when no full RebuildAll follows anyway.
          if (!bRefresh)
            mMdiParent.view.RefreshSolidModel();
      }
      if (bRefresh)

        mMdiParent.view.RebuildAll();

      // Numbers are deleted only when blocking is being switched on now, that is, checked while
      // the stored value is false. Switching it off or leaving it on deletes nothing. This must
      // precede the assignment that stores the new state.
      if (chbBlockCncRenumeration.Checked && (chbBlockCncRenumeration.Checked != mMdiParent.mProject.defaultValues.mBlockCncRenumeration))

      {

        TreeCNC.DeleteCncNumberAttributes(ProjectTree());

      }

      mMdiParent.mProject.defaultValues.mUseCNC_DoubleCut = chbUseCNC_DoubleCut.Checked;

      mMdiParent.mProject.defaultValues.mSeparateCNC_ScarfJoint = chbSeparateScarfJoint.Checked;

      mMdiParent.mProject.defaultValues.mBlockCncRenumeration = chbBlockCncRenumeration.Checked;

	  mMdiParent.mProject.defaultValues.mShowRoofSurfaceVolume = chbShowRoofSurfaceVolume.Checked;

	  mMdiParent.mProject.defaultValues.mdTolCollision = dbTolCollision.dValue;

      mMdiParent.mProject.defaultValues.mdAdditionPurlin = dbAdditionPurlin.dValue;
	  mMdiParent.project.defaultValues.mbDoAsync = chBDoAsync.Checked;
      mMdiParent.mProject.defaultValues.mUseRoofTileEdges = chbUseRoofTileEdges.Checked;
      // If no position box is checked, the end case, ePosMax, is stored.
      if (rdbPosStart.Checked)
          mMdiParent.mProject.defaultValues.mPosMarkPosition = ePosMarkPosition.ePosMinMaxStart;
      else if (rdbPosMiddle.Checked)
          mMdiParent.mProject.defaultValues.mPosMarkPosition = ePosMarkPosition.ePosMin;
      else
          mMdiParent.mProject.defaultValues.mPosMarkPosition = ePosMarkPosition.ePosMax;
      if (rbBorderThick.Checked)
          mMdiParent.mProject.defaultValues.mBorderThickness = eBorderThickness.BORDER_1;
      else if (rbBorderMedium.Checked)
          mMdiParent.mProject.defaultValues.mBorderThickness = eBorderThickness.BORDER_2;
      else
          mMdiParent.mProject.defaultValues.mBorderThickness = eBorderThickness.BORDER_3;
      mMdiParent.mProject.defaultValues.mPosMarkOffset = dbOffsetPos.dValue;
      mMdiParent.mProject.defaultValues.PlaningDepth = dbPlaningDepth.dValue;
      mMdiParent.mProject.defaultValues.mbViewArrangingObjs2d = chbViewArrangingObjs2d.Checked;
      // The flag is copied into the model cache as well as into the defaults.
      mMdiParent.D3DModelCache.mbViewArrangingObjs2d = chbViewArrangingObjs2d.Checked;
      // Persists every default, including the two stored by the change handlers. The dialog always
      // reports success.
      mMdiParent.mProject.defaultValues.SaveXmlIni(null);
      return true;

    }

    /// <summary>
    /// Shows a Yes/No MessageBoringGenLevel only when more than 100 ids are returned for fb and fe
    /// under 0, and returns the user's choice. With 100 or fewer ids it returns true without
    /// asking.
    /// </summary>
    private bool DisplayMessage(int fb, int fe)

    {
        if (mMdiParent.NcTree.BOUGH_GetTreeIDArray(0, fb, fe).Count > 100)
        {
            Generell.MessageBoringGenLevel mess = new Generell.MessageBoringGenLevel
            {
                SetOKButtonText = mMdiParent.StrMan.FindStringByKey("Ja"),
                SetCancelButtonText = mMdiParent.StrMan.FindStringByKey("Nein")
            };

            mess.ShowDialog();

            return mess.isOK;
        }
        return true;
    }



    private void checkBoxAutoCalc_CheckedChanged(object sender, EventArgs e)

    {

        // Stores the value at once rather than in EndOK. This also runs whenever
        // chbUseRoofTileEdges changes.
        mMdiParent.project.defaultValues.mAlwaysComputeRoofDetails = checkBoxAutoCalc.Checked;

    }



    private void chbUseColorFromMat_CheckedChanged(object sender, EventArgs e)

    {

        // Runs for both chbUseColorFromMat and chbViewArrangingObjs2d. Either way only
        // chbUseColorFromMat.Checked is stored, at once rather than in EndOK.
        mMdiParent.project.defaultValues.mUseColorFromMat = chbUseColorFromMat.Checked;

    }

  }

}
