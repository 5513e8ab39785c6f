// Stand-in for Xbim.Ifc4's IfcCartesianPoint entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcCartesianPoint : IfcPoint
    {
        public List<IfcLengthMeasure> Coordinates { get; } = new List<IfcLengthMeasure>();

        public void SetXY(double x, double y)
        {
            Coordinates.Clear();
            Coordinates.Add(x);
            Coordinates.Add(y);
        }

        public void SetXYZ(double x, double y, double z)
        {
            Coordinates.Clear();
            Coordinates.Add(x);
            Coordinates.Add(y);
            Coordinates.Add(z);
        }
    }
}
