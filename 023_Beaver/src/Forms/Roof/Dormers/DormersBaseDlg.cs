using System;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.Editors;

using Beaver.Common.Roof;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Forms.Roof.Defaults;
using BeaverDll.View3D;
using BeaverRes;
using MCppLink;
using MCppRoof;

namespace Beaver.Forms.Roof.Dormers {
  public partial class DormersBaseDlg : ComponentPreviewBaseDlg
  {
    /// <summary>
    /// Every ID below starts at -1 and keeps that value until a derived dialog assigns one.
    /// </summary>
    protected int                             mSurfaceID = -1;
        protected int                             miRoofPartial = -1;
        protected int                             mBufferID = -1;
        protected int                             miSectionID = -1;
        protected int                             miRoofStyleID = -1;
        protected internal int                    miDormersBoughID = -1;
        private BeaverDll.View3D.D3DSolidModel    mSolids = new BeaverDll.View3D.D3DSolidModel();
    protected string                          mTxtManuell = "";
        protected bool                            mLoadDormer = true;
        /// <summary>
        /// Working copy of the roof (from SaveOriginalTreeForPossibleManuells); the dormer is built into it.
        /// </summary>
        protected NCTreeStructW                   mTree;
        /// <summary>
        /// Tree of the roof with the dormer; mBufferID is the dormer's node in it.
        /// </summary>
        protected NCTreeStructW                   mtreeDormer;
        protected RoofStyleW                      mRoofBase;
        protected RoofStyleW                      mDormer;
        protected VelveRix.IHrbWall.IHrbWall      mWall;
        protected double                          mDormerClickedWidth = 0;
        private RoofStyleW                        mRoofWithoutDormer;

        public DormersBaseDlg() {
            InitializeComponent();
        }

        internal DormersBaseDlg(MDIParent parent, ChildViewBase ChildView) : base(parent, ChildView) {
            InitializeComponent();
            if (mMdiParent != null)
                defaultDormersValues = mMdiParent.mProject.defaultDormersValues;
        }

        /// <summary>
        /// Without an MDI parent the dormer defaults are read from their XML file.
        /// </summary>
        public DormersBaseDlg(NCTreeStructW projectTree, StringManager strMan) : base(new D3DSolidModel(), projectTree, strMan) {
            InitializeComponent();
            defaultDormersValues = new DefaultDormersValues();
            defaultDormersValues.ReadXmlDormers();
        }


        #region Code für Controls

