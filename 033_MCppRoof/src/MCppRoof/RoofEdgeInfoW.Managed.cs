/*
 * Holds the edge data of one point of a roof surface: an active flag, a tree ID, the neighbouring
 * edge point and surface, and the surface that owns it. RoofEdgePointW keeps one of these in its
 * Tag. Clone copies everything to a new owner. Dispose only suppresses finalization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using MCppLink;

namespace MCppRoof
{
    public class RoofEdgeInfoW : IDisposable
    {
        public bool mActive;
        public Int32 mTreeID;
        public RoofEdgePointW mNeigborEdge;
        public RoofSurfaceW mParent;
        public RoofSurfaceW mNeigborSurface;
     
        /// <summary>
        /// New info starts active, with tree ID -1 and no neighbours.
        /// </summary>
        public RoofEdgeInfoW(RoofSurfaceW parent)
        {
            mActive = true;
            mTreeID = -1;
            mNeigborEdge = null;
            mNeigborSurface = null;
            mParent = parent;
        }

        /// <summary>
        /// A shallow copy. The new info points to the same neighbour edge and surface objects as
        /// this one; only the parent changes to the argument.
        /// </summary>
        public RoofEdgeInfoW Clone(RoofSurfaceW parent)
        {
            RoofEdgeInfoW roofEdgeInfoW;
            roofEdgeInfoW = new RoofEdgeInfoW(parent);
            RoofEdgePointW roofEdgePointW = this.mNeigborEdge;
            RoofSurfaceW roofSurface = this.mNeigborSurface;
            roofEdgeInfoW.mActive = this.mActive;
            roofEdgeInfoW.mTreeID = this.mTreeID;
            roofEdgeInfoW.mNeigborEdge = roofEdgePointW;
            roofEdgeInfoW.mNeigborSurface = roofSurface;
            return roofEdgeInfoW;
        }

        private void InitData()
        {
        }

        private void RemoveAll()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
        }       

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
