/*
 * Windows Forms dialog that edits the parameters of a chimney, including its trimmers and fillers
 * at rafter and collar and its tenon joint. It previews the result in the 3D view. All edits go
 * into one ChimneyParam held in a static field, which the constructors also publish as
 * CmdHowCreateChimneyLokal.mParam. Three constructors choose the mode: create from a running
 * command, modify an existing chimney by tree ID, or adjust the saved standard. On load the
 * controls are filled from the parameters, and each edit handler writes its value back and calls
 * ShowChimney87. ShowChimney87 recomputes which controls are enabled and, outside adjustment,
 * redraws the preview through the command.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Management;

using MCppLink;
using BeaverDll.Common;
using DevComponents.DotNetBar;

using DoubleEdit;
using VelveRix;
using Beaver.Forms.Defaults;

namespace Beaver.Forms.Roof
{
  /// <summary>
  /// Summary description for DlgChimney.
  /// </summary>
  public class ChimneyDlg : BeaverBaseForm
  {
    private Label labelBasicDimension;
    private DoubleBox doubleBoxBasicDimension;
    private DoubleBox doubleBoxFillingWoodRight;
    private DoubleBox doubleBoxFillingWoodLeft;
    private Label labelFillingWoodRight;
    private Label labelFillingWoodLeft;
    private DoubleBox doubleBoxFillingWoodHeight;
    private DoubleBox doubleBoxFillingWoodSpread;
    private Label labelFillingWoodHeight;
    private Label labelFillingWoodSpread;
    private DoubleBox doubleBoxChimneyLengthens;
    private DoubleBox doubleBoxChimneySpread;
    private Label labelHeightoverRoofridge;
    private DoubleBox doubleBoxHeightoverRoofridge;
    private DoubleBox doubleBoxDistanceToCorner;
    private Label labelDistanceToCorner;
    /// <summary>
    /// Large sketch on the common tab; SetSketchControl registers thirteen input boxes with it,
    /// each with its label and a position.
    /// </summary>
    private beaverSketch.SketchCrtl sketchCrtlChimney;
    private Label labelChimneyLengthens;
    private Label labelChimneySpread;
    private Label labelTrimmerDown;
    private Label labelTrimmerAbove;
    private Label labelTrimmerHeight;
    private Label labelTrimmerWidth;
    private DoubleBox doubleBoxTrimmerWidth;
    private DoubleBox doubleBoxTrimmerHeight;
    private DoubleBox doubleBoxTrimmerAbove;
    private DoubleBox doubleBoxTrimmerDown;
    private DoubleBox doubleBoxFillerHightCollar;
    private DoubleBox doubleBoxFillerWidthCollar;
    private Label labelDistanceFiller;
    private DoubleBox doubleBoxTrimmerBottomCollar;
    private DoubleBox doubleBoxTrimmerTopCollar;
    private DoubleBox doubleBoxTrimmerHightCollar;
    private Label labelBottomCollar;
    private Label labelTopCollar;
    private Label labelTrimmerHightCollar;
    private Label labelDistanceCollar;
    private Label labelTrimmerWitdhCollar;
    private DoubleBox doubleBoxTrimmerWitdhCollar;
    private Label labelDistance;
    private Label labelFillerHightCollar;
    private Label labelFillerWidthCollar;
    private Label labelFillerDisRightCollar;
    private Label labelFillerDisLeftCollar;
    private Label labelDistanceFillerCollar;
    private DoubleBox doubleBoxFillerRightCollar;
    private DoubleBox doubleBoxFillerLeftCollar;
    private DevComponents.DotNetBar.Controls.GroupPanel gbChimney;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateRafExange;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateColExange;
    private DevComponents.DotNetBar.Controls.GroupPanel gbTrimmer;
    private DevComponents.DotNetBar.Controls.GroupPanel gBTrimmerAtCollar;
    private DevComponents.DotNetBar.Controls.GroupPanel gBTrimmerAtRafter;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCopyBHCollar;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCopyBeamHeight;
    private DevComponents.DotNetBar.Controls.GroupPanel gbFiller;
    private DevComponents.DotNetBar.Controls.GroupPanel gbFillerAtCollar;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateFillerCol;
    private DevComponents.DotNetBar.Controls.GroupPanel gbFillerAtRafter;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateFillerRaf;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbManuell;
    private DevComponents.DotNetBar.ButtonX buttonPlacePoint;
    private DevComponents.DotNetBar.Controls.CheckBoxX chBCopyDimCollarFiller;
    private DevComponents.DotNetBar.Controls.CheckBoxX chBCopyDimRafterFiller;
    private Label labelAngle;
    private DoubleBox doubleBoxAngle;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Tree of the MDI parent; read by the constructors and used again when manual mode reloads the
    /// chimney's parameters.
    /// </summary>
    private NCTreeStructW mtree;
    /// <summary>
    /// Command that draws the preview and holds the manual flag. The create constructor receives
    /// it; the modify and adjustment constructors build a fresh one.
    /// </summary>
    public Beaver.Commands.Wall.CmdHowCreateChimneyLokal mParentCmd;
    /// <summary>
    /// Static, so all ChimneyDlg instances share one parameter set. Each constructor repoints it
    /// before the controls are filled.
    /// </summary>
    private static Beaver.Forms.Defaults.ChimneyParam mParam = new ChimneyParam();
    /// <summary>
    /// Tree ID of the chimney being modified; stays -1 unless the modify constructor runs to its
    /// end.
    /// </summary>
    public int miChimneyID = -1;
    /// <summary>
    /// True only in the adjustment constructor; it disables the placement inputs, skips the 3D
    /// preview and makes EndOK save the standard.
    /// </summary>
    private bool mIsAdjustment = false;
    /// <summary>
    /// True only in the modify constructor; the preview then skips ShowRunnings and Load keeps the
    /// loaded placement.
    /// </summary>
    private bool mIsModify = false;
    private DevComponents.DotNetBar.TabControl tabControl1;
    private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
    private DevComponents.DotNetBar.TabItem tabCommon;
    private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
    private DevComponents.DotNetBar.TabItem tabTenonJoint;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateTenonJoint;
    /// <summary>
    /// The four tenon boxes and three tenon check boxes have no event handlers; SaveStandard and
    /// EndOK read them directly.
    /// </summary>
    private DoubleEdit.DoubleBox dbTenonWidth;
    private DoubleEdit.DoubleBox dbTenonDepth;
    private DoubleEdit.DoubleBox dbTenonOffset;
    private DevComponents.DotNetBar.LabelX labelX3;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX labelX1;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbWithFiller;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbDovetail;
    private DoubleEdit.DoubleBox dbDeepening;
    private DevComponents.DotNetBar.LabelX labelX4;

    /// <summary>
    /// Parameterless constructor: builds the controls only, with no tree, command or parameters
    /// attached.
    /// </summary>
    private ChimneyDlg()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Create mode: takes the command's current parameters, and the placement distances are filled
    /// in later by ChimneyDlg_Load.
    /// </summary>
    public ChimneyDlg(MDIParent parent, Beaver.Commands.Wall.CmdHowCreateChimneyLokal parentCmd) : base(parent)
    {
      mIsAdjustment = false;
      mIsModify = false;

      mtree = mMdiParent.NcTree;
      if (mtree == null)
        return;

      mParentCmd = parentCmd;
      // From here on, edits in the dialog and the command work on the same parameter object.
      mParam = Beaver.Commands.Wall.CmdHowCreateChimneyLokal.mParam;

      InitializeComponent();
    }

    /// <summary>
    /// Modify mode: loads the parameters of an existing chimney from the tree, finds its build
    /// matrix and detects whether any of its bars is marked manual.
    /// </summary>
    public ChimneyDlg(MDIParent parent, int iChimneyID)
      : base(parent)
    {
      mIsAdjustment = false;
      mIsModify = true;

      if (iChimneyID < 0)
        return;

      mtree = mMdiParent.NcTree;
      if (mtree == null)
        return;

      // alle nacessary initializations
      mParentCmd = new Beaver.Commands.Wall.CmdHowCreateChimneyLokal(new Beaver.Commands.CmdMdiBase(mMdiParent));
      // If the parameters cannot be read from the chimney, the constructor returns here and the
      // command's static parameters are left as they were.
      if (!mParam.LoadParamFromModifyChimney(mtree, iChimneyID))
        return;

      Beaver.Commands.Wall.CmdHowCreateChimneyLokal.mParam = mParam;

      // load the build matrix
      if (mMdiParent.NcTree.NODE_SetAsCurrent(iChimneyID))
      {
        // The parent lookup uses the two type values shown; if it cannot be made current, the
        // static mBuildMat keeps whatever value it had before.
        int iParent = mMdiParent.NcTree.NODE_FindParent(iChimneyID,
          80002,
          80002);
        if (mMdiParent.NcTree.NODE_SetAsCurrent(iParent))
          Beaver.Commands.Wall.CmdHowCreateChimneyLokal.mBuildMat = mMdiParent.NcTree.NODE_GetCurrentMatrix();
      }

      //Get all bars to check the atribute "manuell"
      longArrayW mTreeIDIntArray = mMdiParent.NcTree.BOUGH_GetTreeIDArray(iChimneyID,
        10000,
        10151);
      for (int i = 0; i < mTreeIDIntArray.Count; i++)
      {
        if (mMdiParent.NcTree.NODE_SetAsCurrent(mTreeIDIntArray.ItemVal(i)))
        {
          if (Beaver.Common.TreeCNC.GetAttributeBool(mMdiParent.NcTree, SetString.mRoofStyleManuell))
          {
            mParentCmd.mbManuell = true;
            // One manual bar is enough to put the whole dialog into manual mode, so the search
            // stops at the first match.
            break;	// only need one bar tp be manual
          }
        }
      }

      InitializeComponent();

      // The manual check box is enabled here only when a manual bar was found; otherwise its
      // enabled state is the one set by the designer resources.
      if (mParentCmd.mbManuell)
        cbManuell.Enabled = true;

      // Setting Checked raises cbManuell_CheckedChanged, but that handler sees Checked equal to
      // mbManuell and does nothing.
      if (cbManuell.Checked != mParentCmd.mbManuell)
        cbManuell.Checked = mParentCmd.mbManuell;

      miChimneyID = iChimneyID;
    }

    /// <summary>
    /// Adjustment mode edits the stored standard instead of a chimney; passing false builds nothing
    /// and leaves the mode flags at false.
    /// </summary>
    public ChimneyDlg(MDIParent parent, bool IsAdjustment)
      : base(parent)
    {
      if (!IsAdjustment)
        return;

      mIsAdjustment = true;
      mIsModify = false;

      mtree = mMdiParent.NcTree;
      if (mtree == null)
        return;

      InitializeComponent();

      mParentCmd = new Beaver.Commands.Wall.CmdHowCreateChimneyLokal(new Beaver.Commands.CmdMdiBase(mMdiParent));
      // Standard values are read from the XML file, or defaults are used if the file cannot be
      // read, and then shared with the command.
      mParam = GetFromStandard();
      Beaver.Commands.Wall.CmdHowCreateChimneyLokal.mParam = mParam;
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Releases the designer's component container when disposing explicitly, then lets the base
      // form clean up.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChimneyDlg));
            this.sketchCrtlChimney = new beaverSketch.SketchCrtl();
            this.labelBasicDimension = new System.Windows.Forms.Label();
            this.doubleBoxBasicDimension = new DoubleEdit.DoubleBox();
            this.doubleBoxFillerHightCollar = new DoubleEdit.DoubleBox();
            this.doubleBoxFillerWidthCollar = new DoubleEdit.DoubleBox();
            this.labelFillerHightCollar = new System.Windows.Forms.Label();
            this.labelFillerWidthCollar = new System.Windows.Forms.Label();
            this.labelFillerDisRightCollar = new System.Windows.Forms.Label();
            this.labelFillerDisLeftCollar = new System.Windows.Forms.Label();
            this.labelDistanceFillerCollar = new System.Windows.Forms.Label();
            this.doubleBoxFillerRightCollar = new DoubleEdit.DoubleBox();
            this.doubleBoxFillerLeftCollar = new DoubleEdit.DoubleBox();
            this.doubleBoxFillingWoodHeight = new DoubleEdit.DoubleBox();
            this.doubleBoxFillingWoodSpread = new DoubleEdit.DoubleBox();
            this.labelFillingWoodHeight = new System.Windows.Forms.Label();
            this.labelFillingWoodSpread = new System.Windows.Forms.Label();
            this.labelFillingWoodRight = new System.Windows.Forms.Label();
            this.labelFillingWoodLeft = new System.Windows.Forms.Label();
            this.labelDistanceFiller = new System.Windows.Forms.Label();
            this.doubleBoxFillingWoodRight = new DoubleEdit.DoubleBox();
            this.doubleBoxFillingWoodLeft = new DoubleEdit.DoubleBox();
            this.doubleBoxTrimmerBottomCollar = new DoubleEdit.DoubleBox();
            this.doubleBoxTrimmerTopCollar = new DoubleEdit.DoubleBox();
            this.doubleBoxTrimmerHightCollar = new DoubleEdit.DoubleBox();
            this.labelBottomCollar = new System.Windows.Forms.Label();
            this.labelTopCollar = new System.Windows.Forms.Label();
            this.labelTrimmerHightCollar = new System.Windows.Forms.Label();
            this.labelDistanceCollar = new System.Windows.Forms.Label();
            this.labelTrimmerWitdhCollar = new System.Windows.Forms.Label();
            this.doubleBoxTrimmerWitdhCollar = new DoubleEdit.DoubleBox();
            this.doubleBoxTrimmerDown = new DoubleEdit.DoubleBox();
            this.doubleBoxTrimmerAbove = new DoubleEdit.DoubleBox();
            this.doubleBoxTrimmerHeight = new DoubleEdit.DoubleBox();
            this.labelTrimmerDown = new System.Windows.Forms.Label();
            this.labelTrimmerAbove = new System.Windows.Forms.Label();
            this.labelTrimmerHeight = new System.Windows.Forms.Label();
            this.labelDistance = new System.Windows.Forms.Label();
            this.labelTrimmerWidth = new System.Windows.Forms.Label();
            this.doubleBoxTrimmerWidth = new DoubleEdit.DoubleBox();
            this.doubleBoxHeightoverRoofridge = new DoubleEdit.DoubleBox();
            this.labelHeightoverRoofridge = new System.Windows.Forms.Label();
            this.labelChimneyLengthens = new System.Windows.Forms.Label();
            this.doubleBoxChimneyLengthens = new DoubleEdit.DoubleBox();
            this.doubleBoxChimneySpread = new DoubleEdit.DoubleBox();
            this.labelChimneySpread = new System.Windows.Forms.Label();
            this.doubleBoxDistanceToCorner = new DoubleEdit.DoubleBox();
            this.labelDistanceToCorner = new System.Windows.Forms.Label();
            this.labelAngle = new System.Windows.Forms.Label();
            this.doubleBoxAngle = new DoubleEdit.DoubleBox();
            this.gbChimney = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbCreateRafExange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateColExange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbTrimmer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gBTrimmerAtCollar = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxCopyBHCollar = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gBTrimmerAtRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxCopyBeamHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbFiller = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbFillerAtCollar = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBCopyDimCollarFiller = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateFillerCol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbFillerAtRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBCopyDimRafterFiller = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateFillerRaf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbManuell = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonPlacePoint = new DevComponents.DotNetBar.ButtonX();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabCommon = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.dbTenonWidth = new DoubleEdit.DoubleBox();
            this.dbTenonDepth = new DoubleEdit.DoubleBox();
            this.dbDeepening = new DoubleEdit.DoubleBox();
            this.dbTenonOffset = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbDovetail = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbWithFiller = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreateTenonJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabTenonJoint = new DevComponents.DotNetBar.TabItem(this.components);
            this.gbChimney.SuspendLayout();
            this.gbTrimmer.SuspendLayout();
            this.gBTrimmerAtCollar.SuspendLayout();
            this.gBTrimmerAtRafter.SuspendLayout();
            this.gbFiller.SuspendLayout();
            this.gbFillerAtCollar.SuspendLayout();
            this.gbFillerAtRafter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sketchCrtlChimney
            // 
            this.sketchCrtlChimney.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlChimney, "sketchCrtlChimney");
            this.sketchCrtlChimney.Name = "sketchCrtlChimney";
            // 
            // labelBasicDimension
            // 
            this.labelBasicDimension.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBasicDimension, "labelBasicDimension");
            this.labelBasicDimension.Name = "labelBasicDimension";
            // 
            // doubleBoxBasicDimension
            // 
            this.doubleBoxBasicDimension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBasicDimension.decimalPlaces = 0;
            this.doubleBoxBasicDimension.dValue = 0;
            resources.ApplyResources(this.doubleBoxBasicDimension, "doubleBoxBasicDimension");
            this.doubleBoxBasicDimension.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxBasicDimension.Name = "doubleBoxBasicDimension";
            this.doubleBoxBasicDimension.Leave += new System.EventHandler(this.doubleBoxBasicDimension_Leave);
            // 
            // doubleBoxFillerHightCollar
            // 
            this.doubleBoxFillerHightCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillerHightCollar.decimalPlaces = 0;
            this.doubleBoxFillerHightCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillerHightCollar, "doubleBoxFillerHightCollar");
            this.doubleBoxFillerHightCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillerHightCollar.Name = "doubleBoxFillerHightCollar";
            this.doubleBoxFillerHightCollar.Leave += new System.EventHandler(this.doubleBoxFillerHightCollar_Leave);
            // 
            // doubleBoxFillerWidthCollar
            // 
            this.doubleBoxFillerWidthCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillerWidthCollar.decimalPlaces = 0;
            this.doubleBoxFillerWidthCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillerWidthCollar, "doubleBoxFillerWidthCollar");
            this.doubleBoxFillerWidthCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillerWidthCollar.Name = "doubleBoxFillerWidthCollar";
            this.doubleBoxFillerWidthCollar.Leave += new System.EventHandler(this.doubleBoxFillerWidthCollar_Leave);
            // 
            // labelFillerHightCollar
            // 
            resources.ApplyResources(this.labelFillerHightCollar, "labelFillerHightCollar");
            this.labelFillerHightCollar.Name = "labelFillerHightCollar";
            // 
            // labelFillerWidthCollar
            // 
            resources.ApplyResources(this.labelFillerWidthCollar, "labelFillerWidthCollar");
            this.labelFillerWidthCollar.Name = "labelFillerWidthCollar";
            // 
            // labelFillerDisRightCollar
            // 
            resources.ApplyResources(this.labelFillerDisRightCollar, "labelFillerDisRightCollar");
            this.labelFillerDisRightCollar.Name = "labelFillerDisRightCollar";
            // 
            // labelFillerDisLeftCollar
            // 
            resources.ApplyResources(this.labelFillerDisLeftCollar, "labelFillerDisLeftCollar");
            this.labelFillerDisLeftCollar.Name = "labelFillerDisLeftCollar";
            // 
            // labelDistanceFillerCollar
            // 
            resources.ApplyResources(this.labelDistanceFillerCollar, "labelDistanceFillerCollar");
            this.labelDistanceFillerCollar.Name = "labelDistanceFillerCollar";
            // 
            // doubleBoxFillerRightCollar
            // 
            this.doubleBoxFillerRightCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillerRightCollar.decimalPlaces = 0;
            this.doubleBoxFillerRightCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillerRightCollar, "doubleBoxFillerRightCollar");
            this.doubleBoxFillerRightCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillerRightCollar.Name = "doubleBoxFillerRightCollar";
            this.doubleBoxFillerRightCollar.Leave += new System.EventHandler(this.doubleBoxFillerRightCollar_Leave);
            // 
            // doubleBoxFillerLeftCollar
            // 
            this.doubleBoxFillerLeftCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillerLeftCollar.decimalPlaces = 0;
            this.doubleBoxFillerLeftCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillerLeftCollar, "doubleBoxFillerLeftCollar");
            this.doubleBoxFillerLeftCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillerLeftCollar.Name = "doubleBoxFillerLeftCollar";
            this.doubleBoxFillerLeftCollar.Leave += new System.EventHandler(this.doubleBoxFillerLeftCollar_Leave);
            // 
            // doubleBoxFillingWoodHeight
            // 
            this.doubleBoxFillingWoodHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillingWoodHeight.decimalPlaces = 0;
            this.doubleBoxFillingWoodHeight.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillingWoodHeight, "doubleBoxFillingWoodHeight");
            this.doubleBoxFillingWoodHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillingWoodHeight.Name = "doubleBoxFillingWoodHeight";
            this.doubleBoxFillingWoodHeight.Leave += new System.EventHandler(this.doubleBoxFillingWoodHeight_Leave);
            // 
            // doubleBoxFillingWoodSpread
            // 
            this.doubleBoxFillingWoodSpread.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillingWoodSpread.decimalPlaces = 0;
            this.doubleBoxFillingWoodSpread.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillingWoodSpread, "doubleBoxFillingWoodSpread");
            this.doubleBoxFillingWoodSpread.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillingWoodSpread.Name = "doubleBoxFillingWoodSpread";
            this.doubleBoxFillingWoodSpread.Leave += new System.EventHandler(this.doubleBoxFillingWoodSpread_Leave);
            // 
            // labelFillingWoodHeight
            // 
            resources.ApplyResources(this.labelFillingWoodHeight, "labelFillingWoodHeight");
            this.labelFillingWoodHeight.Name = "labelFillingWoodHeight";
            // 
            // labelFillingWoodSpread
            // 
            resources.ApplyResources(this.labelFillingWoodSpread, "labelFillingWoodSpread");
            this.labelFillingWoodSpread.Name = "labelFillingWoodSpread";
            // 
            // labelFillingWoodRight
            // 
            resources.ApplyResources(this.labelFillingWoodRight, "labelFillingWoodRight");
            this.labelFillingWoodRight.Name = "labelFillingWoodRight";
            // 
            // labelFillingWoodLeft
            // 
            resources.ApplyResources(this.labelFillingWoodLeft, "labelFillingWoodLeft");
            this.labelFillingWoodLeft.Name = "labelFillingWoodLeft";
            // 
            // labelDistanceFiller
            // 
            resources.ApplyResources(this.labelDistanceFiller, "labelDistanceFiller");
            this.labelDistanceFiller.Name = "labelDistanceFiller";
            // 
            // doubleBoxFillingWoodRight
            // 
            this.doubleBoxFillingWoodRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillingWoodRight.decimalPlaces = 0;
            this.doubleBoxFillingWoodRight.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillingWoodRight, "doubleBoxFillingWoodRight");
            this.doubleBoxFillingWoodRight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillingWoodRight.Name = "doubleBoxFillingWoodRight";
            this.doubleBoxFillingWoodRight.Leave += new System.EventHandler(this.doubleBoxFillingWoodRight_Leave);
            // 
            // doubleBoxFillingWoodLeft
            // 
            this.doubleBoxFillingWoodLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFillingWoodLeft.decimalPlaces = 0;
            this.doubleBoxFillingWoodLeft.dValue = 0;
            resources.ApplyResources(this.doubleBoxFillingWoodLeft, "doubleBoxFillingWoodLeft");
            this.doubleBoxFillingWoodLeft.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxFillingWoodLeft.Name = "doubleBoxFillingWoodLeft";
            this.doubleBoxFillingWoodLeft.Leave += new System.EventHandler(this.doubleBoxFillingWoodLeft_Leave);
            // 
            // doubleBoxTrimmerBottomCollar
            // 
            this.doubleBoxTrimmerBottomCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerBottomCollar.decimalPlaces = 0;
            this.doubleBoxTrimmerBottomCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerBottomCollar, "doubleBoxTrimmerBottomCollar");
            this.doubleBoxTrimmerBottomCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerBottomCollar.Name = "doubleBoxTrimmerBottomCollar";
            this.doubleBoxTrimmerBottomCollar.Leave += new System.EventHandler(this.doubleBoxTrimmerBottomCollar_Leave);
            // 
            // doubleBoxTrimmerTopCollar
            // 
            this.doubleBoxTrimmerTopCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerTopCollar.decimalPlaces = 0;
            this.doubleBoxTrimmerTopCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerTopCollar, "doubleBoxTrimmerTopCollar");
            this.doubleBoxTrimmerTopCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerTopCollar.Name = "doubleBoxTrimmerTopCollar";
            this.doubleBoxTrimmerTopCollar.Leave += new System.EventHandler(this.doubleBoxTrimmerTopCollar_Leave);
            // 
            // doubleBoxTrimmerHightCollar
            // 
            this.doubleBoxTrimmerHightCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerHightCollar.decimalPlaces = 0;
            this.doubleBoxTrimmerHightCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerHightCollar, "doubleBoxTrimmerHightCollar");
            this.doubleBoxTrimmerHightCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerHightCollar.Name = "doubleBoxTrimmerHightCollar";
            this.doubleBoxTrimmerHightCollar.Leave += new System.EventHandler(this.doubleBoxTrimmerHightCollar_Leave);
            // 
            // labelBottomCollar
            // 
            this.labelBottomCollar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBottomCollar, "labelBottomCollar");
            this.labelBottomCollar.Name = "labelBottomCollar";
            // 
            // labelTopCollar
            // 
            this.labelTopCollar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTopCollar, "labelTopCollar");
            this.labelTopCollar.Name = "labelTopCollar";
            // 
            // labelTrimmerHightCollar
            // 
            this.labelTrimmerHightCollar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrimmerHightCollar, "labelTrimmerHightCollar");
            this.labelTrimmerHightCollar.Name = "labelTrimmerHightCollar";
            // 
            // labelDistanceCollar
            // 
            this.labelDistanceCollar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDistanceCollar, "labelDistanceCollar");
            this.labelDistanceCollar.Name = "labelDistanceCollar";
            // 
            // labelTrimmerWitdhCollar
            // 
            this.labelTrimmerWitdhCollar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrimmerWitdhCollar, "labelTrimmerWitdhCollar");
            this.labelTrimmerWitdhCollar.Name = "labelTrimmerWitdhCollar";
            // 
            // doubleBoxTrimmerWitdhCollar
            // 
            this.doubleBoxTrimmerWitdhCollar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerWitdhCollar.decimalPlaces = 0;
            this.doubleBoxTrimmerWitdhCollar.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerWitdhCollar, "doubleBoxTrimmerWitdhCollar");
            this.doubleBoxTrimmerWitdhCollar.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerWitdhCollar.Name = "doubleBoxTrimmerWitdhCollar";
            this.doubleBoxTrimmerWitdhCollar.Leave += new System.EventHandler(this.doubleBoxTrimmerWitdhCollar_Leave);
            // 
            // doubleBoxTrimmerDown
            // 
            this.doubleBoxTrimmerDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerDown.decimalPlaces = 0;
            this.doubleBoxTrimmerDown.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerDown, "doubleBoxTrimmerDown");
            this.doubleBoxTrimmerDown.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerDown.Name = "doubleBoxTrimmerDown";
            this.doubleBoxTrimmerDown.Leave += new System.EventHandler(this.doubleBoxTrimmerDown_Leave);
            // 
            // doubleBoxTrimmerAbove
            // 
            this.doubleBoxTrimmerAbove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerAbove.decimalPlaces = 0;
            this.doubleBoxTrimmerAbove.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerAbove, "doubleBoxTrimmerAbove");
            this.doubleBoxTrimmerAbove.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerAbove.Name = "doubleBoxTrimmerAbove";
            this.doubleBoxTrimmerAbove.Leave += new System.EventHandler(this.doubleBoxTrimmerAbove_Leave);
            // 
            // doubleBoxTrimmerHeight
            // 
            this.doubleBoxTrimmerHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerHeight.decimalPlaces = 0;
            this.doubleBoxTrimmerHeight.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerHeight, "doubleBoxTrimmerHeight");
            this.doubleBoxTrimmerHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerHeight.Name = "doubleBoxTrimmerHeight";
            this.doubleBoxTrimmerHeight.Leave += new System.EventHandler(this.doubleBoxTrimmerHeight_Leave);
            // 
            // labelTrimmerDown
            // 
            resources.ApplyResources(this.labelTrimmerDown, "labelTrimmerDown");
            this.labelTrimmerDown.Name = "labelTrimmerDown";
            // 
            // labelTrimmerAbove
            // 
            resources.ApplyResources(this.labelTrimmerAbove, "labelTrimmerAbove");
            this.labelTrimmerAbove.Name = "labelTrimmerAbove";
            // 
            // labelTrimmerHeight
            // 
            resources.ApplyResources(this.labelTrimmerHeight, "labelTrimmerHeight");
            this.labelTrimmerHeight.Name = "labelTrimmerHeight";
            // 
            // labelDistance
            // 
            resources.ApplyResources(this.labelDistance, "labelDistance");
            this.labelDistance.Name = "labelDistance";
            // 
            // labelTrimmerWidth
            // 
            resources.ApplyResources(this.labelTrimmerWidth, "labelTrimmerWidth");
            this.labelTrimmerWidth.Name = "labelTrimmerWidth";
            // 
            // doubleBoxTrimmerWidth
            // 
            this.doubleBoxTrimmerWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTrimmerWidth.decimalPlaces = 0;
            this.doubleBoxTrimmerWidth.dValue = 0;
            resources.ApplyResources(this.doubleBoxTrimmerWidth, "doubleBoxTrimmerWidth");
            this.doubleBoxTrimmerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxTrimmerWidth.Name = "doubleBoxTrimmerWidth";
            this.doubleBoxTrimmerWidth.Leave += new System.EventHandler(this.doubleBoxTrimmerWidth_Leave);
            // 
            // doubleBoxHeightoverRoofridge
            // 
            this.doubleBoxHeightoverRoofridge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHeightoverRoofridge.decimalPlaces = 0;
            this.doubleBoxHeightoverRoofridge.dValue = 0;
            resources.ApplyResources(this.doubleBoxHeightoverRoofridge, "doubleBoxHeightoverRoofridge");
            this.doubleBoxHeightoverRoofridge.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxHeightoverRoofridge.Name = "doubleBoxHeightoverRoofridge";
            this.doubleBoxHeightoverRoofridge.Leave += new System.EventHandler(this.doubleBoxHeightoverRoofridge_Leave);
            // 
            // labelHeightoverRoofridge
            // 
            this.labelHeightoverRoofridge.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHeightoverRoofridge, "labelHeightoverRoofridge");
            this.labelHeightoverRoofridge.Name = "labelHeightoverRoofridge";
            // 
            // labelChimneyLengthens
            // 
            this.labelChimneyLengthens.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelChimneyLengthens, "labelChimneyLengthens");
            this.labelChimneyLengthens.Name = "labelChimneyLengthens";
            // 
            // doubleBoxChimneyLengthens
            // 
            this.doubleBoxChimneyLengthens.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxChimneyLengthens.decimalPlaces = 0;
            this.doubleBoxChimneyLengthens.dValue = 0;
            resources.ApplyResources(this.doubleBoxChimneyLengthens, "doubleBoxChimneyLengthens");
            this.doubleBoxChimneyLengthens.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxChimneyLengthens.Name = "doubleBoxChimneyLengthens";
            this.doubleBoxChimneyLengthens.Leave += new System.EventHandler(this.doubleBoxChimneyLengthens_Leave);
            // 
            // doubleBoxChimneySpread
            // 
            this.doubleBoxChimneySpread.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxChimneySpread.decimalPlaces = 0;
            this.doubleBoxChimneySpread.dValue = 0;
            resources.ApplyResources(this.doubleBoxChimneySpread, "doubleBoxChimneySpread");
            this.doubleBoxChimneySpread.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxChimneySpread.Name = "doubleBoxChimneySpread";
            this.doubleBoxChimneySpread.Leave += new System.EventHandler(this.doubleBoxChimneySpread_Leave);
            // 
            // labelChimneySpread
            // 
            this.labelChimneySpread.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelChimneySpread, "labelChimneySpread");
            this.labelChimneySpread.Name = "labelChimneySpread";
            // 
            // doubleBoxDistanceToCorner
            // 
            this.doubleBoxDistanceToCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceToCorner.decimalPlaces = 0;
            this.doubleBoxDistanceToCorner.dValue = 0;
            resources.ApplyResources(this.doubleBoxDistanceToCorner, "doubleBoxDistanceToCorner");
            this.doubleBoxDistanceToCorner.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxDistanceToCorner.Name = "doubleBoxDistanceToCorner";
            this.doubleBoxDistanceToCorner.Leave += new System.EventHandler(this.doubleBoxDistanceToCorner_Leave);
            // 
            // labelDistanceToCorner
            // 
            this.labelDistanceToCorner.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDistanceToCorner, "labelDistanceToCorner");
            this.labelDistanceToCorner.Name = "labelDistanceToCorner";
            // 
            // labelAngle
            // 
            this.labelAngle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAngle, "labelAngle");
            this.labelAngle.Name = "labelAngle";
            // 
            // doubleBoxAngle
            // 
            this.doubleBoxAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxAngle.decimalPlaces = 0;
            this.doubleBoxAngle.dValue = 0;
            resources.ApplyResources(this.doubleBoxAngle, "doubleBoxAngle");
            this.doubleBoxAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.doubleBoxAngle.Name = "doubleBoxAngle";
            this.doubleBoxAngle.Leave += new System.EventHandler(this.doubleBoxAngle_Leave);
            // 
            // gbChimney
            // 
            this.gbChimney.BackColor = System.Drawing.Color.Transparent;
            this.gbChimney.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbChimney.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gbChimney.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbChimney.Style.BackColorGradientAngle = 90;
            this.gbChimney.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbChimney.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbChimney.Style.BorderBottomWidth = 1;
            this.gbChimney.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbChimney.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbChimney.Style.BorderLeftWidth = 1;
            this.gbChimney.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbChimney.Style.BorderRightWidth = 1;
            this.gbChimney.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbChimney.Style.BorderTopWidth = 1;
            this.gbChimney.Style.CornerDiameter = 4;
            this.gbChimney.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbChimney.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbChimney.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbChimney.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbChimney.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbChimney.Controls.Add(this.doubleBoxHeightoverRoofridge);
            this.gbChimney.Controls.Add(this.labelChimneySpread);
            this.gbChimney.Controls.Add(this.labelHeightoverRoofridge);
            this.gbChimney.Controls.Add(this.doubleBoxChimneySpread);
            this.gbChimney.Controls.Add(this.labelChimneyLengthens);
            this.gbChimney.Controls.Add(this.doubleBoxChimneyLengthens);
            resources.ApplyResources(this.gbChimney, "gbChimney");
            this.gbChimney.Name = "gbChimney";
            // 
            // cbCreateRafExange
            // 
            this.cbCreateRafExange.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCreateRafExange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateRafExange, "cbCreateRafExange");
            this.cbCreateRafExange.Name = "cbCreateRafExange";
            this.cbCreateRafExange.CheckedChanged += new System.EventHandler(this.cbCreateRafExange_CheckedChanged);
            // 
            // cbCreateColExange
            // 
            this.cbCreateColExange.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCreateColExange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateColExange, "cbCreateColExange");
            this.cbCreateColExange.Name = "cbCreateColExange";
            this.cbCreateColExange.CheckedChanged += new System.EventHandler(this.cbCreateColExange_CheckedChanged);
            // 
            // gbTrimmer
            // 
            this.gbTrimmer.BackColor = System.Drawing.Color.Transparent;
            this.gbTrimmer.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbTrimmer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gbTrimmer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbTrimmer.Style.BackColorGradientAngle = 90;
            this.gbTrimmer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbTrimmer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderBottomWidth = 1;
            this.gbTrimmer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbTrimmer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderLeftWidth = 1;
            this.gbTrimmer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderRightWidth = 1;
            this.gbTrimmer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderTopWidth = 1;
            this.gbTrimmer.Style.CornerDiameter = 4;
            this.gbTrimmer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbTrimmer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbTrimmer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbTrimmer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbTrimmer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbTrimmer.Controls.Add(this.gBTrimmerAtCollar);
            this.gbTrimmer.Controls.Add(this.gBTrimmerAtRafter);
            resources.ApplyResources(this.gbTrimmer, "gbTrimmer");
            this.gbTrimmer.Name = "gbTrimmer";
            // 
            // gBTrimmerAtCollar
            // 
            this.gBTrimmerAtCollar.BackColor = System.Drawing.Color.Transparent;
            this.gBTrimmerAtCollar.CanvasColor = System.Drawing.SystemColors.Control;
            this.gBTrimmerAtCollar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gBTrimmerAtCollar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gBTrimmerAtCollar.Style.BackColorGradientAngle = 90;
            this.gBTrimmerAtCollar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gBTrimmerAtCollar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtCollar.Style.BorderBottomWidth = 1;
            this.gBTrimmerAtCollar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gBTrimmerAtCollar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtCollar.Style.BorderLeftWidth = 1;
            this.gBTrimmerAtCollar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtCollar.Style.BorderRightWidth = 1;
            this.gBTrimmerAtCollar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtCollar.Style.BorderTopWidth = 1;
            this.gBTrimmerAtCollar.Style.CornerDiameter = 4;
            this.gBTrimmerAtCollar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gBTrimmerAtCollar.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gBTrimmerAtCollar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gBTrimmerAtCollar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gBTrimmerAtCollar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gBTrimmerAtCollar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gBTrimmerAtCollar.Controls.Add(this.doubleBoxTrimmerWitdhCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.checkBoxCopyBHCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.labelTrimmerWitdhCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.doubleBoxTrimmerBottomCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.doubleBoxTrimmerTopCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.labelDistanceCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.doubleBoxTrimmerHightCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.labelTrimmerHightCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.labelBottomCollar);
            this.gBTrimmerAtCollar.Controls.Add(this.labelTopCollar);
            resources.ApplyResources(this.gBTrimmerAtCollar, "gBTrimmerAtCollar");
            this.gBTrimmerAtCollar.Name = "gBTrimmerAtCollar";
            // 
            // checkBoxCopyBHCollar
            // 
            // 
            // 
            // 
            this.checkBoxCopyBHCollar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxCopyBHCollar, "checkBoxCopyBHCollar");
            this.checkBoxCopyBHCollar.Name = "checkBoxCopyBHCollar";
            this.checkBoxCopyBHCollar.CheckedChanged += new System.EventHandler(this.checkBoxCopyBHCollar_CheckedChanged);
            // 
            // gBTrimmerAtRafter
            // 
            this.gBTrimmerAtRafter.BackColor = System.Drawing.Color.Transparent;
            this.gBTrimmerAtRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gBTrimmerAtRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gBTrimmerAtRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gBTrimmerAtRafter.Style.BackColorGradientAngle = 90;
            this.gBTrimmerAtRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gBTrimmerAtRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtRafter.Style.BorderBottomWidth = 1;
            this.gBTrimmerAtRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gBTrimmerAtRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtRafter.Style.BorderLeftWidth = 1;
            this.gBTrimmerAtRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtRafter.Style.BorderRightWidth = 1;
            this.gBTrimmerAtRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBTrimmerAtRafter.Style.BorderTopWidth = 1;
            this.gBTrimmerAtRafter.Style.CornerDiameter = 4;
            this.gBTrimmerAtRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gBTrimmerAtRafter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gBTrimmerAtRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gBTrimmerAtRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gBTrimmerAtRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gBTrimmerAtRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gBTrimmerAtRafter.Controls.Add(this.doubleBoxTrimmerDown);
            this.gBTrimmerAtRafter.Controls.Add(this.checkBoxCopyBeamHeight);
            this.gBTrimmerAtRafter.Controls.Add(this.labelTrimmerWidth);
            this.gBTrimmerAtRafter.Controls.Add(this.doubleBoxTrimmerAbove);
            this.gBTrimmerAtRafter.Controls.Add(this.doubleBoxTrimmerWidth);
            this.gBTrimmerAtRafter.Controls.Add(this.doubleBoxTrimmerHeight);
            this.gBTrimmerAtRafter.Controls.Add(this.labelDistance);
            this.gBTrimmerAtRafter.Controls.Add(this.labelTrimmerDown);
            this.gBTrimmerAtRafter.Controls.Add(this.labelTrimmerHeight);
            this.gBTrimmerAtRafter.Controls.Add(this.labelTrimmerAbove);
            resources.ApplyResources(this.gBTrimmerAtRafter, "gBTrimmerAtRafter");
            this.gBTrimmerAtRafter.Name = "gBTrimmerAtRafter";
            // 
            // checkBoxCopyBeamHeight
            // 
            // 
            // 
            // 
            this.checkBoxCopyBeamHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxCopyBeamHeight, "checkBoxCopyBeamHeight");
            this.checkBoxCopyBeamHeight.Name = "checkBoxCopyBeamHeight";
            this.checkBoxCopyBeamHeight.CheckedChanged += new System.EventHandler(this.checkBoxCopyBeamHeight_CheckedChanged);
            // 
            // gbFiller
            // 
            this.gbFiller.BackColor = System.Drawing.Color.Transparent;
            this.gbFiller.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbFiller.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gbFiller.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbFiller.Style.BackColorGradientAngle = 90;
            this.gbFiller.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbFiller.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFiller.Style.BorderBottomWidth = 1;
            this.gbFiller.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbFiller.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFiller.Style.BorderLeftWidth = 1;
            this.gbFiller.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFiller.Style.BorderRightWidth = 1;
            this.gbFiller.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFiller.Style.BorderTopWidth = 1;
            this.gbFiller.Style.CornerDiameter = 4;
            this.gbFiller.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbFiller.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbFiller.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbFiller.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbFiller.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbFiller.Controls.Add(this.gbFillerAtCollar);
            this.gbFiller.Controls.Add(this.gbFillerAtRafter);
            resources.ApplyResources(this.gbFiller, "gbFiller");
            this.gbFiller.Name = "gbFiller";
            // 
            // gbFillerAtCollar
            // 
            this.gbFillerAtCollar.BackColor = System.Drawing.Color.Transparent;
            this.gbFillerAtCollar.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbFillerAtCollar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gbFillerAtCollar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbFillerAtCollar.Style.BackColorGradientAngle = 90;
            this.gbFillerAtCollar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbFillerAtCollar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtCollar.Style.BorderBottomWidth = 1;
            this.gbFillerAtCollar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbFillerAtCollar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtCollar.Style.BorderLeftWidth = 1;
            this.gbFillerAtCollar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtCollar.Style.BorderRightWidth = 1;
            this.gbFillerAtCollar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtCollar.Style.BorderTopWidth = 1;
            this.gbFillerAtCollar.Style.CornerDiameter = 4;
            this.gbFillerAtCollar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbFillerAtCollar.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbFillerAtCollar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbFillerAtCollar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbFillerAtCollar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbFillerAtCollar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbFillerAtCollar.Controls.Add(this.chBCopyDimCollarFiller);
            this.gbFillerAtCollar.Controls.Add(this.cbCreateFillerCol);
            this.gbFillerAtCollar.Controls.Add(this.doubleBoxFillerHightCollar);
            this.gbFillerAtCollar.Controls.Add(this.labelFillerWidthCollar);
            this.gbFillerAtCollar.Controls.Add(this.doubleBoxFillerWidthCollar);
            this.gbFillerAtCollar.Controls.Add(this.doubleBoxFillerLeftCollar);
            this.gbFillerAtCollar.Controls.Add(this.labelFillerHightCollar);
            this.gbFillerAtCollar.Controls.Add(this.doubleBoxFillerRightCollar);
            this.gbFillerAtCollar.Controls.Add(this.labelDistanceFillerCollar);
            this.gbFillerAtCollar.Controls.Add(this.labelFillerDisRightCollar);
            this.gbFillerAtCollar.Controls.Add(this.labelFillerDisLeftCollar);
            resources.ApplyResources(this.gbFillerAtCollar, "gbFillerAtCollar");
            this.gbFillerAtCollar.Name = "gbFillerAtCollar";
            // 
            // chBCopyDimCollarFiller
            // 
            // 
            // 
            // 
            this.chBCopyDimCollarFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCopyDimCollarFiller, "chBCopyDimCollarFiller");
            this.chBCopyDimCollarFiller.Name = "chBCopyDimCollarFiller";
            this.chBCopyDimCollarFiller.CheckedChanged += new System.EventHandler(this.chBCopyDimCollarFiller_CheckedChanged);
            // 
            // cbCreateFillerCol
            // 
            // 
            // 
            // 
            this.cbCreateFillerCol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateFillerCol, "cbCreateFillerCol");
            this.cbCreateFillerCol.Name = "cbCreateFillerCol";
            this.cbCreateFillerCol.CheckedChanged += new System.EventHandler(this.cbCreateFillerCol_CheckedChanged);
            // 
            // gbFillerAtRafter
            // 
            this.gbFillerAtRafter.BackColor = System.Drawing.Color.Transparent;
            this.gbFillerAtRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbFillerAtRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.gbFillerAtRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbFillerAtRafter.Style.BackColorGradientAngle = 90;
            this.gbFillerAtRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbFillerAtRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtRafter.Style.BorderBottomWidth = 1;
            this.gbFillerAtRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbFillerAtRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtRafter.Style.BorderLeftWidth = 1;
            this.gbFillerAtRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtRafter.Style.BorderRightWidth = 1;
            this.gbFillerAtRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFillerAtRafter.Style.BorderTopWidth = 1;
            this.gbFillerAtRafter.Style.CornerDiameter = 4;
            this.gbFillerAtRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbFillerAtRafter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbFillerAtRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbFillerAtRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbFillerAtRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbFillerAtRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbFillerAtRafter.Controls.Add(this.chBCopyDimRafterFiller);
            this.gbFillerAtRafter.Controls.Add(this.cbCreateFillerRaf);
            this.gbFillerAtRafter.Controls.Add(this.doubleBoxFillingWoodHeight);
            this.gbFillerAtRafter.Controls.Add(this.labelFillingWoodSpread);
            this.gbFillerAtRafter.Controls.Add(this.doubleBoxFillingWoodSpread);
            this.gbFillerAtRafter.Controls.Add(this.doubleBoxFillingWoodLeft);
            this.gbFillerAtRafter.Controls.Add(this.labelFillingWoodHeight);
            this.gbFillerAtRafter.Controls.Add(this.doubleBoxFillingWoodRight);
            this.gbFillerAtRafter.Controls.Add(this.labelDistanceFiller);
            this.gbFillerAtRafter.Controls.Add(this.labelFillingWoodRight);
            this.gbFillerAtRafter.Controls.Add(this.labelFillingWoodLeft);
            resources.ApplyResources(this.gbFillerAtRafter, "gbFillerAtRafter");
            this.gbFillerAtRafter.Name = "gbFillerAtRafter";
            // 
            // chBCopyDimRafterFiller
            // 
            // 
            // 
            // 
            this.chBCopyDimRafterFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCopyDimRafterFiller, "chBCopyDimRafterFiller");
            this.chBCopyDimRafterFiller.Name = "chBCopyDimRafterFiller";
            this.chBCopyDimRafterFiller.CheckedChanged += new System.EventHandler(this.chBCopyDimRafterFiller_CheckedChanged);
            // 
            // cbCreateFillerRaf
            // 
            // 
            // 
            // 
            this.cbCreateFillerRaf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateFillerRaf, "cbCreateFillerRaf");
            this.cbCreateFillerRaf.Name = "cbCreateFillerRaf";
            this.cbCreateFillerRaf.CheckedChanged += new System.EventHandler(this.cbCreateFillerRaf_CheckedChanged);
            // 
            // cbManuell
            // 
            this.cbManuell.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbManuell.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbManuell, "cbManuell");
            this.cbManuell.Name = "cbManuell";
            this.cbManuell.CheckedChanged += new System.EventHandler(this.cbManuell_CheckedChanged);
            // 
            // buttonPlacePoint
            // 
            this.buttonPlacePoint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPlacePoint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonPlacePoint, "buttonPlacePoint");
            this.buttonPlacePoint.Name = "buttonPlacePoint";
            this.buttonPlacePoint.Click += new System.EventHandler(this.buttonPlacePoint_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = false;
            // 
            // 
            // 
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Vs2005Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabCommon);
            this.tabControl1.Tabs.Add(this.tabTenonJoint);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.gbChimney);
            this.tabControlPanel1.Controls.Add(this.buttonPlacePoint);
            this.tabControlPanel1.Controls.Add(this.labelDistanceToCorner);
            this.tabControlPanel1.Controls.Add(this.doubleBoxDistanceToCorner);
            this.tabControlPanel1.Controls.Add(this.cbManuell);
            this.tabControlPanel1.Controls.Add(this.doubleBoxBasicDimension);
            this.tabControlPanel1.Controls.Add(this.gbFiller);
            this.tabControlPanel1.Controls.Add(this.labelBasicDimension);
            this.tabControlPanel1.Controls.Add(this.gbTrimmer);
            this.tabControlPanel1.Controls.Add(this.sketchCrtlChimney);
            this.tabControlPanel1.Controls.Add(this.cbCreateColExange);
            this.tabControlPanel1.Controls.Add(this.doubleBoxAngle);
            this.tabControlPanel1.Controls.Add(this.cbCreateRafExange);
            this.tabControlPanel1.Controls.Add(this.labelAngle);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabCommon;
            // 
            // tabCommon
            // 
            this.tabCommon.AttachedControl = this.tabControlPanel1;
            this.tabCommon.Name = "tabCommon";
            resources.ApplyResources(this.tabCommon, "tabCommon");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.dbTenonWidth);
            this.tabControlPanel2.Controls.Add(this.dbTenonDepth);
            this.tabControlPanel2.Controls.Add(this.dbDeepening);
            this.tabControlPanel2.Controls.Add(this.dbTenonOffset);
            this.tabControlPanel2.Controls.Add(this.labelX4);
            this.tabControlPanel2.Controls.Add(this.labelX3);
            this.tabControlPanel2.Controls.Add(this.labelX2);
            this.tabControlPanel2.Controls.Add(this.labelX1);
            this.tabControlPanel2.Controls.Add(this.chbDovetail);
            this.tabControlPanel2.Controls.Add(this.chbWithFiller);
            this.tabControlPanel2.Controls.Add(this.chbCreateTenonJoint);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabTenonJoint;
            // 
            // dbTenonWidth
            // 
            this.dbTenonWidth.decimalPlaces = 0;
            this.dbTenonWidth.dValue = 0;
            resources.ApplyResources(this.dbTenonWidth, "dbTenonWidth");
            this.dbTenonWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTenonWidth.Name = "dbTenonWidth";
            // 
            // dbTenonDepth
            // 
            this.dbTenonDepth.decimalPlaces = 0;
            this.dbTenonDepth.dValue = 0;
            resources.ApplyResources(this.dbTenonDepth, "dbTenonDepth");
            this.dbTenonDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTenonDepth.Name = "dbTenonDepth";
            // 
            // dbDeepening
            // 
            this.dbDeepening.decimalPlaces = 0;
            this.dbDeepening.dValue = 0;
            resources.ApplyResources(this.dbDeepening, "dbDeepening");
            this.dbDeepening.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDeepening.Name = "dbDeepening";
            // 
            // dbTenonOffset
            // 
            this.dbTenonOffset.decimalPlaces = 0;
            this.dbTenonOffset.dValue = 0;
            resources.ApplyResources(this.dbTenonOffset, "dbTenonOffset");
            this.dbTenonOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTenonOffset.Name = "dbTenonOffset";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // chbDovetail
            // 
            this.chbDovetail.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDovetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDovetail, "chbDovetail");
            this.chbDovetail.Name = "chbDovetail";
            this.chbDovetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDovetail.TabStop = false;
            // 
            // chbWithFiller
            // 
            this.chbWithFiller.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbWithFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbWithFiller, "chbWithFiller");
            this.chbWithFiller.Name = "chbWithFiller";
            this.chbWithFiller.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbWithFiller.TabStop = false;
            // 
            // chbCreateTenonJoint
            // 
            this.chbCreateTenonJoint.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCreateTenonJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateTenonJoint, "chbCreateTenonJoint");
            this.chbCreateTenonJoint.Name = "chbCreateTenonJoint";
            this.chbCreateTenonJoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateTenonJoint.TabStop = false;
            // 
            // tabTenonJoint
            // 
            this.tabTenonJoint.AttachedControl = this.tabControlPanel2;
            this.tabTenonJoint.Name = "tabTenonJoint";
            resources.ApplyResources(this.tabTenonJoint, "tabTenonJoint");
            // 
            // ChimneyDlg
            // 
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChimneyDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ChimneyDlg_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.gbChimney.ResumeLayout(false);
            this.gbChimney.PerformLayout();
            this.gbTrimmer.ResumeLayout(false);
            this.gBTrimmerAtCollar.ResumeLayout(false);
            this.gBTrimmerAtCollar.PerformLayout();
            this.gBTrimmerAtRafter.ResumeLayout(false);
            this.gBTrimmerAtRafter.PerformLayout();
            this.gbFiller.ResumeLayout(false);
            this.gbFillerAtCollar.ResumeLayout(false);
            this.gbFillerAtCollar.PerformLayout();
            this.gbFillerAtRafter.ResumeLayout(false);
            this.gbFillerAtRafter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Fills the dialog when it opens. The steps run in this order: placement, sketch setup,
    /// controls from parameters, preview, then availability checks.
    /// </summary>
    private void ChimneyDlg_Load(object sender, System.EventArgs e)
    {
      try
      {
        // Compute each cordinate dinamically
        if (mParentCmd != null && !mIsModify && !mIsAdjustment)
        {
          VecXYZ placingLocalCoords = mParentCmd.placingDistanceLocal;
          // The command's local placement vector is scaled by 100 before use; for example, X =
          // 1.25 gives a distance to corner of 125.
          placingLocalCoords *= 100.0;
          // X goes to the distance to corner and Y to the basic dimension, both into the box and
          // into the parameters, so the first Leave sees no change.
          mParam.mDistanceToCorner =
            doubleBoxDistanceToCorner.dValue = placingLocalCoords.X;
          mParam.mBasicDimension =
            doubleBoxBasicDimension.dValue = placingLocalCoords.Y;
        }

        // Sketch links must exist before values are shown, and InitControls must run before
        // ShowChimney87 so the enable rules read loaded values.
        SetSketchControl();
        InitControls();
        //
        ShowChimney87();
        //check for free sounds
        CheckSounds();
      }
      catch (Exception exc)
      {
        // Any failure during loading is logged and the dialog still opens with whatever was filled
        // in so far.
        Globals.AddError(exc);
      }
    }

    /// <summary>
    /// Hides or disables tenon-joint options depending on which entries mSounder reports as
    /// available.
    /// </summary>
    private void CheckSounds()
    {
      try
      {
        //hide the tenon joint framework without the sounds
        if (!mMdiParent.mSounder.IsSoundAvailable((short)7000) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7001) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7004) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7020))
        {
          chbCreateTenonJoint.Checked = false;
          tabTenonJoint.Visible = false;
        }
        //hide the dovetail
        if (!mMdiParent.mSounder.IsSoundAvailable((short)7000) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7001) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7020))
        {
          chbDovetail.Checked = false;
          // Only for male
          chbDovetail.Enabled = false;
        }
        //hide the tenon joint framework without the sounds
        if (!mMdiParent.mSounder.IsSoundAvailable((short)7000) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7001) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7004) &&
          !mMdiParent.mSounder.IsSoundAvailable((short)7020))
        {
          chbCreateTenonJoint.Checked = false;
          tabTenonJoint.Visible = false;
        }
      }
      catch (Exception exc)
      {
        Globals.AddError(exc);
      }
    }

    /// <summary>
    /// Gives each sketched input box its own SketchCrtl object and registers the box with the main
    /// sketch. The numbers are passed to AddElem unchanged.
    /// </summary>
    private void SetSketchControl()
    {
      try
      {
        doubleBoxBasicDimension.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxTrimmerAbove.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxTrimmerDown.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxTrimmerHeight.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxTrimmerWidth.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxDistanceToCorner.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxFillingWoodHeight.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxFillingWoodLeft.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxFillingWoodRight.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxFillingWoodSpread.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxChimneyLengthens.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxChimneySpread.sketchObj = new beaverSketch.SketchCrtl();
        doubleBoxHeightoverRoofridge.sketchObj = new beaverSketch.SketchCrtl();

        // Collar boxes, the angle box and the tenon boxes get no sketch entry.
        sketchCrtlChimney.AddElem(this.doubleBoxBasicDimension, 139, 364, 8, this.labelBasicDimension);
        sketchCrtlChimney.AddElem(this.doubleBoxTrimmerAbove, 147, 167, 8, this.labelTrimmerAbove);
        sketchCrtlChimney.AddElem(this.doubleBoxTrimmerDown, 65, 302, 8, this.labelTrimmerDown);
        sketchCrtlChimney.AddElem(this.doubleBoxTrimmerHeight, 191, 181, 8, this.labelTrimmerHeight);
        sketchCrtlChimney.AddElem(this.doubleBoxTrimmerWidth, 185, 224, 8, this.labelTrimmerWidth);
        sketchCrtlChimney.AddElem(this.doubleBoxDistanceToCorner, 64, 400, 8, this.labelDistanceToCorner);
        sketchCrtlChimney.AddElem(this.doubleBoxFillingWoodHeight, 96, 214, 8, this.labelFillingWoodHeight);
        sketchCrtlChimney.AddElem(this.doubleBoxFillingWoodLeft, 190, 40, 8, this.labelFillingWoodLeft);
        sketchCrtlChimney.AddElem(this.doubleBoxFillingWoodRight, 190, 89, 8, this.labelFillingWoodRight);
        sketchCrtlChimney.AddElem(this.doubleBoxFillingWoodSpread, 22, 80, 8, this.labelFillingWoodSpread);
        sketchCrtlChimney.AddElem(this.doubleBoxChimneyLengthens, 148, 332, 8, this.labelChimneyLengthens);
        sketchCrtlChimney.AddElem(this.doubleBoxChimneySpread, 110, 360, 8, this.labelChimneySpread);
        sketchCrtlChimney.AddElem(this.doubleBoxHeightoverRoofridge, 210, 155, 8, this.labelHeightoverRoofridge);
      }
      catch (Exception exc)
      {
        Globals.AddError(exc);
      }
    }

    /// <summary>
    /// Copies the tenon-joint inputs into the parameters and writes the whole parameter set as XML
    /// to ChimneyParam.xml in the standard path's XmlFiles folder.
    /// </summary>
    protected override void SaveStandard()
    {
      StreamWriter sw = null;
      try
      {
        // Joint parameters
        mParam.mJointParams.bGenerate = chbCreateTenonJoint.Checked;
        mParam.mJointParams.bWithFiller = chbWithFiller.Checked;
        mParam.mJointParams.bDovetail = chbDovetail.Checked;
        mParam.mJointParams.dB = dbTenonWidth.dValue;
        mParam.mJointParams.dT = dbTenonDepth.dValue;
        mParam.mJointParams.dA = dbTenonOffset.dValue;
        mParam.mJointParams.dV = dbDeepening.dValue;
        //
        XmlSerializer serializer = new XmlSerializer(typeof(ChimneyParam));
        // StreamWriter replaces any existing file; if the path is missing the exception is logged
        // and nothing is saved.
        sw = new StreamWriter(Globals.mStandardPath + "XmlFiles\\" + "ChimneyParam.xml");
        //
        serializer.Serialize(sw, mParam);
      }
      catch (Exception oExc)
      {
        Globals.AddError(oExc);
      }
      finally
      {
        //free resources
        if (sw != null)
          sw.Close();
      }
    }

    /// <summary>
    /// Reads the standard parameters from ChimneyParam.xml. Any failure, such as a missing file or
    /// unreadable XML, is logged and a default ChimneyParam is returned instead.
    /// </summary>
    internal static ChimneyParam GetFromStandard()
    {
      FileStream fileStream = null;
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(ChimneyParam));
        fileStream = new FileStream(Globals.mStandardPath + "XmlFiles\\" + "ChimneyParam.xml", FileMode.Open);
        return (ChimneyParam)serializer.Deserialize(fileStream);
      }
      catch (Exception oExc)
      {
        Globals.AddError(oExc);
      }
      finally
      {
        //free resources
        if (fileStream != null)
          fileStream.Close();
      }
      // Reached only after an exception, because the success path returns from inside the try.
      return new ChimneyParam();
    }

    /// <summary>
    /// Replaces the current parameters with the standard while keeping this chimney's placement,
    /// then refills the controls and redraws.
    /// </summary>
    protected override void FromStandard()
    {
      // Saved first because GetFromStandard returns a new object that would otherwise bring the
      // stored placement instead of the picked one.
      double distanceToCorner = mParam.mDistanceToCorner;
      double basicDimension = mParam.mBasicDimension;
      mParam = GetFromStandard();
      if (mParam != null)
      {
        mParam.mDistanceToCorner = distanceToCorner;
        mParam.mBasicDimension = basicDimension;
        // The command must point at the new object too, or its preview would keep drawing the old
        // parameters.
        Beaver.Commands.Wall.CmdHowCreateChimneyLokal.mParam = mParam;
        // Refilling check boxes raises their handlers, but each one finds the value already equal
        // to mParam and skips the redraw; the explicit ShowChimney87 does it once.
        InitControls();
        ShowChimney87();
      }
      // Runs even when nothing was loaded, so tenon options stay hidden whenever their entries are
      // unavailable.
      CheckSounds();
    }

    /// <summary>
    /// Called when the dialog is confirmed; always returns true, so confirming never stays open
    /// because of this method.
    /// </summary>
    protected override bool EndOK()
    {
      // Joint parameters
      mParam.mJointParams.bGenerate = chbCreateTenonJoint.Checked;
      mParam.mJointParams.bWithFiller = chbWithFiller.Checked;
      mParam.mJointParams.bDovetail = chbDovetail.Checked;
      mParam.mJointParams.dB = dbTenonWidth.dValue;
      mParam.mJointParams.dT = dbTenonDepth.dValue;
      mParam.mJointParams.dA = dbTenonOffset.dValue;
      mParam.mJointParams.dV = dbDeepening.dValue;
      //
      if (mIsAdjustment)
      {
        SaveStandard();
        Beaver.Commands.Wall.CmdHowCreateChimneyLokal.mParam = mParam.Clone();
        // apply roof-parameters to any running objects
        Beaver.Commands.Wall.CmdHowCreateChimneyLokal.ComputeTheRoofCursor(mMdiParent);
      }
      return true;
    }

    /// <summary>
    /// Initialisize controls with values from mParam.
    /// This method assumes, that mParam already contains valid values.
    /// </summary>
    private void InitControls()
    {
      // Setting dValue does not raise the boxes' Leave handlers, so this fill triggers no redraw
      // on its own.
      doubleBoxBasicDimension.dValue = mParam.mBasicDimension;
      doubleBoxTrimmerAbove.dValue = mParam.mTrimmerAbove;
      doubleBoxTrimmerDown.dValue = mParam.mTrimmerDown;
      doubleBoxTrimmerHeight.dValue = mParam.mTrimmerHeight;
      doubleBoxTrimmerWidth.dValue = mParam.mTrimmerSpread;
      doubleBoxChimneyLengthens.dValue = mParam.mChimneyLengthens;
      doubleBoxChimneySpread.dValue = mParam.mChimneySpread;
      doubleBoxDistanceToCorner.dValue = mParam.mDistanceToCorner;
      doubleBoxFillingWoodHeight.dValue = mParam.mFillingWoodHeight;
      doubleBoxFillingWoodLeft.dValue = mParam.mFillingWoodLeft;
      doubleBoxFillingWoodRight.dValue = mParam.mFillingWoodRight;
      doubleBoxFillingWoodSpread.dValue = mParam.mFillingWoodSpread;
      doubleBoxHeightoverRoofridge.dValue = mParam.mHeightoverRoofridge;
      doubleBoxAngle.dValue = mParam.mdChimneyAngle;
      // Setting Checked can raise CheckedChanged, but each handler compares with mParam, which
      // already holds the same value, and returns.
      checkBoxCopyBeamHeight.Checked = mParam.mbCopyBeamHeight;
      chBCopyDimRafterFiller.Checked = mParam.mbCopyBeamHeightFiller;
      checkBoxCopyBHCollar.Checked = mParam.mbCopyBHCollar;
      doubleBoxTrimmerWitdhCollar.dValue = mParam.mTrimmerWidthAtCollar;
      doubleBoxTrimmerHightCollar.dValue = mParam.mTrimmerHeightAtCollar;
      doubleBoxTrimmerTopCollar.dValue = mParam.mTrimmerTopAtCollar;
      doubleBoxTrimmerBottomCollar.dValue = mParam.mTrimmerBottomAtCollar;
      chBCopyDimCollarFiller.Checked = mParam.mbCopyBHCollarFiller;
      doubleBoxFillerWidthCollar.dValue = mParam.mFillingWoodWidthAtCollar;
      doubleBoxFillerHightCollar.dValue = mParam.mFillingWoodHeightAtCollar;
      doubleBoxFillerLeftCollar.dValue = mParam.mFillingWoodLeftAtCollar;
      doubleBoxFillerRightCollar.dValue = mParam.mFillingWoodRightAtCollar;
      cbCreateColExange.Checked = mParam.mbCreateFillerExchange;
      cbCreateRafExange.Checked = mParam.mbCreateRafterExchange;
      cbCreateFillerCol.Checked = mParam.mbCreateFillerCol;
      cbCreateFillerRaf.Checked = mParam.mbCreateFillerRaf;
      // Joint
      chbCreateTenonJoint.Checked = mParam.mJointParams.bGenerate;
      chbWithFiller.Checked = mParam.mJointParams.bWithFiller;
      chbDovetail.Checked = mParam.mJointParams.bDovetail;
      dbTenonWidth.dValue = mParam.mJointParams.dB;
      dbTenonDepth.dValue = mParam.mJointParams.dT;
      dbTenonOffset.dValue = mParam.mJointParams.dA;
      dbDeepening.dValue = mParam.mJointParams.dV;
    }

    /// <summary>
    /// Every Leave handler follows this pattern: accept the box only if it parsed a valid value and
    /// differs from the stored one by more than 0.001, then store it and redraw.
    /// </summary>
    private void doubleBoxChimneySpread_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxChimneySpread.bValueOK &&
        Math.Abs(doubleBoxChimneySpread.dValue - mParam.mChimneySpread) > 0.001)
      {
        mParam.mChimneySpread = doubleBoxChimneySpread.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxChimneyLengthens_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxChimneyLengthens.bValueOK &&
        Math.Abs(doubleBoxChimneyLengthens.dValue - mParam.mChimneyLengthens) > 0.001)
      {
        mParam.mChimneyLengthens = doubleBoxChimneyLengthens.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxHeightoverRoofridge_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxHeightoverRoofridge.bValueOK &&
        Math.Abs(doubleBoxHeightoverRoofridge.dValue - mParam.mHeightoverRoofridge) > 0.001)
      {
        mParam.mHeightoverRoofridge = doubleBoxHeightoverRoofridge.dValue;
        ShowChimney87();
      }
    }

    /// <summary>
    /// Disabled during adjustment by ShowControls, so in that mode the distance to corner only
    /// changes through the load or standard paths.
    /// </summary>
    private void doubleBoxDistanceToCorner_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxDistanceToCorner.bValueOK &&
        Math.Abs(doubleBoxDistanceToCorner.dValue - mParam.mDistanceToCorner) > 0.001)
      {
        mParam.mDistanceToCorner = doubleBoxDistanceToCorner.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxBasicDimension_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxBasicDimension.bValueOK &&
        Math.Abs(doubleBoxBasicDimension.dValue - mParam.mBasicDimension) > 0.001)
      {
        mParam.mBasicDimension = doubleBoxBasicDimension.dValue;
        ShowChimney87();
      }
    }

    /// <summary>
    /// This box uses the Angle measure type; the same 0.001 tolerance applies to its value.
    /// </summary>
    private void doubleBoxAngle_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxAngle.bValueOK && 
        Math.Abs(doubleBoxAngle.dValue - mParam.mdChimneyAngle) > 0.001)
      {
        mParam.mdChimneyAngle = doubleBoxAngle.dValue;
        ShowChimney87();
      }
    }

    /// <summary>
    /// Only reacts to a real change against the command's flag, which also stops the echo from the
    /// modify constructor's assignment.
    /// </summary>
    private void cbManuell_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbManuell.Checked != mParentCmd.mbManuell)
      {
        mParentCmd.mbManuell = cbManuell.Checked;
        if (mParentCmd.mbManuell)
        {
          // Turning manual on reloads the parameters from the chimney in the tree, discarding
          // unsaved edits; turning it off keeps the current values.
          mParam.LoadParamFromModifyChimney(mtree, miChimneyID);
          InitControls();
        }
        ShowChimney87();
      }
    }

    /// <summary>
    /// Steps the placement position through 0, 1, 2, 3, 4 and back to 0; for example, 4 becomes 5
    /// and wraps to 0.
    /// </summary>
    private void buttonPlacePoint_Click(object sender, System.EventArgs e)
    {
      mParam.mChimneyPlacePos++;
      if (mParam.mChimneyPlacePos > 4)
        mParam.mChimneyPlacePos = 0;

      ShowChimney87();
    }

    private void doubleBoxTrimmerWidth_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerWidth.bValueOK &&
        Math.Abs(doubleBoxTrimmerWidth.dValue - mParam.mTrimmerSpread) > 0.001)
      {
        mParam.mTrimmerSpread = doubleBoxTrimmerWidth.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerHeight_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerHeight.bValueOK &&
        Math.Abs(doubleBoxTrimmerHeight.dValue - mParam.mTrimmerHeight) > 0.001)
      {
        mParam.mTrimmerHeight = doubleBoxTrimmerHeight.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerAbove_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerAbove.bValueOK &&
        Math.Abs(doubleBoxTrimmerAbove.dValue - mParam.mTrimmerAbove) > 0.001)
      {
        mParam.mTrimmerAbove = doubleBoxTrimmerAbove.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerDown_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerDown.bValueOK &&
        Math.Abs(doubleBoxTrimmerDown.dValue - mParam.mTrimmerDown) > 0.001)
      {
        mParam.mTrimmerDown = doubleBoxTrimmerDown.dValue;
        ShowChimney87();
      }
    }

    /// <summary>
    /// When checked, ShowControls disables the rafter trimmer height and width boxes.
    /// </summary>
    private void checkBoxCopyBeamHeight_CheckedChanged(object sender, System.EventArgs e)
    {
      if (checkBoxCopyBeamHeight.Checked != mParam.mbCopyBeamHeight)
      {
        mParam.mbCopyBeamHeight = checkBoxCopyBeamHeight.Checked;
        ShowChimney87();
      }
    }

    /// <summary>
    /// Controls whether the rafter filler inputs are enabled; ShowControls reads the parameter
    /// value, kept equal to the box here.
    /// </summary>
    private void cbCreateFillerRaf_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbCreateFillerRaf.Checked != mParam.mbCreateFillerRaf)
      {
        mParam.mbCreateFillerRaf = cbCreateFillerRaf.Checked;
        ShowChimney87();
      }
    }

    private void checkBoxCopyBHCollar_CheckedChanged(object sender, System.EventArgs e)
    {
      if (checkBoxCopyBHCollar.Checked != mParam.mbCopyBHCollar)
      {
        mParam.mbCopyBHCollar = checkBoxCopyBHCollar.Checked;
        ShowChimney87();
      }
    }

    private void chBCopyDimCollarFiller_CheckedChanged(object sender, System.EventArgs e)
    {
      if (chBCopyDimCollarFiller.Checked != mParam.mbCopyBHCollarFiller)
      {
        mParam.mbCopyBHCollarFiller = chBCopyDimCollarFiller.Checked;
        ShowChimney87();
      }
    }

    private void cbCreateFillerCol_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbCreateFillerCol.Checked != mParam.mbCreateFillerCol)
      {
        mParam.mbCreateFillerCol = cbCreateFillerCol.Checked;
        ShowChimney87();
      }
    }

    /// <summary>
    /// Named for the collar but stored in mbCreateFillerExchange; ShowControls reads the check box
    /// itself to enable both collar groups.
    /// </summary>
    private void cbCreateColExange_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbCreateColExange.Checked != mParam.mbCreateFillerExchange)
      {
        mParam.mbCreateFillerExchange = cbCreateColExange.Checked;
        ShowChimney87();
      }
    }

    /// <summary>
    /// Enables or disables both rafter groups through ShowControls.
    /// </summary>
    private void cbCreateRafExange_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbCreateRafExange.Checked != mParam.mbCreateRafterExchange)
      {
        mParam.mbCreateRafterExchange = cbCreateRafExange.Checked;
        ShowChimney87();
      }
    }

    private void chBCopyDimRafterFiller_CheckedChanged(object sender, System.EventArgs e)
    {
      if (chBCopyDimRafterFiller.Checked != mParam.mbCopyBeamHeightFiller)
      {
        mParam.mbCopyBeamHeightFiller = chBCopyDimRafterFiller.Checked;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerWitdhCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerWitdhCollar.bValueOK &&
        Math.Abs(doubleBoxTrimmerWitdhCollar.dValue - mParam.mTrimmerWidthAtCollar) > 0.001)
      {
        mParam.mTrimmerWidthAtCollar = doubleBoxTrimmerWitdhCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerHightCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerHightCollar.bValueOK &&
        Math.Abs(doubleBoxTrimmerHightCollar.dValue - mParam.mTrimmerHeightAtCollar) > 0.001)
      {
        mParam.mTrimmerHeightAtCollar = doubleBoxTrimmerHightCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerTopCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerTopCollar.bValueOK &&
        Math.Abs(doubleBoxTrimmerTopCollar.dValue - mParam.mTrimmerTopAtCollar) > 0.001)
      {
        mParam.mTrimmerTopAtCollar = doubleBoxTrimmerTopCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxTrimmerBottomCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxTrimmerBottomCollar.bValueOK &&
        Math.Abs(doubleBoxTrimmerBottomCollar.dValue - mParam.mTrimmerBottomAtCollar) > 0.001)
      {
        mParam.mTrimmerBottomAtCollar = doubleBoxTrimmerBottomCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillingWoodSpread_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillingWoodSpread.bValueOK &&
        Math.Abs(doubleBoxFillingWoodSpread.dValue - mParam.mFillingWoodSpread) > 0.001)
      {
        mParam.mFillingWoodSpread = doubleBoxFillingWoodSpread.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillingWoodHeight_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillingWoodHeight.bValueOK &&
        Math.Abs(doubleBoxFillingWoodHeight.dValue - mParam.mFillingWoodHeight) > 0.001)
      {
        mParam.mFillingWoodHeight = doubleBoxFillingWoodHeight.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillingWoodLeft_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillingWoodLeft.bValueOK &&
        Math.Abs(doubleBoxFillingWoodLeft.dValue - mParam.mFillingWoodLeft) > 0.001)
      {
        mParam.mFillingWoodLeft = doubleBoxFillingWoodLeft.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillingWoodRight_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillingWoodRight.bValueOK &&
        Math.Abs(doubleBoxFillingWoodRight.dValue - mParam.mFillingWoodRight) > 0.001)
      {
        mParam.mFillingWoodRight = doubleBoxFillingWoodRight.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillerWidthCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillerWidthCollar.bValueOK &&
        Math.Abs(doubleBoxFillerWidthCollar.dValue - mParam.mFillingWoodWidthAtCollar) > 0.001)
      {
        mParam.mFillingWoodWidthAtCollar = doubleBoxFillerWidthCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillerHightCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillerHightCollar.bValueOK &&
        Math.Abs(doubleBoxFillerHightCollar.dValue - mParam.mFillingWoodHeightAtCollar) > 0.001)
      {
        mParam.mFillingWoodHeightAtCollar = doubleBoxFillerHightCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillerLeftCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillerLeftCollar.bValueOK &&
        Math.Abs(doubleBoxFillerLeftCollar.dValue - mParam.mFillingWoodLeftAtCollar) > 0.001)
      {
        mParam.mFillingWoodLeftAtCollar = doubleBoxFillerLeftCollar.dValue;
        ShowChimney87();
      }
    }

    private void doubleBoxFillerRightCollar_Leave(object sender, System.EventArgs e)
    {
      if (doubleBoxFillerRightCollar.bValueOK &&
        Math.Abs(doubleBoxFillerRightCollar.dValue - mParam.mFillingWoodRightAtCollar) > 0.001)
      {
        mParam.mFillingWoodRightAtCollar = doubleBoxFillerRightCollar.dValue;
        ShowChimney87();
      }
    }

    #region Visibility Of Group Control
    /// <summary>
    /// Recomputes the enabled state of every input from the mode, the check boxes and the copy
    /// flags. Later assignments override earlier ones, so the order of the blocks decides the
    /// result.
    /// </summary>
    private void ShowControls()
    {
      try
      {
        // All groups enabled
        gbChimney.Enabled = true;
        gbTrimmer.Enabled = true;
        gbFiller.Enabled = true;
        // Labels
        labelDistanceToCorner.Enabled = true;
        labelBasicDimension.Enabled = true;
        labelAngle.Enabled = true;

        // Double boxes
        doubleBoxAngle.Enabled = true;
        doubleBoxBasicDimension.Enabled = true;
        doubleBoxDistanceToCorner.Enabled = true;
        buttonPlacePoint.Enabled = true;

        buttonFromStandardVisible = true;
        //set visibility of input-controls
        //never enable this 3 during adjustment
        bool bEnable = false;
        if (mIsAdjustment)
          bEnable = false;
        else
          bEnable = true;

        // Placement inputs are disabled in adjustment because the standard holds no picked point
        // for them.
        doubleBoxBasicDimension.Enabled = bEnable;
        doubleBoxDistanceToCorner.Enabled = bEnable;
        buttonPlacePoint.Enabled = bEnable;

        // Rafter
        if (cbCreateRafExange.Checked == true)
          bEnable = true;
        else
          bEnable = false;

        // When the rafter exchange is off, only the two group panels are disabled; the controls
        // inside keep their previous enabled state.
        gbFillerAtRafter.Enabled = bEnable;
        gBTrimmerAtRafter.Enabled = bEnable;

        if (bEnable)
        {
          // Filler
          if (cbCreateFillerRaf.Checked == true)
            bEnable = true;
          else
            bEnable = false;

          chBCopyDimRafterFiller.Enabled = bEnable;
          labelFillingWoodHeight.Enabled = bEnable;
          labelFillingWoodSpread.Enabled = bEnable;
          labelFillingWoodLeft.Enabled = bEnable;
          labelFillingWoodRight.Enabled = bEnable;
          labelDistanceFiller.Enabled = bEnable;
          doubleBoxFillingWoodHeight.Enabled = bEnable;
          doubleBoxFillingWoodLeft.Enabled = bEnable;
          doubleBoxFillingWoodSpread.Enabled = bEnable;
          doubleBoxFillingWoodRight.Enabled = bEnable;
          
          // Trimmer
          if (mParam.mbCopyBeamHeight)
            bEnable = false;
          else
            bEnable = true;

          doubleBoxTrimmerHeight.Enabled = bEnable;
          doubleBoxTrimmerWidth.Enabled = bEnable;

          // Test the other two checkbox
          if (mParam.mbCreateFillerRaf)
          {
            chBCopyDimRafterFiller.Enabled = true;
            if (mParam.mbCopyBeamHeightFiller)
              bEnable = false;
            else
              bEnable = true;

            doubleBoxFillingWoodHeight.Enabled = bEnable;
            doubleBoxFillingWoodSpread.Enabled = bEnable;
          }
          else
          {
            chBCopyDimRafterFiller.Enabled = false;
            doubleBoxFillingWoodHeight.Enabled = false;
            doubleBoxFillingWoodSpread.Enabled = false;
          }
         }
        // end if Enabled?

        // Collar
        if (cbCreateColExange.Checked == true)
          bEnable = true;
        else
          bEnable = false;

        // Collar groups follow the collar check box just as the rafter groups follow theirs.
        gbFillerAtCollar.Enabled = bEnable;
        gBTrimmerAtCollar.Enabled = bEnable;

        if (bEnable)
        {
          // Filler
          if (cbCreateFillerCol.Checked == true)
            bEnable = true;
          else
            bEnable = false;

          chBCopyDimCollarFiller.Enabled = bEnable;
          labelFillerWidthCollar.Enabled = bEnable;
          labelFillerHightCollar.Enabled = bEnable;
          labelFillerDisLeftCollar.Enabled = bEnable;
          labelFillerDisRightCollar.Enabled = bEnable;
          labelDistanceFillerCollar.Enabled = bEnable;
          doubleBoxFillerHightCollar.Enabled = bEnable;
          doubleBoxFillerLeftCollar.Enabled = bEnable;
          doubleBoxFillerRightCollar.Enabled = bEnable;
          doubleBoxFillerWidthCollar.Enabled = bEnable;

          // Trimmer
          if (mParam.mbCopyBHCollar)
            bEnable = false;
          else
            bEnable = true;

          doubleBoxTrimmerHightCollar.Enabled = bEnable;
          doubleBoxTrimmerWitdhCollar.Enabled = bEnable;

          // Filler
          if (mParam.mbCopyBHCollarFiller)
            bEnable = false;
          else
            bEnable = true;

          doubleBoxFillerHightCollar.Enabled = bEnable;
          doubleBoxFillerWidthCollar.Enabled = bEnable;

          // Test the other two checkbox
          if (mParam.mbCreateFillerCol)
          {
            chBCopyDimCollarFiller.Enabled = true;
            if (mParam.mbCopyBHCollarFiller)
              bEnable = false;
            else
              bEnable = true;

            doubleBoxFillerHightCollar.Enabled = bEnable;
            doubleBoxFillerWidthCollar.Enabled = bEnable;
          }
          else
          {
            chBCopyDimCollarFiller.Enabled = false;
            doubleBoxFillerHightCollar.Enabled = false;
            doubleBoxFillerWidthCollar.Enabled = false;
          }
        }
        // end if(bEnable)

        // If manual => input by user
        if (mParentCmd.mbManuell == true)
        {
          // All groups disabled
          gbChimney.Enabled = false;
          gbTrimmer.Enabled = false;
          gbFiller.Enabled = false;
          // Labels
          labelDistanceToCorner.Enabled = false;
          labelBasicDimension.Enabled = false;
          labelAngle.Enabled = false;
          // Double boxes
          doubleBoxAngle.Enabled = false;
          doubleBoxBasicDimension.Enabled = false;
          doubleBoxDistanceToCorner.Enabled = false;
          buttonPlacePoint.Enabled = false;
          buttonFromStandardVisible = false;
        }
      }
      catch (Exception exc)
      {
        // Failures are logged; the controls then keep whatever state they had reached.
        Globals.AddError(exc);
      }
    }
    #endregion

    #region Create Chimney
    /// <summary>
    /// Central refresh called after every change: updates the enable rules, then rebuilds the 3D
    /// preview through the command unless in adjustment.
    /// </summary>
    private void ShowChimney87()
    {
      try
      {
        // Runs before the adjustment check so enable rules also apply when no preview is drawn.
        ShowControls();
        //the other step if adjustment is no preview in 3D-window
        if (mIsAdjustment)
          return;
        // Do some preview in 3D-Window
        mMdiParent.view.ClearBoxes();
        mMdiParent.view.ClearRunningObjs();
        if (mParentCmd.mbManuell == false) {
          // Just if not modified!
          if (!mIsModify)
            mParentCmd.ShowRunnings();

          mParentCmd.ShowChimney87();
        }
        //
        mMdiParent.view.RefreshBoxes();
      }
      catch (Exception exc)
      {
        Globals.AddError(exc);
      }
    }
    #endregion

  }
}
