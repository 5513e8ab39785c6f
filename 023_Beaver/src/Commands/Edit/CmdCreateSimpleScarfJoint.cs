using System;
using Beaver.Forms;


namespace Beaver.Commands.Edit
{
    /// <summary>
    /// Simple scarf joint (Gerberstoß): the picks of the scarf joint, then the simple scarf dialog.
    /// </summary>
    public class CmdCreateSimpleScarfJoint : CmdCreateScarfJoint
    {
        public CmdCreateSimpleScarfJoint(MDIParent parent):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.tTip.Gerber;
        }

        protected override bool ShowJointDialog()
        {
            using (TannerPunchDlg dlg = new TannerPunchDlg(mMdiParent, mChildView,mTextFunction))
            {
                dlg.ShowDialog();
                return !dlg.canceled;
            }
        }
    }
}
