/*
 * Provides a how-bar without buttons whose only action is to start CmdHowCreateEavesOffset for the
 * calling command.
 */
using Beaver.Commands;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof 
{
    public class HowEavesOffset : HowBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public HowEavesOffset(CmdMdiBase parent)
            :base(parent)
        {
            SetStartCommand(new CmdHowCreateEavesOffset(mCmdParent));
        }
    }
}
