#pragma warning disable 0163

using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.Sounds;
using Beaver.Common;
using Beaver.Buttons;
using Beaver.Commands;
using Beaver.Properties;
using Beaver.Forms.Generell;
using Beaver.Forms.Components;
using Beaver.Commands.Text;
using Beaver.Commands.Edit;
using Beaver.Whatbars;
using BeaverDll.View2D;
using Beaver.Commands.Generell;
using Beaver.Commands.Auxiliary;
using Beaver.Forms;

namespace Beaver
{
    /// <summary>The MDIParent class implements all elements of the BeaverCAD main screen.
    /// Moreover, it creates the context menus and handles the menu entries.</summary>
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        #region main menu items and handler
        // -- Der Menuepunkt 'Bearbeiten' --------------
#pragma warning disable 0169

        // -- Beret untermenu ------
        internal void menuItemBoring2Points_Click(object sender, System.EventArgs e)
        {
            // The handler can be called in code with a null sender; in that case the toolbar state
            // is not prepared. A non-null sender must be a ButtonItem whose Parent is passed on.
            if (sender != null)
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);

            // Drilling between two points is set up through the how toolbar and not queued in
            // mCommands.
            currentHowBtns = new HowFreeBorings(this, eKindOfBohring.twoPoints);
        }
        // -------------------------------------
        internal void menuItemVertikalBoring_Click(object sender, System.EventArgs e)
        {
            // A null sender skips the toolbar preparation; a non-null sender must be a ButtonItem.
            if (sender != null)
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);

            currentHowBtns = new HowFreeBorings(this, eKindOfBohring.vertPlane);
        }
        // -----------------------------------
        internal void menuItemBoringParaInPlane_Click(object sender, System.EventArgs e)
        {
            // A null sender skips the toolbar preparation; a non-null sender must be a ButtonItem.
            if (sender != null)
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);

            currentHowBtns = new HowFreeBorings(this, eKindOfBohring.paraPlaneAlong);
        }
        // ------------------------------------
        internal void menuItemBoringTemplate_Click(object sender, System.EventArgs e)
        {
            // A null sender skips the toolbar preparation; a non-null sender must be a ButtonItem.
            if (sender != null)
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);

            currentHowBtns = new HowFreeBorings(this, eKindOfBohring.drillPattn);
        }
        // --------------------------
        internal void menuItemBoringSenk_Click(object sender, System.EventArgs e)
        {
            // A null sender skips the toolbar preparation; a non-null sender must be a ButtonItem.
            if (sender != null)
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);

            // This menu entry maps to the paraPlaneCross drilling kind.
            currentHowBtns = new HowFreeBorings(this, eKindOfBohring.paraPlaneCross);
        }
        // ---------------------------------------
        internal void menuItemGroove_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnEdit);
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateAlongGroove(this));
        }
        // ---------------------------------------
        internal void menuItemEdgeGroove_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnEdit);
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateAlongEdgeGroove(this));
        }
        // ---------------------------------------
        internal void menuItemChamfer_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnEdit);
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateAlongChamfer(this));
        }
        // ------------------------------------
        internal void menuItemSchlitz_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnEdit);
            // true is passed to CmdCreateSlot as its only option flag.
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateSlot(this, true));
        }
        // ---------------------------------------
        internal void menuItemSawCut_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnEdit);
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateSawCut(this));
        }
        // -------------------------------------------
        internal void menuItemPartOffset_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnEdit);
            mCommands.Add(new Beaver.Commands.Edit.CmdPartOffset(this));
        }
        // ---------------------------------------
        internal void menuItemStairMortise_Click(object sender, System.EventArgs e)
        {
            // A modal dialog; it is not disposed here.
            StairMortiseDlg dlg = new StairMortiseDlg(this);
            dlg.ShowDialog();
        }
        /// <summary>Occurs while the analysis of computional mechanics on the structure is chosen.</summary>
        internal void mnuStructuralAnalysis_Click(object sender, System.EventArgs e)
        {
            using (StructuralAnalysis frm = new StructuralAnalysis(this))
                frm.ShowDialog();
        }
        // ================= Edit menu handler ===========================
        // -- Submenu "Copy" ----------------
        internal void menuItemMove_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnCopy);
            mCommands.Add(new Beaver.Commands.Components.CmdMove(this));
        }
        // --------------------------------
        internal void menuItemMirror_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnCopy);
            currentHowBtns = new HowMirror(this);
        }
        // -- Submenu "Info" ----------------
        internal void menuItemInfoTwoPoints_Click(object sender, System.EventArgs e)
        {
            mCommands.Add(new Beaver.Commands.Generell.CmdInfoTwoPoints(this));
        }
        // --------------------------------
        internal void menuItemInfoSurface_Click(object sender, System.EventArgs e)
        {
            mCommands.Add(new Beaver.Commands.Generell.CmdInfoSurface(this, false));
        }
        // --------------------------------
        internal void menuItemInfoSurfacePts_Click(object sender, System.EventArgs e)
        {
            mCommands.Add(new Beaver.Commands.Generell.CmdInfoSurface(this, true));
        }
        // ---------- Submenu "Search" ------------
        internal void menuItemSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The search dialog is modeless and kept on top. The main window's toolbars,
                // commands, escape key and context menu stay disabled until dlg_FormClosed enables
                // them again.
                SearchForCompDlg dlg = new SearchForCompDlg(this);
                dlg.TopMost = true;
                dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                dlg.Show();
                // This is disabled only after Show succeeds, so if creating or showing the dialog
                // throws, the main window stays usable.
                SetAllEnable(false);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        /// <summary>
        /// Enables or disables every input path of the main window together: the how toolbar, the
        /// what bar, the commands, the escape key in child views, the sight property bar and the
        /// context menu. Pass the same value to all of them so no path stays out of step.
        /// </summary>
        public void SetAllEnable(bool enabled)
        {
            EnableHowToolbar(enabled);
            SetWhatBarEnable(enabled, true);
            SetCommandsEnable(enabled);
            mIsChildviewEscapeKeyAllowed = enabled;
            EnableSightPropertyBar(enabled);
            WithContextMenu = enabled;
        }
        public void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Enables everything again after the modeless search dialog closes, matching the
            // SetAllEnable(false) call made when it opened.
            SetAllEnable(true);
        }

        // ---------------------------------------
        /// <summary>Occurs while the menu item to set component material is clicked.</summary>
        internal void menuItemSetMaterial_Click(object sender, System.EventArgs e)
        {
            mCommands.Add(new CmdSetMaterial(this, 1));
            return;
        }
        // -- Submenu "Beschriftung" --------
        /// <summary>Occurs while the menu item to place the view origin is clicked.</summary>
        private void menuItemPlacingViewOrigin_Click(object sender, EventArgs e)
        {
            // Null arguments prepare the command without highlighting a menu group button. Both
            // toolbars are then emptied fully, so the origin placement starts on a clean UI.
            PrepareNewCommand(null, null);
            ClearWhatToolbar(false);
            ClearHowToolbar(false);
            mCommands.Add(new CmdPlacingViewOrigin(this));
        }
        // --------------------------------
        /// <summary>Occurs while the menu item to move a text object is clicked.</summary>
        public void menuItemMoveText_Click(object sender, System.EventArgs e)
        {
            // Moving text works only on a 2D child view; in any other view the click is ignored
            // and running commands are kept.
            if (ActiveChild as Beaver.ChildViewBase2D == null)
                return;

            CommandsClear();

            ButtonItem menuItem = sender as ButtonItem;
            // The main menu entry sends this through the position-mark handler with a null sender.
            // Any other sender moves text objects, with false marking a text move rather than a
            // mark move.
            if (menuItem != null && menuItem.Name == "menuItemMoveText")
                menuItemMovePosMark_Click(null, null);
            else
                mCommands.Add(new Beaver.Commands.CmdMoveTextObj(this, false, sender));
        }
        // --------------------------------
        /// <summary>Occurs while the menu item to move position marks is clicked.</summary>
        internal void menuItemMovePosMark_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as Beaver.ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnText);
            mCommands.Add(new Beaver.Commands.CmdMoveTextObj(this, true, sender));
        }
        // --------------------------------
        /// <summary>Occurs while the menu item to delete position marks is clicked.</summary>
        internal void menuItemDelPosMark_Click(object sender, System.EventArgs e)
        {
            ClearWhatToolbar(false);

            // The what toolbar is cleared even when no 2D view is active and the handler returns.
            if (ActiveChild as Beaver.ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnDel);
            mCommands.Add(new Beaver.Commands.Delete.CmdDeletePosMarkAndText(this));
        }
        // -- Menu "DelDormer" ------------
        /// <summary>Occurs while the menu item to delete dormers is clicked.</summary>
        internal void menuItemDelDormer_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);

            // The command is only constructed and not added to mCommands, so its constructor does
            // all the work.
            Commands.Delete.CmdDeleteDormer task = new Commands.Delete.CmdDeleteDormer(this);
        }
        // -- Menu "DelChimney" ------
        /// <summary>Occurs while the menu item to delete chimneys is clicked.</summary>
        internal void buttonItemDelChimney_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);

            // The command is only constructed and not added to mCommands, so its constructor does
            // all the work.
            Commands.Delete.CmdDeleteChimney task = new Commands.Delete.CmdDeleteChimney(this);
        }
        // -- Menu "DelLight" ------------
        /// <summary>Occurs while the menu item to delete roof lights is clicked.</summary>
        internal void menuItemDelRoofLight_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);

            // The command is only constructed and not added to mCommands, so its constructor does
            // all the work.
            new Commands.Delete.CmdDeleteRoofLight(this);
        }
        // -- Menu "DelAper" ------------
        /// <summary>Occurs while the menu item to delete a single roof aperture (i.e. domer cutaway) is clicked.</summary>
        internal void menuItemDelRoofAperture_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            // A fresh CmdMdiBase wraps this window; type 10 (roof aperture) together with false
            // selects deleting a single aperture.
            this.mCommands.Add(new Commands.Delete.CmdDeleteByRoofSurface(new Beaver.Commands.CmdMdiBase(this), 10, false));
        }
        // -- Menu "DelWall" ------------
        /// <summary>Occurs while the menu item to delete walls is clicked.</summary>
        internal void menuItemDelWall_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);

            // The command is only constructed and not added to mCommands, so its constructor does
            // all the work.
            new Commands.Delete.CmdDeleteWalls(this);
        }
        // -- Menu "DelHelpline" ------------
        /// <summary>Occurs while the menu item to delete auxilary lines is clicked.</summary>
        internal void menuItemDelHelpline_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);
            mCommands.Add(new Commands.Delete.CmdDeleteAuxLines(this));
        }
        // -- Menu "Del2DElem" ------------
        /// <summary>Occurs while the menu item to delete 2D-objects is clicked.</summary>
        internal void menuItemDel2DElem_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            // The command is only constructed and not added to mCommands; unlike the others, the
            // what toolbar is not cleared first.
            new Commands.Delete.CmdDelete2DElement(this);
        }
        // -- Menu "DelRafter" ------------
