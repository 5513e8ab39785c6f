/*
 * Holds one part as a six-slot array in fixed order: PartName and Material as strings, Pieces as
 * int, and Width, Hight and Length as doubles, plus a separate position number, a tag object and a
 * tree id. A row is built in one of three ways: from a grid Row with optional unit factors, from
 * the "sample" node of an XML file with fixed defaults as fallback, or from a given array through
 * the myVals setter, which converts each slot to its type. GetSingleVal and SetSingleVal translate
 * column names to slots, and the properties, the comparison methods and other classes go through
 * them. The values can be written back to the "sample" node or appended as a new "pce" element
 * under "stock".
 */
using C1.Win.C1FlexGrid;
using System;
using BeaverLists.Starting;
using System.Xml;


namespace BeaverLists.CommonList
{
    /// <summary>
    /// a data container object to hold all relevant data about 
    /// a part for certain end use or output document
    /// </summary>
    public class RowData
    {
        /// <summary>
        /// basically the same thing as PartName index value
        /// </summary>
        private int mPosNum;

        /// <summary>
        /// Set only by the constructors that take a ListProjekt, and copied by Clone; the other
        /// constructors leave it null.
        /// </summary>
        private ListProjekt mProj;
        /// <summary>
        /// row values none nil!
        /// </summary>
        private object[] mRowVals = new object[6];
        /// <summary>
        /// precision of matching at stock check
        /// </summary>
        private int mDecimals = 3;
        /// <summary>
        /// a data container object to hold the columns colIndex,Count, Wid,Hi,Len,Material  data
        /// of a row in a flexgrid object
        /// </summary>
        private RowData()
        {
        }


        /// <summary>
        /// we instantiate from xml file or other sources with default values
        /// </summary>
        /// <param name="xStockMan"></param>
        /// <param name="eUnits"></param>
        public RowData(XmlManager xStockMan, eMeasureUnits[] eUnits)
        {
            // Fills the slots from the XML "sample" node or, when that fails, from fixed defaults.
            ConstructArray(xStockMan, eUnits);
        }

        /// <summary>
        /// used when the table is re-allocated after changing units
        /// </summary>
        /// <param name="carpentersGridRow">a flexrow obj</param>
        /// <param name="decimalCnt">the precision of values</param>
        /// <param name="factorWid"></param>
        /// <param name="factorHi"></param>
        /// <param name="factorLen"></param>
        public RowData(Row carpentersGridRow, int decimalCnt, double factorWid, double factorHi, double factorLen)
        {
            // Stored before the array is built; Clone carries it over.
            mDecimals = decimalCnt;
            // Width, height and length are multiplied by their own factor while the row is read,
            // so a width of 12 with a factor of 2.54 becomes 30.48.
            ConstructArray87(carpentersGridRow, factorWid, factorHi, factorLen);
        }

        /// <summary>
        /// defaults to data as inserted from the user (carpenter) in the bottom row of the grid
        /// values are inserted as unchanged and material is left unmodified
        /// </summary>
        /// <param name="carpentersGridRow"></param>
        public RowData(Row carpentersGridRow)
        {
            // Factors of 1.0 keep the grid values as they are.
            ConstructArray87(carpentersGridRow );
        }

 
        /// <summary>
        /// uses straight values for given index, leaves other values unchanged
        /// </summary>
        /// <param name="val"></param>
        public RowData(object[] vals, int posNum, int id)
        {
            // The myVals setter copies and converts the values into this object's own array, so
            // later changes to vals do not reach it. A slot of the wrong type, or a null name or
            // material, throws out of the constructor, because the setter has no catch.
            myVals = vals;
            mPosNum = posNum;
            TreeID = id;
        }

        public RowData(ListProjekt pro, object[] vals)
        {
            mProj = pro;
            myVals = vals;
        }

/// <summary>
/// used in the stockmerge module 
/// </summary>
/// <param name="carpentersGridRow"></param>
/// <param name="factorWid"></param>
/// <param name="factorHi"></param>
/// <param name="factorLen"></param>
        public RowData(ListProjekt pro, Row carpentersGridRow, double factorWid, double factorHi, double factorLen)
        {
            mProj = pro;
            ConstructArray87(carpentersGridRow, factorWid, factorHi, factorLen);
        }

