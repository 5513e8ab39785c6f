// Stand-in for Xbim.Ifc4's IfcPresentationLayerAssignment entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Common;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.PresentationOrganizationResource
{
    public class IfcPresentationLayerAssignment : PersistEntity
    {
        public IfcLabel Name { get; set; }
        public List<PersistEntity> AssignedItems { get; } = new List<PersistEntity>();
    }
}
