/*
 * Keeps the door dialog's wing editor in step with the door model, mDoor, which holds rows of
 * wings, and each wing holds openings. The tree advTreeWings mirrors that structure under a root
 * node. BeforeNodeSelect writes the edited control values back into the node being left, and
 * AfterNodeSelect loads the newly selected node into the controls. DrawPreviewRhomb then paints a
 * scaled sketch of all polygons, highlights the selected item and adds dimension lines. The shared
 * flag mIsOnLoad tells handlers to do nothing while controls are being filled, so that loading
 * values is not mistaken for user edits.
 */
using System;
using MCppLink;
using BeaverDll.Common;
using SeldeNia.HrbWalls;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbCommands;
using SeldeNia.HRBForms;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateDoorDlg : HrbBaseForm
    {
        /// <summary>
        /// Loads a row or a wing into the controls, depending on the runtime type of obj. Any other
        /// object, including null or an opening, goes through the wing branch with wing null, which
        /// hides the wing values tab. The doRefreshRowPrewiew parameter lets a caller that loads
        /// several nodes in a row redraw only once.
        /// </summary>
        private void SetWingControls(System.Object obj, bool doRefreshRowPrewiew = true)
        {
            try
            {
                var wingRow = obj as ApertureWingRow;
                if (wingRow != null)
                {
                    // The handler is detached while the row is loaded, so showing the row's flag
                    // does not write it back to the first row or reset the door width.
                    chbAutoWingWidth.CheckedChanged -= chbAutoWingWidth_CheckedChanged;
                    chbAutoWingWidth.Checked = wingRow.mUseSameWingWidth;
                    chbAutoWingWidth.CheckedChanged += chbAutoWingWidth_CheckedChanged;
                    dblHeight.dValue = wingRow.Height;
                    // Wing width is typed per wing only when the row does not share one width
                    // among its wings.
                    dbWingWidth.Enabled = wingRow.mUseSameWingWidth == false;
                    if (doRefreshRowPrewiew)
                        DrawPreviewRhomb(null);
                }
                else
                {
                    var wing = obj as ApertureWing;
                    // mIsOnLoad is saved and set so that change handlers fired by the assignments
                    // below return early. The saved value is restored afterwards, so a caller that
                    // has already set the flag keeps it.
                    var isOnLoad = mIsOnLoad;
                    mIsOnLoad = true;
                    if (wing != null)
                    {
                        dbWingWidth.dValue = wing.Width;
                        iiHoriBar.Value = wing.CountHoriBar;
                        iiVertBar.Value = wing.CountVertBar;

                        chbSwingWing.Checked = wing.SwingWing;
                        chbSetAsWindow.Checked = wing.SetAsWindow;
                        // A wing marked as a window cannot carry door opening settings, so that
                        // panel is locked.
                        if (chbSetAsWindow.Checked)
                            gPanDoorOpen.Enabled = false;
                        else
                            gPanDoorOpen.Enabled = true;
                        // Each placard value selects exactly one radio button. A value outside
                        // these nine leaves the previous radio selection unchanged.
                        if (wing.mPlacard == eAperPlacard.nothing)
                            rdb_Fix.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.left_inside)
                            rdbL_inside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.left_outside)
                            rdbL_outside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.left_inside_shot)
                            rdbL_Shot_inside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.left_outside_shot)
                            rdbL_Shot_outside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.right_inside)
                            rdbR_inside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.right_outside)
                            rdbR_outside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.right_inside_shot)
                            rdbR_Shot_inside.Checked = true;
                        else if (wing.mPlacard == eAperPlacard.right_outside_shot)
                            rdbR_Shot_outside.Checked = true;
                        // The four "shot" placards rule out a swing wing, so the box is cleared
                        // and locked for them. All other placards unlock it again.
                        if (wing.mPlacard == eAperPlacard.right_inside_shot ||
                            wing.mPlacard == eAperPlacard.left_inside_shot ||
                            wing.mPlacard == eAperPlacard.left_outside_shot ||
                            wing.mPlacard == eAperPlacard.right_outside_shot)
                        {
                            chbSwingWing.Checked = false;
                            chbSwingWing.Enabled = false;
                        }
                        else
                            chbSwingWing.Enabled = true;
                        // An individual frame shows the wing's own sizes. Otherwise the option
                        // fields copy the form-wide frame sizes, so they show what
                        // SetControlsToWing would store.
                        if (wing.IsIndividually)
                        {
                            dbOptionFrameHeight.dValue = wing.FrameHeight;
                            dbOptionFrameWidth.dValue = wing.FrameWidth;
                        }
                        else
                        {
                            dbOptionFrameWidth.dValue = dbFrameWidth.dValue;
                            dbOptionFrameHeight.dValue = dbFrameHeight.dValue;
                        }
                        cbDoorHandleRod.Checked = wing.CreateDoorHandleRod;
                        // The handle rod value is editable only while the rod is enabled.
                        dbDoorHandleRod.Enabled = false;
                        if (cbDoorHandleRod.Checked)
                            dbDoorHandleRod.Enabled = true;
                        dbDoorHandleRod.dValue = wing.ValueDoorHandleRod;
                        // A fixed wing (rdb_Fix) does not open, so the open percentage is locked
                        // for it. This relies on the radio set a few lines above.
                        dbApertureOpenProz.Enabled = !rdb_Fix.Checked;
                        dbApertureOpenProz.Value = wing.ApertureOpenProz;
                        dbOptionFrameHeight.Enabled = wing.IsIndividually;
                        dbOptionFrameWidth.Enabled = wing.IsIndividually;
                        cbFrame.Checked = wing.IsIndividually;
                    }
                    else
                        tbWingValues.Visible = false;
                    mIsOnLoad = isOnLoad;
                    if (doRefreshRowPrewiew)
                        DrawPreviewRhomb(wing);
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Paints the door preview directly onto panelPreview. When wing is given, that wing's
        /// polygon is highlighted and its own dimension lines are drawn. When wing is null and an
        /// opening is selected in the tree, the opening is highlighted and the whole door's
        /// dimensions are drawn.
        /// </summary>
        private void DrawPreviewRhomb(ApertureWing wing)
        {
            try
            {
                // The drawable size is the smaller panel side minus 60 pixels, which leaves a
                // margin for the dimension lines at x or y 15–50 and the 55-pixel drawing offset.
                double dc = panelPreview.Width;
                if (panelPreview.Height < panelPreview.Width)
                    dc = panelPreview.Height;
                dc = dc - 60;
                var list = HrbCommands.CmdApertureBase.MakePolygons(mDoor);
                var height = mDoor.Height;
                double liRatio;
                // liRatio is in model units per pixel, based on the larger door side so the whole
                // door fits. Example: on a 300×260 panel, dc = 200; for a door 1000 wide and 2000
                // high, liRatio = 10, so a point at x = 500 draws at 500/10 + 55 = 105.
                if (height < mDoor.Width)
                    liRatio = mDoor.Width / dc;
                else
                    liRatio = height / dc;
                // tempWing becomes the index, in the polygon list, of the item to highlight. It is
                // compared with the loop index i below, and -1 matches no polygon.
                var tempWing = 0;
                if (wing != null)
                {
                    bool findWing = false;
                    // Rows are walked from last to first. Every wing before the target counts as
                    // one polygon, plus one for each of its openings.
                    for (int y = mDoor.WingRows.Count - 1; y >= 0; --y)
                    {
                        foreach (ApertureWing w in mDoor.WingRows[y].Wings)
                        {
                            if (w != wing)
                            {
                                tempWing++;
                                foreach (ApertureWingOpen wo in w.Opens)
                                {
                                    if (wo != advTreeWings.SelectedNode.Tag as ApertureWingOpen)
                                        tempWing++;
                                }
                            }
                            else
                            {
                                findWing = true;
                                break;
                            }
                        }
                        if (findWing)
                            break;
                    }
                }
                else if (advTreeWings.SelectedNode != null &&
                    advTreeWings.SelectedNode.Tag is ApertureWingOpen)
                {
                    // For a selected opening, each wing adds one and each opening before the
                    // selected one adds one. Example: the first wing has openings O0 and O1, and
                    // O1 is selected: wing gives 1, O0 gives 2, then O1 is found, so index 2 is
                    // highlighted.
                    bool findWing = false;
                    for (int y = mDoor.WingRows.Count - 1; y >= 0; --y)
                    {
                        foreach (ApertureWing w in mDoor.WingRows[y].Wings)
                        {
                            tempWing++;
                            foreach (ApertureWingOpen wo in w.Opens)
                            {
                                if (wo != advTreeWings.SelectedNode.Tag as ApertureWingOpen)
                                    tempWing++;
                                else
                                {
                                    findWing = true;
                                    break;
                                }
                            }
                            if (findWing)
                                break;
                        }
                        if (findWing)
                            break;
                    }
                }
                else
                    tempWing = -1;
                var liDic = new List<object>();
                using (Graphics dcp = panelPreview.CreateGraphics())
                {
                    Pen pBow = new Pen(Brushes.Blue);
                    Pen pEnd = new Pen(Brushes.Brown);
                    dcp.Clear(panelPreview.BackColor);
                    for (int i = 0; i < list.Count; i++)
                    {
                        var pol = list.Item(i);
                        // Y is mirrored against the door height, so model heights, measured
                        // upward, become screen rows measured down from the top. A copy of the
                        // first point is appended to close the ring.
                        var pL = new List<VecXYZ>();
                        for (int t = 0; t < pol.Count; t++)
                        {
                            pL.Add(new VecXYZ(pol.Item(t).X, Math.Abs(pol.Item(t).Y - height), 0));
                        }
                        pL.Add(new VecXYZ(pol.Item(0).X, Math.Abs(pol.Item(0).Y - height), 0));
                        var polPoints = new List<System.Drawing.Point>();
                        // Drawing starts at the second point and skips points within 0.001 of
                        // their predecessor, so repeated vertices are dropped. The first vertex is
                        // still drawn through its closing copy at the end.
                        for (int t = 1; t < pL.Count; t++)
                        {
                            if (pL[t].GetDistanceTo(pL[t - 1]) < 0.001)
                                continue;
                            polPoints.Add(new System.Drawing.Point((int)(pL[t].X / liRatio) + 55, (int)(pL[t].Y / liRatio) + 55));
                        }
                        // A polygon whose points all collapse together draws nothing and gets no
                        // symbol or dimensions.
                        if (polPoints.Count == 0)
                            continue;
                        if (tempWing == i)
                            dcp.FillPolygon(Brushes.Aquamarine, polPoints.ToArray());
                        else
                            dcp.FillPolygon(Brushes.DeepSkyBlue, polPoints.ToArray());
                        dcp.DrawPolygon(pBow, polPoints.ToArray());
                        // Pixel bounding box of the polygon, used to place the opening-direction
                        // lines.
                        var Xmin = polPoints[0].X;
                        var Xmax = Xmin;
                        var Ymin = polPoints[0].Y;
                        var Ymax = Ymin;
                        for (int t = 1; t < polPoints.Count; t++)
                        {
                            Xmin = Math.Min(Xmin, polPoints[t].X);
                            Ymin = Math.Min(Ymin, polPoints[t].Y);
                            Xmax = Math.Max(Xmax, polPoints[t].X);
                            Ymax = Math.Max(Ymax, polPoints[t].Y);
                        }
                        var wingType = list.Item(i).Flag;
                        // Polygons flagged -1 get no symbol. The symbol lines of the last flagged
                        // polygon are kept in liDic and drawn only when the next flagged polygon
                        // arrives, or after the loop. This way they land on top of the fills
                        // painted in between.
                        if (pol.Flag != -1)
                        {
                            if (liDic.Count > 0)
                            {
                                foreach (var li in liDic)
                                {

                                    var t = li as List<object>;
                                    dcp.DrawLine(pBow, (System.Drawing.Point)t[1], (System.Drawing.Point)t[2]);
                                }
                                liDic = new List<object>();
                            }
                            var UseWingDirection = false;
                            // A flag from 100 to 199 adds two lines from the bottom corners to the
                            // top middle. Then 100 is removed so the remainder chooses a second
                            // symbol. Example: 103 draws that peak plus the lines for 3.
                            if (wingType > 99 && wingType < 200)
                            {
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin, Ymax), new System.Drawing.Point((int)(Xmin + (Xmax - Xmin) * 0.5), Ymin) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point((int)(Xmin + (Xmax - Xmin) * 0.5), Ymin), new System.Drawing.Point(Xmax, Ymax) });
                                wingType -= 100;
                                UseWingDirection = true;
                            }
                            // Flags 2 and 3 draw two lines meeting at the middle of the right
                            // edge, and flags 1 and 4 meet at the middle of the left edge.
                            if (wingType == 3 || wingType == 2)
                            {
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmax, (int)(Ymin + (Ymax - Ymin) * 0.5)), new System.Drawing.Point(Xmin, Ymin) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin, Ymax), new System.Drawing.Point(Xmax, (int)(Ymin + (Ymax - Ymin) * 0.5)) });
                            }
                            else if (wingType == 1 || wingType == 4)
                            {
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin, (int)(Ymin + (Ymax - Ymin) * 0.5)), new System.Drawing.Point(Xmax, Ymin) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmax, Ymax), new System.Drawing.Point(Xmin, (int)(Ymin + (Ymax - Ymin) * 0.5)) });
                            }
                            else if (wingType == 6 || wingType == 7)
                            {
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin + 5, (int)(Ymin + (Ymax - Ymin) * 0.5)), new System.Drawing.Point(Xmax - 5, (int)(Ymin + (Ymax - Ymin) * 0.5)) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin + 5, (int)(Ymin + (Ymax - Ymin) * 0.5)), new System.Drawing.Point(Xmin + 15, (int)(Ymin + (Ymax - Ymin) * 0.5) - 10) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin + 15, (int)(Ymin + (Ymax - Ymin) * 0.5) + 10), new System.Drawing.Point(Xmin + 5, (int)(Ymin + (Ymax - Ymin) * 0.5)) });
                            }
                            else if (wingType == 5 || wingType == 8)
                            {
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin + 5, (int)(Ymin + (Ymax - Ymin) * 0.5)), new System.Drawing.Point(Xmax - 5, (int)(Ymin + (Ymax - Ymin) * 0.5)) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmax - 5, (int)(Ymin + (Ymax - Ymin) * 0.5)), new System.Drawing.Point(Xmax - 15, (int)(Ymin + (Ymax - Ymin) * 0.5) - 10) });
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmax - 15, (int)(Ymin + (Ymax - Ymin) * 0.5) + 10), new System.Drawing.Point(Xmax - 5, (int)(Ymin + (Ymax - Ymin) * 0.5)) });
                            }
                            else if (!UseWingDirection && wingType == 0)
                            {
                                liDic.Add(new List<object>() { pBow, new System.Drawing.Point(Xmin, Ymax), new System.Drawing.Point(Xmax, Ymin) });
                            }
                            // With no wing, the whole door's height is measured at x = 25 and its
                            // width at y = 25, with 15-pixel ticks at each end, labelled with the
                            // dialog's width and height text. These lines are drawn again for
                            // every flagged polygon at the same place.
                            if (wing == null)
                            {
                                dcp.DrawLine(pEnd, new System.Drawing.Point(25, (int)(mDoor.Height / liRatio) + 57), new System.Drawing.Point(25, 53));
                                dcp.DrawLine(pEnd, new System.Drawing.Point(30, (int)(mDoor.Height / liRatio) + 55), new System.Drawing.Point(15, (int)(mDoor.Height / liRatio) + 55));
                                dcp.DrawLine(pEnd, new System.Drawing.Point(30, 55), new System.Drawing.Point(15, 55));
                                dcp.DrawLine(pEnd, new System.Drawing.Point((int)(mDoor.Width / liRatio) + 57, 25), new System.Drawing.Point(53, 25));
                                dcp.DrawLine(pEnd, new System.Drawing.Point(55, 30), new System.Drawing.Point(55, 15));
                                dcp.DrawLine(pEnd, new System.Drawing.Point((int)(mDoor.Width / liRatio) + 55, 30), new System.Drawing.Point((int)(mDoor.Width / liRatio) + 55, 15));
                                dcp.DrawString(dblWidth.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((mDoor.Width * 0.5) / liRatio + 44), 6));
                                dcp.DrawString(dblHeight.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF(3, (float)((mDoor.Height * 0.5) / liRatio + 48)));
                            }
                            else if (i == tempWing)
                            {
                                // deltaY is the distance from the door top to the wing's highest
                                // point, and deltaX is the wing's left edge. Both shift the wing's
                                // dimension lines to where the wing sits.
                                var deltaY = Math.Abs(pol.Get_Ymax() - height);
                                var deltaX = pol.Get_Xmin();
                                dcp.DrawLine(pEnd, new System.Drawing.Point(25, (int)((wing.Height + deltaY) / liRatio) + 57), new System.Drawing.Point(25, (int)((deltaY) / liRatio) + 53));
                                dcp.DrawLine(pEnd, new System.Drawing.Point(30, (int)((wing.Height + deltaY) / liRatio) + 55), new System.Drawing.Point(15, (int)((wing.Height + deltaY) / liRatio) + 55));
                                dcp.DrawLine(pEnd, new System.Drawing.Point(30, (int)(deltaY / liRatio) + 55), new System.Drawing.Point(15, (int)(deltaY / liRatio) + 55));
                                dcp.DrawLine(pEnd, new System.Drawing.Point((int)((wing.Width + deltaX) / liRatio) + 57, 25), new System.Drawing.Point((int)(deltaX / liRatio) + 53, 25));
                                dcp.DrawLine(pEnd, new System.Drawing.Point((int)(deltaX / liRatio) + 55, 30), new System.Drawing.Point((int)(deltaX / liRatio) + 55, 15));
                                dcp.DrawLine(pEnd, new System.Drawing.Point((int)((wing.Width + deltaX) / liRatio) + 55, 30), new System.Drawing.Point((int)((wing.Width + deltaX) / liRatio) + 55, 15));
                                // The label shows the control text unless it differs from the wing
                                // by more than 0.1. That happens when the controls still show
                                // another wing's values, and then the wing's own value is printed.
                                var t = dbWingWidth.Text;
                                if (Math.Abs(dbWingWidth.dValue - wing.Width) > 0.1)
                                    t = wing.Width.ToString();
                                dcp.DrawString(t, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((wing.Width * 0.5 + deltaX) / liRatio + 44), 6));
                                t = dblHeight.Text;
                                if (Math.Abs(dblHeight.dValue - wing.Height) > 0.1)
                                    t = wing.Height.ToString();
                                dcp.DrawString(t, new Font("Arial", 8.25f), Brushes.Brown, new PointF(3, (float)((wing.Height * 0.5 + deltaY) / liRatio + 48)));
                                // A rhomb-shaped wing gets a second, inner set of dimension lines
                                // at 45 pixels for its mHeightForm and mWidthForm, labelled with
                                // the dialog's width and height text.
                                if (wing.Form == eApertureForm.rhomb)
                                {
                                    dcp.DrawLine(pEnd, new System.Drawing.Point(45, (int)((wing.mHeightForm + deltaY) / liRatio) + 57), new System.Drawing.Point(45, (int)((deltaY) / liRatio) + 53));
                                    dcp.DrawLine(pEnd, new System.Drawing.Point(50, (int)((wing.mHeightForm + deltaY) / liRatio) + 55), new System.Drawing.Point(35, (int)((wing.mHeightForm + deltaY) / liRatio) + 55));
                                    dcp.DrawLine(pEnd, new System.Drawing.Point(50, (int)(deltaY / liRatio) + 55), new System.Drawing.Point(35, (int)(deltaY / liRatio) + 55));
                                    dcp.DrawLine(pEnd, new System.Drawing.Point((int)((wing.mWidthForm + deltaX) / liRatio) + 57, 45), new System.Drawing.Point((int)(deltaX / liRatio) + 53, 45));
                                    dcp.DrawLine(pEnd, new System.Drawing.Point((int)(deltaX / liRatio) + 55, 50), new System.Drawing.Point((int)(deltaX / liRatio) + 55, 35));
                                    dcp.DrawLine(pEnd, new System.Drawing.Point((int)((wing.mWidthForm + deltaX) / liRatio) + 55, 50), new System.Drawing.Point((int)((wing.mWidthForm + deltaX) / liRatio) + 55, 35));
                                    dcp.DrawString(dblWidth.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((wing.mWidthForm * 0.5 + deltaX) / liRatio + 49), 30));
                                    dcp.DrawString(dblHeight.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF(26, (float)((wing.mHeightForm * 0.5 + deltaY) / liRatio + 48)));
                                }
                            }
                        }
                    }
                    // Draws the symbol lines still held for the last flagged polygon, which no
                    // later polygon flushed.
                    if (liDic.Count > 0)
                    {
                        foreach (var li in liDic)
                        {
                            var t = li as List<object>;
                            dcp.DrawLine(pBow, (System.Drawing.Point)t[1], (System.Drawing.Point)t[2]);
                        }
                    }
                    pBow.Dispose();
                    pEnd.Dispose();
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Writes the wing controls back into the given wing, the reverse of SetWingControls, then
        /// redraws the preview with that wing highlighted. A null wing does nothing.
        /// </summary>
        private void SetControlsToWing(ApertureWing wing)
        {
            try
            {
                if (wing == null)
                    return;
                // Width is stored only when its field is editable and above 0.1. A row that shares
                // one wing width, or an empty or zero entry, keeps the wing's current width.
                if (dbWingWidth.Enabled && dbWingWidth.dValue > 0.1)
                    wing.Width = dbWingWidth.dValue;
                wing.CountHoriBar = iiHoriBar.Value;
                wing.CountVertBar = iiVertBar.Value;
                wing.SwingWing = chbSwingWing.Checked;
                // If no radio button is checked, the wing keeps its previous placard.
                if (rdb_Fix.Checked)
                    wing.mPlacard = eAperPlacard.nothing;
                else if (rdbL_inside.Checked)
                    wing.mPlacard = eAperPlacard.left_inside;
                else if (rdbL_outside.Checked)
                    wing.mPlacard = eAperPlacard.left_outside;
                else if (rdbL_Shot_inside.Checked)
                    wing.mPlacard = eAperPlacard.left_inside_shot;
                else if (rdbL_Shot_outside.Checked)
                    wing.mPlacard = eAperPlacard.left_outside_shot;
                else if (rdbR_inside.Checked)
                    wing.mPlacard = eAperPlacard.right_inside;
                else if (rdbR_outside.Checked)
                    wing.mPlacard = eAperPlacard.right_outside;
                else if (rdbR_Shot_inside.Checked)
                    wing.mPlacard = eAperPlacard.right_inside_shot;
                else if (rdbR_Shot_outside.Checked)
                    wing.mPlacard = eAperPlacard.right_outside_shot;
                wing.SetAsWindow = chbSetAsWindow.Checked;
                wing.IsIndividually = cbFrame.Checked;
                // Without an individual frame, the wing gets the form-wide frame sizes, not the
                // option fields.
                if (cbFrame.Checked)
                {
                    wing.FrameHeight = dbOptionFrameHeight.dValue;
                    wing.FrameWidth = dbOptionFrameWidth.dValue;
                }
                else
                {
                    wing.FrameHeight = dbFrameHeight.dValue;
                    wing.FrameWidth = dbFrameWidth.dValue;
                }
                wing.CreateDoorHandleRod = cbDoorHandleRod.Checked;
                wing.ValueDoorHandleRod = dbDoorHandleRod.dValue;
                wing.ApertureOpenProz = dbApertureOpenProz.Value;
                DrawPreviewRhomb(wing);
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Writes the opening controls into the given opening. The redraw passes no wing, so the
        /// highlight comes from the selected tree node being an opening.
        /// </summary>
        private void SetControlsToWingOpen(ApertureWingOpen wingOpen)
        {
            try
            {
                if (wingOpen == null)
                    return;
                wingOpen.Width = dbOpenWidth.dValue;
                wingOpen.Height = dbOpenHeight.dValue;
                // Combo indexes 0 to 8 map in order to the nine opening forms. Any other index,
                // such as -1 for no selection, keeps the current form.
                if (cboForm.SelectedIndex == 0)
                    wingOpen.Form = eApertureOpenForm.rectangle;
                else if (cboForm.SelectedIndex == 1)
                    wingOpen.Form = eApertureOpenForm.triangleTop;
                else if (cboForm.SelectedIndex == 2)
                    wingOpen.Form = eApertureOpenForm.triangleRight;
                else if (cboForm.SelectedIndex == 3)
                    wingOpen.Form = eApertureOpenForm.triangleBottom;
                else if (cboForm.SelectedIndex == 4)
                    wingOpen.Form = eApertureOpenForm.triangleLeft;
                else if (cboForm.SelectedIndex == 5)
                    wingOpen.Form = eApertureOpenForm.arcTop;
                else if (cboForm.SelectedIndex == 6)
                    wingOpen.Form = eApertureOpenForm.arcRight;
                else if (cboForm.SelectedIndex == 7)
                    wingOpen.Form = eApertureOpenForm.arcBottom;
                else if (cboForm.SelectedIndex == 8)
                    wingOpen.Form = eApertureOpenForm.arcLeft;
                wingOpen.PosLeft = dbPosLeft.dValue;
                wingOpen.PosTop = dbPosTop.dValue;
                DrawPreviewRhomb(null);
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Loads the newly selected node into the controls after BeforeNodeSelect has saved the
        /// previous one. The tree levels are root, rows, wings and openings, so Parent.Tag of an
        /// opening is its wing and Parent.Tag of a wing is its row.
        /// </summary>
        private void advTreeWings_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            try
            {
                if (mIsOnLoad)
                    return;
                tbWingValues.Enabled = true;
                chbAutoWingWidth.Enabled = true;
                // This default comes from the door and is replaced later when a row is loaded with
                // its own flag.
                dbWingWidth.Enabled = mDoor.UseSameWingWidth() == false;
                if (e.Node == null || e.Node.Tag == null)
                {
                    tbWingValues.Enabled = false;
                    chbAutoWingWidth.Enabled = false;
                    return;
                }
                // A row has no wing values, so the wing tab is locked while only the row's fields
                // stay usable.
                if (e.Node.Tag is ApertureWingRow)
                {
                    tbWingValues.Enabled = false;
                }
                if (e.Node.Tag is ApertureWingOpen)
                {
                    btnDelDoorOpen.Enabled = true;
                    dbOpenHeight.Enabled = true;
                    dbOpenWidth.Enabled = true;
                    dbPosTop.Enabled = true;
                    dbPosLeft.Enabled = true;
                    cboForm.Enabled = true;
                    gPanDoorOpen.Enabled = true;
                    cbDoorHandleRod.Enabled = true;
                    iiVertBar.Enabled = false;
                    iiHoriBar.Enabled = false;
                    // The parent wing is loaded without a redraw, then the opening is loaded with
                    // a redraw, so the preview is painted once.
                    SetWingControls(e.Node.Parent.Tag, false);
                    SetWingControlsOpen(e.Node.Tag, true);
                    dbApertureOpenProz.Enabled = false;
                }
                else
                {
                    btnDelDoorOpen.Enabled = false;
                    dbOpenHeight.Enabled = false;
                    dbOpenWidth.Enabled = false;
                    dbPosTop.Enabled = false;
                    dbPosLeft.Enabled = false;
                    cboForm.Enabled = false;
                    // For a wing, the parent row is loaded second. This way the row's shared-width
                    // flag and height override what the wing load left in those controls.
                    SetWingControls(e.Node.Tag);
                    if (e.Node.Tag is ApertureWing)
                    {
                        SetWingControls(e.Node.Parent.Tag, false);
                    }
                    // Handle rods belong to doors and bar counts to windows, so each state enables
                    // one group and locks the other. A window also has its rod box cleared.
                    if (!chbSetAsWindow.Checked)
                    {
                        cbDoorHandleRod.Enabled = true;
                        iiVertBar.Enabled = false;
                        iiHoriBar.Enabled = false;
                    }
                    else
                    {
                        cbDoorHandleRod.Enabled = false;
                        cbDoorHandleRod.Checked = false;
                        iiVertBar.Enabled = true;
                        iiHoriBar.Enabled = true;
                        dbApertureOpenProz.Enabled = !rdb_Fix.Checked;
                    }
                }
            }
            catch (System.Exception subExc)
            {
                Globals.AddError(subExc);
            }
        }

        /// <summary>
        /// Runs before the selection moves, while SelectedNode is still the old node, and saves the
        /// edited values into it. Without this step, edits would be lost when another node is
        /// clicked.
        /// </summary>
        private void advTreeWings_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (mIsOnLoad)
                return;
            if (advTreeWings.SelectedNode == null ||
                advTreeWings.SelectedNode.Tag == null)
                return;
            if (advTreeWings.SelectedNode.Tag is ApertureWing)
                SetControlsToWing(advTreeWings.SelectedNode.Tag as ApertureWing);
            else if (advTreeWings.SelectedNode.Tag is ApertureWingOpen)
                SetControlsToWingOpen(advTreeWings.SelectedNode.Tag as ApertureWingOpen);
        }

        /// <summary>
        /// Commits the selected node's controls, then rebuilds mDoor.WingRows from the tree's
        /// current order, so reordering by drag and drop carries over to the door. Each node on the
        /// row, wing and opening levels must carry a tag of the matching type.
        /// </summary>
        private void SetWingsFromTreeToWindow()
        {
            try
            {
                if (mIsOnLoad)
                    return;
                if (advTreeWings.SelectedNode != null &&
                    advTreeWings.SelectedNode.Tag != null)
                {
                    if (advTreeWings.SelectedNode.Tag is ApertureWing)
                        SetControlsToWing(advTreeWings.SelectedNode.Tag as ApertureWing);
                    else if (advTreeWings.SelectedNode.Tag is ApertureWingOpen)
                        SetControlsToWingOpen(advTreeWings.SelectedNode.Tag as ApertureWingOpen);
                }
                // The door's rows, each row's wings and each wing's openings are cleared before
                // being re-added, so nothing is duplicated when this runs again.
                mDoor.WingRows.Clear();
                foreach (Node n in advTreeWings.Nodes[0].Nodes)
                {
                    var wingRow = n.Tag as ApertureWingRow;
                    wingRow.Wings.Clear();
                    foreach (Node t in n.Nodes)
                    {
                        var wing = t.Tag as ApertureWing;
                        mDoor.AddWing(wingRow, wing);
                        wing.Opens.Clear();
                        foreach (Node p in t.Nodes)
                            wing.Opens.Add(p.Tag as ApertureWingOpen);
                    }
                }
                // The door width may change as wings are re-added, so the field is refreshed from
                // the door.
                dblWidth.dValue = mDoor.Width;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// The shared-width flag is stored only on the first row. While it is set, the door width
        /// is editable and the wing width is not. Clearing it reverses both.
        /// </summary>
        private void chbAutoWingWidth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                mDoor.WingRows[0].mUseSameWingWidth = chbAutoWingWidth.Checked;
                // Reassigns the door width from the dialog field at the moment the flag changes.
                mDoor.Width = dblWidth.dValue;
                dblWidth.Enabled = mDoor.WingRows[0].mUseSameWingWidth;
                btnWidth.Enabled = dblWidth.Enabled;
                dbWingWidth.Enabled = mDoor.WingRows[0].mUseSameWingWidth == false;
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// When the wing width field loses focus, the value goes to the selected wing, or, for a
        /// selected opening, to its parent wing. A row has no wing as parent, so SetControlsToWing
        /// receives null and returns.
        /// </summary>
        private void dbWingWidth_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mIsOnLoad)
                    return;
                if (advTreeWings.SelectedNode == null ||
                    advTreeWings.SelectedNode.Tag == null)
                    return;
                if (advTreeWings.SelectedNode.Tag is ApertureWing)
                    SetControlsToWing(advTreeWings.SelectedNode.Tag as ApertureWing);
                else
                    SetControlsToWing(advTreeWings.SelectedNode.Parent.Tag as ApertureWing);
                UpdateAperDimension();
                TriggerDoRefresh();
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// The label is updated by the material picker first, and its text is then stored as the
        /// door's frame material.
        /// </summary>
        private void picBoxFrameMaterial_Click(object sender, EventArgs e)
        {
            changed(null, null);
            SetMaterialToPickBox(lblFrameMaterial, picBoxFrameMaterial);
            mDoor.mMaterialFrame = lblFrameMaterial.Text;
        }

        /// <summary>
        /// Drops are allowed only within the same parent. This keeps every node on its own level,
        /// as SetWingsFromTreeToWindow expects.
        /// </summary>
        private void advTreeWings_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            try
            {
                if (e.NewParentNode != e.OldParentNode)
                    e.Cancel = true;
            }
            catch (System.Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Runs after a node has been reordered, unless the dialog is still loading.
        /// </summary>
        private void advTreeWings_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            if (mIsOnLoad)
                return;
            UpdateAperDimension();
            TriggerDoRefresh();
            DrawPreviewPanel(null);
        }

        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same pattern as the frame material: the picker updates the label, then the label text is
        /// stored as the board material.
        /// </summary>
        private void picBoxBoardMat_Click(object sender, EventArgs e)
        {
            changed(null, null);
            SetMaterialToPickBox(lblBoardMat, picBoxBoardMat);
            mDoor.mMaterialBoard = lblBoardMat.Text;
        }
    }
}
