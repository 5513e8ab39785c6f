/*
 * Gives the timbers of a wall layer their log position numbers, then adds the layer's captions,
 * the list text block, the joint message, default measure formats and vertical measure points to
 * the 2D view. The numbering reads each timber's box in its parent's coordinates, groups the
 * timbers into rows by z, splits each row into butting chains, and walks those chains row by row
 * and column by column. The caption and text methods put their objects into
 * mGraphics.theAutoMeasureObjs at offsets from the partial graphics' bounding box. Exceptions are
 * reported through Globals.AddError instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;

namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        #region Log Pos. neu nummerieren (Timmer.exe)
        /// <summary>
        /// The numbering is written into each timber's mLogPos. Any exception ends the run and is
        /// reported, including one from Int32.Parse on a non-numeric CNC_Pos attribute or from
        /// logValues.Add on a repeated stud ID. When that happens, timbers not yet assigned keep
        /// their old mLogPos.
        /// </summary>
        protected virtual void SetLogPosNumber_CNC(TimberInfoCollection logInfos)
        {
            try
            {
                int i, j;

                MCppLink.XYZW p1 = new MCppLink.XYZW(), p2 = new MCppLink.XYZW();
                List<LogData> logs = new List<LogData>();
                // All boxes are measured in the inverse matrix of the first timber's parent node,
                // so x and z of every log share one frame.
                var w33Inv = BeaverDll.Common.Matrix43.InvertW(beaverMDI.NcTree.NODE_GetMatrix(beaverMDI.NcTree.NODE_GetParentID(logInfos[0].studID, 1)));
                foreach (TimberInfo item in logInfos)
                {
                    beaverMDI.NcTree.NODE_GetBox(item.studID, w33Inv, p1, p2);

                    // x1 is stored as the smaller box x and x2 as the larger one, whichever corner
                    // NODE_GetBox returns first.
                    if (p1.GetX() < p2.GetX())
                        logs.Add(new LogData(p1.GetX(), p2.GetX(), p1.GetY(), item.studID, Int32.Parse(beaverMDI.NcTree.NODE_AttribGet("CNC_Pos", item.studID))));
                    else
                        logs.Add(new LogData(p2.GetX(), p1.GetX(), p1.GetY(), item.studID, Int32.Parse(beaverMDI.NcTree.NODE_AttribGet("CNC_Pos", item.studID))));
                }

                // An entry whose z is below its predecessor's is moved in front of an earlier
                // entry with a larger z, so rows can be formed from runs of similar z.
                for (i = 1; i < logs.Count; i++) // Sortieren nach Y Wert ab
                {
                    if (logs[i].z < logs[i - 1].z)
                    {
                        for (j = 0; j < i; j++)
                        {
                            if (logs[i].z < logs[j].z)
                            {
                                logs.Insert(j, logs[i]);
                                logs.RemoveAt(i + 1);
                            }
                        }
                    }
                }

                // Consecutive logs go into one row while their z stays within 0.01 of the z that
                // opened the row. For example, z values 0, 0.005 and 120 give two rows. Every row
                // holds at least one log.
                List<List<LogData>> level1 = new List<List<LogData>>(); // Ebene 1 (Y Liegend)
                level1.Add(new List<LogData>());
                double oldValZ = logs[0].z;
                i = 0;
                foreach (LogData log in logs)
                {
                    if (Math.Abs(log.z - oldValZ) < 0.01)
                        level1[i].Add(log);
                    else
                    {
                        level1.Add(new List<LogData>());
                        level1[++i].Add(log);
                        oldValZ = log.z;
                    }
                }

                // Each row is reordered by x1 in the same way as the z sort, so chains can be
                // found by comparing neighbours.
                foreach (List<LogData> item in level1) // Ebene 1 ab nach X Wert ab sortieren
                {
                    for (i = 1; i < item.Count; i++)
                    {
                        if (item[i].x1 < item[i - 1].x1)
                        {
                            for (j = 0; j < i; j++)
                            {
                                if (item[i].x1 < item[j].x1)
                                {
                                    item.Insert(j, item[i]);
                                    item.RemoveAt(i + 1);
                                }
                            }
                        }
                    }
                }

                // Each row is split into chains of butting logs, meaning one log's x1 lies within
                // 0.01 of the previous log's x2. For example, [0,100], [100,250] and [300,400]
                // give the chains {[0,100],[100,250]} and {[300,400]}.
                List<List<List<LogData>>> level1_Level2 = new List<List<List<LogData>>> { }; // Ebene 2 (X Grundstriche)

                int k = 0;
                foreach (List<LogData> item in level1)
                {
                    level1_Level2.Add(new List<List<LogData>> { new List<LogData> { } });
                    int a = 0;
                    level1_Level2[k][a].Add(item[0]);
                    for (i = 1; i != item.Count; ++i)
                    {
                        if (Math.Abs(item[i].x1 - item[i - 1].x2) < 0.01)
                            level1_Level2[k][a].Add(item[i]);
                        else
                        {
                            level1_Level2[k].Add(new List<LogData> { });
                            level1_Level2[k][++a].Add(item[i]);
                        }
                    }
                    k++;
                }

                // HOLZPLÄNE AUSLESEN
                TimberInfoCollection newTimberInfos = new TimberInfoCollection();
                // newTimberInfos lists the timbers in row, chain and x order, which is the order
                // the final loop uses to fill gaps.
                foreach (List<List<LogData>> l1 in level1_Level2)
                    foreach (List<LogData> l2 in l1)
                        foreach (LogData log in l2)
                            newTimberInfos.Add(logInfos.GetObjectRef(log.ID));

                // Durchnummerieren der Stäbe beginnend vom oberen Rand
                Dictionary<int, int> logValues = new Dictionary<int, int>();
                // counter holds the last number handed out. oldLogCNCPos holds the CNC_Pos of the
                // last single-log chain, or -1 after a multi-log chain or a column break.
                int level2Index = 0, level1x1Index = 0, counter = 0, oldLogCNCPos = -1;
                double abortX1 = 0;
                foreach (List<LogData> item in level1_Level2[0])
                    foreach (LogData log in item)
                        logValues.Add(log.ID, ++counter);
                // Removes the first row, so index 0 now means the second row. With a single row
                // the numbers of the first row are all there is.
                level1_Level2.RemoveAt(0);
                // With a single row, the sequential numbers of that row are final.
                if (level1_Level2.Count == 0)
                {
                    foreach (TimberInfo item in newTimberInfos)
                        item.mLogPos = logValues[item.studID];
                    return;
                }
                // The sweep starts in relaxed mode when the second row is one continuous chain.
                bool skipLxVerbindung = level1_Level2[0].Count == 1;

                bool letzterStabIsAL = false; // Sonderfall Autonalle

                // The last row is left out of the sweep and numbered left to right after it.
                int lastIndex = level1_Level2.Count - 1;

                // abortX1 sits 0.1 beyond the end of the first chain of the current start row.
                // Chains ending before it belong to the column being numbered.
                abortX1 = (level1_Level2[level2Index][level1x1Index][level1_Level2[level2Index][level1x1Index].Count - 1].x2 + 0.1);
                bool nextSearchIsPossible; // Weiter suchen oder abbrechen
                double newx1;
                // Each pass goes down the rows from level2Index, numbering at most one chain per
                // row. A row's first chain that is still unnumbered is taken when it ends before
                // abortX1 or the mode is relaxed. Passes repeat until one numbers nothing.
                do
                {
                    nextSearchIsPossible = false;

                    for (i = level2Index; i != lastIndex; ++i)
                    {
                        bool abort = false;
                        for (j = 0; j != level1_Level2[i].Count; ++j)
                        {
                            // Chains that are already numbered are set to null, so the first
                            // non-null entry is the leftmost one still open.
                            if (level1_Level2[i][j] != null)
                            {
                                // Abbruch der Durchnummerierung
                                // falls ein Holznagel dazwichen ist
                                List<LogData> temp = level1_Level2[i][j];
                                newx1 = temp[temp.Count - 1].x2;

                                if ((skipLxVerbindung || newx1 < abortX1))
                                {
                                    // abort stays true only when no chain in the next row ends
                                    // within 15 of this chain's end. In that case the column stops
                                    // here and the pass starts again from level2Index.
                                    foreach (List<LogData> l2 in level1_Level2[i + 1])
                                    {
                                        if (l2 != null && Math.Abs(l2[l2.Count - 1].x2 - newx1) < 15)
                                        {
                                            abort = true;
                                            break;
                                        }
                                    }
                                    abort = !abort;
                                    nextSearchIsPossible = true;

                                    if (level1_Level2[i][j].Count == 1)
                                    {
                                        // A lone log with the same CNC_Pos as the previously
                                        // numbered lone log gets the same number. For example,
                                        // CNC_Pos 7, 7, 9 gives 4, 4, 5.
                                        if (level1_Level2[i][j][0].cnc == oldLogCNCPos)
                                            logValues.Add(level1_Level2[i][j][0].ID, counter);
                                        else
                                        {
                                            logValues.Add(level1_Level2[i][j][0].ID, ++counter);
                                            oldLogCNCPos = level1_Level2[i][j][0].cnc;
                                        }
                                    }
                                    else
                                    {
                                        foreach (LogData item in level1_Level2[i][j])
                                            logValues.Add(item.ID, ++counter);
                                        oldLogCNCPos = -1;
                                    }

                                    // After relaxed mode has met a row with one chain, the first
                                    // row with several chains becomes the new start row, and
                                    // strict mode resumes with that row's first chain as the
                                    // limit.
                                    if (letzterStabIsAL)
                                    {
                                        if (level1_Level2[i].Count > 1)
                                        {
                                            level1x1Index = 0;
                                            level2Index = i;
                                            abortX1 = (level1_Level2[level2Index][level1x1Index][level1_Level2[level2Index][level1x1Index].Count - 1].x2 + 0.1);
                                            letzterStabIsAL = skipLxVerbindung = false;
                                        }
                                    }
                                    else if (skipLxVerbindung)
                                        letzterStabIsAL = level1_Level2[i].Count == 1;

                                    // When the column that just stopped ended at the current
                                    // limit, the limit moves to the next chain of the start row.
                                    // For the last chain the margin is 100 instead of 0.1, so the
                                    // 0.2 test cannot match again.
                                    if (abort && Math.Abs(abortX1 - newx1) < 0.2)
                                    {
                                        ++level1x1Index;
                                        if (level1x1Index < level1_Level2[level2Index].Count && level1_Level2[level2Index][level1x1Index] != null)
                                        {
                                            if (level1x1Index + 1 == level1_Level2[level2Index].Count)
                                                abortX1 = (level1_Level2[level2Index][level1x1Index][level1_Level2[level2Index][level1x1Index].Count - 1].x2 + 100);
                                            else
                                                abortX1 = (level1_Level2[level2Index][level1x1Index][level1_Level2[level2Index][level1x1Index].Count - 1].x2 + 0.1);
                                        }
                                        // Relaxed mode is switched on once the last chain of the
                                        // current row has been numbered.
                                        skipLxVerbindung = level1_Level2[i][level1_Level2[i].Count - 1] == null;
                                    }
                                    level1_Level2[i][j] = null;
                                    break;
                                }
                            }
                        }
                        if (abort)
                        {
                            oldLogCNCPos = -1;
                            break;
                        }
                    }
                }
                while (nextSearchIsPossible);

                // The last row is numbered only after the sweep, so its numbers come after all the
                // others.
                foreach (List<LogData> item in level1_Level2[lastIndex])
                    foreach (LogData log in item)
                        logValues.Add(log.ID, ++counter);

                // Timbers the sweep left unnumbered get the next numbers after the preceding
                // numbered timber. Every later number is shifted by the same amount, so stored
                // values 5, none and 6 become 5, 6 and 7.
                int offset = 0;
                foreach (TimberInfo item in newTimberInfos)
                {
                    if (logValues.ContainsKey(item.studID))
                    {
                        counter = logValues[item.studID];
                        item.mLogPos = counter + offset;
                    }
                    else
                    {
                        ++offset;
                        item.mLogPos = counter + offset;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #endregion

        /// <summary>
        /// Returns false only when an exception was caught and reported.
        /// </summary>
        protected virtual bool LayerArea(int activeWallLayerID)
        {
            try
            {
                double layerArea = 0;
                // Makes the layer node current, because NODE_GetName and NODE_GetWallLayerNumber
                // read the current node.
                mProjectTree.NODE_SetAsCurrent(activeWallLayerID);
                var nodeName = mProjectTree.NODE_GetName();
                string text;
                text = nodeName + " " + mProjectTree.NODE_GetWallLayerNumber().ToString();
                // Without a polygon, the area stays 0 and no area text is drawn.
                MCppLink.PolygonW thePolygon = mProjectTree.PLATE_GetPolygon(activeWallLayerID);
                if (thePolygon != null)
                    layerArea = Math.Round(thePolygon.ComputeArea() / 10000, 2);


                // Position ermitteln.
                var box = mGraphics[PartialItem].mObjs2D.GetBox();
                // The texts are anchored near the top-left corner of the partial graphics'
                // bounding box, after it is transformed into view coordinates.
                VecXYZ pos = mGraphics[PartialItem].mTransMatrix.MultPoint(box.Left, box.Top);
                pos.X -= 0.019;
                pos.Y += 0.015;

                if (mWallViewProps.showLayerArea && layerArea != 0)
                {
                    //nur Maschinenplan
                    if (!mOnlySelectionTimbers)
                    {
                        beaverMDI.StrMan.FindStringByKey("LayerNum_Area");
                        string areaTerm = beaverMDI.StrMan.FindStringByKey("brutto");
                        string squareMeter = beaverMDI.StrMan.FindStringByKey("squaremeter");
                        Obj2DTextMM Flaech = new Obj2DTextMM(text + " = " + layerArea.ToString() + " " + squareMeter + " (" + areaTerm + ")",
                                                             (int)CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.left_x_top, pos, 0, null)
                        { partialGraphics = mGraphics[PartialItem], mFilterNumber = 81041, mEdgeColor = Color.FromArgb(CaptionSettings.Color_TXT_DEFAULT), mFillColor = Color.FromArgb(CaptionSettings.Color_TXT_DEFAULT) };
                        mGraphics.theAutoMeasureObjs.Add(Flaech);
                    }
                    // The headline anchor is moved even when the area text is skipped for a
                    // selection-only view, as long as the area would be shown.
                    pos.X -= 0.001;
                    pos.Y += 0.006;
                }
                //Überschriftentext nach links auf die globale Plattenfläche legen.
                if (mWallViewProps.showHeadline)
                {
                    // The headline shows the view's Text with its bottom-left at pos, so it sits
                    // above the area line.
                    Obj2DTextMM headlineText = new Obj2DTextMM(Text, (int)CaptionSettings.Index_TXT_HEADLINE,
                                                       eTextPlacePoint.left_x_bottom, pos, 0, null)
                    { partialGraphics = mGraphics[PartialItem], mFilterNumber = 81011, mEdgeColor = Color.FromArgb(CaptionSettings.Color_TXT_HEADLINE), mFillColor = Color.FromArgb(CaptionSettings.Color_TXT_HEADLINE) };
                    mGraphics.theAutoMeasureObjs.Add(headlineText);
                }

                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Places the list text group below the bottom-left corner of the partial graphics. Returns
        /// false only when an exception was reported.
        /// </summary>
        private bool CreateListeText(int activeWallLayerID)
        {
            try
            {
                // Position ermitteln.
                var box = mGraphics[PartialItem].mObjs2D.GetBox();
                VecXYZ pos = mGraphics[PartialItem].mTransMatrix.MultPoint(box.Left, box.Bottom);
                pos.Y -= 0.02;

                if (!mOnlySelectionTimbers)
                {
                    var ht = new Commands.Text.ListTextHelper(mMdi, Commands.Text.eListType.nothing);

                    // CreateObj2dGroup may return null, and then nothing is added.
                    var height = ht.CreateObj2dGroup(activeWallLayerID);
                    if (height != null)
                    {
                        // Every object of the group is moved by the anchor point, so the group
                        // keeps its own layout relative to pos.
                        height.ForEach(xO => xO.MoveOnDirWithOriginPoint(new VecXY(pos)));
                        var mhHoehe = new Macro2D(height)
                            { partialGraphics = mGraphics[PartialItem], mFilterNumber = 81034 };
                        mGraphics.theAutoMeasureObjs.Add(mhHoehe);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        #region Anschlussstoss

        /// <summary>
        /// Puts the joint message 0.01 above the top-left corner of the box around all objects. The
        /// end point, 2 units to the right, sets a horizontal baseline. Unlike the other caption
        /// methods, this one has no exception handling.
        /// </summary>
        protected void HeadlineJoint()
        {
            double textRotation = 0;
            var allObjBox = mGraphics.theObjs.GetBox();
            VecXY startPoint = new VecXY(allObjBox.Left, allObjBox.Top + 0.01);
            VecXY endPoint = new VecXY(startPoint.X + 2, startPoint.Y);
            Obj2DTextMM text2 = new Obj2DTextMM(beaverMDI.StrMan.FindStringByKey("JointMessage2"), (int)CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.left_x_bottom, startPoint, endPoint, textRotation, null)
                                { partialGraphics = graphics2D[0], mEdgeColor = Color.FromArgb(CaptionSettings.Color_TXT_DEFAULT), mFillColor = Color.FromArgb(CaptionSettings.Color_TXT_DEFAULT) };
            mGraphics.theAutoMeasureObjs.Add(text2);
        }

        #endregion

        /// <summary>
        /// Builds the view's default measure format: value with unit, the view's length unit and
        /// decimals, the show-unit setting, and the inch/foot decimal setting. The constructor flag
        /// is true.
        /// </summary>
        public MeasureFormatPara GetDefaultMeasureFormat()
        {
            MeasureFormatPara para = new MeasureFormatPara(true)
            {
                textType = eMaesureTextTypes.value_and_unit,
                mMeasureUnit = this.mLengthUnit,
                mDecimalPlaces = this.mDecimals,
                mShowUnit = this.mMeasureSetting.mPara.mShowUnit,
                mDecimalInchFoot = DoubleEdit.DoubleBox.mDecimalInchFoot
            };
            return para;
        }

        /// <summary>
        /// Same as the parameterless overload, but the constructor flag comes from isBundMass.
        /// </summary>
        public MeasureFormatPara GetDefaultMeasureFormat(bool isBundMass)
        {
            MeasureFormatPara para = new MeasureFormatPara(isBundMass)
            {
                textType = eMaesureTextTypes.value_and_unit,
                mMeasureUnit = this.mLengthUnit,
                mDecimalPlaces = this.mDecimals,
                mShowUnit = this.mMeasureSetting.mPara.mShowUnit,
                mDecimalInchFoot = DoubleEdit.DoubleBox.mDecimalInchFoot
            };
            return para;
        }

        #region Managed MP's

        /// <summary>
        /// Adds a vertical measure point with no text appendix.
        /// </summary>
        public void MakeMP(Obj2DMeasurementChain chain, VecXY viewPoint)
        {
            MakeMP(chain, viewPoint, "");
        }

        public void MakeMP(Obj2DMeasurementChain chain, VecXY viewPoint, string textAppendix)
        {
            // A null view point adds nothing to the chain.
            if (viewPoint == null) return;
            var mp = new MeasurePointVertical(chain, viewPoint);
            mp.mTextAppendix = textAppendix;
            chain.AddMeasurePointOuter(mp);
        }

        #endregion
    }
}
