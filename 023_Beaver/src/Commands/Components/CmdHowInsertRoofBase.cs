/*
 * Serves as a base for roof insertion commands, passing mirroring and rotation on to the parent
 * CmdInsertRoof; both casts throw if the parent is another type.
 */
using System.Windows.Forms;
using Beaver.Forms.Roof;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    public class CmdHowInsertRoofBase : CmdHowCopyCompBase
    {
        public CmdHowInsertRoofBase(CmdMdiBase parentCmd) : base(parentCmd)
        {           
        }

        public void MirrowRoof(int ken)
        {
            CmdInsertRoof cmdInsRoof = (CmdInsertRoof)mParentCmd;
            cmdInsRoof.Mirrow(ken);
            // Rereads the handle point after mirroring, so later placement uses the parent's
            // current value.
            mHandlePoint = cmdInsRoof.handlePoint;
        }
        /// <summary>
        /// Clears boxes and previews before rotating and refreshes afterwards, so no stale preview
        /// remains.
        /// </summary>
        public void RotateRoof(double dAngleGRAD)
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            ((CmdInsertRoof)mParentCmd).RotateRoof(dAngleGRAD);
            mMdiParent.view.RefreshBoxes();
        }




    }
}
