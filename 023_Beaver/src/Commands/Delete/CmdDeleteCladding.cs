/*
 * Starts cladding deletion: resets the toolbars unless the delete whatbar is showing, then hands
 * picking to HowDeleteByStoryOrBuildSec with type 12.
 */
using Beaver.Buttons;
using Beaver.Whatbars;


namespace Beaver.Commands.Delete
{
  public class CmdDeleteCladding : CmdDeleteBase
  {
    public CmdDeleteCladding(MDIParent parent)
      : base(parent)
    {
      if (!(this.mMdiParent.currentWhatbar is DelWhatbarContent))
        this.mMdiParent.resetToolbars();
      this.mStep = 1;
      this.mMdiParent.currentHowBtns = new HowDeleteByStoryOrBuildSec((CmdMdiBase) this, 12);
    }
  }
}
