/*
 * Installs the button bar for editing face objects and returns control to the previous command
 * when it is done. The constructor resets the toolbars unless the plate what-bar is shown, then
 * installs HowEditFaceObj bound to this command. When a sub-command comes back after a right click
 * that was not a drag, the pick type is restored before stepping back; removing a command also
 * steps back.
 */
using Beaver.Buttons;
using BeaverDll.Common;
using System;

namespace Beaver.Commands.Generell
{
    internal class CmdHowFaceObj : CmdMdiBase
    {
        //--------------------------------------------------------------------------------------
        public CmdHowFaceObj(MDIParent parent) : base(parent)
        {
            if(!(mMdiParent.currentWhatbar is Whatbars.PlateWhatbarContent))
            {
                mMdiParent.resetToolbars();
            }
            mMdiParent.currentHowBtns = new HowEditFaceObj(this);
        }
        //--------------------------------------------------------------------------------------
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged)
                { 
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // Restores the pick type the face-object commands start with before
                        // control returns.
                        Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.ePickFaceObjPoint;
                        Mdi.SetOneCommandBack(mChildView);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        //--------------------------------------------------------------------------------------
        public override void OnSendRemoveCommand(CmdMdiBase oldCommand)
        {
            try
            {
                mMdiParent.SetOneCommandBack(mChildView);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
    }
}
