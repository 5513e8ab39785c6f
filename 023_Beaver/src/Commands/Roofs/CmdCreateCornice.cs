/*
 * Lets the user pick an 80400 surface and opens a non-modal cornice dialog for it, passing -1
 * where the reference line would go. Picks reach ShowDialog in step 1 through OnCmdComeBack or
 * OnContainerClick, and a right click steps back. While the dialog is open, mDialogOpen makes
 * OnContainerClick ignore clicks, and the bar and child-view Escape are disabled. dlg_FormClosed
 * reverses all of that and restarts step 1.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver;
using Beaver.Common;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Roofs
{
	class CmdCreateCornice : CmdMdiBase
	{
        private int mSourceSurfaceID; 
		/// <summary>
		/// True from ShowDialog until the dialog's FormClosed handler runs.
		/// </summary>
		private bool mDialogOpen = false;
		
		internal CmdCreateCornice(MDIParent parent, string commandText) : base(parent)
		{
            mTextFunction = commandText;
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
            SetStep1();
		}
		
		private void SetStep1() 
        {
			mStep = 1;
			HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.TileSurfaces, 1);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80400);
			mSourceSurfaceID = -1;
			ShowCurrendStatus();
		}

		private void SetStep2()
		{
			try 
            {
				mStep = 2;
				ShowCurrendStatus();
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			try 
            {
				if (sender == null || cmdArgs == null) return;
				if (sender.IsBeingDragged) return;
				if (cmdArgs.mMouseButtonRigth) 
                {
					mStep--;
					switch(mStep) 
                    {
                        case 0:
                            mMdiParent.CommandsClear();
                            break;
                        case 1:
                            SetStep1();
                            break;
                        case 2:
                            SetStep2();
                            break;
					}
					return;
				}
				if (mStep == 1) 
                {
					if (cmdArgs.currentTreeID < 0) return;
					mSourceSurfaceID = cmdArgs.currentTreeID;
					ShowDialog();
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}

		public override void OnContainerClick(object sender, EventArgs e) 
        {
			// This is checked before the base handler, so no click reaches the view while the
			// cornice dialog is up.
			if (mDialogOpen) return;
			try 
            {
				base.OnContainerClick(sender, e);          
				if (BeingDragged) return;
				if (mMouseButtonRigth) 
                {
					mStep--;
					switch(mStep) 
                    {
                        case 0:
                            mMdiParent.CommandsClear();
                            break;
                        case 1:
                            SetStep1();
                            break;
                        case 2:
                            SetStep2();
                            break;
					}
					return;
				}
				if (mStep == 1) 
                {
					if (mCurrentTreeID < 0) return;
					mSourceSurfaceID = mCurrentTreeID;
					ShowDialog();
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
        
        private bool BeingDragged 
        {
		    // Same null-cast behaviour as the tile command: a non-ChildViewBase active child
		    // throws, and the catch in OnContainerClick logs it.
		    get { return (mMdiParent.ActiveChild as ChildViewBase).IsBeingDragged; }
		}
	
		public override void OnContainerMouseMove(object sender, MouseEventArgs e) 
        {
			try 
            {
				base.OnContainerMouseMove(sender, e);
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}

		private void ShowDialog()
		{
			try
            {
                // The dialog is shown modeless with Show, so this method returns at once and the
                // cleanup happens in dlg_FormClosed.
                Beaver.Forms.Roof.InsertCorniceDlg dlg = new Beaver.Forms.Roof.InsertCorniceDlg(mMdiParent, mSourceSurfaceID, -1);
				dlg.TopMost = true;
				// The handler is attached before Show, so closing by any route restores the state
				// set below.
				dlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(dlg_FormClosed);
				mDialogOpen = true;
				mMdiParent.SetWhatBarEnable(false, true);
				mMdiParent.mIsChildviewEscapeKeyAllowed = false;		
				dlg.Show();		
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}					

		/// <summary>
		/// Re-enables what ShowDialog disabled, drops the pick boxes and returns to step 1 for the
		/// next surface.
		/// </summary>
		private void dlg_FormClosed(object sender, FormClosedEventArgs e) 
        {
			mDialogOpen = false;
			mMdiParent.SetWhatBarEnable(true, true);
			mMdiParent.mIsChildviewEscapeKeyAllowed = true;		
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			SetStep1();
		}
	}
}
