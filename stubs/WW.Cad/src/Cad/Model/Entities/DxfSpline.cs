// Stand-in for WW.Cad's DxfSpline: the SPLINE entity's degree, closed flag and control points.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfSpline : DxfEntity
    {
        public List<Point3D> ControlPoints { get; private set; }
        public int Degree { get; set; }
        public bool Closed { get; set; }

        public DxfSpline()
        {
            ControlPoints = new List<Point3D>();
            Degree = 3;
        }

        internal override string EntityType { get { return "SPLINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbSpline");
            w.Pair(70, 8 | (Closed ? 1 : 0));
            w.Pair(71, Degree);
            // Clamped uniform knots: Degree + 1 zeros and ones at the ends.
            int count = ControlPoints.Count;
            int knots = count + Degree + 1;
            w.Pair(72, knots);
            w.Pair(73, count);
            w.Pair(74, 0);
            int spans = System.Math.Max(1, count - Degree);
            for (int i = 0; i < knots; i++)
                w.Pair(40, System.Math.Min(spans, System.Math.Max(0, i - Degree)) / (double)spans);
            foreach (Point3D p in ControlPoints)
                w.Point(10, p);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.AddRange(ControlPoints);
        }
    }
}
