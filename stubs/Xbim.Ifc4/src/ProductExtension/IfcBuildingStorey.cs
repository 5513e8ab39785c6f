// Stand-in for Xbim.Ifc4's IfcBuildingStorey entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcBuildingStorey : IfcSpatialStructureElement
    {
        public IfcLengthMeasure? Elevation { get; set; }
    }
}
