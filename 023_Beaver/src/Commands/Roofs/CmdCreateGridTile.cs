/*
 * Places grid tiles on a roof surface. In step 1 the user picks a roof surface polygon; the click
 * stores its tree ID in IDCol and enters step 2. Step 2 at once opens GridTileSpacing for that ID
 * and then returns to step 1. The second constructor can start from the current box selection
 * instead of a click.
 */
using System;
using System.Windows.Forms;
using Beaver.Commands;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using BeaverDll;
using Beaver.Forms.Roof;
using Beaver.Common.Roof;
using System.Collections.Generic;
namespace Beaver.Commands.Roofs
{
	public class CmdCreateGridTile : CmdHowBase
	{
		EqPlane mRefPlane;
		public CmdCreateGridTile(CmdMdiBase parentCmd)
			: base((CmdMdiBase)parentCmd)
		{
			TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
			this.mTextFunction = SetString.mStRoofGridTile;
			this.mTextStep1 = SetString.mStRoofGridTileSelected;
			this.SetStepOne();
		}
		/// <summary>
		/// When iStartStep is not 1, the tree ID of the last entry in the box collection becomes
		/// IDCol. If the collection does not hold exactly one entry, step one is set up first. With
		/// zero entries IDCol stays -1, and SetStepTwo falls back to step one.
		/// </summary>
		public CmdCreateGridTile(CmdMdiBase parentCmd, ChildViewBase ChildView, int iStartStep)
			: base((CmdMdiBase)parentCmd)
		{
			mTextFunction = SetString.mStRoofGridTile;
			mTextStep1 = SetString.mStRoofGridTileSelected;
			mChildView = ChildView;
			if (iStartStep == 1)
			{
				SetStepOne();
				return; 
			}

			List<MBaseObj> bases = mMdiParent.project.D3DModelCache.boxCollection;
			if (bases.Count != 1)
			{
				SetStepOne();
			}
			foreach (MBaseObj b in bases)
			{
				IDCol = b.mTreeID;
			}
			SetStepTwo();
			
		}

		protected void SetStepOne()
		{
			if (mMdiParent == null) return;
			// Picking is limited to polygons of the project's roof surfaces.
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Polygons;
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
			
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			this.mStep = 1;
			ShowCurrendStatus();
		}

		/// <summary>
		/// Tree ID of the chosen roof surface; -1 until one is picked.
		/// </summary>
		int IDCol = -1;
		
		protected void SetStepTwo()
		{
			if(mMdiParent == null)return;
			this.mStep = 2;
			// The dialog opens only while something is still selected; either way the command ends
			// back in step one, ready for the next surface.
			if (mMdiParent.project.D3DModelCache.boxCollection.Count > 0)
			{
				ShowCurrendStatus();
				CreateGridTile();
				SetStepOne();
			}
			else SetStepOne(); 

		

		}
		
		/// <summary>
		/// Returns true when the dialog closed without cancel. Returns false when nothing is
		/// selected, no surface ID is set, the dialog was cancelled or an exception was logged.
		/// </summary>
		protected bool CreateGridTile()
		{
			try
			{
				if (mMdiParent.countBoxElements <= 0)
					return false;
				
				if(IDCol < 0)return false;
				using (GridTileSpacing pDlg = new GridTileSpacing(mMdiParent, this.mChildView, IDCol))
				{
					pDlg.ShowDialog();
					if (pDlg.canceled == false)
						return true;
				}
				return false;
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
				return false;
			}
		}
		public override void ShowCurrendStatus()
		{
			mMdiParent.SetStatusBarText_Function(this.mTextFunction);
			string pText = this.getStepText(this.mStep);
			// The extension text is appended only when the step has its own prompt.
			if (pText.Length > 0)
				mMdiParent.SetStatusBarText_ToDo(pText + this.mTextStepExt);
		}

		#region [-----------------Virtual mouse functions--------------------]
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				this.mChildView = (ChildViewBase)sender;
				if (!this.mChildView.IsBeingDragged && !this.mMouseButtonRigth)
				{
					switch (mStep)
					{
						case 1:
							// The hover preview is drawn only while a node is under the cursor;
							// mRefPlane is passed by ref to Place_RunningPlane.
							if (mCurrentTreeID >= 0)
							{
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();
								Place_RunningPlane( ref mRefPlane);
								mMdiParent.view.RefreshBoxes();
							}
							break;
						case 2:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							mMdiParent.view.RefreshBoxes();
							break;
					}
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				this.mChildView = (ChildViewBase)sender;
				if (!this.mChildView.IsBeingDragged && mMouseButtonRigth)
				{
					// A right click steps back: from step 1 to 0 it leaves the command, and from
					// step 2 to 1 it restarts selection.
					switch (--mStep)
					{
						case 0: GoBack(); return;//zur Ausgangsposition
						case 1: SetStepOne(); return;//zurück
					}
				}
				if (this.mChildView.IsBeingDragged)
					return;
				switch (mStep)
				{
					case 1:
						if (mCurrentTreeID < 0)
							return;
						
							IDCol = this.mCurrentTreeID;
							SetStepTwo(); 
							
						break;
					case 2:
						break;
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}
		#endregion
	}
}