        public RowData Clone()
        {
            try
            {
                // The private constructor gives the clone a fresh six-slot array, and the myVals
                // setter copies the slots into it, so the two rows do not share their value array;
                // TagObj is the same reference in both. A null or mistyped slot makes the setter
                // throw, and the clone then comes back null.
                RowData clon = new RowData()
                {
                    mProj = this.mProj,
                    mPosNum = this.mPosNum,
                    mDecimals = this.mDecimals,
                    myVals = this.mRowVals,

                    TagObj = this.TagObj,
                    TreeID = this.TreeID,
                };

                return clon;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return null;
            }
        }
        /// <summary>
        /// checks whether the given row data fits into this one by length, cross section and material
        /// </summary>
        /// <param name="rd"></param>
        /// <returns></returns>
        public bool RowDataFitsToMyVals(RowData rd)
        {
            try
            {
                // This row fits when it is at least as long as rd and has the same cross section
                // and material; a row 400 long fits a request for 350. Both lengths are unboxed,
                // so a missing length ends in the catch.
                if ((double)this.GetSingleVal("Length") >= (double)rd.GetSingleVal("Length"))
                {
                    return IsCrossSectionAndMatSame(rd);
                }
                return false;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        public bool IsCrossSectionAndMatSame(RowData rd)
        {
            try
            {
                // Width and height must be exactly equal as doubles, unlike
                // RowDataCollection.Compare, which allows 0.000001. The materials are compared as
                // strings by value, and two null materials count as equal.
                if ((double)this.GetSingleVal("Width") == (double)rd.GetSingleVal("Width")
                    && (double)this.GetSingleVal("Hight") == (double)rd.GetSingleVal("Hight")
                    && (string)this.GetSingleVal("Material") == (string)rd.GetSingleVal("Material"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Count Wid,Hi ,Len,Material
        /// </summary>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public object GetSingleVal(string colIndex)
        {

            try
            {
                if (mRowVals == null)
                {
                    return null;
                }

                int j = 0;
                // Names map to slots 0 to 5 in the order PartName, Pieces, Width, Hight, Length,
                // Material. An unknown name falls back to slot 0, so a misspelt column name
                // returns the part name instead of failing. PosNum is answered from mPosNum, not
                // from the array.
                switch (colIndex)
                {
                    case "PartName":
                        j = 0;
                        break;
                    case "Pieces":
                        j = 1;
                        break;
                    case "Width":
                        j = 2;
                        break;
                    case "Hight":
                        j = 3;
                        break;
                    case "Length":
                        j = 4;
                        break;
                    case "Material":
                        j = 5;
                        break;
                    case "PosNum":
                        return mPosNum;
                    default:
                        j = 0;
                        break;
                }
                return mRowVals[j];
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return null;
            }
        }

        /// <summary>
        /// sets a value to the container array
        /// name Count Width Hi Len Material
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="val"></param>
        public bool SetSingleVal(string colIndex, object val)
        {
            try
            {
                if (mRowVals == null)
                {
                    return false;
                }

                // Numeric slots accept only a value whose runtime type is exactly int or double:
                // an int 12 given for "Width" is ignored, yet the method still returns true.
                // PartName and Material take any value through ToString, and unknown names
                // overwrite slot 0. A null val throws on GetType or ToString and ends in the
                // catch.
                switch (colIndex)
                {
                    case "PartName":
                        mRowVals[0] = val.ToString();
                        break;
                    case "Pieces":
                        if (val.GetType() == typeof(int))
                        {
                            mRowVals[1] = (int)val;
                        }
                        break;
                    case "Width":
                        if (val.GetType() == typeof(double))
                        {
                            mRowVals[2] = (double)val;
                        }
                        break;
                    case "Hight":
                        if (val.GetType() == typeof(double))
                        {
                            mRowVals[3] = (double)val;
                        }
                        break;
                    case "Length":
                        if (val.GetType() == typeof(double))
                        {
                            mRowVals[4] = (double)val;
                        }
                        break;
                    case "Material":
                        mRowVals[5] = val.ToString();
                        break;
                    case "PosNum":
                        if (val.GetType() == typeof(int))
                        {
                            mPosNum = (int)val;
                        }
                        break;
                    default:
                        mRowVals[0] = val.ToString();
                        break;
                }

                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Goes through MyCount, whose setter clamps at 0, so counting down from 0 stays at 0. -1
        /// signals an exception, for example when the Pieces slot is null.
        /// </summary>
        public int ChangeCountbyOne(bool up)
        {
            try
            {
                if (up)
                {
                    MyCount += 1;
                }
                else
                {
                    MyCount -= 1;
                }
                return MyCount;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return -1;
            }
        }


        /// <summary>
        /// cnt may be negative; the MyCount setter clamps the sum at 0, so a count of 3 merged with
        /// -5 gives 0.
        /// </summary>
        public int MergeCount(int cnt)
        {
            try
            {
                MyCount = (int)MyCount + cnt;
                return MyCount;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return -1;
            }
        }

        /// <summary>
        /// construct the container
        /// </summary>
        /// <param name="carpentersGridRow"></param>
        private void ConstructArray87(Row carpentersGridRow)
        {
            // Passes factors of 1.0, so the grid values are taken unchanged.
            ConstructArray87(carpentersGridRow, 1.0 , 1.0, 1.0);
        }
        private void ConstructArray87(Row carpentersGridRow, double factorWid, double factorHi, double factorLen)
        {
            try
            {
                Row carpentersInGridRow = carpentersGridRow;
                // A null row leaves every slot null.
                if (carpentersInGridRow == null)
                {
                    return;
                }

                // columns of table "PartName", "Count", "Width", "Hight" ,"Length", "Material"

                decimal val1 = decimal.Parse(carpentersInGridRow["Width"].ToString());
                decimal val2 = decimal.Parse(carpentersInGridRow["Hight"].ToString());
                decimal val3 = decimal.Parse(carpentersInGridRow["Length"].ToString());

                // The cell texts above are parsed by decimal.Parse under the current culture and
                // scaled in decimal, so a factor like 2.54 adds no binary rounding. A cell that
                // does not parse throws before anything is assigned.
                val1 = decimal.Multiply(val1, (decimal)factorWid);
                val2 = decimal.Multiply(val2, (decimal)factorHi);
                val3 = decimal.Multiply(val3, (decimal)factorLen);

                // TagObj becomes null when the row's UserData is not a TagObject.
                this.TagObj = carpentersInGridRow.UserData as TagObject;
                // Follows the slot order PartName, Pieces, Width, Hight, Length, Material;
                // Convert.ToInt32 lets the Pieces cell be of any numeric type.
                object[] vals = { carpentersInGridRow["PartName"], 
                                   Convert.ToInt32(carpentersInGridRow["Pieces"]),
                                   Decimal.ToDouble( val1), 
                                   Decimal.ToDouble(val2),
                                   Decimal.ToDouble(val3),
                   carpentersInGridRow["Material"]};

                myVals = vals;

                // Parsed after myVals has been set, so a position number that fails to parse
                // leaves the values in place and mPosNum unchanged.
                mPosNum = int.Parse(carpentersInGridRow["PosNum"].ToString());
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }

        private void ConstructArray(XmlManager xStockMan, eMeasureUnits[] eUnits)
        {
            try
            {
                // Without a manager every slot stays null.
                if (xStockMan == null)
                {
                    return;
                }

                // columns of table "PartName", "Count", "Width", "Hight" ,"Length", "Material"
                bool ok = ReadXmlValues(xStockMan, eUnits);
                // When the sample node cannot be read, defaults are used: the string found under
                // key "Part", 1 piece, 12 by 12 by 400, and material "NH II". Without a string
                // manager the slots stay as ReadXmlValues left them.
                if (!ok)
                {
                    ListsStringManager strMan = xStockMan.StrMan;
                    if (strMan == null)
                    {
                        return;
                    }
                    mRowVals[0] = strMan.FindStringByKey("Part");
                    mRowVals[1] = 1;
                    mRowVals[2] = 12d;
                    mRowVals[3] = 12d;
                    mRowVals[4] = 400d;
                    mRowVals[5] = "NH II";
                }
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        #region properties

        /// <summary>
        /// PartName Count Width Hi Len Material
        /// </summary>
        public object[] myVals
        {
            get
            {
                // Returns the internal array itself, so writes through it bypass the type checks
                // of the setter and of SetSingleVal.
                return mRowVals;
            }
            set
            {
                // Copies up to six values into the existing array, converting PartName and
                // Material with ToString and unboxing the numeric slots. Extra elements are
                // ignored, and a shorter array leaves the remaining slots as they were. A null
                // element, or a value boxed as another numeric type, throws from here to the
                // caller.
                object[] vals = value;
                if (vals == null)
                {
                    return;
                }
               
                for (int i = 0; i < vals.Length; i++)
                {
                    if (i >= mRowVals.Length)
                    {
                        break;
                    }
                    switch (i)
                    {
                        case 0:
                            mRowVals[i] = vals[i].ToString();
                            break;
                        case 1:
                            mRowVals[i] = (int)vals[i];
                            break;
                        case 2:
                            mRowVals[i] = (double)vals[i];
                            break;
                        case 3:
                            mRowVals[i] = (double)vals[i];
                            break;
                        case 4:
                            mRowVals[i] = (double)vals[i];
                            break;
                        case 5:
                            mRowVals[i] = vals[i].ToString();
                            break;
                        default:
                            break;
                    }
                    
                }
            }
        }

        public int MyPosNum
        {
            get
            {
                return mPosNum;
            }
            set
            {
                // Negative position numbers are stored as 0; SetSingleVal with "PosNum" does not
                // clamp.
                if (value < 0)
                {
                    value = 0;
                }
                mPosNum = value;
            }
        }

        /// <summary>
        /// an integer
        /// </summary>
        public int MyCount
        {
            get
            {
                // Unboxes the Pieces slot; a null slot throws to the caller, because nothing here
                // catches.
                return (int)GetSingleVal("Pieces");
            }
            set
            {
                // Negative counts are stored as 0.
                if (value < 0)
                {
                    value = 0;
                }
                SetSingleVal( "Pieces",value);
            }
        }

        /// <summary>
        /// the width
        /// </summary>
        public double MyWid
        {
            get
            {
                // Unboxes the Width slot and throws when it is null; MyHi and MyLen behave the
                // same way.
                return (double)GetSingleVal("Width");
            }
        }
        public double MyHi
        {
            get
            {
                return (double)GetSingleVal("Hight");
            }
        }

        public double MyLen
        {
            get
            {
                return (double)GetSingleVal("Length");
            }
            set
            {   // has to be greater than 0
                // Zero and negative lengths are ignored rather than stored.
                if (value > 0)
                {
                    SetSingleVal("Length", value);
                }
            }


        }
        public string MyName
        {
            get
            {
                return (string)GetSingleVal("PartName");
            }
            set
            {
                // A null or empty name becomes "Holz", and the value is written straight into slot
                // 0.
                if (value == null || value.Length < 1)
                {
                    value = "Holz";
                }
                mRowVals[0] = value;
            }


        }

        public string MyMaterial
        {
            get
            {
                return (string)GetSingleVal("Material");
            }
        }

        /// <summary>
        /// Taken from the grid row's UserData; Clone shares the reference rather than copying it.
        /// </summary>
        public TagObject TagObj;

        /// <summary>
        /// Set by the constructor that takes posNum and id, and copied by Clone.
        /// </summary>
        public int TreeID;

        #endregion

 /// <summary>
 /// singular used in context menu on the fly
 /// </summary>
 /// <param name="xman"></param>
 /// <returns></returns>
       public bool SaveValuesToXmlRootAndDoc( XmlManager xman)
        {
            try
            {
                // xml file and document node always linked
                // no special preambel or finale nodes in xml file
                XmlNode xMainNode = xman.GetNamedNode("sample");

                if (xMainNode == null)
                {
                    return false;
                }

                // Starting at -1, each ++i yields slots 0 to 5 in turn, so StockAttribNames must
                // list its six names in slot order. A null slot throws on ToString, and the method
                // returns through the catch.
                int i = -1;
                string[] names = XmlManager.StockAttribNames();
                xman.ChangeAttributeValues(xMainNode, names,
                        new string[] { 
                            this.mRowVals[++i].ToString(), 
                            this.mRowVals[++i].ToString(),
                            this.mRowVals[++i].ToString(), 
                            this.mRowVals[++i].ToString(),
                            this.mRowVals[++i].ToString(), 
                            this.mRowVals[++i].ToString()});

                // Unlike AddNewNodeToStock, the changed node is also passed on to be saved into
                // the XML document.
                xman.SaveIndividualNodeToXmlDocument(xMainNode);

                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        public bool AddNewNodeToStock(XmlManager xman)
        {
            try
            {
                // xml file and document node always linked
                // no special preambel or finale nodes in xml file

                XmlNode xMainNode = xman.GetNamedNode("stock");
                if (xMainNode == null)
                {
                    return false;
                }

                string[] names = XmlManager.StockAttribNames();
                // Needs exactly one attribute name per slot, six in all.
                if (this.mRowVals.Length != names.Length)
                {
                    return false;
                }

                XmlDocument doc = xMainNode.OwnerDocument;
                if (doc == null)
                {
                    return false;
                }

                // Each new piece is a "pce" element whose attributes take the slot values in the
                // order of StockAttribNames.
                XmlElement newNode = doc.CreateElement("pce");
                if (newNode == null)
                {
                    return false;
                }
                int j = 0;
                foreach (string s in names)
                {
                    newNode.SetAttribute(s, this.mRowVals[j++].ToString());
                }

                // The element is appended to the stock node of the loaded document; nothing in
                // this method writes the document out.
                xMainNode.AppendChild(newNode);

                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }



        #region xml readwrite

        //
        // reads the values in this object from node in xml document 
        // with name
        private bool ReadXmlValues(XmlManager xman, eMeasureUnits[] eUnits)
        {
            try
            {
                XmlNode myNode = xman.GetNamedNode("sample");

                // At least six attributes are needed, because name and material are read by
                // position, 0 and 5, while the numbers are read by name.
                if (myNode == null || myNode.Attributes == null || myNode.Attributes.Count < 6)
                {
                    return false;
                }

                //~ name="Part" cnt="1" wid="12" hi="12" len="400" mat="NH II"
                mRowVals[0] = myNode.Attributes[0].InnerText;
                mRowVals[1] = xman.GetNamedIntFromAttributes(myNode, "cnt");
                // Each measure is divided by the factor ListDefaults gives for its column's unit,
                // eUnits[2] to eUnits[4], so eUnits needs at least five entries; with a factor of
                // 2, wid="24" is stored as 12.
                mRowVals[2] = xman.GetNamedDoubleFromAttributes(myNode, "wid") /
                     ListDefaults.CreateFactorFromUnitForCm(eUnits[2]);
                mRowVals[3] = xman.GetNamedDoubleFromAttributes(myNode, "hi") /
                     ListDefaults.CreateFactorFromUnitForCm(eUnits[3]);
                mRowVals[4] = xman.GetNamedDoubleFromAttributes(myNode, "len") /
                     ListDefaults.CreateFactorFromUnitForCm(eUnits[4]);
                mRowVals[5] = myNode.Attributes[5].InnerText;
                
                
                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        #endregion


    }
}
