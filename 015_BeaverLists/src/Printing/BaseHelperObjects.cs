/*
 * Reads per-column print settings (caption, pixel width, measure unit, visibility) from an XML
 * section chosen by the grid's list type, and gathers them into parallel collections used when a
 * C1FlexGrid is printed. FillMyPrintingCollectionsFromGrid walks the grid columns in order. For
 * each named column it reuses UserDataColumn.RetrieveValuesFromXml, which renames the object and
 * calls LoadFromXml. Visible columns are then turned into inch widths, captions and measure
 * captions, and stored as name/settings pairs. Any exception is handed to
 * ListError.AddErrorToList, and its return value becomes the method result.
 */
using System;
using System.Xml;
using BeaverDll.Common;
using BeaverLists.CommonList;

namespace BeaverLists.Printing
{
    /// <summary>
    /// Root for user-data objects; mName identifies the object and is what ToString returns.
    /// </summary>
    public class UserDataBaseObject
    {
        public string mName;
        public UserDataBaseObject() 
        {
            mName = "UserDataBaseObj";
        }

        /// <summary>
        /// The base version loads nothing and reports failure; UserDataColumn overrides it with the
        /// real XML lookup.
        /// </summary>
        protected virtual bool LoadFromXml(XmlManager xMan, eListTypes typ)
        {
            return false;
        }

        public override string ToString()
        {
            return mName;
        }
    }

    public class UserDataColumn : UserDataBaseObject
    {
        public string mColName;
        public int mColWidhtPixel;
        public double mColWidhtInch;
        public bool mColVisble;
        public eMeasureUnits mMeasure;

        public UserDataColumn()
        {
        }


        /// <summary>
        /// The load result is discarded, so on failure the fields keep their defaults; use
        /// RetrieveValuesFromXml when success matters.
        /// </summary>
        public UserDataColumn(XmlManager xman, string name, eListTypes typ)
        {
            mName = name;
            LoadFromXml(xman, typ);
        }


        /// <summary>
        /// Looks up the section named after the list type, then reads this column's values from
        /// four child nodes, keyed by an attribute named after mName. Returns true only when every
        /// node and attribute is present.
        /// </summary>
        protected override bool LoadFromXml(XmlManager xMan, eListTypes typ)
        {
            try
            {
                // The exception is caught by this method's own catch, so an empty, null or "Nil"
                // name, or a null xMan, ends as the AddErrorToList result instead of escaping.
                if (this.mName == null || this.mName.Length < 1 || this.mName == "Nil"
                    || xMan == null)
                {
                    throw new ArgumentNullException("mName || xMan");
                }

                XmlNode nod = xMan.GetNamedNode(typ.ToString());
                if (nod == null)
                    return false;

                XmlNode captNode = nod.SelectSingleNode("caps");
                XmlNode widthNode = nod.SelectSingleNode("width");
                XmlNode measUnitNode = nod.SelectSingleNode("units");
                XmlNode visibleNode = nod.SelectSingleNode("visi");

                // A missing child node or attribute returns false before any field is assigned, so
                // a partial match leaves the object unchanged.
                if (captNode == null || widthNode == null || measUnitNode == null || visibleNode == null)
                {
                    return false;
                }

                if (!xMan.FindAttribNameInAttribes(captNode, this.mName))
                {
                    return false;
                }
                if (!xMan.FindAttribNameInAttribes(widthNode, this.mName))
                {
                    return false;
                }
                if (!xMan.FindAttribNameInAttribes(measUnitNode, this.mName))
                {
                    return false;
                }
                if (!xMan.FindAttribNameInAttribes(visibleNode, this.mName))
                {
                    return false;
                }

                // Only the pixel width is read here; mColWidhtInch is derived later by
                // FillMyPrintingCollectionsFromGrid.
                this.mColWidhtPixel = xMan.GetNamedIntFromAttributes(widthNode, this.mName);
                this.mMeasure = ListDefaults.StringToEnumMeasureUnits(xMan.GetNamedStringFromAttributes(measUnitNode, this.mName));
                this.mColVisble = xMan.GetNamedBoolFromAttributes(visibleNode, this.mName);
                this.mColName = xMan.GetNamedStringFromAttributes(captNode, this.mName);

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }


        /// <summary>
        /// Lets one default-constructed object be pointed at a column name and loaded in a single
        /// call.
        /// </summary>
        public bool RetrieveValuesFromXml(XmlManager xMan, eListTypes typ, string theNewName)
        {
            this.mName = theNewName;
            return this.LoadFromXml(xMan, typ);
       }

        /// <summary>
        /// Linear search by the key's ToString. Returns the first match, or null if nothing matches
        /// or the matching value is not a UserDataColumn.
        /// </summary>
        public static UserDataColumn findInList(System.Collections.Generic.List<KeyValuePair_> list, string columnIndex)
        {
            UserDataColumn found = null;
            foreach (KeyValuePair_ p in list)
            {
                if (columnIndex == p.mKeyObj.ToString())
                {
                    found = p.mValueObj as UserDataColumn;
                    break;
                }

            }
            return found;
        }

    }

