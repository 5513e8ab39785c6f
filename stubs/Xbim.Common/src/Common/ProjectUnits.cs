// Stand-in for Xbim.Common's ProjectUnits: the unit set IfcProject.Initialize gives a project.
namespace Xbim.Common
{
    public enum ProjectUnits
    {
        SIUnitsUK
    }
}
