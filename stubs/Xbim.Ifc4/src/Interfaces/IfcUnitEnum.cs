// Stand-in for Xbim.Ifc4.Interfaces' IfcUnitEnum (IFC4 schema): the unit kinds a project sets.
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcUnitEnum
    {
        AREAUNIT,
        LENGTHUNIT,
        PLANEANGLEUNIT,
        VOLUMEUNIT
    }
}
