// Stand-in for Xbim.IO's XbimStoreType: where a model keeps its entities. Here every kind keeps
// them in memory.
namespace Xbim.IO
{
    public enum XbimStoreType
    {
        InMemoryModel,
        EsentDatabase
    }
}
