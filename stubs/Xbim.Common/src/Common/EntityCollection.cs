// Stand-in for the entity store of an Xbim model: numbers the entities 1, 2, 3 ... in the order
// they are created, which is the order the STEP file lists them in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xbim.Common
{
    public class EntityCollection : IEntityCollection
    {
        private readonly IModel mModel;
        private readonly List<IPersistEntity> mEntities = new List<IPersistEntity>();

        public EntityCollection(IModel model)
        {
            mModel = model;
        }

        public T New<T>() where T : PersistEntity, new()
        {
            T entity = new T();
            entity.Model = mModel;
            entity.EntityLabel = mEntities.Count + 1;
            mEntities.Add(entity);
            return entity;
        }

        public T New<T>(Action<T> initPropertiesFunc) where T : PersistEntity, new()
        {
            T entity = New<T>();
            initPropertiesFunc?.Invoke(entity);
            return entity;
        }

        public IEnumerable<T> OfType<T>()
        {
            return mEntities.OfType<T>();
        }

        public IEnumerator<IPersistEntity> GetEnumerator()
        {
            return mEntities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
