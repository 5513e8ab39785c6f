// Stand-in for WW.Cad's DxfVertex3D: a VERTEX of a 3D POLYLINE or of a mesh. Visible tells
// whether the mesh edge that starts at this vertex is drawn.
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfVertex3D
    {
        public Point3D Position { get; set; }
        public bool Visible { get; set; }

        public DxfVertex3D()
        {
            Visible = true;
        }

        public DxfVertex3D(Point3D position)
        {
            Position = position;
            Visible = true;
        }
    }
}
