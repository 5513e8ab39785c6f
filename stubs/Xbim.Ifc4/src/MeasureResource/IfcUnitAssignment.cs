// Stand-in for Xbim.Ifc4's IfcUnitAssignment entity (IFC4 schema): the units of a project.
using System.Collections.Generic;
using Xbim.Common;

namespace Xbim.Ifc4.MeasureResource
{
    public class IfcUnitAssignment : PersistEntity
    {
        public List<IfcSIUnit> Units { get; } = new List<IfcSIUnit>();
    }
}
