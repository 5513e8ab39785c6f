/*
 * Builds automatic CNC measurement chains and angle marks for the part drawing, across two partial
 * views (mGraphics.mPartials[0] and [1]). GenerateCncMeasureLines asks mPartTree for the node IDs
 * that match a fixed list of numbers, makes each node current and calls GetCncMeasurePoints. That
 * method reads the current node's parameters and, by machine number, appends X stations to one of
 * four edge lists and Y records (built by AddValsY) to one of two view lists.
 * GenerateCncMeasureLinesY turns each view list into vertical chains or angle marks, after
 * GetSeparatedMeasureLinesY drops repeated records. Horizontal chains are then drawn along four
 * box edges, and every object goes into mGraphics.theAutoMeasureObjs.
 */
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;

using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.MeasureUtils;
using System.Linq;

namespace Beaver
{
    public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        /// <summary>
        /// Whole pipeline for one AutoMeasure: collect the nodes, gather their stations, draw the
        /// vertical chains per view, then draw up to four horizontal chains along the model box
        /// edges. It also adds vertical points to the existing am side/top chains at the same
        /// stations. The model box (mBoxModelMin/Max), mPartTree, mTreeID and mGraphics must
        /// already be set up before the call.
        /// </summary>
        private void GenerateCncMeasureLines(AutoMeasure am)
        {
            try
            {
                // valsZ1..valsZ4 each hold the X stations of one box edge: Z1 is min Z and Z3 is
                // max Z in partial 0, Z2 is min Y and Z4 is max Y in partial 1. valsXY1 and
                // valsXY2 hold the six-value Y records for partial 0 and partial 1.
                var valsZ1 = new List<double>();
                var valsZ2 = new List<double>();
                var valsZ3 = new List<double>();
                var valsZ4 = new List<double>();
                var valsXY1 = new List<double[]>();
                var valsXY2 = new List<double[]>();

                var partIDs = new longArrayW();
                // One format, built from the view's unit and decimals, is shared by every chain
                // made in this method.
                var paraFormat = new MeasureFormatPara(false);
                paraFormat.mMeasureUnit = mLengthUnit;
                paraFormat.mDecimalPlaces = mDecimals;

                partIDs.Add(302);
                partIDs.Add(301);
                partIDs.Add(502);
                partIDs.Add(504);
                partIDs.Add(1702);
                partIDs.Add(1705);
                partIDs.Add(500);
                partIDs.Add(1700);
                partIDs.Add(501);
                partIDs.Add(1200);
                partIDs.Add(1300);
                partIDs.Add(1000);
                partIDs.Add(1001);
                partIDs.Add(800);
                // The number list is replaced by the array that BOUGH_GetTreeIDArray returns for
                // mTreeID; the loop below walks that returned array.
                partIDs = mPartTree.BOUGH_GetTreeIDArray(mTreeID, partIDs);

                // Box heights and centres in Y and Z. Each call below receives them as the widths
                // and centre offsets of its two views, paired by reference page.
                var hy = mBoxModelMax.Y - mBoxModelMin.Y;
                var hz = mBoxModelMax.Z - mBoxModelMin.Z;
                var yC = (mBoxModelMax.Y + mBoxModelMin.Y) / 2;
                var zC = (mBoxModelMax.Z + mBoxModelMin.Z) / 2;

                //ermittle die Parameter des Elementes ohne Register
                for (int i = 0; i != partIDs.Count; i++)
                {
                    // Must come before GetCncMeasurePoints, which reads everything (position,
                    // parameters) from the current node.
                    mPartTree.NODE_SetAsCurrent(partIDs.ItemVal(i));
                    // Pages 1 and 3 use the front-view lists (valsXY1 first, width hz) and swap
                    // valsZ1/valsZ3. Pages 2 and 4 do the same for the top view (valsXY2, width
                    // hy) with valsZ2/valsZ4. The two bools choose which of the two Y records is
                    // mirrored. The node's machine number is passed as filterNumber.
                    switch (mPartTree.NODE_CNC_GetReferencePage())
                    {
                        case 1:
                            GetCncMeasurePoints(valsZ1, valsZ3, valsXY1, valsXY2, hz, hy, zC, yC, mPartTree.NODE_GetMachineNumber(), true, false);
                            break;
                        case 2:
                            GetCncMeasurePoints(valsZ2, valsZ4, valsXY2, valsXY1, hy, hz, yC, zC, mPartTree.NODE_GetMachineNumber(), true, true);
                            break;
                        case 3:
                            GetCncMeasurePoints(valsZ3, valsZ1, valsXY1, valsXY2, hz, hy, zC, yC, mPartTree.NODE_GetMachineNumber(), false, true);
                            break;
                        case 4:
                            GetCncMeasurePoints(valsZ4, valsZ2, valsXY2, valsXY1, hy, hz, yC, zC, mPartTree.NODE_GetMachineNumber(), false, false);
                            break;
                        // Nodes with any other reference page add no stations.
                        default:
                            break;
                    }
                }//for partIDs

                // Y records are turned into drawing objects before the horizontal chains below. A
                // record for partial 0 always comes from valsXY1 and one for partial 1 from
                // valsXY2.
                GenerateCncMeasureLinesY(mGraphics.mPartials[0], valsXY1);
                GenerateCncMeasureLinesY(mGraphics.mPartials[1], valsXY2);


                // Four passes, as partial × direction. Partial 0, dir 0 gives max Z, SideTop,
                // valsZ3; dir 1 gives min Z, SideBottom, valsZ1. Partial 1, dir 0 gives max Y,
                // TopLeft, valsZ4; dir 1 gives min Y, TopRight, valsZ2. The dz sign puts the chain
                // outside the box edge it runs along.
                for (int iPartialTOP = 0; iPartialTOP != 2; iPartialTOP++)
                {
                    am.mPartSide = mGraphics.mPartials[iPartialTOP];
                    for (int iDir = 0; iDir != 2; iDir++)
                    {
                        Color lineColor;
                        double val_z;
                        double dz;
                        Obj2DMeasurementChain measureObjBH;
                        List<double> valsX;
                        VecXY p1, p2;

                        if (iPartialTOP != 0)//BH von Top
                        {
                            lineColor = Color.Brown;
                            if (iDir != 0)
                            {
                                val_z = mBoxModelMin.Y;
                                dz = -0.012;
                                measureObjBH = am.mMeasureTopRight;
                                valsX = valsZ2;
                            }
                            else
                            {
                                val_z = mBoxModelMax.Y;
                                dz = 0.012;
                                measureObjBH = am.mMeasureTopLeft;
                                valsX = valsZ4;
                            }
                        }
                        else// BH von Vorderseite
                        {
                            lineColor = Color.Blue;
                            if (iDir != 0)
                            {
                                val_z = mBoxModelMin.Z;
                                dz = -0.012;
                                measureObjBH = am.mMeasureSideBottom;
                                valsX = valsZ1;
                            }
                            else
                            {
                                val_z = mBoxModelMax.Z;
                                dz = 0.012;
                                measureObjBH = am.mMeasureSideTop;
                                valsX = valsZ3;
                            }
                        }

                        // Start- und Endkoordinate der BH
                        p1 = am.mPartSide.GetViewPoint(new VecXY(mBoxModelMin.X, val_z));
                        // p1 and p2 span the full box length in X at the chosen edge; only the
                        // chain constructor uses them before they are reused for segments.
                        p2 = am.mPartSide.GetViewPoint(new VecXY(mBoxModelMax.X, val_z));

                        // An edge with no stations draws no chain, and its am chain gets no points
                        // from here.
                        if (valsX.Count != 0)
                        {
                            //CNC-MessLinie
                            var measureObj = new Obj2DMeasurementChain(am.mPartSide, p1, p2, dz, paraFormat, 81003, true);
                            measureObj.mEdgeColor = measureObj.mFillColor = lineColor;
                            // The existing am chain's fill is set to its own edge colour; its
                            // colour is not changed to lineColor.
                            measureObjBH.mFillColor = measureObjBH.mEdgeColor;

                            // With no beaverMDI the text index falls back to 1 instead of the
                            // caption setting.
                            if (beaverMDI != null)
                                measureObj.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                            else
                                measureObj.mTextIndex = 1;

                            // The box ends are appended before sorting so the chain runs edge to
                            // edge. Example: stations {3.0, 1.5} with X from 0 to 5 sort to {0,
                            // 1.5, 3, 5}, giving three segments. Equal stations are not merged and
                            // give a zero-length segment. The edge list itself keeps the added
                            // values.
                            valsX.Add(mBoxModelMin.X);//Start
                            valsX.Add(mBoxModelMax.X);//Ende
                                                      //sortiere Messpunkte nach Koordinate
                            valsX.Sort();

                            // Each pair of neighbouring sorted stations becomes one chaining
                            // point, measured as the view-space distance between them.
                            for (int j = 1; j != valsX.Count; j++)
                            {
                                p1 = am.mPartSide.GetViewPoint(new VecXY(valsX[j - 1], val_z));
                                p2 = am.mPartSide.GetViewPoint(new VecXY(valsX[j], val_z));
                                var mp = new MeasurePointChaining(measureObj, p1, p1.GetDistanceTo(p2));
                                measureObj.AddMeasurePoint(mp);
                                //hinzufügen der dazugehörigen Messpunkte auf dem Text
                                if (measureObjBH != null)
                                {
                                    // A vertical point at the segment's end is added to the am
                                    // side/top chain, so it gets one mark per station after the
                                    // first. Max X is included.
                                    var mpBH = new MeasurePointVertical(measureObjBH, p2);
                                    mpBH.mShowDottedLineIfOuterPoint = false;
                                    measureObjBH.AddMeasurePoint(mpBH);
                                }
                            }
                            // Text is built only once all points of the chain have been added.
                            measureObj.CreateMeasureText();
                            mGraphics.theAutoMeasureObjs.Add(measureObj);
                        } //erzeuge BH-Messungen

                    }//for iDir
                }//for iPartialTop
            }
            catch (Exception ex)
            {
                // Any exception is logged and ends the method; objects already added to
                // theAutoMeasureObjs stay there.
                Globals.AddError(ex);
            }
        }//GenerateCncMeasureLines

