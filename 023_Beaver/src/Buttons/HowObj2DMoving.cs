/*
 * Adds no buttons and only starts CmdHowObj2DMoving. Any exception from creating or setting that
 * command is passed to Globals.AddError instead of leaving the constructor.
 */
using BeaverDll.Common;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace Beaver.Buttons
{
    public class HowObj2DMoving : HowBase
    {
        public HowObj2DMoving(Commands.CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            InitializeBtns();

        }




        private void InitializeBtns()
        {
            try
            {
                SetStartCommand(new Commands.Components.CmdHowObj2DMoving(mCmdParent));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }



    }
}
