/*
 * Starts the reference-line command on a base that supports cancelling and installs HowRefline as
 * its option buttons. A right-click return from a sub-command, not made while dragging, restores
 * tree picking and steps one command back.
 */
using Beaver.Buttons.Roof;
using Beaver.Common;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using System;

namespace Beaver.Commands.Roofs
{
    public class CmdHowRefline : CmdMdiBaseWithCancel
    {
        public CmdHowRefline(MDIParent parent) : base(parent)
        {
            mMdiParent.currentHowBtns = new HowRefline(this);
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
