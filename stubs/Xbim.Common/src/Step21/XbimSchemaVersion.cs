// Stand-in for Xbim.Common.Step21's XbimSchemaVersion: the schema a model is written in.
namespace Xbim.Common.Step21
{
    public enum XbimSchemaVersion
    {
        Ifc4,
        Ifc4x1,
        Ifc2X3
    }
}
