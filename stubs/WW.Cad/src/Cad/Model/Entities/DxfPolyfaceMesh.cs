// Stand-in for WW.Cad's DxfPolyfaceMesh: a polyface mesh POLYLINE (flag 64): first its vertices,
// then one face record per face with the 1-based vertex numbers of its corners (negative where the
// edge is hidden).
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfPolyfaceMesh : DxfEntity
    {
        public List<DxfVertex3D> Vertices { get; private set; }
        public List<DxfMeshFace> Faces { get; private set; }

        public DxfPolyfaceMesh()
        {
            Vertices = new List<DxfVertex3D>();
            Faces = new List<DxfMeshFace>();
        }

        internal override string EntityType { get { return "POLYLINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbPolyFaceMesh");
            w.Pair(66, 1);
            w.Point(10, new Point3D());
            w.Pair(70, 64);
            w.Pair(71, Vertices.Count);
            w.Pair(72, Faces.Count);
        }

        internal override void WriteFollowers(DxfWriter w)
        {
            Dictionary<DxfVertex3D, int> numbers = new Dictionary<DxfVertex3D, int>();
            foreach (DxfVertex3D vertex in Vertices)
            {
                if (!numbers.ContainsKey(vertex))
                    numbers.Add(vertex, numbers.Count + 1);
                w.BeginSubEntity("VERTEX", this, "AcDbVertex", "AcDbPolyFaceMeshVertex");
                w.Point(10, vertex.Position);
                w.Pair(70, 64 | 128);
            }
            foreach (DxfMeshFace face in Faces)
            {
                w.BeginSubEntity("VERTEX", this, "AcDbFaceRecord");
                w.Point(10, new Point3D());
                w.Pair(70, 128);
                for (int i = 0; i < face.Corners.Count && i < 4; i++)
                {
                    int number;
                    if (!numbers.TryGetValue(face.Corners[i].Vertex, out number))
                        continue;
                    w.Pair(71 + i, face.Corners[i].EdgeVisible ? number : -number);
                }
            }
            w.BeginSubEntity("SEQEND", this);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            foreach (DxfVertex3D vertex in Vertices)
                points.Add(vertex.Position);
        }
    }
}
