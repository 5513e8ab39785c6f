/*
 * Supplies the function title and three step prompts for a three-step command, each passed through
 * StrMan.ToBaby; it adds no input handling to CmdMdiBase.
 */
using MCppLink;
using BeaverDll.Common;
using BeaverDll;


namespace Beaver.Commands.Engineering
{
    public class CmdBridgeCamber : CmdMdiBase
    {
        public CmdBridgeCamber(MDIParent parent)
            : base(parent)
        {
            // Without a parent there is no string manager, so the text fields keep their defaults.
            if (mMdiParent == null) return;
            mTextFunction = mMdiParent.StrMan.ToBaby("Überhöhung setzen"); 
            mTextStep1 = mMdiParent.StrMan.ToBaby("Punkt 1 für Sehne setzen");
            mTextStep2 = mMdiParent.StrMan.ToBaby("Punkt 2 für Sehne setzen");
            mTextStep3 = mMdiParent.StrMan.ToBaby("Punkt 3 für Überhöhung setzen");
        }
    }
}
