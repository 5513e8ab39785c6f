/*
 * Builds the preview bitmaps for area-list rows from plate polygons read out of the original NC
 * tree, and writes the areas, counts and aperture sums those polygons give onto the AreaListRow.
 * drawAreaListPictureView gathers polygons for one section or row according to the mode f and puts
 * a bounding frame first. It scales the polygons into a small bitmap with Y flipped and draws
 * their outlines and, in mode 6, a curve with an arrowhead. When images are enabled it lays that
 * bitmap over a filled picture and stores the result in row.PictureView. drawAreaListPicture draws
 * a list of polygons into one larger bitmap with lengths and angles, and keeps the drawn polygons
 * in the bitmap's Tag. setMinusApetureAndApertureInAreaListRowGetMinus walks a part's clients,
 * clips aperture outlines against a given polygon, and adds their areas to the row.
 */
using BeaverDll.Common;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using static BeaverLists.DataSets.Timbers;
using BeaverLists.Starting;
using BeaverLists.CommonList;

namespace BeaverLists.DataSets
{
    public partial class TableManager
    {
        /// <summary>
        /// Fills the row's area fields and PictureView for one section or row; f chooses which tree
        /// nodes give polygons and how they are placed, ic is the current index into partIds,
        /// matRef places the part polygon, and openPolys are later filled in white. In modes 6, 2
        /// and 7 this method removes matched duplicates from the caller's partIds.
        /// </summary>
        private void drawAreaListPictureView(int bSecID, int f, int partID, int machNum, int ic, AreaListRow row, longArrayW filter, Pen aktPen, Brush brushBlack, Matrix43W matRef, List<PolygonW> openPolys, intCollection partIds)
        {
            // Every lookup in this method goes through this original tree, so all polygons share
            // one coordinate source.
            NCTreeStructW okNCBase = mTreeMan.NC_OriginalTree;
            TreeHelper helf = new TreeHelper(okNCBase);
            // The bounds start at zero but are seeded from the first point found; if no polygon is
            // found they stay zero and the frame collapses to a point at the origin.
            double minX = 0;
            double minY = 0;
            double maxX = 0;
            double maxY = 0;
            double minZ = 0;
            double maxZ = 0;
            List<PolygonW> polyPicture = new List<PolygonW>();
            bool bFirst = true;

            // RoofPartialsOnly feeds the first branch only in mode 0; in any other mode, or when
            // it returns null, lineList is rebuilt from the section below.
            intCollection lineList = helf.RoofPartialsOnly(bSecID);
            if (lineList != null && f == 0)
            {
                foreach (intObj obj in lineList)
                {
                    foreach (intObj obj2 in helf.PartialRefLineIDs(obj.mVal, false))
                    {
                        // Collects the tree IDs below each partial reference line within the node
                        // range 80399 to 80450.
                        longArrayW ids = okNCBase.BOUGH_GetTreeIDArray(obj2.mVal, 80399, 80450);
                        for (int i = 0; i < ids.Count; i++)
                        {
                            PolygonW poly = okNCBase.PLATE_GetPolygon(ids.ItemVal(i));
                            Matrix43W matrPoly = okNCBase.NODE_GetMatrix(ids.ItemVal(i));
                            // Each polygon is moved into place by its node matrix before it counts
                            // toward the bounds, so the frame is in the same space as the drawing.
                            poly.Trans(matrPoly);
                            polyPicture.Add(poly);
                            // Seeding from the first point keeps the zero start values out of the
                            // result; e.g. if every X lies between 100 and 300, minX becomes 100,
                            // not 0.
                            if (bFirst)
                            {
                                minX = poly.Item(0).X;
                                minY = poly.Item(0).Y;
                                maxX = poly.Item(0).X;
                                maxY = poly.Item(0).Y;
                                bFirst = false;
                            }
                            // This branch tracks only X and Y, so minZ and maxZ stay 0 here.
                            for (int j = 0; j < poly.Count; j++)
                            {
                                minX = Math.Min(minX, poly.Item(j).X);
                                minY = Math.Min(minY, poly.Item(j).Y);
                                maxX = Math.Max(maxX, poly.Item(j).X);
                                maxY = Math.Max(maxY, poly.Item(j).Y);
                            }
                        }
                    }
                }
            }
            else
            {
                // The generic branch takes every node under the section that passes the filter;
                // modes 5 and 6 replace this list below.
                lineList = new intCollection(okNCBase.BOUGH_GetTreeIDArray(bSecID, filter));
                if (f == 3)
                {
                    // The loop runs backwards so that RemoveAt does not shift entries that are
                    // still to be checked; a node is dropped when its machine number is not 10506
                    // and it has an ancestor in the range 41000 to 41010.
                    for (int i = lineList.Count - 1; i >= 0; i--)
                    {
                        // roof level in process
                        if (okNCBase.NODE_GetMachineNumber(lineList[i].mVal) != 10506 && okNCBase.NODE_FindParent(lineList[i].mVal, 41000, 41010) > 0)
                            lineList.RemoveAt(i);
                    };
                }
                else if (f == 5)
                {
                    // Mode 5 ignores the section and uses the 10503 nodes under the row's own tree
                    // node.
                    lineList = new intCollection(okNCBase.BOUGH_GetTreeIDArray(row.TreeID, 10503, 10503));
                }
                else if (f == 6)
                {
                    // Mode 6 also starts from the row's tree node, but uses the caller's filter.
                    lineList = new intCollection(okNCBase.BOUGH_GetTreeIDArray(row.TreeID, filter));
                }

                foreach (intObj obj in lineList)
                {
                    PolygonW poly = okNCBase.PLATE_GetPolygon(obj.mVal);
                    // Giving these polygons a name marks them for the curve drawn below; unnamed
                    // polygons add no curve point.
                    if (f == 6 && okNCBase.NODE_GetMachineNumber(obj.mVal) == 10512)
                        poly.mName = mStrMan.FindStringByKey("Stufe");
                    if (f == 5)
                    {
                        // The node is made current first because NODE_MovementGet takes no node
                        // ID; in mode 5 the polygon is placed by the X and Y of its first movement
                        // instead of by its node matrix.
                        okNCBase.NODE_SetAsCurrent(obj.mVal);
                        MovementW mov = okNCBase.NODE_MovementGet(0);
                        poly.Translate(mov.dValX, mov.dValY);
                    }
                    else if (poly != null)
                        poly.Trans(okNCBase.NODE_GetMatrix(obj.mVal));
                    if (poly != null)
                    {
                        if (f != 5 && f != 6)
                        {
                            // ComputeArea times 0.0001 is the same product the aperture code marks
                            // as m²; e.g. a 200 by 300 rectangle gives 60000 and stores 6. Each
                            // polygon overwrites AreaBrutto, so the row keeps the value of the
                            // last polygon.
                            row.AreaBrutto = Math.Abs(poly.ComputeArea() * 0.0001);
                            if (f != 0)
                                row.Circumference = Math.Abs(Listhelper.ComputeCircumference(poly) * 0.01);
                        }
                        else
                        {
                            // Modes 5 and 6 write Area instead of AreaBrutto and set no
                            // circumference.
                            row.Area = Math.Abs(poly.ComputeArea() * 0.0001);
                        }

                        polyPicture.Add(poly);
                        // Here Z is tracked as well, because mode 3 builds its frame from minZ.
                        if (bFirst)
                        {
                            minX = poly.Item(0).X;
                            minY = poly.Item(0).Y;
                            minZ = poly.Item(0).Z;
                            maxX = poly.Item(0).X;
                            maxY = poly.Item(0).Y;
                            maxZ = poly.Item(0).Z;
                            bFirst = false;
                        }
                        for (int i = 0; i < poly.Count; i++)
                        {
                            minX = Math.Min(minX, poly.Item(i).X);
                            minY = Math.Min(minY, poly.Item(i).Y);
                            minZ = Math.Min(minZ, poly.Item(i).Z);
                            maxX = Math.Max(maxX, poly.Item(i).X);
                            maxY = Math.Max(maxY, poly.Item(i).Y);
                            maxZ = Math.Max(maxZ, poly.Item(i).Z);
                        }
                    }
                }
            }

            // The frame fixes the scale and origin of the whole picture; in mode 3 its lower edge
            // lies at minZ instead of minY.
            PolygonW boxPoly = new PolygonW();
            if (f == 3)
            {
                boxPoly.Add(new PolyPointW(minX, minZ, 0));
                boxPoly.Add(new PolyPointW(maxX, minZ, 0));
                boxPoly.Add(new PolyPointW(maxX, maxY, 0));
                boxPoly.Add(new PolyPointW(minX, maxY, 0));
            }
            else if (f == 5)
            {
                // In mode 5 the frame is the row's own plate polygon, taken without any matrix.
                boxPoly = okNCBase.PLATE_GetPolygon(row.TreeID);
            }
            else
            {
                boxPoly.Add(new PolyPointW(minX, minY, 0));
                boxPoly.Add(new PolyPointW(maxX, minY, 0));
                boxPoly.Add(new PolyPointW(maxX, maxY, 0));
                boxPoly.Add(new PolyPointW(minX, maxY, 0));
            }
            // The frame sits at index 0; the drawing loop skips index 0, so the frame itself is
            // never outlined.
            polyPicture.Insert(0, boxPoly);

            Brush lig = new SolidBrush(Color.LightGray);

            Brush whi = new SolidBrush(Color.White);

            // A frame with zero width or height makes that factor infinite. When both are zero,
            // the scale falls back to 1 so the bitmap is only the margin.
            double boxX = polyPicture[0].Get_Xmax() - polyPicture[0].Get_Xmin();
            double boxY = polyPicture[0].Get_Ymax() - polyPicture[0].Get_Ymin();
            // Fits the frame into 500 by 100 pixels, and the smaller factor is used for both axes
            // to keep the aspect ratio; e.g. a 1000 by 100 frame gives 0.5 and 1, uses 0.5, and
            // yields a 508 by 58 bitmap (516 by 66 in mode 5).
            double xfak = 500 / boxX;
            double yfak = 100 / boxY;
            if (boxX == 0 && boxY == 0)
                xfak = yfak = 1;
            Bitmap target = null;
            if (xfak < yfak)
                target = (f == 5) ? new Bitmap((int)(boxX * xfak) + 16, (int)(boxY * xfak) + 16) : new Bitmap((int)(boxX * xfak) + 8, (int)(boxY * xfak) + 8);
            else
                target = (f == 5) ? new Bitmap((int)(boxX * yfak) + 16, (int)(boxY * yfak) + 16) : new Bitmap((int)(boxX * yfak) + 8, (int)(boxY * yfak) + 8);

            // Wir müssen eine Kopie herstellen und die Y - Koordinaten invertieren damit der Koordinatenursprung unten Links liegt.
            PolygonW mirroredPoly = new PolygonW();
            // A flipped copy of the frame is built only to find the minimum X and Y after
            // flipping; those minimums become the shared origin for every polygon.
            for (int i = 0; i < polyPicture[0].Count; i++)
            {
                PolyPointW point = polyPicture[0].Item(i);
                mirroredPoly.Add(new PolyPointW(point.X, -point.Y, point.Z));
            }

            double minXMirroredPoly = mirroredPoly.Get_Xmin();
            double minYMirroredPoly = mirroredPoly.Get_Ymin();
            if (f == 5)
            {
                // In mode 5 the origin moves by half of the part's "wi" attribute in model units,
                // which shifts every drawn polygon by that amount in Y.
                minYMirroredPoly -= mTreeMan.GetAttDouble(partID, "wi") * 0.5;
            }

            List<PolygonW> mirroredPolyPicture = new List<PolygonW>();
            using (Graphics gr = Graphics.FromImage(target))
            {
                List<PointF> polyCurve = new List<PointF>();
                for (int j = 0; j < polyPicture.Count; j++)
                {
                    PolygonW poly = polyPicture[j];
                    PolygonW mirroredPoly2 = new PolygonW();
                    for (int i = 0; i < poly.Count; i++)
                    {
                        PolyPointW point = poly.Item(i);
                        mirroredPoly2.Add(new PolyPointW(point.X, -point.Y, point.Z));
                    }
                    // The frame's flipped corner goes to the origin, and then 4 model units are
                    // added; that offset is scaled with the rest, e.g. 2 pixels at a factor of
                    // 0.5.
                    mirroredPoly2.Translate(-minXMirroredPoly, -minYMirroredPoly);
                    mirroredPoly2.Translate(4, 4);

                    // Each named polygon in mode 6 adds the pixel centre of its bounding box to
                    // polyCurve, so the curve runs through the polygons in list order.
                    if (f == 6 && poly.mName != null)
                    {
                        // Polygon holen für Mittelpunktermittlung
                        if (xfak < yfak)
                            polyCurve.Add(new PointF((float)(((mirroredPoly2.Get_Xmin() + (mirroredPoly2.Get_Xmax() - mirroredPoly2.Get_Xmin()) * 0.5) * xfak)), (float)(((mirroredPoly2.Get_Ymin() + (mirroredPoly2.Get_Ymax() - mirroredPoly2.Get_Ymin()) * 0.5) * xfak))));
                        else
                            polyCurve.Add(new PointF((float)(((mirroredPoly2.Get_Xmin() + (mirroredPoly2.Get_Xmax() - mirroredPoly2.Get_Xmin()) * 0.5) * yfak)), (float)(((mirroredPoly2.Get_Ymin() + (mirroredPoly2.Get_Ymax() - mirroredPoly2.Get_Ymin()) * 0.5) * yfak))));
                        // The name is copied onto the shifted copy so that readers of the Tag
                        // lists still see it.
                        mirroredPoly2.mName = poly.mName;
                    }
                    PointF[] p = new PointF[mirroredPoly2.Count];
                    for (int i = 0; i < mirroredPoly2.Count; i++)
                    {
                        PolyPointW point2 = mirroredPoly2.Item(i);
                        // Both axes use the same factor, the one chosen when the bitmap was sized,
                        // so the shapes are not distorted.
                        p[i] = (xfak < yfak) ? new PointF((float)((point2.X) * xfak), (float)((point2.Y) * xfak)) :
                                                new PointF((float)((point2.X) * yfak), (float)((point2.Y) * yfak));
                    }

                    //Ist es der erste Polygon?
                    if (j != 0)
                        gr.DrawPolygon(aktPen, p);

                    // Every shifted copy is kept, frame included, because it is stored in the
                    // bitmap's Tag.
                    mirroredPolyPicture.Add(mirroredPoly2);
                }

                //Pfeil zeichnen
                if (polyCurve.Count > 1)
                {
                    //Haupllinie malen
                    gr.DrawCurve(aktPen, polyCurve.ToArray());
                    gr.DrawEllipse(aktPen, polyCurve[0].X - 2.5f, polyCurve[0].Y - 2.5f, 5f, 5f);

                    // create arrow
                    PointF[] p1 = new PointF[3];
                    PointF pC = polyCurve[polyCurve.Count - 1]; // letzter Punkt
                    PointF pCm = polyCurve[polyCurve.Count - 2]; // vorletzter Punkt
                    // The tip direction comes from the last two centres, with triangles 2.5 pixels
                    // from the tip. This branch is taken whenever the last centre lies less than
                    // 0.001 to the right of the one before (the difference is signed), and then
                    // the Y order alone sends the tip toward smaller or larger Y.
                    if (pC.X - pCm.X < 0.001)
                    {
                        if (pC.Y < pCm.Y)
                        {
                            // unten
                            p1[0] = new PointF(pC.X - 2.5f, pC.Y + 2.5f);
                            p1[1] = new PointF(pC.X + 2.5f, pC.Y + 2.5f);
                            p1[2] = new PointF(pC.X, pC.Y - 2.5f);
                        }
                        else
                        {
                            // oben
                            p1[0] = new PointF(pC.X - 2.5f, pC.Y - 2.5f);
                            p1[1] = new PointF(pC.X + 2.5f, pC.Y - 2.5f);
                            p1[2] = new PointF(pC.X, pC.Y + 2.5f);
                        }
                    }
                    else if (pC.X < pCm.X)
                    {
                        // von rechts nach links
                        p1[0] = new PointF(pC.X + 2.5f, pC.Y - 2.5f);
                        p1[1] = new PointF(pC.X + 2.5f, pC.Y + 2.5f);
                        p1[2] = new PointF(pC.X - 2.5f, pC.Y);
                    }
                    else
                    {
                        // von links nach rechts
                        p1[0] = new PointF(pC.X - 2.5f, pC.Y - 2.5f);
                        p1[1] = new PointF(pC.X - 2.5f, pC.Y + 2.5f);
                        p1[2] = new PointF(pC.X + 2.5f, pC.Y);
                    }
                    gr.FillPolygon(brushBlack, p1);
                }
            }


            // These polygons are filled light gray under the outlines when the final picture is
            // composed.
            List<PolygonW> polyPictureSecond = new List<PolygonW>();

            // All modes except 5, 6, 2 and 7 show just the part polygon, placed by matRef.
            if (f != 5 && f != 6 && f != 2 && f != 7)
            {
                PolygonW partPoly = okNCBase.PLATE_GetPolygon(partID);
                partPoly.Trans(matRef);
                polyPictureSecond.Add(partPoly);
            }
            else if (f == 5)
            {
                matRef = new Matrix43W();
                // Mode 5 fills with the part's 10503 nodes, each placed by its first movement like
                // the outlines above, and sums their areas into AreaComp.
                longArrayW ids = okNCBase.BOUGH_GetTreeIDArray(partID, 10503, 10503);
                polyPictureSecond = new List<PolygonW>();
                for (int i = 0; i < ids.Count; i++)
                {
                    PolygonW poly = okNCBase.PLATE_GetPolygon(ids.ItemVal(i));
                    okNCBase.NODE_SetAsCurrent(ids.ItemVal(i));
                    MovementW mov = okNCBase.NODE_MovementGet(0);
                    poly.Translate(mov.dValX, mov.dValY);

                    // AreaComp starts at 0 when it is still null so that += has a value to add to;
                    // e.g. two 10000 polygons give 2.
                    if (row.IsAreaCompNull())
                        row.AreaComp = 0;
                    row.AreaComp += poly.ComputeArea() * 0.0001;
                    polyPictureSecond.Add(poly);
                }
            }
            else if (f == 6 || f == 2 || f == 7)
            {
                // Modes 6, 2 and 7 count identical parts: the part itself gives a count of 1, and
                // each match found below adds one.
                row.ElemCount = 1;
                row.ListTreeIDs = new List<int>();
                row.ListTreeIDs.Add(partID);
                PolygonW polyPartbasis = okNCBase.PLATE_GetPolygon(partID);
                // A candidate must have the same ancestor as the part, with machine number 80267
                // in mode 6 and 20001 otherwise.
                int TreeIdSecondLevel = okNCBase.NODE_FindParent(partID, f == 6 ? 80267 : 20001);
                // Only these three machine numbers look for duplicates; any other part keeps a
                // count of 1.
                switch (machNum)
                {
                    case 10512:
                    case 83010:
                    case 10505:
                        // Only entries after ic are compared. Matches are removed from the
                        // caller's partIds, so they leave that collection.
                        for (int ib = ic + 1; ib < partIds.Count; ib++)
                        {
                            intObj obj = partIds[ib];
                            int machNumBase = okNCBase.NODE_GetMachineNumber(obj.mVal);
                            if (TreeIdSecondLevel == okNCBase.NODE_FindParent(obj.mVal, f == 6 ? 80267 : 20001)
                                && machNumBase == machNum)
                            {
                                PolygonW polyBase = okNCBase.PLATE_GetPolygon(obj.mVal);
                                // A cheap first filter: the areas differ by less than 0.01 and the
                                // point counts match.
                                if (Math.Abs(polyPartbasis.ComputeArea() - polyBase.ComputeArea()) < 0.01 && polyPartbasis.Count == polyBase.Count)
                                {
                                    bool same = true;
                                    if (okNCBase.NODE_GetMachineNumber(obj.mVal) == 10512)
                                    {
                                        // For 10512 parts the points are compared in stored order
                                        // within 0.01 on X and Y, so the same outline with a
                                        // different start point counts as different.
                                        for (int i = 0; i < polyPartbasis.Count; i++)
                                        {
                                            double dxTest = Math.Abs(polyPartbasis.Item(i).X - polyBase.Item(i).X);
                                            double dyTest = Math.Abs(polyPartbasis.Item(i).Y - polyBase.Item(i).Y);
                                            if (dxTest > 0.01 || dyTest > 0.01)
                                            {
                                                same = false;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (polyPartbasis.Count != polyBase.Count)
                                        {
                                            break;
                                        }
                                        // For the other machine numbers only the box extents are
                                        // compared, on the untransformed polygons, so equal width
                                        // and height match wherever the parts lie; e.g. 120 by 80
                                        // and 120.005 by 80 differ by 0.005 and count as the same.
                                        PolyPointW minP = new PolyPointW();
                                        PolyPointW maxP = new PolyPointW();
                                        PolyPointW minPolyBase = new PolyPointW();
                                        PolyPointW maxPolyBase = new PolyPointW();
                                        polyBase.GetBox(minP, maxP);
                                        double xLength1 = Math.Abs(minP.X - maxP.X);
                                        double yLength1 = Math.Abs(minP.Y - maxP.Y);
                                        polyPartbasis.GetBox(minPolyBase, maxPolyBase);
                                        double xLength2 = Math.Abs(minPolyBase.X - maxPolyBase.X);
                                        double yLength2 = Math.Abs(minPolyBase.Y - maxPolyBase.Y);

                                        double dxTest = Math.Abs(xLength2 - xLength1);
                                        double dyTest = Math.Abs(yLength2 - yLength1);
                                        if (dxTest > 0.01 || dyTest > 0.01)
                                        {
                                            same = false;
                                            // A size mismatch skips only this candidate, and the
                                            // search over partIds goes on.
                                            continue;
                                        }
                                    }
                                    if (same)
                                    {
                                        // A match is counted and its ID kept, and its polygon is
                                        // placed by its own matrix for the gray fill. After
                                        // RemoveAt the next entry moves into index ib, so ib is
                                        // stepped back to avoid skipping it.
                                        row.ElemCount++;
                                        row.ListTreeIDs.Add(obj.mVal);
                                        Matrix43W mat = okNCBase.NODE_GetMatrix(obj.mVal);
                                        polyBase.Trans(mat);
                                        polyPictureSecond.Add(polyBase);
                                        partIds.RemoveAt(ib);
                                        ib--;
                                    }
                                }
                            }
                        }
                        break;
                }
                // The base part is placed by matRef and added after its duplicates.
                polyPartbasis.Trans(matRef);
                polyPictureSecond.Add(polyPartbasis);
            }
            // The picture is composed only when the project option is on; otherwise PictureView is
            // not set here and the outline bitmap is not kept.
            if (lineList != null && mProject.ProjectInfo.showImageAreaList)
            {
                // The base picture has the same size as the outline bitmap. The gray and white
                // fills use the same flipped minimums so they line up, and the outlines are then
                // drawn on top at the origin.
                Bitmap target2 = creatRoofAreaPicture(target.Width, target.Height, mirroredPolyPicture, xfak, yfak, whi);
                var polyPictureList = drawFillPolygons(target2, polyPictureSecond, minXMirroredPoly, minYMirroredPoly, xfak, yfak, lig);
                var openPolyPictureList = drawFillPolygons(target2, openPolys, minXMirroredPoly, minYMirroredPoly, xfak, yfak, whi);
                using (Graphics gr = Graphics.FromImage(target2))
                {
                    gr.DrawImage(target, new PointF(0, 0));
                }
                // The three lists are stored by position: the shifted outlines with the frame
                // first, then the gray-filled polygons, then the white-filled ones.
                target2.Tag = new List<List<PolygonW>>() { mirroredPolyPicture, polyPictureList, openPolyPictureList };
                row.PictureView = target2;
            }
            // Only the two brushes made here are disposed; the pen and the black brush come from
            // the caller.
            whi.Dispose();
            lig.Dispose();
        }

        /// <summary>
        /// Draws every polygon of a list into one bitmap and returns it, or null when the list is
        /// empty. The first polygon fixes the scale, origin and bitmap size. Later polygons are
        /// shifted by the same origin and drawn with a 50-pixel offset, with lengths, angles and,
        /// in mode 6, a red box around the first polygon.
        /// </summary>
        private Bitmap drawAreaListPicture(List<PolygonW> polyPicture, int machNum, int f, Pen aktPen, Brush brushBlack)
        {
            NCTreeStructW okNCBase = mTreeMan.NC_OriginalTree;
            double boxX = 0;
            double boxY = 0;
            double xfak = 1;
            double yfak = 1;
            double minX = 0;
            double minY = 0;
            Bitmap target = null;
            Font ft = new Font("Arial", 8.0f);
            Pen myPen2 = new Pen(System.Drawing.Brushes.DarkBlue, 0.1f);
            Pen myPen3 = new Pen(System.Drawing.Brushes.Red, 0.1f);
            Brush dblue = new SolidBrush(Color.DarkBlue);
            Brush red = new SolidBrush(Color.Red);


            // boxX and boxY are measured for each polygon, but only the values of the first
            // polygon set the factors and the bitmap size.
            for (int k = 0; k < polyPicture.Count; k++)
            {
                PolygonW poly = polyPicture[k];

                boxX = poly.Get_Xmax() - poly.Get_Xmin();
                boxY = poly.Get_Ymax() - poly.Get_Ymin();
                if (k == 0)
                {
                    // The first polygon is fitted into 700 by 350 pixels, or 700 by 200 in modes
                    // 5, 6, 2 and 7; e.g. 1400 by 350 gives factors 0.5 and 1, uses 0.5, and
                    // yields an 800 by 275 bitmap.
                    xfak = 700 / boxX;
                    yfak = 350 / boxY;
                    if (f == 5 || f == 6 || f == 2 || f == 7)
                    {
                        yfak = 200 / boxY;
                    }
                }

                // die ganzen Firstenden der First holen um sie später in die Picture zeiht zu malen
                List<string> lstName = new List<string>();
                //Platten für diese Zeile holen.


                if (poly.mName != null && (machNum == 80461 || machNum == 80400 || machNum == 80415))
                {
                    // For these machine numbers a polygon's name is read as a tree ID (int.Parse
                    // throws on any other text), and the names of its nodes in the range 80299 to
                    // 80313 are collected; setMinusApetureAndApertureInAreaListRowGetMinus sets
                    // names for the same three numbers.
                    longArrayW elemptr = okNCBase.BOUGH_GetTreeIDArray(int.Parse(poly.mName), 80299, 80313);
                    string strLstForName = "";
                    for (int j = 0; j < elemptr.Count; j++)
                    {
                        if (okNCBase.NODE_SetAsCurrent(elemptr.ItemVal(j)))
                        {
                            // For every polygon but the first, the last node's name moves to the
                            // front; e.g. names A, B, C give lstName C, A, B and the name string
                            // "C;A;B;".
                            if (k != 0 && j == elemptr.Count - 1)
                            {
                                lstName.Insert(0, okNCBase.NODE_GetName());
                                strLstForName = okNCBase.NODE_GetName() + ";" + strLstForName;
                            }
                            else
                            {
                                lstName.Add(okNCBase.NODE_GetName());
                                strLstForName = strLstForName + okNCBase.NODE_GetName() + ";";

                            }
                        }
                    }
                    // The polygon's name is replaced by the joined node names, each followed by a
                    // semicolon.
                    poly.mName = strLstForName;
                }


                PolygonW mirroredPoly = new PolygonW();

                // The caller's polygon keeps its points; only the flipped copy is shifted and
                // drawn.
                for (int i = 0; i < poly.Count; i++)
                {
                    PolyPointW point = poly.Item(i);
                    mirroredPoly.Add(new PolyPointW(point.X, -point.Y, point.Z));
                }

                // für die Liste mit Angebotsmengen, hier können verschiede Angebostmengen mit einander verglichen werden
                if (poly.mName != null)
                {
                    mirroredPoly.mName = poly.mName;
                }


                double minXMirroredPoly = mirroredPoly.Get_Xmin();
                double minYMirroredPoly = mirroredPoly.Get_Ymin();
                // The origin comes only from the first polygon, and only a nonzero minimum
                // replaces the default of 0, so later polygons keep their places relative to the
                // first.
                if (k == 0)
                {
                    // this is first polygon, would be an open polygon

                    if ((Math.Abs(minXMirroredPoly) > 0 && Math.Abs(minXMirroredPoly) > 0))
                        minX = minXMirroredPoly;

                    if ((Math.Abs(minYMirroredPoly) > 0 && Math.Abs(minYMirroredPoly) > 0))
                        minY = minYMirroredPoly;
                }
                mirroredPoly.Translate(-minX, -minY);


                // The bitmap is created once, on the first pass and before the notDraw check, so a
                // skipped first polygon still sizes the picture; the extra 100 pixels give a
                // 50-pixel border on each side.
                target = (target == null) ? (xfak < yfak) ? new Bitmap((int)(boxX * xfak) + 100, (int)(boxY * xfak) + 100) :
                                                            new Bitmap((int)(boxX * yfak) + 100, (int)(boxY * yfak) + 100) : target;

                // Polygons named notDraw are not drawn, are not added to Tag and get no lengths.
                if (mirroredPoly.mName == "notDraw")
                {
                    continue;
                }

                using (Graphics gr = Graphics.FromImage(target))
                {
                    // Tag is created on the first draw and then collects every polygon drawn into
                    // this bitmap.
                    if (target.Tag == null)
                        target.Tag = new List<PolygonW>();
                    // In mode 6 the first polygon gets a red rectangle along its bounding box,
                    // drawn with the same scale and 50-pixel offset as the outlines.
                    if (k == 0 && f == 6)
                    {
                        PolygonW recPoly = new PolygonW();
                        recPoly.Add(new PolyPointW(mirroredPoly.Get_Xmin(), mirroredPoly.Get_Ymin(), 0));
                        recPoly.Add(new PolyPointW(mirroredPoly.Get_Xmin(), mirroredPoly.Get_Ymax(), 0));
                        recPoly.Add(new PolyPointW(mirroredPoly.Get_Xmax(), mirroredPoly.Get_Ymax(), 0));
                        recPoly.Add(new PolyPointW(mirroredPoly.Get_Xmax(), mirroredPoly.Get_Ymin(), 0));
                        recPoly.mName = "redBoxPoly";

                        PointF[] p0 = new PointF[4];
                        if (xfak < yfak)
                        {
                            p0[0] = new PointF((float)(recPoly.Get_Xmin() * xfak + 50), (float)(recPoly.Get_Ymin() * xfak + 50));
                            p0[1] = new PointF((float)(recPoly.Get_Xmax() * xfak + 50), (float)(recPoly.Get_Ymin() * xfak + 50));
                            p0[2] = new PointF((float)(recPoly.Get_Xmax() * xfak + 50), (float)(recPoly.Get_Ymax() * xfak + 50));
                            p0[3] = new PointF((float)(recPoly.Get_Xmin() * xfak + 50), (float)(recPoly.Get_Ymax() * xfak + 50));
                        }
                        else
                        {
                            p0[0] = new PointF((float)(recPoly.Get_Xmin() * yfak + 50), (float)(recPoly.Get_Ymin() * yfak + 50));
                            p0[1] = new PointF((float)(recPoly.Get_Xmax() * yfak + 50), (float)(recPoly.Get_Ymin() * yfak + 50));
                            p0[2] = new PointF((float)(recPoly.Get_Xmax() * yfak + 50), (float)(recPoly.Get_Ymax() * yfak + 50));
                            p0[3] = new PointF((float)(recPoly.Get_Xmin() * yfak + 50), (float)(recPoly.Get_Ymax() * yfak + 50));
                        }
                        gr.DrawPolygon(myPen3, p0);

                        // hier wird mit der Open polygon die Braiten und Höhen auf beiden Seiten gemalt.
                        if (recPoly.Count == mirroredPoly.Count && mirroredPoly.mName == 10512.ToString())
                        {
                            // Das heist es liegt eine öffnugne vor
                            bool same = true;
                            for (int i = 0; i < recPoly.Count; i++)
                            {
                                double dxTest = Math.Abs(recPoly.Item(i).X - recPoly.Item(i).X);
                                double dyTest = Math.Abs(recPoly.Item(i).Y - recPoly.Item(i).Y);
                                if (dxTest > 0.01 || dyTest > 0.01)
                                {
                                    same = false;
                                    break;
                                }
                            }
                            if (!same)
                            {
                                drawLengthFromPolygon(target, recPoly, null, 50, xfak, yfak, red, false);
                                (target.Tag as List<PolygonW>).Add(recPoly);
                            }
                        }
                        else
                        {
                            // Otherwise the red rectangle is dimensioned in red and added to Tag
                            // before the polygon itself.
                            drawLengthFromPolygon(target, recPoly, null, 50, xfak, yfak, red, false);
                            (target.Tag as List<PolygonW>).Add(recPoly);
                        }
                    }

                    // Points are scaled by the chosen factor and then moved by the 50-pixel
                    // border.
                    PointF[] p = new PointF[mirroredPoly.Count];
                    for (int i = 0; i < mirroredPoly.Count; i++)
                    {
                        PolyPointW point2 = mirroredPoly.Item(i);
                        p[i] = (xfak < yfak) ? new PointF((float)(point2.X * xfak + 50), (float)(point2.Y * xfak + 50)) :
                                                new PointF((float)(point2.X * yfak + 50), (float)(point2.Y * yfak + 50));
                    }

                    //hier male ich die Umrandung der Polygonen
                    gr.DrawPolygon(aktPen, p);

                    // add mirroredPoly
                    List<PolygonW> lstPoly = target.Tag as List<PolygonW>;
                    // Polygons go into Tag in drawing order, after any red rectangle.
                    lstPoly.Add(mirroredPoly);
                    target.Tag = lstPoly;

                    // Go trought points and draw the angel diff
                    for (int i = 0; i < mirroredPoly.Count; i++)
                    {
                        PolyPointW point2 = null;
                        PolyPointW forward = null;

                        PolyPointW point = mirroredPoly.Item(i);

                        if (i == 0)
                        {
                            point2 = mirroredPoly.Item(mirroredPoly.Count - 1);
                            forward = mirroredPoly.Item(i + 1);
                        }
                        else if (i + 1 >= mirroredPoly.Count)
                        {
                            point2 = mirroredPoly.Item(i - 1);
                            forward = mirroredPoly.Item(0);
                        }
                        else
                        {
                            point2 = mirroredPoly.Item(i - 1);
                            forward = mirroredPoly.Item(i + 1);
                        }
                        // In mode 6 only 10512 polygons get angles, in mode 2 only 83010 polygons,
                        // and in mode 7 every polygon.
                        if (f != 6 && f != 2 && f != 7)
                        {
                            drawAngels(point, point2, forward, xfak, yfak, gr, myPen2, dblue, ft, true);
                        }
                        else
                        {
                            if (f == 6 && mirroredPoly.mName == 10512.ToString())
                            {
                                drawAngels(point, point2, forward, xfak, yfak, gr, myPen2, dblue, ft, true);
                            }
                            else
                                if (f == 2 && mirroredPoly.mName == 83010.ToString())
                            {
                                drawAngels(point, point2, forward, xfak, yfak, gr, myPen2, dblue, ft,false);
                            }
                            else
                                if(f == 7)
                                drawAngels(point, point2, forward, xfak, yfak, gr, myPen2, dblue, ft, false);
                        }
                    }
                }

                // In modes 6, 2 and 7 lengths are drawn only for polygons named with one of these
                // three machine numbers; in other modes every polygon gets lengths, with node
                // names when some were collected and with the last flag false only for the first
                // polygon.
                if (f == 6 || f == 2 || f == 7)
                {
                    if (mirroredPoly.mName == 10512.ToString() || mirroredPoly.mName == 83010.ToString() || mirroredPoly.mName ==10505.ToString())
                        drawLengthFromPolygon(target, mirroredPoly, null, 50, xfak, yfak, brushBlack, true);
                }
                else
                {
                    if (lstName.Count > 0)
                        drawLengthFromPolygon(target, mirroredPoly, lstName, 50, xfak, yfak, brushBlack, k != 0);
                    else
                        drawLengthFromPolygon(target, mirroredPoly, null, 50, xfak, yfak, brushBlack, k != 0);
                }
            }

            // The font, pens and brushes made here are disposed; the returned bitmap belongs to
            // the caller.
            ft.Dispose();
            myPen2.Dispose();
            myPen3.Dispose();
            dblue.Dispose();
            red.Dispose();

            return target;
        }

        /// <summary>
        /// Compute minus aperture area and aperture area for area list, and add aperture to area list row. Do not compute, if aperture area < mdMinusOpen3DArea
        /// </summary>
        /// <param name="row">Add to this row</param>
        /// <param name="cntClients">Number of clients of the part that are checked for apertures</param>
        /// <returns>Sum of the aperture areas that are subtracted</returns>
        private double setMinusApetureAndApertureInAreaListRowGetMinus(AreaListRow row, int cntClients, int PartID, PolygonW parPoly, out List<PolygonW> listPoly)
        {
            // Siolierung des Elementes das wir gerade prüfen
            int machNum = mTreeMan.GetNodeMachineNumer(PartID);
            // listPoly receives every clipped aperture outline, including those too small to be
            // subtracted.
            listPoly = new List<PolygonW>();
            NCTreeStructW okNCBase = mTreeMan.NC_OriginalTree;
            double subXOfApertures = 0;

            // PartID is made current again on each pass before the client at index ib is selected,
            // because the calls that follow take no node ID and read whatever node is current.
            for (int ib = 0; ib < cntClients; ib++)
            {
                if (okNCBase.NODE_SetAsCurrent(PartID))
                {
                    int resultClient = okNCBase.NODE_ClientSetAsCurrent(ib);
                    // A result below 1 skips the client; the result is also used as the polygon
                    // name further down.
                    if (resultClient >= 1)
                    {
                        // 30.09.2020 Die Klasse (Zustanz) ist gefunden. Ist die Klasse eine Öffnung?
                        int classNum = okNCBase.NODE_GetMachineNumber();
                        // Only these eight machine numbers are handled as apertures; any other
                        // client is ignored.
                        if (classNum == 80451 || classNum == 80452 || classNum == 80453 ||
                            classNum == 80454 || classNum == 80455 || classNum == 80456 ||
                            classNum == 80457 || classNum == 80458)
                        {
                            // hier reingucken wenn Resultate nicht passen 23.10.2020

                            // Es werden die Außenbereiche der Öffnung polygons geholt
                            PolygonW polyOutline = okNCBase.PLATE_GetPolygon(-1);
                            if (polyOutline != null)
                            {
                                // Wir schneiden sie mit den Brett umrandung nur um sicherzugehen das keine Öffenung in der Fläche liegt

                                PolygonArrayW polyArr =
                                    PolygonW.BoolIntersection(parPoly, polyOutline, 1);
                                if (polyArr != null && polyArr.Count >= 1)
                                {
                                    // hier reingucken wenn Resultate nicht passen 23.10.2020
                                    polyOutline = polyArr.Item(0);

                                    // Es müssen 1 FleckoObjekt verarbeitet werden
                                    row.ApertureCnt ++;
                                    if (machNum == 80461 || machNum == 80400 || machNum == 80415)
                                    {
                                        // drawAreaListPicture later reads this name back as a tree
                                        // ID for the same three machine numbers.
                                        polyOutline.mName = resultClient.ToString() ?? "";
                                    }
                                    // polygon werden übereignet
                                    listPoly.Add(polyOutline);

                                    double aperAreaQM = Math.Abs(polyOutline.ComputeArea() * 0.0001); // m2
                                    // The 0.001 tolerance lets an aperture just under the limit
                                    // count; with a limit of 0.5, an area of 0.4995 is subtracted
                                    // but 0.498 is not.
                                    if (aperAreaQM > mProject.ProjectInfo.mdMinusOpen3DArea - 0.001) // hier mit Epsilon prüfen 23.10.2020
                                    {
                                        row.ApertureQm += aperAreaQM;
                                        subXOfApertures += aperAreaQM;
                                        row.SubstractArea += aperAreaQM;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The result holds only this call's subtracted areas, while the row fields are added
            // to with += and never reset here.
            return subXOfApertures;
        }
    }
}
