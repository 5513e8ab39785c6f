/*
 * Starts the CmdDelete2DElement command: the toolbars are reset unless a DelWhatbarContent whatbar
 * is current, then step 1 is set and HowDelete2DElements buttons are installed for this command.
 */
using Beaver.Buttons;
using Beaver.Whatbars;

using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Delete
{
    public class CmdDelete2DElement : CmdDeleteBase
    {
        public CmdDelete2DElement(MDIParent parent)
            : base(parent)
        {
            if (!(mMdiParent.currentWhatbar is DelWhatbarContent))
            {
                mMdiParent.resetToolbars();
            }

            mStep = 1;
            mMdiParent.currentHowBtns = new HowDelete2DElements(this);
        }
    }
}
