using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;

namespace AlnoZo
{
    /// <summary>
    /// A slab read from the model file: its name, sizes and placement, and the outline points and
    /// openings that later callbacks add to it.
    /// </summary>
    class MyIFCSlab
    {
        public string slabName;
        public double slabWidth;
        public double slabHeight;
        public double slabLength;
        public Matrix43W slabMatrix;
        public List<VecXYZ> slabPoints = new List<VecXYZ>();
        public List<List<VecXYZ>> slabOpenings = new List<List<VecXYZ>>();

        public MyIFCSlab(string name, double width, double height, double length, Matrix43W mat)
        {
            slabName = name;
            slabWidth = width;
            slabHeight = height;
            slabLength = length;
            slabMatrix = mat;
        }
    }
}
