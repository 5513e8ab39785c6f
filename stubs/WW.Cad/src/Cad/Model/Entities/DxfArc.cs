// Stand-in for WW.Cad's DxfArc: the ARC entity. Angles are in radians here and in degrees in the
// file; the arc runs counter-clockwise from StartAngle to EndAngle.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfArc : DxfEntity
    {
        public Point3D Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        public DxfArc()
        {
        }

        public DxfArc(Point3D center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        internal override string EntityType { get { return "ARC"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbCircle");
            w.Point(10, Center);
            w.Pair(40, Radius);
            w.Subclass("AcDbArc");
            w.Pair(50, StartAngle * 180d / System.Math.PI);
            w.Pair(51, EndAngle * 180d / System.Math.PI);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.Add(new Point3D(Center.X - Radius, Center.Y - Radius, Center.Z));
            points.Add(new Point3D(Center.X + Radius, Center.Y + Radius, Center.Z));
        }
    }
}
