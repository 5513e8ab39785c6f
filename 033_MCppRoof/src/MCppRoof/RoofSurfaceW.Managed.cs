/*
 * A polygon whose points are RoofEdgePointW objects belonging to this surface. It also holds a
 * surface type, a carpenter type, a tree ID, a hole list and a Matrix43W. Each constructor runs
 * Init for the defaults first. The polygon constructors then add one edge point per input point,
 * each with this surface as parent. ItemNext walks the outline as a ring. Dispose(true) clears the
 * points and disposes the holes before the base dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using MCppLink;

namespace MCppRoof
{
	public partial class RoofSurfaceW : PolygonW
    {
        public const int TYP_RoofArea =0;
        public const int TYP_RoofHole =1;
        public const int TYP_RoofAreaDormer =2;
        public const int TYP_RoofAreaOrtgang =3;
        public const int TYP_RoofAreaManuel =16;
        public const int CARPENTER_Krueppelwalm = 1;
        public const int CARPENTER_Schleppflaeche = 2;
        public const int CARPENTER_Trapezflaeche = 3;
        public const int CARPENTER_Fledermausflaeche = 4;
        public const int CARPENTER_Tonnendachflaeche = 5;
        public const int CARPENTER_Haupdachflaeche = 6;
        public const int CARPENTER_AnbauHinein = 7;
        public const int CARPENTER_AnbauHinaus = 8;
        public const int CARPENTER_AnbauHineinHinaus = 9;
        public const int CARPENTER_Walmflaeche = 10;
        public const int CARPENTER_Ortgang = 11;
        public const int CARPENTER_NotSave = 12;

        /// <summary>
        /// Type, carpenter type and tree ID start at -1, set by Init.
        /// </summary>
        Int32 mTyp;
        Int32 mCarpenterTyp;
        Int32 mTreeID;
        RoofSurfaceArrayW mHoles;
        Matrix43W mMatrixW;
        /// <summary>
        /// The matrix is stored as given, not copied, and the hole list starts empty. If anything
        /// throws, the finally disposes the base.
        /// </summary>
        public RoofSurfaceW(Int32 Typ, Int32 CarTyp, Matrix43W matrix)
        {
            bool constructed = false;
            try
            {
                Init();
                this.mTyp = Typ;
                this.mCarpenterTyp = CarTyp;
                this.mHoles = new RoofSurfaceArrayW();
                this.mMatrixW = matrix;
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }

        /// <summary>
        /// As above, with an edge point of this surface for every point of poly.
        /// </summary>
        public RoofSurfaceW(Int32 Typ, Int32 CarTyp, Matrix43W matrix, PolygonW poly)
            : this(Typ, CarTyp, matrix)
        {
            // Each new edge point copies the coordinates and Typ of poly's point and gets fresh
            // edge info with this surface as parent.
            for (int i = 0; i < poly.Count; i++)
            {
                Add(new RoofEdgePointW(this, poly.Item(i)));
            }
        }

        /// <summary>
        /// As above, for the surface of the tree node treeID.
        /// </summary>
        public RoofSurfaceW(Int32 Typ, Int32 CarTyp, Matrix43W matrix, PolygonW poly, Int32 treeID)
            : this(Typ, CarTyp, matrix, poly)
        {
            this.mTreeID = treeID;
        }

        /// <summary>
        /// The default surface creates a Matrix43W of its own and keeps type codes -1.
        /// </summary>
        public RoofSurfaceW()
        {
            bool constructed = false;
            try
            {
                Init();
                this.mHoles = new RoofSurfaceArrayW();
                this.mMatrixW = new Matrix43W();
                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }
 
        public Int32 Count()
        {
                // Returns 0 while mPoints is null.
                return mPoints != null ? mPoints.Count : 0;
        }

        /// <summary>
        /// The points of a roof surface are edge points.
        /// </summary>
        public new RoofEdgePointW Item(Int32 i)
        {
            // Returns null when the point at i is not a RoofEdgePointW.
            return base.Item(i) as RoofEdgePointW;
        }
        /// <summary>
        /// The point after index i; the last point is followed by the first.
        /// </summary>
        public RoofEdgePointW ItemNext(Int32 i)
        {
            // The modulo wraps the index. With four points, ItemNext(3) returns the point at index
            // 0. An empty list divides by zero and throws.
            return mPoints[(i + 1) % mPoints.Count] as RoofEdgePointW;
        }
        public RoofEdgePointW ItemNext(RoofEdgePointW point)
        {
            // For a point that is not in this surface, IndexOf returns -1 and (-1 + 1) % n gives
            // the first point.
            return ItemNext(mPoints.IndexOf(point));
        }
        public void Add(RoofEdgePointW point)
        {
            // The point is dropped without notice while mPoints is null.
            if (mPoints != null ) mPoints.Add(point);
        }

        public Int32 SurfaceType
        {
            get { return mTyp; }
        }
        public Int32 CARPENTER
        {
            get { return mCarpenterTyp; }
        }
        public Int32 TreeID
        {
            set { mTreeID = value; }
            get { return mTreeID; }
        }

        public RoofSurfaceArrayW Holes
        {
            get { return mHoles; }
        }

        public Matrix43W matrix43W
        {
            get { return this.mMatrixW; }
        }

        private void Init()
        {
            this.mTreeID = -1;
            this.mTyp = -1;
            this.mCarpenterTyp = -1;
        }

        /// <summary>
        /// Drops the points and the holes of this surface.
        /// </summary>
        private void RemoveAll()
        {
            // The Dispose(true) path. The holes are disposed and then set to null, and the matrix
            // is kept.
            if (mPoints != null) mPoints.Clear();
            if (mHoles != null) mHoles.Dispose();
            this.mHoles = null;
        }

        /// <summary>
        /// The Dispose(false) path only drops the references and disposes nothing.
        /// </summary>
        private void InitData()
        {
            this.mHoles = null;
            this.mMatrixW = null;
        }

        /// <summary>
        /// The return inside the first try still runs its finally, so base.Dispose(true) follows
        /// RemoveAll. Dispose(false) runs InitData and then base.Dispose(false).
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.RemoveAll();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.InitData();
            }
            finally
            {
                base.Dispose(false);
            }
        }
	}
}
