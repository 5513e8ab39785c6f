/*
 * Starts cornice deletion: resets the toolbars unless the delete whatbar is showing, then hands
 * picking to HowDeleteByStoryOrBuildSec with type 11.
 */
using Beaver.Buttons;
using Beaver.Whatbars;

namespace Beaver.Commands.Delete
{
  public class CmdDeleteCornice : CmdDeleteBase
  {
    public CmdDeleteCornice(MDIParent parent)
      : base(parent)
    {
      if (!(this.mMdiParent.currentWhatbar is DelWhatbarContent))
        this.mMdiParent.resetToolbars();
      this.mStep = 1;
      this.mMdiParent.currentHowBtns = new HowDeleteByStoryOrBuildSec((CmdMdiBase) this, 11);
    }
  }
}
