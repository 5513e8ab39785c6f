/*
 * Groups RowData objects that share a profile name, material and cross section, stored in a
 * CollectionBase with a typed Add, IndexOf, Contains and indexer. The group's own mWid, mHi and
 * mMaterial describe it: Compare checks whether a row belongs here, and
 * ProfileVal.AdjustCrossSection rewrites mWid and mHi. The lookup methods search the members
 * either by position number and material, or by material and cross section for the shortest row
 * that is still long enough. SortByLeng orders the members by length in place.
 */
using BeaverLists.Starting;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BeaverLists.CommonList
{
    /// <summary>
    /// a region of rows containing similar material, cross section and
    /// semi equal lengths
    /// </summary>
    public class RowDataCollection  : CollectionBase 
    {
        /// <summary>
        /// CORRESPONDS TO THE PROFIL CROSS SECTION INDEX
        /// </summary>
        public int mID;

        /// <summary>
        /// Material of the group; Compare checks it for an exact string match against each row's
        /// material.
        /// </summary>
        public string mMaterial;
        public string mProfName = "A";

        /// metrical cross section...
        public double mHi = 10;
        /// <summary>
        /// Width and height of the group, 10 by 10 by default; Compare matches rows against them
        /// within 0.000001.
        /// </summary>
        public double mWid = 10;

 

         public RowDataCollection()
        {
        }
        public RowDataCollection(string name, string mat, double wid, double hi, int id)
        {
            mProfName = name;
            mMaterial = mat;
            mID = id;
            mWid = wid;
            mHi = hi;
        }
        /// <summary>
        /// Returns the index at which the row was stored.
        /// </summary>
        public int Add(RowData val)
        {
            return List.Add(val);
        }
        public int IndexOf(RowData val)
        {
            return List.IndexOf(val);
        }
        public RowData this[int i]
        {
            get
            {
                return (RowData)List[i];
            }
            set
            {
                List[i] = value;
            }
        }

        public bool Contains( RowData rd)
        {
            return List.Contains(rd);
        }

        /// <summary>
        /// True when some member has the same position number and material as val.
        /// </summary>
        public bool FindSameValsRowData(RowData val)
        {
            return GetSameValsRowData(val ) != null;

        }

        /// <summary>
        /// works with 6 column sequence of RowData object
        /// </summary>
        /// <param name="newData"></param>
        /// <returns></returns>
        public RowData GetSameValsRowData(RowData newData)
        {
            try
            {
                RowData ret = null;
                // The first matching member in list order wins, and width, height and length play
                // no part. Null is returned when nothing matches or when newData is null.
                foreach (RowData rD in this)
                {
                    // the count is ignored, position number and material are matched
                    if ((int)rD.GetSingleVal("PosNum") ==
                        (int)newData.GetSingleVal("PosNum") &&
                        (string)rD.GetSingleVal("Material") ==
                        (string)newData.GetSingleVal("Material"))
                    {
                        return rD;
                    }
                }
                return ret;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return null;
            }
        }

        /// <summary>
        /// Keeps the members with the same material, exactly equal height and width, and a length
        /// at least testMe's, then returns the shortest of them, or null when none qualifies. With
        /// lengths 300, 450 and 500 and a test length of 420, the row of 450 is returned. On equal
        /// lengths the earlier member wins, because only a strictly shorter one replaces it.
        /// </summary>
        public RowData Find_Mat_Wid_Hi_Same_LenWithinTol(RowData testMe)
        {
            try
            {
                List<RowData> re = new List<RowData>();

                foreach( RowData rd in this)
                {
                    if( rd.MyMaterial == testMe.MyMaterial)
                    {
                        if(rd.MyHi.CompareTo(testMe.MyHi) == 0)
                        {
                            if(rd.MyWid.CompareTo(testMe.MyWid) == 0 )
                            {
                                if(rd.MyLen -testMe.MyLen >= 0)
                                {
                                    re.Add(rd);
                                }
                            }
                        }
                    }
                }
                RowData nu = null;
                foreach( RowData rd in re)
                {
                    if(nu == null)
                    {
                        nu = rd;
                    }
                    if(rd.MyLen < nu.MyLen)
                    {
                        nu = rd;
                    }
                }
                return nu;

            }
            catch(Exception exc)
            {
                ListError.AddErrorToList(exc);
                return null;
            }

        }





        /// <summary>
        /// sees whether the rowdata corresponds to specs in THIS rowdatcollection
        /// (invoked to fill the right pot (cross section) when loading from data base)
        /// </summary>
        /// <param name="rdata"></param>
        /// <returns></returns>
        public bool Compare(RowData rdata)
        {

            try
            {
                // Width and height count as equal within 0.000001, and the material must match
                // exactly; a row 12.0000005 wide matches a group of width 12.
                if (Math.Abs((double)rdata.GetSingleVal("Width") - this.mWid) < 0.000001 &&
                    Math.Abs((double)rdata.GetSingleVal("Hight") - this.mHi) < 0.000001 &&
                    (string)rdata.GetSingleVal("Material") == this.mMaterial)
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

        public bool AreEntriesAllSame()
        {
            //compares all the entries for position nmebers residing
            //might return false when this collection has not yet been updated by invoking
            //method  SortAreaByPosNum from CheckAreaHandlerr object
            try
            {
                // A single member is uniform by definition, while an empty collection is reported
                // as not uniform.
                if (Count == 1)
                {
                    return true;
                }
                if (Count < 1)
                {
                    return false;
                }

                RowData rd1 = this[0];
 
                if (rd1 == null)
                {
                    return false;
                }

                // Each later member is compared with the first by position number. Null entries
                // after the first are skipped, while a null first entry gives false.
                for (int i = 1; i < Count; i++)
                {
                    RowData rd = this[i];
                    if (rd != null && rd1.MyPosNum != rd.MyPosNum)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Bubble sort through the indexer: each pass moves the longest remaining row (or, when
        /// descending, the shortest) to the end. Rows of equal length are never swapped, so they
        /// keep their relative order. A null member throws, and the list is left partly sorted
        /// after the error is logged.
        /// </summary>
        public void SortByLeng(bool ascend)
        {
            try
            {
                int len = Count;
                double dw1 = 0;
                double dw2 = 0;

                for (int i = 0; i < len; i++)
                {
                    for (int j = 0; j < len - 1 - i; j++)
                    {
                        RowData rd1 = this[j];
                        RowData rd2 = this[j + 1];

                        RowData rh = null;

                        dw1 = rd1.MyLen;
                        dw2 = rd2.MyLen;
                        if (ascend)
                        {
                            if (dw1 > dw2)
                            {
                                rh = this[j];
                                this[j] = this[j + 1];
                                this[j + 1] = rh;
                            }
                        }
                        else
                        {
                            if (dw1 < dw2)
                            {
                                rh = this[j];
                                this[j] = this[j + 1];
                                this[j + 1] = rh;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
    }
}
