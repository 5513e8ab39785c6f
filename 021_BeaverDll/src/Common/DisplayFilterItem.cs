/*
 * A serializable display-filter entry that holds a filter ID, a show flag, a transparency flag,
 * three drawing toggles and a list of int entries. Some constructors create a new entry list and
 * others adopt the list the caller passes in. Clone copies the entries into a fresh list, and Add
 * keeps the list free of duplicates.
 */
using System;
using System.Collections.Generic;

namespace BeaverDll.Common
{
    [Serializable()]
    public class DisplayFilterItem
    {
        /// <summary>
        /// IDs of the filter groups, as DisplayFilters numbers them: the categories lie below
        /// LAYERNUMBER, the layer filter (layers 1 to 10) is LAYER and the storey filter (11 to
        /// 20) is LAYER_BC. Measurements are the category of all other objects.
        /// </summary>
        public enum FilterID
        {
            STRUCTURE = DisplayFilters.STRUCTURE,
            ROOF_SURFACES = DisplayFilters.ROOF_SURFACES,
            MEASUREMENTS = DisplayFilters.ALLOTHERS,
            WALLS = DisplayFilters.WALLS,
            CEILING = DisplayFilters.CEILING,
            LAYERNUMBER = DisplayFilters.LAYER,
            STOREYNUMBER = DisplayFilters.LAYER_BC,
            MANUAL = DisplayFilters.MANUAL,
            /// <summary>
            /// These two IDs are fixed numbers and are not taken from DisplayFilters.
            /// </summary>
            COLLECTORGROUP = 8,
            VIEW3DTREE = 9,
        }

        public int mID;
        /// <summary>
        /// The three drawing toggles start true, and no constructor changes them; only Clone copies
        /// them over.
        /// </summary>
        public bool mShowContour = true;
        public bool mShowHatch = true;
        public bool mShowFillColor = true;
        public bool mShow;
        public bool mTransparent;
        /// <summary>
        /// Stays null after the parameterless constructor until it is assigned, and both Clone and
        /// Add need it set.
        /// </summary>
        public List<int> mEntrys;

        public DisplayFilterItem()
        {
        }

        public DisplayFilterItem(int ID, int entry)
        {
            mID = ID;
            mShow = true;
            mEntrys = new List<int>();
            mEntrys.Add(entry);
        }

        public DisplayFilterItem(int ID, bool setShow)
        {
            mID = ID;
            mShow = setShow;
            mEntrys = new List<int>();
        }

        public DisplayFilterItem(int ID, bool setShow, bool setTransparent)
        {
            mID = ID;
            mShow = setShow;
            mTransparent = setTransparent;
            mEntrys = new List<int>();
        }

        public DisplayFilterItem(int ID, int entry, bool setShow)
        {
            mID = ID;
            mShow = setShow;
            mEntrys = new List<int>();
            mEntrys.Add(entry);
        }

        /// <summary>
        /// Keeps the caller's list reference, so later changes made through either side show up in
        /// both.
        /// </summary>
        public DisplayFilterItem(int ID, bool setShow, List<int> entrys)
        {
            mID = ID;
            mShow = setShow;
            mEntrys = entrys;
        }

        public DisplayFilterItem(int ID, bool setShow, bool setTransparent, List<int> entrys)
        {
            mID = ID;
            mShow = setShow;
            mTransparent = setTransparent;
            mEntrys = entrys;
        }

        /// <summary>
        /// The entries go into the clone's own new list, so the clone and the original can be
        /// edited apart from each other.
        /// </summary>
        public DisplayFilterItem Clone()
        {
            DisplayFilterItem clone = new DisplayFilterItem(mID, mShow, mTransparent);
            clone.mShowContour = mShowContour;
            clone.mShowFillColor = mShowFillColor;
            clone.mShowHatch = mShowHatch;
            foreach (int entry in mEntrys)
            {
                clone.mEntrys.Add(entry);
            }
            return clone;
        }

        /// <summary>
        /// Linear scan for an existing value. Example: with entries {3,5}, Add(5) returns false and
        /// adds nothing, while Add(7) returns true and gives {3,5,7}.
        /// </summary>
        public bool Add(int entry)
        {
            foreach (int e in mEntrys)
            {
                if (e == entry)
                {
                    return false;
                }
            }
            mEntrys.Add(entry);
            return true;
        }
    }
}
