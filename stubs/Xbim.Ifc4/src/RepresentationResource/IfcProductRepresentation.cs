// Stand-in for Xbim.Ifc4's IfcProductRepresentation entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Common;

namespace Xbim.Ifc4.RepresentationResource
{
    public class IfcProductRepresentation : PersistEntity
    {
        public List<IfcRepresentation> Representations { get; } = new List<IfcRepresentation>();
    }
}
