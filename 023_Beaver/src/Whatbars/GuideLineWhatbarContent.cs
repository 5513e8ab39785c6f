/*
 * Builds the guide-line whatbar: two fixed buttons, plus nine 2D drawing tools when the
 * constructor's show flag is set or the active child window is a 2D view. Tooltips and images are
 * appended in one fixed order, and addButtons pairs them by index into ButtonItems. That position
 * is also the case number whatbar_Click switches on and the value whatbar_MouseUp range-checks.
 * The constructor captures the view type into fields before filling the lists, because the list
 * contents depend on them. CheckBarVisibility later hides buttons by their menu text, according to
 * which sound codes are available.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll.Common;
using BeaverDll.Sounds;

namespace Beaver.Whatbars
{
    internal class GuideLineWhatbarContent : WhatbarBase
    {
        #region internal members
        /// <summary>
        /// Set once in the constructor from the parent's active child, and left false when there is
        /// no parent. mIs2D and mshow decide whether the 2D tool entries exist; mIsExtraDrawing
        /// disables the first two buttons.
        /// </summary>
        internal bool mIs2D, mshow, mIsExtraDrawing;
        #endregion

        #region constructor
        internal GuideLineWhatbarContent(MDIParent parent, Bar bar, SuperTooltip stip, bool show)
            : base(parent, bar, stip)
        {
            // These fields must be assigned before setTooltips and setImages run below, since both
            // read mshow and mIs2D.
            if (mParent != null)
            {
                mIs2D = (mParent.ActiveChild is ChildViewBase2D);
                mshow = show;
                // Marks three particular drawing windows; it is independent of mIs2D and only
                // affects the first two buttons in addButtons.
                mIsExtraDrawing = (mParent.ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D || mParent.ActiveChild is ChildSingleCompDrawing2D || mParent.ActiveChild is MultiView2D);
            }

            setTooltips(); setImages();
        }
        #endregion

        #region methods
        protected override void setTooltips()
        {
            try
            {
                // Entry order here must match setImages and the case numbers in whatbar_Click: 0
                // and 1 for the two entries that are always present, then 2 to 10 for the 2D
                // tools.
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemAuxiliaryLine.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemAuxDist.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                   new System.Drawing.Size(0, 0)));

                // This must be the same condition as in setImages so both lists have the same
                // length, because addButtons indexes mTooltips by the image count.
                if (mshow || mIs2D)
                {

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCLine2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                            new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemLine2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                            new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPolyline2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                            new System.Drawing.Size(0, 0)));


                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCurve2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                            new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRect2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                           new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPolygon2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                            new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCircle2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                           new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.menuItemTrimLines2D.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                           new System.Drawing.Size(0, 0)));

                    mTooltips.Add(new SuperTooltipInfo(mParent.mnuShowPenWidth.Text, "", "", null, null, eTooltipColor.Yellow, true, false,
                                            new System.Drawing.Size(0, 0)));

                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        protected override void setImages()
        {
            try
            {
                // Two images always, eleven in total when the 2D tools are included; this count
                // drives the loop in addButtons.
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.StraightGuide.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PointGuide.ico"));

                if (mshow || mIs2D)
                {
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.conLine2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.line2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.polyline2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.curve2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.rect2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.polygon2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.circle2D.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TrimLines.ico"));
                    mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.penWidth.ico"));
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        
        protected override void whatbar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Case numbers follow the entry order in setTooltips and setImages: 0 and 1 for
                // the first two entries, 2 to 10 for the 2D tools.
                switch (beginWhatbarClick(sender))
                {
                    case 0: mParent.menuItemAuxiliaryLine_Click(null, null); break;
                    case 1: mParent.menuItemAuxDist_Click(null, null); break;
                    case 2: mParent.menuItemConLine_Click(null, null); break;
                    case 3: mParent.menuItemLine_Click(null, null); break;
                    case 4: mParent.menuItemPolyline_Click(null, null); break;
                    case 5: mParent.menuItemCurve_Click(null, null); break;
                    case 6: mParent.menuItemRectangle_Click(null, null); break;
                    case 7: mParent.menuItemPolygon_Click(null, null); break;
                    case 8: mParent.menuItemCircle_Click(null, null); break;
                    case 9: mParent.menuItemTrimLines_Click(null, null); break;
                    // The clicked button's Checked flag is cleared before the pen-width handler
                    // runs, so this entry does not stay checked after the click.
                    case 10: 
                        ((ButtonItem)sender).Checked = false;
                        mParent.menuItemShowPenWidth_Click(null, null); break;

                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }
        
        protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only right-clicks are handled, and only while the parent's favOnOffMItem is
                // unchecked; disabled buttons are ignored as well.
                if (e.Button == MouseButtons.Right && !mParent.favOnOffMItem.Checked)
                {
                    ButtonItem shape = (ButtonItem)sender;

                    if (!shape.Enabled)
                        return;

                    int ci = GetCheckedIndex((ButtonItem)sender);

                    // Only indexes 2 to 8 pass; the first two entries and the last two (9 and 10)
                    // return here.
                    if (ci <= 1 || ci >= 9)
                        return;

                    // Indexes 6, 7 and 8 map to image index 1, 2 and 3, so 7 becomes 2, while
                    // indexes 2 to 5 all use image index 0. The updated button is then handed to
                    // the parent's menuItemObject2D_MouseUp.
                    if (ci > 5)
                        shape.ImageIndex = ci - 5;
                    else
                        shape.ImageIndex = 0; 

                    mParent.menuItemObject2D_MouseUp(sender, null);
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        internal override void addButtons()
        {
            try
            {
                // One button is made per image, labelled and tooltipped from the tooltip at the
                // same index. Each is wired to the click and mouse-up handlers above and also
                // recorded in mButtons.
                for (int i = 0; i < mImages.Count; i++)
                {
                    ButtonItem bl = makeButton(mTooltips[i].HeaderText, mImages[i], null);
                    mSuperTip.SetSuperTooltip(bl, mTooltips[i]);
                    mParent.setToolTipToButton(bl, "whatToolbar");
                    bl.Click += new EventHandler(whatbar_Click);
                    bl.MouseUp += new MouseEventHandler(whatbar_MouseUp);
                    mWhatBar.Items.Add(bl);

                    // Outside a 2D view, the buttons after the first two stay disabled; this only
                    // matters when mshow added them.
                    if (!mIs2D && i > 1)
                        bl.Enabled = false;

                    if (i > 1 && !mParent.mFavBarLoaded)
                        bl.Tag = true;

                    mButtons.Add(bl);
                }

                // This runs before the spacers are inserted, so items 0 and 1 are still the first
                // two buttons.
                if (mIsExtraDrawing)
                {
                    mWhatBar.Items[0].Enabled = false;
                    mWhatBar.Items[1].Enabled = false;
                }


                // Adds two disabled 16 by 16 spacer items, with the clone giving the second insert
                // its own instance. After the first insert, the buttons for entries 2 to 10 sit at
                // item positions 3 to 11, so inserting at 10 places the second spacer before entry
                // 9. That separates the last two tools from the drawing tools. In a 2D view all
                // eleven buttons exist, so both positions are in range.
                if (mIs2D)
                {
                    ButtonItem bl2 = new ButtonItem();
                    bl2.Enabled = false;
                    bl2.FixedSize = new System.Drawing.Size(16, 16);
                    mWhatBar.Items.Insert(2, bl2);
                    ButtonItem bl3 = (ButtonItem)bl2.Clone();
                    mWhatBar.Items.Insert(10, bl3);
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        /// <summary>
        /// Only hides items and never makes one visible again.
        /// </summary>
        internal override void CheckBarVisibility(SoundControl sc)
        {
            try
            {
                string t = "";
                // The 2D tools are hidden only in a 2D view that holds more than the first two
                // buttons, and only when neither code 7000 nor code 7001 is available.
                if (mIs2D && mWhatBar.Items.Count > 2)
                {
                    if (!sc.IsSoundAvailable(7000) && !sc.IsSoundAvailable(7001))
                    {
                        // Items are looked up by the same menu text that was passed to makeButton;
                        // the Contains check skips any text not present on the bar.
                        t = mParent.menuItemCLine2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            // CanCustomize is cleared along with Visible, so the item is also
                            // excluded from bar customisation.
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemLine2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemRect2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemPolygon2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemCircle2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemTrimLines2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }
                        
                        t = mParent.mnuShowPenWidth.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemPolyline2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }

                        t = mParent.menuItemCurve2D.Text;
                        if (mWhatBar.Items.Contains(t))
                        {
                            BaseItem nbi = mWhatBar.Items[t];
                            nbi.Visible = nbi.CanCustomize = false;
                        }
                    }

                }
                // This check is independent of the 2D block: the two always-present buttons are
                // hidden only when none of these eleven codes is available. Any one of them, for
                // example 7500 alone, keeps both visible.
                if (!sc.IsSoundAvailable(7000) &&
                        !sc.IsSoundAvailable(7001) &&
                        !sc.IsSoundAvailable(7020) &&
                        !sc.IsSoundAvailable(7002) &&
                        !sc.IsSoundAvailable(7003) &&
                        !sc.IsSoundAvailable(7004) &&
                        !sc.IsSoundAvailable(7005) &&
                        !sc.IsSoundAvailable(7006) &&
                        !sc.IsSoundAvailable(7022) &&
                        !sc.IsSoundAvailable(7021) &&
                        !sc.IsSoundAvailable(7500))
                {
                    t = mParent.menuItemAuxiliaryLine.Text;
                    if (mWhatBar.Items.Contains(t))
                    {
                        BaseItem nbi = mWhatBar.Items[t];
                        nbi.Visible = nbi.CanCustomize = false;
                    }

                    t = mParent.menuItemAuxDist.Text;
                    if (mWhatBar.Items.Contains(t))
                    {
                        BaseItem nbi = mWhatBar.Items[t];
                        nbi.Visible = nbi.CanCustomize = false;
                    }
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }
        #endregion
    }
}
