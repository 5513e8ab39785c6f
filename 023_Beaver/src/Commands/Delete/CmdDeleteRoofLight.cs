/*
 * Starts a delete command, resetting the toolbars unless the delete whatbar is shown, and hands
 * step 1 to HowDeleteByRoofSurface buttons created with 9.
 */
using Beaver.Buttons;
using Beaver.Buttons.Roof;
using Beaver.Whatbars;

namespace Beaver.Commands.Delete
{
    public class CmdDeleteRoofLight: CmdDeleteBase
    {
        public CmdDeleteRoofLight(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent.currentWhatbar as DelWhatbarContent == null)
                mMdiParent.resetToolbars();
            mStep = 1;
            mMdiParent.currentHowBtns = new HowDeleteByRoofSurface(this, 9);
        }
    }
}
