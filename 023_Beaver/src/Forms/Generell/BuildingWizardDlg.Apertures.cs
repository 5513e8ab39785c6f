/*
 * Draws one storey's outer and inner walls and their openings into a bitmap and turns mouse clicks
 * and moves on that picture into new, deleted or selected openings, depending on which of the
 * three mode buttons is checked. InitWallsImage maps model coordinates to pixels through mFactor
 * and mMoveOnImage and rebuilds mWallLines with one pixel line per wall and, under it, one pixel
 * line per opening. The mouse handlers hit-test against mWallLines, so a drawing must have
 * happened before any click or move can find a wall. mSelAper holds the wall and opening index
 * pair whose input controls are open; while it is set, hit-testing returns -1 and mouse moves are
 * ignored. Wall indices count the roof walls first and the storey's inner walls after them.
 */
namespace Beaver.Forms.Generell
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using BeaverDll.Common;
    using DevComponents.DotNetBar;
    using MCppLink;
    using MCppRoof;
    using Color = System.Drawing.Color;

    public partial class BuildingWizardDlg : Office2007Form
    {
        /// <summary>
        /// Liefert das Bitmap zur Anzeige des scheinbaren Umrisses des Rechteckbodens mit Aufschriften für die Längen.
        /// </summary>
        /// <param name="roof">Das Dachmodell.</param>
        /// <param name="storey">Das Stockwerk.</param>
        /// <param name="sizeX">Die Breite.</param>
        /// <param name="sizeY">Die Höhe.</param>
        /// <param name="wallSelIdx">Indes der selektierten Wand.</param>
        /// <param name="aperSelIdx">Selektierter Index der Öffnung.</param>
        /// <param name="mousePt">Mausposition.</param>
        /// <param name="clearControls">Soll der Steuerelemente-Container vorher gelöscht werden?</param>
        /// <returns>Bitmap bzw. null bei einem Fehler.</returns>
        private Bitmap InitWallsImage(RoofStyleW roof, Common.WizardStorey storey, int sizeX, int sizeY, int wallSelIdx = -1, int aperSelIdx = -1, VecXY mousePt = null, bool clearControls = true)
        {
            // Any exception is passed to Globals.AddError and the method then returns null instead
            // of a bitmap.
            try
            {
                // When clearControls is true, the input controls on pBApertures are removed
                // before anything is drawn. The mouse-move redraw passes false so that the
                // controls it creates survive.
                if (clearControls)
                {
                    ClearControls(this.pBApertures.Controls);
                }

                // With no roof model nothing is drawn, but the controls have already been cleared
                // when clearControls is true.
                if (roof == null)
                {
                    return null;
                }

                // Green frames the openings and inner walls, red marks the opening being placed or
                // the selected one, and gray outlines the outer walls; all five GDI objects are
                // disposed at the end of the try block.
                Pen penFrame = new Pen(Brushes.Green, 2);
                Pen penNewApertur = new Pen(Brushes.Red, 2);
                Pen penSilhuette = new Pen(Brushes.Gray);

                HatchBrush roundRoofBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray);
                HatchBrush innerWallBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Green, Color.LightGreen);

                // Bounding box in model units over the start and end points (Org and Org + Dir) of
                // every non-null roof wall; it is only used to fit the drawing into the image.
                double minX = 0.0, maxX = 0.0, minY = 0.0, maxY = 0.0;
                for (int i = 0; i < roof.CntWalls(); i++)
                {
                    RoofWallW wall = roof.GetWallPtr(i, true);
                    if (wall != null)
                    {
                        EqRayW rayW = wall.GetStr();

                        // The first wall seeds the box; the others only widen it.
                        if (i == 0)
                        {
                            minX = Math.Min(rayW.OrgX, rayW.OrgX + rayW.DirX);
                            maxX = Math.Max(rayW.OrgX, rayW.OrgX + rayW.DirX);
                            minY = Math.Min(rayW.OrgY, rayW.OrgY + rayW.DirY);
                            maxY = Math.Max(rayW.OrgY, rayW.OrgY + rayW.DirY);
                        }
                        else
                        {
                            minX = Math.Min(minX, Math.Min(rayW.OrgX, rayW.OrgX + rayW.DirX));
                            maxX = Math.Max(maxX, Math.Max(rayW.OrgX, rayW.OrgX + rayW.DirX));
                            minY = Math.Min(minY, Math.Min(rayW.OrgY, rayW.OrgY + rayW.DirY));
                            maxY = Math.Max(maxY, Math.Max(rayW.OrgY, rayW.OrgY + rayW.DirY));
                        }
                    }
                }

                // Image Y grows downward, so the Y range is mirrored: a model range of 2..7
                // becomes -7..-2, matching the -Y used in every point conversion below.
                double tmpMin = -minY;
                minY = -maxY;
                maxY = tmpMin;

                // Border is an 80 pixel margin. ComputeFactorAndMoveOnImage sets mFactor and
                // mMoveOnImage, which all later conversions use as px = x * mFactor + move.X and
                // py = -y * mFactor + move.Y; with mFactor 20 and move (100, 300), model point (2,
                // 3) lands at pixel (140, 240).
                int border = 80;
                this.ComputeFactorAndMoveOnImage(sizeX, sizeY, border, minX, minY, maxX, maxY);

                Bitmap bmp = new Bitmap(sizeX, sizeY);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // mWallLines is rebuilt on every drawing, so its pixel lines always match the
                    // scale of the image currently shown.
                    this.mWallLines = new List<KeyValuePair<LineXY, List<LineXY>>>();
                    for (int i = 0; i < roof.CntWalls(); i++)
                    {
                        RoofWallW wall = roof.GetWallPtr(i, true);
                        if (wall != null)
                        {
                            EqRayW rayW = wall.GetStr();
                            // Left-hand normal of the wall direction, scaled to the wall
                            // thickness, gives the offset from the wall's axis to its other face.
                            VecXY dir = new VecXY(-rayW.DirY, rayW.DirX);
                            dir.Normalize();

                            dir *= storey.WallThick;
                            // The four corners run start, end, end + thickness, start + thickness,
                            // so the polygon is the wall's band in plan.
                            Point[] ptsS = new Point[4];
                            ptsS[0] = new Point((int)(rayW.OrgX * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-rayW.OrgY * this.mFactor) + (int)this.mMoveOnImage.Y);
                            ptsS[1] = new Point((int)((rayW.OrgX + rayW.DirX) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + rayW.DirY) * this.mFactor) + (int)this.mMoveOnImage.Y);
                            ptsS[2] = new Point((int)((rayW.OrgX + rayW.DirX + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + rayW.DirY + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y);
                            ptsS[3] = new Point((int)((rayW.OrgX + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y);
                            g.FillPolygon(roundRoofBrush, ptsS);
                            g.DrawPolygon(penSilhuette, ptsS);

                            // Key is the wall's axis edge in pixels from start to end; the value
                            // list receives one pixel line per opening, in the same order as the
                            // wall's mApers.
                            KeyValuePair<LineXY, List<LineXY>> keyValue =
                                new KeyValuePair<LineXY, List<LineXY>>(new LineXY(new VecXY(ptsS[0].X, ptsS[0].Y), new VecXY(ptsS[1].X, ptsS[1].Y)), new List<LineXY>());
                            this.mWallLines.Add(keyValue);

                            // Zeichne die einzelnen Öffnungen.
                            Common.WizardWall wallS = storey.mWizWalls[i];
                            // Outer wall i takes its openings from storey.mWizWalls at the same
                            // index i. Because axisDir is unit length, mPosition and mWidth are
                            // model distances along the wall from its origin.
                            VecXY axisDir = new VecXY(rayW.DirX, rayW.DirY);
                            axisDir.Normalize();

                            for (int j = 0; j < wallS.mApers.Count; j++)
                            {
                                // For a wall along +X with mPosition 1.5 and mWidth 0.9, the
                                // opening spans x = 1.5 to 2.4 across the full wall thickness.
                                VecXY posDir = axisDir * wallS.mApers[j].mPosition;
                                VecXY widthDir = axisDir * wallS.mApers[j].mWidth;

                                // Öffnung als Rechteck zeichnen.
                                ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 0);
                                ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + widthDir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + widthDir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 1);
                                ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + widthDir.X + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + widthDir.Y + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 2);
                                ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 3);
                                // White fill erases the wall hatching so that the opening shows as
                                // a gap in the wall.
                                g.FillPolygon(Brushes.White, ptsS);
                                g.DrawPolygon(penFrame, ptsS);

                                // Index j of this list matches mApers[j];
                                // GetSelWallLineApertureIndex and the rollback in
                                // pBApertures_MouseMove both depend on that.
                                keyValue.Value.Add(new LineXY(new VecXY(ptsS[0].X, ptsS[0].Y), new VecXY(ptsS[1].X, ptsS[1].Y)));

                                // Type 0 gets an extra outline strip between 40 % and 60 % of the
                                // wall thickness inside the opening.
                                if (wallS.mApers[j].mType == 0) // Türfüllung.
                                {
                                    ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + dir.X * 0.4) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + dir.Y * 0.4) * this.mFactor) + (int)this.mMoveOnImage.Y), 0);
                                    ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + widthDir.X + dir.X * 0.4) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + widthDir.Y + dir.Y * 0.4) * this.mFactor) + (int)this.mMoveOnImage.Y), 1);
                                    ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + widthDir.X + dir.X * 0.6) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + widthDir.Y + dir.Y * 0.6) * this.mFactor) + (int)this.mMoveOnImage.Y), 2);
                                    ptsS.SetValue(new Point((int)((rayW.OrgX + posDir.X + dir.X * 0.6) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.OrgY + posDir.Y + dir.Y * 0.6) * this.mFactor) + (int)this.mMoveOnImage.Y), 3);
                                    g.DrawPolygon(penFrame, ptsS);
                                }
                            }

                            // Preview of the opening to be placed, drawn only on the wall under
                            // the cursor while the new-opening mode is checked.
                            if (this.btnNewAperture.Checked && wallSelIdx == i && mousePt != null)
                            {
                                LineXY left = this.mWallLines[i].Key;
                                // The preview works in pixel space from the stored screen line, so
                                // its axis and normal are already scaled and Y-mirrored.
                                axisDir = new VecXY(left.Dir.X, left.Dir.Y);
                                axisDir.Normalize();
                                // Mirroring Y flips the side of the normal: model normal (-Dy, Dx)
                                // maps to pixel (-Dy, -Dx), which is the negative of this pixel
                                // normal (Dy, Dx), so the corners below subtract dir to reach the
                                // wall's thickness side.
                                dir = new VecXY(-axisDir.Y, axisDir.X);
                                dir *= this.mFactor * storey.WallThick;
                                double dist;
                                double param = 0.0;
                                // pt is the point that GetSounderPoint returns on the wall line
                                // for the mouse position; it anchors the preview and, in the mouse
                                // handlers, its distance from mP1 becomes the opening's position.
                                VecXY pt = VecXY.GetSounderPoint(left.mP1, left.mP2, mousePt, out dist, ref param);
                                // The preview width is mLastAperture's model width converted to
                                // pixels.
                                VecXY widthDir = axisDir * (this.mLastAperture.mWidth * this.mFactor);
                                ptsS.SetValue(new Point((int)(pt.X), (int)(pt.Y)), 0);
                                ptsS.SetValue(new Point((int)(pt.X + widthDir.X), (int)(pt.Y + widthDir.Y)), 1);
                                ptsS.SetValue(new Point((int)(pt.X + widthDir.X - dir.X), (int)(pt.Y + widthDir.Y - dir.Y)), 2);
                                ptsS.SetValue(new Point((int)(pt.X - dir.X), (int)(pt.Y - dir.Y)), 3);
                                g.FillPolygon(Brushes.White, ptsS);
                                g.DrawPolygon(penNewApertur, ptsS);
                            }
                        }
                    }

                    // Inner walls are drawn after all outer walls, so their mWallLines entries
                    // follow the roof walls.
                    if (storey.mInnerWalls != null)
                    {
                        // lineIdx is the index under which each inner wall's entry sits in
                        // mWallLines; it is compared with wallSelIdx for the preview.
                        int lineIdx = roof.CntWalls();
                        for (int i = 0; i < storey.mInnerWalls.Count; i++)
                        {
                            Common.WizardWall wallS = storey.mInnerWalls[i];
                            // Inner walls take their axis from WizardWall.mAxis instead of the
                            // roof model, but are converted to pixels the same way.
                            EqRay rayW = wallS.mAxis;
                            VecXY dir = new VecXY(-rayW.Dir.Y, rayW.Dir.X);
                            dir.Normalize();

                            // Inner walls use InnerWallThick and are filled with the green hatch,
                            // which tells them apart from the gray outer walls.
                            dir *= storey.InnerWallThick;
                            Point[] ptsS = new Point[4];
                            ptsS[0] = new Point((int)(rayW.Org.X * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-rayW.Org.Y * this.mFactor) + (int)this.mMoveOnImage.Y);
                            ptsS[1] = new Point((int)((rayW.Org.X + rayW.Dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + rayW.Dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y);
                            ptsS[2] = new Point((int)((rayW.Org.X + rayW.Dir.X + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + rayW.Dir.Y + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y);
                            ptsS[3] = new Point((int)((rayW.Org.X + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y);
                            g.FillPolygon(innerWallBrush, ptsS);
                            g.DrawPolygon(penFrame, ptsS);

                            KeyValuePair<LineXY, List<LineXY>> keyValue =
                                new KeyValuePair<LineXY, List<LineXY>>(new LineXY(new VecXY(ptsS[0].X, ptsS[0].Y), new VecXY(ptsS[1].X, ptsS[1].Y)), new List<LineXY>());
                            this.mWallLines.Add(keyValue);

                            // Zeichne die einzelnen Öffnungen.
                            VecXY axisDir = new VecXY(rayW.Dir.X, rayW.Dir.Y);
                            axisDir.Normalize();

                            // Openings on inner walls are drawn and recorded exactly as on outer
                            // walls, including the extra strip for type 0.
                            for (int j = 0; j < wallS.mApers.Count; j++)
                            {
                                VecXY posDir = axisDir * wallS.mApers[j].mPosition;
                                VecXY widthDir = axisDir * wallS.mApers[j].mWidth;

                                // Öffnung als Rechteck zeichnen.
                                ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 0);
                                ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + widthDir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + widthDir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 1);
                                ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + widthDir.X + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + widthDir.Y + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 2);
                                ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + dir.X) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + dir.Y) * this.mFactor) + (int)this.mMoveOnImage.Y), 3);
                                g.FillPolygon(Brushes.White, ptsS);
                                g.DrawPolygon(penFrame, ptsS);

                                keyValue.Value.Add(new LineXY(new VecXY(ptsS[0].X, ptsS[0].Y), new VecXY(ptsS[1].X, ptsS[1].Y)));

                                if (wallS.mApers[j].mType == 0) // Türfüllung.
                                {
                                    ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + dir.X * 0.4) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + dir.Y * 0.4) * this.mFactor) + (int)this.mMoveOnImage.Y), 0);
                                    ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + widthDir.X + dir.X * 0.4) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + widthDir.Y + dir.Y * 0.4) * this.mFactor) + (int)this.mMoveOnImage.Y), 1);
                                    ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + widthDir.X + dir.X * 0.6) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + widthDir.Y + dir.Y * 0.6) * this.mFactor) + (int)this.mMoveOnImage.Y), 2);
                                    ptsS.SetValue(new Point((int)((rayW.Org.X + posDir.X + dir.X * 0.6) * this.mFactor) + (int)this.mMoveOnImage.X, (int)(-(rayW.Org.Y + posDir.Y + dir.Y * 0.6) * this.mFactor) + (int)this.mMoveOnImage.Y), 3);
                                    g.DrawPolygon(penFrame, ptsS);
                                }
                            }

                            // The preview is matched against lineIdx, since wallSelIdx counts
                            // outer walls first.
                            if (this.btnNewAperture.Checked && wallSelIdx == lineIdx && mousePt != null)
                            {
                                LineXY left = this.mWallLines[lineIdx].Key;
                                axisDir = new VecXY(left.Dir.X, left.Dir.Y);
                                axisDir.Normalize();
                                dir = new VecXY(-axisDir.Y, axisDir.X);
                                // The thickness offset uses InnerWallThick in pixels; the sign
                                // reasoning is the same as for outer walls.
                                dir *= this.mFactor * storey.InnerWallThick;
                                double dist;
                                double param = 0.0;
                                VecXY pt = VecXY.GetSounderPoint(left.mP1, left.mP2, mousePt, out dist, ref param);
                                VecXY widthDir = axisDir * (this.mLastAperture.mWidth * this.mFactor);
                                ptsS.SetValue(new Point((int)(pt.X), (int)(pt.Y)), 0);
                                ptsS.SetValue(new Point((int)(pt.X + widthDir.X), (int)(pt.Y + widthDir.Y)), 1);
                                ptsS.SetValue(new Point((int)(pt.X + widthDir.X - dir.X), (int)(pt.Y + widthDir.Y - dir.Y)), 2);
                                ptsS.SetValue(new Point((int)(pt.X - dir.X), (int)(pt.Y - dir.Y)), 3);
                                g.FillPolygon(Brushes.White, ptsS);
                                g.DrawPolygon(penNewApertur, ptsS);
                            }

                            lineIdx++;
                        }
                    }

                    // Outside the new-opening mode, a hovered or selected opening is marked by a
                    // red line along its axis edge.
                    if (wallSelIdx != -1 && !this.btnNewAperture.Checked && aperSelIdx != -1)
                    {
                        // The count check keeps an opening index from an earlier drawing from
                        // reading past the end of this wall's list.
                        if (this.mWallLines[wallSelIdx].Value.Count > aperSelIdx)
                        {
                            g.DrawLine(penNewApertur, new Point((int)this.mWallLines[wallSelIdx].Value[aperSelIdx].mP1.X, (int)this.mWallLines[wallSelIdx].Value[aperSelIdx].mP1.Y), new Point((int)this.mWallLines[wallSelIdx].Value[aperSelIdx].mP2.X, (int)this.mWallLines[wallSelIdx].Value[aperSelIdx].mP2.Y));
                        }
                    }
                }

                // The pens and brushes are disposed here; the bitmap is handed to the caller.
                penFrame.Dispose();
                penNewApertur.Dispose();
                penSilhuette.Dispose();
                roundRoofBrush.Dispose();
                innerWallBrush.Dispose();
                return bmp;
            }
            catch (Exception exc)
            {
                // Errors are only logged; the caller receives null and assigns it to the picture
                // box.
                Globals.AddError(exc);
            }

            return null;
        }

        private void btnNewAperture_Click(object sender, EventArgs e)
        {
            // The three mode buttons act as a group: checking one unchecks the other two.
            this.btnDelAperture.Checked = this.btnEditAperture.Checked = false;

            // Evtl. noch vorhandene Öffnungen seichern.
            if (this.mSelAper != null)
            {
                this.SetControlValuesToAperture(this.mSelAper.mKey, this.mSelAper.mValue);
            }

            // Clearing mSelAper and the controls lets hit-testing in the mouse handlers work
            // again.
            this.mSelAper = null;
            ClearControls(this.pBApertures.Controls);
        }

        private void btnDelAperture_Click(object sender, EventArgs e)
        {
            // Delete mode likewise turns off the edit and new modes and saves any pending input
            // first.
            this.btnEditAperture.Checked = this.btnNewAperture.Checked = false;

            // Evtl. noch vorhandene Öffnungen seichern.
            if (this.mSelAper != null)
            {
                this.SetControlValuesToAperture(this.mSelAper.mKey, this.mSelAper.mValue);
            }

            this.mSelAper = null;
            ClearControls(this.pBApertures.Controls);
        }

        private void btnEditAperture_Click(object sender, EventArgs e)
        {
            // Edit mode turns off the other two modes and saves any pending input before clearing
            // the selection.
            this.btnDelAperture.Checked = this.btnNewAperture.Checked = false;

            // Evtl. noch vorhandene Öffnungen seichern.
            if (this.mSelAper != null)
            {
                this.SetControlValuesToAperture(this.mSelAper.mKey, this.mSelAper.mValue);
            }

            this.mSelAper = null;
            ClearControls(this.pBApertures.Controls);
        }

        private void cmBStoreys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On a storey change the selection is dropped without saving, the picture is redrawn
            // for the new storey, and all modes are unchecked.
            this.mSelAper = null;
            this.pBApertures.Image = this.InitWallsImage(this.mRoofStyle, this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex], this.pBApertures.Size.Width, this.pBApertures.Size.Height);
            this.btnDelAperture.Checked = this.btnNewAperture.Checked = this.btnEditAperture.Checked = false;
        }

        private void pBApertures_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Before the first drawing there are no wall lines to hit-test.
                if (this.mWallLines == null)
                {
                    return;
                }

                VecXY position = new VecXY(e.X, e.Y);

                // Ermittle die zu untersuchende Wandlinie.
                int wallIdx = -1;
                int aperIdx = -1;
                // A right click cancels everything: no opening selected, no mode active, and the
                // picture redrawn without highlights.
                if (e.Button == MouseButtons.Right)
                {
                    this.mSelAper = null;
                    this.btnNewAperture.Checked = false;
                    this.btnDelAperture.Checked = false;
                    this.btnEditAperture.Checked = false;
                    this.pBApertures.Image = this.InitWallsImage(this.mRoofStyle, this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex], this.pBApertures.Width, this.pBApertures.Height);
                    return;
                }

                if (this.btnNewAperture.Checked)
                {
                    // While an opening's controls are open, further clicks in new mode do nothing.
                    if (this.mSelAper != null)
                    {
                        return;
                    }

                    // -1 means no wall segment lay within reach of the click.
                    wallIdx = this.GetSelWallLineIndex(position);
                    if (wallIdx != -1)
                    {
                        Common.WizardWall wall = this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].GetWizardWall(wallIdx);
                        LineXY left = this.mWallLines[wallIdx].Key;
                        double dist;
                        double param = 0.0;
                        VecXY pt = VecXY.GetSounderPoint(left.mP1, left.mP2, position, out dist, ref param);
                        // The new opening copies mLastAperture; only its position comes from the
                        // click.
                        Common.WizardAperture aper = new Common.WizardAperture(this.mLastAperture);
                        // The pixel distance from the wall start, divided by mFactor, gives the
                        // model position: with mFactor 50 and pt 125 px from mP1, mPosition is
                        // 2.5.
                        aper.mPosition = pt.GetDistanceTo(left.mP1) / this.mFactor;
                        // The opening is added to the wall, and the wall is then stored back into
                        // the storey through SetWizardWall.
                        wall.mApers.Add(aper);
                        this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].SetWizardWall(wallIdx, wall);
                        // The new opening is the last in mApers, and selecting it opens its input
                        // controls below.
                        this.mSelAper = new KeyValue<int, int>(wallIdx, wall.mApers.Count - 1);
                        // The redraw happens before the controls are created, because it rebuilds
                        // mWallLines and clears the old controls.
                        this.pBApertures.Image = this.InitWallsImage(this.mRoofStyle, this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex], this.pBApertures.Width, this.pBApertures.Height, -1, -1, null, true);
                        this.CreateApertureDimensionAndControls(true);
                    }
                }
                else if (this.btnDelAperture.Checked)
                {
                    // Delete mode removes the opening under the cursor; if no wall or no opening
                    // is hit, aperIdx stays -1 and nothing changes.
                    wallIdx = this.GetSelWallLineIndex(position);
                    aperIdx = this.GetSelWallLineApertureIndex(position, wallIdx);
                    if (aperIdx != -1)
                    {
                        Common.WizardWall wall = this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].GetWizardWall(wallIdx);
                        // No redraw happens here; the picture shows the removal on the next
                        // redraw, for example from pBApertures_MouseMove.
                        wall.mApers.RemoveAt(aperIdx);
                        this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].SetWizardWall(wallIdx, wall);
                    }
                }
                else if (this.btnEditAperture.Checked)
                {
                    wallIdx = this.GetSelWallLineIndex(position);
                    aperIdx = this.GetSelWallLineApertureIndex(position, wallIdx);
                    if (aperIdx != -1)
                    {
                        // isSelAper becomes true only when a different opening from the one just
                        // clicked is held in mSelAper.
                        bool isSelAper = false;
                        if (this.mSelAper != null)
                        {
                            isSelAper = wallIdx != this.mSelAper.mKey || aperIdx != this.mSelAper.mValue;
                        }

                        if (isSelAper)
                        {
                            // The previous opening's control values are saved and the picture is
                            // redrawn without it before the newly clicked opening is selected.
                            this.SetControlValuesToAperture(this.mSelAper.mKey, this.mSelAper.mValue);
                            this.mSelAper = null;
                            this.pBApertures.Image = this.InitWallsImage(this.mRoofStyle, this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex], this.pBApertures.Width, this.pBApertures.Height);
                        }

                        // The clicked opening becomes the selection and its input controls are
                        // created.
                        this.mSelAper = new KeyValue<int, int>(wallIdx, aperIdx);
                        this.CreateApertureDimensionAndControls(true);
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Liefert den Index der aktuell zu verarbeitenden Dachwand.
        /// </summary>
        /// <param name="p">Die zu untersuchende Position.</param>
        /// <param name="maxDis">Der Maximalabstand der Dachwand von der Position, der gültig ist.</param>
        /// <returns>Index der aktuell zu verarbeitenden Dachwand.</returns>
        private int GetSelWallLineIndex(VecXY p, double maxDis = 200)
        {
            try
            {
                // While an opening is selected, no wall can be picked, which freezes hit-testing
                // until the selection is cleared.
                if (this.mWallLines == null || this.mSelAper != null)
                {
                    return -1;
                }

                int result = -1;
                // actDis starts at maxDis (200 pixels by default), so walls farther away than that
                // are never returned.
                double actDis = maxDis;
                for (int i = 0; i < this.mWallLines.Count; i++)
                {
                    LineXY left = this.mWallLines[i].Key;
                    double dist;
                    double param = 0.0;
                    // Each wall line is tested with the point that GetSounderPoint returns for p.
                    VecXY pt = VecXY.GetSounderPoint(left.mP1, left.mP2, p, out dist, ref param);
                    // Lines are only considered when that point lies on the segment within a 0.1
                    // pixel tolerance, so clicks past a wall's ends do not pick it.
                    if (VecXY.IsPointOnLine(pt, left.mP1, left.mP2, 0.1))
                    {
                        if (actDis > p.GetDistanceTo(pt))
                        {
                            actDis = p.GetDistanceTo(pt);
                            result = i;
                        }
                    }
                }

                return result;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return -1;
        }

        /// <summary>
        /// Liefert den Index der zu verarbeitenden Dachwand-Öffnungen.
        /// </summary>
        /// <param name="p">Der zu prüfende Position.</param>
        /// <param name="selWallIdx">Der Index der aktuellen zu verarbeitenden Dachwand.</param>
        /// <returns>Index der zu verarbeitenden Dachwand-Öffnungen.</returns>
        private int GetSelWallLineApertureIndex(VecXY p, int selWallIdx)
        {
            try
            {
                // Returns -1 when no wall was found, when no drawing exists yet, or while an
                // opening is selected.
                if (this.mWallLines == null || this.mSelAper != null || selWallIdx == -1)
                {
                    return -1;
                }

                // The search runs over the opening lines stored for that wall, whose indices match
                // the wall's mApers.
                return GetSelLineIndex(this.mWallLines[selWallIdx].Value, p, false);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return -1;
        }

        private void pBApertures_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover feedback is off while an opening's controls are open.
                if (this.mWallLines == null || this.mSelAper != null)
                {
                    return;
                }

                VecXY position = new VecXY(e.X, e.Y);

                int wallIdx = -1;
                int aperIdx = -1;
                // New mode only needs the wall; the edit and delete modes also need the opening
                // under the cursor so it can be highlighted.
                if (this.btnNewAperture.Checked)
                {
                    wallIdx = this.GetSelWallLineIndex(position);
                }
                else if (this.btnEditAperture.Checked || this.btnDelAperture.Checked)
                {
                    wallIdx = this.GetSelWallLineIndex(position);
                    aperIdx = this.GetSelWallLineApertureIndex(position, wallIdx);
                }

                // The previous bitmap is disposed before a new one is assigned, since this runs on
                // every mouse move.
                if (this.pBApertures.Image != null)
                {
                    this.pBApertures.Image.Dispose();
                }

                // false keeps the controls on pBApertures; the position drives the red preview in
                // new mode.
                this.pBApertures.Image = this.InitWallsImage(this.mRoofStyle, this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex], this.pBApertures.Width, this.pBApertures.Height, wallIdx, aperIdx, position, false);

                // In new mode the dimension controls are shown for a temporary opening at the
                // cursor and removed again in the same call.
                if (this.btnNewAperture.Checked && wallIdx != -1)
                {
                    Common.WizardWall wall = this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].GetWizardWall(wallIdx);
                    LineXY left = this.mWallLines[wallIdx].Key;
                    double dist;
                    double param = 0.0;
                    VecXY pt = VecXY.GetSounderPoint(left.mP1, left.mP2, position, out dist, ref param);
                    // Position is derived exactly as in pBApertures_MouseUp, so the preview
                    // matches what a click would create.
                    Common.WizardAperture aper = new Common.WizardAperture(this.mLastAperture);
                    aper.mPosition = pt.GetDistanceTo(left.mP1) / this.mFactor;

                    VecXY projectDir = VecXY.Normalize(left.Dir);
                    VecXY posDir = projectDir * (aper.mPosition * this.mFactor);
                    VecXY widthDir = projectDir * (aper.mWidth * this.mFactor);
                    // The temporary opening line is built in pixels along the wall line, keeping
                    // mWallLines[wallIdx].Value in step with mApers while the controls are
                    // created.
                    this.mWallLines[wallIdx].Value.Add(new LineXY(left.mP1 + posDir, left.mP1 + posDir + widthDir));

                    // Kompletten Dialog zur Eingabe der Längen anzeigen.
                    wall.mApers.Add(aper);
                    // The temporary opening is stored and selected so that
                    // CreateApertureDimensionAndControls has something to measure.
                    this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].SetWizardWall(wallIdx, wall);
                    this.mSelAper = new KeyValue<int, int>(wallIdx, wall.mApers.Count - 1);
                    // Called with false, unlike the calls in pBApertures_MouseUp, which pass true.
                    this.CreateApertureDimensionAndControls(false);

                    // The temporary state is removed again: selection first, then the pixel line,
                    // then the opening.
                    this.mSelAper = null;
                    // This must run before mApers.RemoveAt, while Count - 1 still points at the
                    // temporary entry in both lists.
                    this.mWallLines[wallIdx].Value.RemoveAt(wall.mApers.Count - 1);
                    wall.mApers.RemoveAt(wall.mApers.Count - 1);
                    this.mBuilding.mStoreys[this.cmBStoreys.SelectedIndex].SetWizardWall(wallIdx, wall);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
    }
}
