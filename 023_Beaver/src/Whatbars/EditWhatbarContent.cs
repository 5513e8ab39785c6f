/*
 * Builds and runs a DotNetBar toolbar of 32 editing buttons, each tied to a menu item on the
 * MDIParent main window. The constructor fills two lists kept in the same order: tooltips taken
 * from the menu items' Text and Name, and icons loaded from resources embedded with MDIParent.
 * CheckBarVisibility hides buttons according to the codes SoundControl reports as available. A
 * click is turned into a number by beginWhatbarClick, and the matching MDIParent menu handler is
 * called. FindItemInHowbar fills a cache of copied howToolbar buttons once, by clicking each
 * button, and then searches that cache.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using BeaverDll.Sounds;
using BeaverDll.Common;
using System.Windows.Forms;

namespace Beaver.Whatbars
{
    /// <summary>
    /// Toolbar content for editing commands, built on WhatbarBase, which supplies mParent,
    /// mWhatBar, mTooltips, mImages, mButtons and beginWhatbarClick.
    /// </summary>
    class EditWhatbarContent : WhatbarBase
    {
        // Konstruktor
        internal EditWhatbarContent(MDIParent parent, DevComponents.DotNetBar.Bar bar, DevComponents.DotNetBar.SuperTooltip stip)
            : base(parent, bar, stip)
        {
            // Runs after the base constructor, so mParent is already set when the menu items are
            // read. Tooltips are filled before images, and both lists must end with 32 entries in
            // the same order as the switch in whatbar_Click.
            setTooltips();
            setImages();
        }

        // Initialisiert Tooltip Eintrge
        protected override void setTooltips()
        {
            // A single try covers every Add, so the first exception stops all later entries. The
            // list then stays shorter than 32 and the error goes to Globals.AddError.
            try
            {
                // Entry 0. Each entry copies the current Text and Name of one MDIParent menu item,
                // so renaming or relabelling that menu item changes the tooltip. The other
                // arguments are the same for all 32 entries.
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCompomentTrim.Text, "",
                    mParent.menuItemCompomentTrim.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemComponentAlongCut.Text, "",
                    mParent.menuItemComponentAlongCut.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCreatePeg.Text, "",
                    mParent.menuItemCreatePeg.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemDovetailJoint.Text, "",
                    mParent.menuItemDovetailJoint.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                // Entry 4 reads a menu item whose name starts with mnu rather than menuItem. This
                // entry, like the others, only needs the item to be a field of mParent that the
                // code can reach.
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuDoveTailJointFront.Text, "",
            mParent.mnuDoveTailJointFront.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCreateLapJoint.Text, "",
                    mParent.menuItemCreateLapJoint.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCreateLapJointCross.Text, "",
                    mParent.menuItemCreateLapJointCross.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemLapJointKerf.Text, "",
                    mParent.menuItemLapJointKerf.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemFrontSlot.Text, "",
                    mParent.menuItemFrontSlot.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemTannerPunch.Text, "",
                    mParent.menuItemTannerPunch.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemObliqueScarfJoint.Text, "",
                    mParent.menuItemObliqueScarfJoint.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemBevelShoulder.Text, "",
                    mParent.menuItemBevelShoulder.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRafterKerf.Text, "",
                    mParent.menuItemRafterKerf.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemHeartKerf.Text, "",
                    mParent.menuItemHeartKerf.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                // Entry 14. CheckBarVisibilityTeltevel uses the Name of this same menu item to
                // keep its button visible.
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemSeparateParts.Text, "",
        mParent.menuItemSeparateParts.Name, null, null, eTooltipColor.System, true, false,
        new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemEavesNotch.Text, "",
                    mParent.menuItemEavesNotch.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPlaning.Text, "",
                    mParent.menuItemPlaning.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemBoardGroove.Text, "",
                    mParent.menuItemBoardGroove.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPurlinHeadProfile.Text, "",
                    mParent.menuItemPurlinHeadProfile.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPlaceFreeMarker.Text, "",
                    mParent.menuItemPlaceFreeMarker.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCirculatingRabbet.Text, "",
                    mParent.menuItemCirculatingRabbet.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemTrimAndNotch.Text, "",
                    mParent.menuItemTrimAndNotch.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                // Entry 22. This is the only button that CheckBarVisibility hides on the 7016
                // check, which runs before the early return.
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemLogHouseJoint.Text, "",
                    mParent.menuItemLogHouseJoint.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemFreeBorings.Text, "",
                    mParent.menuItemFreeBorings.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemGroove.Text, "",
                    mParent.menuItemGroove.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemEdgeGroove.Text, "",
                    mParent.menuItemEdgeGroove.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemChamfer.Text, "",
                    mParent.menuItemChamfer.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemSchlitz.Text, "",
                    mParent.menuItemSchlitz.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemSawCut.Text, "",
                    mParent.menuItemSawCut.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemStartMark.Text, "",
                    mParent.menuItemStartMark.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPartOffset.Text, "",
                    mParent.menuItemPartOffset.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));

                // Entry 31, the last one, pairs with case 31 in whatbar_Click. FindItemInHowbar
                // also skips this item's Name when it fills its cache.
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuReviseCncUnits.Text, "",
                    mParent.mnuReviseCncUnits.Name, null, null, eTooltipColor.System, true, false,
                    new System.Drawing.Size(0, 0)));
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // Initialisiert Bildbibliothek
        protected override void setImages()
        {
            try
            {
                // Bitmap(Type, string) loads an embedded manifest resource from the assembly that
                // contains MDIParent. The name is prefixed with that type's namespace, so moving
                // MDIParent to another namespace changes every lookup. A missing resource throws,
                // which stops the loading of all later images.
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Join.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TrimOut.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Zapfen.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.SwallowTPeg.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.SwallowTPegFront.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.EckLaengs.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Kreuzblatt.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.LapJoin.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.FrontSlot.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.GerberJoin.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.ScarfJoin.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.StirnFerse.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Kerf.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.ValleyHipKerf.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.SplitTimber.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.EavesBoard.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlaneSimpl2.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.CapBoard.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.HeadProfile.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.WoodMarker.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.rabbet.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TrimAndNotch.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.v1.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Drill.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.EdgeGroove.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Rebate.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Chamfer.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PageGroove.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.SawCut.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.StartMarker.ico"));
                // This resource name contains a space, and it must match the embedded resource
                // name exactly, character for character.
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Bauteil Lage.ico"));
                // Image 31, the 32nd image, which keeps this list the same length as the tooltip
                // list.
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.ReviseCncUnits.ico"));
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Hides every item on the bar and then shows only two buttons again, leaving a reduced
        /// bar. It is called only by CheckBarVisibility when code 7500 is available. It reads no
        /// data from its parameter.
        /// </summary>
        private void CheckBarVisibilityTeltevel(SoundControl sc)
        {
            // Goes through all items by index, including any that are not among the 32 buttons
            // defined here.
            for (int i = 0; i < mWhatBar.Items.Count; i++)
            {
                // The chained assignment sets CanCustomize to false and then Visible to the same
                // value. The item is therefore both hidden and locked against user customization.
                mWhatBar.Items[i].Visible = mWhatBar.Items[i].CanCustomize = false;
            }

            string s;
            // Items are looked up by the menu item's Name. This works because the tooltip entries
            // were given that same Name as their key.
            s = mParent.menuItemCompomentTrim.Name;
            mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = true;
            s = mParent.menuItemSeparateParts.Name;
            mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = true;
        }

        // Prft, welche Buttons in der Eingabeleiste angezeigt werden drfen und macht die nicht bentigten unsichtbar.
        internal override void CheckBarVisibility(SoundControl sc)
        {
            // Apart from the 7500 branch, this method only ever sets items to hidden and never
            // sets one back to visible. Buttons that none of the conditions below hide keep
            // whatever state they already had.
            try
            {
                // When code 7500 is available, it takes priority over every other check. The
                // reduced bar is built and no other code is tested.
                if (sc.IsSoundAvailable((short)7500))
                {
                    CheckBarVisibilityTeltevel(sc);
                    return;
                }

                string s;
                // This check runs before the early return below. As a result, this button is
                // hidden whenever 7016 is missing, on every path except 7500.
                if (!sc.IsSoundAvailable((short)7016))
                {
                    s = mParent.menuItemLogHouseJoint.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }

                // When any of 7020, 7000 or 7001 is available, the method stops here, so every
                // other button keeps its state. All of the hiding below happens only when all
                // three codes are missing.
                if (sc.IsSoundAvailable((short)7020) || sc.IsSoundAvailable((short)7000)
                    || sc.IsSoundAvailable((short)7001))
                {
                    return;
                }

                s = mParent.menuItemPartOffset.Name;
                // On this path PartOffset is always hidden, without any further condition.
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                // The trim and separate buttons stay only if at least one of these eight codes is
                // available. For example, if only 7510 is present, the condition is false and both
                // buttons stay.
                if (!sc.IsSoundAvailable((short)7002) && !sc.IsSoundAvailable((short)7022) && !sc.IsSoundAvailable((short)7003)
                    && !sc.IsSoundAvailable((short)7004) && !sc.IsSoundAvailable((short)7005) && !sc.IsSoundAvailable((short)7006)
                    && !sc.IsSoundAvailable((short)7021) && !sc.IsSoundAvailable((short)7510))
                {
                    s = mParent.menuItemCompomentTrim.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemSeparateParts.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }

                // This block works the other way round from the rest of the method: having 7002 or
                // 7021 hides these six buttons. Buttons such as AlongCut and LapJoint therefore
                // survive only when both codes are missing.
                if (sc.IsSoundAvailable((short)7002) || sc.IsSoundAvailable((short)7021))
                {
                    s = mParent.menuItemComponentAlongCut.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemCreateLapJoint.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemHeartKerf.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemTannerPunch.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemObliqueScarfJoint.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemRafterKerf.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }

                // Zapfen
                if (!sc.IsSoundAvailable((short)7004) && !sc.IsSoundAvailable((short)7022))
                {
                    // When neither 7004 nor 7022 is available, peg, bevel shoulder and slot are
                    // hidden. If either code is present, this whole block is skipped, so groove,
                    // edge groove and chamfer stay even without 7013.
                    s = mParent.menuItemCreatePeg.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.menuItemBevelShoulder.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    // Groove, edge groove and chamfer are hidden only when 7004, 7022 and 7013 are
                    // all missing.
                    if (!sc.IsSoundAvailable((short)7013))
                    {
                        s = mParent.menuItemGroove.Name;
                        mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                        s = mParent.menuItemEdgeGroove.Name;
                        mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                        s = mParent.menuItemChamfer.Name;
                        mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    }
                    // This line is outside the 7013 check. The slot button is hidden whenever the
                    // outer condition holds, whether or not 7013 is available.
                    s = mParent.menuItemSchlitz.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }
                // Eckige Bltter
                if (!sc.IsSoundAvailable((short)7019))
                {
                    // The lap joint kerf button depends only on 7019.
                    s = mParent.menuItemLapJointKerf.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }
                // From here to the planing button, every hide runs with no condition on this path:
                // TrimAndNotch, FrontSlot, LapJointCross, StartMark, ReviseCncUnits,
                // CirculatingRabbet, BoardGroove, EavesNotch and Planing.
                s = mParent.menuItemTrimAndNotch.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                s = mParent.menuItemFrontSlot.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                s = mParent.menuItemCreateLapJointCross.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                s = mParent.menuItemStartMark.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;

                s = mParent.mnuReviseCncUnits.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;

                s = mParent.menuItemCirculatingRabbet.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;

                // Holzbacke
                s = mParent.menuItemBoardGroove.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;

                // Vordachschaltung
                s = mParent.menuItemEavesNotch.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;

                // Hobeln 
                s = mParent.menuItemPlaning.Name;
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;


                // Schwalbenschwanz
                if (!sc.IsSoundAvailable((short)7022))
                {
                    // Both dovetail buttons depend only on 7022.
                    s = mParent.menuItemDovetailJoint.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                    s = mParent.mnuDoveTailJointFront.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }
                // Sgeschnitt
                s = mParent.menuItemSawCut.Name;
                // The saw cut button is also hidden without any condition on this path.
                mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                // The free marker button stays if any one of 7003, 7004, 7022 or 7019 is
                // available. For example, with only 7004 present and none of 7020, 7000, 7001 or
                // 7500: LogHouseJoint, PartOffset, LapJointKerf, both dovetails and FreeBorings
                // are hidden, while FreeMarker, PurlinHeadProfile, Peg and Groove stay.
                if (!sc.IsSoundAvailable((short)7003) && !sc.IsSoundAvailable((short)7004) && !sc.IsSoundAvailable((short)7022) && !sc.IsSoundAvailable((short)7019))
                {
                    s = mParent.menuItemPlaceFreeMarker.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }
                // The purlin head profile button stays if any one of 7004, 7022, 7005 or 7006 is
                // available.
                if (!sc.IsSoundAvailable((short)7004) && !sc.IsSoundAvailable((short)7022) && !sc.IsSoundAvailable((short)7005) && !sc.IsSoundAvailable((short)7006))
                {
                    s = mParent.menuItemPurlinHeadProfile.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }
                // The free borings button stays only if 7005 or 7006 is available.
                if (!sc.IsSoundAvailable((short)7005) && !sc.IsSoundAvailable((short)7006))
                {
                    s = mParent.menuItemFreeBorings.Name;
                    mWhatBar.Items[s].Visible = mWhatBar.Items[s].CanCustomize = false;
                }

            }
            catch (Exception exception)
            {
                // An exception stops the hiding partway through. Buttons already processed keep
                // their new state, and the rest keep their old state.
                Globals.AddError(exception);
            }
        }

        // Der andere Teil ist in WhatbarBase 
        protected override void whatbar_Click(object sender, EventArgs e)
        {
            try
            {
                // beginWhatbarClick turns the sender into an index. A value outside 0 to 31
                // matches no case, so nothing happens and no error is raised.
                switch (beginWhatbarClick(sender))
                {
                    case 0:
                        // Each handler is called with null sender and null EventArgs, so these
                        // MDIParent handlers must not read either argument. An exception thrown
                        // inside a handler ends up in Globals.AddError instead of reaching the
                        // toolbar.
                        mParent.menuItemCompomentTrim_Click(null, null);
                        break;
                    // Cases 0 to 31 cover the 32 buttons. Most of them call the handler of the
                    // same menu item whose tooltip sits at that position in setTooltips.
                    case 1: // Bauteil entlang des Schnittes
                        mParent.menuItemComponentAlongCut_Click(null, null);
                        break;
                    case 2:
                        mParent.menuItemCreatePeg_Click(null, null);
                        break;
                    case 3:
                        mParent.menuItemDovetailJoint_Click(null, null);

                        break;
                    case 4:
                        mParent.menuItemDovetailJointFront_Click(null, null);

                        break;
                    case 5:
                        mParent.menuItemCreateLapJoint_Click(null, null);
                        break;
                    case 6:
                        mParent.menuItemCreateLapJointCross_Click(null, null);
                        break;
                    case 7:
                        mParent.menuItemLapJointKerf_Click(null, null);
                        break;
                    case 8:
                        mParent.menuItemLapJointFront_Click(null, null);
                        break;
                    case 9:
                        mParent.menuItemTannerPunch_Click(null, null);
                        break;
                    case 10:
                        mParent.menuItemObliqueScarfJoint_Click(null, null);
                        break;
                    case 11:
                        mParent.menuItemBevelShoulder_Click(null, null);
                        break;
                    case 12:
                        mParent.menuItemRafterKerf_Click(null, null);
                        break;
                    case 13:
                        mParent.menuItemHeartKerf_Click(null, null);
                        break;
                    case 14:
                        mParent.menuItemSeparateParts_Click(null, null);
                        break;
                    case 15: // Vordachaussparung
                        mParent.menuItemEavesNotch_Click(null, null);
                        break;
                    case 16: // Hobeln
                        mParent.menuItemPlaning_Click(null, null);
                        break;
                    case 17: // Holzbacke
                        mParent.menuItemBoardGroove_Click(null, null);
                        break;
                    case 18: // Kpfe
                        mParent.menuItemPurlinHeadProfile_Click(null, null);
                        break;
                    case 19: // Markierung
                        mParent.menuItemPlaceFreeMarker_Click(null, null);
                        break;
                    case 20:
                        mParent.menuItemCirculatingRabbet_Click(null, null);
                        break;
                    case 21:
                        mParent.menuItemTrimAndNotch_Click(null, null);
                        break;
                    case 22: // Zimmermann Blochhausecke
                        mParent.menuItemLogHouseJoint_Click(null, null);
                        break;
                    case 23: // Vertikale Bohrung
                        mParent.menuItemVertikalBoring_Click(null, null);
                        break;
                    case 24:
                        mParent.menuItemGroove_Click(null, null);
                        break;
                    case 25: // Randnut
                        mParent.menuItemEdgeGroove_Click(null, null);
                        break;
                    case 26:
                        mParent.menuItemChamfer_Click(null, null);
                        break;
                    case 27: // Schlitz
                        mParent.menuItemSchlitz_Click(null, null);
                        break;
                    case 28:
                        mParent.menuItemSawCut_Click(null, null);
                        break;
                    case 29: // Start-/ Endtischmarkierung
                        mParent.menuItemStartMark_Click(null, null);
                        break;
                    case 30:
                        mParent.menuItemPartOffset_Click(null, null);
                        break;
                    case 31:
                        // This is the last case. Its button is the one FindItemInHowbar leaves out
                        // when it clicks buttons to fill its cache.
                        mParent.menuItemReviseCncUnits_Click(null, null);
                        break;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        #region Hilfsfunktionen

        /// <summary>
        /// Finds a copy of a howToolbar button that matches but, comparing both Name and Text. On
        /// the first call, it fills the cache by running the commands of the bar's buttons. It
        /// returns null when nothing matches or when an exception is thrown.
        /// </summary>
        internal override DevComponents.DotNetBar.ButtonItem FindItemInHowbar(DevComponents.DotNetBar.ButtonItem but)
        {
            try
            {
                // The cache is filled only while mListButtonItem is null. Once set, it is never
                // rebuilt. If filling fails partway, the partial list remains and later calls
                // search only that list.
                if (mListButtonItem == null)
                {
                    mListButtonItem = new List<DevComponents.DotNetBar.ButtonItem>();

                    List<ButtonItem> cloneButtons = new List<ButtonItem>();
                    // Only enabled buttons are copied. The clicks below act on these copies, not
                    // on the buttons shown in the bar.
                    foreach (ButtonItem button in mButtons)
                    {
                        if (button.Enabled)
                        {
                            cloneButtons.Add((ButtonItem)button.Clone());
                        }
                    }

                    foreach (ButtonItem button in cloneButtons)
                    {
                        // Every button except ReviseCncUnits is run, and each one it runs adds two
                        // snapshots of howToolbar to the cache.
                        if (button.Name != mParent.mnuReviseCncUnits.Name)
                        {
                            // RaiseClick fires the copy's click. The snapshot taken next reads
                            // howToolbar in whatever state that click leaves it.
                            button.RaiseClick();
                            // First snapshot. Every item is cast to ButtonItem, so an item of any
                            // other type throws, and the throw ends cache filling through the
                            // catch.
                            for (int i = 0; i < mParent.howToolbar.Items.Count; i++)
                            {
                                mListButtonItem.Add((ButtonItem)mParent.howToolbar.Items[i].Clone());
                            }

                            // Prepares MDIParent for a new command with this button and then
                            // queues a text command. The second snapshot reads howToolbar after
                            // this change, so it can hold other buttons than the first.
                            mParent.PrepareNewCommand(null, button);
                            mParent.mCommands.Add(new Beaver.Commands.Text.CmdText(mParent));

                            for (int i = 0; i < mParent.howToolbar.Items.Count; i++)
                            {
                                // Items taken in both snapshots, or by several buttons, end up in
                                // the cache more than once. The search below returns the first
                                // match.
                                mListButtonItem.Add((ButtonItem)mParent.howToolbar.Items[i].Clone());
                            }
                        }
                    }

                }

                // The search is linear over the whole cache. A match needs Name and Text both
                // equal, so a button with the same Name but a different Text is not found.
                foreach (ButtonItem button in mListButtonItem)
                {
                    if (button.Name == but.Name && button.Text == but.Text)
                    {
                        // Returns a new copy each time, so a caller that changes the result does
                        // not change the cached item.
                        return (ButtonItem)button.Clone();
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                // Errors during filling or searching are recorded, and the caller gets null, the
                // same result as no match.
                Globals.AddError(ex);
                return null;
            }

        }
        #endregion
    }
}
