/*
 * Opens a list session for a CAD tree. The StartingList overloads record the button-toggle
 * delegate and, in one case, the Nemetschek flag, then defer to StartList. StartList builds a
 * ListProjekt and shows the options dialog. On OK it opens the list MDI window, either modelessly
 * with the host's buttons disabled until the window closes, or modally when no toggle delegate was
 * given. The part id and length pairs are copied into mIDsAndLength when the modal window or the
 * cancelled dialog returns, or when the modeless window closes.
 */
using System;
using System.Windows;
using VelveRix;

using MCppLink;
using DLG = System.Windows.Forms;
using System.Collections.Generic;
using BeaverDll.Common;

namespace BeaverLists.Starting
{
    public class ListStarter
    {
        public static readonly string mListVersion = "2.0.0.1";
		/// <summary>
		/// Not updated until the session ends, so in the modeless path it still holds its earlier
		/// value when StartList returns.
		/// </summary>
		public List<KeyValue<int, double>> mIDsAndLength = null;
		public bool mIsCalledFromNemetschek = false;
		
		private ListProjekt mListProj;
		private ActiveDeaktivateButtons mAdButton = null;
		/// <summary>
		/// Startet Neue Liste
		/// </summary>
        public DLG.DialogResult StartingList(NCTreeStructW originalTree,
											ICheckActivHandler isActiv, 
											IGetAperture getAperture,IHighlightTimbersHandler ht, 
											IInsertTableToViewHandler it, 
											ActiveDeaktivateButtons adbutton,
											int currStorey,
											int currBuildSecID,
											int currLayNum,
											string PathAndFileName, 
											bool useRoofTileEdges,
											bool canExportInView)
        {
			// Must be set before StartList, which uses a non-null value to choose the modeless
			// path.
			this.mAdButton = adbutton;
            return StartList(originalTree,
                             isActiv,
							 getAperture,ht,it, currStorey,currBuildSecID, currLayNum, PathAndFileName, useRoofTileEdges, canExportInView);
        }
		/// <summary>
		/// This starts the list from nemetschek.
		/// </summary>
        public DLG.DialogResult StartingList(NCTreeStructW originalTree,
											ICheckActivHandler isActiv,
											IGetAperture getAperture,IHighlightTimbersHandler ht,
											IInsertTableToViewHandler it, 
											ActiveDeaktivateButtons adbutton, 
											int currStorey,
											int currBuildSecID, 
											int currLayNum, 
											string PathAndFileName,
											bool isCalledFromNemetschek, bool useRoofTileEdges, bool canExportInView)
        {
			
			this.mAdButton = adbutton;
			this.mIsCalledFromNemetschek = isCalledFromNemetschek;
			return StartList(originalTree,isActiv,getAperture, ht, it, currStorey,currBuildSecID, currLayNum, PathAndFileName, useRoofTileEdges, canExportInView);
        }
		/// <summary>
		/// StartList is the function that checks all prerequisits for starting the list and starts the higher order functions.
		/// </summary>
        public DLG.DialogResult StartList(NCTreeStructW originalTree,
											ICheckActivHandler isActiv, IGetAperture getAperture, 
											IHighlightTimbersHandler ht, IInsertTableToViewHandler it,
											int currStorey,int currBuildSecID, int currLayNum, 
											string PathAndFileName, bool useRoofTileEdges, bool canExportInView)
		{
			try
			{
				this.mListProj = new ListProjekt(originalTree,isActiv,getAperture, useRoofTileEdges);
				// Copied onto the project before the options dialog receives it.
				this.mListProj.mIsCalledFromNemetschek = this.mIsCalledFromNemetschek;
				ListForms.GenerellDialogs.OptionsDlg theOptions = null;
				if(!mIsCalledFromNemetschek)
				{
					theOptions = new ListForms.GenerellDialogs.OptionsDlg(this.mListProj, currStorey, currBuildSecID, currLayNum);
				}
				else
				{
					theOptions = new ListForms.GenerellDialogs.OptionsDlg(this.mListProj, currStorey, currBuildSecID, currLayNum,false,true);
				}
				theOptions.HiTim = ht;
				if(theOptions.ShowDialog() == DLG.DialogResult.OK)
				{
					BeaverLists.Bases.ProjInfo theInfo = theOptions.ProjectInfoObj;
					if (theInfo != null)
						theInfo.mRaltaLiaFile = PathAndFileName;
					// A null info leaves the project's previous info in place, because SetProjInfo
					// then returns false without storing it.
					this.mListProj.SetProjInfo(theInfo);
					this.mListProj.ProjDefaults.DecimalPoints = theOptions.DecimalsCount;
					ListMDI mdi = new ListMDI(this.mListProj,ht, it, canExportInView);
					if (mIsCalledFromNemetschek)
					{
						mdi.ShowInTaskbar = false;
						mdi.MinimizeBox = false;
					}
					// Modeless path: the window stays on top and the host's buttons are turned off
					// through Invoke(false), and DialogClosing turns them back on. OK is returned
					// at once, before the user has worked with the list.
					if (this.mAdButton != null)
					{
						mdi.FormClosing +=new DLG.FormClosingEventHandler(this.DialogClosing);
						mdi.TopMost = true;
						this.mAdButton.Invoke(false);
						mdi.Show();
						return DLG.DialogResult.OK;
					}
					else 
					{
						// The modal path blocks until the window closes, then takes the lengths
						// collected during the session.
						DLG.DialogResult ret = mdi.ShowDialog();
						mIDsAndLength = this.mListProj.ID_And_Length_Pairs;
						return ret;
					}
				}
				else
				{
					// The project is new, so this holds only what the options dialog may have
					// stored.
					mIDsAndLength = this.mListProj.ID_And_Length_Pairs;
					return DLG.DialogResult.Cancel;
				}
			}
			catch(Exception x)
			{
				CommonList.ListError.AddErrorToList(x);
				return DLG.DialogResult.Cancel;
			}
		}
		/// <summary>
		/// Function is called when mdi form is closing.
		/// </summary>
		private void DialogClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			mIDsAndLength = this.mListProj.ID_And_Length_Pairs;
			this.mAdButton.Invoke(true);
		}
    }
}