    /// <summary>
    /// Holds the print-ready column data for one grid; caption, width and measure-caption lists
    /// stay index-aligned for visible columns.
    /// </summary>
    public class GridPrintingHelpObj
    {
        public stringCollection mPrintCaptions;
        public stringCollection mPrintMeasureCaptions;
        public doubleCollection mPrintColumnWidth;
        public intCollection mPrintColumnVisible;
        /// <summary>
        /// Created once with the object and only appended to by FillMyPrintingCollectionsFromGrid,
        /// unlike the four collections it recreates.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair_> mPrintingColumnsInfo = new System.Collections.Generic.List<KeyValuePair_>();

        /// <summary>
        /// Returns false when the grid or XML is missing, the Tag is not a usable list type, no
        /// visible column was loaded, or the aligned lists differ in length.
        /// </summary>
        public bool FillMyPrintingCollectionsFromGrid(C1.Win.C1FlexGrid.C1FlexGrid grid, XmlManager xMan)
        {
            try
            {
                if (xMan == null
                    || grid == null)
                {
                    return false;
                }
                // Requires the Tag to be exactly an eListTypes value; a null Tag or any other type
                // stops here.
                if (grid.Tag == null || grid.Tag.GetType() != typeof(eListTypes))
                {
                    return false;
                }
                eListTypes tableType = (eListTypes)grid.Tag;
                if (tableType == eListTypes.error)
                {
                    return false;
                }

//column width
                mPrintColumnWidth = new doubleCollection();
                // These four lists are replaced on every call, so earlier results are dropped.
                mPrintMeasureCaptions = new stringCollection();
                mPrintCaptions = new stringCollection();
                mPrintColumnVisible = new intCollection();

                int isVisible = 1;
                foreach (C1.Win.C1FlexGrid.Column gridColumn in grid.Cols)
                {
                    {
                        UserDataColumn columnProperties = new UserDataColumn();

                        if (gridColumn.Name != null && gridColumn.Name != "Nil" && gridColumn.Name.Length >= 1)
                        {


                            // Columns whose settings are not found in the XML are skipped entirely
                            // and add nothing to any list.
                            if (columnProperties.RetrieveValuesFromXml(xMan, tableType, gridColumn.Name))
                            {
                                if (!columnProperties.mColVisble)
                                    isVisible = 0;
                                else
                                    isVisible = 1;

                                // Gets 1 or 0 for every loaded column, hidden ones included, so it
                                // can be longer than the other lists.
                                mPrintColumnVisible.Add(isVisible);

                                if (columnProperties.mColVisble)
                                {
                                    // Pixels go to centimetres and then to inches through
                                    // ListDefaults before the width is stored.
                                    columnProperties.mColWidhtInch = ListDefaults.
                                        CentimetresToInch(ListDefaults.PixelToCm(columnProperties.mColWidhtPixel));
                                    mPrintingColumnsInfo.Add(new KeyValuePair_(gridColumn.Name, columnProperties));
                                    mPrintColumnWidth.Add(columnProperties.mColWidhtInch);
                                    mPrintCaptions.Add(columnProperties.mColName);
                                    mPrintMeasureCaptions.Add(ListDefaults.
                                        BabylonStringFrom_eMeasureUnit(xMan.StrMan, columnProperties.mMeasure));
                                }



                            }
                        }
                    }

                }
                if (mPrintCaptions.Count < 1)
                {
                    return false;
                }
                // Guards the index alignment that callers rely on when pairing captions with
                // widths and measure captions.
                if (mPrintCaptions.Count != mPrintColumnWidth.Count
                    ||
                    mPrintCaptions.Count != mPrintMeasureCaptions.Count)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }

        }

    }
}
