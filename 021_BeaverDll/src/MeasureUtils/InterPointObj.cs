/*
 * Holds one intersection record: a list of points, a list of edge lines and a tree ID, linked back
 * to the collection that owns it. P1 and P2 read the first two points and PAchsis their midpoint.
 * The next* properties read the following record in the parent, so they return values only when
 * the parent is set and contains this object.
 */
using BeaverDll.Common;

namespace BeaverDll.MeasureUtils
{
    public class InterPointObj
    {
        public InterPointObjCollection mParent;
        private VecXYCollection mIPs = new VecXYCollection();
        private LineXYCollection mEdges = new LineXYCollection();
        public int mTreeID = -1;

        public InterPointObj(VecXY newInterPoint, LineXY newEdge, int treeID, InterPointObjCollection parent)
        {
            if (newInterPoint != null) this.mIPs.Add(newInterPoint);
            if (newEdge != null) this.mEdges.Add(newEdge);
            this.mTreeID = treeID;
            mParent = parent;
        }

        public InterPointObj Clone()
        {
            // Needs at least one point, since index 0 is read. The first point is passed on as is,
            // while the other points and all edges are built anew through their copy constructors.
            // A null edge is passed, so no edge is added twice.
            InterPointObj retObj = new InterPointObj(mIPs[0], null, mTreeID, mParent);
            for (int i = 1; i < mIPs.Count; i++)
            {
                retObj.mIPs.Add(new VecXY(mIPs[i]));
            }
            for (int i = 0; i < mEdges.Count; i++)
            {
                retObj.mEdges.Add(new LineXY(mEdges[i]));
            }
            return retObj;
        }

        public VecXY P1
        {
            get
            {
                if (mIPs.Count >= 1) return mIPs[0];
                return null;
            }
        }

        public VecXY P2
        {
            get
            {
                if (mIPs.Count >= 2) return mIPs[1];
                return null;
            }
        }

        public VecXY PAchsis
        {
            get
            {
                VecXY p1 = this.P1;
                VecXY p2 = this.P2;
                if(p1 == null || p2 == null)
                {
                    return null;
                }
                // Midpoint of P1 and P2: for P1 (0,0) and P2 (4,2), line is (4,2) and the result
                // is (2,1).
                VecXY line = p2 - p1;
                return p1 + line * 0.5;
            }
        }

        public VecXY nextP1
        {
            get
            {
                // For the last record this gives Count, and for an object the parent does not hold
                // (IndexOf -1) it gives 0; both fail the range check and return null.
                int newIndex = mParent.IndexOf(this) + 1;
                if (newIndex > 0 && newIndex < mParent.Count)
                {
                    return mParent[newIndex].P1;
                }
                return null;
            }
        }

        public VecXY nextP2
        {
            get
            {
                int newIndex = mParent.IndexOf(this) + 1;
                if (newIndex > 0 && newIndex < mParent.Count)
                {
                    return mParent[newIndex].P2;
                }
                return null;
            }
        }

        public VecXY nextPAchsis
        {
            get
            {
                int newIndex = mParent.IndexOf(this) + 1;
                if (newIndex > 0 && newIndex < mParent.Count)
                {
                    return mParent[newIndex].PAchsis;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the internal collection itself, so a caller that adds to it changes this object.
        /// </summary>
        public VecXYCollection theIPs
        {
            get
            {
                return mIPs;
            }
        }

        public LineXYCollection theEdges
        {
            get
            {
                return mEdges;
            }
        }
    }
}
