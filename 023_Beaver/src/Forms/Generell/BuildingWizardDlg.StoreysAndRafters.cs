/*
 * Event handlers for the storey, rafter and aperture pages of the building wizard. Storey edits
 * read a DoubleBox whose Tag holds the storey index, store changed values in mBuilding, then
 * rebuild the storey page with PageStoreys_AfterPageDisplayed and restore focus by control
 * position. The new, delete, next and save-as-default handlers first copy the tree's storey names
 * back into the list. On the rafter page, each input change goes through ComputeRafterPartition,
 * which pushes the box values into mRoofStyle, recomputes the rafters and paints them over the
 * roof image. The aperture page is skipped when walls are off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.AdvTree;
using DoubleEdit;
using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms.Generell {
    public partial class BuildingWizardDlg : Office2007Form {

        #region db_FFBThickLeave
        /// <summary>
        /// Stores the edited mFFBThick of one storey and refreshes the storey page; nothing happens
        /// when the value is unchanged, so leaving a box without editing does not trigger a
        /// rebuild.
        /// </summary>
        private void db_FFBThickLeave(object sender, EventArgs e) {
            try {
                DoubleBox box = sender as DoubleBox;
                if (box == null) {
                    return;
                }
                // The box's Tag must hold the storey index as a boxed int; any other Tag throws
                // here and ends up in Globals.AddError.
                int storeyIdx = (int)box.Tag;
                WizardStorey storey = mBuilding.mStoreys[storeyIdx];
                // IsEqual compares the box against the stored value, so the page is rebuilt only
                // on a real change.
                if (!box.IsEqual(storey.mFFBThick)) {
                    // The control's position in pbStoreys.Controls is taken before the page is
                    // refreshed, so focus can return to the same position afterwards.
                    int controlIdx = GetStoreyControlIdx(sender as Control);
                    storey.mFFBThick = box.dValue;
                    // The modified copy is assigned back into the list, so the change is kept
                    // whether WizardStorey is a struct or a class.
                    mBuilding.mStoreys[storeyIdx] = storey;
                    // Passing null for sender and args reuses the page-display handler as a plain
                    // redraw of the storey controls.
                    PageStoreys_AfterPageDisplayed(null, null);
                    SetFocusToControl(pbStoreys.Controls[controlIdx]);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region db_NiveauLeave
        /// <summary>
        /// Handles the level box of a storey; every edit is expressed as a change of
        /// mBuilding.mStartNiveau rather than a value stored on the storey.
        /// </summary>
        private void db_NiveauLeave(object sender, EventArgs e) {
            try {
                DoubleBox box = sender as DoubleBox;
                if (box == null) {
                    return;
                }
                int storeyIdx = (int)box.Tag;
                // The last storey in the list uses mStartNiveau directly as its level, so the
                // entered value replaces it.
                if (storeyIdx == mBuilding.mStoreys.Count - 1) {
                    if (box.IsEqual(mBuilding.mStartNiveau)) {
                        return;
                    }

                    //  Wert der Box ist nun im Modell gespeichert
                    int controlIdx = GetStoreyControlIdx(sender as Control);
                    mBuilding.mStartNiveau = box.dValue;
                    PageStoreys_AfterPageDisplayed(null, null);
                    SetFocusToControl(pbStoreys.Controls[controlIdx]);
                }
                else {
                    // Other storeys have their current level computed by the building, so their
                    // box is compared with that result.
                    double storeyNiveau = mBuilding.GetStoreyNiveau(storeyIdx);
                    if (box.IsEqual(storeyNiveau)) {
                        return;
                    }

                    int controlIdx = GetStoreyControlIdx(sender as Control);

                    //  Differenz des Geschossniveau verändert das Startniveau
                    storeyNiveau = box.dValue - storeyNiveau;
                    mBuilding.mStartNiveau += storeyNiveau;
                    PageStoreys_AfterPageDisplayed(null, null);
                    SetFocusToControl(pbStoreys.Controls[controlIdx]);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region db_WallHeightLeave
        /// <summary>
        /// Same pattern as the other storey boxes: only a changed mWallHeight is stored, followed
        /// by a page rebuild and refocus.
        /// </summary>
        private void db_WallHeightLeave(object sender, EventArgs e) {
            try {
                DoubleBox box = sender as DoubleBox;
                if (box == null) {
                    return;
                }
                int storeyIdx = (int)box.Tag;
                WizardStorey storey = mBuilding.mStoreys[storeyIdx];
                if (!box.IsEqual(storey.mWallHeight)) {
                    int controlIdx = GetStoreyControlIdx(sender as Control);
                    storey.mWallHeight = box.dValue;
                    mBuilding.mStoreys[storeyIdx] = storey;
                    PageStoreys_AfterPageDisplayed(null, null);
                    SetFocusToControl(pbStoreys.Controls[controlIdx]);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region db_FloorPlateBackCutLeave
        /// <summary>
        /// Stores a changed mFloorPlateBackCut for the storey in the box's Tag, then rebuilds the
        /// page and restores focus.
        /// </summary>
        private void db_FloorPlateBackCutLeave(object sender, EventArgs e) {
            try {
                DoubleBox box = sender as DoubleBox;
                if (box == null) {
                    return;
                }
                int storeyIdx = (int)box.Tag;
                WizardStorey storey = mBuilding.mStoreys[storeyIdx];
                if (!box.IsEqual(storey.mFloorPlateBackCut)) {
                    int controlIdx = GetStoreyControlIdx(sender as Control);
                    storey.mFloorPlateBackCut = box.dValue;
                    mBuilding.mStoreys[storeyIdx] = storey;
                    PageStoreys_AfterPageDisplayed(null, null);
                    SetFocusToControl(pbStoreys.Controls[controlIdx]);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region Db_FloorPlateThickLeave
        /// <summary>
        /// Stores a changed mFloorplateThick for the storey in the box's Tag, then rebuilds the
        /// page and restores focus.
        /// </summary>
        private void Db_FloorPlateThickLeave(object sender, EventArgs e) {
            try {
                DoubleBox box = sender as DoubleBox;
                if (box == null) {
                    return;
                }
                int storeyIdx = (int)box.Tag;
                WizardStorey storey = mBuilding.mStoreys[storeyIdx];
                if (!box.IsEqual(storey.mFloorplateThick)) {
                    int controlIdx = GetStoreyControlIdx(sender as Control);
                    storey.mFloorplateThick = box.dValue;
                    mBuilding.mStoreys[storeyIdx] = storey;
                    PageStoreys_AfterPageDisplayed(null, null);
                    SetFocusToControl(pbStoreys.Controls[controlIdx]);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region advTree1_AfterNodeSelect
        /// <summary>
        /// Tree nodes carry their editing control in Tag; selecting a node moves focus to that
        /// control, and a DoubleBox also gets its text selected so typing replaces it.
        /// </summary>
        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e) {
            try {
                if (e.Node == null || e.Node.Tag == null) {
                    return;
                }
                DoubleBox subControl = e.Node.Tag as DoubleBox;
                if (subControl != null) {
                    subControl.Focus();
                    subControl.SelectAll();
                }
                else {
                    (e.Node.Tag as ButtonX).Focus();
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region btnNewStorey_Click
        /// <summary>
        /// Appends a storey with a generated unique name, copying its dimensions and wall settings
        /// from the last storey in the list.
        /// </summary>
        private void btnNewStorey_Click(object sender, EventArgs e) {
            try {
                // The names edited in the tree are copied into the list first, so the uniqueness
                // check and the rebuild see the current names.
                SetStoreyNamesFromTreeToList();

                //  Einen neuen Namen der nicht vorhanden ist !
                bool retry = true;
                string newStoreyName = "";
                int cntStoreys = 1;
                // The counter goes up after each attempt; with a prefix P and existing names P1
                // and P2, the loop tries P1, P2 and stops at P3.
                while (retry) {
                    //  Namensgebung X+
                    retry = false;
                    newStoreyName = mMdi.StrMan.FindStringByKey("Stockwerk") + cntStoreys.ToString();
                    foreach (WizardStorey existing in mBuilding.mStoreys) {
                        if (existing.mStoreyName == newStoreyName) {
                            retry = true;
                            break;
                        }
                    }
                    cntStoreys++;
                }
                
                // The list is expected to be non-empty here, since deleting and integrating always
                // keep at least one storey.
                WizardStorey copyStorey = mBuilding.mStoreys[mBuilding.mStoreys.Count-1];
                mBuilding.AddStorey(new WizardStorey(newStoreyName, copyStorey.mWallHeight, copyStorey.WallThick,
                        copyStorey.WallName, copyStorey.mFloorplateThick, copyStorey.mFloorPlateBackCut,
                        true, copyStorey.mFFBThick, true, copyStorey.mWall));
                btnDelStorey.Enabled = true;
                PageStoreys_AfterPageDisplayed(null, null);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region btnDelStorey_Click
        /// <summary>
        /// Removes the selected storey, or the last storey when no storey node after the first is
        /// selected; at least one storey always remains.
        /// </summary>
        private void btnDelStorey_Click(object sender, EventArgs e) {
            try {
                // The first root node's child count stands for the number of storeys; with only
                // one, nothing is removed.
                if (advTree1.Nodes[0].Nodes.Count == 1) {
                    return;
                }

                //  Sicherheitskopie der Stockwerksname laden !
                SetStoreyNamesFromTreeToList();
                int storeyIdx = mBuilding.mStoreys.Count - 1;
                
                // A selection at index 0 falls back to removing the last storey, so the first
                // storey can only be removed by deleting others first.
                if (advTree1.SelectedNode != null
                    && advTree1.Nodes[0].Nodes.IndexOf(advTree1.SelectedNode) > 0) {
                    storeyIdx = advTree1.Nodes[0].Nodes.IndexOf(advTree1.SelectedNode);
                }

                mBuilding.mStoreys.RemoveAt(storeyIdx);
                // Deleting is disabled once one storey is left, which matches the early return
                // above.
                if (mBuilding.mStoreys.Count == 1) {
                    btnDelStorey.Enabled = false;
                }
                PageStoreys_AfterPageDisplayed(null, null);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region PageStoreys_NextButtonClick
        private void PageStoreys_NextButtonClick(object sender, CancelEventArgs e) {
            SetStoreyNamesFromTreeToList();
        }
        #endregion
        #region cbIntegrateRoof_CheckedChanged
        /// <summary>
        /// Integrating the roof locks the storey count: the add and delete buttons are disabled and
        /// mCreateNewStoreys is cleared.
        /// </summary>
        private void cbIntegrateRoof_CheckedChanged(object sender, EventArgs e) {
            btnDelStorey.Enabled = btnNewStorey.Enabled = !cbIntegrateRoof.Checked;
            mBuilding.mCreateNewStoreys = !cbIntegrateRoof.Checked;

            if (cbIntegrateRoof.Checked) {
                // Counting down from the end removes every storey except index 0 without shifting
                // the indices still to be removed.
                for (int i = mBuilding.mStoreys.Count - 1; i > 0; i--) {
                    mBuilding.mStoreys.RemoveAt(i);
                }
                PageStoreys_AfterPageDisplayed(null, null);
            }
            // Runs on both check and uncheck, so delete stays disabled whenever a single storey is
            // left.
            if (mBuilding.mStoreys.Count == 1) {
                btnDelStorey.Enabled = false;
            }
        }
        #endregion
        #region chbWallPartition_CheckedChanged
        private void chbWallPartition_CheckedChanged(object sender, EventArgs e) {
            mBuilding.mCreatePartition = chbWallPartition.Checked;
        }
        #endregion
        #region chBCreateBasePlate_CheckedChanged
        private void chBCreateBasePlate_CheckedChanged(object sender, EventArgs e) {
            mBuilding.mCreatePlates = chBCreateBasePlate.Checked;
        }
        #endregion
        #region chbCreateWalls_CheckedChanged
        /// <summary>
        /// Base plate and partition options only apply when walls are created, so they are enabled
        /// and disabled together with this box.
        /// </summary>
        private void chbCreateWalls_CheckedChanged(object sender, EventArgs e) {
            mBuilding.mCreateWalls = chbCreateWalls.Checked;
            chBCreateBasePlate.Enabled = chbWallPartition.Enabled = chbCreateWalls.Checked;
        }
        #endregion
        #region btnAsStandard_Click
        /// <summary>
        /// Saves the current building and options as the default definition through
        /// BuildingWizardDef.SerializeMe.
        /// </summary>
        private void btnAsStandard_Click(object sender, EventArgs e) {
            try {
                SetStoreyNamesFromTreeToList();
                BuildingWizardDef def = new BuildingWizardDef(true);
                def.mBuilding = mBuilding;
                // With a single wizard page the option boxes are not in use, so only the building
                // is written.
                if (wizard.WizardPages.Count != 1) {
                    def.mIntegrateInStorey = cbIntegrateRoof.Checked;
                    def.mCreateWalls = chbCreateWalls.Checked;
                    def.mCreateBasPlate = chBCreateBasePlate.Checked;
                    def.mCreateWallPartition = chbWallPartition.Checked;
                }
                def.SerializeMe();
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region btnFromStandard_Click
        /// <summary>
        /// Loads the default definition and applies it to the building and to the option boxes.
        /// </summary>
        private void btnFromStandard_Click(object sender, System.EventArgs e) {
            try {
                BuildingWizardDef def = new BuildingWizardDef(true);
                // The loaded building replaces mBuilding only when it has at least one storey;
                // otherwise the current building is kept.
                if (def.mBuilding != null && def.mBuilding.mStoreys != null && def.mBuilding.mStoreys.Count > 0) {
                    mBuilding = def.mBuilding;
                }

                //  Da einzelne Controls deaktiviert wurden muss dieser Vorgang beim einfachen Laden unterbunden werden !
                if (wizard.WizardPages.Count > 1) {
                    cbIntegrateRoof.Checked = def.mIntegrateInStorey;
                    chbCreateWalls.Checked = def.mCreateWalls;
                    chBCreateBasePlate.Checked = def.mCreateBasPlate;
                    chbWallPartition.Checked = def.mCreateWallPartition;

                    // Called directly so the storey-count rules for integration are applied even
                    // when setting Checked raised no change event.
                    cbIntegrateRoof_CheckedChanged(null, null);
                }

                // A null sender marks a call from code, which skips rebuilding the tree and the
                // storey page.
                if (sender != null) {
                    RebuildStoreyTree(false);
                    PageStoreys_AfterPageDisplayed(null, null);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region PageRafter_BeforePageDisplayed
        /// <summary>
        /// Fills the rafter inputs from mRoofStyle, sets their enabled state and draws the current
        /// partition; nothing happens without a roof style.
        /// </summary>
        private void PageRafter_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e) {
            try {
                if (mRoofStyle == null) {
                    return;
                }
                // The boxes must be filled before ComputeRafterPartition, because it copies the
                // box values back into mRoofStyle and would otherwise store stale values.
                dbMaxRafterDistance.dValue = mRoofStyle.mMaxRafterDistance;
                dBDistanceWall.dValue = mRoofStyle.RafterToWallDistance;
                dbValleyHeight.dValue = mRoofStyle.mAngleRafterHeight;
                dbValleyWidth.dValue = mRoofStyle.mAngleRafterWidth;

                EnableRafterControls();
                ComputeRafterPartition();
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region PageRafter_AfterPageDisplayed
        private void PageRafter_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e) {
            dbMaxRafterDistance.Focus();
            dbMaxRafterDistance.SelectAll();
        }
        #endregion
        #region ComputeRafterPartition
        /// <summary>
        /// Copies the rafter inputs into mRoofStyle, lets it compute the rafters automatically,
        /// then draws the roof image and overlays every rafter of each partial roof.
        /// </summary>
        private void ComputeRafterPartition() {
            try {
                // The valley boxes are not read here; their leave handlers write
                // mAngleRafterHeight and mAngleRafterWidth directly before calling this method.
                mRoofStyle.mMaxRafterDistance = dbMaxRafterDistance.dValue;
                mRoofStyle.RafterToWallDistance = dBDistanceWall.dValue;
                mRoofStyle.FixRafterToWall = cBFixRafter.Checked;
                mRoofStyle.SetRafterAutomatic = cBCreateRafter.Checked;
                mRoofStyle.ComputeRafterAutomatic();

                int cntPartials = mRoofStyle.CntPartials();
                mPartial = null;
                Bitmap bitMap = InitRoofStyleImage(mRoofStyle, pBRafter.Width, pBRafter.Height, true, false, -1);
                // Without a base image the picture box keeps its previous image.
                if (bitMap == null) {
                    return;
                }
                using (Graphics g = Graphics.FromImage(bitMap)) {
                    Pen pen = new Pen(System.Drawing.Color.Black);
                    for (int partIdx = 0; partIdx < cntPartials; partIdx++) {
                        MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(partIdx);
                        int partTyp = partial.GetStyleTyp();
                        // Partial roofs of type 0 or 3 have a left and a right section, type 2
                        // only a left section; other types draw no rafters.
                        if (partTyp == 0 || partTyp == 3) {
                            for (int secIdx = 0; secIdx < 2; secIdx++) {
                                MCppRoof.RoofSectionW sec;
                                if (secIdx == 0) {
                                    sec = partial.GetRoofSectionLeft();
                                }
                                else {
                                    sec = partial.GetRoofSectionRight();
                                }

                                DrawRoofSection(sec, g, pen);
                            }
                        }
                        else if (partTyp == 2) {
                            MCppRoof.RoofSectionW sec = partial.GetRoofSectionLeft();
                            DrawRoofSection(sec, g, pen);
                        }
                    }
                }
                pBRafter.Image = bitMap;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws each rafter of a roof section as a filled rectangle on the plan, built in the
        /// coordinate frame of its crease reference line and scaled to the image.
        /// </summary>
        private void DrawRoofSection(MCppRoof.RoofSectionW sec, Graphics graph, Pen pen) {
            try {
                int cntCreases = sec.CntCreases();
                for (int i = 0; i < cntCreases; i++) {
                    MCppRoof.RoofCreaseW crease = sec.GetCrease(i);
                    if (crease == null) {
                        continue;
                    }
                    // Creases without rafter lines are skipped, so missing data never stops the
                    // remaining creases from being drawn.
                    MCppLink.EqRayArrayW rafter = crease.GetRafterLines();
                    if (rafter == null || rafter.Count == 0) {
                        continue;
                    }
                    MCppLink.EqRayW creaseRay = crease.GetRefLineAB();
                    BeaverDll.Common.VecXY cDir = new BeaverDll.Common.VecXY(creaseRay.DirX, creaseRay.DirY);
                    cDir.Normalize();
                    // cNor is the crease direction turned 90 degrees counterclockwise; rafter
                    // positions are given along cDir (OrgX) and cNor (OrgY).
                    BeaverDll.Common.VecXY cNor = new BeaverDll.Common.VecXY(-cDir.Y, cDir.X);

                    for (int j = 0; j < rafter.Count; j++) {
                        MCppLink.EqRayW eRay = rafter.Item(j);
                        // Z is cleared before reading Length, so the rafter is measured in the XY
                        // plane used for the drawing.
                        eRay.OrgZ = 0;
                        eRay.DirZ = 0;
                        double eLeng = eRay.Length;

                        // The rafter is centred on OrgX: with RafterWidth 0.08 and OrgX 1.00,
                        // corner A lies 0.96 along the crease and OrgY along the normal, then
                        // shifted by the crease origin.
                        BeaverDll.Common.VecXY cornerA = cDir * (eRay.OrgX - crease.RafterWidth * 0.5);
                        cornerA = cornerA + cNor * eRay.OrgY;
                        cornerA.X += creaseRay.OrgX;
                        cornerA.Y += creaseRay.OrgY;

                        // B is the far end of the rafter's edge; C and D are A and B moved by the
                        // rafter width along the crease.
                        BeaverDll.Common.VecXY cornerB = cornerA + cNor * eLeng;
                        BeaverDll.Common.VecXY cornerC = cornerA + cDir * crease.RafterWidth;
                        BeaverDll.Common.VecXY cornerD = cornerB + cDir * crease.RafterWidth;

                        // The corners go in the order A, B, D, C, so the polygon runs around the
                        // rectangle instead of crossing itself.
                        Point[] corners = new Point[4];
                        // Model coordinates are scaled by mFactor and shifted by mMoveOnImage; Y
                        // is negated because image Y grows downward.
                        corners[0] = new Point((int)(cornerA.X * mFactor) + (int)mMoveOnImage.X, (int)(-cornerA.Y * mFactor) + (int)mMoveOnImage.Y);
                        corners[1] = new Point((int)(cornerB.X * mFactor) + (int)mMoveOnImage.X, (int)(-cornerB.Y * mFactor) + (int)mMoveOnImage.Y);
                        corners[2] = new Point((int)(cornerD.X * mFactor) + (int)mMoveOnImage.X, (int)(-cornerD.Y * mFactor) + (int)mMoveOnImage.Y);
                        corners[3] = new Point((int)(cornerC.X * mFactor) + (int)mMoveOnImage.X, (int)(-cornerC.Y * mFactor) + (int)mMoveOnImage.Y);
                        graph.FillPolygon(Brushes.Peru, corners);
                        graph.DrawPolygon(pen, corners);
                    }
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region cBFixRafter_CheckedChanged
        private void cBFixRafter_CheckedChanged(object sender, EventArgs e) {
            EnableRafterControls();
            ComputeRafterPartition();
        }
        #endregion
        #region cBCreateRafter_CheckedChanged
        private void cBCreateRafter_CheckedChanged(object sender, EventArgs e) {
            EnableRafterControls();
            ComputeRafterPartition();
        }
        #endregion
        #region EnableRafterControls
        /// <summary>
        /// Rafter spacing inputs are usable only when rafters are created automatically; the wall
        /// distance also needs the fix-to-wall box.
        /// </summary>
        private void EnableRafterControls() {
            try {
               if (cBCreateRafter.Checked) {
                    lblDistanceWall.Enabled = true;
                    lblMaxRafterDistance.Enabled = true;
                    dBDistanceWall.Enabled = true;
                    dbMaxRafterDistance.Enabled = true;
                    cBFixRafter.Enabled = true;
                }
                else {
                    lblDistanceWall.Enabled = false;
                    lblMaxRafterDistance.Enabled = false;
                    dBDistanceWall.Enabled = false;
                    dbMaxRafterDistance.Enabled = false;
                    cBFixRafter.Enabled = false;
                }

                // Overrides the first block: with creation on but fixing off, the wall distance
                // label and box end up disabled.
                lblDistanceWall.Enabled = cBCreateRafter.Checked && cBFixRafter.Checked;
                dBDistanceWall.Enabled = cBCreateRafter.Checked && cBFixRafter.Checked;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region dbMaxRafterDistance_Leave
        /// <summary>
        /// Recomputes only on a real change; ComputeRafterPartition itself copies the new value
        /// into mRoofStyle.
        /// </summary>
        private void dbMaxRafterDistance_Leave(object sender, EventArgs e) {
            if (dbMaxRafterDistance.IsEqual(mRoofStyle.mMaxRafterDistance)) {
                return;
            }
            ComputeRafterPartition();
        }
        #endregion
        #region dBDistanceWall_Leave
        private void dBDistanceWall_Leave(object sender, EventArgs e) {
            // The wall distance matters only when rafters are fixed to the wall, so edits while
            // unfixed trigger no recomputation.
            if (!cBFixRafter.Checked || dBDistanceWall.IsEqual(mRoofStyle.RafterToWallDistance)) {
                return;
            }
            ComputeRafterPartition();
        }
        #endregion
        #region dbValleyHeight_Leave
        private void dbValleyHeight_Leave(object sender, EventArgs e) {
            if (dbValleyHeight.IsEqual(mRoofStyle.mAngleRafterHeight)) {
                return;
            }
            // Stored directly because ComputeRafterPartition does not read the valley boxes.
            mRoofStyle.mAngleRafterHeight = dbValleyHeight.dValue;
            ComputeRafterPartition();
        }
        #endregion
        #region dbValleyWidth_Leave
        private void dbValleyWidth_Leave(object sender, EventArgs e) {
            if (dbValleyWidth.IsEqual(mRoofStyle.mAngleRafterWidth)) {
                return;
            }
            mRoofStyle.mAngleRafterWidth = dbValleyWidth.dValue;
            ComputeRafterPartition();
        }
        #endregion

        #region PageApertures_AfterPageDisplayed
        /// <summary>
        /// When walls are not created this page is passed over in the direction the user came from,
        /// back or next.
        /// </summary>
        private void PageApertures_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e) {
            if (e.PageChangeSource == eWizardPageChangeSource.BackButton) {
                if (!mBuilding.mCreateWalls) {
                    wizard.NavigateBack();
                }
            }
            else {
                if (!mBuilding.mCreateWalls) {
                    wizard.NavigateNext();
                }
            }
            // Clears the controls of the aperture picture box on every display, including when the
            // page is being skipped.
            ClearControls(pBApertures.Controls);
        }
        #endregion
        #region PageApertures_BeforePageDisplayed
        /// <summary>
        /// Fills both storey lists and draws the walls of the last storey; skipped when returning
        /// via Back or when no walls are created.
        /// </summary>
        private void PageApertures_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e) {
            try {
                if (e.PageChangeSource == eWizardPageChangeSource.BackButton) {
                    return;
                }
                if (!mBuilding.mCreateWalls) {
                    return;
                }

                cmBStoreys.Items.Clear();
                cmbSrcStoreyAper.Items.Clear();
                // The handler is detached while the list is refilled, so clearing, adding and
                // setting SelectedIndex do not run it with a partly filled list.
                cmBStoreys.SelectedIndexChanged -= new System.EventHandler(this.cmBStoreys_SelectedIndexChanged);
                for (int i = 0; i < mBuilding.mStoreys.Count; i++) {
                    WizardStorey storey = mBuilding.mStoreys[i];
                    cmBStoreys.Items.Add(storey);
                    cmbSrcStoreyAper.Items.Add(storey);
                }
                // Both lists start on the last storey, which matches the storey drawn below.
                cmBStoreys.SelectedIndex = cmBStoreys.Items.Count - 1;
                cmbSrcStoreyAper.SelectedIndex = cmbSrcStoreyAper.Items.Count - 1;
                cmBStoreys.SelectedIndexChanged += new System.EventHandler(this.cmBStoreys_SelectedIndexChanged);

                // The image uses the storey at the last index, the same one selected in
                // cmBStoreys.
                pBApertures.Image = InitWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreys.Items.Count - 1],
                    pBApertures.Width, pBApertures.Height, -1, -1, null, true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
