// Stand-in for WW.Cad's DxfHatch: a solid-filled HATCH given by its seed points; the program sets
// no boundary paths, so none are written.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfHatch : DxfEntity
    {
        public List<Point2D> SeedPoints { get; private set; }
        public HatchStyle HatchStyle { get; set; }

        public DxfHatch()
        {
            SeedPoints = new List<Point2D>();
        }

        internal override string EntityType { get { return "HATCH"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbHatch");
            w.Point(10, new Point3D());
            w.Point(210, new Point3D(0d, 0d, 1d));
            w.Pair(2, "SOLID");
            w.Pair(70, 1);
            w.Pair(71, 0);
            w.Pair(91, 0);
            w.Pair(75, (int)HatchStyle);
            w.Pair(76, 1);
            w.Pair(98, SeedPoints.Count);
            foreach (Point2D p in SeedPoints)
            {
                w.Pair(10, p.X);
                w.Pair(20, p.Y);
            }
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            foreach (Point2D p in SeedPoints)
                points.Add(new Point3D(p.X, p.Y, 0d));
        }
    }
}
