using Beaver.Commands.Borings;
using Beaver.Common;
using Beaver.Forms.Defaults;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Beaver.Commands;

namespace Beaver.Forms.Borings
{
   public class FreeBoringTemplateDlg : ComponentPreviewBaseDlg
   {
      private int mGroupID;
      private int mJointID;
      private BoringTemplateParam mParam;
      private static Double mDs = 1.2;
      private static Int32 mNx = 5;
      private static Double mEx1 = 6;
      private static Double mEx = 6;
      private static Int32 mNy = 2;
      private static Double mEyB = 4;
      private static Double mEyT = 4;
      private static Double mEy = 4;
      private static Double mDrillDepth = 0;
      private EqRayCollection mAxisCol;
      private List<LineXYZ> mGridLines;
      private Beaver.Forms.Defaults.FreeBoringTemplateDlg mDefaults;

      /// <summary>
      /// Welche Kopfbolzenkonfiguration ist aktiv
      /// </summary>
      private static eBoringTemplates mTyp = eBoringTemplates.inline;

      private GroupPanel groupBox3;
      private GroupPanel groupBox1;
      private GroupPanel groupBoxDisY;
      private GroupPanel groupBox2;
      private GroupPanel groupBoxDisX;
      private Label labelDs;
      private DoubleEdit.DoubleBox dbDs;
      private Label label1;
      private DoubleEdit.DoubleBox dbEyTop;
      private Label label3;
      private DoubleEdit.DoubleBox dbEyBot;
      private Label label6;
      private Label label5;
      private DoubleEdit.DoubleBox dbEy;
      private Label label4;
      private DoubleEdit.DoubleBox dbNy;
      private Label label2;
      private DoubleEdit.DoubleBox dbNx;
      private DoubleEdit.DoubleBox dbEx1;
      private Label labelEx;
      private DoubleEdit.DoubleBox dbEx;
      private DevComponents.DotNetBar.Controls.CheckBoxX rbTyp1;
      private DevComponents.DotNetBar.Controls.CheckBoxX rbTyp2;
      private bool mDoNotCompute = true;
      private Label label7;
      private DoubleEdit.DoubleBox dbDrillDepth;
      private System.ComponentModel.IContainer components;

      internal FreeBoringTemplateDlg(MDIParent parent, ChildViewBase ChildView, BoringTemplateParam Param) : base(parent, ChildView)
      {
         InitializeComponent();
         mParam = Param.Clone();
      }

