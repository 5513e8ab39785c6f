// Stand-in for WW.Cad's DxfLine: the LINE entity.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfLine : DxfEntity
    {
        public Point3D Start { get; set; }
        public Point3D End { get; set; }

        public DxfLine()
        {
        }

        public DxfLine(Point2D start, Point2D end)
            : this(new Point3D(start.X, start.Y, 0d), new Point3D(end.X, end.Y, 0d))
        {
        }

        public DxfLine(Point3D start, Point3D end)
        {
            Start = start;
            End = end;
        }

        internal override string EntityType { get { return "LINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbLine");
            w.Point(10, Start);
            w.Point(11, End);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.Add(Start);
            points.Add(End);
        }
    }
}
