/*
 * Treats the table for T as holding a single row. Initialise inserts a default new T only when Get
 * finds no row, and Get returns the first row or null. Update writes a changed model back and
 * raises Updated, while creation raises Created. Database calls are serialized by a static lock.
 * The file also defines the event-argument types that the repositories pass to their handlers.
 */
using System;
using PreparingForBirth.Shared.Models;
using SQLite.Net;
using System.Linq;

namespace PreparingForBirth.Shared.Respositories
{
    public class RepositoryEventArgs<T> : EventArgs where T : BaseModel
    {
        public T Data { get; set; }
    }

    public class RepositoryCollectionEventArgs<T> : EventArgs
    {
        public System.Collections.Generic.IEnumerable<T> Data { get; set; }
    }

    public class SingletonRepository<T> where T : BaseModel, new()
    {
        private readonly SQLiteConnection _connection;

        /// <summary>
        /// A static field in a generic class exists once per closed type, so
        /// SingletonRepository&lt;App&gt; and SingletonRepository&lt;User&gt; never block each
        /// other.
        /// </summary>
        private static readonly object Locker = new object();

        public event System.EventHandler<RepositoryEventArgs<T>> Created;
        public event System.EventHandler<RepositoryEventArgs<T>> Updated;

        protected virtual void OnCreated(RepositoryEventArgs<T> e)
        {
            var handler = Created;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnUpdated(RepositoryEventArgs<T> e)
        {
            var handler = Updated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public SingletonRepository(SQLiteConnection connection)
        {
            _connection = connection;

            lock (Locker)
            {
                _connection.CreateTable<T>();
            }
        }

        private void CreateSingleton()
        {
            var model = new T();

            lock (Locker)
            {
                _connection.Insert(model);
                _connection.Commit();
            }

            OnCreated(new RepositoryEventArgs<T> { Data = model });
        }

        /// <summary>
        /// Call once after construction before relying on Get, because Get returns null while the
        /// table is empty.
        /// </summary>
        public void Initialise()
        {
            var model = Get();

            if (model != null)
            {
                return;
            }

            CreateSingleton();
        }

        public T Get()
        {
            T model;

            lock (Locker)
            {
                model = _connection.Table<T>().FirstOrDefault();
            }

            return model;
        }

        public void Update(T model)
        {
            lock (Locker)
            {
                _connection.Update(model);
                _connection.Commit();
            }

            OnUpdated(new RepositoryEventArgs<T> { Data = model });
        }
    }
}
