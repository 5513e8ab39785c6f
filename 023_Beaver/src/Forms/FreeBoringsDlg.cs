/*
 * Edits a private copy of free-boring parameters, builds the borings into a buffer tree for
 * preview, and on apply writes the result into the project tree. The constructor clones the
 * parameters. FreeBoringsDlg_Load fills the controls, creates the buffer, sets up the row range
 * when the axis Tag is an EqRay, then runs DoInBuffer and GeneratePreview. The Leave and
 * CheckedChanged handlers write edits into mPara and call InvalidateBuffer; mbFirstCall suppresses
 * most of them while controls are filled from code. DoInBuffer fills mBohrIDs with (boring node,
 * joint) pairs, which ReplaceComponents reads to insert the borings under an undo record; when
 * mMdiParent is null, ReplaceComponentsForAllplan runs instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using DoubleEdit;
using DevComponents.DotNetBar.Controls;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using Beaver.Undo;
using MCppLink;

namespace Beaver.Forms
{
	public class FreeBoringsDlg : ComponentPreviewBaseDlg
	{
		#region Felder

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelHoleDepth;
		private DoubleEdit.DoubleBox doubleBoxHoleDepth;
		private System.Windows.Forms.Label labelDeepDiameter;
		private DoubleEdit.DoubleBox doubleBoxDeepDiameter;
		private System.Windows.Forms.Label labelDeepDepht;
		private DoubleEdit.DoubleBox doubleBoxDeepDepth;
		private DoubleEdit.DoubleBox doubleBoxDiameter;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxDepthLimited;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxDeepening;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonDeepEnd;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonDeepBegin;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonDeepBoth;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxDeepening;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxDeepPlaceing;
		private DevComponents.DotNetBar.Controls.GroupPanel grpParamDeep2;
		private Label label3;
		private DoubleBox dbDeepDepth2;
		private Label label4;
		private DoubleBox dbDeepDiameter2;
		private DevComponents.DotNetBar.Controls.GroupPanel grpParamDeep1;
		private DevComponents.DotNetBar.TabStrip tabsDeep;
		private DevComponents.DotNetBar.TabItem tabItem3;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private DevComponents.DotNetBar.TabItem tabItem2;
		/// <summary>
		/// Alternating pairs filled by DoInBuffer: the id returned by PlaceBoringComponent, then
		/// the joint created for it. ReplaceComponents walks it two entries at a time.
		/// </summary>
		private BeaverDll.Common.intCollection mBohrIDs;
		/// <summary>
		/// The dialog's own clone; boringParam hands out further clones, so the caller sees edits
		/// only by reading that property.
		/// </summary>
		private FreeBoringsParam mPara;
		/// <summary>
		/// Its Tag selects the placement mode in DoInBuffer: an EqRay gives a row of borings along
		/// X, a VecXYZ[] gives one boring per origin, and anything else gives a single boring.
		/// </summary>
		private EqRay mBoringAxis;
		/// <summary>
		/// Set by reference in PlaceBoringAlongAxis; ReplaceComponents inserts the borings under
		/// the parent of mStartPoint's node.
		/// </summary>
		private FreeBoringIntersection mStartPoint, mEndPoint;
		/// <summary>
		/// Holds the joint created for the most recent boring, or -1 before any is created.
		/// </summary>
		private int mJointID = -1;
		private GroupPanel grpRange;
		private CheckBoxX chbEndDrill;
		private CheckBoxX chbStartDrill;
		private Label label5;
		private DoubleBox dbAmount;
		private DoubleBox dbEndX;
		private Label label2;
		private Label label6;
		private DoubleBox dbStartX;
		private DoubleBox dbDistance;
		private Label label7;
		private Label label8;
		/// <summary>
		/// Offset added to dbDistanceY to get the origin's Z (sides 1 and 3) or Y (sides 2 and 4).
		/// </summary>
		private double mdDistY;
		private DoubleBox dbDistanceY;
		/// <summary>
		/// Value a range box held when it gained focus; the Leave handlers compare against it to
		/// detect a real edit.
		/// </summary>
		private double mdValue;
		/// <summary>
		/// Reference side from GetRefSide; it chooses which of Y and Z dbDistanceY controls.
		/// </summary>
		int miRS;
		/// <summary>
		/// When true, ComputePartitionMeasurement keeps the entered spacing and derives only the
		/// count.
		/// </summary>
		bool mbFixMeasure;
		private DevComponents.DotNetBar.ButtonX btnAttributeGroup;
		private DevComponents.DotNetBar.ButtonX btnAttrib;
		private System.ComponentModel.IContainer components;
		#endregion


		//Konstruktor für den MasterDlg
		public FreeBoringsDlg(MDIParent parent,
												  ChildViewBase ChildView,
							      EqRay BoringAxis,
							      FreeBoringsParam bohringsPara,
								  bool bFixMeasure)
			: base(parent, ChildView)
		{
			InitializeComponent();

			// With a null axis or null parameters mPara stays null, so FreeBoringsDlg_Load returns
			// at once and builds nothing.
			if (BoringAxis == null || bohringsPara == null)
				return;

			mBoringAxis = BoringAxis;
			mPara = bohringsPara.Clone();
			mbFixMeasure = bFixMeasure;
		}

		//Konstruktor für den allplan Dlg
		public FreeBoringsDlg(MCppLink.NCTreeStructW tree,
					  EqRay BoringAxis,
					  FreeBoringsParam bohringsPara,
					  D3DSolidModel model)
			:
			base(model, tree, null)
		{
			InitializeComponent();
			// This path clones the axis too and has no null check; mbFixMeasure stays false.
			mBoringAxis = EqRay.Clone(BoringAxis);
			mPara = bohringsPara.Clone();
		}

		/// <summary>
		/// Returns a new clone on each read, or null when the constructor left mPara unset.
		/// </summary>
		public FreeBoringsParam boringParam { get { return (mPara == null) ? null : mPara.Clone(); } }

		#region Speicher freigeben
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der
		/// Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreeBoringsDlg));
			BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.doubleBoxDiameter = new DoubleEdit.DoubleBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelHoleDepth = new System.Windows.Forms.Label();
			this.doubleBoxHoleDepth = new DoubleEdit.DoubleBox();
			this.labelDeepDiameter = new System.Windows.Forms.Label();
			this.doubleBoxDeepDiameter = new DoubleEdit.DoubleBox();
			this.labelDeepDepht = new System.Windows.Forms.Label();
			this.doubleBoxDeepDepth = new DoubleEdit.DoubleBox();
			this.checkBoxDepthLimited = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxDeepening = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonDeepBegin = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonDeepEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonDeepBoth = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.grpRange = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbEndDrill = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbStartDrill = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.label5 = new System.Windows.Forms.Label();
			this.dbAmount = new DoubleEdit.DoubleBox();
			this.dbDistance = new DoubleEdit.DoubleBox();
			this.dbEndX = new DoubleEdit.DoubleBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.dbStartX = new DoubleEdit.DoubleBox();
			this.dbDistanceY = new DoubleEdit.DoubleBox();
			this.groupBoxDeepening = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.grpParamDeep2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.dbDeepDepth2 = new DoubleEdit.DoubleBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dbDeepDiameter2 = new DoubleEdit.DoubleBox();
			this.tabsDeep = new DevComponents.DotNetBar.TabStrip();
			this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
			this.groupBoxDeepPlaceing = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.grpParamDeep1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnAttributeGroup = new DevComponents.DotNetBar.ButtonX();
			this.btnAttrib = new DevComponents.DotNetBar.ButtonX();
			this.groupBox1.SuspendLayout();
			this.grpRange.SuspendLayout();
			this.groupBoxDeepening.SuspendLayout();
			this.grpParamDeep2.SuspendLayout();
			this.groupBoxDeepPlaceing.SuspendLayout();
			this.grpParamDeep1.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = fXYZ1;
			this.beaverView3DControl1.visualDirection = visualAngles1;
			// 
			// doubleBoxDiameter
			// 
			this.doubleBoxDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxDiameter.decimalPlaces = 0;
			this.doubleBoxDiameter.dValue = 0;
			resources.ApplyResources(this.doubleBoxDiameter, "doubleBoxDiameter");
			this.doubleBoxDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.doubleBoxDiameter.Name = "doubleBoxDiameter";
			this.doubleBoxDiameter.Leave += new System.EventHandler(this.doubleBoxDiameter_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// labelHoleDepth
			// 
			this.labelHoleDepth.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelHoleDepth, "labelHoleDepth");
			this.labelHoleDepth.Name = "labelHoleDepth";
			// 
			// doubleBoxHoleDepth
			// 
			this.doubleBoxHoleDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxHoleDepth.decimalPlaces = 0;
			this.doubleBoxHoleDepth.dValue = 0;
			resources.ApplyResources(this.doubleBoxHoleDepth, "doubleBoxHoleDepth");
			this.doubleBoxHoleDepth.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.doubleBoxHoleDepth.Name = "doubleBoxHoleDepth";
			this.doubleBoxHoleDepth.Leave += new System.EventHandler(this.doubleBoxHoleDepth_Leave);
			// 
			// labelDeepDiameter
			// 
			this.labelDeepDiameter.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelDeepDiameter, "labelDeepDiameter");
			this.labelDeepDiameter.Name = "labelDeepDiameter";
			// 
			// doubleBoxDeepDiameter
			// 
			this.doubleBoxDeepDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxDeepDiameter.decimalPlaces = 0;
			this.doubleBoxDeepDiameter.dValue = 0;
			resources.ApplyResources(this.doubleBoxDeepDiameter, "doubleBoxDeepDiameter");
			this.doubleBoxDeepDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.doubleBoxDeepDiameter.Name = "doubleBoxDeepDiameter";
			this.doubleBoxDeepDiameter.Leave += new System.EventHandler(this.doubleBoxDeepDiameter_Leave);
			// 
			// labelDeepDepht
			// 
			this.labelDeepDepht.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelDeepDepht, "labelDeepDepht");
			this.labelDeepDepht.Name = "labelDeepDepht";
			// 
			// doubleBoxDeepDepth
			// 
			this.doubleBoxDeepDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxDeepDepth.decimalPlaces = 0;
			this.doubleBoxDeepDepth.dValue = 0;
			resources.ApplyResources(this.doubleBoxDeepDepth, "doubleBoxDeepDepth");
			this.doubleBoxDeepDepth.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.doubleBoxDeepDepth.Name = "doubleBoxDeepDepth";
			this.doubleBoxDeepDepth.Leave += new System.EventHandler(this.doubleBoxDeepDepth_Leave);
			// 
			// checkBoxDepthLimited
			// 
			this.checkBoxDepthLimited.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkBoxDepthLimited.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxDepthLimited, "checkBoxDepthLimited");
			this.checkBoxDepthLimited.Name = "checkBoxDepthLimited";
			this.checkBoxDepthLimited.TabStop = false;
			this.checkBoxDepthLimited.CheckedChanged += new System.EventHandler(this.checkBoxDepthLimited_CheckedChanged);
			// 
			// checkBoxDeepening
			// 
			this.checkBoxDeepening.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkBoxDeepening.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxDeepening, "checkBoxDeepening");
			this.checkBoxDeepening.Name = "checkBoxDeepening";
			this.checkBoxDeepening.TabStop = false;
			this.checkBoxDeepening.CheckedChanged += new System.EventHandler(this.checkBoxDeepening_CheckedChanged);
			// 
			// radioButtonDeepBegin
			// 
			this.radioButtonDeepBegin.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonDeepBegin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonDeepBegin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonDeepBegin, "radioButtonDeepBegin");
			this.radioButtonDeepBegin.Name = "radioButtonDeepBegin";
			this.radioButtonDeepBegin.TabStop = false;
			this.radioButtonDeepBegin.CheckedChanged += new System.EventHandler(this.radioButtonDeepeningTyp_CheckedChanged);
			// 
			// radioButtonDeepEnd
			// 
			this.radioButtonDeepEnd.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonDeepEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonDeepEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonDeepEnd, "radioButtonDeepEnd");
			this.radioButtonDeepEnd.Name = "radioButtonDeepEnd";
			this.radioButtonDeepEnd.TabStop = false;
			this.radioButtonDeepEnd.CheckedChanged += new System.EventHandler(this.radioButtonDeepeningTyp_CheckedChanged);
			// 
			// radioButtonDeepBoth
			// 
			this.radioButtonDeepBoth.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonDeepBoth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonDeepBoth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonDeepBoth, "radioButtonDeepBoth");
			this.radioButtonDeepBoth.Name = "radioButtonDeepBoth";
			this.radioButtonDeepBoth.TabStop = false;
			this.radioButtonDeepBoth.CheckedChanged += new System.EventHandler(this.radioButtonDeepeningTyp_CheckedChanged);
			// 
			// groupBox1
			// 
			// 
			// 
			// 
			this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBox1.Controls.Add(this.checkBoxDepthLimited);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.grpRange);
			this.groupBox1.Controls.Add(this.doubleBoxHoleDepth);
			this.groupBox1.Controls.Add(this.dbDistanceY);
			this.groupBox1.Controls.Add(this.doubleBoxDiameter);
			this.groupBox1.Controls.Add(this.labelHoleDepth);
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
			this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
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
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// grpRange
			// 
			this.grpRange.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.grpRange.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpRange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpRange.Controls.Add(this.chbEndDrill);
			this.grpRange.Controls.Add(this.chbStartDrill);
			this.grpRange.Controls.Add(this.label5);
			this.grpRange.Controls.Add(this.dbAmount);
			this.grpRange.Controls.Add(this.dbDistance);
			this.grpRange.Controls.Add(this.dbEndX);
			this.grpRange.Controls.Add(this.label2);
			this.grpRange.Controls.Add(this.label7);
			this.grpRange.Controls.Add(this.label6);
			this.grpRange.Controls.Add(this.dbStartX);
			resources.ApplyResources(this.grpRange, "grpRange");
			this.grpRange.Name = "grpRange";
			// 
			// 
			// 
			this.grpRange.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpRange.Style.BackColorGradientAngle = 90;
			this.grpRange.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpRange.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRange.Style.BorderBottomWidth = 1;
			this.grpRange.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpRange.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRange.Style.BorderLeftWidth = 1;
			this.grpRange.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRange.Style.BorderRightWidth = 1;
			this.grpRange.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRange.Style.BorderTopWidth = 1;
			this.grpRange.Style.CornerDiameter = 4;
			this.grpRange.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpRange.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpRange.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
			this.grpRange.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpRange.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpRange.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chbEndDrill
			// 
			this.chbEndDrill.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbEndDrill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbEndDrill, "chbEndDrill");
			this.chbEndDrill.Name = "chbEndDrill";
			this.chbEndDrill.TabStop = false;
			this.chbEndDrill.CheckedChanged += new System.EventHandler(this.chbEndDrill_CheckedChanged);
			// 
			// chbStartDrill
			// 
			this.chbStartDrill.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbStartDrill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbStartDrill, "chbStartDrill");
			this.chbStartDrill.Name = "chbStartDrill";
			this.chbStartDrill.TabStop = false;
			this.chbStartDrill.CheckedChanged += new System.EventHandler(this.chbStartDrill_CheckedChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// dbAmount
			// 
			this.dbAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbAmount.decimalPlaces = 0;
			this.dbAmount.dValue = 0;
			resources.ApplyResources(this.dbAmount, "dbAmount");
			this.dbAmount.MeasureTyp = DoubleEdit.eMeasureTyp.int_only;
			this.dbAmount.Name = "dbAmount";
			this.dbAmount.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbAmount.Leave += new System.EventHandler(this.dbAmount_Leave);
			// 
			// dbDistance
			// 
			this.dbDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbDistance.decimalPlaces = 0;
			this.dbDistance.dValue = 0;
			resources.ApplyResources(this.dbDistance, "dbDistance");
			this.dbDistance.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.dbDistance.Name = "dbDistance";
			this.dbDistance.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbDistance.Leave += new System.EventHandler(this.dbDistance_Leave);
			// 
			// dbEndX
			// 
			this.dbEndX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbEndX.decimalPlaces = 0;
			this.dbEndX.dValue = 0;
			resources.ApplyResources(this.dbEndX, "dbEndX");
			this.dbEndX.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.dbEndX.Name = "dbEndX";
			this.dbEndX.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbEndX.Leave += new System.EventHandler(this.dbEndX_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// dbStartX
			// 
			this.dbStartX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbStartX.decimalPlaces = 0;
			this.dbStartX.dValue = 0;
			resources.ApplyResources(this.dbStartX, "dbStartX");
			this.dbStartX.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.dbStartX.Name = "dbStartX";
			this.dbStartX.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbStartX.Leave += new System.EventHandler(this.dbStartX_Leave);
			// 
			// dbDistanceY
			// 
			this.dbDistanceY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbDistanceY.decimalPlaces = 0;
			this.dbDistanceY.dValue = 0;
			resources.ApplyResources(this.dbDistanceY, "dbDistanceY");
			this.dbDistanceY.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.dbDistanceY.Name = "dbDistanceY";
			this.dbDistanceY.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbDistanceY.Leave += new System.EventHandler(this.dbDistanceY_Leave);
			// 
			// groupBoxDeepening
			// 
			this.groupBoxDeepening.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupBoxDeepening.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxDeepening.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBoxDeepening.Controls.Add(this.grpParamDeep2);
			this.groupBoxDeepening.Controls.Add(this.tabsDeep);
			this.groupBoxDeepening.Controls.Add(this.groupBoxDeepPlaceing);
			this.groupBoxDeepening.Controls.Add(this.grpParamDeep1);
			this.groupBoxDeepening.Controls.Add(this.checkBoxDeepening);
			resources.ApplyResources(this.groupBoxDeepening, "groupBoxDeepening");
			this.groupBoxDeepening.Name = "groupBoxDeepening";
			// 
			// 
			// 
			this.groupBoxDeepening.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxDeepening.Style.BackColorGradientAngle = 90;
			this.groupBoxDeepening.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxDeepening.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepening.Style.BorderBottomWidth = 1;
			this.groupBoxDeepening.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxDeepening.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepening.Style.BorderLeftWidth = 1;
			this.groupBoxDeepening.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepening.Style.BorderRightWidth = 1;
			this.groupBoxDeepening.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepening.Style.BorderTopWidth = 1;
			this.groupBoxDeepening.Style.CornerDiameter = 4;
			this.groupBoxDeepening.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxDeepening.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupBoxDeepening.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
			this.groupBoxDeepening.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupBoxDeepening.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupBoxDeepening.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// grpParamDeep2
			// 
			this.grpParamDeep2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.grpParamDeep2.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpParamDeep2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpParamDeep2.Controls.Add(this.label3);
			this.grpParamDeep2.Controls.Add(this.dbDeepDepth2);
			this.grpParamDeep2.Controls.Add(this.label4);
			this.grpParamDeep2.Controls.Add(this.dbDeepDiameter2);
			resources.ApplyResources(this.grpParamDeep2, "grpParamDeep2");
			this.grpParamDeep2.Name = "grpParamDeep2";
			// 
			// 
			// 
			this.grpParamDeep2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpParamDeep2.Style.BackColorGradientAngle = 90;
			this.grpParamDeep2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpParamDeep2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep2.Style.BorderBottomWidth = 1;
			this.grpParamDeep2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpParamDeep2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep2.Style.BorderLeftWidth = 1;
			this.grpParamDeep2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep2.Style.BorderRightWidth = 1;
			this.grpParamDeep2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep2.Style.BorderTopWidth = 1;
			this.grpParamDeep2.Style.CornerDiameter = 4;
			this.grpParamDeep2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpParamDeep2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpParamDeep2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
			this.grpParamDeep2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpParamDeep2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpParamDeep2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dbDeepDepth2
			// 
			this.dbDeepDepth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbDeepDepth2.decimalPlaces = 0;
			this.dbDeepDepth2.dValue = 0;
			resources.ApplyResources(this.dbDeepDepth2, "dbDeepDepth2");
			this.dbDeepDepth2.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.dbDeepDepth2.Name = "dbDeepDepth2";
			this.dbDeepDepth2.Leave += new System.EventHandler(this.dbDeepDepth2_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// dbDeepDiameter2
			// 
			this.dbDeepDiameter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbDeepDiameter2.decimalPlaces = 0;
			this.dbDeepDiameter2.dValue = 0;
			resources.ApplyResources(this.dbDeepDiameter2, "dbDeepDiameter2");
			this.dbDeepDiameter2.MeasureTyp = DoubleEdit.eMeasureTyp.all;
			this.dbDeepDiameter2.Name = "dbDeepDiameter2";
			this.dbDeepDiameter2.Leave += new System.EventHandler(this.dbDeepDiameter2_Leave);
			// 
			// tabsDeep
			// 
			this.tabsDeep.AutoSelectAttachedControl = true;
			this.tabsDeep.CanReorderTabs = false;
			this.tabsDeep.CloseButtonVisible = true;
			this.tabsDeep.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
			this.tabsDeep.ColorScheme.TabBorder = System.Drawing.SystemColors.InactiveCaption;
			this.tabsDeep.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
			this.tabsDeep.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
			this.tabsDeep.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.tabsDeep.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
			this.tabsDeep.ColorScheme.TabItemSelectedBorder = System.Drawing.SystemColors.InactiveCaption;
			this.tabsDeep.ColorScheme.TabItemSeparator = System.Drawing.SystemColors.InactiveCaption;
			this.tabsDeep.ColorScheme.TabItemText = System.Drawing.SystemColors.Desktop;
			resources.ApplyResources(this.tabsDeep, "tabsDeep");
			this.tabsDeep.Name = "tabsDeep";
			this.tabsDeep.SelectedTab = this.tabItem1;
			this.tabsDeep.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabsDeep.Tabs.Add(this.tabItem1);
			this.tabsDeep.Tabs.Add(this.tabItem2);
			this.tabsDeep.Tabs.Add(this.tabItem3);
			this.tabsDeep.TabStop = false;
			this.tabsDeep.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabsDeep_SelectedTabChanged);
			// 
			// tabItem1
			// 
			this.tabItem1.Name = "tabItem1";
			resources.ApplyResources(this.tabItem1, "tabItem1");
			// 
			// tabItem2
			// 
			this.tabItem2.Name = "tabItem2";
			resources.ApplyResources(this.tabItem2, "tabItem2");
			// 
			// tabItem3
			// 
			this.tabItem3.Name = "tabItem3";
			resources.ApplyResources(this.tabItem3, "tabItem3");
			// 
			// groupBoxDeepPlaceing
			// 
			this.groupBoxDeepPlaceing.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupBoxDeepPlaceing.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxDeepPlaceing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBoxDeepPlaceing.Controls.Add(this.radioButtonDeepBoth);
			this.groupBoxDeepPlaceing.Controls.Add(this.radioButtonDeepBegin);
			this.groupBoxDeepPlaceing.Controls.Add(this.radioButtonDeepEnd);
			resources.ApplyResources(this.groupBoxDeepPlaceing, "groupBoxDeepPlaceing");
			this.groupBoxDeepPlaceing.Name = "groupBoxDeepPlaceing";
			// 
			// 
			// 
			this.groupBoxDeepPlaceing.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxDeepPlaceing.Style.BackColorGradientAngle = 90;
			this.groupBoxDeepPlaceing.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxDeepPlaceing.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepPlaceing.Style.BorderBottomWidth = 1;
			this.groupBoxDeepPlaceing.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxDeepPlaceing.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepPlaceing.Style.BorderLeftWidth = 1;
			this.groupBoxDeepPlaceing.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepPlaceing.Style.BorderRightWidth = 1;
			this.groupBoxDeepPlaceing.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDeepPlaceing.Style.BorderTopWidth = 1;
			this.groupBoxDeepPlaceing.Style.CornerDiameter = 4;
			this.groupBoxDeepPlaceing.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxDeepPlaceing.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupBoxDeepPlaceing.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
			this.groupBoxDeepPlaceing.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupBoxDeepPlaceing.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupBoxDeepPlaceing.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// grpParamDeep1
			// 
			this.grpParamDeep1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.grpParamDeep1.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpParamDeep1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpParamDeep1.Controls.Add(this.labelDeepDiameter);
			this.grpParamDeep1.Controls.Add(this.doubleBoxDeepDepth);
			this.grpParamDeep1.Controls.Add(this.labelDeepDepht);
			this.grpParamDeep1.Controls.Add(this.doubleBoxDeepDiameter);
			resources.ApplyResources(this.grpParamDeep1, "grpParamDeep1");
			this.grpParamDeep1.Name = "grpParamDeep1";
			// 
			// 
			// 
			this.grpParamDeep1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpParamDeep1.Style.BackColorGradientAngle = 90;
			this.grpParamDeep1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpParamDeep1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep1.Style.BorderBottomWidth = 1;
			this.grpParamDeep1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpParamDeep1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep1.Style.BorderLeftWidth = 1;
			this.grpParamDeep1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep1.Style.BorderRightWidth = 1;
			this.grpParamDeep1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpParamDeep1.Style.BorderTopWidth = 1;
			this.grpParamDeep1.Style.CornerDiameter = 4;
			this.grpParamDeep1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpParamDeep1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpParamDeep1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
			this.grpParamDeep1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpParamDeep1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpParamDeep1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnAttributeGroup
			// 
			this.btnAttributeGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAttributeGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnAttributeGroup, "btnAttributeGroup");
			this.btnAttributeGroup.Name = "btnAttributeGroup";
			this.btnAttributeGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAttributeGroup.Click += new System.EventHandler(this.btnAttributeGroup_Click);
			// 
			// btnAttrib
			// 
			this.btnAttrib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAttrib.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnAttrib, "btnAttrib");
			this.btnAttrib.Name = "btnAttrib";
			this.btnAttrib.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAttrib.Click += new System.EventHandler(this.btnAttrib_Click);
			// 
			// FreeBoringsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnAttrib);
			this.Controls.Add(this.btnAttributeGroup);
			this.Controls.Add(this.groupBoxDeepening);
			this.Controls.Add(this.groupBox1);
			this.Name = "FreeBoringsDlg";
			this.Load += new System.EventHandler(this.FreeBoringsDlg_Load);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.groupBoxDeepening, 0);
			this.Controls.SetChildIndex(this.btnAttributeGroup, 0);
			this.Controls.SetChildIndex(this.btnAttrib, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grpRange.ResumeLayout(false);
			this.grpRange.PerformLayout();
			this.groupBoxDeepening.ResumeLayout(false);
			this.grpParamDeep2.ResumeLayout(false);
			this.grpParamDeep2.PerformLayout();
			this.groupBoxDeepPlaceing.ResumeLayout(false);
			this.grpParamDeep1.ResumeLayout(false);
			this.grpParamDeep1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Used when there is no MDI parent. Each component with an id of at least 0 and a
		/// direction is replaced by its buffer node mBufferIDs[i] and turned into a solid. The
		/// boring is then placed straight into the project tree.
		/// </summary>
		protected override void ReplaceComponentsForAllplan()
		{
			try
			{
				int iCntComp = mCntCompo;
				new ProjectData();

				int cnc = -1;

				for (int i = 0; i < iCntComp; i += 1)
				{
					if (mCompoIDs[i] >= 0)
					{
						if (mCompoDirs[i] != null)
						{
							int sID = mCompoIDs[i];
							bool bOK = ProjectTree().BOUGH_Replace(sID, TBuffer(), mBufferIDs[i]);
							// Noch ein SolidModel erstellen
							if (bOK)
							{
								bOK = ProjectTree().SOLID_Compute(sID);
								if (bOK)
								{
									int iCnt = ProjectTree().SOLID_CollectionCreate(sID);

									if (iCnt > 0)
									{
										// Only solid index 0 of a replaced component becomes an
										// object; the placed boring below gets one object per
										// solid.
										MBaseObj.CreateFromSolid(ProjectTree(), 0);
									} // if(iCnt>0)
								} // if(bOk = ...)
							} // if (bOK = ...)
						}
					}
				} // for(int i=0; i<iCntComp; ...)

				NCTreeStructW buffer = ProjectTree();

				TreeCNCFreeBorings mTreeFB = new TreeCNCFreeBorings(null, buffer);
				// This writes into the dialog's copy, so a later boringParam read returns
				// cylinder_and_symbols.
				mPara.eSymTyp = eBoringSymbolTyp.cylinder_and_symbols;
				// The axis is scaled by 100 here without the depth adjustment DoInBuffer applies.
				int iSolList = mTreeFB.PlaceBoringComponent(mBoringAxis * 100.0, mPara, 0, mStartPoint, mEndPoint, mJointID, ref cnc);

				if (iSolList > 0)
				{
					if (buffer.SOLID_Compute(iSolList))
					{
						int iCnt = buffer.SOLID_CollectionCreate(iSolList);

						if (iCnt > 0)
						{
							for (int i = 0; i < iCnt; ++i)
							{
								MBaseObj.CreateFromSolid(ProjectTree(), i);
							}
						}
					}
				}
			} // try
			catch (Exception ex) { Globals.AddError(ex); }
		}

		protected override void ReplaceComponents()
		{
			// Without an MDI parent there is no view or undo list to use, so the Allplan path
			// handles the update.
			if (mMdiParent == null)
			{
				ReplaceComponentsForAllplan();
				return;
			}

			try
			{
				NCTreeStructW tmp;
				int iCnt = 0;

				UndoBaseObj undoPlace = new UndoBaseObj();
				undoPlace.text = this.Text;

				// Two undo parts: undoBough holds the replaced components and undoRoofs holds the
				// newly placed borings. Both are combined in undoPlace.
				UndoNcTreeObj undoBough = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
				UndoNcTreeObj undoRoofs = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);

				foreach(int compoID in mCompoIDs)
				{
					tmp = new NCTreeStructW(false);
					// The component's subtree is put into tmp before BOUGH_Replace, so the undo
					// entry holds it as it was before the buffer version replaced it.
					tmp.BOUGH_InsertNode(0, true, ProjectTree(), compoID);
					// Here each buffer node has the same id as its component; the Allplan path
					// uses mBufferIDs[i] instead.
					if (ProjectTree().BOUGH_Replace(compoID, TBuffer(), compoID))
					{
						if (ProjectTree().SOLID_Compute(compoID))
						{
							iCnt = ProjectTree().SOLID_CollectionCreate(compoID);

							mMdiParent.view.AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(ProjectTree(), 0));
						}

						undoBough.AddPartialTree(tmp, compoID, compoID);
					}
				}//foreach(int compoID in mCompoIDs)

				// Auto-cut runs only after every component has been replaced.
				foreach (int compoID in mCompoIDs)
				{
					mMdiParent.mProject.RoofNumbersAutoCut(compoID);
				}

				int iParentId = ProjectTree().NODE_GetParentID(mStartPoint.mNodeID, 1);

				// Entries come in (boring, joint) pairs, hence the step of 2; a -1 boring entry
				// skips the whole pair.
				for (int i = 0; i < mBohrIDs.Count; i += 2)
				{
					int iBohrID = -1;
					if (mBohrIDs[i].mVal != -1)
						iBohrID = ProjectTree().BOUGH_InsertNode(iParentId, false, TBuffer(), mBohrIDs[i].mVal);
					else
						continue;
					// The buffer's joint id is made current so the boring just inserted joins it.
					if (ProjectTree().JOINT_SetAsCurrent(mBohrIDs[i + 1].mVal))
					{
						ProjectTree().JOINT_Add(iBohrID);
					}
					
					if (ProjectTree().SOLID_Compute(iBohrID))
					{
						iCnt = ProjectTree().SOLID_CollectionCreate(iBohrID);

						for (int u = 0; u != iCnt; ++u)
							mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), u));
						// The attribute macros and attributes chosen with the two buttons are
						// applied to each boring that computes a solid.
						mMdiParent.SetAttributeMarco(new List<int>(){iBohrID}, mAttribGroup);
						mMdiParent.SetAttributes(new List<int> () { iBohrID }, mAttrib);


						// Only borings that produced at least one solid are added to the undo
						// record.
						if (iCnt > 0)
						{
							tmp = new NCTreeStructW(false);
							tmp.BOUGH_InsertNode(0, true, ProjectTree(), iBohrID);
							undoRoofs.AddPartialTree(tmp, iBohrID, iBohrID);
						}
					}
				} // for(int i=0; i<mBohrIDs.Count; i+=2)

				// Each part is attached, and the whole record stored, only while its disposed flag
				// is false.
				if (!undoBough.disposed)
					undoPlace.AddPartial(undoBough);
				if (!undoRoofs.disposed)
					undoPlace.AddPartial(undoRoofs);

				if (!undoPlace.disposed)
					mMdiParent.AddUndo(undoPlace);
			} // try
			catch (Exception ex) { Globals.AddError(ex); }
		}

		/// <summary>
		/// Rebuilds every boring in the buffer from the current controls and resets mBohrIDs. The
		/// finally block runs on every exit, including the early returns.
		/// </summary>
		protected override void DoInBuffer()
		{
			try
			{
				if (mCntCompo < 1) return;

				EqRay BoringAxis;
				int cnc = -1;


				// With a Tag present, the original direction is multiplied by the hole depth when
				// depth is limited, or by the depth plus 100 when it is not.
				if (mBoringAxis.Tag != null)
				{
					if (checkBoxDepthLimited.Checked)
						BoringAxis = new EqRay(false, mBoringAxis.Org, mBoringAxis.Dir * doubleBoxHoleDepth.dValue);
					else
						BoringAxis = new EqRay(false, mBoringAxis.Org, mBoringAxis.Dir * (doubleBoxHoleDepth.dValue + 100));
				}
				else
				{
					// Without a Tag, the direction is rescaled to an exact length. If the scaled
					// length is 250 and the depth is 60, the factor is 0.24 and the length becomes
					// 60. Unlimited, the factor is 1 + 100/250 = 1.4, giving 350, which is 100
					// beyond the axis.
					BoringAxis = mBoringAxis * 100.0;
					if (checkBoxDepthLimited.Checked)
						BoringAxis.Dir *= (doubleBoxHoleDepth.dValue/BoringAxis.Dir.Length());
					else
						BoringAxis.Dir *= (1.0 + 100.0 / BoringAxis.Dir.Length());
				}
				
				TreeCNCFreeBorings mTreeFB = new TreeCNCFreeBorings(mMdiParent, TBuffer());
				mBohrIDs = new intCollection();

				if (mBoringAxis.Tag is EqRay)
				{
					// Row origins are given in the first component's local coordinates; this
					// matrix maps each one into buffer coordinates.
					Matrix43 om = new Matrix43(TBuffer().NODE_GetMatrix(mCompoIDs[0]));

					int start = 0;
					int cnt = (int)dbAmount.dValue;
					// With the start boring off and more than one boring, position 0 is skipped
					// and the end index is raised by one. For cnt 3 this gives positions 1 to 3,
					// at StartX + dist, + 2·dist, + 3·dist.
					if (!chbStartDrill.Checked)
					{
						if (cnt > 1)
						{
							start += 1;
							cnt += 1;
						}
					}

					// The step turns negative when the row runs backwards. Start 500, end 100 and
					// distance 100 give X values 500, 400, and so on.
					double dist = Math.Abs(dbDistance.dValue);
					if (dbStartX.dValue > dbEndX.dValue)
						dist = -dist;

					while (start < cnt)
					{
						// With the end boring on, the last position snaps to EndX, which absorbs
						// any rounding in the spacing.
						if (chbEndDrill.Checked && (start+1) == cnt)
							BoringAxis.Org.X = dbEndX.dValue;
						else
							BoringAxis.Org.X = dbStartX.dValue + start * dist;
						// Y and Z come from mBoringAxis, which FreeBoringsDlg_Load and
						// dbDistanceY_Leave set; only X varies along the row.
						BoringAxis.Org.Y = mBoringAxis.Org.Y;
						BoringAxis.Org.Z = mBoringAxis.Org.Z;
						om.TransPoint(BoringAxis.Org);

						intCollection lsCreatedBoring = mTreeFB.PlaceBoringAlongAxis(mBufferIDs, mPara, BoringAxis, ref mStartPoint, ref mEndPoint);

						if (lsCreatedBoring != null && lsCreatedBoring.Count > 0)
						{
							// One joint per position groups all the nodes that
							// PlaceBoringAlongAxis created there.
							mJointID = TBuffer().JOINT_Create(mStringMan.FindStringByKey("Bohr-Frei"), 50008);
							foreach (intObj ltmp in lsCreatedBoring)
								TBuffer().JOINT_Add(ltmp.mVal);

							mBohrIDs.Add(mTreeFB.PlaceBoringComponent(BoringAxis, mPara, mCompoIDs[0], mStartPoint, mEndPoint, mJointID, ref cnc));
							mBohrIDs.Add(mJointID);
						}
						++start;
					}

					// Returns so the per-origin path below does not also run for a row.
					return;
				}
				// When Tag is not a VecXYZ[], a single null entry makes the loop run once with the
				// axis origin unchanged.
				VecXYZ[] origins = mBoringAxis.Tag as VecXYZ[];
				if (origins == null)
				{
					origins = new VecXYZ[1];
				}

				foreach (VecXYZ origin in origins)
				{
					if (origin != null)
						BoringAxis.Org = origin;
					intCollection lsCreatedBoring = mTreeFB.PlaceBoringAlongAxis(mBufferIDs, mPara, BoringAxis, ref mStartPoint, ref mEndPoint);

					if (lsCreatedBoring != null && lsCreatedBoring.Count > 0)
					{
						mJointID = TBuffer().JOINT_Create(mStringMan.FindStringByKey("Bohr-Frei"), 50008);
						foreach (intObj ltmp in lsCreatedBoring)
							TBuffer().JOINT_Add(ltmp.mVal);

						// Unlike the row path, the boring is placed under the start point's node
						// rather than the first component.
						mBohrIDs.Add(mTreeFB.PlaceBoringComponent(BoringAxis, mPara, mStartPoint.mNodeID, mStartPoint, mEndPoint, mJointID, ref cnc));
						mBohrIDs.Add(mJointID);
					}
				}
			}
			finally
			{
				// Keeps WithDepthLimited in step with the check box even after an early return or
				// an exception.
				mPara.WithDepthLimited = checkBoxDepthLimited.Checked;
			}
		}

		/// <summary>
		/// Writes mPara as XML to the standard path, overwriting any earlier file. The result is
		/// true in every case; errors are only passed to Globals.AddError.
		/// </summary>
		protected override bool SaveAsStandard()
		{
			// XmlSerializer Klasse instanzieren
			StreamWriter s = null;

			try
			{
				if (mPara != null)
				{
					XmlSerializer oSerializer = new XmlSerializer(typeof(FreeBoringsParam));
					s = new StreamWriter(Globals.standardPath + @"XmlFiles\FreeBoringsParam.xml", false);

					oSerializer.Serialize(s, mPara);
				}

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				if (s != null)
					s.Close();
			}

			return true;
		}

		/// <summary>
		/// When the standard file exists, mPara is replaced by the loaded object and the controls
		/// are filled from it, using the deepening values of the currently selected tab.
		/// </summary>
		protected override void FromStandard()
		{
			FileStream fs = null;

			// XmlSerializer Klasse instanzieren
			try
			{
				if (File.Exists(Globals.standardPath + @"XmlFiles\FreeBoringsParam.xml"))
				{
					XmlSerializer oSerializer = new XmlSerializer(typeof(FreeBoringsParam));
					fs = new FileStream(Globals.standardPath + @"XmlFiles\FreeBoringsParam.xml", FileMode.Open);
					mPara = (FreeBoringsParam)oSerializer.Deserialize(fs);

					doubleBoxDiameter.dValue = mPara.BoringDiameter;
					doubleBoxHoleDepth.dValue = mPara.BoringDepth;

					checkBoxDepthLimited.Checked = mPara.WithDepthLimited;

					BoringDeepParams deepParam = mPara.DeepParams[tabsDeep.SelectedTabIndex];
					checkBoxDeepening.Checked = !(deepParam.mDeepPlaceType == -1);

					doubleBoxDeepDiameter.dValue = deepParam.mDeepDiameter1;
					doubleBoxDeepDepth.dValue = deepParam.mDeepDepth1;

					dbDeepDiameter2.dValue = deepParam.mDeepDiameter2;
					dbDeepDepth2.dValue = deepParam.mDeepDepth2;

					// A place type other than 0, 1 or 2 leaves the radio buttons as they were,
					// unlike Load, which falls back to Begin.
					switch (deepParam.mDeepPlaceType)
					{
						case 0:
							radioButtonDeepBegin.Checked = true;
							break;
						case 1:
							radioButtonDeepEnd.Checked = true;
							break;
						case 2:
							radioButtonDeepBoth.Checked = true;
							break;
						default:
							break;
					}
				} // if(File.Exists(Globals.standardPath + @"XmlFiles\FreeBoringsParam.xml"))
			} // try
			catch (Exception ex)
			{
				Globals.AddError(ex);
			} // catch(...)
			finally
			{
				if (fs != null)
					fs.Close();
			} // finally

			// Runs whether or not a file was loaded.
			InvalidateBuffer();
		}
		/// <summary>
		/// Hides the base method: it syncs the enabled state of the depth field, then defers to the
		/// base version. With mPara null, the base is not called.
		/// </summary>
		protected void InvalidateBuffer()
		{
			try
			{
				if (mPara == null) return;

				bool bChecked = checkBoxDepthLimited.Checked;

				labelHoleDepth.Enabled = bChecked;
				doubleBoxHoleDepth.Enabled = bChecked;


				base.InvalidateBuffer();

			} // try
			catch (Exception ex) { Globals.AddError(ex); }
		}


		private void FreeBoringsDlg_Load(object sender, System.EventArgs e)
		{
			if (mPara == null)
				return;

			doubleBoxDiameter.dValue = mPara.BoringDiameter;
			checkBoxDepthLimited.Checked = mPara.WithDepthLimited;
			doubleBoxHoleDepth.dValue = mPara.BoringDepth;
			doubleBoxHoleDepth.Enabled = mPara.WithDepthLimited;

			// Tab 0 matches the designer's initial tab, tabItem1.
			BoringDeepParams deepParam = mPara.DeepParams[0];
			checkBoxDeepening.Checked = !(deepParam.mDeepPlaceType == -1);

			doubleBoxDeepDiameter.dValue = deepParam.mDeepDiameter1;
			doubleBoxDeepDepth.dValue = deepParam.mDeepDepth1;

			dbDeepDiameter2.dValue = deepParam.mDeepDiameter2;
			dbDeepDepth2.dValue = deepParam.mDeepDepth2;

			// Place type -1 also selects Begin, so that choice is ready when deepening is switched
			// on.
			switch(deepParam.mDeepPlaceType)
				{
					case 0:
					default:
						radioButtonDeepBegin.Checked = true;
						break;
					case 1:
						radioButtonDeepEnd.Checked = true;
						break;
					case 2:
						radioButtonDeepBoth.Checked = true;
						break;
				}

			// The buffer must exist before the TBuffer() calls below.
			CreateNcTreeBuffer();

			if (mBoringAxis.Tag is EqRay)
			{
				// The first component is made current before its inverse matrix is read.
				TBuffer().NODE_SetAsCurrent(mCompoIDs[0]);
				EqRay side = (EqRay)(mBoringAxis.Tag);
				Matrix43 m = new Matrix43(TBuffer().NODE_GetCurrentMatrixInv());
				miRS = NcCollisionCollectionW.GetRefSide(TBuffer(), mCompoIDs[0], mBoringAxis.Dir.convertW());
				double dMovementY = 0, dMovementZ = 0;
				XYZW movement = TBuffer().SOLID_MovementGet(-1);
				if (movement != null)
				{
					dMovementY = movement.GetY();
					dMovementZ = movement.GetZ();
				}

				// Sides 1 and 3: dbDistanceY starts at half of parameter 2. Y shifts by (2 - miRS)
				// times half of parameter 1, which is + for side 1 and - for side 3. With
				// parameter 2 at 80 and Z movement at 200, the box shows 40 and mdDistY is 160, so
				// an entry of 30 gives Z 190.
				switch (miRS)
				{
					case 1:
					case 3:
						dbDistanceY.dValue = (TBuffer().NODE_ParameterGet(-1, 2) * 0.5);
						dMovementY += (2 - miRS) * (TBuffer().NODE_ParameterGet(-1, 1) * 0.5);
						mdDistY = dMovementZ - dbDistanceY.dValue;
						break;
					// Sides 2 and 4 do the same with Y and Z swapped; the factor miRS - 3 gives -
					// for side 2 and + for side 4.
					case 2:
					case 4:
						dbDistanceY.dValue = (TBuffer().NODE_ParameterGet(-1, 1) * 0.5);
						dMovementZ += (miRS - 3) * (TBuffer().NODE_ParameterGet(-1, 2) * 0.5);
						mdDistY = dMovementY - dbDistanceY.dValue;
						break;
				}
				// X comes from the side's origin in local coordinates, Y and Z from the movement;
				// the direction is then reversed.
				mBoringAxis.Org = new VecXYZ(m.MultPoint(side.Org).X, dMovementY, dMovementZ);
				mBoringAxis.Dir = mBoringAxis.Dir * -1;

				dbStartX.dValue = mBoringAxis.Org.X;
				dbEndX.dValue = m.MultPoint(side.NewP2).X;
				// The row defaults to a spacing of 100 with both end borings on; the count follows
				// from ComputePartitionMeasurement.
				dbDistance.dValue = 100;
				chbStartDrill.Checked = true;
				chbEndDrill.Checked = true;

				ComputePartitionMeasurement(true);
				mCompoDirs = null;
			}
			else
			{
				// Without an EqRay Tag there is no row, so the range and distance inputs are
				// disabled.
				this.grpRange.Enabled = false;
				this.dbDistanceY.Enabled = false;
			}


			DoInBuffer();
			GeneratePreview(true);

			mbFirstCall = false;
		}



		private void doubleBoxDiameter_Leave(object sender, System.EventArgs e)
		{
			// Only a valid value that differs by more than 0.01 is stored, which avoids a rebuild
			// for negligible edits.
			if (doubleBoxDiameter.bValueOK == true && Math.Abs(doubleBoxDiameter.dValue - mPara.BoringDiameter) > 0.01)
			{
                mPara.BoringDiameter = doubleBoxDiameter.dValue;
                InvalidateBuffer();
			}
		}

		private void doubleBoxHoleDepth_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxHoleDepth.bValueOK == true && Math.Abs(doubleBoxHoleDepth.dValue - mPara.BoringDepth) > 0.01)
			{
                mPara.BoringDepth = doubleBoxHoleDepth.dValue;
                InvalidateBuffer();
			}
		}

		private void doubleBoxDeepDiameter_Leave(object sender, System.EventArgs e)
		{
			// Values belong to the selected tab's deepening set. A rebuild happens only when that
			// set is active (place type not -1); otherwise the value is stored for later.
			if (Math.Abs(doubleBoxDeepDiameter.dValue - mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDiameter1) > 0.01)
			{
				mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDiameter1 = doubleBoxDeepDiameter.dValue;
				if (mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType != -1)
					InvalidateBuffer();
			}
		}

		private void doubleBoxDeepDepth_Leave(object sender, System.EventArgs e)
		{
			if ( Math.Abs(doubleBoxDeepDepth.dValue - mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDepth1) > 0.01)
			{
				mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDepth1 = doubleBoxDeepDepth.dValue;
				if (mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType != -1)
					InvalidateBuffer();
			}
		}

		private void dbDeepDiameter2_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(dbDeepDiameter2.dValue - mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDiameter2) > 0.01)
			{
				mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDiameter2 = dbDeepDiameter2.dValue;
				if (mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType != -1)
					InvalidateBuffer();
			}
		}

		private void dbDeepDepth2_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(dbDeepDepth2.dValue - mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDepth2) > 0.01)
			{
				mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepDepth2 = dbDeepDepth2.dValue;
				if (mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType != -1)
					InvalidateBuffer();
			}
		}

		private void checkBoxDepthLimited_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching the limit on also takes the depth from the box, since it may have been
			// edited while the limit was off.
			if (!mbFirstCall && checkBoxDepthLimited.Checked != mPara.WithDepthLimited)
			{
				mPara.WithDepthLimited = checkBoxDepthLimited.Checked;
				if (mPara.WithDepthLimited)
				{
					mPara.BoringDepth = doubleBoxHoleDepth.dValue;
				}
				InvalidateBuffer();
			}
		}

		private void checkBoxDeepening_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mbFirstCall) return;

			if (checkBoxDeepening.Checked)
			{
				// The place type comes from the radio buttons; Both is the fallback when neither
				// Begin nor End is checked.
				if (radioButtonDeepBegin.Checked)
					mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType = 0;
				else if (radioButtonDeepEnd.Checked)
					mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType = 1;
				else
					mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType = 2;
			}
			else
			{
				mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType = -1;
			}
			InvalidateBuffer();
		}

		private void radioButtonDeepeningTyp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mbFirstCall) return;

			try
			{
				CheckBoxX rb = sender as CheckBoxX;
				// Radio buttons also fire when they become unchecked; those events are ignored.
				if (rb == null || !rb.Checked) return;

				int iTyp = mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType;
				// While deepening is off for this tab, a radio choice is not stored.
				if (iTyp < 0) return;

				switch (rb.Name)
				{
					case "radioButtonDeepBegin":
					default:
						iTyp = 0;
						break;
					case "radioButtonDeepEnd":
						iTyp = 1;
						break;
					case "radioButtonDeepBoth":
						iTyp = 2;
						break;
				}

				if (iTyp != mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType)
				{
					mPara.DeepParams[tabsDeep.SelectedTabIndex].mDeepPlaceType = iTyp;
					InvalidateBuffer();
				}
			} // try
			catch (Exception ex) { Globals.AddError(ex); }
		}

		private void tabsDeep_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
		{
			try
			{
				// The flag suppresses the handlers while the controls are filled with the new
				// tab's stored values.
				mbFirstCall = true;

				BoringDeepParams deepParam = mPara.DeepParams[tabsDeep.SelectedTabIndex];
				checkBoxDeepening.Checked = !(deepParam.mDeepPlaceType == -1);

				doubleBoxDeepDiameter.dValue = deepParam.mDeepDiameter1;
				doubleBoxDeepDepth.dValue = deepParam.mDeepDepth1;

				dbDeepDiameter2.dValue = deepParam.mDeepDiameter2;
				dbDeepDepth2.dValue = deepParam.mDeepDepth2;

				switch (deepParam.mDeepPlaceType)
				{
					case 0:
						radioButtonDeepBegin.Checked = true;
						break;
					case 1:
						radioButtonDeepEnd.Checked = true;
						break;
					case 2:
						radioButtonDeepBoth.Checked = true;
						break;
				}

				mbFirstCall = false;
			} // try
			catch (Exception ex) { Globals.AddError(ex); }
		}

		/// <summary>
		/// Derives the row's count from its spacing, or its spacing from its count, and writes the
		/// result back into the boxes. It returns true on every path.
		/// </summary>
		private bool ComputePartitionMeasurement(bool computeCount)
		{
			// The attribute buttons are disabled when IsSoundAvailable reports false for both 7000
			// and 7001.
			if (!mMdiParent.mSounder.IsSoundAvailable(7000) && !mMdiParent.mSounder.IsSoundAvailable(7001))
			{
				btnAttrib.Enabled = false;
				btnAttributeGroup.Enabled = false;
			}
			double len = Math.Abs(dbEndX.dValue - dbStartX.dValue);
			// A range or spacing below 0.1 collapses the row to a single boring.
			if (len < 0.1 || Math.Abs(dbDistance.dValue) < 0.1)
			{
				dbAmount.dValue = 1;
				return true;
			}
			if (mbFixMeasure)
			{
				if (computeCount)
				{
					// Fixed spacing: a length of 450 with a spacing of 100 gives 4.5, so 4 + 2 = 6
					// borings; 400 gives exactly 4, so 5 borings. The end check boxes are not used
					// here.
					dbAmount.dValue = len / dbDistance.dValue;
					if ((int)dbAmount.dValue == 0)
					{
						dbDistance.dValue = Math.Abs(dbEndX.dValue - dbStartX.dValue);
						dbAmount.dValue = 2;
						return true;
					}
					if ((int)dbAmount.dValue - dbAmount.dValue != 0)
					{
						dbAmount.dValue = (int)dbAmount.dValue + 2;
					}
					else
					{
						dbAmount.dValue = (int)dbAmount.dValue + 1;
					}
				}
			}
			else
			{
				if (computeCount)
				{
					// Free spacing rounds to the nearest count: 450/100 + 0.51 gives 5. The
					// spacing becomes 450/5 = 90 and the count 6, minus one for each end boring
					// that is off.
					dbAmount.dValue = (int)(len / dbDistance.dValue + 0.51);
					if (dbAmount.dValue == 0)
					{
						dbDistance.dValue = Math.Abs(dbEndX.dValue - dbStartX.dValue);
						dbAmount.dValue = 2;
						return true;
					}
					dbDistance.dValue = len / dbAmount.dValue;
					dbAmount.dValue += 1;
					if (!chbStartDrill.Checked)
					{
						--dbAmount.dValue;
					}
					if (!chbEndDrill.Checked)
					{
						--dbAmount.dValue;
					}
				}
				else
				{
					// Count to spacing: amount 4 with the start boring off gives 4 gaps, so a
					// length of 400 yields a spacing of 100. Counts of 1 or less leave the boxes
					// unchanged.
					int disCount = (int)dbAmount.dValue - 1;
					if (disCount <= 0)
					{
						return true;
					}
					if (!chbStartDrill.Checked)
						++disCount;
					if (!chbEndDrill.Checked)
						++disCount;

					dbDistance.dValue = len/disCount;
					if (len < 0.1)
					{
						dbAmount.dValue = 1;
						return true;
					}
				}
			}
			return true;
		}

		private void dbDistanceY_Leave(object sender, System.EventArgs e)
		{
			if (!mbFirstCall && Math.Abs(dbDistanceY.dValue - mdValue) > 0.001)
			{
				// Sides 1 and 3 move the origin in Z, the others in Y, offset by mdDistY from
				// FreeBoringsDlg_Load.
				if (miRS == 1 || miRS == 3)
					mBoringAxis.Org.Z = dbDistanceY.dValue + mdDistY;
				else
					mBoringAxis.Org.Y = dbDistanceY.dValue + mdDistY;

				InvalidateBuffer();
			}
		}

		private void dbStartX_Leave(object sender, System.EventArgs e)
		{
			// A new start, end or spacing recomputes the count, and in free mode also the spacing.
			if (!mbFirstCall && Math.Abs(dbStartX.dValue - mdValue) > 0.001)
			{
				ComputePartitionMeasurement(true);
				InvalidateBuffer();
			}
		}

		private void dbEndX_Leave(object sender, System.EventArgs e)
		{
			if (!mbFirstCall && Math.Abs(dbEndX.dValue - mdValue) > 0.001)
			{
				ComputePartitionMeasurement(true);
				InvalidateBuffer();
			}
		}

		private void dbDistance_Leave(object sender, System.EventArgs e)
		{
			if (!mbFirstCall && Math.Abs(dbDistance.dValue - mdValue) > 0.001)
			{
				ComputePartitionMeasurement(true);
				InvalidateBuffer();
			}
		}

		private void dbAmount_Leave(object sender, System.EventArgs e)
		{
			if (!mbFirstCall && dbAmount.dValue != mdValue)
			{
				// An edited count recomputes the spacing instead.
				ComputePartitionMeasurement(false);
				InvalidateBuffer();
			}
		}

		private void chbStartDrill_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!mbFirstCall)
			{
				// Toggling an end boring adds or removes one from the count so the spacing stays
				// the same; the count never drops below 1.
				if (chbStartDrill.Checked)
				{
					dbAmount.dValue += 1;
				}
				else
				{
					dbAmount.dValue -= 1;
				}

				if (dbAmount.dValue == 0)
					dbAmount.dValue = 1;

				InvalidateBuffer();
			}
		}

		private void chbEndDrill_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!mbFirstCall)
			{
				if (chbEndDrill.Checked)
				{
					dbAmount.dValue += 1;
				}
				else
				{
					dbAmount.dValue -= 1;
				}

				if (dbAmount.dValue == 0)
					dbAmount.dValue = 1;

				InvalidateBuffer();
			}
		}

		private void doubleBox_Enter(object sender, EventArgs e)
		{
			// Range boxes record their value on entry for the Leave comparison; the diameter and
			// depth boxes compare with mPara instead.
			mdValue = ((DoubleBox)sender).dValue;
		}

		private void btnAttributeGroup_Click(object sender, EventArgs e)
		{
			// The chosen macros are applied to each new boring in ReplaceComponents.
			mMdiParent.GetChangeAttributeMacros(ref mAttribGroup);
		}

		private void btnAttrib_Click(object sender, EventArgs e)
		{
			try
			{
				mMdiParent.GetChangeAttribute(ref mAttrib);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
