/*
 * Starts the one-section roof insertion command for the given type and installs
 * HowInsertRoofOneSection as the option buttons. The toolbars are reset unless the roof whatbar is
 * already showing.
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
    public class CmdHowInsertRoofOneSection : CmdMdiBase
    {
        private Beaver.Common.Roof.ePartialTyp mTyp;
        public CmdHowInsertRoofOneSection(MDIParent parent, Beaver.Common.Roof.ePartialTyp Typ) : base(parent)
        {
            if (!(mMdiParent.currentWhatbar is RoofWhatbarContent))
                mMdiParent.resetToolbars();
            mTyp = Typ;
            
            mMdiParent.currentHowBtns = new HowInsertRoofOneSection(this, Typ);
        }
        /// <summary>
        /// A returning sub-command ends with a right click that was not a drag restores tree
        /// picking and steps back one command; any other return changes nothing.
        /// </summary>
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
