// Stand-in for Xbim.Common's IPersistEntity: an entity instance of a model, known by its label.
namespace Xbim.Common
{
    public interface IPersistEntity
    {
        int EntityLabel { get; }
        IModel Model { get; }
    }
}
