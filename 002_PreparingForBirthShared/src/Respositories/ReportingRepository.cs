/*
 * Keeps reporting events in a SQLite table and raises Created, Updated or UpdatedAll after the
 * matching write commits. Tracking events become unreported ReportingEvent rows holding the
 * event's XML. Callers read the rows back either all together or only the unreported ones, then
 * save status changes through Update or UpdateAll. Every database call runs under one lock shared
 * by all instances of this class, and events are raised only after that lock is released.
 */
using PreparingForBirth.Shared.Models.Reporting;
using PreparingForBirth.Shared.Models.Tracking;
using SQLite.Net;
using System.Collections.Generic;
using System.Linq;

namespace PreparingForBirth.Shared.Respositories
{
    public class ReportingRepository
    {
        private readonly SQLiteConnection _connection;

        /// <summary>
        /// The lock is static, so repositories on different connections still serialize their
        /// database calls against each other.
        /// </summary>
        private static readonly object Locker = new object();

        public event System.EventHandler<RepositoryEventArgs<ReportingEvent>> Created;
        public event System.EventHandler<RepositoryEventArgs<ReportingEvent>> Updated;
        public event System.EventHandler<RepositoryCollectionEventArgs<ReportingEvent>> UpdatedAll;

        public ReportingRepository(SQLiteConnection connection)
        {
            _connection = connection;

            lock (Locker)
            {
                // Ensures the ReportingEvent table exists before any read or write reaches it.
                _connection.CreateTable<ReportingEvent>();
            }
        }

        public void Create(ReportingEvent reportingEvent)
        {
            lock (Locker)
            {
                _connection.Insert(reportingEvent);
                _connection.Commit();
            }

            // Raised outside the lock so that handlers do not hold up other threads' database
            // calls.
            OnCreated(new RepositoryEventArgs<ReportingEvent> { Data = reportingEvent });
        }

        public void Create(TrackEvent trackEvent)
        {
            // A tracking event without a session id is dropped: no row is written and Created is
            // not raised.
            if (string.IsNullOrEmpty(trackEvent.SessionId))
            {
                return;
            }

            // Created uses the local clock, not UTC.
            var reportingEvent = new ReportingEvent
            {
                Xml = trackEvent.ToXmlString(),
                Status = ReportingEventStatus.Unreported,
                Created = System.DateTime.Now
            };

            Create(reportingEvent);
        }

        public List<ReportingEvent> GetAll()
        {
            var events = new List<ReportingEvent>();

            lock (Locker)
            {
                events.AddRange(_connection.Table<ReportingEvent>().ToList());
            }

            return events;
        }

        public List<ReportingEvent> GetAllUnreported()
        {
            var events = new List<ReportingEvent>();

            lock (Locker)
            {
                events.AddRange(_connection.Table<ReportingEvent>().Where(o => o.Status == ReportingEventStatus.Unreported).ToList());
            }

            return events;
        }

        public void Update(ReportingEvent reportingEvent)
        {
            lock (Locker)
            {
                _connection.Update(reportingEvent);
                _connection.Commit();
            }

            OnUpdated(new RepositoryEventArgs<ReportingEvent> { Data = reportingEvent });
        }

        public void UpdateAll(IEnumerable<ReportingEvent> reportingEvents)
        {
            // Reuses the argument when it is already a list, so the sequence is enumerated only
            // once; the same collection is then passed to the event.
            IList<ReportingEvent> events = reportingEvents as IList<ReportingEvent> ?? reportingEvents.ToList();

            lock (Locker)
            {
                // If the update or commit throws, the exception is swallowed and the method
                // returns without raising UpdatedAll.
                try
                {
                    _connection.UpdateAll(events);
                    _connection.Commit();
                }
                catch
                {
                    return;
                }
            }

            OnUpdatedAll(new RepositoryCollectionEventArgs<ReportingEvent> { Data = events });
        }

        protected virtual void OnCreated(RepositoryEventArgs<ReportingEvent> e)
        {
            // Copying the delegate to a local first stops a handler removed on another thread from
            // leaving a null between the check and the call.
            var handler = Created;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnUpdated(RepositoryEventArgs<ReportingEvent> e)
        {
            var handler = Updated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnUpdatedAll(RepositoryCollectionEventArgs<ReportingEvent> e)
        {
            var handler = UpdatedAll;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
