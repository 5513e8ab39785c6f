/*
 * Keeps, for one list type, an ordered list of column names to sort by and an integer sort order,
 * loaded from and saved to an XML element under the project's "sortSets" node. The public
 * constructor reads the element at once. SetColumnIndexer and SortOrder change only the in-memory
 * state, and SaveToXml writes it back by rebuilding the element's attributes. The list type picks
 * both the element name and which column keys FilterCols lets through. Exceptions are caught and
 * handed to ListError rather than thrown.
 */
using BeaverDll.Common;
using BeaverLists.Starting;
using System;
using System.Collections.Generic;
using System.Xml;

namespace BeaverLists.CommonList
{
    public class SortOption
    {
        /// <summary>
        /// Chooses the XML element name in MyName and the column whitelist in FilterCols; the
        /// private constructor leaves it at the enum default until Clone sets it.
        /// </summary>
        private eListTypes mTyp;
        /// <summary>
        /// Sort order read from and written to the element's num attribute; a newly created element
        /// gives it 1.
        /// </summary>
        private int mFirstOrder;
        private ListProjekt mParntProj;
        /// <summary>
        /// Column names in sort priority; entry i is stored as attribute n(i+1), so the first entry
        /// is n1 and is also the SortBy column.
        /// </summary>
        private List<string> mColIndx = new List<string>();

        /// <summary>
        /// Loads the stored columns and order right away from the project defaults' XML manager,
        /// creating a default element there if none exists.
        /// </summary>
        public SortOption(ListProjekt parentPro, eListTypes typ)
        {
            mTyp = typ;
            mParntProj = parentPro;
            this.DoXml(mParntProj.ProjDefaults.XmlMan, false);
        }
        /// <summary>
        /// Used only by Clone, so it skips the XML load; type and columns are set by the caller
        /// afterwards.
        /// </summary>
        private SortOption(ListProjekt parent)
        {
            mParntProj = parent;
        }

        public SortOption Clone(ListProjekt parentPro)
        {
            SortOption clone = new SortOption(parentPro);

            // The clone gets its own copy of the column list, so column changes on either object
            // stay separate. The sort order is not copied.
            clone.mColIndx = new List<string>(mColIndx);
            clone.mTyp = mTyp;

            return clone;
        }

        /// <summary>
        /// Loads (save false) or stores (save true) the element for this list type. If the element
        /// is missing or has no attributes, a default with n1="Remark" and num="1" is appended
        /// under "sortSets" first, so a first load yields the columns ["Remark"] and order 1.
        /// Returns true on success, or the result of ListError.AddErrorToList on any exception.
        /// </summary>
        private bool DoXml(XmlManager xMan, bool save)
        {
            try
            {
                XmlElement nmNode = xMan.GetNamedNode(MyName) as XmlElement;

                if (nmNode == null ||
                    nmNode.Attributes == null || nmNode.Attributes.Count < 1)
                {
                    // The new element and its attributes are built from the project defaults'
                    // document, then appended to the sortSets node found through xMan.
                    nmNode = mParntProj.ProjDefaults.XmlMan.doc.CreateElement(MyName);
                    XmlAttribute attrb = mParntProj.ProjDefaults.XmlMan.doc.CreateAttribute("n1");
                    attrb.Value = "Remark";
                    nmNode.Attributes.Append(attrb);

                    attrb = mParntProj.ProjDefaults.XmlMan.doc.CreateAttribute("num");
                    attrb.Value = "1";
                    nmNode.Attributes.Append(attrb);

                    xMan.GetNamedNode("sortSets").AppendChild(nmNode);
                }

                if (!save)
                {
                    mColIndx.Clear();
                    int i = 0;
                    // Reads n1, n2, … in turn and stops at the first missing or empty one, since
                    // GetAttribute returns an empty string for a missing attribute; with n1 and n3
                    // but no n2, n3 and everything after it are not read.
                    while (nmNode.GetAttribute("n" + (++i).ToString()) != "")
                        mColIndx.Add(nmNode.GetAttribute("n" + i.ToString()));

                    // A missing or non-numeric num makes Convert.ToInt32 throw, which ends in the
                    // catch and leaves the columns already read in place.
                    mFirstOrder = Convert.ToInt32(nmNode.GetAttribute("num"));
                }
                else
                {
                    // Clearing first removes stale n attributes when the list has shrunk; e.g.
                    // columns ["Length","Material"] with order 2 become n1="Length",
                    // n2="Material", num="2".
                    nmNode.RemoveAllAttributes();
                    for (int i = 0; i < mColIndx.Count; i++)
                        nmNode.SetAttribute("n" + (i + 1).ToString(), mColIndx[i]);
                    nmNode.SetAttribute("num", mFirstOrder.ToString());
                }
                return true;
            }
            catch (Exception ex)
            { return ListError.AddErrorToList(ex); }
        }

