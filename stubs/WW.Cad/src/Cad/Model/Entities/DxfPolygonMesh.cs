// Stand-in for WW.Cad's DxfPolygonMesh: a polygon mesh POLYLINE (flag 16) of M by N vertices.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfPolygonMesh : DxfEntity
    {
        public int MVertexCount { get; set; }
        public int NVertexCount { get; set; }
        public List<DxfVertex3D> Vertices { get; private set; }

        public DxfPolygonMesh()
        {
            Vertices = new List<DxfVertex3D>();
        }

        internal override string EntityType { get { return "POLYLINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbPolygonMesh");
            w.Pair(66, 1);
            w.Point(10, new Point3D());
            w.Pair(70, 16);
            w.Pair(71, MVertexCount);
            w.Pair(72, NVertexCount);
        }

        internal override void WriteFollowers(DxfWriter w)
        {
            foreach (DxfVertex3D vertex in Vertices)
            {
                w.BeginSubEntity("VERTEX", this, "AcDbVertex", "AcDbPolygonMeshVertex");
                w.Point(10, vertex.Position);
                w.Pair(70, 64);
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
