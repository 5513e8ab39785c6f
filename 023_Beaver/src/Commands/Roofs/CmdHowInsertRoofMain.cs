/*
 * Starts the main-roof insertion command for the given partial type and installs HowInsertRoofMain
 * as the option buttons. When a sub-command comes back after a right click that was not a drag, it
 * restores tree picking and steps one command back.
 */
using Beaver.Buttons.Roof;
using Beaver.Commands.Roofs;
using Beaver.Common;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using System;

namespace Beaver.Commands.Roofs
{
    public class CmdHowInsertRoofMain : CmdMdiBase
    {
        public CmdHowInsertRoofMain(MDIParent parent, Beaver.Common.Roof.ePartialTyp Typ) : base(parent)
        {
            // The toolbars are reset only when the roof whatbar is not already the current one.
            if (!(mMdiParent.currentWhatbar is RoofWhatbarContent))
                mMdiParent.resetToolbars();
            mMdiParent.currentHowBtns = new HowInsertRoofMain(this, Typ);
        }
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TREE;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
