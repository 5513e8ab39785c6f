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
            if (eg.currentWhatbar as DelWhatbarContent == null)
                eg.resetToolbars();
            mStep = 1;
            // Roof lights are chosen per roof surface, with type 9.
            eg.currentHowBtns = new HowDeleteByRoofSurface(this, 9);
        }
    }
}
