// Stand-in base of the Xbim entity classes: label and model, set when the model creates the entity.
namespace Xbim.Common
{
    public abstract class PersistEntity : IPersistEntity
    {
        public int EntityLabel { get; set; }
        public IModel Model { get; set; }
    }
}
