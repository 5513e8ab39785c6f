/*
 * Builds a cutting list from the part rows of a list grid. Rows are grouped by the first character
 * of their optimization cell, material and cross-section. Parts are packed onto bars whose lengths
 * come from the profile settings, and stock parts loaded from XML are used first when the project
 * enables stock. Data flows through collecting rows, packing bars (OptimizeAllRowsInListLists),
 * grouping bars (Optimize_StepThree), adjusting order lengths (EndOptimize), and writing grid rows
 * with CNC numbers (FillOptiGrid and helpers). BeginnOptimizationProcess87 must run before
 * BeginSawList with optimizing on, because it leaves the optimized and non-optimized collections
 * that the saw list reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverLists;
using BeaverLists.Starting;
using BeaverDll.Common;
using MCppLink;
using MaterialDlg;

using C1.Win.C1FlexGrid;
using System.Xml;


namespace BeaverLists.CommonList
{
    /// <summary>
    /// Holds the state of one optimization run in its fields. BeginnOptimizationProcess87 resets
    /// and refills them, and BeginSawList reads them back. The public mbDoOpti field selects which
    /// path BeginSawList takes.
    /// </summary>
    public class OptimizeManager
    {
        #region member vars
        /// <summary>
        /// To link to RaltaLia
        /// </summary>
        private ListProjekt mProj = null;

        /// <summary>
        /// xml file manager for config
        /// </summary>
        private XmlManager mXMan = null;

        /// <summary>
        /// the grid for optimize
        /// </summary>
        private C1FlexGrid mRefGrid = null;

        /// <summary>
        /// for optimized list result
        /// </summary>
        private C1FlexGrid mOptiGrid = null;

        /// <summary>
        /// Stock for optimizing
        /// </summary>
        private RowDataCollection mStock = null;

        /// <summary>
        /// RowDatas from stock, where pieces have been taken
        /// </summary>
        private RowDataCollectionList mTakenFromStock = null;

        /// <summary>
        /// RowDatas got from mRefGrid
        /// </summary>
        private RowDataCollection mSawListData = null;

        /// <summary>
        /// RowDatas not to optimize, sort by length
        /// </summary>
        private RowDataCollection mNotOptimizedList = null;

        /// <summary>
        /// Optimized Collection
        /// </summary>
        private OptimizeListEntryCollection mFinalOptimizedCollection = null;

        /// <summary>
        /// flag to set from outside
        /// </summary>
        public bool mbDoOpti = true;


        #endregion member vars
        #region constructor
        public OptimizeManager(ListProjekt pro, C1FlexGrid fgToOptimize, bool doOpti)
        {
            mProj = pro;
            // mXMan stays null when the project has no defaults. OptimizeAllRowsInListLists then
            // returns null, so a later optimization run reports failure.
            if (mProj.ProjDefaults != null)
                mXMan = pro.ProjDefaults.XmlMan;
            mRefGrid = fgToOptimize;
            mbDoOpti = doOpti;
        }
        #endregion constructor

        #region public functions
        public C1FlexGrid OriginalGrid
        {
            get { return mRefGrid; }
        }

        /// <summary>
        /// Null until BeginSawList has run; each call replaces the collection.
        /// </summary>
        public RowDataCollection SawListData
        {
            get { return mSawListData; }
        }


        /// <summary>
        /// Main function for optimization
        /// </summary>
        /// <param name="grid">Grid to fill with optimized entries</param>
        /// <returns>true, if optimalization worked</returns>
        public bool BeginnOptimizationProcess87(C1FlexGrid grid)
        {
            // Cleared first so a run that fails early leaves no earlier results for
            // BeginSawListFromOptiGrid or AddStockCollectionListToGrid to pick up.
            // PiecesFromStockInFlexRow recreates mTakenFromStock on first use.
            mFinalOptimizedCollection = null;
            mTakenFromStock = null;
            try
            {
                // Without a string manager the run ends before the output grid is touched.
                if (mProj == null || mProj.StringMan == null)
                    return false;
                ListsStringManager sMan = mProj.StringMan;

                // Passed by ref to GetMeasuresFromGrid, which can replace them with the grid's
                // unit factors. RowData and the width/height products below use them to bring
                // values into centimeters.
                double mFacCmWid = 1.0;
                double mFacCmHi = 1.0;
                double mFacCmLen = 1.0;
                // The three measure columns are required; if any is missing, a localized error box
                // is shown and nothing is written.
                if (mRefGrid.Cols["Width"] == null || mRefGrid.Cols["Hight"] == null || mRefGrid.Cols["Length"] == null)
                {
                    mProj.StringMan.ShowMessageBox("ErrorOccrd", "Error", 2, 2);
                    return false;
                }

                //always in centimeters in lists
                if (!ListGridManager.GetMeasuresFromGrid(mRefGrid, mProj.StringMan, ref mFacCmWid, ref mFacCmHi, ref mFacCmLen))
                    return false;

                // The output grid is kept in a field because FillOptiGrid, AddNoneOptimizedToGrid,
                // AddStockCollectionListToGrid and PimpTheGridAtEnd all write to it after this
                // method hands over.
                mOptiGrid = grid;
                if (mOptiGrid == null)
                    return false;

                // Cuts the output grid back to its first two rows, dropping rows from an earlier
                // run, before new rows are appended.
                mOptiGrid.Rows.Count = 2;


                // Holds one RowDataCollection per combination of profile character, material,
                // width and height. helpInt numbers each new group, starting at 1.
                RowDataCollectionList optiList = new RowDataCollectionList();
                mNotOptimizedList = new RowDataCollection();
                double mdCmWid;
                double mdCmHi = 0.0;
                int helpInt = 0;
                string helpString = "";
                string mMaterial = "";
                int iStockPcs = 0;

                // Stock is loaded once per run. PiecesFromStockInFlexRow then takes pieces out of
                // mStock row by row, so earlier grid rows get first pick.
                bool bUseStock = mProj.ProjDefaults.UseStock;
                if (bUseStock)
                    LoadStockFromXml();

                // Fixed header rows and rows without a TagObject in UserData are skipped by the
                // check below.
                foreach (Row row in mRefGrid.Rows)
                {
                    //foreach entry check material and profilname, if same add to list if length is bigger zero, add to raw list


                    string origMaterial = "";

                    if( row.Index >= mRefGrid.Rows.Fixed && row.UserData != null && row.UserData is TagObject)
                    {
                        // A row missing any of these cells is skipped without a message.
                        if (row["Opitmiztn"] != null && row["Width"] != null && row["Hight"] != null && row["PosNum"] != null && row["Material"] != null && row["Pieces"] != null)
                        {
                            // Convert throws on text that is not a number. The outer catch then
                            // logs the exception and ends the whole run.
                            int iPieces = System.Convert.ToInt32(row["Pieces"]);
                            iStockPcs = 0;
                            helpString = row["Opitmiztn"].ToString();
                            mdCmWid = System.Convert.ToDouble(row["Width"]);
                            mdCmHi = System.Convert.ToDouble(row["Hight"]);
                            string cncnum = "";
                            if (row["CncNum"] != null)
                                cncnum = row["CncNum"].ToString();

                            // Width and height are brought to centimeters here. Length is
                            // converted inside RowData, which receives the same factors.
                            mdCmWid *= mFacCmWid;
                            mdCmHi *= mFacCmHi;

                            mMaterial = row["Material"].ToString();

                            if (helpString != null)
                            {
                                if (bUseStock)
                                {
                                    // The number of pieces covered by stock is subtracted from the
                                    // row below. Example: a row needs 5 and stock covers 5, so it
                                    // is skipped; if stock covers 3, only 2 go on to optimizing.
                                    iStockPcs = PiecesFromStockInFlexRow(row, mFacCmLen, mFacCmWid, mFacCmHi);
                                    if (iStockPcs == iPieces)
                                    {
                                    //everything is in stock
                                    continue;
                                    }
                                }

                                // When not listing by materials, material is blanked on the row so
                                // that parts of every material group together. The original is written
                                // back once the row's data has been read.
                                if (!mProj.ProjectInfo.mbListByMats)
                                {
                                    //not listed by materials: store a blank material while optimizing, the original is kept
                                    origMaterial = mMaterial;
                                    // The cell is blanked before RowData reads the row, so the
                                    // RowData carries the blank material. The cell is restored
                                    // right after the RowData is built.
                                    row["Material"] = " ";
                                    mMaterial = " ";
                                }

                                RowDataCollection rowDataColl;
                                // Rows whose optimization cell equals the localized None text are
                                // not packed onto bars. They are collected in mNotOptimizedList
                                // and later listed one line each.
                                if (helpString == sMan.FindStringByKey("None"))
                                {
                                    RowData rdSrc = new RowData(row, mProj.ProjDefaults.DecimalPoints, mFacCmWid, mFacCmHi, mFacCmLen);
                                    if (!mProj.ProjectInfo.mbListByMats)
                                        row["Material"] = origMaterial;
                                    if (bUseStock)
                                    {
                                        // Only the pieces not taken from stock remain; a result
                                        // below 1 is logged and the row is dropped.
                                        int iRestPcs = iPieces - iStockPcs;
                                        if (iRestPcs < 1)
                                        {
                                            ListError.AddErrorToList("amount < 1, in BeginnOptiProc");
                                            continue;
                                        }
                                        rdSrc.MyCount = iRestPcs;
                                    }
                                    // Rows with the same values are merged into one entry by
                                    // adding their counts, so the non-optimized list has no
                                    // duplicate lines.
                                    RowData NoneOptiSameValRD = mNotOptimizedList.GetSameValsRowData(rdSrc);
                                    if (NoneOptiSameValRD != null)
                                        NoneOptiSameValRD.MergeCount(rdSrc.MyCount);
                                    else
                                    {
                                        mNotOptimizedList.Add(rdSrc);
                                    }
                                }
                                else
                                {
                                    // Only the first character of the optimization cell is kept as
                                    // the profile key, so cells that start with the same character
                                    // share a group.
                                    helpString = helpString[0].ToString();
                                    rowDataColl = null;
                                    // Groups are matched on profile key, material and the
                                    // converted width and height.
                                    rowDataColl = optiList.FindByProfileNameAndCrossSection(helpString, mMaterial, mdCmWid, mdCmHi);
                                    if (rowDataColl == null)
                                    {
                                        // A new group gets the next number from helpInt, starting
                                        // at 1.
                                        rowDataColl = new RowDataCollection(helpString, mMaterial, mdCmWid, mdCmHi, ++helpInt);
                                        optiList.Add(rowDataColl);
                                    }
                                    if (rowDataColl != null)
                                    {
                                        RowData rdSrc = new RowData(row, mProj.ProjDefaults.DecimalPoints, mFacCmWid, mFacCmHi, mFacCmLen);
                                        if (!mProj.ProjectInfo.mbListByMats)
                                            row["Material"] = origMaterial;
                                        if (bUseStock)
                                        {
                                            // Stock pieces are subtracted from the RowData's own
                                            // count; the remainder replaces its Pieces value
                                            // before merging.
                                            int iRestPcs = rdSrc.MyCount - iStockPcs;
                                            if (iRestPcs < 1)
                                            {
                                                ListError.AddErrorToList("amount < 1, in BeginnOptiProc");
                                                continue;
                                            }
                                            rdSrc.SetSingleVal("Pieces", iRestPcs);
                                        }
                                        // A part with the same values already in the group only
                                        // has its count raised; otherwise it is added as a new
                                        // entry.
                                        RowData rdTarget = rowDataColl.GetSameValsRowData(rdSrc);

                                        if (rdTarget != null)
                                            rdTarget.MergeCount(rdSrc.MyCount);
                                        else
                                        {
                                            rowDataColl.Add(rdSrc);
                                            if (!mProj.ProjectInfo.mbListByMats)
                                            {
                                            //set material back to original
                                            row["Material"] = origMaterial;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The rows inside each group are sorted by length before packing.
                // OptimizeAllRowsInListLists fills bars in list order, so this order decides which
                // parts share a bar.
                optiList.sortRowDatasInMyCollectionsByLeng(false);
                RowDataCollectionList optiList2;
                //optimize it
                optiList2 = OptimizeAllRowsInListLists(optiList);
                if (optiList2 == null)
                    return false;
                OptimizeListEntryCollection optiList3;
                optiList3 = Optimize_StepThree(optiList2);
                if (optiList3 == null)
                    return false;
                OptimizeListEntryCollection optiList4;
                // EndOptimize's result is not checked. FillOptiGrid returns -1 when it gets null
                // and nothing more is written for the optimized part.
                optiList4 = EndOptimize(optiList3);

                int lastNum;
                // lastNum is the count of bar rows that were numbered, or -1 on failure.
                // AddNoneOptimizedToGrid continues numbering after it.
                lastNum = FillOptiGrid(optiList4);

                //add not optimized crosssections from mNotOptimizedList
                AddNoneOptimizedToGrid(mNotOptimizedList, lastNum);
                //add stock collection list to grid
                AddStockCollectionListToGrid();

                // Runs after all rows are added, so remains on stock rows are also converted.
                // Non-optimized rows carry 0.0 remains and are skipped by it.
                PimpTheGridAtEnd();

                return true;
            }
            catch (Exception ex)
            {
                // The logger's return value becomes the method's result.
                return ListError.AddErrorToList(ex);
            }
        }



        /// <summary>
        /// Main function for saw list
        /// </summary>
        /// <returns></returns>
        public bool BeginSawList()
        {
            try
            {
                // Created before the branch so SawListData never shows an earlier run. The
                // mbDoOpti flag is stored as the collection's second text value.
                mSawListData = new RowDataCollection("ForSawList", mbDoOpti.ToString(), -1, -1, -1);

                // With optimizing on, the data comes from mFinalOptimizedCollection. That is set
                // by FillOptiGrid during BeginnOptimizationProcess87, so without a prior run this
                // returns false.
                if (mbDoOpti)
                    return BeginSawListFromOptiGrid();

                //From here: mbDoOpti = false
                if (mRefGrid == null || mRefGrid.Rows.Count <= mRefGrid.Rows.Fixed)
                    return false;

                //always in cm in lists
                double lengthFac = 0.0;
                double widthFac = 0.0;
                double higthtFac = 0.0;

                if (!ListGridManager.GetMeasuresFromGrid(mRefGrid, mProj.StringMan, ref lengthFac, ref widthFac, ref higthtFac))
                    return false;

                //foreach row in grid, take row.data (tagobject) for id and tree number
                for (int i = mRefGrid.Rows.Fixed; i < mRefGrid.Rows.Count; i++)
                {
                    // Every row from the first non-fixed row on is read; rows without a TagObject
                    // are skipped.
                    Row row = mRefGrid.Rows[i];
                    if (row != null && row.UserData != null)
                    {
                        TagObject tgo = row.UserData as TagObject;
                        if (tgo != null)
                        {
                            // The TagObject is attached so its ids can be merged into other
                            // entries below.
                            RowData rd = new RowData(row, mProj.ProjDefaults.DecimalPoints, lengthFac, widthFac, higthtFac);
                            rd.TagObj = tgo;
                            string name = "";
                            // The Remark cell is cast to string; any other type throws and is
                            // logged by the catch, ending the method with the logger's result.
                            if(row["Remark"] != null)
                            {
                                name = (string)row["Remark"];
                            }
                            rd.SetSingleVal("PartName", name);

                            // A RowData with identical values only gets its Pieces raised by this
                            // row's Pieces cell.
                            RowData sameRD = mSawListData.GetSameValsRowData(rd);
                            if (sameRD != null)
                            {
                                int pieces = sameRD.MyCount;
                                sameRD.SetSingleVal("Pieces", pieces + System.Convert.ToInt32(row["Pieces"]));

                            }
                            else if (rd != null)
                            {
                                //add the ids of the new tgo to an entry with the same measures and material
                                bool dontAdd = true;
                                // If no identical entry exists, the first entry with the same
                                // height, length, material and width (exact double equality) takes
                                // this row's count and tree ids. Rows that differ only in other
                                // values, such as part name, end up on one saw-list line.
                                for (int z = 0; z < mSawListData.Count; z++)
                                {
                                    RowData rdOfList = mSawListData[z];
                                    if( rdOfList.MyHi == rd.MyHi && rdOfList.MyLen == rd.MyLen && rdOfList.MyMaterial == rd.MyMaterial && rdOfList.MyWid == rd.MyWid )
                                    {
                                        mSawListData[z].MyCount += rd.MyCount;
                                        foreach(int id in tgo.mIDs )
                                        {
                                            mSawListData[z].TagObj.mIDs.Add(id);
                                        }
                                        dontAdd = false;
                                        break;
                                    }
                                }
                                // No entry matched the measures and material, so the row becomes a
                                // new line.
                                if (dontAdd)
                                    mSawListData.Add(rd);
                            }
                        }
                    }
                }

                // An empty grid or one with no tagged rows yields false.
                return mSawListData.Count > 0;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }



        #endregion public functions

        #region helper functions

        /// <summary>
        /// Called by BeginSawList, when optimizing is on, fills mSawListData from the optimized collection
        /// </summary>
        /// <returns></returns>
        private bool BeginSawListFromOptiGrid()
        {
            try
            {

                // Nothing to read until BeginnOptimizationProcess87 has filled the grid with
                // optimized entries.
                if (mFinalOptimizedCollection == null)
                    return false;

                // Rebuilt here as well, so this method gives the same starting state when called
                // on its own.
                mSawListData = new RowDataCollection("ForSawList", mbDoOpti.ToString(), -1, -1, -1);

                //foreach optimized entry, row are positions, with a datascollectionex each
                //foreach entry in such an datacollection add to the rowdata in mSawListData, if it does not exist, or just count up

                foreach (OptimizedListEntry entry in mFinalOptimizedCollection)
                {
                    if (entry != null)
                    {
                        // For round cross-sections, width and height are adjusted by the profile
                        // of the entry's first bar. An entry with no bars throws at index 0 and is
                        // handled by the catch.
                        double width = entry.mdWid;
                        double hight = entry.mdHi;

                        ProfileVal pv = new ProfileVal(entry.MyRowDataLists[0].mProfName, mXMan);
                        if (pv.mbRoundCross)
                            pv.AdjustValues87(ref width, ref hight);

                        // Builds one saw-list line per optimized entry from a placeholder name,
                        // the number of bars (CollCount), width, height, bar length and material.
                        RowData helpRD = new RowData(mProj, new object[] { "Notofimportance", entry.CollCount, width, hight, entry.mdLen, entry.mMaterial });
                        // The TagObject collects the tree id of every part on every bar of the
                        // entry, so the line refers back to all its parts.
                        TagObject tgo = new TagObject(-1, -1, -1);

                        for (int i = 0; i < entry.MyRowDataLists.Count; i++)
                        {
                            RowDataCollectionEx rdClctn = entry.MyRowDataLists[i];
                            for (int y = 0; y < rdClctn.Count; y++)
                            {
                                tgo.mIDs.Add(rdClctn[y].TreeID);
                            }
                        }
                        helpRD.TagObj = tgo;

                        if (helpRD != null)
                            mSawListData.Add(helpRD);
                    }
                }

                //but  sure to add None
                if (mSawListData.Count > 1)
                    mSawListData.SortByLeng(false);

                if(mNotOptimizedList != null && mNotOptimizedList.Count > 0 )
                {
                    foreach(RowData rd in mNotOptimizedList)
                    {
                        // Clones are added, so later changes to saw-list lines do not reach
                        // mNotOptimizedList.
                        mSawListData.Add(rd.Clone());
                    }
                }


                return mSawListData.Count > 0;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// fill the grid with optimized entries
        /// </summary>
        /// <param name="entries">the optimized entries</param>
        /// <returns>number of optimized rows added</returns>
        int FillOptiGrid(OptimizeListEntryCollection entries)
        {
            // Used for the main optimized list: rows get numbers and the entries become
            // mFinalOptimizedCollection.
            return FillOptiGrid(entries, false);
        }

        /// <summary>
        /// Called by FillOptiGrid, to set temp logname to all Entries for CNC
        /// </summary>
        /// <param name="partIDsAndSLINums"></param>
        /// <param name="lastrow"></param>
        /// <returns></returns>
        private bool SetCNC(ref TwoObjsCollection partIDsAndSLINums, Row lastrow)
        {
            // Looks up the first pair whose value equals the row's PosNum and reads the CNC_Pos
            // attribute of the tree node named by the pair's key. That value is merged into the
            // row's CncNum text, a ';'-separated list of "countxvalue" entries. It returns true
            // only when a pair was used and removed. It returns false when no pair matches, the
            // attribute is missing, the attribute's name is SLI_POS, or parsing throws (the
            // exception is swallowed).
            try
            {

                foreach (KeyValuePair_ PosNumandSLI in partIDsAndSLINums)
                {
                    //Find Element A in the TreeList to Catch the CNC-Attribute-Value
                    if (int.Parse(PosNumandSLI.mValueObj.ToString()) == int.Parse(lastrow["PosNum"].ToString()))
                    {
                        // Makes the matched node current, so NODE_AttribGet reads from that node.
                        mProj.mRaltaLiaTree.NODE_SetAsCurrent(int.Parse(PosNumandSLI.mKeyObj.ToString()));
                        AttributeW CNC = mProj.mRaltaLiaTree.NODE_AttribGet("CNC_Pos");
                        if (CNC == null)
                        {
                            return false;
                        }
                        // Used as is when the row has no CncNum yet: for a value 7 the cell
                        // becomes "1x7".
                        string lognr = "1x" + CNC.cVal;
                        if (lastrow["CncNum"] != null)
                        {
                            lognr = lastrow["CncNum"].ToString();

                            // A single entry is handled here; several ';'-separated entries are
                            // handled in the else branch.
                            string[] mCncNum = lognr.Split(';');
                            if (mCncNum.Length == 1)
                            {
                                if (mCncNum[0].Length > 1)
                                {
                                    // Examples with value 7: "1x7" becomes "2x7", and "1x9"
                                    // becomes "1x9;1x7". A bare value without an x counts as one
                                    // piece, so "7" becomes "2x7" while "12" becomes "12;7".
                                    string[] anzahlund = mCncNum[0].Split('x');
                                    //only one entry, check if <count> = <cnc value>, then just add to the count
                                    if (anzahlund.Length == 1 && anzahlund[0].ToString() == CNC.cVal.ToString())
                                    {
                                        lognr = "2x" + CNC.cVal;
                                    }
                                    else if (anzahlund.Length == 1)
                                    {
                                        lognr = lognr + ";" + CNC.cVal;
                                    }
                                    else if (anzahlund[1].ToString() == CNC.cVal.ToString())
                                    {
                                        lognr = (int.Parse(anzahlund[0].ToString()) + 1).ToString() + "x" + CNC.cVal;
                                    }
                                    else
                                    {
                                        lognr = lognr + ";1x" + CNC.cVal;
                                    }
                                }
                                else if (lognr != "")
                                {
                                    // A one-character entry: the same value becomes "2x7"; another
                                    // becomes "1x5;1x7".
                                    if (lognr == CNC.cVal)
                                    {
                                        lognr = "2x" + lognr;
                                    }
                                    else
                                    {
                                        lognr = "1x" + lognr + ";1x" + CNC.cVal;
                                    }
                                }
                                else
                                {
                                    lognr = "1x" + CNC.cVal;
                                }
                            }
                            else
                            {
                                // For several entries, the first entry with the same value has its
                                // count raised. Example: "2x7;1x9" with value 9 becomes "2x7;2x9".
                                // If none matches, the value is appended without a count:
                                // "2x7;1x9" with value 5 becomes "2x7;1x9;5".
                                bool yepAdded = false;
                                for (int i = 0; i < mCncNum.Length; i++)
                                {
                                    string[] anzahlund = mCncNum[i].Split('x');
                                    if (anzahlund.Length == 1)
                                    {
                                        if (anzahlund[0].ToString() == CNC.cVal.ToString())
                                        {
                                            mCncNum[i] = "2x" + CNC.cVal;
                                            yepAdded = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (anzahlund[1].ToString() == CNC.cVal.ToString())
                                        {
                                            mCncNum[i] = (int.Parse(anzahlund[0].ToString()) + 1).ToString() + "x" + CNC.cVal;
                                            yepAdded = true;
                                            break;
                                        }
                                    }
                                }

                                if (!yepAdded)
                                {
                                    lognr = lognr + ";" + CNC.cVal;
                                }
                                else
                                {
                                    // Rebuilds the text from the changed array, separating entries
                                    // with ';' and leaving none after the last.
                                    lognr = "";
                                    for (int i = 0; i < (mCncNum.Length); i++)
                                    {
                                        lognr = lognr + mCncNum[i];
                                        if ((i + 1) != mCncNum.Length)
                                            lognr = lognr + ";";
                                    }
                                }

                            }
                        }
                        lastrow["CncNum"] = lognr;
                        //Delete it, so every element will just be added once
                        if (CNC.cName == "SLI_POS")
                        {
                            // The pair is kept, so the same node can be read again for further
                            // pieces, but the caller sees false and falls back to SetCNCAnz.
                            return false;
                        }
                        else
                            partIDsAndSLINums.Remove(PosNumandSLI);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Last chance of finding the cncnum, counts the occurances of cnc nums
        /// </summary>
        /// <param name="lastrow"></param>
        private void SetCNCAnz(Row lastrow)
        {
            // Fallback when SetCNC could not use a pair for a piece: it raises a count in the
            // row's CncNum by reading the count of the first entry. If that count is below the
            // row's Amount, the last entry's count goes up by one: "2x7" with Amount 3 gives
            // "3x7", and "1x7;2x9" gives "1x7;3x9". Otherwise, a single "countxvalue" entry is set
            // to Amount: "5x7" with Amount 3 gives "3x7", while a text with several entries stays
            // as it is.
            try
            {
                if (lastrow["CncNum"] == null)
                    return;
                string lognr = lastrow["CncNum"].ToString();
                if (lognr == "")
                    return;

                // int.Parse of a non-numeric first part throws; the catch logs the message and the
                // cell stays unchanged.
                if (int.Parse(lognr.Split(';')[0].Split('x')[0].ToString()) < int.Parse(lastrow["Amount"].ToString()))
                {
                    string[] mCncNum = lognr.Split(';');
                    if (mCncNum.Length == 1)
                    {
                        if (mCncNum[0].Length > 1)
                        {
                            string[] anzahlund = mCncNum[0].Split('x');
                            if (anzahlund.Length == 2)
                            {
                                lognr = (int.Parse(anzahlund[0].ToString()) + 1).ToString() + "x" + anzahlund[1];
                            }
                        }
                    }
                    else
                    {
                        string[] anzahlund = mCncNum[mCncNum.Length - 1].Split('x');
                        // An entry without an x has no second part, so indexing it throws and is
                        // logged by the catch.
                        mCncNum[mCncNum.Length - 1] = (int.Parse(anzahlund[0].ToString()) + 1).ToString() + "x" + anzahlund[1];

                        lognr = "";
                        for (int i = 0; i < (mCncNum.Length); i++)
                        {
                            lognr = lognr + mCncNum[i];
                            if ((i + 1) != mCncNum.Length)
                                lognr = lognr + ";";
                        }
                    }
                    lastrow["CncNum"] = lognr;
                }
                else
                {
                    string[] mCncNum = lognr.Split(';');
                    if (mCncNum.Length == 1)
                    {
                        if (mCncNum[0].Length > 1)
                        {
                            string[] anzahlund = mCncNum[0].Split('x');
                            if (anzahlund.Length == 2)
                            {
                                lognr = lastrow["Amount"]?.ToString() + "x" + anzahlund[1];
                            }
                        }
                        lastrow["CncNum"] = lognr;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged through Globals rather than ListError, so it does not stop the calling
                // loop.
                Globals.AddError(ex.Message);
            }
        }
        /// <summary>
        /// helper function for BeginnOptimizationProcess87 and stock, fills the output grid mOptiGrid and mFinalOptimizedCollection, and returns number of full length rows added
        /// </summary>
        /// <param name="entries">from calling function prepared list data</param>
        /// <param name="isStock">tells if handling the optimized listing is taken from stock listing, dont overwrite c.t. mFinalOptimizedCollection</param>
        /// <returns>number of full length optimized rows added, -1 on fail</returns>
        int FillOptiGrid(OptimizeListEntryCollection entries, bool isStock)
        {
            // Writes one header row per OptimizedListEntry and one row per part group on its bars.
            // The first part of the first bar shares the header row. When every part on a bar is
            // the same and has the same position number as the previous part, the previous grid
            // row is extended instead of adding a new row.
            try
            {
                if (mOptiGrid == null || entries == null)
                    return -1;

                // A fresh copy of the project's pairs for each call. SetCNC removes used pairs
                // from the copy only, so the main list and the stock list each start with all
                // pairs.
                TwoObjsCollection partIDsAndSLINums = new TwoObjsCollection();
                for (int i = 0; i < mProj.mPartIDsAndSLINums.Count; i++)
                {
                    partIDsAndSLINums.Add(mProj.mPartIDsAndSLINums[i]);
                }

                double mFacCmWid = 0.0;
                double mFacCmHi = 0.0;
                double mFacCmLen = 0.0;
                double mFacLenOnOut = 0.0; //<! converts single lengths of the output list
                double mFacRemainsOnOut = 0.0;

                // Divisors turning centimeter values back into the output grid's units;
                // mFacLenOnOut is applied to single part lengths.
                if (!ListGridManager.GetMeasuresFromGrid(mOptiGrid, mProj.StringMan, ref mFacCmWid, ref mFacCmHi, ref mFacCmLen,
                    ref mFacLenOnOut, ref mFacRemainsOnOut))
                    return -1;


                // Only non-stock header rows are numbered, so a stock call returns 0 on success.
                int number = 0;

                foreach (OptimizedListEntry ole in entries)
                {
                    // The header row gives the bar length, cross-section, material, bar count
                    // (CollCount) and the entry's own CNC text.
                    Row addRow = mOptiGrid.Rows.Add();
                    if (!isStock)
                        addRow["Num"] = ++number;
                    addRow["Length"] = ole.mdLen / mFacCmLen;

                    addRow["Width"] = ole.mdWid / mFacCmWid;
                    addRow["Hight"] = ole.mdHi / mFacCmHi;
                    addRow["Material"] = ole.mMaterial;
                    addRow["Pieces"] = ole.CollCount;
                    addRow["CncNum"] = ole.mCNC;

                    int row = 0;
                    RowData predRD = null;
                    // row is the 1-based bar index within the entry and appears in FromThatLen,
                    // such as "2:".
                    foreach (RowDataCollectionEx rdcEx in ole.MyRowDataLists)
                    {
                        ProfileVal pv = new ProfileVal(rdcEx.mProfName, mXMan);

                        // For round profiles the header's width and height are recomputed from the
                        // entry values and adjusted, once per bar.
                        if (pv.mbRoundCross)
                        {
                            double wid = ole.mdWid / mFacCmWid;
                            double hg = ole.mdHi / mFacCmHi;
                            if (pv.mbRoundCross)
                            {
                                pv.AdjustValues87(ref wid, ref hg);
                            }
                            addRow["Width"] = wid;
                            addRow["Hight"] = hg;
                        }

                        row++;

                        int lastRowEx = -1;
                        bool allSame = false;

                        // predRD carries over from the previous bar, so merging compares a part
                        // with the last part of the preceding bar as well.
                        foreach (RowData tmpRD in rdcEx)
                        {
                            Row lastRow = null;
                            if (predRD == null)
                            {
                                predRD = tmpRD;
                            }
                            else
                            {
                                // allSame stays false for the first part handled in the entry, so
                                // that part is never merged.
                                allSame = rdcEx.AreEntriesAllSame();
                            }


                            // The first part of the entry's first bar is written onto the header
                            // row, not a row of its own.
                            if (row == 1 && lastRowEx < 0)
                                lastRow = addRow;
                            else
                            {
                                if (allSame)
                                    if ((int)predRD.GetSingleVal("PosNum") == (int)tmpRD.GetSingleVal("PosNum"))
                                    {
                                        //add number of pieces to last row
                                        Row tmpPrevRow = mOptiGrid.Rows[mOptiGrid.Rows.Count - 1];
                                        // Merging into the last grid row: the bar's remainder is
                                        // added to Remains, Amount grows by the part's pieces, and
                                        // FromThatLen becomes a range. Example: "1:" followed by
                                        // bar 3 gives "1 - 3:". The tree id is added to the row's
                                        // TagObject.
                                        if (tmpPrevRow != null && tmpPrevRow["Amount"] != null)
                                        {
                                            double doubleReminder;
                                            if (tmpPrevRow["Remains"] == null)
                                                doubleReminder = 0.0;
                                            else
                                                doubleReminder = (double)tmpPrevRow["Remains"];
                                            doubleReminder += rdcEx.mdRemaining;
                                            tmpPrevRow["Remains"] = doubleReminder;

                                            // GetNumFromString reads the first bar number, so a
                                            // range like "1 - 3:" keeps 1 as its start. A value
                                            // below 1 skips the merge and a new row is added.
                                            int prevFrom = GetNumFromString((string)tmpPrevRow["FromThatLen"]);
                                            if (prevFrom >= 1)
                                            {
                                                int pieces = (int)tmpPrevRow["Amount"];
                                                pieces = pieces + (int)tmpRD.GetSingleVal("Pieces");
                                                tmpPrevRow["Amount"] = pieces;
                                                tmpPrevRow["FromThatLen"] = prevFrom.ToString() + " - " + row.ToString() + ":";
                                                (tmpPrevRow.UserData as TagObject).mIDs.Add(tmpRD.TreeID);
                                                // One SetCNC call per piece; failures are not
                                                // followed by SetCNCAnz on this path.
                                                for (int i = (int)tmpRD.GetSingleVal("Pieces"); i >= 1; i--)
                                                {
                                                    //Getting CncNum
                                                    SetCNC(ref partIDsAndSLINums, tmpPrevRow);
                                                }

                                                if (tmpPrevRow["CncNum"] == null)
                                                    continue;
                                                string str = tmpPrevRow["CncNum"].ToString();
                                                // Counts of one are removed for display:
                                                // "1x7;1x9;2x4" becomes "7;9;2x4". SetCNC's branches
                                                // for entries without an x read these bare values
                                                // back as single pieces on later calls.
                                                if (str.Contains(";"))
                                                {
                                                    tmpPrevRow["CncNum"] = str.Replace(@";1x", @";");
                                                }
                                                str = tmpPrevRow["CncNum"].ToString();
                                                if (str.Length > 2 && str.Substring(0, 2) == "1x")
                                                {
                                                    tmpPrevRow["CncNum"] = str.Substring(2);
                                                }
                                                str = tmpPrevRow["CncNum"].ToString();

                                                continue;
                                            }
                                        }
                                    }

                                lastRow = mOptiGrid.Rows.Add();
                                predRD = tmpRD;
                            }
                            // Bar number and remainder are written only on the first row of each
                            // bar; further parts of the same bar leave these cells empty.
                            if (row != lastRowEx)
                            {
                                lastRow["FromThatLen"] = row.ToString() + ":";
                                lastRow["Remains"] = rdcEx.mdRemaining;
                            }
                            lastRowEx = row;
                            lastRow["PosNum"] = (int)tmpRD.GetSingleVal("PosNum");
                            lastRow["PartName"] = (string)tmpRD.GetSingleVal("PartName");
                            int alwaysMore = (int)tmpRD.GetSingleVal("Pieces");
                            lastRow["Amount"] = alwaysMore;
                            double doub = (double)tmpRD.GetSingleVal("Length");
                            // The part length is converted with the output length factor rather
                            // than the list length factor.
                            lastRow["SingleLen"] = doub / mFacLenOnOut;
                            // A new TagObject with only this part's tree id; merges later add ids
                            // to it.
                            lastRow.UserData = new TagObject(-1, -1, tmpRD.TreeID);
                            int cnter = alwaysMore;
                            if (lastRow["Amount"] != null)
                            {
                                // SetCNC runs once per piece. When it cannot place a value,
                                // SetCNCAnz raises an existing count instead.
                                for (; cnter >= 1; cnter--)
                                {
                                    //Getting CncNum
                                    if (!SetCNC(ref partIDsAndSLINums, lastRow))
                                    {
                                        SetCNCAnz(lastRow);
                                    }
                                }

                                if (lastRow["CncNum"] != null)
                                {
                                    string str = lastRow["CncNum"].ToString();
                                    if (str.Contains(";"))
                                    {
                                        lastRow["CncNum"] = str.Replace(@";1x", @";");
                                    }
                                    str = lastRow["CncNum"].ToString();
                                    if (str.Length > 2 && str.Substring(0, 2) == "1x")
                                    {
                                        lastRow["CncNum"] = str.Substring(2);
                                    }
                                    str = lastRow["CncNum"].ToString();
                                }
                            }


                        }
                    }

                }
                // Stock calls leave the optimized collection alone, so BeginSawListFromOptiGrid
                // does not see stock bars.
                if (!isStock)
                    mFinalOptimizedCollection = entries;
                return number;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        int PimpTheGridAtEnd()
        {
            // Converts each row's Remains from centimeters to the output unit and divides it by
            // the number of bars the row stands for. Rows merged by FillOptiGrid hold the summed
            // remainder of a bar range, so the result is the average per bar. Example: Remains 30
            // cm with FromThatLen "1 - 3:" and a factor of 1 becomes 10.
            try
            {
                //always in cm in lists
                double facCmWid = 0.0;
                double facCmHi = 0.0;
                double facCmLen = 0.0;

                double mFacLenOnOut = 0.0; //not necessary here, but demanded from function
                double mFacRemainsOnOut = 0.0; //<! converts the remains of the output list

                if (!ListGridManager.GetMeasuresFromGrid(mOptiGrid, mProj.StringMan, ref facCmWid, ref facCmHi, ref facCmLen,
                    ref mFacLenOnOut, ref mFacRemainsOnOut))
                    return -1;

                if (mOptiGrid.Rows.Count < mOptiGrid.Rows.Fixed)
                    return -1;


                double doubleDivide = 0;
                double doubltReminder = 0;
                int iColl = 0;
                foreach (Row row in mOptiGrid.Rows)
                {
                    if (row.Index >= mOptiGrid.Rows.Fixed)
                    {
                        if (row["SingleLen"] != null && row["Remains"] != null && row["Amount"] != null)
                        {
                            try
                            {
                                // Text containing an x, and remainders below 0.00001 (including
                                // the 0.0 of non-optimized rows), are left as they are.
                                if (row["Remains"].ToString().IndexOf("x") > -1)
                                {
                                    continue;
                                }
                                doubltReminder = System.Convert.ToDouble(row["Remains"]);
                                if (doubltReminder < 0.00001)
                                {
                                    continue;
                                }

                                string fromThat;
                                if (row["FromThatLen"] == null)
                                    fromThat = "";
                                else
                                    fromThat = row["FromThatLen"].ToString();

                                // A two-character text such as "3:" is one bar. Otherwise ':' is
                                // dropped and the text is split at '-': "1 - 3:" gives 3 - 1 + 1 =
                                // 3 bars, and "12:" gives one part and so 1 bar.
                                if (fromThat.Length == 2)
                                {
                                    iColl = 1;
                                }
                                else
                                {
                                    string[] from = fromThat.Replace(':', ' ').Trim().Split('-');
                                    if (from.Length == 1)
                                        iColl = 1;
                                    else
                                        iColl = int.Parse(from[1].Trim()) - int.Parse(from[0].Trim()) + 1;
                                }

                                if (iColl < 1)
                                    continue;

                                doubleDivide = iColl;
                                doubltReminder /= mFacRemainsOnOut;
                                doubltReminder /= doubleDivide;

                                row["Remains"] = doubltReminder;
                            }
                            catch (Exception ex)
                            {
                                // A parse error on one row is logged and the loop goes on with the
                                // next row.
                                ListError.AddErrorToList(ex);
                            }
                        }
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// Appends the parts that were not optimized, each as one line holding both header and part
        /// values, after a blank row and a heading row with the localized noOpti text.
        /// </summary>
        void AddNoneOptimizedToGrid(RowDataCollection coll, int lastNum)
        {
            if (coll == null || coll.Count < 1)
                return;

            if (mOptiGrid == null)
                return;

            try
            {
                //always in cm in lists
                double facCmWid = 0.0;
                double facCmHi = 0.0;
                double facCmLen = 0.0;

                double facCmLenOnOut = 0.0;
                double facRemainsOnOut = 0.0;

                if (!ListGridManager.GetMeasuresFromGrid(mOptiGrid, mProj.StringMan, ref facCmWid, ref facCmHi, ref facCmLen,
                    ref facCmLenOnOut, ref facRemainsOnOut))
                    return;

                // Sorts the passed collection in place, which is mNotOptimizedList, so
                // BeginSawListFromOptiGrid later copies it in this order.
                if (coll.Count > 1)
                    coll.SortByLeng(false);

                // Numbering continues after the optimized rows: a lastNum of 5 starts at 6, and 0
                // or -1 (failure) starts at 1.
                if (lastNum < 1)
                    lastNum = 1;
                else
                    lastNum++;

                //empty row
                Row tmpRow = mOptiGrid.Rows.Add();

                Row noOpti = mOptiGrid.Rows.Add();
                noOpti["Pieces"] = mProj.StringMan.FindStringByKey("noOpti");

                foreach (RowData rd in coll)
                {
                    Row row = mOptiGrid.Rows.Add();
                    row["Num"] = lastNum;
                    lastNum++;

                    row["Pieces"] = rd.MyCount;
                    row["Length"] = rd.MyLen / facCmLen;

                    row["Width"] = rd.MyWid / facCmWid;
                    row["Hight"] = rd.MyHi / facCmHi;
                    row["Material"] = rd.MyMaterial;
                    row["PosNum"] = rd.MyPosNum;
                    row["PartName"] = rd.MyName;
                    row["SingleLen"] = rd.MyLen / facCmLenOnOut;
                    row["Amount"] = rd.MyCount;
                    // Remains is 0.0 because these parts are not cut from bars; PimpTheGridAtEnd
                    // skips them.
                    row["Remains"] = 0.0;
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return;
            }

        }

        /// <summary>
        /// Appends the bars filled from stock after a blank row and a heading row with the
        /// localized Stock text, followed by one more blank row. The bars are grouped by
        /// Optimize_StepThree and written by FillOptiGrid in stock mode, so they get no numbers and
        /// do not replace mFinalOptimizedCollection.
        /// </summary>
        void AddStockCollectionListToGrid()
        {
            if (mTakenFromStock == null || mTakenFromStock.Count < 1)
                return;
            try
            {
                //sort it by length
                mTakenFromStock.sortCollectionsByLen(false);

                // Grouping gathers stock bars of the same width, height, length and material into
                // one output entry.
                OptimizeListEntryCollection orderedStock = Optimize_StepThree(mTakenFromStock);
                if (orderedStock == null)
                    return;
                Row tmpRow = mOptiGrid.Rows.Add();
                Row noOpti = mOptiGrid.Rows.Add();
                noOpti["Pieces"] = mProj.StringMan.FindStringByKey("Stock");
                FillOptiGrid(orderedStock, true);
                tmpRow = mOptiGrid.Rows.Add();
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Sets the length to order for each bar and groups bars again by width, height, order
        /// length and material. Bars are cloned, so the input collection keeps its values. Since
        /// the order length is set per bar, bars of one input entry can end up in different output
        /// entries.
        /// </summary>
        OptimizeListEntryCollection EndOptimize(OptimizeListEntryCollection toOptimize)
        {
            try
            {
                OptimizeListEntryCollection outVal = new OptimizeListEntryCollection();

                ProfileVal pv = null;
                int num = -1;
                foreach (OptimizedListEntry ole in toOptimize)
                {
                    num++;
                    foreach (RowDataCollectionEx rdcEx in ole.MyRowDataLists)
                    {
                        //check if lenght per piece valid for material
                        //if not set it to valid or close to
                        pv = new ProfileVal(rdcEx.mProfName, mXMan);
                        double orderLen = ole.mdLen;
                        double newRemains = rdcEx.mdRemaining;

                        // For profiles not ordered at full length, the bar is shortened to what is
                        // used. Example: a bar of 600 with 150 remaining is ordered at 450 with 0
                        // remaining; with a minimum order of 500 it becomes 500 with 50 remaining.
                        // Rounding adds any change of length to the remainder.
                        if (!pv.mbOrderFullLen && newRemains > 0.0001)
                        {
                            orderLen = rdcEx.mdMyLen - rdcEx.mdRemaining;
                            newRemains = 0.0;
                            if (orderLen < pv.mdMinOrder)
                            {
                                newRemains = pv.mdMinOrder - orderLen;
                                orderLen = pv.mdMinOrder;
                            }
                            if (pv.mbRoundLen)
                            {
                                double roundLen = pv.RoundLen(orderLen);
                                if (Math.Abs(roundLen - orderLen) > 0.0001)
                                {
                                    newRemains += roundLen - orderLen;
                                }
                                orderLen = roundLen;
                            }
                        }

                        OptimizedListEntry existingColl = null;
                        // Finds an entry with the same width, height, order length and material;
                        // if none exists, a new entry is created and added after the bar is placed
                        // in it.
                        outVal.IsEntryInCollection_SameValue(rdcEx.mWid, rdcEx.mHi, orderLen, rdcEx.mMaterial, ref existingColl);
                        bool bCollNew = false;
                        if (existingColl == null)
                        {
                            existingColl = new OptimizedListEntry(orderLen, rdcEx.mWid, rdcEx.mHi, rdcEx.mMaterial);
                            bCollNew = true;
                        }
                        RowDataCollectionEx newRow = rdcEx.Clone();
                        newRow.mdMyLen = orderLen;
                        newRow.mdRemaining = newRemains;
                        existingColl.AddRowDataCollectionToList(newRow);
                        if (bCollNew)
                            outVal.Add(existingColl);
                    }
                }
                // The result is sorted by length, the same way as the other collections in this
                // class.
                outVal.SortByLeng(false);
                return outVal;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }



        /// <summary>
        /// Takes part number pieces and sorts them to a new list, at the end, the old list ois overwritten by the new sorted list and returned
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        RowDataCollectionList OptimizeAllRowsInListLists(RowDataCollectionList list)
        {
            // Turns each group's part rows into bars (RowDataCollectionEx) using the group
            // profile's preferred lengths and addition. It then moves each bar with a remainder to
            // a closer preferred length, and cuts remnants larger than the max blend off the bar.
            // Part RowDatas in the input are changed: Pieces drops to 0 for short parts, and tree
            // ids are rotated.
            try
            {
                if (list == null || mXMan == null)
                    return null;

                ProfileVal pv = null;

                RowDataCollectionList newList = new RowDataCollectionList();

                //foreach RowDataCollection (with the total needed pieces of one part), in the list (every one is one material and one crosssection)
                foreach (RowDataCollection rowDataColl in list)
                {
                    pv = new ProfileVal(rowDataColl.mProfName, mXMan);

                    RowDataCollectionEx rdclex = null;

                    //foreach part number in it
                    foreach (RowData rd in rowDataColl)
                    {
                        // Length and Pieces are unboxed with casts, so they must hold a double and
                        // an int; otherwise the catch logs the error and the method returns null.
                        double myLen = (double)rd.GetSingleVal("Length");
                        int pieces = (int)rd.GetSingleVal("Pieces");

                        double biggestpos = 0;
                        //foreach preferred len if len + addition is already one of those
                        bool needsStock = false;
                        // The preferred list ends at the first 0.0 entry. biggestpos is the
                        // largest length seen up to there.
                        for (int j = 0; j < pv.mdPreferedLenList.Count; j++)
                        {
                            if (pv.mdPreferedLenList[j] == 0.0)
                                break;

                            biggestpos = Math.Max(biggestpos, pv.mdPreferedLenList[j]);
                            // Exact match of length plus addition with a preferred length: each
                            // piece gets its own bar of that length with no remainder. Example:
                            // preferred 600, addition 2, part 598 gives one 600 bar per piece.
                            if (myLen + pv.mdAddition == pv.mdPreferedLenList[j])
                            {
                                for (int z = 0; z < pieces; z++)
                                {
                                    //add a new, with ful len of preferedlen
                                    rdclex = new RowDataCollectionEx(rowDataColl.mProfName, rowDataColl.mMaterial, rowDataColl.mWid, rowDataColl.mHi, rowDataColl.mID, pv.mdPreferedLenList[j], 0.0);
                                    // Each single-piece RowData takes the first tree id. That id
                                    // is removed from the front and the new RowData's TreeID is
                                    // appended at the back, so the next piece starts from the
                                    // following id.
                                    RowData tmpOne = new RowData(rd.myVals, rd.MyPosNum, rd.TagObj.mIDs[0]);
                                    tmpOne.SetSingleVal("Pieces", 1);
                                    rd.TagObj.mIDs.RemoveAt(0);
                                    rd.TagObj.mIDs.Add(tmpOne.TreeID);

                                    rdclex.Add(tmpOne);
                                    newList.Add(rdclex);
                                    needsStock = true;
                                }
                            }
                        }

                        if (needsStock)
                            continue;

                        // Parts at least as long as the largest preferred length minus the
                        // addition (within 0.000001) each get a bar of their own length with no
                        // remainder.
                        if (myLen - 0.000001 >= biggestpos - pv.mdAddition)
                        {
                            for (int z = 0; z < pieces; z++)
                            {
                                //add a new one with its own length
                                rdclex = new RowDataCollectionEx(rowDataColl.mProfName, rowDataColl.mMaterial, rowDataColl.mWid, rowDataColl.mHi, rowDataColl.mID, myLen, 0.0);
                                RowData tmpOne = new RowData(rd.myVals, rd.MyPosNum, rd.TagObj.mIDs[0]);
                                tmpOne.SetSingleVal("Pieces", 1);
                                rd.TagObj.mIDs.RemoveAt(0);
                                rd.TagObj.mIDs.Add(tmpOne.TreeID);

                                rdclex.Add(tmpOne);
                                newList.Add(rdclex);
                            }
                            continue;
                        }

                        // Parts at least as long as the first preferred length minus the addition
                        // get the smallest preferred length L with L minus the addition at or
                        // above the part length, one bar per piece, with a remainder of L minus
                        // length minus addition. Example: list 300, 600, 450 with addition 2 and
                        // part 350: sorted 300, 450, 600; 298 is too short, 448 fits, so the bar
                        // is 450 with a remainder of 98.
                        if (myLen - 0.000001 >= pv.mdPreferedLenList[0] - pv.mdAddition)
                        {
                            double lenAddMatchesNextBigger = 0.0;
                            List<double> tmpList = new List<double>();
                            for (int j = 0; j < pv.mdPreferedLenList.Count; j++)
                            {
                                tmpList.Add(pv.mdPreferedLenList[j]);
                            }
                            tmpList.Sort();
                            for (int j = 0; j < tmpList.Count; j++)
                            {
                                if (tmpList[j] - pv.mdAddition >= myLen - 0.000001)
                                {
                                    lenAddMatchesNextBigger = tmpList[j];
                                    break;
                                }
                            }

                            for (int z = 0; z < pieces; z++)
                            {
                                rdclex = new RowDataCollectionEx(rowDataColl.mProfName, rowDataColl.mMaterial, rowDataColl.mWid, rowDataColl.mHi, rowDataColl.mID, lenAddMatchesNextBigger, lenAddMatchesNextBigger - myLen - pv.mdAddition);
                                RowData tmpOne = new RowData(rd.myVals, rd.MyPosNum, rd.TagObj.mIDs[0]);
                                tmpOne.MyLen = myLen;
                                tmpOne.SetSingleVal("Pieces", 1);
                                rd.TagObj.mIDs.RemoveAt(0);
                                rd.TagObj.mIDs.Add(tmpOne.TreeID);

                                rdclex.Add(tmpOne);
                                newList.Add(rdclex);
                            }
                            continue;
                        }

                        // Shorter parts first fill bars already in newList that Compare accepts
                        // for the part, using the space left on them.
                        foreach (RowDataCollectionEx one in newList)
                        {
                            if (one.Compare(rd, true))
                            {
                                if ((int)rd.GetSingleVal("Pieces") <= 0)
                                    break;
                                AddPiecesToOneLengUntilFull(one, rd);
                            }
                        }
                        // Further bars of the first preferred length are opened, with the addition
                        // reserved once per bar. Example: preferred 600, addition 2, seven parts
                        // of 100: the first bar takes 5 (598 / 100) and keeps 98; the next takes 2
                        // and keeps 398.
                        while (true)
                        {
                            if ((int)rd.GetSingleVal("Pieces") <= 0)
                                break;

                            rdclex = new RowDataCollectionEx(rowDataColl.mProfName, rowDataColl.mMaterial, rowDataColl.mWid, rowDataColl.mHi, rowDataColl.mID, pv.mdPreferedLenList[0], pv.mdPreferedLenList[0] - pv.mdAddition);
                            if (AddPiecesToOneLengUntilFull(rdclex, rd) < 0)
                                break; //pieces < than preferdlen, rest of the pieces is in remains
                            newList.Add(rdclex);
                        }
                    }
                }

                //foreach entry
                foreach (RowDataCollection rdc in newList)
                {
                    if (rdc is RowDataCollectionEx)
                    {
                        // pv is swapped only when the profile name changes; before this loop it
                        // holds the last group's profile.
                        if (pv.mName != rdc.mProfName)
                            pv = new ProfileVal(rdc.mProfName, mXMan);
                        RowDataCollectionEx helper = rdc as RowDataCollectionEx;
                        // A bar with a remainder is moved to the preferred length that best fits
                        // its used length (which includes the addition). An exact match wins at
                        // once. Otherwise, each longer length that leaves a smaller remainder
                        // replaces the current one. Example: bar 600 with 98 remaining (used 502)
                        // and list 300, 600, 550: 600 gives no gain, 550 gives a remainder of 48,
                        // so the bar becomes 550 with 48 remaining.
                        if (helper.mdRemaining != 0.0)
                        {
                            //fine tune len to closest prefered len:
                            double orderedLenWithoutRemaining = helper.mdMyLen - helper.mdRemaining;

                            for (int j = 0; j < pv.mdPreferedLenList.Count; j++)
                            {
                                if (pv.mdPreferedLenList[j] == orderedLenWithoutRemaining)
                                {
                                    //new len fits exactly
                                    helper.mdMyLen = pv.mdPreferedLenList[j];
                                    helper.mdRemaining = pv.mdPreferedLenList[j] - orderedLenWithoutRemaining;
                                    break;
                                }
                                else if (pv.mdPreferedLenList[j] > orderedLenWithoutRemaining)
                                {
                                    //check if lower is closer
                                    if (helper.mdRemaining > pv.mdPreferedLenList[j] - orderedLenWithoutRemaining)
                                    {
                                        helper.mdMyLen = pv.mdPreferedLenList[j];
                                        helper.mdRemaining = pv.mdPreferedLenList[j] - orderedLenWithoutRemaining;
                                    }
                                }
                            }
                        }
                    }
                }

                for (int i = 0; i < newList.Count; i++)
                {
                    RowDataCollectionEx helper = newList[i];
                    if (pv.mName != helper.mProfName)
                        pv = new ProfileVal(helper.mProfName, mXMan);
                    // Remnants larger than the max blend are cut off the ordered length instead of
                    // being kept. A max blend of zero turns this off. Each bar uses the limit of
                    // its own profile.
                    if (pv.mdMaxBlend != 0.0 && helper.mdRemaining > pv.mdMaxBlend)
                    {
                        // Example: max blend 50, a bar of 600 with 80 remaining becomes 520 with 0
                        // remaining.
                        helper.mdMyLen -= helper.mdRemaining;
                        helper.mdRemaining = 0.0;
                    }
                }

                return newList;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// collection entries with remainings bigger length are moved to optilist, rest is left in collex RowDataCollectionEx
        /// </summary>
        /// <param name="optiList"></param>
        /// <param name="colEx"></param>
        /// <param name="preferedLenList"></param>
        public void AddInList(RowDataCollectionList optiList, ref RowDataCollectionEx colEx, double preferedLenList)
        {
            // Places the pieces of colEx's first row: first one piece into each collection of
            // optiList whose remainder is at least the part length, then the rest into new
            // collections. A collection that already has a row of that length gets its count
            // raised; otherwise a single-piece clone is added. Placement stops as soon as the
            // count reaches 0.
            for (int i = 0; i < optiList.Count; i++)
            {
                if (colEx[0].MyCount == 0)
                    break; //number 1 in colEx[0]
                if (optiList[i].mdRemaining >= colEx[0].MyLen)
                {
                    bool expand = false;
                    for (int j = 0; j < optiList[i].Count; j++)
                    {
                        if (optiList[i][j].MyLen == colEx[0].MyLen)
                        {
                            expand = true;
                            optiList[i][j].MyCount = optiList[i][j].MyCount + 1;
                            colEx[0].MyCount--;
                            break;
                        }
                    }
                    if (!expand)
                    {
                        RowData rowData = colEx[0].Clone();
                        rowData.MyCount = 1;
                        colEx[0].MyCount--;
                        optiList[i].Add(rowData);
                    }

                }
            }

            //as many as possible are added at one time
            while (colEx[0].MyCount != 0)
            {
                // Each new collection holds as many pieces as fit into the preferred length, at
                // least 1 and at most what is left. Example: preferred 600, part 250, 5 pieces
                // gives collections of 2, 2 and 1. Clones of colEx keep only their first row.
                int help = (int)(preferedLenList / colEx[0].MyLen);
                if (help < 1)
                    help = 1;
                if (help > colEx[0].MyCount)
                    help = colEx[0].MyCount;
                RowDataCollection rdc = colEx.Clone();
                rdc[0].MyCount = help;
                while (rdc.Count > 1)
                    rdc.RemoveAt(1);
                optiList.Add(rdc);
                colEx[0].MyCount -= help;
            }
        }


        /// <summary>
        /// called in OptimizeAllRowsInListLists, adds as much pieces as possible to a specified part number, and deletes the pieces from it
        /// </summary>
        /// <param name="oneLeng">RowDataCollectionEx, where pieces are added pieces, remainings are overwritten</param>
        /// <param name="rd">Rowdate, that holds how many pieces, they are deleted after transfer</param>
        /// <returns>count added pieces or -1 on fail</returns>
        int AddPiecesToOneLengUntilFull(RowDataCollectionEx oneLeng, RowData rd)
        {
            // Moves as many pieces of rd as fit into the bar's remainder and returns that number.
            // Example: remaining 598, part 100, 7 pieces: 5 are moved, 98 remains, and rd keeps 2.
            // A length of 0 or less returns -1, which ends the bar-opening loop in
            // OptimizeAllRowsInListLists.
            try
            {
                double len = (double)rd.GetSingleVal("Length");
                if (len <= 0.0)
                    return -1;

                int pieces = (int)rd.GetSingleVal("Pieces");
                int allowedPieces = (int)(oneLeng.mdRemaining / len);
                if (allowedPieces >= pieces)
                    allowedPieces = pieces;

                // The entry is added even when nothing fits, with a Pieces value of 0. The tree
                // ids of rd are rotated as in OptimizeAllRowsInListLists.
                RowData tmpOne = new RowData(rd.myVals, rd.MyPosNum, rd.TagObj.mIDs[0]);
                tmpOne.SetSingleVal("Pieces", allowedPieces);

                oneLeng.Add(tmpOne);
                oneLeng.mdRemaining -= (len * allowedPieces);

                rd.SetSingleVal("Pieces", pieces - allowedPieces);
                rd.TagObj.mIDs.RemoveAt(0);
                rd.TagObj.mIDs.Add(tmpOne.TreeID);
                return allowedPieces;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// Gathers bars with the same width, height, length and material into one
        /// OptimizedListEntry. The first bar of an entry sets its values, and the bars themselves,
        /// not clones, are added. Every element must be a RowDataCollectionEx; any other type
        /// throws in the foreach, is logged and yields null.
        /// </summary>
        OptimizeListEntryCollection Optimize_StepThree(RowDataCollectionList optiLst_Step2)
        {
            try
            {
                if (optiLst_Step2 == null)
                    return null;
                OptimizeListEntryCollection outVal = new OptimizeListEntryCollection();

                double wid;
                double hi;
                double len = 0.0;
                string mat = "";

                foreach (RowDataCollectionEx row in optiLst_Step2)
                {
                    OptimizedListEntry existingColl = null;
                    wid = row.mWid;
                    hi = row.mHi;
                    len = row.mdMyLen;
                    mat = row.mMaterial;
                    outVal.IsEntryInCollection_SameValue(wid, hi, len, mat, ref existingColl);
                    bool bCollMew = false;
                    if (existingColl == null)
                    {
                        existingColl = new OptimizedListEntry();
                        existingColl.SetValuesFromRowDataColl(row);
                        bCollMew = true;
                    }

                    existingColl.AddRowDataCollectionToList(row);
                    if (bCollMew)
                        outVal.Add(existingColl);

                }

                return outVal;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// if there is a non numerical at the end out is "-1"
        /// </summary>
        /// <param name="s">string to test</param>
        /// <returns>return number at end of string</returns>
        int GetNumFromString(string s)
        {
            // Reads the number in front of the first space or colon: "3:" gives 3, "1 - 3:" gives
            // 1. Null, empty text or text without a separator gives -1, and a non-numeric start is
            // logged and gives -1.
            try
            {
                if (s == null || s.Length < 1)
                    return -1;
                int pos = s.IndexOfAny(new char[2] { ' ', ':' });

                if (pos < 0)
                    return -1;
                return Int32.Parse(s.Remove(pos, s.Length - pos));
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// Reads the stock from the stock node's pce children through its own XmlManager, separate
        /// from mXMan. Each child with exactly six attributes becomes one RowData; other children
        /// are skipped. When no piece is read, mStock is set to null so PiecesFromStockInFlexRow
        /// returns 0.
        /// </summary>
        bool LoadStockFromXml()
        {
            try
            {
                XmlManager man = new XmlManager(mProj, false);
                XmlNode root = man.GetNamedNode("stock");
                if (root == null)
                    return false;
                XmlNodeList lst = root.SelectNodes("pce");
                if (lst == null || lst.Count < 1)
                    return false;
                bool loadAllCols = new ListPrintingDefaultsObject(eListTypes.stock, mProj.ProjDefaults.XmlMan).AllCollectionsFilled;

                mStock = new RowDataCollection();

                foreach (XmlNode node in lst)
                {
                    object[] row = CreateOjectArrayFromNodeAttribs(node, man);

                    if (row != null && row.Length >= 1)
                    {
                        RowData rowData = new RowData(mProj, row);
                        mStock.Add(rowData);
                    }
                }

                if (mStock.Count < 1)
                {
                    mStock = null;
                    return false;
                }
                // Stock is sorted by length, the same way as the other collections here.
                mStock.SortByLeng(false);

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Takes pieces of one grid row from stock, one at a time, and returns how many were
        /// placed. It stops at the first piece that fits nowhere. Placed pieces go on bars kept in
        /// mTakenFromStock; used stock entries are counted down in mStock and removed at zero.
        /// </summary>
        int PiecesFromStockInFlexRow(Row flexRow, double facCmLen, double facCmWid, double facCmHi)
        {
            try
            {
                if (mStock == null)
                    return 0;
                if (mTakenFromStock == null)
                    mTakenFromStock = new RowDataCollectionList();
                //count all the pieces in stock, remove them from stock and save the RowCollectionEx to mTakenFromStock
                RowData srcRD = new RowData(flexRow, mProj.ProjDefaults.DecimalPoints, facCmWid, facCmHi, facCmLen);
                double myLen = srcRD.MyLen;
                int loops = srcRD.MyCount;
                int cnt = 0;
                for (; cnt < loops; cnt++)
                {
                    RowDataCollectionEx inUsed = mTakenFromStock.GetSameMatCrossRowCollEx_WhereRemainLenBigger(srcRD.MyMaterial, srcRD.MyWid, srcRD.MyHi, srcRD.MyLen);
                    RowData fromStock = mStock.Find_Mat_Wid_Hi_Same_LenWithinTol(srcRD);

                    if (fromStock == null && inUsed == null)
                        break;

                    // 1E+16 stands for a missing option, so the other side wins. The started bar
                    // or the stock piece leaving the smaller leftover is chosen, and the started
                    // bar wins ties. Example: part 120 with a started bar at 180 remaining
                    // (leftover 60) and a stock piece of 300 (leftover 180) goes onto the started
                    // bar.
                    double remDif = 1E+16;
                    if (fromStock != null)
                        remDif = fromStock.MyLen - myLen;
                    double colDif = 1E+16;
                    if (inUsed != null)
                        colDif = inUsed.mdRemaining - myLen;

                    if (colDif <= remDif)
                    {
                        RowData sameEntry = inUsed.GetSameValsRowData(srcRD);
                        if (sameEntry != null)
                        {
                            sameEntry.ChangeCountbyOne(true);
                            inUsed.mdRemaining -= myLen;
                        }
                        else
                        {
                            RowData addMyOne = srcRD.Clone();
                            addMyOne.MyCount = 1;
                            inUsed.Add(addMyOne);
                            inUsed.mdRemaining -= myLen;
                        }
                    }
                    else if (fromStock != null)
                    {
                        int posNum = srcRD.MyPosNum;
                        // A stock piece opens a new bar whose length and remainder are the stock
                        // length; the part then takes its length off the remainder. Example: stock
                        // 300, part 120, remainder 180. The part keeps the row's position number,
                        // name and length.
                        RowDataCollectionEx forInUsed = new RowDataCollectionEx(fromStock.MyName, fromStock.MyMaterial, fromStock.MyWid, fromStock.MyHi, posNum, fromStock.MyLen, fromStock.MyLen);
                        RowData addThis = fromStock.Clone();
                        addThis.MyCount = 1;
                        addThis.MyPosNum = srcRD.MyPosNum;
                        addThis.MyName = srcRD.MyName;
                        addThis.MyLen = myLen;
                        forInUsed.Add(addThis);
                        forInUsed.mdRemaining -= myLen;
                        mTakenFromStock.Add(forInUsed);
                        fromStock.ChangeCountbyOne(false);
                        if (fromStock.MyCount == 0)
                        {
                            int foundIndex = mStock.IndexOf(fromStock);
                            if (foundIndex > -1)
                                mStock.RemoveAt(foundIndex);
                        }
                    }
                }
                return cnt;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }

        /// <summary>
        /// Builds the value array for a stock RowData from a node's attributes by position.
        /// Position 0 is text, 1 is an int, 2 to 4 are doubles, and 5 is text; the numbers are read
        /// by attribute name through the XmlManager. Nodes without exactly six attributes give
        /// null.
        /// </summary>
        object[] CreateOjectArrayFromNodeAttribs(XmlNode xn, XmlManager xman)
        {
            try
            {
                if (xn == null)
                    return null;
                if (xn.Attributes == null || xn.Attributes.Count != 6)
                    return null;
                object[] output = new object[xn.Attributes.Count];
                output[0] = xn.Attributes[0].InnerText;
                output[1] = xman.GetNamedIntFromAttributes(xn, xn.Attributes[1].Name);
                output[2] = xman.GetNamedDoubleFromAttributes(xn, xn.Attributes[2].Name);
                output[3] = xman.GetNamedDoubleFromAttributes(xn, xn.Attributes[3].Name);
                output[4] = xman.GetNamedDoubleFromAttributes(xn, xn.Attributes[4].Name);
                output[5] = xn.Attributes[5].InnerText;
                return output;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        #endregion helper functions
    }
}
