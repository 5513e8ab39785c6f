/*
 * Sets the eaves-point creation command as the start command as soon as this object is
 * constructed, with no buttons of its own.
 */
using System.Windows.Forms;

namespace Beaver.Buttons
{
    public class HowEavesPoint : HowBase
    {
        #region Construction / Destruction
        public

        HowEavesPoint(Beaver.Commands.CmdMdiBase parent)
            : base(parent)
        {
            this.SetStartCommand(new Beaver.Commands.Components.CmdHowCreateEavesPoint(mCmdParent));
        }
        #endregion
    }
}
