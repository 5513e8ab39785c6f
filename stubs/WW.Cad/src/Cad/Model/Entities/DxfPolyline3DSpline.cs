// Stand-in for WW.Cad's DxfPolyline3DSpline: a spline-fit 3D POLYLINE (flags 8 and 4). Vertices
// holds its frame (control) vertices, ApproximationPoints the fitted vertices that draw it.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfPolyline3DSpline : DxfPolyline3D
    {
        public List<DxfVertex3D> ApproximationPoints { get; private set; }

        public DxfPolyline3DSpline()
        {
            ApproximationPoints = new List<DxfVertex3D>();
        }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDb3dPolyline");
            w.Pair(66, 1);
            w.Point(10, new Point3D());
            w.Pair(70, 8 | 4 | (Closed ? 1 : 0));
        }

        internal override void WriteFollowers(DxfWriter w)
        {
            foreach (DxfVertex3D vertex in ApproximationPoints)
            {
                w.BeginSubEntity("VERTEX", this, "AcDbVertex", "AcDb3dPolylineVertex");
                w.Point(10, vertex.Position);
                w.Pair(70, 32 | 8);
            }
            foreach (DxfVertex3D vertex in Vertices)
            {
                w.BeginSubEntity("VERTEX", this, "AcDbVertex", "AcDb3dPolylineVertex");
                w.Point(10, vertex.Position);
                w.Pair(70, 32 | 16);
            }
            w.BeginSubEntity("SEQEND", this);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            foreach (DxfVertex3D vertex in ApproximationPoints)
                points.Add(vertex.Position);
        }
    }
}
