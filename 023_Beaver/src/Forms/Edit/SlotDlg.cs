using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WW.Cad.Model.Tables;
using System.IO;
using System.Xml.Serialization;
using Beaver.Forms.Defaults;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Common;
using MCppLink;
namespace Beaver.Forms.Edit
{
	/// <summary>
	/// Zusammenfassende Beschreibung für SlotDlg.
	/// </summary>
	public class SlotDlg : TrimCompoAlongBaseDlg
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label labelWidth;
		private Label labelLenX;
		private Label labelPosY;
		private DoubleEdit.DoubleBox doubleBoxLenX;
		private DoubleEdit.DoubleBox doubleBoxWidth;
		private DoubleEdit.DoubleBox doubleBoxPosY;
		private DoubleEdit.DoubleBox doubleBoxDepth;
		private DoubleEdit.DoubleBox doubleBoxLength;
		private DoubleEdit.DoubleBox dbPosZ;
		private DoubleEdit.DoubleBox dbAngle;
		private DoubleEdit.DoubleBox dbDepth3;
		private DoubleEdit.DoubleBox dbDepth2;
		private DoubleEdit.DoubleBox dbDepth1;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef4;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef3;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef2;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef1;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUnlimitedDepth;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxARF;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbFreistich;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRefSide;
		private DevComponents.DotNetBar.Controls.GroupPanel grpAdditional;
		private DoubleEdit.DoubleBox dbChamferDepth;
		private Label label8;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Beaver.Forms.Defaults.SlotDlg mDefaults;
		private double mdValue;
		private int mExCount;
		private bool	mIsSlot;

		internal SlotDlg(MDIParent parent, ChildViewBase childView,  VecXYZ P1, VecXYZ P2,  int exCount, bool isSlot)
			: base(parent, childView,  P1, P2)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			mExCount = exCount;
			mIsSlot = isSlot;
            if (!isSlot)
            {
                Text = mMdiParent.StrMan.FindStringByKey("FrontSlot");
            }
			if( exCount < 0 )
			{
				InitDefaultValues();
				return;
			}
			mCntCompo -= exCount;
			GetRefPages( exCount );
			SetDialogValues( P2);
          }

