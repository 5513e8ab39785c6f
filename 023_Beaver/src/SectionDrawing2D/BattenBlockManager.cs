/*
 * Builds a table of per-batten roof data for a 2D section drawing, anchored at the bottom-left
 * corner of the page's inner frame. A left caption column holds the localized row labels. Each
 * entry of battenInfo gets its own narrow column of values, formatted through ProjectData or with
 * a "cm" suffix. Row height follows the default caption font. Whether one or two rafter back cut
 * rows are stacked above the fixed rows is decided by the first entry alone. Every shape and text
 * is added to an Obj2DTitleBlock bound to the given partial graphics, which is returned for the
 * caller to draw.
 */
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverRes;


namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Holds no state; all work is done by the static builder, so no instance is needed to use it.
    /// </summary>
    public class BattenBlockManager
    {
        public BattenBlockManager()
        {

        }

        /// <summary>
        /// Draws the caption column first, then one value column per battenInfo entry. Entry i
        /// fills column i, and later columns extend further to the right.
        /// </summary>
        public static Obj2DTitleBlock GetStandardBattenBlock(ChildViewBase2D view, StringManager strMan, RoofBattenInfoCollection battenInfo, D2DPartialGraphics g)
        {
            // All lengths are in meters, the unit of the frame from GetInnerFrameInMeter. 0.035 is
            // the width of the caption column, 0.015 the width of each value column, and 0.001 the
            // thickness of the black base and edge lines.
            double drLattenbreite = 0.035;
            double drLattenAbstand = 0.015;
            double drBoden = 0.001;
            int battenInfoLen = battenInfo.Count;


            // Row height is 1.5 times the default caption font's height, so the whole grid scales
            // with that font. For example, a 0.004 m font gives 0.006 m rows.
            double drPlatzhalter = ((D2DGraphics)view.graphics2D).theDevice.normTableStyles.mFontList[view.CaptionSettings.Index_TXT_DEFAULT].mHeightM * 1.5;

            // basey leaves room for the base line plus six fixed rows. The profile row and the
            // back cut rows are stacked above basey, not within it.
            double basey = drBoden + drPlatzhalter * 6;
            double textAbstand = 0.001;

            // The same font index is used for every text in the block, captions and values alike.
            int t = view.CaptionSettings.Index_TXT_DEFAULT;

            Obj2DTitleBlock titleBlock = new Obj2DTitleBlock();
            // The block keeps the caller's partial graphics.
            titleBlock.partialGraphics = g;

            // Both frame corners are shifted by the device Offset so they match the space the
            // shapes are drawn in. Every later coordinate is relative to this rectangle's Left and
            // Bottom.
            RectangleXY theRectXY = ((D2DGraphics)view.graphics2D).pageDimension.GetInnerFrameInMeter();
            theRectXY.mPointMin -= ((D2DGraphics)(view.mGraphics)).theDevice.Offset;
            theRectXY.mPointMax -= ((D2DGraphics)(view.mGraphics)).theDevice.Offset;

            // Base line under the caption column, from drBoden to the column's right edge, one
            // drBoden thick.
            Rect2D theObj = new Rect2D(drBoden + theRectXY.Left, 0 + theRectXY.Bottom, drLattenbreite + theRectXY.Left, drBoden + theRectXY.Bottom);
            theObj.mFillColor = Color.Black;
            theObj.mPenIndex = 0;
            titleBlock.Add(theObj);

            // Left edge line covering the six fixed rows. The loop extends it upward over any back
            // cut rows.
            theObj = new Rect2D(0 + theRectXY.Left, 0 + theRectXY.Bottom, drBoden + theRectXY.Left, basey + theRectXY.Bottom);
            theObj.mFillColor = Color.Black;
            theObj.mPenIndex = 0;
            titleBlock.Add(theObj);

            // Row bands from top to bottom, with r = drPlatzhalter: build-up [start - r, start],
            // batten distance [start - 2r, start - r], then the first, last, ridge and tile rows,
            // each one r lower. Because basey = drBoden + 6r, the tile row ends at Bottom +
            // drBoden, right on top of the base line.
            double drAufbauYStart = basey + theRectXY.Bottom;
            double drAufbauY = drAufbauYStart - drPlatzhalter;
            double drAufbauYEnd = drAufbauY;
            double drFirstY = drAufbauY - drPlatzhalter;
            double drStartLinksX = drBoden + theRectXY.Left;
            double drStartX = drLattenbreite + theRectXY.Left;
            double drProfilY = drAufbauYStart;
            double drProfilYEnd = drAufbauYStart + drPlatzhalter;

            // The profile row sits directly above drAufbauYStart unless back cut rows take that
            // space. Each back cut value above zero in the first entry pushes it up one row, so
            // with both set it spans [start + 2r, start + 3r].
            if (battenInfo[0].mRafterBackCut > 0)
            {
                drProfilY = drAufbauYStart + drPlatzhalter;
                drProfilYEnd = drAufbauYStart + 2 * drPlatzhalter;
            }

            if (battenInfo[0].mSRafterBackCut > 0)
            {
                if (battenInfo[0].mRafterBackCut > 0)
                {
                    drProfilY = drAufbauYStart + drPlatzhalter * 2;
                    drProfilYEnd = drAufbauYStart + 3 * drPlatzhalter;
                }
                else
                {
                    drProfilY = drAufbauYStart + drPlatzhalter;
                    drProfilYEnd = drAufbauYStart + 2 * drPlatzhalter;
                }
            }

            // Gray caption cells of the left column, one per row, in the same vertical order the
            // value cells use inside the loop.
            theObj = new Rect2D(drStartLinksX, drProfilY, drLattenbreite + theRectXY.Left, drProfilYEnd);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            theObj = new Rect2D(drStartLinksX, drAufbauY, drLattenbreite + theRectXY.Left, drAufbauYStart);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            theObj = new Rect2D(drStartLinksX, drFirstY, drLattenbreite + theRectXY.Left, drAufbauYEnd);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            theObj = new Rect2D(drStartLinksX, drFirstY - drPlatzhalter, drLattenbreite + theRectXY.Left, drFirstY);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            theObj = new Rect2D(drStartLinksX, drFirstY - (2 * drPlatzhalter), drLattenbreite + theRectXY.Left, drFirstY - drPlatzhalter);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            theObj = new Rect2D(drStartLinksX, drFirstY - (3 * drPlatzhalter), drLattenbreite + theRectXY.Left, drFirstY - 2 * drPlatzhalter);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            theObj = new Rect2D(drStartLinksX, drFirstY - (4 * drPlatzhalter), drLattenbreite + theRectXY.Left, drFirstY - 3 * drPlatzhalter);
            theObj.mFillColor = Color.LightGray;
            theObj.mPenIndex = 1;
            titleBlock.Add(theObj);

            // The first back cut cell takes the row just above drAufbauYStart. The second back cut
            // cell goes one row higher when both are present, and otherwise into that same first
            // row.
            if (battenInfo[0].mRafterBackCut > 0)
            {
                theObj = new Rect2D(drStartLinksX, drAufbauYStart, drLattenbreite + theRectXY.Left, drAufbauYStart + drPlatzhalter);
                theObj.mFillColor = Color.LightYellow;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);
            }

            if (battenInfo[0].mSRafterBackCut > 0)
            {
                if (battenInfo[0].mRafterBackCut > 0)
                {
                    theObj = new Rect2D(drStartLinksX, drAufbauYStart + drPlatzhalter, drLattenbreite + theRectXY.Left, drAufbauYStart + 2 * drPlatzhalter);
                }
                else
                {
                    theObj = new Rect2D(drStartLinksX, drAufbauYStart, drLattenbreite + theRectXY.Left, drAufbauYStart + drPlatzhalter);
                }

                theObj.mFillColor = Color.LightYellow;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);
            }

            // Each caption is looked up by key in the string manager and gets ": " appended.
            string textAufbau = strMan.FindStringByKey("Dachaufbau") + ": ";
            string textLattenabstand = strMan.FindStringByKey("Lattenabstand") + ": ";
            string textFirstAbstand = strMan.FindStringByKey("1.Lattenabstand") + ": ";
            string textLastAbstand = strMan.FindStringByKey("Letzter Lattenabstand") + ": ";
            string textFirstLattenabstand = strMan.FindStringByKey("Firstlattenabstand") + ": ";
            string textUK = strMan.FindStringByKey("Dachziegelreihen") + ": ";
            string textRafterBackCut = strMan.FindStringByKey("rafterbackcut") + ": ";
            string textProfile = strMan.FindStringByKey("Profil") + ": ";
            string textSRafterBackCut = strMan.FindStringByKey("sRafterbackcut") + ": ";

            // Texts are anchored at their left bottom point, 0.001 right of the cell edge and half
            // a row above the cell's bottom, so each row's text sits at mid height.
            Obj2DTextMM textObj = new Obj2DTextMM(textProfile, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drPlatzhalter / 2 + drProfilY, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            textObj = new Obj2DTextMM(textAufbau, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drPlatzhalter / 2 + drAufbauY, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            textObj = new Obj2DTextMM(textLattenabstand, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drPlatzhalter / 2 + drFirstY, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            textObj = new Obj2DTextMM(textFirstAbstand, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drFirstY - drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            textObj = new Obj2DTextMM(textLastAbstand, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drFirstY - 2 * drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            textObj = new Obj2DTextMM(textFirstLattenabstand, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drFirstY - 3 * drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            textObj = new Obj2DTextMM(textUK, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drFirstY - 4 * drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
            titleBlock.Add(textObj);

            if (battenInfo[0].mRafterBackCut > 0)
            {
                textObj = new Obj2DTextMM(textRafterBackCut, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drPlatzhalter / 2 + drAufbauYStart, 0), 0, Brushes.Black);
                titleBlock.Add(textObj);
            }

            // tmpy repeats the placement chosen above for the second back cut cell, so its caption
            // lands in the same row.
            if (battenInfo[0].mSRafterBackCut > 0)
            {
                double tmpy = drAufbauYStart;
                if (battenInfo[0].mRafterBackCut > 0)
                {
                    tmpy += drPlatzhalter;
                }

                textObj = new Obj2DTextMM(textSRafterBackCut, t, eTextPlacePoint.eLeftBottom, new VecXYZ(drStartLinksX + textAbstand, drPlatzhalter / 2 + tmpy, 0), 0, Brushes.Black);
                titleBlock.Add(textObj);
            }

            // Column i spans drStartX + i*0.015 to drStartX + (i+1)*0.015. For example, i = 2
            // spans 0.065 to 0.080 right of the frame's left edge.
            for (int i = 0; i < battenInfoLen; i++)
            {
                double TextSx = drStartX + (i * drLattenAbstand);
                double TextEx = TextSx + drLattenAbstand;

                // Extends the base line under this column so it runs continuously across the
                // table.
                theObj = new Rect2D(TextSx, 0 + theRectXY.Bottom, TextEx, drBoden + theRectXY.Bottom);
                theObj.mFillColor = Color.Black;
                theObj.mPenIndex = 0;
                titleBlock.Add(theObj);

                // The profile cell uses the same band chosen before the loop, so it stays level
                // with its caption.
                theObj = new Rect2D(TextSx, drProfilY, TextEx, drProfilYEnd);
                theObj.mFillColor = Color.LightGray;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                theObj = new Rect2D(TextSx, drAufbauY, TextEx, drAufbauYStart);
                // Value cells are light blue, while caption and profile cells are light gray and
                // back cut cells light yellow.
                theObj.mFillColor = Color.LightBlue;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                theObj = new Rect2D(TextSx, drFirstY, TextEx, drAufbauYEnd);
                theObj.mFillColor = Color.LightBlue;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                theObj = new Rect2D(TextSx, drFirstY - drPlatzhalter, TextEx, drFirstY);
                theObj.mFillColor = Color.LightBlue;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                theObj = new Rect2D(TextSx, drFirstY - 2*drPlatzhalter, TextEx, drFirstY - drPlatzhalter);
                theObj.mFillColor = Color.LightBlue;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                theObj = new Rect2D(TextSx, drFirstY - 3*drPlatzhalter, TextEx, drFirstY - 2*drPlatzhalter);
                theObj.mFillColor = Color.LightBlue;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                theObj = new Rect2D(TextSx, drFirstY - 4 *drPlatzhalter, TextEx, drFirstY - 3*drPlatzhalter);
                theObj.mFillColor = Color.LightBlue;
                theObj.mPenIndex = 1;
                titleBlock.Add(theObj);

                // Lengthens the left edge line over the first back cut row and adds this column's
                // yellow cell. Both this branch and the next test the first entry only, so every
                // column gets the same rows whatever its own values are.
                if(battenInfo[0].mRafterBackCut > 0)
                {
                    theObj = new Rect2D(0 + theRectXY.Left, drAufbauYStart, drBoden + theRectXY.Left, drAufbauYStart + drPlatzhalter);
                    theObj.mFillColor = Color.Black;
                    theObj.mPenIndex = 0;
                    titleBlock.Add(theObj);

                    theObj = new Rect2D(TextSx, drAufbauYStart, TextEx, drAufbauYStart + drPlatzhalter);
                    theObj.mFillColor = Color.LightYellow;
                    theObj.mPenIndex = 1;
                    titleBlock.Add(theObj);
                }

                if (battenInfo[0].mSRafterBackCut > 0)
                {
                    // tmp2 and tmp1 are the bottom and top of the second back cut row: [start,
                    // start + r] when it stands alone, or [start + r, start + 2r] when the first
                    // back cut row is below it.
                    double tmp1 = drAufbauYStart + drPlatzhalter;
                    double? tmp2 = drAufbauYStart;

                    if (battenInfo[0].mRafterBackCut > 0)
                    {
                        tmp2 = tmp1;
                        tmp1 = tmp1 + drPlatzhalter;
                    }
                    

                    theObj = new Rect2D(0 + theRectXY.Left, (double)tmp2, drBoden + theRectXY.Left, tmp1);
                    theObj.mFillColor = Color.Black;
                    theObj.mPenIndex = 0;
                    titleBlock.Add(theObj);

                    theObj = new Rect2D(TextSx, (double)tmp2, TextEx, tmp1);
                    theObj.mFillColor = Color.LightYellow;
                    theObj.mPenIndex = 1;
                    titleBlock.Add(theObj);
                }

                //Beschriftung der einzelnen Grundlatten
                if (battenInfo[i] != null)
                {
                    // Distances are formatted by ProjectData.ConvertToText. The back cut values
                    // use plain ToString with a fixed " cm" suffix instead.
                    string textAufbauGL = ProjectData.ConvertToText(battenInfo[i].mdRoofDistance, false);
                    string textAbstandGL = ProjectData.ConvertToText(battenInfo[i].mdBattenDistance, false);
                    string textFirstAbstandGL = ProjectData.ConvertToText(battenInfo[i].mdFirstDistance, false);
                    string textLastAbstandGL = ProjectData.ConvertToText(battenInfo[i].mdLastDistance, false);
                    string textFirstLattenabstandGL = ProjectData.ConvertToText(battenInfo[i].mdRidgeDistance, false);
                    string textUKGL = "";
                    // Both side labels are looked up here, and only the one matching mCreaseSide
                    // is drawn into the profile row.
                    string textCreaseSideRight = strMan.FindStringByKey("rechts");
                    string textCreaseSideLeft = strMan.FindStringByKey("links");
                    string textRafterBackCutGL = battenInfo[i].mRafterBackCut.ToString() + " cm";
                    string textSRafterbackCutGL = battenInfo[i].mSRafterBackCut.ToString() + " cm";

                    // A tile row list is joined with "; " and the trailing separator removed: {12,
                    // 14} gives "12; 14; " and then "12; 14". An empty list leaves "" and skips
                    // Remove. Without a list, the single mdRoofingTile value is shown.
                    if (battenInfo[i].miRoofingTiles != null)
                    {
                        foreach (int Reihe in battenInfo[i].miRoofingTiles)
                        {
                            textUKGL = textUKGL + Reihe.ToString() + "; ";
                        }
                        if (textUKGL.Length >= 2)
                        {
                            textUKGL = textUKGL.Remove(textUKGL.Length - 2);
                        }
                    }
                    else
                    {
                        textUKGL = battenInfo[i].mdRoofingTile.ToString();
                    }

                    // Every side value other than eSide.right is labeled with the "links" string.
                    if (battenInfo[i].mCreaseSide == eSide.right)
                    {
                        textObj = new Obj2DTextMM(textCreaseSideRight, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drPlatzhalter / 2 + drProfilY, 0), 0, Brushes.Black);
                        titleBlock.Add(textObj);
                    }
                    else
                    {
                        textObj = new Obj2DTextMM(textCreaseSideLeft, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drPlatzhalter / 2 + drProfilY, 0), 0, Brushes.Black);
                        titleBlock.Add(textObj);
                    }

                    textObj = new Obj2DTextMM(textAufbauGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drPlatzhalter / 2 + drAufbauY, 0), 0, Brushes.Black);
                    titleBlock.Add(textObj);

                    textObj = new Obj2DTextMM(textAbstandGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drPlatzhalter / 2 + drFirstY, 0), 0, Brushes.Black);
                    titleBlock.Add(textObj);

                    textObj = new Obj2DTextMM(textFirstAbstandGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drFirstY - drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
                    titleBlock.Add(textObj);

                    textObj = new Obj2DTextMM(textLastAbstandGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drFirstY - 2 * drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
                    titleBlock.Add(textObj);

                    textObj = new Obj2DTextMM(textFirstLattenabstandGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drFirstY - 3 * drPlatzhalter + drPlatzhalter / 2, 0), 0, Brushes.Black);
                    titleBlock.Add(textObj);

                    if (battenInfo[i].miRoofingTiles != null)
                    {
                        titleBlock.Add(new Obj2DTextMM(textUKGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drFirstY - 4 * drPlatzhalter + drPlatzhalter /2, 0), 0, Brushes.Black));
                    }
                    else
                    {
                        titleBlock.Add(new Obj2DTextMM(textUKGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drFirstY - 4 * drPlatzhalter + drPlatzhalter /2 , 0), 0, Brushes.Black));
                    }

                    // A column shows its back cut values whenever the first entry opened the row,
                    // even when this column's own value is zero.
                    if (battenInfo[0].mRafterBackCut > 0)
                    {
                        textObj = new Obj2DTextMM(textRafterBackCutGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drPlatzhalter / 2 + drAufbauYStart, 0), 0, Brushes.Black);
                        titleBlock.Add(textObj);
                    }

                    if (battenInfo[0].mSRafterBackCut > 0)
                    {
                        // The same row offset as the second back cut cell, so the value lines up
                        // with its caption and cell.
                        double tmpy = drAufbauYStart;
                        if (battenInfo[0].mRafterBackCut > 0)
                        {
                            tmpy+= drPlatzhalter;
                        }

                        textObj = new Obj2DTextMM(textSRafterbackCutGL, t, eTextPlacePoint.eLeftBottom, new VecXYZ(TextSx + textAbstand, drPlatzhalter / 2 + tmpy, 0), 0, Brushes.Black);
                        titleBlock.Add(textObj);
                    }
                }
            }
            // The caller receives the filled block and decides where and when it is drawn.
            return titleBlock;
        }
    }
}
