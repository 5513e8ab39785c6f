/*
 * Draws an angle marker between two legs that meet at a point, and builds AreaListDataTable rows
 * that group element ids by their LX length. drawAngels works only on the Graphics object it is
 * given. It takes the angle between ppw→ppw1 and ppw→ppw2, samples points on a small arc in
 * 5-degree steps, can draw that arc, and writes the degree label at the arc's middle point. The
 * two addTextRows methods group elements into buckets by length and call CreateAreaListRow once
 * per bucket. That method reads material, layer and sizes from the bucket's first element through
 * mTreeMan and stores every id of the bucket on the row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using BeaverDll.Common;
using BeaverLists.Starting;
using MCppLink;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.DataSets {
    public partial class TableManager {
        /// <summary>
        /// Zeichnet Winkel ein
        /// </summary>
        /// <param name="ppw"></param>
        /// <param name="ppw1"></param>
        /// <param name="ppw2"></param>
        /// <param name="scalFacX"></param>
        /// <param name="scalFacY"></param>
        /// <param name="graph"></param>
        /// <param name="aktPenBlue"></param>
        /// <param name="brushBlue"></param>
        /// <param name="aktFont"></param>
        /// <param name="drawCurve"></param>
        public void drawAngels(PolyPointW ppw, PolyPointW ppw1, PolyPointW ppw2, double scalFacX, double scalFacY,
            Graphics graph, Pen aktPenBlue, Brush brushBlue, Font aktFont, bool drawCurve) {
            // Any exception thrown while measuring or drawing is passed to Globals.AddError, and
            // the rest of the drawing is skipped.
            try {
                // Gegebenenfalls Winkel zeichen
                double d = ppw.GetDistanceTo(ppw1);
                double d2 = ppw.GetDistanceTo(ppw2);
                // Bestimmen des maximalen Radius, sonst gibt es Fehler
                if (d < 5 || d2 < 5) return;
                // Ursprungsvektor bestimmen
                VecXY v = new VecXY(ppw1.X - ppw.X, ppw1.Y - ppw.Y);
                // Ziel-Vektor bestimmen
                VecXY v2 = new VecXY(ppw2.X - ppw.X, ppw2.Y - ppw.Y);
                // Hilfsvektor zur Verschiebung des Winkels in den Ursprung
                VecXY vTranslate = new VecXY(ppw.X - ppw.X, ppw.Y - ppw.Y);
                // Laenge der Vektoren bestimmen
                double l = v.Length();
                double l2 = v2.Length();
                double l3 = vTranslate.Length();
                // Rotationsmatrix und Translationsmatrix bestimmen
                VecXY vTranslated = new VecXY(ppw.X - ppw.X, ppw.Y - ppw.Y);
                // alpha and alpha2 are the directions of the two legs in radians as returned by
                // Atan2, each between -π and π. The arc is sampled starting from one of them.
                double alpha = Math.Atan2(v.Y, v.X);
                double deg1 = alpha * 180 / Math.PI;
                Matrix32 matRotate = Matrix32.RotationZ(Math.Cos(-alpha), Math.Sin(-alpha))
                    * Matrix32.Translation(ppw.X, ppw.Y) * Matrix32.Translation(vTranslated.X, vTranslated.Y);
                double alpha2 = Math.Atan2(v2.Y, v2.X);
                double deg2 = alpha2 * 180 / Math.PI;
                Matrix32 matRotate2 = Matrix32.RotationZ(Math.Cos(-alpha2), Math.Sin(-alpha2))
                    * Matrix32.Translation(ppw.X, ppw.Y) * Matrix32.Translation(vTranslated.X, vTranslated.Y);
                // Versatz des Punktes bei der Drehung bestimmen 
                double degTemp = Math.Abs(alpha - alpha2) * 180 / Math.PI;
                // degTemp is the absolute difference of the two directions in degrees. Above 180
                // it becomes 360 minus itself, so the inner angle is labelled, and rechts records
                // that this happened. Example: alpha 170° and alpha2 -150° give 320, which becomes
                // 40 with rechts true.
                bool rechts = false;
                if (degTemp > 180) {
                    degTemp = 360 - degTemp;
                    rechts = true;
                }
                // groesser tells which leg has the larger direction. Together with rechts and the
                // sign of alpha it decides which leg the sweep is based on.
                bool groesser = alpha > alpha2;
                // When the angle rounded to one decimal is exactly 90.0 or 180.0, nothing is
                // drawn: neither the arc nor the text.
                if (Math.Round(degTemp, 1) != 90 && Math.Round(degTemp, 1) != 180) {
                    double betaTranslate = Math.Atan2(vTranslate.Y, vTranslate.X);
                    double degN = betaTranslate * 180 / Math.PI;
                    Matrix32 matRotateN = Matrix32.RotationZ(Math.Cos(-betaTranslate), Math.Sin(-betaTranslate))
                        * Matrix32.Translation(ppw.X, ppw.Y);
                    bool tempBool = alpha >= 0 && rechts && groesser || alpha < 0 && (rechts && (!groesser));
                    double beta = 0;
                    if (tempBool) {
                        // Winkel liegt in einem anderen Quadranten
                        beta = ((alpha - alpha2) / 2) + alpha2 + Math.PI;
                    } else {
                        beta = ((alpha - alpha2) / 2) + alpha2;
                    }
                    double degN2 = beta * 180 / Math.PI;
                    Matrix32 matRotateN2 = Matrix32.RotationZ(Math.Cos(-beta), Math.Sin(-beta))
                        * Matrix32.Translation(ppw.X, ppw.Y) * Matrix32.Translation(vTranslated.X, vTranslated.Y);
                    // Ursprungszeichnung des Textes
                    double fKonst = 40;
                    VecXY vTranslate1 = new VecXY(0, 0);
                    VecXY vTranslate2 = new VecXY(fKonst, 0);
                    VecXY vTranslate3 = new VecXY(fKonst, 0);
                    // deg2Smaller picks the sweep. When true, the loop starts at degTemp and
                    // counts down to 0 from base alpha2. Otherwise it starts at 0 and counts up to
                    // degTemp from base alpha.
                    bool deg2Smaller = alpha >= 0 && (!rechts) && groesser || alpha < 0 && (rechts || groesser);
                    double degAktuell = deg2Smaller ? degTemp : 0;
                    double degFaktor = 5.0;
                    double offStep = 1;
                    bool degOutOfBounds = false;
                    double deg = 0;
                    double FIX_RADIUS = 20.0;
                    double radScaleFactor = 0.15;
                    // The radius is 15% of the shorter leg and is then snapped: below 5 it becomes
                    // 5, below 15 it becomes 15, and every other value ends as 19. Example: legs
                    // of 60 and 200 give 9, which becomes 15. The early return ensures both legs
                    // are at least 5.
                    FIX_RADIUS = Math.Min(d, d2) * radScaleFactor;
                    if (FIX_RADIUS < 5) {
                        FIX_RADIUS = 5.0;
                    } else if (FIX_RADIUS < 15) {
                        FIX_RADIUS = 15.0;
                    } else if (FIX_RADIUS < 19 || FIX_RADIUS > 19) {
                        FIX_RADIUS = 19.0;
                    }
                    VecXY vTranslate4 = new VecXY(FIX_RADIUS, 0);
                    // In the downward sweep the step is negative and the start angle is degTemp,
                    // so the first point is taken degTemp degrees from alpha2.
                    if (deg2Smaller) {
                        deg = degAktuell;
                        offStep = -1;
                    }
                    List<PointF> listPoints = new List<PointF>();
                    // winkel is the start angle in radians: the degree offset converted, plus the
                    // direction of the base leg.
                    double winkel = (deg) * Math.PI / 180;
                    if (deg2Smaller) {
                        winkel += alpha2;
                    } else {
                        winkel += alpha;
                    }
                    // The start point is added only when the curve is drawn. Without drawCurve the
                    // list holds only the loop points, which are still used to place the text.
                    if (drawCurve) {
                        // The Matrix32 product built from winkel and ppw's coordinates is applied
                        // to the vector (FIX_RADIUS, 0). This gives the arc point at the chosen
                        // radius around ppw in model coordinates.
                        VecXY vAdd = (Matrix32.RotationZ(Math.Cos(-winkel), Math.Sin(-winkel))
                            * Matrix32.Translation(ppw.X, ppw.Y)
                            * Matrix32.Translation(vTranslated.X, vTranslated.Y)).MultPoint(new VecXY(vTranslate4));
                        // Ergebnis-Winkel verschieben und Skalieren
                        if (scalFacX < scalFacY) {
                            PointF pPBi = new PointF((float)(vAdd.X * scalFacX) + 50, (float)(vAdd.Y * scalFacX) + 50);
                            listPoints.Add(pPBi);
                        } else {
                            PointF pPBi = new PointF((float)(vAdd.X * scalFacY) + 50, (float)(vAdd.Y * scalFacY) + 50);
                            listPoints.Add(pPBi);
                        }
                    }
                    // The loop always adds at least one point, so listPoints is never empty below.
                    // Each pass moves degAktuell by 5 degrees; once it passes the end of the range
                    // it is clamped, and that point is the last. Example: degTemp 42 counting up
                    // gives 5, 10, … 40, then 45 clamped to 42, which is nine points.
                    do {
                        double degBase = 0;
                        degAktuell += offStep * degFaktor;
                        if (deg2Smaller) {
                            degBase = alpha2;
                            if (degAktuell < 0) {
                                degAktuell = 0;
                                degOutOfBounds = true;
                            }
                        } else {
                            degBase = alpha;
                            if (degAktuell > degTemp) {
                                degAktuell = degTemp;
                                degOutOfBounds = true;
                            }
                        }
                        // winkel2 is the current offset converted to radians plus the base
                        // direction, alpha2 in the downward sweep and alpha in the upward one.
                        double winkel2 = (degAktuell) * Math.PI / 180 + degBase;
                        VecXY vAdd2 = (Matrix32.RotationZ(Math.Cos(-winkel2), Math.Sin(-winkel2))
                            * Matrix32.Translation(ppw.X, ppw.Y)
                            * Matrix32.Translation(vTranslated.X, vTranslated.Y)).MultPoint(new VecXY(vTranslate4));
                        // Ergebnis-Winkel verschieben und Skalieren
                        if (scalFacX < scalFacY) {
                            PointF pPBi = new PointF((float)(vAdd2.X * scalFacX) + 50, (float)(vAdd2.Y * scalFacX) + 50);
                            listPoints.Add(pPBi);
                        } else {
                            PointF pPBi = new PointF((float)(vAdd2.X * scalFacY) + 50, (float)(vAdd2.Y * scalFacY) + 50);
                            listPoints.Add(pPBi);
                        }
                    } while (degOutOfBounds == false);
                    if (drawCurve) {
                        // The array holds the points in sampling order. The length check keeps
                        // DrawCurve from being called with a single point.
                        PointF[] path = new PointF[listPoints.Count];
                        for (int i = 0; i < listPoints.Count; i++) {
                            path[i] = listPoints[i];
                        }
                        if (path.Count() > 1) {
                            graph.DrawCurve(aktPenBlue, path);
                        }
                    }
                    // Text einzeichnen 
                    string text = (doubleObj.ConvertToText(degTemp, 1) + "°");
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    float maxX = 0;
                    float minX = 0;
                    float minY = 0;
                    // After this loop maxX holds the smallest X of the points and minX the
                    // smallest Y. minY holds the largest Y but is never below 0, because it starts
                    // at 0. These values are compared with the first point to choose the
                    // alignment.
                    for (int i = 0; i < listPoints.Count; i++) {
                        if (i == 0) {
                            maxX = listPoints[0].X;
                            minX = listPoints[0].Y;
                        }
                        maxX = Math.Min(maxX, listPoints[i].X);
                        minX = Math.Min(minX, listPoints[i].Y);
                        minY = Math.Max(minY, listPoints[i].Y);
                    }
                    // pBegin and pEnde are both the last point. pHalf is the point at half the
                    // count, rounded by Math.Round's round-to-even default. Examples: 5 points
                    // give index 2, 3 points give index 2, and 1 point gives index 0.
                    PointF pBegin = listPoints[listPoints.Count - 1];
                    PointF pEnde = listPoints[listPoints.Count - 1];
                    PointF pHalf = listPoints[(int)Math.Round(listPoints.Count * 0.5)];
                    // If the first and last points differ by less than 1 pixel in X, the arc
                    // counts as vertical and only the horizontal alignment changes. If they differ
                    // by less than 1 pixel in Y, only the vertical alignment changes. Otherwise
                    // the direction from the first to the last point sets both.
                    if (Math.Abs(listPoints[0].X - pBegin.X) < 1) {
                        // Senkrechte Linie
                        if (maxX < listPoints[0].X) {
                            stringFormat.Alignment = StringAlignment.Far;
                        } else {
                            stringFormat.Alignment = StringAlignment.Near;
                        }
                    } else if (Math.Abs(listPoints[0].Y - pBegin.Y) < 1) {
                        // Waagerechte Linie
                        if (minX < listPoints[0].Y) {
                            stringFormat.LineAlignment = StringAlignment.Far;
                        } else {
                            stringFormat.LineAlignment = StringAlignment.Near;
                        }
                    } else if (listPoints[0].X < pEnde.X) {
                        if (listPoints[0].Y < pEnde.Y) {
                            stringFormat.Alignment = StringAlignment.Near;
                            if (listPoints[0].Y < minY) {
                                stringFormat.LineAlignment = StringAlignment.Far;
                            } else {
                                stringFormat.LineAlignment = StringAlignment.Near;
                            }
                        } else {
                            stringFormat.Alignment = StringAlignment.Far;
                            if (listPoints[0].Y < minY) {
                                stringFormat.LineAlignment = StringAlignment.Near;
                            } else {
                                stringFormat.LineAlignment = StringAlignment.Far;
                            }
                        }
                    } else {
                        // Here the last point lies left of the first. For a run that goes down the
                        // screen, deg2Smaller switches the horizontal alignment to Far and
                        // reverses the vertical rule.
                        if (listPoints[0].Y < pEnde.Y) {
                            stringFormat.Alignment = StringAlignment.Near;
                            if (deg2Smaller) {
                                stringFormat.Alignment = StringAlignment.Far;
                                if (listPoints[0].Y < minY) {
                                    stringFormat.LineAlignment = StringAlignment.Far;
                                } else {
                                    stringFormat.LineAlignment = StringAlignment.Near;
                                }
                            } else {
                                if (listPoints[0].Y < minY) {
                                    stringFormat.LineAlignment = StringAlignment.Near;
                                } else {
                                    stringFormat.LineAlignment = StringAlignment.Far;
                                }
                            }
                        } else {
                            stringFormat.Alignment = StringAlignment.Far;
                            if ((!deg2Smaller)) {
                                if (listPoints[0].Y < minY) {
                                    stringFormat.LineAlignment = StringAlignment.Near;
                                } else {
                                    stringFormat.LineAlignment = StringAlignment.Far;
                                }
                            } else {
                                if (listPoints[0].Y < minY) {
                                    stringFormat.LineAlignment = StringAlignment.Far;
                                } else {
                                    stringFormat.LineAlignment = StringAlignment.Near;
                                }
                            }
                        }
                    }
                    // pHalf1 uses the same index as pHalf, so both branches place the label at the
                    // middle sampled point.
                    PointF pHalf1 = listPoints[(int)Math.Round(listPoints.Count * 0.5)];
                    PointF pPBi2 = new PointF();
                    if (scalFacX < scalFacY) {
                        pPBi2 = new PointF(pHalf1.X, pHalf1.Y);
                    } else {
                        pPBi2 = new PointF(pHalf.X, pHalf.Y);
                    }
                    graph.DrawString(text, aktFont, brushBlue, pPBi2, stringFormat);
                }
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Legt eine Liste-Zeile für ein Element in der AreaListDataTable an
        /// </summary>
        /// <param name="name"></param>
        /// <param name="aktElemIds"></param>
        /// <param name="elemRow"></param>
        /// <param name="cnt"></param>
        /// <param name="stryID"></param>
        /// <param name="stryName"></param>
        /// <param name="bsecID"></param>
        /// <param name="bsecName"></param>
        /// <param name="treeID"></param>
        /// <param name="length"></param>
        private void CreateAreaListRow(string name, List<int> aktElemIds, ref Timbers.AreaListRow elemRow, int cnt, int stryID, string stryName, int bsecID, string bsecName, int treeID, double length) {
            try {
                // Every looked-up field comes from the first id in aktElemIds. An empty list
                // throws at that first lookup; the exception is logged and only the fields set
                // before it are filled.
                elemRow.Number = cnt;
                elemRow.StryID = stryID;
                elemRow.StryName = stryName;
                elemRow.BSecID = bsecID;
                elemRow.BSecName = bsecName;
                elemRow.TreeID = treeID;
                // When GetNodeMaterial returns an empty string, the attribute BauteilMat is tried,
                // then ma. If all three are empty, Material stays empty.
                string mat = mTreeMan.GetNodeMaterial(aktElemIds[0]);
                if(mat == "") mat = mTreeMan.GetAttString(aktElemIds[0], "BauteilMat");
                if(mat == "") mat = mTreeMan.GetAttString(aktElemIds[0], "ma");
                elemRow.Material = mat;
                elemRow.LayerNum = mTreeMan.GetLayerNumber(aktElemIds[0]);
                // The layer name is looked up by the layer number just read, so these two lines
                // must stay in this order.
                elemRow.LayerName = mTreeMan.GetLayerName(elemRow.LayerNum);
                elemRow.Name = name;
                // Width comes from node parameter HZ and Thick from WY. Length is taken from the
                // caller, not read from the node.
                elemRow.Width = mTreeMan.GetNodeParaDbl(aktElemIds[0], "HZ");
                elemRow.Thick = mTreeMan.GetNodeParaDbl(aktElemIds[0], "WY");
                elemRow.Length = length;
                // ListTreeIDs gets a new list holding every id of the bucket, and ElemCount their
                // number, so one row stands for all elements of that length.
                elemRow.ListTreeIDs = new List<int>();
                elemRow.ListTreeIDs.AddRange(aktElemIds);
                elemRow.ElemCount = aktElemIds.Count;
            } catch (Exception e) {
                Globals.AddError(e);
            }
        }

#region metoody pro alternativni vypocet, kdy se bere prvni prvek po kazdem materialu (10;1.0;1.0;172) x (10;1.0;1.0;178)
        /// <summary>
        /// Hilfsmethode, um die Liste nach Texteinträgen zu durchsuchen, das Ergebnis wird in der TableAreaListe hinzugefügt
        /// HelperMethod in order to search in the list for some Textentries in List, result is added to the list
        /// </summary>
        private void addTextRowsAreaList(AreaListRow lastRow, bool listTimberStairStud, bool listTimberStairRime, bool glassPlate, List<int> listElem, AreaListDataTable table, int cnt) {
            NCTreeStructW NC_OriginalTree = mTreeMan.NC_OriginalTree;
            List<double> listLength = new List<double>();
            List<List<int>> listBuckets = new List<List<int>>();
            // Elements are grouped by their exact LX value, in the order each length first
            // appears; listLength[i] is the length of listBuckets[i]. Example: lengths 2400, 1200,
            // 2400 for ids a, b, c give buckets [a, c] and [b].
            for (int i = 0; i < listElem.Count; i++) {
                double elemLength = mTreeMan.GetNodeParaDbl(listElem[i], "LX");
                if (listLength.Contains(elemLength)) {
                    listBuckets[listLength.IndexOf(elemLength)].Add(listElem[i]);
                } else {
                    listLength.Add(elemLength);
                    listBuckets.Add(new List<int>() { listElem[i] });
                }
            }
            // With an empty listElem no buckets exist, and everything below is skipped, including
            // the stud and rime rows.
            if (listBuckets.Count > 0) {
                // treeID is the parent of the first bucket's first element, found with type 20001
                // for glass plates and 80267 otherwise. The same treeID goes on every row and is
                // the root for the later searches.
                int treeID = glassPlate ? NC_OriginalTree.NODE_FindParent(listBuckets[0][0], 20001) : NC_OriginalTree.NODE_FindParent(listBuckets[0][0], 80267);
                for (int i = 0; i < listBuckets.Count; i++) {
                    List<int> aktElemIds = listBuckets[i];
                    AreaListRow elemRow = table.NewAreaListRow();
                    string name = mTreeMan.Node_GetName(aktElemIds[0]);
                    // Digits are removed from the name. Example: Stud12 becomes Stud.
                    name = Regex.Replace(name, "[0-9]", "");
                    // StryID, StryName, BSecID and BSecName are copied from lastRow, so the new
                    // rows carry the same grouping values as that row.
                    CreateAreaListRow(name, aktElemIds, ref elemRow, cnt, lastRow.StryID, lastRow.StryName, lastRow.BSecID, lastRow.BSecName, treeID, listLength[i]);
                    table.Rows.Add(elemRow);
                    // AcceptChanges right after Rows.Add marks the new row Unchanged instead of
                    // Added in the DataTable's change tracking.
                    elemRow.AcceptChanges();
                    elemRow.EndEdit();
                    // cnt is a value parameter, so the numbering continues only inside this call
                    // and the caller's counter is not advanced.
                    cnt++;
                }
                listElem = new List<int>();
                if (listTimberStairStud) {
                    listLength = new List<double>();
                    listBuckets = new List<List<int>>();
                    // Elements are fetched below treeID through BOUGH_GetTreeIDArray with 10210
                    // passed twice. They are bucketed by LX rounded to the project's
                    // DecimalPoints, so lengths that differ only beyond that precision share a
                    // row. These names keep their digits.
                    longArrayW listElemUmhuellung = NC_OriginalTree.BOUGH_GetTreeIDArray(treeID, 10210, 10210);
                    for (int i = 0; i < listElemUmhuellung.Count; i++) {
                        double elemLength = Math.Round(mTreeMan.GetNodeParaDbl(listElemUmhuellung.ItemVal(i), "LX"), mProject.ProjDefaults.DecimalPoints);
                        if (listLength.Contains(elemLength)) {
                            listBuckets[listLength.IndexOf(elemLength)].Add(listElemUmhuellung.ItemVal(i));
                        } else {
                            listLength.Add(elemLength);
                            listBuckets.Add(new List<int>() { listElemUmhuellung.ItemVal(i) });
                        }
                    }
                    for (int i = 0; i < listBuckets.Count; i++) {
                        List<int> aktElemIds = listBuckets[i];
                        AreaListRow elemRow = table.NewAreaListRow();
                        CreateAreaListRow(mTreeMan.Node_GetName(aktElemIds[0]), aktElemIds, ref elemRow, cnt, lastRow.StryID, lastRow.StryName, lastRow.BSecID, lastRow.BSecName, treeID, listLength[i]);
                        table.Rows.Add(elemRow);
                        elemRow.AcceptChanges();
                        elemRow.EndEdit();
                        cnt++;
                    }
                }
                if (listTimberStairRime) {
                    listLength = new List<double>();
                    listBuckets = new List<List<int>>();
                    // Same grouping as the block above, for ids found with 10211. Numbering
                    // continues from where the previous rows left cnt.
                    longArrayW listElemLeibung = NC_OriginalTree.BOUGH_GetTreeIDArray(treeID, 10211, 10211);
                    for (int i = 0; i < listElemLeibung.Count; i++) {
                        double elemLength = Math.Round(mTreeMan.GetNodeParaDbl(listElemLeibung.ItemVal(i), "LX"), mProject.ProjDefaults.DecimalPoints);
                        if (listLength.Contains(elemLength)) {
                            listBuckets[listLength.IndexOf(elemLength)].Add(listElemLeibung.ItemVal(i));
                        } else {
                            listLength.Add(elemLength);
                            listBuckets.Add(new List<int>() { listElemLeibung.ItemVal(i) });
                        }
                    }
                    for (int i = 0; i < listBuckets.Count; i++) {
                        List<int> aktElemIds = listBuckets[i];
                        AreaListRow elemRow = table.NewAreaListRow();
                        CreateAreaListRow(mTreeMan.Node_GetName(aktElemIds[0]), aktElemIds, ref elemRow, cnt, lastRow.StryID, lastRow.StryName, lastRow.BSecID, lastRow.BSecName, treeID, listLength[i]);
                        table.Rows.Add(elemRow);
                        elemRow.AcceptChanges();
                        elemRow.EndEdit();
                        cnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Hilfsmethode, um die Liste nach Texteinträgen zu durchsuchen, das Ergebnis wird in der TableAreaListe hinzugefügt
        /// HelperMethod in order to search in the list for some Textentries in List, result is added to the list
        /// </summary>
        private List<PolygonW> addTextRowsAreaListManual(List<int> listElem, AreaListDataTable table, int cnt, int stryId, string stryName, int bsecId, string bsecName) {
            NCTreeStructW NC_OriginalTree = mTreeMan.NC_OriginalTree;
            List<double> listLength = new List<double>();
            List<List<int>> listBuckets = new List<List<int>>();
            // polygons collects one PLATE_GetPolygon result per element, in bucket order, and is
            // returned. An empty listElem yields an empty list and adds no rows.
            List<PolygonW> polygons = new List<PolygonW>();
            // Same exact-LX bucketing as addTextRowsAreaList, without rounding.
            for (int i = 0; i < listElem.Count; i++) {
                double elemLength = mTreeMan.GetNodeParaDbl(listElem[i], "LX");
                if (listLength.Contains(elemLength)) {
                    listBuckets[listLength.IndexOf(elemLength)].Add(listElem[i]);
                } else {
                    listLength.Add(elemLength);
                    listBuckets.Add(new List<int>() { listElem[i] });
                }
            }
            if (listBuckets.Count > 0) {
                // Unlike addTextRowsAreaList, the parent is always searched with type 20001, and
                // the StryID, StryName, BSecID and BSecName values come from the parameters.
                int treeID = NC_OriginalTree.NODE_FindParent(listBuckets[0][0], 20001);
                for (int i = 0; i < listBuckets.Count; i++) {
                    List<int> aktElemIds = listBuckets[i];
                    AreaListRow elemRow = table.NewAreaListRow();
                    string name = mTreeMan.Node_GetName(aktElemIds[0]);
                    name = Regex.Replace(name, "[0-9]", "");
                    CreateAreaListRow(name, aktElemIds, ref elemRow, cnt, stryId, stryName, bsecId, bsecName, treeID, listLength[i]);
                    // Every element of the bucket adds its polygon, not only the first one used
                    // for the row data.
                    for (int k = 0; k < aktElemIds.Count; k++) {
                        polygons.Add(mTreeMan.NC_OriginalTree.PLATE_GetPolygon(aktElemIds[k]));
                    }
                    table.Rows.Add(elemRow);
                    elemRow.AcceptChanges();
                    elemRow.EndEdit();
                    cnt++;
                }
            }
            return polygons;
        }
    #endregion
    }
}