public SlotDlg(D3DSolidModel model, NCTreeStructW tree, StringManager stringMan,
               VecXYZ P, int exCount, bool isSlot)
			: base(model, tree, stringMan)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
            Text = stringMan.tTip.BauT_Schlitz;

			mExCount = exCount;
			mIsSlot = isSlot;

			if(exCount != -1)
			{
				GetRefPages(0);
				SetDialogValues(P);
			}
			else
			{
				InitDefaultValues();
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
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
	

		

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlotDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.doubleBoxDepth = new DoubleEdit.DoubleBox();
            this.doubleBoxLength = new DoubleEdit.DoubleBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.doubleBoxWidth = new DoubleEdit.DoubleBox();
            this.labelLenX = new System.Windows.Forms.Label();
            this.doubleBoxLenX = new DoubleEdit.DoubleBox();
            this.doubleBoxPosY = new DoubleEdit.DoubleBox();
            this.labelPosY = new System.Windows.Forms.Label();
            this.checkBoxUnlimitedDepth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxRefSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuRef1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpAdditional = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dbDepth3 = new DoubleEdit.DoubleBox();
            this.dbDepth2 = new DoubleEdit.DoubleBox();
            this.dbDepth1 = new DoubleEdit.DoubleBox();
            this.chbFreistich = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbPosZ = new DoubleEdit.DoubleBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dbAngle = new DoubleEdit.DoubleBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dbChamferDepth = new DoubleEdit.DoubleBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxRefSide.SuspendLayout();
            this.grpAdditional.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // doubleBoxDepth
            // 
            this.doubleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth.decimalPlaces = 0;
            this.doubleBoxDepth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
            this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.doubleBoxDepth.Name = "doubleBoxDepth";
            this.doubleBoxDepth.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // doubleBoxLength
            // 
            this.doubleBoxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLength.decimalPlaces = 0;
            this.doubleBoxLength.dValue = 0D;
            resources.ApplyResources(this.doubleBoxLength, "doubleBoxLength");
            this.doubleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.doubleBoxLength.Name = "doubleBoxLength";
            this.doubleBoxLength.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelWidth
            // 
            resources.ApplyResources(this.labelWidth, "labelWidth");
            this.labelWidth.Name = "labelWidth";
            // 
            // doubleBoxWidth
            // 
            this.doubleBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxWidth.decimalPlaces = 0;
            this.doubleBoxWidth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
            this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.doubleBoxWidth.Name = "doubleBoxWidth";
            this.doubleBoxWidth.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // labelLenX
            // 
            resources.ApplyResources(this.labelLenX, "labelLenX");
            this.labelLenX.Name = "labelLenX";
            // 
            // doubleBoxLenX
            // 
            this.doubleBoxLenX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLenX.decimalPlaces = 0;
            this.doubleBoxLenX.dValue = 0D;
            resources.ApplyResources(this.doubleBoxLenX, "doubleBoxLenX");
            this.doubleBoxLenX.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.doubleBoxLenX.Name = "doubleBoxLenX";
            this.doubleBoxLenX.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // doubleBoxPosY
            // 
            this.doubleBoxPosY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxPosY.decimalPlaces = 0;
            this.doubleBoxPosY.dValue = 0D;
            resources.ApplyResources(this.doubleBoxPosY, "doubleBoxPosY");
            this.doubleBoxPosY.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.doubleBoxPosY.Name = "doubleBoxPosY";
            this.doubleBoxPosY.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // labelPosY
            // 
            resources.ApplyResources(this.labelPosY, "labelPosY");
            this.labelPosY.Name = "labelPosY";
            // 
            // checkBoxUnlimitedDepth
            // 
            this.checkBoxUnlimitedDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxUnlimitedDepth, "checkBoxUnlimitedDepth");
            this.checkBoxUnlimitedDepth.Name = "checkBoxUnlimitedDepth";
            this.checkBoxUnlimitedDepth.TabStop = false;
            // 
            // groupBoxRefSide
            // 
            this.groupBoxRefSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRefSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxRefSide.Controls.Add(this.radioBuRef1);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef2);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef3);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef4);
            resources.ApplyResources(this.groupBoxRefSide, "groupBoxRefSide");
            this.groupBoxRefSide.Name = "groupBoxRefSide";
            // 
            // 
            // 
            this.groupBoxRefSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRefSide.Style.BackColorGradientAngle = 90;
            this.groupBoxRefSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRefSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderBottomWidth = 1;
            this.groupBoxRefSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRefSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderLeftWidth = 1;
            this.groupBoxRefSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderRightWidth = 1;
            this.groupBoxRefSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderTopWidth = 1;
            this.groupBoxRefSide.Style.CornerDiameter = 4;
            this.groupBoxRefSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRefSide.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxRefSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRefSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuRef1
            // 
            this.radioBuRef1.BackColor = System.Drawing.Color.Transparent;
            this.radioBuRef1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef1, "radioBuRef1");
            this.radioBuRef1.Name = "radioBuRef1";
            this.radioBuRef1.TabStop = false;
            // 
            // radioBuRef2
            // 
            this.radioBuRef2.BackColor = System.Drawing.Color.Transparent;
            this.radioBuRef2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef2, "radioBuRef2");
            this.radioBuRef2.Name = "radioBuRef2";
            this.radioBuRef2.TabStop = false;
            // 
            // radioBuRef3
            // 
            this.radioBuRef3.BackColor = System.Drawing.Color.Transparent;
            this.radioBuRef3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef3, "radioBuRef3");
            this.radioBuRef3.Name = "radioBuRef3";
            this.radioBuRef3.TabStop = false;
            // 
            // radioBuRef4
            // 
            this.radioBuRef4.BackColor = System.Drawing.Color.Transparent;
            this.radioBuRef4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef4, "radioBuRef4");
            this.radioBuRef4.Name = "radioBuRef4";
            this.radioBuRef4.TabStop = false;
            // 
            // checkBoxARF
            // 
            this.checkBoxARF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxARF, "checkBoxARF");
            this.checkBoxARF.Name = "checkBoxARF";
            this.checkBoxARF.TabStop = false;
            // 
            // grpAdditional
            // 
            this.grpAdditional.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpAdditional.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpAdditional.Controls.Add(this.label5);
            this.grpAdditional.Controls.Add(this.label4);
            this.grpAdditional.Controls.Add(this.label3);
            this.grpAdditional.Controls.Add(this.dbDepth3);
            this.grpAdditional.Controls.Add(this.dbDepth2);
            this.grpAdditional.Controls.Add(this.dbDepth1);
            resources.ApplyResources(this.grpAdditional, "grpAdditional");
            this.grpAdditional.Name = "grpAdditional";
            // 
            // 
            // 
            this.grpAdditional.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpAdditional.Style.BackColorGradientAngle = 90;
            this.grpAdditional.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAdditional.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAdditional.Style.BorderBottomWidth = 1;
            this.grpAdditional.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpAdditional.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAdditional.Style.BorderLeftWidth = 1;
            this.grpAdditional.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAdditional.Style.BorderRightWidth = 1;
            this.grpAdditional.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAdditional.Style.BorderTopWidth = 1;
            this.grpAdditional.Style.CornerDiameter = 4;
            this.grpAdditional.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpAdditional.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpAdditional.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAdditional.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpAdditional.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpAdditional.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dbDepth3
            // 
            this.dbDepth3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth3.decimalPlaces = 0;
            this.dbDepth3.dValue = 0D;
            resources.ApplyResources(this.dbDepth3, "dbDepth3");
            this.dbDepth3.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.dbDepth3.Name = "dbDepth3";
            this.dbDepth3.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // dbDepth2
            // 
            this.dbDepth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth2.decimalPlaces = 0;
            this.dbDepth2.dValue = 0D;
            resources.ApplyResources(this.dbDepth2, "dbDepth2");
            this.dbDepth2.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.dbDepth2.Name = "dbDepth2";
            this.dbDepth2.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // dbDepth1
            // 
            this.dbDepth1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth1.decimalPlaces = 0;
            this.dbDepth1.dValue = 0D;
            resources.ApplyResources(this.dbDepth1, "dbDepth1");
            this.dbDepth1.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.dbDepth1.Name = "dbDepth1";
            this.dbDepth1.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // chbFreistich
            // 
            this.chbFreistich.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFreistich, "chbFreistich");
            this.chbFreistich.Name = "chbFreistich";
            this.chbFreistich.TabStop = false;
            // 
            // dbPosZ
            // 
            this.dbPosZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbPosZ.decimalPlaces = 0;
            this.dbPosZ.dValue = 0D;
            resources.ApplyResources(this.dbPosZ, "dbPosZ");
            this.dbPosZ.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.dbPosZ.Name = "dbPosZ";
            this.dbPosZ.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // dbAngle
            // 
            this.dbAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbAngle.decimalPlaces = 0;
            this.dbAngle.dValue = 0D;
            resources.ApplyResources(this.dbAngle, "dbAngle");
            this.dbAngle.MeasureTyp = DoubleEdit.eMeasureTyp.tAngle;
            this.dbAngle.Name = "dbAngle";
            this.dbAngle.Enter += new System.EventHandler(this.doubleBox_Enter);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // dbChamferDepth
            // 
            this.dbChamferDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbChamferDepth.decimalPlaces = 0;
            this.dbChamferDepth.dValue = 0D;
            resources.ApplyResources(this.dbChamferDepth, "dbChamferDepth");
            this.dbChamferDepth.MeasureTyp = DoubleEdit.eMeasureTyp.tInt;
            this.dbChamferDepth.Name = "dbChamferDepth";
            this.dbChamferDepth.Enter += new System.EventHandler(this.doubleBox_Enter);
            this.dbChamferDepth.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // SlotDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelPosY);
            this.Controls.Add(this.dbChamferDepth);
            this.Controls.Add(this.dbAngle);
            this.Controls.Add(this.dbPosZ);
            this.Controls.Add(this.doubleBoxPosY);
            this.Controls.Add(this.labelLenX);
            this.Controls.Add(this.doubleBoxLenX);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.doubleBoxWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.doubleBoxLength);
            this.Controls.Add(this.doubleBoxDepth);
            this.Controls.Add(this.chbFreistich);
            this.Controls.Add(this.checkBoxARF);
            this.Controls.Add(this.checkBoxUnlimitedDepth);
            this.Controls.Add(this.groupBoxRefSide);
            this.Controls.Add(this.grpAdditional);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "SlotDlg";
            this.Load += new System.EventHandler(this.SlotDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.grpAdditional, 0);
            this.Controls.SetChildIndex(this.groupBoxRefSide, 0);
            this.Controls.SetChildIndex(this.checkBoxUnlimitedDepth, 0);
            this.Controls.SetChildIndex(this.checkBoxARF, 0);
            this.Controls.SetChildIndex(this.chbFreistich, 0);
            this.Controls.SetChildIndex(this.doubleBoxDepth, 0);
            this.Controls.SetChildIndex(this.doubleBoxLength, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.doubleBoxWidth, 0);
            this.Controls.SetChildIndex(this.labelWidth, 0);
            this.Controls.SetChildIndex(this.doubleBoxLenX, 0);
            this.Controls.SetChildIndex(this.labelLenX, 0);
            this.Controls.SetChildIndex(this.doubleBoxPosY, 0);
            this.Controls.SetChildIndex(this.dbPosZ, 0);
            this.Controls.SetChildIndex(this.dbAngle, 0);
            this.Controls.SetChildIndex(this.dbChamferDepth, 0);
            this.Controls.SetChildIndex(this.labelPosY, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.groupBoxRefSide.ResumeLayout(false);
            this.grpAdditional.ResumeLayout(false);
            this.grpAdditional.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		private void SetDialogValues(VecXYZ P )
		{
			try
			{
				InitDefaultValues();

				FormularCut formular = new FormularCut(TBuffer() , mCompoIDs[0] , (ePageTypes)mRefPage);
				// The slot is centered in Y and Z on the chosen reference page.
				doubleBoxPosY.dValue = (formular.sizeY / 2.0);		// Optimaler Y-Anfang berechnen
				dbPosZ.dValue = formular.sizeZ / 2.0;

				if (mFreeRange)
				{
					dbDepth1.dValue = mDefaults.mdDepth1;
					dbDepth2.dValue = mDefaults.mdDepth2;
					dbDepth3.dValue = mDefaults.mdDepth3;
					
					P = mCompoDirs[0].P * 100.0;
					int rl = 1 - TBuffer().NODE_ComponentIsPointOnBegin(mCompoIDs[0], new EqRayW(P.X, P.Y, P.Z, 0, 0, 0));		// 0: IP auf 1. Seite, 1: IP auf 2. Seite

	                XYZW min = new XYZW();
					XYZW max = new XYZW();

					TBuffer().NODE_SetAsCurrent(mCompoIDs[0]);
					TBuffer().NODE_GetBox(true, min, max);
					
					// A slot without a preset length is sized from the picked point to the box end
					// that rl selects.
					if (mIsSlot && (mLength==0.0))
					{
						if (rl != 0)
						{
							doubleBoxLength.dValue = mPosX - min.GetX();
						}
						else
						{
							doubleBoxLength.dValue = max.GetX() - mPosX;
						}
					}
					else
					{
                        if (mIsSlot)
                        {
                         doubleBoxLength.dValue = mLength;
                        }
                        else
                        {
                         doubleBoxLength.dValue = mDefaults.mdLen;
                        }
						if (rl!=0)
						{
							doubleBoxLenX.dValue = mPosX-min.GetX();
						}
						else
						{
							doubleBoxLenX.dValue = max.GetX() - mPosX - mLength;
						}
					}
				}
				else
				{
					doubleBoxLenX.dValue = mDefaults.mdPosX;
					doubleBoxLength.dValue = mDefaults.mdLen;
				}

				doubleBoxWidth.dValue = mDefaults.mdWidth;
				doubleBoxDepth.dValue = mDefaults.mdDepth;
				dbAngle.dValue = mDefaults.mdAngle;

				// Reference pages run from 1 to 4. They map to the radio buttons by their order in
				// groupBoxRefSide.Controls.
				if (0 < mRefPage && mRefPage < 5)
				{
					((DevComponents.DotNetBar.Controls.CheckBoxX) groupBoxRefSide.Controls[mRefPage - 1]).Checked = true;
				}
			}
			catch (Exception exc)
			{
               Globals.AddError(exc);
			}
		}

		private void InitEvents()
		{
			checkBoxUnlimitedDepth.CheckedChanged += new EventHandler(this.checkBoxUnlimitedDepth_CheckedChanged);
			checkBoxARF.CheckedChanged += new EventHandler(this.checkBoxARF_CheckedChanged);
			chbFreistich.CheckedChanged += new EventHandler(this.checkBoxARF_CheckedChanged);
			radioBuRef1.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.radioBuRef_CheckedChanged);
			radioBuRef2.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.radioBuRef_CheckedChanged);
			radioBuRef3.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.radioBuRef_CheckedChanged);
			radioBuRef4.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.radioBuRef_CheckedChanged);
			
			doubleBoxLength.Leave += new EventHandler(this.doubleBox_Leave);
			doubleBoxWidth.Leave += new EventHandler(this.doubleBox_Leave);
			doubleBoxDepth.Leave += new EventHandler(this.doubleBox_Leave);
			doubleBoxLenX.Leave += new EventHandler(this.doubleBox_Leave);
			doubleBoxPosY.Leave += new EventHandler(this.doubleBox_Leave);
			dbPosZ.Leave += new EventHandler(this.doubleBox_Leave);
			dbAngle.Leave += new System.EventHandler(this.doubleBox_Leave);
			dbDepth1.Leave += new EventHandler(this.doubleBox_Leave);
			dbDepth2.Leave += new EventHandler(this.doubleBox_Leave);
			dbDepth3.Leave += new EventHandler(this.doubleBox_Leave);
		}

		/// <summary>
		/// Loads the defaults from SlotDlg.xml for a slot or FrontSlotDlg.xml for a front slot. If
		/// the file is missing or invalid, new default values are used and the error is logged, so
		/// mDefaults is never null afterwards.
		/// </summary>
		private void InitDefaultValues()
		{
			FileStream fs = null;
			try
			{
				XmlSerializer xmls = new XmlSerializer(typeof(Beaver.Forms.Defaults.SlotDlg));
				if(mIsSlot)
				{
					fs = new System.IO.FileStream(Globals.mStandardPath + @"XmlFiles\SlotDlg.xml", System.IO.FileMode.Open);
				}
				else
				{
					fs = new System.IO.FileStream(Globals.mStandardPath + @"XmlFiles\FrontSlotDlg.xml", System.IO.FileMode.Open);
				}
				mDefaults = (Beaver.Forms.Defaults.SlotDlg) xmls.Deserialize(fs);
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
				mDefaults = new Defaults.SlotDlg();	
			}
			finally
			{
				if(fs!=null)fs.Close();
			}
		}

		private void SetDefaultValues()
		{
            try
            {
                doubleBoxPosY.dValue = mDefaults.mdPosY;
                dbPosZ.dValue = mDefaults.mdPosZ;
                doubleBoxWidth.dValue = mDefaults.mdWidth;
                doubleBoxDepth.dValue = mDefaults.mdDepth;
                dbDepth1.dValue = mDefaults.mdDepth1;
                dbDepth2.dValue = mDefaults.mdDepth2;
                dbDepth3.dValue = mDefaults.mdDepth3;
                checkBoxARF.Checked = mDefaults.mbARF;

                if (!mFreeRange)
                {
                    doubleBoxLenX.dValue = mDefaults.mdPosX;
                    doubleBoxLength.dValue = mDefaults.mdLen;
                }

                if (mIsSlot)
                {
                    checkBoxUnlimitedDepth.Checked = mDefaults.mbInfinitDepth;
                    doubleBoxDepth.Enabled = !mDefaults.mbInfinitDepth;
                }
                else
                {
                    checkBoxUnlimitedDepth.Checked = mDefaults.mbInfinitDepth;
                }
            }
			catch(Exception exc)
			{
                Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Places one machining unit on every other box in mSolidModel.boxCollection, derived from the
		/// geometry of the last box, which is taken out while the loop runs. The finally block
		/// always appends it again, so after an exception it ends up at the end of the collection.
		/// </summary>
		private void ComputeTrimParams()
		{
            MBaseObj snBase = mSolidModel.boxCollection[mCntCompo - 1];

			try
			{
				FormularCut formular = null, newFormular;
				VecXYZ p;
				VecXYZ vec1, vec2, dir, p1, p2;
				double length = 0, width=0, angle=0, posZ=0;
				int rl = 1;
				int flag = 0;
				int refPage, newRefPage;
				bool parallel;
				SolidTriangle triangle = snBase.mSurfaces[0].mArray[0];

				// Finds the first flagged edge of the first surface triangle; if no index up to
				// the triangle's edge count is flagged, getFlag is asked for indices past it.
				while( !triangle.getFlag(flag) )
				++flag;

				VecXYZ normal = mSolidModel.boxCollection[mCntCompo - 1].mIdentPoint.N;
				// Midpoint of the flagged edge, scaled by 100 (the sum times 50), matching the P *
				// 100.0 scaling used for identification points elsewhere.
				VecXYZ anfang = (triangle.getVectorRef(flag) + triangle.getVectorRef(flag + 1)) * 50.0;
				VecXYZ nachHi = (triangle.getVectorRef(flag + 2) - triangle.getVectorRef(flag + 1)) * 100.0;
				VecXYZ nachVe = (triangle.getVectorRef(flag)     - triangle.getVectorRef(flag + 2)) * 100.0;

				// The slot box must not be handled as a target of itself in the loop below.
				mSolidModel.boxCollection.RemoveAt(mCntCompo - 1);			// Slot selbst kurz wegnehmen

				foreach (MBaseObj mb in mSolidModel.boxCollection)
				{
					refPage = -1;
					parallel =false;
					// Looks for the first reference page whose vertical ray is perpendicular to
					// the slot normal, within 1e-05. refPage stays -1 if no page qualifies.
					for( int cnt2 = 1; cnt2 != 5; cnt2++ )
					{
						formular = new FormularCut(TBuffer(), mb.mTreeID,  (ePageTypes) cnt2);
						if (Math.Abs(VecXYZ.Dot(formular.GetVertialRay().Dir, normal)) < 1e-05)
						{
							for( int flagi = 1; flagi != 5; flagi++ )
							{
								formular = new FormularCut(TBuffer(), mb.mTreeID,  (ePageTypes) flagi);
								// Checks whether a page's vertical ray is parallel to the normal,
								// that is, whether the slot lies across a face. An antiparallel
								// ray switches to the opposite page: pages 1 and 3 swap, and so do
								// pages 2 and 4.
								if(VecXYZ.Cross(formular.GetVertialRay().Dir, normal).Length() < 1e-05)
								{
									parallel = true;
									if (VecXYZ.Dot(formular.GetVertialRay().Dir, normal) < 0)
									{
										if (flagi > 2)
											refPage = flagi - 2;
										else
											refPage = flagi + 2;

										formular = new FormularCut(TBuffer(), mb.mTreeID,  (ePageTypes) refPage);
										break;
									}
									else
									{
										refPage = flagi;
										break;
									}
								}
							}
							if (refPage >= 0)
							{
								break;
							}
							// No parallel page was found, so the perpendicular page cnt2 is used
							// and parallel stays false.
							refPage = cnt2;
							formular = new FormularCut(TBuffer(), mb.mTreeID,  (ePageTypes) cnt2);
                            break;
						}
					}

                    // A front slot is never placed where the normal is parallel to a page; only a
                    // slot handles that case.
                    if (!mIsSlot & parallel) { continue; }

                    VecXYZ transSt = formular.matrixInvers.MultPoint(anfang);
                    
					p = mb.mIdentPoint.P * 100.0;
					// rl is 0 when the identification point lies at the component's begin and 1
					// otherwise. The "1 -" turns the begin flag into that value.
					rl = 1 - TBuffer().NODE_ComponentIsPointOnBegin(mb.mTreeID, new EqRayW(p.X, p.Y, p.Z, 0, 0, 0));		// 0: IP auf 1. Seite, 1: IP auf 2. Seite
					
					if (mIsSlot && parallel)
					{
						// Whichever triangle edge runs across the horizontal ray gives the slot
						// length, and the other edge gives the width.
						if (Math.Abs(VecXYZ.Dot(nachHi, formular.GetHorizontalRay().Dir)) < 1e-05)
						{
							length=nachHi.Length();
							width=nachVe.Length();
						}
						else
						{
							length=nachVe.Length();
							width=nachHi.Length();
						}
                        posZ = formular.GetPlaneXY(0).DistanceToPointAbs(triangle.v1*100) + dbDepth3.dValue;
                        // If the depth reaches the opposite face (within 0.01), posZ becomes 0.
                        // That 0 is also the condition for the chamfer placed further below.
                        if (posZ > formular.sizeZ - 0.01)
                            posZ = 0;
					}
					else
					{
						vec1 = nachHi;
						vec2 = nachVe;

						// vec1 must be the edge lying in the face plane. If it has a component
						// along the vertical ray, the two edges are swapped.
						if (Math.Abs(VecXYZ.Dot(vec1, formular.GetVertialRay().Dir)) > 1e-05)
						{
							VecXYZ h = new VecXYZ(vec1);
							vec1 = vec2;
							vec2 = h;
						}

						length = vec1.Length();
						width = vec2.Length();

						vec1 = formular.matrixInvers.MultNormalNotNormalize(vec1);
						vec2 = formular.matrixInvers.MultNormalNotNormalize(vec2);
						VecXYZ norm = formular.matrixInvers.MultNormal(normal);

						// Both vectors are flipped to point along +Y and +Z, so that transSt plus
						// or minus half a vector gives the far and near edges.
						if (vec1.Y < 0)
						{
							vec1 = vec1 * (-1);
						}
						
						if (vec2.Z < 0)
						{
							vec2 = vec2 * (-1);
						}

						// angle starts as the cosine between the normal and the horizontal ray in
						// local coordinates. The sign of norm.X and rl choose between acos and pi
						// minus acos. For example, a cosine of 0.5 gives 60° or 120°.
						angle = VecXYZ.Dot(norm, formular.matrixInvers.MultNormal(formular.GetHorizontalRay().Dir));
						if (norm.X < 0)
						{
							if (rl == 1)
							{
								angle = Math.Acos(angle);
							}
							else
							{
								angle = Math.PI - Math.Acos(angle);
							}
						}
						else
						{
							if (rl == 1)
							{
								angle = Math.PI - Math.Acos(angle);
							}
							else
							{
								angle = Math.Acos(angle);
							}
						}
						
						p2 = transSt + vec1 * 0.5;
						
						// If the cut sticks out past sizeY on both sides, length becomes 0 and the
						// start is moved along vec1 by |p2.Y / sin(angle)|. When angle is 0,
						// sin(angle) is 0 and this divides by zero.
						if (p2.Y > formular.sizeY)
						{
							p1 = transSt - vec1 * 0.5;
							if (p1.Y < 0)
							{
								length = 0;
								transSt = p2 - VecXYZ.Normalize(vec1) * Math.Abs(p2.Y / Math.Sin(angle));
							}
						}
						p2 = transSt + vec2 * 0.5;
						if (p2.Z > formular.sizeZ)
						{
							p1 = transSt - vec2 * 0.5;
							// If the cut sticks out on both Z sides, width and transSt.Z are both
							// set to 0, which means the cut runs through.
							if (p1.Z < 0)
							{
								width = transSt.Z = 0;
							}
						}
					}
					
					// A length or width of 0 marks a cut that runs through, so it gets no
					// allowance. Otherwise the allowance is added on both sides; for example,
					// length 80 with Depth1 5 gives 90.
					if (length != 0)
					{
						length += dbDepth1.dValue * 2;
					}
					
					if (width != 0)
					{
						width += dbDepth2.dValue * 2;
					}

					if (mIsSlot && parallel)
					{
						// Moves the X position by half the length, toward the side given by rl.
						// For example, length 90 moves by +45 when rl is 0 and by -45 when rl is
						// 1.
						transSt.X += length * (0.5 - rl);
						TBuffer().CNC_SelectMachineUnit("CNC_Schlitz");
						TBuffer().CNC_UnitSetParameter("L", length);
						TBuffer().CNC_UnitSetParameter("B", width);
						TBuffer().CNC_UnitSetParameter("T", posZ);
						TBuffer().CNC_UnitSetParameter("RL", rl);
					}
					else
					{
						TBuffer().CNC_SelectMachineUnit("CNC_Blatt_stirnseitig");
						TBuffer().CNC_UnitSetParameter("Qm2",transSt.Z);
						TBuffer().CNC_UnitSetParameter("L",length);
						TBuffer().CNC_UnitSetParameter("B",width);
						TBuffer().CNC_UnitSetParameter("T",dbDepth3.dValue);
						TBuffer().CNC_UnitSetParameter("Wi",angle/Math.PI*180);
						TBuffer().CNC_UnitSetParameter("RL", rl);
						if (chbFreistich.Checked)
						{
							TBuffer().CNC_UnitSetParameter("Frei", 1);
						}
					}
					if(checkBoxARF.Checked)
					{
						TBuffer().CNC_UnitSetParameter("ARF",1);
					}

					TBuffer().NODE_SetAsCurrent(mb.mTreeID);
					TBuffer().CNC_SetReferencePage(refPage);
					
					flag = TBuffer().CNC_PlaceMachineUnit(new XYZW((double)(transSt.X), (double)(transSt.Y), 0));

					if (mIsSlot && parallel && dbChamferDepth.dValue > 0.0 && posZ == 0.0)
					{
						XYZW min = new XYZW();
						XYZW max = new XYZW();
						TBuffer().NODE_GetBox(true, min, max);

						// A chamfer is added only when the slot starts at an end of the
						// component's box, within 0.01 in X.
						if (transSt.X < min.GetX() + 0.01 || transSt.X + 0.01 > max.GetX())
						{
							int flagChamfer = TreeCNCKerfs.PlaceFrontChamfer_Slot(TBuffer(), mb.mTreeID, dbChamferDepth.dValue, transSt.Y, width, refPage, rl, checkBoxARF.Checked);
							// PlaceFrontChamfer_Slot returns -1 on failure. On success the chamfer
							// is joined with the slot unit so the two belong together.
							if (flagChamfer != -1)
							{
								TBuffer().JOINT_Create("", 0);
								TBuffer().JOINT_Add(flag);
								TBuffer().JOINT_Add(flagChamfer);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
               Globals.AddError(exc);
			}
			finally
			{
				mSolidModel.boxCollection.Add(snBase);
			}
        }

		/// <summary>
		/// With mExCount &lt; 0 the dialog works from a picked box in trim mode, and everything is
		/// computed from geometry instead of from the fields.
		/// </summary>
		protected override void DoInBuffer()
		{
			if (mExCount < 0)
			{
				ComputeTrimParams();
				return;
			}
			
			try
			{
				VecXYZ vec;
				double posX;
				int flag, rl;
				int cnt = -1;
				XYZW min = new XYZW();
				XYZW max = new XYZW();

				// Marks the last one or two component IDs as -1; that many of the selection's
				// entries are left out. NODE_SetAsCurrent is expected to reject these IDs, so they
				// are skipped.
				if( mExCount > 0 )
				{
				mCompoIDs[mCompoIDs.Length - 1] = -1;
					if ( mExCount>1 ) 
					{
						mCompoIDs[mCompoIDs.Length - 2] = -1;
					}
				}
					
				if(mIsSlot)
				{
					TBuffer().CNC_SelectMachineUnit("CNC_Schlitz");
				}
				else
				{
					TBuffer().CNC_SelectMachineUnit("CNC_Blatt_stirnseitig");
				}
					
				foreach(int id in mCompoIDs)
				{
					++cnt;

					if( TBuffer().NODE_SetAsCurrent(id) )
					{
						vec = mCompoDirs[cnt].P * 100.0;
						rl = 1 - TBuffer().NODE_ComponentIsPointOnBegin(id, new EqRayW(vec.X, vec.Y, vec.Z, 0, 0, 0));		// 0: IP auf 1. Seite, 1: IP auf 2. Seite

						// When the reference page varies per component, mRefPages is read with the
						// same index as mCompoIDs.
						if( mVariation )
						{
							mRefPage = mRefPages[ cnt ];
						}
							
						if( mRefPage <= 4 )
						{
							if (mIsSlot)
							{
								TBuffer().CNC_UnitSetParameter("RL",rl);
								// With unlimited depth, or a depth of 0, T is not set, so the unit
								// keeps its own depth value.
								if (!checkBoxUnlimitedDepth.Checked && doubleBoxDepth.dValue != 0.0)
								{
									TBuffer().CNC_UnitSetParameter("T",	doubleBoxDepth.dValue + dbDepth3.dValue);
								}
							}
							else
							{
								// A front slot with an angle below 1 is skipped for this
								// component.
								if(dbAngle.dValue < 1)continue;
								
								TBuffer().CNC_UnitSetParameter("Qm2", dbPosZ.dValue);
								TBuffer().CNC_UnitSetParameter("T",	doubleBoxDepth.dValue + dbDepth3.dValue);
								TBuffer().CNC_UnitSetParameter("Wi", dbAngle.dValue);
								TBuffer().CNC_UnitSetParameter("RL", rl);
								if (chbFreistich.Checked)
								{
									TBuffer().CNC_UnitSetParameter("Frei", 1);
								}
							}
							
							TBuffer().CNC_UnitSetParameter("L", doubleBoxLength.dValue + dbDepth1.dValue * 2);
							TBuffer().CNC_UnitSetParameter("B", doubleBoxWidth.dValue + dbDepth2.dValue * 2);

							TBuffer().NODE_GetBox(true, min, max);
		
							// LenX is measured from the box end that rl selects. For example, rl 0
							// with max X 500 and LenX 40 gives posX 460.
							if (rl == 0)
							{
								posX = max.GetX() - doubleBoxLenX.dValue;
							}
							else
							{
								posX = min.GetX() + doubleBoxLenX.dValue;
							}

							if (mIsSlot)
							{
								// Moves a slot out by the length allowance so the part without
								// allowance starts at LenX: +Depth1 when rl is 0 and -Depth1 when
								// rl is 1.
								posX += dbDepth1.dValue * (1 - 2 * rl);
							}
							
							if (checkBoxARF.Checked)
							{
								TBuffer().CNC_UnitSetParameter("ARF", 1);
							}

							TBuffer().CNC_SetReferencePage(mRefPage);

							flag = TBuffer().CNC_PlaceMachineUnit(new XYZW(posX, doubleBoxPosY.dValue, 0));
						
							if (mIsSlot && dbChamferDepth.dValue > 0.0)
							{
								if (checkBoxUnlimitedDepth.Checked || doubleBoxDepth.dValue == 0.0)
								{
									// A chamfer is placed only for a slot that runs through and
									// starts at the box end (LenX below 0.01).
									if (doubleBoxLenX.dValue < 0.01)
									{
										int flagChamfer = TreeCNCKerfs.PlaceFrontChamfer_Slot(TBuffer(), id, dbChamferDepth.dValue, doubleBoxPosY.dValue, doubleBoxWidth.dValue, mRefPage, rl, checkBoxARF.Checked);
										if (flagChamfer != -1)
										{
											TBuffer().JOINT_Create("", 0);
											TBuffer().JOINT_Add(flag);
											TBuffer().JOINT_Add(flagChamfer);
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
			}
        }

        protected override bool SaveAsStandard()
		{
			StreamWriter sw = null;
			try
			{
				mDefaults.mdPosX = doubleBoxLenX.dValue;
				mDefaults.mdPosY = doubleBoxPosY.dValue;
				mDefaults.mdPosZ = dbPosZ.dValue;
				mDefaults.mdLen = doubleBoxLength.dValue;
				mDefaults.mdWidth = doubleBoxWidth.dValue;
				mDefaults.mdDepth = doubleBoxDepth.dValue;
				mDefaults.mdAngle = dbAngle.dValue;
				mDefaults.mdDepth1 = dbDepth1.dValue;
				mDefaults.mdDepth2 = dbDepth2.dValue;
				mDefaults.mdDepth3 = dbDepth3.dValue;
				mDefaults.mbInfinitDepth = checkBoxUnlimitedDepth.Checked;
				mDefaults.mbARF = checkBoxARF.Checked;
				XmlSerializer xmls = new XmlSerializer(typeof(Beaver.Forms.Defaults.SlotDlg));

				if (mIsSlot)
				{
					sw = new System.IO.StreamWriter(Globals.mStandardPath + @"XmlFiles\SlotDlg.xml", false);
				}
				else
				{
					sw = new System.IO.StreamWriter(Globals.mStandardPath + @"XmlFiles\FrontSlotDlg.xml", false);
				}
				xmls.Serialize(sw, mDefaults);
			}
			catch(Exception exc)
			{
                Globals.AddError(exc);
			}
			finally
			{
				if(sw!=null)sw.Close();
			}
			// Always returns false, even when the save succeeded.
			return false;
		}

		protected override void FromStandard()
		{
			SetDefaultValues();
		}

		private void SlotDlg_Load(object sender, System.EventArgs e)
		{
			dbChamferDepth.Enabled = mIsSlot;

			if (mExCount < 0)
			{
				dbDepth1.dValue = mDefaults.mdDepth1;
				dbDepth2.dValue = mDefaults.mdDepth2;
				dbDepth3.dValue = mDefaults.mdDepth3;
	
				// In trim mode all geometry comes from ComputeTrimParams, so only the allowances
				// and checkboxes stay editable.
				groupBoxRefSide.Enabled = false;
				
				doubleBoxLength.Enabled = false;
				doubleBoxWidth.Enabled = false;
				doubleBoxDepth.Enabled = false;
				doubleBoxLenX.Enabled = false;
				doubleBoxPosY.Enabled = false;
				dbPosZ.Enabled=false;
				dbAngle.Enabled=false;
				checkBoxUnlimitedDepth.Enabled=false;
				doubleBoxDepth.Enabled = false;
	
				SetStandardButtonsVisible(false, true);

				ComputeTrimParams();
			}
			else
			{
				if(mIsSlot)
				{
					dbPosZ.Enabled = false;
					dbAngle.Enabled = false;
					checkBoxUnlimitedDepth.Checked = mDefaults.mbInfinitDepth;
					doubleBoxDepth.Enabled = !mDefaults.mbInfinitDepth;
				}
				else
				{
					checkBoxUnlimitedDepth.Enabled = false;
				}
			}
	
			// A value of -1 is left out here because trim mode already ran ComputeTrimParams
			// above.
			if(mExCount != -1)
			{
				DoInBuffer();
			}

			GeneratePreview(true);

			// Handlers are attached only after the initial values are set, so setting those values
			// does not rebuild the buffer.
			InitEvents();
			mbFirstCall = false;
	
		}

		/// <summary>
		/// Stores the value on entry so that leaving the box rebuilds the buffer only when the
		/// value changed.
		/// </summary>
		private void doubleBox_Enter(object sender, System.EventArgs e)
		{
			mdValue = ((DoubleEdit.DoubleBox)sender).dValue;
		}

		private void doubleBox_Leave(object sender, System.EventArgs e)
		{
			if (((DoubleEdit.DoubleBox)sender).dValue != mdValue)
			{
				InvalidateBuffer();
			}
		}

		private void radioBuRef_CheckedChanged(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
		{
			if( ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked )
			{
				// The radio button's TabIndex is taken as the reference page number, so the tab
				// order must stay 1 to 4.
				mRefPage = ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).TabIndex;
				mVariation = false;
				FormularCut formular = new FormularCut(TBuffer() , mCompoIDs[ 0 ] , (ePageTypes)mRefPage);
				doubleBoxPosY.dValue = (formular.sizeY / 2.0);		// Optimaler Y-Anfang berechnen

				InvalidateBuffer();
			}
		}

		private void checkBoxUnlimitedDepth_CheckedChanged(object sender, EventArgs e)
		{
			doubleBoxDepth.Enabled = !checkBoxUnlimitedDepth.Checked;
			InvalidateBuffer();
		}

		private void checkBoxARF_CheckedChanged(object sender, EventArgs e)
		{
			// Both checkboxes rebuild the buffer right away instead of calling InvalidateBuffer.
			CreateNcTreeBuffer();
			DoInBuffer();
		}
    }
}
