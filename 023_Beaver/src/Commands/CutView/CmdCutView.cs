/*
 * Handles the return of a child view to this command. A right click that is not part of a drag
 * resets picking to all objects and asks the MDI parent to step the command back for that view.
 * Exceptions are logged instead of rethrown.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Commands.CutView
{
    public class CmdCutView : Beaver.Commands.CmdMdiBase
    {
        #region Konstruktor
        public CmdCutView(MDIParent parent)
            : base(parent)
        {
        }
        #endregion

        #region Methoden
        public override void OnCmdComeBack(ChildViewBase sender, Beaver.Commands.CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.AllObjs;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
        #endregion
    }
}
