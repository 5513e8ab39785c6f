using System;
using BeaverLists.Starting;

namespace BeaverLists.CommonList
{
    public class RowDataCollectionEx : RowDataCollection
    {
        /// <summary>
        /// length of a single member for stock check
        /// </summary>
        public double mdMyLen;

        public double mdRemaining;

        public RowDataCollectionEx()
        {
          
        }

        public RowDataCollectionEx(string name, string mat, double wid, double hi, int id, double theLen, double remain)
            :base(name, mat, wid, hi, id)
        {
            mdMyLen = theLen;
            mdRemaining = remain;
        }

        /// <summary>
        /// additionally compares remaining  the rowdata.length   i.e.
        /// usually done to see whether we have still material for the requested length
        /// </summary>
        /// <param name="rdata"></param>
        /// <param name="compareRemaining"></param>
        /// <returns></returns>
        public bool Compare(RowData rdata, bool compareRemaining)
        {
            try
            {
                if (Compare(rdata))
                {
                    if (compareRemaining)
                    {
                        // Enough material remains when mdRemaining is at least the requested
                        // length; equal counts as enough.
                        return mdRemaining.CompareTo(rdata.GetSingleVal("Length")) >= 0;
                    }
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
        /// returns a copy holding clones of the row data
        /// </summary>
        public RowDataCollectionEx Clone()
        {
            try
            {
                RowDataCollectionEx rdce = new RowDataCollectionEx();

                foreach (object ud in this)
                {
                    RowData rd = ((RowData)ud).Clone();
                    if (rd != null)
                    {
                        rdce.Add(rd);
                    }
                }
                rdce.mdMyLen = this.mdMyLen;
                rdce.mdRemaining = this.mdRemaining;

                rdce.mHi = this.mHi;
                rdce.mMaterial = this.mMaterial;
                rdce.mProfName = this.mProfName;
                rdce.mWid = this.mWid;
                rdce.mID = this.mID;
                return rdce;
            }
            catch (Exception exc)
            {

                ListError.AddErrorToList(exc);
                
                return null;
            }
        }

    }
}
