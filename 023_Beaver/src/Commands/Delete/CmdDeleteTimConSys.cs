/*
 * Sets up deletion of timber connection systems: it refreshes the toolbars unless the delete
 * whatbar is shown, starts at step 1, and installs the story or build-section how-buttons in that
 * delete mode.
 */
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Commands.Delete
{
    public class CmdDeleteTimConSys : CmdDeleteBase
    {
        #region Constructors

        public CmdDeleteTimConSys(MDIParent parent) : base(parent)
        {
            if (!(mMdiParent.currentWhatbar is Whatbars.DelWhatbarContent))
            {
                mMdiParent.resetToolbars();		// Toolbars mit aktuellen Commando updaten
            }
            mStep = 1;
            mMdiParent.currentHowBtns = new Buttons.HowDeleteByStoryOrBuildSec(this, (int)eDeleteMode.TimberConnectionSystem);
        }

        #endregion
    }
}
