using Beaver.Commands.Wall;
using Beaver.Commands;

namespace Beaver.Buttons
{
    /// <summary>
    /// Buttons to create a chimney.
    /// This little bar dialog does not need any Construction orFavorite Buttons.
    /// </summary>
    public class HowChimney : HowBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent command instance</param>
        public HowChimney(CmdMdiBase parent)
            : base(parent)
        {
            // There is only one way here, so no buttons are made; the chimney command starts as
            // soon as the bar is built.
            SetStartCommand(new CmdHowCreateChimneyLokal(mCmdParent));
        }
    }
}
