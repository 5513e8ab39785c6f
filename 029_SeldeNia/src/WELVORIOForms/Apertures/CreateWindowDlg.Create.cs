/*
 * Draws a scaled preview of the aperture's wing polygons and manages the tree of wing rows and
 * wings behind the window dialog. The root node advTreeWings.Nodes[0] holds one child per
 * ApertureWingRow, and each row node holds one child per ApertureWing. The add and remove handlers
 * edit that tree, call UpdateAperDimension to push the tree and the width and height boxes into
 * mAper, and then redraw through DrawPreviewRhomb. SetWingControls loads a selected row or wing
 * into the editing controls while mIsOnLoad is held true. calcAngle solves the triangle formed by
 * form width, form height and the angles alpha and beta, then writes the results back into the
 * controls. All methods except btnAddWing_Click catch exceptions and pass them to
 * Globals.AddError.
 */
using System;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SeldeNia.HRBDefaults;
using MaterialDlg;
using MCppLink;
using DoubleEdit;
using SeldeNia.HrbCommands;
using SeldeNia.HrbWalls;
using System.Windows.Forms;
using System.Collections.Generic;
using BeaverDll.Common;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateWindowDlg : HrbBaseForm
    {
        /// <summary>
        /// With a wing, that wing's polygon is highlighted and gets its own dimension lines. With
        /// null, no polygon is highlighted and the dimension lines span the whole aperture.
        /// </summary>
        private void DrawPreviewRhomb(ApertureWing wing)
        {
            try
            {
                // The drawing area is the smaller panel side minus 60 pixels, which leaves room
                // for the 55-pixel offset used below. For example, a 400x300 panel gives 240.
                double maxPanelSize = panelPreview.Width;

                if (panelPreview.Height < panelPreview.Width)
                    maxPanelSize = panelPreview.Height;
                maxPanelSize -= 60;

                PolygonArrayW polys = CmdApertureBase.MakePolygons(mAper);
                double height = mAper.Height;
                double skaling;

                // skaling is model units per pixel, taken from the larger of aperture width and
                // height so that both fit. For example, 1200 wide by 1000 high on 240 pixels gives
                // 5, so the width maps to 240 pixels.
                if (height < mAper.Width)
                    skaling = mAper.Width / maxPanelSize;
                else
                    skaling = height / maxPanelSize;

                // vlgelnr is compared with polygon index i below, so the highlight lands on the
                // right polygon only when MakePolygons emits polygons in the order counted here.
                // If the wing is not found, vlgelnr ends at the total wing count.
                int vlgelnr = 0;
                if (wing != null)
                {
                    var ok = false;
                    // Rows are walked from last to first, and within a row the wings are taken in
                    // list order.
                    for (int i = mAper.WingRows.Count - 1; i >= 0; i--)
                    {
                        foreach (ApertureWing fl in mAper.WingRows[i].Wings)
                        {
                            if (fl == wing)
                            {
                                ok = true;
                                break;
                            }
                            // The counter only advances past non-matching wings, so on a match it
                            // equals the number of wings counted before it.
                            vlgelnr++;
                        }

                        // Stops the outer row loop as soon as the inner loop has found the wing.
                        if (ok)
                            break;
                    }
                }
                else
                    vlgelnr = -1;

                // The graphics object is disposed by the using block. Each call starts from a
                // cleared panel, so earlier highlights do not remain.
                using (System.Drawing.Graphics graph = panelPreview.CreateGraphics())
                {
                    // Blue draws outlines and opening symbols; brown draws dimension lines and
                    // labels.
                    Pen p = new Pen(System.Drawing.Brushes.Blue);
                    Pen pb = new Pen(System.Drawing.Brushes.Brown);
                    graph.Clear(panelPreview.BackColor);

                    for (int i = 0; i < polys.Count; i++)
                    {
                        PolygonW poly = polys.Item(i);

                        // Y is flipped with Abs(Y - height) because screen Y grows downward. For
                        // example, with height 1000, a model Y of 1000 maps to 0 (the top) and 0
                        // maps to 1000.
                        var vecs = new List<VecXYZ>();
                        for (int j = 0; j < poly.Count; j++)
                        {
                            vecs.Add(new VecXYZ(poly.Item(j).X, Math.Abs(poly.Item(j).Y - height), 0d));
                        }
                        // The first vertex is appended again so the point list closes the loop.
                        vecs.Add(new VecXYZ(poly.Item(0).X, Math.Abs(poly.Item(0).Y - height), 0d));

                        var points2d = new List<Point>();
                        // Starting at j = 1 means the first vertex enters only as the closing
                        // duplicate. Points closer than 0.001 to their predecessor are skipped.
                        // Each point is divided by skaling and shifted by the 55-pixel margin, so
                        // x = 600 at skaling 5 becomes 175.
                        for (int j = 1; j < vecs.Count; j++)
                        {
                            if (vecs[j].GetDistanceTo(vecs[j - 1]) < 0.001) continue;
                            points2d.Add(new Point((int) (vecs[j].X / skaling) + 55, (int) (vecs[j].Y / skaling) + 55));
                        }

                        // Polygon ausfüllen und umranden
                        if (vlgelnr == i)
                            graph.FillPolygon(Brushes.Aquamarine, points2d.ToArray());
                        else
                            graph.FillPolygon(Brushes.DeepSkyBlue, points2d.ToArray());
                        // The outline is drawn over the fill, so fill colour does not hide the
                        // edge.
                        graph.DrawPolygon(p, points2d.ToArray());

                        // Flügelöffnung ermitteln
                        var xmin = points2d[0].X;
                        // The pixel bounding box of the polygon frames the opening symbol drawn
                        // below.
                        var xmax = xmin;
                        var ymin = points2d[0].Y;
                        var ymax = ymin;
                        for (int j = 1; j < points2d.Count; j++)
                        {
                            xmin = Math.Min(xmin, points2d[j].X);
                            ymin = Math.Min(ymin, points2d[j].Y);

                            xmax = Math.Max(xmax, points2d[j].X);
                            ymax = Math.Max(ymax, points2d[j].Y);

                        }

                        // Öffnung einzeichnen
                        var flag = polys.Item(i).Flag;

                        // A flag from 100 to 199 adds a peak from both bottom corners to the top
                        // middle. Subtracting 100 then lets the remainder choose a second symbol,
                        // so 103 draws the peak plus the flag-3 lines. set records that the peak
                        // was drawn.
                        var set = false;
                        if (flag > 99 && flag < 200)
                        {
                            graph.DrawLine(p, new Point(xmin, ymax),
                                new Point((xmin + (int) ((xmax - xmin) * 0.5)), ymin));
                            graph.DrawLine(p, new Point((xmin + (int) ((xmax - xmin) * 0.5)), ymin), new Point(xmax, ymax));
                            flag -= 100;
                            set = true;
                        }

                        // Flags 2 and 3 draw two lines from the left corners meeting at the middle
                        // of the right edge.
                        if (flag == 3 || flag == 2)
                        {
                            graph.DrawLine(p, new Point(xmax, ymin + (int) ((ymax - ymin) * 0.5)), new Point(xmin, ymin));
                            graph.DrawLine(p, new Point(xmin, ymax), new Point(xmax, ymin + (int) ((ymax - ymin) * 0.5)));
                        }
                        else if (flag == 1 || flag == 4)
                        {
                            // Flags 1 and 4 mirror that: the lines run from the right corners and
                            // meet at the middle of the left edge.
                            graph.DrawLine(p, new Point(xmin, ymin + (int) ((ymax - ymin) * 0.5)), new Point(xmax, ymin));
                            graph.DrawLine(p, new Point(xmax, ymax), new Point(xmin, ymin + (int) ((ymax - ymin) * 0.5)));
                        }
                        else if (flag == 6)
                        {
                            // Flag 6 draws a horizontal line across the middle, inset 5 pixels,
                            // with an arrowhead at its left end. Flag 5 below puts the arrowhead
                            // at the right end.
                            graph.DrawLine(p, new Point(xmin + 5, ymin + (int) ((ymax - ymin) * 0.5)),
                                new Point(xmax - 5, ymin + (int) ((ymax - ymin) * 0.5)));
                            graph.DrawLine(p, new Point(xmin + 5, ymin + (int) ((ymax - ymin) * 0.5)),
                                new Point(xmin + 15, ymin + (int) ((ymax - ymin) * 0.5) - 10));
                            graph.DrawLine(p, new Point(xmin + 15, ymin + (int) ((ymax - ymin) * 0.5) + 10),
                                new Point(xmin + 5, ymin + (int) ((ymax - ymin) * 0.5)));
                        }
                        else if (flag == 5)
                        {
                            graph.DrawLine(p, new Point(xmin + 5, ymin + (int) ((ymax - ymin) * 0.5)),
                                new Point(xmax - 5, ymin + (int) ((ymax - ymin) * 0.5)));
                            graph.DrawLine(p, new Point(xmax - 5, ymin + (int) ((ymax - ymin) * 0.5)),
                                new Point(xmax - 15, ymin + (int) ((ymax - ymin) * 0.5) - 10));
                            graph.DrawLine(p, new Point(xmax - 15, ymin + (int) ((ymax - ymin) * 0.5) + 10),
                                new Point(xmax - 5, ymin + (int) ((ymax - ymin) * 0.5)));
                        }
                        else if (!set && flag == 0)
                        {
                            // A plain 0 draws a bottom-left to top-right diagonal. A value of 100
                            // draws only the peak, because set is true. Other values draw no
                            // symbol.
                            graph.DrawLine(p, new Point(xmin, ymax), new Point(xmax, ymin));
                        }


                        // This branch sits inside the polygon loop, so the same whole-aperture
                        // dimensions are drawn once per polygon.
                        if (wing == null)
                        {
                            // The vertical dimension at x = 25 runs from pixel 53 to the scaled
                            // height plus 57, overhanging the tick marks at 55 and the scaled
                            // height plus 55 by 2 pixels. The horizontal dimension at y = 25
                            // repeats that pattern.
                            graph.DrawLine(pb, new Point(25, (int) (mAper.Height / skaling) + 57), new Point(25, 53));
                            graph.DrawLine(pb, new Point(30, (int) (mAper.Height / skaling) + 55), new Point(15, (int) (mAper.Height / skaling) + 55));
                            graph.DrawLine(pb, new Point(30, 55), new Point(15, 55));

                            graph.DrawLine(pb, new Point((int) (mAper.Width / skaling) + 57, 25), new Point(53, 25));
                            graph.DrawLine(pb, new Point(55, 30), new Point(55, 15));
                            graph.DrawLine(pb, new Point((int) (mAper.Width / skaling) + 55, 30), new Point((int) (mAper.Width / skaling) + 55, 15));
                            // Labels are centred on their dimension lines using the text of
                            // dblWidth and dblHeight, not the stored mAper values.
                            graph.DrawString(dblWidth.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((mAper.Width * 0.5) / skaling + 44), 6));
                            graph.DrawString(dblHeight.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF(3, (float)((mAper.Height * 0.5) / skaling + 48)));
                        }
                        else if (i == vlgelnr)
                        {
                            var yval = Math.Abs(poly.Get_Ymax() - height);
                            var xval = poly.Get_Xmin();

                            graph.DrawLine(pb, new Point(25, (int) ((wing.Height + yval) / skaling) + 57), new Point(25, (int) (yval / skaling) + 53));
                            graph.DrawLine(pb, new Point(30, (int) ((wing.Height + yval) / skaling) + 55), new Point(15, (int) ((wing.Height + yval) / skaling) + 55));
                            graph.DrawLine(pb, new Point(30, (int) (yval / skaling) + 55), new Point(15, (int) (yval / skaling) + 55));

                            graph.DrawLine(pb, new Point((int) ((wing.Width + xval) / skaling) + 57, 25), new Point((int) (xval / skaling) + 53, 25));
                            graph.DrawLine(pb, new Point((int) (xval / skaling) + 55, 30), new Point((int) (xval / skaling) + 55, 15));
                            graph.DrawLine(pb, new Point((int) ((wing.Width + xval) / skaling) + 55, 30), new Point((int) ((wing.Width + xval) / skaling) + 55, 15));
                            var txt = dbWingWidth.Text;
                            // When the box and the wing differ by more than 0.1, the wing's own
                            // value is printed. For example, a box showing 500 with a wing width
                            // of 480 prints "480".
                            if (Math.Abs(dbWingWidth.dValue - wing.Width) > 0.1)
                            {
                                txt = wing.Width.ToString();
                            }
                            graph.DrawString(txt, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((wing.Width * 0.5 + xval) / skaling + 44), 6));

                            txt = dbWingHeight.Text;
                            if (Math.Abs(dbWingHeight.dValue - wing.Height) > 0.1)
                            {
                                txt = wing.Height.ToString();
                            }

                            graph.DrawString(txt, new Font("Arial", 8.25f), Brushes.Brown, new PointF(3, (float)((wing.Height * 0.5 + yval) / skaling + 48)));


                            // Rhombs get an inner form-height dimension at x = 45 and a form-width
                            // dimension at y = 45. Triangles get only the form width.
                            if (wing.Form == eApertureForm.rhomb || wing.Form == eApertureForm.triangle)
                            {
                                if (wing.Form != eApertureForm.triangle)
                                {
                                    graph.DrawLine(pb, new Point(45, (int) ((wing.mHeightForm + yval) / skaling) + 57),
                                        new Point(45, (int) (yval / skaling) + 53));
                                    graph.DrawLine(pb, new Point(50, (int) ((wing.mHeightForm + yval) / skaling) + 55),
                                        new Point(35, (int) ((wing.mHeightForm + yval) / skaling) + 55));
                                    graph.DrawLine(pb, new Point(50, (int) (yval / skaling) + 55),
                                        new Point(35, (int) (yval / skaling) + 55));

                                    graph.DrawString(dbFormHeight.Text, new Font("Arial", 8.25f), Brushes.Brown,
                                        new PointF(26, (float)((wing.mHeightForm * 0.5 + yval) / skaling + 48)));
                                }

                                graph.DrawLine(pb, new Point((int) ((wing.mWidthForm + xval) / skaling) + 57, 45),
                                    new Point((int) (xval / skaling) + 53, 45));
                                graph.DrawLine(pb, new Point((int) (xval / skaling) + 55, 50),
                                    new Point((int) (xval / skaling) + 55, 35));
                                graph.DrawLine(pb, new Point((int) ((wing.mWidthForm + xval) / skaling) + 55, 50),
                                    new Point((int) ((wing.mWidthForm + xval) / skaling) + 55, 35));

                                graph.DrawString(dbFormWidth.Text, new Font("Arial", 8.25f), Brushes.Brown, new PointF((float)((wing.mWidthForm * 0.5 + xval) / skaling + 49), 30));
                            }
                            else if (wing.Form == eApertureForm.trapezLeft ||
                                     wing.Form == eApertureForm.trapezRight)
                            {
                                graph.DrawLine(pb, new Point(45, (int) ((wing.mHeightForm + yval) / skaling) + 57),
                                    new Point(45, (int) (yval / skaling) + 53));
                                graph.DrawLine(pb, new Point(50, (int) ((wing.mHeightForm + yval) / skaling) + 55),
                                    new Point(35, (int) ((wing.mHeightForm + yval) / skaling) + 55));
                                graph.DrawLine(pb, new Point(50, (int) (yval / skaling) + 55),
                                    new Point(35, (int) (yval / skaling) + 55));

                                graph.DrawString(dbFormHeight.Text, new Font("Arial", 8.25f), Brushes.Brown,
                                    new PointF(26, (float)((wing.mHeightForm * 0.5 + yval) / skaling + 48)));
                            }
                        }
                    }

                    // The pens are released explicitly here; the graphics object is released by
                    // the using block.
                    p.Dispose();
                    pb.Dispose();
                }
            }
            catch (Exception x)
            {
                // An exception stops drawing and is logged, leaving whatever was already drawn on
                // the panel.
                Globals.AddError(x);
            }

        }

        /// <summary>
        /// Without a tagged selection, only the wing value panel is disabled. Selecting a wing adds
        /// the new wing to that wing's row, because the selection is moved up to the parent first.
        /// </summary>
        private void btnAddWing_Click(object sender, EventArgs e)
        {
            if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null)
            {
                tbWingValues.Enabled = false;
            }
            else
            {
                if (advTreeWings.SelectedNode.Tag is ApertureWing)
                    advTreeWings.SelectedNode = advTreeWings.SelectedNode.Parent;
                changed(null, null);
                // A null wing makes AddWingToTree create a new one and append it as the row's last
                // child. That is why the next line selects the last child.
                AddWingToTree(advTreeWings.SelectedNode, null, true);

                advTreeWings.SelectedNode = advTreeWings.SelectedNode.Nodes[advTreeWings.SelectedNode.Nodes.Count - 1];

                var wing = advTreeWings.SelectedNode.Tag as ApertureWing;
                // New wings start with form height and width at half the wing size, written both
                // to the wing and to the controls. For example, a 1000 by 800 wing gets form width
                // 500 and form height 400.
                dbFormHeight.dValue = wing.mHeightForm = wing.Height / 2.0;
                dbFormWidth.dValue = wing.mWidthForm = wing.Width / 2.0;

                if (!cBoxVisu.Enabled)
                    cBoxVisu.Enabled = true;
            }
        }

        private void btnRemoveWing_Click(object sender, EventArgs e)
        {
            try
            {
                // changed runs before the checks, so it runs even when nothing is removed.
                changed(null, null);

                if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null ||
                    advTreeWings.SelectedNode.Tag is ApertureWingRow)
                {
                    tbWingValues.Enabled = false;
                    return;
                }

                // Removal is refused when there is only one row and the selected wing is alone in
                // its row, so the last wing can never be removed.
                if (advTreeWings.Nodes[0].Nodes.Count < 2 && advTreeWings.SelectedNode.Parent.Nodes.Count < 2)
                    return;

                var nd = advTreeWings.SelectedNode.Parent;

                // A wing that is alone in its row takes the whole row node with it; otherwise only
                // the wing node is removed. For example, with two rows where row 2 holds one wing,
                // row 2 disappears.
                if (nd.Nodes.Count == 1)
                    advTreeWings.Nodes[0].Nodes.Remove(nd);
                else
                    nd.Nodes.Remove(advTreeWings.SelectedNode);
                // After the tree changes, mAper is rebuilt and the preview is drawn for the whole
                // aperture with no highlight.
                UpdateAperDimension();

                DrawPreviewRhomb(null);
                TriggerDoRefresh();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void AddWingRowToTree(ApertureWingRow row, bool update)
        {
            try
            {
                // Row captions are built from the resource strings plus an ordinal of current row
                // count plus one. For example, with two rows present the new row gets the number
                // 3.
                var newNode = new Node(mPlugInHRB.GetStringFromResMan("wing") + mPlugInHRB.GetStringFromResMan("reihe") +
                                       (advTreeWings.Nodes[0].Nodes.Count + 1).ToString());
                newNode.Tag = row;
                advTreeWings.Nodes[0].Nodes.Add(newNode);
                // Each wing is added with update false, so the aperture is updated at most once
                // for the whole row, below.
                foreach (ApertureWing wing in row.Wings)
                    AddWingToTree(newNode, wing, false);

                if (update)
                    UpdateAperDimension();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }



        private void AddWingToTree(Node parentNode, ApertureWing wing, bool update)
        {
            try
            {
                // The placeholder text "f" is replaced by the form name once the wing is known.
                var nd = new Node("f");

                if (wing == null)
                    wing = new ApertureWing(wing);

                nd.Tag = wing;
                nd.Text = wing.GetFormName();
                // isFree is a form-wide field. It is set here when any added wing reports the form
                // name "Free", is not cleared in this code, and is checked later by
                // SetWingControls.
                if (nd.Text == "Free")
                    isFree = true;

                parentNode.Nodes.Add(nd);

                if (update)
                    UpdateAperDimension();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void btnAddWingRow_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike AddWingRowToTree, this handler also registers the row in mAper through
                // AddWingRow.
                var newNode = new Node(mPlugInHRB.GetStringFromResMan("wing") + mPlugInHRB.GetStringFromResMan("reihe") +
                                       (advTreeWings.Nodes[0].Nodes.Count + 1).ToString());
                newNode.Tag = new ApertureWingRow();
                advTreeWings.Nodes[0].Nodes.Add(newNode);
                mAper.AddWingRow(newNode.Tag as ApertureWingRow);
                // The new row is selected and btnAddWing_Click is called, so every new row starts
                // with one wing that carries half-size form defaults.
                advTreeWings.SelectedNode = newNode;
                btnAddWing_Click(null, null);
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void btnRemoveWingRow_Click(object sender, EventArgs e)
        {
            try
            {
                changed(null, null);
                if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null)
                    return;

                // At least one row always remains.
                if (advTreeWings.Nodes[0].Nodes.Count < 2)
                    return;

                var nd = advTreeWings.SelectedNode;

                // A selected wing stands for its row, so the whole row containing it is removed.
                if (nd.Tag is ApertureWing)
                    nd = nd.Parent;

                advTreeWings.Nodes[0].Nodes.Remove(nd);
                UpdateAperDimension();

                DrawPreviewRhomb(null);
                TriggerDoRefresh();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void UpdateAperDimension()
        {
            try
            {
                // Wings are taken from the tree first, then the aperture size is read from the
                // width and height boxes.
                SetWingsFromTreeToWindow();
                mAper.Width = dblWidth.dValue;
                mAper.Height = dblHeight.dValue;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void SetWingControls(object obj, bool doRefreshRowPrewiew = true)
        {
            try
            {
                var wingRow = obj as ApertureWingRow;

                // A row only sets the shared-width checkbox, the row height and the width box's
                // enabled state. It returns before mIsOnLoad is touched and redraws the whole
                // aperture only when doRefreshRowPrewiew is true.
                if (wingRow != null)
                {
                    chbAutoWingWidth.Checked = wingRow.mUseSameWingWidth;
                    dbWingHeight.dValue = wingRow.Height;
                    dbWingWidth.Enabled = !wingRow.mUseSameWingWidth;

                    if (doRefreshRowPrewiew)
                        DrawPreviewRhomb(null);

                    return;
                }

                var wing = obj as ApertureWing;

                // The previous mIsOnLoad is saved and restored at the end rather than reset to
                // false, so a call made while loading leaves the flag raised.
                var isOnl = mIsOnLoad;

                mIsOnLoad = true;


                if (wing != null)
                {
                    dbFormHeight.dValue = wing.mHeightForm;
                    dbFormWidth.dValue = wing.mWidthForm;

                    dbWingWidth.dValue = wing.Width;

                    iiHoriBar.Value = wing.CountHoriBar;
                    iiVertBar.Value = wing.CountVertBar;

                    chbSwingWing.Checked = wing.SwingWing;

                    // Each placard value checks its radio button. A value not listed here leaves
                    // the radio buttons as they are.
                    if (wing.mPlacard == eAperPlacard.nothing)
                        rdb_Fix.Checked = true;
                    else if (wing.mPlacard == eAperPlacard.left_inside)
                        rdbL_inside.Checked = true;
                    else if (wing.mPlacard == eAperPlacard.left_outside)
                        rdbL_outside.Checked = true;
                    else if (wing.mPlacard == eAperPlacard.left_inside_shot)
                        rdbL_Shot.Checked = true;

                    else if (wing.mPlacard == eAperPlacard.right_inside)
                        rdbR_inside.Checked = true;
                    else if (wing.mPlacard == eAperPlacard.right_outside)
                        rdbR_outside.Checked = true;
                    else if (wing.mPlacard == eAperPlacard.right_inside_shot)
                        rdbR_Shot.Checked = true;

                    // Both shot placards force the swing checkbox off and lock it.
                    if (wing.mPlacard == eAperPlacard.right_inside_shot ||
                        wing.mPlacard == eAperPlacard.left_inside_shot)
                    {
                        chbSwingWing.Checked = false;
                        chbSwingWing.Enabled = false;
                    }
                    else
                        chbSwingWing.Enabled = true;

                    // Wings with their own frame show their stored frame size. Other wings mirror
                    // the dialog-wide frame boxes, with the option fields disabled.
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

                    dbOptionFrameHeight.Enabled = wing.IsIndividually;
                    dbOptionFrameWidth.Enabled = wing.IsIndividually;
                    dbApertureOpenProz.Enabled = !rdb_Fix.Checked;
                    dbApertureOpenProz.Value = wing.ApertureOpenProz;

                    cbFrame.Checked = wing.IsIndividually;

                    SetFormButtonChecked(wing.Form);
                    tbValues.Enabled = true;
                    tbSwing.Enabled = true;
                    // For rhomb and triangle, the angle checkboxes and fields follow HasAngleAlpha
                    // and HasAngleBeta. Form width is editable only when neither angle is given,
                    // and calcAngle(false, false) derives both angles from the current dimensions.
                    if (wing.Form == eApertureForm.rhomb || wing.Form == eApertureForm.triangle)
                    {
                        cbAlpha.Checked = dbAlpha.Enabled = wing.HasAngleAlpha;
                        cbBeta.Checked = dbBeta.Enabled = wing.HasAngleBeta;

                        if (!cbAlpha.Checked && !cbBeta.Checked)
                            dbFormWidth.Enabled = true;

                        calcAngle(false, false);
                    }
                    else if (wing.Form == eApertureForm.trapezLeft ||
                             wing.Form == eApertureForm.trapezRight)
                    {
                        // Trapezoids first clear and disable both angles. A left trapezoid then
                        // re-enables alpha and a right one beta.
                        cbAlpha.Checked = dbAlpha.Enabled = false;
                        cbBeta.Checked = dbBeta.Enabled = false;
                        dbBeta.dValue = dbAlpha.dValue = 0;

                        dbFormHeight.Enabled = true;

                        if (wing.Form == eApertureForm.trapezLeft)
                        {
                            dbAlpha.Enabled = true;
                            calcAngle(true);
                        }
                        else
                        {
                            dbBeta.Enabled = true;
                            calcAngle(false);
                        }
                    }
                    else if (wing.Form == eApertureForm.free || isFree)
                    {
                        chbAutoWingWidth.Enabled = false;
                        chbAutoWingHeight.Enabled = false;
                        dbWingHeight.Enabled = false;
                        dbWingWidth.Enabled = false;
                        dbFormWidth.Enabled = false;
                        dbFormHeight.Enabled = false;
                        btnRect.Enabled = false;
                        btnRhomb.Enabled = false;
                        btnTriangle.Enabled = false;
                        btnCircle.Enabled = false;
                        btnArc.Enabled = false;
                        btnArcBottom.Enabled = false;
                        cbAlpha.Enabled = false;
                        dbAlpha.Enabled = false;
                        cbBeta.Enabled = false;
                        dbBeta.Enabled = false;
                        rdbL_inside.Enabled = false;
                        rdbR_inside.Enabled = false;
                        rdbL_Shot.Enabled = false;
                        rdb_Fix.Enabled = false;
                        rdbL_outside.Enabled = false;
                        rdbR_outside.Enabled = false;
                        rdbR_Shot.Enabled = false;
                        dbApertureOpenProz.Enabled = false;

                        btnAddWingRow.Enabled = false;
                        btnRemoveWingRow.Enabled = false;
                        btnAddWing.Enabled = false;
                        btnRemoveWing.Enabled = false;
                    }
                    else
                    {
                        // All other forms clear the angles and disable the form width.
                        cbAlpha.Checked = dbAlpha.Enabled = false;
                        cbBeta.Checked = dbBeta.Enabled = false;
                        dbBeta.dValue = dbAlpha.dValue = 0;
                        dbFormWidth.Enabled = false;
                    }
                }
                else
                {
                    // Anything that is neither a row nor a wing hides the wing value panel.
                    tbWingValues.Visible = false;
                }
                mIsOnLoad = isOnl;
                // Drawing with a null wing shows the whole aperture without a highlight.
                DrawPreviewRhomb(wing);
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }


        /// <summary>
        /// The flags choose which values are inputs: neither means the dimensions give the angles;
        /// both means the angles give the dimensions; one means that angle plus the form height
        /// gives the other angle and the form width.
        /// </summary>
        private void calcAngle(bool fromAlpha, bool fromBeta)
        {
            try
            {
                if (!fromAlpha && !fromBeta)
                {
                    // The wing is split at the form width into a left run xrh and a right run xrh2
                    // under the form height yrh, and each angle is acos of run over hypotenuse.
                    // For example, width 1000, form width 400 and height 300 give sac 500 and
                    // alpha 36.87; run 600 gives sab 670.8 and beta 26.57.
                    var xrh = dbFormWidth.dValue;
                    var xrh2 = dbWingWidth.dValue - dbFormWidth.dValue;
                    var yrh = dbFormHeight.dValue;

                    var br = dbWingWidth.dValue;
                    var sab = Math.Sqrt(Math.Pow(yrh, 2) + Math.Pow(xrh2, 2));
                    var sac = Math.Sqrt(Math.Pow(yrh, 2) + Math.Pow(xrh, 2));

                    var winkel_at_a = (Math.Acos(xrh / sac) / Math.PI) * 180;
                    var winkel_at_ß = (Math.Acos(xrh2 / sab) / Math.PI) * 180;

                    dbAlpha.dValue = winkel_at_a;
                    dbAlpha.Text = Math.Round(winkel_at_a, 2).ToString();
                    dbBeta.dValue = winkel_at_ß;
                    dbBeta.Text = Math.Round(winkel_at_ß, 2).ToString();
                }
                else if (fromAlpha & fromBeta)
                {
                    var alpha = dbAlpha.dValue;
                    var beta = dbBeta.dValue;
                    // The law of sines on base br gives both sides. For example, alpha and beta of
                    // 45 with br 1000 give gamma 90, sac 707.1, form height 500 and form width
                    // 500.
                    var gamma = 180 - alpha - beta;

                    var br = dbWingWidth.dValue;

                    var sab = br / Math.Sin((gamma * Math.PI) / 180) * Math.Sin((alpha * Math.PI) / 180);
                    var sac = br / Math.Sin((gamma * Math.PI) / 180) * Math.Sin((beta * Math.PI) / 180);

                    var yrh = Math.Sin((alpha * Math.PI) / 180) * sac;
                    var xrh = Math.Sqrt(Math.Pow(sac, 2) - Math.Pow(yrh, 2));

                    dbFormHeight.dValue = yrh;
                    dbFormWidth.dValue = xrh;

                    // For a triangle without automatic wing height, the computed height also
                    // becomes the wing height, applied through the height box's Leave handler.
                    if (!chbAutoWingHeight.Checked && btnTriangle.Checked)
                    {
                        dbWingHeight.dValue = yrh;
                        dbWingHeight_Leave(null, null);
                    }
                }
                else if (fromAlpha)
                {
                    var alpha = dbAlpha.dValue;
                    var br = dbWingWidth.dValue;
                    var height = dbFormHeight.dValue;
                    // sac is the side from the left corner to the apex, bc comes from the law of
                    // cosines, and beta comes from the law of cosines again. For example, alpha
                    // 45, height 500 and br 1000 give sac 707.1, bc 707.1, beta 45 and form width
                    // 500.
                    var sac = height / Math.Sin((alpha * Math.PI) / 180);
                    var bc = Math.Sqrt(sac * sac + br * br - 2 * sac * br * Math.Cos((alpha * Math.PI) / 180));
                    var beta = (Math.Acos((sac * sac - br * br - bc * bc) / (-2 * br * bc)) / Math.PI) * 180;

                    if (btnTriangle.Checked)
                    {
                        // A triangle with beta above 90.01 would put the apex past the right
                        // corner. Beta is clamped to 90, and the height is recalculated as
                        // tan(alpha) times the width, so alpha 60 with width 1000 gives 1732,
                        // written to both height boxes.
                        if (beta > 90.01)
                        {
                            height = Math.Tan((alpha * Math.PI) / 180) * br;
                            sac = dbWingWidth.dValue;
                            dbWingHeight.dValue = dbFormHeight.dValue = height;
                            beta = 90;
                            dbWingHeight_Leave(null, null);
                        }
                    }

                    dbBeta.dValue = beta;
                    dbBeta.Text = Math.Round(beta, 1).ToString();
                    // The exact comparison holds in the clamped case, where the apex sits over the
                    // right corner and the form width equals the full width.
                    if (beta == 90)
                        dbFormWidth.dValue = br;
                    else
                        dbFormWidth.dValue = Math.Sqrt(sac * sac - height * height);
                }
                else if (fromBeta)
                {
                    var beta = dbBeta.dValue;
                    var br = dbWingWidth.dValue;
                    var height = dbFormHeight.dValue;
                    // This mirrors the alpha case from the right corner: ab is the left side and
                    // alpha comes from the law of cosines.
                    var sac = height / Math.Sin((beta * Math.PI) / 180);
                    var ab = Math.Sqrt(sac * sac + br * br - 2 * sac * br * Math.Cos((beta * Math.PI) / 180));
                    var alpha = (Math.Acos((sac * sac - ab * ab - br * br) / (-2 * ab * br)) / Math.PI) * 180;


                    if (btnTriangle.Checked)
                    {
                        if (alpha > 90.01)
                        {
                            height = Math.Tan((beta * Math.PI) / 180) * br;
                            ab = dbWingWidth.dValue;
                            dbWingHeight.dValue = dbFormHeight.dValue = height;
                            alpha = 90;
                            dbWingHeight_Leave(null, null);
                        }
                    }

                    dbAlpha.dValue = alpha;
                    dbAlpha.Text = Math.Round(alpha, 1).ToString();
                    // The form width is measured from the left, so it is the full width minus the
                    // apex's run from the right corner. When clamped to 90 degrees, the apex sits
                    // over the left corner and the form width is 0.
                    if (alpha == 90)
                        dbFormWidth.dValue = 0;
                    else
                        dbFormWidth.dValue = br - Math.Sqrt(sac * sac - height * height);
                }

                // Every mode ends with TriggerDoRefresh once the controls have been updated.
                TriggerDoRefresh();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }
    }

}
