/*
 * Command that installs its own button set and otherwise handles only stepping back: a right click
 * that is not part of a drag restores tree picking and goes back one command.
 */
using BeaverDll;
using System;
using Beaver.Buttons.Roof;
using Beaver.Whatbars;
using WW;
using WW.Math;
using MCppLink;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverDll.Common;
using System.Windows.Forms;
using Beaver.Forms;
using BeaverDll.Forms;
using Beaver.Common;
using Beaver.Common.Roof;

namespace Beaver.Commands.Roofs.Rafter
{
    public class CmdOffsetSupportHightRafter : CmdMdiBaseWithCancel
    {
        public CmdOffsetSupportHightRafter(MDIParent parent)
            : base(parent)
        {

			// Toolbars are reset unless the copy what bar is showing, in which case it stays in
			// place.
			if(!(mMdiParent.currentWhatbar is CopyWhatBarContent))
			{
				mMdiParent.resetToolbars();
			}            
            mStep = 0;
            mMdiParent.currentHowBtns = new HowOffsetSupportHightRafter(this);
        }



        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    // Tree picking is restored before stepping back, so the previous command picks
                    // tree items again.
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.cCTTree;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }
    }
}
