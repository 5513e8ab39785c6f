/*
 * Menu and toolbar handlers of the main MDI window for measurement overlays, property display,
 * licence and help actions, printing, drag-and-drop opening, snap options and opening or reusing
 * views. Most actions go to the active child view, either the tracked ActiveChild or, right after
 * a child was activated, mActiveView. Each view-opening button first looks for a matching open
 * child, then for a matching saved view among the window menu entries. If one is found,
 * ViewSelectionDlg lets the user reuse it; otherwise a new view is created through the matching
 * menu handler. Exceptions in most handlers are passed to Globals.AddError instead of being
 * rethrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;

using System.Windows.Forms;
using System.Drawing.Printing;

using DevComponents.DotNetBar;
using BeaverDll.Common;
using MCppLink;
using BeaverDll.Sounds;
using System.Management;
using BeaverDll;


namespace Beaver
{
	public partial class MDIParent : Office2007Form
	{
		/// <summary>
		/// Toggles the clicked measurement menu item and shows or removes the matching 3D area
		/// measurement in the active 2D view.
		/// </summary>
		private void menuItemMesure_Click(object sender, System.EventArgs e)
		{
			try
			{
				ButtonItem btnSender = sender as ButtonItem;
				// A null or non-ChildView2D active child makes a later step throw, and the catch
				// below logs it.
				ChildView2D actView = (ChildView2D) ActiveChild;

				if (btnSender == null) return;

				// These defaults remain if the sender's name matches no case, so the discard
				// branch then runs with text number 0.
				bool checkBoxChecked = false;
				int nodeID = 0;
				int actTxtNo = 0;
				string nodeValue = "";

				// Each case flips its item's Checked state and uses the new value as
				// checkBoxChecked, together with a node ID, a text number and a text key for the
				// view.
				switch (btnSender.Name)
				{
					case "menuItemPolyPlate":
						checkBoxChecked = (menuItemPolyPlate.Checked = !menuItemPolyPlate.Checked);
						nodeID = 10502;
						actTxtNo = 81045;
						nodeValue = "Txt-Plate";
						break;
					case "menuItemRoofArea":
						checkBoxChecked = (menuItemRoofArea.Checked = !menuItemRoofArea.Checked);
						nodeID = 80400;
						actTxtNo = 81046;
						nodeValue = "Txt-RoofArea";
						break;	
					case "menuItemViewArea":
						checkBoxChecked = (menuItemViewArea.Checked = !menuItemViewArea.Checked);
						nodeID = 80463;
						actTxtNo = 81047;
						nodeValue = "Txt-ViewArea";
						break;	
					case "menuItemRoughArea":
						checkBoxChecked = (menuItemRoughArea.Checked = !menuItemRoughArea.Checked);
						nodeID = 80460;
						actTxtNo = 81048;
						nodeValue = "Txt-RoughArea";
						break;
					case "menuItemIsolationArea":
						checkBoxChecked = (menuItemIsolationArea.Checked = !menuItemIsolationArea.Checked);
						nodeID = 80462;
						actTxtNo = 81049;
						nodeValue = "Txt-IsoArea";
						break;
					case "menuItemBrickArea":
						checkBoxChecked = (menuItemBrickArea.Checked = !menuItemBrickArea.Checked);
						nodeID = 80461;
						actTxtNo = 81050;
						nodeValue = "Txt-BrickArea";
						break;
					case "menuItemViewRoofArea":
						checkBoxChecked = (menuItemViewRoofArea.Checked = !menuItemViewRoofArea.Checked);
						nodeID = 80463;
						actTxtNo = 81051;
						nodeValue = "Txt-ViewRoofArea";
						break;	
					case "buttonItemTimberFreePlate":
						checkBoxChecked = (buttonItemTimberFreePlate.Checked = !buttonItemTimberFreePlate.Checked);
						nodeID = 10503;
						actTxtNo = 81052;
						nodeValue = "Txt-PlateLayer";
						break;	
				}

				// The same text number is passed both when adding and when discarding, so it
				// identifies the measurement to remove later.
				if (checkBoxChecked)
					actView.RefreshArea3DMeasureView(nodeID, actTxtNo, nodeValue, this);
				else
					actView.DiscardArea3DMeasure(actTxtNo);
			}
			catch( Exception ex )
			{
				Globals.AddError(ex);
			}
		}


		
		/// <summary>
		/// Toggles stair measurement in the active 2D view; nothing happens, not even the toggle,
		/// when the active child is not a ChildView2D.
		/// </summary>
		private void menuItemMeasureStair_Click(object sender, System.EventArgs e)
		{
			try
			{
				ChildView2D childView = ActiveChild as ChildView2D;
				if (childView == null) return;	

				menuItemMeasureStair.Checked = ! menuItemMeasureStair.Checked;

				if( menuItemMeasureStair.Checked )
					childView.RefreshStairMeasurement();
				else
					childView.DiscardStairMeasurement();
			}
			catch( Exception ex )
			{
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Flips the dimension-properties item and redraws all property overlays, but only when a
		/// view exists and its mPermitToRefresh flag is set.
		/// </summary>
		private void menuItemShowDimensionProps_Click(object sender, System.EventArgs e)
		{
			if (view == null) return;
			if (!view.mPermitToRefresh) 
				return;

			menuItemShowDimensionProps.Checked = !menuItemShowDimensionProps.Checked;

			RefreshAll();
		}

		/// <summary>
		/// True if at least one of the five property menu items is checked. RefreshAll uses this to
		/// decide whether to fall back to showing every kind.
		/// </summary>
		private bool AnyMenuItemChecked()
		{
			return menuItemPartProps.Checked || menuItemCollarbeamLength.Checked 
				|| menuItemRidgestrapLength.Checked || menuItemTimberworkProps.Checked 
				|| menuItemPurlinLength.Checked;
		}
		/// <summary>
		/// Returns false for an empty argument list and true as soon as any argument is true.
		/// </summary>
		public bool AnyItemChecked(params bool[] items)
		{
			return items.Any(b => b);
		}

		/// <summary>
		/// Removes all four property overlays first, so overlays whose items were unchecked
		/// disappear, then redraws only the checked kinds.
		/// </summary>
		private void RefreshAll()
		{
			view.DiscardPurlinProps(false);
			view.DiscardPartProps(false);
			view.DiscardTimberworkProps(false);
			view.DiscardCollarbeamProps(false);
			if (menuItemPartProps.Checked)
				view.RefreshPartProps(false);
			// The collarbeam and ridge-strap length items share one collarbeam overlay, so either
			// one brings it back.
			if (menuItemCollarbeamLength.Checked || menuItemRidgestrapLength.Checked)
				view.RefreshCollarbeamProps(false);
			if (menuItemTimberworkProps.Checked)
				view.RefreshTimberworkProps(false);
			if (menuItemPurlinLength.Checked)
				view.RefreshPurlinProps(false);

			// With nothing checked, every overlay is shown; the collarbeam one is drawn through
			// ForceRefreshCollarbeamProps rather than the normal refresh.
			if (!AnyMenuItemChecked() )
			{
				view.RefreshPartProps(false);
				view.ForceRefreshCollarbeamProps(false);
				view.RefreshTimberworkProps(false);
				view.RefreshPurlinProps(false);
			}
		}


		/// <summary>
		/// Shows the general properties dialog modally and disposes it once it closes.
		/// </summary>
		private void menuItemPropertysGenerell_Click(object sender, System.EventArgs e)
		{
			Forms.PropertysGenerellDlg propsDlg = new Forms.PropertysGenerellDlg(this);
			propsDlg.ShowDialog();
			propsDlg.Dispose();
		}

        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            Forms.About aboutDlg = new Forms.About(this);
            aboutDlg.ShowDialog();
            aboutDlg.Dispose();
        }



        private void menuItemUserID_Click(object sender, System.EventArgs e)
        {
            // Shows the number returned by SoundControl.GetOldHardlockNumber in a plain message
            // box.
            MessageBox.Show(SoundControl.GetOldHardlockNumber().ToString());
        }

        /// <summary>
        /// Starts the activation tool from LicenseManagerPath, or by bare file name when that path
        /// is null or empty, waits for it to exit, then reloads licence state.
        /// </summary>
        private void menuItemGetLicence_Click(object sender, EventArgs e)
        {
            try
            {
                Process P = null;
                if (Globals.LicenseManagerPath != null && Globals.LicenseManagerPath != "")
                    P = System.Diagnostics.Process.Start(Globals.LicenseManagerPath + "\\ActivationTool.exe");
                else
                    P = System.Diagnostics.Process.Start("ActivationTool.exe");

                // Checks every 10 seconds whether the tool has exited; the handler does not return
                // until then.
                while (!P.HasExited) { System.Threading.Thread.Sleep(10000); }

                //Nach Schließen des Programmes Lizenzen wieder laden
                SoundControl.s_LogOut();
                // The reload order is log out, init with product, regenerate, update menus, then
                // update the toolbar. menuItemReadLicense_Click repeats this sequence without
                // starting the tool.
                mSounder.InitSoundsWithProduct();
                GenerateSounds();
                MenuSounds(false);
                LicenseViewToolbar();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        private void menuItemReadLicense_Click(object sender, System.EventArgs e)
        {
            try
            {
                SoundControl.s_LogOut();
                mSounder.InitSoundsWithProduct();
                GenerateSounds();
                MenuSounds(false);
                LicenseViewToolbar();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
		private void menuItemHaspKeyID_Click(object sender, System.EventArgs e)
		{
			try
			{
                bool internet;
                // GetHaspKeyID also returns an internet flag through its out parameter, but only
                // the returned text is shown.
                DevComponents.DotNetBar.MessageBoxEx.Show(mSounder.GetHaspKeyID(out internet), "Hasp Key id");
			}
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
		}

		private void menuItemCreateC2V_Click(object sender, System.EventArgs e)
		{
			try
			{
				mSounder.CreateC2VFile();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void menuItemCalmevexSlID_Click(object sender, System.EventArgs e)
		{
			try
			{
                DevComponents.DotNetBar.MessageBoxEx.Show(mSounder.GetCalmevexSLID());
			}
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
		}

		private void menuItemCreateK2W_Click(object sender, System.EventArgs e)
		{
			try
			{
				mSounder.CreateK2WFile();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void menuItemNewVersion_Click(object sender, System.EventArgs e)
		{
			try
			{
				showInnovations(null);
			}
			catch( Exception ex )
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Opens the release notes: a local index.html next to the program folder if present,
		/// otherwise a web page, otherwise a text file in a dialog. Afterwards it clears TopMost
		/// and closes dlg when one is passed.
		/// </summary>
		public void showInnovations(Beaver.Forms.Generell.VersionInnovationsDlg dlg)
		{
			string testPath = Globals.mProgramPath;
			bool isOnline = false;
			try
			{
				if (File.Exists(Globals.mProgramPath + "..\\Neuerungen\\index.html"))
				{
					Process.Start(Globals.mProgramPath + "..\\Neuerungen\\index.html");
				}
				else
				{
					try
					{
						
						// The web address comes from the string table key "WebSitePath".
						testPath = StrMan.FindStringByKey("WebSitePath");
						System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();

						// Connectivity is checked by pinging a public host. If the ping does not
						// succeed, nothing opens and no dialog appears.
						isOnline = pingSender.Send("www.google.de").Status == System.Net.NetworkInformation.IPStatus.Success;
						if (isOnline)
						{
							Process.Start(testPath);
						}
					}
					catch (Exception)
					{
						testPath = Globals.mProgramPath + "Version 16 News.txt";
						Forms.Generell.VersionInfoDlg infoDlg = new Beaver.Forms.Generell.VersionInfoDlg(this, testPath);
						infoDlg.ShowDialog();
						
					}
				}
			}
			catch (Exception)
			{
				//Keine Neuerungen gefunden.
			}
			// Runs on every path, including when the outer catch swallowed an error.
			this.TopMost = false;
			if (dlg != null)
				dlg.Close();
		}
		
		private void menuItemHelpMe_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The manual file name comes from the string table key "manual", so the opened PDF
				// follows the string table. A missing file is silently ignored.
				string testPath = Globals.mProgramPath + "..\\Manual\\" + StrMan.FindStringByKey("manual") + ".pdf";
				
				if (File.Exists(testPath))
				{
					Process.Start(testPath);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void tBarBtnShowAll_Click(object sender, System.EventArgs e)
		{
			menuZoomAll_Click(null, null);
		}

		/// <summary>
		/// 3D views print themselves; every other active child goes through
		/// mBeaverLoad.PrintChild2D. tBarButtonPdf_Click does the same with true as the first
		/// argument.
		/// </summary>
		private void tBarBtnPrint_Click(object sender, System.EventArgs e)
		{
			if (ActiveChild is ChildView3D)
				((ChildView3D)ActiveChild).PrintCurrendView(false, true);
			else
				mBeaverLoad.PrintChild2D(false);
		}

		private void tBarButtonPdf_Click(object sender, System.EventArgs e)
		{
			if (ActiveChild is ChildView3D)
				((ChildView3D)ActiveChild).PrintCurrendView(true, true);
			else
				mBeaverLoad.PrintChild2D(true);
		}
		
		#region drag and drop from file manager
		
		private void MDIParent_MdiChildActivate(object sender, System.EventArgs e)
		{
			if (ActiveChild == null) return;
			// If the tracked child is no longer the MDI active child, the reference is cleared,
			// so ActiveChild falls back to ActiveMdiChild; with no MDI child left no activation
			// call is made.
			if (ActiveChild != ActiveMdiChild) ActiveChild = null;
			if (ActiveChild != null) ((ChildViewBase) ActiveChild).ChildViewBase_Activated(true);
		}

		/// <summary>
		/// Closes all children first, then opens the first dropped file as a project unless its
		/// extension is "lic". Children are closed even when the file is not opened.
		/// </summary>
		private void MDIParent_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			CloseAllChilds();
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
			string SLPath = files[0];
			// Example: for "C:\p\roof.LIC", the text after the last dot is "LIC", which equals
			// "lic" case-insensitively, so nothing opens. A path with no dot gives index -1, and
			// the whole path is then compared.
			int ind = SLPath.LastIndexOf(".");
			string extension = SLPath.Remove(0, ind + 1);
			if (String.Compare(extension, "lic", true) != 0)
			{
				mBeaverLoad.OpenProject(SLPath);

				// Neues Projekt der LOF-Liste hizufügen
				comData.mLOFList.InsertLOF(SLPath);
				SetLOFBtns();
				menuItemSendAbbund.Enabled = true;
			}
		}

		/// <summary>
		/// Only file drops are accepted; other data leaves the effect unchanged, so the drop is
		/// refused.
		/// </summary>
		private void MDIParent_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
				e.Effect = DragDropEffects.All;
		}
		
		#endregion
		
		#region Eigenschaften
		
		/// <summary>
		/// Keeps the button checked while the active child's view settings run, then clears it.
		/// Without an active child it is cleared at once.
		/// </summary>
		private void btnSightProperty_Click(object sender, System.EventArgs e)
		{
			btnSightProperty.Checked = true;
			ChildViewBase curChild = (ChildViewBase) ActiveChild;
			if (curChild == null)
			{
				btnSightProperty.Checked = false;
				return;
			}
			curChild.menueItemViewSettings();
			btnSightProperty.Checked = false;
		}
		
		#endregion

		/// <summary>
		/// Scans the window menu entries up to the first one with BeginGroup set and returns true
		/// when one maps to a saved view whose machine number equals sMachine.
		/// </summary>
		private Boolean findSavedViews(int sMachine)
		{

			int index = 0;
			while (!(Boolean)(windowItem.SubItems[index].BeginGroup))
			{
				// The entry text is looked up in the closed-view list, and the resulting node is
				// made current so its machine number can be read. Entries whose node cannot be
				// made current are skipped.
				int lt = comData.mClosedViewList.Find(windowItem.SubItems[index].Text);
				if (!NcTree.NODE_SetAsCurrent(lt))
				{
					index++;
					continue;
				}

				if (NcTree.NODE_GetMachineNumber() == sMachine)
				{
					return true;
				}
				index++;
			}
			return false;
		}

		/// <summary>
		/// i is 1 when an open 3D child or a saved view with machine number 82002 exists; only then
		/// is the selection dialog shown.
		/// </summary>
		private void btnNew3D_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildView3D)
				{
					i++;
					break;
				}
			}
			if (i == 0) 
			{
				if (findSavedViews(82002))
				{
					i++;
				}

			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.NONE, 82002, this);
				viewDlg.ShowDialog(this);
				// Cancel ends here. Choosing an existing window raises its click, and any other
				// close falls through to creating a new view.
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}

				menuNewView_Click(null, null);
		}

		/// <summary>
		/// Same flow as btnNew3D_Click, but matching open ChildView2D children of type TOP, and
		/// saved views with machine number 82001 whose stored VisualAngles.viewTyp equals 1.
		/// </summary>
		private void btnNew2DTop_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildView2D && ((ChildView2D)MdiChildren[iMcount]).mVisualAngles.viewTyp == eViewTypes.TOP)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				int index = 0;
				while (!(Boolean)(windowItem.SubItems[index].BeginGroup))
				{
					int lt = comData.mClosedViewList.Find(windowItem.SubItems[index].Text);
					if (!NcTree.NODE_SetAsCurrent(lt))
					{
						index++;
						continue;
					}

					// The stored view type is parsed with Int32.Parse, so a non-numeric value
					// throws here; this handler has no catch.
					if (NcTree.NODE_GetMachineNumber() == 82001 && Int32.Parse(NcTree.NODE_AttribGet("VisualAngles.viewTyp").cVal) == 1)
					{
						i++;
						break;
					}
					index++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.TOP, 82001, this);
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			menuNew2DTop_Click(null, null);
		}

	

		/// <summary>
		/// Gives other code the window menu button whose subitems list open and saved views.
		/// </summary>
		public DevComponents.DotNetBar.ButtonItem GetWindowItem()
		{
			return windowItem;
		}
		/// <summary>
		/// Same flow as btnNew2DTop_Click, for LEFT with stored view type 3.
		/// </summary>
		private void btnNew2DLeft_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildView2D && ((ChildView2D)MdiChildren[iMcount]).mVisualAngles.viewTyp == eViewTypes.LEFT)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				int index = 0;
				while (!(Boolean)(windowItem.SubItems[index].BeginGroup))
				{
					int lt = comData.mClosedViewList.Find(windowItem.SubItems[index].Text);
					if (!NcTree.NODE_SetAsCurrent(lt))
					{
						index++;
						continue;
					}

					if (NcTree.NODE_GetMachineNumber() == 82001 && Int32.Parse(NcTree.NODE_AttribGet("VisualAngles.viewTyp").cVal) == 3)
					{
						i++;
						break;
					}
					index++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.LEFT, 82001, this);
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			menuNew2DLeft_Click(null, null);
		}

		/// <summary>
		/// Same flow as btnNew2DTop_Click, for RIGHT with stored view type 5.
		/// </summary>
		private void btnNew2DRight_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildView2D && ((ChildView2D)MdiChildren[iMcount]).mVisualAngles.viewTyp == eViewTypes.RIGHT)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				int index = 0;
				while (!(Boolean)(windowItem.SubItems[index].BeginGroup))
				{
					int lt = comData.mClosedViewList.Find(windowItem.SubItems[index].Text);
					if (!NcTree.NODE_SetAsCurrent(lt))
					{
						index++;
						continue;
					}

					if (NcTree.NODE_GetMachineNumber() == 82001 && Int32.Parse(NcTree.NODE_AttribGet("VisualAngles.viewTyp").cVal) == 5)
					{
						i++;
						break;
					}
					index++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.RIGHT, 82001, this);
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			menuNewView2DRight_Click(null, null);
		}

		/// <summary>
		/// Same flow as btnNew2DTop_Click, for FRONT with stored view type 2.
		/// </summary>
		private void btnNew2DFront_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildView2D && ((ChildView2D)MdiChildren[iMcount]).mVisualAngles.viewTyp == eViewTypes.FRONT)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				int index = 0;
				while (!(Boolean)(windowItem.SubItems[index].BeginGroup))
				{
					int lt = comData.mClosedViewList.Find(windowItem.SubItems[index].Text);
					if (!NcTree.NODE_SetAsCurrent(lt))
					{
						index++;
						continue;
					}

					if (NcTree.NODE_GetMachineNumber() == 82001 && Int32.Parse(NcTree.NODE_AttribGet("VisualAngles.viewTyp").cVal) == 2)
					{
						i++;
						break;
					}
					index++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.FRONT, 82001, this);
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			menuNew2DFront_Click(null, null);
		}

		/// <summary>
		/// Same flow as btnNew2DTop_Click, for BACK with stored view type 4.
		/// </summary>
		private void btnNew2DBack_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildView2D && ((ChildView2D)MdiChildren[iMcount]).mVisualAngles.viewTyp == eViewTypes.BACK)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				int index = 0;
				while (!(Boolean)(windowItem.SubItems[index].BeginGroup))
				{
					int lt = comData.mClosedViewList.Find(windowItem.SubItems[index].Text);
					if (!NcTree.NODE_SetAsCurrent(lt))
					{
						index++;
						continue;
					}

					if (NcTree.NODE_GetMachineNumber() == 82001 && Int32.Parse(NcTree.NODE_AttribGet("VisualAngles.viewTyp").cVal) == 4)
					{
						i++;
						break;
					}
					index++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.BACK, 82001, this);
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			menuNew2DBack_Click(null, null);
		}

		/// <summary>
		/// Same flow as btnNew3D_Click, for perspective drawings with machine number 82007.
		/// </summary>
		private void btnNewPerspective_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildPerspectiveDrawing)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				if (findSavedViews(82007))
				{
					i++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.NONE, 82007, this);
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			menuItemPerspective_Click(null, null);
		}

		private void btnManageWindows_Click(object sender, System.EventArgs e)
		{
			try
			{
				Forms.Generell.WindowManagementDlg mgntDlg = new Beaver.Forms.Generell.WindowManagementDlg(this);
				mgntDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// 1,000,000 ticks is 0.1 second. A click within that time after mTimeAcitvateChild
		/// refreshes mActiveView and refocuses it; later clicks use ActiveChild.
		/// </summary>
		private void btnRefresh2D_Click(object sender, System.EventArgs e)
		{
			if (System.DateTime.Now.Ticks - mTimeAcitvateChild.Ticks < 1000000)
			{
				((ChildView2D)mActiveView).Refresh2D();
				mActiveView.Focus();
			}
			else
				((ChildView2D)ActiveChild).Refresh2D();
		}

		/// <summary>
		/// A right click opens the title block manager, unless favOnOffMItem is checked.
		/// </summary>
		private void btnSchriftfeld_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right && !favOnOffMItem.Checked)
			{
				Form dlg = new Forms.Elements2D.TitleBlockManagerDlg(comData.mNormStyles.mFontList,this);
				dlg.Owner = this;
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// The four pick buttons and the ortho button each copy their Checked state into a static
		/// flag read elsewhere.
		/// </summary>
		private void btnPickEndpoint_Click(object sender, System.EventArgs e)
		{
			BeaverDll.Common.Globals.mPickEndpoint = btnPickEndpoint.Checked;
		}

		private void btnPickCenterpoint_Click(object sender, System.EventArgs e)
		{
			BeaverDll.Common.Globals.mPickCenterpoint = btnPickCenterpoint.Checked;
		}

		private void btnPickInterpoint_Click(object sender, System.EventArgs e)
		{
			BeaverDll.Common.Globals.mPickInterpoint = btnPickInterpoint.Checked;
		}

		private void btnPickEdgepoint_Click(object sender, System.EventArgs e)
		{
			BeaverDll.Common.Globals.mPickEdgepoint = btnPickEdgepoint.Checked;
		}

		private void btnMoveOrtho_Click(object sender, System.EventArgs e)
		{
			Beaver.Commands.CmdMdiBase.mMoveOrtho = btnMoveOrtho.Checked;
		}

		private void menuItemWindowSettings_Click(object sender, System.EventArgs e)
		{
			ChildViewBase child = ActiveChild as ChildViewBase;
			if (child == null)
				return;

			child.menuItemWindowSettings_Click(null, null);
		}

		/// <summary>
		/// Uses the same 0.1 second rule as btnRefresh2D_Click to choose between mActiveView and
		/// ActiveChild, then opens that view's window settings.
		/// </summary>
		private void buttonItemCurrentWindow_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (System.DateTime.Now.Ticks - mTimeAcitvateChild.Ticks < 1000000)
				{
					((ChildViewBase2D)mActiveView).menuItemWindowSettings_Click(mActiveView, null);
					mActiveView.Focus();
				}
				else
					((ChildViewBase2D)ActiveChild).menuItemWindowSettings_Click(ActiveChild, null);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Only a left press starts moving the sheet, with the same 0.1 second choice of target
		/// view.
		/// </summary>
		private void btnMoveSheet_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					if (System.DateTime.Now.Ticks - mTimeAcitvateChild.Ticks < 1000000)
					{
						((ChildViewBase2D)mActiveView).menuItemMovePaper_Click(null, null);
						mActiveView.Focus();
					}
					else
						((ChildViewBase2D)ActiveChild).menuItemMovePaper_Click(null, null);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Clears the toolbar states, marks this button, ends any pending command through
		/// PrepareNewCommand, then adds the 3D component view command.
		/// </summary>
		private void btn3DCompView_Click(object sender, System.EventArgs e)
		{
			resetToolbars();
			((ButtonItem)sender).Checked = true;
			PrepareNewCommand(null, null);
			mCommands.Add(new Beaver.Commands.CmdComponent3DView(this));
		}

		/// <summary>
		/// Follows the view-reuse flow with machine number 82006. The extra dialog argument, and
		/// the final creation step, apply only when the active child is neither a roof section nor
		/// a single-component drawing.
		/// </summary>
		private void btnSectionDrawing_Click(object sender, System.EventArgs e)
		{
			resetToolbars();
			((ButtonItem)sender).Checked = true;
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				if (findSavedViews(82006))
				{
					i++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.NONE, 82006, this, !(ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D) && !(ActiveChild is ChildSingleCompDrawing2D));
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			// When the active child is one of those drawings, no new section drawing is created
			// after the dialog.
			if (!(ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D) && !(ActiveChild is ChildSingleCompDrawing2D))
					menuItemSectionDrawing_Click(null, null);
		}

		/// <summary>
		/// A right click on an enabled button opens the roof section drawing settings, unless
		/// favOnOffMItem is checked.
		/// </summary>
		private void btnSectionDrawing_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right && !favOnOffMItem.Checked)
			{
				if (!((ButtonItem)sender).Enabled) return;
				Click_menuItemRoofSectionDrawingSetting(null, null);
			}
		}

		/// <summary>
		/// Same flow as btnSectionDrawing_Click, for single-component drawings with machine number
		/// 82003.
		/// </summary>
		private void btnSingleCompDrawing_Click(object sender, System.EventArgs e)
		{
			resetToolbars();
			((ButtonItem)sender).Checked = true;
			int i = 0;
			for (int iMcount = 0; iMcount < this.MdiChildren.Length; iMcount++)
			{
				if (MdiChildren[iMcount] is ChildSingleCompDrawing2D)
				{
					i++;
					break;
				}
			}
			if (i == 0)
			{
				if (findSavedViews(82003))
				{
					i++;
				}
			}
			if (i > 0)
			{
				Forms.ViewSelectionDlg viewDlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.NONE, 82003, this, !(ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D) && !(ActiveChild is ChildSingleCompDrawing2D));
				viewDlg.ShowDialog(this);
				if (viewDlg.DialogResult == DialogResult.Cancel) return;
				if (viewDlg.selWindow != null)
				{
					viewDlg.selWindow.RaiseClick();
					return;
				}
			}
			if (!(ActiveChild is ChildSingleCompDrawing2D) && !(ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D))
					menuItemSingleCompDrawing_Click(null, null);
		}

		/// <summary>
		/// A right click on an enabled button opens the single-component view settings, unless
		/// favOnOffMItem is checked.
		/// </summary>
		private void btnSingleCompDrawing_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right && !favOnOffMItem.Checked)
			{
				if (!((ButtonItem)sender).Enabled) return;
				menuItemSimpleComponentView_Click(null, null);
			}
		}
		
	}
}
