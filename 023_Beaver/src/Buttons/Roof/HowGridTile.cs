/*
 * Provides a how-bar without buttons of its own; its constructor only starts a CmdCreateGridTile
 * for the calling command.
 */
using Beaver.Commands;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof 
{
    public class HowGridTile : HowBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Aufrufendes Kommando</param>
        public HowGridTile(CmdMdiBase parent)
            :base(parent)
        {
            SetStartCommand(new CmdCreateGridTile(mCmdParent));
        }
    }
}
