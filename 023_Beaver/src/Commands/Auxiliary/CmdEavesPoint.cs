using System;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// Befehl zum Finden von Traufpunkten
    /// </summary>
    public class CmdEavesPoint : CmdMdiBase
    {
        public CmdEavesPoint(MDIParent parent)
            : base(parent)
        {
            // The roof toolbar is needed for the eaves-point buttons, so other toolbars are reset
            // first.
            if ((mMdiParent.currentWhatbar is Whatbars.RoofWhatbarContent) == false) mMdiParent.resetToolbars();
            mMdiParent.currentHowBtns = new Buttons.HowEavesPoint(this);
        }
        /// <summary>
        /// functions to be called when a mdi child view comes back from separate user routine
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // A right click, except while dragging, returns to model picking and ends this
                // command.
                if (mChildView.IsBeingDragged == false && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickModel;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
    }
}
