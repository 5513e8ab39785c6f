using System;
using BeaverDll.Common;
using System.Collections.Generic;

#region 3D objects
#region Triangle

namespace BeaverDll.View2D
{
    /// <summary>
    /// Three vertices. mFlag[i] marks edge i to i+1 (0: 1-2, 1: 2-3, 2: 3-1) as shared with a
    /// neighbour. Shared edges are not drawn or returned as lines.
    /// </summary>
    [Serializable]
    public class Obj2DTriangle
    {
        public VecXYZ[] mCoor;
        public bool[] mFlag;

        public Obj2DTriangle()
        {
            this.mCoor = new VecXYZ[3];
            this.mFlag = new bool[3];
        }

        #region properties
        public VecXYZ mCoor1
        {
            get { return this.mCoor[0]; }
            set { this.mCoor[0] = value; }
        }
        public VecXYZ mCoor2
        {
            get { return this.mCoor[1]; }
            set { this.mCoor[1] = value; }
        }
        public VecXYZ mCoor3
        {
            get { return this.mCoor[2]; }
            set { this.mCoor[2] = value; }
        }
        public bool mFlag12
        {
            get { return this.mFlag[0]; }
            set { this.mFlag[0] = value; }
        }
        public bool mFlag23
        {
            get { return this.mFlag[1]; }
            set { this.mFlag[1] = value; }
        }
        public bool mFlag31
        {
            get { return this.mFlag[2]; }
            set { this.mFlag[2] = value; }
        }
        #endregion
        #region member functions

        public VecXYZ ComputeNormalVector()
        {
            // Normal of (P0-P1) x (P2-P0); its direction follows the vertex order.
            VecXYZ sub1 = VecXYZ.Subtract(this.mCoor[0], this.mCoor[1]);
            VecXYZ sub2 = VecXYZ.Subtract(this.mCoor[2], this.mCoor[0]);
            VecXYZ normalVector = VecXYZ.Normalize(VecXYZ.Cross(sub1, sub2)); //normalisiert das Kreuzprodukt
            return normalVector;
        }
        public void GetBox(ref RectangleXY rec)
        {
            rec.Left = this.mCoor1.X;
            rec.Left = this.mCoor2.X;
            rec.Left = this.mCoor3.X;
            rec.Right = this.mCoor1.X;
            rec.Right = this.mCoor2.X;
            rec.Right = this.mCoor3.X;
            rec.Bottom = this.mCoor1.Y;
            rec.Bottom = this.mCoor2.Y;
            rec.Bottom = this.mCoor3.Y;
            rec.Top = this.mCoor1.Y;
            rec.Top = this.mCoor2.Y;
            rec.Top = this.mCoor3.Y;
            rec.minZ = this.mCoor1.Z;
            rec.minZ = this.mCoor2.Z;
            rec.minZ = this.mCoor3.Z;
            rec.maxZ = this.mCoor1.Z;
            rec.maxZ = this.mCoor2.Z;
            rec.maxZ = this.mCoor3.Z;
        }

        public void DrawEdges(Device2D dev)
        {
            if (!this.mFlag12)
                dev.DrawLine(mCoor1.X, mCoor1.Y, mCoor2.X, mCoor2.Y);
            if (!this.mFlag23)
                dev.DrawLine(mCoor2.X, mCoor2.Y, mCoor3.X, mCoor3.Y);
            if (!this.mFlag31)
                dev.DrawLine(mCoor3.X, mCoor3.Y, mCoor1.X, mCoor1.Y);
        }

        public List<LineXY> GetDrawinglines()
        {
            List<LineXY> LineXYs =new List<LineXY>();
            if (!this.mFlag12)
                LineXYs.Add(new LineXY(mCoor1, mCoor2));
            if (!this.mFlag23)
                LineXYs.Add(new LineXY(mCoor2, mCoor3));
            if (!this.mFlag31)
                LineXYs.Add(new LineXY(mCoor3, mCoor1));
            return LineXYs;
        }

