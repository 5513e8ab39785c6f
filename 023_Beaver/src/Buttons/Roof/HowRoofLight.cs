/*
 * Starts a roof light creation command as soon as the button set is built. Click_newWindow builds
 * a fresh command and passes it to OverrideCurrentCommand.
 */
using System;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof
{
    /// <summary>
    /// This class holds the roof lights buttons
    /// </summary>
    public class HowRoofLight : HowBase
    {
        public HowRoofLight (Beaver.Commands.CmdMdiBase parent)
            : base (parent)
        {
            CmdHowCreateRoofLight cmd =
                new CmdHowCreateRoofLight (mCmdParent);
            SetStartCommand (cmd);
        }

        private void Click_newWindow (Object sender, EventArgs e)
        {
            CmdHowCreateRoofLight cmd =
                new CmdHowCreateRoofLight (mCmdParent);
            // OverrideCurrentCommand is used here, whereas the constructor uses SetStartCommand.
            OverrideCurrentCommand (cmd);
        }
    }
}
