/*
 * Tags an item with a value, a position, a board flag and an id list; every constructor goes
 * through Construct, which sets the fields and adds one positive tree id.
 */
using System;
using System.Collections.Generic;

namespace BeaverLists.CommonList
{
    public class TagObject
    {
        public int miVal = 0 - 1;
        public int miPos = 0 - 1;
        public Boolean isBoard;
        public List<int> mIDs = new List<int>();

        public TagObject(int val, int pos, int treeId)
        {
            Construct(val, pos, false, treeId);
        }
        /// <summary>
        /// The caller's list replaces the one Construct built, so the same list object is shared.
        /// </summary>
        public TagObject(int val, int pos, List<int> treeIds)
        {
            Construct(val, pos, false, -1);
            this.mIDs = treeIds;
        }
        public TagObject(int val, int pos, Boolean board)
        {
            Construct(val, pos, board, -1);
        }
        public TagObject(int val, int pos, Boolean board,int treeId)
        {
            Construct(val, pos, board, treeId);
        }
        public TagObject(int val, int pos, Boolean board, List<int> Ids)
        {
            Construct(val, pos, board, -1);
            this.mIDs = Ids;
        }

        void Construct(int val, int pos, Boolean board, int treeId)
        {
            this.miVal = val;
            this.miPos = pos;
            this.isBoard = board;

            if (this.mIDs == null)
            {
                this.mIDs = new List<int>();
            }

            // Ids of zero or less, such as the -1 from the list and board constructors, are not
            // added.
            if (treeId > 0)
            {
                this.mIDs.Add(treeId);
            }
        }
    }
}
