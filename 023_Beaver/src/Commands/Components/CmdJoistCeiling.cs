/*
 * Installs the joist-ceiling how-buttons at step 0. A right-click return restores point picking
 * and hands control back one command.
 */
using Beaver.Buttons;
using BeaverDll.Common;
using System;

namespace Beaver.Commands.Components
{
    public class CmdJoistCeiling:CmdMdiBaseWithCancel 
    {
        public CmdJoistCeiling(MDIParent parent, int typ)
        : base(parent)
        {
            
            mStep = 0;
            mMdiParent.currentHowBtns = new HowInsertJoistCeiling(this);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    // Point picking is restored before stepping back, so the next command starts
                    // with point picks.
                    Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Point;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }


    }
}
