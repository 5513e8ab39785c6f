/*
 * Holds column layout defaults (captions, pixel widths, visibility flags, measure-unit names and a
 * show-on-view number) for four grids beyond the base class's comps grid: summary, boards, walls,
 * and windows and doors. ConstructDefault checks the list type and finds the XML child of "lists"
 * named after it. It passes the "comps" child to the base fill, then reads the four extra grids in
 * FillMassesCollections. SaveToXml writes the same data back per child node, and Clone deep-copies
 * every collection into an object that shares the same XmlManager.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverLists.ListRender;

namespace BeaverLists.CommonList
{
    public class MassesListPrintingDefaultsHrbObject : ListPrintingDefaultsObject
    {
        #region Members
        /// <summary>
        /// Each grid keeps four parallel collections loaded from the attributes of its "caps",
        /// "width", "visi" and "units" subnodes; entries at the same position describe one column.
        /// </summary>
        private stringCollection mSumHeaders;
        private intCollection mSumWidth;
        private intCollection mSumVisi;
        private stringCollection mSumMeasureUnits;

        private stringCollection mBoardHeaders;
        private intCollection mBoardsWidth;
        private intCollection mBoardsVisi;
        private stringCollection mBoardMeasurUnits;

        private stringCollection mWallsHeaders;
        private intCollection mWallsWidth;
        private intCollection mWallsVisi;
        private stringCollection mWallMeasureUnits;

        private stringCollection mWinsDoorsHeader;
        private intCollection mWinsDoorsWidth;
        private intCollection mWinsDoorsVisi;
        private stringCollection mWinsDoorsMeasureUnits;

        /// <summary>
        /// One number per grid, read from the first attribute of that grid's node and written back
        /// by SaveToXml through SaveIntAttribToNode.
        /// </summary>
        private int mShowOnViewComps;
        private int mShowOnViewSummary;
        private int mShowOnViewBoards;
        private int mShowOnViewWall;
        private int mShowOnViewWinDoor;
        #endregion

        #region ctor
        //######################### ctor ###########################

        protected MassesListPrintingDefaultsHrbObject()
        { //can't be used, since has not XmlManager
        }
        /// <summary>
        /// The XmlManager passed here is what ConstructDefault and SaveToXml read and write; the
        /// parameterless constructor leaves it unset and is used only by Clone, which sets it
        /// afterwards.
        /// </summary>
        public MassesListPrintingDefaultsHrbObject(eListTypes listTyp, XmlManager xMan)
            : base(listTyp, xMan)
        {
        }
        #endregion

        #region Properties
        //######################### Properties ###########################
        public override stringCollection SumHeaders
        {
            // Returns the stored collection itself, not a copy, so changes made by a caller change
            // this object's layout; the same holds for all the collection properties below.
            get
            {
                return this.mSumHeaders;
            }
        }
        public override intCollection SumWidth
        {
            get
            {
                return this.mSumWidth;
            }
        }
        public override intCollection SumVisibles
        {
            get
            {
                return this.mSumVisi;
            }
        }
        public override stringCollection MeasureUnitsSum
        {
            get
            {
                return this.mSumMeasureUnits;
            }
        }

        public override stringCollection BoardHeaders
        {
            get
            {
                return this.mBoardHeaders;
            }
        }
        public override intCollection BoardWidth
        {
            get
            {
                return this.mBoardsWidth;
            }
        }
        public override intCollection BoardVisibles
        {
            get
            {
                return this.mBoardsVisi;
            }
        }
        public override stringCollection MeasureUnitsBoards
        {
            get
            {
                return this.mBoardMeasurUnits;
            }
        }

        public override stringCollection WallHeaders
        {
            get
            {
                return this.mWallsHeaders;
            }
        }
        public override intCollection WallWidth
        {
            get
            {
                return this.mWallsWidth;
            }
        }
        public override intCollection WallVisibles
        {
            get
            {
                return this.mWallsVisi;
            }
        }
        public override stringCollection MeasureUnitsWalls
        {
            get
            {
                return this.mWallMeasureUnits;
            }
        }

        public override stringCollection WinDoorHeaders
        {
            get
            {
                return this.mWinsDoorsHeader;
            }
        }
        public override intCollection WinDoorWidth
        {
            get
            {
                return this.mWinsDoorsWidth;
            }
        }
        public override intCollection WinDoorVisibles
        {
            get
            {
                return this.mWinsDoorsVisi;
            }
        }
        public override stringCollection MeasureUnitsWinDoors
        {
            get
            {
                return this.mWinsDoorsMeasureUnits;
            }
        }

        /// <summary>
        /// Plain read/write pairs; SaveToXml persists these values and Clone copies them.
        /// </summary>
        public override int ShowOnViewComps
        {
            get { return mShowOnViewComps; }
            set { mShowOnViewComps = value; }
        }
        public override int ShowOnViewSummary
        {
            get { return mShowOnViewSummary; }
            set { mShowOnViewSummary = value; }
        }
        public override int ShowOnViewBoards
        {
            get { return mShowOnViewBoards; }
            set { mShowOnViewBoards = value; }
        }
        public override int ShowOnViewWall
        {
            get { return mShowOnViewWall; }
            set { mShowOnViewWall = value; }
        }
        public override int ShowOnViewWinDoor
        {
            get { return mShowOnViewWinDoor; }
            set { mShowOnViewWinDoor = value; }
        }

        #endregion

        #region ConstructDefault
        /// <summary>
        /// Reads this object's layout from XML and returns whether every grid loaded. The list type
        /// must be massesHRB or massesOther, because its name selects the child of "lists"; any
        /// other type returns false at once. The "error" and "all" checks are already covered by
        /// that rule.
        /// </summary>
        protected override bool ConstructDefault()
        {
            try
            {
                if ((this.mListTyp == eListTypes.error) ||     //bad call from extern
                        (this.mListTyp == eListTypes.all) ||      //bad call from extern
                            ((this.mListTyp != eListTypes.massesHRB) &&      //bad call from extern
                            (this.mListTyp != eListTypes.massesOther)))      //bad call from extern
                {
                    return false;
                }
                XmlNode holdNode = this.mXman.GetNamedNode("lists");
                if (holdNode == null)
                {
                    return false;
                }
                XmlNode node = null;
                string listType = this.mListTyp.ToString();


                node = holdNode.SelectSingleNode(listType);
                if (node == null)
                {
                    return false;
                }
                // The masses grids are read only if the comps grid loaded, but LoadGlobalsFromXml
                // runs even when either fill failed; the result still reports the failure.
                bool b = FillAllCollections(node);
                if (b == true)
                {
                    b = FillMassesCollections(node);
                }
                this.LoadGlobalsFromXml();
                return b;
            }
            catch (Exception ex)
            {
                // AddErrorToList always returns false, so an exception logs the error and reports
                // failure.
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion

        #region others
        /// <summary>
        /// Builds the copy with the parameterless constructor and then sets the list type and the
        /// XmlManager directly. Both objects therefore use the same manager instance while owning
        /// separate collections. Returns null, after logging, only if something outside
        /// CopyCollections throws.
        /// </summary>
        public override ListPrintingDefaultsObject Clone()
        {
            try
            {
                MassesListPrintingDefaultsHrbObject newObj = new MassesListPrintingDefaultsHrbObject();
                newObj.mListTyp = this.mListTyp;
                newObj.mXman = this.mXman;
                CopyCollections(ref newObj);
                return newObj;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Narrows the masses list node to its "comps" child so the base fill reads the comps grid
        /// at the same depth as a plain list's node.
        /// </summary>
        protected override bool FillAllCollections(XmlNode theListNode)
        {
            try
            {
                XmlNode node = theListNode.SelectSingleNode("comps");
                if (node == null)
                {
                    return false;
                }
                return base.FillAllCollections(node);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// True only when each of the sixteen grid collections here exists and has at least one
        /// entry, and the base class's own check also passes.
        /// </summary>
        public override bool AllCollectionsFilled
        {
            get
            {
                if ((this.mSumHeaders == null) || (this.mSumHeaders.Count < 1) ||
                    (this.mSumWidth == null) || (this.mSumWidth.Count < 1) ||
                    (this.mSumVisi == null) || (this.mSumVisi.Count < 1) ||
                    (this.mSumMeasureUnits == null) || (this.mSumMeasureUnits.Count < 1) ||
                    //Boards
                    (this.mBoardHeaders == null) || (this.mBoardHeaders.Count < 1) ||
                    (this.mBoardsWidth == null) || (this.mBoardsWidth.Count < 1) ||
                    (this.mBoardsVisi == null) || (this.mBoardsVisi.Count < 1) ||
                    (this.mBoardMeasurUnits == null) || (this.mBoardMeasurUnits.Count < 1) ||
                    //Walls
                    (this.mWallsHeaders == null) || (this.mWallsHeaders.Count < 1) ||
                    (this.mWallsWidth == null) || (this.mWallsWidth.Count < 1) ||
                    (this.mWallsVisi == null) || (this.mWallsVisi.Count < 1) ||
                    (this.mWallMeasureUnits == null) || (this.mWallMeasureUnits.Count < 1) ||
                    //Wins & Doors
                    (this.mWinsDoorsHeader == null) || (this.mWinsDoorsHeader.Count < 1) ||
                    (this.mWinsDoorsWidth == null) || (this.mWinsDoorsWidth.Count < 1) ||
                    (this.mWinsDoorsVisi == null) || (this.mWinsDoorsVisi.Count < 1) ||
                    (this.mWinsDoorsMeasureUnits == null) || (this.mWinsDoorsMeasureUnits.Count < 1)
                    )
                {
                    return false;
                }
                return base.AllCollectionsFilled;
            }
        }
        /// <summary>
        /// Writes each child of this list's XML node back from the collection set its name selects.
        /// The node needs at least five children. A child with an unknown name ends the save with
        /// false, but children handled before it have already been written. SaveGlobalToXml runs
        /// only after every child succeeds.
        /// </summary>
        public override bool SaveToXml()
        {
            try
            {
                if (this.mXman == null)
                {
                    return false;
                }
                XmlNode node = null;
                if (!this.mXman.GetListsNode(ref node, this.mListTyp.ToString()))
                {
                    return false;
                }
                if ((node == null) || (node.ChildNodes.Count < 5))
                {
                    return false;
                }
                foreach (XmlNode sNode in node.ChildNodes)
                {
                    stringCollection colCaps = null;
                    intCollection colWidth = null;
                    intCollection colVisi = null;
                    stringCollection colMeasureUnits = null;

                    switch (sNode.Name)
                    {
                        case "comps":
                            colCaps = this.mColCaptions;
                            colWidth = this.mColWidthPixel;
                            colVisi = this.mColVisible;
                            colMeasureUnits = this.mMeasureUnits;
                            // The comps grid uses the base class collections, while the other four
                            // cases use the fields of this class.
                            this.mXman.SaveIntAttribToNode(sNode, mShowOnViewComps);

                            break;

                        case "summary":
                            colCaps = this.mSumHeaders;
                            colWidth = this.mSumWidth;
                            colVisi = this.mSumVisi;
                            colMeasureUnits = this.mSumMeasureUnits;
                            this.mXman.SaveIntAttribToNode(sNode, mShowOnViewSummary);
                            break;

                        case "boards":
                            colCaps = this.mBoardHeaders;
                            colWidth = this.mBoardsWidth;
                            colVisi = this.mBoardsVisi;
                            colMeasureUnits = this.mBoardMeasurUnits;
                            this.mXman.SaveIntAttribToNode(sNode, mShowOnViewBoards);
                            break;

                        case "walls":
                            colCaps = this.mWallsHeaders;
                            colWidth = this.mWallsWidth;
                            colVisi = this.mWallsVisi;
                            colMeasureUnits = this.mWallMeasureUnits;
                            this.mXman.SaveIntAttribToNode(sNode, mShowOnViewWall);
                            break;

                        case "winsDoors":
                            colCaps = this.mWinsDoorsHeader;
                            colWidth = this.mWinsDoorsWidth;
                            colVisi = this.mWinsDoorsVisi;
                            colMeasureUnits = this.mWinsDoorsMeasureUnits;
                            this.mXman.SaveIntAttribToNode(sNode, mShowOnViewWinDoor);
                            break;

                        default:
                            return false;
                    }
                    // Each save call is the left operand of &&, so it always runs even after an
                    // earlier failure. Only caps, width and visi decide the result; the units save
                    // does not.
                    bool isOk = this.mXman.SaveStringCollToNodeAttribs(sNode, "caps", colCaps);
                    isOk = this.mXman.SaveIntCollToNodeAttribs(sNode, "width", colWidth) && isOk;
                    isOk = this.mXman.SaveIntCollToNodeAttribs(sNode, "visi", colVisi) && isOk;
                    this.mXman.SaveStringCollToNodeAttribs(sNode, "units", colMeasureUnits);
                    if (isOk == false)
                    {
                        return false;
                    }
                }
                this.SaveGlobalToXml();
                return (true);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Copies the base class collections and scalars as well as this class's, so the clone
        /// needs nothing from the base beyond construction. If a copy step throws, the error is
        /// logged and the remaining fields of newObj stay unset.
        /// </summary>
        private void CopyCollections(ref MassesListPrintingDefaultsHrbObject newObj)
        {
            try
            {
                newObj.mColCaptions = this.CopyStringCol(this.mColCaptions);
                newObj.mColWidthPixel = this.CopyIntCol(this.mColWidthPixel);
                newObj.mColVisible = this.CopyIntCol(this.mColVisible);
                newObj.mMeasureUnits = this.CopyStringCol(this.mMeasureUnits);
                newObj.mSumColor = this.mSumColor;
                newObj.mShowOnView = this.mShowOnView;
                newObj.mCreateRoofOnOneSide = this.mCreateRoofOnOneSide;
                newObj.mSumHeaders = this.CopyStringCol(this.mSumHeaders);
                newObj.mSumWidth = this.CopyIntCol(this.mSumWidth);
                newObj.mSumVisi = this.CopyIntCol(this.mSumVisi);
                newObj.mSumMeasureUnits = this.CopyStringCol(this.mSumMeasureUnits);
                newObj.mBoardHeaders = this.CopyStringCol(this.mBoardHeaders);
                newObj.mBoardsWidth = this.CopyIntCol(this.mBoardsWidth);
                newObj.mBoardsVisi = this.CopyIntCol(this.mBoardsVisi);
                newObj.mBoardMeasurUnits = this.CopyStringCol(this.mBoardMeasurUnits);
                newObj.mWallsHeaders = this.CopyStringCol(this.mWallsHeaders);
                newObj.mWallsWidth = this.CopyIntCol(this.mWallsWidth);
                newObj.mWallsVisi = this.CopyIntCol(this.mWallsVisi);
                newObj.mWallMeasureUnits = this.CopyStringCol(this.mWallMeasureUnits);
                newObj.mWinsDoorsHeader = this.CopyStringCol(this.mWinsDoorsHeader);
                newObj.mWinsDoorsWidth = this.CopyIntCol(this.mWinsDoorsWidth);
                newObj.mWinsDoorsVisi = this.CopyIntCol(this.mWinsDoorsVisi);
                newObj.mWinsDoorsMeasureUnits = this.CopyStringCol(this.mWinsDoorsMeasureUnits);

                newObj.mShowOnViewBoards = this.mShowOnViewBoards;
                newObj.mShowOnViewComps = this.mShowOnViewComps;
                newObj.mShowOnViewSummary = this.mShowOnViewSummary;
                newObj.mShowOnViewWall = this.mShowOnViewWall;
                newObj.mShowOnViewWinDoor = this.mShowOnViewWinDoor;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Returns null, after logging, if constructing the new collection from the original
        /// throws.
        /// </summary>
        private stringCollection CopyStringCol(stringCollection original)
        {
            try
            {
                stringCollection newOne = new stringCollection(original);
                return newOne;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Rebuilds the collection value by value from each item's mVal. A null original throws in
        /// the foreach and ends in the catch, so the field becomes null in the clone.
        /// </summary>
        private intCollection CopyIntCol(intCollection original)
        {
            try
            {
                intCollection newOne = new intCollection();
                foreach (intObj item in original)
                {
                    newOne.Add(item.mVal);
                }
                return newOne;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// First reads the show-on-view number of each grid node from its first attribute. A
        /// missing node returns false. A non-numeric value, or a node with no attributes, throws
        /// and ends in the catch, which also returns false. Comps gets only its number here, since
        /// its collections come from the base fill.
        /// </summary>
        private bool FillMassesCollections(XmlNode theNode)
        {
            try
            {
                string gridNode = RenderManager.RenderEnumToString(eRenderGrid.summary);
                XmlNode helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                this.mShowOnViewSummary = Int32.Parse(helpNode.Attributes[0].InnerText);

                gridNode = RenderManager.RenderEnumToString(eRenderGrid.boards);
                helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                this.mShowOnViewBoards = Int32.Parse(helpNode.Attributes[0].InnerText);
                //Walls
                gridNode = RenderManager.RenderEnumToString(eRenderGrid.wallsOut);
                helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                mShowOnViewWall = Int32.Parse(helpNode.Attributes[0].InnerText);
                //WinDoors
                gridNode = RenderManager.RenderEnumToString(eRenderGrid.winsDoorsOut);
                helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                mShowOnViewWinDoor = Int32.Parse(helpNode.Attributes[0].InnerText);
                //Comps
                gridNode = RenderManager.RenderEnumToString(eRenderGrid.comps);
                helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                mShowOnViewComps = Int32.Parse(helpNode.Attributes[0].InnerText);
                //OK get all
                if (this.FillStringCol(theNode, eRenderGrid.summary, out mSumHeaders) &&
                    this.FillStringCol(theNode, eRenderGrid.boards, out mBoardHeaders) &&
                    this.FillStringCol(theNode, eRenderGrid.wallsOut, out mWallsHeaders) &&
                    this.FillStringCol(theNode, eRenderGrid.winsDoorsOut, out mWinsDoorsHeader) &&
                    //Width
                    this.FillIntCol(theNode, eRenderGrid.summary, out mSumWidth, true) &&
                    this.FillIntCol(theNode, eRenderGrid.boards, out mBoardsWidth, true) &&
                    this.FillIntCol(theNode, eRenderGrid.wallsOut, out mWallsWidth, true) &&
                    this.FillIntCol(theNode, eRenderGrid.winsDoorsOut, out mWinsDoorsWidth, true) &&
                    //Visi
                    this.FillIntCol(theNode, eRenderGrid.summary, out mSumVisi, false) &&
                    this.FillIntCol(theNode, eRenderGrid.boards, out mBoardsVisi, false) &&
                    this.FillIntCol(theNode, eRenderGrid.wallsOut, out mWallsVisi, false) &&
                    this.FillIntCol(theNode, eRenderGrid.winsDoorsOut, out mWinsDoorsVisi, false) &&
                    //Measure
                    this.FillStringCol(theNode, eRenderGrid.summary, out mSumMeasureUnits, "units") &&
                    this.FillStringCol(theNode, eRenderGrid.boards, out mBoardMeasurUnits, "units") &&
                    this.FillStringCol(theNode, eRenderGrid.wallsOut, out mWallMeasureUnits, "units") &&
                    this.FillStringCol(theNode, eRenderGrid.winsDoorsOut, out mWinsDoorsMeasureUnits, "units")
                    )
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Same as the four-argument overload with the "caps" subnode, which holds the column
        /// captions.
        /// </summary>
        private bool FillStringCol(XmlNode theNode, eRenderGrid grid, out stringCollection colCaptions)
        {
            try
            {
                return this.FillStringCol(theNode, grid, out colCaptions, "caps");
            }
            catch (Exception ex)
            {
                colCaptions = new stringCollection();
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Finds the grid's node, then its named subnode, and adds the text of each attribute in
        /// document order; attribute names are not looked at. Returns true only if at least one
        /// entry was read. The out collection is assigned before any step that can throw, and again
        /// in the catch, because C# requires it on every path.
        /// </summary>
        private bool FillStringCol(XmlNode theNode, eRenderGrid grid, out stringCollection colCaptions, string subNodeName)
        {
            try
            {
                colCaptions = new stringCollection();
                string gridNode = RenderManager.RenderEnumToString(grid);
                XmlNode helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                XmlNode subNode = helpNode.SelectSingleNode(subNodeName);
                if ((subNode == null) || (subNode.Attributes == null))
                {
                    return false;
                }
                foreach (XmlAttribute item in subNode.Attributes)
                {
                    if (item != null)
                    {
                        colCaptions.Add(item.InnerText);
                    }
                }
                return (colCaptions.Count > 0);
            }
            catch (Exception ex)
            {
                colCaptions = new stringCollection();
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// With wid true it reads the "width" subnode, otherwise "visi", and converts each
        /// attribute text with the manager's StringToInt. Negative results are replaced: a width of
        /// -5 becomes 50 pixels and a visibility of -1 becomes 1. Returns true only if at least one
        /// value was added.
        /// </summary>
        private bool FillIntCol(XmlNode theNode, eRenderGrid grid, out intCollection colWidth_colVisi, bool wid)
        {
            try
            {
                colWidth_colVisi = new intCollection();
                string gridNode = RenderManager.RenderEnumToString(grid);
                XmlNode helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                gridNode = "width";
                if (wid == false) //visi
                {
                    gridNode = "visi";
                }
                XmlNode subNode = helpNode.SelectSingleNode(gridNode);
                if ((subNode == null) || (subNode.Attributes == null))
                {
                    return false;
                }
                foreach (XmlAttribute item in subNode.Attributes)
                {
                    if (item != null)
                    {
                        int iVal = this.mXman.StringToInt(item.InnerText);
                        if (iVal < 0)
                        {
                            if (wid == true)
                                iVal = 50; //default Width in pixel
                            else
                                iVal = 1;   //default visi
                        }
                        colWidth_colVisi.Add(iVal);
                    }
                }
                return (colWidth_colVisi.Count > 0);
            }
            catch (Exception ex)
            {
                colWidth_colVisi = new intCollection();
                return ListError.AddErrorToList(ex);
            }
        }
        private bool FillIntCol(XmlNode theNode, eRenderGrid grid, out intCollection measureUnits)
        {
            measureUnits = new intCollection();
            try
            {
                string gridNode = RenderManager.RenderEnumToString(grid);
                XmlNode helpNode = theNode.SelectSingleNode(gridNode);
                if (helpNode == null)
                {
                    return false;
                }
                gridNode = "units";
                XmlNode subNode = helpNode.SelectSingleNode(gridNode);
                if ((subNode == null) || (subNode.Attributes == null))
                {
                    return false;
                }
                foreach (XmlAttribute item in subNode.Attributes)
                {
                    if (item != null)
                    {
                        int iVal = (int)ListDefaults.StringToEnumMeasureUnits(item.InnerText);
                        measureUnits.Add(iVal);
                    }
                }
                return (measureUnits.Count > 0);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion
    }
}
