// Stand-in for WW.Cad's DxfVertex2D: a VERTEX of a 2D POLYLINE.
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfVertex2D
    {
        public Point2D Position;
        public double Bulge { get; set; }

        public DxfVertex2D()
        {
        }

        public DxfVertex2D(Point2D position)
        {
            Position = position;
        }

        public double X { get { return Position.X; } set { Position.X = value; } }
        public double Y { get { return Position.Y; } set { Position.Y = value; } }
    }
}
