/*
 * Splits a range of a roof surface into rafter fields in one of two modes chosen at construction:
 * circa or fixed. The user picks a surface (step 1), then a first point (step 2), then a second
 * point (step 3) while a live beam preview follows the cursor. After that a dialog for the mode's
 * parameters opens (step 5). Both parameter sets are static and shared by every instance. The
 * previews write start and end positions into them, and an accepted dialog replaces them with a
 * clone of its values before beams are placed and the command restarts at step 1.
 */
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using Beaver.Forms.Roof;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppLink;
using MCppRoof;
using System;

namespace Beaver.Commands.Roofs.Rafter
{
  public class CmdHowRafterFields : CmdHowRafterBase
  {
    private VecXYZ mCurrWP;
    private VecXYZ mCurrOP;
    private VecXYZ mPoint1;
    private VecXYZ mPoint2;
    /// <summary>
    /// Kept between runs; SetStep2 seeds beam width and height into both sets whatever mode is
    /// active.
    /// </summary>
    public static RafterCircaFieldsParam mParamCirca;
    public static RafterFixFieldsParam mParamFix;
    private eFieldSeperateTyp mTyp = eFieldSeperateTyp.circa;
    private bool mDlgOpen;

    internal CmdHowRafterFields(CmdMdiBase parentCmd, eFieldSeperateTyp typ)
      : base(parentCmd, eRefplaneTyp.roof)
    {
      this.mTyp = typ;
      this.Init();
    }

    /// <summary>
    /// Passes the flag to the base instead of a parent command and plane type; the mode and step
    /// texts are set the same way as in the other constructor.
    /// </summary>
    public CmdHowRafterFields(bool isCalledFromNemetschek, eFieldSeperateTyp typ)
      : base(isCalledFromNemetschek)
    {
      this.mTyp = typ;
      this.Init();
    }

    private void Init()
    {
      if (CmdHowRafterFields.mParamCirca == null)
        CmdHowRafterFields.mParamCirca = new RafterCircaFieldsParam();
      if (CmdHowRafterFields.mParamFix == null)
        CmdHowRafterFields.mParamFix = new RafterFixFieldsParam();
      // Only the title text depends on the mode; the step texts are shared.
      if (this.mTyp == eFieldSeperateTyp.circa)
        this.mTextFunction = this.mStrMan.FindStringByKey("Sparr-Var-Ax");
      else
        this.mTextFunction = this.mStrMan.FindStringByKey("Sparr-Fest-Ax");
      this.mTextStep2 = this.mStrMan.FindStringByKey("Pt1-Bereich-Sel");
      this.mTextStep3 = this.mStrMan.FindStringByKey("Pt2-Bereich-Sel");
      this.mTextStep4 = this.mStrMan.FindStringByKey("CLICK-Best");
      this.mTextStep5 = this.mStrMan.FindStringByKey("Dialog");
      this.SetStep1();
    }

    private void SetStep2()
    {
      // A reference plane is produced by the step-1 hover preview; without one mStep is not
      // changed and the command stays in step 1.
      if (this.mMdiParent == null)
        return;
      if (this.mRefPlane == null)
        return;
      this.mZoomUpAllowed = true;
      this.mStep = 2;
      this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
      this.mMdiParent.D3DModelCache.mParameter.mPickFilter = (intCollection) null;
      this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = (intCollection) null;
      this.ShowCurrendStatus();
      // Searches upward from the picked surface for a node of type 80004. If none is found, or the
      // template gives no size, the step still advances but both sets keep their previous sizes.
      int nodeID = this.mMdiParent.NcTree.NODE_FindParent(this.mSurfaceID, 80004, 80004);
      if (nodeID <= 0)
        return;
      VecXY vecXy = RoofStyleFromTree.Template_ReadRafterSize(nodeID, this.mMdiParent.NcTree, this.SightRoofSelected);
      if (vecXy == null)
        return;
      // Chained assignment puts the template's X as width and Y as height into both sets, so
      // either mode sees the same section.
      CmdHowRafterFields.mParamCirca.mBeamWidth = CmdHowRafterFields.mParamFix.mBeamWidth = vecXy.X;
      CmdHowRafterFields.mParamCirca.mBeamHeight = CmdHowRafterFields.mParamFix.mBeamHeight = vecXy.Y;
    }

