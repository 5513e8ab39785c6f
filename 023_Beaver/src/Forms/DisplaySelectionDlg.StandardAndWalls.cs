/*
 * Loads a serialized DisplayFilter from the standard XML file into mFilter and copies its state
 * into the dialog's checkboxes. Each checkbox's Tag records the id, or list of ids, it stands for,
 * and each checkbox is read with Find(group, id) for one of groups 0, 1, 2, 3 or 5. The
 * CheckedChanged handlers here add or remove ids in mFilter as boxes change, and the bulk buttons
 * set many boxes at once so that their handlers run. mFilter and the bIsLoad flag are shared
 * across these methods. On FormClosed the whole mFilter is serialized back to the same file, so
 * edits made in the dialog persist to the next FromStandard call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using System.Windows.Forms;

using WW.Cad.Model;

using BeaverDll.Common;
using static BeaverDll.Common.DisplayFilters;

using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
    public partial class DisplaySelectionDlg : BeaverBaseForm
    {
        /// <summary>
        /// If the file is missing, mFilter keeps whatever it already held, and a new DisplayFilter
        /// is made only when it is still null. The outer catch logs any failure while filling the
        /// boxes and replaces mFilter with an empty filter, but boxes assigned before the failure
        /// keep their values.
        /// </summary>
        protected override void FromStandard()
        {
            try
            {
                // Declared outside the inner try so the finally block can close the stream even
                // when Deserialize throws.
                FileStream fs2 = null;
                try
                {
                    if (File.Exists(Globals.mStandardPath + "XmlFiles\\DisplayFilter.xml"))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(DisplayFilter));
                        fs2 = new FileStream(Globals.mStandardPath + "XmlFiles\\DisplayFilter.xml", FileMode.Open);
                        // A file whose root element doesn't match DisplayFilter makes Deserialize
                        // throw, and the inner catch logs that error.
                        mFilter = (DisplayFilter)xmlSerializer.Deserialize(fs2);
                    }
                }
                catch (Exception e)
                {
                    // Read errors are logged and not rethrown, so the dialog still fills its boxes
                    // from a fallback filter.
                    Globals.AddError(e);
                }
                finally
                {
                    fs2?.Close();
                }
                if (mFilter == null)
                {
                    mFilter = new DisplayFilter();
                }
                checkBoxRoofSurfaceTrans.Checked = mFilter.GetTransparent(1);
                // This value is overwritten below from the group 5 item's mTransparent whenever
                // that item exists.
                checkBoxLayerTransparent.Checked = mFilter.GetTransparent(5);
                // Pattern for the rest: Checked comes from Find on one id, while Tag lists every
                // id the box covers. For example, checkBoxRoofSurfaces is checked only when 80400
                // is in group 1, although its Tag holds thirteen ids.
                checkBoxRoofSurfaces.Checked = mFilter.Find(1, 80400);
                checkBoxRoofSurfaces.Tag = new List<int>() { 80400, 80415, 80413, 80412, 80411, 80410, 80414, 80221, 80416, 80501, 80121, 80121, 80304 };
                checkVisible.Checked = mFilter.Find(1, 80463);
                checkVisible.Tag = 80463;
                checkIsolation.Checked = mFilter.Find(1, 80462);
                checkIsolation.Tag = 80462;
                checkUnplaned.Checked = mFilter.Find(1, 80460);
                checkUnplaned.Tag = 80460;
                checkTile.Checked = mFilter.Find(1, 80461);
                checkTile.Tag = 80461;
                chbRoofTile.Checked = mFilter.Find(1, 80512);
                chbRoofTile.Tag = new List<int> { 80512, 80513 };
                chBSightRoof.Checked = mFilter.Find(1, 80469);
                chBSightRoof.Tag = 80469;
                chbRoofGroundPolygon.Checked = mFilter.Find(1, 80470);
                chbRoofGroundPolygon.Tag = 80470;
                chBCornice.Checked = mFilter.Find(1, 83012);
                chBCornice.Tag = 83012;
                checkBoxRoofLight.Checked = mFilter.Find(1, 44000);
                checkBoxRoofLight.Tag = 44000;
                chBGutter.Checked = mFilter.Find(1, 10231);
                chBGutter.Tag = 10231;
                // Each value from 80299 through 80313 (15 values) is mapped by
                // SetMachineNumbersForRoofEdge, and a zero result is skipped. bFlag is overwritten
                // on every non-zero id, so the box reflects only the last mapped id, not an OR
                // over all of them.
                List<int> dfs = new List<int>();
                bool bFlag = false;
                for (int i = 80299; i <= 80313; i++)
                {
                    int id = SetMachineNumbersForRoofEdge(i);
                    if (id != 0)
                    {
                        dfs.Add(id);
                        bFlag = mFilter.Find(1, id);
                    }
                }
                checkBoxRoofEdges.Checked = bFlag;
                checkBoxRoofEdges.Tag = dfs;
                checkBoxVerges.Checked = mFilter.Find(1, 80501);
                checkBoxVerges.Tag = 80501;
                checkRefline.Checked = mFilter.Find(1, 80121);
                checkRefline.Tag = 80121;
                checkBatten.Checked = mFilter.Find(0, 10203);
                checkBatten.Tag = 10203;
                // Unlike the single-id rows, Checked here is an OR: the box is checked if any of
                // 10010, 10024 or 10025 is in group 0.
                checkCollorbeam.Checked = mFilter.Find(0, 10010) || mFilter.Find(0, 10024) || mFilter.Find(0, 10025);
                checkCollorbeam.Tag = new List<int> { 10010, 10024, 10025 };
                checkHipValleyRafter.Checked = mFilter.Find(0, 10019);
                checkHipValleyRafter.Tag = new List<int> { 10019, 10020 };
                checkProjectingEdge.Checked = mFilter.Find(0, 10009);
                checkProjectingEdge.Tag = 10009;
                checkPurlin.Checked = mFilter.Find(0, 10008);
                checkPurlin.Tag = 10008;
                checkRafter.Checked = mFilter.Find(0, 10006) || mFilter.Find(0, 10007) || mFilter.Find(0, 10022) || mFilter.Find(0, 10023) || mFilter.Find(0, 10026) || mFilter.Find(0, 10027);
                checkRafter.Tag = new List<int> { 10006, 10007, 10022, 10023, 10026, 10027 };
                chBSightRafter.Checked = mFilter.Find(0, 10031) || mFilter.Find(0, 10032) || mFilter.Find(0, 10033) || mFilter.Find(0, 10034);
                chBSightRafter.Tag = new List<int> { 10031, 10032, 10033, 10034 };
                checkSightHipValleyRafter.Checked = mFilter.Find(0, 10035);
                checkSightHipValleyRafter.Tag = new List<int> { 10035, 10036 };
                checkLogcaBeam.Checked = mFilter.Find(0, 10002);
                checkLogcaBeam.Tag = new List<int> { 10002, 10003 };
                checkGroovePlank.Checked = mFilter.Find(0, 10112);
                checkGroovePlank.Tag = 10112;
                checkPlate.Checked = mFilter.Find(0, 10129);
                checkPlate.Tag = 10129;
                checkAllOtherBeam.Checked = mFilter.Find(0, 10001);
                checkAllOtherBeam.Tag = new List<int> { 10001, 10040 };
                checkBoxWoodMarker.Checked = mFilter.Find(0, 70002);
                checkBoxWoodMarker.Tag = 70002;
                checkBoxSteelGirder.Checked = mFilter.Find(0, 10201);
                checkBoxSteelGirder.Tag = new List<int> { 10201 };
                checkBoxStrongTieConn.Checked = mFilter.Find(0, 70006);
                checkBoxStrongTieConn.Tag = new List<int> { 70006 };
                checkBoxEavesBoard.Checked = mFilter.Find(0, 10021);
                checkBoxEavesBoard.Tag = 10021;
                checkBoxSlideway.Checked = mFilter.Find(0, 60004);
                checkBoxSlideway.Tag = 60004;
                cbBoardGroove.Checked = mFilter.Find(0, 10030);
                cbBoardGroove.Tag = 10030;
                cBTimberWork.Checked = mFilter.Find(0, 10004);
                cBTimberWork.Tag = 10004;
                checkBoxSummerAndSill.Checked = mFilter.Find(0, 10122) || mFilter.Find(0, 10123);
                checkBoxSummerAndSill.Tag = new List<int> { 10122, 10123 };
                checkBoxWallBatten.Checked = mFilter.Find(0, 10126);
                checkBoxWallBatten.Tag = 10126;
                checkBoxWallBoard.Checked = mFilter.Find(0, 10127);
                checkBoxWallBoard.Tag = 10127;
                // The OR tests five ids while the Tag lists six. 10133 is carried in the Tag but
                // does not affect the initial check state.
                checkBoxStud.Checked = mFilter.Find(0, 10121) || mFilter.Find(0, 10124) || mFilter.Find(0, 10125) || mFilter.Find(0, 10131) || mFilter.Find(0, 10130);
                checkBoxStud.Tag = new List<int> { 10121, 10125, 10124, 10130, 10131, 10133 };
                checkBoxTimConSys.Checked = mFilter.Find(0, 80699);
                checkBoxTimConSys.Tag = new List<int> { 80699, 80604 };
                chbRoundArch.Checked = mFilter.Find(0, 10207);
                chbRoundArch.Tag = 10207;
                chbVisibleCladding.Checked = mFilter.Find(0, 10204);
                chbVisibleCladding.Tag = 10204;
                chBSightRoofCladding.Checked = mFilter.Find(0, 10205);
                chBSightRoofCladding.Tag = 10205;
                chbTimberAllOther.Checked = mFilter.Find(0, 10198);
                chbTimberAllOther.Tag = 10198;
                chbSubBatten.Checked = mFilter.Find(0, 10208);
                chbSubBatten.Tag = 10208;
                chbRafterDoubler.Checked = mFilter.Find(0, 10111);
                chbRafterDoubler.Tag = 10111;
                chbEndBoards.Checked = mFilter.Find(0, 10029);
                chbEndBoards.Tag = 10029;
                chBCurvedSheet.Checked = mFilter.Find(0, 10505);
                chBCurvedSheet.Tag = 10505;
                cbWindrispe.Checked = mFilter.Find(0, 10206);
                cbWindrispe.Tag = 10206;
                cbProfilSheet.Checked = mFilter.Find(0, 10219);
                cbProfilSheet.Tag = 10219;
                cbStahlblech.Checked = mFilter.Find(0, 10202);
                cbStahlblech.Tag = 10202;
                // These three boxes are disabled, yet they still show the mShowObjs2D,
                // mShowMeasure and mShowText flags read from the filter.
                chbText.Enabled = false;
                chbMeasure.Enabled = false;
                chbObjs2D.Enabled = false;
                chbObjs2D.Checked = mFilter.mShowObjs2D;
                chbMeasure.Checked = mFilter.mShowMeasure;
                chbText.Checked = mFilter.mShowText;
                // The empty catch swallows any exception from reading the group 2 item, for
                // instance if it is missing. Both boxes then stay in their designer state.
                try
                {
                    chbWallHatch.Checked = mFilter.GetDisplayFilterItem(2).mShowHatch;
                    cboFillColor.Checked = mFilter.GetDisplayFilterItem(2).mShowFillColor;
                }
                catch (Exception) { }
                checkAuxiliaryLine.Checked = mFilter.Find(2, 70001);
                checkAuxiliaryLine.Tag = 70001;
                checkBoxFreeBorings.Checked = mFilter.Find(2, 60003);
                checkBoxFreeBorings.Tag = new List<int>() { 60003, 70015 };
                chbBoringSymbol.Checked = mFilter.Find(2, 70003);
                chbBoringSymbol.Tag = 70003;
                checkBoxBoringAxis.Checked = mFilter.Find(2, 70013);
                checkBoxBoringAxis.Tag = 70013;
                checkBoxSecDraw.Checked = mFilter.Find(2, 82004);
                checkBoxSecDraw.Tag = 82004;
                checkBoxGridTile.Checked = mFilter.Find(2, 70010);
                checkBoxGridTile.Tag = new List<int>() { 70010, 70021 };
                checkBoxEavespointLine.Checked = mFilter.Find(2, 70011) || mFilter.Find(2, 70012);
                checkBoxEavespointLine.Tag = new List<int>() { 70011, 70012 };
                chBAperPlacard.Checked = mFilter.Find(2, 70031);
                chBAperPlacard.Tag = 70031;
                dxfCheck.Checked = mFilter.Find(2, 70101);
                dxfCheck.Tag = new List<int>() { 70101, 70101 };
                cbPoint.Checked = mFilter.Find(2, 70022);
                cbPoint.Tag = 70022;

                chbArea.Checked = mFilter.Find(2, 83010);
                chbArea.Tag = 83010;

                chbGround.Checked = mFilter.Find(2, 83011);
                chbGround.Tag = 83011;

                cbo3DMakro.Checked = mFilter.Find(2, 11002);
                cbo3DMakro.Tag = 11002;

                cb3DText.Checked = mFilter.Find(2, 70102);
                cb3DText.Tag = 70102;
                chBPlug.Checked = mFilter.Find(2, 12000);
                chBPlug.Tag = new List<int>() { 12000, 12001 };
                // Only the second assignment takes effect, so the box mirrors 41010, which matches
                // its Tag and checkWallShow_CheckedChanged.
                checkWallShow.Checked = mFilter.Find(3, 41000);
                checkWallShow.Checked = mFilter.Find(3, 41010);
                checkWallShow.Tag = 41010;
                checkBoxChimney.Checked = mFilter.Find(3, 44001);
                checkBoxChimney.Tag = 44001;
                chBWindows.Checked = mFilter.Find(3, 30002);
                chBWindows.Tag = new List<int> { 30002, 30007 };
                chBDoors.Checked = mFilter.Find(3, 30003);
                chBDoors.Tag = new List<int> { 30003, 30006 };
                chbSolidSlab.Checked = mFilter.Find(3, 10501);
                chbSolidSlab.Tag = new List<int> { 10501, 10502 };
                chBRoom.Checked = mFilter.Find(3, 10504);
                chBRoom.Tag = 10504;
                cbxWindowFrame.Checked = mFilter.Find(3, 30005);
                cbxWindowFrame.Tag = 30005;
                cbxWindowOpener.Checked = mFilter.Find(3, 30012);
                cbxWindowOpener.Tag = 30012;
                cbxWindowWinBoard.Checked = mFilter.Find(3, 30010);
                cbxWindowWinBoard.Tag = 30010;
                cbxWindowBorder.Checked = mFilter.Find(3, 30008);
                cbxWindowBorder.Tag = 30008;
                cbxDoorFrame.Checked = mFilter.Find(3, 30004);
                cbxDoorFrame.Tag = 30004;
                cbxDoorOpener.Checked = mFilter.Find(3, 30013);
                cbxDoorOpener.Tag = 30013;
                cbxDoorWinBoard.Checked = mFilter.Find(3, 30011);
                cbxDoorWinBoard.Tag = 30011;
                cbxDoorBorder.Checked = mFilter.Find(3, 30009);
                cbxDoorBorder.Tag = 30009;
                DisplayFilterItem displayFilterItem = mFilter.GetDisplayFilterItem(5);
                // Raised so that checkWallLayer_CheckedChanged ignores the Checked assignments
                // below. Without it, each assignment would add or remove the layer in mFilter and
                // toggle the enabled state of the contour and transparency boxes.
                bIsLoad = true;
                if (displayFilterItem != null)
                {
                    checkBoxLayerConturs.Checked = displayFilterItem.mShowContour;
                    checkBoxLayerTransparent.Checked = displayFilterItem.mTransparent;
                    // Layer numbers 1 to 10 in group 5. These are the same numbers
                    // checkWallLayer_CheckedChanged derives from TabIndex - 3.
                    checkWallLayer1.Checked = mFilter.Find(5, 1);
                    checkWallLayer2.Checked = mFilter.Find(5, 2);
                    checkWallLayer3.Checked = mFilter.Find(5, 3);
                    checkWallLayer4.Checked = mFilter.Find(5, 4);
                    checkWallLayer5.Checked = mFilter.Find(5, 5);
                    checkWallLayer6.Checked = mFilter.Find(5, 6);
                    checkWallLayer7.Checked = mFilter.Find(5, 7);
                    checkWallLayer8.Checked = mFilter.Find(5, 8);
                    checkWallLayer9.Checked = mFilter.Find(5, 9);
                    checkWallLayer10.Checked = mFilter.Find(5, 10);
                }
                else
                {
                    // With no group 5 item, the contour and transparency options stay disabled
                    // until a layer is checked by the user or by buWallAll.
                    checkBoxLayerConturs.Enabled = false;
                    checkBoxLayerTransparent.Enabled = false;
                }
                // Cleared so that later layer clicks by the user update mFilter again.
                bIsLoad = false;

                checkBoxStair.Checked = mFilter.Find(0, 10511);
                // The box is checked from 10511 alone, while the Tag also carries 10514 and 10515.
                checkBoxStair.Tag = new List<int> { 10514, 10511, 10515 };

                checkBoxStairStep.Checked = mFilter.Find(0, 10512);
                checkBoxStairStep.Tag = 10512;

                checkBoxStairSetStep.Checked = mFilter.Find(0, 10513);
                checkBoxStairSetStep.Tag = 10513;

                checkBoxStairRime.Checked = mFilter.Find(0, 10211);
                checkBoxStairRime.Tag = 10211;

                checkBoxStairStud.Checked = mFilter.Find(0, 10210);
                checkBoxStairStud.Tag = 10210;

                cbPlate.Checked = mFilter.Find(0, 10503);
                cbPlate.Tag = 10503;

                cbFreeCladding.Checked = mFilter.Find(0, 10209);
                cbFreeCladding.Tag = 10209;

                chbJoistGirder.Checked = mFilter.Find(0, 10212);
                chbJoistGirder.Tag = 10212;

                cbWoodPlate.Checked = mFilter.Find(0, 10506);
                cbWoodPlate.Tag = 10506;

                // These layer boxes are checked from group 5, but each Tag mixes group 0 component
                // ids with the 4000x id. For example, chbLayerBoard tags 10129 and 40002.
                chbLayerBoard.Checked = mFilter.Find(5, 40002);
                chbLayerBoard.Tag = new List<int> { 10129, 40002 };

                chbLayerStud.Checked = mFilter.Find(5, 40001);
                chbLayerStud.Tag = new List<int> { 10121, 10123, 10122, 10040, 10130, 10125, 10124, 10131, 40001, 10133 };

                chbLayerLogcabin.Checked = mFilter.Find(5, 40003);
                chbLayerLogcabin.Tag = new List<int> { 10002, 10003, 40003 };

                chbLayerBatten.Checked = mFilter.Find(5, 40006);
                chbLayerBatten.Tag = new List<int> { 10126, 40006 };

                chbLayerPlank.Checked = mFilter.Find(5, 40004);
                chbLayerPlank.Tag = new List<int> { 10127, 40004 };

                chbLayerMassivWood.Checked = mFilter.Find(5, 40008);
                chbLayerMassivWood.Tag = 40008;

                chbLayerMassivUni.Checked = mFilter.Find(5, 40007);
                chbLayerMassivUni.Tag = 40007;

                // Only the Tags are set for these two boxes. Their Checked state is not read from
                // the filter here.
                chbCeilAxis.Tag = 80240;
                chbAperture.Tag = 41020;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                mFilter = new DisplayFilter();
            }
        }
        /// <summary>
        /// Writes the whole mFilter, including changes made by the handlers, over the file that
        /// FromStandard reads. Errors are logged and not rethrown, so closing the form is never
        /// blocked by a failed save.
        /// </summary>
        private void DisplaySelectionDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            StreamWriter textWriter = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DisplayFilter));
                // With append set to false, an existing file is truncated and replaced rather than
                // extended.
                textWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\DisplayFilter.xml", false);
                xmlSerializer.Serialize(textWriter, mFilter);
            }
            catch (Exception e2)
            {
                Globals.AddError(e2);
            }
            finally
            {
                // Closing the StreamWriter flushes its buffered XML to disk, so skipping this step
                // could leave a partial file.
                textWriter?.Close();
            }
        }
        /// <summary>
        /// Checks the six group master boxes. Any effect on individual components comes through the
        /// CheckedChanged events those boxes raise, and a box that is already checked raises none.
        /// </summary>
        private void buAll_Click(object sender, EventArgs e)
        {
            cbAll_HRBComponents.Checked = true;
            cbAll_Other.Checked = true;
            cbAll_RoofComponents.Checked = true;
            cbAll_RoofSkin.Checked = true;
            cbAll_Stairs.Checked = true;
            cbAll_Steel.Checked = true;
        }
        /// <summary>
        /// Each master box is forced to true before being set to false. A setter that leaves the
        /// value unchanged raises no change event, so this guarantees an unchecking event even for
        /// a box that was already clear. For example, an unchecked cbAll_Steel goes
        /// false→true→false and raises two events.
        /// </summary>
        private void buNothing_Click(object sender, EventArgs e)
        {
            if (!cbAll_HRBComponents.Checked)
            {
                cbAll_HRBComponents.Checked = true;
            }
            cbAll_HRBComponents.Checked = false;
            if (!cbAll_Other.Checked)
            {
                cbAll_Other.Checked = true;
            }
            cbAll_Other.Checked = false;
            if (!cbAll_RoofComponents.Checked)
            {
                cbAll_RoofComponents.Checked = true;
            }
            cbAll_RoofComponents.Checked = false;
            if (!cbAll_RoofSkin.Checked)
            {
                cbAll_RoofSkin.Checked = true;
            }
            cbAll_RoofSkin.Checked = false;
            if (!cbAll_Stairs.Checked)
            {
                cbAll_Stairs.Checked = true;
            }
            cbAll_Stairs.Checked = false;
            if (!cbAll_Steel.Checked)
            {
                cbAll_Steel.Checked = true;
            }
            cbAll_Steel.Checked = false;
        }
        /// <summary>
        /// Each layer that was checked raises checkWallLayer_CheckedChanged, which removes it from
        /// group 5 unless bIsLoad is set. The contour and transparency boxes are then cleared and
        /// disabled explicitly, even in the case where Remove returned false.
        /// </summary>
        private void buWallNothing_Click(object sender, EventArgs e)
        {
            checkWallLayer1.Checked = false;
            checkWallLayer2.Checked = false;
            checkWallLayer3.Checked = false;
            checkWallLayer4.Checked = false;
            checkWallLayer5.Checked = false;
            checkWallLayer6.Checked = false;
            checkWallLayer7.Checked = false;
            checkWallLayer8.Checked = false;
            checkWallLayer9.Checked = false;
            checkWallLayer10.Checked = false;
            checkBoxLayerConturs.Checked = false;
            checkBoxLayerConturs.Enabled = false;
            checkBoxLayerTransparent.Checked = false;
            checkBoxLayerTransparent.Enabled = false;
        }
        /// <summary>
        /// Checks all ten layers and re-enables the contour and transparency boxes without changing
        /// their Checked state. Layers that were already checked raise no event and are not
        /// re-added.
        /// </summary>
        private void buWallAll_Click(object sender, EventArgs e)
        {
            checkWallLayer1.Checked = true;
            checkWallLayer2.Checked = true;
            checkWallLayer3.Checked = true;
            checkWallLayer4.Checked = true;
            checkWallLayer5.Checked = true;
            checkWallLayer6.Checked = true;
            checkWallLayer7.Checked = true;
            checkWallLayer8.Checked = true;
            checkWallLayer9.Checked = true;
            checkWallLayer10.Checked = true;
            checkBoxLayerConturs.Enabled = true;
            checkBoxLayerTransparent.Enabled = true;
        }
        /// <summary>
        /// Keeps id 10504 in group 3 in step with the box. This is the same id FromStandard reads
        /// and stores in the Tag.
        /// </summary>
        private void chBRoom_CheckedChanged(object sender, EventArgs e)
        {
            if (chBRoom.Checked)
            {
                mFilter.AddFilter(3, 10504);
            }
            else
            {
                mFilter.Remove(3, 10504);
            }
        }
        /// <summary>
        /// Toggles only 41010 in group 3, the id FromStandard uses for this box after its
        /// overwritten first read.
        /// </summary>
        private void checkWallShow_CheckedChanged(object sender, EventArgs e)
        {
            if (checkWallShow.Checked)
            {
                mFilter.AddFilter(3, 41010);
            }
            else
            {
                mFilter.Remove(3, 41010);
            }
        }
        /// <summary>
        /// Shared handler for the ten layer boxes. The layer number comes from TabIndex - 3, so
        /// TabIndex 4 maps to layer 1 and 13 to layer 10. Changing a box's tab order in the
        /// designer changes which layer it toggles. Events are ignored while bIsLoad is set.
        /// </summary>
        private void checkWallLayer_CheckedChanged(object sender, EventArgs e)
        {
            if (!bIsLoad)
            {
                // A direct cast, so a sender that is not a CheckBoxX throws here instead of being
                // skipped, unlike the window and door handlers.
                CheckBoxX checkBoxX = (CheckBoxX)sender;
                if (checkBoxX.Checked)
                {
                    mFilter.AddFilter(5, checkBoxX.TabIndex - 3);
                    checkBoxLayerConturs.Enabled = true;
                    checkBoxLayerTransparent.Enabled = true;
                }
                else
                {
                    // The contour and transparency boxes are cleared and disabled only when Remove
                    // returns true. When it returns false, they keep their state.
                    if (mFilter.Remove(5, checkBoxX.TabIndex - 3))
                    {
                        checkBoxLayerConturs.Checked = false;
                        checkBoxLayerConturs.Enabled = false;
                        checkBoxLayerTransparent.Checked = false;
                        checkBoxLayerTransparent.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Toggles chimney id 44001 in group 3, matching the id FromStandard reads for this box.
        /// </summary>
        private void checkBoxChimney_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxChimney.Checked)
            {
                mFilter.AddFilter(3, 44001);
            }
            else
            {
                mFilter.Remove(3, 44001);
            }
        }
        /// <summary>
        /// Adds or removes both ids from the box's Tag together, though FromStandard sets the box
        /// from 30002 alone.
        /// </summary>
        private void chBWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (chBWindows.Checked)
            {
                mFilter.AddFilter(3, 30002);
                mFilter.AddFilter(3, 30007);
            }
            else
            {
                mFilter.Remove(3, 30002);
                mFilter.Remove(3, 30007);
            }
        }
        /// <summary>
        /// Three ids are toggled here, including 30014, which appears neither in the box's Tag nor
        /// in the Find call that sets it on load.
        /// </summary>
        private void chBDoors_CheckedChanged(object sender, EventArgs e)
        {
            if (chBDoors.Checked)
            {
                mFilter.AddFilter(3, 30003);
                mFilter.AddFilter(3, 30006);
                mFilter.AddFilter(3, 30014);
            }
            else
            {
                mFilter.Remove(3, 30003);
                mFilter.Remove(3, 30006);
                mFilter.Remove(3, 30014);
            }
        }

        /// <summary>
        /// Both Tag ids, 10501 and 10502, are toggled together. The box's initial state comes from
        /// 10501 only.
        /// </summary>
        private void chbSolidSlab_CheckedChanged(object sender, EventArgs e)
        {
            if (chbSolidSlab.Checked)
            {
                mFilter.AddFilter(3, 10501);
                mFilter.AddFilter(3, 10502);
            }
            else
            {
                mFilter.Remove(3, 10501);
                mFilter.Remove(3, 10502);
            }
        }

        /// <summary>
        /// Shared handler that picks the id from the control's Name. A renamed control falls to the
        /// default branch and silently changes nothing. The ids match the Tags set in FromStandard,
        /// for example cbxWindowFrame → 30005.
        /// </summary>
        private void cbxWindow_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX checkBoxX = sender as CheckBoxX;
            if (checkBoxX == null)
            {
                return;
            }
            int id;
            switch (checkBoxX.Name)
            {
                case "cbxWindowFrame":
                    id = 30005;
                    break;
                case "cbxWindowOpener":
                    id = 30012;
                    break;
                case "cbxWindowWinBoard":
                    id = 30010;
                    break;
                case "cbxWindowBorder":
                    id = 30008;
                    break;
                default:
                    return;
            }
            if (checkBoxX.Checked)
            {
                mFilter.AddFilter(3, id);
            }
            else
            {
                mFilter.Remove(3, id);
            }
        }
        /// <summary>
        /// Same scheme as cbxWindow_CheckedChanged, for the four door parts. For example,
        /// cbxDoorBorder → 30009 in group 3.
        /// </summary>
        private void cbxDoor_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX checkBoxX = sender as CheckBoxX;
            if (checkBoxX == null)
            {
                return;
            }
            int id;
            switch (checkBoxX.Name)
            {
                case "cbxDoorFrame":
                    id = 30004;
                    break;
                case "cbxDoorOpener":
                    id = 30013;
                    break;
                case "cbxDoorWinBoard":
                    id = 30011;
                    break;
                case "cbxDoorBorder":
                    id = 30009;
                    break;
                default:
                    return;
            }
            if (checkBoxX.Checked)
            {
                mFilter.AddFilter(3, id);
            }
            else
            {
                mFilter.Remove(3, id);
            }
        }
        /// <summary>
        /// The null check keeps an event raised while mFilter is still unset from throwing.
        /// Otherwise, group 1 transparency follows the box immediately.
        /// </summary>
        private void checkBoxRoofSurfaceTrans_CheckedChanged(object sender, EventArgs e)
        {
            if (mFilter != null)
            {
                mFilter.SetTransparent(1, checkBoxRoofSurfaceTrans.Checked);
            }
        }

        /// <summary>
        /// Checks the fourteen roof boxes. Changes reach mFilter only through whatever
        /// CheckedChanged handlers those boxes have, and boxes already checked raise no event.
        /// </summary>
        private void button_Fl_All_Click(object sender, EventArgs e)
        {
            checkBoxRoofSurfaces.Checked = true;
            checkBoxVerges.Checked = true;
            checkRefline.Checked = true;
            checkBoxRoofLight.Checked = true;
            checkBoxRoofEdges.Checked = true;
            checkVisible.Checked = true;
            checkIsolation.Checked = true;
            checkUnplaned.Checked = true;
            checkTile.Checked = true;
            chbRoofTile.Checked = true;
            chBSightRoof.Checked = true;
            chbRoofGroundPolygon.Checked = true;
            chBCornice.Checked = true;
            chBGutter.Checked = true;
        }

        /// <summary>
        /// Clears the same fourteen roof boxes. Unlike buNothing_Click, there is no forced toggle,
        /// so boxes that are already unchecked raise no event.
        /// </summary>
        private void button_Fl_Nothing_Click(object sender, EventArgs e)
        {
            checkBoxRoofSurfaces.Checked = false;
            checkBoxVerges.Checked = false;
            checkRefline.Checked = false;
            checkBoxRoofLight.Checked = false;
            checkBoxRoofEdges.Checked = false;
            checkVisible.Checked = false;
            checkIsolation.Checked = false;
            checkUnplaned.Checked = false;
            checkTile.Checked = false;
            chbRoofTile.Checked = false;
            chBSightRoof.Checked = false;
            chbRoofGroundPolygon.Checked = false;
            chBCornice.Checked = false;
            chBGutter.Checked = false;
        }

        /// <summary>
        /// Checks the seventeen boxes of the miscellaneous group, including the wall hatch and fill
        /// colour options read from the group 2 item. Only boxes whose value actually changes raise
        /// CheckedChanged.
        /// </summary>
        private void button_Other_All_Click(object sender, EventArgs e)
        {
            checkAuxiliaryLine.Checked = true;
            checkBoxFreeBorings.Checked = true;
            checkBoxBoringAxis.Checked = true;
            chbBoringSymbol.Checked = true;
            checkBoxSecDraw.Checked = true;
            checkBoxEavespointLine.Checked = true;
            checkBoxGridTile.Checked = true;
            chBAperPlacard.Checked = true;
            dxfCheck.Checked = true;
            cbPoint.Checked = true;
            chbArea.Checked = true;
            chbGround.Checked = true;
            cbo3DMakro.Checked = true;
            cb3DText.Checked = true;
            cboFillColor.Checked = true;
            chbWallHatch.Checked = true;
            chBPlug.Checked = true;
        }
    }
}
