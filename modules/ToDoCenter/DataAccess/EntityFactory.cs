namespace ToDoCenter.DataAccess
{
    using System.Collections.Generic;
    using ToDoCenter.Model;

    /// <summary>
    /// One loader per kind of name, by the host's key ("0" leads, "1", "2" and "3" the other lists).
    /// </summary>
    public static class EntityFactory
    {
        private static readonly Dictionary<string, EntityLoader> _loaders = new Dictionary<string, EntityLoader>();

        public static EntityLoader GetEntityLoader(string key)
        {
            EntityLoader loader;
            if (!_loaders.TryGetValue(key, out loader))
            {
                loader = new EntityLoader();
                _loaders.Add(key, loader);
            }
            return loader;
        }
    }

    /// <summary>
    /// The names of one kind, by record number.
    /// </summary>
    public class EntityLoader
    {
        public Dictionary<int, QbEntity> Entities { get; } = new Dictionary<int, QbEntity>();

        public void AddNewEntity(QbEntity entity)
        {
            Entities[entity.RecNum] = entity;
        }

        public void DeleteEntity(QbEntity entity)
        {
            Entities.Remove(entity.RecNum);
        }

        public QbEntity GetEntity(int recNum)
        {
            QbEntity entity;
            return Entities.TryGetValue(recNum, out entity) ? entity : null;
        }
    }
}
