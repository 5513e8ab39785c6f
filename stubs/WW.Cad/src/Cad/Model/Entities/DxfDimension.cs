// Stand-in for WW.Cad's DxfDimension: the DIMENSION entity, by its kind (group 70): Linear
// (rotated), Aligned and Angular4Point (two lines). Only the definition points are kept; the
// drawn block of the dimension is not.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public abstract class DxfDimension : DxfEntity
    {
        internal override string EntityType { get { return "DIMENSION"; } }

        internal abstract int DimensionType { get; }

        public class Linear : DxfDimension
        {
            public Point3D DimensionLineLocation { get; set; }
            public Point3D ExtensionLine1StartPoint { get; set; }
            public Point3D ExtensionLine2StartPoint { get; set; }
            public double Rotation { get; set; }

            internal override int DimensionType { get { return 0; } }

            internal override void WriteGroups(DxfWriter w)
            {
                w.Subclass("AcDbDimension");
                w.Point(10, DimensionLineLocation);
                w.Pair(70, DimensionType);
                w.Subclass("AcDbAlignedDimension");
                w.Point(13, ExtensionLine1StartPoint);
                w.Point(14, ExtensionLine2StartPoint);
                w.Pair(50, Rotation * 180d / System.Math.PI);
                w.Subclass("AcDbRotatedDimension");
            }

            internal override void CollectPoints(List<Point3D> points)
            {
                points.Add(DimensionLineLocation);
                points.Add(ExtensionLine1StartPoint);
                points.Add(ExtensionLine2StartPoint);
            }
        }

        public class Aligned : DxfDimension
        {
            public Point3D DimensionLineLocation { get; set; }
            public Point3D ExtensionLine1StartPoint { get; set; }
            public Point3D ExtensionLine2StartPoint { get; set; }

            internal override int DimensionType { get { return 1; } }

            internal override void WriteGroups(DxfWriter w)
            {
                w.Subclass("AcDbDimension");
                w.Point(10, DimensionLineLocation);
                w.Pair(70, DimensionType);
                w.Subclass("AcDbAlignedDimension");
                w.Point(13, ExtensionLine1StartPoint);
                w.Point(14, ExtensionLine2StartPoint);
            }

            internal override void CollectPoints(List<Point3D> points)
            {
                points.Add(DimensionLineLocation);
                points.Add(ExtensionLine1StartPoint);
                points.Add(ExtensionLine2StartPoint);
            }
        }

        /// <summary>
        /// The first line runs from group 13 to 14, the second from 15 to 10.
        /// </summary>
        public class Angular4Point : DxfDimension
        {
            public Point3D ExtensionLine1StartPoint { get; set; }
            public Point3D ExtensionLine1EndPoint { get; set; }
            public Point3D ExtensionLine2StartPoint { get; set; }
            public Point3D ExtensionLine2EndPoint { get; set; }

            internal override int DimensionType { get { return 2; } }

            internal override void WriteGroups(DxfWriter w)
            {
                w.Subclass("AcDbDimension");
                w.Point(10, ExtensionLine2EndPoint);
                w.Pair(70, DimensionType);
                w.Subclass("AcDb2LineAngularDimension");
                w.Point(13, ExtensionLine1StartPoint);
                w.Point(14, ExtensionLine1EndPoint);
                w.Point(15, ExtensionLine2StartPoint);
            }

            internal override void CollectPoints(List<Point3D> points)
            {
                points.Add(ExtensionLine1StartPoint);
                points.Add(ExtensionLine1EndPoint);
                points.Add(ExtensionLine2StartPoint);
                points.Add(ExtensionLine2EndPoint);
            }
        }
    }
}
