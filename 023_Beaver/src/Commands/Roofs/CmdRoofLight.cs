/*
 * Opens the roof-light how-buttons. When a sub-command returns through a right click while the
 * view is not dragged, it restores normal picking and steps back one command.
 */
namespace Beaver.Commands.Roofs
{
  using Beaver.Commands;
  using Beaver.Common;
  using BeaverDll;
  using BeaverDll.Common;
  using System;

  public class CmdRoofLight : CmdMdiBase
  {
    public CmdRoofLight(MDIParent parent, bool IsFromKontext) : base(parent)
    {
      mMdiParent.currentHowBtns = new Beaver.Buttons.Roof.HowRoofLight(this);
    }
    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
      try
      {
        this.mChildView = sender;

        if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
        {
          this.Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Pick;
          this.Mdi.SetOneCommandBack(this.mChildView);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    } // OnCmdComeBack();
  }// class CmdRoofLight
}