        /// <summary>
        /// Hook for derived dialogs. Any exception is logged to Globals.AddError and never reaches
        /// the caller.
        /// </summary>
        protected virtual void ShowControls() {
      try {

      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }

        /// <summary>
        /// Derived dialogs must override this: the base version only shows an error box, so calling
        /// it unoverridden puts that message in front of the user.
        /// </summary>
        protected virtual void ShowTabPages()
        {
            DevComponents.DotNetBar.MessageBoxEx.Show("Fehler: kein Code, siehe DormerBaseDlg::ShowTabPages()");
        }

        /// <summary>
        /// No-op by default, so overriding it is optional.
        /// </summary>
        protected virtual void SetPageParameter() { }

        
    #endregion


    

    #region Gaube berechnen

    /// <summary>
    /// Builds the dormer style of the current type from mValues and mDormer; DormerDlg overrides
    /// it. Null means there is no dormer to place.
    /// </summary>
    protected virtual RoofStyleW CreateDormerBase() {
      return null;
    }

    /// <summary>
    /// Copies values and style of the current dormer type from the defaults, so edits in the dialog
    /// never change the defaults. A new dormer takes the width the user drew.
    /// </summary>
    protected void FromDefaults() {
      try {
        if (defaultDormersValues == null)
          return;
        DormersBaseParam values = null;
        RoofStyleW style = null;
        switch (mDormerTyp) {
          case eDormerTypes.DormerHip:
            values = defaultDormersValues.mDormerHipDefaults; style = defaultDormersValues.mDormerHipRStyle;
            break;
          case eDormerTypes.DormerShed:
            values = defaultDormersValues.mDormerShedDefaults; style = defaultDormersValues.mDormerShedRStyle;
            break;
          case eDormerTypes.DormerSaddel:
            values = defaultDormersValues.mDormerSaddelDefaults; style = defaultDormersValues.mDormerSaddelRStyle;
            break;
          case eDormerTypes.DormerTriangle:
            values = defaultDormersValues.mDormerTriangleDefaults; style = defaultDormersValues.mDormerTriangleRStyle;
            break;
          case eDormerTypes.DormerArc:
            values = defaultDormersValues.mDormerArcDefaults; style = defaultDormersValues.mDormerArcRStyle;
            break;
          case eDormerTypes.DormerTrapezoid:
            values = defaultDormersValues.mDormerTrapezoidDefaults; style = defaultDormersValues.mDormerTrapezoidRStyle;
            break;
          case eDormerTypes.DormerBat:
            values = defaultDormersValues.mDormerBatDefaults; style = defaultDormersValues.mDormerBatRStyle;
            break;
        }
        if (values == null || style == null)
          return;
        mValues = values.Clone();
        mValues.mDormerTyp = mDormerTyp;
        mDormer = RoofStyleW.Clone(style);
        if (!mIsModify && mDormerClickedWidth > 0)
          mValues.mdWidth = mDormerClickedWidth;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Takes the defaults again and shows them; the place of the dormer on the roof is kept.
    /// </summary>
    protected void SetDormerParam() {
      double lenghtMeasure = mValues != null ? mValues.mdLenghtMeasure : 0;
      int positionPoint = mValues != null ? mValues.miPositionPoint : 0;
      FromDefaults();
      if (mValues == null)
        return;
      mValues.mdLenghtMeasure = lenghtMeasure;
      mValues.miPositionPoint = positionPoint;
      mLoadDormer = true;
      SetPageParameter();
      ShowControls();
    }

    /// <summary>
    /// Fills mValues and mDormer when they are missing: a dormer to modify from its roof style in
    /// the project tree, a new one from the defaults; the controls then show them. False when
    /// either is still missing.
    /// </summary>
    protected bool ControlDormerParameter() {
      try {
        if (mIsModify && (mValues == null || mDormer == null)) {
          DormersBaseParam values = new DormersBaseParam();
          if (values.GetValuesFromTree(ProjectTree(), miRoofStyleID)) {
            mValues = values;
            mDormerTyp = values.mDormerTyp;
            mDormer = ProjectData.CreateRoofStyleFromTree87(ProjectTree(), miRoofStyleID);
          }
        }
        if (mValues == null || mDormer == null)
          FromDefaults();
        if (mValues == null || mDormer == null)
          return false;
        SetPageParameter();
        return true;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
        return false;
      }
    }

    /// <summary>
    /// Left section of the roof partial miRoofPartial, the face the dormer stands on.
    /// </summary>
    private RoofSectionW GetDormerSection(RoofStyleW roof) {
      if (roof == null)
        return null;
      for (int i = 0; i < roof.CntPartials(); i++) {
        RoofPartialBaseW partial = roof.GetPartialRoof(i);
        if (partial != null && partial.TreeID == miRoofPartial)
          return partial.GetRoofSectionLeft();
      }
      return null;
    }

    /// <summary>
    /// Crease of the extra side wing (1 and 2) of the dormer style, null when the style has none.
    /// </summary>
    protected RoofCreaseW GetExSidesCreaseWings(int wing) {
      if (mDormer == null || wing >= mDormer.CntPartials())
        return null;
      RoofPartialBaseW partial = mDormer.GetPartialRoof(wing);
      RoofSectionW sec = partial != null ? partial.GetRoofSectionLeft() : null;
      if (sec == null || sec.CntCreases() < 1)
        return null;
      return sec.GetCrease(0);
    }

    /// <summary>
    /// Pitch (as tangent) and eaves height of the roof face under the dormer.
    /// </summary>
    private bool GetRoofFace(out double tanPitch, out double eavesHeight) {
      tanPitch = 0;
      eavesHeight = 0;
      RoofSectionW sec = GetDormerSection(mRoofBase);
      if (sec == null || sec.CntCreases() < 1 || sec.GetCrease(0) == null)
        return false;
      tanPitch = Math.Tan(sec.GetCrease(0).Pitch * Math.PI / 180.0);
      eavesHeight = sec.GetCrease(0).EavesNiveau;
      return tanPitch > 1e-6;
    }

    /// <summary>
    /// The ground measure is the horizontal distance of the dormer front from the eaves; the
    /// parapet is the height of the roof face there and the opening lies one window height above.
    /// </summary>
    private void SetHeightsFromGround(double tanPitch, double eavesHeight) {
      mValues.mdParapetHeight = eavesHeight + mValues.mdGroundMeasure * tanPitch;
      mValues.mdOpeningHeight = mValues.mdParapetHeight + mValues.mdWindowsHeight;
      dbGroundMeasure.dValue = mValues.mdGroundMeasure;
      dbParapetHeight.dValue = mValues.mdParapetHeight;
      dbOpeningHeight.dValue = mValues.mdOpeningHeight;
    }

    /// <summary>
    /// Ground measure fixed: parapet and opening height follow.
    /// </summary>
    protected void ComputeAndSetParapet() {
      if (mValues != null && GetRoofFace(out double tanPitch, out double eavesHeight))
        SetHeightsFromGround(tanPitch, eavesHeight);
    }

    /// <summary>
    /// Parapet height fixed: the ground measure is moved so that the roof face has that height.
    /// </summary>
    protected void ComputeParapetAboutFixParam() {
      if (mValues == null || !GetRoofFace(out double tanPitch, out double eavesHeight))
        return;
      mValues.mdGroundMeasure = (mValues.mdParapetHeight - eavesHeight) / tanPitch;
      SetHeightsFromGround(tanPitch, eavesHeight);
    }

    /// <summary>
    /// Opening height fixed: the ground measure is moved so that the opening gets that height.
    /// </summary>
    protected void ComputeAndSetGroundM() {
      if (mValues == null || !GetRoofFace(out double tanPitch, out double eavesHeight))
        return;
      mValues.mdGroundMeasure = (mValues.mdOpeningHeight - mValues.mdWindowsHeight - eavesHeight) / tanPitch;
      SetHeightsFromGround(tanPitch, eavesHeight);
    }

    /// <summary>
    /// Takes the window height from its box and hands it, with the height fix, to the dormer style.
    /// </summary>
    protected void SetWindowsHeight() {
      if (mValues == null)
        return;
      if (dbWindowsHeight.bValueOK)
        mValues.mdWindowsHeight = dbWindowsHeight.dValue;
      if (mDormer != null) {
        mDormer.WindowsHeightFix = cbWindowheightfix.Checked;
        mValues.TransToRoofStyle(mDormer);
      }
    }

    /// <summary>
    /// Places the dormer on a copy of the roof without it and writes the roof into mtreeDormer.
    /// With mbDoNotCompute the dormer is built anew from mValues, else the style as it is (only one
    /// of its parameters changed) is placed again.
    /// </summary>
    protected bool CreateRoofWithDormer() {
      try {
        if (mRoofBase == null || mDormer == null || mValues == null)
          return false;
        if (mRoofWithoutDormer == null)
          mRoofWithoutDormer = RoofStyleW.Clone(mRoofBase);
        RoofStyleW dormer = mbDoNotCompute ? CreateDormerBase() : RoofStyleW.Clone(mDormer);
        if (dormer == null || !mValues.TransToRoofStyle(dormer))
          return false;
        RoofStyleW roof = RoofStyleW.Clone(mRoofWithoutDormer);
        RoofSectionW sec = GetDormerSection(roof);
        if (sec == null)
          return false;
        // 0 = links, 1 = Mitte, 2 = rechts
        double x = mValues.mdLenghtMeasure;
        if (mValues.miPositionPoint == 1)
          x -= mValues.mdWidth * 0.5;
        else if (mValues.miPositionPoint > 1)
          x -= mValues.mdWidth;
        if (sec.AddDormer(x, mValues.mdGroundMeasure, dormer) == null)
          return false;
        roof.Compute();
        mRoofBase = roof;

        // the static form builds without a project, as in the host; the project's own places the roof in its build section
        NCTreeStructW tree = mMdiParent != null
          ? mMdiParent.mProject.CreateFromRoofAss87(mRoofBase, false, false, miRoofStyleID)
          : ProjectData.CreateFromRoofAss87(mRoofBase, false, miRoofStyleID, true, mStringMan, new MaterialDefaults());
        if (tree == null)
          return false;
        mtreeDormer = tree;
        mBufferID = Beaver.Common.Roof.Dormer.DormerRafters.GetDormerID(mtreeDormer);
        return mBufferID >= 0;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
        return false;
      }
    }

    /// <summary>
    /// The preview tree holds the dormer bough of mtreeDormer under a client with its parent's matrix.
    /// </summary>
    protected override bool CreateNcTreeBuffer() {
      try {
        SetBufferTree(new NCTreeStructW(true));
        if (mtreeDormer == null || !mtreeDormer.NODE_SetAsCurrent(mBufferID))
          return false;
        if (!mtreeDormer.NODE_SetAsCurrent(mtreeDormer.NODE_GetParentID()))
          return false;
        TBuffer().BOUGH_InsertNode(TBuffer().NODE_CreateLogicalClient(0, "", mtreeDormer.NODE_GetCurrentMatrix()),
          true, mtreeDormer, mBufferID);
        return true;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
        return false;
      }
    }

    protected override void InvalidateBuffer() {
      try {
        SetMouseCursorTypWait();
        CreateRoofWithDormer();
        CreateNcTreeBuffer();
        Preview3dModel(mbFirstCall);
        SetMouseCursorTypDefault();
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }

    protected void Preview3dModel(bool isNewPreview) {
      GeneratePreview(isNewPreview);
    }

    /// <summary>
    /// OK: the dormer bough replaces the old one in the project tree (modify) or is added under
    /// the section; miDormersBoughID then names it there.
    /// </summary>
    protected override void ReplaceComponents() {
      try {
        if (mtreeDormer == null || mBufferID < 0)
          return;
        int parentID = miSectionID;
        if (mIsModify && miDormersBoughID >= 0) {
          parentID = ProjectTree().NODE_GetParentID(miDormersBoughID, 1);
          ProjectTree().BOUGH_Delete(miDormersBoughID);
        }
        if (parentID < 0)
          return;
        miDormersBoughID = ProjectTree().BOUGH_InsertNode(parentID, false, mtreeDormer, mBufferID);
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// The settings of the general tab go to mValues; the heights follow the fixed measure and the
    /// dormer is built again. Not while the controls are being filled.
    /// </summary>
    private void General_Changed(object sender, EventArgs e) {
      if (mValues == null || mLoadDormer || mbFirstCall)
        return;
      if (dbLenghtMeasure.bValueOK) mValues.mdLenghtMeasure = dbLenghtMeasure.dValue;
      if (dbWidth.bValueOK) mValues.mdWidth = dbWidth.dValue;
      if (dbWindowsHeight.bValueOK) mValues.mdWindowsHeight = dbWindowsHeight.dValue;
      if (dbRoofHoleHeight.bValueOK) mValues.mdRoofHoleHeight = dbRoofHoleHeight.dValue;
      if (dbSideDistance.bValueOK) mValues.mdSideDistance = dbSideDistance.dValue;
      if (dbWallWidth.bValueOK) mValues.mdWallWidth = dbWallWidth.dValue;
      if (dbWallHeight.bValueOK) mValues.mdWallHeight = dbWallHeight.dValue;
      if (dbParapetRightAngle.bValueOK) mValues.mdParapetRightAngle = dbParapetRightAngle.dValue;
      if (dbParapetLotAngle.bValueOK) mValues.mdParapetLotAngle = dbParapetLotAngle.dValue;
      if (dbGroundMeasure.bValueOK) mValues.mdGroundMeasure = dbGroundMeasure.dValue;
      if (dbOpeningHeight.bValueOK) mValues.mdOpeningHeight = dbOpeningHeight.dValue;
      if (dbParapetHeight.bValueOK) mValues.mdParapetHeight = dbParapetHeight.dValue;
      mValues.mbCheckRoofHoleHeight = checkBoxRoofHoleToHeight.Checked;
      mValues.mbTimberShow = checkBoxTimberShow.Checked;
      mValues.mbWallInfPur = cbWallInfPur.Checked;
      mValues.mDormerName = textBoxDormerName.Text;
      // 0 = rechtwinklig, 1 = lotrecht; 0 = links, 1 = Mitte, 2 = rechts
      mValues.miParapet = radioParapetRightAngle.Checked ? 0 : 1;
      mValues.miPositionPoint = radioBuPositionPointLeft.Checked ? 0 : radioBuPositionPointMiddle.Checked ? 1 : 2;
      if (rbOpeningheigt.Checked) {
        mValues.mePositionFix = eDormerPositionFix.opening;
        ComputeAndSetGroundM();
      }
      else if (rbParapetheight.Checked) {
        mValues.mePositionFix = eDormerPositionFix.parapet;
        ComputeParapetAboutFixParam();
      }
      else {
        mValues.mePositionFix = eDormerPositionFix.ground;
        ComputeAndSetParapet();
      }
      ShowControls();
      mbDoNotCompute = true;
      InvalidateBuffer();
    }

    /// <summary>
    /// The wall definition of the dormer walls is picked in the wall plug-in's dialog.
    /// </summary>
    private void btnSelWall_Click(object sender, EventArgs e) {
      if (mMdiParent == null || mValues == null)
        return;
      VelveRix.IHrbWall.IHrbWall wall = mMdiParent.PlugInMan.CallWallDefinitionDlg();
      if (wall == null)
        return;
      mWall = wall;
      mValues.msWallName = btnSelWall.Text = wall.WallName;
      mbDoNotCompute = true;
      InvalidateBuffer();
    }

    /// <summary>
    /// Wall and window settings go to mValues and the dormer is built again; not while the
    /// controls are being filled.
    /// </summary>
    private void WallWindow_Changed(object sender, EventArgs e) {
      lblWindowDis.Enabled = dbWindowDis.Enabled = chbCreateTwoWindows.Checked;
      lblFreeWindowParapet.Enabled = dbFreeWindowParapet.Enabled = chbFreeWindowParapet.Checked;
      if (mValues == null || mLoadDormer || mbFirstCall)
        return;
      mValues.mbCreateWalls = chbCreateWalls.Checked;
      mValues.mbCutWallsOnRoof = chbCutWallOnRoof.Checked;
      mValues.mbCutFrontWallOnRoof = chbCutFrontWallOnRoof.Checked;
      mValues.mbMirrorCorner = chbMirrorCorner.Checked;
      mValues.mbCreateWindows = chbCreateWindow.Checked;
      mValues.mbTwoWindows = chbCreateTwoWindows.Checked;
      mValues.mbWidthOverWindow = chbWidthOverWindow.Checked;
      mValues.mbFreeWindowHeight = chbFreeWindowHeight.Checked;
      mValues.mbFreeWindowParapet = chbFreeWindowParapet.Checked;
      if (dbWindowWidth.bValueOK) mValues.mdWindowWidth = dbWindowWidth.dValue;
      if (dbWindowDis.bValueOK) mValues.mdWindowDis = dbWindowDis.dValue;
      if (dbFreeWindowHeight.bValueOK) mValues.mdFreeWindowHeight = dbFreeWindowHeight.dValue;
      if (dbFreeWindowParapet.bValueOK) mValues.mdFreeWindowParapet = dbFreeWindowParapet.dValue;
      mbDoNotCompute = true;
      InvalidateBuffer();
    }

    #endregion

    #region Prozeduren - Set Mausform
    /// <summary>
    /// Pair this with SetMouseCursorTypDefault, or the wait cursor stays on the form. Failures are
    /// logged, not thrown.
    /// </summary>
    protected void SetMouseCursorTypWait() {
      try {
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }


    protected void SetMouseCursorTypDefault() {
      try {
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }


    #endregion

  
  }
}
