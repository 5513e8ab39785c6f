/*
 * Click handlers of the MDI main form for the window, settings, drawing-type and option menus.
 * They act on the active MDI child (zoom, rename, print, layout toggles, display mode), open new
 * 2D, 3D, area, multi and perspective views, show settings dialogs, and switch annotation layers
 * of the views on and off. Most handlers read ActiveChild, cast it to a child-view type and
 * forward the work to it. View-wide work goes through the shared view object, and interactive
 * tools are queued on mCommands after PrepareNewCommand or CommandsClear has ended the running
 * command. The annotation toggles flip a menu item's Checked state and then refresh or discard the
 * matching layer; most of them ignore the click while view is null or its mPermitToRefresh flag is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Buttons;
using Beaver.Forms;
using Beaver.Forms.Roof;
using Beaver.Commands;
using Beaver.Commands.Generell;
using Beaver.Commands.Roofs;
using Beaver.Buttons.Roof;
using Beaver.Commands.Wall;
using Beaver.Intern.Settings;
using Beaver.Intern.Views;
using Beaver.Forms.Generell;
using DevComponents.DotNetBar;
using BeaverRes;
using MCppLink;
using ZalriRio;

namespace Beaver
{
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        #region Event Handlers
        // ----------------------- Define from Menu
        // ------------ Menu Fenster
        private void menuItemCloseAllChilds_Click(object sender, System.EventArgs e)
        {
            // Das Verhalten beim Wegspeichern unterscheidet sich je nach Fenster.
            // Das ist unnötiger Aufwand für den Benutzer, der hier immer dieselbe Antwort erhalten können soll.
            bool tempIsToSave = this.mProject.defaultValues.mAskForSaveViewDlg.IsToSave;
            bool tempDontShow = this.mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion;

            // Both dialog settings were saved above, so for the duration of CloseAllChilds every
            // child gets the same answer without a prompt: the question is suppressed and the
            // answer is forced to save.
            this.mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = true;
            this.mProject.defaultValues.mAskForSaveViewDlg.IsToSave = true;

            this.CloseAllChilds(false);

            // Writing the saved values back keeps the forced answer from applying to later
            // single-window closes.
            this.mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = tempDontShow;
            this.mProject.defaultValues.mAskForSaveViewDlg.IsToSave = tempIsToSave;
        }

        private void menuItemRenameWin_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no active child the cast yields null and the handler leaves; any exception
                // in the rename is logged through Globals.AddError.
                ChildViewBase childView = (ChildViewBase)this.ActiveChild;

                if (childView == null)
                    return;

                string oldCaption = childView.Text;

                // The caption is taken as a prefix, a colon, one separator character and then the
                // window name, and Remove(0, pos + 2) keeps only the name. Example: "3D: Haus"
                // gives pos 2, removes 4 characters and leaves "Haus". Without a colon pos is -1
                // and only the first character is removed.
                int pos = oldCaption.IndexOf(":", 0);

                string oldWinName = oldCaption.Remove(0, pos + 2);

                SetWindowNameDlg nameDlg = new SetWindowNameDlg(oldWinName, this);    // [Übersetzung ok]

                nameDlg.ShowDialog();

                if (nameDlg.isOK)
                {
                    // An empty or whitespace-only new name leaves the caption and the window menu
                    // untouched.
                    if (nameDlg.TheNewName.Trim() == "") return;

                    // Replace swaps every occurrence of the old name within the caption, not only
                    // the part after the colon.
                    childView.Text = oldCaption.Replace(oldWinName, nameDlg.TheNewName);

                    // The window menu entries carry the full caption text, so the first entry
                    // equal to the old caption is renamed too; this keeps the Window list in step
                    // with the child's title.
                    foreach (ButtonItem item in this.windowItem.SubItems)
                    {
                        if (item.Text == oldCaption)    // nur manueller Vergleich wegen ctxMenuChildGUI als Ursache
                        {
                            item.Text = oldCaption.Replace(oldWinName, nameDlg.TheNewName);
                            break;
                        }
                    }
                }
                // The dialog is disposed only on the normal path; it is reached after both the OK
                // and the cancel case.
                nameDlg.Dispose();
            }
            catch (System.Exception ce)
            {
                Globals.AddError(ce);
            }
        }

        private void menuZoomPlus_Click(object sender, System.EventArgs e)
        {
            // The three zoom handlers act only on the active child view and return when none is
            // active.
            ChildViewBase childView = (ChildViewBase)this.ActiveChild;

            if (childView == null)
                return;

            childView.ZoomPlus();
        }

        private void menuZoomMinus_Click(object sender, System.EventArgs e)
        {
            ChildViewBase childView = (ChildViewBase)this.ActiveChild;

            if (childView == null)
                return;

            childView.ZoomMinus();
        }

        private void menuZoomAll_Click(object sender, System.EventArgs e)
        {
            ChildViewBase childView = (ChildViewBase)this.ActiveChild;

            if (childView == null)
                return;

            childView.ZoomAll();
        }

        private void menuZoomRectangle_Click(object sender, System.EventArgs e)
        {
            ChildViewBase childView = (ChildViewBase)this.ActiveChild;

            // Rectangle zoom is not offered for 3D views; it runs as a queued interactive command
            // that uses the current pick type from D3DModelCache.mParameter.
            if (childView == null || childView is ChildView3D)
                return;

            this.mCommands.Add(new CmdZoomRectangle(this, D3DModelCache.mParameter.mPickTyp));
        }

        private void menuItemRebuildAll_Click(object sender, System.EventArgs e)
        {
            // When BlockCommands(null) returns true, the rebuild of all views is skipped.
            if (this.project.mBlockingInfo.BlockCommands(null))
                return;

            view.RebuildAll();
        }

        internal void menuNewView_Click(object sender, System.EventArgs e)
        {
            // At most four 3D children may be open at once, counted by mCntView3DChilds; a further
            // request only shows a message box with a localized text and caption.
            if (this.mCntView3DChilds >= 4)
            {
                string msg = this.StrMan.msgs.MaxAnz_3D;    // [Übersetzung ok]
                string caption = this.StrMan.genRL._3D_Ansicht;   // [Übersetzung ok]
                MessageBoxEx.Show(msg, caption);
                return;
            }

            this.view.Open3DView(true);
        }

        private void menuNew2DTop_Click(object sender, System.EventArgs e)
        {
            // The five standard 2D views map to view types: top y, front z, left x, back nz and
            // right nx, each opened with a second argument of 0.
            view.Open2DView(eViewTypes.y, 0);
        }

        private void menuNew2DFront_Click(object sender, System.EventArgs e)
        {
            view.Open2DView(eViewTypes.z, 0);
        }

        private void menuNew2DLeft_Click(object sender, System.EventArgs e)
        {
            view.Open2DView(eViewTypes.x, 0);
        }

        private void menuNew2DBack_Click(object sender, System.EventArgs e)
        {
            view.Open2DView(eViewTypes.nz, 0);
        }

        private void menuNewView2DRight_Click(object sender, System.EventArgs e)
        {
            view.Open2DView(eViewTypes.nx, 0);
        }

        //FlaechenordnerMenu, SchnittverlaufMenu,VariableKonstruktionsEbeneMenu Wand: Ansichten, die verschiedene Etagen und Wände übergreifenden Verbünde angezeigt werden.
        private void menuItemSingleWallView_Click(object sender, System.EventArgs e)
        {
            // Unlike the neighbouring view handlers, this one installs its tool as currentHowBtns
            // rather than adding it to mCommands.
            this.PrepareNewCommand(null, null);
            this.currentHowBtns = new CmdWallView(this);
        }

        private void menuItemSingleCeilingView_Click(object sender, System.EventArgs e)
        {
            this.PrepareNewCommand(null, null);
            // The single view for machine number 82011 is opened through CmdSingleWallView.
            this.mCommands.Add(new CmdSingleWallView(this, 82011));
        }

        private void menuItemAllWallView_Click(object sender, System.EventArgs e)
        {
            this.PrepareNewCommand(null, null);
            // The same command class serves two items: true for the view of all walls, false below
            // for the wall chooser.
            this.mCommands.Add(new CmdAllWallView(this, true));
        }

        private void menuItemWallChoser_Click(object sender, System.EventArgs e)
        {
            this.PrepareNewCommand(null, null);
            this.mCommands.Add(new CmdAllWallView(this, false));
        }

        private void menuItemCutView2_Click(object sender, System.EventArgs e)
        {
            this.PrepareNewCommand(null, null);
            // As with the single wall view, the cut view is installed as currentHowBtns instead of
            // being queued.
            this.currentHowBtns = new HowCutView(this);
        }

        private void menuItemSectionDrawing_Click(object sender, System.EventArgs e)
        {
            this.PrepareNewCommand(null, null);
            // The roof section drawing is started with the arguments 1 and true.
            this.mCommands.Add(new CmdRoofSectionDrawing(this, 1, true));
        }

        private void menuItemSingleCompDrawing_Click(object sender, System.EventArgs e)
        {
            // Nothing happens while a single-component drawing or a roof section drawing is the
            // active child, so no second one is started from inside one.
            if (this.ActiveChild is ChildSingleCompDrawing2D || this.ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D)
                return;

            this.PrepareNewCommand(null, null);
            this.mCommands.Add(new CmdComponentSingleDrawing(this));
        }

        private void menuItemAreaView_Click(object sender, System.EventArgs e)
        {
            eViewTypes viewType;                // für Open2DView oder CmdUserdefinedView
            int machNr;                         // Maschinennummer
            bool IsOpen = false;                // noch offene Ansicht suchen

            // One handler serves three buttons, told apart by text: the area view button gives
            // 82009 with xy, the user-defined view button 82010 with xyz, and any other sender
            // 82012 with xy.
            ButtonItem buttonSender = sender as ButtonItem;

            if (buttonSender.Text == this.btnNewAreaView.Text)
            {
                machNr = 82009;
                viewType = eViewTypes.xy;       // xy-Ansichten
            }
            else
            {
                if (buttonSender.Text == this.btnUserdefinedView.Text)
                {
                    machNr = 82010;
                    viewType = eViewTypes.xyz;
                }
                else
                {
                    machNr = 82012;        // Treppenbau Flächenordner
                    viewType = eViewTypes.xy;
                }
            }

            // CommandsClear(true) ends the running command before the existing views are searched.
            this.CommandsClear(true);

            // gleiche Ansichten suchen
            foreach (Form childsForm in this.MdiChildren)
            {
                // 3D children are skipped; every other MDI child is treated as ChildView2D and
                // matched on its viewInfo.machineNumber.
                if (!(childsForm is ChildView3D))
                    if (((ChildView2D)childsForm).viewInfo.machineNumber == machNr)
                    {
                        IsOpen = true;
                        break;
                    }
            }

            if (!IsOpen)    // noch geschlossen ?
            {
                // Closed views count as existing too; their machine number is read from NcTree
                // using the stored ID.
                foreach (ClosedViewList.ClosedView cView in comData.mClosedViewList.theViews)
                {
                    if (NcTree.NODE_GetMachineNumber(cView.mID) == machNr)
                    {
                        IsOpen = true;
                        break;
                    }
                }
            }

            if (IsOpen)     // offenes Fenster suchen
            {
                // disableOpen goes to the selection dialog; it is set when a 3D view is active, or
                // for 82009 and 82012 when the active 2D view has view type y.
                bool disableOpen = this.ActiveChild is ChildView3D;
                if (!disableOpen)
                    if (machNr == 82012 || machNr == 82009)
                        if (this.ActiveChild is ChildView2D && ((ChildView2D)this.ActiveChild).VisualAngle.viewTyp == eViewTypes.y)
                            disableOpen = true;

                ViewSelectionDlg dlg = new ViewSelectionDlg(viewType, machNr, this, disableOpen);	// [Übersetzung ok] [ViewTypes]
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.Cancel) return;
                // After any non-cancel result the 3D area measure item is marked checked.
                menuItemMeasureArea3D.Checked = true;

                //also select added AreaView(user wants to Maximize)
                if (dlg.selWindow != null)
                {
                    // A window picked in the dialog is activated by RaiseClick and no new view is
                    // made; without a pick, control falls through and a new view command is
                    // queued.
                    dlg.selWindow.RaiseClick();
                    return;
                }
            }
            else
            {
                // With no matching view open or closed, the boxes are cleared and redrawn before
                // the new view command starts.
                view.ClearBoxes();
                view.RefreshBoxes();
            }

            // xy with 82009 queues CmdAreaView, xy with 82012 queues CmdStairPartView, and xyz
            // queues CmdUserdefinedView.
            if (viewType == eViewTypes.xy)      // xy-Ansicht
            {
                if (machNr == 82009)
                    mCommands.Add(new CmdAreaView(this));
                else
                    mCommands.Add(new CmdStairPartView(this));
            }
            else                                // userdefined
            {
                mCommands.Add(new CmdUserdefinedView(this));
            }
        }

        //FlaechenordnerMenu, SchnittverlaufMenu,VariableKonstruktionsEbeneMenu Wand: Ansichten, die verschiedene Etagen und Wände übergreifenden Verbünde angezeigt werden.
        private void menuItemMultiView_Click(object sender, System.EventArgs e)
        {
            // Same search as for area views, fixed to machine number 82008; here every MDI child
            // is cast to ChildViewBase, 3D views included.
            bool viewExists = false;

            this.CommandsClear(true);

            //MultiView schon offen?
            foreach (Form childsForm in this.MdiChildren)
            {
                if (((ChildViewBase)childsForm).viewInfo.machineNumber == 82008)
                {
                    viewExists = true;
                    break;
                }
            }

            if (!viewExists)
            {
                foreach (ClosedViewList.ClosedView view in this.comData.mClosedViewList.theViews)
                {
                    if (this.NcTree.NODE_GetMachineNumber(view.mID) == 82008)
                    {
                        viewExists = true;
                        break;
                    }
                }
            }

            if (viewExists)
            {
                // The dialog gets no view type; cancel stops here, a picked window is activated by
                // RaiseClick.
                ViewSelectionDlg dlg = new ViewSelectionDlg(eViewTypes.none, 82008, this);	// [Übersetzung ok] [ViewTypes]
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.Cancel) return;
                //also select added AreaView(user wants to Maximize)
                if (dlg.selWindow != null)
                {
                    dlg.selWindow.RaiseClick();
                    return;
                }
                // When the dialog closes without cancel and without a picked window, a further
                // multi view is opened.
                this.view.Open2DMultiView(null);
            }
            else
            {
                this.view.Open2DMultiView(null);
            }
        }

        public void menuItemPerspective_Click(object sender, System.EventArgs e)
        {
            // The dialog supplies two angles; only with isOK are angleZ and angleX passed to
            // OpenPerspectiveDrawing, and the dialog is disposed in both cases.
            CreatePerspectiveDlg dlg = new CreatePerspectiveDlg(this);
            dlg.ShowDialog();

            if (dlg.isOK) // Button-OK
            {
                this.view.OpenPerspectiveDrawing(dlg.angleZ, dlg.angleX);
            }
            dlg.Dispose();
        }

        private void menuItemShowAll_Click(object sender, System.EventArgs e)
        {
            // Show-all is forwarded to the active child's own handler with null sender and
            // arguments.
            if (this.ActiveChild == null)
                return;

            ((ChildViewBase)this.ActiveChild).Click_menuItemSelShowAll(null, null);
        }

        private void menuItemCaptionSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A null view makes the caption dialog work on the general settings; the next
                // handler passes the active 2D view instead. Errors are logged.
                CaptionSettingsDlg dlg = new CaptionSettingsDlg(this, null);
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (System.Exception ce)
            {
                Globals.AddError(ce);
            }
        }

        private void menuItemAktCaptionSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only 2D children get view-specific caption settings; any other child returns,
                // and exceptions here are discarded without logging.
                if (!(this.ActiveChild is ChildViewBase2D)) return;

                CaptionSettingsDlg dlg = new CaptionSettingsDlg(this, (ChildViewBase2D)this.ActiveChild);   // [Drawing]
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (System.Exception)
            {
            }
        }

        // Schriftart für die Bemassung 
        private void menuItemFontCollection_Click(object sender, System.EventArgs e)
        {
            // ActiveChild as ChildViewBase2D is null when no 2D view is active, and the dialog
            // receives that null as it is; the using block disposes the dialog.
            using (D2DFontDlg dlg = new D2DFontDlg(this, this.ActiveChild as ChildViewBase2D))
            {
                dlg.ShowDialog();
            }
        }

        // ------------ Menu Einstellungen
        private void prodatItem_Click(object sender, System.EventArgs e)
        {
            // The project data dialog is shown with false as its second argument.
            ProjektDataInfo.ShowProjektDataDlg(this, false);
        }

        private void menuItemMatProperty_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The menu item's own text is handed to the material group dialog along with true.
                SetMaterialGroupDlg materialGroup = new SetMaterialGroupDlg(this, true, menuItemMatProperty.Text);
                materialGroup.ShowDialog();
                materialGroup.Dispose();
            }
            catch (System.Exception ce)
            {
                Globals.AddError(ce);
            }
        }

        // Material neu/ändern; die Schraffuren wählt der Materialdialog über die Schraffurdialoge.
        private void menuItemMatAddChange_Click(object sender, System.EventArgs e)
        {
            MaterialDlg.MaterialNewChange dlg = new MaterialDlg.MaterialNewChange();
            // The dialog raises these two events to open or load hatch styles, and this form's
            // OpenHatchStyles and LoadHatchStyles handlers serve them.
            dlg.OpenHatchStyles += new MaterialDlg.OpenHatchStylesDlgHandler(OpenHatchStyles);
            dlg.LoadHatchStyles += new MaterialDlg.LoadHatchStylesDlgHandler(LoadHatchStyles);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void propertysColors_Click(object sender, System.EventArgs e)
        {
            ProgSettingsColorDlg dlg = new ProgSettingsColorDlg(this);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        // Dachziegelkonfigurator
        private void menuItemRoofTileDefinition_Click(object sender, System.EventArgs e)
        {
            MaterialDlg.RoofTileDefinitionDlg roofTileDefinitionDlg = new MaterialDlg.RoofTileDefinitionDlg(true, this.StrMan);
            // Whenever the tile dialog raises SetMaterialPicture,
            // ViewManager.RefreshMaterialPreview updates the material preview.
            roofTileDefinitionDlg.SetMaterialPicture += new MaterialDlg.SetMaterialPictureHandler(ViewManager.RefreshMaterialPreview);
            roofTileDefinitionDlg.ShowDialog();
        }

        private void ClearExistCncNums_Click(object sender, System.EventArgs e)
        {
            // Removes the CNC number attributes across the whole NcTree.
            TreeCNC.DeleteCncNumberAttributes(this.NcTree);
        }

        // ------------ Zeichnungstyp
        private void menuItemTitle_Click(object sender, System.EventArgs e)
        {
            // The drawing-type handlers cast ActiveChild to ChildViewBase2D and forward the click;
            // with no 2D view active the cast or call throws and the exception is swallowed, so
            // the item has no effect.
            try
            {
                ((ChildViewBase2D)ActiveChild).Click_menuTitleBlockOnOff(sender, null);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Layout on/off is forwarded in the same way as the title block.
        /// </summary>
        private void menuItemLayout_Click(object sender, System.EventArgs e)
        {
            try
            {
                ((ChildViewBase2D)ActiveChild).Click_menuItemLayOutOnOff(null, null);
            }
            catch (System.Exception)
            {
            }
        }

        private void menuItemBlattrand_Click(object sender, System.EventArgs e)
        {
            try
            {
                ((ChildViewBase2D)ActiveChild).Click_menuPageBorderOnOFF(null, null);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Moving the paper is forwarded to the 2D view's own handler.
        /// </summary>
        private void menuItemMovePage_Click(object sender, System.EventArgs e)
        {
            try
            {
                ((ChildViewBase2D)ActiveChild).menuItemMovePaper_Click(null, null);
            }
            catch (System.Exception)
            {
            }
        }

        internal void menuItemViewInside_Click(object sender, System.EventArgs e)
        {
            try
            {
                ((ChildViewBase2D)ActiveChild).menuItemViewInside_Click(null, null);
            }
            catch (System.Exception)
            {
            }
        }

        // Drucken
        private void menuItemPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                // 2D views print through their own print handler; any other active child is
                // treated as ChildView3D and printed with PrintCurrendView(false, true).
                // Exceptions from either path, also with no active child, are logged.
                if (this.ActiveChild is ChildViewBase2D)
                    ((ChildViewBase2D)this.ActiveChild).Click_printItem(null, null);
                else
                    ((ChildView3D)this.ActiveChild).PrintCurrendView(false, true);
            }
            catch (System.Exception ce)
            {
                Globals.AddError(ce);
            }
        }

        // Hilfen
        private void menuItemViewPage_Click(object sender, System.EventArgs e)
        {
            ((ChildViewBase2D)ActiveChild).Click_previewItem(null, null);
        }

        // Werkzeuge-Dachberechnungslisten
        private void menuItemRoofAreaComputing_Click(object sender, System.EventArgs e)
        {
            // The roof area computation lists are shown modally and disposed afterwards.
            RoofAreaComputeDlg dlg = new RoofAreaComputeDlg(this);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuItemAutoSave_Click(object sender, System.EventArgs e)
        {
            AutoSaveDlg dlg = new AutoSaveDlg(this);
            // Settings are applied only when the dialog closes with OK and an autosave object
            // exists.
            if (dlg.ShowDialog() == DialogResult.OK && this.mAutoSave != null)
            {
                this.mAutoSave.mMaxFiles = dlg.MaxFiles;
                this.mAutoSave.autoSave = dlg.AutoSaveActive;
                // The dialog's interval is multiplied by 100 * 60 * 10 = 60000; an entry of 5
                // becomes 300000.
                this.mAutoSave.interval = dlg.TimeInterval * 100 * 60 * 10;
            }
            dlg.Dispose();
        }

        private void menuItemDisplaySelections_Click(object sender, System.EventArgs e)
        {
            DisplaySelectionDlg dlg = new DisplaySelectionDlg(this);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuItemVisibleStoreys_Click(object sender, System.EventArgs e)
        {
            // btnSightProperty stays checked while the active view's settings run and is cleared
            // afterwards, also on the early return when no child is active.
            btnSightProperty.Checked = true;

            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null) { btnSightProperty.Checked = false; return; }

            aktChildView.menueItemViewSettings();

            btnSightProperty.Checked = false;
        }

        private void menuItemDisplayModeTextureEdges_Click(object sender, System.EventArgs e)
        {
            // Each display-mode handler sets the mode on the active child, checks exactly one of
            // the five toolbar buttons, copies a button image onto the drop-down
            // tBarBtnDisplayMode and redraws; RefreshAll gets true only for 3D views.
            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null) return;
            aktChildView.displayMode = eDisplayModes.TextureEdges;

            this.btnDlmTE.Checked = true;
            this.btnDlmT.Checked = false;
            this.btnDlmW.Checked = false;
            this.btnDlmWT.Checked = false;
            this.btnDlmTrans.Checked = false;
            this.tBarBtnDisplayMode.Image = btnDlmTE.Image;

            aktChildView.RefreshAll(aktChildView is ChildView3D);
        }

        private void menuItemDisplayModeTexture_Click(object sender, System.EventArgs e)
        {
            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null) return;
            aktChildView.displayMode = eDisplayModes.Texture;

            this.btnDlmTE.Checked = false;
            this.btnDlmT.Checked = true;
            this.btnDlmW.Checked = false;
            this.btnDlmWT.Checked = false;
            this.btnDlmTrans.Checked = false;
            this.tBarBtnDisplayMode.Image = btnDlmT.Image;

            aktChildView.RefreshAll(aktChildView is ChildView3D);
        }

        private void menuItemDisplayModeWireFrame_Click(object sender, System.EventArgs e)
        {
            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null) return;
            aktChildView.displayMode = eDisplayModes.WireFrame;

            this.btnDlmTE.Checked = false;
            this.btnDlmT.Checked = false;
            this.btnDlmW.Checked = true;
            this.btnDlmWT.Checked = false;
            this.btnDlmTrans.Checked = false;
            this.tBarBtnDisplayMode.Image = btnDlmW.Image;

            aktChildView.RefreshAll(aktChildView is ChildView3D);
        }

        private void menuItemDisplayModeWireframeAndTexture_Click(object sender, System.EventArgs e)
        {
            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null) return;
            aktChildView.displayMode = eDisplayModes.WireFrameAndTexture;

            this.btnDlmTE.Checked = false;
            this.btnDlmT.Checked = false;
            this.btnDlmW.Checked = false;
            this.btnDlmWT.Checked = true;
            this.btnDlmTrans.Checked = false;
            this.tBarBtnDisplayMode.Image = btnDlmWT.Image;

            aktChildView.RefreshAll(aktChildView is ChildView3D);
        }

        private void menuItemDisplayModeTransparent_Click(object sender, System.EventArgs e)
        {
            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null) return;
            aktChildView.displayMode = eDisplayModes.Transparent;

            this.btnDlmTE.Checked = false;
            this.btnDlmT.Checked = false;
            this.btnDlmW.Checked = false;
            this.btnDlmWT.Checked = false;
            this.btnDlmTrans.Checked = true;
            this.tBarBtnDisplayMode.Image = btnDlmTrans.Image;

            aktChildView.RefreshAll(aktChildView is ChildView3D);
        }

        private void menuItemDisplayModeMaterialColor_Click(object sender, System.EventArgs e)
        {
            ChildViewBase aktChildView = (ChildViewBase)this.ActiveChild;
            if (aktChildView == null)
                return;
            // Material colour follows the same pattern as the other display modes, with the
            // drop-down image taken from btnDlmMC.
            aktChildView.displayMode = eDisplayModes.MaterialColor;

            this.btnDlmTE.Checked = false;
            this.btnDlmT.Checked = false;
            this.btnDlmW.Checked = false;
            this.btnDlmWT.Checked = true;
            this.btnDlmTrans.Checked = false;
            this.tBarBtnDisplayMode.Image = btnDlmMC.Image;

            aktChildView.RefreshAll(aktChildView is ChildView3D);
        }

        // ------------ Fenster-
        private void menuItemProjectExplorer_Click(object sender, System.EventArgs e)
        {
            // The check mark, the explorer control and its host bar1 are switched together, so the
            // menu state and visibility stay in step.
            if (menuItemProjectExplorer.Checked)
            {
                menuItemProjectExplorer.Checked = false;
                beaverProjectExplorer1.Visible = false;
                this.bar1.Visible = false;
            }
            else
            {
                menuItemProjectExplorer.Checked = true;
                this.bar1.Visible = true;
                beaverProjectExplorer1.Visible = true;
            }
        }
        // ------------ Optionen
        //GUI: Layoutansicht-Werkzeuge
        private void menuItemSliNrBlocked_Click(object sender, System.EventArgs e)
        {
            // Blocking is cancelled only when the item reads as checked at click time; otherwise
            // nothing happens.
            if (menuItemSliNrBlocked.Checked)
                this.CancelBlocking();
        }

        //GUI: Layoutansicht-Werkzeuge
        private void menuItemCncNrBlocked_Click(object sender, System.EventArgs e)
        {
        }

        //Menu: Definition Holz Bearbeitung (Floor: Radius)
        private void menuItemTimberCrossSectionRound_Click(object sender, System.EventArgs e)
        {
            // The round cross-section dialog is shown modally.
            CrossSectionRoundDlg dlg = new CrossSectionRoundDlg(this);
            dlg.ShowDialog();
        }

        //GUI: Layoutansicht-Werkzeuge (ausführlich dokumentiert)
        private void menuItemSliPosNum_Click(object sender, System.EventArgs e)
        {
            // keine Positionsnummern beim Laden/Umschalten
            if (view == null || !view.mPermitToRefresh)
                return;

            // Manual and CNC position numbers exclude each other: switching the manual ones on
            // first unchecks the CNC item and discards its layer 81005.
            menuItemSliPosNum.Checked = !menuItemSliPosNum.Checked;

            if (menuItemSliPosNum.Checked)
            {
                if (menuItemCncPosNum.Checked)    // CNC-Posnr hebt die Postionsnummer auf
                {
                    menuItemCncPosNum.Checked = false;
                    view.DiscardPosMarks(false, 81005);    // [Layout] Discard Positionsnummern
                }

                // RefreshSliNumbers draws normal numbers; switching off discards layer 81006.
                view.RefreshSliNumbers(ePosNumTypes.normal, false);
            }
            else
            {
                view.DiscardPosMarks(false, 81006); // [Drawing] Discard Positionsnummern
            }
        }

        //Menu: Positionsnummern an (GUI: Layoutansicht-Werkzeuge (ausführlich dokumentiert))
        private void menuItemCncPosNum_Click(object sender, System.EventArgs e)
        {
            // keine Positionsnummern beim Laden/Umschalten
            if (view == null || !view.mPermitToRefresh)
                return;

            // Nummern für die Wandansicht
            if (MDIParent.mActiveView is ChildWallView2D)
            {
                // Wall views keep their own CNC-number flag in mWallViewProps and leave the menu
                // check unchanged.
                ChildWallView2D childView2D = MDIParent.mActiveView as ChildWallView2D;

                // bereits vorhanden?
                if (childView2D.mWallViewProps.mShowCNCNumbers)
                    childView2D.mGraphics.RemoveInternLayer(81005);   // [Drawing]

                // When the flag was set, intern layer 81005 has just been removed; the flag then
                // flips and RefreshLayout(true) rebuilds the layout. Example: flag true, layer
                // removed, flag false, layout redrawn without numbers.
                childView2D.mWallViewProps.mShowCNCNumbers = !childView2D.mWallViewProps.mShowCNCNumbers;
                childView2D.RefreshLayout(true);
                return;
            }

            // For other views the logic mirrors the manual numbers: checking CNC numbers drops the
            // manual layer 81006, and RefreshPosNumbers draws manufacturing numbers.
            menuItemCncPosNum.Checked = !menuItemCncPosNum.Checked;

            if (menuItemCncPosNum.Checked)
            {
                if (menuItemSliPosNum.Checked)    // Positionsnummer manuell hebt die CNC-Posnr auf
                {
                    menuItemSliPosNum.Checked = false;
                    view.DiscardPosMarks(false, 81006);    // [Layout] Discard Positionsnummern
                }

                view.RefreshPosNumbers(ePosNumTypes.manufacturing, false);
            }
            else
            {
                view.DiscardPosMarks(false, 81005);    // [Layout] Discard Positionsnummern
            }
        }

        // Menu: Stahlteileknoten an (Stahlbaupositionsnummern)
        private void menuItemSteelPosNums_Click(object sender, System.EventArgs e)
        {
            // Steel position numbers are drawn by RefreshSteelPosNumbers and, when switched off,
            // their layer 81036 is discarded.
            mnuSteelPosNums.Checked = !mnuSteelPosNums.Checked;

            if (mnuSteelPosNums.Checked)
                view.RefreshSteelPosNumbers();
            else
                view.DiscardPosMarks(false, 81036);    // [Drawing]
        }

        //Menu: Bauteilpositionen an/aus
        private void menuItemPartProps_Click(object sender, System.EventArgs e)
        {
            // keine Positionsnummern beim Laden/Umschalten
            if (view == null || !view.mPermitToRefresh)
                return;

            // No layer is discarded here; after the check flips, the form redraws everything
            // through RefreshAll.
            this.menuItemPartProps.Checked = !this.menuItemPartProps.Checked;
            this.RefreshAll();
        }

        //Menu: Objektbezeichnungen an/aus (Wall)
        private void menuItemWallNumbers_Click(object sender, System.EventArgs e)
        {
            // keine Positionsnummern beim Laden/Umschalten
            if (view == null || !view.mPermitToRefresh)
                return;

            // Shared by the normal and short wall-number items, told apart by Name; a sender that
            // is not a ButtonItem is ignored.
            ButtonItem buttonSender = sender as ButtonItem;

            if (buttonSender == null) return;

            buttonSender.Checked = !buttonSender.Checked;

            if (buttonSender.Checked)
            {
                // The second argument of DiscardWallProps and RefreshWallProps selects the style,
                // true for short and false for normal: checking Normal unchecks Short, discards
                // short labels and draws normal ones, and Short does the reverse.
                if (buttonSender.Name == this.menuItemWallNumbersNormal.Name)
                {
                    menuItemWallNumbersShort.Checked = false;
                    view.DiscardWallProps(false, true);
                    view.RefreshWallProps(false, false);
                }
                else if (buttonSender.Name == this.menuItemWallNumbersShort.Name)
                {
                    menuItemWallNumbersNormal.Checked = false;
                    view.DiscardWallProps(false, false);
                    view.RefreshWallProps(false, true);
                }
            }
            else
            {
                // Unchecking discards only the labels of the style that was clicked.
                if (buttonSender.Name == this.menuItemWallNumbersNormal.Name)
                    view.DiscardWallProps(false, false);
                else if (buttonSender.Name == this.menuItemWallNumbersShort.Name)
                    view.DiscardWallProps(false, true);
            }
        }

        private void menuItemAperture_Click(object sender, System.EventArgs e)
        {
            // keine Positionsnummern beim Laden/Umschalten
            if (view == null || !view.mPermitToRefresh)
                return;

            // Aperture props are drawn or discarded to match the flipped check.
            menuItemAperture.Checked = !menuItemAperture.Checked;

            if (menuItemAperture.Checked)
                view.RefreshWallApertureProps(false);
            else
                view.DiscardWallApertureProps(false);
        }

        // Menu: Flächenbezeichnungen an/aus
        private void menuItemRoofNames_Click(object sender, System.EventArgs e)
        {
            // keine Positionsnummern beim Laden/Umschalten
            if (view == null || !view.mPermitToRefresh)
                return;

            // Roof names need an active child; the display itself is switched through mBeaverLoad
            // with the new check state.
            if ((ChildViewBase)ActiveChild == null) return;

            menuItemRoofNames.Checked = !menuItemRoofNames.Checked;
            this.mBeaverLoad.ShowRoofNames(menuItemRoofNames.Checked);
        }

        private void menuItemCncText_Click(object sender, System.EventArgs e)
        {
            try
            {
                ChildViewBase childView = (ChildViewBase)ActiveChild;

                // The check flips before the active child is called; an exception from that call
                // is logged through Globals.AddError.
                this.menuItemCncText.Checked = !this.menuItemCncText.Checked;

                if (this.menuItemCncText.Checked)
                    childView.RefreshCncText();
                else
                    childView.DiscardCncText();

            }
            catch (System.Exception ce)
            {
                Globals.AddError(ce);
            }
        }

        private void menuItemRoofEdgesLen_Click(object sender, System.EventArgs e)
        {
            if (view == null || !view.mPermitToRefresh)
                return;

            // Roof edge lengths are drawn or discarded according to the new check state.
            menuItemRoofEdgesLen.Checked = !menuItemRoofEdgesLen.Checked;

            if (menuItemRoofEdgesLen.Checked)
                view.RefreshRoofEdgeProps(false);
            else
                view.DiscardRoofEdgeProps(false);
        }

        // Menu: Holzbearbeitung an/aus
        private void menuItemTimberworkProps_Click(object sender, System.EventArgs e)
        {
            if (view == null || !view.mPermitToRefresh)
                return;

            // As with part props, the timber-work, collar-beam and purlin toggles only flip their
            // check and redraw everything with RefreshAll.
            this.menuItemTimberworkProps.Checked = !this.menuItemTimberworkProps.Checked;
            this.RefreshAll();
        }

        // Menu: Sparrenüberstand an/aus
        private void menuItemCollarbeamLength_Click(object sender, System.EventArgs e)
        {
            if (view == null || !view.mPermitToRefresh)
                return;

            this.menuItemCollarbeamLength.Checked = !this.menuItemCollarbeamLength.Checked;
            this.RefreshAll();
        }

        // Menu: Pfettenüberstand an/aus
        private void menuItemPurlinLength_Click(object sender, System.EventArgs e)
        {
            if (view == null || !view.mPermitToRefresh)
                return;

            this.menuItemPurlinLength.Checked = !this.menuItemPurlinLength.Checked;
            this.RefreshAll();
        }

        //Dachlangsparren abstände an/aus
        private void menuItemRoofCladdingProps_Click(object sender, System.EventArgs e)
        {
            if (view == null || !view.mPermitToRefresh)
                return;

            menuItemRoofCladdingProps.Checked = !menuItemRoofCladdingProps.Checked;

            if (menuItemRoofCladdingProps.Checked)
            {
                // While dimension props are shown, checking discards the existing cladding props
                // first so they are replaced rather than added to.
                if (menuItemShowDimensionProps.Checked)    // nicht bei DimensionStating abwählen
                    view.DiscardRoofCladdingProps(false);

                view.RefreshRoofCladdingProps(false);
            }
            else
            {
                // Unchecking discards them, but while dimension props are shown they are drawn
                // again at once and stay visible.
                view.DiscardRoofCladdingProps(false);

                if (menuItemShowDimensionProps.Checked)    // nicht bei DimensionStating abwählen
                    view.RefreshRoofCladdingProps(false);
            }
        }

        // Menu: 3D-Area Anzeige an/aus
        private void menuItemMeasureArea3D_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The active child must be a ChildView2D; any other child or none makes the cast
                // or a later call throw, and the error is logged.
                ChildView2D childView = (ChildView2D)ActiveChild;

                menuItemMeasureArea3D.Checked = !menuItemMeasureArea3D.Checked;

                // bei MultiViews den aktuellen partialIetm holen
                if (childView is MultiView2D)
                {
                    // For a multi view the view type of the selected partial item decides; with
                    // PartialItem 0 the handler returns without refreshing or discarding.
                    if (childView.PartialItem == 0) return;

                    // Non-xy views draw the measure view with 83010, 81044 and "Txt-Area"; for
                    // example a multi view whose partial item 2 has view type z takes this path.
                    if (childView.graphics2D[childView.PartialItem].mViewAngles.viewTyp != eViewTypes.xy)
                    {
                        if (menuItemMeasureArea3D.Checked)
                            childView.RefreshArea3DMeasureView(83010, 81044, "Txt-Area", this); // ilbArea3DMeasureView, 
                        else
                            childView.DiscardArea3DMeasure(81044);   // ilbArea3DMeasureView
                        return;
                    }
                }
                else if (childView.mVisualAngles.viewTyp != eViewTypes.xy)
                {
                    // A single 2D view that is not xy takes the same measure-view path as a non-xy
                    // partial item.
                    if (menuItemMeasureArea3D.Checked)
                        childView.RefreshArea3DMeasureView(83010, 81044, "Txt-Area", this); // ilbArea3DMeasureView, 
                    else
                        childView.DiscardArea3DMeasure(81044);   // ilbArea3DMeasureView
                    return;
                }

                // xy views use RefreshArea3DMeasure; switching off always discards layer 81044,
                // whatever the view type.
                if (menuItemMeasureArea3D.Checked)
                    childView.RefreshArea3DMeasure();
                else
                    childView.DiscardArea3DMeasure(81044);   // ilbArea3DMeasureView			

            }
            catch (System.Exception ce)
            {
                Globals.AddError(ce);
            }
        }
        #endregion // Event Handlers
    }
}
