/*
 * Draws a roof as a plan image and drives the wizard's roof-type, roof-profile and ground-measure
 * pages around it. InitRoofStyleImage fits the roof into a picture box and stores the scale and
 * offset in mFactor and mMoveOnImage. It can also rebuild mRefLines, one reference line per roof
 * section in image pixels, for mouse hit testing. On the profile page, clicks and the Next-profile
 * button move a section selection held in mSelAper; the redraw resolves it to the partial roof in
 * mPartial, and the edit button opens that partial's dialog. On the ground-measure page the chosen
 * roof section is copied into tempRoof.ini and drawn with dimension lines, and each edited length
 * is written back to that file before the drawing is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Common;
using BeaverDll.Common;
using MCppRoof;
using MCppLink;
using DoubleEdit;

namespace Beaver.Forms.Generell
{
    public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
    {

        #region GDI

        /// <summary>
        /// Builds a bitmap of the roof seen from above: hatched wall strips first, then each roof
        /// surface as a translucent polygon, green for the selected section and its partner in the
        /// same partial, red for the rest. selIdx counts sections, not partials, in the order they
        /// are added to surfaces, so a two-sided partial takes two indices. As side effects it sets
        /// mPartial to the partial holding selIdx (or null), enables btnEditProfil to match, and
        /// with makeReflineList rebuilds mRefLines. Returns null for a null roof, for a roof
        /// without sections, or on an error, which is logged.
        /// </summary>
        private Bitmap InitRoofStyleImage(RoofStyleW roof, int sizeX, int sizeY, bool createDimension, bool makeReflineList = false, int selIdx = -1)
        {
            try
            {
                if (roof == null) return null;

                // Alpha 50 of 255 keeps the fills see-through, so walls and overlapping surfaces
                // stay visible underneath.
                Color roofFillColor = Color.FromArgb(50, 255, 69, 0);
                Color selFillColor = Color.FromArgb(50, 0, 255, 0);
                Brush roofBrushFill = new SolidBrush(roofFillColor);
                Brush selBrushFill = new SolidBrush(selFillColor);
                Pen selPen = new Pen(Brushes.Green, 3.0f);
                Pen selAperPen = new Pen(Brushes.Green, 10.0f);
                Pen roofPen = new Pen(Brushes.Red);
                Pen wPen = new Pen(Brushes.Gray);
                HatchBrush hatch = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray);

                // One inner list per roof section, holding the surfaces of all its creases; the
                // outer index is the section index that selIdx and mRefLines use.
                List<List<RoofSurfaceW>> surfaces = new List<List<RoofSurfaceW>>();
                int selAperIdx = -1;
                int cntParts = roof.CntPartials();
                mPartial = null;

                // Reference lines are gathered in roof coordinates here and converted to pixels
                // only after the scale is known.
                List<EqRayW> refLines = null;
                if (makeReflineList)
                {
                    mRefLines = new List<LineXY>();
                    refLines = new List<EqRayW>();
                }
                // Running section index, advanced once per section of each partial while a
                // selection is searched, so that it matches positions in surfaces.
                int partIdx = 0;

                // Clears the flag that marks a two-section selection; the loop below sets it to 1
                // again when selIdx hits a left section that has a right partner.
                if (mSelAper != null && !PageFreeRoof.IsSelected)
                {
                    mSelAper.mValue = -1;
                }

                //partial
                for (int i = 0; i < cntParts; i++)
                {
                    RoofPartialBaseW partial = roof.GetPartialRoof(i);
                    RoofSectionW sec1 = partial.GetRoofSectionLeft();
                    RoofSectionW sec2 = null;
                    // Only partials of style type 0 or 3 contribute a right section; all others
                    // add just their left section.
                    if (partial.GetStyleTyp() == 0 || partial.GetStyleTyp() == 3)
                        sec2 = partial.GetRoofSectionRight();

                    if (sec1 != null)
                        surfaces.Add(GetSurfacesFromSection(sec1));
                    if (sec2 != null)
                        surfaces.Add(GetSurfacesFromSection(sec2));

                    if (makeReflineList)
                    {
                        EqRayW refLine1 = sec1.GetRefline();
                        if (refLine1 != null)
                            refLines.Add(refLine1);
                        if (sec2 != null)
                        {
                            refLine1 = sec2.GetRefline();
                            if (refLine1 != null)
                                refLines.Add(refLine1);
                        }
                    }

                    // Example with partial A having two sections and partial B one: A-left is 0,
                    // A-right 1, B 2. selIdx 0 gives mPartial A, selAperIdx 1 and mValue 1; selIdx
                    // 1 gives mPartial A and selAperIdx 0; selIdx 2 gives mPartial B and no
                    // partner.
                    if (selIdx != -1)
                    {
                        if (selIdx == partIdx)
                        {
                            mPartial = partial;
                            if (sec2 != null)
                            {
                                // The pre-increment moves partIdx onto the right section, so
                                // together with the increment further down a two-section partial
                                // advances it by two.
                                selAperIdx = ++partIdx;
                                if (mSelAper != null) mSelAper.mValue = 1;
                            }
                        }
                        else
                        {
                            if (sec2 != null)
                            {
                                // The left section did not match, so partIdx steps onto the right
                                // section and is compared again.
                                if (selIdx == ++partIdx)
                                {
                                    mPartial = partial;
                                    selAperIdx = partIdx - 1;
                                }
                            }
                        }
                        partIdx++;
                    }
                }

                // The edit button acts only on a resolved partial, so it is disabled when selIdx
                // is -1 or matches no section.
                btnEditProfil.Enabled = mPartial != null;
                if (surfaces.Count == 0)
                    return null;

                // The extent starts from the first surface of the first section; surfaces with
                // CARPENTER 11 are left out of the extent and out of the drawing below.
                double xmin = surfaces[0][0].Get_Xmin();
                double xmax = surfaces[0][0].Get_Xmax();
                double ymin = surfaces[0][0].Get_Ymin();
                double ymax = surfaces[0][0].Get_Ymax();

                for (int i = 0; i < surfaces.Count; i++)
                {
                    for (int cs = 0; cs < surfaces[i].Count; cs++)
                    {
                        if (surfaces[i][cs].CARPENTER != 11)
                        {
                            xmin = Math.Min(xmin, surfaces[i][cs].Get_Xmin());
                            xmax = Math.Max(xmax, surfaces[i][cs].Get_Xmax());
                            ymin = Math.Min(ymin, surfaces[i][cs].Get_Ymin());
                            ymax = Math.Max(ymax, surfaces[i][cs].Get_Ymax());
                        }
                    }
                }
                // Image Y grows downward while roof Y grows upward, so the Y range is mirrored to
                // [-ymax, -ymin]. Example: roof Y from 0 to 800 becomes the image range -800 to 0.
                double temp = -ymin;
                ymin = -ymax;
                ymax = temp;

                // The margin grows to 60 when dimensions are drawn, leaving room for the dimension
                // lines and their input boxes around the roof.
                int distX = 10;
                if (createDimension) distX = 60;

                // Sets mFactor and mMoveOnImage; every coordinate drawn afterwards, here and in
                // the dimension drawing, maps roof (X, Y) to pixels as X*mFactor+moveX and
                // -Y*mFactor+moveY.
                ComputeFactorAndMoveOnImage(sizeX, sizeY, distX, xmin, ymin, xmax, ymax);

                if (makeReflineList)
                {
                    foreach (EqRayW refLine in refLines)
                    {
                        // Each ray becomes a pixel segment from its origin to origin plus
                        // direction. The list keeps the order in which the sections were visited,
                        // which the selection and hit-test code index by.
                        mRefLines.Add(new LineXY(refLine.OrgX * mFactor + (int)mMoveOnImage.X, -refLine.OrgY * mFactor + (int)mMoveOnImage.Y,
                                                 (refLine.OrgX + refLine.DirX) * mFactor + (int)mMoveOnImage.X, -(refLine.OrgY + refLine.DirY) * mFactor + (int)mMoveOnImage.Y));
                    }
                }

                Bitmap roofImage = new Bitmap(sizeX, sizeY);
                using (Graphics graph = Graphics.FromImage(roofImage))
                {
                    // All wall strips use the first storey's wall thickness.
                    double deltaWall = mBuilding.mStoreys[0].WallThick;
                    graph.Clear(Color.White);
                    //walls
                    for (int i = 0; i < roof.CntWalls(); i++)
                    {
                        RoofWallW wall = roof.GetWallPtr(i, true);
                        if (wall == null) continue;

                        EqRayW line = wall.GetStr();
                        // The strip is the wall line plus that line shifted by the normal (-DirY,
                        // DirX), scaled to the wall thickness, giving a four-corner polygon.
                        VecXY nVec = new VecXY(-line.DirY, line.DirX);
                        nVec.Normalize();
                        nVec *= deltaWall;
                        List<Point> plist = new List<Point>(4);
                        plist.Add(new Point((int)(line.OrgX * mFactor) + (int)mMoveOnImage.X, (int)(-line.OrgY * mFactor) + (int)mMoveOnImage.Y));
                        plist.Add(new Point((int)((line.OrgX + line.DirX) * mFactor) + (int)mMoveOnImage.X, (int)(-(line.OrgY + line.DirY) * mFactor) + (int)mMoveOnImage.Y));
                        plist.Add(new Point((int)((line.OrgX + line.DirX + nVec.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(line.OrgY + line.DirY + nVec.Y) * mFactor) + (int)mMoveOnImage.Y));
                        plist.Add(new Point((int)((line.OrgX + nVec.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(line.OrgY + nVec.Y) * mFactor) + (int)mMoveOnImage.Y));
                        graph.FillPolygon(hatch, plist.ToArray());
                        graph.DrawPolygon(wPen, plist.ToArray());
                    }
                    //roof
                    for (int i = 0; i < surfaces.Count; i++)
                    {
                        for (int cs = 0; cs < surfaces[i].Count; cs++)
                        {
                            RoofSurfaceW surf = surfaces[i][cs];
                            if (surf.CARPENTER != 11)
                            {
                                List<Point> plist = new List<Point>(surf.Count());
                                for (int p = 0; p < surf.Count(); p++)
                                {
                                    plist.Add(new Point((int)(((PolyPointW)surf.Item(p)).X * mFactor) + (int)mMoveOnImage.X, (int)(-((PolyPointW)surf.Item(p)).Y * mFactor) + (int)mMoveOnImage.Y));
                                }
                                // Both the picked section and its partner from the same partial
                                // are highlighted.
                                if (i == selIdx || i == selAperIdx)
                                {
                                    graph.FillPolygon(selBrushFill, plist.ToArray());
                                    graph.DrawPolygon(selPen, plist.ToArray());
                                }
                                else
                                {
                                    graph.FillPolygon(roofBrushFill, plist.ToArray());
                                    graph.DrawPolygon(roofPen, plist.ToArray());
                                }
                            }
                        }
                    }

                    // Reference lines are highlighted too. A section whose only surface has
                    // CARPENTER 11 draws no polygon, so its line gets the 10-pixel pen to stay
                    // visible.
                    if (makeReflineList && selIdx != -1)
                    {
                        if (surfaces[selIdx].Count == 1 && surfaces[selIdx][0].CARPENTER == 11)
                            graph.DrawLine(selAperPen, new Point((int)mRefLines[selIdx].mP1.X, (int)mRefLines[selIdx].mP1.Y), new Point((int)mRefLines[selIdx].mP2.X, (int)mRefLines[selIdx].mP2.Y));
                        else graph.DrawLine(selPen, new Point((int)mRefLines[selIdx].mP1.X, (int)mRefLines[selIdx].mP1.Y), new Point((int)mRefLines[selIdx].mP2.X, (int)mRefLines[selIdx].mP2.Y));

                        if (selAperIdx != -1)
                            graph.DrawLine(selPen, new Point((int)mRefLines[selAperIdx].mP1.X, (int)mRefLines[selAperIdx].mP1.Y), new Point((int)mRefLines[selAperIdx].mP2.X, (int)mRefLines[selAperIdx].mP2.Y));
                    }
                }

                roofBrushFill.Dispose();
                selBrushFill.Dispose();
                selPen.Dispose();
                selAperPen.Dispose();
                roofPen.Dispose();
                wPen.Dispose();
                hatch.Dispose();
                return roofImage;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        
        /// <summary>
        /// Flattens the surfaces of all creases of a section into one list in crease order; creases
        /// without a surface array add nothing, so the result can be empty.
        /// </summary>
        private List<RoofSurfaceW> GetSurfacesFromSection(RoofSectionW sec)
        {
            List<RoofSurfaceW> ret = new List<RoofSurfaceW>();
            int cnt = sec.CntCreases();
            for (int i = 0; i < cnt; i++)
            {
                RoofSurfaceArrayW surfaces = sec.GetCrease(i).GetSurfaces();
                if (surfaces != null)
                {
                    for (int s = 0; s < surfaces.Count(); s++)
                    {
                        ret.Add(surfaces.Item(s));
                    }
                }
            }
            return ret;
        }



        #region RoofType
        /// <summary>
        /// Fills the roof-type panel from the ini file of the highlighted ground-type box, falling
        /// back to the first box when none is highlighted. Going back keeps the panel as it is, and
        /// the free-roof path skips this page.
        /// </summary>
        private void PageRoofType_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            if (e.PageChangeSource == eWizardPageChangeSource.BackButton) return;

            if (IsFreeRoofSelected()) return;

            ClearControls(panelRoofTyp.Controls);

            string file = ((ImageLabelBox)panelGroundType.Controls[0]).mIniFile;
            foreach (ImageLabelBox lbox in panelGroundType.Controls)
            {
                if (lbox.IsHighlighted) file = lbox.mIniFile;
            }

            ReadRoofTypes(file);
        }

        /// <summary>
        /// When the free roof is chosen this page is skipped in the direction the user was moving:
        /// forward on Next, backward otherwise.
        /// </summary>
        private void PageRoofType_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e)
        {
            if (e.PageChangeSource == eWizardPageChangeSource.NextButton)
            {
                if (IsFreeRoofSelected())
                {
                    wizard.NavigateNext();
                }
            }
            else
            {
                if (IsFreeRoofSelected()) wizard.NavigateBack();
            }
        }
        #endregion
        
        #region RoofProfil
        /// <summary>
        /// Returns the index of the line nearest to point p, or -1. A line counts only when the
        /// point VecXY.GetSounderPoint gives for p lies on the segment within 0.1. With
        /// onlyRightSide, a first pass also rejects points on the side the normal (-Dir.Y, Dir.X)
        /// points to, and points farther than 30 percent of the smaller extent of all lines. If
        /// that pass finds nothing, a second pass takes the nearest line with neither limit.
        /// </summary>
        private int GetSelLineIndex(List<LineXY> lines, VecXY p, bool onlyRightSide = false)
        {
            try
            {
                if (lines == null || p == null) return -1;
                int selIdx = -1;
                double minDist = 1e16;
                if (onlyRightSide)
                {
                    // Bounding box of all line end points, used only to size the distance limit.
                    double maxx = -1e16, maxy = -1e16, minx = 1e16, miny = 1e16;
                    lines.ForEach(l =>
                    {
                        maxx = Math.Max(maxx, l.mP1.X);
                        maxx = Math.Max(maxx, l.mP2.X);
                        maxy = Math.Max(maxy, l.mP1.Y);
                        maxy = Math.Max(maxy, l.mP2.Y);
                        minx = Math.Min(minx, l.mP1.X);
                        minx = Math.Min(minx, l.mP2.X);
                        miny = Math.Min(miny, l.mP1.Y);
                        miny = Math.Min(miny, l.mP2.Y);
                    });
                    // Example: lines spanning 400 by 200 pixels give deltaMax = 200 * 0.3 = 60
                    // pixels.
                    double deltaMax = maxx - minx;
                    if (deltaMax > (maxy - miny)) deltaMax = maxy - miny;
                    deltaMax *= 0.3;

                    for (int i = 0; i < lines.Count; i++)
                    {
                        LineXY l = lines[i];
                        double astart, alen = 0;
                        VecXY sounder = VecXY.GetSounderPoint(l.mP1, l.mP2, p, out astart, ref alen);
                        if (VecXY.IsPointOnLine(sounder, l.mP1, l.mP2, 0.1))
                        {
                            VecXY nVec = new VecXY(-l.Dir.Y, l.Dir.X);
                            nVec.Normalize();
                            VecXY nv2 = p - sounder;
                            nv2.Normalize();
                            // nv2 is the unit direction from the line to p; when it nearly equals
                            // the normal, p lies on that side and the line is skipped.
                            if (!(nVec.GetDistanceTo(nv2) < 0.1))
                            {
                                double dist = p.GetDistanceTo(sounder);
                                if (!(dist > deltaMax) && minDist > dist)
                                {
                                    minDist = p.GetDistanceTo(sounder);
                                    selIdx = i;
                                }
                            }
                        }
                    }
                }
                // Also runs when onlyRightSide is false. minDist is still 1e16 here whenever the
                // first pass selected nothing, so the nearest segment wins.
                if (selIdx < 0)
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        LineXY l = lines[i];
                        double astart, alen = 0;
                        VecXY sounder = VecXY.GetSounderPoint(l.mP1, l.mP2, p, out astart, ref alen);
                        if (VecXY.IsPointOnLine(sounder, l.mP1, l.mP2, 0.1))
                        {
                            if (minDist > p.GetDistanceTo(sounder))
                            {
                                minDist = p.GetDistanceTo(sounder);
                                selIdx = i;
                            }
                        }
                    }
                }
                return selIdx;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds mRoofStyle from the Roof section of tempRoof.ini and applies the wall settings
        /// from the first storey and the create-walls checkbox. It then computes the roof, draws it
        /// with reference lines and selects the first section through btnNextProfil_Click. Coming
        /// back from a later page keeps the roof and only advances the selection.
        /// </summary>
        private void PageRoofProfil_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            try
            {

                #region Anpassung an die Standardwerte der Neuanlage

                if (e.PageChangeSource == eWizardPageChangeSource.BackButton)
                {
                    btnNextProfil_Click(null, null);
                    return;
                }

                // Reset before drawing so that btnNextProfil_Click below sees no partial and
                // starts at index 0.
                mPartial = null;

                string iniFile = Globals.mStandardPath + "RoofAss/tempRoof.ini";
                IniFile iFile = new IniFile();
                if (!iFile.Read(iniFile)) return;

                foreach (IniSection s in iFile.mSections)
                {
                    if (s.mName == "Roof")
                    {
                        mRoofSection = s;
                        IniEntry entry = s.SelectEntry("Name");

                        mRoofStyle = new RoofStyleW();
                        if (mRoofStyle.ReadIniFromFile(iniFile, entry.entryWerte))
                        {
                            mRoofStyle.CreateFromIni();
                        }
                        // Adjustments from RoofAss.ini are applied after the roof is created from
                        // the ini, and before the wall info and Compute.
                        mRoofStyle.ReadAdjustmentAndTransferToRoof(Globals.mStandardPath + "RoofAss\\RoofAss.ini");
                        mRoofStyle.WallInfo();
                        mRoofStyle.SetWallInfo(100.0, mBuilding.mStoreys[0].WallThick, true, chbCreateWalls.Checked, chbCreateWalls.Checked);

                        for (int i = 0; i < mRoofStyle.CntWalls(); i++)
                        {
                            RoofWallW w = mRoofStyle.GetWallPtr(i, true);

                            //Hier wird entscheidend, ob die Wände erzeugt werden sollen
                            w.CreateWall = chbCreateWalls.Checked;

                            w.ShowWall = false;
                            w.WallInfPur = true;
                            w.Thickness = mBuilding.mStoreys[0].WallThick;
                        }

                        if (mBuilding.mStoreys[0].mWall != null) mRoofStyle.SetWallTypeName(mBuilding.mStoreys[0].mWall.WallName);

                        // Compute and ComputeSurfaces must run before drawing, because
                        // InitRoofStyleImage reads the sections' crease surfaces and reference
                        // lines.
                        mRoofStyle.Compute();
                        mRoofStyle.ComputeSurfaces();

                        Bitmap roofBimage = InitRoofStyleImage(mRoofStyle, pbRoofProfil.Width, pbRoofProfil.Height, false, true);
                        pbRoofProfil.Image = roofBimage;
                        break;
                    }
                }
                #endregion
                // Also reached when no Roof section is found; it then does nothing while mRefLines
                // is null.
                btnNextProfil_Click(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        

        /// <summary>
        /// Picks the reference line under the mouse, preferring lines on one side and within the
        /// distance limit, and stores its section index in mSelAper with no partner flag. A miss
        /// leaves mSelAper as it is but redraws with -1, which clears the highlight, mPartial and
        /// the edit button.
        /// </summary>
        private void pbRoofProfil_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (mRefLines == null) return;
                VecXY mouse = new VecXY(e.X, e.Y);
                int selIdx = GetSelLineIndex(mRefLines, mouse, true);
                if (selIdx != -1)
                {
                    mSelAper = new KeyValue<int, int>(selIdx, -1);
                }

                Bitmap roofBimage = InitRoofStyleImage(mRoofStyle, pbRoofProfil.Width, pbRoofProfil.Height, false, true, selIdx);
                pbRoofProfil.Image = roofBimage;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Opens the selected partial's own editing dialog with the project's length and angle
        /// units and decimals. On confirm the roof is recomputed and redrawn, keeping the section
        /// index from mSelAper.
        /// </summary>
        private void btnEditProfil_Click(object sender, EventArgs e)
        {
            try
            {
                if (mPartial == null) return;
                mRoofStyle.ButtonSaveStandard = false;
                // The mouse handler is detached while the dialog is shown and added again in the
                // finally block.
                pbRoofProfil.MouseUp -= pbRoofProfil_MouseUp;

                mRoofStyle.ButtonTransfer = true;
                mRoofStyle.ButtonTakeOver = true;
                if (mPartial.ShowDialog((int)mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn,
                                  mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn,
                                  (int)mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn,
                                  mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn))
                {
                    mRoofStyle.Compute();
                    mRoofStyle.ComputeSurfaces();
                    int index = -1;
                    if (mSelAper != null) { index = mSelAper.mKey; }
                    Bitmap roofBimage = InitRoofStyleImage(mRoofStyle, pbRoofProfil.Width, pbRoofProfil.Height, false, true, index);
                    pbRoofProfil.Image = roofBimage;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                pbRoofProfil.MouseUp += pbRoofProfil_MouseUp;
            }
        }

        /// <summary>
        /// Moves the selection to the next section, wrapping to 0 after the last reference line. If
        /// nothing is resolved yet it starts at 0; otherwise it steps past the current section and,
        /// when mValue is not -1, also past its right partner. Example with sections A-left 0,
        /// A-right 1 and B 2: key 0 with mValue 1 goes to 2, and key 2 goes to 3, which wraps to 0.
        /// </summary>
        private void btnNextProfil_Click(object sender, EventArgs e)
        {
            try
            {
                #region inside
                if (mRefLines == null) return;
                int newIndex = -1;
                if (mPartial == null) newIndex = 0;
                if (mSelAper == null) mSelAper = new KeyValue<int, int>(newIndex, -1);

                if (newIndex == -1)
                {
                    newIndex = mSelAper.mKey + 1;
                    if (mSelAper.mValue != -1) newIndex++;
                }

                if (newIndex >= mRefLines.Count)
                    newIndex = 0;

                mSelAper.mKey = newIndex;

                // Kept so the code below can detect whether the redraw resolved the same partial
                // again.
                RoofPartialBaseW part = mPartial;

                Bitmap roofBimage = InitRoofStyleImage(mRoofStyle, pbRoofProfil.Width, pbRoofProfil.Height, false, true, newIndex);
                pbRoofProfil.Image = roofBimage;
                // If the redraw selected the same partial again, the index moved only within that
                // partial, so this advances once more. The recursion stops once the index has
                // wrapped back to 0.
                if (part != null)
                {
                    if (mPartial == part && newIndex != 0) btnNextProfil_Click(null, null);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Double-clicking the profile image does the same as the edit button.
        /// </summary>
        private void pbRoofProfil_DoubleClick(object sender, EventArgs e)
        {
            btnEditProfil_Click(null, null);
        }

        #region GroundMeasure
        /// <summary>
        /// Copies the Roof section whose Name equals the label of the highlighted roof-type box (or
        /// of the first box) from that box's ini file into tempRoof.ini. It then draws that roof
        /// with editable dimensions. The whole step is skipped for the free roof.
        /// </summary>
        private void PageGroundMeasure_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            try
            {
                if (IsFreeRoofSelected()) return;

                string file = "", lastSelLbl = "";
                foreach (ImageLabelBox lbox in panelRoofTyp.Controls)
                {
                    if (lbox.IsHighlighted)
                    {
                        file = lbox.mIniFile; lastSelLbl = lbox.LabelText;
                        break;
                    }
                }
                if (file == "")
                {
                    ImageLabelBox lbx = panelRoofTyp.Controls[0] as ImageLabelBox;
                    file = lbx.mIniFile; lastSelLbl = lbx.LabelText;
                }
                string fileDir = Globals.mStandardPath + "RoofAss/";

                IniFile selFile = new IniFile();
                if (!selFile.Read(fileDir + file)) return;
                foreach (IniSection secF in selFile.mSections)
                {
                    if (secF.mName != "Roof") continue;
                    // If no section matches, nothing is written and CreateTempRoof reads
                    // tempRoof.ini as it stands.
                    if (secF.SelectEntry("Name").entryWerte != lastSelLbl) continue;
                    secF.WriteSectionToFile(fileDir + "tempRoof.ini");
                    break;
                }

                CreateTempRoof();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Skips the page for the free roof, as the roof-type page does. It then clears the inner
        /// walls of every storey that has a list and stores the storey back at its index.
        /// </summary>
        private void PageGroundMeasure_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e)
        {
            if (e.PageChangeSource == eWizardPageChangeSource.NextButton)
            {
                if (IsFreeRoofSelected())
                {
                    wizard.NavigateNext();
                }
            }
            else
            {
                if (IsFreeRoofSelected()) wizard.NavigateBack();
            }

            for (int i = 0; i < mBuilding.mStoreys.Count; i++)
            {
                WizardStorey ws = mBuilding.mStoreys[i];
                if (ws.mInnerWalls != null)
                {
                    ws.mInnerWalls.Clear();
                    mBuilding.mStoreys[i] = ws;
                }
            }
        }

        /// <summary>
        /// Reloads tempRoof.ini, keeps its Roof section in mRoofSection and redraws the ground
        /// image with dimension margins. The old dimension boxes are cleared first, so the new ones
        /// take control indices 0, 1, 2 in creation order.
        /// </summary>
        private void CreateTempRoof()
        {
            try
            {
                ClearControls(pbGroundMeasure.Controls);
                string iniFile = Globals.mStandardPath + "RoofAss/tempRoof.ini";
                IniFile iFile = new IniFile();
                if (!iFile.Read(iniFile)) return;

                foreach (IniSection s in iFile.mSections)
                {
                    if (s.mName == "Roof")
                    {
                        mRoofSection = s;
                        IniEntry entry = s.SelectEntry("Name");

                        Bitmap roofBimage = InitRoofStyleImage(iniFile, entry.entryWerte, pbGroundMeasure.Width, pbGroundMeasure.Height, true);
                        pbGroundMeasure.Image = roofBimage;

                        // Must follow the drawing, since the dimension lines are painted into this
                        // image with the scale and offset it set.
                        CreateGroundWallDimensions();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reads the measures M1, M2, ... and the dimension definitions D1, D2, ... from
        /// mRoofSection; each list stops at the first missing key or at 99. Dimension Di is drawn
        /// with measure Mi as its length, which lets Db_GroundMeasureLeave map the box at control
        /// index i back to key M(i+1).
        /// </summary>
        private void CreateGroundWallDimensions()
        {
            try
            {
                if (mRoofSection == null) return;
                List<double> measures = new List<double>();
                for (int i = 1; i < 100; i++)
                {
                    IniEntry entry = mRoofSection.SelectEntry("M" + i.ToString());
                    if (entry == null) break;
                    measures.Add(entry.GetDouble());
                }
                List<double[]> dimDText = new List<double[]>();
                for (int i = 1; i < 100; i++)
                {
                    IniEntry entry = mRoofSection.SelectEntry("D" + i.ToString());
                    if (entry == null) break;
                    // Measure names inside a D entry are turned into numbers first, so a
                    // definition can refer to a measure such as M2 in place of a number.
                    dimDText.Add(ReplaceMeasuresToValues(entry.GetStrings(), measures));
                }
                List<DoubleBox> boxes = new List<DoubleBox>();
                using (Graphics graph = Graphics.FromImage(pbGroundMeasure.Image))
                {
                    for (int i = 0; i < dimDText.Count; i++)
                    {
                        CreateDimensionLine(dimDText[i], measures[i], graph, boxes);
                    }
                }
                // Tab order follows control order, which is the order of the D entries.
                for (int i = 0; i < pbGroundMeasure.Controls.Count; i++)
                {
                    pbGroundMeasure.Controls[i].TabIndex = i;
                    pbGroundMeasure.Controls[i].TabStop = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws one dimension line and puts an editable length box on it. d[0] is the direction
        /// angle in degrees, d[1] and d[2] are the start point, and d[3] is the sideways offset of
        /// the line, all in roof units. The end point lies len away along the angle.
        /// </summary>
        private void CreateDimensionLine(double[] d, double len, Graphics graph, List<DoubleBox> boxes)
        {
            try
            {
                if (d == null || graph == null) return;

                Pen blPen = new Pen(Color.Blue);

                double x2 = 0, y2 = 0;
                // Degrees are converted to radians by multiplying by pi/180.
                GetP2(d[1], d[2], d[0] * 0.017453292519943295, len, out x2, out y2);

                VecXY n = new VecXY(x2 - d[1], y2 - d[2]);
                n.Normalize();
                // The normal is rotated a quarter turn from the direction and scaled by -d[3], so
                // a positive offset moves the line to the clockwise side in roof coordinates;
                // direction (1, 0) with d[3] = 50 gives n = (0, -50).
                n = new VecXY(-n.Y, n.X);
                n *= -d[3];

                Point p1 = new Point((int)((d[1] + n.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(d[2] + n.Y) * mFactor) + (int)mMoveOnImage.Y);
                Point p2 = new Point((int)((x2 + n.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(y2 + n.Y) * mFactor) + (int)mMoveOnImage.Y);
                graph.DrawLine(blPen, p1, p2);

                VecXY ad = new VecXY(n);
                ad.Normalize();
                ad *= 15;
                // End ticks run along the normal, 15 roof units to each side of the line, so their
                // pixel length changes with mFactor.
                graph.DrawLine(blPen, new Point((int)((d[1] + n.X + ad.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(d[2] + n.Y + ad.Y) * mFactor) + (int)mMoveOnImage.Y),
                                      new Point((int)((d[1] + n.X - ad.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(d[2] + n.Y - ad.Y) * mFactor) + (int)mMoveOnImage.Y));
                graph.DrawLine(blPen, new Point((int)((x2 + n.X + ad.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(y2 + n.Y + ad.Y) * mFactor) + (int)mMoveOnImage.Y),
                                      new Point((int)((x2 + n.X - ad.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(y2 + n.Y - ad.Y) * mFactor) + (int)mMoveOnImage.Y));

                DoubleBox db = new DoubleBox();
                db.BorderStyle = BorderStyle.FixedSingle;

                db.MeasureTyp = eMeasureTyp.Length;
                db.CreateMeasureText = false;

                // The 40 by 20 box is centred on the line's midpoint.
                p1 = new Point((int)((p2.X + p1.X) * 0.5 - 20), (int)((p2.Y + p1.Y) * 0.5 - 10));
                n.Normalize();
                n *= 20;
                // Lines shorter than 100 pixels push the box 20 pixels along the normal. Example:
                // len 300 at mFactor 0.25 is 75 pixels long, so its box is shifted.
                if (len * mFactor < 100)
                {
                    p1.X += (int)n.X;
                    p1.Y += (int)n.Y;
                    db.Location = p1;
                }
                else
                {
                    db.Location = p1;
                }
                db.BackColor = Color.Azure;
                db.dValue = len;
                db.Size = new Size(40, 20);
                db.Leave += Db_GroundMeasureLeave;
                boxes.Add(db);
                pbGroundMeasure.Controls.Add(db);
                blPen.Dispose();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// When an edited box loses focus, its value is compared with the matching M entry. On a
        /// change the entry is updated, the section is saved to tempRoof.ini, the image and boxes
        /// are rebuilt, and focus returns to the box at the same index.
        /// </summary>
        private void Db_GroundMeasureLeave(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || mRoofSection == null) return;
                Control ctrl = sender as Control;
                for (int i = 0; i < pbGroundMeasure.Controls.Count; i++)
                {
                    if (ctrl == pbGroundMeasure.Controls[i])
                    {
                        DoubleBox db = ctrl as DoubleBox;
                        IniEntry entry = mRoofSection.SelectEntry("M" + (i + 1).ToString());
                        if (entry != null)
                        {
                            if (db.IsNotEqual(entry.GetDouble()))
                            {
                                entry.entryWerte = entry.toString(db.dValue);
                                entry = mRoofSection.SelectEntry("Name");
                                mRoofSection.WriteSectionToFile(Globals.mStandardPath + "RoofAss/tempRoof.ini");

                                // The old boxes lose this handler before the rebuild, so their own
                                // later Leave events do not write again.
                                foreach (var ctr in pbGroundMeasure.Controls)
                                {
                                    DoubleBox dbx = ctr as DoubleBox;
                                    dbx.Leave -= Db_GroundMeasureLeave;
                                }
                                CreateTempRoof();
                                // CreateTempRoof recreated the boxes in the same order, so index i
                                // again names the box just edited.
                                SetFocusToControl(pbGroundMeasure.Controls[i]);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Computes the end point at distance len from (x, y) in the direction angle, given in
        /// radians. When the cosine or sine is within 1e-5 of zero, the point is placed exactly on
        /// the axis; for example, 90 degrees gives x2 = x and y2 = y + len with no rounding
        /// residue, and a negative component flips the sign.
        /// </summary>
        private void GetP2(double x, double y, double angle, double len, out double x2, out double y2)
        {
            double cosA = Math.Cos(angle), sinA = Math.Sin(angle);
            if (Math.Abs(cosA) < 1e-05)
            {
                x2 = x;
                if (sinA < -1e-05)
                    y2 = y - len;
                else
                    y2 = y + len;
            }
            else
            {
                if (Math.Abs(sinA) < 1e-05)
                {
                    if (cosA < -1e-05)
                        x2 = x - len;
                    else
                        x2 = x + len;
                    y2 = y;
                }
                else
                {
                    x2 = x + Math.Cos(angle) * len;
                    y2 = y + Math.Sin(angle) * len;
                }
            }
        }

        /// <summary>
        /// Converts each string of a D entry to a number after replacing measure names with their
        /// values; a string that still fails to parse stays 0.
        /// </summary>
        private double[] ReplaceMeasuresToValues(string[] strings, List<double> measures)
        {
            try
            {
                double[] erg = new double[strings.Length];
                StringW s = new StringW();
                DoubleW d = new DoubleW();
                for (int i = 0; i < strings.Length; i++)
                {
                    string temp = strings[i];
                    // Replacement runs from the highest measure down, so M12 is replaced whole
                    // before M1 could match its first two characters. Example with twelve
                    // measures: M12 becomes measures[11]. The loop stops early once no M is left.
                    for (int j = measures.Count; j > 0; j--)
                    {
                        temp = temp.Replace("M" + j.ToString(), measures[j - 1].ToString());
                        if (!temp.Contains("M")) break;
                    }
                    temp = temp.Trim(' ', '\t');
                    if (s.StringToDouble(temp, d))
                    {
                        erg[i] = d.dVal;
                    }
                }
                return erg;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        #endregion

        #endregion

    }
}