#pragma warning restore 0169
        /// <summary>Occurs while the menu item to delete rafters is clicked.</summary>
        internal void menuItemDelRafter_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            mCommands.Add(new Beaver.Commands.Roofs.Rafter.CmdDeleteRafter(this));
        }
        // -- Menu "DelZange" ------------
        /// <summary>Occurs while the menu item to delete collar beams is clicked.</summary>
        internal void menuItemDelZangen_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);

            mCommands.Add(new Beaver.Commands.Roofs.CmdDeleteCollarBeam(this));
        }
        // -- Menu "DelSingle" ------------
        /// <summary>Occurs while the menu item to delete components is clicked.</summary>
        internal void menuItemDelSingle_Click(object sender, System.EventArgs e)
        {
            CommandsClear();

            ButtonItem menuItem = sender as ButtonItem;
            // Only the main menu entry, matched by its Name, builds the delete whatbar and clicks
            // its first button (index 0). Other senders skip straight to CmdDeleteComponent, so
            // the whatbar click does not loop back into this branch.
            if (menuItem != null && menuItem.Name == "menuItemDelSingle")
            {
                beginPrepareWhatbar();
                currentWhatbar = new DelWhatbarContent(this, this.whatToolbar, this.sTooltip);
                ((Whatbars.WhatbarBase)currentWhatbar).addButtons();
                ((Whatbars.WhatbarBase)currentWhatbar).CheckBarVisibility(mSounder);
                endPrepareWhatbar(gBarBtnDel);

                ((ButtonItem)sender).Checked = false;
                // Index 0 selects the first button added by addButtons, so its order decides which
                // delete command this entry starts.
                currentWhatbar.mSelIdx = 0;
                currentWhatbar.Whatbar_Click();
                return;
            }
            // A non-null sender is assumed to be a ButtonItem; the cast throws for any other
            // sender type.
            if (sender != null)
                ((ButtonItem)sender).Checked = true;

            mCommands.Add(new Beaver.Commands.Delete.CmdDeleteComponent(this));
        }
        // -- Menu "DelTimConSys" ------------
        /// <summary>Occurs while the menu item to delete timber connection systems is clicked.</summary>
        internal void menuItemDelTimConSys_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            ClearWhatToolbar(false);
            mCommands.Add(new Commands.Delete.CmdDeleteTimConSys(this));
        }
        // -- Menu "DeleteInRegion" ------------
        /// <summary>Occurs while the menu item to delete components inside of a selected region is clicked.</summary>
        internal void menuItemDeleteInRegion_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();
                ClearWhatToolbar(false);

                mCommands.Add(new Commands.Delete.CmdDeleteInRegion(this));
            }
			catch (Exception exc)
            {
                Globals.AddError(exc); 
            }
        }
        // -- Menu "DelCornice" ------------
        /// <summary>Occurs while the menu item to delete cornices is clicked.</summary>
        internal void menuItemDelCornice_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();

                mCommands.Add(new Commands.Delete.CmdDeleteCornice(this));
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        // -- Menu "DelCladding" ------------
        /// <summary>Occurs while the menu item to delete claddings is clicked.</summary>
        internal void menuItemDelCladding_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();

                mCommands.Add(new Commands.Delete.CmdDeleteCladding(this));
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        // -- Menu "DelRunningPartition" ------------
        /// <summary>Occurs while the menu item to delete running partitions is clicked.</summary>
        internal void menuItemDelRunningPartition_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();

                mCommands.Add(new Commands.Delete.CmdDeleteRunningPartition(this));
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        // -- Menu "Traufe" ------------
        /// <summary>Occurs while the menu item to delete the eaves plates is clicked.</summary>
        internal void menuItemDelRafterDoubler_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();

                mCommands.Add(new Commands.Delete.CmdDeleteRafterDoubler(this));
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        // -- Menu "DelPurlinConstruction" ------------
        /// <summary>Occurs while the menu item to delete purlin constructions is clicked.</summary>
        internal void menuItemDelPurlinConstruction_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();
                ClearWhatToolbar(false);

                mCommands.Add(new Commands.Delete.CmdDeletePurlinConstruction(this));
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        // -- Submenu "Properties" ----------------
        /// <summary>Occurs while the menu item to edit properties is clicked.</summary>
        internal void menuItemEditProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                CommandsClear();
                ButtonItem menuItem = sender as ButtonItem;
                // Only the main menu entry, identified by its Name, opens the copy whatbar and
                // clicks the property button on it. Any other sender, including null, skips the
                // whatbar and starts CmdEditProperties directly, which avoids re-entering this
                // path from the whatbar click.
                if (menuItem != null &&
                   menuItem.Name == "menuItemEditProperties")
                {
                    currentWhatbar = new CopyWhatBarContent(this, this.whatToolbar, this.sTooltip);
                    ((Whatbars.WhatbarBase)currentWhatbar).addButtons();
                    ((Whatbars.WhatbarBase)currentWhatbar).CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnCopy);

                    ((ButtonItem)sender).Checked = false;
                    // The whatbar button is looked up by its caption from StrMan.com.Quersch, so
                    // the index follows the localized text; if no button matches, the index
                    // returned is cast to short and used as is.
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.com.Quersch);
                    currentWhatbar.Whatbar_Click();
                    return;
                }
                this.mCommands.Add(new CmdEditProperties(this, 1, null, null));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        // -------Menu "MoveMeasure" --------
        /// <summary>Occurs while the menu item to move measures is clicked.</summary>
        public void menuItemMoveMeasure_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            CommandsClear();
            ButtonItem menuItem = sender as ButtonItem;
            // Only the main menu entry, identified by its Name, opens the text whatbar with the
            // move-measure button selected. Other senders start CmdMeasureMoving directly.
            if (menuItem != null && menuItem.Name == "menuItemMoveMeasure")
            {
                currentWhatbar = new TextWhatbarContent(this, this.whatToolbar, this.sTooltip);
                ((Whatbars.WhatbarBase)currentWhatbar).addButtons();
                ((Whatbars.WhatbarBase)currentWhatbar).CheckBarVisibility(mSounder);
                endPrepareWhatbar(gBarBtnText);
                menuItemMeasureSingle.Checked = false;
                // The whatbar button is found by comparing captions with the localized string for
                // key "MoveVermassung", so both texts must match.
                currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.FindStringByKey("MoveVermassung"));
                currentWhatbar.Whatbar_Click();
            }
            else
            {
                this.mCommands.Add(new CmdMeasureMoving(this));
            }
        }
        // -------------------------------
