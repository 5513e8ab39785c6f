// Stand-in for WW.Cad's DxfPolyline2D: a 2D POLYLINE with its VERTEX entities and SEQEND.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfPolyline2D : DxfEntity
    {
        public List<DxfVertex2D> Vertices { get; private set; }
        public bool Closed { get; set; }

        public DxfPolyline2D()
        {
            Vertices = new List<DxfVertex2D>();
        }

        internal override string EntityType { get { return "POLYLINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDb2dPolyline");
            w.Pair(66, 1);
            w.Point(10, new Point3D());
            w.Pair(70, Closed ? 1 : 0);
        }

        internal override void WriteFollowers(DxfWriter w)
        {
            foreach (DxfVertex2D vertex in Vertices)
            {
                w.BeginSubEntity("VERTEX", this, "AcDbVertex", "AcDb2dVertex");
                w.Point(10, new Point3D(vertex.X, vertex.Y, 0d));
                if (vertex.Bulge != 0d)
                    w.Pair(42, vertex.Bulge);
                w.Pair(70, 0);
            }
            w.BeginSubEntity("SEQEND", this);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            foreach (DxfVertex2D vertex in Vertices)
                points.Add(new Point3D(vertex.X, vertex.Y, 0d));
        }
    }
}
