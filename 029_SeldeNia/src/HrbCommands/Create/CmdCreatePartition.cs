using System;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// Command to create the partition (timbers) in the layers of walls
    /// </summary>
    public class CmdCreatePartition : CommandBase
    {
        protected NCTreeStructW mTree = null;
        protected TimberFinderFromTree mTimberFinder = null;
        protected SawMillCNC mSawCnc = null;
        // Openings of the wall that is partitioned
        protected longArrayW mAperture_IDs = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isClickCommand">false when only used to compute the partition</param>
        public CmdCreatePartition(Plugin parentPlug, bool isClickCommand)
            : base(parentPlug, isClickCommand)
        {
            if (mPlugInHRB == null) return;
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);
        }

        /// <summary>
        /// Constructor for NEMETSCHEK
        /// </summary>
        public CmdCreatePartition(bool isCalledFromNemetschek, Plugin parentPlug)
            : base(isCalledFromNemetschek, parentPlug)
        {
        }
    }
}
