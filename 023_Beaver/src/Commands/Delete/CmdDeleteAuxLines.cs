using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Whatbars;


namespace Beaver.Commands.Delete
{
    /// <summary>
    /// Deletes auxiliary lines via the story or building-section how-buttons, mode 4.
    /// </summary>
    public class CmdDeleteAuxLines : CmdDeleteBase
    {
        public CmdDeleteAuxLines(MDIParent parent)
            : base(parent)
        {
            if (!(eg.currentWhatbar is DelWhatbarContent))
            {
                eg.resetToolbars();
                
            }

            mStep = 1;
            eg.currentHowBtns = new HowDeleteByStoryOrBuildSec(this,4);
        }
    }
}
