/*
 * Defines the fields, constructors and disposal of a dialog for entering window openings in a
 * wall. The form derives from HrbBaseForm, and most fields are its designer-made controls:
 * dimension boxes, standard-window buttons and list, filler and exchange counts, wing tree, frame,
 * board and border settings, and shape buttons. Both constructors do the same steps in the same
 * order. First they store the wall ID and a project tree, then they build the controls with
 * InitializeComponent, then they set the visibility of the base form's standard buttons. Last,
 * they call ControlsToEnable. The constructor used decides whether the tree comes from the plugin
 * or from the caller, and whether a position and size come with it. Dispose releases the component
 * container before the base form's disposal.
 */
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms;
using SeldeNia.HrbCommands;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SeldeNia.HRBForms.Apertures;
using SeldeNia.HRBForms.Apertures;

namespace SeldeNia.HRBForms.Apertures
{
  public partial class CreateWindowDlg : HrbBaseForm
  {
    /// <summary>
    /// Container for non-visual components such as toolTip1; Dispose releases it only when it is
    /// not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds a CmdSelectPoints command object; neither constructor assigns it, so it stays null
		/// until other members of the class set it.
		/// </summary>
		private CmdSelectPoints mCmd;
    private System.Windows.Forms.ToolTip toolTip1;
    private bool mWillWithVisu;
    private DevComponents.DotNetBar.ButtonX btnCancel;
    private DevComponents.DotNetBar.ButtonX btnOK;
    private DevComponents.DotNetBar.ButtonX btnAsStandard;
    private DevComponents.DotNetBar.ButtonX btnFromStandard;
    private DevComponents.DotNetBar.TabControl tabControl1;
    private DevComponents.DotNetBar.TabControlPanel tcpCommon;
    private DevComponents.DotNetBar.ButtonX btnDel;
    private DevComponents.DotNetBar.ButtonX btnNeuStandard;
    private System.Windows.Forms.ComboBox cboWindowStandards;
    private DevComponents.DotNetBar.Controls.GroupPanel grpWinMeasure;
    /// <summary>
    /// Width, height, parapet and distance are public, so code outside the form can read or preset
    /// them; the lintel box is internal and is reachable only inside this assembly.
    /// </summary>
    public DoubleEdit.DoubleBox dblWidth;
    public DoubleEdit.DoubleBox dblHeight;
    public DoubleEdit.DoubleBox dblParapet;
    internal DoubleEdit.DoubleBox dblLintel;
    public DoubleEdit.DoubleBox dblDistance;
    private DevComponents.DotNetBar.ButtonX btnEnlarge;
    private DevComponents.DotNetBar.ButtonX btnLogcabin;
    private DevComponents.DotNetBar.Controls.GroupPanel grbFiller;
    private System.Windows.Forms.Label lblSideStudWidth;
    private System.Windows.Forms.Label lblFillerWidth;
    private DoubleEdit.DoubleBox dblFillerWidth;
    private DoubleEdit.DoubleBox dblSideStudWidth;
    private DevComponents.DotNetBar.Controls.GroupPanel grbExchange;
    private System.Windows.Forms.Label lblParabetWidth;
    private System.Windows.Forms.Label lblLintelWidthHeight;
    private DoubleEdit.DoubleBox dblLintelWidth;
    private DoubleEdit.DoubleBox dblParabetWidth;
    private DevComponents.DotNetBar.Controls.GroupPanel grbRelationSide;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbBack;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddle;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbFront;
    private DevComponents.DotNetBar.Controls.GroupPanel grbAB;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbB;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbA;
    private DevComponents.DotNetBar.TabItem tiCommon;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyle1;
    private DevComponents.AdvTree.Node node1;
    /// <summary>
    /// Integer inputs for the counts of side studs, fillers, parapet pieces and lintel pieces, each
    /// next to a width box in the filler and exchange groups.
    /// </summary>
    private DevComponents.Editors.IntegerInput iiSideStud;
    private DevComponents.Editors.IntegerInput iiFiller;
    private DevComponents.Editors.IntegerInput iiParabet;
    private DevComponents.Editors.IntegerInput iiLintel;
    private System.Windows.Forms.RadioButton rbFallHeight;
    private System.Windows.Forms.RadioButton rbParapetHeight;
    private DevComponents.DotNetBar.TabControlPanel tcpWing;
    private DevComponents.DotNetBar.TabItem tiWing;
    private DevComponents.AdvTree.AdvTree advTreeWings;
    private DevComponents.AdvTree.Node node2;
    private DevComponents.AdvTree.NodeConnector nodeConnector2;
    private DevComponents.DotNetBar.ElementStyle elementStyle2;
    private DevComponents.DotNetBar.ButtonX btnRemoveWing;
    private DevComponents.DotNetBar.ButtonX btnAddWing;
    public DevComponents.DotNetBar.Controls.CheckBoxX chbAutoWingWidth;
    private DevComponents.DotNetBar.LabelX labelX13;
    private DevComponents.DotNetBar.LabelX labelX12;
    private DevComponents.DotNetBar.LabelX labelX11;
    private DevComponents.DotNetBar.LabelX labelX10;
    private DevComponents.DotNetBar.LabelX labelX9;
    private DevComponents.DotNetBar.TabControlPanel tcpFrame;
    private DevComponents.DotNetBar.Controls.GroupPanel gpBorder;
    private DevComponents.DotNetBar.LabelX labelX15;
    private DoubleEdit.DoubleBox dbBorderThick;
    private System.Windows.Forms.PictureBox picBoxMaterialBorder;
    private DevComponents.DotNetBar.LabelX lblMaterialBorder;
    private DevComponents.DotNetBar.LabelX labelX18;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateBorder;
    private DevComponents.DotNetBar.Controls.GroupPanel gpWindowBoard;
    private DevComponents.DotNetBar.LabelX labelX8;
    private DevComponents.DotNetBar.LabelX labelX7;
    private System.Windows.Forms.PictureBox picBoxBoardMat;
    private DevComponents.DotNetBar.LabelX lblBoardMat;
    private DevComponents.DotNetBar.LabelX labelX6;
    private DoubleEdit.DoubleBox dbBoardOverhang;
    private DoubleEdit.DoubleBox dbBoardThick;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateWindowBoard;
    private DevComponents.DotNetBar.Controls.GroupPanel gpBar;
    private DevComponents.DotNetBar.LabelX labelX5;
    private DevComponents.DotNetBar.LabelX labelX14;
    private DoubleEdit.DoubleBox dbFrameHeight;
    private DoubleEdit.DoubleBox dbFrameWidth;
    private System.Windows.Forms.PictureBox picBoxFrameMaterial;
    private DevComponents.DotNetBar.LabelX lblFrameMaterial;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX lbFrameDisplace;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbFrameCenter;
    private DoubleEdit.DoubleBox dbFrameDisplace;
    private DevComponents.DotNetBar.Controls.CheckBoxX cBoxVisu;
    private DevComponents.DotNetBar.TabItem tiFrame;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateBorderFront;
    private DevComponents.DotNetBar.LabelX labelX19;
    private DevComponents.DotNetBar.LabelX labelX20;
    private DoubleEdit.DoubleBox dbBorderFrontThick;
    private DoubleEdit.DoubleBox dbBorderFrontWidth;
    private DevComponents.DotNetBar.LabelX labelX16;
    private DevComponents.DotNetBar.ButtonX btnRemoveWingRow;
    private DevComponents.DotNetBar.ButtonX btnAddWingRow;
    public DevComponents.DotNetBar.Controls.CheckBoxX chbAutoWingHeight;
    private DevComponents.DotNetBar.LabelX labelX22;
    public DoubleEdit.DoubleBox dbWingHeight;
    private DevComponents.Editors.IntegerInput iiSideStudParabet;
    private System.Windows.Forms.Label lblSideStudParabetWidth;
    private DoubleEdit.DoubleBox dbSideStudParabetWidth;
    private System.Windows.Forms.Panel panelPreview;
    private DevComponents.DotNetBar.Controls.GroupPanel gpFreeLintel;
    public DevComponents.DotNetBar.Controls.CheckBoxX chBFreeLintelAbove;
    public DevComponents.DotNetBar.Controls.CheckBoxX chBFreeLintelOutside;
    private System.Windows.Forms.Label label4;
    private DevComponents.Editors.IntegerInput iiFreeLintelCnt;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private DoubleEdit.DoubleBox dbFreeLintelHeight;
    private DoubleEdit.DoubleBox dbFreeLintelWidth;
    public DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePlacardHorizontal;
    public DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePlacardVertical;
    private DevComponents.DotNetBar.ButtonX btnHeight;
    private DevComponents.DotNetBar.ButtonX btnWidth;
    private DevComponents.DotNetBar.ButtonX btnLintel;
    private DevComponents.DotNetBar.ButtonX btnParapet;
    public DevComponents.DotNetBar.Controls.CheckBoxX cbLintelFromWall;
    /// <summary>
    /// Inner tab control whose panels hold the values, swing and visualisation pages of the wing
    /// tab.
    /// </summary>
    private DevComponents.DotNetBar.TabControl tbWingValues;
    private DevComponents.DotNetBar.TabControlPanel tbVisualisation;
    private DevComponents.DotNetBar.TabItem tabItem3;
    private DevComponents.DotNetBar.TabControlPanel tbSwing;
    private DevComponents.DotNetBar.TabItem tabItem2;
    private DevComponents.DotNetBar.TabControlPanel tbValues;
    private DevComponents.DotNetBar.TabItem tabItem1;
    private DevComponents.DotNetBar.LabelX labelX21;
    public DoubleEdit.DoubleBox dbFormHeight;
    private DevComponents.DotNetBar.LabelX labelX17;
    public DoubleEdit.DoubleBox dbFormWidth;
    private DevComponents.DotNetBar.LabelX labelX1;
    public DoubleEdit.DoubleBox dbWingWidth;
    private DevComponents.DotNetBar.Controls.GroupPanel gpForm;
    private DevComponents.DotNetBar.ButtonX btnArcBottom;
    private DevComponents.DotNetBar.ButtonX btnRhomb;
    private DevComponents.DotNetBar.ButtonX btnArc;
    private DevComponents.DotNetBar.ButtonX btnCircle;
    private DevComponents.DotNetBar.ButtonX btnRect;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_Shot;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_Shot;
    public DevComponents.DotNetBar.Controls.CheckBoxX chbSwingWing;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdb_Fix;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_outside;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_inside;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_inside;
    public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_outside;
    private DevComponents.DotNetBar.LabelX labelX4;
    private DevComponents.DotNetBar.LabelX labelX3;
    private DevComponents.Editors.IntegerInput iiHoriBar;
    private DevComponents.Editors.IntegerInput iiVertBar;
    private DevComponents.DotNetBar.Controls.GroupPanel gpFrame;
    public DevComponents.DotNetBar.Controls.CheckBoxX cbFrame;
    private DevComponents.DotNetBar.LabelX labelX23;
    private DevComponents.DotNetBar.LabelX labelX24;
    private DoubleEdit.DoubleBox dbOptionFrameWidth;
    private DoubleEdit.DoubleBox dbOptionFrameHeight;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbBorderIn;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbBorderOut;
    private DevComponents.DotNetBar.Controls.TextBoxX tbName;
    private DevComponents.DotNetBar.LabelX lbStands;
    private DevComponents.DotNetBar.LabelX lbName;
    private DevComponents.DotNetBar.LabelX labelX25;
    private DevComponents.DotNetBar.LabelX labelX27;
    private DevComponents.DotNetBar.LabelX labelX26;
    public DoubleEdit.DoubleBox dbBeta;
    public DoubleEdit.DoubleBox dbAlpha;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbBeta;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAlpha;
    private DevComponents.Editors.DoubleInput dbApertureOpenProz;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateBorderFrontInside;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateBorderFrontOutside;
    private DevComponents.DotNetBar.ButtonX btnTriangle;
    private DevComponents.DotNetBar.ButtonX btnTrapezRight;
    private DevComponents.DotNetBar.ButtonX btnTrapezLeft;
    private DevComponents.DotNetBar.LabelX lbAngle;
    private DevComponents.DotNetBar.ButtonX btnWoodPlateParam;
    private DoubleEdit.DoubleBox dbBorderFrontWidthTop;
    /// <summary>
    /// All three Window references start as null; neither constructor sets them, so any code that
    /// reads them must allow for null.
    /// </summary>
    private Window mAper = null;
    private Window mWindToChange = null;
    private Window mLastWindow = null;
    /// <summary>
    /// Starts as true while the dialog is loading and is public, so callers can see that state as
    /// well.
    /// </summary>
    public bool mIsOnLoad = true;
    /// <summary>
    /// Set only by the internal constructor; a dialog built with the public constructor keeps false
    /// here.
    /// </summary>
    private bool mIsEdit = false;
    /// <summary>
    /// Defaults select the front side, not the middle, and start A. They match the rdbFront,
    /// rdbMiddle and rdbA checkboxes on the form.
    /// </summary>
    public bool mFront = true;
    public bool mMiddle = false;
    public bool mStartA = true;
    /// <summary>
    /// -1 marks "no wall yet"; both constructors overwrite it with their wallID argument before
    /// anything else happens.
    /// </summary>
    public int mWallID = -1;
    /// <summary>
    /// Logcabin opening parameters; null until they are filled.
    /// </summary>
    private SeldeNia.HrbWalls.LogcabinApertureParam[] mLogParams = null;
    private DevComponents.DotNetBar.ButtonX mClickedBtn = null;
    private NCTreeStructW mProjectTree = null;
    /// <summary>
    /// Position and width/height vectors are stored only by the public constructor; after the
    /// internal constructor both stay null.
    /// </summary>
    private VecXYZ mPPos = null;
    private VecXYZ mPWidthHeight = null;
    /// <summary>
    /// Each dialog instance creates its own StandardWindows and HrbStrings objects as soon as it is
    /// constructed, before either constructor body runs.
    /// </summary>
    private StandardWindows mStandardWindows = new StandardWindows();
    private HrbStrings mHrbStrings = new HrbStrings();
    private bool mFillStandard = false;
    private bool mChangeWindowInWall = false;
    /// <summary>
    /// Two doubles start at 0.0 and are not changed by any code shown here.
    /// </summary>
    private double mMakroParaWy = 0.0;
    private double mMakroParaLx = 0.0;
    /// <summary>
    /// Flags that start false; mComeFromCheckedChanged carries a checked-changed origin between
    /// event handlers.
    /// </summary>
    private bool mComeFromCheckedChanged = false;
    private bool isChanged = false;
    private bool isFree = false;

