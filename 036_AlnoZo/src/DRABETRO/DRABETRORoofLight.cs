/*
 * Holds one roof light read from a window element under a crease: four points given as x, y and z
 * attributes numbered 1 to 4, each staying 0 when its attribute is missing.
 */
using System.Xml.Serialization;

namespace DRABETRO
{
    public class DRABETRORoofLight
    {
        [XmlAttribute("x1")]
        public double x1;
        [XmlAttribute("y1")]
        public double y1;
        [XmlAttribute("z1")]
        public double z1;
        [XmlAttribute("x2")]
        public double x2;
        [XmlAttribute("y2")]
        public double y2;
        [XmlAttribute("z2")]
        public double z2;
        [XmlAttribute("x3")]
        public double x3;
        [XmlAttribute("y3")]
        public double y3;
        [XmlAttribute("z3")]
        public double z3;
        [XmlAttribute("x4")]
        public double x4;
        [XmlAttribute("y4")]
        public double y4;
        [XmlAttribute("z4")]
        public double z4;
    }
}
