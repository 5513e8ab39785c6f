// Stand-in for WW.Cad's DxfBlock: a named block (BLOCKS section) with its base point and entities.
using WW.Math;

namespace WW.Cad.Model
{
    public class DxfBlock : DxfHandledObject
    {
        public string Name { get; set; }
        public Point3D BasePoint { get; set; }
        public DxfEntityCollection Entities { get; private set; }

        public DxfBlock()
            : this("")
        {
        }

        public DxfBlock(string name)
        {
            Name = name;
            Entities = new DxfEntityCollection();
        }

        /// <summary>
        /// Moves the block's own coordinates so that its base point comes to the origin.
        /// </summary>
        public Matrix4D BaseTransformation
        {
            get { return Matrix4D.Translation(-BasePoint.X, -BasePoint.Y, -BasePoint.Z); }
        }
    }
}
