/*
 * Waits in the view for a right-click that is not part of a drag, then switches picking to boring
 * selection and hands control one command back through the parent. Other clicks do nothing, and
 * exceptions are logged.
 */
using System;
using Beaver.Buttons;
using BeaverDll.Common;
using BeaverDll;
using MCppLink;
using Beaver.Common;
using Beaver.Forms.Roof;

namespace Beaver.Commands
{
	public class CmdFreeBorings : CmdMdiBase
	{

        public CmdFreeBorings(MDIParent parent, eKindOfBohring KindOfBohring)
            : base(parent)
		{
			
		}

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (sender.IsBeingDragged == false && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.SelectBoring;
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
