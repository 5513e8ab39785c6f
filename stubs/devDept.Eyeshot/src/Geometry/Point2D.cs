// Stand-in for Eyeshot's Point2D (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Point2D() { }
        public Point2D(double x, double y) { X = x; Y = y; }
    }
}
