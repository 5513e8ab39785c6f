/*
 * Top-level rafter deletion command. It installs the HowDeleteRafter buttons. When a sub-command
 * comes back after a right click or with step -1, it restores the rafter-bough pick type and steps
 * one command back.
 */
using System;
using BeaverDll.Common;
using Beaver.Buttons.Roof;
using Beaver.Common.Roof;
using Beaver.Whatbars;

namespace Beaver.Commands.Roofs.Rafter;

public class CmdDeleteRafter : CmdMdiBaseWithCancel
{
    public CmdDeleteRafter(MDIParent parent) : base(parent)
    {
        // Without an MDI parent, nothing is set up.
        if (Mdi == null) return;
        // Toolbars are reset unless a DelWhatbarContent is already shown.
        if (!(mMdiParent.currentWhatbar is DelWhatbarContent))
        {
            mMdiParent.resetToolbars();
        }

        mTextFunction = Mdi.StrMan.FindStringByKey("Del-Rafters");
        mStep = 0;
        mMdiParent.currentHowBtns = new HowDeleteRafter(this);
    }

    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
        try
        {
            mChildView = sender;
            if (!sender.IsBeingDragged)
            {
                if ((cmdArgs.isMouseButtonRigth) || (cmdArgs.step == -1))
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PICKTYPE_RAFTERBOUGH_AND_VIEWPOINT;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }
}
