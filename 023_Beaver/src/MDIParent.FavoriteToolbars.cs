/*
 * Manages the main window's favourite toolbars and switches the toolbars between a fixed layout
 * and a customizable one. Each favourite bar in favBars is matched by index to an entry in
 * toolbarContext and to a sub-item of favToolbars, and its layout is stored as an XML file named
 * after its Text, so renaming, saving and loading all depend on that text. findFavItems calls
 * fillList, which raises clicks and builds whatbars to collect clones of command buttons into
 * mListBarWhatBar; findItem then looks buttons up there by Name and Text. Every method catches its
 * exceptions and passes them to Globals.AddError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Beaver.Buttons;
using Beaver.Commands;
using Beaver.Commands.Measure;
using Beaver.Commands.Wall;
using Beaver.Whatbars;
using BeaverDll.Common;
using Beaver.Commands.Edit;
using BeaverDll.Sounds;
using MCppRoof;
using ZalriRio;

using Beaver.Commands.Text;
using MCppLink;
using BeaverDll.Forms;
using BeaverView3DCrtl;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Beaver
{
    /// <summary>
    /// Hauptklasse für Beaver.NET.
    /// Darin sind die Frameworkfenster sowie sämtliche Toolbars beheimatet.
    /// </summary>
    public partial class MDIParent : Office2007Form
    {
        /// <summary>
        /// Ändert den Namen eines Favoriten Toolbars.
        /// </summary>
        /// <param name="idx">Indexnummer</param>
        /// <param name="nName">der neue Name</param>
        public void renameFavToolbar(int idx, string nName)
        {
            try
            {
                // The old layout file is found by the current Text, so it must be deleted before
                // Text changes; otherwise it would stay on disk under the old name. Example:
                // renaming "Walls" to "Roof" deletes Favorits\Walls.xml, and saveFavBarLayouts
                // then writes Favorits\Roof.xml.
                if (File.Exists(Globals.standardPath + "\\XmlFiles\\Favorits\\" + favBars[idx].Text + ".xml"))
                    File.Delete(Globals.standardPath + "\\XmlFiles\\Favorits\\" + favBars[idx].Text + ".xml");
                // After this assignment saveFavBarLayouts writes every favourite bar under its
                // current Text, so the renamed bar gets a file under its new name.
                favBars[idx].Text = nName;
                saveFavBarLayouts();

                // The context entry at the same index is rebuilt in the same form that
                // createToolbarContextMenu uses. This relies on toolbarContext holding one entry
                // per favourite bar, in favBars order.
                toolbarContext.Items[idx].Text = StrMan.FindStringByKey("To") + " " + nName + " " + StrMan.FindStringByKey("add");
                // The offset of 3 expects three sub-items in favToolbars ahead of the favourites.
                // This matches the BeginGroup check in createFavMenuItems, so favourite idx = 0 is
                // sub-item 3.
                favToolbars.SubItems[idx + 3].Text = nName;

            }
            catch (Exception Fehler)
            {
                // An out-of-range idx or a file that cannot be deleted ends up here. Any steps
                // after the failing one are skipped, so the bar, its file and the menus can be
                // left out of step.
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Erstellt das Contextmenu für die verschiedenen Toolbars 
        /// </summary>
        private void createToolbarContextMenu()
        {
            // Adds one context entry per favourite bar, in favBars order; renameFavToolbar uses
            // that order to find the entry by index.
            try
            {
                StringBuilder ss;
                for (int n = 0; n < favBars.Count; n++)
                {
                    // Each entry text is the localized "To" string, the bar's Text and the
                    // localized "add" string, separated by single spaces.
                    ss = new StringBuilder();
                    ss.Append(StrMan.FindStringByKey("To"));
                    ss.Append(" ");
                    ss.Append(favBars[n].Text);
                    ss.Append(" ");
                    ss.Append(StrMan.FindStringByKey("add"));

                    toolbarContext.Items.Add(ss.ToString());
                }
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Erstellt die Favoriten Toolbars.
        /// </summary>
        private void createFavMenuItems()
        {
            // Adds one checkable menu entry per favourite bar to favToolbars, after any sub-items
            // already there.
            try
            {
                ButtonItem item;
                for (int n = 0; n < favBars.Count; n++)
                {
                    item = new ButtonItem(favBars[n].Text);

                    // Tag must hold a boxed bool giving the bar's checked state; anything else
                    // throws, and the remaining bars are not added.
                    if ((bool)favBars[n].Tag)
                        item.Checked = true;
                    else item.Checked = false;

                    item.Text = favBars[n].Text;
                    // A divider is drawn only before the entry added when three sub-items already
                    // exist, which is the first favourite when three fixed entries come first.
                    if (favToolbars.SubItems.Count == 3) item.BeginGroup = true;
                    item.Click += favMenuBtnItem_Click;
                    // With AutoCollapseOnClick off, the menu stays open after a click, so several
                    // favourites can be toggled in one go.
                    item.AutoCollapseOnClick = false;

                    favToolbars.SubItems.Add(item);
                }
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Holt sämtliche HowStep-Commandbuttons aus den verschiedenen Toolbars, die als
        /// Favoriten angezeigt werden können und legt diese in 'sights' ab.
        /// </summary>
        /// <returns>Liste an Listen</returns>
        private List<List<ButtonItem>> findFavItems()
        {
            // Builds one list per group in favItems, holding fresh clones of the catalog buttons
            // that match that group's entries. The whole catalog is rebuilt by fillList first, so
            // this call is costly and changes the live toolbars.
            try
            {
                fillList();

                List<List<ButtonItem>> sights = new List<List<ButtonItem>>();
                for (int h = 0; h < favItems.Count; h++)
                {
                    List<ButtonItem> items = new List<ButtonItem>();
                    for (int i = 0; i < favItems[h].Count; i++)
                    {
                        // findItem returns a new clone or null, so changing BeginGroup and Visible
                        // below never touches the catalog entries.
                        ButtonItem new_item = findItem(favItems[h][i]);
                        if (new_item != null)
                        {
                            // Outside loading, only buttons that are enabled, visible and
                            // customizable are offered. While mIsLoad is set, the other matches
                            // are kept as well, so saved favourites still come back.
                            if (new_item.Enabled && new_item.Visible && new_item.CanCustomize)
                            {
                                new_item.BeginGroup = false;
                                new_item.Visible = true;
                                items.Add(new_item);
                            }
                            else if (mIsLoad)
                            {
                                new_item.BeginGroup = false;
                                new_item.Visible = true;


                                items.Add(new_item);
                            }

                        }
                        else if (mIsLoad)
                        {
                            // This second lookup is made only while loading, with the same entry
                            // that returned null above.
                            new_item = findItem(favItems[h][i]);
                            if (new_item != null)
                            {
                                items.Add(new_item);
                            }
                        }
                    }
                    // A group is added even when it is empty, so the result has exactly as many
                    // lists as favItems and the indexes stay aligned.
                    sights.Add(items);
                }
                // fillList leaves whatToolbar filled with the last whatbar it built. Clearing
                // currentWhatbar here keeps the collection pass from remaining the active whatbar.
                currentWhatbar = null;
                ClearButtonItemsList();

                return sights;

            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
                // Callers must handle null, which is returned whenever the collection or a lookup
                // throws.
                return null;
            }
        }

        /// <summary>
        /// Sämtliche Commandbuttons werden in einer Liste 'mListBarWhatBar' abgelegt.
        /// so kann man wie beim CustomizeDialog der verschiedenen Toolbars von Visio 2007 auf
        /// jeden beliebigen Buttoncommand zugreifen! Auch von Toolbars, die gerade nicht aktiviert sind
        /// </summary>
        private void fillList()
        {
            // Within this method mListBarWhatBar is only appended to. It gets clones of button
            // items and also whatbar objects, which findItem treats in a different way.
            try
            {
                for (int i = 0; i < mHrbFavButtons.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)mHrbFavButtons[i].Clone());
                    // Only from index 14 on, leaving out 17 and 18, is a button also clicked to
                    // bring up its sub-buttons in howToolbar. The others are only cloned.
                    if (i >= 14 && i != 17 && i != 18)
                    {
                        // howToolbar is emptied before each click, so the loop below collects only
                        // the buttons that this click put there.
                        ClearHowToolbar(true);
                        // These two named buttons are cloned but never clicked, so no sub-buttons
                        // are collected for them.
                        if (!(mHrbFavButtons[i].Name == "btnDefineCornerSystem" || mHrbFavButtons[i].Name == "btnWallCollControl"))
                        {
                            mHrbFavButtons[i].RaiseClick();
                            for (int j = 0; j < howToolbar.Items.Count; j++)
                            {
                                mListBarWhatBar.Add((ButtonItem)howToolbar.Items[j].Clone());
                            }
                        }
                    }
                }

                // The view handlers are called directly with null arguments, only to fill
                // howToolbar with their buttons for cloning.
                menuItemCutView2_Click(null, null);

                for (int j = 0; j < howToolbar.Items.Count; j++)
                {
                    mListBarWhatBar.Add((ButtonItem)howToolbar.Items[j].Clone());
                }

                menuItemSingleWallView_Click(null, null);
                for (int j = 0; j < howToolbar.Items.Count; j++)
                {
                    mListBarWhatBar.Add((ButtonItem)howToolbar.Items[j].Clone());
                }
                // Beginn der verschiedenen Whatbars
                for (int i = 0; i < genToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)genToolbar.Items[i].Clone());
                    // Each general button is cloned and then clicked to fill whatToolbar. That
                    // bar's items are cloned and the bar is cleared before the next button, so
                    // contents never mix.
                    genBar_Click((ButtonItem)genToolbar.Items[i], null);
                    for (int j = 0; j < whatToolbar.Items.Count; j++)
                    {
                        mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[j].Clone());
                    }
                    ClearWhatToolbar(false);

                }
                for (int i = 0; i < rightToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)rightToolbar.Items[i].Clone());
                }
                for (int i = 0; i < sightPropertyBar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)sightPropertyBar.Items[i].Clone());
                }
                for (int i = 0; i < settingsToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)settingsToolbar.Items[i].Clone());
                }
                for (int i = 0; i < toolBarView.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)toolBarView.Items[i].Clone());
                }

                // The same click-then-clone-then-clear pattern collects the whatbar buttons of the
                // joist ceiling and wood component commands.
                menuItemJoistCeiling_Click(null, null);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                menuItemInsertWoodComponent_Click(null, null);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);

                // Beginn der 2D - Whatbars

                currentWhatbar = new SelectWhatbarContent(this, whatToolbar, sTooltip);
                // From here on each whatbar is built directly and its buttons are added to
                // whatToolbar. Most whatbar objects are themselves added to the list too, so
                // findItem can also search their howbars.
                currentWhatbar.addButtons();

                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                currentWhatbar = new CopyWhatBarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((CopyWhatBarContent)currentWhatbar).CheckBarVisibility(mSounder);
                // Adding the whatbar object, not only its buttons, lets findItem reach buttons
                // that exist only in its howbar through FindItemInHowbar.
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                currentWhatbar = new DelWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((DelWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    // The 2D delete button is enabled before cloning. findFavItems skips disabled
                    // items unless loading, so a disabled clone would not be offered as a
                    // favourite.
                    if (whatToolbar.Items[i].Name == StrMan.FindStringByKey("2DElemDel"))
                        whatToolbar.Items[i].Enabled = true;
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);

                currentWhatbar = new DormerWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((DormerWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                currentWhatbar = new EditWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((EditWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                currentWhatbar = new EditPolyWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((EditPolyWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                // gBarBtnEditPoly is enabled only for the duration of this collection so its click
                // takes effect, and it is disabled again afterwards.
                gBarBtnEditPoly.Enabled = true;
                gBarBtnEditPoly.RaiseClick();
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                    // For each edit-poly button the howToolbar is cleared and the button clicked,
                    // so the sub-buttons cloned belong to that button alone.
                    ClearHowToolbar(false);
                    ((ButtonItem)whatToolbar.Items[i]).RaiseClick();
                    for (int j = 0; j < howToolbar.Items.Count; j++)
                    {
                        mListBarWhatBar.Add((ButtonItem)howToolbar.Items[j].Clone());
                    }
                }
                ClearWhatToolbar(false);
                gBarBtnEditPoly.Enabled = false;
                currentWhatbar = new GuideLineWhatbarContent(this, whatToolbar, sTooltip, true);
                currentWhatbar.addButtons();
                ((GuideLineWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);

                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                    ClearHowToolbar(false);
                    ((ButtonItem)whatToolbar.Items[i]).RaiseClick();
                    for (int j = 0; j < howToolbar.Items.Count; j++)
                    {
                        mListBarWhatBar.Add((ButtonItem)howToolbar.Items[j].Clone());
                    }
                    // After the first round of sub-buttons, a command is prepared for the same
                    // button and a CmdText is added to mCommands. The howToolbar is then cloned
                    // again to take in any buttons that step adds.
                    PrepareNewCommand(null, (ButtonItem)whatToolbar.Items[i]);
                    mCommands.Add(new Beaver.Commands.Text.CmdText(this));
                    for (int j = 0; j < howToolbar.Items.Count; j++)
                    {
                        mListBarWhatBar.Add((ButtonItem)howToolbar.Items[j].Clone());
                    }
                }

                #region ZangenSparrenHinzufügen!!!
                ClearWhatToolbar(false);
                currentWhatbar = new RoofWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((RoofWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);

                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);

                // The rafter handler fills whatToolbar the same way as the other menu handlers
                // above.
                menuItemInsertRafter_Click(null, null);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);

                currentWhatbar = new SteelWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((SteelWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);

                currentWhatbar = new TextWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((TextWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);


                currentWhatbar = new TrimmerWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((TrimmerWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                // gBarBtnWall's Enabled state is saved, forced on so RaiseClick opens the wall
                // whatbar, and then put back. This way the collection does not change whether the
                // button is usable.
                bool isEnabled = gBarBtnWall.Enabled;
                gBarBtnWall.Enabled = true;
                gBarBtnWall.RaiseClick();
                gBarBtnWall.Enabled = isEnabled;
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    if (whatToolbar.Items[i] is ButtonItem)
                    {
                        ButtonItem tempBtn = whatToolbar.Items[i] as ButtonItem;
                        mListBarWhatBar.Add((ButtonItem)tempBtn.Clone());
                        // The named wall buttons are cloned but not clicked. Each other wall
                        // button is clicked so its sub-buttons can be collected from howToolbar.
                        if (!(tempBtn.Name == "btnNewWalls" || tempBtn.Name == "btnWallToRoof" ||
                            "btnNewLayerSettings" == tempBtn.Name ||
                            "btnEditLayerSettings" == tempBtn.Name ||
                            "btnDefineCornerSystem" == tempBtn.Name ||
                            "btnMakePackets" == tempBtn.Name ||
                            "btnWallCollControl" == tempBtn.Name ||
                            "btnCreateConnection" == tempBtn.Name ||
                            "btnSwapWall" == tempBtn.Name ||
                            "btnEditSingleWallType" == tempBtn.Name))
                        {
                            tempBtn.RaiseClick();
                            foreach (ButtonItem item in howToolbar.Items)
                            {
                                // Unlike the other loops, these howToolbar items are added as they
                                // are, not as clones.
                                mListBarWhatBar.Add(item);
                            }

                            // If a click left whatToolbar empty, the wall whatbar is opened again
                            // with the same enable-and-restore step. The loop can then go on
                            // reading whatToolbar.Items at the next index.
                            if (whatToolbar.Items.Count == 0)
                            {
                                gBarBtnWall.Enabled = true;
                                gBarBtnWall.RaiseClick();
                                gBarBtnWall.Enabled = isEnabled;

                            }
                        }
                    }
                }
                ClearWhatToolbar(false);
                currentWhatbar = new ZangenWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((ZangenWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                currentWhatbar = new RuleWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((RuleWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);
                currentWhatbar = new PlateWhatbarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                ((PlateWhatbarContent)currentWhatbar).CheckBarVisibility(mSounder);
                mListBarWhatBar.Add(currentWhatbar);
                for (int i = 0; i < whatToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add((ButtonItem)whatToolbar.Items[i].Clone());
                }
                ClearWhatToolbar(false);

                #endregion
                #region remained Stepbar-Buttons
                // HowCircle2D, HowTrimLines2D and CmdMeasure are created here only so that the
                // buttons found in howToolbar afterwards can be cloned.
                currentHowBtns = new HowCircle2D(this, true);
                for (int i = 0; i < howToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add(howToolbar.Items[i].Clone());
                }
                currentHowBtns = new HowCircle2D(this, false);
                for (int i = 0; i < howToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add(howToolbar.Items[i].Clone());
                }
                currentHowBtns = new HowTrimLines2D(this);
                for (int i = 0; i < howToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add(howToolbar.Items[i].Clone());
                }

                // The measure command instance is not kept; only the howToolbar buttons present
                // after creating it are collected.
                new CmdMeasure(this, eMeasureCommandType.measure_auto);
                for (int i = 0; i < howToolbar.Items.Count; i++)
                {
                    mListBarWhatBar.Add(howToolbar.Items[i].Clone());
                }
                #endregion        
                // Both references are cleared so that no whatbar or how-buttons built during
                // collection stay current.
                currentHowBtns = null;
                currentWhatbar = null;
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Searches mListBarWhatBar in order and returns a clone of the first entry whose Name and
        /// Text both match. Earlier entries win over later duplicates; null comes back when nothing
        /// matches or on error.
        /// </summary>
        private ButtonItem findItem(ButtonItem but)
        {
            try
            {
                ButtonItem item;
                Whatbars.WhatbarBase whatbar;
                for (int i = 0; i < mListBarWhatBar.Count; i++)
                {
                    item = mListBarWhatBar[i] as ButtonItem;
                    // An entry can be either a button or a whatbar; the as-casts give null for the
                    // type it is not, which picks the branch below.
                    whatbar = mListBarWhatBar[i] as Whatbars.WhatbarBase;
                    if (item != null)
                    {
                        if (item.Name == but.Name && item.Text == but.Text)
                        {
                            try
                            {
                                // A clone is returned so the caller can change it without touching
                                // the catalog entry.
                                return (ButtonItem)item.Clone();
                            }
                            catch (Exception)
                            {
                                // If cloning throws, the catalog entry loses its Image for good.
                                // If it has a Tag, it is cloned again; a Bitmap in the Tag is
                                // redrawn as a new image at mProject.defaultValues.ButtonSize.
                                item.Image = null;
                                if (item.Tag != null)
                                {
                                    ButtonItem helpbutton = (ButtonItem)item.Clone();

                                    if (helpbutton.Tag is Bitmap)
                                    {
                                        helpbutton.Image =
                                            new Bitmap(helpbutton.Tag as Bitmap, mProject.defaultValues.ButtonSize);
                                    }
                                    // Returning here, or returning null when there is no Tag, ends
                                    // the search; later entries with the same Name and Text are
                                    // never checked.
                                    return helpbutton;
                                }
                                else return null;


                            }

                        }
                    }
                    else if (whatbar != null)
                    {
                        // For a whatbar entry the lookup is handed to the whatbar's own howbar
                        // search. A hit is cloned the same way as a direct match.
                        ButtonItem res = whatbar.FindItemInHowbar(but);
                        if (res != null)
                        {
                            return (ButtonItem)res.Clone();
                        }
                    }

                }
                return null;
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
                return null;
            }
        }

        /// <summary>
        /// Fügt den Toolbars, die in ein Menu verwandelt werden könnes,
        /// CustomizeMenus hinzu
        /// </summary>
        /// <param name="tbar"></param>
        /// <param name="isMenu"></param>
        /// <param name="vis"></param>
        private void editToolbar(Bar tbar, bool isMenu, bool vis)
        {
            // Prepares a bar for customizing by adding a hidden customize item. Only bars that are
            // not menus also get the right to dock left or right and to float.
            try
            {
                CustomizeItem item = new CustomizeItem();
                item.CustomizeItemVisible = false;
                tbar.Items.Add(item);

                if (!isMenu)
                {
                    tbar.CanDockRight = true;
                    tbar.CanDockLeft = true;
                    tbar.CanUndock = true;
                }

                // The layout is recalculated and repainted so the added item and the new docking
                // rights show at once.
                tbar.RecalcLayout();
                tbar.Refresh();
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Entfernt das Anpassenmenu bei den Toolbars,
        /// wo diese nicht verwandelt werden können
        /// </summary>
        private void fixToolbar(Bar tbar, bool isMenu, bool vis)
        {
            // Undoes editToolbar: switches off the bar manager's customize context menu for all
            // bars, disposes and removes the bar's customize items, and takes docking and floating
            // rights from non-menu bars.
            try
            {
                barManager.ShowCustomizeContextMenu = false;
                for (int i = 0; i < tbar.Items.Count ; i++)
                {
                    if (tbar.Items[i] is CustomizeItem)
                    {
                        tbar.Items[i].Dispose();
                        tbar.Items.Remove(i);
                    }
                }

                // Menu bars keep their docking flags, just as editToolbar leaves them unchanged
                // for menus.
                if (!isMenu)
                {
                    tbar.CanDockRight = false;
                    tbar.CanDockLeft = false;
                    tbar.CanUndock = false;
                }

                tbar.RecalcLayout();
                tbar.Refresh();
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Speichert alle Favoriten-Toolbars
        /// </summary>
        private void saveFavBarLayouts()
        {
            // Nothing is written while the form is hidden. Otherwise every favourite bar is saved
            // to Favorits\<Text>.xml, creating the folder if needed; bars with the same Text write
            // the same file, and the last one wins.
            try
            {
                if (Visible)
                    for (int n = 0; n < favBars.Count; n++)
                    {
                        if (!Directory.Exists(Globals.standardPath + "\\XmlFiles\\Favorits\\"))
                        {
                            Directory.CreateDirectory(Globals.standardPath + "\\XmlFiles\\Favorits\\");
                        }

                        favBars[n].SaveLayout(Globals.standardPath + "\\XmlFiles\\Favorits\\" + favBars[n].Text + ".xml");
                    }
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }


        }

        /// <summary>
        /// Lädt alle Favoriten-Toolbars
        /// </summary>
        private void loadFavBarLayouts()
        {
            try
            {
                // Only bars whose layout file exists are loaded; the others keep their current
                // layout.
                for (int n = 0; n < favBars.Count; n++)
                {
                    if (File.Exists(Globals.standardPath + "\\XmlFiles\\Favorits\\" + favBars[n].Text + ".xml"))
                        favBars[n].LoadLayout(Globals.standardPath + "\\XmlFiles\\Favorits\\" + favBars[n].Text + ".xml");
                }
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Toggles changeMItem between customizable and fixed toolbars. All layouts are saved first
        /// and reloaded at the end, so bar positions survive adding or removing customize items and
        /// changing docking rights.
        /// </summary>
        private void checkBoxItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // A real click (sender not null) in standard mode first runs the standard-mode
                // handler. isStandard is then cleared, so later toggles skip this step.
                if (isStandard && sender != null)
                {
                    menuItemStandard_Click(null, null);
                }

                isStandard = false;

                if (changeMItem.Checked)
                    changeMItem.Checked = false;
                else changeMItem.Checked = true;


                barManager.SaveLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");
                saveFavBarLayouts();

                // When checked, the main toolbars and favourite bars can be customized and docked.
                // The file, view, Dly and Sets bars count as menus, so they only get the customize
                // item.
                if (changeMItem.Checked)
                {
                    editToolbar(genToolbar, false, genToolbar.Visible);
                    editToolbar(whatToolbar, false, whatToolbar.Visible);
                    editToolbar(howToolbar, false, howToolbar.Visible);
                    editToolbar(rightToolbar, false, rightToolbar.Visible);
                    editToolbar(settingsToolbar, false, settingsToolbar.Visible);
                    editToolbar(sightPropertyBar, false, sightPropertyBar.Visible);


                    for (int i = 0; i < favBars.Count; i++)
                    {
                        editFavBars(favBars[i]);
                    }

                    editToolbar(toolBarFile, true, toolBarFile.Visible);
                    editToolbar(toolBarView, true, toolBarView.Visible);
                    editToolbar(toolBarDly, true, toolBarDly.Visible);
                    editToolbar(toolBarSets, true, toolBarSets.Visible);
                }
                else
                {
                    // Before fixing, whatToolbar's Y position is clamped to 0 or more, so a bar
                    // pushed above the top edge comes back into view.
                    mWhatLocation = whatToolbar.Location;
                    if (mWhatLocation.Y < 0)
                        mWhatLocation.Y = 0;
                    whatToolbar.Location = mWhatLocation;

                    fixToolbar(genToolbar, false, genToolbar.Visible);
                    fixToolbar(whatToolbar, false, whatToolbar.Visible);
                    fixToolbar(howToolbar, false, howToolbar.Visible);
                    fixToolbar(rightToolbar, false, rightToolbar.Visible);
                    fixToolbar(settingsToolbar, false, settingsToolbar.Visible);
                    fixToolbar(sightPropertyBar, false, sightPropertyBar.Visible);

                    for (int i = 0; i < favBars.Count; i++)
                    {
                        fixFavBars(favBars[i]);
                    }

                    fixToolbar(toolBarFile, true, toolBarFile.Visible);
                    fixToolbar(toolBarView, true, toolBarView.Visible);
                    fixToolbar(toolBarDly, true, toolBarDly.Visible);
                    fixToolbar(toolBarSets, true, toolBarSets.Visible);
                }

                // Favourite layouts are loaded before the bar manager layout, so the overall
                // layout is applied last.
                loadFavBarLayouts();
                barManager.LoadLayout(Globals.standardPath + "\\XmlFiles\\lay.xml");
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Versieht den farben CustomBar mit Möglichkeiten an-/abzudocken, sowei auch Tool-Space zu bekommen
        /// </summary>
        private void editFavBars(Bar fav)
        {
            try
            {
                // Unlike editToolbar, favourite bars can also dock at the top.
                fav.CanDockLeft = true;
                fav.CanDockRight = true;
                fav.CanUndock = true;
                fav.CanDockTop = true;
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Fixiert die FarbenCustomBar bei Standardansicht derselben
        /// </summary>
        private void fixFavBars(Bar fav)
        {
            try
            {
                // Takes away all four docking and floating rights that editFavBars grants.
                fav.CanDockLeft = false;
                fav.CanDockRight = false;
                fav.CanUndock = false;
                fav.CanDockTop = false;
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

        /// <summary>
        /// Each time the menu opens, the submenus of every entry are cleared and rebuilt by
        /// makeTBContextMenu, so they reflect the current state, not what was there at the last
        /// opening.
        /// </summary>
        private void tollbarContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip cMenu = (ContextMenuStrip)sender;
                for (int n = 0; n < toolbarContext.Items.Count; n++)
                {
                    ((ToolStripMenuItem)toolbarContext.Items[n]).DropDownItems.Clear();
                }
                makeTBContextMenu(false, cMenu);

                // The bar the menu was opened on is kept in lastBar for later handlers. If the
                // source is not a Bar, the cast throws and lastBar keeps its earlier value.
                lastBar = (Bar)cMenu.SourceControl;
            }
            catch (Exception Fehler)
            {
                Globals.AddError(Fehler);
            }
        }

    }
}
