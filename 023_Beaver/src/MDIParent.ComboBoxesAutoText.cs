/*
 * Keeps the MDI parent's toolbar buttons, menu check marks and combo boxes in step with the active
 * child view and the project. Undo and redo entries are kept in the project's UndoList and
 * RedoList, with UndoRedoShow refreshing the menu and toolbar after every change to either list.
 * The storey, building-section and layer combo handlers treat items starting with "***" as not
 * selectable and fall back to an index remembered on the active ChildViewBase. Those handlers
 * detach themselves while they work and reattach in finally. SetAutoTextFromSaveString rebuilds
 * the automatic-text toggles from a saved flag string by calling the SetMenuItem* helpers.
 */
using BeaverDll.Common;
using BeaverExplorer;
using BeaverMultiButton;
using BeaverRes;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using MCppLink;
using Newtonsoft.Json;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;
using WW;
using WW.Drawing;
using WW.Math;

namespace Beaver
{
    #region MDIParent
    public partial class MDIParent
    {
        /// <summary>
        /// Copies the show/hide state of display-filter categories onto the toolbar toggles, then
        /// mirrors them onto the matching menu items. Category index 2 drives the aux-line button,
        /// 0 roof construction, 1 roof area, 3 walls, 7 manual and 4 ceiling.
        /// </summary>
        public void SetButtons()
        {
            // Any exception is passed to Globals.AddError, so a failure part way through leaves
            // the remaining controls in their previous state.
            try
            {
                // The active child's own filter takes precedence over the project filter. When
                // neither filter exists the toolbar buttons keep their previous states, and the
                // menu items below still copy them.
                if (this.ActiveChildViewBase != null && this.ActiveChildViewBase.mDisplayFilter != null)
                {
                    tBarBtnAuxLineOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetShow(2);
                    tBarBtnRoofConstOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetShow(0);
                    tBarBtnRoofAreaOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetShow(1);
                    tBarBtnWallOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetShow(3);
                    // The manual button counts as on when category 7 is shown or when it has no
                    // entries at all.
                    tBarBtnManualOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetShow(7) || ActiveChildViewBase.mDisplayFilter.IsEmpty(7);
                    tBarBtnCeilingOnOff.Checked = ActiveChildViewBase.mDisplayFilter.GetShow(4);

                }
                else if (project.mFilter != null)
                {
                    // Same mapping as above, read from the project-wide filter because no child
                    // filter is available.
                    tBarBtnAuxLineOnOff.Checked = project.mFilter.GetShow(2);
                    tBarBtnRoofConstOnOff.Checked = project.mFilter.GetShow(0);
                    tBarBtnRoofAreaOnOff.Checked = project.mFilter.GetShow(1);
                    tBarBtnWallOnOff.Checked = project.mFilter.GetShow(3);
                    tBarBtnManualOnOff.Checked = project.mFilter.GetShow(7) || project.mFilter.IsEmpty(7);
                    tBarBtnCeilingOnOff.Checked = project.mFilter.GetShow(4);
                }

                // Only five menu items are mirrored here; the manual toggle has no menu
                // counterpart in this method.
                menuItemAuxLineOnOff.Checked = tBarBtnAuxLineOnOff.Checked;
                menuItemRoofConstOnOff.Checked = tBarBtnRoofConstOnOff.Checked;
                menuItemRoofAreaOnOff.Checked = tBarBtnRoofAreaOnOff.Checked;
                menuItemWallOnOff.Checked = tBarBtnWallOnOff.Checked;
                menuItemCeilingOnOff.Checked = tBarBtnCeilingOnOff.Checked;

                // Category 5 is handled separately because its menu item reflects the item's
                // mShowContour flag rather than GetShow. It stays unchanged when the item is
                // missing.
                if (this.ActiveChild != null)
                {
                    // A direct cast: an active child that is not a ChildViewBase throws, and the
                    // exception is logged by the catch below.
                    ChildViewBase activeChild = (ChildViewBase)this.ActiveChild;
                    if (activeChild.mDisplayFilter != null)
                    {
                        DisplayFilterItem contoursId = activeChild.mDisplayFilter.GetDisplayFilterItem(5);
                        if (contoursId != null)
                        {
                            menuItemLayerContursOnOff.Checked = contoursId.mShowContour;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Appends an undo entry, keeping the list capped at mMaxUndo. A null entry is ignored and
        /// the redo list is not touched.
        /// </summary>
        public void AddUndo(Undo.UndoBaseObj undoObj)
        {
            if (undoObj == null)
            {
                return;
            }
            // When the cap is reached, the oldest entry (index 0) is disposed and removed before
            // the new one is added. With mMaxUndo 20 and 20 entries, the list returns to 20 after
            // this call. Only one entry is dropped per call.
            if (this.mProject.UndoList.Count >= this.mMaxUndo)
            {
                Undo.UndoBaseObj undoBaseObj = this.mProject.UndoList[0];
                undoBaseObj.Dispose();
                this.mProject.UndoList.Remove(undoBaseObj);
            }
            this.mProject.UndoList.Add(undoObj);
            this.UndoRedoShow();
        }

        /// <summary>
        /// Pushes an entry on the redo list and refreshes the undo/redo controls. It has the same
        /// body as the internal overload taking Undo.UndoBaseObj.
        /// </summary>
        public void AddRedo(Undo.UndoPartialBaseObj undoObj)
        {
            this.mProject.RedoList.Add(undoObj);
            this.UndoRedoShow();
        }
        /// <summary>
        /// Enables the undo and redo menu items and toolbar buttons when their lists are non-empty.
        /// Each menu caption becomes the localized word followed by two spaces and the text of the
        /// last entry, which is the one Undo or Redo would apply next.
        /// </summary>
        public void UndoRedoShow()
        {
            try
            {

                if (this.mProject.UndoList.Count > 0)
                {
                    this.menuItemUndo.Enabled = true;
                    this.tBarButtonUndo.Enabled = true;
                    int index = this.mProject.UndoList.Count - 1;
                    Undo.UndoBaseObj undoBaseObj = this.mProject.UndoList[index];
                    this.menuItemUndo.Text = StrMan.FindStringByKey("Undo") + "  " + undoBaseObj.text;
                }
                else
                {
                    this.menuItemUndo.Enabled = false;
                    this.tBarButtonUndo.Enabled = false;
                    this.menuItemUndo.Text = StrMan.FindStringByKey("Undo");
                }
                if (this.mProject.RedoList.Count > 0)
                {
                    this.menuItemRedo.Enabled = true;
                    this.tBarButtonRedo.Enabled = true;
                    int index2 = this.mProject.RedoList.Count - 1;
                    Undo.UndoBaseObj undoBaseObj2 = this.mProject.RedoList[index2];
                    this.menuItemRedo.Text = StrMan.FindStringByKey("Redo") + "  " + undoBaseObj2.text;
                    // This return only skips the disabling lines below, because the try has no
                    // further work after them.
                    return;
                }
                this.menuItemRedo.Enabled = false;
                this.tBarButtonRedo.Enabled = false;
                this.menuItemRedo.Text = StrMan.FindStringByKey("Redo");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Calls clippPathAfterSlash twice on the executable path and appends the \Elemente folder
        /// name. If that folder exists it is returned; otherwise the getter falls back to
        /// Globals.mProgramPath.
        /// </summary>
        public string elementPath
        {
            get
            {
                string fileName = Application.ExecutablePath;
                fileName = SetString.clippPathAfterSlash(fileName);
                fileName = SetString.clippPathAfterSlash(fileName);
                fileName += @"\Elemente";
                if (new DirectoryInfo(fileName).Exists)
                {
                    return fileName;
                }
                return Globals.mProgramPath;
            }
        }
        /// <summary>
        /// Applies the most recent undo entry by calling Reset(this, true). Every call removes
        /// exactly one entry from the end of the list, whether or not Reset succeeds, and disposes
        /// it.
        /// </summary>
        private void Undo()
        {
            int index = this.mProject.UndoList.Count - 1;
            if (index < 0)
            {
                return;
            }
            Undo.UndoBaseObj undoBaseObj = this.mProject.UndoList[index];
            // Only a successful Reset rebuilds the solid model. A failed entry is still discarded,
            // so it cannot block the entries below it.
            if (undoBaseObj.Reset(this, true))
            {
                undoBaseObj.Dispose();
                this.mProject.UndoList.Remove(undoBaseObj);
                this.view.RefreshSolidModel(false);
            }
            else
            {
                undoBaseObj.Dispose();
                this.mProject.UndoList.Remove(undoBaseObj);
            }
            this.UndoRedoShow();
        }
        /// <summary>
        /// Mirror of Undo working on RedoList: Reset is called with false, and the last entry is
        /// disposed and removed whatever the outcome.
        /// </summary>
        private void Redo()
        {
            int index = this.mProject.RedoList.Count - 1;
            if (index < 0)
            {
                return;
            }
            Undo.UndoBaseObj undoBaseObj = this.mProject.RedoList[index];
            if (undoBaseObj.Reset(this, false))
            {
                undoBaseObj.Dispose();
                this.mProject.RedoList.Remove(undoBaseObj);
                this.view.RefreshSolidModel(false);
            }
            else
            {
                undoBaseObj.Dispose();
                this.mProject.RedoList.Remove(undoBaseObj);
            }
            this.UndoRedoShow();
        }
        /// <summary>
        /// Forwards the tree id to the project explorer only while it is visible. A hidden explorer
        /// ignores the request.
        /// </summary>
        internal void ProjectExplorerShowComponent(int treeID)
        {
            if (beaverProjectExplorer1.Visible)
            {
                beaverProjectExplorer1.ShowTreeComponent(treeID);
            }
        }

        /// <summary>
        /// Routes the roof-measure settings click to the roof-section drawing settings handler with
        /// the same sender and arguments.
        /// </summary>
        internal void Click_RoofMeasureSettings(object sender, EventArgs e)
        {
            this.Click_menuItemRoofSectionDrawingSetting(sender, e);
        }
        internal void AddRedo(Undo.UndoBaseObj undoObj)
        {
            this.mProject.RedoList.Add(undoObj);
            this.UndoRedoShow();
        }
        /// <summary>
        /// Checks a proposed layer name against the items of comboBoxLayer using exact,
        /// case-sensitive string equality. On a match it shows the "LayerExist" warning and returns
        /// true. An empty combo, or no match, returns false without any message.
        /// </summary>
        internal bool LayerControl(string name)
        {
            if (this.comboBoxLayer.Items.Count > 0)
            {
                foreach (object item in this.comboBoxLayer.Items)
                {
                    if (item.ToString() == name)
                    {
                        string mes = StrMan.FindStringByKey("LayerExist");
                        string title = StrMan.FindStringByKey("Achtung");
                        MessageBoxEx.Show(mes, title);
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Asks the active child to rebuild its layer collection. The cast result is used without a
        /// null check, so an active child is required.
        /// </summary>
        internal void RefreshLayerComboBox()
        {
            ChildViewBase matchingChild = (ChildViewBase)this.ActiveChild;
            matchingChild.RefreshLayerColl();
        }
        /// <summary>
        /// Refills comboBoxBuildingSection for index i through the project. It does nothing when
        /// there is no active child.
        /// </summary>
        private void RefreshBuildSectionComboBox(int i)
        {
            ChildViewBase matchingChild = (ChildViewBase)this.ActiveChild;
            if (matchingChild != null)
            {
                this.project.BuildSectionFillCombobox(matchingChild, this.comboBoxBuildingSection, i, false);
            }
        }
        /// <summary>
        /// Rebuilds the 2D layer combo from the layer list, then shows the current layer
        /// (layers.miLayer) as the combo text with a colour that reflects its state.
        /// </summary>
        public void Reload2dLayerCombobox(BeaverDll.View2D.PartialObjects layers)
        {
            this.comboBox2dLayer.Items.Clear();
            foreach (BeaverDll.View2D.LayerObjects item in layers)
            {
                // Only layers with TypeNum 0 are listed. A hidden layer gets the "***" prefix, and
                // that check comes before the locked check, so a hidden and locked layer is listed
                // as "***Name".
                if (item.TypeNum == 0)
                {
                    if (!item.Visible)
                    {
                        this.comboBox2dLayer.Items.Add("***" + item.Name);
                    }
                    else if (item.Locked)
                    {
                        this.comboBox2dLayer.Items.Add("#" + item.Name);
                    }
                    else
                    {
                        this.comboBox2dLayer.Items.Add(item.Name);
                    }
                }
            }
            // The current layer is checked for locked before hidden, the reverse of the list
            // order. A hidden and locked current layer therefore shows as "#Name" in red, even
            // though its list entry reads "***Name". The current layer is shown even if its
            // TypeNum is not 0.
            BeaverDll.View2D.LayerObjects childAt = layers[layers.miLayer];
            if (childAt.Locked)
            {
                this.comboBox2dLayer.Text = "#" + childAt.Name;
                this.comboBox2dLayer.ForeColor = Color.Red;
                return;
            }
            if (!childAt.Visible)
            {
                this.comboBox2dLayer.Text = "***" + childAt.Name;
                this.comboBox2dLayer.ForeColor = Color.DarkOrange;
                return;
            }
            this.comboBox2dLayer.Text = childAt.Name;
            this.comboBox2dLayer.ForeColor = Control.DefaultForeColor;
        }
        /// <summary>
        /// Always false in this code.
        /// </summary>
        internal bool LightExposure
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Counts down the open child views. When the count drops below 1 (zero or below), pending
        /// commands are cleared and the general and favourite toolbars are disabled.
        /// </summary>
        internal void DecView3DChild()
        {
            this.mCntChilds--;
            if (this.mCntChilds < 1)
            {
                this.CommandsClear(true);
                this.EnableGenToolBar(false);
                this.EnableAllFavBars(false);
            }
        }
        #region Building Section auswählen (internal void comboBoxBuildingSection_SelectedIndexChanged(object sender, EventArgs e))
        /// <summary>
        /// With i equal to 0 the active child reloads its storey list. Any other value refills the
        /// building-section combo for that index and refreshes visibilities.
        /// </summary>
        internal void RefreshStoreyAndBuildingsections(int i)
        {
            if (i == 0)
            {
                ChildViewBase matchingChild = (ChildViewBase)this.ActiveChild;
                if (matchingChild != null)
                {
                    matchingChild.RefreshStoreyColl();
                }
            }
            else
            {
                this.RefreshBuildSectionComboBox(i);
                this.RefreshVisiblitys(true);
            }

        }
        /// <summary>
        /// Makes the chosen storey current, or falls back when a "***" item was picked. The handler
        /// is detached first so that its own SelectedIndex assignments do not re-enter it. The
        /// finally block reattaches it on every path, including the early return when there is no
        /// active ChildViewBase.
        /// </summary>
        internal void comboBoxStoreys_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comboBoxStoreys.SelectedIndexChanged -= new EventHandler(comboBoxStoreys_SelectedIndexChanged);
                ChildViewBase actChild = this.ActiveChild as ChildViewBase;
                if (actChild == null) { return; }
                // With nothing selected, index 0 is forced. The handler is detached at this point,
                // so this does not recurse.
                if (comboBoxStoreys.SelectedItem == null)
                {
                    comboBoxStoreys.SelectedIndex = 0;
                }
                string itemText = this.comboBoxStoreys.SelectedItem.ToString();
                short cnt = (short)comboBoxStoreys.Items.Count;
                // A normal item becomes the current storey and is remembered on the child as
                // mlastStoreyIdx. That index is the fallback target for later "***" picks.
                if (!itemText.StartsWith("***"))
                {
                    this.mCurrentStoreyIdx = (short)this.comboBoxStoreys.SelectedIndex;
                    actChild.mlastStoreyIdx = this.mCurrentStoreyIdx;
                }
                else
                {
                    // The remembered storey itself is now marked. The loop overwrites the index on
                    // every unmarked item, so it ends on the last unmarked one. For example, with
                    // items "***A", "B", "C", "***D" and index 0 remembered, the result is 2. If
                    // every item is marked, mCurrentStoreyIdx keeps its earlier value.
                    if (comboBoxStoreys.SelectedIndex == actChild.mlastStoreyIdx)
                    {
                        for (short i = 0; i < cnt; i++)
                        {
                            if (!comboBoxStoreys.Items[i].ToString().StartsWith("***"))
                            {
                                this.mCurrentStoreyIdx = i;
                                this.comboBoxStoreys.SelectedIndex = this.mCurrentStoreyIdx;
                            }
                        }
                    }
                    else
                    {
                        // Any other marked pick snaps back to the remembered storey.
                        // mlastStoreyIdx is not changed on either fallback path.
                        this.mCurrentStoreyIdx = actChild.mlastStoreyIdx;
                        this.comboBoxStoreys.SelectedIndex = this.mCurrentStoreyIdx;
                    }
                }
                // The building-section combo is refilled for the storey now current, after the
                // project has switched to it.
                this.project.SetCurrentStorey(this.mCurrentStoreyIdx);
                this.RefreshBuildSectionComboBox(this.mCurrentStoreyIdx);
                this.ShowMenus();
                // When the child shows all storeys the model is left as is. Otherwise it is
                // rebuilt, and automatic texts are refreshed only while view.mPermitToRefresh
                // allows it.
                if (!actChild.allStoreys)
                {
                    this.view.UpdateSolidModel(false);
                    if (this.view.mPermitToRefresh)
                    {
                        this.view.RefreshTheAutomaticTexts(this.ActiveChild as ChildViewBase);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                comboBoxStoreys.SelectedIndexChanged += new EventHandler(comboBoxStoreys_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// Same selection and fallback scheme as the storey handler, applied to building sections
        /// and mlastBuildSecIdx. Both combo handlers are detached, so nothing done to either combo
        /// inside this method re-enters either handler until the finally block.
        /// </summary>
        internal void comboBoxBuildingSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comboBoxStoreys.SelectedIndexChanged -= new EventHandler(comboBoxStoreys_SelectedIndexChanged);
                comboBoxBuildingSection.SelectedIndexChanged -= new EventHandler(comboBoxBuildingSection_SelectedIndexChanged);
                ChildViewBase matchingChild = (ChildViewBase)this.ActiveChild;
                // An index of -1 means no selection; index 0 is forced, which requires the combo
                // to have at least one item.
                if (comboBoxBuildingSection.SelectedIndex == -1)
                {
                    comboBoxBuildingSection.SelectedIndex = 0;
                }
                string itemText = this.comboBoxBuildingSection.SelectedItem.ToString();
                int cnt = comboBoxBuildingSection.Items.Count;
                if (!itemText.StartsWith("***"))
                {
                    this.mCurrentBuildSecIdx = (short)this.comboBoxBuildingSection.SelectedIndex;
                    if (matchingChild != null)
                    {
                        matchingChild.mlastBuildSecIdx = this.mCurrentBuildSecIdx;
                    }
                }
                else
                {
                    // When the remembered section has become marked, the loop ends on the last
                    // unmarked item, as in the storey handler. Any other marked pick returns to
                    // mlastBuildSecIdx.
                    if (comboBoxBuildingSection.SelectedIndex == matchingChild.mlastBuildSecIdx)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            if (!comboBoxBuildingSection.Items[i].ToString().StartsWith("***"))
                            {
                                this.mCurrentBuildSecIdx = (short)i;
                                this.comboBoxBuildingSection.SelectedIndex = this.mCurrentBuildSecIdx;
                            }
                        }
                    }
                    else
                    {
                        this.mCurrentBuildSecIdx = matchingChild.mlastBuildSecIdx;
                        this.comboBoxBuildingSection.SelectedIndex = matchingChild.mlastBuildSecIdx;
                    }
                }
                // The model is rebuilt only when the child does not show all building sections.
                this.project.SetCurrentBuildSection(this.mCurrentBuildSecIdx);

                if (!matchingChild.allBuildSec)
                {
                    this.view.UpdateSolidModel(false);
                    if (this.view.mPermitToRefresh)
                    {
                        this.view.RefreshTheAutomaticTexts(this.ActiveChild as ChildViewBase);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                comboBoxStoreys.SelectedIndexChanged += new EventHandler(comboBoxStoreys_SelectedIndexChanged);
                comboBoxBuildingSection.SelectedIndexChanged += new EventHandler(comboBoxBuildingSection_SelectedIndexChanged);
            }
        }
        #endregion
        #region Layer auswählen ((internal void comboBoxLayer_SelectedIndexChanged(object sender, EventArgs e))
        /// <summary>
        /// Handles a pick in ComboBoxLayers and restricts the child's visible layers to that one
        /// layer. The handler detaches itself, and the finally block reattaches it even after the
        /// early returns below.
        /// </summary>
        internal void ComboBoxLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ComboBoxLayers.SelectedIndexChanged -= new EventHandler(this.ComboBoxLayers_SelectedIndexChanged);
                // With fewer than two items there is nothing to switch between, and picking the
                // already remembered index is ignored.
                if (this.ComboBoxLayers.Items.Count < 2)
                {
                    return;
                }
                ChildViewBase actChild = (ChildViewBase)this.ActiveChild;
                if (this.ComboBoxLayers.SelectedIndex == actChild.mlastLayerIdx)
                {
                    return;
                }

                // A "***" item cannot become the working layer: the selection is put back to
                // mlastLayerIdx and the model is not rebuilt.
                if (this.ComboBoxLayers.SelectedItem.ToString().StartsWith("***"))
                {
                    this.ComboBoxLayers.SelectedIndex = actChild.mlastLayerIdx;
                    return;
                }
                else
                {
                    // The remembered index is stored before the layer number is parsed. If
                    // int.Parse throws on a non-numeric "Nr" attribute, the index is already
                    // updated while mVisibleLayers may already be cleared.
                    actChild.mlastLayerIdx = (short)this.ComboBoxLayers.SelectedIndex;

                    // Unless the child shows all layers or has TransStoreyAndBuildSec set,
                    // mVisibleLayers is reduced to exactly one entry. That entry is the number
                    // read from the "Nr" attribute of the selected layer's tree node, using the
                    // combo index to pick from mLayerColl.
                    if (!actChild.allLayer && !actChild.TransStoreyAndBuildSec)
                    {
                        actChild.mVisibleLayers.Clear();
                        actChild.mVisibleLayers.Add(int.Parse(NcTree.NODE_AttribGet("Nr", actChild.mLayerColl[this.ComboBoxLayers.SelectedIndex].LayerID)));
                    }
                }
                if (!actChild.allLayer)
                {
                    this.view.UpdateSolidModel(false);  // auf alle eventuell transparent beschalten und nur Layeransicht wird manuell umgestellt 
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                this.ComboBoxLayers.SelectedIndexChanged += new EventHandler(this.ComboBoxLayers_SelectedIndexChanged);
            }
        }
        #endregion
        #region 2dLayer  (internal void checkBox2dLayer_CheckedChanged(object sender, EventArgs e)) 
        /// <summary>
        /// Removes the state prefix that Reload2dLayerCombobox added and colours the combo to
        /// match. A "#" marks locked (one character, red) and "***" marks hidden (three characters,
        /// dark orange). For example, "***Walls" becomes "Walls".
        /// </summary>
        private void comboBox2dLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string layer = comboBox2dLayer.Text;
            if (layer.StartsWith("***") || layer.StartsWith("#"))
            {
                bool locked = layer.StartsWith("#");
                layer = layer.Remove(0, locked ? 1 : 3);
                if (locked)
                {
                    comboBox2dLayer.ForeColor = Color.Red;
                }
                else
                {
                    comboBox2dLayer.ForeColor = Color.DarkOrange;
                }
            }
            else
            {
                comboBox2dLayer.ForeColor = Control.DefaultForeColor;
            }
            // The bare name is handed to the 2D graphics only when the active child is a 2D view.
            // Otherwise only the colour changes.
            if (this.ActiveChild is ChildViewBase2D)
            {
                ((ChildViewBase2D)ActiveChild).mGraphics.SetCurrentLayer(layer);
            }
        }
        #endregion
        /// <summary>
        /// The check mark follows bBlocked, and the item is enabled only while blocked. Unblocking
        /// also resets mDontShowHintNextTime on the blocked-command hint settings when default
        /// values exist.
        /// </summary>
        public void SetMenuItemSliNrBlocked(bool bBlocked)
        {
            this.menuItemSliNrBlocked.Checked = bBlocked;
            if (bBlocked)
            {
                this.menuItemSliNrBlocked.Enabled = true;
                return;
            }
            this.menuItemSliNrBlocked.Enabled = false;
            if (this.project.defaultValues != null)
            {
                this.project.defaultValues.mBlockedCommandHintDlg.mDontShowHintNextTime = false;
            }
        }
        /// <summary>
        /// Ignores bBlocked; the only effect is resetting the hint dialog's mDontShowHintNextTime
        /// flag to false when default values exist.
        /// </summary>
        public void SetMenuItemCncNrBlocked(bool bBlocked)
        {
            if (this.project.defaultValues != null)
            {
                this.project.defaultValues.mBlockedCommandHintDlg.mDontShowHintNextTime = false;
            }
        }
        /// <summary>
        /// The SetMenuItem* helpers share one scheme. With click and bChecked both true, the item
        /// is first set to unchecked and then its click handler runs, as for a user click on an
        /// unchecked item. In every other case only the check mark is set, without any handler
        /// call. The non-short-circuit &amp; used in the first few gives the same result as
        /// &amp;&amp; for these bools.
        /// </summary>
        public void SetMenuItemCncPosNum(bool bChecked, bool click)
        {
            if (click & bChecked)
            {
                this.menuItemCncPosNum.Checked = (!bChecked);
                this.menuItemCncPosNum_Click(null, null);
                return;
            }
            this.menuItemCncPosNum.Checked = bChecked;

        }
        public void SetMenuItemSliPosNum(bool bChecked, bool click)
        {
            if (click & bChecked)
            {
                this.menuItemSliPosNum.Checked = (!bChecked);
                this.menuItemSliPosNum_Click(null, null);
                return;
            }
            this.menuItemSliPosNum.Checked = bChecked;
        }
        public void SetMenuItemAperture(bool bChecked, bool click)
        {
            if (click & bChecked)
            {
                this.menuItemAperture.Checked = (!bChecked);
                this.menuItemAperture_Click(null, null);
                return;
            }
            this.menuItemAperture.Checked = bChecked;
        }
        public void SetMenuItemCncText(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemCncText.Checked = (!bChecked);
                this.menuItemCncText_Click(null, null);
                return;
            }
            this.menuItemCncText.Checked = bChecked;
        }
        public void SetMenuItemMeasureArea3D(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemMeasureArea3D.Checked = (!bChecked);
                this.menuItemMeasureArea3D_Click(null, null);
                return;
            }
            this.menuItemMeasureArea3D.Checked = bChecked;

        }
        public void SetMenuItemMeasureStair(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemMeasureStair.Checked = (!bChecked);
                this.menuItemMeasureStair_Click(null, null);
                return;
            }
            this.menuItemMeasureStair.Checked = bChecked;
        }
        public void SetMenuItem3DPointText(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItem3DPointText.Checked = (!bChecked);
                this.menuItem3DPointText_Click(null, null);
                return;
            }
            this.menuItem3DPointText.Checked = bChecked;
        }
        public void SetMenuItemRoofNames(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemRoofNames.Checked = (!bChecked);
                this.menuItemRoofNames_Click(null, null);
                return;
            }
            this.menuItemRoofNames.Checked = bChecked;
        }
        public void SetMenuItemCollarbeamLength(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemCollarbeamLength.Checked = (!bChecked);
                this.menuItemCollarbeamLength_Click(null, null);
                return;
            }
            this.menuItemCollarbeamLength.Checked = bChecked;
        }
        public void SetMenuItemRidgeStrapsLenght(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemRidgestrapLength.Checked = (!bChecked);
                this.menuItemRidgestrapLength_Click(null, null);
                return;
            }
            this.menuItemRidgestrapLength.Checked = bChecked;
        }
        public void SetMenuItemRoofEdgesLen(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemRoofEdgesLen.Checked = (!bChecked);
                this.menuItemRoofEdgesLen_Click(null, null);
                return;
            }
            this.menuItemRoofEdgesLen.Checked = bChecked;
        }
        public void SetMenuItemPurlinLength(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemPurlinLength.Checked = (!bChecked);
                this.menuItemPurlinLength_Click(null, null);
                return;
            }
            this.menuItemPurlinLength.Checked = bChecked;

        }
        public void SetMenuItemPartProps(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemPartProps.Checked = (!bChecked);
                this.menuItemPartProps_Click(null, null);
                return;
            }
            this.menuItemPartProps.Checked = bChecked;

        }
        public void SetMenuItemTimberworkProps(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemTimberworkProps.Checked = (!bChecked);
                this.menuItemTimberworkProps_Click(null, null);
                return;
            }
            this.menuItemTimberworkProps.Checked = bChecked;

        }
        /// <summary>
        /// The two wall-number helpers share menuItemWallNumbers_Click, which receives the specific
        /// menu item as sender.
        /// </summary>
        public void SetMenuItemWallPropsNormal(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemWallNumbersNormal.Checked = (!bChecked);
                this.menuItemWallNumbers_Click(this.menuItemWallNumbersNormal, null);
                return;
            }
            this.menuItemWallNumbersNormal.Checked = bChecked;

        }
        public void SetMenuItemWallPropsShort(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemWallNumbersShort.Checked = (!bChecked);
                this.menuItemWallNumbers_Click(this.menuItemWallNumbersShort, null);
                return;
            }
            this.menuItemWallNumbersShort.Checked = bChecked;

        }
        /// <summary>
        /// Drives the same menu item and handler as SetMenuItemMeasureArea3D.
        /// </summary>
        public void SetMenuItem3DArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemMeasureArea3D.Checked = (!bChecked);
                this.menuItemMeasureArea3D_Click(null, null);
                return;
            }
            this.menuItemMeasureArea3D.Checked = bChecked;

        }
        public void SetMenuItemWoodPlate(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemWoodPlate.Checked = (!bChecked);
                this.menuItemWoodPlate_Click(null, null);
                return;
            }
            this.menuItemWoodPlate.Checked = bChecked;
        }

        /// <summary>
        /// The area helpers from here on route through the shared menuItemMesure_Click, which
        /// receives the particular item as sender.
        /// </summary>
        public void SetMenuItemPolyPlate(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemPolyPlate.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemPolyPlate, null);
                return;
            }
            this.menuItemPolyPlate.Checked = bChecked;
        }

        public void SetMenuItemRoofArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemRoofArea.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemRoofArea, null);
                return;
            }
            this.menuItemRoofArea.Checked = bChecked;
        }

        public void SetMenuItemViewArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemViewArea.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemViewArea, null);
                return;
            }
            this.menuItemViewArea.Checked = bChecked;
        }

        public void SetMenuItemRoughArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemRoughArea.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemRoughArea, null);
                return;
            }
            this.menuItemRoughArea.Checked = bChecked;
        }

        public void SetMenuItemIsolationArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemIsolationArea.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemIsolationArea, null);
                return;
            }
            this.menuItemIsolationArea.Checked = bChecked;
        }

        public void SetMenuItemBrickArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemBrickArea.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemBrickArea, null);
                return;
            }
            this.menuItemBrickArea.Checked = bChecked;
        }
        public void SetMenuItemViewRoofArea(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.menuItemViewRoofArea.Checked = (!bChecked);
                this.menuItemMesure_Click(this.menuItemViewRoofArea, null);
                return;
            }
            this.menuItemViewRoofArea.Checked = bChecked;
        }
        /// <summary>
        /// Uses buttonItemTimberFreePlate rather than a menuItem field, with the shared measure
        /// handler.
        /// </summary>
        public void SetMenuItemTimberFreePlate(bool bChecked, bool click)
        {
            if (click && bChecked)
            {
                this.buttonItemTimberFreePlate.Checked = (!bChecked);
                this.menuItemMesure_Click(this.buttonItemTimberFreePlate, null);
                return;
            }
            this.buttonItemTimberFreePlate.Checked = bChecked;
        }
        /// <summary>
        /// Forces the storey combo off when IsSoundAvailable returns false for every listed id. Any
        /// one available id keeps the caller's bEnabled.
        /// </summary>
        public void SetComboBoxStoryEnabled(bool bEnabled)
        {
            if (!this.mSounder.IsSoundAvailable(7000) && !this.mSounder.IsSoundAvailable(7001) && !this.mSounder.IsSoundAvailable(7020) && !this.mSounder.IsSoundAvailable(7004) && !this.mSounder.IsSoundAvailable(7006))
            {
                bEnabled = false;
            }
            this.comboBoxStoreys.Enabled = bEnabled;
        }
        /// <summary>
        /// Same rule as the storey combo with a longer id list. A single available id is enough to
        /// keep bEnabled.
        /// </summary>
        public void SetComboBoxBldSectionEnabled(bool bEnabled)
        {
            if (!this.mSounder.IsSoundAvailable(7000) && !this.mSounder.IsSoundAvailable(7001) && !this.mSounder.IsSoundAvailable(7020) && !this.mSounder.IsSoundAvailable(7022) && !this.mSounder.IsSoundAvailable(7003) && !this.mSounder.IsSoundAvailable(7004) && !this.mSounder.IsSoundAvailable(7005) && !this.mSounder.IsSoundAvailable(7006) && !this.mSounder.IsSoundAvailable(7013))
            {
                bEnabled = false;
            }
            this.comboBoxBuildingSection.Enabled = bEnabled;
        }
        /// <summary>
        /// Same rule for comboBoxLayer, checked against three ids.
        /// </summary>
        public void SetComboBoxLayerEnabled(bool bEnabled)
        {
            if (!this.mSounder.IsSoundAvailable(7000) && !this.mSounder.IsSoundAvailable(7001) && !this.mSounder.IsSoundAvailable(7020))
            {
                bEnabled = false;
            }
            this.comboBoxLayer.Enabled = bEnabled;
        }
        /// <summary>
        /// Direct access to the child-view counter that DecView3DChild counts down.
        /// </summary>
        public int cntChilds
        {
            get
            {
                return this.mCntChilds;
            }
            set
            {
                this.mCntChilds = value;
            }
        }
        /// <summary>
        /// Restores the automatic-text toggles from a saved flag string, in which any character
        /// other than '0' means on. Null or strings shorter than 21 characters turn every toggle
        /// off with click false, so no click handler runs. Exceptions are logged through
        /// Globals.AddError.
        /// </summary>
        public void SetAutoTextFromSaveString(string str)
        {
            try
            {
                if (str == null || str.Length < 21)
                {
                    this.SetMenuItemCncPosNum(false, false);
                    this.SetMenuItemSliPosNum(false, false);
                    this.SetMenuItemPartProps(false, false);
                    this.SetMenuItemTimberworkProps(false, false);
                    this.SetMenuItemWallPropsNormal(false, false);
                    this.SetMenuItemWallPropsShort(false, false);
                    this.SetMenuItemAperture(false, false);
                    this.SetMenuItemCollarbeamLength(false, false);
                    this.SetMenuItemRidgeStrapsLenght(false, false);
                    this.SetMenuItemPurlinLength(false, false);
                    this.SetMenuItemRoofEdgesLen(false, false);
                    this.SetMenuItemRoofNames(false, false);
                    this.SetMenuItemCncText(false, false);
                    this.SetMenuItemMeasureArea3D(false, false);
                    this.SetMenuItemMeasureStair(false, false);
                    this.SetMenuItemPolyPlate(false, false);
                    this.SetMenuItemRoofArea(false, false);
                    this.SetMenuItemViewArea(false, false);
                    this.SetMenuItemRoughArea(false, false);
                    this.SetMenuItemIsolationArea(false, false);
                    this.SetMenuItemBrickArea(false, false);
                    this.SetMenuItemViewRoofArea(false, false);
                    this.SetMenuItemTimberFreePlate(false, false);
                    this.SetMenuItem3DPointText(false, false);
                    this.SetMenuItemWoodPlate(false, false);
                    return;
                }
                else
                {
                    // Flags are read at even positions 0 to 40 and then 41, 42 and 43, so a
                    // complete string needs at least 44 characters. Positions 0 and 2 only set
                    // check marks; every later flag that is on also runs its click handler. For
                    // example, a '1' at position 4 leads to SetMenuItemPartProps(true, true).
                    this.SetMenuItemCncPosNum(str[0].ToString() != "0", false);
                    this.SetMenuItemSliPosNum(str[2].ToString() != "0", false);
                    this.SetMenuItemPartProps(str[4].ToString() != "0", true);
                    this.SetMenuItemTimberworkProps(str[6].ToString() != "0", true);
                    this.SetMenuItemWallPropsNormal(str[8].ToString() != "0", true);
                    this.SetMenuItemAperture(str[10].ToString() != "0", true);
                    this.SetMenuItemRidgeStrapsLenght(str[12].ToString() != "0", true);
                    // Position 12 feeds both the ridge-strap and the collar-beam toggles.
                    // SetMenuItemWallPropsShort is only set in the branch above, so here it keeps
                    // its current state.
                    this.SetMenuItemCollarbeamLength(str[12].ToString() != "0", true);
                    this.SetMenuItemPurlinLength(str[14].ToString() != "0", true);
                    this.SetMenuItemRoofEdgesLen(str[16].ToString() != "0", true);
                    this.SetMenuItemRoofNames(str[18].ToString() != "0", true);
                    this.SetMenuItemCncText(str[20].ToString() != "0", true);
                    this.SetMenuItemMeasureArea3D(str[22].ToString() != "0", true);
                    this.SetMenuItemMeasureStair(str[24].ToString() != "0", true);
                    // Position 26 drives the same menu item as position 22, through
                    // SetMenuItem3DArea.
                    this.SetMenuItem3DArea(str[26].ToString() != "0", true);    // jun 2020 Einzelteilfläche im 3D KLick
                    this.SetMenuItemPolyPlate(str[28].ToString() != "0", true);
                    this.SetMenuItemRoofArea(str[30].ToString() != "0", true);    // jun 2020 AUfmaßfläche im Plan Deckpartien Klick
                    this.SetMenuItemViewArea(str[32].ToString() != "0", true);     // nur Ansicht Klick
                    this.SetMenuItemRoughArea(str[34].ToString() != "0", true);   // jun 2020 Rohbaufläche im Plan Innen / Außenklick
                    this.SetMenuItemIsolationArea(str[36].ToString() != "0", true);   // jun 2020 Isolierflächen
                    this.SetMenuItemBrickArea(str[38].ToString() != "0", true);   // jun 2020 Mauerwerksflächen
                    this.SetMenuItemViewRoofArea(str[40].ToString() != "0", true);     // nur Dachflächen in Ansicht Klick
                    this.SetMenuItemTimberFreePlate(str[41].ToString() != "0", true);     // einzelne Fläche Freies Balken element
                    this.SetMenuItem3DPointText(str[42].ToString() != "0", true);     // Text Punkte im 3D
                    this.SetMenuItemWoodPlate(str[43].ToString() != "0", true);     // Vollholzplatte
                    return;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Always returns null in this code.
        /// </summary>
        public StatusProgressBar GetStatusProgressBar()
        {
            return null;
        }
        /// <summary>
        /// Resets the toolbar state before another what-bar is prepared: all bar buttons are
        /// unchecked, commands cleared, the what and how toolbars emptied and currentWhatbar set to
        /// null. The bar layout is written to lay.xml only while mIsLoad is false, and the
        /// favourite layouts are saved in every case. An exception stops the remaining steps and is
        /// logged.
        /// </summary>
        public void beginPrepareWhatbar()
        {
            try
            {
                this.uncheckGenbar();
                this.uncheckFavbar();
                this.uncheckHowbar();
                this.uncheckRightbar();
                this.CommandsClear();
                this.ClearWhatToolbar(false);
                this.ClearHowToolbar(false);
                currentWhatbar = null;
                if (!mIsLoad)
                {
                    this.barManager.SaveLayout(Globals.standardPath + @"\XmlFiles\lay.xml");
                }
                saveFavBarLayouts();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Removes favourite bar idx together with its XML file, its context-menu entry and its
        /// favToolbars sub-item. favBars and toolbarContext.Items share the same index.
        /// </summary>
        public void removeFavToolbar(int idx)
        {
            try
            {
                // The reference is kept so the bar can be removed from favBars after it has been
                // disposed.
                Bar fav = favBars[idx];
                this.favBars[idx].Dispose();
                if (File.Exists(Globals.standardPath + @"\XmlFiles\Favorits\" + this.favBars[idx].Text + ".xml"))
                {
                    File.Delete(Globals.standardPath + @"\XmlFiles\Favorits\" + this.favBars[idx].Text + ".xml");  // z.B. FAV_WL_WINDOW => FAV_WL_WINDOW.xml
                }
                this.favBars.Remove(fav);
                this.toolbarContext.Items.RemoveAt(idx);
                // favToolbars holds three sub-items ahead of the bar entries, hence the offset.
                // For example, bar 0 is sub-item 3.
                this.favToolbars.SubItems.RemoveAt(idx + 3);
                // With no favourite bars left, the remove and rename items are disabled and only
                // the dock site is re-laid out. Otherwise the remaining bars are re-laid out and
                // their layouts saved.
                if (this.favBars.Count == 0)
                {

                    this.mItemRemoveFavToolbar.Enabled = false;
                    this.mItemRenameFavToolbar.Enabled = false;
                    this.dockSite10.RecalcLayout();
                }
                else
                {
                    for (int i = 0; i < this.favBars.Count; i++)
                    {
                        this.favBars[i].DockOffset = 0; //jetzt ist die OFFset Verschiebung wichtig weil die Schirmtoolbar an den erstten Plätzen kleben bleiben später 
                        this.favBars[i].RecalcLayout();
                    }
                    this.saveFavBarLayouts();

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

    }
    #endregion


}