    /// <summary>
    /// Constructor for editing or placing a window in the wall with the given ID from inside this
    /// application. The project tree is taken from the plugin's Raltalia, so mPlugInHRB must already
    /// be set by the base constructor before this line runs.
    /// </summary>
    internal CreateWindowDlg(Plugin parentPlug, int wallID, bool isEdit)
      : base(parentPlug)
    {
      // The wall ID and project tree are assigned before InitializeComponent, so both already hold
      // their final values while the controls are being built.
      mWallID = wallID;
      // The tree is read through the plugin's Raltalia property, unlike the public constructor,
      // which takes it as a parameter.
      mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
      InitializeComponent();
      // Edit mode is recorded after the controls exist but before ControlsToEnable, so
      // ControlsToEnable sees the final value.
      mIsEdit = isEdit;
      // This path shows the base form's standard button and hides its from-standard button, so the
      // user can save the current settings as a standard.
      this.buttonStandardVisible = true;
      this.buttonFromStandardVisible = false;
      // Called last, once fields, controls and base button flags are all set, so it can enable or
      // disable controls based on the complete state.
      ControlsToEnable();
    }

    /// <summary>
    /// Public entry point for a caller that supplies its own tree, wall ID, position and
    /// width/height; it passes the IsCalledFromNemetschek flag to the base constructor and leaves
    /// mIsEdit false.
    /// </summary>
    public CreateWindowDlg(bool IsCalledFromNemetschek, Plugin parentPlug, NCTreeStructW NemeTree, int wallID, VecXYZ Pos, VecXYZ WidthHeight)
        : base(IsCalledFromNemetschek, parentPlug)
    {
      mWallID = wallID;
      // The caller's tree is used as it is; no plugin lookup takes place on this path.
      mProjectTree = NemeTree;
      // Pos and WidthHeight are stored by reference before the controls are built, so they are
      // available while InitializeComponent runs and afterwards.
      mPPos = Pos;
      mPWidthHeight = WidthHeight;
      InitializeComponent();
      // Both base standard buttons are hidden on this path, so neither saving a standard nor
      // applying one is offered from here.
      this.buttonStandardVisible = false;
      this.buttonFromStandardVisible = false;
      // Same final step as the internal constructor, so enabling logic runs in both cases.
      ControlsToEnable();
    }

    /// <summary>
    /// Usual dispose pattern for a form: managed components are released only when disposing is
    /// true, that is, on an explicit Dispose and not on finalization.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // components can be null when no non-visual components were created, so it is checked
        // before disposing.
        if (components != null)
          components.Dispose();
      }
      // Runs in both cases so the base form frees its own resources even when disposing is false.
      base.Dispose(disposing);
    }
  }
}
