/*
 * Adapts one roof surface to ISurface and reads its geometry in two separate ways. Edge points and
 * holes come straight from the wrapped surface, and holes are reached through the parent of its
 * first edge point. A second path walks the MDI parent's shared NC tree from a section to a
 * crease, reads a plate polygon there and caches it in mPoly. CntEdgePoints fills that cache and
 * GetEdgePointTyp and GetEdgePoint(int) read it, so the cache must be filled first. Every public
 * method except the constructor logs any exception through Globals.AddError and returns -1, 0 or
 * null.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using VelveRix;
using VelveRix.IRoof;
using MCppRoof;

namespace Beaver.Intern.Plugin.Roof
{
    public class Surface : ISurface
    {
        /// <summary>
        /// Public so that SurfaceArray.Add can take the native surface back out of a wrapper and
        /// store it in its collection.
        /// </summary>
        public RoofSurface mSurface;
        /// <summary>
        /// Polygon cache shared by CntEdgePoints, GetEdgePointTyp and GetEdgePoint(int); after each
        /// CntEdgePoints call it holds either that call's transformed polygon or null.
        /// </summary>
        MCppLink.PolygonW mPoly;
        /// <summary>
        /// Source of the NcTree used for crease lookup and polygon reads; moving through that tree
        /// changes its current node for every other user of the same parent.
        /// </summary>
        MDIParent mMDI;

        public Surface(RoofSurface surface, MDIParent parent)
        {
            mSurface = surface;
            mMDI = parent;
        }
        /// <summary>
        /// The new edge point is bound to mSurface and carries ityp as its type; on failure the
        /// error is only logged, so the caller gets no sign that nothing was added.
        /// </summary>
        public void Add(IXYZ point, int ityp)
        {
            try
            {
                RoofEdgePointW edgepoint = new RoofEdgePointW(mSurface, point.X, point.Y, point.Z, ityp);
                this.mSurface.Add(edgepoint);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Must be called before GetEdgePointTyp and GetEdgePoint(int), because it fills the cached
        /// polygon they read. Returns 0 when no polygon could be cached and -1 when an
        /// exception was logged.
        /// </summary>
        public int CntEdgePoints(int sectionId, int creaseIndex)
        {
            try
            {
                // GetPolygonFromSurface can throw after it has already assigned mPoly, so clearing
                // here keeps a half-built polygon or an older section's polygon from being counted
                // or read.
                if (!GetPolygonFromSurface(sectionId, creaseIndex)) mPoly = null;
                if (mPoly == null) return 0;
                return this.mPoly.Count;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // -1 sets a logged exception apart from 0, which means no polygon was found.
                return -1;
            }
        }


        /// <summary>
        /// Reads the type of a point in the cached polygon; an index past the end gives -1, and a
        /// null cache throws, is logged and also gives -1.
        /// </summary>
        public int GetEdgePointTyp(int iItem)
        {
            try
            {
                if (iItem >= mPoly.Count) return -1;
                return mPoly.Item(iItem).iTyp;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }


        /// <summary>
        /// Holes are found through the first edge point's parent, so a surface with no edge points
        /// throws on the null point, is logged and gives -1. Zero holes also gives -1, so the
        /// result is either at least 1 or -1.
        /// </summary>
        public int CntSurfaceHoles()
        {
            try
            {
                int count = this.GetEdgePoint().parent.Holes.Count();

                if (count < 1) return -1;
                else
                {
                    return count;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
        /// <summary>
        /// Follows the same route as CntSurfaceHoles to hole iHole; a missing first point, a
        /// missing hole, a hole with no points or an exception all give -1.
        /// </summary>
        public int CntSurfaceHoleEdgePoints(int iHole)
        {
            try
            {
                RoofEdgePointW pEp = this.GetEdgePoint();
                if (pEp == null) return -1;
                RoofSurfaceW sur = pEp.parent.Holes.Item(iHole);
                if (sur == null) return -1;

                int count = sur.Count();
                if (count < 1) return -1;
                else
                {
                    return count;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }


        /// <summary>
        /// Returns the surface's first edge point, or null when the surface is null or empty; the
        /// other methods use it only to reach the parent's Holes.
        /// </summary>
        RoofEdgePointW GetEdgePoint()
        {
            try
            {
                RoofSurfaceW surface = this.mSurface;
                if (surface == null) return null;

                int count = surface.Count();
                if (count < 1) return null;

                RoofEdgePointW ep = surface.Item(0);
                if (ep == null) return null;

                return ep;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Copies position and type into a new XYZ, so later changes to the returned object don't
        /// reach the surface. The count check only rejects an empty surface; the index range is
        /// left to Item.
        /// </summary>
        public IXYZ GetEdgePointFromSurface(int index)
        {
            try
            {
                RoofSurfaceW surface = this.mSurface;
                if (surface == null) return null;

                int count = surface.Count();
                if (count < 1) return null;

                RoofEdgePointW ep = surface.Item(index);
                if (ep == null) return null;

                IXYZ otklon = new XYZ();
                otklon.X = ep.X;
                otklon.Y = ep.Y;
                otklon.Z = ep.Z;
                otklon.Typ = ep.iTyp;

                return otklon;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Both a null surface and a logged exception give 0, the same value an empty surface
        /// gives.
        /// </summary>
        public int GetEdgePointCountFromSurface()
        {
            try
            {
                RoofSurfaceW surface = this.mSurface;
                if (surface == null) return 0;
                else
                {
                    int count = surface.Count();
                    return count;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }


        /// <summary>
        /// Unlike GetEdgePointFromSurface, this copies only X, Y and Z, so Typ keeps whatever value
        /// a new XYZ starts with.
        /// </summary>
        public IXYZ GetSurfaceHoleEdgepoint(int iHole, int iEdgePoint)
        {
            try
            {
                RoofEdgePointW pEp = this.GetEdgePoint();
                if (pEp == null) return null;

                RoofSurfaceW sur = pEp.parent.Holes.Item(iHole);
                if (sur == null) return null;

                RoofEdgePointW edgePoint = sur.Item(iEdgePoint);
                if (edgePoint == null) return null;

                double x = edgePoint.X;
                double y = edgePoint.Y;
                double z = edgePoint.Z;

                IXYZ xYZ = new XYZ();
                xYZ.X = x;
                xYZ.Y = y;
                xYZ.Z = z;
                return xYZ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }


        /// <summary>
        /// Resolves the crease ID, takes the first ID from the tree's ID array for that crease,
        /// makes that node current, reads its polygon and transforms it by the current node's
        /// matrix. The matrix must be read after the node is made current, or it would belong to
        /// whichever node was current before.
        /// </summary>
        bool GetPolygonFromSurface(int sectionId, int creaseIndex)
        {
            try
            {
                int nIdCrease = this.GetCreaseId(sectionId, creaseIndex);
                if (nIdCrease < 0)
                    return false;
                NCTreeStructW nCTree = this.mMDI.NcTree;
                int machine = 80399;
                int machine2 = 80450;
                longArrayW longArrayW = nCTree.BOUGH_GetTreeIDArray(nIdCrease, machine, machine2);
                // With no match mPoly is left as it was; CntEdgePoints then sets it to null.
                if (longArrayW.Count < 1)
                {
                    return false;
                }
                nCTree.NODE_SetAsCurrent(longArrayW.ItemVal(0));

                this.mPoly = nCTree.PLATE_GetPolygon(-1);
                Matrix43W matrix43w = nCTree.NODE_GetCurrentMatrix();
                // The cached points are moved by the node's matrix before any reader sees them, so
                // GetEdgePoint(int) returns transformed coordinates.
                this.mPoly.Trans(matrix43w);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Needs a prior CntEdgePoints call; with a null cache or a bad index the exception is
        /// logged and null is returned. Typ is not set here, so GetEdgePointTyp supplies it.
        /// </summary>
        public IXYZ GetEdgePoint(int index)
        {
            try
            {
                PolyPointW polyPointW = null;
                polyPointW = this.mPoly.Item(index);
                IXYZ xYZ = new XYZ();
                xYZ.X = polyPointW.X;
                xYZ.Y = polyPointW.Y;
                xYZ.Z = polyPointW.Z;
                return xYZ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Makes sectionID current, takes its first client ID, makes that node current and returns
        /// its client at creaseIndex. For example, if section 12 has client 40 as its first,
        /// creaseIndex 2 returns the third client ID of node 40. It returns -1 only when node 40
        /// cannot be made current. The tree is left with that node current.
        /// </summary>
        int GetCreaseId(int sectionID, int creaseIndex)
        {
            try
            {
                NCTreeStructW nCTree = this.mMDI.NcTree;
                nCTree.NODE_SetAsCurrent(sectionID);
                nCTree.NODE_ClientGetCnt();
                int num = nCTree.NODE_ClientGetID(0);
                return nCTree.NODE_SetAsCurrent(num) ? nCTree.NODE_ClientGetID(creaseIndex) : (-1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
    }
}
