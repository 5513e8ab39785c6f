/*
 * Starts a delete command, resetting the toolbars unless the delete whatbar is shown, and hands
 * step 1 to HowDeleteByStoryOrBuildSec buttons created with 14.
 */
using Beaver.Buttons;
using Beaver.Whatbars;

namespace Beaver.Commands.Delete
{
    public class CmdDeleteRafterDoubler: CmdDeleteBase
    {
        public CmdDeleteRafterDoubler(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent.currentWhatbar as DelWhatbarContent == null)
                mMdiParent.resetToolbars();
            mStep = 1;
            mMdiParent.currentHowBtns = new HowDeleteByStoryOrBuildSec(this, 14);
        }
    }
}
