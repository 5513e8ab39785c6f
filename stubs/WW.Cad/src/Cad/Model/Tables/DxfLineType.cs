// Stand-in for WW.Cad's DxfLineType: an entry of the LTYPE table, with its dash pattern
// (positive lengths are dashes, negative ones gaps, 0 a dot).
namespace WW.Cad.Model.Tables
{
    public class DxfLineType : DxfHandledObject
    {
        public string Name { get; set; }
        public double[] Elements { get; set; }

        public DxfLineType(string name, double[] elements)
        {
            Name = name;
            Elements = elements ?? new double[0];
        }

        public double PatternLength
        {
            get
            {
                double length = 0d;
                foreach (double element in Elements)
                    length += System.Math.Abs(element);
                return length;
            }
        }
    }
}
