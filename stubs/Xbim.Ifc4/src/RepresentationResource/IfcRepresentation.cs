// Stand-in for Xbim.Ifc4's IfcRepresentation entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Common;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.RepresentationResource
{
    public class IfcRepresentation : PersistEntity
    {
        public IfcRepresentationContext ContextOfItems { get; set; }
        public IfcLabel? RepresentationIdentifier { get; set; }
        public IfcLabel? RepresentationType { get; set; }
        public List<IfcRepresentationItem> Items { get; } = new List<IfcRepresentationItem>();
    }
}
