/*
 * Drives the layer and visibility controls of a 2D wall view: ten layer toggle buttons, two
 * spinners for the active layer and the additional layer, roof and wall on/off buttons with
 * right-click menus, and the measure dialog. Button and spinner handlers keep mValidLayerIDs,
 * mIncludeIDs and mLayerFilter in step with the button check states. They then call
 * RefreshLayerFilter and RefreshSolidModel or RefreshLayout to redraw. Layer numbers 1 to 10 map
 * to buttons through GetLayerButton and getLayerNumber, and a layer number N maps to the tree ID
 * mLayerIDs[N-1]. Filter helpers assemble DisplayFilterItem entry lists from the project's and the
 * view's display filters, and geometry helpers derive a front plane and a projected box from the
 * NC tree and the model cache.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Specialized;

using MCppLink;
using BeaverDll.Common;
using Beaver.Common;

using Beaver.WallSectionDrawing2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverMultiButton;

namespace Beaver
{
    /// <summary>
    /// Zusammenfassung für ChildWallView2D.
    /// </summary>
    public partial class ChildWallView2D : ChildView2D
    {
        /// <summary>
        /// Handles a change of the additional-layer spinner. It stores both spinner values in
        /// mWallViewProps, switches on the button of the newly chosen layer, and switches off the
        /// button named by the control's text unless that is the main active layer. It then
        /// rebuilds the layer filter and the solid model.
        /// </summary>
        private void upDownAddActLayer_ValueChanged(object sender, System.EventArgs e)
        {
            // Without mGraphics there is nothing to redraw, so the filter state is left untouched.
            if (mGraphics == null) return;
            NumericUpDown upDown = sender as NumericUpDown;
            if (upDown == null) return;

            mWallViewProps.mCurrentLayerNum = upDownActLayer.Value;
            mWallViewProps.mCurrentAddLayerNum = upDownAddActLayer.Value;

            // The decimal Value is turned into an int by parsing its string, which relies on the
            // spinner holding a whole number such as 3. GetLayerButton returns null outside 1 to
            // 10, so both the button and val are guarded below.
            MButton button = GetLayerButton(int.Parse(upDown.Value.ToString()));
            int val = getLayerNumber(button);
            if (button != null && button.Checked==false)
            {
                button.Checked = true;
                button.BackColor = Color.Gray;
                mValidLayerIDs.Add(val);
            }
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                MButton button1 = GetLayerButton(int.Parse(ctrl.Text));
                int val1 = getLayerNumber(button1);
                // The main active layer must stay visible, so its button is never unchecked here
                // even when it matches the control's text.
                if (button1 != null && button1.Checked==true && val1 != this.actWallLayerNumber)
                {
                    button1.Checked = false;
                    button1.BackColor = Color.LightGray;
                    mValidLayerIDs.Remove(val1);
                }
            }
            // mValidLayerIDs is kept sorted after every add or remove so later readers see
            // ascending layer numbers.
            mValidLayerIDs.Sort();
            RefreshLayerFilter();
            // Internal layer 81005 is dropped from the graphics before the model is rebuilt.
            mGraphics.RemoveInternLayer(81005);
            RefreshSolidModel(true);
            lbAddLayer.Text = GetAddLayerName("");
            // Focus moves to the first layer button so the spinner does not keep keyboard focus.
            mButtonLayer1.Focus();
        }
        /// <summary>
        /// Handles a change of the main active-layer spinner. The new layer's button is switched
        /// on, and the previously active layer, held in mOldLayerNumb, is switched off unless it is
        /// also the additional layer. Example: with old layer 2, additional layer 2 and a new value
        /// of 3, button 3 is checked and button 2 stays checked.
        /// </summary>
        private void upDownActLayer_ValueChanged(object sender, System.EventArgs e)
        {
            if (mGraphics == null) return;
            NumericUpDown upDown = sender as NumericUpDown;
            if (upDown == null) return;

            MButton button = GetLayerButton(int.Parse(upDown.Value.ToString()));
            int val = getLayerNumber(button);
            if (button != null && button.Checked == false)
            {
                button.Checked = true;
                button.BackColor = Color.Gray;
                mValidLayerIDs.Add(val);
            }
            // mOldLayerNumb still holds the previous spinner value at this point and is only
            // updated further down, after the old button has been handled.
            MButton button1 = GetLayerButton(mOldLayerNumb);
            int val1 = getLayerNumber(button1);

            if (button1 != null && button1.Checked == true && val1!=this.actWallAddLayerNumber)
            {
                button1.Checked = false;
                button1.BackColor = Color.LightGray;
                mValidLayerIDs.Remove(val1);
            }
            mValidLayerIDs.Sort();
            // The new value is remembered so that the next change can switch off this layer's
            // button.
            mOldLayerNumb = int.Parse(upDown.Value.ToString());
            RefreshLayerFilter();
            mGraphics.RemoveInternLayer(81005);
            RefreshSolidModel(true);
            // With several sheets and feature 7001 available, the full layout is rebuilt as well
            // as the solid model.
            if (mWallViewProps.mMoreSheets && mMdi.mSounder.IsSoundAvailable((short)7001))
            {
                RefreshLayout(true); 
            }
            // Layer number N selects entry N-1 of mLayerIDs, so value 1 picks mLayerIDs[0]. This
            // assumes the spinner range was clamped to mLayerIDs.Count by RefreshLayerIDs.
            mActiveWallLayerID=mLayerIDs[int.Parse(upDown.Value.ToString()) - 1].mVal;
            labelLayer.Text = GetLayerName("");
            mWallViewProps.mCurrentLayerNum = upDownActLayer.Value;
            mButtonLayer1.Focus();
        }
        /// <summary>
        /// Draws a one-pixel black separator along the top of the bottom panel, at y = 1, across
        /// its full width.
        /// </summary>
        private void panelBottom_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(Pens.Black, 0, 1, panelBottom.Width, 1);
        }
        /// <summary>
        /// Shared click handler for the ten layer buttons. It mirrors the button's check state into
        /// mValidLayerIDs and its colour, Gray when on and LightGray when off. The active layer and
        /// the additional layer cannot be switched off: if either is clicked off, it is re-checked
        /// and the method returns without any redraw.
        /// </summary>
        protected void mButtonLayer_Click(object sender, System.EventArgs e)
        {
            int val = getLayerNumber(sender);
            // getLayerNumber returns -1 for any sender that is not one of the ten layer buttons.
            if (val == -1) return;
            // Buttons whose number exceeds the count of existing layers do nothing. For example,
            // with 4 layers a click on button 6 is ignored.
            if (val > mLayerIDs.Count )
            {
                return;
            }
            MButton button = (MButton)sender;
            if (button.Checked)
            {
                button.BackColor = Color.Gray;
                mValidLayerIDs.Add(val);
            }
            else
            {
                button.BackColor = Color.LightGray;
                mValidLayerIDs.Remove(val);
            }
            // Example: if the active-layer spinner shows 2 and button 2 is clicked off, it is
            // re-checked, 2 is added back to mValidLayerIDs, and the handler returns early.
            if (upDownActLayer.Value == val || upDownAddActLayer.Value == val)
            {
                if (button.Checked == false)
                {
                    button.Checked = true;
                    button.BackColor = Color.Gray;
                    mValidLayerIDs.Add(val);
                    mValidLayerIDs.Sort();
                    return;
                }
            }
            mValidLayerIDs.Sort();
            RefreshLayerFilter();
            if (mWallViewProps.mMoreSheets && mMdi.mSounder.IsSoundAvailable((short)7001))
            {
                // In the multi-sheet case, mWallNum is pinned to the current spinner value. This
                // makes actWallLayerNumber return mWallNum instead of reading the spinner.
                mWallNum = (int)Math.Round(upDownActLayer.Value);

                RefreshLayout(true); 
            }
            else
            {
                RefreshSolidModel(true);
            }
        }
        /// <summary>
        /// Walks the NC tree three levels down: section nodes of type 80001 under the root, layer
        /// nodes of type 80002 under each section, and nodes of type FilterNumber under each layer.
        /// For every leaf it appends a label "Name (LayerName, SectionName)" to Names and its ID to
        /// IDs. Collections passed in are appended to, not cleared, so two calls with different
        /// filter numbers accumulate into one list. It returns false when the MDI, the tree or the
        /// section list is missing, and true otherwise, even when nothing was found.
        /// </summary>
        private bool BuildUnderSectionList(ref StringCollection Names, ref intCollection IDs, int FilterNumber)
        {
            if (beaverMDI == null) return false;
            NCTreeStructW tree = beaverMDI.NcTree;
            if (tree == null) return false;
            if (Names == null) Names = new StringCollection();
            if (IDs == null) IDs = new intCollection();
            longCollectionW SectionIDs = tree.BOUGH_GetTreeIDs(Common.TreeCNC.INIT, 80001, 80001);
            if (SectionIDs==null) return false;
            for (int i = 0; i < SectionIDs.GetCount(); i++)
            {
                int nID = (int)SectionIDs.GetItem(i);
                // NODE_SetAsCurrent moves the tree's cursor, and NODE_GetName reads the current
                // node. Each name is therefore read right after selecting its node, before the
                // inner loops move the cursor deeper.
                if (tree.NODE_SetAsCurrent(nID))
                {
                    // Untergliederungsname holen
                    string SectionName = tree.NODE_GetName();

                    // Layer
                    longCollectionW LayerIDs = tree.BOUGH_GetTreeIDs(nID, 80002, 80002);
                    if (LayerIDs != null)
                    {
                        for (int j = 0; j < LayerIDs.GetCount(); j++)
                        {
                            int nLayerID = (int)LayerIDs.GetItem(j);
                            if (tree.NODE_SetAsCurrent(nLayerID))
                            {
                                // LayerName holen
                                string LayerName = tree.NODE_GetName();

                                // KG oder darüber 
                                longCollectionW KgIDs = tree.BOUGH_GetTreeIDs(nLayerID, FilterNumber, FilterNumber);
                                if (KgIDs != null)
                                {
                                    for (int k = 0; k < KgIDs.GetCount(); k++)
                                    {
                                        int nKgID = (int)KgIDs.GetItem(k);
                                        if (tree.NODE_SetAsCurrent(nKgID))
                                        {
                                            // Namen holen
                                            string Name = tree.NODE_GetName();
                                            // The format arguments are reversed on purpose: index
                                            // 2, the leaf name, comes first. A leaf "A" on layer
                                            // "L" in section "S" therefore yields "A (L, S)".
                                            Names.Add(string.Format("{2} ({1}, {0})", SectionName,
                                                LayerName, Name));
                                            IDs.Add(nKgID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Syncs the layer controls with the current contents of mLayerIDs. It clamps both spinners
        /// to the layer count and shows a coloured icon on buttons for existing layers and a grey
        /// icon on the rest. It also refreshes mActiveWallLayerID and the two layer labels.
        /// </summary>
        protected void RefreshLayerIDs()
        {
            if (mLayerIDs.Count < 1)
            {
                upDownActLayer.Enabled = false;
            }
            // The minimum is lowered first so that the value and maximum assignments below stay
            // within a valid range. With zero layers the minimum becomes 0.
            if (upDownActLayer.Minimum > mLayerIDs.Count) upDownActLayer.Minimum = mLayerIDs.Count;
            // Values above the layer count are pulled down before Maximum is reduced. Example:
            // with 3 layers and the spinner at 5, the value becomes 3 before the maximum changes
            // to 3.
            if (Math.Round(upDownActLayer.Value) > mLayerIDs.Count) upDownActLayer.Value = mLayerIDs.Count;
            if (Math.Round(upDownAddActLayer.Value) > mLayerIDs.Count) upDownAddActLayer.Value = mLayerIDs.Count;

            upDownActLayer.Maximum = mLayerIDs.Count;
            upDownAddActLayer.Maximum = mLayerIDs.Count;

            try
            {
                // Button i gets the embedded icon "Images.Layer{i}.ico" if layer i exists and
                // "Images.Layer{i}_Gray.ico" otherwise. Each icon is resized to a square of the
                // button's width. For 4 layers, buttons 1 to 4 are coloured and the rest are grey.
                for (int i = 1; i <= ChildWallView2D.CONST_MAXLAYERCOUNT; i++)
                {
                    MButton button = GetLayerButton(i);
                    if (button != null)
                    {
                        if (i <= mLayerIDs.Count)
                        {
                            // Any failure to load an icon is caught below and logged, and the loop
                            // stops at that button.
                            button.Image = new Bitmap((Image)(new Bitmap(typeof(MDIParent), "Images.Layer" + i.ToString() + ".ico")), new Size(button.Size.Width, button.Size.Width));
                        }
                        else
                        {
                            button.Image = new Bitmap((Image)(new Bitmap(typeof(MDIParent), "Images.Layer" + i.ToString() + "_Gray.ico")), new Size(button.Size.Width, button.Size.Width));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // The active layer ID is updated only when the spinner points at an existing layer, so
            // an out-of-range value keeps the previous mActiveWallLayerID.
            if (upDownActLayer.Value >= 1 && upDownActLayer.Value <= mLayerIDs.Count)
            {
                mActiveWallLayerID = mLayerIDs[int.Parse(upDownActLayer.Value.ToString()) - 1].mVal;
            }
            labelLayer.Text = GetLayerName("");
            lbAddLayer.Text = GetAddLayerName("");
        }
        /// <summary>
        /// Refills mValidIDs with the IDs of the tree under mWallID, reusing the existing
        /// collection when there is one. When onlySelectionTimbers is true, the method returns
        /// immediately and mValidIDs keeps its previous contents.
        /// </summary>
        protected virtual void RefreshValidIDs(bool withIncludedIDs, bool onlySelectionTimbers)
        {
            try
            {
                if (onlySelectionTimbers)
                {
                    return;
                }
                if (mValidIDs == null)
                    mValidIDs = new longCollectionW(0);
                else
                    mValidIDs.Delete();

                mValidIDs.Add(mProjectTree.BOUGH_GetTreeIDs(mWallID));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Builds a group-3 filter item holding exactly those of twelve entries, 30002 to 30013,
        /// that the view's display filter contains in group 3. It returns null when none of them is
        /// present or when an error occurs.
        /// </summary>
        private DisplayFilterItem GetApertureFilter()
        {
            try
            {
                mDisplayFilter.GetDisplayFilterItem(3);
                // This guard returns null only if all twelve lookups fail. Otherwise at least one
                // entry is added below.
                if (!mDisplayFilter.Find(3, 30003)
                 && !mDisplayFilter.Find(3, 30009)
                 && !mDisplayFilter.Find(3, 30004)
                 && !mDisplayFilter.Find(3, 30006)
                 && !mDisplayFilter.Find(3, 30013)
                 && !mDisplayFilter.Find(3, 30011)
                 && !mDisplayFilter.Find(3, 30002)
                 && !mDisplayFilter.Find(3, 30008)
                 && !mDisplayFilter.Find(3, 30005)
                 && !mDisplayFilter.Find(3, 30007)
                 && !mDisplayFilter.Find(3, 30012)
                 && !mDisplayFilter.Find(3, 30010))
                {
                    return null;
                }
                else
                {
                    DisplayFilterItem displayFilterItem = new DisplayFilterItem(3, true);
                    if (mDisplayFilter.Find(3, 30002))
                    {
                        displayFilterItem.Add(30002);
                    }
                    if (mDisplayFilter.Find(3, 30003))
                    {
                        displayFilterItem.Add(30003);
                    }
                    if (mDisplayFilter.Find(3, 30008))
                    {
                        displayFilterItem.Add(30008);
                    }
                    if (mDisplayFilter.Find(3, 30009))
                    {
                        displayFilterItem.Add(30009);
                    }
                    if (mDisplayFilter.Find(3, 30005))
                    {
                        displayFilterItem.Add(30005);
                    }
                    if (mDisplayFilter.Find(3, 30004))
                    {
                        displayFilterItem.Add(30004);
                    }
                    if (mDisplayFilter.Find(3, 30007))
                    {
                        displayFilterItem.Add(30007);
                    }
                    if (mDisplayFilter.Find(3, 30006))
                    {
                        displayFilterItem.Add(30006);
                    }
                    if (mDisplayFilter.Find(3, 30012))
                    {
                        displayFilterItem.Add(30012);
                    }
                    if (mDisplayFilter.Find(3, 30013))
                    {
                        displayFilterItem.Add(30013);
                    }
                    if (mDisplayFilter.Find(3, 30010))
                    {
                        displayFilterItem.Add(30010);
                    }
                    if (mDisplayFilter.Find(3, 30011))
                    {
                        displayFilterItem.Add(30011);
                    }
                    return displayFilterItem;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds a one-item DisplayFilter from project settings. The item, with group -1 and flag
        /// false, lists the entries that the project filter does not contain. Example: if group 3
        /// holds neither 30002 nor 30003, both go into the list, but if it holds either one,
        /// neither is added. Exceptions are logged and give null.
        /// </summary>
        public static DisplayFilter SetComponentFilter(ProjectData proj, bool fixWithWall)
        {
            try
            {
                System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                // Entry 70001 is listed when group 2 is hidden or does not contain it.
                if (!proj.mFilter.GetShow(2) || !proj.mFilter.Find(2, 70001))
                {
                    list.Add(70001);
                }
                if (!proj.mFilter.Find(3, 41000))
                {
                    list.Add(41000);
                }
                // Entry 41010 is listed only when fixWithWall is false, even if the project filter
                // lacks it.
                if (!proj.mFilter.Find(3, 41010) && !fixWithWall)
                {
                    list.Add(41010);
                }
                if (!proj.mFilter.Find(3, 30003) && !proj.mFilter.Find(3, 30002))
                {
                    list.Add(30002);
                    list.Add(30003);
                }
                // Only when none of the seven 4000x entries is present are all seven listed,
                // together with 30001. A single present entry suppresses the whole block.
                if (!proj.mFilter.Find(3, 40004) && !proj.mFilter.Find(3, 40003) && !proj.mFilter.Find(3, 40001) && !proj.mFilter.Find(3, 40006) && !proj.mFilter.Find(3, 40007) && !proj.mFilter.Find(3, 40008) && !proj.mFilter.Find(3, 40002))
                {
                    list.Add(40004);
                    list.Add(40003);
                    list.Add(40006);
                    list.Add(40007);
                    list.Add(40008);
                    list.Add(40001);
                    list.Add(40002);
                    list.Add(30001);
                }
                DisplayFilterItem displayFilterItem = new DisplayFilterItem(-1, false, list);
                DisplayFilter displayFilter = new DisplayFilter();
                displayFilter.AddFilter(displayFilterItem);
                return displayFilter;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds the right-click menu for the roof and wall buttons from parallel Names and IDs
        /// collections, so Names[i] labels IDs[i]. An item is checked when its ID is already in
        /// mIncludeIDs. The wall's own ID, mWallID, is left out. Null input gives null, and an
        /// exception gives an empty menu.
        /// </summary>
        private ContextMenu BuildContextMenu(StringCollection Names, intCollection IDs)
        {
            try
            {
                if (Names == null || IDs == null) return null;
                ContextMenu contextMenu = new ContextMenu();
                // An empty list produces a single disabled "no entry" item tagged -1. item_Click
                // ignores that tag.
                if (IDs.Count == 0)
                {
                    MenuItemEx me = new MenuItemEx();
                    me.Text = SetString.mNoEntry;
                    me.Enabled = false;
                    me.Tag = -1;
                    me.Checked = false;
                    contextMenu.MenuItems.Add(me);
                }
                else
                {
                    for (int i = 0; i < IDs.Count; i++)
                    {
                        if (IDs[i].mVal != mWallID)
                        {
                            MenuItemEx me = new MenuItemEx();
                            me.Text = Names[i];
                            me.Tag = IDs[i].mVal;
                            me.Checked = mIncludeIDs.IndexOf(me.Tag) > -1;
                            me.Click += new System.EventHandler(this.item_Click);
                            contextMenu.MenuItems.Add(me);
                        }
                    }
                }

                return contextMenu;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return new ContextMenu();
            }
        }
        /// <summary>
        /// A right-click offers the layer-level nodes of type 80002 as a checkable menu at the
        /// mouse position.
        /// </summary>
        private void mButtonRoofOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                StringCollection Names = null;
                intCollection IDs = null;
                BuildUnderSectionList(ref Names, ref IDs, 80002);

                ContextMenu contextMenu = BuildContextMenu(Names, IDs);
                contextMenu.Show(mButtonRoofOnOff, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Switches every type-80002 node on or off as a group. When checked, all their IDs are
        /// added to mIncludeIDs and display-filter group 0 is added to mLayerFilter. When
        /// unchecked, those IDs and filter group 0 are removed again.
        /// </summary>
        private void mButtonRoofOnOff_Click(object sender, System.EventArgs e)
        {
            StringCollection Names = null;
            intCollection IDs = null;
            this.BuildUnderSectionList(ref Names, ref IDs, 80002);

            if (mButtonRoofOnOff.Checked)
            {
                foreach (intObj obj in IDs)
                {
                    mIncludeIDs.Add(obj.mVal);
                }
                mLayerFilter.AddFilter(mDisplayFilter.GetDisplayFilterItem(0));
            }
            else
            {
                foreach (intObj obj in IDs)
                {
                    mIncludeIDs.Remove(obj.mVal);
                }
                mLayerFilter.Remove(0);
            }
            RefreshSolidModel(true);
        }

        /// <summary>
        /// Toggles one menu entry. A checked entry adds its ID to mIncludeIDs only if it is not
        /// already there, and an unchecked entry removes it. Then the model is rebuilt. The
        /// placeholder entry with tag -1 only flips its check mark.
        /// </summary>
        private void item_Click(object sender, System.EventArgs e)
        {
            if (sender is MenuItemEx)
            {
                MenuItemEx item = (MenuItemEx)sender;
                item.Checked = !item.Checked;
                if (item.Tag > -1)
                {
                    if (item.Checked)
                    {
                        if (mIncludeIDs.IndexOf(item.Tag) < 0)
                        {
                            mIncludeIDs.Add(item.Tag);
                        }
                    }
                    else
                    {
                        mIncludeIDs.Remove(item.Tag);
                    }
                    RefreshSolidModel(true);
                }
            }
        }
        /// <summary>
        /// The wall menu lists nodes of types 41000 and 41010 together, because the second
        /// BuildUnderSectionList call appends to the collections filled by the first.
        /// </summary>
        private void mButtonWallsOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                StringCollection Names = null;
                intCollection IDs = null;
                this.BuildUnderSectionList(ref Names, ref IDs, 41000);
                this.BuildUnderSectionList(ref Names, ref IDs, 41010);

                ContextMenu contextMenu = BuildContextMenu(Names, IDs);
                contextMenu.Show(mButtonWallsOnOff, new Point(e.X, e.Y));

            }
        }
        /// <summary>
        /// Adds or removes all wall nodes of types 41000 and 41010 in mIncludeIDs according to the
        /// button state. Passing a null sender updates mIncludeIDs without rebuilding the solid
        /// model.
        /// </summary>
        private void mButtonWallsOnOff_Click(object sender, System.EventArgs e)
        {
            try
            {
                StringCollection Names = null;
                intCollection IDs = null;
                this.BuildUnderSectionList(ref Names, ref IDs, 41000);
                this.BuildUnderSectionList(ref Names, ref IDs, 41010);

                if (mButtonWallsOnOff.Checked)
                {
                    foreach (intObj obj in IDs)
                    {
                        mIncludeIDs.Add(obj.mVal);
                    }
                }
                else
                {
                    foreach (intObj obj in IDs)
                    {
                        mIncludeIDs.Remove(obj.mVal);
                    }
                }
                if (sender != null)
                    RefreshSolidModel(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Loads the tooltips of the ten layer buttons and the roof, wall and measure buttons from
        /// the string manager by key. It returns false when the MDI is missing or a lookup throws.
        /// </summary>
        protected bool SetToolTips()
        {
            try
            {
                if (beaverMDI == null) return false;

                this.mButtonLayer1.ToolTips = beaverMDI.StrMan.FindStringByKey("layer1");
                this.mButtonLayer2.ToolTips = beaverMDI.StrMan.FindStringByKey("layer2");
                this.mButtonLayer3.ToolTips = beaverMDI.StrMan.FindStringByKey("layer3");
                this.mButtonLayer4.ToolTips = beaverMDI.StrMan.FindStringByKey("layer4");
                this.mButtonLayer5.ToolTips = beaverMDI.StrMan.FindStringByKey("layer5");
                this.mButtonLayer6.ToolTips = beaverMDI.StrMan.FindStringByKey("layer6");
                this.mButtonLayer7.ToolTips = beaverMDI.StrMan.FindStringByKey("layer7");
                this.mButtonLayer8.ToolTips = beaverMDI.StrMan.FindStringByKey("layer8");
                this.mButtonLayer9.ToolTips = beaverMDI.StrMan.FindStringByKey("layer9");
                this.mButtonLayer10.ToolTips = beaverMDI.StrMan.FindStringByKey("layer10");
                this.mButtonRoofOnOff.ToolTips = beaverMDI.StrMan.FindStringByKey("buildsec-on-off");
                this.mButtonWallsOnOff.ToolTips = beaverMDI.StrMan.FindStringByKey("Wand-AnAus");
                this.mButtonMeasure.ToolTips = beaverMDI.StrMan.FindStringByKey("Attri-Measure");
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Maps layer numbers 1 to 10 to their buttons. Any other number, including 0 and
        /// CONST_MAXLAYERCOUNT values above 10, gives null.
        /// </summary>
        protected MButton GetLayerButton(int LayerNumber)
        {
            switch (LayerNumber)
            {
                case 1:
                    return this.mButtonLayer1;
                case 2:
                    return this.mButtonLayer2;
                case 3:
                    return this.mButtonLayer3;
                case 4:
                    return this.mButtonLayer4;
                case 5:
                    return this.mButtonLayer5;
                case 6:
                    return this.mButtonLayer6;
                case 7:
                    return this.mButtonLayer7;
                case 8:
                    return this.mButtonLayer8;
                case 9:
                    return this.mButtonLayer9;
                case 10:
                    return this.mButtonLayer10;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Inverse of GetLayerButton: returns 1 to 10 for the matching button and -1 for null or
        /// any other object.
        /// </summary>
        private int getLayerNumber(object sender)
        {
            try
            {

                if (sender == null) return -1;
                if (sender == mButtonLayer1) return 1;
                if (sender == mButtonLayer2) return 2;
                if (sender == mButtonLayer3) return 3;
                if (sender == mButtonLayer4) return 4;
                if (sender == mButtonLayer5) return 5;
                if (sender == mButtonLayer6) return 6;
                if (sender == mButtonLayer7) return 7;
                if (sender == mButtonLayer8) return 8;
                if (sender == mButtonLayer9) return 9;
                if (sender == mButtonLayer10) return 10;
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
        /// <summary>
        /// Builds the group-5 layer filter item from the checked layer buttons and also stores
        /// those numbers in mWallViewProps.mEntrys. Example: with buttons 2 and 5 checked, the
        /// layer part is [2, 5]. When no button is checked, it falls back to [1], so at least one
        /// layer is always listed. An exception yields an empty group-5 item.
        /// </summary>
        protected virtual DisplayFilterItem GetLayerFilter()
        {
            try
            {
                DisplayFilterItem item = new DisplayFilterItem(5, true);
                mWallViewProps.mEntrys = new List<int>();
                if (mButtonLayer1.Checked)
                {
                    mWallViewProps.mEntrys.Add(1);
                }
                if (mButtonLayer2.Checked)
                {
                    mWallViewProps.mEntrys.Add(2);
                }
                if (mButtonLayer3.Checked)
                {
                    mWallViewProps.mEntrys.Add(3);
                }
                if (mButtonLayer4.Checked)
                {
                    mWallViewProps.mEntrys.Add(4);
                }
                if (mButtonLayer5.Checked)
                {
                    mWallViewProps.mEntrys.Add(5);
                }
                if (mButtonLayer6.Checked)
                {
                    mWallViewProps.mEntrys.Add(6);
                }
                if (mButtonLayer7.Checked)
                {
                    mWallViewProps.mEntrys.Add(7);
                }
                if (mButtonLayer8.Checked)
                {
                    mWallViewProps.mEntrys.Add(8);
                }
                if (mButtonLayer9.Checked)
                {
                    mWallViewProps.mEntrys.Add(9);
                }
                if (mButtonLayer10.Checked)
                {
                    mWallViewProps.mEntrys.Add(10);
                }
                if (mWallViewProps.mEntrys.Count < 1)
                {
                    mWallViewProps.mEntrys.Add(1);
                }
                // The layer numbers are handed to the item before the fixed timber entries are
                // appended by AddLayerTimberToFilter.
                item.mEntrys = mWallViewProps.mEntrys;

                //Timberobjekte im LayerFilter anmelden
                AddLayerTimberToFilter(item);

                DisplayFilterItem di = mDisplayFilter.GetDisplayFilterItem(5);
                // Contours are shown only when the view's own group-5 item exists and has both
                // mShow and mShowContour set.
                item.mShowContour = (di != null && di.mShow && di.mShowContour);
                return item;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return new DisplayFilterItem(5, true);
            }
        }
        /// <summary>
        /// Appends a fixed list of 21 entry codes to the filter's entries, alongside the layer
        /// numbers already there.
        /// </summary>
        private void AddLayerTimberToFilter(DisplayFilterItem filter)
        {

            filter.mEntrys.Add(10121);
            filter.mEntrys.Add(10123);
            filter.mEntrys.Add(10122);
            filter.mEntrys.Add(10133);
            filter.mEntrys.Add(10130);
            filter.mEntrys.Add(10125);
            filter.mEntrys.Add(10124);
            filter.mEntrys.Add(10131);
            filter.mEntrys.Add(40001);
            filter.mEntrys.Add(10129);
            filter.mEntrys.Add(40002);
            filter.mEntrys.Add(10002);
            filter.mEntrys.Add(10003);
            filter.mEntrys.Add(40003);
            filter.mEntrys.Add(10126);
            filter.mEntrys.Add(40006);
            filter.mEntrys.Add(10127);
            filter.mEntrys.Add(40004);
            filter.mEntrys.Add(10506);
            filter.mEntrys.Add(40008);
            filter.mEntrys.Add(40007);
        }
        /// <summary>
        /// Creates mLayerFilter on first use, then adds a freshly built layer item to it. Callers
        /// run this after changing mValidLayerIDs and before redrawing.
        /// </summary>
        protected void RefreshLayerFilter()
        {
            try
            {
                if (mLayerFilter == null) mLayerFilter = new DisplayFilter();

                mLayerFilter.AddFilter(GetLayerFilter());
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Fills Ids with the client nodes of the wall node and keeps only those whose machine
        /// number is in the accepted set. It returns how many remain. Ids is cleared first, so on a
        /// negative WallID or failure it comes back empty and the result is 0.
        /// </summary>
        protected int GetLayerIds(ref intCollection Ids, int WallID)
        {
            try
            {
                if (Ids == null) Ids = new intCollection();
                Ids.Clear();
                if (WallID < 0) return 0;
                if (beaverMDI.NcTree.NODE_SetAsCurrent(mWallID))
                {
                    int lc = beaverMDI.NcTree.NODE_ClientGetCnt();
                    for (int i = 0; i < lc; i++)
                    {
                        int id = beaverMDI.NcTree.NODE_ClientGetID(i);
                        Ids.Add(id);
                    }

                    RemoveNoLayerIDs(ref Ids, beaverMDI);

                    return Ids.Count;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }
        /// <summary>
        /// Removes in place every ID whose node has a machine number outside the twelve accepted
        /// values. Nodes that cannot be selected keep mn = 0 and are removed as well.
        /// </summary>
        private void RemoveNoLayerIDs(ref BeaverDll.Common.intCollection ints, MDIParent mMdi)
        {
            try
            {
                if (ints.Count < 1) return;

                for (int i = 0; i < ints.Count; i++)
                {
                    int id = ints[i].mVal;
                    int mn = 0;
                    if (mMdi.NcTree.NODE_SetAsCurrent(id))
                    {
                        mn = mMdi.NcTree.NODE_GetMachineNumber();
                    }
                    if (mn != 40006
                     && mn != 40004
                     && mn != 40003
                     && mn != 40001
                     && mn != 40002
                     && mn != 40008
                     && mn != 40007
                     && mn != 90005
                     && mn != 90002
                     && mn != 90003
                     && mn != 90004
                     && mn != 90001)
                    {
                        // After RemoveAt(i), the next element moves into slot i, so i is stepped
                        // back to examine it. Example: for [a, b, c] with a rejected, b is checked
                        // next at index 0.
                        ints.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Builds a plane through the maximum corner of the node's bounding box, with a normal
        /// along the node's local Z axis. Both the corner and the normal are transformed by the
        /// node's current matrix, and the point is divided by 100. It returns null for IDs of 0 or
        /// below, a missing MDI or tree, or a node or box that cannot be read, and a default
        /// EqPlane on an exception.
        /// </summary>
        public virtual EqPlane GetFrontPlane(int theID)
        {
            try
            {
                EqPlane eqPlane = null;
                if (theID <= 0)
                    return null;
                if (beaverMDI == null) { return eqPlane; }
                NCTreeStructW tree = beaverMDI.NcTree;
                if (tree == null) { return eqPlane; }
                XYZW min = new XYZW();
                XYZW max = new XYZW();
                if (tree.NODE_SetAsCurrent(theID))
                {
                    Matrix43 m = new Matrix43(tree.NODE_GetCurrentMatrix());
                    if (tree.NODE_GetBox(true, min, max))
                    {
                        VecXYZ p = new VecXYZ(max.GetX(), max.GetY(), max.GetZ());
                        VecXYZ n = new VecXYZ(0, 0, 1);
                        p = m.MultPoint(p);
                        n = m.MultNormal(n);
                        eqPlane = new EqPlane((p / 100d), n, new intObj(theID));

                    }
                }
                return eqPlane;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return new EqPlane();
            }
        }
        /// <summary>
        /// Accumulates the bounding box of every tessellated object in mValidIDs, then projects its
        /// two corners onto wallAxis. min ends up as the projected point nearer the axis origin and
        /// max as the farther one.
        /// </summary>
        protected virtual void GetBox(ref VecXYZ min, ref VecXYZ max, EqRay wallAxis)
        {
            try
            {
                // Starting at +1e16 and -1e16 lets the first object's box replace both bounds.
                // With no cached objects, these sentinels are what get projected.
                min = new VecXYZ(1e16, 1e16, 1e16);
                max = new VecXYZ(-1e16, -1e16, -1e16);

                for (int i = 0; i < mValidIDs.GetCount(); i++)
                {
                    MBaseObj tesselObj = beaverMDI.D3DModelCache.FindTesselObj(mValidIDs.GetItem(i));
                    if (tesselObj != null)
                    {
                        tesselObj.GetBox(ref min, ref max, false);
                    }
                }
                // Box projezieren
                VecXYZ firstPoint = EqRay.SounderPoint(wallAxis, min * 100d);
                VecXYZ secondPoint = EqRay.SounderPoint(wallAxis, max * 100d);

                // FirstPoint und SecondPoint tauschen
                // wenn die Werte vertauscht sind
                if (wallAxis.Org.GetDistanceTo(firstPoint) > wallAxis.Org.GetDistanceTo(secondPoint))
                {
                    VecXYZ active = firstPoint;
                    firstPoint = secondPoint;
                    secondPoint = active;
                }
                // Projection onto the axis loses height, so Z is restored from the box: the lowest
                // Z goes to the near point and the highest Z to the far point.
                firstPoint.Z = min.Z * 100d;
                secondPoint.Z = max.Z * 100d;

                // ergebnis
                min = firstPoint;
                max = secondPoint;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// The view is validated against the wall it shows.
        /// </summary>
        public override int GetValidationID()
        {
            return mWallID;
        }
        /// <summary>
        /// Opens the measure settings dialog modally and resets the measure button afterwards. Only
        /// when the dialog is not cancelled does it copy the dialog's view properties, data and
        /// names back, update the print manager's measure settings, and rebuild the layout.
        /// </summary>
        public virtual void mButtonMeasure_Click(object sender, System.EventArgs e)
        {
            using (Beaver.WallSectionDrawing2D.WallMeasureSettings measureDlg = new Beaver.WallSectionDrawing2D.WallMeasureSettings(beaverMDI, mWallViewProps, mDatas, mNames, false))
            {
                measureDlg.ShowDialog();
                mButtonMeasure.Checked = false;
                mButtonMeasure.BackColor = Color.LightGray;
                if (!measureDlg.canceled)
                {
                    mWallViewProps = measureDlg.GetViewProperties;
                    this.printManager.mManSet = mWallViewProps.mSetMeasure;
                    this.printManager.mManSetWert = mWallViewProps.mValMeasure;
                    mDatas = measureDlg.mDatas;
                    mNames = measureDlg.mNames;
                    // Layer colours are turned off whenever feature 7001 is unavailable, whatever
                    // the dialog returned.
                    if (!mMdi.mSounder.IsSoundAvailable((short)7001))
                    {
                        mWallViewProps.mUseLayerColor = false;
                    }
                    // When CNC numbers are hidden, internal layer 81005 is removed before the
                    // layout is rebuilt.
                    if (!mWallViewProps.mShowCNCNumbers)
                    {
                        mGraphics.RemoveInternLayer(81005);
                    }
                    RefreshLayout(true);
                }
            }
        }

        /// <summary>
        /// Returns the front plane of the active wall layer, or null when that layer's node or box
        /// cannot be read.
        /// </summary>
        public override EqPlane referencePlane
        {
            get
            {
                return GetFrontPlane(activeWallLayerID);
            }
        }
        public override int currentWallLayer
        {
            get
            {
                return this.actWallLayerNumber;
            }
        }
        public override int currentPlacingParentID
        {
            get
            {
                return this.activeWallLayerID;
            }
        }
        /// <summary>
        /// Returns mWallNum when it is non-zero, otherwise the rounded active-layer spinner value,
        /// or 1 when the spinner does not exist. The setter ignores values outside the spinner's
        /// range. An accepted value raises the spinner's ValueChanged handler.
        /// </summary>
        public int actWallLayerNumber
        {
            get
            {
                if (mWallNum == 0)
                {
                    if (upDownActLayer != null) return (int)Math.Round(upDownActLayer.Value);
                    else return 1;
                }
                else
                {
                    return mWallNum;
                }
            }
            set
            {
                if (value <= upDownActLayer.Maximum && value >= upDownActLayer.Minimum)
                {
                    upDownActLayer.Value = value;
                }
            }
        }
        /// <summary>
        /// Returns the rounded additional-layer spinner value, or 0 without a spinner. The setter
        /// ignores out-of-range values, just as actWallLayerNumber does.
        /// </summary>
        public int actWallAddLayerNumber
        {
            get
            {
                if (upDownAddActLayer != null) return (int)Math.Round(upDownAddActLayer.Value);
                else return 0;
            }
            set
            {
                if (value <= upDownAddActLayer.Maximum && value >= upDownAddActLayer.Minimum)
                {
                    upDownAddActLayer.Value = value;
                }
            }
        }
        /// <summary>
        /// Returns the cached mActiveWallLayerID when it is non-zero. Otherwise it looks up
        /// mLayerIDs at the spinner value minus 1, so a spinner value of 3 returns mLayerIDs[2].
        /// </summary>
        public int activeWallLayerID
        {
            get
            {
                if (mActiveWallLayerID != 0)
                {
                    return mActiveWallLayerID;
                }
                else
                {
                    return mLayerIDs[(int)(this.upDownActLayer.Value) - 1].mVal;
                }
            }
            set
            {
                this.mActiveWallLayerID = value;
            }
        }
    }
}
