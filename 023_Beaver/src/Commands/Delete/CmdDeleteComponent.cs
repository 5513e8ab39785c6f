/*
 * Deletes components chosen with a multi-select picker in three steps. SetStepOne hands picking to
 * HowSelect and clears boxes, and when the picker returns, OnCmdComeBack moves to step 2 unless it
 * came back with a right click. Left clicks raise the step and at 3 delete the selected components
 * and restart step 1; right clicks lower it, and landing on 1 restarts selection. F3 lets the user
 * edit the pick filter.
 */
using Beaver.Buttons;
using Beaver.Whatbars;
using BeaverDll;
using System;

namespace Beaver.Commands.Delete
{
  public class CmdDeleteComponent : CmdDeleteBase
  {
    public CmdDeleteComponent(MDIParent parent)
      : base(parent)
    {
      if (this.mMdiParent == null)
        return;
      if (!(this.mMdiParent.currentWhatbar is DelWhatbarContent))
        this.mMdiParent.resetToolbars();
      // Each prompt is prefixed with the localized step word and its number.
      string schritt = this.mMdiParent.StrMan.genRL.Schritt;
      this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-BauT");
      this.mTextStep1 = schritt + " 1: " + this.mMdiParent.StrMan.FindStringByKey("Bautl-Ausw");
      this.mTextStep2 = schritt + " 2: " + this.mMdiParent.StrMan.FindStringByKey("CLICK-Best");
      this.mTextStep3 = schritt + " 3: " + this.mMdiParent.StrMan.FindStringByKey("Being-Del");
      this.SetStepOne();
    }

    protected virtual void SetStepOne()
    {
      this.mMdiParent.currentHowBtns = new HowSelect((CmdMdiBase) this, eSelectDialogTypes.multy, eBoxTypes.box_surface);
      this.mMdiParent.view.ClearBoxes();
      this.mMdiParent.view.RefreshBoxes();
      this.mStep = 1;
      this.ShowCurrendStatus();
    }

    protected virtual void SetStepTwo()
    {
      this.mStep = 2;
      this.ShowCurrendStatus();
    }

    /// <summary>
    /// Status is shown while mStep is still 3, before the deletion; SetStepOne then resets it to 1.
    /// </summary>
    protected virtual void SetStepThree()
    {
      this.ShowCurrendStatus();
      this.mMdiParent.view.DeleteSelectedComponents(this.mChildView);
      this.SetStepOne();
    }

    public override void OnContainerClick(object sender, EventArgs e)
    {
      this.mChildView = (ChildViewBase) sender;
      if (this.mChildView == null)
        return;
      if (!this.mChildView.IsBeingDragged && this.mMouseButtonRigth)
      {
        CmdDeleteComponent deleteComponent = this;
        int step = deleteComponent.mStep - 1;
        deleteComponent.mStep = step;
        // A right click restarts selection only when stepping back lands on 1; other values just
        // change mStep.
        if (step != 1)
          return;
        this.SetStepOne();
      }
      else
      {
        if (this.mChildView.IsBeingDragged)
          return;
        CmdDeleteComponent deleteComponent = this;
        int step = deleteComponent.mStep + 1;
        deleteComponent.mStep = step;
        // Each left click raises mStep, and only reaching exactly 3 deletes, so from step 1 two
        // clicks are needed unless OnCmdComeBack already set step 2.
        if (step != 3)
          return;
        this.SetStepThree();
      }
    }

    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
      // A right-click return from the picker resets the surface state instead of moving on.
      if (cmdArgs.mMouseButtonRigth)
      {
        this.mMdiParent.ResetRaltaliaSurface();
      }
      else
      {
        this.SetStepTwo();
      }
    }

    public override void ShowCurrendStatus()
    {
      string text2 = " ";
      // The count of box elements is appended only while the function text is the component-delete
      // text.
      if (this.mTextFunction == this.mMdiParent.StrMan.FindStringByKey("Del-BauT"))
        this.mMdiParent.SetStatusBarText_Function(this.mTextFunction + "  -  " + this.mMdiParent.StrMan.FindStringByKey("CountSelElem") + " " + string.Concat((object) this.mMdiParent.countBoxElements));
      else
        this.mMdiParent.SetStatusBarText_Function(this.mTextFunction);
      string statusBarText;
      if (this.mStep == 1)
        statusBarText = this.getStepText(this.mStep) + this.mTextStepExt + text2 + this.mMdiParent.StrMan.FindStringByKey("EndClickDoubleRight");
      else
        statusBarText = this.getStepText(this.mStep) + this.mMdiParent.StrMan.FindStringByKey("EndClickDoubleRight");
      if (statusBarText.Length <= 0)
        return;
      this.mMdiParent.SetStatusBarText_ToDo(statusBarText);
    }

    /// <summary>
    /// Clears groups, boxes and running objects, then returns to the calling command.
    /// </summary>
    private void KillCommand()
    {
      this.DeleteAllGroups();
      this.mMdiParent.view.ClearBoxes();
      this.mMdiParent.view.ClearRunningObjs();
      this.mMdiParent.view.RefreshRunnings();
      this.mMdiParent.view.RefreshBoxes();
      this.mMdiParent.SetOneCommandBack(this.mChildView);
    }

    public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode != System.Windows.Forms.Keys.F3)
        return;
      // The current pick filter is handed to the dialog and replaced by what the dialog returns.
      this.mMdiParent.D3DModelCache.mParameter.mPickFilter = this.GetPickFilterFromDlg(this.mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true, true);
    }
  }
}