        /// <summary>
        /// Element name for the current list type; any type not listed falls back to "carp", the
        /// same name as carpenter, so such types share its stored settings.
        /// </summary>
        private string MyName
        {
            get
            {
                string ret = "carp";
                switch (mTyp)
                {
                    case eListTypes.carpenter:
                        ret = "carp";
                        break;
                    case eListTypes.sawList:
                        ret = "saw";
                        break;
                    case eListTypes.steels:
                        ret = "steel";
                        break;
                    case eListTypes.threeDArea:
                        ret = "tDArea";
                        break;
                    case eListTypes.wallList:
                        ret = "wList";
                        break;
                    default:
                        break;
                }
                return ret;
            }
        }

        public int SortOrder
        {
            get { return mFirstOrder; }
            set { mFirstOrder = value; }
        }

        /// <summary>
        /// First sort column; the list indexer throws ArgumentOutOfRangeException when no columns
        /// are set.
        /// </summary>
        public string SortBy
        {
            get { return mColIndx[0]; }
        }

        /// <summary>
        /// check true appends New even if it is already present; check false removes its first
        /// occurrence, which must exist, as IndexOf gives -1 otherwise and RemoveAt throws. Changes
        /// stay in memory until SaveToXml.
        /// </summary>
        public void SetColumnIndexer(string New, bool check)
        {
            if (check)
                mColIndx.Add(New);
            else mColIndx.RemoveAt(mColIndx.IndexOf(New));
        }

        /// <summary>
        /// Writes the current columns and order into the element found through xMan, creating it
        /// first if needed.
        /// </summary>
        public bool SaveToXml(XmlManager xMan)
        {
            return DoXml(xMan, true);
        }

        /// <summary>
        /// idx counts from 0 in priority order; the valid range is 0 to getCountSortNames() - 1.
        /// </summary>
        public string getSortName(int idx)
        {
            return mColIndx[idx];
        }

        public int getCountSortNames()
        {
            return mColIndx.Count;
        }

        /// <summary>
        /// Returns the subset of keys allowed for this list type, in input order with duplicates
        /// kept; returns null for an unlisted type or after an error such as a null keys array.
        /// </summary>
        public stringCollection FilterCols(string[] keys)
        {
            try
            {
                switch (mTyp)
                {
                    case eListTypes.carpenter:
                        return CarpCols(keys);
                    case eListTypes.sawList:
                        return SawCols(keys);
                    case eListTypes.steels:
                        return SteelsCols(keys);
                    case eListTypes.threeDArea:
                        return threeDAreaCols(keys);
                    case eListTypes.wallList:
                        return wallListCols(keys);
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Carpenter whitelist: keys outside the cases are dropped silently, so
        /// ["Length","Foo","PosNum"] gives ["Length","PosNum"]; matching is exact and
        /// case-sensitive.
        /// </summary>
        private stringCollection CarpCols(string[] keys)
        {
            try
            {
                stringCollection list = new stringCollection();
                foreach (string item in keys)
                {
                    switch (item)
                    {
                        case "PosNum":
                        case "PartName":
                        case "Pieces":
                        case "Length":
                        case "Width":
                        case "Hight":
                        case "RngMtrSmall":
                        case "Area":
                        case "Volume":
                        case "Material":
                            list.Add(item);
                            break;
                        default:
                            break;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Saw list allows only the five dimension and material keys; PosNum, PartName and the area
        /// or volume keys are dropped.
        /// </summary>
        private stringCollection SawCols(string[] keys)
        {
            try
            {
                stringCollection list = new stringCollection();
                foreach (string item in keys)
                {
                    switch (item)
                    {
                        case "Pieces":
                        case "Length":
                        case "Width":
                        case "Hight":
                        case "Material":
                            list.Add(item);
                            break;
                        default:
                            break;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Steel whitelist, which adds Description and RngMtrSmall to the saw list's keys.
        /// </summary>
        private stringCollection SteelsCols(string[] keys)
        {
            try
            {
                stringCollection list = new stringCollection();
                foreach (string item in keys)
                {
                    switch (item)
                    {
                        case "Pieces":
                        case "Description":
                        case "Length":
                        case "Width":
                        case "Hight":
                        case "RngMtrSmall":
                        case "Material":
                            list.Add(item);
                            break;
                        default:
                            break;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Area-list whitelist of name, remark and area figures; dimension keys such as Length do
        /// not pass.
        /// </summary>
        private stringCollection threeDAreaCols(string[] keys)
        {
            try
            {
                stringCollection list = new stringCollection();
                foreach (string item in keys)
                {
                    switch (item)
                    {
                        case "Name":
                        case "Remark":
                        case "Sign":
                        case "Apert":
                        case "Circumf":
                        case "NETFL":
                        case "BRTFL":
                        case "Material":
                            list.Add(item);
                            break;
                        default:
                            break;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Wall-list whitelist, the largest set; it filters the same way as the other lists.
        /// </summary>
        private stringCollection wallListCols(string[] keys)
        {
            try
            {
                stringCollection list = new stringCollection();
                foreach (string item in keys)
                {
                    switch (item)
                    {
                        case "Name":
                        case "Remark":
                        case "InsulAreaShort":
                        case "LayerNum":
                        case "LayerWidth":
                        case "ApertWin":
                        case "WinFlashShort":
                        case "ApertDoor":
                        case "DoorFlashShort":
                        case "NETFL":
                        case "BRTFL":
                        case "Material":
                            list.Add(item);
                            break;
                        default:
                            break;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
    }
}
