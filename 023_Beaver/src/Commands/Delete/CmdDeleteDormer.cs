/*
 * Starts dormer deletion: resets the toolbars unless the delete whatbar is showing, then hands
 * picking to HowDeleteByRoofSurface with type 8.
 */
using Beaver.Buttons.Roof;
using Beaver.Whatbars;

namespace Beaver.Commands.Delete
{
  internal class CmdDeleteDormer : CmdDeleteBase
  {
    public CmdDeleteDormer(MDIParent parent)
      : base(parent)
    {
      if (!(this.mMdiParent.currentWhatbar is DelWhatbarContent))
        this.mMdiParent.resetToolbars();
      this.mStep = 1;
      this.mMdiParent.currentHowBtns = new HowDeleteByRoofSurface((CmdMdiBase) this, 8);
    }
  }
}
