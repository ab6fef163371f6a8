/*
 * Stores contraction and waters-broken events in a SQLite table through one connection and raises
 * an event after each create, update or delete. Every database call runs inside a lock on a static
 * object, so all instances of the repository take turns on their connections. Deletion is soft:
 * rows are flagged and stay in the table, and every query filters flagged rows out. Writes commit
 * before their event fires, so listeners that query back see the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PreparingForBirth.Shared.Models.ContractionTimer;
using SQLite.Net;

namespace PreparingForBirth.Shared.Respositories
{
    public class ContractionRespository
    {
        /// <summary>
        /// Static, so the lock covers every instance, not just this one.
        /// </summary>
        private static readonly object Locker = new Object();
        private readonly SQLiteConnection _connection;

        public event EventHandler<RepositoryEventArgs<Contraction>> ContractionCreated;
        public event EventHandler<RepositoryEventArgs<Contraction>> ContractionDeleted;
        public event EventHandler<RepositoryEventArgs<Contraction>> ContractionUpdated;

        /// <summary>
        /// Creates the Contraction table at construction, under the lock, so later queries can
        /// assume it exists.
        /// </summary>
        public ContractionRespository(SQLiteConnection connection)
        {
            _connection = connection;
            lock (Locker)
            {
                _connection.CreateTable<Contraction>();
            }
        }

        public void CreateContraction(Contraction contraction)
        {
            lock (Locker)
            {
                _connection.Insert(contraction);
                _connection.Commit();
            }

            OnContractionCreated(new RepositoryEventArgs<Contraction>
            {
                Data = contraction
            });
        }

        /// <summary>
        /// An active contraction is a non-deleted Contraction-type row with no End yet; returns the
        /// first one found, or null when none is in progress.
        /// </summary>
        public Contraction GetActiveContraction()
        {
            var results = new List<Contraction>();
            lock (Locker)
            {
                results.AddRange(_connection.Table<Contraction>().Where(o => o.Deleted == false && o.EventType == ContrationEventType.Contraction && o.End == null).ToList());
            }

            return results.Any() ? results.First() : null;
        }

        /// <summary>
        /// Marks the row deleted and saves it rather than removing it; the passed object is changed
        /// too.
        /// </summary>
        public void DeleteContraction(Contraction contraction)
        {
            contraction.Deleted = true;
            lock (Locker)
            {
                _connection.Update(contraction);
                _connection.Commit();
            }

            OnContractionDeleted(new RepositoryEventArgs<Contraction>
            {
                Data = contraction
            });
        }

        /// <summary>
        /// Only finished rows (End set) of any event type, newest Start first; returns an empty
        /// list when none match.
        /// </summary>
        public List<Contraction> GetContractions()
        {
            var results = new List<Contraction>();
            lock (Locker)
            {
                var data = _connection.Table<Contraction>().Where(o => o.Deleted == false && o.End != null).ToList();

                if (data.Any())
                {
                    results.AddRange(data.OrderByDescending(o => o.Start));
                }
            }
            return results;
        }

        /// <summary>
        /// Example: with minutes 10 at 12:00, keeps Contraction rows whose End is 11:50 or later;
        /// the time comes from the local clock.
        /// </summary>
        public List<Contraction> GetContractionsForLastMinutes(int minutes)
        {
            var results = GetContractions();
            return results.Any() ? results.Where(o => o.EventType == ContrationEventType.Contraction && o.End != null && o.End >= DateTime.Now.Subtract(new TimeSpan(0, minutes, 0))).ToList() : results;
        }

        /// <summary>
        /// Returns the first non-deleted WatersBroken row, whether or not its End is set, or null
        /// when there is none.
        /// </summary>
        public Contraction WatersBroken()
        {
            var results = new List<Contraction>();
            lock (Locker)
            {
                results.AddRange(_connection.Table<Contraction>().Where(o => o.EventType == ContrationEventType.WatersBroken && o.Deleted == false).ToList());
            }

            return results.Any() ? results.First() : null;
        }

        public void UpdateContraction(Contraction contraction)
        {
            lock (Locker)
            {
                _connection.Update(contraction);
                _connection.Commit();
            }

            OnContractionUpdated(new RepositoryEventArgs<Contraction>
            {
                Data = contraction
            });
        }

        #region Event Handlers

        protected virtual void OnContractionCreated(RepositoryEventArgs<Contraction> e)
        {
            // Copying the delegate first stops a subscriber that unsubscribes on another thread
            // from nulling it between the check and the call.
            var handler = ContractionCreated;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnContractionDeleted(RepositoryEventArgs<Contraction> e)
        {
            var handler = ContractionDeleted;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnContractionUpdated(RepositoryEventArgs<Contraction> e)
        {
            var handler = ContractionUpdated;
            if (handler != null) handler(this, e);
        }
        #endregion

    }
}
