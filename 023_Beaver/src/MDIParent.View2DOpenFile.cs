/*
 * Manages the main MDI window's 2D-view state: it switches the menus, toolbars and layer combo
 * between their 2D and non-2D states, resets the undo/redo history and the command stack, and
 * drives new-project creation, child-window closing and file opening. Commands live in the shared
 * mCommands list, whose last entry is the running command. mCntChilds counts the open child views,
 * and mProject and currentWhatbar are read and changed by several methods. Creating a project or
 * opening a file first clears commands and child windows and only then loads or builds the new
 * data. Failures are mostly passed to Globals.AddError rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;

using WW.Cad.IO;

using DevComponents.DotNetBar;
using System.Web;
using BeaverDll.Common;
using BeaverLists;

namespace Beaver
{
	public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
	{
		#region public funcs
		/// <summary>
		/// Lowers the open-child counter. Once no child is left (below one), the what-bar is
		/// disabled through SetWhatBarEnable(false, false). CloseAllChilds sets the same counter
		/// directly to the number of windows it keeps.
		/// </summary>
		internal void DecView2DChild()
		{
			this.mCntChilds--;
			if (this.mCntChilds < 1)
			{
				this.SetWhatBarEnable(false, false);
			}
		}
		/// <summary>
		/// Empties both the undo and redo histories and puts the plain localized "Undo"/"Redo"
		/// labels back on the menu items. It then disables the menu items and toolbar buttons, so
		/// nothing is offered for undo after a reset. An exception is logged through
		/// Globals.AddError and is not rethrown.
		/// </summary>
		internal void UndoRedoDelete()
		{
			try
			{
				mProject.UndoList.Dispose();
				mProject.UndoList.Dispose();
				mProject.UndoList.Clear();
				mProject.RedoList.Clear();
				menuItemUndo.Text = StrMan.FindStringByKey("Undo");
				menuItemRedo.Text = StrMan.FindStringByKey("Redo");
				tBarButtonUndo.Enabled = menuItemUndo.Enabled = false;
				tBarButtonRedo.Enabled = menuItemRedo.Enabled = false;
			}
			catch (System.Exception ee)
			{
				Globals.AddError(ee);
			}
		}
		/// <summary>
		/// Swaps the command on top of the mCommands stack for newCmd. If newCmd has a
		/// HowCommandStart follow-up, that follow-up is pushed above it. Null input or an empty
		/// stack returns false and leaves the stack as it was. Example: stack [A, B] with newCmd C
		/// whose HowCommandStart is H ends as [A, C, H] and returns true.
		/// </summary>
		internal bool OverrideCurrentCommand(Commands.CmdMdiBase newCmd)
		{
			if (newCmd == null) return false;
			int currCmd = mCommands.Count - 1;
			if (currCmd >= 0)
			{
				// The outgoing command is told about its successor before its slot is overwritten,
				// while it is still in the stack.
				mCommands[currCmd].OnSendLeaveCommand(newCmd);
				mCommands[currCmd] = newCmd;
				if (newCmd.HowCommandStart != null)
				{
					mCommands.Add(newCmd.HowCommandStart);
				}
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the blocking data and makes every build section and storey visible again. The
        /// solid model is rebuilt only after both visibility flags are set, so the 3D view shows
        /// the restored parts.
        /// </summary>
        internal void CancelBlocking()
        {
            mProject.mBlockingInfo.DeleteBlocking();
            mProject.AllBuildSectionsVisible = true;
            mProject.AllStoreysVisible = true;
            view.UpdateSolidModel();
        }

        /// <summary>
        /// Only mirrors the given state onto the title menu item's check mark; nothing else is
        /// changed.
        /// </summary>
        internal void check2DTitleBlock(bool check)
        {
            menuItemTitle.Checked = check;
        }

        /// <summary>
        /// Called when a 2D view becomes active. It fills the layer combo from the given layers and
        /// enables the 2D menus and toolbars. It also saves the bar layout and refreshes the
        /// guide-line what-bar state. Only layers with TypeNum 0 are listed.
        /// </summary>
        internal void activate2DView(BeaverDll.View2D.PartialObjects layers)
        {
            // The combo is enabled only when mSounder reports one of these numbers as available.
            // The list below is filled in either case.
            if (mSounder.IsSoundAvailable(7000) ||
                mSounder.IsSoundAvailable(7001) ||
                mSounder.IsSoundAvailable(7020))
            {
                comboBox2dLayer.Enabled = true;
            }
            comboBox2dLayer.Items.Clear();
            foreach (BeaverDll.View2D.LayerObjects tmp in layers)
            {
                // List prefixes: a hidden layer gets "***" and a visible locked layer gets "#".
                // Any other layer is listed by name alone. Example: a hidden layer "Walls" is
                // listed as "***Walls", even if it is also locked.
                if (tmp.TypeNum == 0)
                {
                    if (!tmp.Visible)
                    {
                        comboBox2dLayer.Items.Add("***" + tmp.Name);
                    }
                    else if (tmp.Locked)
                    {
                        comboBox2dLayer.Items.Add("#" + tmp.Name);
                    }
                    else
                    {
                        comboBox2dLayer.Items.Add(tmp.Name);
                    }
                }
            }
            // The current layer is taken at index miLayer. Here the locked check comes before the
            // hidden check, so a layer that is both hidden and locked shows "#Name" in red in the
            // text box, while its list entry carries "***". Hidden layers show in dark orange; all
            // other layers use the default colour.
            BeaverDll.View2D.LayerObjects currLayer = layers[layers.miLayer];
            if (currLayer.Locked)
            {
                comboBox2dLayer.Text = "#" + currLayer.Name;
                comboBox2dLayer.ForeColor = Color.Red;
            }
            else if (!currLayer.Visible)
            {
                comboBox2dLayer.Text = "***" + currLayer.Name;
                comboBox2dLayer.ForeColor = Color.DarkOrange;
            }
            else
            {
                comboBox2dLayer.Text = currLayer.Name;
                comboBox2dLayer.ForeColor = Form.DefaultForeColor;
            }
            menuItemWindowSettings.Enabled = true;
            menuItemTitle.Enabled = true;
            menuItemLayout.Enabled = true;
            menuItemBlattrand.Enabled = true;
            menuItemMovePage.Enabled = true;
            buttonItemCurrentWindow.Visible = true;

            // The view-page item is shown only when 7020 is not reported as available; otherwise
            // its visibility is left unchanged.
            if (!mSounder.IsSoundAvailable(7020))
            {
                menuItemViewPage.Visible = true;
            }
            tBarBtnZoomMinus.Enabled = true;
            tBarBtnZoomPlus.Enabled = true;
            tBarBtnZoomRect.Enabled = true;
            btnSchriftfeld.Enabled = true;
            btnLayout.Enabled = true;
            btnBlattrand.Enabled = true;
            btnMoveSheet.Enabled = true;
            settingsToolbar.Enabled = true;
            // Every pick-toolbar item is enabled again; deactivate2DView disables them all except
            // btnMoveOrtho.
            foreach (DevComponents.DotNetBar.ButtonItem tmp in pickToolbar.Items)
            {
                tmp.Enabled = true;
            }
            // The layout is written to XmlFiles\lay.xml under Globals.mStandardPath, but only when
            // a layout definition exists. Any write error is swallowed, so activation always
            // finishes.
            if (barManager.LayoutDefinition != null)
            {
                try
                {
                    barManager.SaveLayout(Globals.mStandardPath + "\\XmlFiles\\lay.xml");
                }
                catch (Exception) { }
            }

            // With the guide-line what-bar current, the blink item is set to false and then back
            // to its old value. Its value stays the same; the round trip only matters for handling
            // that runs when Checked changes.
            if (currentWhatbar is Beaver.Whatbars.GuideLineWhatbarContent)
            {
                bool tmpCheck = blinkMBarItem.Checked;
                blinkMBarItem.Checked = false;
                blinkMBarItem.Checked = tmpCheck;
                // When the stack holds exactly two commands and the second is a global or surface
                // auxiliary-line How command, the whole stack is cleared.
                if (mCommands.Count == 2)
                {
                    if (mCommands[1] is Beaver.Commands.Auxiliary.CmdHowAuxLineGlobal || 
                        mCommands[1] is Beaver.Commands.Auxiliary.CmdHowAuxlineSurface)
                    {
                        CommandsClear(true);
                    }
                }
            }
        }
        /// <summary>
        /// Reverses activate2DView: it empties and disables the layer combo and ends any running 2D
        /// command. It also clears the auto text and disables the 2D-only menus, the zoom buttons
        /// and the settings toolbar.
        /// </summary>
        internal void deactivate2DView() 
        {
            comboBox2dLayer.Enabled = false;
            comboBox2dLayer.Text = "";
            // Commands are cleared only when Is2DCommandActive finds a 2D command, so a pure 3D
            // command keeps running.
            if (Is2DCommandActive())
            {
                CommandsClear(true);
            }
            SetAutoTextFromSaveString(null);
            menuItemTitle.Enabled = false;
            menuItemLayout.Enabled = false;
            menuItemBlattrand.Enabled = false;
            menuItemMovePage.Enabled = false;
            buttonItemCurrentWindow.Visible = false;
            menuItemViewPage.Visible = false;
            menuItemViewInside.Enabled = false;

            tBarBtnZoomMinus.Enabled = false;
            tBarBtnZoomPlus.Enabled = false;
            tBarBtnZoomRect.Enabled = false;
            settingsToolbar.Enabled = false;

            // The toolbar itself stays enabled while all of its items are disabled, so
            // btnMoveOrtho, re-enabled below, remains usable.
            pickToolbar.Enabled = true;
            foreach (DevComponents.DotNetBar.ButtonItem tmp in pickToolbar.Items)
            {
                tmp.Enabled = false;
            }
            pickToolbar.GetItem("btnMoveOrtho").Enabled = true;

            // The layout is saved under Globals.standardPath only when mIsLoad is false.
            if (!mIsLoad)
            {
                barManager.SaveLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");
            }

            // An open text what-bar is torn down completely. Setting currentWhatbar to null lets
            // later checks, such as Is2DCommandActive, see that no what-bar is present.
            if (currentWhatbar is Whatbars.TextWhatbarContent)
            {
                whatToolbar.Items.Clear();
                whatToolbar.Hide();
                gBarBtnText.Checked = false;
                currentWhatbar = null;
            }
        }
        /// <summary>
        /// Menu-only variant of deactivate2DView. It disables the 2D menu items, zoom buttons,
        /// refresh, layout, sheet and back-view buttons and every pick item. The layer combo,
        /// command stack, saved layout, settings toolbar and what-bar are left untouched.
        /// </summary>
        internal void deactivateMenue2DView()
        {
            menuItemTitle.Enabled = false;
            menuItemLayout.Enabled = false;
            menuItemBlattrand.Enabled = false;
            menuItemMovePage.Enabled = false;
            buttonItemCurrentWindow.Visible = false;
            menuItemViewPage.Visible = false;
            menuItemViewInside.Enabled = false;

            tBarBtnZoomMinus.Enabled = false;
            tBarBtnZoomPlus.Enabled = false;
            tBarBtnZoomRect.Enabled = false;

            btnRefresh2D.Enabled = false;
            menuItemRefresh2D.Enabled = false;
            btnSchriftfeld.Enabled = false;
            btnLayout.Enabled = false;
            btnBlattrand.Enabled = false;
            btnMoveSheet.Enabled = false;
            btnBackView.Enabled = false;
            foreach (DevComponents.DotNetBar.ButtonItem tmp in pickToolbar.Items)
            {
                tmp.Enabled = false;
            }
        }
        #endregion

        #region private funcs

        /// <summary>
        /// Returns true when a text or guide-line what-bar is current, or when any command in
        /// mCommands is one of the listed 2D command types. Because of `is`, subclasses of these
        /// types also match. A null or empty list gives false, and an exception is logged and also
        /// yields false.
        /// </summary>
        private bool Is2DCommandActive()
        {
            try
            {
                if (mCommands == null || mCommands.Count == 0) return false;
                if (currentWhatbar != null)
                {
                    if (currentWhatbar is Whatbars.TextWhatbarContent ||
                        currentWhatbar is Whatbars.GuideLineWhatbarContent)
                    {
                        return true;
                    }
                }
                foreach (Commands.CmdMdiBase tmp in mCommands)
                {
                    if (tmp is Commands.Measure.CmdAutoMeasureBase ||
                        tmp is Commands.CmdCreateObj2D ||
                        tmp is Commands.Measure.CmdHowMeasureBase ||
                        tmp is Commands.Measure.CmdHowMeasureMovingBase ||
                        tmp is Commands.Components.CmdHowObj2DMoving ||
                        tmp is Commands.CmdHowSelectRegion2D ||
                        tmp is Commands.CmdInsertMeasurePoint ||
                        tmp is Commands.Measure.CmdMeasure ||
                        tmp is Commands.CmdMeasureMovingBase ||
                        tmp is Commands.CmdMoveMeasureNullPoint ||
                        tmp is Commands.CmdMoveMeasureText ||
                        tmp is Commands.CmdMoveTextObj ||
                        tmp is Commands.Text.CmdText || 
                        tmp is Commands.Generell.CmdMoveDrawingBackground)
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Builds a new project. It first clears commands, view menu entries and the undo/redo
        /// history and initialises the project, then asks for the first storey in CreateStoreyDlg.
        /// Any exception in the whole sequence is logged.
        /// </summary>
        private void CreateNewProject(bool rebuildAll)
        {
            try
            {
                CommandsClear();
                ClearViewMenuItems();
                UndoRedoDelete();
                UndoRedoShow();
                InitNewProject();
                // This flag is passed to the dialog and decides whether a roof start may bypass
                // the storey wizard.
                System.Boolean soundAvailable = false;
                if (mSounder.IsSoundAvailable(7000) ||
                    mSounder.IsSoundAvailable(7020) ||
                    mSounder.IsSoundAvailable(7003) ||
                    mSounder.IsSoundAvailable(7004) ||
                    mSounder.IsSoundAvailable(7005))
                {
                    soundAvailable = true;
                }
                Beaver.Forms.CreateStoreyDlg dlg = new Beaver.Forms.CreateStoreyDlg(soundAvailable, this, true);
                dlg.ShowDialog();
                if (dlg.isOK)
                {
                    System.Boolean created = false;
                    // The building wizard is used only when the user did not choose a roof start
                    // together with soundAvailable, did check the storey start, and one of the
                    // second list of numbers is available.
                    if (!(dlg.IsStartRoofAsChecked && soundAvailable))
                    {
                        if (dlg.IsStartStoreyAsChecked)
                        {
                            if (mSounder.IsSoundAvailable(7000) ||
                                mSounder.IsSoundAvailable(7001) ||
                                mSounder.IsSoundAvailable(7005) ||
                                mSounder.IsSoundAvailable(7004) ||
                                mSounder.IsSoundAvailable(7003))
                            {
                                using (Forms.Generell.BuildingWizardDlg tmp =
                                        new Forms.Generell.BuildingWizardDlg(this, null, -1))
                                {
                                    if (tmp.ShowDialog() == DialogResult.OK)
                                    {
                                        // Storeys are created from last to first. Base and ground
                                        // plates are requested only until one creation succeeds,
                                        // because `created` then turns true. Example: with three
                                        // storeys where the attempt at index 2 succeeds, indexes 1
                                        // and 0 are created without plates.
                                        for (int a = tmp.mBuilding.mStoreys.Count - 1; a >= 0; a--)
                                        {
                                            Beaver.Common.WizardStorey mStorey = tmp.mBuilding.mStoreys[a];
                                            bool retVal = mProject.CreateStorey(mStorey.mStoreyName,
                                                dlg.BuildingSectionName,
                                                tmp.mBuilding.GetStoreyNiveau(mStorey), true,
                                                (dlg.CreateBasePlate && !created), 
                                                dlg.BasePlateLength, dlg.BasePlateWidth, dlg.BasePlateThickness,
                                                (dlg.CreateGroundPlate && !created),
                                                dlg.SourceStorey, mStorey.mFFBThick);
                                            if (retVal)
                                            {
                                                created = true;
                                            }
                                        }
                                        // When no storey was created, or the 3D view failed to
                                        // open, the method returns here. That skips the project
                                        // data dialog, the menu setup and dlg.Dispose.
                                        if (!created) return;


                                        bool retVali3D = true;
                                        // A 3D view is opened only when no child window is open
                                        // yet; otherwise retVali3D stays true.
                                        if (mCntChilds < 1)
                                        {
                                            retVali3D = view.Open3DView(true);
                                        }
                                        if (!retVali3D) return;
                                    }
                                }
                            }
                        }
                    }
                    // Fallback single storey built from the dialog's own values. It runs when the
                    // wizard path was skipped or the wizard dialog was not confirmed with OK; a
                    // confirmed wizard that created nothing has already returned.
                    if (!created)
                    {
                        if (mProject.CreateStorey(dlg.mName,
                                        dlg.BuildingSectionName, dlg.mdNiveau, true,
                                        dlg.CreateBasePlate, dlg.BasePlateLength,
                                        dlg.BasePlateWidth, dlg.BasePlateThickness,
                                        dlg.CreateGroundPlate, dlg.SourceStorey, dlg.mdFFB))
                        {
                            //Erstellung Gelungen	->	Open3D
                            bool retVali3D = true;
                            if (mCntChilds < 1)
                            {
                                retVali3D = view.Open3DView(true);
                            }
                            if (!retVali3D) return;
                        }
                    }
                }

                // In project-manager mode, toolbar item 3 and Save As are disabled for the new
                // project.
                if (mIsProjMan)
                {
                    toolBarFile.Items[3].Enabled = false;
                    menuItemSaveProjectAs.Enabled = false;
                }
                StartProjDataDlg();

                SetButtons();
                ShowMenus();
                MenuItmVis(true);

                // Recomputed with a wider list, including 7002 and 7500, to decide whether the
                // roof command may start.
                soundAvailable = false;
                if (mSounder.IsSoundAvailable(7000) ||
                    mSounder.IsSoundAvailable(7020) ||
                    mSounder.IsSoundAvailable(7002) ||
                    mSounder.IsSoundAvailable(7003) ||
                    mSounder.IsSoundAvailable(7004) ||
                    mSounder.IsSoundAvailable(7005) ||
                    mSounder.IsSoundAvailable(7500))
                {
                    soundAvailable = true;
                }
                // The roof insertion command is pushed onto the stack only when the dialog was
                // confirmed, the roof start is checked, mSounder.ExistsSounds() is true and
                // soundAvailable holds. The command must also have built a non-null insertTree.
                if (dlg.isOK && dlg.IsStartRoofAsChecked && mSounder.ExistsSounds() && soundAvailable)
                {
                    Commands.CmdInsertRoof tmp = new Commands.CmdInsertRoof(this, true);
                    if (tmp.insertTree != null)
                    {
                        mCommands.Add(tmp);
                    }
                }

                // Reached only on the normal path; the early returns above leave the dialog
                // undisposed.
                dlg.Dispose();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Closes every child window, as is done before creating or loading a project.
        /// </summary>
        internal void CloseAllChilds()
        {
            CloseAllChilds(true);
        }
        /// <summary>
        /// With NewOrLoadProject true, every child view and exported view is closed. With false,
        /// the first ChildView3D met is kept and the rest are closed; cntView3d is shared by both
        /// loops, so at most one 3D view survives in total. isBeingToClose is set for the closing
        /// phase and cleared at the end.
        /// </summary>
        public void CloseAllChilds(bool NewOrLoadProject)
        {
            if (NewOrLoadProject)
            {
                this.isBeingToClose = true;
            }
            else
            {
                this.isBeingToClose = false;
                // In keep mode, the save-view question flag is reset first unless IsToSave is set.
                if (!mProject.defaultValues.mAskForSaveViewDlg.IsToSave)
                {
                    mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = false;
                }
                this.mSaveAllWindows = false;
            }

            int cntView3d = 0;
            int outCnt = 0;
            // Each MDI child is treated as a ChildViewBase and gets mShowCheckBox set before it is
            // either kept or closed.
            foreach (ChildViewBase tmp in MdiChildren)
            {
                tmp.mShowCheckBox = true;
                if (!NewOrLoadProject && tmp is ChildView3D && cntView3d == 0)
                {
                    cntView3d++;
                    outCnt++;
                }
                else
                {
                    tmp.Close();
                    // At the first closed view with a tree ID above zero, DontShowSaveViewQuestion
                    // and mSaveAllWindows are both turned on. Once the flag is set, later views do
                    // not change it. Both values are read by code outside this method and reset at
                    // the end.
                    if (tmp.mViewTreeID > 0 && !mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion)
                    {
                        mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = true;
                        this.mSaveAllWindows = true;
                    }
                }
            }
            // Exported views are closed with the same keep rule. An exception ends this loop
            // silently, but the counters and flags below are still reset.
            try
            {
                foreach(ChildViewBase tmp in ExportedViews)
                {
                    tmp.mShowCheckBox = true;
                    if (!NewOrLoadProject && tmp is ChildView3D && cntView3d == 0)
                    {
                        cntView3d++;
                        outCnt++;
                    }
                    else
                    {
                        tmp.Close();
                        if (tmp.mViewTreeID > 0 && !mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion)
                        {
                            mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = true;
                            this.mSaveAllWindows = true;
                        }
                    }
                }
            }
            catch(Exception)
            {

            }

            // Both counters become the number of kept windows, which is 0 or 1. Example: keep mode
            // with two 3D views and one 2D view keeps one 3D view, so both counters become 1.
            mCntChilds = mCntView3DChilds = outCnt;
            this.isBeingToClose = false;
            this.mSaveAllWindows = false;
            mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = false;
            // When a 3D view survives, the 2D menus, combo and commands are switched off through
            // deactivate2DView.
            if (outCnt > 0)
            {
                deactivate2DView();
            }
            // The exported-view list is replaced by a new empty list, so no closed view is still
            // referenced from it.
            ExportedViews = new List<ChildViewBase>();
        }

        /// <summary>
        /// Keeps the folder part of Path, including its trailing backslash, and stores it in the
        /// project default chosen by Mode, then writes the defaults with SaveXmlIni. Example:
        /// "C:\a\b.txt" gives LastIndexOf 4 and Length 10 - 5 = 5, so Remove(5, 5) yields "C:\a\".
        /// A path without a backslash becomes "". Null returns before anything is saved.
        /// </summary>
        public void OpenFileDlgPath(eDialogsPath Mode, string Path)
        {
            if (Path == null)
            {
                return;
            }
            int PointToUse = Path.LastIndexOf("\\");
            int Length = Path.Length - (Path.LastIndexOf("\\") + 1);
            string OpenPath = Path.Remove(PointToUse + 1, Length);

            switch (Mode)
            {
                case eDialogsPath.RaltaLia_Open:
                    project.defaultValues.mRaltaLiaOpenPath = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_ImpAbb:
                    project.defaultValues.mRaltaLiaImpAbbPath = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_ImpHrb:
                    project.defaultValues.mRaltaLiaImpHrbPath = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_Save:
                    project.defaultValues.mRaltaLiaSavePath = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_SaveAs:
                    project.defaultValues.mRaltaLiaSaveAsPath = OpenPath;
                    break;
                case eDialogsPath.Machine_Path:
                    project.defaultValues.mMachineProgrammPath = OpenPath;
                    break;
                case eDialogsPath.Machine_Save:
                    project.defaultValues.mMachineSavePath = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_ExpMB:
                    project.defaultValues.mRaltaLiaExportMB = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_ExpEMF:
                    project.defaultValues.mRaltaLiaExportEMF = OpenPath;
                    break;
                case eDialogsPath.RaltaLia_SaveElem:
                    project.defaultValues.mInsertGroupDlg.mElePath = OpenPath;
                    break;
            }
            // The defaults are saved even when Mode matches no case and nothing was stored.
            project.defaultValues.SaveXmlIni(comData);
        }

		/// <summary>
		/// Passes a Clone of the project's printer page dimension, together with the MBA type, to
		/// mBeaverLoad.Export_to_MBA. Any error is logged.
		/// </summary>
		private void ExportToMBA(BeaverDll.eMBAType MBATyp)
		{
            try
            {
                BeaverDll.View2D.PageDimension pgDim = project.PrinterDefaults.pageDimension.Clone();
                mBeaverLoad.Export_to_MBA(pgDim, MBATyp);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Opens the window settings dialog. allChilds true edits the project's PrinterDefaults;
        /// false edits the print manager of the active 2D child. Cancelling changes nothing except
        /// disposing the dialog.
        /// </summary>
        public void PaperOptionsSingleView(bool allChilds)
        {
            ChildViewBase2D ivb2d = null;
            if (ActiveChild is ChildViewBase2D) ivb2d = (ChildViewBase2D)this.ActiveChild;
            Forms.ProjectOptionsDlg dialog = null;
            if (allChilds)
            {
                dialog = new Forms.ProjectOptionsDlg(this, project.PrinterDefaults, true);
            }
            else
            {
                dialog = new Forms.ProjectOptionsDlg(this, ivb2d.printManager, false);
            }

            dialog.Text = StrMan.FindStringByKey("Fenster-Einstell");
            dialog.ShowDialog();
            if (dialog.isOK)
            {
                if (allChilds)
                {
                    // For all windows, the project defaults are replaced before the zero-scale
                    // check. A zero mSetMasure therefore still changes PrinterDefaults but skips
                    // saving the view properties.
                    project.PrinterDefaults = dialog.printManager;

                    // View properties are deserialized from an empty string, given the new print
                    // manager and written back with SaveMeToFile.
                    Beaver.Intern.Views.ViewPropertieBase currViewProp = Beaver.Intern.Views.ViewPropertieBase.DeSerializeMe("");
                    if (dialog.printManager.mSetMasure == 0.0)
                    {
                        dialog.Dispose();
                        return;
                    }
                    currViewProp.PrintMan = dialog.printManager;
                    currViewProp.SaveMeToFile();
                }
                else
                {
                    // For a single window, a zero mSetMasure returns before anything is assigned,
                    // so the child keeps its old print manager.
                    if (dialog.printManager.mSetMasure == 0.0)
                    {
                        dialog.Dispose();
                        return;
                    }
                    ivb2d.printManager = dialog.printManager;
                    ivb2d.RefreshLayout(true);
                    //If Execution Plan with Rounded Corners ist Activated Than Check/UnCheck Menu Button Mesure Groundsurface (3D)
                    if (ivb2d.mVisualAngles.viewTyp == BeaverDll.eViewTypes.ExecutionPlanWithRoundedCorners
                        && menuItemMeasureArea3D.Checked)
                    {
                        // The click handler runs twice, first with the item checked and then
                        // unchecked, and the item ends unchecked.
                        menuItemMeasureArea3D.Checked = true;
                        menuItemMeasureArea3D_Click(null, null);
                        menuItemMeasureArea3D.Checked = false;
                        menuItemMeasureArea3D_Click(null, null);
                    }
                }

                // A SetDefault of 1 also makes this print manager the project default, and the
                // flag is reset to 0 on the dialog.
                if (dialog.SetDefault == 1)
                {
                    project.PrinterDefaults = dialog.printManager;
                    dialog.SetDefault = 0;
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Numbers the layer nodes under project.GoToLayers() by writing each node's zero-based
        /// position into its "Nr" attribute. It stops at the first layer that already has "Nr",
        /// leaving that one and all later layers unchanged. Example: if layers 0 and 1 lack "Nr"
        /// and layer 2 has one, they get "0" and "1" and the loop ends.
        /// </summary>
        private void ConvertLayers()
        {
            try
            {
                MCppLink.longArrayW layers = this.NcTree.NODE_GetClientIDs(project.GoToLayers(), -1, -1);
                if (layers.Count < 1) return;
                for (int a = 0; a != layers.Count; a++)
                {
                    this.NcTree.NODE_SetAsCurrent(layers.ItemVal(a));
                    if (this.NcTree.NODE_AttribGet("Nr") == null)
                    {
                        this.NcTree.NODE_AttribSet("Nr", a.ToString(), false);
                    }
                    else return;
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Removes the first mCntmItemList sub-items of the window menu by deleting index 0
        /// repeatedly, then resets the count. The closed-view list is cleared only when comData and
        /// its list exist; errors are logged.
        /// </summary>
        public void ClearViewMenuItems()
        {
            try
            {
                for (int a = 0; a != mCntmItemList; a++)
                {
                    windowItem.SubItems.RemoveAt(0);
                }
                mCntmItemList = 0;
                if (comData != null && comData.mClosedViewList != null)
                {
                    comData.mClosedViewList.theViews.Clear();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Allplan export: the tree is saved as a temporary XML file next to the chosen .all file,
        /// converted into that file through CSecTool.Output, and then deleted. Example:
        /// "D:\p\house.all" uses "D:\p\house.xml". The convert-and-delete step runs only when
        /// SaveAsXML succeeds, and a null NcTree returns silently.
        /// </summary>
        private void SaveAllplanFile()
        {
            try
            {
                System.Windows.Forms.SaveFileDialog dl = new System.Windows.Forms.SaveFileDialog();
                dl.ShowHelp = true;
                dl.Filter = "Allplan-Datei (*.all)|*.all";
                if (dl.ShowDialog() != DialogResult.Cancel)
                {
                    if (dl.FileName.Length > 0)
                    {
                        if (NcTree == null) return;
                        string path = System.IO.Path.GetDirectoryName(dl.FileName);
                        string name = System.IO.Path.GetFileNameWithoutExtension(dl.FileName);
                        string NcTreeFile = path + "\\" + name + ".xml";
                        if (NcTree.SaveAsXML(NcTreeFile, true))
                        {
                            Beaver.Intern.CSecTool.Output(NcTreeFile, dl.FileName, Beaver.Intern.eSaveType.Allplan);
                            File.Delete(NcTreeFile);
                        }
                    }
                    else
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show("Sie muessen mindestens 1 Zeichen eingeben!");
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Asks whether to save the project. Yes saves and returns true, No returns true without
        /// saving, and Cancel returns false.
        /// </summary>
        private bool ForceSaveBox()
        {
            DialogResult retVal = DevComponents.DotNetBar.MessageBoxEx.Show(
                this, StrMan.genRL.Proj_Save_MSG, progName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);
            if (retVal == DialogResult.Yes)
            {
                menuItemSaveProject_Click(null, null);
                return true;
            }
            else if (retVal == DialogResult.Cancel)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the Easy-Dat file-type label when progName equals the LicEasyAbb string. It
        /// offers to save only when the undo history or saved views exist, and Cancel aborts before
        /// any window is closed. Windows and commands are always cleared before the load is handed
        /// to PrepareOpenFile.
        /// </summary>
        private void OpenAnyFile(bool isBakFile = false, bool isAllplanFile = false)
        {
            try
            {
                String visDatFileDlgStr = StrMan.genRL.Vis_Dat;
                string easyDatStr = StrMan.FindStringByKey("Easy-Dat");
                if (string.Compare(progName, StrMan.FindStringByKey("LicEasyAbb")) == 0)
                {
                    visDatFileDlgStr = easyDatStr;
                }
                if (mProject.UndoList.Count > 0 || mViewManager.ExistSavedViews())
                {
                    DialogResult saveDlgRet = DevComponents.DotNetBar.MessageBoxEx.Show(
                        this, StrMan.genRL.Proj_Save_MSG, progName,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (saveDlgRet == DialogResult.Yes)
                    {
                        menuItemSaveProject_Click(null, null);
                    }
                    else if (saveDlgRet == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                CloseAllChilds(true);
                CommandsClear(true);
                mBeaverLoad.PrepareOpenFile(visDatFileDlgStr, isBakFile, isAllplanFile);
                menuItemSendAbbund.Enabled = true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Opens the given path without a save prompt. Windows and commands are cleared first only
        /// when the current project file name ends with ".xml", a case-sensitive comparison. The
        /// load itself is done by PrepareOpenFileByPath with both backup and Allplan flags false.
        /// </summary>
        private void OpenFileByPath(string path)
        {
            try
            {
                string visDatFileDlgStr = StrMan.genRL.Vis_Dat;
                string easyDatStr = StrMan.FindStringByKey("Easy-Dat");
                if (string.Compare(progName,
                    StrMan.FindStringByKey("LicEasyAbb")) == 0)
                {
                    visDatFileDlgStr = easyDatStr;
                }

                if (mProject.mFileName.EndsWith(".xml"))
                {
                    CloseAllChilds(true);
                    CommandsClear(true);
                }
                mBeaverLoad.PrepareOpenFileByPath(
                    visDatFileDlgStr, false, false, path);
                menuItemSendAbbund.Enabled = true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #endregion

    }
}
