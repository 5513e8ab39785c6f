/*
 * Builds one face from a tessellated solid. Its points are scaled by f and transformed by M, and
 * its triangles are read by point index. Only triangles whose normal passes CompareDirection
 * against N are kept. SetNeighbourEdges then pairs every kept triangle with every other one to set
 * their shared-edge flags. The face takes the solid's tree id.
 */
using System.Collections.Generic;
using BeaverDll.Common;

namespace BeaverDll.View3D.XModel
{
    public class TFace
    {
        public List<FTriangle> Triangles;
        public int Id;

        public TFace(int id)
        {
            Triangles = new List<FTriangle>();
            Id = id;
        }

        public static TFace CreateFaceObj(MCppLink.TesselSolidObjW TObj, BeaverDll.Common.Matrix43 M, VecXYZ N, double f)
        {

            // A solid with no triangles yields null rather than an empty TFace.
            var CntT = TObj.GetCntTriangles();
            if (CntT < 1)
                return null;

            var vertexes = new List<VecXYZ>();

            //Getting points of solid object
            var x = 0.0;
            var y = 0.0;
            var z = 0.0;

            var pvCnt = TObj.GetAreaObjPointCount();
            // Points that GetAreaObjPoint rejects keep their slot with a placeholder, so
            // triangle indices stay aligned; triangles using them are skipped below.
            var rejected = new HashSet<int>();
            for (int p = 0; p != pvCnt; p++)
            {
                // The scale f is applied to the raw coordinates before M, so f = 2 turns (1,0,0)
                // into (2,0,0) ahead of the transform.
                if (TObj.GetAreaObjPoint(p, ref x, ref y, ref z))
                    vertexes.Add(M.MultPoint(x * f, y * f, z * f));
                else
                {
                    vertexes.Add(default(VecXYZ));
                    rejected.Add(p);
                }
            }

            var nTriangles = new List<KeyValuePair<VecXYZ, FTriangle>>();

            for (int j = 0; j != CntT; j++)
            {
                var triangle = new MCppLink.Triangle();
                // Triangles whose index lookup fails are dropped. The normal is taken from the
                // transformed corners in m_T1, m_T2, m_T3 order.
                if (TObj.GetTrianglePointsIndex(j, triangle) && !rejected.Contains(triangle.m_T1)
                    && !rejected.Contains(triangle.m_T2) && !rejected.Contains(triangle.m_T3))
                {
                    nTriangles.Add(new KeyValuePair<VecXYZ, FTriangle>(VecXYZ.GetNormalVector(
                            vertexes[triangle.m_T1], vertexes[triangle.m_T2], vertexes[triangle.m_T3]),
                        new FTriangle(vertexes[triangle.m_T1], vertexes[triangle.m_T2], vertexes[triangle.m_T3]))
                    );
                }
            }

            var tFace = new TFace(TObj.GetNcTreeID());
            foreach (KeyValuePair<VecXYZ,FTriangle> tNormal in nTriangles)
            {
                // If no normal matches N, the face is still returned, just with an empty Triangles
                // list.
                if (tNormal.Key.CompareDirection(N))
                {
                    tFace.Triangles.Add(tNormal.Value);
                }
            }

            tFace.SetNeighbourEdges();

            return tFace;
        }

        /// <summary>
        /// Visits every ordered pair of distinct triangles, n*(n-1) calls for n triangles, so t1
        /// with t2 and t2 with t1 are both checked. Since each call sets at most one flag on its
        /// first argument, a triangle's edges get marked across different partners.
        /// </summary>
        public void SetNeighbourEdges()
        {
            foreach (BeaverDll.View3D.XModel.FTriangle t1 in Triangles)
            {
                foreach (FTriangle t2 in Triangles)
                {
                    if (t1 != t2)
                    {
                        BeaverDll.View3D.XModel.FTriangle.DetermineNeighbourEdges(t1, t2);
                    }
                }
            }
        }

    }
}
