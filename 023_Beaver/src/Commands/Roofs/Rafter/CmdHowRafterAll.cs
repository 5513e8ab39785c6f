/*
 * Runs a two-step roof command. In step 1 each mouse move previews the hovered roof surface. A
 * left click on a surface with a readable plate polygon stores its tree ID and opens a non-modal
 * rafter dialog for it. Closing the dialog returns the command to step 1 and re-enables the
 * toolbar and Escape key that SetStep2 turned off. A right click steps mStep back, and reaching 0
 * hands control to the previous command.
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

namespace Beaver.Commands.Roofs.Rafter
{
  public class CmdHowRafterAll : CmdHowRafterBase
  {
    private VecXYZ mCurrWP;
    private VecXYZ mCurrOP;
    /// <summary>
    /// Static, so every CmdHowRafterAll shares one instance and it survives between runs; Init
    /// creates it only while it is still null.
    /// </summary>
    public static RafterCircaFieldsParam mParamCirca;
    /// <summary>
    /// True while the dialog is shown; clicks are not acted on until the close handler clears it.
    /// </summary>
    private bool mDlgOpen;

    internal CmdHowRafterAll(CmdMdiBase parentCmd, string commandText)
      : base(parentCmd, eRefplaneTyp.roof)
    {
      this.mTextFunction = commandText;
      this.Init();
    }

    private void Init()
    {
      if (CmdHowRafterAll.mParamCirca == null)
        CmdHowRafterAll.mParamCirca = new RafterCircaFieldsParam();
      this.mTextStep2 = this.mStrMan.FindStringByKey("Dialog");
      this.SetStep1();
    }

    public override void ShowCurrendStatus()
    {
      this.mMdiParent.SetStatusBarText_Function(this.mTextFunction);
      string textToGo = this.getStepText(this.mStep);
      // An empty step text leaves the to-do area of the status bar unchanged; otherwise
      // mTextStepExt is appended to it.
      if (textToGo.Length <= 0)
        return;
      this.mMdiParent.SetStatusBarText_ToDo(textToGo + this.mTextStepExt);
    }

    private void SetStep2()
    {
      this.mStep = 2;
      this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
      this.ShowCurrendStatus();
      AllRaftersCircaFieldsDlg allRaftersCircaFieldsDlg = new AllRaftersCircaFieldsDlg(this.mMdiParent, this.mSurfaceID);
      allRaftersCircaFieldsDlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dlgCirca_FormClosed);
      allRaftersCircaFieldsDlg.Text = this.mTextFunction;
      this.mMdiParent.SetWhatBarEnable(false, true);
      this.mMdiParent.mIsChildviewEscapeKeyAllowed = false;
      this.mDlgOpen = true;
      allRaftersCircaFieldsDlg.TopMost = true;
      allRaftersCircaFieldsDlg.Show((System.Windows.Forms.IWin32Window) this.mMdiParent.ActiveChild);
    }

    private void dlgCirca_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      try
      {
        // Only a close raised by AllRaftersCircaFieldsDlg restarts the command, but the finally
        // block resets the toolbar, Escape and dialog flags on every path.
        if (sender == null || !(sender is AllRaftersCircaFieldsDlg))
          return;
        this.SetStep1();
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
              // The plane is cleared first so that after moving over empty space (mCurrentTreeID
              // below zero) no plane from an earlier hover remains.
              this.mRefPlane = (EqPlane) null;
              mdi.view.ClearBoxes();
              mdi.view.ClearRunningObjs();
              if (this.mCurrentTreeID >= 0)
                this.Place_RunningPlane(ref this.mRefPlane);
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
        // Pre-decrement: a right click at step 1 gives 0 and hands the command back. Values
        // outside 0 to 2 match no case.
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
        }
      }
      else
      {
        if (this.mChildView.IsBeingDragged)
          return;
        if (!this.mDlgOpen && this.mStep == 1)
        {
          // A surface without a plate polygon leaves the command in step 1 for another pick.
          this.mSurPoly = this.GetPlatePolygon(this.mCurrentTreeID);
          if (this.mSurPoly == null)
            return;
          this.mSurfaceID = this.mCurrentTreeID;
          this.SetStep2();
        }
      }
    }
  }
}
