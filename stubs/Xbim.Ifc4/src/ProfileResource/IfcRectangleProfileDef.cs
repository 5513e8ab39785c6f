// Stand-in for Xbim.Ifc4's IfcRectangleProfileDef entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.ProfileResource
{
    public class IfcRectangleProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure XDim { get; set; }
        public IfcPositiveLengthMeasure YDim { get; set; }
    }
}
