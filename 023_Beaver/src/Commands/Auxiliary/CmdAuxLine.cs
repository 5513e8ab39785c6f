/*
 * Starts an auxiliary-line command of a chosen line type. The constructor keeps an already shown
 * guide-line whatbar and otherwise resets the toolbars, then installs the how-buttons built for
 * that type. A right click in a child view that is not a drag steps back by one command.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver;
using Beaver.Buttons;

namespace Beaver.Commands.Auxiliary
{
	public class CmdAuxLine : CmdMdiBase
	{
		private eAuxLineTypes mTyp = eAuxLineTypes.StraightLine;

		public CmdAuxLine(MDIParent parent, eAuxLineTypes eTyp)
			: base(parent)
		{
			// Resetting here would replace the guide-line whatbar the user is already working in.
			if (!(mMdiParent.currentWhatbar is Beaver.Whatbars.GuideLineWhatbarContent))
				mMdiParent.resetToolbars();

			mTyp = eTyp;
			mStep = 0;

			mMdiParent.currentHowBtns = new Beaver.Buttons.HowAuxiliaryLine(this, eTyp);
		}
        #region ChildView DrawCommand
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.CLICK;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
		}
        #endregion
    }
}
