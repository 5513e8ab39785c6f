/*
 * Chooses one of six roof surface edit commands from an eRoofSurfaceModify value and starts it
 * through SetStartCommand. The context flag from the caller is stored and passed to whichever
 * command is created.
 */
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof
{
    public class HowRoofSurface : HowBase
    {
        private bool mIsFromKontext;
        /// <summary>
        /// The constructor always overwrites this initial value with eTake.
        /// </summary>
        private eRoofSurfaceModify meTake = eRoofSurfaceModify.AddSurfacePoint;

        public HowRoofSurface (Beaver.Commands.CmdMdiBase parent,
            eRoofSurfaceModify eTake, bool IsFromKontext)
            : base (parent)
        {
            meTake = eTake;
            mIsFromKontext = IsFromKontext;

            // A value outside the six cases falls through the switch, so no start command is set.
            switch (meTake)
            {
                case eRoofSurfaceModify.AddSurfacePoint:
                    CmdHowRoofSurfaceAddPoint cmd1 =
                        new CmdHowRoofSurfaceAddPoint (mCmdParent, mIsFromKontext);
                    SetStartCommand (cmd1);
                    break;
                case eRoofSurfaceModify.ModifySurfacePoint:
                    CmdHowRoofSurfaceShiftPoint cmd2 =
                        new CmdHowRoofSurfaceShiftPoint (mCmdParent, mIsFromKontext);
                    SetStartCommand (cmd2);
                    break;
                case eRoofSurfaceModify.ModifiyEdgeTyp:
                    CmdHowModifyRoofEdgeLineTyp cmd3 =
                        new CmdHowModifyRoofEdgeLineTyp (mCmdParent, mIsFromKontext);
                    SetStartCommand (cmd3);
                    break;
                case eRoofSurfaceModify.ModifySurfaceEdge:
                    CmdHowRoofSurfaceMoveEdge cmd4 =
                        new CmdHowRoofSurfaceMoveEdge (mCmdParent, mIsFromKontext);
                    SetStartCommand (cmd4);
                    break;
                case eRoofSurfaceModify.ModifySurfaceEdgePart:
                    CmdHowRoofSurfaceMoveEdgePart cmd5 =
                        new CmdHowRoofSurfaceMoveEdgePart (mCmdParent, mIsFromKontext);
                    SetStartCommand (cmd5);
                    break;
                case eRoofSurfaceModify.RoofCurved:
                    CmdCreateCurvedSurface cmd6 =
                        new CmdCreateCurvedSurface (mCmdParent, mIsFromKontext);
                    SetStartCommand (cmd6);
                    break;
            }
        }
    }
}
