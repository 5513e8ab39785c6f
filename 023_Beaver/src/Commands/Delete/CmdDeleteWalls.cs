/*
 * Sets up wall deletion: it refreshes the toolbars unless the delete whatbar is shown, starts at
 * step 1, and assigns how-buttons in wall mode twice. The roof-surface button set created second
 * is the one left in currentHowBtns.
 */
using MCppLink;
using BeaverDll.Common;
using System.Windows.Forms;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Undo;

namespace Beaver.Commands.Delete
{
    public class CmdDeleteWalls : CmdMdiBase
    {
        #region Konstruktor
        public CmdDeleteWalls(MDIParent parent)
            : base(parent)
        {
            if (!(mMdiParent.currentWhatbar is Whatbars.DelWhatbarContent))
            {
                mMdiParent.resetToolbars();		// Toolbars mit aktuellen Commando updaten
            }
            mStep = 1;
            mMdiParent.currentHowBtns = new Buttons.HowDeleteByStoryOrBuildSec(this, (int)eDeleteMode.Walls);
            mMdiParent.currentHowBtns = new Buttons.Roof.HowDeleteByRoofSurface(this, (int)eDeleteMode.Walls);
        }
        #endregion
    }
}
