/*
 * Draws a storey's outer and inner walls as a plan bitmap for pBInnerWalls and lets the user
 * position inner walls against an outer wall. InitInnerWallsImage draws the walls and rebuilds
 * mWallLines: the outer wall axes come first, then the inner wall axes, then an optional preview
 * line for a new wall, all in pixel coordinates. CreateInnerWallDimensionAndControls indexes
 * mWallLines by that same layout, so it must run after the image is drawn. It draws dimension
 * lines and places two DoubleBox editors tagged 0 and 1 for the distances. When one of those
 * boxes, or the length box from ShowLengthAndAngleInnerWalls, loses focus, DbInnerWalls_Leave
 * moves or resizes the inner wall axis and rebuilds the picture and controls. They all share
 * mSelAper, whose mKey is the outer wall index and whose mValue is the inner wall index or -1,
 * along with the model-to-pixel mapping held in mFactor and mMoveOnImage.
 */
using DevComponents.Editors;
using System.Windows.Forms;

namespace Beaver.Forms.Generell
{
    public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Zeichnet ein Bitmap zur Grundrissanzeige mit eigenen Vordergrundfarbe
        /// </summary>
        /// <param name="roof">Das Dach, ohne Dach gibt es kein Bild</param>
        /// <param name="storey">Das Geschoss mit den Waenden</param>
        /// <param name="sizeX">Groesse in X</param>
        /// <param name="sizeY">Groesse in Y</param>
        /// <param name="wallSelIdx">Index der ausgewaehlten Wandlinie oder -1</param>
        /// <param name="mousePt">Nur im Zusammenhang mit mSelAper und wallSelIdx gegeben</param>
        /// <param name="clearControls">Entfernt vorher die Controls aus dem Bild</param>
        private System.Drawing.Bitmap InitInnerWallsImage(MCppRoof.RoofStyleW roof, Beaver.Common.WizardStorey storey,
            int sizeX, int sizeY, int wallSelIdx = -1, BeaverDll.Common.VecXY mousePt = null, bool clearControls = true)
        {
            // Any exception is passed to Globals.AddError and the method returns null, so a caller
            // must handle a missing image.
            try
            {
                // Controls are removed before the roof check, so a call with no roof still clears
                // the overlaid editors.
                if (clearControls)
                {
                    ClearControls(pBInnerWalls.Controls);
                }
                // Without a roof no plan is drawn and null is returned.
                if (roof == null)
                {
                    return null;
                }
                // Green pen and hatch mark inner walls, red marks the selected line or preview,
                // and gray marks outer walls.
                System.Drawing.Pen swNew = new System.Drawing.Pen(System.Drawing.Brushes.Green, 2f);
                System.Drawing.Drawing2D.HatchBrush hbNew = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal,
                    System.Drawing.Color.Green, System.Drawing.Color.LightGreen);
                System.Drawing.Pen swSel = new System.Drawing.Pen(System.Drawing.Brushes.Red, 2f);
                System.Drawing.Pen swNorm = new System.Drawing.Pen(System.Drawing.Brushes.Gray);
                System.Drawing.Drawing2D.HatchBrush hbNorm = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal,
                    System.Drawing.Color.Gray, System.Drawing.Color.LightGray);

