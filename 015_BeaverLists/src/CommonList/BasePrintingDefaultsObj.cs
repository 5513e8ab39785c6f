/*
 * Holds the print settings for one list type. Global flags and row colors live on the XmlManager's
 * "settingsDlg" node, and in the derived class each column also has a caption, a pixel width, a
 * visibility flag and a measure-unit name, read from the list's own xml node. Constructing with a
 * manager and list type runs the virtual ConstructDefault, which loads the globals and then fills
 * the four parallel column collections. Printing code asks for visible captions, widths and units,
 * and for shifters and wallComp lists those are chosen by fixed column positions. SaveToXml writes
 * the collections, the view filter and the globals back, and most failures are handed to
 * ListError.AddErrorToList.
 */
using BeaverLists.ListRender;

namespace BeaverLists.CommonList {
    using System;
    using System.Xml;
    using BeaverDll.Common;
    using System.Drawing;

    /// <summary>
    /// Default values that are set for a printing session.
    /// </summary>
    public class BasePrintingDefaultsObj {
        public bool mbPaperDir = true; // true: landscape, false: portrait
        public bool mbDoLogo = true;
        public bool mbPrintAddress = true;
        public bool mbContactPersonMiddle = true;
        /// <summary>
        /// Loaded from GetContactPerson in LoadGlobalsFromXml and saved as the enum name into the
        /// "contct" attribute by SaveGlobalToXml.
        /// </summary>
        public eBlockInfo inf = eBlockInfo.des;    // default
        /// <summary>
        /// Colors stored as int.  To be converted to & from Color structs
        /// </summary>
        protected int mSumColor;
        protected int mRow1Color;
        protected int mRow2Color;                       
        /// <summary>
        /// XmlManager object used to set and get defaults.
        /// </summary>
        protected XmlManager mXman;
        /// <summary>
        /// Its enum name selects the xml node for this list, and its value selects the
        /// column-to-measure mapping in IndexesOfMeasureUnits.
        /// </summary>
        protected eListTypes mListTyp = eListTypes.sawList;    // what to print

        /// <summary>
        /// Leaves mXman null and skips ConstructDefault, so nothing is read from xml; the derived
        /// protected constructor chains here and Clone uses that.
        /// </summary>
        protected BasePrintingDefaultsObj() {
        }

        /// <summary>
        /// Both fields must be set before ConstructDefault, because the override reads them. Since
        /// ConstructDefault is virtual, a derived override runs here, before the derived
        /// constructor body.
        /// </summary>
        public BasePrintingDefaultsObj(XmlManager xman, eListTypes listTyp) {
            mXman = xman; 
            mListTyp = listTyp;
            ConstructDefault();
        }


        /// <summary>
        /// The base class persists nothing and reports failure; only the derived class writes to
        /// xml.
        /// </summary>
        public virtual bool SaveToXml() {
            return false;
        }

