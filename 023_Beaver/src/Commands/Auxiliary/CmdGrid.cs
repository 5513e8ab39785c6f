/*
 * Installs HowGrid buttons bound to this command. After a right-click that is not a drag, it
 * restores model picking and goes one command back.
 */
using System;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Auxiliary
{
    public class CmdGrid : CmdMdiBase
    {
        public CmdGrid(MDIParent parent)
            : base(parent)
        {
            mMdiParent.currentHowBtns = new Buttons.HowGrid(this);
        }
        /// <summary>
        /// functions to be called when a mdi child view comes back from separate user routine
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // The returning view is kept as mChildView before it is checked.
                mChildView = sender;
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
