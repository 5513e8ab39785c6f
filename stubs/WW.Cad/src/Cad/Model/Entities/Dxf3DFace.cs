// Stand-in for WW.Cad's Dxf3DFace: the 3DFACE entity's four corner points (a triangle repeats
// its third point).
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class Dxf3DFace : DxfEntity
    {
        public Point3D[] Points { get; private set; }

        public Dxf3DFace()
        {
            Points = new Point3D[4];
        }

        internal override string EntityType { get { return "3DFACE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbFace");
            for (int i = 0; i < 4; i++)
                w.Point(10 + i, Points[i]);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.AddRange(Points);
        }
    }
}
