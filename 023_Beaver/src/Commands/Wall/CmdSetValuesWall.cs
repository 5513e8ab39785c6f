/*
 * Edits values of selected objects whose filter number is 10506 or 90001. Step 1 sets a pick
 * filter for those numbers and starts multi-selection. Step 2 opens SetWallValuesDlg without
 * blocking once at least one such object is selected. Closing the dialog goes back to step 1,
 * unless the command started at step 2, in which case it clears the commands, toolbars and view.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Wall;
using Beaver.Buttons;

namespace Beaver.Commands.Wall
{
	internal class CmdSetValuesWall : Beaver.Commands.Edit.CmdEditComponentBase
	{
		/// <summary>
		/// Step passed to the constructor; decides what closing the dialog does.
		/// </summary>
		private int mStartStep = -1;

		public CmdSetValuesWall(MDIParent parent, int step = 1) : base(parent, step != 2)
		{
			mStartStep = step;
			mTextFunction = mMdiParent.StrMan.FindStringByKey("WoodPlateInformation");
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("clickWoodplate");
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("SetInfo");

			if(step == 2)
			{
				SetStepTwo();
				return;
			}
			SetStepOne();
		}
		
		#region Step Do Work

		public override void SetStepOne()
		{
			try
			{
				mStep = 1;
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();

				intCollection FilterCol = new intCollection();
				FilterCol.Add(10506);
				FilterCol.Add(90001);

				mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
				mMdiParent.D3DModelCache.mParameter.mPickFilter = FilterCol;
				mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.BOXTYP_EDIT_SELECTED8, false);
				ShowCurrendStatus();
			}
			catch(Exception exp)
			{
				Globals.AddError(exp);
			}
		}

		/// <summary>
		/// Opposite of the step-1 filter: the same two numbers become the exclusion list, and the
		/// pick filter is cleared.
		/// </summary>
		protected override void SetUnPickFilter()
		{
			intCollection FilterCol = new intCollection();
			FilterCol.Add(10506);
			FilterCol.Add(90001);

			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = FilterCol;
			mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
		}

		/// <summary>
		/// Returns false and stays in the current step when no selected box has either filter
		/// number; otherwise returns true.
		/// </summary>
		public override bool SetStepTwo()
		{
			try
			{
				bool bges = true;
				foreach(MBaseObj mObj in mMdiParent.D3DModelCache.boxCollection)
				{
					if(mObj.mFilterNumber == 10506 || mObj.mFilterNumber == 90001)
						bges = false;
				}
				if(bges)
					return false;

				mStep = 2;
				mTextStepExt = null;
				ShowCurrendStatus();

				SetWallValuesDlg mDlg = new SetWallValuesDlg(mMdiParent);
				mDlg.FormClosing += new System.Windows.Forms.FormClosingEventHandler(SetWallValuesDlg_FromClosing);
				mDlg.Show();
			}
			catch(Exception exp)
			{
				Globals.AddError(exp);
			}
			return true;
		}
		#endregion

		private void SetWallValuesDlg_FromClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(mStartStep == 2)
				mMdiParent.CommandsClear();
			else
			{
				SetStepOne();
				return;
			}
			
			// Reached only when the command started at step 2.
			mMdiParent.uncheckGenbar();
			mMdiParent.uncheckHowbar();

			mMdiParent.ClearWhatToolbar(false);
			mMdiParent.ClearHowToolbar(false);
			mMdiParent.currentWhatbar = null;
			mMdiParent.view.ClearRunningObjs();
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
		}
	}
}