        /// <summary>
        /// Draws one view's Y records. A record with a non-zero vals[0] becomes a vertical chain at
        /// X = vals[1]. A record with vals[0] == 0 becomes a short green line with an angle label.
        /// </summary>
        private void GenerateCncMeasureLinesY(D2DPartialGraphics view, List<double[]> valsY)
        {
            try
            {
                Obj2DMeasurementChain measureObjAH;
                MeasurePointChaining mp;
                VecXY p1, p2;

                var paraFormat = new MeasureFormatPara(false);
                paraFormat.mMeasureUnit = mLengthUnit;
                paraFormat.mDecimalPlaces = mDecimals;

                // The list copy shares the arrays, so writing vals[1] or vals[2] below also
                // changes the records held by the caller's list. A null result makes the foreach
                // throw, and the catch then logs it.
                List<double[]> measureLinesY = GetSeparatedMeasureLinesY(valsY);
                List<double> zValues = new List<double>();

                foreach (var vals in measureLinesY)
                {
                    // vals[0] is the sign from AddValsY. It picks the side the chain is offset to
                    // (0.007 * sign) and marks the record as a chain, not an angle mark.
                    if (vals[0] != 0)
                    {
                        // A chain whose X lies within 0.0001 of one already drawn is moved by 1%
                        // of partial 0's mMasure so the two do not overlap. The moved X is what
                        // gets recorded.
                        if (zValues.Any(x => Math.Abs(vals[1] - x) < 0.0001))
                        {
                            vals[1] = vals[1] + 0.01 * mGraphics.mPartials[0].mMasure;
                        }
                        zValues.Add(vals[1]);

                        // Achsen
                        p1 = view.GetViewPoint(new VecXY(vals[1], vals[2]));
                        p2 = view.GetViewPoint(new VecXY(vals[1], vals[5]));
                        // The chain runs from vals[2] (top edge) to vals[5] (bottom edge) of the
                        // record, at fixed X vals[1].
                        measureObjAH = new Obj2DMeasurementChain(view, p1, p2, 0.007 * vals[0], paraFormat, 81003, false);
                        measureObjAH.mEdgeColor = measureObjAH.mFillColor = Color.Blue;

                        if (beaverMDI != null)
                            measureObjAH.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                        else
                            measureObjAH.mTextIndex = 1;

                        // Uses indices 3..5 of the six-value record, giving three segments: top
                        // edge to y1, y1 to y2, and y2 to bottom edge. Example: record {1, x, 2,
                        // 0.5, -0.5, -2} gives lengths 1.5, 1 and 1.5 before view scaling.
                        for (int i = 3; i != vals.Length; i++)
                        {
                            p1 = view.GetViewPoint(new VecXY(vals[1], vals[i - 1]));
                            p2 = view.GetViewPoint(new VecXY(vals[1], vals[i]));
                            mp = new MeasurePointChaining(measureObjAH, p1, p1.GetDistanceTo(p2));
                            measureObjAH.AddMeasurePoint(mp);
                        }
                        measureObjAH.CreateMeasureText();
                        mGraphics.theAutoMeasureObjs.Add(measureObjAH);
                    }
                    else
                    {
                        //Winkelmesslinie
                        double dy, dz;
                        double aVal;
                        eTextPlacePoint place;

                        // vals[4] - vals[3] equals ±|tan(angle)| as stored by the callers, so it
                        // is the slope. dy and dz then form a vector of length 0.004 * mMeasure
                        // along it. Example: 45° gives slope 1, so dy = dz = 0.004 * mMeasure /
                        // √2.
                        dz = vals[4] - vals[3];
                        dy = 0.004 * mMeasure / Math.Sqrt(1 + dz * dz);
                        dz = dy * dz;

                        // Angles above 90° point the line the other way, label the supplementary
                        // angle and turn the text by 180°. Example: 120 becomes label 60, rotation
                        // 300, with text placed bottom left.
                        aVal = Math.Round(vals[2], 1);
                        if (vals[2] > 90)
                        {
                            dy = -dy;
                            aVal = 180 - aVal;
                            vals[2] = vals[2] + 180;
                            place = eTextPlacePoint.ID_TXT_PLACE_BOT_LEFT;
                        }
                        else place = eTextPlacePoint.ID_TXT_PLACE_BOT_RIGHT;

                        // A negative dz comes from a mirrored record (its y values were negated),
                        // so the text rotation is negated too.
                        if (dz < 0) vals[2] = -vals[2];
                        p1 = view.GetViewPoint(new VecXY(vals[1], vals[3]));
                        p2 = view.GetViewPoint(new VecXY(vals[1] + dy, vals[3] + dz));

                        // The line starts at vals[3], the edge the record refers to (negated when
                        // mirrored), and gets its own filter number and colour.
                        var o1 = new Line2D(p1, p2);
                        o1.mFilterNumber = 81030;
                        o1.mEdgeColor = Color.Green;
                        o1.partialGraphics = view;

                        var o2 = new Obj2DTextMM(aVal.ToString() + "°", (int)mCaptionSettings.Index_TXT_DEFAULT, place, new VecXYZ(p2), vals[2], new SolidBrush(Color.Green));
                        // In PC mode the label is rebuilt with the project's angle string instead
                        // of a plain degree value.
                        if (mDrawPC)
                            o2 = new Obj2DTextMM(ProjectData.ConvertAngelToPCString(aVal, true), (int)mCaptionSettings.Index_TXT_DEFAULT, place, new VecXYZ(p2), vals[2], new SolidBrush(Color.Green));
                        o2.partialGraphics = view;

                        mGraphics.theAutoMeasureObjs.Add(o1);
                        mGraphics.theAutoMeasureObjs.Add(o2);

                    }//measure line
                }
            }
            catch (Exception ex)
            {
                // A failure here stops the remaining records of this view only; the caller goes on
                // to the next view.
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Erzeugt sortierte Liste aller Messlinien, zusammenfasst gleiche Messpunkte, Entfernt Linien die auf einander verwiesen (per Spiegelung)
        /// </summary>
        /// <param name="valsY">Liste mit zu verarbeitenden Messlinien</param>
        /// <returns></returns>
        private List<double[]> GetSeparatedMeasureLinesY(List<double[]> valsY)
        {
            // Drops a record whenever a later record has the same vals[3] and vals[4] (within
            // 1e-6). X and sign are not compared. The last record of each matching group survives
            // and the input order is kept. Example: A, B, C where A matches C gives B, C.
            try
            {
                var measureLinesY = new List<double[]>(valsY);

                for (int i = 0; i < measureLinesY.Count; i++)
                {
                    for (int j = i + 1; j < measureLinesY.Count; j++)
                    {
                        if (Math.Abs(measureLinesY[i][3] - measureLinesY[j][3]) < 0.000001 && Math.Abs(measureLinesY[i][4] - measureLinesY[j][4]) < 0.000001)
                        {
                            // Removing i and stepping back re-checks the record that moved into
                            // slot i. The break stops comparing the removed one.
                            measureLinesY.RemoveAt(i); i--; break;
                        }
                    }
                }

                return measureLinesY;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // Returns null on failure.
                return null;
            }
        }

        /// <summary>
        /// Computes stations for the current node, with filterNumber choosing the case.
        /// valsX1/valsX2 receive X stations for two box edges. valsY1/valsY2 receive Y records for
        /// the node's two views, whose widths are Wy1/Wy2 and centre offsets dy1/dy2.
        /// doMirror1/doMirror2 tell AddValsY to negate that view's y values. Lengths read here are
        /// divided by 100; "Wi" and "Nei" angles stay in degrees. Numbers with no case add nothing.
        /// </summary>
        private void GetCncMeasurePoints(List<double> valsX1, List<double> valsX2, List<double[]> valsY1, List<double[]> valsY2,
                                         double Wy1, double Wy2, double dy1, double dy2, int filterNumber, bool doMirror1, bool doMirror2)
        {
            try
            {
                double xE, x1, x2, y1, y2;
                int sign = 1;

                // Every case starts from the node position relative to its parent. xE is the X
                // where the case's chain is placed unless it sets its own, and y1 (the Y position)
                // is the offset most cases subtract from half the width.
                xE = x1 = x2 = (mPartTree.NODE_CNC_GetPosToParent().GetX() / 100);
                y1 = y2 = (mPartTree.NODE_CNC_GetPosToParent().GetY() / 100);

                //bestimme Endpunkte der Bearbeitung
                switch (filterNumber)
                {
                    // RL picks the direction, away from or back from the position, by L. The BH
                    // band is B wide, centred on the position: Wy1 = 2, B = 0.4, Y = 0.5 gives y1
                    // = 0.7 and y2 = 0.3. The second view gets one point at depth T from its top.
                    case 502:
                        var schrL1 = mPartTree.NODE_ParameterGet("L").dVal / 100;
                        var schrb1 = mPartTree.NODE_ParameterGet("B").dVal / 100;

                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                            x2 = x1 + schrL1;
                        else x1 = x2 - schrL1;

                        valsX1.Add(x1);
                        valsX1.Add(x2);
                        //Höhe auf BH-Seite
                        y1 = ((Wy1 + schrb1) / 2) - y1;
                        y2 = y1 - schrb1;
                        AddValsY(valsY1, xE, Wy1 / 2, y1, y2, dy1, sign, doMirror1);

                        y1 = y2 = (Wy2 / 2 - mPartTree.NODE_ParameterGet("T").dVal / 100);
                        AddValsY(valsY2, xE, Wy2 / 2, y1, y2, dy2, sign, doMirror2);
                        break;
                    // Only the far end (position ± T) becomes a station, and sign follows RL. In
                    // the second view the band from Abs to Abs + L below the top is drawn only
                    // when Abs > 0.
                    case 504:
                        var reitL1 = mPartTree.NODE_ParameterGet("L").dVal / 100;
                        var reitb1 = mPartTree.NODE_ParameterGet("B").dVal / 100;
                        var reitT1 = mPartTree.NODE_ParameterGet("T").dVal / 100;

                        var abstand = mPartTree.NODE_ParameterGet("Abs").dVal / 100;
                        var wi1 = mPartTree.NODE_ParameterGet("Wi").dVal;

                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                        {
                            x2 = x1 + reitT1;
                        }
                        else
                        {
                            x2 = x1 - reitT1;
                            sign = -1;
                        }
                        valsX1.Add(x2);
                        //Höhe auf BH-Seite
                        y1 = Wy1 / 2 - y1 + reitb1 / 2;
                        y2 = y1 - reitb1;

                        AddValsY(valsY1, x2, Wy1 / 2, y1, y2, dy1, sign, doMirror1);
                        if (abstand > 0)
                        {
                            y1 = y2 = Wy2 / 2 - abstand;
                            y2 = Wy2 / 2 - abstand - reitL1;
                            AddValsY(valsY2, x2, Wy2 / 2, y1, y2, dy2, sign, doMirror2);
                        }
                        break;

                    // Both marks sit at x1 + B/2. The BH mark is QM above the lower edge and is
                    // mirrored only when doMirror1 is set and Lage is 1. The second-view mark is
                    // Tie above its lower edge with the opposite mirror flag. Last, an angle mark
                    // of 90 − Wi is added.
                    case 1702://Nagel-Verbindung
                        var schrW = mPartTree.NODE_ParameterGet("B").dVal / 100;
                        var tiefe = mPartTree.NODE_ParameterGet("Tie").dVal / 100;
                        var Qm = mPartTree.NODE_ParameterGet("QM").dVal / 100;
                        var wi = mPartTree.NODE_ParameterGet("Wi").dVal;
                        var loc = mPartTree.NODE_ParameterGet("Lage").dVal;

                        valsX1.Add(x1);
                        //Höhe auf BH-Seite  (Qm muss hier Vorzeichenrichtig sein (von BH-Seite gesehen))
                        y1 = y2 = -Wy1 / 2 + Qm;
                        AddValsY(valsY1, x1 + schrW / 2, Wy1 / 2, y1, y2, dy1, sign, doMirror1 && loc == 1);
                        //nun zeichne Nagelkopf auf FH:
                        y1 = y2 = -Wy2 / 2 + tiefe;
                        AddValsY(valsY2, x1 + schrW / 2, Wy2 / 2, y1, y2, dy2, sign, !doMirror2);

                        wi = 90 - wi;
                        AddValsY(valsY1, x1, wi, Wy1 / 2, (Wy1 / 2 + Math.Abs(Math.Tan((wi) * Math.PI / 180))), dy1, 0, doMirror1); //Winkelmesslinie

                        break;

                    // Same pattern as 504, with the shift from "Tie" and the band width from "B".
                    // The second-view point at depth Abs is added only when Abs > 0.
                    case 1705://Zinken
                              //zeichne Zinken
                        var zLYZ = mPartTree.NODE_ParameterGet("B").dVal / 100;
                        var zQM = mPartTree.NODE_ParameterGet("Tie").dVal / 100;
                        var zYrot = mPartTree.NODE_ParameterGet("Ver").dVal / 100;
                        var zabst = mPartTree.NODE_ParameterGet("Abs").dVal / 100;
                        var wiZ = mPartTree.NODE_ParameterGet("Wi").dVal;

                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                            x2 = x1 + zQM;
                        else
                        {
                            x2 = x1 - zQM;
                            sign = -1;
                        }
                        valsX1.Add(x2);
                        //Höhe auf BH-Seite
                        y1 = Wy1 / 2 - y1 + zLYZ / 2;
                        y2 = y1 - zLYZ;

                        AddValsY(valsY1, x2, Wy1 / 2, y1, y2, dy1, sign, doMirror1);
                        if (zabst > 0)//wenn der Abstand sehr klein ist, kann man nicht den Messer sehen
                        {
                            y1 = y2 = Wy2 / 2 - zabst;
                            AddValsY(valsY2, x2, Wy2 / 2, y1, y2, dy2, sign, doMirror2);
                        }

                        break;

                    // sign is −1 when RL is set, and xE stays at the start position. A Y position
                    // below half the width goes to valsX1, otherwise to valsX2. Each half is
                    // mapped to y = Wy1/2 − 2·Y or 1.5·Wy1 − 2·Y. Example: with Wy1 = 2, both Y =
                    // 0.25 and Y = 1.25 give y = 0.5.
                    case 302://gerade Querschnittsschrägung
                             //bestimme wichtige Messpunkte

                        var bohkun2L = mPartTree.NODE_ParameterGet("L").dVal * 0.01;
                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                        {
                            x2 = x1 + bohkun2L;
                            sign = -1;
                        }
                        else
                            x2 = x1 - bohkun2L;


                        xE = x1;
                        if (y1 < (Wy1 / 2))//Schrägung auf BH-Seite
                        {
                            valsX1.Add(x1);
                            valsX1.Add(x2);
                            y1 = y2 = (Wy1 / 2) - y1 * 2;
                        }
                        else
                        {
                            valsX2.Add(x1);
                            valsX2.Add(x2);
                            y1 = y2 = (Wy1 / 2 * 3) - y1 * 2;
                        }

                        AddValsY(valsY1, xE, Wy1 / 2, y1, y2, dy1, sign, doMirror1);

                        y1 = y2 = (Wy2 / 2 - mPartTree.NODE_ParameterGet("T").dVal * 0.01);
                        AddValsY(valsY2, xE, Wy2 / 2, y1, y2, dy2, sign, doMirror2);

                        break;

                    // The start is shifted along X by the Y offset divided by tan(Wi): the lower
                    // half uses Y, the upper half uses Wy1 − Y. The station length becomes L /
                    // sin(Wi). Example: Wi = 45°, Y = 0.5, L = 1 gives a shift of 0.5 and a length
                    // of about 1.414. xE takes the shift with its absolute value.
                    case 301://schräge Querschnittsschrägung
                        double alpha;
                        var bohkun1L = mPartTree.NODE_ParameterGet("L").dVal / 100;
                        //Umrechnung Grad -> Radian
                        alpha = mPartTree.NODE_ParameterGet("Wi").dVal * Math.PI / 180;

                        if (y1 < (Wy1 / 2))//Schrägung auf BH-Seite
                        {
                            if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                            {
                                xE = x1 - Math.Abs(y1 / Math.Tan(alpha));
                                x1 = x1 + (y1 / Math.Tan(alpha));
                                x2 = x1 + Math.Abs(bohkun1L / Math.Sin(alpha));
                                sign = -1;
                            }
                            else
                            {
                                xE = x1 + Math.Abs(y1 / Math.Tan(alpha));
                                x1 = x1 - (y1 / Math.Tan(alpha));
                                x2 = x1 - Math.Abs(bohkun1L / Math.Sin(alpha));
                            }

                            valsX1.Add(x1);
                            valsX1.Add(x2);
                            y1 = y2 = (Wy1 / 2) - y1 * 2;
                        }
                        else
                        {
                            if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                            {
                                xE = x1 - Math.Abs((Wy1 - y1) / Math.Tan(alpha));
                                x1 = x1 - ((Wy1 - y1) / Math.Tan(alpha));
                                x2 = x1 + Math.Abs(bohkun1L / Math.Sin(alpha));
                                sign = -1;
                            }
                            else
                            {
                                xE = x1 + Math.Abs((Wy1 - y1) / Math.Tan(alpha));
                                x1 = x1 + ((Wy1 - y1) / Math.Tan(alpha));
                                x2 = x1 - Math.Abs(bohkun1L / Math.Sin(alpha));
                            }

                            valsX2.Add(x1);
                            valsX2.Add(x2);
                            y1 = y2 = (Wy1 / 2 * 3) - y1 * 2;
                        }

                        AddValsY(valsY1, xE, Wy1 / 2, y1, y2, dy1, sign, doMirror1);

                        y1 = y2 = (Wy2 / 2 - mPartTree.NODE_ParameterGet("T").dVal / 100);
                        AddValsY(valsY2, xE, Wy2 / 2, y1, y2, dy2, sign, doMirror2);

                        break;

                    // RL == 0 flips sign and sets sDir to 1. x1 is moved to where the angled
                    // groove meets the edge, and x2 to where it crosses the full width Wy1. xE is
                    // x2 for angles below 90, otherwise x1. The band height is B·sin(Wi).
                    case 501://Gratnut

                        double wut, gnL, gnb;
                        //zeichne Nut
                        gnL = mPartTree.NODE_ParameterGet("L").dVal / 100;
                        gnb = mPartTree.NODE_ParameterGet("B").dVal / 100;
                        var gnAbstand = mPartTree.NODE_ParameterGet("Abs").dVal / 100;
                        wut = mPartTree.NODE_ParameterGet("Wi").dVal;
                        var sDir = 0;
                        if (mPartTree.NODE_ParameterGet("RL").dVal == 0)
                        {
                            sign = -1;
                            sDir = 1;
                        }

                        x1 = x1 - y1 / Math.Tan(wut * Math.PI / 180) * sign;
                        x2 = x1 + Wy1 / Math.Tan(wut * Math.PI / 180) * sign;
                        xE = (wut < 90 ? x2 : x1);

                        //zeichen Nut
                        valsX1.Add(x1);
                        valsX1.Add(x2);

                        //bestimme Höhe der BH-Seite
                        y1 = ((Wy1 + (gnb * Math.Sin(wut * Math.PI / 180))) / 2) - y1;
                        y2 = y1 - (gnb * Math.Sin(wut * Math.PI / 180));
                        AddValsY(valsY1, xE, Wy1 / 2, y1, y2, dy1, sign, doMirror1);

                        if (gnAbstand > 0)//gnabstand=0 -> verdeckt sich die Nut im Messerbild
                        {
                            y1 = Wy2 / 2 - gnAbstand;
                            y2 = (Wy2 / 2) - gnAbstand - gnL;
                            AddValsY(valsY2, xE, Wy2 / 2, y1, y2, dy2, sign, doMirror2);
                        }
                        // Angle as drawn: RL set keeps Wi, so 60 stays 60. RL == 0 gives 180 − Wi,
                        // so 60 becomes 120. The mark uses the opposite mirror flag.
                        wut = 180 * sDir + wut * sign;
                        AddValsY(valsY1, x2, wut, Wy1 / 2, (Wy1 / 2 + Math.Abs(Math.Tan((wut) * Math.PI / 180))), dy1, 0, !doMirror1);

                        break;

                    // Cases 500 and 1700 differ only in reading the length from "L" or "ZL". RL ==
                    // 0 sets sign −1 and iDir 0. The floor angle is 180 − atan(tan(90 −
                    // Nei)·cos(90 − Wi)), in degrees. Example: Nei = 45 and Wi = 90 give 135.
                    case 500:
                    case 1700:
                        //Schwalbenschwanznut mit Dachschräge auf BH-Seite
                        double nuAngle;
                        double bwawL;
                        var bwawb = mPartTree.NODE_ParameterGet("B").dVal / 100;
                        var bwawAbs = mPartTree.NODE_ParameterGet("Abs").dVal / 100;
                        var bwawneiwi = mPartTree.NODE_ParameterGet("Wi").dVal;
                        var bwawneineu = mPartTree.NODE_ParameterGet("Nei").dVal;
                        if (filterNumber == 500)
                            bwawL = mPartTree.NODE_ParameterGet("L").dVal / 100;
                        else
                            bwawL = mPartTree.NODE_ParameterGet("ZL").dVal / 100;
                        var iDir = 1;

                        if (mPartTree.NODE_ParameterGet("RL").dVal == 0)
                        {
                            sign = -1;
                            iDir = 0;
                        }

                        //zeichne Schwabenschwanz
                        //bestimme Winkel zwischen Dielenbreite und Nutboden
                        bwawneineu = 180 - Math.Atan(Math.Tan((90 - bwawneineu) * Math.PI / 180) * Math.Cos((90 - bwawneiwi) * Math.PI / 180)) / Math.PI * 180;
                        if (bwawneineu > 180) bwawneineu = bwawneineu - 180;
                        // Two stations are added to each edge list: the first is the floor angle
                        // applied to the Y offset, and the second adds Wy2 / tan(Wi). valsX1 uses
                        // Y and valsX2 uses Wy1 − Y. Angle marks go to both views: 180·iDir −
                        // angle·sign, so 135 with RL set becomes 45.
                        x2 = x1 - y1 / Math.Tan(bwawneineu * Math.PI / 180) * sign;
                        valsX1.Add(x2);
                        //die beiden Seiten der Nut auf der BH-Seite
                        nuAngle = 180 * iDir - bwawneineu * sign;
                        AddValsY(valsY1, x2, nuAngle, Wy1 / 2, (Wy1 / 2 + Math.Abs(Math.Tan((nuAngle) * Math.PI / 180))), dy1, 0, doMirror1);
                        nuAngle = 180 * iDir - bwawneiwi * sign;
                        AddValsY(valsY2, x2, nuAngle, Wy2 / 2, (Wy2 / 2 + Math.Abs(Math.Tan((nuAngle) * Math.PI / 180))), dy2, 0, doMirror2);

                        x2 = x2 + Wy2 / Math.Tan(bwawneiwi * Math.PI / 180) * sign;
                        valsX1.Add(x2);
                        x2 = x1 + (Wy1 - y1) / Math.Tan(bwawneineu * Math.PI / 180) * sign;
                        valsX2.Add(x2);
                        x2 = x2 + Wy2 / Math.Tan(bwawneiwi * Math.PI / 180) * sign;
                        valsX2.Add(x2);

                        // Reads the two stations just added to each list, so it depends on the
                        // four Adds above. xE is the outermost of the four in the cut direction:
                        // the minimum for sign −1, the maximum otherwise.
                        if (sign < 0)
                        {
                            xE = Math.Min(valsX1[valsX1.Count - 2], valsX1[valsX1.Count - 1]);
                            xE = Math.Min(xE, valsX2[valsX2.Count - 2]);
                            xE = Math.Min(xE, valsX2[valsX2.Count - 1]);
                        }
                        else
                        {
                            xE = Math.Max(valsX1[valsX1.Count - 2], valsX1[valsX1.Count - 1]);
                            xE = Math.Max(xE, valsX2[valsX2.Count - 2]);
                            xE = Math.Max(xE, valsX2[valsX2.Count - 1]);
                        }


                        //Maße auf der BH-Seite
                        y1 = ((Wy1 + bwawb) / 2) - y1;
                        y2 = y1 - bwawb;
                        AddValsY(valsY1, xE, Wy1 / 2, y1, y2, dy1, sign, doMirror1);

                        //Maße auf der FH-Seite
                        if (bwawAbs > 0)
                        {
                            y1 = Wy2 / 2 - bwawAbs * Math.Sin(bwawneiwi * Math.PI / 180);
                            y2 = Wy2 / 2 - (bwawAbs + bwawL) * Math.Sin(bwawneiwi * Math.PI / 180);
                            AddValsY(valsY2, xE, Wy2 / 2, y1, y2, dy2, sign, doMirror2);
                        }

                        break;

                    // Start and station both move by L in the RL direction; RL == 0 gives sign −1.
                    // The second-view band runs from T2 below its top to T1 above its bottom.
                    case 1200://flache Taschenbohrung
                        var fltL = mPartTree.NODE_ParameterGet("L").dVal / 100;

                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                        {
                            x2 = x1 = x1 + fltL;
                        }
                        else
                        {
                            x2 = x1 = x1 - fltL;
                            sign = -1;
                        }
                        valsX1.Add(x1);

                        //Maße auf der FH-Seite
                        y1 = Wy2 / 2 - mPartTree.NODE_ParameterGet("T2").dVal / 100;
                        y2 = -Wy2 / 2 + mPartTree.NODE_ParameterGet("T1").dVal / 100;
                        AddValsY(valsY2, x2, Wy2 / 2, y1, y2, dy2, sign, doMirror2);

                        break;
                    // Same as 1200, except one depth T is used from both faces, so the band is
                    // symmetric.
                    case 1300://rechteckige Taschenbohrung
                        double fstL;
                        fstL = mPartTree.NODE_ParameterGet("L").dVal / 100;

                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                        {
                            x2 = x1 = x1 + fstL;
                        }
                        else
                        {
                            x2 = x1 = x1 - fstL;
                            sign = -1;
                        }
                        valsX1.Add(x1);

                        //Maße auf der FH-Seite
                        y1 = Wy2 / 2 - mPartTree.NODE_ParameterGet("T").dVal / 100;
                        y2 = -Wy2 / 2 + mPartTree.NODE_ParameterGet("T").dVal / 100;
                        AddValsY(valsY2, x2, Wy2 / 2, y1, y2, dy2, sign, doMirror2);

                        break;

                    // RL set gives sign −1 and dir 0. With T1 > 0, the entry point is offset by T1
                    // / tan((180 − Wi)/2) and an angle mark of (180 − Wi·sign)/2 is drawn;
                    // otherwise y1 comes from T2. Example: Wi = 60 with RL == 0 gives marks of 60
                    // and then 120.
                    case 1000:// Sacklochbohrung
                        double tief1, tief2, hoe;
                        double hoew;
                        tief1 = mPartTree.NODE_ParameterGet("T1").dVal / 100;
                        tief2 = mPartTree.NODE_ParameterGet("T2").dVal / 100;
                        hoe = mPartTree.NODE_ParameterGet("Hoe").dVal / 100;
                        hoew = mPartTree.NODE_ParameterGet("Wi").dVal;
                        var dir = 1;

                        if (mPartTree.NODE_ParameterGet("RL").dVal != 0)
                        {
                            sign = -1;
                            dir = 0;
                        }
                        if (tief1 > 0)
                        {
                            x2 = x1 - tief1 / Math.Tan((180 - hoew) / 2 * Math.PI / 180) * sign;
                            y1 = Wy2 / 2 - tief1;

                            valsX1.Add(x2);
                            nuAngle = (180 - hoew * sign) / 2;
                            AddValsY(valsY2, x1, nuAngle, Wy2 / 2, (Wy2 / 2 + Math.Abs(Math.Tan((nuAngle) * Math.PI / 180))), dy2, 0, doMirror2);
                        }
                        else
                            y1 = Wy2 / 2 - tief2;

                        // The Hoe offset along the angle is Hoe / sin(Wi). When T2 > 0, two more
                        // stations follow, at T2/tan(Wi) and T2/tan(90 − Wi) further on, and y2
                        // becomes the T2 depth. Otherwise the chain has a single y.
                        x2 = x1 - hoe / Math.Sin(hoew * Math.PI / 180) * sign;
                        valsX1.Add(x1);
                        valsX1.Add(x2);

                        if (tief2 > 0)
                        {
                            //zeichne Nagellänge
                            nuAngle = (180 * dir - hoew * sign);
                            AddValsY(valsY2, x2, nuAngle, Wy2 / 2, (Wy2 / 2 + Math.Abs(Math.Tan((nuAngle) * Math.PI / 180))), dy2, 0, doMirror2);
                            x2 = x2 + tief2 / Math.Tan(hoew * Math.PI / 180) * sign;
                            valsX1.Add(x2);
                            x2 = x2 + tief2 / Math.Tan((90 - hoew) * Math.PI / 180) * sign;
                            valsX1.Add(x2);
                            y2 = Wy2 / 2 - tief2;
                        }
                        else
                            y2 = y1;

                        AddValsY(valsY2, x1, Wy2 / 2, y1, y2, dy2, sign, doMirror2);

                        break;

                    // RL == 0 sets sign −1. Positive T1 adds an entry station and an angle mark
                    // using the opposite mirror flag. Positive T2 puts the exit T2 / cos(Wi) above
                    // the lower face and adds a 90° mark. Without T2 the bore crosses the full
                    // width, x1 + Wy2 / tan(Wi).
                    case 1001:// Schwalbenschwanz-Bohrung

                        double bsctif1, bsctif2;
                        double bschoew;
                        bsctif1 = mPartTree.NODE_ParameterGet("T1").dVal / 100;
                        bsctif2 = mPartTree.NODE_ParameterGet("T2").dVal / 100;
                        bschoew = mPartTree.NODE_ParameterGet("Wi").dVal;

                        if (mPartTree.NODE_ParameterGet("RL").dVal == 0)
                        {
                            sign = -1;
                        }
                        if (bsctif1 > 0)
                        {
                            x2 = x1 - bsctif1 / Math.Tan((180 - bschoew) / 2 * Math.PI / 180) * sign;
                            y1 = Wy2 / 2 - bsctif1;

                            valsX1.Add(x2);
                            nuAngle = (180 - bschoew * sign) / 2;
                            AddValsY(valsY2, x1, nuAngle, Wy2 / 2, (Wy2 / 2 + Math.Abs(Math.Tan((nuAngle) * Math.PI / 180))), dy2, 0, !doMirror2);

                        }
                        else
                            y1 = Wy2 / 2 - bsctif1;
                        if (bsctif2 > 0)
                        {
                            x2 = x1 + (Wy2 / Math.Tan(bschoew * Math.PI / 180) - bsctif2 / Math.Sin(bschoew * Math.PI / 180)) * sign;
                            y2 = -Wy2 / 2 + bsctif2 / Math.Cos(bschoew * Math.PI / 180);

                            AddValsY(valsY2, x2, 90, Wy2 / 2, (Wy2 / 2 + Math.Abs(Math.Tan(Math.PI / 2))), dy2, 0, doMirror2);
                        }
                        else
                        {
                            x2 = x1 + Wy2 / Math.Tan(bschoew * Math.PI / 180) * sign;
                            y2 = y1;
                        }
                        valsX1.Add(x1);
                        valsX1.Add(x2);

                        AddValsY(valsY2, x2, Wy2 / 2, y1, y2, dy2, sign, !doMirror2);
                        break;


                    // The stations are the position and the position ± L. RL == 0 leaves sign at
                    // 1. The second-view point at depth T, drawn only when T > 0, uses x2, which
                    // this case never reassigns and so still holds the start X.
                    case 800:
                        {
                            var proL = mPartTree.NODE_ParameterGet("L").dVal / 100;
                            var proB = mPartTree.NODE_ParameterGet("B").dVal / 100;
                            var proT = mPartTree.NODE_ParameterGet("T").dVal / 100;

                            valsX1.Add(x1);
                            if (mPartTree.NODE_ParameterGet("RL").dVal == 0)
                            {
                                valsX1.Add(x1 - proL);
                            }
                            else
                            {
                                valsX1.Add(x1 + proL);
                                sign = -1;
                            }

                            y1 = Wy1 / 2 - y1 + proB / 2;
                            y2 = y1 - proB;
                            AddValsY(valsY1, x1, Wy1 / 2, y1, y2, dy1, sign, doMirror1);
                            if (proT > 0)
                            {
                                y1 = y2 = Wy2 / 2 - proT;
                                AddValsY(valsY2, x2, Wy2 / 2, y1, y2, dy2, sign, doMirror2);
                            }
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                // Errors for one node are logged; the caller moves on to the next node.
                Globals.AddError(ex);
            }

        }//GetCncMeasurePoints

        /// <summary>
        /// Packs one six-value record: {sign, X, top, y1, y2, bottom}, each y shifted by dy.
        /// GenerateCncMeasureLinesY reads it by these indices, and GetSeparatedMeasureLinesY
        /// compares indices 3 and 4.
        /// </summary>
        private void AddValsY(List<double[]> valsY, double xy, double y0, double y1, double y2, double dy, int sign, bool doMirror)
        {
            try
            {
                if (sign != 0)
                {
                    // Mirroring negates and swaps y1 and y2, so the top-to-bottom order holds.
                    // Example: y0 = 1, y1 = 0.7, y2 = 0.3, dy = 0.5 mirrored gives {s, x, 1.5,
                    // 0.2, −0.2, −0.5}.
                    if (doMirror)
                        valsY.Add(new double[] { sign, xy, y0 + dy, -y2 + dy, -y1 + dy, -y0 + dy });
                    else
                        valsY.Add(new double[] { sign, xy, y0 + dy, y1 + dy, y2 + dy, -y0 + dy });
                }
                else
                {
                    // Sign 0 marks an angle record. y0 holds the angle in degrees, with no offset,
                    // and y1/y2 hold the edge and edge + |tan|, whose difference is read as the
                    // slope. Mirroring negates them without swapping, which flips the slope's
                    // sign. The last slot is unused.
                    if (doMirror)
                        valsY.Add(new double[] { sign, xy, y0, -y1 + dy, -y2 + dy, 0 });
                    else
                        valsY.Add(new double[] { sign, xy, y0, y1 + dy, y2 + dy, 0 });
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// After the base save, the view node in the NC tree gets a "PartID" attribute set to this
        /// drawing's mTreeID as text.
        /// </summary>
        public override void SaveViewToTree()
        {
            try
            {
                base.SaveViewToTree();
                var tree = beaverMDI.NcTree;
                // The attribute is written only if the view node can be made current; otherwise
                // nothing beyond the base save is stored.
                if (tree.NODE_SetAsCurrent(mViewTreeID))
                {
                    int PartIDox = mTreeID;
                    tree.NODE_AttribSet("PartID", PartIDox.ToString(), false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

    }//class ChildSingleCompDrawing2D
}//namespace Beaver
