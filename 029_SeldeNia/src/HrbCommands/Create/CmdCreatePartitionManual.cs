/*
 * Lets the user drag out a manual partition on a reference plane and hands the result back to the
 * beam-ceiling dialog. mCmdStep drives the flow: the click from step 1 stores the start
 * coordinate, mouse moves in step 2 rebuild the preview from the cursor, the click into step 4
 * completes it, and right-clicks walk back. Preview geometry is whatever is added to boxCollection
 * after construction, and mModelIndex marks where it starts so each cancel path can strip it.
 * Reset is the shared exit that unregisters the command and shows the dialog again.
 */
using System;
using VelveRix;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.HRBForms.BeamCeiling;

namespace SeldeNia.HrbCommands.Create
{
	public class CmdCreatePartitionManual:CommandBase
	{
		protected IPluginHost mRaltaliaRef;
		protected DevComponents.DotNetBar.Office2007Form mDlg;
		protected EqPlane mRefPlane;
		protected Matrix43 mMatrix;
		protected VecXYZ mP0,mP1,mP2;
		protected double mX1;
		protected int mModelIndex;
		
		public CmdCreatePartitionManual(Plugin plugIn,DevComponents.DotNetBar.Office2007Form dlg,EqPlane refPlane,Matrix43 matrix):base(plugIn)
		{	
			mRightClickedToHandle = false;
			mRaltaliaRef = plugIn.Raltalia;
			mDlg = dlg;
			mRefPlane = refPlane;
			mMatrix = matrix;
			// Boxes present now belong to the model; anything past this index is preview geometry
			// created by this command.
			mModelIndex = mRaltaliaRef.ViewModell.boxCollection.Count;
			mCommandText = mPlugInHRB.GetStringFromResMan("CreateCeiling");
			mStepText1 = mPlugInHRB.GetStringFromResMan("Startpoint");
			mStepText2 = mPlugInHRB.GetStringFromResMan("Endpoint");
			mStepText3 = mPlugInHRB.GetStringFromResMan("Assert");
			mStepTextExt = mPlugInHRB.GetStringFromResMan("ClickExt");
			mCmdStep = 1;
			ShowCommandAndStatus();
			mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.PickPointTypFreeXYZ;
		}
		
		#region metho
		/// <summary>
		/// Shared exit for finishing and cancelling: unregisters the command, clears running
		/// objects, re-enables Escape and shows the dialog again. It does not delete preview boxes,
		/// so cancelling callers do that first.
		/// </summary>
		protected virtual void Reset()
		{
			mPlugInHRB.DelLastActiveHRBCommand();
			mRaltaliaRef.ClearRunningsFromPlugin();
			mRaltaliaRef.RefreshRunningsFromPlugIn();
			mRaltaliaRef.AllowEscapeKey = true;
			mDlg.Visible = true;
		}
		#endregion
		#region Command_Window
		internal override void OnClick_Window(object sender,EventArgs e)
		{
			try
			{
				if(mRaltaliaRef.IsBeingDragged())
					return;
				// The step is advanced before the switch, so case 2 runs on the first click. The
				// click into step 3 only updates the status text, and the preview freezes because
				// mouse moves ignore step 3.
				switch(++mCmdStep){
					case 2:
						// The start is kept as one coordinate: the cursor point scaled by 100,
						// transformed by mMatrix, and its X taken.
						mX1 = mMatrix.MultPoint(mP2*100).X;
						break;
					case 4:
						Reset();
						mStepText4 = "Dialog";
						mStepTextExt = "";
						((BeamCeilingDlg)mDlg).CompletePartition(true);
						break;
				}
				ShowCommandAndStatus();	
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		internal override void OnRightClick_Window()
		{
			try
			{
				if(mRaltaliaRef.IsBeingDragged())
					return;
				// Decrement first: from step 1 the command is cancelled at 0, and from step 2 back
				// to 1 the preview boxes are removed so the start can be picked again.
				switch(--mCmdStep){
					case 0:
						Reset();
						mStepText0 = "Dialog";
						mStepTextExt = "";
						break;
					case 1:
						// i never changes. The loop relies on each deletion at mModelIndex
						// shrinking the collection until it is back to the size recorded at
						// construction.
						for(int i=mModelIndex;i!=mRaltaliaRef.ViewModell.boxCollection.Count;)
						{
							mRaltaliaRef.ViewModell.DeleteBoxElementAboutItem(i);
						}
						mRaltaliaRef.RefreshBoxesFromPlugin();
						break;
				}
				ShowCommandAndStatus();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		internal override void OnMouseMove_Window(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(mRaltaliaRef.IsBeingDragged() || mRightMouse)
					return;
				int breite = mRaltaliaRef.GetRunningCursorWidth();
				// mP0 is passed by reference and may be updated along with the returned point. A
				// null return means no point on the plane, and the frame is left as it is.
				VecXYZ pt = mRaltaliaRef.GetRunningPointOnPlane(mRefPlane,ref mP0,mRaltaliaRef.currentPickedObj);
				if(pt == null)
					return;
				mP2 = pt;
				mRaltaliaRef.ViewModell.ClearRunningObjs();
				switch (mCmdStep) {
					case 1:
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP0, breite, System.Drawing.Color.Blue);
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP2, breite, System.Drawing.Color.Red);
						mRaltaliaRef.AddRunningArrowObject(mP0,mP2);
						break;
					case 2:
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP0, breite, System.Drawing.Color.Blue);
						mRaltaliaRef.ViewModell.AddRuningCursorObj(mP2, breite, System.Drawing.Color.Red);
						mRaltaliaRef.AddRunningArrowObject(mP0,mP2);	
						// Old preview boxes are deleted before the dialog builds a new one from
						// mX1 and the current X, so only one preview exists at a time.
						for(int i=mModelIndex;i!=mRaltaliaRef.ViewModell.boxCollection.Count;)
						{
							mRaltaliaRef.ViewModell.DeleteBoxElementAboutItem(i);
						}
						((BeamCeilingDlg)mDlg).CreateManualPartition(mX1,mMatrix.MultPoint(mP2*100).X);
						break;
				}	
				mRaltaliaRef.RefreshRunningsFromPlugIn();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		internal override void OnKeyUp_Window(object sender,System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Escape cancels from any step: the preview boxes are removed first, then Reset
				// runs.
				if(e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					for(int i=mModelIndex;i!=mRaltaliaRef.ViewModell.boxCollection.Count;)
					{
						mRaltaliaRef.ViewModell.DeleteBoxElementAboutItem(i);
					}
					mRaltaliaRef.RefreshBoxesFromPlugin();
					Reset();
					mStepText0 = "Dialog";
					mStepTextExt = "";
					ShowCommandAndStatus();
				}
			}
			finally
			{
				// Runs even when a handler throws, so the host is never left with Escape disabled.
				mRaltaliaRef.AllowEscapeKey = true;
			}
		}
		#endregion
	}
}
