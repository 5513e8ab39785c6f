/*
 * Turns a polygon point into an edge point of a roof surface. Each constructor stores a
 * RoofEdgeInfoW in the base Tag and then sets X, Y, Z and Typ. All edge properties (TreeID,
 * Active, neighbours, parent) read and write through that info object. If a constructor throws,
 * its finally disposes the base so the half-built point is released. Dispose clears Tag and then
 * runs the base dispose with the same flag.
 */
using System;
using System.Runtime.ExceptionServices;
using MCppLink;

namespace MCppRoof
{
    public partial class RoofEdgePointW : PolyPointW
    {
        /// <summary>
        /// Copies the coordinates and Typ of pt. pt itself is not kept.
        /// </summary>
        public RoofEdgePointW(RoofSurfaceW p, PolyPointW pt)
        {
            // constructed is set only after the last assignment, so an exception at any step
            // leaves it false and the finally runs base.Dispose(true). The other constructors use
            // the same pattern.
            bool constructed = false;
            try
            {
                base.Tag = new RoofEdgeInfoW(p);
                this.X = pt.X;
                this.Y = pt.Y;
                this.Z = pt.Z;
                this.Typ = pt.Typ;
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }

        public RoofEdgePointW(RoofSurfaceW p, double x, double y, double z, Int32 typ)
        {
            bool constructed = false;
            try
            {
                base.Tag = new RoofEdgeInfoW(p);
                this.X = x;
                this.Y = y;
                this.Z = z;
                // Typ is held as a double, so the integer code is widened.
                this.Typ = (double)typ;
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }
        public RoofEdgePointW(RoofSurfaceW p, double x, double y, double z)
        {
            bool constructed = false;
            try
            {
                base.Tag = new RoofEdgeInfoW(p);
                this.X =x;
                this.Y =y;
                this.Z =z;
                // -1.0 is the Typ used when none is given, as in the constructor that takes only
                // the surface.
                this.Typ=-1.0;
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }

        /// <summary>
        /// Copies ep's position and Typ. The edge info is cloned with p as the new parent, so the
        /// active flag and tree ID are copied and the neighbour links are shared with ep. If ep's
        /// Tag holds no RoofEdgeInfoW, Clone is called on null and throws.
        /// </summary>
        public RoofEdgePointW(RoofEdgePointW ep, RoofSurfaceW p)
        {
            bool constructed = false;
            try
            {
                var edgeInfo = ep.edgeInfo;
                base.Tag = edgeInfo.Clone(p);
                this.X = ep.X;
                this.Y = ep.Y;
                this.Z = ep.Z;
                this.Typ = ep.Typ;
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }

        public RoofEdgePointW(RoofSurfaceW p)
        {
            bool constructed = false;
            try
            {
                base.Tag =new RoofEdgeInfoW(p);
                this.Z =0.0;
                this.Y = 0.0;
                this.X = 0.0;
                this.Typ = -1.0;
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }

        /// <summary>
        /// Typ seen with an offset of 80300. Example: Typ 5.0 reads as 80305, and setting 80307
        /// stores Typ 7.0. The getter truncates after adding, so Typ 2.7 reads as 80302.
        /// </summary>
        public Int32 MACHINE
        {
            get
            {
                return (Int32)(this.Typ + 8.030E4);
            }
            set
            {
                this.Typ = (double)((Int32)(value - 80300));
            }
        }
        
        /// <summary>
        /// Read-only aliases of X, Y and Z. The lower-case x, y and z below are the same.
        /// </summary>
        public double XCoordinate
        {
            get
            {
                return X;
            }
        }
 
        public double YCoordinate
        {
            get
            {
                return Y;
            }
        }       
        
        public double ZCoordinate
        {
            get
            {
                return Z;
            }
        }

        public double x
        {
            get
            {
                return X;
            }
        }

        public double y
        {
            get
            {
                return Y;
            }
        }

        public double z
        {
            get
            {
                return Z;
            }
        }
 
        /// <summary>
        /// Null when Tag holds no RoofEdgeInfoW, as after Dispose clears it. The properties below
        /// then throw NullReferenceException.
        /// </summary>
        public RoofEdgeInfoW edgeInfo
        {
            get
            {
                return Tag as RoofEdgeInfoW;
            }
        }
      
        public Int32 TreeID
        {
            get
            {
                    return this.edgeInfo.mTreeID;
            }
            set
            {
                    this.edgeInfo.mTreeID = value;
            }
        }

        public bool Active
        {
            get
            {
                    return this.edgeInfo.mActive;
            }
            set
            {

                    this.edgeInfo.mActive = value;

            }
        }

        /// <summary>
        /// The getter returns 1 for active and 0 for inactive; the setter makes 1 active and any
        /// other value inactive. So writing back the value just read keeps the flag.
        /// </summary>
        public Int32 iActive
        {
            get
            {
                return (Int32)(this.edgeInfo.mActive ? 1 : 0);
            }
            set
            {
                this.edgeInfo.mActive = (value == 1 ? true : false);
            }
        }

        public RoofEdgePointW neigborEdge
        {
            set
            {
                this.edgeInfo.mNeigborEdge = value;
            }
            get
            {
                return this.edgeInfo.mNeigborEdge;
            }
        }

        /// <summary>
        /// Read-only. The parent is fixed when the info is created or cloned.
        /// </summary>
        public RoofSurfaceW parent
        {
            get
            {
                return this.edgeInfo.mParent;
            }
        }

        public RoofSurfaceW neigborSurface
        {
            set
            {
                this.edgeInfo.mNeigborSurface = value;
            }
            get
            {
                return this.edgeInfo.mNeigborSurface;
            }
        }

        /// <summary>
        /// Drops the edge info held in Tag, together with its neighbour links.
        /// </summary>
        private void RemoveAll()
        {
            base.Tag = null;
        }

        /// <summary>
        /// Clears Tag just as RemoveAll does. Both dispose paths therefore drop the edge info.
        /// </summary>
        private void InitData()
        {
            base.Tag = null;
        }

        /// <summary>
        /// In both branches Tag is cleared inside try, and the base dispose runs in finally with
        /// the same flag. The return inside the first try still lets its finally run.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (!A_0)
            {
                try
                {
                    this.RemoveAll();
                    return;
                }
                finally
                {
                    base.Dispose(false);
                }
            }
            try
            {
                this.InitData();
            }
            finally
            {
                base.Dispose(true);
            }
        }
    }
}
