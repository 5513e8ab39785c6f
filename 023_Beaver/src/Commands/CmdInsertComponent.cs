/*
 * Sets up a component-insert command and installs HowInsertWoodComponent, built for the given
 * component type, as the MDI parent's current how-buttons, with the step counter at 0. While the
 * view is not being dragged, a right click switches picking to orthogonal reference lines and
 * moves the MDI parent one command back. Exceptions are logged.
 */
using Beaver.Forms;
using Beaver.Buttons;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll;
using System;
using System.Windows.Forms;

namespace Beaver.Commands
{
    public class CmdInsertComponent : CmdMdiBaseWithCancel
    {
        public CmdInsertComponent(MDIParent parent, eComponentTyp typ) : base(parent)
        {
            mStep = 0;
            mMdiParent.currentHowBtns = new HowInsertWoodComponent(this, typ);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.eOrthogonalRefLine;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return;
        }
    }
}
