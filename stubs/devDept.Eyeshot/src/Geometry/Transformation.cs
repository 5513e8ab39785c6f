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

        /// <summary>
        /// The product a * b: b is applied first, then a (as a block inside a block is placed).
        /// </summary>
        public static Transformation operator *(Transformation a, Transformation b)
        {
            Transformation t = new Transformation();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a.Matrix[r, k] * b.Matrix[k, c];
                    t.Matrix[r, c] = s;
                }
            return t;
        }
    }
}