        /// <summary>
        /// Returns XmlNode that pertains to this object, e.g. the node that accompanies this List.
        /// Lists are stored in the "lists" node of the xml document
        /// </summary>
        public virtual XmlNode GetMyStandardNode() {
            // Returns null when there is no manager, when GetListsNode reports failure, or when an
            // exception is caught. Otherwise it returns the node found under the list type's enum
            // name.
            try {
                if ( mXman == null ) {
                    return null;
                }
                XmlNode theNode = null;
                if ( !mXman.GetListsNode(ref theNode, mListTyp.ToString()) ) {
                    return null;
                }
                return theNode;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Saves all settings to mXman
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveGlobalToXml() {
            // A missing "settingsDlg" node returns false before any value is written. A null mXman
            // throws, is caught, and the result becomes whatever AddErrorToList returns.
            try {
                XmlNode contNode = mXman.GetNamedNode("settingsDlg");
                if ( contNode == null ) {
                    return false;
                }
                mXman.AnyLogo = mbDoLogo;
                mXman.PrintAddress = mbPrintAddress;
                mXman.GetSetLandscape = mbPaperDir;
                mXman.SumColor = mSumColor;
                mXman.Row1Color = mRow1Color;
                mXman.Row2Color = mRow2Color;
                mXman.PrintDescription = mbContactPersonMiddle;
                mXman.ChangeAttributeValue(contNode,"contct",inf.ToString());
                return true;
            } catch(Exception ex) {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Loads all settings from mXman
        /// </summary>
        protected virtual bool LoadGlobalsFromXml() {
            // Mirrors SaveGlobalToXml: without the "settingsDlg" node nothing is read and the
            // current field values stay as they are.
            try {
                XmlNode theListsNode = mXman.GetNamedNode("settingsDlg");
                if ( theListsNode == null ) {
                    return false;
                }
                mbDoLogo = mXman.AnyLogo;
                mbPrintAddress = mXman.PrintAddress;
                mbPaperDir = mXman.GetSetLandscape;
                mSumColor = mXman.SumColor;
                mRow1Color = mXman.Row1Color;
                mRow2Color = mXman.Row2Color;
                mbContactPersonMiddle = mXman.PrintDescription;
                // 1 maps to planer and 2 to strctPlaner; 0 and any other value fall back to builder.
                switch ( mXman.GetContactPerson() ) {
                    case 1:
                        inf = eBlockInfo.adr;
                        break;
                    case 2:
                        inf = eBlockInfo.con;
                        break;
                    case 0:
                    default:
                        inf = eBlockInfo.des;
                        break;
                }
                return true;
            } catch(Exception ex) {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Only overriden by ListPrintingDefaultsObj.
        /// </summary>
        /// <returns></returns>
        public virtual stringCollection CreateVisibleGridCaptions(ref doubleCollection width) {
            return null;
        }

        public virtual stringCollection CreateVisibleMeasureCollection() {
            return null;
        }

        #region Properties

        public virtual eListTypes MyListType {
            get{ return mListTyp; } // list typ
        }

        /// <summary>
        /// Called from the public constructor; the base has nothing to load and reports false.
        /// </summary>
        protected virtual bool ConstructDefault() {
            return false;
        }

        #region XmlProperties
        /// <summary>
        /// 0 - create on both sides, 1 - create on one side based on measure length
        /// </summary>
        public virtual int CreateRoofOnOneSide{
            // The base reads 0 and discards writes; only the derived class stores this value.
            get{ return 0; }
            set{  }
        }
        public virtual int ShowOnView{
            // As with the other ShowOnView properties here, writes are discarded and reads give 0
            // unless a derived class overrides it.
            get{ return 0; }
            set{  }
        }
        public virtual intCollection ColumnsWidthPixel {
            get { return null; }            
        }
        public virtual stringCollection ColumnsCaptions {
            get { return null; }
        }
        public virtual intCollection ColumnsVisible {
            get { return null; }
        }
        public virtual stringCollection MeasureUnits {
            get { return null; }
        }
        /// <summary>
        /// Summary LV Colors
        /// </summary>
        public int SumColor {
            get { return mSumColor; }
            set { mSumColor = value; }
        }
        public int Row1Color {
            get { return mRow1Color; }
            set { mRow1Color = value; }
        }
        public int Row2Color {
            get { return mRow2Color; }
            set { mRow2Color = value; }
        }
        public virtual int ShowOnViewComps{
            get{ return 0; }
            set{  }
        }
        public virtual int ShowOnViewSummary{
            get{ return 0; }
            set{  }
        }
        public virtual int ShowOnViewBoards{
            get{ return 0; }
            set{  }
        }
        public virtual int ShowOnViewWall{
            get{ return 0; }
            set{  }
        }
        public virtual int ShowOnViewWinDoor {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// Summary LV properties
        /// </summary>
        public virtual stringCollection SumHeaders {
            get { return null; }         
        }
        public virtual intCollection SumWidth {
            get { return null; }
        }
        public virtual intCollection SumVisibles {
            get { return null; }
        }
        /// <summary>
        /// Boards LV properties
        /// </summary>
        public virtual stringCollection BoardHeaders {
            get { return null; }          
        }
        public virtual intCollection BoardWidth {
            get { return null; }
        }
        public virtual intCollection BoardVisibles {
            get { return null; }
        }
        /// <summary>
        /// Wall LV properties
        /// </summary>
        public virtual stringCollection WallHeaders {
            get { return null; }
        }
        public virtual intCollection WallWidth {
            get { return null; }
        }
        public virtual intCollection WallVisibles {
            get { return null; }
        }
        /// <summary>
        /// WinDoor LV properties
        /// </summary>
        public virtual stringCollection WinDoorHeaders {
            get { return null; }
        }
        public virtual intCollection WinDoorWidth {
            get { return null; }
        }
        public virtual intCollection WinDoorVisibles {
            get { return null; }           
        }
        /// <summary>
        /// RoofArea LV properties
        /// </summary>
        public virtual stringCollection RoofAreaHeaders {
            get { return null; }
        }
        public virtual intCollection RoofAreaWidths {
            get { return null; }
        }         
        public virtual intCollection RoofAreaVisis {
            get { return null; }
        }
        #endregion
        #region OnlyOtherDialogProperties
        public virtual stringCollection MeasureUnitsWinDoors {
            get { return null; }
        }

        public virtual stringCollection MeasureUnitsWalls {
            get { return null; }
        }

        public virtual stringCollection MeasureUnitsSum {
            get { return null; }
        }

        public virtual stringCollection MeasureUnitsBoards {
            get { return null; }
        }

        public virtual stringCollection MeasureUnitsRoofArea {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// The grid argument is not used; the result depends only on the list type and the
        /// zero-based column index. For example, in a sawList column 3 gives distance, 7 gives
        /// area, 8 gives vol, and 0 or 1 give nothing.
        /// </summary>
        public virtual eMeasureKind IndexesOfMeasureUnits(int columnIndex, eRenderGrid grid) {
            eMeasureKind measeKind = eMeasureKind.nothing;
            try {
                // List types without a case here, such as winsDoors, keep the initial value
                // nothing.
                switch ( mListTyp ) {
                    case eListTypes.carpenter:
                    case eListTypes.sawList:
                        switch ( columnIndex ) {
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                measeKind = eMeasureKind.distance;
                                break;
                            case 7:
                                measeKind = eMeasureKind.area;
                                break;
                            case 8:
                                measeKind = eMeasureKind.vol;
                                break;
                            default:
                                measeKind = eMeasureKind.nothing;
                                break;
                        }
                        break;
                    // The strict bounds make columns 1 to 6 distance, while column 0 and any
                    // column from 7 up give nothing.
                    case eListTypes.roofLen:
                        if ( columnIndex >0 && columnIndex < 7)
                            measeKind = eMeasureKind.distance;    
                        else 
                            measeKind = eMeasureKind.nothing;                        
                        break;
                   case eListTypes.roofArea:
                        if ( columnIndex >0 && columnIndex < 7)
                            measeKind = eMeasureKind.area;    
                        else 
                            measeKind = eMeasureKind.nothing;                        
                        break;
                    // Columns 5 to 8 are lengths and 9 to 12 are angles; any other index,
                    // including negative ones, gives nothing.
                    case eListTypes.wallComp:
                        switch ( columnIndex) {
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                measeKind = eMeasureKind.distance;                                        
                                break;
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                measeKind = eMeasureKind.angle;
                                break;
                            default: 
                                measeKind = eMeasureKind.nothing;
                                break;
                        }
                        break;
                    // The same layout as wallComp, shifted one column left: 4 to 7 are distances
                    // and 8 to 11 are angles.
                    case eListTypes.shifters:
                        switch ( columnIndex) {
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                measeKind = eMeasureKind.distance;                                        
                                break;
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                                measeKind = eMeasureKind.angle;
                                break;
                            default: 
                                measeKind = eMeasureKind.nothing;
                                break;
                        }
                        break;
                    // The bounds are inclusive here, so columns 2, 3, 4 and 5 are distances.
                    case eListTypes.steels:
                        if ( columnIndex >=  2 && columnIndex <= 5 )
                            measeKind = eMeasureKind.distance;                        
                        else 
                            measeKind = eMeasureKind.nothing;
                        break;
                    case eListTypes.fittings:
                    case eListTypes.hardware:
                        measeKind = eMeasureKind.nothing;
                        break;
                    case eListTypes.areaList:
                        measeKind = eMeasureKind.nothing;
                        break;
                }
                return measeKind;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return measeKind;
            }
        }


        /// <summary>
        /// Kind of measure units: inch, mm
        /// </summary>
        public virtual stringCollection MeasureUnitsFromGridType(eRenderGrid grid) {
            // The base has no units for any grid.
            return null;
        }

        /// <summary>
        /// The base is never considered filled, so code that checks this property skips the base
        /// class.
        /// </summary>
        public virtual bool AllCollectionsFilled {
            get { return false; }
        }

        #endregion
    }

    /// <summary>
    /// Adds the per-column data for a list: captions, pixel widths, visibility flags and unit
    /// names, kept as parallel collections where position i describes column i. It stores the view
    /// filter and the roof-side option, and turns the columns into visible captions and inch widths
    /// for printing.
    /// </summary>
    public class ListPrintingDefaultsObject : BasePrintingDefaultsObj {
        #region Variables
        /// <summary>
        /// Read from the first attribute of the "lists" node in the constructor, and saved as the
        /// "CreateRoofOnOneSide" attribute for roof lists.
        /// </summary>
        protected int mCreateRoofOnOneSide;
        /// <summary>
        /// C# runs field initializers before the base constructor, so ConstructDefault already sees
        /// 1 here and replaces it only when the list node has exactly one attribute.
        /// </summary>
        protected int mShowOnView = 1;
        /// <summary>
        /// These four collections are built by the Fill methods from the "caps", "width", "visi"
        /// and "units" child nodes. They stay null until filled.
        /// </summary>
        protected stringCollection mColCaptions;
        protected intCollection mColWidthPixel;
        protected intCollection mColVisible;
        protected stringCollection mMeasureUnits; 
        #endregion
        #region Construction
        /// <summary>
        /// Used by Clone to build an empty object without reading any xml.
        /// </summary>
        protected ListPrintingDefaultsObject() {
        }

        /// <summary>
        /// The base constructor has already run ConstructDefault. The roof option is then taken by
        /// position from attribute 0 of the "lists" node. A missing node, a node with no attributes
        /// or a non-numeric value is swallowed without logging and leaves the option at 0.
        /// </summary>
        public ListPrintingDefaultsObject(eListTypes listTyp, XmlManager xMan) : base(xMan, listTyp) {
            try {
                XmlNode lNode = mXman.GetNamedNode("lists");
                mCreateRoofOnOneSide = Int32.Parse(lNode.Attributes[0].InnerText);
            } catch(Exception) { }              
        }

        /// <summary>
        /// Sets all collections used by Listsdefault dialoge
        /// </summary>
        /// <returns></returns>
        protected override bool ConstructDefault() {
            try {            
                // These two values have no node of their own, so nothing is loaded, not even the
                // globals.
                if ( mListTyp == eListTypes.error || mListTyp == eListTypes.all ) {
                    return false;
                }
                if ( mXman.GetNamedNode("lists") == null ) { // i.e. if there are no defaults for lists in the xml doc.
                        return false;
                }          
                XmlNode theListNode = null;
                string list = mListTyp.ToString();
                theListNode = mXman.GetNamedNode(list);
                LoadGlobalsFromXml(); // this IS right here, as globals from non-lists would be overwritten

                // Globals are already loaded at this point, but the column collections stay null,
                // so AllCollectionsFilled reports false.
                if ( theListNode == null ) {    
                    return false;
                }
                // Int32.Parse throws on a non-numeric value. The exception is caught and the
                // method returns false before any collection is filled.
                if ( theListNode.Attributes.Count == 1 ) {  // only attrib of lists nodes is show on view depening on gui-view
                    mShowOnView = Int32.Parse(theListNode.Attributes[0].Value);
                }                

                if ( !FillAllCollections(theListNode) ) {
                    return false;
                }
                return true; 
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failure. For example, if the "width" child is
        /// missing, captions are filled, widths are empty, and the visibility and unit collections
        /// keep their earlier value, which is null on first construction.
        /// </summary>
        protected virtual bool FillAllCollections(XmlNode theListNode) {
            try {
                if( FillCaptions(theListNode) &&
                    FillWidthPixel(theListNode) &&
                    FillVisibles(theListNode) &&
                    FillMeasureUntis(theListNode) )
                    return true;
                return false;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }

        protected bool FillCaptions(XmlNode xn) {
            try {
                // A fresh collection on every call keeps a repeated fill from appending to earlier
                // values.
                mColCaptions = new stringCollection();
                return FillAnyStringCol(xn, ref mColCaptions, "caps");
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }
        protected bool FillWidthPixel(XmlNode xn) {
            try {
                mColWidthPixel = new intCollection();
                return FillAnyIntCol(xn, ref mColWidthPixel, "width");
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }

        protected bool FillVisibles(XmlNode xn) {
            try {
                mColVisible = new intCollection();
                return FillAnyIntCol(xn, ref mColVisible, "visi");
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }

        protected bool FillMeasureUntis(XmlNode xn) {
            try {
                mMeasureUnits = new stringCollection();
                return FillAnyStringCol(xn, ref mMeasureUnits, "units");
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }
        #endregion
        #region Filter for shifters' wallcomps grid
        /// <summary>
        /// Positions 3, 6, 9 and 12 are dropped from shifter output, so 14 captions give 10 visible
        /// columns.
        /// </summary>
        private bool SwitchNumForShifters(int idx) {
            switch ( idx ) {
                case 3:
                case 6:
                case 9:
                case 12:
                    return false; 
                default:
                    return true;
            }            
        }
        /// <summary>
        /// Visibility flags are ignored for shifters; only the fixed positions decide. Each kept
        /// width is converted from pixels to centimetres and then to inches. It is appended to the
        /// caller's collection, which is not cleared, and it is looked up by caption position, so
        /// the width collection must be at least as long as the captions.
        /// </summary>
        private stringCollection CreateVisiblesShifters(ref doubleCollection widths ) {
            try {
                stringCollection ret = new stringCollection();
                int cnt = -1;
                foreach ( string caption in mColCaptions ) {
                    cnt++;
                    if ( SwitchNumForShifters(cnt) ) {
                        ret.Add(caption);
                        double width = ListDefaults.PixelToCm(mColWidthPixel[cnt].mVal);
                        widths.Add(ListDefaults.CentimetresToInch(width));
                    }                    
                }
                return ret;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Uses the same position filter as the captions, so the nth kept unit belongs to the nth
        /// kept caption.
        /// </summary>
        private stringCollection CreateVisibleMeasuresShifters() {
            try {
                stringCollection ret = new stringCollection();
                int cnt = -1;
                foreach ( string measure in mMeasureUnits ) {
                    cnt++;
                    if ( SwitchNumForShifters(cnt) ) {
                        ret.Add(measure);
                    }
                }                
                return ret;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        } 

        #endregion
        #region Wall components filter

        /// <summary>
        /// Positions 4, 7 and 10 are dropped from wall-component output, so 12 captions give 9
        /// visible columns.
        /// </summary>
        private bool SwitchNumForWallComp(int idx) {
            switch ( idx ) {
                case 4:
                case 7:
                case 10:
                    return false; 
                default:
                    return true;
            }            
        }
        /// <summary>
        /// Works like the shifter version, with the wall-component position filter; visibility
        /// flags are not consulted.
        /// </summary>
        private stringCollection CreateVisiblesWallComp(ref doubleCollection widths ) {
            try {
                stringCollection ret = new stringCollection();
                int cnt = -1;
                foreach ( string caption in mColCaptions ) {
                    cnt++;
                    if ( SwitchNumForWallComp(cnt) ) {
                        ret.Add(caption);
                        double width = ListDefaults.PixelToCm(mColWidthPixel[cnt].mVal);
                        widths.Add(ListDefaults.CentimetresToInch(width));
                    }                    
                }
                return ret;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Keeps units aligned with the captions returned by CreateVisiblesWallComp.
        /// </summary>
        private stringCollection CreateVisibleMeasuresWallComp() {
            try {
                stringCollection ret = new stringCollection();
                int cnt = -1;
                foreach ( string measure in mMeasureUnits ) {
                    cnt++;
                    if ( SwitchNumForWallComp(cnt) ) {
                        ret.Add(measure);
                    }
                }                
                return ret;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        } 
        #endregion

        /// <summary>
        /// Returns a copy of this object
        /// </summary>
        /// <returns></returns>
        public virtual ListPrintingDefaultsObject Clone() {
            try {
                // The protected constructor reads no xml. Only the list type, the manager and the
                // column data are carried over. Globals, colors and the roof option keep their
                // defaults, and mShowOnView gets its initializer value 1.
                ListPrintingDefaultsObject clone = new ListPrintingDefaultsObject();
                clone.mListTyp = mListTyp;
                clone.mXman = mXman;
                clone.mColCaptions = new stringCollection();
                clone.mColWidthPixel = new intCollection();
                clone.mColVisible = new intCollection();
                clone.mMeasureUnits = new stringCollection();
                // Copying stops at the shorter of the width and visibility collections. For
                // example, 10 captions with 8 widths give 8 cloned columns. Units are indexed
                // without a length check, so fewer units than that count throws, and the method
                // returns null.
                for ( int i = 0; i < mColCaptions.Count; i++ ) {
                    if ( i >= mColWidthPixel.Count || i >= mColVisible.Count )  {
                        break;
                    }
                    clone.mColCaptions.Add(mColCaptions[i]);
                    // The int values are added through mVal, so the clone gets its own collection
                    // entries rather than the same collection objects.
                    clone.mColWidthPixel.Add(mColWidthPixel[i].mVal);         
                    clone.mColVisible.Add(mColVisible[i].mVal);
                    clone.mMeasureUnits.Add(mMeasureUnits[i]);   
                }
                return clone;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        #region XmlMethods
        /// <summary>
        /// Saves all collections etc to xml file (not a deep clone)
        /// </summary>
        /// <returns></returns>
        public override bool SaveToXml() {
            try {
                // Each step returns false at its first failure. Writes that happened earlier in
                // the method stay in the document.
                if ( mXman == null ) {
                    return false;
                }                
                XmlNode theNode = null;
                if ( !mXman.GetListsNode(ref theNode, mListTyp.ToString()) ) {
                    return false;
                }
                if ( theNode == null ) {
                    return false;
                }
                // The attribute order written here matches the order the Fill methods read back,
                // which keeps the columns aligned by position.
                if ( !mXman.SaveStringCollToNodeAttribs(theNode, "caps", mColCaptions) ) {
                    return false;
                }
                if ( !mXman.SaveIntCollToNodeAttribs(theNode, "width", mColWidthPixel) ) {
                    return false;
                }
                if ( !mXman.SaveIntCollToNodeAttribs(theNode, "visi", mColVisible) ) {
                    return false;
                }
                if ( !mXman.SaveStringCollToNodeAttribs(theNode, "units", mMeasureUnits) ) {
                    return false;
                }
                // the next condition contains all lists with viewfilters
                if ( mListTyp == eListTypes.winsDoors ||
                     mListTyp == eListTypes.walls ||
                     mListTyp == eListTypes.summary ||
                     mListTyp == eListTypes.comps ||
                     mListTyp == eListTypes.boards ||
                     mListTyp == eListTypes.roofArea ||
                     mListTyp == eListTypes.roofLen ) {
                    if ( !mXman.SaveIntAttribToNode(theNode, mShowOnView) ) {
                        return false;
                    }           
                }
                // Roof lists also store the roof option on the shared "lists" node. The attribute
                // is created first when the node has none by that name, and then the node is
                // written to the document.
                if ( mListTyp == eListTypes.roofArea ||
                     mListTyp == eListTypes.roofLen ) {
                    XmlNode listNode = null;
                    // The result of GetListsNode is not checked here; a null node throws and is
                    // caught below.
                    mXman.GetListsNode(ref listNode, "lists");
                    if ( listNode.Attributes.Count == 0 || !mXman.FindAttribNameInAttribes(listNode, "CreateRoofOnOneSide")) {
                        listNode.Attributes.Append(mXman.doc.CreateAttribute("CreateRoofOnOneSide"));
                    }
                    mXman.ChangeAttributeValue(listNode, "CreateRoofOnOneSide", mCreateRoofOnOneSide);
                    mXman.SaveIndividualNodeToXmlDocument(listNode, true);
                } else if ( theNode.Attributes.Count == 1 ) {
                    theNode.Attributes[0].InnerText = mShowOnView.ToString();
                }
                // Globals are saved last, and their result becomes the result of the whole save.
                return base.SaveGlobalToXml();
            } catch(Exception ex) {
                return ListError.AddErrorToList(ex);
            }
        }
    
        #endregion
        
        #region LVEssentials
        /// <summary>
        /// The same unit collection comes back for every grid, including units of hidden columns.
        /// </summary>
        public override stringCollection MeasureUnitsFromGridType(eRenderGrid grid) {
            return mMeasureUnits;
        }

        public override stringCollection CreateVisibleGridCaptions(ref doubleCollection widths) {
            try {
                // Returns null unless all four collections are non-empty, so an object whose load
                // failed yields no columns.
                if ( !AllCollectionsFilled ) {
                    return null;
                }
                // widths is passed by ref, so a caller passing null receives the newly created
                // collection.
                if ( widths == null ) {
                    widths = new doubleCollection();
                }
                stringCollection theRet = new stringCollection();
                if ( mListTyp == eListTypes.shifters ) {
                    return CreateVisiblesShifters(ref widths);
                } else if ( mListTyp == eListTypes.wallComp ) {
                    return CreateVisiblesWallComp(ref widths);
                }
                // For other lists a column is kept when its visibility value is above 0. For
                // example, visi values 1, 0, 2 keep columns 0 and 2 together with their inch
                // widths. mColVisible is indexed by caption position, so it must be at least as
                // long as the captions.
                int cnt = 0;
                foreach ( string caption in mColCaptions ) {
                    if ( mColVisible[cnt].mVal > 0 ) {
                        theRet.Add(caption);
                        double width = ListDefaults.PixelToCm(mColWidthPixel[cnt].mVal);
                        widths.Add(ListDefaults.CentimetresToInch(width));
                    }
                    cnt++;
                }
                return theRet;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        
        public override stringCollection CreateVisibleMeasureCollection() {
            try {
                // Like the caption method, this needs all collections filled and applies the same
                // shifter, wallComp or visibility filter. The unit list then lines up with the
                // caption list.
                if ( !AllCollectionsFilled ) {
                    return null;
                }

                if ( mListTyp == eListTypes.shifters ) {                    
                    return CreateVisibleMeasuresShifters();
                } else if ( mListTyp == eListTypes.wallComp ) {
                    return CreateVisibleMeasuresWallComp();
                }
                stringCollection theRet = new stringCollection();                
                int cnt = 0;
                foreach ( string measure in mMeasureUnits ) {
                    if ( mColVisible[cnt].mVal > 0 ) {
                        theRet.Add(measure);
                    }
                    cnt++;
                }
                return theRet;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Combines paired column widths of shifters and wall components into the widths of the first printed line.
        /// </summary>
        /// <param name="colWidth"></param>
        /// <returns></returns>
        public doubleCollection ShifterColWidthForFirstLine(doubleCollection colWidth) {
            // Only shifters and wallComp lists get a result; every other type, and unfilled
            // collections, give null. Positions refer to the incoming colWidth, and each is either
            // copied, merged with its right neighbour, or skipped.
            try {
                if ( !AllCollectionsFilled ) {
                    return null;
                }
                if ( mListTyp != eListTypes.shifters &&
                     mListTyp != eListTypes.wallComp ) {
                    return null;
                }    
                doubleCollection adjustedWidth = new doubleCollection();
                int cnt = -1;
                // This starting value is always replaced before anything is added.
                double theValue = 0.1;
                if ( mListTyp == eListTypes.shifters ) {
                    // we sum column widths for next line with a smaller line above
                    foreach( doubleObj width in colWidth ) {
                        cnt++;
                        switch ( cnt ) {
                            case 0:
                            case 1:
                            case 2:
                            case 11:
                            case 12:
                                theValue = width.mVal;
                                break;
                            case 3:
                            case 5:
                            case 7:
                            case 9:
                                theValue = width.mVal;
                                theValue += colWidth[cnt+1].mVal;
                                break;
                            default:
                                continue; // no need to define new value
                        }
                        adjustedWidth.Add(theValue);
                    }
                } else {
                    // Positions 0 to 3, 10 and 11 are copied, and 4+5, 6+7 and 8+9 are summed, so
                    // 12 widths give 9 entries.
                    foreach( doubleObj width in colWidth ) {
                        cnt++;
                        switch ( cnt ) {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 10:
                            case 11:
                                theValue = width.mVal;
                                break;
                            case 4:
                            case 6:
                            case 8:
                                theValue = width.mVal;
                                theValue += colWidth[cnt+1].mVal;
                                break;
                            default:
                                continue; // no need to define new value
                        }
                        adjustedWidth.Add(theValue);
                    }
                }
                return adjustedWidth;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        #endregion
        #region Properties
        public override bool AllCollectionsFilled {
            get {
                // Each collection must exist and hold at least one entry. Equal lengths are not
                // checked, so the index-based loops elsewhere can still read past a shorter
                // collection.
                if ( mColCaptions == null || mColCaptions.Count < 1 ||
                     mColWidthPixel == null || mColWidthPixel.Count < 1 ||
                     mColVisible == null || mColVisible.Count < 1 ||
                     mMeasureUnits == null || mMeasureUnits.Count < 1 ) {
                    return false;
                }
                return true;
            }
        }
     
        public override int ShowOnView{
            // Read from the list node's single attribute in ConstructDefault and saved by
            // SaveToXml.
            get { return mShowOnView; }
            set { mShowOnView = value; }
        }
               
        public override int CreateRoofOnOneSide {
            get{ return mCreateRoofOnOneSide; }
            set{ mCreateRoofOnOneSide = value; }
        }

        public override intCollection ColumnsWidthPixel {
            get { return mColWidthPixel; }            
        }
        public override stringCollection ColumnsCaptions {
            get { return mColCaptions; }
        }
        public override intCollection ColumnsVisible {
            get { return mColVisible; }
        }
        public override stringCollection MeasureUnits {
            get { return mMeasureUnits; }
        }     
        #endregion


        #region XmlStringColl & ColSetter methods

        protected bool FillAnyStringCol(XmlNode xn, ref stringCollection fillMe, string subNodeName) {
            try {
                // Every attribute of the named child is added in document order, whatever its
                // name, and values are appended to what fillMe already holds. The result is true
                // only if fillMe ends up non-empty.
                XmlNode nm = xn.SelectSingleNode(subNodeName);
                if ( nm == null || nm.Attributes == null ) {
                    return false;
                }
                foreach ( XmlAttribute attr in nm.Attributes ) {
                    if ( attr != null ) {                        
                        fillMe.Add(attr.InnerText);
                    }
                }
                return (fillMe.Count > 0) ? true : false;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }

        protected bool FillAnyIntCol(XmlNode xn, ref intCollection fillMe, string subNodeName) {
            try {
                XmlNode nm = xn.SelectSingleNode(subNodeName);
                if ( nm == null || nm.Attributes == null ) {
                    return false;
                }
                foreach ( XmlAttribute attr in nm.Attributes ) {
                    if ( attr != null ) {
                        // Each attribute value is converted by the manager's StringToInt before it
                        // is added. As in FillAnyStringCol, an empty child gives false.
                        int val = mXman.StringToInt(attr.InnerText);
                        fillMe.Add(val);
                    }
                }
                return (fillMe.Count > 0) ? true : false;
            } catch(Exception ex) {
                ListError.AddErrorToList(ex);
                return false;
            }
        }

        #endregion        
    }
}