#pragma warning restore 0169

        // -- Menu "SaveElem" ------------
#pragma warning disable 0169
        /// <summary>Occurs while the menu item to save component groups is clicked.</summary>
        private void menuItemSaveElem_Click(object sender, System.EventArgs e)
        {
            // Ignored when called with no sender, so only a real menu click saves a group.
            if (sender == null)
                return;

            Call_SaveGroup();
        }
        /// <summary>Occurs while the menu item to assign 2D- element to layers is clicked.</summary>
        private void menuItemToLayer_Click(object sender, System.EventArgs e)
        {
            ClearWhatToolbar(false);
            ClearHowToolbar(false);

            // Both toolbars are cleared before the check, even when no child window is open.
            if (ActiveChild == null)
                return;

            // replace menu item Object with active object
            ((ChildViewBase)ActiveChild).menuItemToAssignLayer_Click(null, null);
        }
        /// <summary>Occurs while the menu item to insert 2D- walls is clicked.</summary>
        private void menuItemToWallS_Click(object sender, System.EventArgs e)
        {
            ClearWhatToolbar(false);
            ClearHowToolbar(false);

            if (ActiveChild == null)
                return;

            // replace menu item Object with active object
            ((ChildViewBase)ActiveChild).Click_menuItemToAssignWallLayer(null, null);
        }
        private void menuItemAusrissfrei_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>Occurs while the menu item to show selected objects is clicked.</summary>
        private void menuItemShow_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild == null)
                return;

            ((ChildViewBase)ActiveChild).Click_menuItemSelShow(null, null);
        }
        /// <summary>Occurs while the menu item to hide selected objects is clicked.</summary>
        private void menuItemHide_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild == null)
                return;

            ((ChildViewBase)ActiveChild).Click_menuItemSelHide(null, null);
        }
        // --------------------------------
        /// <summary>Occurs while the menu item to hide all objects which are not in the operation construction level is clicked.</summary>
        private void menuItemHideConstructionPhase_Click(object sender, System.EventArgs e)
        {
        }
        // ------------------------------------
        /// <summary>Occurs while the menu item to assign 2D- elements to building sections is clicked..</summary>
        private void menuItemToBuildSec_Click(object sender, System.EventArgs e)
        {
            ClearWhatToolbar(false);
            ClearHowToolbar(false);

            if (ActiveChild == null)
                return;

            ((ChildViewBase)ActiveChild).menuItemToAssignBulidSec_Click(null, null);
        }
        // --------------------------------
        // -- Menu "HRafter" ------------
        /// <summary>Occurs while the menu item to place offset top rafter is clicked.</summary>
        public void menuItemHRafter_Click(object sender, System.EventArgs e)
        {
            try
            {
                PrepareNewCommand(sender, gBarBtnCopy);
                mCommands.Add(new Beaver.Commands.Roofs.Rafter.CmdOffsetSupportHightRafter(this));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        // -------------------------------
#pragma warning restore 0169

        // -- Untermenu 'Struktur' --------------
#pragma warning disable 0169
        /// <summary>Occurs while the menu item to insert component groups is clicked.</summary>
        internal void menuItemInsertGroup_Click(object sender, System.EventArgs e)
        {
            // A blocked project rejects the command before any running command is cleared.
            if (project.mBlockingInfo.BlockCommands(null))
                return;

            // check wether another command is running
            CommandsClear();
            mCommands.Add(new CmdInsertGroup(eGroupTyp.elementGroup, this));
            // CmdInsertGroup is expected to set currentHowBtns when it can go ahead. If it is
            // still null, the command list is emptied so no half-started insert command stays
            // queued.
            if (currentHowBtns == null)
                mCommands.Clear();
        }
        // ------------------------------
        /// <summary>Occurs while the menu item to create a timber is clicked.</summary>
        private void menuItemInsertWoodComponent_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new CmdInsertComponent(this, eComponentTyp.timber));
        }
        // ------------------------------
        /// <summary>Occurs while the menu item to create a round timber is clicked.</summary>
        private void menuItemInsertRoundArch_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new CmdInsertComponent(this, eComponentTyp.roundArch));
        }
        // -------------------------------
        /// <summary>Occurs while the menu item to create a steel is clicked.</summary>
        internal void menuItemInsertSteelComp_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnSteel);
            mCommands.Add(new CmdInsertComponent(this, eComponentTyp.steel));
        }
        // -- Untermenu 'Hilfe' --------------
        /// <summary>Occurs while the menu item to draw auxiliary lines is clicked.</summary>
        internal void menuItemAuxiliaryLine_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnGuideLine);
            Call_MenuItemAuxilaryLinePara();
        }

        internal void Call_MenuItemAuxilaryLinePara()
        {
            mCommands.Add(new CmdAuxLine(this, eAuxLineTypes.StraightLine));
        }

        /// <summary>Occurs while the menu item to draw auxiliary lines by 2 points is clicked.</summary>
        internal void menuItemAuxDist_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnGuideLine);
            mCommands.Add(new CmdAuxLine(this, eAuxLineTypes.LineTwoPoints));
        }
        // -- Untermenu '2D Linien' --
        /// <summary>Occurs while the menu item to draw 2D-constructional lines is clicked.</summary>
        public void menuItemConLine_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            currentHowBtns = new HowLine2D(this, false);

        }
        /// <summary>Occurs while the menu item to draw other 2D-lines is clicked.</summary>
        internal void menuItemLine_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            currentHowBtns = new HowLine2D(this, true);
        }
        /// <summary>Occurs while the menu item to draw 2D-rectangles is clicked.</summary>
        internal void menuItemRectangle_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            this.mCommands.Add(new Beaver.Commands.CmdCreateRectangle2D(this));
        }
        /// <summary>Occurs while the menu item to draw 2D-polygons is clicked.</summary>
        internal void menuItemPolygon_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            mCommands.Add(new Beaver.Commands.CmdCreatePolygon2D(this, true, false));
        }
        /// <summary>Occurs while the menu item to draw 2D-polylines is clicked.</summary>
        internal void menuItemPolyline_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            mCommands.Add(new Beaver.Commands.CmdCreatePolygon2D(this, false, false));
        }
        /// <summary>Occurs while the menu item to draw 2D-curves is clicked.</summary>
        internal void menuItemCurve_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            mCommands.Add(new Beaver.Commands.CmdCreatePolygon2D(this, false, true));
        }
        /// <summary>Occurs while the menu item to draw 2D- circles is clicked.</summary>
        internal void menuItemCircle_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            currentHowBtns = new HowCircle2D(this, true);
        }
        /// <summary>Occurs while the menu item to trim 2D-lines is clicked.</summary>
        internal void menuItemTrimLines_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnGuideLine);
            currentHowBtns = new HowTrimLines2D(this);
        }
        // -- Menu 'Linienbreite anzeigen' --
        /// <summary>Occurs while the menu item to show the line width is clicked.</summary>
        internal void menuItemShowPenWidth_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            // This toggles one global flag for all views, but only the active 2D view is redrawn
            // here.
            Globals.mShowPenWidth = !Globals.mShowPenWidth;
            ((ChildViewBase2D)ActiveChild).RefreshAll(false);
        }
        // -- Menu 'Objektwahl' --------
        /// <summary>Occurs while the menu item to select an object is clicked.</summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">Additional arguments.</param>
        internal void menuItemObject2D_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The cast comes before the view check, so a sender that is not a ButtonItem throws
            // even without a 2D view. ImageIndex picks the object type shown in the dialog.
            ButtonItem bi = (ButtonItem)sender;

            if (ActiveChild as ChildViewBase2D == null)
                return;

            PropertiesObjects2DDlg dlg = new PropertiesObjects2DDlg(((ChildViewBase2D)ActiveChild).graphics2D, bi.ImageIndex, null);
            dlg.ShowDialog(this);
        }
