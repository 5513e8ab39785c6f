// Stand-in for WW.Cad's DxfPolyline3D: a 3D POLYLINE (flag 8) with its VERTEX entities.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfPolyline3D : DxfEntity
    {
        public List<DxfVertex3D> Vertices { get; private set; }
        public bool Closed { get; set; }

        public DxfPolyline3D()
        {
            Vertices = new List<DxfVertex3D>();
        }

        internal override string EntityType { get { return "POLYLINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDb3dPolyline");
            w.Pair(66, 1);
            w.Point(10, new Point3D());
            w.Pair(70, 8 | (Closed ? 1 : 0));
        }

        internal override void WriteFollowers(DxfWriter w)
        {
            foreach (DxfVertex3D vertex in Vertices)
            {
                w.BeginSubEntity("VERTEX", this, "AcDbVertex", "AcDb3dPolylineVertex");
                w.Point(10, vertex.Position);
                w.Pair(70, 32);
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
