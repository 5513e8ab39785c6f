/*
 * Manages the main form's toolbars: favourite bars, the context menus that add buttons to them or
 * remove them, and the "what" toolbar that opens next to the general bar. It also handles the save
 * prompt when the form closes, opening recent files, and starting plate commands. The favBars list
 * is index-aligned with the submenus of toolbarContext, and favBars[i] matches
 * favToolbars.SubItems[i + 3]. Every structural change to a favourite bar saves the DotNetBar
 * layout to XmlFiles\lay.xml, together with the favourite-bar layouts, and loads it back
 * afterwards, so docking positions survive the change. genBar_Click fills the what toolbar through
 * a Whatbars content object held in currentWhatbar, and endPrepareWhatbar then positions and shows
 * the bar.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Management;

using DevComponents.DotNetBar;
using WW.Cad.Model.Tables;
using WW.Math;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
using WW.Cad.Model.Entities;
using WW.Drawing;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Net.Http;

namespace Beaver
    {
    public partial class MDIParent : Office2007Form
        {
        /// <summary>
        /// Click handler for a button entry inside one of the toolbarContext submenus. It finds the
        /// button on lastBar whose Text and Name both equal the menu entry's, and puts a copy of it
        /// on the favourite bar tied to that submenu. A checked entry means the favourite bar
        /// already holds the button, so nothing is added; this keeps duplicates off the bar.
        /// </summary>
        private void addToFavs(object sender, EventArgs e)
            {
            try
                {
                if (lastBar == null)
                    {
                    return;
                    }
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                if (item.Checked == true)
                    {
                    return;
                    }
                // The position of the parent submenu inside toolbarContext picks the favourite
                // bar. For example, an entry under the second submenu gives index 1, which selects
                // favBars[1] and favToolbars.SubItems[4].
                int tBarCount = toolbarContext.Items.IndexOf(item.OwnerItem);
                for (int c = 0; c < lastBar.Items.Count; c++)
                    {
                    // Only the first button that matches on both Text and Name is copied, because
                    // the loop returns after handling it.
                    if (lastBar.Items[c].Text == item.Text && lastBar.Items[c].Name == item.Name)
                        {
                        // The current layout is written before the bar changes, so the LoadLayout
                        // call further down can restore every bar's docking and position after the
                        // item is added.
                        barManager.SaveLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                        saveFavBarLayouts();

                        // Cloning leaves the original button on its own bar. BeginGroup, Visible
                        // and Enabled are reset because the source button may be grouped, hidden
                        // or disabled there, and a favourite must always show and respond.
                        ButtonItem cloneItem = ((ButtonItem)lastBar.Items[c]).Clone() as ButtonItem;
                        cloneItem.BeginGroup = false;
                        cloneItem.Visible = true;
                        cloneItem.Enabled = true;
                        // Favourite buttons get a fixed 25 x 25 size with 8/6 image padding,
                        // whatever the button size setting is.
                        cloneItem.Size = new Size(25, 25);
                        cloneItem.ImagePaddingHorizontal = 8;
                        cloneItem.ImagePaddingVertical = 6;

                        // Clicks on a favourite go to FavItemClicked, which moves the checked
                        // highlight onto it.
                        cloneItem.Click += new EventHandler(this.FavItemClicked);
                        // The source Name is set explicitly because later lookups find favourites
                        // by Name: Items.Contains in makeTBContextMenu and the Text/Name match in
                        // delFavs.
                        cloneItem.Name = lastBar.Items[c].Name;
                        favBars[tBarCount].Items.Add(cloneItem);

                        if (!favBars[tBarCount].Docked)
                            {
                            favBars[tBarCount].RecalcLayout();
                            }
                        favBars[tBarCount].RecalcLayout();
                        // The saved layout is reloaded after the new item is in place, and only
                        // then is the bar given its 200 x 200 size and recalculated.
                        barManager.LoadLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                        loadFavBarLayouts();
                        favBars[tBarCount].Size = new Size(200, 200);
                        favBars[tBarCount].RecalcLayout();

                        // The bar is shown, and its entry in favToolbars is checked at offset 3,
                        // because favBars[i] corresponds to SubItems[i + 3].
                        favBars[tBarCount].Visible = true;

                        ((ButtonItem)favToolbars.SubItems[tBarCount + 3]).Checked = true;
                        favBars[tBarCount].RecalcLayout();
                        return;
                        }
                    }
                }
            catch (Exception ex)
                {
                // Errors are passed to the global error list and not rethrown, so a failed add
                // leaves the menu click without effect.
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        /*   * * * * * * * * * * * * * * * * * * * * * *
         * markiert alle shortcuts beim anklicken
         * * * * * * * * * * * * * * * * * * * * * * */
        internal void FavItemClicked(object sender, EventArgs e)
            {
            try
                {
                // Checks the clicked favourite and clears Checked on every favourite button,
                // across all favourite bars, whose Text differs from it. Buttons with the same
                // text stay checked, so a command that sits on two favourite bars is highlighted
                // on both.
                ButtonItem bI = (ButtonItem)sender;
                bI.Checked = true;

                if (bI == null)
                    {
                    return;
                    }


                // Every item on a favourite bar is cast to ButtonItem. Any other item type throws,
                // the loop stops, and the exception is logged by the catch below.
                for (int t = 0; t < this.favBars.Count; t++)
                    {
                    for (int c = 0; c < this.favBars[t].Items.Count; c++)
                        {
                        if (favBars[t].Items[c].Text != bI.Text)
                            {
                            ((ButtonItem)favBars[t].Items[c]).Checked = false;
                            }

                        }
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }

        /// <summary>
        /// Opening handler for the favourites context menu. It rebuilds the delete submenu from the
        /// bar the menu was opened on.
        /// </summary>
        void toolbarFavContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
            {
            try
                {
                // The old entries are cleared first because makeTBContextMenu only appends, and
                // without this every opening would add another copy of each entry.
                delFavContext.DropDownItems.Clear();
                ContextMenuStrip menu = (ContextMenuStrip)sender;
                makeTBContextMenu(true, menu);
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        /**********************************************************
      * erzeugt Context-Menü in den Toolbars
      ********************************************************** */
        private void makeTBContextMenu(bool del, ContextMenuStrip ms)
            {
            // Builds menu entries from the buttons of the bar under the context menu. With del
            // false, each usable button gets one entry in every toolbarContext submenu, and
            // clicking it runs addToFavs. With del true, each button gets a single entry in
            // delFavContext, and clicking it runs delFavs.
            try
                {
                // SourceControl is the control the context menu was opened on; the cast assumes it
                // is a DotNetBar Bar.
                Bar clicBar = (DevComponents.DotNetBar.Bar)ms.SourceControl;
                for (int t = 0; t < clicBar.Items.Count; t++)
                    {
                    ButtonItem bi = clicBar.Items[t] as ButtonItem;
                    if (bi != null)
                        {
                        // Buttons with empty text, and hidden or disabled buttons, are skipped, so
                        // the menus only offer entries that can be told apart by their text and
                        // used.
                        if (bi.Text == "")
                            {
                            continue;
                            }
                        if (bi.Visible == false || bi.Enabled == false)
                            {
                            continue;
                            }

                        if (del == false)
                            {
                            // Index a links toolbarContext.Items[a] to favBars[a], so both
                            // collections must have the same count. A new ToolStripMenuItem is
                            // created for each submenu because a ToolStripItem can belong to only
                            // one owner collection at a time.
                            for (int a = 0; a < this.toolbarContext.Items.Count; a++)
                                {
                                ToolStripMenuItem item = null;
                                // The button's Image is preferred; if it has none, its Icon is
                                // converted to a bitmap for the menu entry.
                                if (bi.Image != null)
                                    {
                                    item = new ToolStripMenuItem(clicBar.Items[t].Text, bi.Image);
                                    }
                                else if (bi.Icon != null)
                                    {
                                    item = new ToolStripMenuItem(clicBar.Items[t].Text, bi.Icon.ToBitmap());
                                    }

                                item.Name = bi.Name;
                                ((ToolStripMenuItem)toolbarContext.Items[a]).DropDownItems.Add(item);

                                // The entry is checked when the favourite bar already holds the
                                // button by Name or by Text. addToFavs returns early for checked
                                // entries, so this check is what stops duplicates.
                                if (this.favBars[a].Items.Contains(bi.Name) || favBars[a].Items.Contains(bi.Text))
                                    {
                                    item.Checked = true;
                                    }
                                item.Click += new EventHandler(addToFavs);
                                }

                            }
                        else
                            {
                            // Delete mode builds one entry per button, not one per favourite bar,
                            // because the entry removes the button from the bar it came from.
                            ToolStripMenuItem item = null;
                            if (bi.Image != null)
                                {
                                item = new ToolStripMenuItem(clicBar.Items[t].Text, bi.Image);
                                }
                            else if (bi.Icon != null)
                                {
                                item = new ToolStripMenuItem(clicBar.Items[t].Text, bi.Icon.ToBitmap());
                                }

                            item.Name = bi.Name;
                            item.Click += new EventHandler(delFavs);
                            // The source bar travels in Tag, and delFavs reads it back to know
                            // which bar to remove the button from.
                            item.Tag = clicBar;
                            delFavContext.DropDownItems.Add(item);
                            }
                        }
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        /* * * * * * * * * * * * * * * * * * * 
       * löscht Favoriten
        * * * * * * * * * * * * * * * * * * */
        private void delFavs(object sender, EventArgs e)
            {
            // Removes from the bar stored in the menu entry's Tag the first item whose Text and
            // Name both match the entry.
            try
                {
                ToolStripItem item = (ToolStripItem)sender;

                // Entries without a Tag carry no bar to remove from, so they do nothing.
                if (item.Tag == null)
                    {
                    return;
                    }

                Bar cBar = (Bar)item.Tag;
                for (int t = 0; t < cBar.Items.Count; t++)
                    {
                    if (cBar.Items[t].Text == item.Text && cBar.Items[t].Name == item.Name)
                        {
                        // The same save-then-reload of lay.xml as in addToFavs, so the remaining
                        // bars keep their positions after the item is removed.
                        barManager.SaveLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                        saveFavBarLayouts();
                        // The item is disposed first and then removed by its index t; the return
                        // below ends the loop, so the shifted indices are never read.
                        cBar.Items[t].Dispose();
                        cBar.Items.Remove(t);
                        cBar.RecalcLayout();
                        barManager.LoadLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                        loadFavBarLayouts();


                        // A bar left empty is hidden, and every favToolbars entry whose text
                        // equals the bar's Name is unchecked. This looks the entry up by name, not
                        // by the i + 3 offset that addToFavs uses.
                        if (cBar.Items.Count == 0)
                            {
                            cBar.Visible = false;
                            for (int c = 0; c < this.favToolbars.SubItems.Count; c++)
                                {
                                if (favToolbars.SubItems[c].Text == cBar.Name)
                                    {
                                    ((ButtonItem)favToolbars.SubItems[c]).Checked = false;
                                    }
                                }
                            }
                        return;
                        }
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }

        /// <summary>
        /// FormClosing handler. Depending on the project state it saves the layout only, asks
        /// whether to save, or saves the project tree without asking, then stops autosave and waits
        /// for pending tree file writes.
        /// </summary>
        internal void MDIParent_new_FormClosing(object sender, FormClosingEventArgs e)
            {
            try
                {
                // When ExistsSounds returns false the method returns at once: no layout or ini is
                // saved and the autosave timer is not stopped, although the finally block still
                // runs.
                if (!mSounder.ExistsSounds())
                    {
                    return;
                    }

                // When checkForXDB(true) is true, only the toolbar layout and settings are saved,
                // with no prompt.
                if (checkForXDB(true))
                    {
                    BeforClose();
                    }

                else
                    {
                    // The save prompt appears only when there are undo steps or saved views.
                    // Otherwise no question is asked.
                    if (mProject.UndoList.Count > 0 || mViewManager.ExistSavedViews())
                        {
                        DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(this, StrMan.genRL.Proj_Save_MSG,
                            progName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);
                        // On Yes, isBeingToClose is set before menuItemSaveProject_Click runs, so
                        // the save code can tell it is part of a shutdown. The ini and the error
                        // list are then written.
                        if (result == DialogResult.Yes)
                            {
                            BeforClose();
                            isBeingToClose = true;
                            menuItemSaveProject_Click(null, null);
                            project.defaultValues.SaveXmlIni(comData);
                            Write_ErrorList();
                            }
                        if (result == DialogResult.No)
                            {
                            isBeingToClose = true;
                            project.defaultValues.SaveXmlIni(comData);
                            Write_ErrorList();
                            }
                        // Cancel sets e.Cancel to keep the form open and returns early, so the
                        // autosave timer keeps running. The finally wait still runs.
                        if (result == DialogResult.Cancel)
                            {
                            isBeingToClose = false;
                            e.Cancel = true;
                            return;
                            }
                        }
                    else
                        {
                        // With nothing to ask about, project-manager mode writes the ini and saves
                        // the tree to the project's file name silently.
                        if (mIsProjMan)
                            {
                            project.defaultValues.SaveXmlIni(comData);

                            project.SaveDataToNcTree(project.mFileName);
                            }
                        }
                    // The toolbar layout and ini settings are stored on this path for every answer
                    // to the prompt except Cancel.
                    BeforClose();
                    }


                // Autosave is stopped only after it is certain the form will close.
                if (mAutoSave != null)
                    {
                    mAutoSave.killTimer();
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            finally
                {
                // Blocks the closing thread in 1-second sleeps while NcTree reports a file write
                // in progress, for at most 1000 tries (about 16.7 minutes). Being in finally, this
                // runs after Cancel, early returns and exceptions alike.
                for (int t = 0; NcTree.IsFileWriting() && t < 1000; t++)
                    {
                    Thread.Sleep(1000);
                    }
                }
            }

        /// <summary>
        /// Writes the view settings and the view itself into the project tree for every MDI child
        /// and every exported view.
        /// </summary>
        internal void SaveAllOpenViews()
            {
            try
                {
                // The foreach casts each child to ChildViewBase; a child of another type throws,
                // and the catch ends the whole pass, so views after it are not saved.
                foreach (ChildViewBase c in MdiChildren)
                    {
                    project.SaveViewSettingsToTree(c);
                    c.SaveViewToTree();

                    }
                foreach (ChildViewBase c in ExportedViews)
                    {
                    project.SaveViewSettingsToTree(c);
                    c.SaveViewToTree();

                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }


        /// <summary>
        /// Recent-file button handler. After the save question it closes all child windows and
        /// opens the file named by the button text.
        /// </summary>
        private void menuItemLastOpenFile_Click(object sender, System.EventArgs e)
            {
            // SaveAndLoad returns 1 when it is fine to continue; 0 means the user cancelled and
            // nothing changes.
            if (SaveAndLoad() == 1)
                {
                ButtonItem item = sender as ButtonItem;
                if (item == null)
                    {
                    return;
                    }

                this.CloseAllChilds();


                // The file is moved to the top of the recent list before the existence check, so a
                // missing file is moved too, unless the user then removes it.
                this.comData.mLOFList.Set2Pos1(item.Text);
                // A missing file brings a Yes/No prompt: Yes removes the entry from the list, No
                // keeps it.
                if (File.Exists(item.Text))
                    {
                    this.mBeaverLoad.OpenProject(item.Text);
                    }
                else if (System.Windows.Forms.MessageBox.Show(StrMan.FindStringByKey("DelLink"),
                    StrMan.FindStringByKey("Achtung"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                    comData.mLOFList.Remove(item.Text);
                    }
                // The recent-file buttons are rebuilt from the list to reflect the reordering or
                // removal.
                this.SetLOFBtns();
                this.menuItemSendAbbund.Enabled = true;
                }
            }

        /// <summary>
        /// Returns 1 to continue or 0 to abort. With no undo steps and no saved views it returns 1
        /// without asking. Yes saves the project first, and both Yes and No return 1.
        /// </summary>
        private int SaveAndLoad()
            {
            if (this.mProject.UndoList.Count > 0 || mViewManager.ExistSavedViews())
                {
                DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(this, StrMan.genRL.Proj_Save_MSG,
                    progName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                    {
                    this.menuItemSaveProject_Click(null, null);
                    return 1;
                    }
                else if (result == DialogResult.No)
                    {
                    return 1;
                    }
                else
                    {
                    return 0;
                    }
                }
            return 1;
            }

        /// <summary>
        /// Resets transient toolbar state before saving, so the stored layout and ini record
        /// unchecked favourites, a cleared how-bar and a hidden what-bar.
        /// </summary>
        void BeforClose()
            {
            try
                {
                uncheckFavbar();
                this.ClearHowToolbar(false);
                whatToolbar.Visible = false;
                this.barManager.SaveLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                this.saveFavBarLayouts();
                saveToIni();
                }
            catch (Exception ex)
                {


                BeaverDll.Common.Globals.AddError(ex);
                }
            }

        /* * * * * * * * * * * * * * * * * * * * * * *
          * markierung der shortcuts aufheben
           * * * * * * * * * * * * * * * * * * * * * * */
        private void uncheckFavbar()
            {
            // Clears the highlight on every favourite button. Each item is cast to ButtonItem, so
            // a different item type ends the pass through the catch.
            try
                {
                for (int b = 0; b < this.favBars.Count; b++)
                    {
                    for (int c = 0; c < this.favBars[b].Items.Count; c++)
                        {
                        ((ButtonItem)favBars[b].Items[c]).Checked = false;
                        }
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }



        /* * * * * * * * * * * * * * * * * * * * * * * * * * 
         *  What-Toolbar layout-einstellungen
         * * * * * * * * * * * * * * * * * * * * * * * * * */
        public void endPrepareWhatbar(ButtonItem butItem)
            {
            // Lays out and shows the what toolbar after genBar_Click has filled it. The bar is
            // hidden first so that moving and resizing happen while it is not shown. It becomes
            // visible again in the standard branch, or in the layout branch when mFavBarLoaded is
            // true.
            try
                {
                if (whatToolbar.Visible == true)
                    {
                    whatToolbar.Visible = false;
                    }



                if (whatToolbar.Docked == false)
                    {
                    whatToolbar.RecalcLayout();
                    }
                /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *  
                 * es gibt buttons die ohne einfach wieder in die toolbar eingefügt
                 * werden <-- dann wird Umordnen unterbunden!
                 * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */
                if (whatToolbar.ItemsContainer.HaveCustomizeItem == false)
                    {
                    // With rearranging switched on and no customize item on the bar yet,
                    // editToolbar is applied to the what toolbar.
                    if (changeMItem.Checked == true)
                        {
                        editToolbar(whatToolbar, false, true);
                        }
                    }

                loadFavBarLayouts();

                // In the standard layout the bar is placed beside the general button: Y comes from
                // the button's display rectangle, and X is a fixed offset for each button size.
                if (isStandard == true)
                    {
                    Point loc = butItem.DisplayRectangle.Location;
                    /* * * * * * * * * * * * * * * * * * * * * * * 
                     * Buttongröße wird beim Standardlayout angepasst
                     * * * * * * * * * * * * * * * * * * * * * * * */
                    if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.Small)
                        {
                        // X offsets are 29, 37, 45 and 62 for Small, Middle, Big and V_Big; any
                        // other size keeps the button's own X.
                        loc.X = 29;
                        }
                    else if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.Middle)
                        {
                        loc.X = 37;
                        }
                    else if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.Big)
                        {
                        loc.X = 45;
                        }
                    if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.V_Big)
                        {
                        loc.X = 62;
                        }

                    whatToolbar.SaveLayoutChanges = true;
                    whatToolbar.RecalcLayout();

                    // Estimated height of one what-bar button for each size: 23 (Small and
                    // default), 31, 40 and 55. It is used to predict the bar's total height.
                    int maxButtonSizeOfWhatBar = 23;
                    if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.Middle)
                        {
                        maxButtonSizeOfWhatBar = 31;
                        }
                    else if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.Big)
                        {
                        maxButtonSizeOfWhatBar = 40;
                        }
                    else if (mProject.defaultValues.mButtonSize == BeaverDll.eButtonSize.V_Big)
                        {
                        maxButtonSizeOfWhatBar = 55;
                        }


                    // If the bar would run past the bottom of the left dock site, it is moved up
                    // by the overflow. For example, a height of 600, loc.Y 450 and 8 Middle
                    // buttons need 248 pixels where only 150 remain, so loc.Y becomes 352. The
                    // result is clamped at 0.
                    if (dockSiteLeft.Size.Height - loc.Y < whatToolbar.Items.Count * maxButtonSizeOfWhatBar)
                        {
                        int heightTilBottom_togo =
                            (whatToolbar.Items.Count * maxButtonSizeOfWhatBar) -
                            (dockSiteLeft.Size.Height - loc.Y);
                        loc.Y -= heightTilBottom_togo;

                        if (loc.Y < 0)
                            {
                            loc.Y = 0;
                            }
                        }
                    // The final position is stored in mWhatLocation, and
                    // whatToolbar_LocationChanged then holds the bar there.
                    mWhatLocation = loc;
                    whatToolbar.Location = new Point(loc.X, loc.Y);
                    whatToolbar.Visible = true;

                    }
                else
                    {
                    // Outside the standard layout, the saved lay.xml decides where the bar goes.
                    barManager.LoadLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                    if (mFavBarLoaded)
                        {
                        whatToolbar.Visible = true;
                        }
                    }

                // With blinking on, the static highlightColor is set and the toolbar highlighted
                // before the blink thread starts. ToolbarLayout.toolbarBlink then runs on that
                // background thread against whatToolbar.
                if (blinkMBarItem.Checked == true)
                    {
                    Thread toolbarBlinkThread = new Thread(new ToolbarLayout(this.whatToolbar,
                        blinkColor).toolbarBlink);
                    ToolbarLayout.highlightColor = highlightColor;
                    ToolbarLayout.highlightToolbar(whatToolbar);
                    toolbarBlinkThread.Start();
                    }
                else
                    {
                    ToolbarLayout.highlightColor = highlightColor;
                    ToolbarLayout.highlightToolbar(whatToolbar);
                    }


                // The general button that opened the bar is left checked.
                if (butItem.Checked == false)
                    {
                    butItem.Checked = true;
                    }


                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }


            }

        /// <summary>
        /// Holds the what toolbar at mWhatLocation unless rearranging (changeMItem) is on.
        /// Point.Empty means no position has been stored yet, so the bar can move freely. Setting
        /// Location raises this event again, but then the positions match and it stops.
        /// </summary>
        private void whatToolbar_LocationChanged(object sender, EventArgs e)
            {
            if (changeMItem.Checked == false)
                {
                Bar whatToolbar = (Bar)sender;
                if (whatToolbar.Location != mWhatLocation && mWhatLocation != Point.Empty)
                    {
                    whatToolbar.Location = mWhatLocation;
                    }
                }
            }

        /// <summary>
        /// Dispatches a general-toolbar click by button Name. Most cases fill the what toolbar with
        /// a Whatbars content object and call endPrepareWhatbar. A few cases run a menu command
        /// directly and only check the button.
        /// </summary>
        internal void genBar_Click(object sender, System.EventArgs e)
            {
            try
                {
                // Any pending how-button set is dropped so it cannot carry over into the newly
                // chosen tool.
                if (currentHowBtns != null)
                    {
                    currentHowBtns = null;
                    }

                // beginPrepareWhatbar runs before any content is built, then each case fills the
                // bar.
                beginPrepareWhatbar();

                ButtonItem what = (ButtonItem)sender;


                switch (what.Name)
                    {
                    case "gBarBtnSelect":

                        currentWhatbar = new Whatbars.SelectWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        // Clicking the first what button selects a default tool before the bar is
                        // laid out and shown.
                        whatToolbar.Items[0].RaiseClick();

                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnWall":
                        currentWhatbar = new Whatbars.WallWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        break;
                    case "gBarBtnRoof":
                        currentWhatbar = new Whatbars.RoofWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnTrimmer":
                        currentWhatbar = new Whatbars.TrimmerWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        endPrepareWhatbar(what);

                        break;
                    case "gBarBtnDormer":
                        currentWhatbar = new Whatbars.DormerWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        endPrepareWhatbar(what);
                        break;
                    // These cases open no what bar: the menu command runs at once, the button is
                    // checked, and the method returns.
                    case "gBarBtnSparren":
                        menuItemInsertRafter_Click(null, null);
                        what.Checked = true;
                        return;
                    case "gBarBtnZangen":
                        currentWhatbar = new Whatbars.ZangenWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        whatToolbar.Items[0].RaiseClick();
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnGsKb":
                        currentWhatbar = new Whatbars.GsKbWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        whatToolbar.Items[0].RaiseClick();
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnBundholz":
                        menuItemInsertWoodComponent_Click(null, null);
                        what.Checked = true;
                        return;
                    case "gBarBtnRoundArch":
                        menuItemInsertRoundArch_Click(null, null);
                        what.Checked = true;
                        return;
                    case "gBarBtnBalkenlage":
                        menuItemJoistCeiling_Click(null, null);
                        what.Checked = true;
                        return;
                    case "gBarBtnGuideLine":
                        // A null EventArgs, meaning a call from code rather than a real click,
                        // builds the guide-line bar with the true flag; user clicks pass false.
                        if (e == null)
                            {
                            currentWhatbar = new Whatbars.GuideLineWhatbarContent(this, whatToolbar, sTooltip, true);
                            }
                        else
                            {
                            currentWhatbar = new Whatbars.GuideLineWhatbarContent(this, whatToolbar, sTooltip, false);
                            }
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);

                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnEdit":
                        currentWhatbar = new Whatbars.EditWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);

                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnDel":
                        currentWhatbar = new Whatbars.DelWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        break;
                    case "gBarBtnCopy":
                        currentWhatbar = new Whatbars.CopyWhatBarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnText":
                        currentWhatbar = new Whatbars.TextWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnRule":
                        currentWhatbar = new Whatbars.RuleWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        whatToolbar.Items[0].RaiseClick();
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnSteel":
                        currentWhatbar = new Whatbars.SteelWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnPlate":
                        currentWhatbar = new Whatbars.PlateWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        endPrepareWhatbar(what);
                        break;
                    case "gBarBtnMirror":
                        currentWhatbar = new Whatbars.MirrorWhatbarContent(this, whatToolbar, sTooltip);
                        currentWhatbar.addButtons();
                        currentWhatbar.CheckBarVisibility(mSounder);
                        endPrepareWhatbar(what);
                        break;
                    // Unknown button names just hide the what toolbar.
                    default:
                        whatToolbar.Visible = false;
                        break;
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }

        /// <summary>
        /// Names containing "Create" or "Hole" start a new plate command with the checked what-bar
        /// index. Any other name switches to the polygon-edit bar, presses its second button, and
        /// then clicks the how-bar button that has the sender's name.
        /// </summary>
        internal void menuItemPlate_Click(object sender, System.EventArgs e)
            {
            try
                {
                ButtonItem butItem = sender as ButtonItem;
                if (butItem != null && (butItem.Name.Contains("Create") || butItem.Name.Contains("Hole")))
                    {
                    this.PrepareNewCommand(sender, this.gBarBtnPlate);
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetCheckedIndex();
                    currentWhatbar.Whatbar_Click();
                    }
                else
                    {
                    currentWhatbar = new Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip);
                    currentWhatbar.addButtons();
                    currentWhatbar.CheckBarVisibility(mSounder);
                    gBarBtnEditPoly_MouseDown(gBarBtnEditPoly, null);
                    whatToolbar.Items[1].RaiseClick();

                    // This relies on the preceding RaiseClick having filled howToolbar with an
                    // item named like the sender; the index lookup is by name.
                    howToolbar.Items[((ButtonItem)sender).Name].RaiseClick();
                    }
                }
            catch (System.Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }

            }

        /// <summary>
        /// Copy or delete queues a CmdCreatePlate command at once. Plain creation instead sets
        /// currentHowBtns to the button set that drives it, using the notch variant when bDiff is
        /// true.
        /// </summary>
        internal void CreatePlate(bool bCopy, bool bDiff, bool bDel, object sender)
            {
            if (bCopy || bDel)
                {
                mCommands.Add(new Commands.CmdCreatePlate(this, bCopy, bDiff, bDel, sender));
                }
            else
                {
                if (bDiff)
                    {
                    currentHowBtns = new Beaver.Buttons.HowCreatePlateNotch(this);
                    }
                else
                    {
                    currentHowBtns = new Beaver.Buttons.HowCreatePlate(this);
                    }
                }
            }

        internal void CreateFloorPlate(object sender)
            {
            // Only the floor-plate command is built without the sender; the base-plate command
            // below receives it.
            mCommands.Add(new Commands.CmdCreateFloorPlate(this));
            }

        internal void CreateBasePlate(object sender)
            {
            mCommands.Add(new Commands.Generell.CmdCreateBasePlate(this, sender));
            }

        /// <summary>
        /// Maps trim codes to commands: 0 add, 1 remove, 2 move point, 3/4 move edge, 5/6 bevel
        /// edge, 7 rounding, 8 edge notch. Codes 3/4 and 5/6 use the same class with the flag false
        /// or true. Any other value queues nothing.
        /// </summary>
        internal void TrimPlatePolygon(int iTrimType, object sender)
            {
            switch (iTrimType)
                {
                case 0:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_Add(this, sender));
                    break;
                case 1:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_Remove(this, sender));
                    break;
                case 2:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_MovePoint(this, sender));
                    break;
                case 3:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_MoveEdge(this, false, sender));
                    break;
                case 4:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_MoveEdge(this, true, sender));
                    break;
                case 5:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_BevelEdge(this, false, sender));
                    break;
                case 6:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_BevelEdge(this, true, sender));
                    break;
                case 7:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_Rounding(this, sender));
                    break;
                case 8:
                    mCommands.Add(new Commands.Generell.CmdTrimPlatePolygon_EdgeNotch(this, sender));
                    break;
                default:
                    break;
                }
            }

        /* * * * * * * * * * * * * * * * * * * * * * * *
         * Erzeugung von Gebäudeteilen
         * * * * * * * * * * * * * * * * * * * * * * * */
        private void menuItemPlateWithWalls_Click(object sender, System.EventArgs e)
            {
            // Same sequence as the next four handlers: clear the what bar, build the plate
            // content, select the how-bar item whose Name equals this menu item's Name, and run
            // Whatbar_Click.
            ClearWhatToolbar(false);

            currentWhatbar = new Whatbars.PlateWhatbarContent(this, whatToolbar, sTooltip);
            currentWhatbar.addButtons();
            currentWhatbar.CheckBarVisibility(mSounder);
            // The index comes from a lookup by Name, so the plate content must contain an item
            // named exactly like the menu item for the right tool to start.
            currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemPlateWithWalls.Name);
            currentWhatbar.Whatbar_Click();
            }

        private void menuItemCreateRoom_Click(object sender, System.EventArgs e)
            {
            // Room creation goes through the plate what bar, keyed by menuItemCreateRoom.Name.
            ClearWhatToolbar(false);

            currentWhatbar = new Whatbars.PlateWhatbarContent(this, whatToolbar, sTooltip);
            currentWhatbar.addButtons();
            currentWhatbar.CheckBarVisibility(mSounder);
            currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemCreateRoom.Name);
            currentWhatbar.Whatbar_Click();
            }

        private void menuItemFlaeSpaAuf_Click(object sender, System.EventArgs e)
            {
            // Keyed by menuItemFlaeSpaAuf.Name; otherwise identical to the handler above.
            ClearWhatToolbar(false);

            currentWhatbar = new Whatbars.PlateWhatbarContent(this, whatToolbar, sTooltip);
            currentWhatbar.addButtons();
            currentWhatbar.CheckBarVisibility(mSounder);
            currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemFlaeSpaAuf.Name);
            currentWhatbar.Whatbar_Click();
            }

        private void menuItemCreCurvSheet_Click(object sender, EventArgs e)
            {
            // Curved sheet creation, keyed by menuItemCreCurvSheet.Name.
            ClearWhatToolbar(false);

            currentWhatbar = new Whatbars.PlateWhatbarContent(this, whatToolbar, sTooltip);
            currentWhatbar.addButtons();
            currentWhatbar.CheckBarVisibility(mSounder);
            currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemCreCurvSheet.Name);
            currentWhatbar.Whatbar_Click();
            }

        private void menuItemCurvedFace_Click(object sender, EventArgs e)
            {
            // Curved face creation, keyed by menuItemCurvedFace.Name.
            ClearWhatToolbar(false);

            currentWhatbar = new Whatbars.PlateWhatbarContent(this, whatToolbar, sTooltip);
            currentWhatbar.addButtons();
            currentWhatbar.CheckBarVisibility(mSounder);
            currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemCurvedFace.Name);
            currentWhatbar.Whatbar_Click();
            }



        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
         * 1. Mausklick auf dem ToolbarButton
         * anzeige aller Buttons zurücksetzen
         * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */
        internal void resetToolbars()
            {
            // The parameterless overload forwards false.
            resetToolbars(false);
            }

        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
       * 1. Mausklick auf dem ToolbarButton
       * anzeige aller Buttons zurücksetzen
       * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * ** */
        internal void resetToolbars(bool newOrOpenPrj)
            {
            // Clears the checked state on the favourite, general, what, how and right bars, hides
            // the how bar, empties the what bar, and only then drops currentWhatbar, so
            // ClearWhatToolbar still runs while the old content exists.
            try
                {
                this.uncheckFavbar();
                this.uncheckGenbar();
                this.uncheckWhatbar();
                this.uncheckHowbar();
                this.uncheckRightbar();
                this.howToolbar.Visible = false;

                this.ClearWhatToolbar(false);
                currentWhatbar = null;
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }

        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * 
         * Markierung aller T-What Buttons werden aufgehoben
         * * * * * * * * * * * * * * * * * * * * * * * * * * * * */
        private void uncheckWhatbar()
            {
            try
                {
                // Only ButtonItem entries are unchecked; other item types on the bar are skipped
                // rather than cast.
                for (int c = 0; c < this.whatToolbar.Items.Count; c++)
                    {
                    if (this.whatToolbar.Items[c] is ButtonItem)
                        {
                        ((ButtonItem)this.whatToolbar.Items[c]).Checked = false;
                        }
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * 
         * Markierung der S-Gen Buttons wird aufgehoben
         * * * * * * * * * * * * * * * * * * * * * * * * * * * * */
        internal void uncheckGenbar()
            {
            try
                {
                // Same pattern for the general toolbar. It is internal so it can be called from
                // outside this class.
                for (int c = 0; c < this.genToolbar.Items.Count; c++)
                    {
                    if (this.genToolbar.Items[c] is ButtonItem)
                        {
                        ((ButtonItem)this.genToolbar.Items[c]).Checked = false;
                        }
                    }
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }

        /*   * * * * * * * * * * * * * * * * * * * * * * * * * * * * 
         * Markierung der j-bars werden aufgehoben
         * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */
        private void uncheckRightbar()
            {
            try
                {
                // Same pattern for the right toolbar.
                for (int t = 0; t < this.rightToolbar.Items.Count; t++)
                    {
                    if (this.rightToolbar.Items[t] is ButtonItem)
                        {
                        ((ButtonItem)this.rightToolbar.Items[t]).Checked = false;
                        }
                    }

                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }





        /*   * * * * * * * * * * * * * * * * * * * * * * * * * * * * 
         * "Display-Model-Button"-Ereignis verarbeitung
         * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */
        private void btnDlmTE_Click(object sender, EventArgs e)
            {
            try
                {
                // Toolbar shortcut for the textured-with-edges display mode; it forwards to the
                // menu handler with null arguments.
                this.menuItemDisplayModeTextureEdges_Click(null, null);
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        private void btnDlmT_Click(object sender, EventArgs e)
            {
            try
                {
                // Shortcut for the texture-only display mode.
                this.menuItemDisplayModeTexture_Click(null, null);
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        private void btnDlmW_Click(object sender, EventArgs e)
            {
            try
                {
                // Shortcut for wireframe display mode.
                this.menuItemDisplayModeWireFrame_Click(null, null);
                }
            catch (Exception ex)
                {
                BeaverDll.Common.Globals.AddError(ex);
                }
            }
        private void btnDlmWT_Click(object sender, EventArgs e)
            {
            // Shortcut for wireframe with texture. Unlike the three above, it has no try/catch, so
            // an exception from the menu handler is not sent to the global error list.
            this.menuItemDisplayModeWireframeAndTexture_Click(null, null);
            }

        }
    }
