// Stand-in for Eyeshot's Transformation (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Geometry
{
    public class Transformation
    {
        /// <summary>
        /// The 4x4 matrix [row, column]; a new transformation is the identity.
        /// </summary>
        public double[,] Matrix { get; set; } = new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
        public Transformation() { }
        public Transformation(params object[] args) { }
    }
}
