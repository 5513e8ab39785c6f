/*
 * Groups 2D intersection points by tree ID, with each InterPointObj holding the points and edges
 * found for one ID. AddInterPoint merges a point into the first group whose ID matches and skips
 * near-duplicates, or else it appends a new group. SortOnDistance orders the points within each
 * group and then the groups themselves. The first/last helpers return copies of points, picked
 * either by distance from a start point or by stored order.
 */
using BeaverDll.Common;
using System;
using System.Collections.Generic;

namespace BeaverDll.MeasureUtils
{
    public class InterPointObjCollection : System.Collections.CollectionBase
    {
        public void AddInterPoint(VecXY ip, LineXY edge, int treeID)
        {
            // This is set as soon as a group with the same ID is found, even if the point turns
            // out to be a duplicate. A new group is appended only when it stays false.
            bool EqualsTreeID = false;

            // A tree ID of -1 skips the search, so every call with -1 appends its own one-point
            // group.
            if (treeID != -1)
            {
                foreach (InterPointObj obj in this)//对Treeid为-1的直线段不处理交点
                {
                    if (obj.mTreeID == treeID)
                    {
                        bool AllreadyInside = false;

                        foreach (VecXY obji in obj.theIPs)
                        {
                            if (obji.GetDistanceTo(ip) < 0.000001)
                            {//点距离小于0.001mm认为是两个点相同
                                AllreadyInside = true;//点相同，此点不加入
                                break;
                            }
                        }
                        // The edge is stored only together with a new point and only when it is
                        // non-null, so the counts of theIPs and theEdges can differ.
                        if (!AllreadyInside)
                        {
                            obj.theIPs.Add(ip);
                            if (edge != null)
                                obj.theEdges.Add(edge);
                        }
                        EqualsTreeID = true;
                        break;
                    }
                }
            }
            if (!EqualsTreeID)
            {
                InterPointObj newobj = new InterPointObj(ip, edge, treeID, this);
                List.Add(newobj);
            }
        }
        /// <summary>
        /// Used by Clone; null objects are ignored.
        /// </summary>
        void Add(InterPointObj obj)
        {
            if (obj == null) return;

            List.Add(obj);
        }

        public InterPointObj this[int i]
        {
            get { return (InterPointObj)List[i]; }
            set { this.List[i] = value; }
        }
        public int IndexOf(InterPointObj obj)
        {
            return List.IndexOf(obj);
        }
        /// <summary>
        /// Each group is copied through InterPointObj.Clone and re-parented to the new collection,
        /// so the copy holds none of this collection's group objects.
        /// </summary>
        public InterPointObjCollection Clone()
        {
            InterPointObjCollection newobjcol = new InterPointObjCollection();
            foreach (InterPointObj obji in this)
            {
                InterPointObj newobj = obji.Clone();
                newobj.mParent = newobjcol;
                newobjcol.Add(newobj);
            }
            return newobjcol;
        }
        /// <summary>
        /// 按离StartPoint近到远
        /// </summary>
        /// <param name="StartPoint"></param>
        public void SortOnDistance(VecXY StartPoint)
        {
            // Points inside each group are ordered first. The group order below then uses the
            // distance from StartPoint to each group's P1.
            foreach (InterPointObj obji in this)
            {
                obji.theIPs.SortOnDistance(StartPoint);
            }
            // Exchange sort, O(n²): whenever a later group is closer, the two swap. Example:
            // distances 5, 3, 1 become 3, 5, 1, then 1, 5, 3, then 1, 3, 5. Swapped slots receive
            // fresh clones, so references taken before sorting no longer match the stored entries
            // in those slots.
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = i + 1; j < this.Count; j++)
                {
                    InterPointObj itobjI = this[i].Clone();
                    InterPointObj itobjJ = this[j].Clone();
                    double Disti = StartPoint.GetDistanceTo(itobjI.P1);
                    double Distj = StartPoint.GetDistanceTo(itobjJ.P1);
                    if (Distj < Disti)
                    {
                        this[i] = itobjJ.Clone();
                        this[j] = itobjI.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// Collects copies of all non-null points from every group, sorts them by distance and
        /// returns a copy of the nearest. Returns null when the collection is empty or no group has
        /// a point.
        /// </summary>
        public VecXY getFirstPoint(VecXY StartPoint)
        {
            var allpts = new VecXYCollection();
            if (this.Count <= 0) return null;
            foreach (InterPointObj obji in this)
            {
                if (obji.theIPs.Count > 0)
                {
                    foreach (VecXY Pt in obji.theIPs)
                        if (Pt != null) allpts.Add(new VecXY(Pt));
                }
            }
            if (allpts.Count > 0)
            {
                allpts.SortOnDistance(StartPoint);
                return new VecXY(allpts[0]);
            }

            return null;
        }
        /// <summary>
        /// Gathers points the same way as getFirstPoint but returns a copy of the point farthest
        /// from StartPoint.
        /// </summary>
        public VecXY getLastPoint(VecXY StartPoint)
        {
            var allpts = new VecXYCollection();
            if (this.Count <= 0) return null;
            for (int i = Count - 1; i >= 0; i--)
            {
                InterPointObj obji = this[i];
                if (obji.theIPs.Count > 0)
                {
                    for (int j = obji.theIPs.Count - 1; j >= 0; j--)
                    {
                        VecXY Pt = obji.theIPs[j];
                        if (Pt != null) allpts.Add(new VecXY(Pt));
                    }
                }
            }
            if (allpts.Count > 0)
            {
                allpts.SortOnDistance(StartPoint);
                return new VecXY(allpts[allpts.Count - 1]);
            }

            return null;
        }

        /// <summary>
        /// Uses stored order with no sorting. Returns a copy of the first non-null point of the
        /// first group that has one, or null.
        /// </summary>
        public VecXY getFirstPointInInterPointObj //所有交点组里的第一个点
        {
            get
            {
                if (this.Count <= 0) return null;
                foreach (InterPointObj obji in this)
                {
                    if (obji.theIPs.Count > 0)
                    {
                        foreach (VecXY Pt in obji.theIPs)
                            if (Pt != null) return new VecXY(Pt);
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Walks the groups and their points backwards and returns a copy of the first non-null
        /// point met, or null.
        /// </summary>
        public VecXY getLastPointInInterPointObj//所有交点组里的最后一个点
        {
            get
            {
                if (this.Count <= 0) return null;
                for (int i = Count - 1; i >= 0; i--)
                {
                    InterPointObj obji = this[i];
                    if (obji.theIPs.Count > 0)
                    {
                        for (int j = obji.theIPs.Count - 1; j >= 0; j--)
                        {
                            VecXY Pt = obji.theIPs[j];
                            if (Pt != null) return new VecXY(Pt);
                        }
                    }
                }
                return null;
            }
        }
    }
}
