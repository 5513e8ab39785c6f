// Stand-in for WW.Cad's DxfPoint: the POINT entity.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfPoint : DxfEntity
    {
        public Point3D Position { get; set; }

        public DxfPoint()
        {
        }

        public DxfPoint(Point3D position)
        {
            Position = position;
        }

        internal override string EntityType { get { return "POINT"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbPoint");
            w.Point(10, Position);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.Add(Position);
        }
    }
}
