/*
 * Starts a delete command after resetting the toolbars unless the delete whatbar is shown. It
 * creates HowDeleteByStoryOrBuildSec buttons and then HowDeleteByRoofSurface buttons, both with 6,
 * and assigns the roof-surface buttons last.
 */
using Beaver.Buttons;
using Beaver.Buttons.Roof;
using Beaver.Whatbars;

namespace Beaver.Commands.Delete
{
    public class CmdDeleteRoofArea: CmdDeleteBase
    {
        public CmdDeleteRoofArea(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent.currentWhatbar as DelWhatbarContent == null)
                mMdiParent.resetToolbars();
            mStep = 1;
            mMdiParent.currentHowBtns = new HowDeleteByStoryOrBuildSec(this, 6);
            mMdiParent.currentHowBtns = new HowDeleteByRoofSurface(this, 6);
        }
    }
}
