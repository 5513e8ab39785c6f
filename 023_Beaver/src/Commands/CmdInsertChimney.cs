/*
 * Starts a chimney-insertion command. The constructor runs SetStepOne, which clears the view's
 * boxes, sets step 1, shows the status text, switches picking to wall edges and installs a
 * HowChimney button set bound to this command. If setup throws, the error is logged, shown in a
 * message box and the command steps back one command. A return to this command that is not part of
 * a drag also clears the boxes and steps back.
 */
using System;
using Beaver;
using Beaver.Buttons;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using MCppLink;
using MCppRoof;

namespace Beaver.Commands
{
	public class CmdInsertChimney : CmdMdiBaseWithCancel
	{
		public RoofStyleW mRoofStyle;

		private VecXYZ mHandlePoint;

		private NCTreeStructW mInsertTree;

		private MObjCollection mGroupObjs = new MObjCollection();

		public NCTreeStructW insertTree => mInsertTree;

		public VecXYZ handlePoint => mHandlePoint;

		public CmdInsertChimney(MDIParent parent)
			: base(parent)
		{
			try
			{
				SetStepOne();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				MessageBoxEx.Show(e.Message);
				GoBack();
			}
		}

		private void GoBack()
		{
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			Mdi.SetOneCommandBack(mChildView);
		}

		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			try
			{
				mChildView = sender;
				// A call that comes from a drag is ignored, so only a plain click leaves the
				// command.
				if (!sender.IsBeingDragged)
				{
					GoBack();
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public void SetStepOne()
		{
			if (mMdiParent != null)
			{
				MDIParent mDI = Mdi;
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				mStep = 1;
				ShowCurrendStatus();
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallEdge;
				mMdiParent.currentHowBtns = new HowChimney(this);
			}
		}
	}
}
