/*
 * Runs a two-pick command: the user picks a wall, then a purlin, and a modal CreatePurlinStudsDlg
 * does the work for that pair. mCmdStep moves from 1 to 2 once a wall is resolved. The purlin
 * click opens the dialog; when it closes, both IDs go back to -1 and the command restarts at step
 * 1. The pick filter switches between the wall filter and a purlin filter to match the step.
 */
using System;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D;
using DevComponents.DotNetBar;
using SeldeNia.HRBForms.Edit;
using VelveRix;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Create
{
	public class CmdCreatePurlinStuds:CommandBase
	{
		int mWallID;
		int mPurlinID;
		D3DSolidModel mModel;
		TimberFinderFromTree mTF;
		#region Ctor
		internal CmdCreatePurlinStuds(Plugin plugin,string commandText):base(plugin,true)
		{
			mCommandText = commandText;
			string extText = mPlugInHRB.GetStringFromResMan("ClickExt");
			mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + extText;
			mStepText2 = mPlugInHRB.GetStringFromResMan("SelectPurlin") + extText;
			mModel = mPlugInHRB.Raltalia.ViewModell;
			SetHRBPickFilter();
			mCmdStep = 1;
			ShowCommandAndStatus();
		}
		#endregion
		#region Methods
		internal override void SetFirstStep()
		{
			try {
				// The timber finder is created on the first wall click and reused for later walls.
				if(mTF == null)
					mTF = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct,mPlugInHRB);
				PickParameter pickObj = mPlugInHRB.Raltalia.currentPickedObj;
				if(pickObj == null)
					return;
				mWallID = pickObj.mCurrentTreeID;
				// The picked ID is replaced by the wall it belongs to; if no wall is found, the
				// command stays in step 1.
				if(!mTF.FindHRBWallFromPickedID(ref mWallID))
					return;
				SetPurlinPickfilter();
				mCmdStep = 2;
				ShowCommandAndStatus();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		internal override void SetSecondStep()
		{
			PickParameter pickObj = mPlugInHRB.Raltalia.currentPickedObj;
			if(pickObj == null || pickObj.mCurrentTreeID == -1)
				return;
			// The purlin ID is taken as picked, without resolving it further.
			mPurlinID = pickObj.mCurrentTreeID;
			SetThirdStep();
			// Runs only after the modal dialog in SetThirdStep has closed, restoring the wall
			// filter for step 1.
			SetHRBPickFilter();
		}
		internal override void SetThirdStep()
		{
			try {
				HRBForms.Edit.CreatePurlinStudsDlg dlg = new CreatePurlinStudsDlg(mPlugInHRB,mWallID,mPurlinID,mTF);
				dlg.ShowDialog();
				mPurlinID = mWallID = -1;
				mCmdStep = 1;
				ShowCommandAndStatus();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
		#region Command Methods - Window
		/// <summary>
		/// Right-click does not step back; it re-applies the current step's filter and forgets that
		/// step's selection.
		/// </summary>
		internal override void OnRightClick_Window()
		{
			switch(mCmdStep){
				case 1:
					SetHRBPickFilter();
					mWallID = -1;
					break;
				case 2:
					SetPurlinPickfilter();
					mPurlinID = -1;
					break;
			}
		}
		internal override void OnClick_Window(object sender,EventArgs e)
		{
			switch(mCmdStep){
				case 1:
					SetFirstStep();
					break;
				case 2:
					SetSecondStep();
					break;
				default:
					SetStepsBack(40);
					break;
			}
		}
		internal override void OnMouseMove_Window(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			try {
				switch(mCmdStep){
					case 1:
						// The current step's ID field is passed by reference, so hovering may
						// change it; the click in that step sets it from the pick.
						if(mPlugInHRB.Raltalia.currentPickedObj != null)
							HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj,ref mWallID);
						break;
					case 2:
						if(mPlugInHRB.Raltalia.currentPickedObj != null)
							HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj,ref mPurlinID);
						break;
					case 3:
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
		#region Associatie Methods
		/// <summary>
		/// Limits picking to node type 10008 and clears any exclusion filter.
		/// </summary>
		private void SetPurlinPickfilter()
		{
			try {
				mModel.mParameter.mUnPickFilter = null;
				mModel.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
				mModel.mParameter.mPickFilter.Add(10008);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
	}
}