        public void DrawPolys(Device2D dev)
        {
            dev.FillTriangle(mCoor1, mCoor2, mCoor3);
        }

        /// <summary>
        /// Marks at most one edge pair per call, then returns. Edges already flagged on either
        /// triangle are never matched again.
        /// </summary>
        public static void SetNeighbourEdges(Obj2DTriangle T1, Obj2DTriangle T2, double dTol)
        // stellt die Nachbarschaft von zwei durch eine Kante verbundenen Dreiecke fest
        // sind die Dreiecke nacheinander im Gegenuhrzeigersinn indiziert, so gilt Nach-
        // bar 1 zu 2, 2 zu 3 und 3 zu 1
        // ist eine Kante das Rand einer Graphik - in diesem Fall gibt es keinen Nachbar
        // muß die Kante als "in der Graphik" oder "Rand der Graphik" evtl. ausgeschnitten
        // gestelt werden
        {
            for (int i = 0; i < 3; i++)
            {
                if (!T1.mFlag[i])
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (!T2.mFlag[j])
                        {
                            int i2 = i + 1;
                            // Edge index wraps: edge 2 runs from vertex 3 back to vertex 1.
                            if (i2 > 2) i2 = 0;
                            int j2 = j + 1;
                            if (j2 > 2) j2 = 0;
                            if (VecXYZ.AreTheLinePointsAbout(T1.mCoor[i], T1.mCoor[i2],
                                T2.mCoor[j], T2.mCoor[j2], dTol))
                            {
                                T1.mFlag[i] = true;
                                T2.mFlag[j] = true;
                                return;
                            }
                        }
                    }
                }
            }
        }

        public bool   Intersection(VecXYZ orig, VecXYZ dir, out double t, out double u, out double v)
        // testet das Dreieck auf senkrecht projezierte Validität des gesendeten Punkts
        //-> t ist die Parallele eines Vektors vom 2D-Ursprung aus (P0), der durch den 
        // getesteten 2D-Punkt geht (dir), wo durch das Dreieck die Z-Koordinate des 
        // getesteten 2D-Punkts als Funktion von P0 in X und Y gegeben ist.
        // u und v sind die baricentrischen Koordinaten
        // siehe orig-Artikelchen: Fast, minimum storage ray/triangle intersection
        {
            t = 0.0;
            u = 0;
            v = 0;
            VecXYZ edge1 = VecXYZ.Subtract(mCoor[1], mCoor[0]);
            VecXYZ edge2 = VecXYZ.Subtract(mCoor[2], mCoor[0]);

            VecXYZ tvec = VecXYZ.Cross(dir, edge2);

            double det = VecXYZ.Dot(edge1, tvec);
            VecXYZ qvec;
            // For det <= 0, qvec and det are both negated. u, v and t keep the same ratios, so
            // both windings are accepted.
            if (det > 0)
            {
                qvec = VecXYZ.Subtract(orig, mCoor[0]);
            }
            else
            {
                qvec = VecXYZ.Subtract(mCoor[0], orig);
                det = -det;
            }
            // Rejects rays nearly parallel to the plane and degenerate triangles.
            if (det < 0.00001)
                return false;
            u = VecXYZ.Dot(tvec, qvec);
            // u and v are still scaled by det here, so the inside test compares against det
            // instead of 1.
            if ((u < 0) || (u > det))
                return false;
            VecXYZ pvec = VecXYZ.Cross(qvec, edge1);
            v = VecXYZ.Dot(dir, pvec);
            if ((v < 0) || ((u + v) > det))
                return false;
            t = VecXYZ.Dot(edge2, pvec);
            // t is the ray parameter: the hit is orig + t*dir. u and v are barycentric weights of
            // vertices 2 and 3.
            double inv_det = 1.0 / det;
            t = t * inv_det;
            u = u * inv_det;
            v = v * inv_det;
            return true;
        }
        #endregion
    }
}
#endregion triangle
#endregion 3d
