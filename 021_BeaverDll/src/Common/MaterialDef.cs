/*
 * Plain material settings record; both fill color fields start as opaque white ARGB and machine
 * starts at -1.
 */
using System.Drawing;

namespace BeaverDll.Common
{
    public class MaterialDef
    {
        public byte pen;
        public int machine = -1;
        public int color;
        public int vFillColor = Color.White.ToArgb();
        public int fillColor = Color.White.ToArgb();
        public string material;
        public string hatch;
    }
}
