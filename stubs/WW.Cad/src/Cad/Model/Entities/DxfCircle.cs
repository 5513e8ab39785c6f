// Stand-in for WW.Cad's DxfCircle: the CIRCLE entity.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfCircle : DxfEntity
    {
        public Point3D Center { get; set; }
        public double Radius { get; set; }

        public DxfCircle()
        {
        }

        public DxfCircle(Point2D center, double radius)
        {
            Center = new Point3D(center.X, center.Y, 0d);
            Radius = radius;
        }

        internal override string EntityType { get { return "CIRCLE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbCircle");
            w.Point(10, Center);
            w.Pair(40, Radius);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.Add(new Point3D(Center.X - Radius, Center.Y - Radius, Center.Z));
            points.Add(new Point3D(Center.X + Radius, Center.Y + Radius, Center.Z));
        }
    }
}