                // The bounding box starts at zero and is seeded from the first wall. If the storey
                // has no outer walls, it stays at all zeros.
                double minX = 0.0;
                double minY = 0.0;
                double maxX = 0.0;
                double maxY = 0.0;
                //Wir suchen die Start- und Endpunkte
                for (int i = 0; i < storey.mWizWalls.Count; i++)
                {
                    // Each axis contributes both of its end points, Org and Org + Dir, to the
                    // bounding box.
                    BeaverDll.Common.EqRay axis = storey.mWizWalls[i].mAxis;
                    if (i == 0)
                    {
                        minX = System.Math.Min(axis.Org.X, axis.Org.X + axis.Dir.X);
                        maxX = System.Math.Max(axis.Org.X, axis.Org.X + axis.Dir.X);
                        minY = System.Math.Min(axis.Org.Y, axis.Org.Y + axis.Dir.Y);
                        maxY = System.Math.Max(axis.Org.Y, axis.Org.Y + axis.Dir.Y);
                    }
                    else
                    {
                        minX = System.Math.Min(minX, System.Math.Min(axis.Org.X, axis.Org.X + axis.Dir.X));
                        maxX = System.Math.Max(maxX, System.Math.Max(axis.Org.X, axis.Org.X + axis.Dir.X));
                        minY = System.Math.Min(minY, System.Math.Min(axis.Org.Y, axis.Org.Y + axis.Dir.Y));
                        maxY = System.Math.Max(maxY, System.Math.Max(axis.Org.Y, axis.Org.Y + axis.Dir.Y));
                    }
                }
                // Y is negated because image rows grow downwards, so the Y range is mirrored. For
                // walls spanning y = 0 to 10, minY becomes -10 and maxY becomes 0.
                double tmp = -minY;
                minY = -maxY;
                maxY = tmp;
                // Every point below is mapped as x * mFactor + mMoveOnImage.X and -y * mFactor +
                // mMoveOnImage.Y, using the values this call works with for a margin of remSpace
                // pixels.
                int remSpace = 80; //An jeder Kante sollen 80 Pixel Platz sein
                ComputeFactorAndMoveOnImage(sizeX, sizeY, remSpace, minX, minY, maxX, maxY);
                System.Drawing.Bitmap img = new System.Drawing.Bitmap(sizeX, sizeY);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img))
                {
                    // The white background matters later: the new-wall preview is filled white to
                    // stand out over it.
                    g.Clear(System.Drawing.Color.White);
                    // The list is rebuilt on every draw. Each key is a wall axis in pixel
                    // coordinates, and each value list starts empty.
                    mWallLines = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<BeaverDll.Common.LineXY, 
                        System.Collections.Generic.List<BeaverDll.Common.LineXY>>>();
                    roof.CntWalls();

                    //jetzt mit den Winkeln haengen lassen
                    BeaverDll.Common.LineXY newAufWinklLine = null;
                    for (int i = 0; i < storey.mWizWalls.Count; i++)
                    {
                        BeaverDll.Common.EqRay axis = storey.mWizWalls[i].mAxis;
                        // Direction components smaller than 0.00001 are snapped to zero, so nearly
                        // axis-parallel outer walls draw as straight pixel lines. The snapped
                        // values are also used for the end point.
                        double vecY = axis.Dir.Y; ;
                        if (System.Math.Abs(vecY) < 0.00001)
                        {
                            vecY = 0;
                        }
                        double vecX = axis.Dir.X;
                        if (System.Math.Abs(vecX) < 0.00001)
                        {
                            vecX = 0;
                        }
                        // (-Y, X) is the left-hand normal of the axis. Scaled to WallThick, it
                        // gives the wall band on one side of the axis. For example, Dir (5, 0)
                        // gives (0, WallThick).
                        BeaverDll.Common.VecXY vecWall = new BeaverDll.Common.VecXY(-vecY, vecX);
                        vecWall.Normalize();
                        vecWall *= storey.WallThick;

                        // The four corners are Org, Org + Dir, then both shifted by the thickness
                        // normal. With mFactor 10 and a move of (80, 300), model point (2, 3) maps
                        // to pixel (100, 270).
                        System.Collections.Generic.List<System.Drawing.Point> pts = new System.Collections.Generic.List<System.Drawing.Point>(4)
                        {
                            new System.Drawing.Point((int)(axis.Org.X * mFactor) + (int)mMoveOnImage.X, 
                                (int)(-axis.Org.Y * mFactor) + (int)mMoveOnImage.Y),
                            new System.Drawing.Point((int)((axis.Org.X + vecX) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(axis.Org.Y + vecY) * mFactor) + (int)mMoveOnImage.Y),
                            new System.Drawing.Point((int)((axis.Org.X + vecX + vecWall.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(axis.Org.Y + vecY + vecWall.Y) * mFactor) + (int)mMoveOnImage.Y),
                            new System.Drawing.Point((int)((axis.Org.X + vecWall.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(axis.Org.Y + vecWall.Y) * mFactor) + (int)mMoveOnImage.Y)
                        };
                        g.FillPolygon(hbNorm, pts.ToArray());
                        g.DrawPolygon(swNorm, pts.ToArray());


                        // Only the axis edge, pts[0] to pts[1], is kept, so entry i in mWallLines
                        // is outer wall i.
                        System.Collections.Generic.KeyValuePair<BeaverDll.Common.LineXY, System.Collections.Generic.List<BeaverDll.Common.LineXY>> axApWall = 
                            new System.Collections.Generic.KeyValuePair<BeaverDll.Common.LineXY, System.Collections.Generic.List<BeaverDll.Common.LineXY>>(
                            new BeaverDll.Common.LineXY(new BeaverDll.Common.VecXY(pts[0].X, pts[0].Y),
                                new BeaverDll.Common.VecXY(pts[1].X, pts[1].Y)), new System.Collections.Generic.List<BeaverDll.Common.LineXY>());
                        mWallLines.Add(axApWall);
                    }
                    // The inner wall thickness is used both for existing inner walls and for the
                    // new-wall preview below.
                    double wThick = storey.InnerWallThick;

                    if (storey.mInnerWalls != null)
                    {
                        for (int i = 0; i < storey.mInnerWalls.Count; i++)
                        {
                            BeaverDll.Common.EqRay axis = storey.mInnerWalls[i].mAxis;
                            // Unlike outer walls, inner wall directions are not snapped before the
                            // normal is built.
                            BeaverDll.Common.VecXY vecWall = new BeaverDll.Common.VecXY(-axis.Dir.Y, axis.Dir.X);
                            vecWall.Normalize();
                            vecWall *= wThick;

                            System.Collections.Generic.List<System.Drawing.Point> pts = new System.Collections.Generic.List<System.Drawing.Point>(4)
                        {
                            new System.Drawing.Point((int)(axis.Org.X * mFactor) + (int)mMoveOnImage.X,
                                (int)(-axis.Org.Y * mFactor) + (int)mMoveOnImage.Y),
                            new System.Drawing.Point((int)((axis.Org.X + axis.Dir.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(axis.Org.Y + axis.Dir.Y) * mFactor) + (int)mMoveOnImage.Y),
                            new System.Drawing.Point((int)((axis.Org.X + axis.Dir.X + vecWall.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(axis.Org.Y + axis.Dir.Y + vecWall.Y) * mFactor) + (int)mMoveOnImage.Y),
                            new System.Drawing.Point((int)((axis.Org.X + vecWall.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(axis.Org.Y + vecWall.Y) * mFactor) + (int)mMoveOnImage.Y)
                            };
                            g.FillPolygon(hbNew, pts.ToArray());
                            g.DrawPolygon(swNew, pts.ToArray());

                            System.Collections.Generic.KeyValuePair<BeaverDll.Common.LineXY, System.Collections.Generic.List<BeaverDll.Common.LineXY>> axApWall =
                            new System.Collections.Generic.KeyValuePair<BeaverDll.Common.LineXY, System.Collections.Generic.List<BeaverDll.Common.LineXY>>(
                            new BeaverDll.Common.LineXY(new BeaverDll.Common.VecXY(pts[0].X, pts[0].Y), new BeaverDll.Common.VecXY(pts[1].X, pts[1].Y)),
                                new System.Collections.Generic.List<BeaverDll.Common.LineXY>());
                            // Inner walls are appended after all outer walls, so inner wall j sits
                            // at index mWizWalls.Count + j.
                            mWallLines.Add(axApWall); 
                        }
                    }
                    // The red preview rectangle is drawn only in new-wall mode, and only when a
                    // selected line index inside mWallLines and a mouse point are both given.
                    if (btnNewInnerWall.Checked)
                    {
                        if (wallSelIdx != -1 && mousePt != null)
                        {
                            if (wallSelIdx < mWallLines.Count)
                            {
                                System.Collections.Generic.List<System.Drawing.Point> pts = new System.Collections.Generic.List<System.Drawing.Point>(4);
                                // With no mVertLine, the preview starts on the selected wall line
                                // at the point GetSounderPoint returns for the mouse, and runs
                                // perpendicular to that line.
                                if (mVertLine == null)
                                {
                                    BeaverDll.Common.LineXY line = mWallLines[wallSelIdx].Key;

                                    // lotVec is normalized again before it is scaled by 100 *
                                    // mFactor, so the preview ends up 100 * mFactor pixels long
                                    // across the wall.
                                    BeaverDll.Common.VecXY lotVec = new BeaverDll.Common.VecXY(-line.Dir.Y, line.Dir.X);
                                    lotVec.Normalize();
                                    lotVec *= wThick;

                                    double tmpF = 0;
                                    double tmpF2 = 0.0;
                                    BeaverDll.Common.VecXY newP = BeaverDll.Common.VecXY.GetSounderPoint(line.mP1, line.mP2, mousePt, out tmpF, ref tmpF2);
                                    BeaverDll.Common.VecXY lotVec2 = new BeaverDll.Common.VecXY(-line.Dir.Y, line.Dir.X);
                                    lotVec.Normalize();
                                    //Parallele
                                    lotVec2 = new BeaverDll.Common.VecXY(line.Dir.X, line.Dir.Y);
                                    lotVec2.Normalize();
                                    lotVec2 *= mFactor * wThick;
                                    lotVec *= 100.0 * mFactor;
                                    pts.Clear();
                                    // The corners are newP, newP stepped back by the width along
                                    // the wall, then both stepped by the length on the negative
                                    // normal side.
                                    pts.Add(new System.Drawing.Point((int)newP.X, (int)newP.Y));
                                    //Parallele zu Vorgaengerwand
                                    pts.Add(new System.Drawing.Point((int)(newP.X - lotVec2.X), (int)(newP.Y - lotVec2.Y)));
                                    pts.Add(new System.Drawing.Point((int)(newP.X - lotVec2.X - lotVec.X), (int)(newP.Y - lotVec2.Y - lotVec.Y)));
                                    pts.Add(new System.Drawing.Point((int)(newP.X - lotVec.X), (int)(newP.Y - lotVec.Y)));
                                }
                                else
                                {
                                    // With an mVertLine, the preview follows that line from mP1 to
                                    // the mouse's point on it, with the wall thickness in pixels
                                    // on the negative normal side.
                                    BeaverDll.Common.VecXY lotVec = new BeaverDll.Common.VecXY(-mVertLine.Dir.Y, mVertLine.Dir.X);
                                    lotVec.Normalize();
                                    lotVec *= mFactor * wThick;

                                    double tmpF = 0;
                                    double tmpF2 = 0.0;
                                    BeaverDll.Common.VecXY newP = BeaverDll.Common.VecXY.GetSounderPoint(mVertLine.mP1, mVertLine.mP2, mousePt, out tmpF, ref tmpF2);

                                    pts.Clear();
                                    pts.Add(new System.Drawing.Point((int)newP.X, (int)newP.Y));
                                    pts.Add(new System.Drawing.Point((int)mVertLine.mP1.X, (int)mVertLine.mP1.Y));
                                    pts.Add(new System.Drawing.Point((int)(mVertLine.mP1.X - lotVec.X), (int)(mVertLine.mP1.Y - lotVec.Y)));
                                    pts.Add(new System.Drawing.Point((int)(newP.X - lotVec.X), (int)(newP.Y - lotVec.Y)));
                                }
                                g.FillPolygon(System.Drawing.Brushes.White, pts.ToArray());
                                g.DrawPolygon(swSel, pts.ToArray());
                                
                                // The preview's leading edge runs from pts[1] to pts[0]. It
                                // becomes the last mWallLines entry, which
                                // CreateInnerWallDimensionAndControls uses when mValue is -1.
                                newAufWinklLine = new BeaverDll.Common.LineXY(new BeaverDll.Common.VecXY(pts[1].X, pts[1].Y),
                                    new BeaverDll.Common.VecXY(pts[0].X, pts[0].Y));
                            }
                        }
                    }
                    // The selected line is highlighted only while no mVertLine is being drawn.
                    if (wallSelIdx != -1 && mVertLine == null)
                    {
                        if (wallSelIdx < mWallLines.Count)
                        {
                            // In adjust mode with an inner wall selected, the line offset from the
                            // selected wall by that wall's thickness competes with the axis line.
                            // Whichever is nearer to the mouse point in absolute distance is drawn
                            // red.
                            if (btnAdjustInnerWall.Checked && mSelAper != null)
                            {
                                if (mSelAper.mValue != -1)
                                {
                                    // The thickness is converted to pixels because mWallLines
                                    // holds image coordinates.
                                    double thik = storey.GetWallThick(wallSelIdx);
                                    thik *= mFactor;
                                    BeaverDll.Common.LineXY newLinePara = BeaverDll.Common.LineXY.LineMoveParallel(mWallLines[wallSelIdx].Key, thik);
                                    //Schaut, ob der Mousepointer innerhalb der Wand ist
                                    double dist1 = BeaverDll.Common.VecXY.GetDistanePointLine(newLinePara.mP1, newLinePara.mP2, mousePt);
                                    double distOld = BeaverDll.Common.VecXY.GetDistanePointLine(mWallLines[wallSelIdx].Key.mP1, mWallLines[wallSelIdx].Key.mP2, mousePt);
                                    if (System.Math.Abs(dist1) < System.Math.Abs(distOld))
                                    {
                                        //Also ziehe ich nur die neue Linie
                                        g.DrawLine(swSel, new System.Drawing.Point((int)newLinePara.mP1.X, (int)newLinePara.mP1.Y),
                                            new System.Drawing.Point((int)newLinePara.mP2.X, (int)newLinePara.mP2.Y));
                                    }
                                    else
                                    {
                                        g.DrawLine(swSel, new System.Drawing.Point((int)mWallLines[wallSelIdx].Key.mP1.X,
                                            (int)mWallLines[wallSelIdx].Key.mP1.Y),
                                            new System.Drawing.Point((int)mWallLines[wallSelIdx].Key.mP2.X, (int)mWallLines[wallSelIdx].Key.mP2.Y));
                                    }
                                }
                                else
                                {
                                    g.DrawLine(swSel, new System.Drawing.Point((int)mWallLines[wallSelIdx].Key.mP1.X,
                                        (int)mWallLines[wallSelIdx].Key.mP1.Y),
                                        new System.Drawing.Point((int)mWallLines[wallSelIdx].Key.mP2.X, (int)mWallLines[wallSelIdx].Key.mP2.Y));
                                }
                            }
                            else
                            {
                                g.DrawLine(swSel, new System.Drawing.Point((int)mWallLines[wallSelIdx].Key.mP1.X, (int)mWallLines[wallSelIdx].Key.mP1.Y),
                                    new System.Drawing.Point((int)mWallLines[wallSelIdx].Key.mP2.X, (int)mWallLines[wallSelIdx].Key.mP2.Y));
                            }
                        }
                    }
                    // The preview line is appended after the highlighting, so wallSelIdx still
                    // refers to the same entry while drawing.
                    if (newAufWinklLine != null)
                    {
                        mWallLines.Add(new System.Collections.Generic.KeyValuePair<BeaverDll.Common.LineXY, 
                            System.Collections.Generic.List<BeaverDll.Common.LineXY>>(newAufWinklLine, 
                            new System.Collections.Generic.List<BeaverDll.Common.LineXY>()));
                    }
                }
                swNew.Dispose();
                swSel.Dispose();
                swNorm.Dispose();
                hbNorm.Dispose();
                swNew.Dispose();
                hbNew.Dispose();
                return img;
            }
            catch (System.Exception ex)
            {
                // After the error is logged, control falls through to return null.
                BeaverDll.Common.Globals.AddError(ex);
            }
            return null;
        }


        /// <summary>
        /// Die Daten auslesen
        /// </summary>
        private void DbInnerWalls_Leave(object sender, System.EventArgs e)
        {
            // Errors are logged, and the wall stays in whatever state it had reached.
            try
            {
                // Both a selected outer/inner pair and a sending box are required.
                if (mSelAper == null || sender == null)
                {
                    return;
                }
                //Anhand des TAGS entscheidet sich die Bestimmung
                DoubleEdit.DoubleBox dbox = sender as DoubleEdit.DoubleBox;
                //Also zuerst die beiden Wände auslesen
                Beaver.Common.WizardWall aps = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls[mSelAper.mKey];
                Beaver.Common.WizardWall inns = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls[mSelAper.mValue];
                // soundPt is where the inner wall axis meets the outer wall axis. distLeft is its
                // distance from the outer wall's Org.
                BeaverDll.Common.VecXYZ soundPt = BeaverDll.Common.EqRay.InterSectionTwoRays(aps.mAxis, inns.mAxis);
                double distLeft = aps.mAxis.Org.GetDistanceTo(soundPt);
                // distRight starts as the current inner wall length and changes only in the length
                // branch.
                double distRight = inns.mAxis.Dir.Length(); ;
                if (((int)dbox.Tag) == 0)  // Links
                {
                    //Die Distanz zu den beiden Wänden, Achtung die Mittelachsen liegen um die halbe Wanddicke weiter rein, als die
                    //Fadenkreuzpunkte
                    double halfWallThick = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].InnerWallThick;
                    // Despite its name, halfWallThick holds the full InnerWallThick, so the offset
                    // is distLeft minus one inner wall thickness. An unchanged value leaves
                    // everything as it is.
                    double distLeftOffset = distLeft - halfWallThick;
                    if (dbox.IsEqual(distLeftOffset))
                    {
                        return;
                    }
                    // distLeft becomes the shift along the outer wall. For example, distLeft 3.2
                    // and thickness 0.1 give an offset of 3.1, and entering 3.5 shifts the wall by
                    // 0.4.
                    distLeft = dbox.dValue - distLeftOffset;
                }
                else if (((int)dbox.Tag) == 1)  // Rechts
                {
                    // The right distance is the outer wall's XY length minus distLeft. With length
                    // 10 and distLeft 3.2, that is 6.8, and entering 6.0 gives a shift of 0.8
                    // toward the outer wall's end.
                    double distRightOffset = aps.mAxis.Dir.LengthXY() - distLeft;
                    if (dbox.IsEqual(distRightOffset))
                    {
                        return;
                    }
                    distLeft = distRightOffset - dbox.dValue;
                }
                else //Mitte Mitte geht nicht, weil diese Box ausgeblendet ist
                {
                    if (dbox.IsEqual(distRight))
                    {
                        return;
                    }
                    // A length edit keeps the position, with a shift of zero, and only sets the
                    // new length.
                    distRight = dbox.dValue;
                    distLeft = 0.0;
                }
                //Das wars schon, jetzt nur noch setzen
                BeaverDll.Common.VecXYZ vec = BeaverDll.Common.VecXYZ.Normalize(aps.mAxis.Dir);
                vec *= distLeft;
                inns.mAxis.Org += vec;
                inns.mAxis.Dir.Normalize();
                inns.mAxis.Dir *= distRight;
                // The changed wall is stored back into mInnerWalls and the storey back into
                // mStoreys at the selected index.
                Beaver.Common.WizardStorey tmpStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
                tmpStorey.mInnerWalls[mSelAper.mValue] = inns;
                mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = tmpStorey;
                // The selection is kept aside and cleared while the image is regenerated, then
                // restored for the dimension rebuild.
                BeaverDll.Common.KeyValue<int, int> tmpSelAp = mSelAper;
                mSelAper = null;
                // InitWallsImage clears only the aperture box, so the inner-wall controls are
                // removed here before they are rebuilt.
                ClearControls(pBInnerWalls.Controls);
                //Jetzt das Bild neu holen, ohne die Controls zu zerstoeren!!!
                pBInnerWalls.Image = InitWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreysIW.SelectedIndex],
                pBInnerWalls.Width, pBInnerWalls.Height, -1, -1, null, true);
                mSelAper = tmpSelAp;
                // The controls are empty at this point, so new dimension boxes are created with
                // Leave handlers. They must be added before the length box, because the update
                // path reads Controls[0] and Controls[1].
                CreateInnerWallDimensionAndControls(true);
                ShowLengthAndAngleInnerWalls(false);
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Zeigt die Laenge der Innenwand mittig an
        /// </summary>
        /// <param name="withAngle"></param>
        private void ShowLengthAndAngleInnerWalls(bool withAngle)
        {
            try
            {
                // Nothing is shown without a selected, existing inner wall. mValue -1, meaning a
                // new wall, is excluded here.
                if (mSelAper == null || mSelAper.mValue >= mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls.Count
                    || mSelAper.mValue == -1)
                {
                    return;
                }
                DoubleEdit.LengthAndAngle laA = new DoubleEdit.LengthAndAngle();
                BeaverDll.Common.EqRay eRay = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls[mSelAper.mValue].mAxis;
                // The control is anchored at the midpoint of the inner wall axis, mapped with the
                // same factor and Y flip as the image.
                BeaverDll.Common.VecXY pt = new BeaverDll.Common.VecXY(eRay.Org + (eRay.Dir * 0.5));
                int newX = (int)(pt.X * mFactor + mMoveOnImage.X);
                int newY = (int)(-pt.Y * mFactor + mMoveOnImage.Y);
                //Beim Rechtsklick, wenn das Control schon ueber den Rand geht manuell anpassen
                if ((newX + laA.Width) > pBInnerWalls.Width)
                {
                    newX = pBInnerWalls.Width - laA.Width;
                }
                if ((newY + laA.Height) > pBInnerWalls.Height)
                {
                    newY = pBInnerWalls.Height - laA.Height;
                }
                // Tag -1 sends the length box to the length branch of DbInnerWalls_Leave when it
                // loses focus.
                laA.dbLength.Tag = -1;  // Innenwand = -1
                laA.dbLength.Leave += DbInnerWalls_Leave;
                laA.Location = new System.Drawing.Point(newX, newY);
                laA.btnTakeOver.Click += BtnTakeOverInnerWallLaA_Click;
                laA.dbLength.dValue = eRay.Dir.Length();
                BeaverDll.Common.VecXY vecSounder = BeaverDll.Common.VecXY.Normalize(new BeaverDll.Common.VecXY(eRay.Dir));
                //Der Winkel wird nur angezeigt als Zusatzinformation, ist aber im InnenwandMode uninteressant, da wir nichts ändern wollen 
                laA.dbAngle.dValue = System.Math.Atan2(vecSounder.Y, vecSounder.X) * 180.0 / System.Math.PI;
                // The angle box is editable only when withAngle is set. Its value is display-only
                // here.
                laA.dbAngle.Enabled = withAngle;
                pBInnerWalls.Controls.Add(laA);
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Uebernimmt die Aenderungen in die Innenwand
        /// </summary>
        private void BtnTakeOverInnerWallLaA_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The wall to change is the selected inner wall in edit mode. New-wall mode
                // overrides that with the last inner wall, and with neither, nothing happens.
                int insideWallIdx = -1;
                Beaver.Common.WizardStorey currStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
                if (btnEditInnerWall.Checked && mSelAper != null)
                {
                    insideWallIdx = mSelAper.mValue;
                }
                if (btnNewInnerWall.Checked)
                {
                    insideWallIdx = currStorey.mInnerWalls.Count - 1;
                }
                if (insideWallIdx == -1)
                {
                    return;
                }
                //Wir lesen die Daten aus dem Laengen und Winkelkasten aus
                DoubleEdit.LengthAndAngle laA = null;
                // The first LengthAndAngle found among the picture box's controls supplies the
                // value.
                foreach (object o in pBInnerWalls.Controls)
                {
                    laA = o as DoubleEdit.LengthAndAngle;
                    if (laA != null)
                    {
                        break;
                    }
                }
                if (laA == null)
                {
                    return;
                }
                Beaver.Common.WizardWall oldWW = currStorey.mInnerWalls[insideWallIdx];
                //Der normalisierte Vektor mal dem gewuenschten Faktor ergibt das E5
                oldWW.mAxis.Dir.Normalize();
                oldWW.mAxis.Dir *= laA.dbLength.dValue;
                currStorey.mInnerWalls[insideWallIdx] = oldWW;
                mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = currStorey;

                // Controls, the selection and mVertLine are all reset. No redraw happens here.
                ClearControls(pBInnerWalls.Controls);
                mSelAper = null;
                mVertLine = null;
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Erzeugt die Bemassung für die Inneraumwände
        /// </summary>
        /// <param name="withControlEvents"></param>
        private void CreateInnerWallDimensionAndControls(bool withControlEvents)
        {
            try
            {
                // Without a selection there is nothing to dimension.
                if (mSelAper == null)
                {
                    return;
                }

                double wThick = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].InnerWallThick;
                // This draws onto the current pBInnerWalls.Image, so that image must exist and
                // match mWallLines.
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(pBInnerWalls.Image))
                {
                    System.Drawing.Pen swNew = new System.Drawing.Pen(System.Drawing.Color.Blue);
                    //Wir holen uns einmal die Axis der aeusseren Aperture
                    Beaver.Common.WizardWall ap = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWizardWall(mSelAper.mKey);

                    // mKey indexes the outer walls at the start of mWallLines.
                    BeaverDll.Common.LineXY aperWallLine = mWallLines[mSelAper.mKey].Key;
                    // The default target is the last entry, the new-wall preview line. A selected
                    // inner wall is found after the outer walls at mValue + mWizWalls.Count.
                    int argSelAper = mWallLines.Count - 1;
                    if (mSelAper.mValue != -1)
                    {
                        argSelAper = mSelAper.mValue + mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count;
                    }
                    BeaverDll.Common.LineXY innerWallLine = mWallLines[argSelAper].Key;
                    //Rechts-Links ist doof die parallele Linie
                    BeaverDll.Common.LineXY parallelLineInner = BeaverDll.Common.LineXY.LineMoveParallel(innerWallLine, wThick * mFactor);
                    //Wir nehmen einfach die Verlaengerung und schneiden nach den Start und End Punkten aus, und schreiben das Maß dahin
                    innerWallLine.mP1 = BeaverDll.Common.LineXY.InterSectionTwoRays(aperWallLine, innerWallLine);
                    parallelLineInner.mP1 = BeaverDll.Common.LineXY.InterSectionTwoRays(aperWallLine, parallelLineInner);
                    //Jetzt senkrecht vor die Mitte bringen
                    BeaverDll.Common.VecXY dir = BeaverDll.Common.VecXY.Normalize(aperWallLine.Dir);
                    // The outer line's normal, 15 pixels long, pushes the dimension lines off the
                    // wall.
                    BeaverDll.Common.VecXY newSens = new BeaverDll.Common.VecXY(-dir.Y, dir.X);
                    newSens *= 15.0;
                    //Wir ermitteln die Hinlinien
                    bool switchInnerWalls = false;
                    // The faces are swapped so that parallelLineInner is the one nearer the outer
                    // wall's start. switchInnerWalls records the swap for the value correction
                    // below.
                    if (aperWallLine.mP1.GetDistanceTo(parallelLineInner.mP1) > aperWallLine.mP1.GetDistanceTo(innerWallLine.mP1))
                    {
                        BeaverDll.Common.LineXY tmpLine = innerWallLine;
                        innerWallLine = parallelLineInner;
                        parallelLineInner = tmpLine;
                        //Und sagen uns, das wir Tauschen mussten
                        switchInnerWalls = true;
                    }
                    // pt11 to pt12 measures from the outer wall's start to the near face, and pt21
                    // to pt22 from the outer wall's end to the far face.
                    System.Drawing.Point pt11 = new System.Drawing.Point((int)(aperWallLine.mP1.X + newSens.X), (int)(aperWallLine.mP1.Y + newSens.Y));
                    System.Drawing.Point pt12 = new System.Drawing.Point((int)(parallelLineInner.mP1.X + newSens.X), (int)(parallelLineInner.mP1.Y + newSens.Y));
                    System.Drawing.Point pt21 = new System.Drawing.Point((int)(aperWallLine.mP2.X + newSens.X), (int)(aperWallLine.mP2.Y + newSens.Y));
                    System.Drawing.Point pt22 = new System.Drawing.Point((int)(innerWallLine.mP1.X + newSens.X), (int)(innerWallLine.mP1.Y + newSens.Y));
                    //Die vorderste Linie der aeusseren Wand die laengste von innen aus noetig ist
                    g.DrawLine(swNew, pt11, pt12);
                    //Die vorderste Linie der inneren Wand die untere von den Aperturen an der aeusseren Wand
                    g.DrawLine(swNew, pt21, pt22);
                    //Diese bekommen die Messmarkierungen
                    newSens.Normalize();
                    // Each end gets a 20-pixel tick across the dimension line, 10 pixels on each
                    // side.
                    newSens *= 10.0;
                    //Die erste Linie
                    g.DrawLine(swNew, new System.Drawing.Point((int)(pt11.X + newSens.X), (int)(pt11.Y + newSens.Y)),
                        new System.Drawing.Point((int)(pt11.X - newSens.X), (int)(pt11.Y - newSens.Y)));
                    //Die zweite Linie
                    g.DrawLine(swNew, new System.Drawing.Point((int)(pt12.X + newSens.X), (int)(pt12.Y + newSens.Y)),
                        new System.Drawing.Point((int)(pt12.X - newSens.X), (int)(pt12.Y - newSens.Y)));
                    //Die dritte Linie
                    g.DrawLine(swNew, new System.Drawing.Point((int)(pt21.X + newSens.X), (int)(pt21.Y + newSens.Y)),
                        new System.Drawing.Point((int)(pt21.X - newSens.X), (int)(pt21.Y - newSens.Y)));
                    //Die vierte Linie
                    g.DrawLine(swNew, new System.Drawing.Point((int)(pt22.X + newSens.X), (int)(pt22.Y + newSens.Y)),
                        new System.Drawing.Point((int)(pt22.X - newSens.X), (int)(pt22.Y - newSens.Y)));
                    //Jetzt noch gleich die Boxen positionieren
                    if (pBInnerWalls.Controls.Count == 0)
                    {
                        // With no selected inner wall, the most recently added inner wall is
                        // dimensioned.
                        Beaver.Common.WizardWall aperIns;
                        if (mSelAper.mValue != -1)
                        {
                            aperIns = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls[mSelAper.mValue];
                        }
                        else
                        {
                            aperIns = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls[
                                mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls.Count - 1];
                        }


                        BeaverDll.Common.VecXYZ soundPt = BeaverDll.Common.EqRay.InterSectionTwoRays(ap.mAxis, aperIns.mAxis);
                        DoubleEdit.DoubleBox number = new DoubleEdit.DoubleBox
                        {
                            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle
                        };
                        // The left value is the model distance from the outer wall's Org to the
                        // axis intersection. When the faces were not swapped, the inner wall
                        // thickness is subtracted, for example 3.2 - 0.1 = 3.1.
                        double val = ap.mAxis.Org.GetDistanceTo(soundPt);
                        if (!switchInnerWalls)
                        {
                            val -= wThick;
                        }
                        dir.Normalize();
                        // The box sits halfway along the outer wall line toward the inner wall.
                        // The -20 and -10 offsets center the 40 by 20 box on that point.
                        dir *= aperWallLine.mP1.GetDistanceTo(innerWallLine.mP1) * 0.5;
                        number.Location = new System.Drawing.Point((int)(pt11.X + dir.X) - 20, (int)(pt11.Y + dir.Y) - 10);
                        number.BackColor = System.Drawing.Color.Azure;
                        number.dValue = val;
                        number.Size = new System.Drawing.Size(40, 20);
                        if (withControlEvents)
                        {
                            number.Leave += DbInnerWalls_Leave;
                        }
                        number.Tag = 0;
                        pBInnerWalls.Controls.Add(number);

                        number = new DoubleEdit.DoubleBox
                        {
                            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle
                        };
                        // The right value is the outer wall length minus the inner wall thickness
                        // minus the left value. For example, 10 - 0.1 - 3.1 = 6.8.
                        val = ap.mAxis.Dir.Length() - wThick - val;
                        dir.Normalize();
                        dir *= aperWallLine.mP2.GetDistanceTo(parallelLineInner.mP1) * 0.5;
                        number.Location = new System.Drawing.Point((int)(pt22.X + dir.X) - 20, (int)(pt22.Y + dir.Y) - 10);
                        number.BackColor = System.Drawing.Color.Azure;
                        number.dValue = val;
                        number.Size = new System.Drawing.Size(40, 20);
                        number.Tag = 1;
                        if (withControlEvents)
                        {
                            number.Leave += DbInnerWalls_Leave;
                        }
                        pBInnerWalls.Controls.Add(number);
                    }
                    else
                    {
                        DoubleEdit.DoubleBox box0 = pBInnerWalls.Controls[0] as DoubleEdit.DoubleBox;
                        //Das ist der Abstand zur nahen Seite der inneren Wand
                        double val = aperWallLine.mP1.GetDistanceTo(parallelLineInner.mP1) / mFactor;
                        dir.Normalize();
                        dir *= aperWallLine.mP1.GetDistanceTo(innerWallLine.mP1) * 0.5;
                        box0.Location = new System.Drawing.Point((int)(pt11.X + dir.X) - 20, (int)(pt11.Y + dir.Y) - 10);
                        box0.dValue = val;
                        DoubleEdit.DoubleBox box1 = pBInnerWalls.Controls[1] as DoubleEdit.DoubleBox;
                        val = ap.mAxis.Dir.Length() - wThick - val;
                        dir.Normalize();
                        dir *= aperWallLine.mP2.GetDistanceTo(parallelLineInner.mP1) * 0.5;
                        box1.Location = new System.Drawing.Point((int)(pt22.X + dir.X) - 20, (int)(pt22.Y + dir.Y) - 10);
                        box1.dValue = val;
                    }
                    swNew.Dispose();
                }
                // Invalidate makes the picture box repaint with the new dimension lines.
                pBInnerWalls.Invalidate();
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// An die Aussenwand ausrichten
        /// </summary>
        /// <param name="outerIdx">Der Index der Aussenwand</param>
        /// <param name="axis"></param>
        private void AdjustInnerWallToOuter(int outerIdx, BeaverDll.Common.EqRay axis)
        {
            try
            {
                // outerIdx selects the outer wall whose axis and thickness define the line to
                // align to.
                BeaverDll.Common.EqRay wallAxis = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWizardWall(outerIdx).mAxis;
                double wallThick = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWallThick(outerIdx);
                //Wir vergroesseren einfach mal die Wanddicke und schneiden die alte Axis mit der neuen und aendern die Org in diesen SchnittPunkt
                BeaverDll.Common.EqRay newWallAxis = BeaverDll.Common.EqRay.MoveParallelXY(wallAxis.Org, wallAxis.Dir, -wallThick);
                BeaverDll.Common.VecXYZ sectionPt = BeaverDll.Common.EqRay.InterSectionTwoRays(axis, newWallAxis);
                // The axis is changed only if the intersection lies on it within 0.001. Otherwise
                // it is left untouched.
                if (axis.IsPointOn(sectionPt, 0.001))
                {
                    //Alle lokalen Werte beibehalten, nur die Org aendern
                    BeaverDll.Common.VecXYZ oldP2 = axis.NewP2;
                    axis.Org = sectionPt;
                    axis.Dir = oldP2 - axis.Org;
                }
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Die neue Innenwanddicke
        /// </summary>
        private void dbInnerWallThick_Leave(object sender, System.EventArgs e)
        {
            // Nothing happens unless the entered thickness differs from the storey's current
            // InnerWallThick.
            if (dbInnerWallThick.IsNotEqual(mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].InnerWallThick))
            {
                // The storey is written back at its index with the new thickness before the reset
                // handler runs. The handler is called directly with null arguments.
                Beaver.Common.WizardStorey tmpWStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
                tmpWStorey.InnerWallThick = dbInnerWallThick.dValue;
                mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = tmpWStorey;
                //Parallelen zu den Innenwaenden anlegen
                btnResetInnerWalls_Click(null, null);
            }
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen geloescht werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit dispose, before the
            // base form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
