/*
 * Starts group insertion onto a plane at step three of the base flow, taking the handle point and
 * source plane matrix from a CmdInsertGroup parent; with any other parent, this constructor does
 * not set those two fields.
 */
using System.Windows.Forms;
using Beaver.Forms.Roof;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    public class CmdHowInsertGroupOnPlane : CmdHowCopyCompPP
    {
        public CmdHowInsertGroupOnPlane(CmdMdiBase parentCmd) : base(parentCmd)
        {
            if (parentCmd is CmdInsertGroup)
            {
                CmdInsertGroup copyCmd = (CmdInsertGroup)parentCmd;
                mHandlePoint = copyCmd.handlePoint;
                mMatSrcPlane = copyCmd.mPlaneMatrix;
            }
            mTextFunction = mMdiParent.StrMan.com.Fun_Grp_Eben;
            mStep = 3;
            ShowCurrendStatus();
        }
    }
}
