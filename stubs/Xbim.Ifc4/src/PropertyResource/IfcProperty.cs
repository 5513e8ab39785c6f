// Stand-in for Xbim.Ifc4's IfcProperty entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.PropertyResource
{
    public class IfcProperty : PersistEntity
    {
        public IfcIdentifier Name { get; set; }
        public IfcText? Description { get; set; }
    }
}
