/*
 * A tabbed settings dialog for a master parameter set: collar sizes and borings, kerf options,
 * marking mode, ridge scarph side and boring, projecting edge borings, and timber material. The
 * constructor clones the stored defaults into the working field mParam, and the Load handler fills
 * every control from defaultValues.mMasterParam. EndOK and SaveStandard both call SetMasterParams
 * to copy the controls back into mParam. SaveStandard then replaces the stored defaults with a
 * clone of it. The param property only hands out and takes values produced by Clone.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using WW.Math;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using WW.Cad.Model.Tables;
using Microsoft.Win32;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;

namespace Beaver.Forms
{
	/// <summary>
	/// Dialog on top of BeaverBaseForm, whose EndOK and SaveStandard overrides are the points where
	/// edited values leave the form.
	/// </summary>
	public class MasterImportControllerDlg : BeaverBaseForm
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMinWidthC;
        private System.Windows.Forms.Label labelDurchm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelBreite;
        private System.Windows.Forms.Label labelHoehe;
        private System.Windows.Forms.Label labelDurchm3;
        /// <summary>
        /// Every DoubleBox is set up in InitializeComponent with no decimal places and measure type
        /// mmINT, and its value is read and written through dValue.
        /// </summary>
        private DoubleEdit.DoubleBox doubleBoxCollarWidth;
        private DoubleEdit.DoubleBox doubleBoxDiameterCollarRafterBoring;
        private DoubleEdit.DoubleBox doubleBoxDiameterCollarPurlinBoring;
        private DoubleEdit.DoubleBox doubleBoxCollarThickness;
        private DoubleEdit.DoubleBox doubleBoxRidgeScarphDiameterBoring;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelBohDurchmKnaggeSparren;
        private System.Windows.Forms.Label labelAbstandBohObenKnagge;
        private System.Windows.Forms.Label labelAbstandBohUntenKnagge;
        private DoubleEdit.DoubleBox doubleBoxProjectingEdgeDiameterBoring;
        private DoubleEdit.DoubleBox doubleBoxProjectingEdgeDistanceBoringTop;
        private DoubleEdit.DoubleBox doubleBoxProjectingEdgeDistanceBoringBottom;
        private System.Windows.Forms.Label labelMaterial;
        private System.Windows.Forms.Label labelCurrMaterial;

        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem Tab3;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem Tab4;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem Tab1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem Tab2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem Tab6;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.TabItem Tab5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBohCollarPurlinBoring;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBohCollarRafterBoring;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAusrissfrei;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxKerfsWithBorings;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUnlimitPurlinWidthForJackRafterKerfs;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUnlimitPurlinWidthForKerfs;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxMarkierung;
        /// <summary>
        /// Although named as radio buttons, these are CheckBoxX controls set to the RadioButton
        /// style in InitializeComponent, and each pair shares a GroupPanel.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonMarkingWithMarker;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonMarkingAsKerf;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxFirstlage;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonRidgeScarphRight;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonRidgeScarphLeft;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRidgeScarphBoring;
        private DevComponents.DotNetBar.ButtonX buttonChangeMaterial;
        /// <summary>
        /// Working parameter object; it holds the edited values after EndOK or SaveStandard and is
        /// exposed through param.
        /// </summary>
        private NcCalmevexMasterParamW mParam;


        /// <summary>
        /// InitializeComponent must run first, because mParam and the cancel button setting below
        /// change state that the designer code also sets.
        /// </summary>
        public MasterImportControllerDlg(MDIParent parent)
            : base(parent)
		{
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();
            // The working object is a Clone of the stored defaults, so the defaults are written
            // only in SaveStandard.
            mParam = defaultValues.mMasterParam.Clone();
            // InitializeComponent sets buttonCancelVisible to true, and this later assignment
            // hides the cancel button again; moving it above InitializeComponent would lose its
            // effect.
            buttonCancelVisible = false;
        }

		/// <summary>
		/// Disposes the designer container, which owns the TabItems created with it, then lets the
		/// base form dispose itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterImportControllerDlg));
            this.doubleBoxCollarWidth = new DoubleEdit.DoubleBox();
            this.labelHoehe = new System.Windows.Forms.Label();
            this.labelBreite = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelDurchm = new System.Windows.Forms.Label();
            this.doubleBoxCollarThickness = new DoubleEdit.DoubleBox();
            this.doubleBoxDiameterCollarRafterBoring = new DoubleEdit.DoubleBox();
            this.doubleBoxDiameterCollarPurlinBoring = new DoubleEdit.DoubleBox();
            this.labelMinWidthC = new System.Windows.Forms.Label();
            this.doubleBoxRidgeScarphDiameterBoring = new DoubleEdit.DoubleBox();
            this.labelDurchm3 = new System.Windows.Forms.Label();
            this.labelMaterial = new System.Windows.Forms.Label();
            this.labelCurrMaterial = new System.Windows.Forms.Label();
            this.doubleBoxProjectingEdgeDiameterBoring = new DoubleEdit.DoubleBox();
            this.labelAbstandBohUntenKnagge = new System.Windows.Forms.Label();
            this.labelAbstandBohObenKnagge = new System.Windows.Forms.Label();
            this.doubleBoxProjectingEdgeDistanceBoringBottom = new DoubleEdit.DoubleBox();
            this.doubleBoxProjectingEdgeDistanceBoringTop = new DoubleEdit.DoubleBox();
            this.labelBohDurchmKnaggeSparren = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBoxBohCollarPurlinBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxBohCollarRafterBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Tab1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBoxAusrissfrei = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxKerfsWithBorings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxUnlimitPurlinWidthForJackRafterKerfs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxUnlimitPurlinWidthForKerfs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Tab4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxMarkierung = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonMarkingWithMarker = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonMarkingAsKerf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Tab3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxFirstlage = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonRidgeScarphRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonRidgeScarphLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRidgeScarphBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Tab2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.buttonChangeMaterial = new DevComponents.DotNetBar.ButtonX();
            this.Tab6 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.Tab5 = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.groupBoxMarkierung.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.groupBoxFirstlage.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // doubleBoxCollarWidth
            // 
            this.doubleBoxCollarWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCollarWidth.decimalPlaces = 0;
            this.doubleBoxCollarWidth.dValue = 0;
            resources.ApplyResources(this.doubleBoxCollarWidth, "doubleBoxCollarWidth");
            this.doubleBoxCollarWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxCollarWidth.Name = "doubleBoxCollarWidth";
            // 
            // labelHoehe
            // 
            this.labelHoehe.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHoehe, "labelHoehe");
            this.labelHoehe.Name = "labelHoehe";
            // 
            // labelBreite
            // 
            this.labelBreite.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBreite, "labelBreite");
            this.labelBreite.Name = "labelBreite";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelDurchm
            // 
            this.labelDurchm.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDurchm, "labelDurchm");
            this.labelDurchm.Name = "labelDurchm";
            // 
            // doubleBoxCollarThickness
            // 
            this.doubleBoxCollarThickness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCollarThickness.decimalPlaces = 0;
            this.doubleBoxCollarThickness.dValue = 0;
            resources.ApplyResources(this.doubleBoxCollarThickness, "doubleBoxCollarThickness");
            this.doubleBoxCollarThickness.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxCollarThickness.Name = "doubleBoxCollarThickness";
            // 
            // doubleBoxDiameterCollarRafterBoring
            // 
            this.doubleBoxDiameterCollarRafterBoring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDiameterCollarRafterBoring.decimalPlaces = 0;
            this.doubleBoxDiameterCollarRafterBoring.dValue = 0;
            resources.ApplyResources(this.doubleBoxDiameterCollarRafterBoring, "doubleBoxDiameterCollarRafterBoring");
            this.doubleBoxDiameterCollarRafterBoring.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxDiameterCollarRafterBoring.Name = "doubleBoxDiameterCollarRafterBoring";
            // 
            // doubleBoxDiameterCollarPurlinBoring
            // 
            this.doubleBoxDiameterCollarPurlinBoring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDiameterCollarPurlinBoring.decimalPlaces = 0;
            this.doubleBoxDiameterCollarPurlinBoring.dValue = 0;
            resources.ApplyResources(this.doubleBoxDiameterCollarPurlinBoring, "doubleBoxDiameterCollarPurlinBoring");
            this.doubleBoxDiameterCollarPurlinBoring.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxDiameterCollarPurlinBoring.Name = "doubleBoxDiameterCollarPurlinBoring";
            // 
            // labelMinWidthC
            // 
            this.labelMinWidthC.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelMinWidthC, "labelMinWidthC");
            this.labelMinWidthC.Name = "labelMinWidthC";
            // 
            // doubleBoxRidgeScarphDiameterBoring
            // 
            this.doubleBoxRidgeScarphDiameterBoring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxRidgeScarphDiameterBoring.decimalPlaces = 0;
            this.doubleBoxRidgeScarphDiameterBoring.dValue = 0;
            resources.ApplyResources(this.doubleBoxRidgeScarphDiameterBoring, "doubleBoxRidgeScarphDiameterBoring");
            this.doubleBoxRidgeScarphDiameterBoring.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxRidgeScarphDiameterBoring.Name = "doubleBoxRidgeScarphDiameterBoring";
            // 
            // labelDurchm3
            // 
            this.labelDurchm3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDurchm3, "labelDurchm3");
            this.labelDurchm3.Name = "labelDurchm3";
            // 
            // labelMaterial
            // 
            this.labelMaterial.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelMaterial, "labelMaterial");
            this.labelMaterial.Name = "labelMaterial";
            // 
            // labelCurrMaterial
            // 
            this.labelCurrMaterial.BackColor = System.Drawing.Color.Transparent;
            this.labelCurrMaterial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCurrMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.labelCurrMaterial, "labelCurrMaterial");
            this.labelCurrMaterial.Name = "labelCurrMaterial";
            // 
            // doubleBoxProjectingEdgeDiameterBoring
            // 
            this.doubleBoxProjectingEdgeDiameterBoring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxProjectingEdgeDiameterBoring.decimalPlaces = 0;
            this.doubleBoxProjectingEdgeDiameterBoring.dValue = 0;
            resources.ApplyResources(this.doubleBoxProjectingEdgeDiameterBoring, "doubleBoxProjectingEdgeDiameterBoring");
            this.doubleBoxProjectingEdgeDiameterBoring.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxProjectingEdgeDiameterBoring.Name = "doubleBoxProjectingEdgeDiameterBoring";
            // 
            // labelAbstandBohUntenKnagge
            // 
            this.labelAbstandBohUntenKnagge.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAbstandBohUntenKnagge, "labelAbstandBohUntenKnagge");
            this.labelAbstandBohUntenKnagge.Name = "labelAbstandBohUntenKnagge";
            // 
            // labelAbstandBohObenKnagge
            // 
            this.labelAbstandBohObenKnagge.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAbstandBohObenKnagge, "labelAbstandBohObenKnagge");
            this.labelAbstandBohObenKnagge.Name = "labelAbstandBohObenKnagge";
            // 
            // doubleBoxProjectingEdgeDistanceBoringBottom
            // 
            this.doubleBoxProjectingEdgeDistanceBoringBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxProjectingEdgeDistanceBoringBottom.decimalPlaces = 0;
            this.doubleBoxProjectingEdgeDistanceBoringBottom.dValue = 0;
            resources.ApplyResources(this.doubleBoxProjectingEdgeDistanceBoringBottom, "doubleBoxProjectingEdgeDistanceBoringBottom");
            this.doubleBoxProjectingEdgeDistanceBoringBottom.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxProjectingEdgeDistanceBoringBottom.Name = "doubleBoxProjectingEdgeDistanceBoringBottom";
            // 
            // doubleBoxProjectingEdgeDistanceBoringTop
            // 
            this.doubleBoxProjectingEdgeDistanceBoringTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxProjectingEdgeDistanceBoringTop.decimalPlaces = 0;
            this.doubleBoxProjectingEdgeDistanceBoringTop.dValue = 0;
            resources.ApplyResources(this.doubleBoxProjectingEdgeDistanceBoringTop, "doubleBoxProjectingEdgeDistanceBoringTop");
            this.doubleBoxProjectingEdgeDistanceBoringTop.MeasureTyp = DoubleEdit.eMeasureTyp.mmINT;
            this.doubleBoxProjectingEdgeDistanceBoringTop.Name = "doubleBoxProjectingEdgeDistanceBoringTop";
            // 
            // labelBohDurchmKnaggeSparren
            // 
            this.labelBohDurchmKnaggeSparren.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBohDurchmKnaggeSparren, "labelBohDurchmKnaggeSparren");
            this.labelBohDurchmKnaggeSparren.Name = "labelBohDurchmKnaggeSparren";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel5);
            this.tabControl1.Controls.Add(this.tabControlPanel6);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.Tab1);
            this.tabControl1.Tabs.Add(this.Tab4);
            this.tabControl1.Tabs.Add(this.Tab3);
            this.tabControl1.Tabs.Add(this.Tab2);
            this.tabControl1.Tabs.Add(this.Tab6);
            this.tabControl1.Tabs.Add(this.Tab5);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.checkBoxBohCollarPurlinBoring);
            this.tabControlPanel1.Controls.Add(this.checkBoxBohCollarRafterBoring);
            this.tabControlPanel1.Controls.Add(this.doubleBoxCollarWidth);
            this.tabControlPanel1.Controls.Add(this.doubleBoxDiameterCollarRafterBoring);
            this.tabControlPanel1.Controls.Add(this.labelHoehe);
            this.tabControlPanel1.Controls.Add(this.labelMinWidthC);
            this.tabControlPanel1.Controls.Add(this.labelBreite);
            this.tabControlPanel1.Controls.Add(this.doubleBoxDiameterCollarPurlinBoring);
            this.tabControlPanel1.Controls.Add(this.label1);
            this.tabControlPanel1.Controls.Add(this.doubleBoxCollarThickness);
            this.tabControlPanel1.Controls.Add(this.labelDurchm);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.Tab1;
            // 
            // checkBoxBohCollarPurlinBoring
            // 
            this.checkBoxBohCollarPurlinBoring.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxBohCollarPurlinBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxBohCollarPurlinBoring, "checkBoxBohCollarPurlinBoring");
            this.checkBoxBohCollarPurlinBoring.Name = "checkBoxBohCollarPurlinBoring";
            // 
            // checkBoxBohCollarRafterBoring
            // 
            this.checkBoxBohCollarRafterBoring.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxBohCollarRafterBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxBohCollarRafterBoring, "checkBoxBohCollarRafterBoring");
            this.checkBoxBohCollarRafterBoring.Name = "checkBoxBohCollarRafterBoring";
            // 
            // Tab1
            // 
            this.Tab1.AttachedControl = this.tabControlPanel1;
            this.Tab1.Name = "Tab1";
            resources.ApplyResources(this.Tab1, "Tab1");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.checkBoxAusrissfrei);
            this.tabControlPanel2.Controls.Add(this.checkBoxKerfsWithBorings);
            this.tabControlPanel2.Controls.Add(this.checkBoxUnlimitPurlinWidthForJackRafterKerfs);
            this.tabControlPanel2.Controls.Add(this.checkBoxUnlimitPurlinWidthForKerfs);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.Tab4;
            // 
            // checkBoxAusrissfrei
            // 
            this.checkBoxAusrissfrei.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAusrissfrei.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxAusrissfrei, "checkBoxAusrissfrei");
            this.checkBoxAusrissfrei.Name = "checkBoxAusrissfrei";
            // 
            // checkBoxKerfsWithBorings
            // 
            this.checkBoxKerfsWithBorings.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxKerfsWithBorings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxKerfsWithBorings, "checkBoxKerfsWithBorings");
            this.checkBoxKerfsWithBorings.Name = "checkBoxKerfsWithBorings";
            // 
            // checkBoxUnlimitPurlinWidthForJackRafterKerfs
            // 
            this.checkBoxUnlimitPurlinWidthForJackRafterKerfs.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUnlimitPurlinWidthForJackRafterKerfs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxUnlimitPurlinWidthForJackRafterKerfs, "checkBoxUnlimitPurlinWidthForJackRafterKerfs");
            this.checkBoxUnlimitPurlinWidthForJackRafterKerfs.Name = "checkBoxUnlimitPurlinWidthForJackRafterKerfs";
            // 
            // checkBoxUnlimitPurlinWidthForKerfs
            // 
            this.checkBoxUnlimitPurlinWidthForKerfs.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUnlimitPurlinWidthForKerfs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxUnlimitPurlinWidthForKerfs, "checkBoxUnlimitPurlinWidthForKerfs");
            this.checkBoxUnlimitPurlinWidthForKerfs.Name = "checkBoxUnlimitPurlinWidthForKerfs";
            // 
            // Tab4
            // 
            this.Tab4.AttachedControl = this.tabControlPanel2;
            this.Tab4.Name = "Tab4";
            resources.ApplyResources(this.Tab4, "Tab4");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.groupBoxMarkierung);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabItem = this.Tab3;
            // 
            // groupBoxMarkierung
            // 
            this.groupBoxMarkierung.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMarkierung.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxMarkierung.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupBoxMarkierung.Controls.Add(this.radioButtonMarkingWithMarker);
            this.groupBoxMarkierung.Controls.Add(this.radioButtonMarkingAsKerf);
            resources.ApplyResources(this.groupBoxMarkierung, "groupBoxMarkierung");
            this.groupBoxMarkierung.Name = "groupBoxMarkierung";
            this.groupBoxMarkierung.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxMarkierung.Style.BackColorGradientAngle = 90;
            this.groupBoxMarkierung.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxMarkierung.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkierung.Style.BorderBottomWidth = 1;
            this.groupBoxMarkierung.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxMarkierung.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkierung.Style.BorderLeftWidth = 1;
            this.groupBoxMarkierung.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkierung.Style.BorderRightWidth = 1;
            this.groupBoxMarkierung.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkierung.Style.BorderTopWidth = 1;
            this.groupBoxMarkierung.Style.CornerDiameter = 4;
            this.groupBoxMarkierung.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxMarkierung.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxMarkierung.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxMarkierung.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.groupBoxMarkierung.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // radioButtonMarkingWithMarker
            // 
            this.radioButtonMarkingWithMarker.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonMarkingWithMarker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.radioButtonMarkingWithMarker.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonMarkingWithMarker, "radioButtonMarkingWithMarker");
            this.radioButtonMarkingWithMarker.Name = "radioButtonMarkingWithMarker";
            // 
            // radioButtonMarkingAsKerf
            // 
            this.radioButtonMarkingAsKerf.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonMarkingAsKerf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.radioButtonMarkingAsKerf.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonMarkingAsKerf, "radioButtonMarkingAsKerf");
            this.radioButtonMarkingAsKerf.Name = "radioButtonMarkingAsKerf";
            // 
            // Tab3
            // 
            this.Tab3.AttachedControl = this.tabControlPanel3;
            this.Tab3.Name = "Tab3";
            resources.ApplyResources(this.Tab3, "Tab3");
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.groupBoxFirstlage);
            this.tabControlPanel4.Controls.Add(this.checkBoxRidgeScarphBoring);
            this.tabControlPanel4.Controls.Add(this.doubleBoxRidgeScarphDiameterBoring);
            this.tabControlPanel4.Controls.Add(this.labelDurchm3);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabItem = this.Tab2;
            // 
            // groupBoxFirstlage
            // 
            this.groupBoxFirstlage.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxFirstlage.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxFirstlage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupBoxFirstlage.Controls.Add(this.radioButtonRidgeScarphRight);
            this.groupBoxFirstlage.Controls.Add(this.radioButtonRidgeScarphLeft);
            resources.ApplyResources(this.groupBoxFirstlage, "groupBoxFirstlage");
            this.groupBoxFirstlage.Name = "groupBoxFirstlage";
            this.groupBoxFirstlage.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxFirstlage.Style.BackColorGradientAngle = 90;
            this.groupBoxFirstlage.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxFirstlage.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFirstlage.Style.BorderBottomWidth = 1;
            this.groupBoxFirstlage.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxFirstlage.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFirstlage.Style.BorderLeftWidth = 1;
            this.groupBoxFirstlage.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFirstlage.Style.BorderRightWidth = 1;
            this.groupBoxFirstlage.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFirstlage.Style.BorderTopWidth = 1;
            this.groupBoxFirstlage.Style.CornerDiameter = 4;
            this.groupBoxFirstlage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxFirstlage.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxFirstlage.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxFirstlage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.groupBoxFirstlage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // radioButtonRidgeScarphRight
            // 
            this.radioButtonRidgeScarphRight.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonRidgeScarphRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.radioButtonRidgeScarphRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonRidgeScarphRight, "radioButtonRidgeScarphRight");
            this.radioButtonRidgeScarphRight.Name = "radioButtonRidgeScarphRight";
            // 
            // radioButtonRidgeScarphLeft
            // 
            this.radioButtonRidgeScarphLeft.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonRidgeScarphLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.radioButtonRidgeScarphLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonRidgeScarphLeft, "radioButtonRidgeScarphLeft");
            this.radioButtonRidgeScarphLeft.Name = "radioButtonRidgeScarphLeft";
            // 
            // checkBoxRidgeScarphBoring
            // 
            this.checkBoxRidgeScarphBoring.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRidgeScarphBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.checkBoxRidgeScarphBoring, "checkBoxRidgeScarphBoring");
            this.checkBoxRidgeScarphBoring.Name = "checkBoxRidgeScarphBoring";
            // 
            // Tab2
            // 
            this.Tab2.AttachedControl = this.tabControlPanel4;
            this.Tab2.Name = "Tab2";
            resources.ApplyResources(this.Tab2, "Tab2");
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.buttonChangeMaterial);
            this.tabControlPanel5.Controls.Add(this.labelMaterial);
            this.tabControlPanel5.Controls.Add(this.labelCurrMaterial);
            resources.ApplyResources(this.tabControlPanel5, "tabControlPanel5");
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel5.Style.GradientAngle = 90;
            this.tabControlPanel5.TabItem = this.Tab6;
            // 
            // buttonChangeMaterial
            // 
            this.buttonChangeMaterial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonChangeMaterial.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonChangeMaterial, "buttonChangeMaterial");
            this.buttonChangeMaterial.Name = "buttonChangeMaterial";
            this.buttonChangeMaterial.Click += new System.EventHandler(this.buttonChangeMaterial_Click);
            // 
            // Tab6
            // 
            this.Tab6.AttachedControl = this.tabControlPanel5;
            this.Tab6.Name = "Tab6";
            resources.ApplyResources(this.Tab6, "Tab6");
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.doubleBoxProjectingEdgeDiameterBoring);
            this.tabControlPanel6.Controls.Add(this.labelBohDurchmKnaggeSparren);
            this.tabControlPanel6.Controls.Add(this.labelAbstandBohUntenKnagge);
            this.tabControlPanel6.Controls.Add(this.label2);
            this.tabControlPanel6.Controls.Add(this.labelAbstandBohObenKnagge);
            this.tabControlPanel6.Controls.Add(this.doubleBoxProjectingEdgeDistanceBoringTop);
            this.tabControlPanel6.Controls.Add(this.doubleBoxProjectingEdgeDistanceBoringBottom);
            resources.ApplyResources(this.tabControlPanel6, "tabControlPanel6");
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel6.Style.GradientAngle = 90;
            this.tabControlPanel6.TabItem = this.Tab5;
            // 
            // Tab5
            // 
            this.Tab5.AttachedControl = this.tabControlPanel6;
            this.Tab5.Name = "Tab5";
            resources.ApplyResources(this.Tab5, "Tab5");
            // 
            // MasterImportControllerDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MasterImportControllerDlg";
            this.Load += new System.EventHandler(this.MasterImportControllerDlg_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.groupBoxMarkierung.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.groupBoxFirstlage.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel6.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reads the stored defaults, not mParam, so the controls show defaultValues.mMasterParam
        /// each time the form loads.
        /// </summary>
        private void MasterImportControllerDlg_Load(object sender, EventArgs e)
        {
            doubleBoxCollarThickness.dValue = defaultValues.mMasterParam.CollarRafterMinThickness;
            doubleBoxCollarWidth.dValue = defaultValues.mMasterParam.CollarRafterMinWidth;
            doubleBoxDiameterCollarPurlinBoring.dValue = defaultValues.mMasterParam.CollarPurlinDiameterBoring;
            doubleBoxDiameterCollarRafterBoring.dValue = defaultValues.mMasterParam.CollarRafterDiameterBoring;
            doubleBoxRidgeScarphDiameterBoring.dValue = defaultValues.mMasterParam.RidgeScarphDiameterBoring;
            checkBoxBohCollarPurlinBoring.Checked = defaultValues.mMasterParam.CollarPurlinWithBorings;
            checkBoxBohCollarRafterBoring.Checked = defaultValues.mMasterParam.CollarRafterWithBorings;
            checkBoxRidgeScarphBoring.Checked = defaultValues.mMasterParam.RidgeScarphWithBorings;
            checkBoxUnlimitPurlinWidthForJackRafterKerfs.Checked = defaultValues.mMasterParam.UnlimitPurlinWidthJackRafterKerfs;
            checkBoxUnlimitPurlinWidthForKerfs.Checked = defaultValues.mMasterParam.UnlimitPurlinWidthForKerfs;
            checkBoxKerfsWithBorings.Checked = defaultValues.mMasterParam.KerfsWithBorings;
            checkBoxAusrissfrei.Checked = defaultValues.mMasterParam.KerfsAusrissfrei;
            // This test and the next one set the marking pair as opposites. With MarkingAsKerf
            // true, the kerf button is checked and the marker button is cleared; with false, the
            // reverse.
            if (defaultValues.mMasterParam.MarkingAsKerf)
                radioButtonMarkingAsKerf.Checked = true;
            else
                radioButtonMarkingAsKerf.Checked = false;
            if (defaultValues.mMasterParam.MarkingAsKerf)
                radioButtonMarkingWithMarker.Checked = false;
            else
                radioButtonMarkingWithMarker.Checked = true;
            // Only the value 1 selects the right side. Any other value, such as 0 or 2, checks the
            // left button, and that branch does not clear the right button explicitly.
            if (defaultValues.mMasterParam.RidgeScarphLeftRight == 1)
            {
                radioButtonRidgeScarphLeft.Checked = false;
                radioButtonRidgeScarphRight.Checked = true;
            }
            else
                radioButtonRidgeScarphLeft.Checked = true;
            doubleBoxProjectingEdgeDiameterBoring.dValue = defaultValues.mMasterParam.ProjectingEdgeDiameterBoring;
            doubleBoxProjectingEdgeDistanceBoringBottom.dValue = defaultValues.mMasterParam.ProjectingEdgeDistanceBoringBottom;
            doubleBoxProjectingEdgeDistanceBoringTop.dValue = defaultValues.mMasterParam.ProjectingEdgeDistanceBoringTop;
            // The label text is the only place the dialog keeps the chosen material, and
            // SetMasterParams reads it back from there.
            labelCurrMaterial.Text = defaultValues.mMasterParam.MaterialTimber;
        }

        /// <summary>
        /// Inverse of the Load handler: copies each control into mParam, one field per control.
        /// </summary>
        private void SetMasterParams()
        {
            mParam.CollarRafterMinThickness = doubleBoxCollarThickness.dValue;
            mParam.CollarRafterMinWidth = doubleBoxCollarWidth.dValue;
            mParam.CollarPurlinDiameterBoring = doubleBoxDiameterCollarPurlinBoring.dValue;
            mParam.CollarRafterDiameterBoring = doubleBoxDiameterCollarRafterBoring.dValue;
            mParam.RidgeScarphDiameterBoring = doubleBoxRidgeScarphDiameterBoring.dValue;
            mParam.CollarPurlinWithBorings = checkBoxBohCollarPurlinBoring.Checked;
            mParam.CollarRafterWithBorings = checkBoxBohCollarRafterBoring.Checked;
            mParam.RidgeScarphWithBorings = checkBoxRidgeScarphBoring.Checked;
            mParam.UnlimitPurlinWidthJackRafterKerfs = checkBoxUnlimitPurlinWidthForJackRafterKerfs.Checked;
            mParam.UnlimitPurlinWidthForKerfs = checkBoxUnlimitPurlinWidthForKerfs.Checked;
            mParam.KerfsWithBorings = checkBoxKerfsWithBorings.Checked;
            mParam.KerfsAusrissfrei = checkBoxAusrissfrei.Checked;
            // Only the kerf button is read; the marker choice is stored as MarkingAsKerf being
            // false.
            mParam.MarkingAsKerf = radioButtonMarkingAsKerf.Checked;
            // Maps the side back to 1 for right and 0 otherwise. A loaded value of 2 shows as left
            // and is saved as 0.
            if (radioButtonRidgeScarphRight.Checked)
                mParam.RidgeScarphLeftRight = 1;
            else
                mParam.RidgeScarphLeftRight = 0;
            mParam.ProjectingEdgeDiameterBoring = doubleBoxProjectingEdgeDiameterBoring.dValue;
            mParam.ProjectingEdgeDistanceBoringBottom = doubleBoxProjectingEdgeDistanceBoringBottom.dValue;
            mParam.ProjectingEdgeDistanceBoringTop = doubleBoxProjectingEdgeDistanceBoringTop.dValue;
            mParam.MaterialTimber = labelCurrMaterial.Text;
        }


        /// <summary>
        /// Always returns true after copying the controls into mParam, with no range check on the
        /// entered values.
        /// </summary>
        protected override bool EndOK()
        {
            SetMasterParams();
            return true;
        }


        /// <summary>
        /// SetMasterParams must run first so the clone stored as the new defaults holds the current
        /// control values rather than the ones loaded at start.
        /// </summary>
        protected override void SaveStandard()
        {
            SetMasterParams();
            defaultValues.mMasterParam = this.mParam.Clone();
        }


		#endregion


        #region Properties


        /// <summary>
        /// Get returns a Clone of mParam and set stores a Clone of the value, so the caller does
        /// not hold the dialog's own field reference. A null value makes the setter throw when it
        /// calls Clone.
        /// </summary>
        public NcCalmevexMasterParamW param
        {
            get { return (this.mParam.Clone()); }
            set { this.mParam = value.Clone(); }
        }
        #endregion

        #region Methoden spezieller Steuerelemente
        /// <summary>
        /// Opens the material selection through CmdInitSetMaterial with the MDI parent, and shows
        /// the new short material name only when that command reports OK.
        /// </summary>
        private void buttonChangeMaterial_Click(object sender, EventArgs e)
        {
            Beaver.Commands.Material.CmdInitSetMaterial cmdSetMat = new Commands.Material.CmdInitSetMaterial(mMdiParent, true, false);
            // The dialog result is read straight after construction, with no further call on the
            // command; on any other result the label keeps the previous material.
            if (cmdSetMat.GetDialogResult == DialogResult.OK)
            {
                labelCurrMaterial.Text = cmdSetMat.msMatNameKurz;
            }
        }
        #endregion
    }
}
