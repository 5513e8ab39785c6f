// Stand-in for Xbim.Common's IModel: the entity collection of a model and its transactions.
namespace Xbim.Common
{
    public interface IModel
    {
        IEntityCollection Instances { get; }
        ITransaction BeginTransaction(string name = null);
    }
}
