/*
 * A command whose click, double-click, key-down and key-up handlers are empty, so those container
 * events do nothing while it is active; all other behaviour comes from CmdMdiBase.
 */
using Beaver.Buttons;

namespace Beaver.Commands
{
    public class CmdPrototype : CmdMdiBase
    {
        public CmdPrototype(MDIParent parent)
            : base(parent) 
        {
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
        }

        public override void OnContainerDoubleClick(object sender, System.EventArgs e)
        {
        }

        public override void OnContainerKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }
    }
}
