/*
 * Shows a dialog of check boxes, sorted into six group panels, that switch element codes on and
 * off in a display filter taken either from the active partial 2D view or from the project. The
 * constructor picks the filter and sets each box from whether its main code is found, with first
 * argument 0. It then checks each group's select-all box when every box in that group is checked.
 * Each box's CheckedChanged handler adds its code, often with companion codes, when checked and
 * removes them when unchecked, so the filter changes as the user clicks. The select-all boxes and
 * the two buttons never touch the filter themselves; they only flip member boxes, whose handlers
 * do the filter work.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
  /// <summary>
  /// Every member handler dereferences mFilter without a null test, so the boxes only work on a
  /// dialog whose constructor found a filter.
  /// </summary>
  public class TimberConstOnOffDlg : BeaverBaseForm
  {
    private System.ComponentModel.IContainer components;
    #region Дизайнерская часть

    /// <summary>
    /// The six GroupPanel fields are matched by Name in the constructor and walked in
    /// cbAll_CheckedChanged; each holds only CheckBoxX members, so a panel counts as all checked
    /// when every member's main code was found.
    /// </summary>
    private DevComponents.DotNetBar.Controls.GroupPanel gbOther;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbJoistGirder;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbFreeCladding;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbPlate;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbAllOther;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkAllOtherBeam;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWoodMarker;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbTimberWork;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbRoundArch;
    private DevComponents.DotNetBar.Controls.GroupPanel gbSteel;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbWindrispe;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbStahlblech;
    private DevComponents.DotNetBar.Controls.CheckBoxX chBCurvedSheet;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSteelGirder;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSlideway;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTimConSys;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStrongTieCon;
    /// <summary>
    /// The panel keeps this spelling both in its designer Name and in the constructor's switch;
    /// renaming one without the other would leave cbAll_HRBComponents unset when the dialog opens.
    /// </summary>
    private DevComponents.DotNetBar.Controls.GroupPanel groubHRBTimbers;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbWoodPlate;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkPlate;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStuds;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkLogcaBin;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWallBoard;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWallBatten;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSummerAndSill;
    private DevComponents.DotNetBar.Controls.GroupPanel gbRoofComponents;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbRafterDoubler;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkRafter;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkPurlin;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkCollar;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkHipVal;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkProjEdge;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbBoardGroove;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkSightHipVal;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbSightRafter;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkGroovePlank;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbSubBatten;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbSightRoofCladding;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbVisibleCladding;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbEavesBoard;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBatten;
    private DevComponents.DotNetBar.ButtonX chooseNoneBtn;
    private DevComponents.DotNetBar.ButtonX chooseAllBtn;
    /// <summary>
    /// The six select-all boxes are added to the form itself, not to their panels, so the panel
    /// loops never count or flip them; all share cbAll_CheckedChanged, which tells them apart by
    /// Name.
    /// </summary>
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAll_Stairs;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAll_Steel;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAll_Other;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAll_HRBComponents;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAll_RoofSkin;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbAll_RoofComponents;
    private DevComponents.DotNetBar.Controls.GroupPanel gbRoofSkin;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbEndBoards;
    private DevComponents.DotNetBar.Controls.GroupPanel gbStair;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStairStud;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStair;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStairStep;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStairRime;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStairSetStep;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbProfilSheet;
    #endregion

    #region Фильтр отображения
    /// <summary>
    /// Stays null when the active child is a MultiView2D that isn't showing a partial view with
    /// props at PartialItem, and the constructor then disposes the form. Every code is stored and
    /// looked up with first argument 0.
    /// </summary>
    public BeaverDll.Common.DisplayFilter mFilter;
    #endregion

    #region .ctor

    public TimberConstOnOffDlg(Beaver.MDIParent parent)
      : base(parent)
    {
      // Необходимо для поддержки конструктора Windows Form
      InitializeComponent();

      // Set after InitializeComponent, which turns these base-form buttons on, so they end up
      // hidden.
      buttonFromStandardVisible = false;
      buttonStandardVisible = false;

      // Only a MultiView2D child can supply a per-view filter; any other active child, or none,
      // falls through to the project-wide filter.
      Beaver.MultiView2D multiView = parent.ActiveChild as Beaver.MultiView2D;
      if (multiView != null)
      {
        // The three tests run left to right, so mPartialProps is indexed only for a positive
        // PartialItem in a partial view. A MultiView2D that fails any test leaves mFilter null
        // rather than falling back to the project filter; for example, PartialItem 0 gives no
        // filter at all.
        if (multiView.PartialItem > 0 && multiView.mVisualAngles.viewTyp == BeaverDll.eViewTypes.eVT_PartialView && multiView.mPartialProps[multiView.PartialItem] != null)
          mFilter = multiView.mPartialProps[multiView.PartialItem].mComFilter;
      }
      else
        mFilter = parent.mProject.mFilter;

      // With no filter the form disposes itself and returns before any box is set, yet
      // construction still completes, so the caller receives an already disposed form.
      if (mFilter == null)
      {
        Dispose();
        return;
      }

      // InitializeComponent has already wired the handlers, so assigning true to a box raises its
      // CheckedChanged and the found code goes through AddFilter again, together with companion
      // codes in handlers that have no Find guard. Assigning false to a box that is still
      // unchecked raises nothing. Example: if 10121 is found, checkBoxStuds_CheckedChanged also
      // adds 10125, 10124, 10130, 10131 and 10133.
      checkAllOtherBeam.Checked = mFilter.Find(0, 10001);
      checkBatten.Checked = mFilter.Find(0, 10203);
      checkCollar.Checked = mFilter.Find(0, 10010);
      checkGroovePlank.Checked = mFilter.Find(0, 10112);
      checkHipVal.Checked = mFilter.Find(0, 10019);//HipValley
      checkSightHipVal.Checked = mFilter.Find(0, 10035);//sight_HipValley;
      checkLogcaBin.Checked = mFilter.Find(0, 10002);
      checkPlate.Checked = mFilter.Find(0, 10129);
      checkProjEdge.Checked = mFilter.Find(0, 10009);
      checkPurlin.Checked = mFilter.Find(0, 10008);//Purlin_Regular
      checkRafter.Checked = mFilter.Find(0, 10006);
      chbSightRafter.Checked = mFilter.Find(0, 10031);
      checkBoxWoodMarker.Checked = mFilter.Find(0, 70002);//WoodMarker
      checkBoxSteelGirder.Checked = mFilter.Find(0, 10201);//Träger
      checkBoxStrongTieCon.Checked = mFilter.Find(0, 70006);
      checkBoxSlideway.Checked = mFilter.Find(0, 60004);//Slideway
      cbTimberWork.Checked = mFilter.Find(0, 10004);//Timber_Work
      chbRoundArch.Checked = mFilter.Find(0, 10207);
      cbEavesBoard.Checked = mFilter.Find(0, 10021);
      cbBoardGroove.Checked = mFilter.Find(0, 10030);
      checkBoxTimConSys.Checked = mFilter.Find(0, 80699);
      checkBoxStuds.Checked = mFilter.Find(0, 10121);
      checkBoxSummerAndSill.Checked = mFilter.Find(0, 10122);//Обвязки
      checkBoxWallBatten.Checked = mFilter.Find(0, 10126);//Контробрешетка
      checkBoxWallBoard.Checked = mFilter.Find(0, 10127);//Наружняя доска
      chbVisibleCladding.Checked = mFilter.Find(0, 10204);//Видимая обрешетка
      chbSightRoofCladding.Checked = mFilter.Find(0, 10205);
      chbAllOther.Checked = mFilter.Find(0, 10198);//Other
      chbSubBatten.Checked = mFilter.Find(0, 10208);
      chbRafterDoubler.Checked = mFilter.Find(0, 10111);//RafterDoubler
      chbEndBoards.Checked = mFilter.Find(0, 10029);//конец доски
      // checkBoxStair is set from 10511 alone, though its handler adds and removes 10514 and 10515
      // as well.
      checkBoxStair.Checked = mFilter.Find(0, 10511);
      checkBoxStairStep.Checked = mFilter.Find(0, 10512);
      checkBoxStairSetStep.Checked = mFilter.Find(0, 10513);
      checkBoxStairRime.Checked = mFilter.Find(0, 10211);
      checkBoxStairStud.Checked = mFilter.Find(0, 10210);
      cbPlate.Checked = mFilter.Find(0, 10503);
      cbFreeCladding.Checked = mFilter.Find(0, 10209);
      chbJoistGirder.Checked = mFilter.Find(0, 10212);
      cbWoodPlate.Checked = mFilter.Find(0, 10506);
      chBCurvedSheet.Checked = mFilter.Find(0, 10505);
      cbStahlblech.Checked = mFilter.Find(0, 10202);
      cbWindrispe.Checked = mFilter.Find(0, 10206);
      cbProfilSheet.Checked = mFilter.Find(0, 10219);

      // Runs only after every member box has been set. A group whose boxes are all checked gets
      // its select-all box checked, and the cbAll_CheckedChanged this raises then finds no member
      // left to change.
      foreach (Control control in this.Controls)
      {
        if (control is DevComponents.DotNetBar.Controls.GroupPanel)
        {
          bool groupIsAllChecked = true;
          // Stops at the first unchecked CheckBoxX. Disabled boxes count here, although
          // cbAll_CheckedChanged skips them, and a panel with no CheckBoxX member would count as
          // all checked.
          foreach (Control checkBoxControl in control.Controls)
          {
            if (checkBoxControl is DevComponents.DotNetBar.Controls.CheckBoxX && (!(checkBoxControl as DevComponents.DotNetBar.Controls.CheckBoxX).Checked))
            {
              groupIsAllChecked = false;
              break;
            }
          }
          // Panels are matched by their Name strings, so a panel not listed here falls to default
          // and its select-all box is never set.
          switch(control.Name)
          {
            case "gbRoofComponents":
              cbAll_RoofComponents.Checked = groupIsAllChecked;
              break;
            case "gbRoofSkin":
              cbAll_RoofSkin.Checked = groupIsAllChecked;
              break;
            case "groubHRBTimbers":
              cbAll_HRBComponents.Checked = groupIsAllChecked;
              break;
            case "gbOther":
              cbAll_Other.Checked = groupIsAllChecked;
              break;
            case "gbSteel":
              cbAll_Steel.Checked = groupIsAllChecked;
              break;
            case "gbStair":
              cbAll_Stairs.Checked = groupIsAllChecked;
              break;
            default:
              break;
          }
        }
      }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Also reached from the constructor's no-filter path after InitializeComponent has built the
      // controls; base.Dispose then releases the form and its child controls.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimberConstOnOffDlg));
      this.gbOther = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chbJoistGirder = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbFreeCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbAllOther = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkAllOtherBeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxWoodMarker = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbTimberWork = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbRoundArch = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.gbSteel = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.cbWindrispe = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbStahlblech = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chBCurvedSheet = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxSteelGirder = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxSlideway = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxTimConSys = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxStrongTieCon = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.groubHRBTimbers = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.cbWoodPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxStuds = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkLogcaBin = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxWallBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxWallBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxSummerAndSill = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.gbRoofComponents = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chbRafterDoubler = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkCollar = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkHipVal = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkProjEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbBoardGroove = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkSightHipVal = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbSightRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkGroovePlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbSubBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbSightRoofCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbVisibleCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbEavesBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chooseNoneBtn = new DevComponents.DotNetBar.ButtonX();
      this.chooseAllBtn = new DevComponents.DotNetBar.ButtonX();
      this.cbAll_Stairs = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbAll_Steel = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbAll_Other = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbAll_HRBComponents = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbAll_RoofSkin = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbAll_RoofComponents = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.gbRoofSkin = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chbEndBoards = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.gbStair = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.checkBoxStairStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxStair = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxStairStep = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxStairRime = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxStairSetStep = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbProfilSheet = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.gbOther.SuspendLayout();
      this.gbSteel.SuspendLayout();
      this.groubHRBTimbers.SuspendLayout();
      this.gbRoofComponents.SuspendLayout();
      this.gbRoofSkin.SuspendLayout();
      this.gbStair.SuspendLayout();
      this.SuspendLayout();
      // gbOther
      this.gbOther.BackColor = System.Drawing.Color.Transparent;
      this.gbOther.CanvasColor = System.Drawing.SystemColors.Control;
      this.gbOther.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gbOther.Controls.Add(this.chbJoistGirder);
      this.gbOther.Controls.Add(this.cbFreeCladding);
      this.gbOther.Controls.Add(this.cbPlate);
      this.gbOther.Controls.Add(this.chbAllOther);
      this.gbOther.Controls.Add(this.checkAllOtherBeam);
      this.gbOther.Controls.Add(this.checkBoxWoodMarker);
      this.gbOther.Controls.Add(this.cbTimberWork);
      this.gbOther.Controls.Add(this.chbRoundArch);
      resources.ApplyResources(this.gbOther, "gbOther");
      this.gbOther.Name = "gbOther";
      this.gbOther.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gbOther.Style.BackColorGradientAngle = 90;
      this.gbOther.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gbOther.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbOther.Style.BorderBottomWidth = 1;
      this.gbOther.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gbOther.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbOther.Style.BorderLeftWidth = 1;
      this.gbOther.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbOther.Style.BorderRightWidth = 1;
      this.gbOther.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbOther.Style.BorderTopWidth = 1;
      this.gbOther.Style.CornerDiameter = 4;
      this.gbOther.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gbOther.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gbOther.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gbOther.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gbOther.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // chbJoistGirder
      this.chbJoistGirder.BackColor = System.Drawing.Color.Transparent;
      this.chbJoistGirder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbJoistGirder, "chbJoistGirder");
      this.chbJoistGirder.Name = "chbJoistGirder";
      this.chbJoistGirder.CheckedChanged += new System.EventHandler(this.chbJoistGirder_CheckedChanged);
      // cbFreeCladding
      this.cbFreeCladding.BackColor = System.Drawing.Color.Transparent;
      this.cbFreeCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbFreeCladding, "cbFreeCladding");
      this.cbFreeCladding.Name = "cbFreeCladding";
      this.cbFreeCladding.CheckedChanged += new System.EventHandler(this.cbFreeCladding_CheckedChanged);
      // cbPlate
      this.cbPlate.BackColor = System.Drawing.Color.Transparent;
      this.cbPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbPlate, "cbPlate");
      this.cbPlate.Name = "cbPlate";
      this.cbPlate.CheckedChanged += new System.EventHandler(this.cbPlate_CheckedChanged);
      // chbAllOther
      this.chbAllOther.BackColor = System.Drawing.Color.Transparent;
      this.chbAllOther.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbAllOther, "chbAllOther");
      this.chbAllOther.Name = "chbAllOther";
      this.chbAllOther.CheckedChanged += new System.EventHandler(this.chbAllOther_CheckedChanged);
      // checkAllOtherBeam
      this.checkAllOtherBeam.BackColor = System.Drawing.Color.Transparent;
      this.checkAllOtherBeam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkAllOtherBeam, "checkAllOtherBeam");
      this.checkAllOtherBeam.Name = "checkAllOtherBeam";
      this.checkAllOtherBeam.CheckedChanged += new System.EventHandler(this.checkAllOtherBeam_CheckedChanged);
      // checkBoxWoodMarker
      this.checkBoxWoodMarker.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxWoodMarker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxWoodMarker, "checkBoxWoodMarker");
      this.checkBoxWoodMarker.Name = "checkBoxWoodMarker";
      this.checkBoxWoodMarker.CheckedChanged += new System.EventHandler(this.checkBoxWoodMarker_CheckedChanged);
      // cbTimberWork
      this.cbTimberWork.BackColor = System.Drawing.Color.Transparent;
      this.cbTimberWork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbTimberWork, "cbTimberWork");
      this.cbTimberWork.Name = "cbTimberWork";
      this.cbTimberWork.CheckedChanged += new System.EventHandler(this.cbTimberWork_CheckedChanged);
      // chbRoundArch
      this.chbRoundArch.BackColor = System.Drawing.Color.Transparent;
      this.chbRoundArch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbRoundArch, "chbRoundArch");
      this.chbRoundArch.Name = "chbRoundArch";
      this.chbRoundArch.CheckedChanged += new System.EventHandler(this.chbRoundArch_CheckedChanged);
      // gbSteel
      this.gbSteel.BackColor = System.Drawing.Color.Transparent;
      this.gbSteel.CanvasColor = System.Drawing.SystemColors.Control;
      this.gbSteel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gbSteel.Controls.Add(this.cbProfilSheet);
      this.gbSteel.Controls.Add(this.cbWindrispe);
      this.gbSteel.Controls.Add(this.cbStahlblech);
      this.gbSteel.Controls.Add(this.chBCurvedSheet);
      this.gbSteel.Controls.Add(this.checkBoxSteelGirder);
      this.gbSteel.Controls.Add(this.checkBoxSlideway);
      this.gbSteel.Controls.Add(this.checkBoxTimConSys);
      this.gbSteel.Controls.Add(this.checkBoxStrongTieCon);
      resources.ApplyResources(this.gbSteel, "gbSteel");
      this.gbSteel.Name = "gbSteel";
      this.gbSteel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gbSteel.Style.BackColorGradientAngle = 90;
      this.gbSteel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gbSteel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbSteel.Style.BorderBottomWidth = 1;
      this.gbSteel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gbSteel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbSteel.Style.BorderLeftWidth = 1;
      this.gbSteel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbSteel.Style.BorderRightWidth = 1;
      this.gbSteel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbSteel.Style.BorderTopWidth = 1;
      this.gbSteel.Style.CornerDiameter = 4;
      this.gbSteel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gbSteel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gbSteel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gbSteel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gbSteel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // cbWindrispe
      this.cbWindrispe.BackColor = System.Drawing.Color.Transparent;
      this.cbWindrispe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbWindrispe, "cbWindrispe");
      this.cbWindrispe.Name = "cbWindrispe";
      this.cbWindrispe.CheckedChanged += new System.EventHandler(this.cbWindrispe_CheckedChanged);
      // cbStahlblech
      this.cbStahlblech.BackColor = System.Drawing.Color.Transparent;
      this.cbStahlblech.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbStahlblech, "cbStahlblech");
      this.cbStahlblech.Name = "cbStahlblech";
      this.cbStahlblech.CheckedChanged += new System.EventHandler(this.cbStahlblech_CheckedChanged);
      // chBCurvedSheet
      this.chBCurvedSheet.BackColor = System.Drawing.Color.Transparent;
      this.chBCurvedSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chBCurvedSheet, "chBCurvedSheet");
      this.chBCurvedSheet.Name = "chBCurvedSheet";
      this.chBCurvedSheet.CheckedChanged += new System.EventHandler(this.chBCurvedSheet_CheckedChanged);
      // checkBoxSteelGirder
      this.checkBoxSteelGirder.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxSteelGirder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxSteelGirder, "checkBoxSteelGirder");
      this.checkBoxSteelGirder.Name = "checkBoxSteelGirder";
      this.checkBoxSteelGirder.CheckedChanged += new System.EventHandler(this.checkBoxSteelGirder_CheckedChanged);
      // checkBoxSlideway
      this.checkBoxSlideway.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxSlideway.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxSlideway, "checkBoxSlideway");
      this.checkBoxSlideway.Name = "checkBoxSlideway";
      this.checkBoxSlideway.CheckedChanged += new System.EventHandler(this.checkBoxSlideway_CheckedChanged);
      // checkBoxTimConSys
      this.checkBoxTimConSys.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxTimConSys.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxTimConSys, "checkBoxTimConSys");
      this.checkBoxTimConSys.Name = "checkBoxTimConSys";
      this.checkBoxTimConSys.CheckedChanged += new System.EventHandler(this.checkBoxTimConSys_CheckedChanged);
      // checkBoxStrongTieCon
      this.checkBoxStrongTieCon.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStrongTieCon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStrongTieCon, "checkBoxStrongTieCon");
      this.checkBoxStrongTieCon.Name = "checkBoxStrongTieCon";
      this.checkBoxStrongTieCon.CheckedChanged += new System.EventHandler(this.checkBoxStrongTieCon_CheckedChanged);
      // groubHRBTimbers
      this.groubHRBTimbers.BackColor = System.Drawing.Color.Transparent;
      this.groubHRBTimbers.CanvasColor = System.Drawing.SystemColors.Control;
      this.groubHRBTimbers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.groubHRBTimbers.Controls.Add(this.cbWoodPlate);
      this.groubHRBTimbers.Controls.Add(this.checkPlate);
      this.groubHRBTimbers.Controls.Add(this.checkBoxStuds);
      this.groubHRBTimbers.Controls.Add(this.checkLogcaBin);
      this.groubHRBTimbers.Controls.Add(this.checkBoxWallBoard);
      this.groubHRBTimbers.Controls.Add(this.checkBoxWallBatten);
      this.groubHRBTimbers.Controls.Add(this.checkBoxSummerAndSill);
      resources.ApplyResources(this.groubHRBTimbers, "groubHRBTimbers");
      this.groubHRBTimbers.Name = "groubHRBTimbers";
      this.groubHRBTimbers.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groubHRBTimbers.Style.BackColorGradientAngle = 90;
      this.groubHRBTimbers.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groubHRBTimbers.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groubHRBTimbers.Style.BorderBottomWidth = 1;
      this.groubHRBTimbers.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groubHRBTimbers.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groubHRBTimbers.Style.BorderLeftWidth = 1;
      this.groubHRBTimbers.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groubHRBTimbers.Style.BorderRightWidth = 1;
      this.groubHRBTimbers.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groubHRBTimbers.Style.BorderTopWidth = 1;
      this.groubHRBTimbers.Style.CornerDiameter = 4;
      this.groubHRBTimbers.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groubHRBTimbers.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groubHRBTimbers.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groubHRBTimbers.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groubHRBTimbers.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // cbWoodPlate
      this.cbWoodPlate.BackColor = System.Drawing.Color.Transparent;
      this.cbWoodPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbWoodPlate, "cbWoodPlate");
      this.cbWoodPlate.Name = "cbWoodPlate";
      this.cbWoodPlate.CheckedChanged += new System.EventHandler(this.cbWoodPlate_CheckedChanged);
      // checkPlate
      this.checkPlate.BackColor = System.Drawing.Color.Transparent;
      this.checkPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkPlate, "checkPlate");
      this.checkPlate.Name = "checkPlate";
      this.checkPlate.CheckedChanged += new System.EventHandler(this.checkPlate_CheckedChanged);
      // checkBoxStuds
      this.checkBoxStuds.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStuds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStuds, "checkBoxStuds");
      this.checkBoxStuds.Name = "checkBoxStuds";
      this.checkBoxStuds.CheckedChanged += new System.EventHandler(this.checkBoxStuds_CheckedChanged);
      // checkLogcaBin
      this.checkLogcaBin.BackColor = System.Drawing.Color.Transparent;
      this.checkLogcaBin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkLogcaBin, "checkLogcaBin");
      this.checkLogcaBin.Name = "checkLogcaBin";
      this.checkLogcaBin.CheckedChanged += new System.EventHandler(this.checkLogcaBin_CheckedChanged);
      // checkBoxWallBoard
      this.checkBoxWallBoard.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxWallBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxWallBoard, "checkBoxWallBoard");
      this.checkBoxWallBoard.Name = "checkBoxWallBoard";
      this.checkBoxWallBoard.CheckedChanged += new System.EventHandler(this.checkBoxWallBoard_CheckedChanged);
      // checkBoxWallBatten
      this.checkBoxWallBatten.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxWallBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxWallBatten, "checkBoxWallBatten");
      this.checkBoxWallBatten.Name = "checkBoxWallBatten";
      this.checkBoxWallBatten.CheckedChanged += new System.EventHandler(this.checkBoxWallBatten_CheckedChanged);
      // checkBoxSummerAndSill
      this.checkBoxSummerAndSill.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxSummerAndSill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxSummerAndSill, "checkBoxSummerAndSill");
      this.checkBoxSummerAndSill.Name = "checkBoxSummerAndSill";
      this.checkBoxSummerAndSill.CheckedChanged += new System.EventHandler(this.checkBoxSummerAndSill_CheckedChanged);
      // gbRoofComponents
      this.gbRoofComponents.BackColor = System.Drawing.Color.Transparent;
      this.gbRoofComponents.CanvasColor = System.Drawing.SystemColors.Control;
      this.gbRoofComponents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gbRoofComponents.Controls.Add(this.chbRafterDoubler);
      this.gbRoofComponents.Controls.Add(this.checkRafter);
      this.gbRoofComponents.Controls.Add(this.checkPurlin);
      this.gbRoofComponents.Controls.Add(this.checkCollar);
      this.gbRoofComponents.Controls.Add(this.checkHipVal);
      this.gbRoofComponents.Controls.Add(this.checkProjEdge);
      this.gbRoofComponents.Controls.Add(this.cbBoardGroove);
      this.gbRoofComponents.Controls.Add(this.checkSightHipVal);
      this.gbRoofComponents.Controls.Add(this.chbSightRafter);
      this.gbRoofComponents.Controls.Add(this.checkGroovePlank);
      resources.ApplyResources(this.gbRoofComponents, "gbRoofComponents");
      this.gbRoofComponents.Name = "gbRoofComponents";
      this.gbRoofComponents.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gbRoofComponents.Style.BackColorGradientAngle = 90;
      this.gbRoofComponents.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gbRoofComponents.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofComponents.Style.BorderBottomWidth = 1;
      this.gbRoofComponents.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gbRoofComponents.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofComponents.Style.BorderLeftWidth = 1;
      this.gbRoofComponents.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofComponents.Style.BorderRightWidth = 1;
      this.gbRoofComponents.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofComponents.Style.BorderTopWidth = 1;
      this.gbRoofComponents.Style.CornerDiameter = 4;
      this.gbRoofComponents.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gbRoofComponents.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gbRoofComponents.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gbRoofComponents.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gbRoofComponents.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // chbRafterDoubler
      this.chbRafterDoubler.BackColor = System.Drawing.Color.Transparent;
      this.chbRafterDoubler.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbRafterDoubler, "chbRafterDoubler");
      this.chbRafterDoubler.Name = "chbRafterDoubler";
      this.chbRafterDoubler.CheckedChanged += new System.EventHandler(this.chbRafterDoubler_CheckedChanged);
      // checkRafter
      this.checkRafter.BackColor = System.Drawing.Color.Transparent;
      this.checkRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkRafter, "checkRafter");
      this.checkRafter.Name = "checkRafter";
      this.checkRafter.CheckedChanged += new System.EventHandler(this.checkRafter_CheckedChanged);
      // checkPurlin
      this.checkPurlin.BackColor = System.Drawing.Color.Transparent;
      this.checkPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkPurlin, "checkPurlin");
      this.checkPurlin.Name = "checkPurlin";
      this.checkPurlin.CheckedChanged += new System.EventHandler(this.checkPurlin_CheckedChanged);
      // checkCollar
      this.checkCollar.BackColor = System.Drawing.Color.Transparent;
      this.checkCollar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkCollar, "checkCollar");
      this.checkCollar.Name = "checkCollar";
      this.checkCollar.CheckedChanged += new System.EventHandler(this.checkCollar_CheckedChanged);
      // checkHipVal
      this.checkHipVal.BackColor = System.Drawing.Color.Transparent;
      this.checkHipVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkHipVal, "checkHipVal");
      this.checkHipVal.Name = "checkHipVal";
      this.checkHipVal.CheckedChanged += new System.EventHandler(this.checkHipVal_CheckedChanged);
      // checkProjEdge
      this.checkProjEdge.BackColor = System.Drawing.Color.Transparent;
      this.checkProjEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkProjEdge, "checkProjEdge");
      this.checkProjEdge.Name = "checkProjEdge";
      this.checkProjEdge.CheckedChanged += new System.EventHandler(this.checkProjEdge_CheckedChanged);
      // cbBoardGroove
      this.cbBoardGroove.BackColor = System.Drawing.Color.Transparent;
      this.cbBoardGroove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbBoardGroove, "cbBoardGroove");
      this.cbBoardGroove.Name = "cbBoardGroove";
      this.cbBoardGroove.CheckedChanged += new System.EventHandler(this.cbBoardGroove_CheckedChanged);
      // checkSightHipVal
      this.checkSightHipVal.BackColor = System.Drawing.Color.Transparent;
      this.checkSightHipVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkSightHipVal, "checkSightHipVal");
      this.checkSightHipVal.Name = "checkSightHipVal";
      this.checkSightHipVal.CheckedChanged += new System.EventHandler(this.checkSightHipVal_CheckedChanged);
      // chbSightRafter
      this.chbSightRafter.BackColor = System.Drawing.Color.Transparent;
      this.chbSightRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbSightRafter, "chbSightRafter");
      this.chbSightRafter.Name = "chbSightRafter";
      this.chbSightRafter.CheckedChanged += new System.EventHandler(this.chbSightRafter_CheckedChanged);
      // checkGroovePlank
      this.checkGroovePlank.BackColor = System.Drawing.Color.Transparent;
      this.checkGroovePlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkGroovePlank, "checkGroovePlank");
      this.checkGroovePlank.Name = "checkGroovePlank";
      this.checkGroovePlank.CheckedChanged += new System.EventHandler(this.checkGroovePlank_CheckedChanged);
      // chbSubBatten
      this.chbSubBatten.BackColor = System.Drawing.Color.Transparent;
      this.chbSubBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbSubBatten, "chbSubBatten");
      this.chbSubBatten.Name = "chbSubBatten";
      this.chbSubBatten.CheckedChanged += new System.EventHandler(this.chbSubBatten_CheckedChanged);
      // chbSightRoofCladding
      this.chbSightRoofCladding.BackColor = System.Drawing.Color.Transparent;
      this.chbSightRoofCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbSightRoofCladding, "chbSightRoofCladding");
      this.chbSightRoofCladding.Name = "chbSightRoofCladding";
      this.chbSightRoofCladding.CheckedChanged += new System.EventHandler(this.chbSightRoofCladding_CheckedChanged);
      // chbVisibleCladding
      this.chbVisibleCladding.BackColor = System.Drawing.Color.Transparent;
      this.chbVisibleCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbVisibleCladding, "chbVisibleCladding");
      this.chbVisibleCladding.Name = "chbVisibleCladding";
      this.chbVisibleCladding.CheckedChanged += new System.EventHandler(this.chbVisibleCladding_CheckedChanged);
      // cbEavesBoard
      this.cbEavesBoard.BackColor = System.Drawing.Color.Transparent;
      this.cbEavesBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbEavesBoard, "cbEavesBoard");
      this.cbEavesBoard.Name = "cbEavesBoard";
      this.cbEavesBoard.CheckedChanged += new System.EventHandler(this.cbEavesBoard_CheckedChanged);
      // checkBatten
      this.checkBatten.BackColor = System.Drawing.Color.Transparent;
      this.checkBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBatten, "checkBatten");
      this.checkBatten.Name = "checkBatten";
      this.checkBatten.CheckedChanged += new System.EventHandler(this.checkBatten_CheckedChanged);
      // chooseNoneBtn
      this.chooseNoneBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.chooseNoneBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.chooseNoneBtn, "chooseNoneBtn");
      this.chooseNoneBtn.Name = "chooseNoneBtn";
      this.chooseNoneBtn.TabStop = false;
      this.chooseNoneBtn.Click += new System.EventHandler(this.Click_chooseNoneBtn);
      // chooseAllBtn
      this.chooseAllBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.chooseAllBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.chooseAllBtn, "chooseAllBtn");
      this.chooseAllBtn.Name = "chooseAllBtn";
      this.chooseAllBtn.TabStop = false;
      this.chooseAllBtn.Click += new System.EventHandler(this.Click_chooseAllBtn);
      // cbAll_Stairs
      this.cbAll_Stairs.BackColor = System.Drawing.Color.Transparent;
      this.cbAll_Stairs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbAll_Stairs, "cbAll_Stairs");
      this.cbAll_Stairs.Name = "cbAll_Stairs";
      this.cbAll_Stairs.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
      // cbAll_Steel
      this.cbAll_Steel.BackColor = System.Drawing.Color.Transparent;
      this.cbAll_Steel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbAll_Steel, "cbAll_Steel");
      this.cbAll_Steel.Name = "cbAll_Steel";
      this.cbAll_Steel.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
      // cbAll_Other
      this.cbAll_Other.BackColor = System.Drawing.Color.Transparent;
      this.cbAll_Other.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbAll_Other, "cbAll_Other");
      this.cbAll_Other.Name = "cbAll_Other";
      this.cbAll_Other.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
      // cbAll_HRBComponents
      this.cbAll_HRBComponents.BackColor = System.Drawing.Color.Transparent;
      this.cbAll_HRBComponents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbAll_HRBComponents, "cbAll_HRBComponents");
      this.cbAll_HRBComponents.Name = "cbAll_HRBComponents";
      this.cbAll_HRBComponents.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
      // cbAll_RoofSkin
      this.cbAll_RoofSkin.BackColor = System.Drawing.Color.Transparent;
      this.cbAll_RoofSkin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbAll_RoofSkin, "cbAll_RoofSkin");
      this.cbAll_RoofSkin.Name = "cbAll_RoofSkin";
      this.cbAll_RoofSkin.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
      // cbAll_RoofComponents
      this.cbAll_RoofComponents.BackColor = System.Drawing.Color.Transparent;
      this.cbAll_RoofComponents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbAll_RoofComponents, "cbAll_RoofComponents");
      this.cbAll_RoofComponents.Name = "cbAll_RoofComponents";
      this.cbAll_RoofComponents.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
      // gbRoofSkin
      this.gbRoofSkin.BackColor = System.Drawing.Color.Transparent;
      this.gbRoofSkin.CanvasColor = System.Drawing.SystemColors.Control;
      this.gbRoofSkin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gbRoofSkin.Controls.Add(this.checkBatten);
      this.gbRoofSkin.Controls.Add(this.chbSubBatten);
      this.gbRoofSkin.Controls.Add(this.chbVisibleCladding);
      this.gbRoofSkin.Controls.Add(this.chbSightRoofCladding);
      this.gbRoofSkin.Controls.Add(this.chbEndBoards);
      this.gbRoofSkin.Controls.Add(this.cbEavesBoard);
      resources.ApplyResources(this.gbRoofSkin, "gbRoofSkin");
      this.gbRoofSkin.Name = "gbRoofSkin";
      this.gbRoofSkin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gbRoofSkin.Style.BackColorGradientAngle = 90;
      this.gbRoofSkin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gbRoofSkin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofSkin.Style.BorderBottomWidth = 1;
      this.gbRoofSkin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gbRoofSkin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofSkin.Style.BorderLeftWidth = 1;
      this.gbRoofSkin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofSkin.Style.BorderRightWidth = 1;
      this.gbRoofSkin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbRoofSkin.Style.BorderTopWidth = 1;
      this.gbRoofSkin.Style.CornerDiameter = 4;
      this.gbRoofSkin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gbRoofSkin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gbRoofSkin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gbRoofSkin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gbRoofSkin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // chbEndBoards
      this.chbEndBoards.BackColor = System.Drawing.Color.Transparent;
      this.chbEndBoards.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbEndBoards, "chbEndBoards");
      this.chbEndBoards.Name = "chbEndBoards";
      this.chbEndBoards.CheckedChanged += new System.EventHandler(this.chbEndBoards_CheckedChanged);
      // gbStair
      this.gbStair.BackColor = System.Drawing.Color.Transparent;
      this.gbStair.CanvasColor = System.Drawing.SystemColors.Control;
      this.gbStair.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gbStair.Controls.Add(this.checkBoxStairStud);
      this.gbStair.Controls.Add(this.checkBoxStair);
      this.gbStair.Controls.Add(this.checkBoxStairStep);
      this.gbStair.Controls.Add(this.checkBoxStairRime);
      this.gbStair.Controls.Add(this.checkBoxStairSetStep);
      resources.ApplyResources(this.gbStair, "gbStair");
      this.gbStair.Name = "gbStair";
      this.gbStair.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gbStair.Style.BackColorGradientAngle = 90;
      this.gbStair.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gbStair.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbStair.Style.BorderBottomWidth = 1;
      this.gbStair.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gbStair.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbStair.Style.BorderLeftWidth = 1;
      this.gbStair.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbStair.Style.BorderRightWidth = 1;
      this.gbStair.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gbStair.Style.BorderTopWidth = 1;
      this.gbStair.Style.CornerDiameter = 4;
      this.gbStair.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gbStair.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gbStair.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gbStair.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gbStair.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // checkBoxStairStud
      this.checkBoxStairStud.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStairStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStairStud, "checkBoxStairStud");
      this.checkBoxStairStud.Name = "checkBoxStairStud";
      this.checkBoxStairStud.CheckedChanged += new System.EventHandler(this.checkBoxStairStud_CheckedChanged);
      // checkBoxStair
      this.checkBoxStair.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStair.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStair, "checkBoxStair");
      this.checkBoxStair.Name = "checkBoxStair";
      this.checkBoxStair.CheckedChanged += new System.EventHandler(this.checkBoxStair_CheckedChanged);
      // checkBoxStairStep
      this.checkBoxStairStep.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStairStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStairStep, "checkBoxStairStep");
      this.checkBoxStairStep.Name = "checkBoxStairStep";
      this.checkBoxStairStep.CheckedChanged += new System.EventHandler(this.checkBoxStairStep_CheckedChanged);
      // checkBoxStairRime
      this.checkBoxStairRime.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStairRime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStairRime, "checkBoxStairRime");
      this.checkBoxStairRime.Name = "checkBoxStairRime";
      this.checkBoxStairRime.CheckedChanged += new System.EventHandler(this.checkBoxStairRime_CheckedChanged);
      // checkBoxStairSetStep
      this.checkBoxStairSetStep.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxStairSetStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxStairSetStep, "checkBoxStairSetStep");
      this.checkBoxStairSetStep.Name = "checkBoxStairSetStep";
      this.checkBoxStairSetStep.CheckedChanged += new System.EventHandler(this.checkBoxStairSetStep_CheckedChanged);
      // cbProfilSheet
      this.cbProfilSheet.BackColor = System.Drawing.Color.Transparent;
      this.cbProfilSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbProfilSheet, "cbProfilSheet");
      this.cbProfilSheet.Name = "cbProfilSheet";
      this.cbProfilSheet.CheckedChanged += new System.EventHandler(this.cbProfilSheet_CheckedChanged);
      // TimberConstOnOffDlg
      buttonCancelVisible = true;
      buttonFromStandardVisible = true;
      buttonStandardVisible = true;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.cbAll_Stairs);
      this.Controls.Add(this.gbStair);
      this.Controls.Add(this.cbAll_RoofSkin);
      this.Controls.Add(this.gbRoofSkin);
      this.Controls.Add(this.cbAll_Steel);
      this.Controls.Add(this.cbAll_Other);
      this.Controls.Add(this.cbAll_HRBComponents);
      this.Controls.Add(this.gbSteel);
      this.Controls.Add(this.cbAll_RoofComponents);
      this.Controls.Add(this.gbOther);
      this.Controls.Add(this.groubHRBTimbers);
      this.Controls.Add(this.gbRoofComponents);
      this.Controls.Add(this.chooseNoneBtn);
      this.Controls.Add(this.chooseAllBtn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TimberConstOnOffDlg";
      this.ShowInTaskbar = false;
      this.Controls.SetChildIndex(this.chooseAllBtn, 0);
      this.Controls.SetChildIndex(this.chooseNoneBtn, 0);
      this.Controls.SetChildIndex(this.gbRoofComponents, 0);
      this.Controls.SetChildIndex(this.groubHRBTimbers, 0);
      this.Controls.SetChildIndex(this.gbOther, 0);
      this.Controls.SetChildIndex(this.cbAll_RoofComponents, 0);
      this.Controls.SetChildIndex(this.gbSteel, 0);
      this.Controls.SetChildIndex(this.cbAll_HRBComponents, 0);
      this.Controls.SetChildIndex(this.cbAll_Other, 0);
      this.Controls.SetChildIndex(this.cbAll_Steel, 0);
      this.Controls.SetChildIndex(this.gbRoofSkin, 0);
      this.Controls.SetChildIndex(this.cbAll_RoofSkin, 0);
      this.Controls.SetChildIndex(this.gbStair, 0);
      this.Controls.SetChildIndex(this.cbAll_Stairs, 0);
      this.gbOther.ResumeLayout(false);
      this.gbSteel.ResumeLayout(false);
      this.groubHRBTimbers.ResumeLayout(false);
      this.gbRoofComponents.ResumeLayout(false);
      this.gbRoofSkin.ResumeLayout(false);
      this.gbStair.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
    
    //кнопка "выбрать всë"
    private void Click_chooseAllBtn(object sender, EventArgs e)
    {
      // Each assignment fires cbAll_CheckedChanged only if that box was unchecked. The direct call
      // after it also checks the members of a group whose select-all box was already checked.
      cbAll_HRBComponents.Checked = true;
      // cbAll_CheckedChanged reads only the sender's Name and Checked, so the direct call runs the
      // same group loop as the event. When the box was unchecked the loop runs twice, and the
      // second run assigns nothing, because it only sets members whose state differs.
      cbAll_CheckedChanged(cbAll_HRBComponents, EventArgs.Empty);
      cbAll_Other.Checked = true;
      cbAll_CheckedChanged(cbAll_Other, EventArgs.Empty);
      cbAll_RoofComponents.Checked = true;
      cbAll_CheckedChanged(cbAll_RoofComponents, EventArgs.Empty);
      cbAll_RoofSkin.Checked = true;
      cbAll_CheckedChanged(cbAll_RoofSkin, EventArgs.Empty);
      cbAll_Stairs.Checked = true;
      cbAll_CheckedChanged(cbAll_Stairs, EventArgs.Empty);
      cbAll_Steel.Checked = true;
      cbAll_CheckedChanged(cbAll_Steel, EventArgs.Empty);
    }

    //кнопка "очистить"
    private void Click_chooseNoneBtn(object sender, EventArgs e)
    {
      //если не выставить флаг как надо, то при .Checked = false не сработает событие при смене значения(чтоб все чекбоксы в выбранном блоке сбросить)
      if (!cbAll_HRBComponents.Checked)
        cbAll_HRBComponents.Checked = true;
      // Example: with cbAll_HRBComponents unchecked and only checkPlate checked, the forced true
      // checks the six other enabled members and adds their codes. The false then unchecks all
      // seven and removes every code in the group, so clearing always passes through an
      // all-checked state.
      cbAll_HRBComponents.Checked = false;

      if (!cbAll_Other.Checked)
        cbAll_Other.Checked = true;
      cbAll_Other.Checked = false;

      if (!cbAll_RoofComponents.Checked)
        cbAll_RoofComponents.Checked = true;
      cbAll_RoofComponents.Checked = false;

      if (!cbAll_RoofSkin.Checked)
        cbAll_RoofSkin.Checked = true;
      cbAll_RoofSkin.Checked = false;

      if (!cbAll_Stairs.Checked)
        cbAll_Stairs.Checked = true;
      cbAll_Stairs.Checked = false;

      if (!cbAll_Steel.Checked)
        cbAll_Steel.Checked = true;
      cbAll_Steel.Checked = false;
    }

    /// <summary>
    /// Checking adds 10121 and five further codes, and unchecking removes the same six, so the box
    /// acts on all six as one set while the constructor reads only 10121.
    /// </summary>
    private void checkBoxStuds_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStuds.Checked)
      {
        mFilter.AddFilter(0, 10121);
        mFilter.AddFilter(0, 10125);
        mFilter.AddFilter(0, 10124);
        mFilter.AddFilter(0, 10130);
        mFilter.AddFilter(0, 10131);
        mFilter.AddFilter(0, 10133);
      }
      else
      {
        mFilter.Remove(0, 10121);
        mFilter.Remove(0, 10125);
        mFilter.Remove(0, 10124);
        mFilter.Remove(0, 10130);
        mFilter.Remove(0, 10131);
        mFilter.Remove(0, 10133);
      }
    }
    
    /// <summary>
    /// 10122 is the code the constructor reads; 10123 follows it in both directions.
    /// </summary>
    private void checkBoxSummerAndSill_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxSummerAndSill.Checked)
      {
        mFilter.AddFilter(0, 10122);
        mFilter.AddFilter(0, 10123);
      }
      else
      {
        mFilter.Remove(0, 10122);
        mFilter.Remove(0, 10123);
      }
    }
    
    private void checkBoxWallBatten_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxWallBatten.Checked)
        mFilter.AddFilter(0, 10126);
      else
        mFilter.Remove(0, 10126);
    }
    
    private void checkBoxWallBoard_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxWallBoard.Checked)
        mFilter.AddFilter(0, 10127);
      else 
        mFilter.Remove(0, 10127);
    }
    
    /// <summary>
    /// 10002 is the code the constructor reads; 10003 follows it in both directions.
    /// </summary>
    private void checkLogcaBin_CheckedChanged(object sender, EventArgs e)
    {
      if (checkLogcaBin.Checked)
      {
        mFilter.AddFilter(0, 10002);
        mFilter.AddFilter(0, 10003);
      }
      else 
      {
        mFilter.Remove(0, 10002);
        mFilter.Remove(0, 10003);
      }
    }
    
    private void checkPlate_CheckedChanged(object sender, EventArgs e)
    {
      if (checkPlate.Checked)
        mFilter.AddFilter(0, 10129);
      else
        mFilter.Remove(0, 10129);
    }
    
    /// <summary>
    /// The Find guard skips AddFilter when 10021 is already present, as it is when the constructor
    /// checks this box from a found code.
    /// </summary>
    private void cbEavesBoard_CheckedChanged(object sender, EventArgs e)
    {
      if (cbEavesBoard.Checked)
      {
        if (!mFilter.Find(0, 10021))
          mFilter.AddFilter(0, 10021);
      }
      else
        mFilter.Remove(0, 10021);
    }
    
    private void cbBoardGroove_CheckedChanged(object sender, EventArgs e)
    {
      if (cbBoardGroove.Checked)
      {
        if(!mFilter.Find(0, 10030))
          mFilter.AddFilter(0, 10030);
      }
      else
        mFilter.Remove(0, 10030);
    }
    
    /// <summary>
    /// The guard tests only 10006. If 10006 is present but 10022 is missing, checking adds none of
    /// the six codes, so a missing companion comes back only after the box is unchecked and checked
    /// again.
    /// </summary>
    private void checkRafter_CheckedChanged(object sender, EventArgs e)
    {
      if (checkRafter.Checked)
      {
        if (!mFilter.Find(0, 10006))
        {
          mFilter.AddFilter(0, 10006);
          mFilter.AddFilter(0, 10022);
          mFilter.AddFilter(0, 10023);
          mFilter.AddFilter(0, 10026);
          mFilter.AddFilter(0, 10027);
          mFilter.AddFilter(0, 10007);
        }
      }
      else
      {
        mFilter.Remove(0, 10006);
        mFilter.Remove(0, 10022);
        mFilter.Remove(0, 10023);
        mFilter.Remove(0, 10026);
        mFilter.Remove(0, 10027);
        mFilter.Remove(0, 10007);
      }
    }
    
    /// <summary>
    /// Same pattern as checkRafter: 10031 gates three companions, so when the constructor finds
    /// 10031 its assignment adds nothing.
    /// </summary>
    private void chbSightRafter_CheckedChanged(object sender, EventArgs e)
    {
      if (chbSightRafter.Checked)
      {
        if (!mFilter.Find(0, 10031))
        {
          mFilter.AddFilter(0, 10031);
          mFilter.AddFilter(0, 10033);
          mFilter.AddFilter(0, 10034);
          mFilter.AddFilter(0, 10032);
        }
      }
      else
      {
        mFilter.Remove(0, 10031);
        mFilter.Remove(0, 10033);
        mFilter.Remove(0, 10034);
        mFilter.Remove(0, 10032);
      }
    }
    
    /// <summary>
    /// 10035 gates 10036 on the way in; both are removed on the way out.
    /// </summary>
    private void checkSightHipVal_CheckedChanged(object sender, EventArgs e)
    {
      if (checkSightHipVal.Checked)
      {
        if (!mFilter.Find(0, 10035))
        {
          mFilter.AddFilter(0, 10035);
          mFilter.AddFilter(0, 10036);
        }
      }
      else 
      {
        mFilter.Remove(0, 10035);
        mFilter.Remove(0, 10036);
      }
    }
    
    /// <summary>
    /// 10019 gates 10020 on the way in; both are removed on the way out.
    /// </summary>
    private void checkHipVal_CheckedChanged(object sender, EventArgs e)
    {
      if (checkHipVal.Checked)
      {
        if (!mFilter.Find(0, 10019))
        {
          mFilter.AddFilter(0, 10019);
          mFilter.AddFilter(0, 10020);
        }
      }
      else
      {
        mFilter.Remove(0, 10019);
        mFilter.Remove(0, 10020);
      }
    }
    
    private void checkGroovePlank_CheckedChanged(object sender, EventArgs e)
    {
      if (checkGroovePlank.Checked)
      {
        if (!mFilter.Find(0, 10112))
          mFilter.AddFilter(0, 10112);
      }
      else
        mFilter.Remove(0, 10112);
    }
    
    private void checkProjEdge_CheckedChanged(object sender, EventArgs e)
    {
      if (checkProjEdge.Checked)
      {
        if (!mFilter.Find(0, 10009))
          mFilter.AddFilter(0, 10009);
      }
      else
        mFilter.Remove(0, 10009);
    }
    
    private void checkBatten_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBatten.Checked)
      {
        if (!mFilter.Find(0, 10203))
          mFilter.AddFilter(0, 10203);
      }
      else
      {
        mFilter.Remove(0, 10203);
      }
    }
    
    private void checkPurlin_CheckedChanged(object sender, EventArgs e)
    {
      if (checkPurlin.Checked)
      {
        if (!mFilter.Find(0, 10008))
          mFilter.AddFilter(0, 10008);
      }
      else
      {
        mFilter.Remove(0, 10008);
      }
    }
    
    /// <summary>
    /// 10010 gates 10024 and 10025; unchecking removes all three regardless of which were present.
    /// </summary>
    private void checkCollar_CheckedChanged(object sender, EventArgs e)
    {
      if (checkCollar.Checked)
      {
        if (!mFilter.Find(0, 10010))
        {
          mFilter.AddFilter(0, 10010);
          mFilter.AddFilter(0, 10024);
          mFilter.AddFilter(0, 10025);
        }
      }
      else
      {
        mFilter.Remove(0, 10010);
        mFilter.Remove(0, 10024);
        mFilter.Remove(0, 10025);
      }
    }
    
    private void chbVisibleCladding_CheckedChanged(object sender, EventArgs e)
    {
      if (chbVisibleCladding.Checked)
      {
        if (!mFilter.Find(0, 10204))
          mFilter.AddFilter(0, 10204);
      }
      else
        mFilter.Remove(0, 10204);
    }
    
    private void chbSightRoofCladding_CheckedChanged(object sender, EventArgs e)
    {
      if (chbSightRoofCladding.Checked)
      {
        if (!mFilter.Find(0, 10205))
          mFilter.AddFilter(0, 10205);
      }
      else
        mFilter.Remove(0, 10205);
    }
    
    private void chbSubBatten_CheckedChanged(object sender, EventArgs e)
    {
      if (chbSubBatten.Checked)
      {
        if (!mFilter.Find(0, 10208))
          mFilter.AddFilter(0, 10208);
      }
      else
        mFilter.Remove(0, 10208);
    }
    
    /// <summary>
    /// This roof-skin handler has no Find guard, so checking calls AddFilter for 10029 even when
    /// the code is already there.
    /// </summary>
    private void chbEndBoards_CheckedChanged(object sender, EventArgs e)
    {
      if (chbEndBoards.Checked)
        mFilter.AddFilter(0, 10029);
      else
        mFilter.Remove(0, 10029);
    }
    
    private void chbRafterDoubler_CheckedChanged(object sender, EventArgs e)
    {
      if (chbRafterDoubler.Checked)
      {
        if (!mFilter.Find(0, 10111))
          mFilter.AddFilter(0, 10111);
      }
      else
        mFilter.Remove(0, 10111);
    }
    
    /// <summary>
    /// 10001 is the code the constructor reads; 10040 follows it in both directions.
    /// </summary>
    private void checkAllOtherBeam_CheckedChanged(object sender, EventArgs e)
    {
      if (checkAllOtherBeam.Checked)
      {
        mFilter.AddFilter(0, 10001);
        mFilter.AddFilter(0, 10040);
      }
      else
      {
        mFilter.Remove(0, 10001);
        mFilter.Remove(0, 10040);
      }
    }
    
    private void checkBoxStrongTieCon_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStrongTieCon.Checked)
        mFilter.AddFilter(0, 70006);
      else
        mFilter.Remove(0, 70006);
    }
    
    private void checkBoxWoodMarker_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxWoodMarker.Checked)
        mFilter.AddFilter(0, 70002);
      else
        mFilter.Remove(0, 70002);
    }
    
    private void checkBoxSteelGirder_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxSteelGirder.Checked)
        mFilter.AddFilter(0, 10201);
      else
        mFilter.Remove(0, 10201);
    }
    
    private void checkBoxSlideway_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxSlideway.Checked)
        mFilter.AddFilter(0, 60004);
      else
        mFilter.Remove(0, 60004);
    }
    
    private void cbTimberWork_CheckedChanged(object sender, EventArgs e)
    {
      if (cbTimberWork.Checked)
        mFilter.AddFilter(0, 10004);
      else
        mFilter.Remove(0, 10004);
    }
    
    /// <summary>
    /// 80699 is the code the constructor reads; 80604 follows it in both directions.
    /// </summary>
    private void checkBoxTimConSys_CheckedChanged(object sender, EventArgs e)
    {
      if(checkBoxTimConSys.Checked)
      {
        mFilter.AddFilter(0, 80699);
        mFilter.AddFilter(0, 80604);
      }
      else
      {
        mFilter.Remove(0, 80699);
        mFilter.Remove(0, 80604);
      }
    }
    
    private void chbRoundArch_CheckedChanged(object sender, EventArgs e)
    {
      if (chbRoundArch.Checked)
        mFilter.AddFilter(0, 10207);
      else
        mFilter.Remove(0, 10207);
    }
    
    private void chbAllOther_CheckedChanged(object sender, EventArgs e)
    {
      if (chbAllOther.Checked)
        mFilter.AddFilter(0, 10198);
      else
        mFilter.Remove(0, 10198);
    }
    
    /// <summary>
    /// Adds 10514 before 10511 and removes 10511 first; only 10511 is read by the constructor.
    /// </summary>
    private void checkBoxStair_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStair.Checked)
      {
        mFilter.AddFilter(0, 10514);
        mFilter.AddFilter(0, 10511);
        mFilter.AddFilter(0, 10515);
      }
      else
      {
        mFilter.Remove(0, 10511);
        mFilter.Remove(0, 10515);
        mFilter.Remove(0, 10514);
      }
    }
    
    private void checkBoxStairStep_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStairStep.Checked)
        mFilter.AddFilter(0, 10512);
      else
        mFilter.Remove(0, 10512);
    }
    
    private void checkBoxStairSetStep_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStairSetStep.Checked)
        mFilter.AddFilter(0, 10513);
      else
        mFilter.Remove(0, 10513);
    }
    
    private void checkBoxStairRime_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStairRime.Checked)
        mFilter.AddFilter(0, 10211);
      else
        mFilter.Remove(0, 10211);
    }
    
    private void checkBoxStairStud_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxStairStud.Checked)
        mFilter.AddFilter(0, 10210);
      else
        mFilter.Remove(0, 10210);
    }

    //обработчик для чекбокса "выберите все"
    private void cbAll_CheckedChanged(object sender, EventArgs e)
    {
      // Both the designer wiring and the two button handlers pass one of the six cbAll_ boxes as
      // sender, so the cast yields a CheckBoxX whose Name selects the panel.
      DevComponents.DotNetBar.Controls.CheckBoxX currentControl = (sender as DevComponents.DotNetBar.Controls.CheckBoxX);
      switch (currentControl.Name)
      {
        case "cbAll_RoofComponents":
          // Only enabled CheckBoxX members whose state differs are assigned, and each assignment
          // raises that member's handler, which updates mFilter. Example: unchecking
          // cbAll_RoofComponents with four of its ten boxes checked runs four handlers. The
          // select-all box is set from its members only in the constructor, so it can stay checked
          // after a member is unchecked by hand.
          foreach (Control control in gbRoofComponents.Controls)
          {
            if (control.Enabled && (control is DevComponents.DotNetBar.Controls.CheckBoxX) && (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked != currentControl.Checked)
              (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = currentControl.Checked;
          }
          break;
        case "cbAll_RoofSkin":
          foreach (Control control in gbRoofSkin.Controls)
          {
            if (control.Enabled && (control is DevComponents.DotNetBar.Controls.CheckBoxX) && (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked != currentControl.Checked)
              (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = currentControl.Checked;
          }
          break;
        // The HRB select-all box drives the groubHRBTimbers panel; this name pair is linked only
        // here and in the constructor's switch.
        case "cbAll_HRBComponents":
          foreach (Control control in groubHRBTimbers.Controls)
          {
            if (control.Enabled && (control is DevComponents.DotNetBar.Controls.CheckBoxX) && (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked != currentControl.Checked)
              (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = currentControl.Checked;
          }
          break;
        case "cbAll_Other":
          foreach (Control control in gbOther.Controls)
          {
            if (control.Enabled && (control is DevComponents.DotNetBar.Controls.CheckBoxX) && (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked != currentControl.Checked)
              (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = currentControl.Checked;
          }
          break;
        case "cbAll_Steel":
          foreach (Control control in gbSteel.Controls)
          {
            if (control.Enabled && (control is DevComponents.DotNetBar.Controls.CheckBoxX) && (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked != currentControl.Checked)
              (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = currentControl.Checked;
          }
          break;
        case "cbAll_Stairs":
          foreach (Control control in gbStair.Controls)
          {
            if (control.Enabled && (control is DevComponents.DotNetBar.Controls.CheckBoxX) && (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked != currentControl.Checked)
              (control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = currentControl.Checked;
          }
          break;
        // A sender with any other name changes nothing.
        default:
          break;
      }
    }
    
    /// <summary>
    /// cbPlate sits in gbOther while checkPlate sits in groubHRBTimbers; they drive different
    /// codes, 10503 and 10129.
    /// </summary>
    private void cbPlate_CheckedChanged(object sender, EventArgs e)
    {
      if (cbPlate.Checked)
        mFilter.AddFilter(0, 10503);
      else
        mFilter.Remove(0, 10503);
    }
    
    private void cbFreeCladding_CheckedChanged(object sender, EventArgs e)
    {
      if (cbFreeCladding.Checked)
        mFilter.AddFilter(0, 10209);
      else
        mFilter.Remove(0, 10209);
    }
    
    private void chbJoistGirder_CheckedChanged(object sender, EventArgs e)
    {
      if (chbJoistGirder.Checked)
        mFilter.AddFilter(0, 10212);
      else
        mFilter.Remove(0, 10212);
    }
    
    /// <summary>
    /// Unchecking also removes 40008, which the checked branch does not add and the constructor
    /// does not read.
    /// </summary>
    private void cbWoodPlate_CheckedChanged(object sender, EventArgs e)
    {
      if (cbWoodPlate.Checked)
        mFilter.AddFilter(0, 10506);
      else
      {
        mFilter.Remove(0, 40008);
        mFilter.Remove(0, 10506);
      }
    }
    
    /// <summary>
    /// The Find guard skips AddFilter when 10505 is already present.
    /// </summary>
    private void chBCurvedSheet_CheckedChanged(object sender, EventArgs e)
    {
      if (chBCurvedSheet.Checked)
      {
        if (!mFilter.Find(0, 10505))
          mFilter.AddFilter(0, 10505);
      }
      else
        mFilter.Remove(0, 10505);
    }
    
    private void cbStahlblech_CheckedChanged(object sender, EventArgs e)
    {
      if (cbStahlblech.Checked)
        mFilter.AddFilter(0, 10202);
      else
        mFilter.Remove(0, 10202);
    }
    
    private void cbWindrispe_CheckedChanged(object sender, EventArgs e)
    {
      if (cbWindrispe.Checked)
        mFilter.AddFilter(0, 10206);
      else
        mFilter.Remove(0, 10206);
    }

    /// <summary>
    /// cbProfilSheet is a member of gbSteel, so it is flipped by cbAll_Steel and counted in the
    /// constructor's steel check.
    /// </summary>
    private void cbProfilSheet_CheckedChanged(object sender, EventArgs e)
    {
      if (cbProfilSheet.Checked)
        mFilter.AddFilter(0, 10219);
      else
        mFilter.Remove(0, 10219);
    }
  }
}
