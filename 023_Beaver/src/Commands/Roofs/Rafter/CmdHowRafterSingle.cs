/*
 * Places a single rafter on a roof surface. Step 1 previews and picks a surface and loads its
 * reference line. In step 2 the rafter preview follows the cursor, and a click fixes the point and
 * opens a non-modal dialog on the static parameter set. Closing with OK clones the dialog's
 * parameters back into the static set and places the beam. Any close re-enables commands and
 * restarts at step 1. Ctrl+W shifts the rafter against the line, and Space in step 1 toggles the
 * pick filter.
 */
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using Beaver.Forms.Roof;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppLink;
using System;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs.Rafter
{
  public class CmdHowRafterSingle : CmdHowRafterBase
  {
    protected VecXYZ mCurrWP;
    protected VecXYZ mCurrOP;
    protected VecXYZ mPoint;
    /// <summary>
    /// Loaded by a step-1 click. Previews return early while it is null, so no rafter is drawn
    /// before a surface with a reference line node has been picked.
    /// </summary>
    protected EqRay mRefline;
    /// <summary>
    /// Cycled 0, 1, 2 by Ctrl+W. The preview shifts the beam by miPlace half beam widths.
    /// </summary>
    protected int miPlace;
    /// <summary>
    /// Non-null while a dialog exists; ShowDlg returns early then, so only one dialog is open at a
    /// time.
    /// </summary>
    private RafterSingleDlg mDlg;
    public static RafterSingleParam mParamSingle;

    internal CmdHowRafterSingle(CmdMdiBase parentCmd)
      : base(parentCmd, eRefplaneTyp.roof)
    {
      if (CmdHowRafterSingle.mParamSingle == null)
        CmdHowRafterSingle.mParamSingle = new RafterSingleParam();
      this.mTextFunction = this.mStrMan.FindStringByKey("Einzel-Sparr-Set");
      this.mTextStep2 = this.mStrMan.FindStringByKey("Pt-Position-Sel");
      this.mTextStep3 = this.mStrMan.FindStringByKey("CLICK-Best");
      this.mTextStep4 = this.mStrMan.FindStringByKey("Dialog");
      this.mTextStepExt = this.mStrMan.keeCom.TST_W;
      this.SetStep1();
    }

    public CmdHowRafterSingle(bool isCalledFromNemetschek)
      : base(isCalledFromNemetschek)
    {
      if (CmdHowRafterSingle.mParamSingle == null)
        CmdHowRafterSingle.mParamSingle = new RafterSingleParam();
      // The boolean base constructor is given no plane type, so it is set here. This constructor
      // also uses another step-3 text and leaves mTextStepExt unset.
      base.mRefplaneTyp = eRefplaneTyp.roof;
      this.mTextFunction = this.mStrMan.FindStringByKey("Einzel-Sparr-Set");
      this.mTextStep2 = this.mStrMan.FindStringByKey("Pt-Position-Sel");
      this.mTextStep3 = this.mStrMan.FindStringByKey("CLICK-Wei-Zu");
      this.mTextStep4 = this.mStrMan.FindStringByKey("Dialog");
      this.SetStep1();
    }

    protected void SetStep2()
    {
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
      int nodeID = this.mMdiParent.NcTree.NODE_FindParent(this.mSurfaceID, 80004, 80004);
      if (nodeID <= 0)
        return;
      VecXY vecXy = RoofStyleFromTree.Template_ReadRafterSize(nodeID, this.mMdiParent.NcTree, this.SightRoofSelected);
      if (vecXy == null)
        return;
      CmdHowRafterSingle.mParamSingle.mBeamWidth = vecXy.X;
      CmdHowRafterSingle.mParamSingle.mBeamHeight = vecXy.Y;
    }

    protected void SetStep3()
    {
      // A step of -1 makes mouse moves return at once, so the preview freezes while the dialog is
      // open.
      this.mStep = -1;
      this.ShowDlg();
    }

    private void ShowDlg()
    {
      if (this.mDlg != null)
        return;
      this.mDlg = new RafterSingleDlg(this.mMdiParent, CmdHowRafterSingle.mParamSingle, this.mSurPoly);
      this.mDlg.Closed += new EventHandler(this.Dlg_OnClosed);
      this.mDlg.Text = this.mTextFunction;
      this.mDlg.TopMost = true;
      this.mDlg.Show((System.Windows.Forms.IWin32Window) this.mMdiParent.ActiveChild);
      this.mMdiParent.SetCommandsEnable(false);
    }

    /// <summary>
    /// Returns the dialog that is already open if there is one. Otherwise it creates one from the
    /// string manager and model without showing it; no Dlg_OnClosed handler is attached here.
    /// </summary>
    public Beaver.Forms.BeaverBaseForm ShowDialogNem()
    {
      if (this.mDlg != null)
        return (Beaver.Forms.BeaverBaseForm) this.mDlg;
      this.mDlg = new RafterSingleDlg(this.mStrMan, CmdHowRafterSingle.mParamSingle, this.mSurPoly, true, this.Model);
      this.mDlg.Text = this.mTextFunction;
      return (Beaver.Forms.BeaverBaseForm) this.mDlg;
    }

    private void Dlg_OnClosed(object sender, EventArgs e)
    {
      try
      {
        // TopLevel is cleared on every close. A dialog not confirmed through isOK skips placement
        // but still runs the finally block.
        this.mDlg.TopLevel = false;
        if (!this.mDlg.isOK)
          return;
        CmdHowRafterSingle.mParamSingle = this.mDlg.singleParams.Clone();
        if (!this.PlaceBeams((FieldSeperateParam) this.mDlg.singleParams, this.mMdiParent.StrMan.FindStringByKey("Sparren")))
          return;
        this.mMdiParent.view.RefreshSolidModel(false);
      }
      finally
      {
        // Runs even when placement throws: commands come back, mDlg is dropped so ShowDlg can open
        // a new dialog, and the command restarts at step 1.
        this.mMdiParent.SetCommandsEnable(true);
        this.mDlg = (RafterSingleDlg) null;
        this.SetStep1();
      }
    }

    protected virtual void SetStep4()
    {
      this.mStep = 4;
      this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
      this.ShowCurrendStatus();
      this.ShowDlg();
    }

    public virtual void Place_RunningBeam()
    {
      try
      {
        if (this.mRefline == null)
          return;
        // Surfaces with more than three polygon points use both ends of the reference line and an
        // angled ray. Smaller polygons anchor to one corner, chosen by where the reference line
        // starts.
        if (this.mSurPoly.Count() > 3)
        {
          VecXYZ vecXyz1;
          // The interactive flow uses the live cursor point and the other flow uses mPoint; either
          // is scaled by 100 and mapped through the inverse matrix.
          if (!this.IsCalledFromNemetschek)
            vecXyz1 = this.mSurPoly.mMatrixInv.MultPoint(this.mCurrOP * 100.0);
          else
            vecXyz1 = this.mSurPoly.mMatrixInv.MultPoint(this.mPoint * 100.0);
          VecXYZ vecXyz2 = this.mSurPoly.mMatrixInv.MultPoint(this.mRefline.Org);
          VecXYZ newP2 = this.mSurPoly.mMatrixInv.MultPoint(this.mRefline.NewP2);
          EqRay ray1 = new EqRay(true, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0);
          // Ray direction in the surface plane: mAngleZ = 0 gives (0, 1, 0). The X of its
          // intersection with ray1 becomes the distance to corner A.
          VecXYZ direction = new VecXYZ(Math.Sin(CmdHowRafterSingle.mParamSingle.mAngleZ), Math.Cos(CmdHowRafterSingle.mParamSingle.mAngleZ), 0.0);
          double x1 = newP2.X;
          EqRay ray2 = new EqRay(false, new VecXYZ(vecXyz1.X, vecXyz1.Y, 0.0), direction);
          VecXYZ sectionTwoRays = EqRay.InterSectionTwoRays(ray1, ray2);
          // Example: a line origin at X = 200 and width 8 give a start of 200 for miPlace 0, 196
          // for 1 and 192 for 2. The end is shifted the same way from the line's second point.
          CmdHowRafterSingle.mParamSingle.mStartPosCM = vecXyz2.X - CmdHowRafterSingle.mParamSingle.mBeamWidth * (double) this.miPlace * 0.5;
          CmdHowRafterSingle.mParamSingle.mEndPosCM = x1 - CmdHowRafterSingle.mParamSingle.mBeamWidth * (double) this.miPlace * 0.5;
          CmdHowRafterSingle.mParamSingle.mDistanceToCorner = sectionTwoRays.X;
          CmdHowRafterSingle.mParamSingle.mSetCorner = eCorner.CornerA;
          CmdHowRafterBase.Place_RunningBeams(this.Model, (FieldSeperateParam) CmdHowRafterSingle.mParamSingle, this.mSurPoly, this.mIsCurvedSurface);
        }
        else
        {
          VecXYZ vecXyz;
          if (!this.IsCalledFromNemetschek)
            vecXyz = this.mSurPoly.mMatrixInv.MultPoint(this.mCurrOP * 100.0);
          else
            vecXyz = this.mSurPoly.mMatrixInv.MultPoint(this.mPoint * 100.0);
          // A line starting below local X 1.0 anchors the beam at corner A and frees its end.
          // Otherwise corner B is used, measured back from 100; for example, picked X 30 gives a
          // corner distance of 70.
          if (this.mSurPoly.mMatrixInv.MultPoint(this.mRefline.Org).X < 1.0)
          {
            CmdHowRafterSingle.mParamSingle.mStartPosCM = -CmdHowRafterSingle.mParamSingle.mBeamWidth * (double) this.miPlace * 0.5;
            CmdHowRafterSingle.mParamSingle.mDistanceToCorner = vecXyz.X;
            CmdHowRafterSingle.mParamSingle.mSetCorner = eCorner.CornerA;
            CmdHowRafterSingle.mParamSingle.mFixEnd = false;
          }
          else
          {
            CmdHowRafterSingle.mParamSingle.mEndPosCM = 100.0 - CmdHowRafterSingle.mParamSingle.mBeamWidth * (double) this.miPlace * 0.5;
            CmdHowRafterSingle.mParamSingle.mDistanceToCorner = 100.0 - vecXyz.X;
            CmdHowRafterSingle.mParamSingle.mSetCorner = eCorner.CornerB;
            CmdHowRafterSingle.mParamSingle.mFixStart = false;
          }
          CmdHowRafterBase.Place_RunningBeams(this.Model, (FieldSeperateParam) CmdHowRafterSingle.mParamSingle, this.mSurPoly, this.mIsCurvedSurface);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (this.mStep < 0)
        return;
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
              if (this.Calc_RunningPoint(ref this.mCurrWP, ref this.mCurrOP))
              {
                this.Place_RunningPoint(this.mCurrWP, this.mCurrOP);
                this.Place_RunningBeam();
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
      if (!this.mChildView.IsBeingDragged && this.mMouseButtonRigth)
      {
        // Pre-decrement, with no dialog check. Step 2 gives 1 and reruns SetStep1, while the -1
        // set during the dialog becomes -2 and matches no case.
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
        }
      }
      else
      {
        if (this.mChildView.IsBeingDragged)
          return;
        switch (this.mStep)
        {
          case 1:
            // The old line is dropped first, so a surface without a matching node leaves mRefline
            // null and the previews stay empty.
            this.mRefline = (EqRay) null;
            this.mSurPoly = this.GetPlatePolygon(this.mCurrentTreeID);
            this.mIsCurvedSurface = TreeCNC_Roof.IsCurvedSurfaceSelected(this.mMdiParent.NcTree, this.mCurrentTreeID);
            if (this.mSurPoly != null)
            {
              this.mSurfaceID = this.mCurrentTreeID;
              int iTyp = 80121;
              int nodeID = -1;
              // With more than three points, the node of type 80121 is searched among the
              // surface's ancestors and both ends are fixed. Otherwise the first such node under
              // NODE_GetParentID(…, 3) is taken, and none gives -1.
              if (this.mSurPoly.Count() > 3)
              {
                nodeID = this.mProjectTree.NODE_FindParent(this.mSurfaceID, iTyp, iTyp);
                CmdHowRafterSingle.mParamSingle.mFixStart = CmdHowRafterSingle.mParamSingle.mFixEnd = true;
              }
              else
              {
                nodeID = this.mProjectTree.NODE_GetParentID(this.mSurfaceID, 3);
                if (this.mProjectTree.BOUGH_GetTreeIDArray(nodeID, iTyp, iTyp).Count != 0)
                  nodeID = this.mProjectTree.BOUGH_GetTreeIDArray(nodeID, iTyp, iTyp).ItemVal(0);
                else
                  nodeID = -1;
              }
              // Without a reference line node the command stays in step 1.
              if (nodeID >= 0)
              {
                this.mRefline = ProjectData.GetRefline(this.mMdiParent.NcTree, nodeID);
                this.SetStep2();
                break;
              }
              break;
            }
            break;
          case 2:
            if (this.mCurrOP != null)
            {
              this.mPoint = new VecXYZ(this.mCurrOP);
              this.SetStep3();
              break;
            }
            break;
          case 3:
            this.SetStep4();
            break;
        }
      }
    }

    public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        // Ctrl with any key other than W returns at once, skipping the Space handling too. Ctrl+W
        // cycles miPlace 0 → 1 → 2 → 0, clears the model's boxes and rebuilds the preview.
        if (e.Control && this.mStep != 1)
        {
          if (e.KeyCode != Keys.W)
            return;
          if (++this.miPlace > 2)
            this.miPlace = 0;
          this.Model.boxCollection.Clear();
          this.Place_RunningBeam();
          this.mMdiParent.view.RefreshBoxes();
        }
        // Space in step 1 needs an existing pick filter and a sight roof at mCurrentTreeID. It
        // swaps a filter holding only 80469 for the project's roof surfaces without 80469, or the
        // reverse, then calls the mouse-move handler to redraw.
        if (this.mStep != 1 || e.KeyCode != Keys.Space || this.mMdiParent.D3DModelCache.mParameter.mPickFilter == null || !TreeCNC_Roof.IsSightRoofSelected(this.mMdiParent.NcTree, this.mCurrentTreeID))
          return;
        if (this.mMdiParent.D3DModelCache.mParameter.mPickFilter.FindVal(80469) == -1)
        {
          this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
          this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80469);
        }
        else
        {
          this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(this.mMdiParent.mProject.RoofSurfacesCol());
          this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80469);
        }
        this.OnContainerMouseMove(sender, (System.Windows.Forms.MouseEventArgs) null);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    public void SetPoint(VecXYZ p) => this.mPoint = p;

    public void SetRefline(int surfaceID, NCTreeStructW tree)
    {
      int num = 80121;
      // Searches upward from the stored mSurfaceID for the ancestor of type 80121; a negative
      // result leaves mRefline unchanged.
      int bough = tree.NODE_FindParent(this.mSurfaceID, num);
      if (bough < 0)
        return;
      this.mRefline = ProjectData.GetRefline(tree, bough);
    }
  }
}