      public FreeBoringTemplateDlg(NCTreeStructW tree, D3DSolidModel model, BoringTemplateParam param) : base(model, tree, new BeaverRes.StringManager())
      {
         InitializeComponent();
         mParam = param.Clone();
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Vom Designer generierter Code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreeBoringTemplateDlg));
         this.labelDs = new System.Windows.Forms.Label();
         this.dbDs = new DoubleEdit.DoubleBox();
         this.dbEyTop = new DoubleEdit.DoubleBox();
         this.label3 = new System.Windows.Forms.Label();
         this.dbEyBot = new DoubleEdit.DoubleBox();
         this.label6 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.dbEy = new DoubleEdit.DoubleBox();
         this.label4 = new System.Windows.Forms.Label();
         this.dbNy = new DoubleEdit.DoubleBox();
         this.label1 = new System.Windows.Forms.Label();
         this.dbEx1 = new DoubleEdit.DoubleBox();
         this.labelEx = new System.Windows.Forms.Label();
         this.dbEx = new DoubleEdit.DoubleBox();
         this.label2 = new System.Windows.Forms.Label();
         this.dbNx = new DoubleEdit.DoubleBox();
         this.rbTyp1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.rbTyp2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.groupBox3 = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.groupBoxDisX = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.groupBoxDisY = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.label7 = new System.Windows.Forms.Label();
         this.dbDrillDepth = new DoubleEdit.DoubleBox();
         this.groupBox3.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.groupBoxDisX.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.groupBoxDisY.SuspendLayout();
         this.SuspendLayout();
         // 
         // beaverView3DControl1
         // 
         resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
         BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
         this.beaverView3DControl1.objectOrigin = fxyz1;
         BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
         this.beaverView3DControl1.visualDirection = visualAngles1;
         // 
         // labelDs
         // 
         resources.ApplyResources(this.labelDs, "labelDs");
         this.labelDs.Name = "labelDs";
         // 
         // dbDs
         // 
         this.dbDs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbDs.decimalPlaces = 0;
         this.dbDs.dValue = 0D;
         resources.ApplyResources(this.dbDs, "dbDs");
         this.dbDs.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbDs.Name = "dbDs";
         this.dbDs.Leave += new System.EventHandler(this.dbDs_Leave);
         // 
         // dbEyTop
         // 
         this.dbEyTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbEyTop.decimalPlaces = 0;
         this.dbEyTop.dValue = 0D;
         resources.ApplyResources(this.dbEyTop, "dbEyTop");
         this.dbEyTop.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbEyTop.Name = "dbEyTop";
         this.dbEyTop.Leave += new System.EventHandler(this.dbEyTop_Leave);
         // 
         // label3
         // 
         this.label3.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // dbEyBot
         // 
         this.dbEyBot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbEyBot.decimalPlaces = 0;
         this.dbEyBot.dValue = 0D;
         resources.ApplyResources(this.dbEyBot, "dbEyBot");
         this.dbEyBot.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbEyBot.Name = "dbEyBot";
         this.dbEyBot.Leave += new System.EventHandler(this.dbEyBot_Leave);
         // 
         // label6
         // 
         this.label6.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label6, "label6");
         this.label6.Name = "label6";
         // 
         // label5
         // 
         this.label5.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // dbEy
         // 
         this.dbEy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbEy.decimalPlaces = 0;
         this.dbEy.dValue = 0D;
         resources.ApplyResources(this.dbEy, "dbEy");
         this.dbEy.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbEy.Name = "dbEy";
         this.dbEy.Leave += new System.EventHandler(this.dbEy_Leave);
         // 
         // label4
         // 
         this.label4.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // dbNy
         // 
         this.dbNy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbNy.decimalPlaces = 0;
         this.dbNy.dValue = 0D;
         resources.ApplyResources(this.dbNy, "dbNy");
         this.dbNy.MeasureTyp = DoubleEdit.eMeasureTyp.none;
         this.dbNy.Name = "dbNy";
         this.dbNy.Leave += new System.EventHandler(this.dbNy_Leave);
         // 
         // label1
         // 
         this.label1.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // dbEx1
         // 
         this.dbEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbEx1.decimalPlaces = 0;
         this.dbEx1.dValue = 0D;
         resources.ApplyResources(this.dbEx1, "dbEx1");
         this.dbEx1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbEx1.Name = "dbEx1";
         this.dbEx1.Leave += new System.EventHandler(this.dbEx1_Leave);
         // 
         // labelEx
         // 
         this.labelEx.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelEx, "labelEx");
         this.labelEx.Name = "labelEx";
         // 
         // dbEx
         // 
         this.dbEx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbEx.decimalPlaces = 0;
         this.dbEx.dValue = 0D;
         resources.ApplyResources(this.dbEx, "dbEx");
         this.dbEx.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbEx.Name = "dbEx";
         this.dbEx.Leave += new System.EventHandler(this.dbEx_Leave);
         // 
         // label2
         // 
         this.label2.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // dbNx
         // 
         this.dbNx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbNx.decimalPlaces = 0;
         this.dbNx.dValue = 0D;
         resources.ApplyResources(this.dbNx, "dbNx");
         this.dbNx.MeasureTyp = DoubleEdit.eMeasureTyp.none;
         this.dbNx.Name = "dbNx";
         this.dbNx.Leave += new System.EventHandler(this.dbNx_Leave);
         // 
         // rbTyp1
         // 
         this.rbTyp1.BackColor = System.Drawing.Color.Transparent;
         this.rbTyp1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
         resources.ApplyResources(this.rbTyp1, "rbTyp1");
         this.rbTyp1.Name = "rbTyp1";
         this.rbTyp1.TabStop = false;
         this.rbTyp1.CheckedChanged += new System.EventHandler(this.rbTyp1_CheckedChanged);
         // 
         // rbTyp2
         // 
         this.rbTyp2.BackColor = System.Drawing.Color.Transparent;
         this.rbTyp2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
         resources.ApplyResources(this.rbTyp2, "rbTyp2");
         this.rbTyp2.Name = "rbTyp2";
         this.rbTyp2.TabStop = false;
         this.rbTyp2.CheckedChanged += new System.EventHandler(this.rbTyp2_CheckedChanged);
         // 
         // groupBox3
         // 
         this.groupBox3.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBox3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.groupBox3.Controls.Add(this.rbTyp2);
         this.groupBox3.Controls.Add(this.rbTyp1);
         resources.ApplyResources(this.groupBox3, "groupBox3");
         this.groupBox3.Name = "groupBox3";
         // 
         // 
         // 
         this.groupBox3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBox3.Style.BackColorGradientAngle = 90;
         this.groupBox3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBox3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox3.Style.BorderBottomWidth = 1;
         this.groupBox3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBox3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox3.Style.BorderLeftWidth = 1;
         this.groupBox3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox3.Style.BorderRightWidth = 1;
         this.groupBox3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox3.Style.BorderTopWidth = 1;
         this.groupBox3.Style.CornerDiameter = 4;
         this.groupBox3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBox3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.groupBox3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBox3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // groupBox2
         // 
         this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.groupBox2.Controls.Add(this.groupBoxDisX);
         this.groupBox2.Controls.Add(this.label2);
         this.groupBox2.Controls.Add(this.dbNx);
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Name = "groupBox2";
         // 
         // 
         // 
         this.groupBox2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBox2.Style.BackColorGradientAngle = 90;
         this.groupBox2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBox2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox2.Style.BorderBottomWidth = 1;
         this.groupBox2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBox2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox2.Style.BorderLeftWidth = 1;
         this.groupBox2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox2.Style.BorderRightWidth = 1;
         this.groupBox2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBox2.Style.BorderTopWidth = 1;
         this.groupBox2.Style.CornerDiameter = 4;
         this.groupBox2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBox2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.groupBox2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBox2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // groupBoxDisX
         // 
         this.groupBoxDisX.BackColor = System.Drawing.Color.Transparent;
         this.groupBoxDisX.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBoxDisX.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.groupBoxDisX.Controls.Add(this.dbEx1);
         this.groupBoxDisX.Controls.Add(this.label1);
         this.groupBoxDisX.Controls.Add(this.labelEx);
         this.groupBoxDisX.Controls.Add(this.dbEx);
         resources.ApplyResources(this.groupBoxDisX, "groupBoxDisX");
         this.groupBoxDisX.Name = "groupBoxDisX";
         // 
         // 
         // 
         this.groupBoxDisX.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBoxDisX.Style.BackColorGradientAngle = 90;
         this.groupBoxDisX.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBoxDisX.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisX.Style.BorderBottomWidth = 1;
         this.groupBoxDisX.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBoxDisX.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisX.Style.BorderLeftWidth = 1;
         this.groupBoxDisX.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisX.Style.BorderRightWidth = 1;
         this.groupBoxDisX.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisX.Style.BorderTopWidth = 1;
         this.groupBoxDisX.Style.CornerDiameter = 4;
         this.groupBoxDisX.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBoxDisX.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.groupBoxDisX.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBoxDisX.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // groupBox1
         // 
         this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.groupBox1.Controls.Add(this.groupBoxDisY);
         this.groupBox1.Controls.Add(this.label4);
         this.groupBox1.Controls.Add(this.dbNy);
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
         // groupBoxDisY
         // 
         this.groupBoxDisY.BackColor = System.Drawing.Color.Transparent;
         this.groupBoxDisY.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBoxDisY.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.groupBoxDisY.Controls.Add(this.dbEyTop);
         this.groupBoxDisY.Controls.Add(this.label3);
         this.groupBoxDisY.Controls.Add(this.dbEy);
         this.groupBoxDisY.Controls.Add(this.dbEyBot);
         this.groupBoxDisY.Controls.Add(this.label5);
         this.groupBoxDisY.Controls.Add(this.label6);
         resources.ApplyResources(this.groupBoxDisY, "groupBoxDisY");
         this.groupBoxDisY.Name = "groupBoxDisY";
         // 
         // 
         // 
         this.groupBoxDisY.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBoxDisY.Style.BackColorGradientAngle = 90;
         this.groupBoxDisY.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBoxDisY.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisY.Style.BorderBottomWidth = 1;
         this.groupBoxDisY.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBoxDisY.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisY.Style.BorderLeftWidth = 1;
         this.groupBoxDisY.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisY.Style.BorderRightWidth = 1;
         this.groupBoxDisY.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxDisY.Style.BorderTopWidth = 1;
         this.groupBoxDisY.Style.CornerDiameter = 4;
         this.groupBoxDisY.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBoxDisY.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.groupBoxDisY.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBoxDisY.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // dbDrillDepth
         // 
         this.dbDrillDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dbDrillDepth.decimalPlaces = 0;
         this.dbDrillDepth.dValue = 0D;
         resources.ApplyResources(this.dbDrillDepth, "dbDrillDepth");
         this.dbDrillDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
         this.dbDrillDepth.Name = "dbDrillDepth";
         this.dbDrillDepth.Leave += new System.EventHandler(this.dbDrillDepth_Leave);
         // 
         // FreeBoringTemplateDlg
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.dbDrillDepth);
         this.Controls.Add(this.dbDs);
         this.Controls.Add(this.groupBox3);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.labelDs);
         this.Name = "FreeBoringTemplateDlg";
         this.Load += new System.EventHandler(this.FreeBoringTemplateDlg_Load);
         this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
         this.Controls.SetChildIndex(this.labelDs, 0);
         this.Controls.SetChildIndex(this.label7, 0);
         this.Controls.SetChildIndex(this.groupBox2, 0);
         this.Controls.SetChildIndex(this.groupBox1, 0);
         this.Controls.SetChildIndex(this.groupBox3, 0);
         this.Controls.SetChildIndex(this.dbDs, 0);
         this.Controls.SetChildIndex(this.dbDrillDepth, 0);
         this.groupBox3.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.groupBox2.PerformLayout();
         this.groupBoxDisX.ResumeLayout(false);
         this.groupBoxDisX.PerformLayout();
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.groupBoxDisY.ResumeLayout(false);
         this.groupBoxDisY.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      private void SetControls()
      {
         // Setting the radio buttons fires their CheckedChanged handlers, which call
         // InvalidateBuffer; this flag keeps DoInBuffer from inserting borings until every control
         // holds its value.
         mDoNotCompute = true;
         switch (mTyp)
         {
            case eBoringTemplates.inline: default: rbTyp1.Checked = true; break;
            // Only the two layouts with a radio button are handled here; every other type falls to
            // the inline button, though mTyp keeps its own value.
            case eBoringTemplates.displace_inline: rbTyp2.Checked = true; break;
         }
         dbDs.dValue = mDs;
         dbNx.dValue = mNx;
         dbEx1.dValue = mEx1;
         dbEx.dValue = mEx;
         dbNy.dValue = mNy;
         dbEy.dValue = mEy;
         dbEyBot.dValue = mEyB;
         dbEyTop.dValue = mEyT;
         mDoNotCompute = false;
      }

      void SetParam()
      {
         mParam.mTyp = mTyp;
         mParam.mDs = mDs;
         mParam.mNx = mNx;
         mParam.mEx1 = mEx1;
         mParam.mEx = mEx;
         mParam.mNy = mNy;
         mParam.mEyB = mEyB;
         mParam.mEyT = mEyT;
         mParam.mEy = mEy;
      }

      /// <summary>
      /// Berechnet Abstand in Y-Richtung
      /// </summary>
      Double GetEy()
      {
         try
         {
            if (mNy >= 2)
               return (mParam.mPageWidth - mEyB - mEyT) / (mNy - 1);
            else return -100;
         }
         catch (Exception e)
         {
            Globals.AddError(e);
            return 0;
         }
      }


      private void InsertBorings(NCTreeStructW tree, Int32 beamID)
      {
         try
         {
            mAxisCol = mParam.GetBoreAxisGlobal(dbDrillDepth.dValue);
            mGridLines = mParam.GetLinesGlobal();
            var param = new FreeBoringsParam();
            param.BoringDiameter = mParam.mDs;
            param.WithDepthLimited = true;
            // A value of minus one is written to both depth entries of the boring parameters.
            param.DeepParams[0].mDeepPlaceType = -1;
            param.DeepParams[1].mDeepPlaceType = -1;
            param.DeepParams[1].mDeepPlaceType = -1;

            mGroupID = CmdCopyComponents.PlaceBoringGroup(
                     mMdiParent, ProjectTree(),
                     tree, mAxisCol, beamID,
                     param, ref mJointID, ref mCompoIDs);
            if (mGroupID < 0)
            {
                // Computes the solid of the target component before the second placement attempt.
                tree.SOLID_Compute(beamID);
                 mGroupID = CmdCopyComponents.PlaceBoringGroup(
                     mMdiParent, ProjectTree(),
                     tree, mAxisCol, beamID,
                     param, ref mJointID, ref mCompoIDs);
            }
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }

      internal List<int> GetComponentsIDs()
      {
         try
         {
            // Returns null rather than an empty list when no component IDs were gathered.
            if (mCompoIDs.Length < 1) return null;
            var compoIDs = new List<Int32>();
            foreach (var id in mCompoIDs)
               compoIDs.Add(id);
            return compoIDs;
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
         return null;
      }

      private void ShowGrid()
      {
         // Previous grid lines are removed so that each preview shows only the current grid.
         beaverView3DControl1.ClearRunningObjs();
         var tModel = beaverView3DControl1.D3DModelCache;
         foreach (var line in mGridLines)
         {
            // The grid line points are scaled by 0.01 into the preview coordinate system.
            var line3D = new Line3DObj(line.mP1 * 0.01, line.mP2 * 0.01, System.Drawing.Color.Red);
            if (line3D != null)
               tModel.runningCollection.Add(line3D);
         }
      }
      private eBoringTemplates BoringOffSetFromDefaults()
      {
         var res = eBoringTemplates.inline;
         switch (mDefaults.mBoringTyp)
         {
            case 0:
               res = eBoringTemplates.inline;
               rbTyp1.Checked = true;
               break;
            case 1:
               res = eBoringTemplates.displace_inline;
               rbTyp2.Checked = true;
               break;
            case 2:
               res = eBoringTemplates.displace_half;
               break;
            case 3:
               // Codes 2 and 3 set no radio button, since this dialog only offers the inline and
               // displaced-inline layouts; the returned type is discarded by FromStandard, so mTyp
               // keeps its previous value.
               res = eBoringTemplates.displace_third;
               break;
         }
         return res;
      }
      protected override void DoInBuffer()
      {
         try
         {
            // Set while SetControls is updating the controls, so events raised during that update
            // build no borings.
            if (mDoNotCompute) return;
            InsertBorings(TBuffer(), mParam.mCompoID);
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }

      protected override void ReplaceComponentsForAllplan()
      {
         try
         {
            base.ReplaceComponentsForAllplan();
            ProjectTree().NODE_SetAsCurrent(mCompoIDs[0]);
            var tID = ProjectTree().BOUGH_InsertNode(ProjectTree().NODE_ClientParentAsCurrent(), true, TBuffer(), mGroupID);
            if (ProjectTree().SOLID_Compute(mGroupID))
            {
               var tCount = ProjectTree().SOLID_CollectionCreate(mGroupID);
               for (var i = 0; i != tCount; i++)
               {
                  var obj = MBaseObj.CreateFromSolid(ProjectTree(), i);
                  if (obj != null) ProjectTree().SOLID_CollectionGetCntMaterials();
               }
            }
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }

      protected override void ReplaceComponents()
      {
         // Without an MDI parent the dialog runs inside the other host and takes that path instead
         // of the undo-recorded replacement.
         if (mMdiParent == null)
         {
            ReplaceComponentsForAllplan();
            return;
         }
         try
         {
            var su = new UndoBaseObj { text = Text };
            var ubW = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
            var ubP = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);
            // Renumbers the group in the buffer so it starts after the last ID in the project
            // tree, which keeps its IDs from clashing when it is inserted.
            TBuffer().MoveIDs(mGroupID, ProjectTree().GetLastID());
            mGroupID = ProjectTree().GetLastID();
            // The buffer components are matched to mCompoIDs by position, so both lists must be in
            // the same order and mCompoIDs must be at least as long as this array.
            var tArray = TBuffer().BOUGH_GetTreeIDArray(0, 10000, 40007);
            for (var i = 0; i != tArray.Count; i++)
            {
               var id = mCompoIDs[i];
               // A copy of each component is taken before it is replaced, so the undo step can
               // restore it.
               var treeU = new NCTreeStructW(false);
               treeU.BOUGH_InsertNode(0, true, ProjectTree(), id);

               if (ProjectTree().BOUGH_Replace(id, TBuffer(), tArray.ItemVal(i)))
               {
                  if (ProjectTree().SOLID_Compute(id))
                  {
                     ProjectTree().SOLID_CollectionCreate(id);
                     mMdiParent.view.DeleteTesselObj(id);
                     mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), 0));
                  }
                  ubW.AddPartialTree(treeU, id, id);
               }
            }
            foreach (var coId in mCompoIDs)
            {
               mMdiParent.mProject.RoofNumbersAutoCut(coId);
            }
            // The boring group is inserted under the first parent of the target component.
            mGroupID = ProjectTree().BOUGH_InsertNode(ProjectTree().NODE_GetParentID(mParam.mCompoID, 1), true, TBuffer(), mGroupID);
            if (ProjectTree().SOLID_Compute(mGroupID))
            {
               var tCount = ProjectTree().SOLID_CollectionCreate(mGroupID);
               for (var i = 0; i != tCount; i++)
               {
                  mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), i));
               }
               // The placement is recorded for undo only when the group produced at least one
               // solid.
               if (tCount > 0)
               {
                  var treeU = new NCTreeStructW(false);
                  treeU.BOUGH_InsertNode(0, true, ProjectTree(), mGroupID);
                  ubP.AddPartialTree(treeU, mGroupID, mGroupID);
               }
            }

            // Only undo parts that are still live are attached, and the combined step is
            // registered only when it is still live itself.
            if (!ubW.disposed) su.AddPartial(ubW);
            if (!ubP.disposed) su.AddPartial(ubP);
            if (!su.disposed) mMdiParent.AddUndo(su);
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }
      protected override void InvalidateBuffer()
      {
         // Order matters here: the fields go into mParam first, the controls are refreshed, then a
         // fresh buffer is filled and previewed.
         SetParam();
         SetControls();
         SetBufferTree(new NCTreeStructW(true));
         DoInBuffer();
         GeneratePreview(mbFirstCall);
      }

      protected override void ShowNcTree(Boolean bSetZoom)
      {
         // The grid lines are queued as running objects before the base class draws the tree.
         ShowGrid();
         base.ShowNcTree(bSetZoom);
      }
      protected override void FromStandard()
      {
         FileStream fs = null;
         try
         {
            // When no defaults file exists, mDefaults must already be set, or the assignments
            // below throw and are only logged.
            if (System.IO.File.Exists(Globals.standardPath + "XmlFiles\\" + "FreeBoringTemplateDlg" + ".xml"))
            {
               var serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.FreeBoringTemplateDlg));
               fs = new FileStream(Globals.standardPath + "XmlFiles\\" + "FreeBoringTemplateDlg" + ".xml", FileMode.Open);
               mDefaults = (Beaver.Forms.Defaults.FreeBoringTemplateDlg)serializer.Deserialize(fs);
            }
            // Each line updates both the field and its control, so no Leave handler is needed to
            // take up the defaults.
            dbDs.dValue = mDs = mDefaults.mDia;
            dbNx.dValue = mNx = mDefaults.mNumInX;
            dbEx1.dValue = mEx1 = mDefaults.mEx1Edge;
            dbEx.dValue = mEx  = mDefaults.mExAxis;
            dbNy.dValue = mNy = mDefaults.mNumInY;
            dbEyBot.dValue = mEyB = mDefaults.mEdgeYB;
            dbEyTop.dValue= mEyT = mDefaults.mEdgeYT;
            dbEy.dValue= mEy = mDefaults.mEyAxis;
            BoringOffSetFromDefaults();
            InvalidateBuffer();
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
         finally
         {
            if (fs != null) fs.Close();
         }
         // The buffer is rebuilt again after the try block, so the preview is refreshed even when
         // loading fails.
         InvalidateBuffer();
      }
      protected override bool SaveAsStandard()
      {
         System.IO.StreamWriter file = null;
         try
         {
            if(mDefaults == null)
               mDefaults = new Beaver.Forms.Defaults.FreeBoringTemplateDlg();
            mDefaults.mDia = mDs;
            mDefaults.mNumInX = mNx;
            mDefaults.mEx1Edge = mEx1;
            mDefaults.mExAxis = mEx;
            mDefaults.mNumInY = mNy;
            mDefaults.mEdgeYB = mEyB;
            mDefaults.mEdgeYT = mEyT;
            mDefaults.mEyAxis = mEy;
            switch (mTyp)
            {
               case eBoringTemplates.inline:
                  mDefaults.mBoringTyp = 0;
                  break;
               case eBoringTemplates.displace_inline:
                  mDefaults.mBoringTyp = 1;
                  break;
               case eBoringTemplates.displace_half:
                  mDefaults.mBoringTyp = 2;
                  break;
               case eBoringTemplates.displace_third:
                  mDefaults.mBoringTyp = 3;
                  break;
            }
            var serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.FreeBoringTemplateDlg));
            // The defaults file is overwritten, not appended to.
            file = new System.IO.StreamWriter(Globals.standardPath + "XmlFiles\\" + "FreeBoringTemplateDlg" + ".xml", false);
            serializer.Serialize(file, mDefaults);
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
         finally
         {
            if (file != null) file.Close();
         }
          // Reports success even when writing failed; the error is only logged.
          return true;
      }

      private void FreeBoringTemplateDlg_Load(System.Object sender, System.EventArgs e)
      {
         try
         {
            SetParam();
            var W = mParam.mPageWidth;
            var Eb = mEyB;
            var Et = mEyT;
            var ey = GetEy();
            // The computed spacing is taken only when it exceeds twice the diameter; otherwise the
            // stored spacing stays.
            if(ey > 2 * mDs)
            {
               mEy = System.Math.Round(ey, 3);
               SetParam();
            }
            dbDrillDepth.dValue = mDrillDepth;
            // The first entry of the box collection supplies the component direction; an empty
            // collection throws and is only logged.
            mCompoDirs = new EqPlane[]{((List<MBaseObj>)mSolidModel.boxCollection)[0].mIdentPoint};
            InvalidateBuffer();
            // Cleared after the first build so later previews do not take the first-call path.
            mbFirstCall = false;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      private void dbDrillDepth_Leave(object sender, EventArgs e)
      {
         // The drill depth is checked without bValueOK, unlike the other fields.
         if (Math.Abs(dbDrillDepth.dValue - mDrillDepth) > 0.001)
         {
            mDrillDepth = dbDrillDepth.dValue;
            InvalidateBuffer();
         }
      }

      private void dbDs_Leave(object sender, EventArgs e)
      {
         // The value is taken only when the box reports it valid and it differs by more than 0.01,
         // so leaving an unchanged field does not rebuild the preview.
         if (dbDs.bValueOK && Math.Abs(dbDs.dValue - mDs) > 0.01)
         {
            mDs = dbDs.dValue;
            InvalidateBuffer();
         }
      }

      private void dbNx_Leave(object sender, EventArgs e)
      {
         if (dbNx.bValueOK && Math.Abs(dbNx.dValue - mNx) > 0.01)
         {
            // Casting truncates any fraction typed into the count.
            mNx = (Int32)dbNx.dValue;
            InvalidateBuffer();
         }
      }

      private void dbEx1_Leave(object sender, EventArgs e)
      {
         if (dbEx1.bValueOK && Math.Abs(dbEx1.dValue - mEx1) > 0.01)
         {
            mEx1 = dbEx1.dValue;
            InvalidateBuffer();
         }
      }

      private void dbEx_Leave(object sender, EventArgs e)
      {
         if (dbEx.bValueOK && Math.Abs(dbEx.dValue - mEx) > 0.01)
         {
            mEx = dbEx.dValue;
            InvalidateBuffer();
         }
      }
      private void dbNy_Leave(object sender, EventArgs e)
      {
         if (dbNy.bValueOK && Math.Abs(dbNy.dValue - mNy) > 0.01)
         {
            mNy = (Int32)dbNy.dValue;
            var y = GetEy();
            // A negative or zero result from GetEy leaves the previous spacing in place.
            if (y > 0) mEy = y;
            InvalidateBuffer();
         }
      }
      private void dbEyBot_Leave(object sender, EventArgs e)
      {
         if (dbEyBot.bValueOK && Math.Abs(dbEyBot.dValue - mEyB) > 0.01)
         {
            mEyB = dbEyBot.dValue;
            var y = GetEy();
            if (y > 0) mEy = y;
            InvalidateBuffer();
         }
      }

      private void dbEyTop_Leave(object sender, EventArgs e)
      {
         if (dbEyTop.bValueOK && Math.Abs(dbEyTop.dValue - mEyT) > 0.01)
         {
            mEyT = dbEyTop.dValue;
            var y = GetEy();
            if (y > 0) mEy = y;
            InvalidateBuffer();
         }
      }

      private void dbEy_Leave(object sender, EventArgs e)
      {
         if (dbEy.bValueOK && Math.Abs(dbEy.dValue - mEy) > 0.01)
         {
            mEy = dbEy.dValue;
            // Typing a spacing moves the top edge distance so the grid still fills the width.
            // Example: width 20, bottom 4, three rows at spacing 5 give a top edge of 20 - 4 - 2*5
            // = 6.
            mEyT = dbEyTop.dValue = mParam.mPageWidth - mEyB - (mNy - 1) * mEy;
            InvalidateBuffer();
         }
      }

      private void rbTyp1_CheckedChanged(object sender, EventArgs e)
      {
         // CheckedChanged also fires when the button is cleared; this check keeps that from
         // causing a second rebuild.
         if (mTyp != eBoringTemplates.inline)
         {
            mTyp = eBoringTemplates.inline;
            InvalidateBuffer();
         }
      }

      private void rbTyp2_CheckedChanged(object sender, EventArgs e)
      {
         if (mTyp != eBoringTemplates.displace_inline)
         {
            mTyp = eBoringTemplates.displace_inline;
            InvalidateBuffer();
         }
      }
   }
}
