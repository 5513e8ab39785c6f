/*
 * Starts the CmdDeleteAuxLines command: the toolbars are reset unless a DelWhatbarContent whatbar
 * is current, then step 1 is set and HowDeleteByStoryOrBuildSec buttons are installed with
 * argument 4.
 */
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Whatbars;


namespace Beaver.Commands.Delete
{
    public class CmdDeleteAuxLines : CmdDeleteBase
    {
        public CmdDeleteAuxLines(MDIParent parent)
            : base(parent)
        {
            if (!(mMdiParent.currentWhatbar is DelWhatbarContent))
            {
                mMdiParent.resetToolbars();
                
            }

            mStep = 1;
            mMdiParent.currentHowBtns = new HowDeleteByStoryOrBuildSec(this,4);
        }
    }
}
