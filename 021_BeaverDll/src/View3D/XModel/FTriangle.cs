/*
 * Holds a triangle as three corner points, plus flags for which of its edges it shares with
 * another triangle. Each flag names an edge by its corner pair. DetermineNeighbourEdges sets at
 * most one flag on its first argument per call and only reads the second.
 */
using BeaverDll.Common;

namespace BeaverDll.View3D.XModel
{
    public class FTriangle
    {
        public VecXYZ P1;
        public VecXYZ P2;
        public VecXYZ P3;
        /// <summary>
        /// Becomes true once some other triangle is found holding both P1 and P2. Nothing here
        /// clears it.
        /// </summary>
        public bool f12;
        public bool f23;
        public bool f31;

        public FTriangle(VecXYZ p1, VecXYZ p2, VecXYZ p3)
        {
            P1 = p1;
            P2 = p2;
            P3 = p3;
        }

        /// <summary>
        /// Corners are compared with == on VecXYZ, and the P1 edges are tried first. Once P1 is
        /// found in t2, the method returns without testing P2-P3. Example: for t1 (A,B,C) and t2
        /// (B,C,D), A is not in t2, so control reaches the last block and f23 is set.
        /// </summary>
        public static void DetermineNeighbourEdges(BeaverDll.View3D.XModel.FTriangle t1, FTriangle t2)
        {
            if (!t1.f12 || !t1.f31)
            {
                if (t1.P1 == t2.P1 || t1.P1 == t2.P2 || t1.P1 == t2.P3)
                {
                    if (!t1.f12)
                    {
                        if (t1.P2 == t2.P1 || t1.P2 == t2.P2 || t1.P2 == t2.P3)
                        {
                            t1.f12 = true;
                            return;
                        }
                    }
                    if (!t1.f31)
                    {
                        if (t1.P3 == t2.P1 || t1.P3 == t2.P2 || t1.P3 == t2.P3)
                        {
                            t1.f31 = true;
                            return;
                        }
                    }
                    return;
                }
            }

            if (!t1.f23)
            {
                if (t1.P2 == t2.P1 || t1.P2 == t2.P2 || t1.P2 == t2.P3)
                {
                    if (t1.P3 == t2.P1 || t1.P3 == t2.P2 || t1.P3 == t2.P3)
                    {
                        t1.f23 = true;
                    }
                }
            }

        }
    }
}
