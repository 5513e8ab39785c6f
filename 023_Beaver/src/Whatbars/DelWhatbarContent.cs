/*
 * Supplies the delete toolbar: twenty entries whose tooltip, icon and click action line up by
 * position across setTooltips, setImages and whatbar_Click. The constructor fills the tooltip and
 * image lists. CheckBarVisibility is called separately with a SoundControl. It hides or disables
 * entries of mParent.whatToolbar, found by their localized text, when the feature numbers they
 * depend on are not reported as available. A click is turned, through the index from
 * beginWhatbarClick, into a call of the matching MDIParent delete handler. Each override catches
 * its own exceptions and hands them to Globals.AddError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using BeaverDll.Common;
using BeaverDll.Sounds;

namespace Beaver.Whatbars
{
    /// <summary>
    /// Enthält die Whatbarelemente für das Löschen
    /// </summary>
    internal class DelWhatbarContent : WhatbarBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DelWhatbarContent(MDIParent parent, DevComponents.DotNetBar.Bar bar, DevComponents.DotNetBar.SuperTooltip stip)
            : base(parent, bar, stip)
        {
            // Tooltips are built before images. Both methods only call Add, so running them a
            // second time would append a second set of entries.
            this.setTooltips();
            this.setImages();
        }


        /// <summary>
        /// Setzt die Tooltips
        /// </summary>
        protected override void setTooltips()
        {
            // The position in this list is the entry index. Position n belongs with the nth bitmap
            // in setImages and with case n of whatbar_Click. For example, position 7 is the
            // Del-RoofAperture tooltip, the DelHole icon and menuItemDelRoofAperture_Click.
            try
            {
                // Each tooltip uses the same localized string as header and body, with an empty
                // footer. CheckBarVisibility looks up the toolbar item with the same string, so a
                // key changed here must also be changed there.
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-BauT"), string.Empty, mStrMan.FindStringByKey("Del-BauT"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Rafters"), string.Empty, mStrMan.FindStringByKey("Del-Rafters"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Collars"), string.Empty, mStrMan.FindStringByKey("Del-Collars"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                // Some entries take their text from MDIParent buttons instead of the string table.
                // CheckBarVisibility finds these items by the same button Text.
                mTooltips.Add(new SuperTooltipInfo(mParent.btnDelDoubles.Text, string.Empty, mParent.btnDelDoubles.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Gaube"), string.Empty, mStrMan.FindStringByKey("Del-Gaube"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Chimney"), string.Empty, mStrMan.FindStringByKey("Del-Chimney"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-RoofLight"), string.Empty, mStrMan.FindStringByKey("Del-RoofLight"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-RoofAperture"), string.Empty, mStrMan.FindStringByKey("Del-RoofAperture"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-DachFl"), string.Empty, mStrMan.FindStringByKey("Del-DachFl"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.btnDelCorniceBox.Text, string.Empty, mParent.btnDelCorniceBox.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.btnDelCNCText.Text, string.Empty, mParent.btnDelCNCText.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Aux-Lines"), string.Empty, mStrMan.FindStringByKey("Del-Aux-Lines"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("2DElemDel"), string.Empty, mStrMan.FindStringByKey("2DElemDel"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Tim-Con-Sys"), string.Empty, mStrMan.FindStringByKey("Del-Tim-Con-Sys"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Del-Walls"), string.Empty, mStrMan.FindStringByKey("Del-Walls"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.btnDelProp.Text, string.Empty, mParent.btnDelProp.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.btnDelFormwork.Text, string.Empty, mParent.btnDelFormwork.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.btnDelConsecutiveDivision.Text, string.Empty, mParent.btnDelConsecutiveDivision.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("PosMarkDel"), string.Empty, mStrMan.FindStringByKey("PosMarkDel"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                // The last entry uses the menu item's Text as header and its Name as body.
                // CheckBarVisibility finds it by the Text.
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemDeleteInRegion.Text, string.Empty, mParent.menuItemDeleteInRegion.Name, null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
            }
            catch (Exception err)
            {
                // An exception stops the list at the failing entry. The entries after it are never
                // added, so the tooltip list can end up shorter than the image list.
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Setzt die Images
        /// </summary>
        protected override void setImages()
        {
            // Bitmap(Type, string) loads a manifest resource from the assembly of MDIParent, with
            // the name resolved relative to that type's namespace. The order must match
            // setTooltips position for position.
            try
            {
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.Delete.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteRafter.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteCollars.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelRafterDoubler.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteChimney.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteRoofLight.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.DelHole.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteRoofAss.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelCornice.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Text.DelCNCText.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelAux.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.allPolygonDel.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteTimConSys.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelWalls.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelPurlinConstruction.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelCladding.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelRunningPartition.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelPosMark.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Delete.DelRegionSelect.ico"));
            }
            catch (Exception err)
            {
                // If loading one resource throws, the bitmaps after it are skipped, leaving fewer
                // images than tooltips.
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Aktiviert/deaktiviert die Elemente in Abhängigkeit der 
        /// fehlenden Programmteile
        /// </summary>
        internal override void CheckBarVisibility(SoundControl sc)
        {
            // Every step here only sets Enabled, Visible or CanCustomize to false, and nothing in
            // this method makes an item visible or enabled again. Any exception ends the method,
            // so the checks after the failing one do not run.
            try
            {
                string tool = "";

                // A null ActiveChild also fails the is-test. The 2D element entry is only disabled
                // here, not hidden, so it stays on the bar but cannot be used.
                if (!(mParent.ActiveChild is ChildView2D))
                {
                    tool = mStrMan.FindStringByKey("2DElemDel");
                    // The chained assignment sets CanCustomize to false and then sets Enabled to
                    // the same value.
                    mParent.whatToolbar.Items[tool].Enabled = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // If 7020 or 7000 is available, the method stops after this block. All later
                // checks therefore run only when both are unavailable, which makes every later
                // !IsSoundAvailable(7000) term always true.
                if (sc.IsSoundAvailable(7020) ||
                    sc.IsSoundAvailable(7000))
                {
                    // Since this block is entered only with 7020 or 7000 present, the test holds
                    // only for 7020 without 7000 and 7005. Example: 7020 available, 7000 and 7005
                    // not: only the cornice entry is hidden and every other entry keeps its state.
                    if (!sc.IsSoundAvailable(7000) &&
                        !sc.IsSoundAvailable(7005))
                    {
                        tool = mParent.btnDelCorniceBox.Text;
                        mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    }
                    return;
                }

                // From here on neither 7020 nor 7000 is available. Example with only 7001
                // available: the timber system, collars, rafters, walls, roof area, auxiliary-line
                // group, 2D group and property entries stay. Doubles, chimney, aperture, roof
                // light, dormer and cornice are hidden.
                if (!sc.IsSoundAvailable(7001))
                {
                    tool = mStrMan.FindStringByKey("Del-Tim-Con-Sys");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                if (!sc.IsSoundAvailable(7001) &&
                    !sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005) &&
                    !sc.IsSoundAvailable(7022))
                {
                    tool = mStrMan.FindStringByKey("Del-Collars");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("Del-Rafters");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // With 7000 already known to be absent, this reduces to 7004 being unavailable.
                if (!sc.IsSoundAvailable(7000) &&
                    !sc.IsSoundAvailable(7004))
                {
                    tool = mParent.btnDelDoubles.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // Uses the same six features as the collars and rafters test, plus 7006.
                if (!sc.IsSoundAvailable(7001) &&
                    !sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005) &&
                    !sc.IsSoundAvailable(7006) &&
                    !sc.IsSoundAvailable(7022))
                {
                    tool = mStrMan.FindStringByKey("Del-Walls");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // This five-feature test is identical to the roof-light test below; the two are
                // kept as separate blocks.
                if (!sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7000) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005))
                {
                    tool = mStrMan.FindStringByKey("Del-Chimney");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("Del-RoofAperture");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                if (!sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7000) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005))
                {
                    tool = mStrMan.FindStringByKey("Del-RoofLight");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // This test leaves out 7000, which changes nothing here because 7000 is already
                // known to be absent.
                if (!sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005))
                {
                    tool = mStrMan.FindStringByKey("Del-Gaube");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // Includes 7001 and leaves out 7006 and 7022, unlike the walls test.
                if (!sc.IsSoundAvailable(7001) &&
                    !sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005))
                {
                    tool = mStrMan.FindStringByKey("Del-DachFl");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // Uses the same seven features as the walls test and hides four entries at once.
                // The region-delete item is found by its menu Text.
                if (!sc.IsSoundAvailable(7001) &&
                    !sc.IsSoundAvailable(7002) &&
                    !sc.IsSoundAvailable(7003) &&
                    !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005) &&
                    !sc.IsSoundAvailable(7006) &&
                    !sc.IsSoundAvailable(7022))
                {
                    tool = mStrMan.FindStringByKey("Del-Aux-Lines");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("PosMarkDel");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("Del-BauT");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mParent.menuItemDeleteInRegion.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // This reduces to 7001 being unavailable. The 2D element entry may already be
                // disabled by the view test above; this block also hides it.
                if (!sc.IsSoundAvailable(7001) &&
                    !sc.IsSoundAvailable(7000))
                {
                    tool = mStrMan.FindStringByKey("2DElemDel");
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mParent.btnDelCNCText.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mParent.btnDelFormwork.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                    tool = mParent.btnDelConsecutiveDivision.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // Same test as the inner cornice check, but reached only when 7000 and 7020 are
                // both absent, so it reduces to 7005 being unavailable.
                if (!sc.IsSoundAvailable(7000) &&
                    !sc.IsSoundAvailable(7005))
                {
                    tool = mParent.btnDelCorniceBox.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }

                // Reversed compared with the other checks: the property entry is hidden when 7002
                // or 7006 is available, and left as it is when both are missing.
                if (sc.IsSoundAvailable(7002) || 
                    sc.IsSoundAvailable(7006))
                {
                    tool = mParent.btnDelProp.Text;
                    mParent.whatToolbar.Items[tool].Visible = mParent.whatToolbar.Items[tool].CanCustomize = false;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// wird bei Klick auf das Whatbarelement ausgeführt
        /// </summary>
        protected override void whatbar_Click(object sender, EventArgs e)
        {
            try
            {
                // The index comes from beginWhatbarClick. Values outside 0 to 19 match no case and
                // do nothing. Each handler receives null for both sender and EventArgs.
                int item = this.beginWhatbarClick(sender);
                switch (item)
                {
                    // Case numbers equal positions in setTooltips and setImages, so inserting an
                    // entry means renumbering every later case.
                    case 0:
                        mParent.menuItemDelSingle_Click(null, null);
                        break;
                    case 1:
                        mParent.menuItemDelRafter_Click(null, null);
                        break;
                    case 2:
                        mParent.menuItemDelZangen_Click(null, null);
                        break;
                    case 3:
                        mParent.menuItemDelRafterDoubler_Click(null, null);
                        break;
                    case 4:
                        mParent.menuItemDelDormer_Click(null, null);
                        break;
                    case 5:
                        mParent.buttonItemDelChimney_Click(null, null);
                        break;
                    case 6:
                        mParent.menuItemDelRoofLight_Click(null, null);
                        break;
                    case 7:
                        mParent.menuItemDelRoofAperture_Click(null, null);
                        break;
                    case 8:
                        mParent.menuItemDelRoof_Click(null, null);
                        break;
                    case 9:
                        mParent.menuItemDelCornice_Click(null, null);
                        break;
                    case 10:
                        mParent.btnDelCNCText_Click(null, null);
                        break;
                    case 11:
                        mParent.menuItemDelHelpline_Click(null, null);
                        break;
                    case 12:
                        mParent.menuItemDel2DElem_Click(null, null);
                        break;
                    case 13:
                        mParent.menuItemDelTimConSys_Click(null, null);
                        break;
                    case 14:
                        mParent.menuItemDelWall_Click(null, null);
                        break;
                    case 15:
                        mParent.menuItemDelPurlinConstruction_Click(null, null);
                        break;
                    case 16:
                        mParent.menuItemDelCladding_Click(null, null);
                        break;
                    case 17:
                        mParent.menuItemDelRunningPartition_Click(null, null);
                        break;
                    case 18:
                        mParent.menuItemDelPosMark_Click(null, null);
                        break;
                    case 19:
                        mParent.menuItemDeleteInRegion_Click(null, null);
                        break;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }
    }
}
