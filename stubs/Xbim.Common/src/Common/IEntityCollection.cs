// Stand-in for Xbim.Common's IEntityCollection: creates entities in the model and lists them.
using System;
using System.Collections.Generic;

namespace Xbim.Common
{
    public interface IEntityCollection : IEnumerable<IPersistEntity>
    {
        T New<T>() where T : PersistEntity, new();
        T New<T>(Action<T> initPropertiesFunc) where T : PersistEntity, new();
        IEnumerable<T> OfType<T>();
    }
}
