// Stand-in for Xbim.Ifc4's IfcExtrudedAreaSolid entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcExtrudedAreaSolid : IfcSweptAreaSolid
    {
        public IfcDirection ExtrudedDirection { get; set; }
        public IfcPositiveLengthMeasure Depth { get; set; }
    }
}