#pragma warning restore 0169

        // -- Untermenu 'Vermassung' --------------
#pragma warning disable 0169
        /// <summary>Occurs while the menu item to insert measures between 2 points is clicked.</summary>
        internal void menuItemMeasureSingle_Click(object sender, System.EventArgs e)
        {
            // The command also runs with no 2D view active, as long as the favourites bar is not
            // loaded yet. Once it is loaded, a 2D child view is required.
            if (ActiveChild as ChildViewBase2D != null || !mFavBarLoaded)
            {
                CommandsClear();
                ButtonItem menuItem = sender as ButtonItem;
                // Only the main menu entry opens the text whatbar and selects the single-measure
                // button. Other senders start the measuring command directly.
                if (menuItem != null &&
                   menuItem.Name == "menuItemMeasureSingle")
                {
                    currentWhatbar = new TextWhatbarContent(this, this.whatToolbar, this.sTooltip);
                    ((Whatbars.WhatbarBase)currentWhatbar).addButtons();
                    ((Whatbars.WhatbarBase)currentWhatbar).CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnText);

                    menuItemMeasureSingle.Checked = false;
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.sel.Einz_Mass);
                    currentWhatbar.Whatbar_Click();
                    return;
                }
                this.mCommands.Add(new Commands.Measure.CmdMeasure(this, Commands.Measure.eMeasureCommandType.measure_single));
            }
        }
        // ------------------------------
        /// <summary>Occurs while the menu item to insert measures between each 2 points is clicked.</summary>
        internal void menuItemMeasureMulti_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D != null || !mFavBarLoaded)
            {
                CommandsClear();
                ButtonItem menuItem = sender as ButtonItem;
                // Only the main menu entry opens the text whatbar and selects the multi-measure
                // button. Other senders start the measuring command directly.
                if (menuItem != null &&
                   menuItem.Name == "menuItemMeasureMulti")
                {
                    currentWhatbar = new TextWhatbarContent(this, this.whatToolbar, this.sTooltip);
                    ((Whatbars.WhatbarBase)currentWhatbar).addButtons();
                    ((Whatbars.WhatbarBase)currentWhatbar).CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnText);

                    // This clears the single-measure entry, not the multi-measure one, just as the
                    // other measure handlers do.
                    menuItemMeasureSingle.Checked = false;
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.sel.Mehrf_Mass);
                    currentWhatbar.Whatbar_Click();
                    return;
                }
                this.mCommands.Add(new Commands.Measure.CmdMeasure(this, Commands.Measure.eMeasureCommandType.measure_multi));
            }
        }
        // ---------------------------------
        /// <summary>Occurs while the menu item to insert measures by automatic evaluation is clicked.</summary>
        internal void menuItemAutoMeasure_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            CommandsClear();
            ButtonItem menuItem = sender as ButtonItem;
            // Only the main menu entry opens the text whatbar. Its button is found by the caption
            // of menuItemAutoMeasure, so the menu text and the whatbar text must stay the same.
            if (menuItem != null &&
               menuItem.Name == "menuItemAutoMeasure")
            {
                currentWhatbar = new TextWhatbarContent(this, this.whatToolbar, this.sTooltip);
                ((Whatbars.WhatbarBase)currentWhatbar).addButtons();
                ((Whatbars.WhatbarBase)currentWhatbar).CheckBarVisibility(mSounder);
                endPrepareWhatbar(gBarBtnText);

                menuItemMeasureSingle.Checked = false;
                currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemAutoMeasure.Text);
                currentWhatbar.Whatbar_Click();
            }
            else
            {
                // This CmdMeasure instance is never stored or added to mCommands; only
                // CmdAutoMeasure_Roof is queued.
                new Beaver.Commands.Measure.CmdMeasure(this, Commands.Measure.eMeasureCommandType.measure_auto);
                mCommands.Add(new Commands.Measure.CmdAutoMeasure_Roof(this, sender));
            }
        }
        // -- Untermenu 'Sonstiges' ---------------
        /// <summary>Occurs while the menu item to draw grid lines is clicked.</summary>
        private void menuItemGrid_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            mCommands.Add(new Beaver.Commands.Auxiliary.CmdGrid(this));
        }
        // --------------------------------
        /// <summary>Occurs while the menu item to insert texts on a 2D-view is clicked.</summary>
        internal void menuItemText_Click(object sender, System.EventArgs e)
        {
            if (ActiveChild as ChildViewBase2D == null)
                return;

            PrepareNewCommand(sender, gBarBtnText);
            this.mCommands.Add(new Beaver.Commands.Text.CmdText(this));
        }
        // -- Menu "Insert3DText" ------------
        /// <summary>Occurs while the menu item to insert 3D-texts is clicked.</summary>
        private void menuItemInsert3DText_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(ActiveChildViewBase is ChildView3D))
                    return;

                // -1 is passed to the dialog constructor for a newly created 3D text.
                using (Caption3DDlg dlg = new Caption3DDlg(this, -1))
                {
                    dlg.ShowDialog();
                    if (dlg.canceled)
                        return;

                    // The logical text node is created at the origin (0,0,0) of the current
                    // building section, and its label is the entered text.
                    MCppLink.Matrix43W matrCenter = new MCppLink.Matrix43W();
                    matrCenter.SetOrigin(0, 0, 0);
                    int nodeId = NcTree.NODE_CreateLogicalClient(project.CurrentBuildSectionID, dlg.txtText.Text, matrCenter);
                    NcTree.NODE_SetCurrent(nodeId);
                    // The machine number is set on the node made current just before, even when
                    // nodeId is not positive.
                    NcTree.NODE_SetMachineNumber((int)Beaver.Undo.eMachines.e3dText);
                    // Colour, size and font are stored only for a valid node id above 0. The combo
                    // boxes are read at SelectedIndex, which must not be -1.
                    if (nodeId > 0)
                    {
                        TreeCNC.SetComponentColor(NcTree, nodeId, dlg.pbColor.BackColor, 1);
                        NcTree.NODE_AttribSet("size", dlg.cboSize.Items[dlg.cboSize.SelectedIndex].ToString(), false);
                        NcTree.NODE_AttribSet("font", dlg.cboFont.Items[dlg.cboFont.SelectedIndex].ToString(), false);
                    }

                    // Only after the node has its attributes is the tessellated object added and
                    // the 3D-text filter page turned on, so the new text appears when the solid
                    // model refreshes.
                    view.Add3DTextTesselObj(nodeId, false);
                    ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, (int)Beaver.Undo.eMachines.e3dText);
                    view.RefreshSolidModel(true);

                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        // -- Menu "Wall" ------------
        /// <summary>Occurs while the menu item to insert 2D-walls is clicked.</summary>
        internal void menuItemWall_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnWall);
            mCommands.Add(new Beaver.Commands.CmdInsertWall(this));
        }
        // -- Menu "RoundWall" ------------
        /// <summary>Occurs while the menu item to insert round 2D-walls is clicked.</summary>
        internal void menuItemRoundWall_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnWall);
            currentHowBtns = new HowCircle2D(this, false);
        }
        // ---------------------------------
        /// <summary>Occurs while the menu item to create a timber as rafter is clicked.</summary>
        private void menuItemInsertRafter_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Rafter.CmdPlaceRafter(this));
        }
        /// <summary>Occurs while the menu item to insert roof rafters and framings is clicked.</summary>
        internal void menuItemPlaceAngleRafter_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnGsKb);
            // The menu caption is passed on as the command title.
            mCommands.Add(new Beaver.Commands.Roofs.Rafter.CmdPlaceAngleRafter(menuItemPlaceAngleRafter.Text, this));
        }
        /// <summary>Occurs while the menu item to create collar beams and struts (dwelling till rafter)  is clicked.</summary>
        internal void menuItemPlaceCollarBeams_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnZangen);
            mCommands.Add(new Beaver.Commands.Roofs.CmdPlaceCollarBeams(menuItemCollarBeams.Text, this, 1));
        }
        /// <summary>Occurs while the menu item to place collar beams with 2 height relations to the rafter is clicked.</summary>
        internal void menuItemPlaceCollarBeamsFaces_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnZangen);
            // Mode 2 places collar beams using two height relations to the rafter; mode 1 above
            // places them with a single relation.
            mCommands.Add(new Beaver.Commands.Roofs.CmdPlaceCollarBeams(StrMan.FindStringByKey("Zange-Einf-Face"), this, 2));
        }
        /// <summary>Occurs while the menu item to create ceiling joist is clicked.</summary>
        internal void menuItemJoistCeiling_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            // 10 selects an ordinary joist ceiling; 11 below selects a joist that runs through the
            // room between two floors.
            mCommands.Add(new Commands.Components.CmdJoistCeiling(this, 10));
        }
        //-----------------------------------------------------
        /// <summary>Occurs while the menu item to create ceiling joist with 2 floors, i.e. the joist goes through the room, is clicked.</summary>
        internal void menuItemFreeJoistCeiling_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Commands.Components.CmdJoistCeiling(this, 11));
        }
        /// <summary>Occurs while the menu item to create tensile anchors is clicked.</summary>
        internal void menuItemTimConSys_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnSteel);
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateTimberConnection(this));
        }

        internal void menuItemStrongTieConnection_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnSteel);
            mCommands.Add(new Beaver.Commands.Edit.CmdCreateJoistHangerConnection(this));
        }
#pragma warning restore 0169
        #endregion
    }
}
