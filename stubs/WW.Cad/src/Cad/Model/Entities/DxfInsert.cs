// Stand-in for WW.Cad's DxfInsert: the INSERT of a block, with the ATTRIB entities that follow it.
// Rotation is in radians here and in degrees in the file.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfInsert : DxfEntity
    {
        public DxfBlock Block { get; set; }
        public Point3D InsertionPoint { get; set; }
        public double Rotation { get; set; }
        public Vector3D ScaleFactor { get; set; }
        public List<DxfAttribute> Attributes { get; private set; }

        public DxfInsert()
        {
            ScaleFactor = new Vector3D(1d, 1d, 1d);
            Attributes = new List<DxfAttribute>();
        }

        /// <summary>
        /// Block coordinates (already taken to the block's base point) to the coordinates around
        /// the insert: scaled, turned about Z and moved to the insertion point.
        /// </summary>
        public Matrix4D BasicBlockInsertionTransformation
        {
            get
            {
                return Matrix4D.Translation(InsertionPoint.X, InsertionPoint.Y, InsertionPoint.Z)
                    * Matrix4D.RotateZ(Rotation)
                    * Matrix4D.Scaling(ScaleFactor.X, ScaleFactor.Y, ScaleFactor.Z);
            }
        }

        internal override string EntityType { get { return "INSERT"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbBlockReference");
            if (Attributes.Count > 0)
                w.Pair(66, 1);
            w.Pair(2, Block != null ? Block.Name : "");
            w.Point(10, InsertionPoint);
            w.Pair(41, ScaleFactor.X);
            w.Pair(42, ScaleFactor.Y);
            w.Pair(43, ScaleFactor.Z);
            w.Pair(50, Rotation * 180d / System.Math.PI);
        }

        internal override void WriteFollowers(DxfWriter w)
        {
            if (Attributes.Count == 0)
                return;
            foreach (DxfAttribute attribute in Attributes)
                w.WriteEntity(attribute);
            w.BeginSubEntity("SEQEND", this);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            if (Block == null)
            {
                points.Add(InsertionPoint);
                return;
            }
            Matrix4D transform = BasicBlockInsertionTransformation * Block.BaseTransformation;
            List<Point3D> blockPoints = new List<Point3D>();
            foreach (DxfEntity entity in Block.Entities)
            {
                if (entity != null && entity != this)
                    entity.CollectPoints(blockPoints);
            }
            foreach (Point3D p in blockPoints)
                points.Add(transform.Transform(p));
        }
    }
}
