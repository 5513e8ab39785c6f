/*
 * Builds one roof-parts row for a data table from a reference line in a tree structure, and fills
 * roof polygons into bitmaps. FillRoofPartsRow gets the crease IDs for the reference line and
 * walks their branches over fixed ID ranges to collect sub-nodes and rafter-range IDs. It asks the
 * helper for the roof edges among those IDs and builds a label from a parent node's name. It then
 * hands the new row to the area, edge and batten fillers before adding it to the table. Both
 * drawing methods scale points by the smaller of two factors, so shapes keep their proportions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;


using MCppLink;
using BeaverDll.Common;


using BeaverLists.Starting;
using BeaverLists.CommonList;

namespace BeaverLists.DataSets
{
    public partial class TableManager
    {
        #region Füllen von DatenTabellen - Dachteile
        /// <summary>
        /// Returns true once a row is added. It returns false when no crease IDs come back or the
        /// parent node cannot be made current. An exception's result comes from
        /// ListError.AddErrorToList. edgeMemory is passed on by ref to the edge filler, so its
        /// contents carry over between calls.
        /// </summary>
        private bool FillRoofPartsRow(TreeHelper help, ref Timbers.RoofPartsDataTable tab,
                                               RoofPartsParam userParam, 
                                               ref longArrayW edgeMemory,
                                               int stryID, int buildSecID,
                                               string storey, string buildSection,
                                               int refLineID, int num, bool isDormer, List<PolygonW> roofPolys)
        {
            try
            {
                NCTreeStructW tree = help.Tree;
                intCollection lColl = help.CreaseIDsFromRefLine(refLineID, isDormer);

                //Abbrüche ausschließen!!!
                if (lColl == null) return false;

                // incl collects rafter-range IDs from every crease, and the Contains check keeps
                // each ID once.
                longArrayW incl = new longArrayW();
                List<int> treeIDs = new List<int>();
                // subNodes is not cleared per crease, so the rafter loop below re-reads entries
                // from earlier creases too, and incl's duplicate check absorbs the repeats.
                longArrayW subNodes = new longArrayW();
                longArrayW sparren = new longArrayW();

                //Schwarzbleche und Traufbleche
                for (int i = 80299; i < 80313; i++)
                {
                    // The upper bound is exclusive, so this range holds 80299 through 80312,
                    // fourteen IDs.
                    sparren.Add(i);
                }
                longArrayW subSparren = new longArrayW();
                // This loop and the next add 80399 through 80449 and 80459 through 80464, 51 plus
                // 6 IDs.
                for (int i = 80399; i < 80450; i++)
                {
                    subSparren.Add(i);
                }
                for (int i = 80459; i < 80465; i++)
                {
                    subSparren.Add(i);
                }

                foreach (intObj obj in lColl)
                {
                    longArrayW subNodes1 = tree.BOUGH_GetTreeIDArray(obj.mVal, sparren);
                    longArrayW subNodes2 = tree.BOUGH_GetTreeIDArray(obj.mVal, subSparren);

                    for (int i = 0; i < subNodes2.Count; i++)
                    {
                        // Every node from the second range goes into treeIDs without removing
                        // duplicates, and the list ends up on row.TreeID.
                        treeIDs.Add(subNodes2.ItemVal(i));
                    }
                    for (int j = 0; j < subNodes1.Count; j++)
                    {

                        // A node with a parent 80461 is kept only when bUseRoofTileEdges is on,
                        // and any other node only when it is off. In both branches a node with a
                        // parent 80469 is dropped; -1 here means no such parent was found.
                        if (tree.NODE_FindParent(subNodes1.ItemVal(j), 80461) != -1)
                        {
                            if (mProject.bUseRoofTileEdges)
                            {
                                if (tree.NODE_FindParent(subNodes1.ItemVal(j), 80469) == -1)
                                {
                                    subNodes.Add(subNodes1.ItemVal(j));
                                }
                            }
                        }
                        else
                        {
                            if (!mProject.bUseRoofTileEdges)
                            {
                                if (tree.NODE_FindParent(subNodes1.ItemVal(j), 80469) == -1)
                                {
                                    subNodes.Add(subNodes1.ItemVal(j));
                                }
                            }
                        }
                    }


                    for (int i = 0; i < subNodes.Count; i++)
                    {
                        // This overload takes a from/to pair, so it covers the same fourteen IDs
                        // as the sparren array.
                        longArrayW rafterNodes = tree.BOUGH_GetTreeIDArray(subNodes.ItemVal(i), 80299, 80313);
                        for (int j = 0; j < rafterNodes.Count; j++)
                        {
                            if (!incl.Contains(rafterNodes.ItemVal(j)))
                            {
                                incl.Add(rafterNodes.ItemVal(j));
                            }
                        }
                    }
                }


                longArrayW Edges = help.RoofEdgesFromRefLine(refLineID, incl, isDormer);

                int id;

                //Get ID of NumPlane
                id = tree.NODE_FindParent(refLineID, 80110, 80119);
                // NODE_GetName reads the current node, so the parent must be made current first.
                if (!tree.NODE_SetAsCurrent(id)) return false;
                string text = tree.NODE_GetName();
                string[] splitted = text.Split(new char[] { ' ' });
                // Keeps the first and last space-separated words: "A B C" becomes "A C", and a
                // single word "X" becomes "X X".
                text = splitted[0].Trim() + " " + splitted[splitted.Length - 1].Trim();

                // For dormers the label gets a prefix looked up by key from the string manager.
                if (isDormer) text = mStrMan.FindStringByKey("Dormer") + " " + text;


                //Row ausfüllen
                Timbers.RoofPartsRow row = tab.NewRoofPartsRow();

                //Flächen/Polygone
                FillRoofPartsRowAreas(ref row, lColl, userParam, text, num, help, roofPolys);

                //Dachkanten
                FillRoofPartsRowRoofEdges(ref row, ref edgeMemory, Edges, userParam, help);

                //Battens
                FillRoofPartsRowBattens(ref row, lColl, help);

                //Reste
                row.StryID = stryID;
                // These fields come straight from the arguments; the three fill helpers above have
                // already set the rest of the row.
                row.BSecID = buildSecID;
                row.Storey = storey;
                row.BuildSec = buildSection;
                row.TreeID = treeIDs;

                //Datensatz in Tabelle
                tab.Rows.Add(row);
                // The row only reaches the table if all fillers ran without throwing.
                return true;
            }
            catch (Exception er)
            {
                return ListError.AddErrorToList(er);
            }
        }

        #region RoofAreaPicture

        /// <summary>
        /// The bitmap is created outside the try, so a drawing error still returns it, possibly
        /// partly filled. Points are only scaled, not shifted, so they must already lie relative to
        /// the bitmap origin to show up.
        /// </summary>
        private Bitmap creatRoofAreaPicture(int width, int height, List<PolygonW> roofPoly,
                                            double scalFacX, double scalFacY, Brush aktBrush)
        {
            Bitmap faceBmp = new Bitmap(width, height);
            try
            {
                using (Graphics grfx = Graphics.FromImage(faceBmp))
                {
                    //Zeichne Innenflächen/Fensterrahmen
                    for (int i=0; i < roofPoly.Count; i++)
                    {
                        PointF[] tmpArr = new PointF[roofPoly[i].Count];
                        for (int j = 0; j < roofPoly[i].Count; j++)
                        {
                            PolyPointW tmp = roofPoly[i].Item(j);
                            // The smaller factor scales both axes: with scalFacX 0.5 and scalFacY
                            // 0.8, point (10, 4) is drawn at (5, 2).
                            if (scalFacX < scalFacY)
                            {
                                tmpArr[j] = new PointF((float)(tmp.X * scalFacX), (float)(tmp.Y * scalFacX));
                            }
                            else
                            {
                                tmpArr[j] = new PointF((float)(tmp.X * scalFacY), (float)(tmp.Y * scalFacY));
                            }
                        }
                        grfx.FillPolygon(aktBrush, tmpArr);
                    }
                }
            }
            catch (Exception erg)
            {
                Globals.AddError(erg);
            }
            return faceBmp;
        }
        #endregion


        #region Dachkanten

        /// <summary>
        /// Returns the mirrored and shifted copies before scaling, one per input polygon that was
        /// drawn. If an exception occurs, the list holds only the polygons finished before it.
        /// </summary>
        private List<PolygonW> drawFillPolygons(Bitmap bmp, List<PolygonW> listPoly,
                                                  double rotX, double rotY,
                                                  double scalFacX, double scalFacY, Brush aktBrush)
        {
            List<PolygonW> retVal = new List<PolygonW>();
            try
            {
                for (int j = 0; j < listPoly.Count; j++) //Alle UmringePolygone durchlaufen
                {
                    PolygonW poly = listPoly[j];
                    PolygonW tmpPoly = new PolygonW();

                    //Hilfspolygone mit modifizierten Punkten
                    for (int i = 0; i < poly.Count; i++) //Alle Punkte des Polygons durchlaufen
                    {
                        PolyPointW pkt = poly.Item(i);
                        // Y is negated so the shape is mirrored vertically; a point (3, 7) becomes
                        // (3, -7).
                        tmpPoly.Add(new PolyPointW(pkt.X, -pkt.Y, pkt.Z));
                    }

                    //Polygon zum Ursprung verschieben, Korrekturfaktor erhöht um 1
                    //passt Zeichnung in der richtigen Größe in die PictureBox
                    tmpPoly.Translate(-rotX, -rotY);
                    // This offset is applied before scaling, so the drawn margin is 4 times the
                    // chosen factor.
                    tmpPoly.Translate(4, 4);

                    // A new Graphics is created and disposed for each polygon, and all of them
                    // draw onto the same bitmap.
                    using (Graphics grfx = Graphics.FromImage(bmp))
                    {
                        //Polygon zeichnen
                        PointF[] drawPoly = new PointF[tmpPoly.Count];
                        for (int i = 0; i < tmpPoly.Count; i++)
                        {
                            PolyPointW pkt = tmpPoly.Item(i);
                            if (scalFacX < scalFacY)
                            {
                                drawPoly[i] = new PointF((float)(pkt.X * scalFacX), (float)(pkt.Y * scalFacX));
                            }
                            else
                            {
                                drawPoly[i] = new PointF((float)(pkt.X * scalFacY), (float)(pkt.Y * scalFacY));
                            }
                        }
                        grfx.FillPolygon(aktBrush, drawPoly);
                        // The copy is added only after its fill succeeded, so retVal matches what
                        // was drawn.
                        retVal.Add(tmpPoly);

                    }
                }
            }
            catch (Exception erg)
            {
                Globals.AddError(erg);
            }
            return retVal;
        }
        #endregion

        #endregion
    }
}
