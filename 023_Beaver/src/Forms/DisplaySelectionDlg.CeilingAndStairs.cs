/*
 * Event handlers of the display-selection dialog turn checkbox changes into entries of the shared
 * mFilter object. mFilter holds filter ids per numeric group (0, 2, 4, 5 and 6 here), per-group
 * contour, transparency, hatch and fill-color flags, and global switches for 2D objects, measures
 * and text. CheckedChanged handlers add ids when a box becomes checked and remove them otherwise,
 * while Click handlers invert Checked, treating it as the state before the click.
 * TabItemCeiling_Click works the other way, loading the ceiling tab's boxes from mFilter.
 * Ceiling-layer boxes map to group 6 ids by TabIndex + 11, and the all/none buttons and
 * cbAll_CheckedChanged change many boxes at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using BeaverDll.Common;

namespace Beaver.Forms
{
    public partial class DisplaySelectionDlg : BeaverBaseForm
    {
        // Event-Handler

        private void button_Other_Nothing_Click(object sender, EventArgs e)
        {
            // Nothing here edits mFilter directly; any filter change comes from the CheckedChanged
            // handlers of these boxes, such as the ones below for cbPoint, chbArea and chBPlug,
            // which remove their group-2 ids on unchecking.
            checkAuxiliaryLine.Checked = false;
            checkBoxFreeBorings.Checked = false;
            checkBoxBoringAxis.Checked = false;
            chbBoringSymbol.Checked = false;
            checkBoxSecDraw.Checked = false;
            checkBoxEavespointLine.Checked = false;
            checkBoxGridTile.Checked = false;
            chBAperPlacard.Checked = false;
            dxfCheck.Checked = false;
            cbPoint.Checked = false;
            chbArea.Checked = false;
            chbGround.Checked = false;
            cbo3DMakro.Checked = false;
            cb3DText.Checked = false;
            cboFillColor.Checked = false;
            chbWallHatch.Checked = false;
            chBPlug.Checked = false;
        }

        private void checkBoxTimConSys_CheckedChanged(object sender, EventArgs e)
        {
            // Id 80699 marks the pair: if it is already present, 80604 is not added again even
            // when it is missing, while unchecking removes both ids.
            if (checkBoxTimConSys.Checked)
            {
                if (!mFilter.Find(0, 80699))
                {
                    mFilter.AddFilter(0, 80699);
                    mFilter.AddFilter(0, 80604);
                }
            }
            else
            {
                mFilter.Remove(0, 80699);
                mFilter.Remove(0, 80604);
            }
        }

        private void chBDxfLines_CheckedChanged(object sender, EventArgs e)
        {
            // Driven by dxfCheck; the Find guard keeps a second 70101 entry out of group 2 when
            // one already exists.
            if (dxfCheck.Checked)
            {
                if (!mFilter.Find(2, 70101))
                {
                    mFilter.AddFilter(2, 70101);
                }
            }
            else
            {
                mFilter.Remove(2, 70101);
            }
        }

        private void checkBoxLayerConturs_CheckedChanged(object sender, EventArgs e)
        {
            // Group 5's contour and transparency flags follow the box's new Checked value
            // directly, unlike the group-6 pair below, which passes the negated value.
            mFilter.SetShowContour(5, checkBoxLayerConturs.Checked);
        }

        private void checkBoxLayerTransparent_CheckedChanged(object sender, EventArgs e)
        {
            mFilter.SetTransparent(5, checkBoxLayerTransparent.Checked);
        }

        private void TabItemCeiling_Click(object sender, EventArgs e)
        {
            // Loads the ceiling tab from mFilter: each box is checked exactly when its id is
            // present, so opening the tab shows the current filter instead of changing it.
            chbCeilAxis.Checked = mFilter.Find(4, 80240);
            chbAperture.Checked = mFilter.Find(4, 41020);
            foreach (CheckBoxX chb in grpCeilingLayer.Controls)
            {
                // A layer box's id is its TabIndex plus 11; for example, TabIndex 3 maps to id 14
                // in group 6. Every control in grpCeilingLayer is cast to CheckBoxX by the
                // foreach, so any other control type there would throw InvalidCastException.
                chb.Checked = mFilter.Find(6, chb.TabIndex + 11);
            }
            DisplayFilterItem item = mFilter.GetDisplayFilterItem(6);
            // Without a group-6 item, the contour and transparency boxes are disabled; when the
            // item exists, only their Checked state is copied and their Enabled state is left as
            // it was.
            if (item != null)
            {
                chbCLayerContour.Checked = item.mShowContour;
                chbCLayerTransparent.Checked = item.mTransparent;
            }
            else
            {
                chbCLayerContour.Enabled = false;
                chbCLayerTransparent.Enabled = false;
            }
        }

        private void CheckBoxCLayer_Click(object sender, EventArgs e)
        {
            // Checked is read as the value before the click: a checked box is being cleared, so
            // its id is removed, and an unchecked box is being set, so its id is added.
            CheckBoxX chb = (CheckBoxX)sender;
            if (chb.Checked)
            {
                // The contour and transparency boxes are cleared and disabled only when Remove
                // returns true; on false they keep their current state.
                if (mFilter.Remove(6, chb.TabIndex + 11))
                {
                    chbCLayerContour.Checked = false;
                    chbCLayerContour.Enabled = false;
                    chbCLayerTransparent.Checked = false;
                    chbCLayerTransparent.Enabled = false;
                }
            }
            else
            {
                // Adding any one layer enables the contour and transparency boxes again, because
                // their settings apply to group 6 as a whole.
                mFilter.AddFilter(6, chb.TabIndex + 11);
                chbCLayerContour.Enabled = true;
                chbCLayerTransparent.Enabled = true;
            }
        }

        private void CheckBoxCLayerContour_Click(object sender, EventArgs e)
        {
            // Negated because Checked still holds the pre-click value: a cleared box that is
            // clicked passes true.
            mFilter.SetShowContour(6, !chbCLayerContour.Checked);
        }

        private void CheckBoxCLayerTransparent_Click(object sender, EventArgs e)
        {
            mFilter.SetTransparent(6, !chbCLayerTransparent.Checked);
        }

        private void chbAperture_Click(object sender, EventArgs e)
        {
            // Same inverted reading as CheckBoxCLayer_Click, applied to id 41020 in group 4.
            if (chbAperture.Checked)
            {
                mFilter.Remove(4, 41020);
            }
            else
            {
                mFilter.AddFilter(4, 41020);
            }
        }

        private void chbCeilAxis_Click(object sender, EventArgs e)
        {
            // Inverted like chbAperture_Click: a box that was checked before the click removes
            // 80240 from group 4.
            if (chbCeilAxis.Checked)
            {
                mFilter.Remove(4, 80240);
            }
            else
            {
                mFilter.AddFilter(4, 80240);
            }
        }

        private void ButtonAllCLayer_Click(object sender, EventArgs e)
        {
            // Checks every box and adds its TabIndex + 11 id here directly, rather than going
            // through CheckBoxCLayer_Click.
            foreach (CheckBoxX chb in grpCeilingLayer.Controls)
            {
                chb.Checked = true;
                mFilter.AddFilter(6, chb.TabIndex + 11);
            }

            // Only Enabled is set; the Checked values of the two boxes and the group-6 contour and
            // transparency settings stay unchanged.
            chbCLayerContour.Enabled = true;
            chbCLayerTransparent.Enabled = true;
        }

        private void ButtonNoneCLayer_Click(object sender, EventArgs e)
        {
            // Whatever the number of filter entries, every ceiling-layer checkbox is cleared and
            // its group-6 entry is removed.
            foreach (CheckBoxX chb in grpCeilingLayer.Controls)
            {
                chb.Checked = false;
                mFilter.Remove(6, chb.TabIndex + 11);
            }

            // Clearing and disabling these boxes changes only the UI; no SetShowContour or
            // SetTransparent call resets the group-6 flags in mFilter.
            chbCLayerContour.Checked = false;
            chbCLayerContour.Enabled = false;
            chbCLayerTransparent.Checked = false;
            chbCLayerTransparent.Enabled = false;

            // After the TabIndex-derived ids, a fixed list is removed from group 6 and then the
            // same list from group 4. It matches the ids that the group-5 layer handlers below
            // manage, apart from 10506, and Remove's return value is ignored throughout.
            mFilter.Remove(6, 10121);
            mFilter.Remove(6, 10123);
            mFilter.Remove(6, 10122);
            mFilter.Remove(6, 10040);

            mFilter.Remove(6, 10130);
            mFilter.Remove(6, 10125);
            mFilter.Remove(6, 10124);
            mFilter.Remove(6, 10131);
            mFilter.Remove(6, 40001);
            mFilter.Remove(6, 10133);
            mFilter.Remove(6, 10129);
            mFilter.Remove(6, 40002);
            mFilter.Remove(6, 10002);
            mFilter.Remove(6, 10003);
            mFilter.Remove(6, 40003);
            mFilter.Remove(6, 10126);
            mFilter.Remove(6, 40006);
            mFilter.Remove(6, 10127);
            mFilter.Remove(6, 40004);
            mFilter.Remove(6, 40008);
            mFilter.Remove(6, 40007);

            // Group 4 also holds the ceiling axis (80240) and aperture (41020) ids, which are not
            // in this list, so those two settings survive the none button.
            mFilter.Remove(4, 10121);
            mFilter.Remove(4, 10133);
            mFilter.Remove(4, 10123);
            mFilter.Remove(4, 10122);
            mFilter.Remove(4, 10040);

            mFilter.Remove(4, 10130);
            mFilter.Remove(4, 10125);
            mFilter.Remove(4, 10124);
            mFilter.Remove(4, 10131);
            mFilter.Remove(4, 40001);
            mFilter.Remove(4, 10129);
            mFilter.Remove(4, 40002);
            mFilter.Remove(4, 10002);
            mFilter.Remove(4, 10003);
            mFilter.Remove(4, 40003);
            mFilter.Remove(4, 10126);
            mFilter.Remove(4, 40006);
            mFilter.Remove(4, 10127);
            mFilter.Remove(4, 40004);
            mFilter.Remove(4, 40008);
            mFilter.Remove(4, 40007);
        }

        private void cbPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPoint.Checked)
            {
                // The Find guard prevents a duplicate 70022 entry; chbArea, chbGround and most
                // handlers further down call AddFilter without such a check.
                if (!mFilter.Find(2, 70022))
                {
                    mFilter.AddFilter(2, 70022);
                }
            }
            else
            {
                mFilter.Remove(2, 70022);
            }
        }

        private void cb3DText_CheckedChanged(object sender, EventArgs e)
        {
            if (cb3DText.Checked)
            {
                // Same guarded add, for id 70102 in group 2.
                if (!mFilter.Find(2, 70102))
                {
                    mFilter.AddFilter(2, 70102);
                }
            }
            else
            {
                mFilter.Remove(2, 70102);
            }
        }

        private void chbArea_CheckedChanged(object sender, EventArgs e)
        {
            if (chbArea.Checked)
            {
                // One box controls two ids, 83010 and 83014, which this handler adds and removes
                // together.
                mFilter.AddFilter(2, 83010);
                mFilter.AddFilter(2, 83014);
            }
            else
            {
                mFilter.Remove(2, 83010);
                mFilter.Remove(2, 83014);
            }
        }

        private void chbGround_CheckedChanged(object sender, EventArgs e)
        {
            if (chbGround.Checked)
            {
                mFilter.AddFilter(2, 83011);
            }
            else
            {
                mFilter.Remove(2, 83011);
            }
        }

        private void cbo3DMakro_CheckedChanged(object sender, EventArgs e)
        {
            if (cbo3DMakro.Checked)
            {
                mFilter.AddFilter(2, 11002);
            }
            else
            {
                mFilter.Remove(2, 11002);
            }
        }

        private void chbObjs2D_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and the next two set plain fields on mFilter instead of adding or
            // removing group ids.
            mFilter.mShowObjs2D = chbObjs2D.Checked;
        }

        private void chbMeasure_CheckedChanged(object sender, EventArgs e)
        {
            mFilter.mShowMeasure = chbMeasure.Checked;
        }

        private void chbText_CheckedChanged(object sender, EventArgs e)
        {
            mFilter.mShowText = chbText.Checked;
        }

        private void chbWallHatch_CheckedChanged(object sender, EventArgs e)
        {
            // Requires mFilter to already have an item for group 2; GetDisplayFilterItem can
            // return null, as TabItemCeiling_Click allows for group 6, and a null here would throw
            // NullReferenceException.
            mFilter.GetDisplayFilterItem(2).mShowHatch = chbWallHatch.Checked;
        }

        private void chBPlug_CheckedChanged(object sender, EventArgs e)
        {
            if (chBPlug.Checked)
            {
                // Three ids, 12000 to 12002, are switched together by one box.
                mFilter.AddFilter(2, 12000);
                mFilter.AddFilter(2, 12001);
                mFilter.AddFilter(2, 12002);
            }
            else
            {
                mFilter.Remove(2, 12000);
                mFilter.Remove(2, 12001);
                mFilter.Remove(2, 12002);
            }
        }

        private void checkBoxStair_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStair.Checked)
            {
                // The stair box switches three group-0 ids; checkBoxStairStep,
                // checkBoxStairSetStep, checkBoxStairRime and checkBoxStairStud each have their
                // own box and single id below (10512, 10513, 10211, 10210).
                mFilter.AddFilter(0, 10514);
                mFilter.AddFilter(0, 10511);
                mFilter.AddFilter(0, 10515);
            }
            else
            {
                mFilter.Remove(0, 10511);
                mFilter.Remove(0, 10515);
                mFilter.Remove(0, 10514);
            }
        }

        private void checkBoxStairStep_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStairStep.Checked)
            {
                mFilter.AddFilter(0, 10512);
            }
            else
            {
                mFilter.Remove(0, 10512);
            }
        }

        private void checkBoxStairSetStep_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStairSetStep.Checked)
            {
                mFilter.AddFilter(0, 10513);
            }
            else
            {
                mFilter.Remove(0, 10513);
            }
        }

        private void checkBoxStairRime_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStairRime.Checked)
            {
                mFilter.AddFilter(0, 10211);
            }
            else
            {
                mFilter.Remove(0, 10211);
            }
        }

        private void checkBoxStairStud_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStairStud.Checked)
            {
                mFilter.AddFilter(0, 10210);
            }
            else
            {
                mFilter.Remove(0, 10210);
            }
        }

        private void cbAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX chb = sender as CheckBoxX;
            // Dispatches on the sender's Name; a name not listed matches no case and nothing
            // changes.
            switch (chb.Name)
            {
                case "cbAll_RoofComponents":
                    {
                        foreach (Control cbx in gbRoofComponents.Controls)
                        {
                            // Disabled boxes and non-CheckBoxX controls are skipped, and a box is
                            // assigned only when its state differs. This method changes no filter
                            // entry itself, so any filter change comes from the handlers of the
                            // boxes it flips.
                            if (cbx.Enabled && cbx is CheckBoxX)
                            {
                                if ((cbx as CheckBoxX).Checked != chb.Checked)
                                    (cbx as CheckBoxX).Checked = chb.Checked;
                            }
                        }
                        break;
                    }
                case "cbAll_RoofSkin":
                    {
                        foreach (Control cbx in gbRoofSkin.Controls)
                        {
                            if (cbx.Enabled && cbx is CheckBoxX)
                            {
                                if ((cbx as CheckBoxX).Checked != chb.Checked)
                                    (cbx as CheckBoxX).Checked = chb.Checked;
                            }
                        }
                        break;
                    }
                case "cbAll_HRBComponents":
                    {
                        foreach (Control cbx in gbHRBComponents.Controls)
                        {
                            if (cbx.Enabled && cbx is CheckBoxX)
                            {
                                if ((cbx as CheckBoxX).Checked != chb.Checked)
                                    (cbx as CheckBoxX).Checked = chb.Checked;
                            }
                        }
                        break;
                    }
                case "cbAll_Other":
                    {
                        foreach (Control cbx in gbOther.Controls)
                        {
                            if (cbx.Enabled && cbx is CheckBoxX)
                            {
                                if ((cbx as CheckBoxX).Checked != chb.Checked)
                                    (cbx as CheckBoxX).Checked = chb.Checked;
                            }
                        }
                        break;
                    }
                case "cbAll_Steel":
                    {
                        foreach (Control cbx in gbSteel.Controls)
                        {
                            if (cbx.Enabled && cbx is CheckBoxX)
                            {
                                if ((cbx as CheckBoxX).Checked != chb.Checked)
                                    (cbx as CheckBoxX).Checked = chb.Checked;
                            }
                        }
                        break;
                    }
                case "cbAll_Stairs":
                    {
                        // Each group box is handled by the same loop; a new group needs its own
                        // case keyed on the cbAll_ checkbox name.
                        foreach (Control cbx in gbStair.Controls)
                        {
                            if (cbx.Enabled && cbx is CheckBoxX)
                            {
                                if ((cbx as CheckBoxX).Checked != chb.Checked)
                                    (cbx as CheckBoxX).Checked = chb.Checked;
                            }
                        }
                        break;
                    }
            }
        }

        private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            // The structure tab gets a width of 617 and every other tab a width of 434, both at
            // height 530.
            if (tabPageStructure.IsSelected)
                this.Size = new Size(617, 530);
            else
                this.Size = new Size(434, 530);
        }

        private void cbPlate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPlate.Checked)
            {
                // This and the following single-box structure handlers add their group-0 id on
                // check and remove it on uncheck.
                mFilter.AddFilter(0, 10503);
            }
            else
            {
                mFilter.Remove(0, 10503);
            }
        }

        private void cbFreeCladding_CheckedChanged(object sender, EventArgs e)
        {
            if (cbFreeCladding.Checked)
            {
                mFilter.AddFilter(0, 10209);
            } else
            {
                mFilter.Remove(0, 10209);
            }
        }

        private void cboFillColor_CheckedChanged(object sender, EventArgs e)
        {
            // Same group-2 precondition as chbWallHatch_CheckedChanged; the flag is written on the
            // item itself rather than through a setter like SetTransparent.
            mFilter.GetDisplayFilterItem(2).mShowFillColor = cboFillColor.Checked;
        }

        private void chbJoistGirder_CheckedChanged(object sender, EventArgs e)
        {
            if (chbJoistGirder.Checked)
            {
                mFilter.AddFilter(0, 10212);
            } else
            {
                mFilter.Remove(0, 10212);
            }
        }

        private void cbWoodPlate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWoodPlate.Checked)
            {
                mFilter.AddFilter(0, 10506);
            } else
            {
                mFilter.Remove(0, 40008);
                mFilter.Remove(0, 10506);
            }
        }

        private void chbLayerBoard_Click(object sender, EventArgs e)
        {
            // Group-5 layer boxes use Click handlers with the inverted reading: a box that was
            // checked before the click removes its ids, and an unchecked one adds them.
            if (chbLayerBoard.Checked)
            {
                mFilter.Remove(5, 10129);
                mFilter.Remove(5, 40002);
            }
            else
            {
                mFilter.AddFilter(5, 10129);
                mFilter.AddFilter(5, 40002);
            }
        }

        private void chbLayerStud_Click(object sender, EventArgs e)
        {
            if (chbLayerStud.Checked)
            {
                mFilter.Remove(5, 10121);
                mFilter.Remove(5, 10133);
                mFilter.Remove(5, 10123);
                mFilter.Remove(5, 10122);
                mFilter.Remove(5, 10040);
                mFilter.Remove(5, 10130);
                mFilter.Remove(5, 10125);
                mFilter.Remove(5, 10124);
                mFilter.Remove(5, 10131);
                mFilter.Remove(5, 40001);
            }
            else
            {
                mFilter.AddFilter(5, 10121);
                mFilter.AddFilter(5, 10133);
                mFilter.AddFilter(5, 10123);
                mFilter.AddFilter(5, 10122);
                mFilter.AddFilter(5, 10130);
                mFilter.AddFilter(5, 10125);
                mFilter.AddFilter(5, 10124);
                mFilter.AddFilter(5, 10131);
                mFilter.AddFilter(5, 40001);
            }
        }

        private void chbLayerLogcabin_Click(object sender, EventArgs e)
        {
            if (chbLayerLogcabin.Checked)
            {
                mFilter.Remove(5, 10002);
                mFilter.Remove(5, 10003);
                mFilter.Remove(5, 40003);
            }
            else
            {
                // Three ids are switched together here: 10002, 10003 and 40003.
                mFilter.AddFilter(5, 10002);
                mFilter.AddFilter(5, 10003);
                mFilter.AddFilter(5, 40003);
            }
        }

        private void chbLayerBatten_Click(object sender, EventArgs e)
        {
            if (chbLayerBatten.Checked)
            {
                mFilter.Remove(5, 10126);
                mFilter.Remove(5, 40006);
            }
            else
            {
                mFilter.AddFilter(5, 10126);
                mFilter.AddFilter(5, 40006);
            }
        }

        private void chbLayerPlank_Click(object sender, EventArgs e)
        {
            if (chbLayerPlank.Checked)
            {
                mFilter.Remove(5, 10127);
                mFilter.Remove(5, 40004);
            }
            else
            {
                mFilter.AddFilter(5, 10127);
                mFilter.AddFilter(5, 40004);
            }
        }

        private void chbLayerMassivWood_Click(object sender, EventArgs e)
        {
            // chbLayerMassivWood shares id 10506 with cbWoodPlate_CheckedChanged, but in group 5
            // instead of group 0.
            if (chbLayerMassivWood.Checked)
            {
                mFilter.Remove(5, 40008);
                mFilter.Remove(5, 10506);
            }
            else
            {
                mFilter.AddFilter(5, 40008);
                mFilter.AddFilter(5, 10506);
            }
        }

        private void chbLayerMassivUni_Click(object sender, EventArgs e)
        {
            if (chbLayerMassivUni.Checked)
            {
                mFilter.Remove(5, 40007);
            }
            else
            {
                mFilter.AddFilter(5, 40007);
            }
        }

        private void cbStahlblech_CheckedChanged(object sender, EventArgs e)
        {
            if (cbStahlblech.Checked)
            {
                // Like the other structure boxes, the last three each map one box to one group-0
                // id: 10202, 10206 and 10219.
                mFilter.AddFilter(0, 10202);
            }
            else
            {
                mFilter.Remove(0, 10202);
            }
        }

        private void cbWindrispe_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWindrispe.Checked)
            {
                mFilter.AddFilter(0, 10206);
            }
            else
            {
                mFilter.Remove(0, 10206);
            }
        }

        private void cbProfilSheet_CheckedChanged(object sender, EventArgs e)
        {
            if (cbProfilSheet.Checked)
            {
                mFilter.AddFilter(0, 10219);
            }
            else
            {
                mFilter.Remove(0, 10219);
            }
        }
    }
}
