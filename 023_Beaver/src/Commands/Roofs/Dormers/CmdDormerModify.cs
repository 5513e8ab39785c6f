/*
 * Dormer modify command: installs the dormer modify buttons and, on a right click outside a drag,
 * resets picking to box mode and steps back one command.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.View3D.XModel;
using MCppLink;
using BeaverDll.Common;
using Beaver.Commands.Roofs.Dormers;

namespace Beaver.Commands.Roofs.Dormers
{
    public class CmdDormerModify : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// bDormerSelected is only passed on to the button set.
        /// </summary>
        public CmdDormerModify(MDIParent parent, bool bDormerSelected)
            : base(parent)
        {
            mMdiParent.currentHowBtns = new Beaver.Buttons.Roof.HowDormerModify(this,bDormerSelected);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // A right click during a drag is ignored; otherwise picking returns to box mode
                // before stepping back.
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth == true)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.pickBox;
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
