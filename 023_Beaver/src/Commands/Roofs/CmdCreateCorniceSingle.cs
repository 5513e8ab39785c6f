/*
 * A two-pick cornice command: step 1 takes a surface, step 2 takes a reference line, and both IDs
 * go to a non-modal cornice dialog. SetStep1 widens the pick filter to four surface types and
 * makes sure display group 1 includes 80400 and 80121 and is shown, so the 80121 nodes picked in
 * step 2 are in the displayed set. As in the one-pick cornice command, mDialogOpen blocks clicks
 * while the dialog is open. dlg_FormClosed restores the bar, Escape and boxes before restarting at
 * step 1.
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
	class CmdCreateCorniceSingle : CmdMdiBase
	{
        private int mSourceSurfaceID;
		/// <summary>
		/// Tree ID of the reference line chosen in step 2; it is handed to the dialog together with
		/// mSourceSurfaceID.
		/// </summary>
		private int mReflineID;
		private bool mDialogOpen = false;
		
		internal CmdCreateCorniceSingle(MDIParent parent, string commandText) : base(parent)
		{
            mTextFunction = commandText;
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("Refline-Sel");
            SetStep1();
		}
		
		private void SetStep1() 
        {
			mStep = 1;
			HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.TileSurfaces, 1);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80400);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80415);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80411);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80410);

            // Each filter entry is added only when missing, so repeated returns to step 1 do not
            // add it twice.
            if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 80400)) 
            {
                mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 80400);
            }
            if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 80121))
            {
                mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 80121);
            }
            // Group 1 is switched on every time, and the model is refreshed so the filter change
            // shows before the first pick.
            mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(1, true);
            mMdiParent.view.RefreshSolidModel(false);

			mSourceSurfaceID = -1;
			ShowCurrendStatus();
		}

		private void SetStep2()
		{
			try 
            {
				mStep = 2;
                // Step 2 switches the box type to reference lines and replaces the pick filter
                // with 80121 alone, so surfaces can no longer be picked.
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.ReflineLines, 1);
				mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80121);
				ShowCurrendStatus();
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}

        private void SetStep3() 
        {
            try
            {
                mStep = 3;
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
					// After the decrement, 0 ends the command, 1 restarts surface picking
					// (clearing mSourceSurfaceID), and 2 returns from step 3 to line picking.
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
				// A step 1 pick stores the surface and advances to line picking; a step 2 pick
				// stores the line and opens the dialog. Negative IDs are ignored in both steps.
				switch(mStep) 
                {
                    case 1:
                        if (cmdArgs.currentTreeID < 0) return;
					    mSourceSurfaceID = cmdArgs.currentTreeID;
					    SetStep2();
					    break;
                    case 2:
					    if (cmdArgs.currentTreeID < 0) return;
					    mReflineID = cmdArgs.currentTreeID;
					    ShowDialog();
                        break;
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}

		public override void OnContainerClick(object sender, EventArgs e) 
        {
			// Clicks are ignored while the dialog is open, so the stored surface and line cannot
			// change under it.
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
				switch(mStep) 
                {
                    case 1:
                        if (mCurrentTreeID < 0) return;
					    mSourceSurfaceID= mCurrentTreeID;
					    SetStep2();
					    break;
                    case 2:
					    if (mCurrentTreeID < 0) return;
					    mReflineID = mCurrentTreeID;
					    ShowDialog();
                        break;
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
        
        private bool BeingDragged 
        {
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
				// Unlike the one-pick command, which passes -1, this call passes the picked
				// reference line.
				Beaver.Forms.Roof.InsertCorniceDlg dlg = new Beaver.Forms.Roof.InsertCorniceDlg(mMdiParent, mSourceSurfaceID, mReflineID);
				dlg.TopMost = true;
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
		/// Reverses the changes ShowDialog made and restarts at step 1, which also resets the pick
		/// filter and display group for a new surface.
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
