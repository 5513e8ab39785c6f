/*
 * Starts chimney deletion: resets the toolbars unless the delete whatbar is showing, then hands
 * picking to HowDeleteByRoofSurface with type 7.
 */
using Beaver.Buttons.Roof;
using Beaver.Whatbars;

namespace Beaver.Commands.Delete
{
  public class CmdDeleteChimney : CmdDeleteBase
  {
    public CmdDeleteChimney(MDIParent parent)
      : base(parent)
    {
      if (!(this.mMdiParent.currentWhatbar is DelWhatbarContent))
        this.mMdiParent.resetToolbars();
      this.mStep = 1;
      this.mMdiParent.currentHowBtns = new HowDeleteByRoofSurface((CmdMdiBase) this, 7);
    }
  }
}
