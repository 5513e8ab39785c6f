// Stand-in for WW.Cad's DxfLwPolyline: the LWPOLYLINE entity. Its vertices lie in the plane of
// its object coordinate system (extrusion direction ZAxis, height Elevation); Transform takes them
// to world coordinates.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfLwPolyline : DxfEntity
    {
        public class Vertex
        {
            public Point2D Position;
            public double Bulge { get; set; }

            public Vertex()
            {
            }

            public Vertex(Point2D position)
            {
                Position = position;
            }
        }

        public List<Vertex> Vertices { get; private set; }
        public bool Closed { get; set; }
        public double Thickness { get; set; }
        public double Elevation { get; set; }
        public Vector3D ZAxis { get; set; }

        public DxfLwPolyline()
        {
            Vertices = new List<Vertex>();
            ZAxis = Vector3D.ZAxis;
        }

        /// <summary>
        /// Object to world coordinates by the arbitrary axis algorithm of the DXF format.
        /// </summary>
        public Matrix4D Transform
        {
            get
            {
                Vector3D z = Normalize(ZAxis);
                Vector3D x = System.Math.Abs(z.X) < 1d / 64d && System.Math.Abs(z.Y) < 1d / 64d
                    ? Normalize(Cross(new Vector3D(0d, 1d, 0d), z))
                    : Normalize(Cross(new Vector3D(0d, 0d, 1d), z));
                Vector3D y = Normalize(Cross(z, x));
                Vector3D origin = new Vector3D(z.X * Elevation, z.Y * Elevation, z.Z * Elevation);
                return Matrix4D.FromAxes(x, y, z, origin);
            }
        }

        private static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        private static Vector3D Normalize(Vector3D v)
        {
            double length = System.Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
            if (length == 0d)
                return Vector3D.ZAxis;
            return new Vector3D(v.X / length, v.Y / length, v.Z / length);
        }

        internal override string EntityType { get { return "LWPOLYLINE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbPolyline");
            w.Pair(90, Vertices.Count);
            w.Pair(70, Closed ? 1 : 0);
            w.Pair(38, Elevation);
            if (Thickness != 0d)
                w.Pair(39, Thickness);
            foreach (Vertex vertex in Vertices)
            {
                w.Pair(10, vertex.Position.X);
                w.Pair(20, vertex.Position.Y);
                if (vertex.Bulge != 0d)
                    w.Pair(42, vertex.Bulge);
            }
            w.Point(210, new Point3D(ZAxis.X, ZAxis.Y, ZAxis.Z));
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            Matrix4D transform = Transform;
            foreach (Vertex vertex in Vertices)
                points.Add(transform.TransformTo3D(vertex.Position));
        }
    }
}
