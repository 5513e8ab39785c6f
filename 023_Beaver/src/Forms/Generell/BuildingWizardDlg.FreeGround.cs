/*
 * Provides the building wizard's handlers for two tasks: editing wall openings on the selected
 * storey, and drawing floor-free section lines as a chain of connected segments. For openings, the
 * selected wall and opening index live in mSelAper. CreateApertureDimensionAndControls draws the
 * dimensions and places input boxes on pBApertures; DbAPertures_Leave, BtnTakeOver_Click and
 * SetControlValuesToAperture write the values back into mBuilding. For section lines, mouse
 * handlers on pbFreeGround read mRefLines, mFactor and mMoveOnImage to convert between pixels and
 * model coordinates. A LengthAndAngle control collects each segment, and
 * BtnTakeOverLengthAndAngle_Click appends or updates the segment before the control is removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using Newtonsoft.Json;

namespace Beaver.Forms.Generell
{
    public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Zeichnen der Öffnungsbemaßung und Aufbau der Controls für das Bearbeiten der Öffnungen
        /// </summary>
        /// <param name="withApertureValues"></param>
        private void CreateApertureDimensionAndControls(bool withApertureValues)
        {
            // Needs mSelAper set, with mKey as the wall index and mValue as the opening index, and
            // pBApertures.Image already drawn. Later code relies on the order in which controls
            // are added: the position box is Controls[0], the end-distance box Controls[1] and the
            // ApertureValues panel Controls[2].
            try
            {
                // Without a selected opening there is nothing to measure, so the existing image
                // and controls stay as they are.
                if (mSelAper == null) { return; }
                // A full rebuild disposes every old control first, so the Count == 0 branch below
                // runs and the boxes get their Leave handlers.
                if (withApertureValues) { ClearControls(this.pBApertures.Controls); }

                // Draws directly into the picture box's bitmap; the using block disposes the
                // Graphics once all dimension lines are drawn.
                using (Graphics grfx = Graphics.FromImage(pBApertures.Image))
                {
                    Pen p = new Pen(Color.Blue);

                    // The Key of mWallLines[wall] is the opening's line and the Value list is
                    // indexed by opening, giving the wall segment used as the second end of each
                    // dimension.
                    Beaver.Common.WizardWall wall = mBuilding.mStoreys[cmBStoreys.SelectedIndex].GetWizardWall(mSelAper.mKey);
                    BeaverDll.Common.LineXY aperLine = mWallLines[mSelAper.mKey].Key;
                    BeaverDll.Common.LineXY szWallLine = mWallLines[mSelAper.mKey].Value[mSelAper.mValue];

                    // v is the direction of the opening rotated by 90 degrees, scaled to 15
                    // pixels, so both dimension lines sit 15 pixels to one side of the wall.
                    // Example: for a direction of (1,0), v becomes (0,1)*15 = (0,15).
                    BeaverDll.Common.VecXY norm = BeaverDll.Common.VecXY.Normalize(aperLine.Dir);
                    BeaverDll.Common.VecXY v = new BeaverDll.Common.VecXY(-norm.Y, norm.X);
                    v *= 15;
                    Point startPt1 = new Point((int)(aperLine.mP1.X + v.X),
                                               (int)(aperLine.mP1.Y + v.Y));
                    Point startPt2 = new Point((int)(szWallLine.mP1.X + v.X),
                                               (int)(szWallLine.mP1.Y + v.Y));
                    grfx.DrawLine(p, startPt1, startPt2);                                       //Maß zur Achse
                    Point endPt1 = new Point((int)(aperLine.mP2.X + v.X),
                                             (int)(aperLine.mP2.Y + v.Y));
                    Point endPt2 = new Point((int)(szWallLine.mP2.X + v.X),
                                             (int)(szWallLine.mP2.Y + v.Y));
                    // The second dimension runs parallel to the first, joining the opening's end
                    // point to the wall segment's end point.
                    grfx.DrawLine(p, endPt1, endPt2);

                    // Reuses v as a 10-pixel perpendicular to draw a 20-pixel tick across each of
                    // the four dimension end points.
                    v.Normalize(); v *= 10;
                    grfx.DrawLine(p, new Point((int)(startPt1.X + v.X), (int)(startPt1.Y + v.Y)),
                                     new Point((int)(startPt1.X - v.X), (int)(startPt1.Y - v.Y)));
                    grfx.DrawLine(p, new Point((int)(startPt2.X + v.X), (int)(startPt2.Y + v.Y)),
                                     new Point((int)(startPt2.X - v.X), (int)(startPt2.Y - v.Y)));
                    grfx.DrawLine(p, new Point((int)(endPt1.X + v.X), (int)(endPt1.Y + v.Y)),
                                     new Point((int)(endPt1.X - v.X), (int)(endPt1.Y - v.Y)));
                    grfx.DrawLine(p, new Point((int)(endPt2.X + v.X), (int)(endPt2.Y + v.Y)),
                                     new Point((int)(endPt2.X - v.X), (int)(endPt2.Y - v.Y)));

                    // An empty collection means this is the first drawing, so the boxes are
                    // created; otherwise the existing boxes are only moved and refilled.
                    if (pBApertures.Controls.Count == 0)
                    {
                        DoubleEdit.DoubleBox tb = new DoubleBox();
                        tb.MeasureTyp = eMeasureTyp.LENGTH;
                        tb.CreateMeasureText = false;
                        tb.BorderStyle = BorderStyle.FixedSingle;
                        // The first box shows mPosition, the distance from the wall start to the
                        // opening.
                        double maxValue = wall.mApers[mSelAper.mValue].mPosition;
                        norm.Normalize(); norm *= aperLine.mP1.GetDistanceTo(szWallLine.mP1) * 0.5;
                        // The box sits halfway between the two start points along the opening's
                        // direction. The -20/-10 offset centres the 40x20 box on that point.
                        tb.Location = new Point((int)(startPt1.X + norm.X) - 20, (int)(startPt1.Y + norm.Y) - 10);
                        tb.BackColor = Color.Azure;
                        tb.dValue = maxValue;
                        tb.Size = new System.Drawing.Size(40, 20);
                        // Leave handlers are attached only on a full rebuild, so boxes built from
                        // the empty state without it cannot write values back.
                        if (withApertureValues) { tb.Leave += new EventHandler(DbAPertures_Leave); }
                        // The Tag tells DbAPertures_Leave which distance the box edits: 0 is the
                        // position from the wall start and 1 is the distance to the wall end.
                        tb.Tag = 0;
                        pBApertures.Controls.Add(tb);

                        tb = new DoubleBox();
                        tb.MeasureTyp = eMeasureTyp.LENGTH;
                        tb.CreateMeasureText = false;
                        tb.BorderStyle = BorderStyle.FixedSingle;
                        // Remaining distance to the wall end is the axis length minus position
                        // minus width. Example: for an axis of 500, position 150 and width 100,
                        // the box shows 250.
                        maxValue = wall.mAxis.Dir.LengthXY() - wall.mApers[mSelAper.mValue].mPosition - wall.mApers[mSelAper.mValue].mWidth;
                        norm.Normalize(); norm *= aperLine.mP2.GetDistanceTo(szWallLine.mP2) * 0.5;
                        tb.Location = new Point((int)(endPt2.X + norm.X) - 20, (int)(endPt2.Y + norm.Y) - 10);
                        tb.BackColor = Color.Azure;
                        tb.dValue = maxValue;
                        tb.Size = new System.Drawing.Size(40, 20);
                        tb.Tag = 1;
                        if (withApertureValues) { tb.Leave += new EventHandler(DbAPertures_Leave); }
                        pBApertures.Controls.Add(tb);
                    }
                    else
                    {
                        // Assumes the first two controls are the two DoubleBoxes created above; as
                        // casts yield null for any other control type.
                        DoubleEdit.DoubleBox tb = pBApertures.Controls[0] as DoubleBox;
                        double maxValue = wall.mApers[mSelAper.mValue].mPosition;
                        norm.Normalize(); norm *= aperLine.mP1.GetDistanceTo(szWallLine.mP1) * 0.5;
                        tb.Location = new Point((int)(startPt1.X + norm.X) - 20, (int)(startPt1.Y + norm.Y) - 10);
                        tb.dValue = maxValue;

                        tb = pBApertures.Controls[1] as DoubleBox;
                        maxValue = wall.mAxis.Dir.LengthXY() - wall.mApers[mSelAper.mValue].mPosition - wall.mApers[mSelAper.mValue].mWidth;
                        norm.Normalize(); norm *= aperLine.mP2.GetDistanceTo(szWallLine.mP2) * 0.5;
                        tb.Location = new Point((int)(endPt2.X + norm.X) - 20, (int)(endPt2.Y + norm.Y) - 10);
                        tb.dValue = maxValue;
                    }

                    //Controls für Öffnung
                    if (withApertureValues || pBApertures.Controls.Count == 2)
                    {
                        // The panel is added on a full rebuild, or when the two boxes were just
                        // created without it. Neither check stops a panel from being added when
                        // one already exists.
                        DoubleEdit.ApertureValues av = new ApertureValues();
                        av.dbHeight.dValue = wall.mApers[mSelAper.mValue].mHeight;
                        av.dbWidth.dValue = wall.mApers[mSelAper.mValue].mWidth;
                        // Tag 2 sends the width box into the final else branch of
                        // DbAPertures_Leave, which stores only the panel values.
                        av.dbWidth.Tag = 2;
                        av.dbWidth.Leave += new EventHandler(DbAPertures_Leave);
                        av.dbParabet.dValue = wall.mApers[mSelAper.mValue].mParabet;
                        // mType 0 is treated as a window and any other value as a door;
                        // SetControlValuesToAperture writes back 0 or 1 using the same rule.
                        av.IsWindow = (wall.mApers[mSelAper.mValue].mType == 0);
                        if (av.IsWindow) { av.Name = mMdi.StrMan.FindStringByKey("Fenster"); }
                        else { av.Name = mMdi.StrMan.FindStringByKey("Door"); }
                        av.WithBars = wall.mApers[mSelAper.mValue].mWithBars;
                        av.btnTakeOver.Click += new EventHandler(this.BtnTakeOver_Click);
                        norm.Normalize(); norm *= szWallLine.Dir.Length() * 0.5;
                        // v is rescaled to the wall thickness in pixels plus 120, and then
                        // subtracted. This places the panel on the opposite side of the wall from
                        // the dimension lines, at about the middle of the wall segment.
                        v.Normalize(); v *= (mBuilding.mStoreys[cmBStoreys.SelectedIndex].GetWallThick(mSelAper.mKey) * mFactor + 120);//120 zum Abstand
                        av.Location = new Point((int)(startPt2.X + norm.X - v.X) - 85, (int)(startPt2.Y + norm.Y - v.Y) - 60);
                        pBApertures.Controls.Add(av);
                    }
                    p.Dispose();
                }
                // Invalidate makes the picture box repaint the lines just drawn into its image.
                pBApertures.Invalidate();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Klick auf Button zur Übernahme der Werte der Öffnung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTakeOver_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes no action unless an opening is being edited, because the target wall and
                // opening come from mSelAper.
                if (mSelAper == null) { return; }

                SetControlValuesToAperture(mSelAper.mKey, mSelAper.mValue);
                // The selection is cleared before the controls are disposed, so no handler that
                // runs afterwards finds an active opening.
                mSelAper = null;
                ClearControls(this.pBApertures.Controls);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Übernahme der Controlwerte in die Öffnung des Gebäudes
        /// </summary>
        /// <param name="wallIdx">Index der Wand</param>
        /// <param name="aperIdx">Index der Öffnung</param>
        private void SetControlValuesToAperture(int wallIdx, int aperIdx)
        {
            try
            {
                // -1 means nothing is selected, so nothing is written.
                if (wallIdx == -1 || aperIdx == -1 ) { return; }
                                
                Beaver.Common.WizardWall wall = mBuilding.mStoreys[cmBStoreys.SelectedIndex].GetWizardWall(wallIdx);
                // The opening may have been removed since it was selected; in that case the
                // selection is dropped and the controls are ignored.
                if (aperIdx >= wall.mApers.Count) { mSelAper = null; return; }
                Beaver.Common.WizardAperture aper = wall.mApers[aperIdx];

                // Reads Controls[0] for the position and Controls[2] for the panel. The
                // end-distance box in Controls[1] is not read here, since it is derived from
                // position and width.
                DoubleEdit.DoubleBox db = (DoubleEdit.DoubleBox)pBApertures.Controls[0];
                aper.mPosition = db.dValue;
                DoubleEdit.ApertureValues av = (DoubleEdit.ApertureValues)pBApertures.Controls[2];
                aper.mType = (av.IsWindow) ? 0 : 1;
                aper.mWidth = av.dbWidth.dValue;
                aper.mHeight = av.dbHeight.dValue;
                aper.mParabet = av.dbParabet.dValue;
                aper.mWithBars = av.WithBars;

                // The changed opening is stored back into the wall, and the wall is stored back
                // into the storey through SetWizardWall.
                wall.mApers[aperIdx] = aper;
                mBuilding.mStoreys[cmBStoreys.SelectedIndex].SetWizardWall(wallIdx, wall);
                // A copy of the accepted opening is kept in mLastAperture, separate from the
                // instance stored in the wall.
                mLastAperture = new Beaver.Common.WizardAperture(aper);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Event beim Verlassen der Maßeingabe für die Öffnungen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DbAPertures_Leave(object sender, EventArgs e)
        {
            try
            {
                // db is null if the sender is not a DoubleBox, and the Tag cast below then throws
                // into the catch block.
                if (mSelAper == null || sender == null) { return; }
                DoubleEdit.DoubleBox db = sender as DoubleEdit.DoubleBox;
                Beaver.Common.WizardWall wall = mBuilding.mStoreys[cmBStoreys.SelectedIndex].GetWizardWall(mSelAper.mKey);
                Beaver.Common.WizardAperture aper = wall.mApers[mSelAper.mValue];

                // The panel values are copied first in every case, so a width changed in the panel
                // is already used when a Tag 1 end distance is converted.
                foreach (Control c in pBApertures.Controls)
                {
                    if (c is DoubleEdit.ApertureValues)
                    {
                        DoubleEdit.ApertureValues av = c as DoubleEdit.ApertureValues;
                        aper.mType = (av.IsWindow) ? 0 : 1;
                        aper.mWithBars = av.WithBars;
                        aper.mHeight = av.dbHeight.dValue;
                        aper.mWidth = av.dbWidth.dValue;
                        aper.mParabet = av.dbParabet.dValue;
                    }
                }
                // Tag 0 edits mPosition directly. An unchanged value returns early, which skips
                // the redraw below.
                if ((int)db.Tag == 0)
                {
                    if (db.IsEqual(aper.mPosition)) { return; }
                    aper.mPosition = db.dValue;
                    wall.mApers[mSelAper.mValue] = aper;
                    mBuilding.mStoreys[cmBStoreys.SelectedIndex].SetWizardWall(mSelAper.mKey, wall);
                }
                else if ((int)db.Tag == 1)
                {
                    // For Tag 1, the current end distance is rebuilt the same way
                    // CreateApertureDimensionAndControls computes it, so the box can be compared
                    // with it.
                    double maxValue = wall.mAxis.Dir.LengthXY() - aper.mPosition - aper.mWidth;
                    if (db.IsEqual(maxValue)) { return; }
                    // Converts the typed end distance back to a position from the start. Example:
                    // axis 500, width 100 and a typed 150 give a position of 500 - 150 - 100 =
                    // 250.
                    aper.mPosition = wall.mAxis.Dir.LengthXY() - db.dValue - aper.mWidth;
                    wall.mApers[mSelAper.mValue] = aper;
                    mBuilding.mStoreys[cmBStoreys.SelectedIndex].SetWizardWall(mSelAper.mKey, wall);
                }
                else
                {
                    // Tag 2 (the width box) has no distance of its own, so only the panel values
                    // copied above are stored.
                    wall.mApers[mSelAper.mValue] = aper;
                    mBuilding.mStoreys[cmBStoreys.SelectedIndex].SetWizardWall(mSelAper.mKey, wall);
                }

                // mSelAper is null only while InitWallsImage rebuilds the wall image, then
                // restored so the dimensions can be redrawn for the same opening.
                BeaverDll.Common.KeyValue<int, int> tempAper = mSelAper;
                mSelAper = null;
                pBApertures.Image = (System.Drawing.Image)InitWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreys.SelectedIndex], pBApertures.Width, pBApertures.Height, -1, -1, null, true);
                mSelAper = tempAper;
                // Passing true disposes all current controls, including the one whose Leave event
                // is running, and builds fresh ones with the new values.
                CreateApertureDimensionAndControls(true);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Übernimmt alle Öffnungen vom Source-Stockwerk ints aktuelle Stockwerk falls es im aktuellen Stockwerk keine Öffnungen gibt.
        /// <para>Zum Überschreiben müssen aktuell im Zielstockwerk die Öffnungen gelöscht werden</para>
        /// <para>Die Achse der Wand muss übereinstimmen</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTakeOverStoreyApers_Click(object sender, EventArgs e)
        {
            try
            {
                // Copying a storey onto itself does nothing.
                if (cmbSrcStoreyAper.SelectedIndex == cmBStoreys.SelectedIndex) { return; }
                Beaver.Common.WizardStorey srcStorey = mBuilding.mStoreys[cmbSrcStoreyAper.SelectedIndex];
                if (!srcStorey.ExistApersInWalls()) { return; }
                Beaver.Common.WizardStorey destStorey = mBuilding.mStoreys[cmBStoreys.SelectedIndex];
                // Openings are only copied into a storey that has none, so the user must delete
                // the target's openings before any overwrite.
                if (destStorey.ExistApersInWalls()) { MessageBoxEx.Show("Es sind bereits Öffnungen im Zielstockwerk vorhanden", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return; }

                // Walls are matched by index. If the source has openings on a wall index the
                // target storey lacks, the whole copy is cancelled without a message.
                if (srcStorey.mWizWalls.Skip(destStorey.mWizWalls.Count).Any(w => w.mApers.Count > 0)) { return; }
                for (int i = 0; i < srcStorey.mWizWalls.Count; i++)
                {
                    Beaver.Common.WizardWall srcWall = srcStorey.mWizWalls[i];
                    for (int j = 0; j < srcWall.mApers.Count; j++)
                    {
                        // Each opening is added through the WizardAperture copy constructor, so
                        // the target storey gets its own objects rather than sharing the source's.
                        destStorey.mWizWalls[i].mApers.Add( new Beaver.Common.WizardAperture(srcWall.mApers[j]) );
                    }
                }
                // Redraws the openings image for the target storey so the copied openings become
                // visible.
                pBApertures.Image = (System.Drawing.Image)InitWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreys.SelectedIndex], pBApertures.Size.Width, pBApertures.Size.Height, -1, -1, null, true);

                // All three opening tools are switched off after copying.
                btnNewAperture.Checked = btnDelAperture.Checked = btnEditAperture.Checked = false;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        //Change of ComboBox
        private void cmbSrcStoreyAper_SelectedIndexChanged(object sender, EventArgs e)
        { }
        
        /// <summary>
        /// Focus kommt auf Control und wird im Textfeld markiert
        /// </summary>
        /// <param name="c"></param>
        private void SetFocusToControl(Control c)
        {
            try
            {
                // A null control is ignored. For a DoubleBox the whole text is selected after
                // focusing, so typing replaces it.
                if (c == null) { return; }
                c.Focus();
                if (c is DoubleEdit.DoubleBox) { (c as DoubleEdit.DoubleBox).SelectAll(); }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Control bereinigen
        /// </summary>
        /// <param name="controls"></param>
        private void ClearControls(Control.ControlCollection controls)
        {
            try
            {
                if (controls == null) { return; }
                // Disposing a WinForms control removes it from its parent's collection. Going from
                // the last index down keeps the remaining indices valid, and Clear removes
                // anything still listed.
                for (int i = (controls.Count - 1); i >= 0; --i) { controls[i].Dispose(); }
                controls.Clear();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        #region StuettaElement
        private void ComputeFactorAndMoveOnImage(int sizeX, int sizeY, int reduce, 
                                                 double minX, double minY, double maxX, double maxY)
        {
            // Fits the model extents into the image minus a margin of reduce pixels, using one
            // scale for both axes so shapes are not distorted.
            int viewerX = sizeX - reduce; int viewerY = sizeY - reduce;
            double dDistX = maxX - minX; double dDistY = maxY - minY;
            double fFactorX = (double)viewerX / dDistX;
            double fFactorY = (double)viewerY / dDistY;
            double fFactor = fFactorX;
            // The smaller factor wins so the larger extent still fits. Example: a 400x300 image
            // with reduce 20 and extents of 10 by 5 gives factors of 38 and 56, so 38 is used.
            if (fFactorX > fFactorY) { fFactor = fFactorY; }
            int centerX = (int)(sizeX * 0.5);
            int centerY = (int)(sizeY * 0.5);
            // xRund and yRund are half the scaled extents, used to centre the drawing on the image
            // centre.
            int xRund = (int)((maxX - minX) * fFactor * 0.5);
            int yRund = (int)((maxY - minY) * fFactor * 0.5);
            // In the example above, with minX and minY at 0, px = 200 - 190 = 10 and py = 150 - 95
            // = 55. If maxX equals minX, the X factor becomes infinity and the Y factor is chosen.
            int px = centerX - xRund - (int)(minX * fFactor);
            int py = centerY - yRund - (int)(minY * fFactor);
            // mMoveOnImage and mFactor together define the pixel mapping used by every method
            // below: pixel = model * mFactor + mMoveOnImage, with Y negated.
            mMoveOnImage = new BeaverDll.Common.VecXY((float)px, (float)py);
            mFactor = fFactor;
        }
        #endregion
        /// <summary>
        /// Before Bodenfreie Schnittlinien
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageFreeGround_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        { 
        }
        /// <summary>
        /// After Bodenfreie Dachschnittlinien
        /// </summary>
        /// <param name="sender"></param>
        private void PageFreeGround_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e)
        {
            // The floor-free page applies only to a free roof shape. Otherwise the wizard moves on
            // in the same direction the user came from, and arriving via Next also discards any
            // section lines.
            if (!IsFreeRoofSelected())
            {
                if (e.PageChangeSource == eWizardPageChangeSource.NextButton) { mRefLines = null; wizard.NavigateNext(); }
                else { wizard.NavigateBack(); };
                return;
            }
            // Arriving by any other way than Next, such as Back, reloads the section lines from
            // the roof style. Arriving via Next starts with an empty chain.
            if (e.PageChangeSource != eWizardPageChangeSource.NextButton) { mRefLines = this.GetWallListFromRoof(mRoofStyle); }
            else { mRefLines = null; }
            // Removes any LengthAndAngle control left from an earlier visit to the page.
            ClearControls(pbFreeGround.Controls);
        }

        /// <summary>
        /// Prüft ob eine freie Dachform in panelGroundType ausgewählt wurde
        /// </summary>
        /// <returns></returns>
        private bool IsFreeRoofSelected()
        {
            try
            {
                // Starts from the first box's file name, and the last highlighted box overrides
                // it. Every control in panelGroundType is cast to ImageLabelBox, and any other
                // control type throws into the catch block.
                string strFile = ((DoubleEdit.ImageLabelBox)panelGroundType.Controls[0]).mIniFile;

                foreach (Control c in panelGroundType.Controls)
                {
                    if (((DoubleEdit.ImageLabelBox)c).IsHighlighted)
                    {
                        strFile = ((DoubleEdit.ImageLabelBox)c).mIniFile;
                    }
                }
                string strPath = BeaverDll.Common.Globals.mStandardPath + @"RoofAss/" + strFile;
                // A roof counts as free only when no file for it exists under RoofAss. An
                // exception also returns false.
                if (File.Exists(strPath)) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Mouse Up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbFreeGround_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A right click cancels selection and tool mode, then redraws the image without
                // any highlighted wall.
                if (e.Button == MouseButtons.Right)
                {
                    mSelAper = null;
                    btnNewWall.Checked = btnEditWall.Checked = false;
                    pbFreeGround.Image = (System.Drawing.Image)InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height, -1, null, true);
                    return;
                }
                if (this.btnNewWall.Checked)
                {
                    // A new segment starts at the model origin mapped to pixels, or at the end of
                    // the last section line if one exists.
                    int startX = (int)mMoveOnImage.X;
                    int startY = (int)mMoveOnImage.Y;

                    if (mRefLines != null && mRefLines.Count > 0)
                    {
                        BeaverDll.Common.LineXY refLine = mRefLines[mRefLines.Count - 1];
                        startX = (int)(refLine.mP2.X * mFactor + mMoveOnImage.X);
                        startY = (int)(-refLine.mP2.Y * mFactor + mMoveOnImage.Y);
                    }
                    // The release point is first snapped by GetMousePt in orthogonal mode, so the
                    // proposed length and angle match the rubber line drawn by the mouse-move
                    // handler.
                    int mouseX = e.X; int mouseY = e.Y;
                    this.GetMousePt(ref mouseX, ref mouseY);
                    ShowLengthAndAngle(startX, startY, mouseX, mouseY);
                }
                else if (btnEditWall.Checked)
                {
                    // Editing needs at least one section line to select.
                    if (mRefLines == null || mRefLines.Count == 0) { return; }
                    int selWall = GetSelectedFreeWallIndex(e.X, e.Y);
                    // Clicking the wall already being edited keeps its open input control
                    // unchanged.
                    if (mSelAper != null && mSelAper.mKey == selWall) { return; }
                    if (selWall != -1)
                    { 
                        // Switching to another wall first commits the pending length and angle of
                        // the previous wall and removes its input control.
                        if (mSelAper != null) { TakeOverLengthAndAngle(); ClearControls(pbFreeGround.Controls); }
                        // mSelAper is reused for section lines: mKey holds the line index and
                        // mValue is -1, since no opening is involved.
                        mSelAper = new BeaverDll.Common.KeyValue<int, int>(selWall, -1);
                        ShowLengthAndAngle(selWall); 
                    }
                    // Redraws with the clicked index highlighted, or with -1 when the click hit no
                    // line.
                    pbFreeGround.Image = (System.Drawing.Image)InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height, selWall, null, false);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Übernahme der Längen- und Winkeleingabe in die geänderte Wand
        /// </summary>
        private void TakeOverLengthAndAngle()
        {
            try
            {
                //Control vorhanden?
                if (pbFreeGround.Controls.Count == 0) { return; }
                // The first control on pbFreeGround is expected to be the LengthAndAngle input; a
                // different type leaves lenAndAngle null and throws into the catch block.
                if (mRefLines == null || mSelAper == null) { return; }
                LengthAndAngle lenAndAngle = pbFreeGround.Controls[0] as LengthAndAngle;
                //Vektor aus Länge und Winkel
                BeaverDll.Common.VecXY newDir = GetVectorOverLengthAndAngle(lenAndAngle.dbLength.dValue, lenAndAngle.dbAngle.dValue);
                // A null vector means the conversion failed and its error was already logged, so
                // the line is left unchanged.
                if (newDir == null) { return; }
                // LineXY must be a reference type, since the loop below changes fields of list
                // elements. Changing line therefore changes the stored section line directly.
                BeaverDll.Common.LineXY line = mRefLines[mSelAper.mKey];
                //Delta für das Verschieben der letzten Linie
                BeaverDll.Common.VecXY deltaP = new BeaverDll.Common.VecXY(line.mP2.X, line.mP2.Y);
                //letzte Linie setzen
                line.mP2 = line.mP1 + newDir;
                // The start point stays fixed and only the end moves. Example: a line from (0,0)
                // to (100,0), edited to length 150 at angle 0, ends at (150,0), and deltaV is
                // (50,0).
                line.Dir = newDir;
                //Deltaweg abziehen
                BeaverDll.Common.VecXY deltaV = line.mP2 - deltaP;
                //Alle folgenden Wände um deltaV parallel verschieben
                for (int i = mSelAper.mKey + 1; i < mRefLines.Count; i++)
                {
                    // Every later line is shifted by the same delta, so the chain stays connected
                    // without changing the shape of the following lines.
                    mRefLines[i].mP1 += deltaV;
                    mRefLines[i].mP2 += deltaV;
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <param name="x">Mausposition in der X-Koordinaten im FreeGroundImage</param>
        /// <param name="y">Mausposition in der Y-Koordinaten im FreeGroundImage</param>
        /// <returns>Index der Wand bzw. -1 falls keine gefunden wurde</returns>
        private int GetSelectedFreeWallIndex(int x, int y)
        {
            try
            {
                // Converts the pixel back to model coordinates, the inverse of pixel = model *
                // mFactor + mMoveOnImage with Y negated.
                if (mRefLines == null || mRefLines.Count == 0) { return -1; }
                //Punkt umrechnen
                BeaverDll.Common.VecXY curPt = new BeaverDll.Common.VecXY((x - mMoveOnImage.X) / mFactor, -(y - mMoveOnImage.Y) / mFactor);

                //Nach nähester Wand dazu suchen
                int wallIdx = -1;
                // 1e16 is a start value above any real distance, so the first matching line always
                // takes its place.
                double dist = 1e16;
                for (int i = 0; i < mRefLines.Count; i++)
                {
                    BeaverDll.Common.LineXY l = mRefLines[i];
                    double f1; double f2 = 0;
                    // f1 and f2 are output values not used here; only the point GetSounderPoint
                    // returns for the line and the cursor is used.
                    BeaverDll.Common.VecXY sPt = BeaverDll.Common.VecXY.GetSounderPoint(l.mP1, l.mP2, curPt, out f1, ref f2);
                    // A line qualifies only if that point lies on the segment within a 0.1
                    // tolerance; among those lines, the one closest to the cursor is chosen.
                    if (BeaverDll.Common.VecXY.IsPointOnLine(sPt, l.mP1, l.mP2, 0.1) && dist > curPt.GetDistanceTo(sPt))
                    {
                        dist = curPt.GetDistanceTo(sPt); wallIdx = i;
                    }
                }
                // Returns -1 when the cursor is beside every segment, for example past the end of
                // all of them.
                return wallIdx;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return -1;
        }

        private void ShowLengthAndAngle(int selWall)
        {
            try
            {
                // Out-of-range or -1 indices are ignored, so no control appears for a missed
                // click.
                if (mRefLines == null || selWall >= mRefLines.Count || selWall == -1) { return; }
                LengthAndAngle baseLen = new LengthAndAngle();
                BeaverDll.Common.LineXY l = mRefLines[selWall];
                // The control is placed at the line's midpoint in pixels, then moved left or up so
                // it stays fully inside the picture box.
                BeaverDll.Common.VecXY p = l.mP1 + l.Dir * 0.5;
                int startX = (int)(p.X * mFactor + mMoveOnImage.X);
                int startY = (int)(-p.Y * mFactor + mMoveOnImage.Y);
                if (startX + baseLen.Width > pbFreeGround.Width) { startX = pbFreeGround.Width - baseLen.Width; }
                if (startY + baseLen.Height > pbFreeGround.Height) { startY = pbFreeGround.Height - baseLen.Height; }
                baseLen.Location = new Point(startX, startY);
                baseLen.btnTakeOver.Click += new EventHandler(BtnTakeOverLengthAndAngle_Click);
                // The boxes are filled from the line's current direction, with the angle in
                // degrees from Atan2, in the range -180 to 180.
                baseLen.dbLength.dValue = l.Dir.Length();
                BeaverDll.Common.VecXY norm = BeaverDll.Common.VecXY.Normalize(l.Dir);
                baseLen.dbAngle.dValue =Math.Atan2(norm.Y,norm.X) * 180.0 / Math.PI;
                pbFreeGround.Controls.Add(baseLen);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Zeichnen der Längen- und Winkelsteuerung
        /// </summary> 
        /// <param name="startX">X-Pixelanfang</param>
        /// <param name="startY">Y-Pixelanfang</param>
        /// <param name="endX">X-Pixelende</param>
        /// <param name="endY">Y-Pixelende</param>
        private void ShowLengthAndAngle(int startX, int startY,
                                        int endX, int endY)
        {
            try
            {
                //Wegstrecke
                int xDist = endX - startX;
                int yDist = endY - startY;
                //Steuerungsbeginn
                LengthAndAngle baseLen = new LengthAndAngle();
                // bX and bY equal the end point, so the control appears at the mouse position and
                // is only clamped at the right and bottom edges.
                int bX = startX + xDist;
                int bY = startY + yDist;
                if (bX + baseLen.Width > pbFreeGround.Width) { bX = pbFreeGround.Width - baseLen.Width; }
                if (bY + baseLen.Height > pbFreeGround.Height) { bY = pbFreeGround.Height - baseLen.Height; }
                baseLen.Location = new Point(bX, bY);
                baseLen.btnTakeOver.Click += new EventHandler(BtnTakeOverLengthAndAngle_Click);
                //1.Punkt in CAD-Koordinaten
                BeaverDll.Common.VecXY p1 = new BeaverDll.Common.VecXY(startX / mFactor, -startY / mFactor);
                //2.Punkt in CAD-Koordinaten
                BeaverDll.Common.VecXY p2 = new BeaverDll.Common.VecXY(endX / mFactor, -endY / mFactor);
                baseLen.dbLength.dValue = p1.GetDistanceTo(p2);
                BeaverDll.Common.VecXY norm = p2 - p1;
                // Example: with mFactor 1, a move from pixel (0,0) to (10,-10) gives p2 - p1 =
                // (10,10), which is 45 degrees.
                baseLen.dbAngle.dValue = Math.Atan2(norm.Y, norm.X) * 180.0 / Math.PI;
                // The angle box is set to 2 decimal places.
                baseLen.dbAngle.decimalPlaces = 2;
                pbFreeGround.Controls.Add(baseLen);
                //Focus auf dbLength
                baseLen.dbLength.Focus();
                baseLen.dbLength.SelectAll();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Übernahme von Länge und Winkel in die Liste der Bodenfreien Schnittlinien
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTakeOverLengthAndAngle_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnNewWall.Checked)
                {
                    // The first accepted segment creates the list.
                    if (mRefLines == null) { mRefLines = new List<BeaverDll.Common.LineXY>(); }
                    //Startpunkt besorgen
                    BeaverDll.Common.VecXY p1 = new BeaverDll.Common.VecXY();
                    // A new segment starts at the end of the last one, so the lines form a
                    // connected chain. The first segment starts at a default VecXY.
                    if (mRefLines.Count != 0) { p1 = mRefLines[mRefLines.Count - 1].mP2; }
                    LengthAndAngle lenAndAngle = pbFreeGround.Controls[0] as LengthAndAngle;
                    BeaverDll.Common.VecXY p2 = GetVectorOverLengthAndAngle(lenAndAngle.dbLength.dValue, lenAndAngle.dbAngle.dValue);
                    // The vector from length and angle is relative, so adding p1 turns it into the
                    // absolute end point.
                    mRefLines.Add(new BeaverDll.Common.LineXY(p1, p2 + p1));
                }
                else if (btnEditWall.Checked) { TakeOverLengthAndAngle(); }
                // The input control is removed after either mode, which re-enables the mouse-move
                // preview.
                ClearControls(pbFreeGround.Controls);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Tolerance of 1e-5 is used to detect the exact axis angles in
        /// GetVectorOverLengthAndAngle.
        /// </summary>
        private bool IsEqual(double a, double b) { return (Math.Abs(a-b)<0.00001); }
        /// <summary>
        /// Berechnung des gerichteten Vektors aus Länge und Winkel
        /// </summary>
        /// <param name="len"></param>
        /// <param name="ang"></param>
        /// <returns></returns>
        private BeaverDll.Common.VecXY GetVectorOverLengthAndAngle(double len, double ang)
        {
            try
            {
                // Turns an angle in degrees, measured counter-clockwise from +X, into a vector of
                // length len. Returns null and logs the error if anything throws.
                double x, y;

                if (IsEqual(0, ang)) { x = 1; y = 0; }
                else if (IsEqual(0, ang)) { x = 0; y = 1; }
                else if (IsEqual(180, ang)) { x = -1; y = 0; }
                else if (IsEqual(270, ang) || IsEqual(-90, ang)) { x = 0; y = -1; }
                else if (ang < -90)
                {
                    // Angles below -90 are folded to their supplementary angle, with both signs
                    // negated. Example: -135 becomes 45, giving (-0.707, -0.707), the same as cos
                    // and sin of -135.
                    ang = 180 + ang;
                    x = -Math.Cos(ang / 180.0 * Math.PI);
                    y = -Math.Sin(ang / 180.0 * Math.PI);
                }
                else if (ang > -90 && ang < 0)
                {
                    // Angles between -90 and 0 use their absolute value with Y negated. Example:
                    // -30 gives (0.866, -0.5).
                    ang = -ang;
                    x = Math.Cos(ang / 180.0 * Math.PI);
                    y = -Math.Sin(ang / 180.0 * Math.PI);
                }
                else if (ang > 90)
                {
                    // Angles above 90 use 180 minus the angle with X negated. Example: 120 gives
                    // (-0.5, 0.866).
                    ang = 180 - ang;
                    x = -Math.Cos(ang / 180.0 * Math.PI);
                    y = Math.Sin(ang / 180.0 * Math.PI);
                }
                else
                {
                    // The remaining angles, 0 to 90 including exactly 90, use cos and sin
                    // directly; 90 gives (0, 1) up to rounding.
                    x = Math.Cos(ang / 180.0 * Math.PI);
                    y = Math.Sin(ang / 180.0 * Math.PI);
                }

                // Normalising before scaling makes the result exactly len long. A len of 0 gives a
                // zero vector.
                BeaverDll.Common.VecXY v = new BeaverDll.Common.VecXY(x, y);
                v.Normalize();
                return (v * len);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return null;
        }


        /// <summary>
        /// Anzeige von hellblauen Linien im FreeGroundImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbFreeGround_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // While an input control is open the preview is frozen, so the proposed values do
                // not move with the mouse.
                if (pbFreeGround.Controls.Count > 0) { return; }
                int mouseX = e.X; int mouseY = e.Y;
                // The preview point is snapped the same way as in the mouse-up handler, so what is
                // drawn matches what a click would produce.
                this.GetMousePt(ref mouseX, ref mouseY);
                BeaverDll.Common.VecXY mouseV = new BeaverDll.Common.VecXY((float)mouseX, (float)mouseY);
                if (btnNewWall.Checked)
                {
                    //neuen Schnitt zeichnen
                    if (pbFreeGround.Image != null) { pbFreeGround.Image.Dispose(); }
                    pbFreeGround.Image = (System.Drawing.Image)InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height, -1, mouseV, true);
                }
                else if (btnEditWall.Checked)
                {
                    //bestehenden Schnitt zeichnen
                    if (mRefLines == null || mRefLines.Count == 0) { return; }
                    // Selection uses the raw cursor position, while the snapped point is only
                    // passed in for drawing.
                    int selWall = GetSelectedFreeWallIndex(e.X, e.Y);
                    if (pbFreeGround.Image != null) { pbFreeGround.Image.Dispose(); }
                    pbFreeGround.Image = (System.Drawing.Image)InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height, selWall, mouseV, true);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Ortho-Modus / Aktueller Mouse-Punkt auf vorheriegen ausrichten
        /// </summary>
        /// <param name="mouseX"></param>
        /// <param name="mouseY"></param>
        private void GetMousePt(ref int mouseX, ref int mouseY)
        {
            try
            {
                // Changes the coordinates only in orthogonal mode; otherwise the mouse point is
                // used unchanged.
                if (!btnOrthogonal.Checked) { return; }
                int startX = (int)mMoveOnImage.X;
                int startY = (int)mMoveOnImage.Y;
                // With an existing chain, the reference is the last line's end point in pixels,
                // and the next segment is forced to be perpendicular to that line.
                if (mRefLines != null && mRefLines.Count > 0)
                {
                    BeaverDll.Common.LineXY refLine = mRefLines[mRefLines.Count - 1];
                    startX = (int)(refLine.mP2.X * mFactor + mMoveOnImage.X);
                    startY = (int)(-refLine.mP2.Y * mFactor + mMoveOnImage.Y);
                    double x = (int)(refLine.mP1.X * mFactor + mMoveOnImage.X);
                    double y = (int)(-refLine.mP1.Y * mFactor + mMoveOnImage.Y);
                    // (startX - x, startY - y) is the last line's direction in pixels, and n is
                    // that direction turned by 90 degrees.
                    BeaverDll.Common.VecXY n = new BeaverDll.Common.VecXY(-(startY - y), startX - x);
                    double z; double z2 = 0;
                    // The mouse is moved to the point GetSounderPoint returns for the line through
                    // the chain end along n. If that point is null, the mouse stays where it was.
                    BeaverDll.Common.VecXY s = BeaverDll.Common.VecXY.GetSounderPoint(new BeaverDll.Common.VecXY((float)startX, (float)startY),
                                                                                      new BeaverDll.Common.VecXY(startX + n.X, startY + n.Y),
                                                                                      new BeaverDll.Common.VecXY((float)mouseX, (float)mouseY), out z, ref z2);
                    if (s != null) { mouseX = (int)s.X; mouseY = (int)s.Y; }
                    return;
                }
                // Without lines, the segment from the origin snaps to whichever axis the mouse
                // moved along more. Example: from (100,100) to (160,120), dx 60 beats dy 20, so Y
                // becomes 100.
                int dist1 = Math.Abs(mouseX - startX);
                int dist2 = Math.Abs(mouseY - startY);
                if (dist1 > dist2) { mouseY = startY; }
                else { mouseX = startX; }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Änderung CheckBox Schnittlinie neu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewWall_Click(object sender, EventArgs e)
        { btnEditWall.Checked = false; }
        /// <summary>
        /// Änderung CheckBox Schnittlinie ändern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditWall_Click(object sender, EventArgs e)
        {
            // New and edit mode exclude each other.
            btnNewWall.Checked = false;
            // Edit mode cannot stay on when there are no section lines to select.
            if (mRefLines == null || mRefLines.Count == 0) { btnEditWall.Checked = false; }
        }

        /// <summary>
        /// Änderung CheckBox Schnittlinie löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelLastWall_Click(object sender, EventArgs e)
        {
            try
            {
                // Deleting leaves both drawing modes, so no pending preview refers to the removed
                // line.
                btnNewWall.Checked = false; btnEditWall.Checked = false;

                // With no lines, only a leftover input control is removed.
                if (mRefLines == null || mRefLines.Count == 0)
                {
                    ClearControls(pbFreeGround.Controls);
                    return;
                }
                // Only the last segment is removed, so the remaining chain stays connected.
                mRefLines.RemoveAt(mRefLines.Count - 1);
                pbFreeGround.Image = (System.Drawing.Image)InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height, -1, null, true);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
    }
}
