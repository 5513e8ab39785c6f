/*
 * Edits per-layer log cabin aperture settings for one wall: a saw-cut choice, a minimum depth, and
 * slideway sizes, overhangs, sides, front-work flag and material. On Load the form reads the
 * wall's layers into mParams and lists them in cboLayer. When the caller's array matches those
 * layers by position, layer index and name, the form swaps in clones of the caller's values.
 * Changing the layer saves the controls into the layer shown before and then loads the new one, so
 * mLastSel must always name the layer on screen. OK saves the visible layer, and LogParams returns
 * the edited array.
 */
using System;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using SeldeNia.HrbWalls;
using BeaverDll.Common;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Apertures
{
   /// <summary>
   /// The dialog's results are read back through LogParams; the base form supplies the OK/Cancel
   /// handling that ends in EndOK.
   /// </summary>
   [Serializable()]
   public class LogcabinParamDlg : HrbBaseForm
   {
      #region variables
      private System.Windows.Forms.Label label1;
      private DoubleEdit.DoubleBox dBoxSlideWayWidth;
      private System.Windows.Forms.Label labelThick;
      private System.Windows.Forms.Label labelSpread;
      private DoubleEdit.DoubleBox dBoxSlideWayHeight;
      private DoubleEdit.DoubleBox dBoxTopOver;
      private System.Windows.Forms.Label labelProjDown;
      private System.Windows.Forms.Label labelProjAbove;
      private DoubleEdit.DoubleBox dBoxBottomOver;
      private System.Windows.Forms.Label label5;
      private beaverSketch.SketchCrtl sketchCrtlSlideWays;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label label3;
      /// <summary>
      /// Working per-layer parameters, in the same order as the items in cboLayer, so a combo index
      /// is also an index into this array.
      /// </summary>
      private LogcabinApertureParam[] mParams;
      /// <summary>
      /// Parameters handed in by the caller. After loading, this may point to the same array as
      /// mParams.
      /// </summary>
      private LogcabinApertureParam[] mBufferParams;
      /// <summary>
      /// Used with mProjectTree to look up the layers only when no HRBWall object was given.
      /// </summary>
      int mWallID = -1;
      /// <summary>
      /// Index of the layer whose values are currently in the controls. The next selection change
      /// writes the controls back into this slot.
      /// </summary>
      int mLastSel = 0;
      HRBWall mWall = null;
      NCTreeStructW mProjectTree = null;

      private DoubleEdit.DoubleBox dBMinDepth;
      private System.Windows.Forms.Label label4;
      private DevComponents.DotNetBar.TabControl tabControl2;
      private DevComponents.DotNetBar.TabControlPanel tabControlAperture;
      private DevComponents.DotNetBar.TabItem tabItemAperture1;
      private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
      private DevComponents.DotNetBar.LabelX label2_1;
      private DevComponents.DotNetBar.ButtonX btnAllLayers1;
      private DevComponents.DotNetBar.Controls.CheckBoxX rdbLapJoint;
      private DevComponents.DotNetBar.Controls.CheckBoxX rdbTwoSaw;
      private DevComponents.DotNetBar.Controls.CheckBoxX rdbOneSaw;
      private DevComponents.DotNetBar.Controls.CheckBoxX rdbNothing;
      private DevComponents.DotNetBar.TabControlPanel tabControlPanelSlideWay;
      private DevComponents.DotNetBar.TabItem tabItemSlideWay;
      private DevComponents.DotNetBar.Controls.CheckBoxX cBoxSlideWayRight;
      private DevComponents.DotNetBar.Controls.CheckBoxX cBoxSlideWayLeft;
      private DevComponents.DotNetBar.Controls.ComboBoxEx cboLayer;
      private DevComponents.DotNetBar.Controls.CheckBoxX cBoxFrontWork;
      private System.Windows.Forms.PictureBox picBoxMaterial;
      private DevComponents.DotNetBar.LabelX lblMaterial;
      private DevComponents.DotNetBar.LabelX labelX2;
      /// <summary>
      /// Material catalogue. It stays null until Load creates it, so any texture lookup before Load
      /// is skipped or fails.
      /// </summary>
      private BeaverDll.Common.IniAwsFiles ini = null;
      /// <summary>
      /// Raised with a layer's index in the wall whenever the shown layer changes, including the
      /// first layer on load.
      /// </summary>
      public event ToHighlightHandler ToHighlight;
      #endregion
      #region constructors
      /// <summary>
      /// Looks up the project tree through the plug-in and finds the wall later by wallID.
      /// </summary>
      internal LogcabinParamDlg(Plugin parentPlug, int wallID, LogcabinApertureParam[] logParams, bool isCalledFromNemetschek)
         : base(isCalledFromNemetschek, parentPlug)
      {
         // InitializeComponent turns the standard buttons on, so hiding them must come after it.
         InitializeComponent();
         // Each size box gets its own sketch object before it is registered with the slideway
         // sketch below.
         dBoxSlideWayWidth.sketchObj = new beaverSketch.SketchCrtl();
         dBoxSlideWayHeight.sketchObj = new beaverSketch.SketchCrtl();
         dBoxTopOver.sketchObj = new beaverSketch.SketchCrtl();
         dBoxBottomOver.sketchObj = new beaverSketch.SketchCrtl();
         sketchCrtlSlideWays.AddElem(dBoxSlideWayWidth, 53, 24, 10, labelSpread);
         sketchCrtlSlideWays.AddElem(dBoxSlideWayHeight, 186, 33, 10, labelThick);
         sketchCrtlSlideWays.AddElem(dBoxTopOver, 19, 65, 10, labelProjAbove);
         sketchCrtlSlideWays.AddElem(dBoxBottomOver, 19, 203, 10, labelProjDown);
         mWallID = wallID;
         mBufferParams = logParams;
         mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
         this.buttonStandardVisible = false;
         this.buttonFromStandardVisible = false;
      }

      /// <summary>
      /// Same setup as the first constructor, but the caller supplies the project tree directly.
      /// </summary>
      internal LogcabinParamDlg(NCTreeStructW tree, Plugin parentPlug, int wallID, LogcabinApertureParam[] logParams,
                    bool isCalledFromNemetschek)
         : base(isCalledFromNemetschek, parentPlug)
      {
         InitializeComponent();
         dBoxSlideWayWidth.sketchObj = new beaverSketch.SketchCrtl();
         dBoxSlideWayHeight.sketchObj = new beaverSketch.SketchCrtl();
         dBoxTopOver.sketchObj = new beaverSketch.SketchCrtl();
         dBoxBottomOver.sketchObj = new beaverSketch.SketchCrtl();
         sketchCrtlSlideWays.AddElem(dBoxSlideWayWidth, 53, 24, 10, labelSpread);
         sketchCrtlSlideWays.AddElem(dBoxSlideWayHeight, 186, 33, 10, labelThick);
         sketchCrtlSlideWays.AddElem(dBoxTopOver, 19, 65, 10, labelProjAbove);
         sketchCrtlSlideWays.AddElem(dBoxBottomOver, 19, 203, 10, labelProjDown);
         mWallID = wallID;
         mBufferParams = logParams;
         mProjectTree = tree;
         this.buttonStandardVisible = false;
         this.buttonFromStandardVisible = false;
      }

      /// <summary>
      /// The wall object is given directly, so InitComboBoxWithLayerNamesAndParam reads layers from
      /// it and mWallID stays -1.
      /// </summary>
      internal LogcabinParamDlg(Plugin parentPlug, HRBWall wall, LogcabinApertureParam[] logParams,
                    bool isCalledFromNemetschek)
         : base(isCalledFromNemetschek, parentPlug)
      {
         InitializeComponent();
         dBoxSlideWayWidth.sketchObj = new beaverSketch.SketchCrtl();
         dBoxSlideWayHeight.sketchObj = new beaverSketch.SketchCrtl();
         dBoxTopOver.sketchObj = new beaverSketch.SketchCrtl();
         dBoxBottomOver.sketchObj = new beaverSketch.SketchCrtl();
         sketchCrtlSlideWays.AddElem(dBoxSlideWayWidth, 53, 24, 10, labelSpread);
         sketchCrtlSlideWays.AddElem(dBoxSlideWayHeight, 186, 33, 10, labelThick);
         sketchCrtlSlideWays.AddElem(dBoxTopOver, 19, 65, 10, labelProjAbove);
         sketchCrtlSlideWays.AddElem(dBoxBottomOver, 19, 203, 10, labelProjDown);
         this.buttonStandardVisible = false;
         this.buttonFromStandardVisible = false;
         mBufferParams = logParams;
         mWall = wall;
         // The tree is fetched only when Raltalia exists. It is not needed for layer lookup in
         // this variant.
         if (mPlugInHRB.Raltalia != null) mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
      }
      #endregion
      /// <summary>
      /// Runs after the combo is filled and overwrites the slideway boxes from the first buffered
      /// entry, or with fixed defaults when there is none. It calls ini without a null check, so it
      /// relies on Load having created ini first.
      /// </summary>
      private void SetValues()
      {
         // Default branch: no usable buffer, e.g. when loading found no layers and left a null
         // buffer unchanged.
         if (mBufferParams == null || mBufferParams.Length < 1 || mBufferParams[0] == null)
         {
            dBMinDepth.dValue = 1.0;
            dBoxBottomOver.dValue = 2.5;
            dBoxTopOver.dValue = 2.5;
            dBoxSlideWayHeight.dValue = 4.0;
            dBoxSlideWayWidth.dValue = 3.0;
            this.lblMaterial.Text = "NH II";
            DataSetMat ds = ini.GetMaterial("NH II");
            if (ds != null)
            {
               // The texture file name is the catalogue entry with every '>' removed, appended to
               // the global texture folder.
               string texure = ds.msTextur.Replace(">", "");
               Image img = new Bitmap(Globals.texturePath + texure);
               if (img != null) picBoxMaterial.BackgroundImage = img;
            }
         }
         else
         {
            dBMinDepth.dValue = mBufferParams[0].m_dMinDepth;
            // Without slideway data only the minimum depth is taken; the other boxes keep their
            // earlier values.
            if (mBufferParams[0].m_Slideways == null) return;
            dBoxBottomOver.dValue = mBufferParams[0].m_Slideways.m_OverhangBottom;
            dBoxTopOver.dValue = mBufferParams[0].m_Slideways.m_OverhangTop;
            dBoxSlideWayHeight.dValue = mBufferParams[0].m_Slideways.m_SizeY;
            dBoxSlideWayWidth.dValue = mBufferParams[0].m_Slideways.m_SizeZ;
            // An empty stored material name falls back to the same name used by the defaults.
            if (mBufferParams[0].m_Slideways.m_MatName == "") this.lblMaterial.Text = "NH II";
            else this.lblMaterial.Text = mBufferParams[0].m_Slideways.m_MatName;
            DataSetMat ds = ini.GetMaterial(this.lblMaterial.Text);
            if (ds != null)
            {
               string texure = ds.msTextur.Replace(">", "");
               Image img = new Bitmap(Globals.texturePath + texure);
               if (img != null) picBoxMaterial.BackgroundImage = img;
            }
         }
      }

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

      #region Visual Designer
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogcabinParamDlg));
         this.dBMinDepth = new DoubleEdit.DoubleBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.sketchCrtlSlideWays = new beaverSketch.SketchCrtl();
         this.dBoxSlideWayWidth = new DoubleEdit.DoubleBox();
         this.labelThick = new System.Windows.Forms.Label();
         this.labelSpread = new System.Windows.Forms.Label();
         this.dBoxSlideWayHeight = new DoubleEdit.DoubleBox();
         this.dBoxTopOver = new DoubleEdit.DoubleBox();
         this.labelProjDown = new System.Windows.Forms.Label();
         this.labelProjAbove = new System.Windows.Forms.Label();
         this.dBoxBottomOver = new DoubleEdit.DoubleBox();
         this.label5 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.tabControl2 = new DevComponents.DotNetBar.TabControl();
         this.tabControlAperture = new DevComponents.DotNetBar.TabControlPanel();
         this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.rdbLapJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.rdbTwoSaw = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.rdbOneSaw = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.rdbNothing = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.label2_1 = new DevComponents.DotNetBar.LabelX();
         this.btnAllLayers1 = new DevComponents.DotNetBar.ButtonX();
         this.tabItemAperture1 = new DevComponents.DotNetBar.TabItem(this.components);
         this.tabControlPanelSlideWay = new DevComponents.DotNetBar.TabControlPanel();
         this.cBoxFrontWork = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.cBoxSlideWayRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.cBoxSlideWayLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.tabItemSlideWay = new DevComponents.DotNetBar.TabItem(this.components);
         this.cboLayer = new DevComponents.DotNetBar.Controls.ComboBoxEx();
         this.picBoxMaterial = new System.Windows.Forms.PictureBox();
         this.lblMaterial = new DevComponents.DotNetBar.LabelX();
         this.labelX2 = new DevComponents.DotNetBar.LabelX();
         ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
         this.tabControl2.SuspendLayout();
         this.tabControlAperture.SuspendLayout();
         this.groupPanel1.SuspendLayout();
         this.tabControlPanelSlideWay.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picBoxMaterial)).BeginInit();
         this.SuspendLayout();
         // 
         // dBMinDepth
         // 
         this.dBMinDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dBMinDepth.decimalPlaces = 0;
         this.dBMinDepth.dValue = 0;
         resources.ApplyResources(this.dBMinDepth, "dBMinDepth");
         this.dBMinDepth.MeasureTyp = DoubleEdit.eMeasureTyp.cmMessEinstellung;
         this.dBMinDepth.Name = "dBMinDepth";
         // 
         // label1
         // 
         this.label1.BackColor = System.Drawing.SystemColors.Info;
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // label4
         // 
         this.label4.BackColor = System.Drawing.SystemColors.Info;
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // sketchCrtlSlideWays
         // 
         this.sketchCrtlSlideWays.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.sketchCrtlSlideWays, "sketchCrtlSlideWays");
         this.sketchCrtlSlideWays.Name = "sketchCrtlSlideWays";
         // 
         // dBoxSlideWayWidth
         // 
         this.dBoxSlideWayWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dBoxSlideWayWidth.decimalPlaces = 0;
         this.dBoxSlideWayWidth.dValue = 0;
         resources.ApplyResources(this.dBoxSlideWayWidth, "dBoxSlideWayWidth");
         this.dBoxSlideWayWidth.MeasureTyp = DoubleEdit.eMeasureTyp.cmMessEinstellung;
         this.dBoxSlideWayWidth.Name = "dBoxSlideWayWidth";
         // 
         // labelThick
         // 
         this.labelThick.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelThick, "labelThick");
         this.labelThick.Name = "labelThick";
         // 
         // labelSpread
         // 
         this.labelSpread.BackColor = System.Drawing.Color.Transparent;
         this.labelSpread.ForeColor = System.Drawing.Color.Black;
         resources.ApplyResources(this.labelSpread, "labelSpread");
         this.labelSpread.Name = "labelSpread";
         // 
         // dBoxSlideWayHeight
         // 
         this.dBoxSlideWayHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dBoxSlideWayHeight.decimalPlaces = 0;
         this.dBoxSlideWayHeight.dValue = 0;
         resources.ApplyResources(this.dBoxSlideWayHeight, "dBoxSlideWayHeight");
         this.dBoxSlideWayHeight.MeasureTyp = DoubleEdit.eMeasureTyp.cmMessEinstellung;
         this.dBoxSlideWayHeight.Name = "dBoxSlideWayHeight";
         // 
         // dBoxTopOver
         // 
         this.dBoxTopOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dBoxTopOver.decimalPlaces = 0;
         this.dBoxTopOver.dValue = 0;
         resources.ApplyResources(this.dBoxTopOver, "dBoxTopOver");
         this.dBoxTopOver.MeasureTyp = DoubleEdit.eMeasureTyp.cmMessEinstellung;
         this.dBoxTopOver.Name = "dBoxTopOver";
         // 
         // labelProjDown
         // 
         this.labelProjDown.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelProjDown, "labelProjDown");
         this.labelProjDown.Name = "labelProjDown";
         // 
         // labelProjAbove
         // 
         this.labelProjAbove.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelProjAbove, "labelProjAbove");
         this.labelProjAbove.Name = "labelProjAbove";
         // 
         // dBoxBottomOver
         // 
         this.dBoxBottomOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.dBoxBottomOver.decimalPlaces = 0;
         this.dBoxBottomOver.dValue = 0;
         resources.ApplyResources(this.dBoxBottomOver, "dBoxBottomOver");
         this.dBoxBottomOver.MeasureTyp = DoubleEdit.eMeasureTyp.cmMessEinstellung;
         this.dBoxBottomOver.Name = "dBoxBottomOver";
         // 
         // label5
         // 
         this.label5.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // tabControl2
         // 
         this.tabControl2.BackColor = System.Drawing.Color.Transparent;
         this.tabControl2.CanReorderTabs = false;
         this.tabControl2.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
         this.tabControl2.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
         this.tabControl2.Controls.Add(this.tabControlPanelSlideWay);
         this.tabControl2.Controls.Add(this.tabControlAperture);
         this.tabControl2.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
         resources.ApplyResources(this.tabControl2, "tabControl2");
         this.tabControl2.Name = "tabControl2";
         this.tabControl2.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
         this.tabControl2.SelectedTabIndex = 0;
         this.tabControl2.Tabs.Add(this.tabItemAperture1);
         this.tabControl2.Tabs.Add(this.tabItemSlideWay);
         this.tabControl2.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
         // 
         // tabControlAperture
         // 
         this.tabControlAperture.Controls.Add(this.groupPanel1);
         this.tabControlAperture.Controls.Add(this.btnAllLayers1);
         this.tabControlAperture.Controls.Add(this.label4);
         resources.ApplyResources(this.tabControlAperture, "tabControlAperture");
         this.tabControlAperture.Name = "tabControlAperture";
         this.tabControlAperture.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
         this.tabControlAperture.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
         this.tabControlAperture.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
         this.tabControlAperture.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
         this.tabControlAperture.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
         this.tabControlAperture.Style.GradientAngle = 90;
         this.tabControlAperture.TabItem = this.tabItemAperture1;
         // 
         // groupPanel1
         // 
         this.groupPanel1.BackColor = System.Drawing.Color.Transparent;

         this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.groupPanel1.Controls.Add(this.rdbLapJoint);
         this.groupPanel1.Controls.Add(this.rdbTwoSaw);
         this.groupPanel1.Controls.Add(this.rdbOneSaw);
         this.groupPanel1.Controls.Add(this.rdbNothing);
         this.groupPanel1.Controls.Add(this.label2_1);
         this.groupPanel1.Controls.Add(this.dBMinDepth);
         this.groupPanel1.Controls.Add(this.label1);
         resources.ApplyResources(this.groupPanel1, "groupPanel1");
         this.groupPanel1.Name = "groupPanel1";
         this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBackground2;
         this.groupPanel1.Style.BackColorGradientAngle = 90;
         this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBackground;
         this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupPanel1.Style.BorderBottomWidth = 1;
         this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBorder;
         this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupPanel1.Style.BorderLeftWidth = 1;
         this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupPanel1.Style.BorderRightWidth = 1;
         this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupPanel1.Style.BorderTopWidth = 1;
         this.groupPanel1.Style.CornerDiameter = 4;
         this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // rdbLapJoint
         // 
         this.rdbLapJoint.BackColor = System.Drawing.Color.Transparent;
         this.rdbLapJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.rdbLapJoint.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
         this.rdbLapJoint.Checked = true;
         this.rdbLapJoint.CheckState = System.Windows.Forms.CheckState.Checked;
         this.rdbLapJoint.CheckValue = "Y";
         resources.ApplyResources(this.rdbLapJoint, "rdbLapJoint");
         this.rdbLapJoint.Name = "rdbLapJoint";
         this.rdbLapJoint.TabStop = false;
         // 
         // rdbTwoSaw
         // 
         this.rdbTwoSaw.BackColor = System.Drawing.Color.Transparent;
         this.rdbTwoSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.rdbTwoSaw.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
         resources.ApplyResources(this.rdbTwoSaw, "rdbTwoSaw");
         this.rdbTwoSaw.Name = "rdbTwoSaw";
         this.rdbTwoSaw.TabStop = false;
         // 
         // rdbOneSaw
         // 
         this.rdbOneSaw.BackColor = System.Drawing.Color.Transparent;
         this.rdbOneSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.rdbOneSaw.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
         resources.ApplyResources(this.rdbOneSaw, "rdbOneSaw");
         this.rdbOneSaw.Name = "rdbOneSaw";
         this.rdbOneSaw.TabStop = false;
         // 
         // rdbNothing
         // 
         this.rdbNothing.BackColor = System.Drawing.Color.Transparent;
         this.rdbNothing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.rdbNothing.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
         resources.ApplyResources(this.rdbNothing, "rdbNothing");
         this.rdbNothing.Name = "rdbNothing";
         this.rdbNothing.TabStop = false;
         // 
         // label2_1
         // 
         this.label2_1.AntiAlias = false;
         this.label2_1.BackColor = System.Drawing.Color.Transparent;
         this.label2_1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.label2_1, "label2_1");
         this.label2_1.Name = "label2_1";
         // 
         // btnAllLayers1
         // 
         this.btnAllLayers1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnAllLayers1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
         resources.ApplyResources(this.btnAllLayers1, "btnAllLayers1");
         this.btnAllLayers1.Name = "btnAllLayers1";
         this.btnAllLayers1.Click += new System.EventHandler(this.btnAllLayers_Click);
         // 
         // tabItemAperture1
         // 
         this.tabItemAperture1.AttachedControl = this.tabControlAperture;
         this.tabItemAperture1.Name = "tabItemAperture1";
         resources.ApplyResources(this.tabItemAperture1, "tabItemAperture1");
         // 
         // tabControlPanelSlideWay
         // 
         this.tabControlPanelSlideWay.Controls.Add(this.picBoxMaterial);
         this.tabControlPanelSlideWay.Controls.Add(this.lblMaterial);
         this.tabControlPanelSlideWay.Controls.Add(this.labelX2);
         this.tabControlPanelSlideWay.Controls.Add(this.cBoxFrontWork);
         this.tabControlPanelSlideWay.Controls.Add(this.cBoxSlideWayRight);
         this.tabControlPanelSlideWay.Controls.Add(this.cBoxSlideWayLeft);
         this.tabControlPanelSlideWay.Controls.Add(this.sketchCrtlSlideWays);
         this.tabControlPanelSlideWay.Controls.Add(this.dBoxSlideWayWidth);
         this.tabControlPanelSlideWay.Controls.Add(this.labelSpread);
         this.tabControlPanelSlideWay.Controls.Add(this.labelThick);
         this.tabControlPanelSlideWay.Controls.Add(this.label5);
         this.tabControlPanelSlideWay.Controls.Add(this.dBoxBottomOver);
         this.tabControlPanelSlideWay.Controls.Add(this.dBoxSlideWayHeight);
         this.tabControlPanelSlideWay.Controls.Add(this.labelProjAbove);
         this.tabControlPanelSlideWay.Controls.Add(this.labelProjDown);
         this.tabControlPanelSlideWay.Controls.Add(this.dBoxTopOver);
         resources.ApplyResources(this.tabControlPanelSlideWay, "tabControlPanelSlideWay");
         this.tabControlPanelSlideWay.Name = "tabControlPanelSlideWay";
         this.tabControlPanelSlideWay.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
         this.tabControlPanelSlideWay.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
         this.tabControlPanelSlideWay.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
         this.tabControlPanelSlideWay.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
         this.tabControlPanelSlideWay.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
         this.tabControlPanelSlideWay.Style.GradientAngle = 90;
         this.tabControlPanelSlideWay.TabItem = this.tabItemSlideWay;
         // 
         // cBoxFrontWork
         // 
         this.cBoxFrontWork.BackColor = System.Drawing.Color.Transparent;
         this.cBoxFrontWork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.cBoxFrontWork, "cBoxFrontWork");
         this.cBoxFrontWork.Name = "cBoxFrontWork";
         // 
         // cBoxSlideWayRight
         // 
         this.cBoxSlideWayRight.BackColor = System.Drawing.Color.Transparent;
         this.cBoxSlideWayRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.cBoxSlideWayRight, "cBoxSlideWayRight");
         this.cBoxSlideWayRight.Name = "cBoxSlideWayRight";
         // 
         // cBoxSlideWayLeft
         // 
         this.cBoxSlideWayLeft.BackColor = System.Drawing.Color.Transparent;
         this.cBoxSlideWayLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.cBoxSlideWayLeft, "cBoxSlideWayLeft");
         this.cBoxSlideWayLeft.Name = "cBoxSlideWayLeft";
         // 
         // tabItemSlideWay
         // 
         this.tabItemSlideWay.AttachedControl = this.tabControlPanelSlideWay;
         this.tabItemSlideWay.Name = "tabItemSlideWay";
         resources.ApplyResources(this.tabItemSlideWay, "tabItemSlideWay");
         // 
         // cboLayer
         // 
         this.cboLayer.DisplayMember = "Text";
         this.cboLayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.cboLayer.FormattingEnabled = true;
         resources.ApplyResources(this.cboLayer, "cboLayer");
         this.cboLayer.Name = "cboLayer";
         // 
         // picBoxMaterial
         // 
         resources.ApplyResources(this.picBoxMaterial, "picBoxMaterial");
         this.picBoxMaterial.Name = "picBoxMaterial";
         this.picBoxMaterial.TabStop = false;
         this.picBoxMaterial.Click += new System.EventHandler(this.picBoxMaterial_Click);
         // 
         // lblMaterial
         // 
         this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
         this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.lblMaterial, "lblMaterial");
         this.lblMaterial.Name = "lblMaterial";
         // 
         // labelX2
         // 
         this.labelX2.BackColor = System.Drawing.Color.Transparent;
         this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.labelX2, "labelX2");
         this.labelX2.Name = "labelX2";
         // 
         // LogcabinParamDlg
         // 
         resources.ApplyResources(this, "$this");
         this.buttonCancelVisible = true;
         this.buttonFromStandardVisible = true;
         this.buttonStandardVisible = true;
         this.Controls.Add(this.cboLayer);
         this.Controls.Add(this.tabControl2);
         this.Controls.Add(this.label3);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Name = "LogcabinParamDlg";
         this.panelVisible = true;
         this.Load += new System.EventHandler(this.LogcabinParamDlg_Load);
         this.Controls.SetChildIndex(this.label3, 0);
         this.Controls.SetChildIndex(this.tabControl2, 0);
         this.Controls.SetChildIndex(this.cboLayer, 0);
         ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
         this.tabControl2.ResumeLayout(false);
         this.tabControlAperture.ResumeLayout(false);
         this.groupPanel1.ResumeLayout(false);
         this.groupPanel1.PerformLayout();
         this.tabControlPanelSlideWay.ResumeLayout(false);
         this.tabControlPanelSlideWay.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picBoxMaterial)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Returns false if the wall has no layers or the lookup throws. The exception is logged and
      /// the combo is left empty.
      /// </summary>
      private bool InitComboBoxWithLayerNamesAndParam()
      {
         try
         {
            if (mWall == null)
               mParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
            else
               mParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mWall);
            if (mParams.Length == 0) return false;
            for (int i = 0; i < mParams.Length; i++)
               cboLayer.Items.Add(mParams[i].mLayerName);
            // SelectedIndexChanged is not yet subscribed here, so this selection does not trigger
            // a save of empty controls.
            cboLayer.SelectedIndex = 0;
            if (ToHighlight != null) ToHighlight(mParams[0].mLayerIndexInWall);
            // A missing, too-short or empty-first buffer is replaced by the freshly read
            // parameters, so the comparison below succeeds trivially.
            if (mBufferParams == null || mBufferParams.Length < mParams.Length || mBufferParams[0] == null) mBufferParams = mParams;
            // Caller values are reused only if they describe exactly these layers. For example, a
            // buffer of 3 layers against a wall now holding 4 is discarded.
            if (IsBufferSameAsCurrentParams())
            {
               for (int i = 0; i < mParams.Length; i++)
               {
                  // Clones keep later edits in mParams from changing the caller's array.
                  mParams[i] = mBufferParams[i].CloneParam();
               }
            }
            else mBufferParams = mParams;
            // WriteIntoDlgFromParamObj returns early when mLastSel equals the selected index (0
            // here). A different value forces the first layer to be shown, then mLastSel is reset
            // to mark layer 0 as on screen.
            mLastSel = 10;
            WriteIntoDlgFromParamObj();
            mLastSel = 0;
            return true;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
            return false;
         }
      }

      /// <summary>
      /// True only for equal lengths and, at every position, equal layer index and layer name.
      /// Other parameter values are not compared.
      /// </summary>
      private bool IsBufferSameAsCurrentParams()
      {
         if (mBufferParams == null) return false;
         int count = mBufferParams.Length;
         int pcount = mParams.Length;
         if (count != pcount) return false;
         for (int i = 0; i < pcount; i++)
         {
            if (mParams[i].mLayerIndexInWall != mBufferParams[i].mLayerIndexInWall) return false;
            if (mParams[i].mLayerName != mBufferParams[i].mLayerName) return false;
         }
         return true;
      }

      private void LogcabinParamDlg_Load(object sender, EventArgs e)
      {
         ini = new BeaverDll.Common.IniAwsFiles();
         ini.LoadMaterial();
         InitComboBoxWithLayerNamesAndParam();
         // Subscribed only after the initial fill, so filling and selecting index 0 never run the
         // save-then-load handler.
         this.cboLayer.SelectedIndexChanged += new EventHandler(cboLayer_SelectedIndexChanged);
         SetValues();
      }

      /// <summary>
      /// Copies every control into mParams[index], creating the slideway object when absent.
      /// Saw-cut codes: lap joint 4, one saw 2, two saws 3, none 0. Errors such as a bad index are
      /// logged, not thrown.
      /// </summary>
      private void WriteIntoParamObj(int index)
      {
         try
         {
            if (rdbLapJoint.Checked) mParams[index].m_lPlaceSawCut = 4;
            else if (rdbOneSaw.Checked) mParams[index].m_lPlaceSawCut = 2;
            else if (rdbTwoSaw.Checked) mParams[index].m_lPlaceSawCut = 3;
            else mParams[index].m_lPlaceSawCut = 0;
            mParams[index].m_dMinDepth = dBMinDepth.dValue;
            if (mParams[index].m_Slideways == null) mParams[index].m_Slideways = new LogcabinSlidewaysW();
            mParams[index].m_Slideways.m_OnLeftSide = cBoxSlideWayLeft.Checked;
            mParams[index].m_Slideways.m_OnRightSide = cBoxSlideWayRight.Checked;
            mParams[index].m_Slideways.m_OverhangBottom = dBoxBottomOver.dValue;
            mParams[index].m_Slideways.m_OverhangTop = dBoxTopOver.dValue;
            mParams[index].m_Slideways.m_SizeY = dBoxSlideWayHeight.dValue;
            mParams[index].m_Slideways.m_SizeZ = dBoxSlideWayWidth.dValue;
            mParams[index].m_Slideways.m_IsFrontWork = cBoxFrontWork.Checked;
            mParams[index].m_Slideways.m_MatName = lblMaterial.Text;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Loads the selected layer into the controls unless it is already the one shown, per
      /// mLastSel. Codes other than 4, 2 and 3 select the "nothing" option. A layer without
      /// slideway data leaves the slideway controls at their previous values.
      /// </summary>
      private void WriteIntoDlgFromParamObj()
      {
         try
         {
            if (mLastSel == cboLayer.SelectedIndex) return;
            switch (mParams[cboLayer.SelectedIndex].m_lPlaceSawCut)
            {
               case 4:
                  rdbLapJoint.Checked = true;
                  break;
               case 2:
                  rdbOneSaw.Checked = true;
                  break;
               case 3:
                  rdbTwoSaw.Checked = true;
                  break;
               default:
                  rdbNothing.Checked = true;
                  break;
            }
            dBMinDepth.dValue = mParams[cboLayer.SelectedIndex].m_dMinDepth;
            if (mParams[cboLayer.SelectedIndex].m_Slideways != null)
            {
               cBoxSlideWayLeft.Checked = mParams[cboLayer.SelectedIndex].m_Slideways.m_OnLeftSide;
               cBoxSlideWayRight.Checked = mParams[cboLayer.SelectedIndex].m_Slideways.m_OnRightSide;
               dBoxBottomOver.dValue = mParams[cboLayer.SelectedIndex].m_Slideways.m_OverhangBottom;
               dBoxTopOver.dValue = mParams[cboLayer.SelectedIndex].m_Slideways.m_OverhangTop;
               dBoxSlideWayHeight.dValue = mParams[cboLayer.SelectedIndex].m_Slideways.m_SizeY;
               dBoxSlideWayWidth.dValue = mParams[cboLayer.SelectedIndex].m_Slideways.m_SizeZ;
               cBoxFrontWork.Checked = mParams[cboLayer.SelectedIndex].m_Slideways.m_IsFrontWork;
               this.lblMaterial.Text = mParams[cboLayer.SelectedIndex].m_Slideways.m_MatName;
               if (ini != null)
               {
                  DataSetMat ds = ini.GetMaterial(this.lblMaterial.Text);
                  if (ds != null)
                  {
                     string texure = ds.msTextur.Replace(">", "");
                     Image img = new Bitmap(Globals.texturePath + texure);
                     if (img != null) picBoxMaterial.BackgroundImage = img;
                  }
               }

            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Order matters: saving must use mLastSel before it is updated, otherwise the edits shown
      /// would land in the newly selected layer.
      /// </summary>
      private void cboLayer_SelectedIndexChanged(object sender, EventArgs e)
      {
         WriteIntoParamObj(mLastSel);
         WriteIntoDlgFromParamObj();
         mLastSel = cboLayer.SelectedIndex;
         if (ToHighlight != null) ToHighlight(mParams[mLastSel].mLayerIndexInWall);
      }

      /// <summary>
      /// The visible layer is saved here because only selection changes save the others.
      /// </summary>
      protected override bool EndOK()
      {
         WriteIntoParamObj(cboLayer.SelectedIndex);
         this.DialogResult = DialogResult.OK;
         return base.EndOK();
      }

      /// <summary>
      /// Copies the controls into every layer except the selected one. That one is written later by
      /// a selection change or EndOK.
      /// </summary>
      private void btnAllLayers_Click(object sender, EventArgs e)
      {
         int index = cboLayer.SelectedIndex;
         for (int i = 0; i < mParams.Length; i++)
         {
            if (i == index) continue;
            WriteIntoParamObj(i);
         }
      }

      /// <summary>
      /// Holds the wall's edited layers, or the caller's clones if they matched. It is null if
      /// loading failed before assignment.
      /// </summary>
      public LogcabinApertureParam[] LogParams
      {
         get
         {
            return mParams;
         }
      }

      /// <summary>
      /// After the base-form material picker has updated the label and picture, the chosen name is
      /// stored at once in the selected layer, if it has slideway data.
      /// </summary>
      private void picBoxMaterial_Click(object sender, EventArgs e)
      {
         SetMaterialToPickBox(lblMaterial, picBoxMaterial);
         if (cboLayer.SelectedIndex >= 0 && mParams[cboLayer.SelectedIndex].m_Slideways != null)
            mParams[cboLayer.SelectedIndex].m_Slideways.m_MatName = this.lblMaterial.Text;
      }


   }
}