    private void SetStep3()
    {
      // The circa separation count is reset to zero each time step 3 is entered, before the
      // preview writes positions.
      CmdHowRafterFields.mParamCirca.mCntSep = 0.0;
      this.mStep = 3;
      this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
      this.ShowCurrendStatus();
    }

    /// <summary>
    /// Step 4 holds no state of its own. It passes straight to the dialog step, so mStep ends as 5.
    /// </summary>
    private void SetStep4() => this.SetStep5();

    private void SetStep5()
    {
      this.mStep = 5;
      this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
      this.ShowCurrendStatus();
      switch (this.mTyp)
      {
        case eFieldSeperateTyp.circa:
          // The dialog receives the static parameters and the picked polygon, is shown non-modal,
          // and its close handler decides whether beams are placed.
          RafterCircaFieldsDlg rafterCircaFieldsDlg = new RafterCircaFieldsDlg(this.mMdiParent, CmdHowRafterFields.mParamCirca, this.mSurPoly);
          rafterCircaFieldsDlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dlgCirca_FormClosed);
          rafterCircaFieldsDlg.Text = this.mTextFunction;
          this.mMdiParent.SetWhatBarEnable(false, true);
          this.mMdiParent.mIsChildviewEscapeKeyAllowed = false;
          this.mDlgOpen = true;
          rafterCircaFieldsDlg.TopMost = true;
          rafterCircaFieldsDlg.Show((System.Windows.Forms.IWin32Window) this.mMdiParent.ActiveChild);
          break;
        case eFieldSeperateTyp.fix:
          RafterFixFieldsDlg rafterFixFieldsDlg = new RafterFixFieldsDlg(this.mMdiParent, CmdHowRafterFields.mParamFix, this.mSurPoly);
          rafterFixFieldsDlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dlgFix_FormClosed);
          rafterFixFieldsDlg.Text = this.mTextFunction;
          this.mMdiParent.SetWhatBarEnable(false, true);
          this.mMdiParent.mIsChildviewEscapeKeyAllowed = false;
          this.mDlgOpen = true;
          rafterFixFieldsDlg.TopMost = true;
          rafterFixFieldsDlg.Show((System.Windows.Forms.IWin32Window) this.mMdiParent.ActiveChild);
          break;
      }
    }

    private void dlgFix_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      try
      {
        if (sender == null)
          return;
        RafterFixFieldsDlg rafterFixFieldsDlg = sender as RafterFixFieldsDlg;
        if (rafterFixFieldsDlg == null)
          return;
        // Cancel moves back one command and clears the preview boxes; the static parameters are
        // left as they were.
        if (rafterFixFieldsDlg.canceled)
        {
          this.mMdiParent.SetOneCommandBack(this.mChildView);
          this.Mdi.view.ClearBoxes();
          this.Mdi.view.RefreshBoxes();
        }
        else
        {
          // The static set gets a clone, while PlaceBeams uses the dialog's own object. The solid
          // model is redrawn only when PlaceBeams returns true.
          CmdHowRafterFields.mParamFix = rafterFixFieldsDlg.fixParams.Clone();
          if (this.PlaceBeams((FieldSeperateParam) rafterFixFieldsDlg.fixParams, this.mStrMan.FindStringByKey("Sparren")))
            this.mMdiParent.view.RefreshSolidModel(false);
          this.SetStep1();
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      finally
      {
        // Runs on every path, including the early returns, so the toolbar, the Escape key and
        // click handling are always restored.
        this.mMdiParent.SetWhatBarEnable(true, true);
        this.mMdiParent.mIsChildviewEscapeKeyAllowed = true;
        this.mDlgOpen = false;
      }
    }

    private void dlgCirca_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      try
      {
        if (sender == null)
          return;
        RafterCircaFieldsDlg rafterCircaFieldsDlg = new RafterCircaFieldsDlg(this.mMdiParent, CmdHowRafterFields.mParamCirca, this.mSurPoly);
        RafterCircaFieldsDlg fieldsDlg = sender as RafterCircaFieldsDlg;
        if (fieldsDlg == null)
          return;
        // Same outcome as the fixed-mode handler, applied to the circa parameters.
        if (fieldsDlg.canceled)
        {
          this.mMdiParent.SetOneCommandBack(this.mChildView);
          this.Mdi.view.ClearBoxes();
          this.Mdi.view.RefreshBoxes();
        }
        else
        {
          CmdHowRafterFields.mParamCirca = fieldsDlg.circaParams.Clone();
          if (this.PlaceBeams((FieldSeperateParam) fieldsDlg.circaParams, this.mStrMan.FindStringByKey("Sparren")))
            this.mMdiParent.view.RefreshSolidModel(false);
          this.SetStep1();
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      finally
      {
        this.mMdiParent.SetWhatBarEnable(true, true);
        this.mMdiParent.mIsChildviewEscapeKeyAllowed = true;
        this.mDlgOpen = false;
      }
    }

    public void Place_RunningBeams()
    {
      D3DSolidModel model = this.Model;
      try
      {
        // Both range points are scaled by 100 and mapped through the polygon's inverse matrix.
        // GetFieldPointsOnRefline then adjusts them by reference, and their X values become the
        // field's start and end.
        VecXYZ vecXyz1 = this.mSurPoly.mMatrixInv.MultPoint(this.mPoint1 * 100.0);
        VecXYZ vecXyz2 = this.mSurPoly.mMatrixInv.MultPoint(this.mPoint2 * 100.0);
        switch (this.mTyp)
        {
          case eFieldSeperateTyp.circa:
            this.GetFieldPointsOnRefline((FieldSeperateParam) CmdHowRafterFields.mParamCirca, ref vecXyz1, ref vecXyz2);
            CmdHowRafterFields.mParamCirca.mStartPosCM = vecXyz1.X;
            CmdHowRafterFields.mParamCirca.mEndPosCM = vecXyz2.X;
            CmdHowRafterBase.Place_RunningBeams(model, (FieldSeperateParam) CmdHowRafterFields.mParamCirca, this.mSurPoly, this.mIsCurvedSurface);
            break;
          case eFieldSeperateTyp.fix:
            this.GetFieldPointsOnRefline((FieldSeperateParam) CmdHowRafterFields.mParamFix, ref vecXyz1, ref vecXyz2);
            // Each fixed-mode preview sets mCntBeams to -1.0 before the positions are written.
            CmdHowRafterFields.mParamFix.mCntBeams = -1.0;
            CmdHowRafterFields.mParamFix.mStartPosCM = vecXyz1.X;
            CmdHowRafterFields.mParamFix.mEndPosCM = vecXyz2.X;
            CmdHowRafterBase.Place_RunningBeams(model, (FieldSeperateParam) CmdHowRafterFields.mParamFix, this.mSurPoly, this.mIsCurvedSurface);
            break;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      base.OnContainerMouseMove(sender, e);
      try
      {
        MDIParent mdi = this.Mdi;
        this.mChildView = (ChildViewBase) sender;
        if (this.mChildView == null)
          return;
        if (!this.mChildView.IsBeingDragged && !this.mMouseButtonRigth)
        {
          switch (this.mStep)
          {
            case 1:
              this.mRefPlane = (EqPlane) null;
              mdi.view.ClearBoxes();
              mdi.view.ClearRunningObjs();
              if (this.mCurrentTreeID >= 0)
                this.Place_RunningPlane(ref this.mRefPlane);
              mdi.view.RefreshBoxes();
              break;
            case 2:
              mdi.view.ClearBoxes();
              mdi.view.ClearRunningObjs();
              // The running point is placed only when Calc_RunningPoint succeeds; otherwise the
              // cleared view is just refreshed.
              if (this.Calc_RunningPoint(ref this.mCurrWP, ref this.mCurrOP))
                this.Place_RunningPoint(this.mCurrWP, this.mCurrOP);
              mdi.view.RefreshBoxes();
              break;
            case 3:
              mdi.view.ClearBoxes();
              mdi.view.ClearRunningObjs();
              if (this.Calc_RunningPoint(ref this.mCurrWP, ref this.mCurrOP))
              {
                // In step 3 the second point follows the cursor, so the preview spans from the
                // first point to the cursor on every move.
                this.mPoint2 = new VecXYZ(this.mCurrOP);
                this.Place_RunningPoint(this.mCurrWP, this.mCurrOP);
                this.Place_RunningBeams();
              }
              mdi.view.RefreshBoxes();
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    public override void OnContainerClick(object sender, System.EventArgs e)
    {
      this.mChildView = (ChildViewBase) sender;
      if (this.mChildView == null)
        return;
      if (!this.mDlgOpen && !this.mChildView.IsBeingDragged && this.mMouseButtonRigth)
      {
        // Pre-decrement: a right click at step 3 gives 2 and reruns SetStep2, which reseeds the
        // sizes. From step 5 it gives 4, and SetStep4 leads back to step 5 and a new dialog. Right
        // clicks are ignored while a dialog is open.
        switch (--this.mStep)
        {
          case 0:
            this.Mdi.view.ClearBoxes();
            this.Mdi.view.ClearRunningObjs();
            this.Mdi.view.RefreshRunnings();
            this.Mdi.view.RefreshBoxes();
            this.Mdi.SetOneCommandBack(this.mChildView);
            break;
          case 1:
            this.SetStep1();
            break;
          case 2:
            this.SetStep2();
            break;
          case 3:
            this.SetStep3();
            break;
          case 4:
            this.SetStep4();
            break;
          case 5:
            this.SetStep5();
            break;
        }
      }
      else if (!this.mChildView.IsBeingDragged && !this.mDlgOpen)
      {
        switch (this.mStep)
        {
          case 1:
            this.mSurPoly = this.GetPlatePolygon(this.mCurrentTreeID);
            if (this.mSurPoly != null)
            {
              this.mSurfaceID = this.mCurrentTreeID;
              // The curvature flag is stored with the surface and passed to every later preview
              // call.
              this.mIsCurvedSurface = TreeCNC_Roof.IsCurvedSurfaceSelected(this.mMdiParent.NcTree, this.mCurrentTreeID);
              this.SetStep2();
              break;
            }
            break;
          case 2:
            // A click in steps 2 and 3 counts only once mCurrOP holds a point; while it is null
            // the step does not change.
            if (this.mCurrOP != null)
            {
              this.mPoint1 = new VecXYZ(this.mCurrOP);
              this.SetStep3();
              break;
            }
            break;
          case 3:
            if (this.mCurrOP != null)
            {
              this.mPoint2 = new VecXYZ(this.mCurrOP);
              this.SetStep4();
              break;
            }
            break;
          case 4:
            this.SetStep5();
            break;
        }
      }
    }

    /// <summary>
    /// Builds the dialog for the current mode from the string manager and model, without showing it
    /// or attaching a close handler, so placing beams is left to the caller. Any other mode gives
    /// null.
    /// </summary>
    public Beaver.Forms.BeaverBaseForm ShowDialogNEM()
    {
      switch (this.mTyp)
      {
        case eFieldSeperateTyp.circa:
          return (Beaver.Forms.BeaverBaseForm) new RafterCircaFieldsDlg(this.mStrMan, CmdHowRafterFields.mParamCirca, this.mSurPoly, this.IsCalledFromNemetschek, this.Model)
          {
            Text = this.mTextFunction
          };
        case eFieldSeperateTyp.fix:
          return (Beaver.Forms.BeaverBaseForm) new RafterFixFieldsDlg(this.mStrMan, CmdHowRafterFields.mParamFix, this.mSurPoly, this.IsCalledFromNemetschek, this.Model)
          {
            Text = this.mTextFunction
          };
        default:
          return (Beaver.Forms.BeaverBaseForm) null;
      }
    }

    /// <summary>
    /// Setters for the two range points that the click steps otherwise fill from mCurrOP.
    /// </summary>
    public void SetPoint1(VecXYZ p) => this.mPoint1 = p;

    public void SetPoint2(VecXYZ p) => this.mPoint2 = p;
  }
}
