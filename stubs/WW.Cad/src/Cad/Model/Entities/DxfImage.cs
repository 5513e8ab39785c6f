// Stand-in for WW.Cad's DxfImage: the IMAGE entity placing an image definition; one pixel is
// UVector wide and VVector high, the picture's lower left corner at InsertionPoint.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Cad.Model.Objects;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfImage : DxfEntity
    {
        public DxfImageDef ImageDef { get; set; }
        public ImageDisplayFlags ImageDisplayFlags { get; set; }
        public bool Visible { get; set; }
        public Point3D InsertionPoint { get; set; }
        public Vector3D UVector { get; set; }
        public Vector3D VVector { get; set; }
        public List<Point2D> BoundaryVertices { get; private set; }

        public DxfImage()
        {
            Visible = true;
            UVector = new Vector3D(1d, 0d, 0d);
            VVector = new Vector3D(0d, 1d, 0d);
            BoundaryVertices = new List<Point2D>();
        }

        /// <summary>
        /// Sets the clipping boundary to the whole picture (pixel corners -0.5 to size - 0.5).
        /// </summary>
        public void SetDefaultBoundaryVertices()
        {
            BoundaryVertices.Clear();
            Size2D size = ImageDef != null ? ImageDef.Size : new Size2D();
            BoundaryVertices.Add(new Point2D(-0.5, -0.5));
            BoundaryVertices.Add(new Point2D(size.X - 0.5, size.Y - 0.5));
        }

        internal override string EntityType { get { return "IMAGE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            Size2D size = ImageDef != null ? ImageDef.Size : new Size2D();
            w.Subclass("AcDbRasterImage");
            w.Pair(90, 0);
            w.Point(10, InsertionPoint);
            w.Point(11, new Point3D(UVector.X, UVector.Y, UVector.Z));
            w.Point(12, new Point3D(VVector.X, VVector.Y, VVector.Z));
            w.Pair(13, size.X);
            w.Pair(23, size.Y);
            if (ImageDef != null)
                w.Pair(340, ImageDef.Handle.ToString("X"));
            w.Pair(70, (int)ImageDisplayFlags);
            w.Pair(280, 0);
            w.Pair(281, 50);
            w.Pair(282, 50);
            w.Pair(283, 0);
            if (BoundaryVertices.Count > 0)
            {
                w.Pair(71, 1);
                w.Pair(91, BoundaryVertices.Count);
                foreach (Point2D p in BoundaryVertices)
                {
                    w.Pair(14, p.X);
                    w.Pair(24, p.Y);
                }
            }
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            Size2D size = ImageDef != null ? ImageDef.Size : new Size2D();
            points.Add(InsertionPoint);
            points.Add(new Point3D(
                InsertionPoint.X + UVector.X * size.X + VVector.X * size.Y,
                InsertionPoint.Y + UVector.Y * size.X + VVector.Y * size.Y,
                InsertionPoint.Z + UVector.Z * size.X + VVector.Z * size.Y));
        }
    }
}
