/*
 * Sends stored reporting events to a web service on a timer and keeps each row's status in the
 * repository. The constructor first puts rows stuck in Reporting back to Unreported. After that,
 * Start creates a System.Threading.Timer that calls Report on a pool thread, and Stop disposes it;
 * _locker guards only the _timer field. Each Report tick marks the unreported rows as Reporting
 * and saves them, posts their XML one at a time, and sets each row to Reported or back to
 * Unreported. It saves them again and raises EventsReported with the counts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PreparingForBirth.Shared.Models.Reporting;
using PreparingForBirth.Shared.Network;
using PreparingForBirth.Shared.Respositories;

namespace PreparingForBirth.Shared.Services
{
    public class ReporterService
    {
        private readonly ReporterHost _host;
        /// <summary>
        /// Seconds before the first Report call; _intervalSeconds is the period between later
        /// calls.
        /// </summary>
        private readonly int _delaySeconds;
        private readonly int _intervalSeconds;
        private readonly Uri _serviceUri;
        private readonly ReportingRepository _repository;

        /// <summary>
        /// Serialises Start and Stop so that two callers cannot both create a timer or both dispose
        /// it.
        /// </summary>
        private readonly object _locker = new object();
        private Timer _timer;

        public event EventHandler<ReporterEventArgs> Started;
        public event EventHandler<ReporterEventArgs> Stopped;
        public event EventHandler<ReporterEventArgs> ReportingInterval;
        public event EventHandler<ReporterEventArgs> EventsReported;

        public ReporterService(ReporterHost host, int delaySeconds, int intervalSeconds, Uri serviceUri, ReportingRepository repository)
        {
            _host = host;
            _delaySeconds = delaySeconds;
            _intervalSeconds = intervalSeconds;
            _serviceUri = serviceUri;
            _repository = repository;

            // Rows an earlier run left in Reporting (it stopped during the post) are sent again.
            var interrupted = _repository.GetAll().FindAll(o => o.Status == ReportingEventStatus.Reporting);
            interrupted.ForEach(o => o.Status = ReportingEventStatus.Unreported);
            _repository.UpdateAll(interrupted);
        }

        public void Start()
        {
            lock (_locker)
            {
                // A second Start while running returns here and raises no second Started event.
                if (_timer != null)
                {
                    return;
                }

                // With a delay of 30 and an interval of 300, Report runs at about 30 s, 330 s, 630
                // s and so on, each time on a thread-pool thread, so every event handler runs off
                // the caller's thread.
                _timer = new Timer(o => Report(), null, TimeSpan.FromSeconds(_delaySeconds), TimeSpan.FromSeconds(_intervalSeconds));
            }

            OnStarted(new ReporterEventArgs());
        }

        public void Stop()
        {
            lock (_locker)
            {
                if (_timer == null)
                {
                    return;
                }

                // Disposing stops later ticks, but a Report already running can still finish after
                // Stop returns.
                _timer.Dispose();
                _timer = null;
            }

            OnStopped(new ReporterEventArgs());
        }

        private void Report()
        {
            // Raised on every tick, even when there is no connection or nothing to send.
            OnReportingInterval(new ReporterEventArgs());

            // With no connection the rows stay Unreported and their RetryCount does not grow.
            if (!_host.HasInternetConnectivity())
            {
                return;
            }

            var events = _repository.GetAllUnreported();
            // No rows means no EventsReported event on this tick.
            if (events.Count == 0)
            {
                return;
            }

            foreach (var reportingEvent in events)
            {
                reportingEvent.Status = ReportingEventStatus.Reporting;
            }
            // The rows are saved as Reporting before any post. If the process stops mid-batch, the
            // constructor on the next run finds them and queues them again.
            _repository.UpdateAll(events);

            var success = 0;
            var failures = new List<string>();

            foreach (var reportingEvent in events)
            {
                // Set on every attempt, whether the post succeeds or fails.
                reportingEvent.Sent = DateTime.Now;

                try
                {
                    var response = Http.HttpPost(_serviceUri, reportingEvent.Xml);
                    if (!response.IsSuccessStatusCode)
                    {
                        // Turns a non-success status into an exception so it takes the same
                        // failure path, for example with the message "503 Service Unavailable".
                        throw new Exception(string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase));
                    }

                    reportingEvent.Status = ReportingEventStatus.Reported;
                    reportingEvent.Reported = DateTime.Now;
                    success++;
                }
                catch (Exception exception)
                {
                    // A failed row goes back to Unreported so the next tick retries it, and
                    // RetryCount grows by one per failed attempt with no cap here.
                    reportingEvent.Status = ReportingEventStatus.Unreported;
                    reportingEvent.RetryCount++;
                    reportingEvent.LastRetry = DateTime.Now;
                    // GetBaseException gives the innermost message, for example "Event 7:
                    // <message>".
                    failures.Add(string.Format("Event {0}: {1}", reportingEvent.Id, exception.GetBaseException().Message));
                }
            }

            // One save for the whole batch after all the posts.
            _repository.UpdateAll(events);

            // Total equals success plus failures.Count: for example 5 rows with 2 failures gives
            // 5, 3, 2.
            OnEventsReported(new ReporterEventArgs(events.Count, success, failures.Count, failures));
        }

        protected virtual void OnStarted(ReporterEventArgs e)
        {
            // The local copy keeps an unsubscribe on another thread from nulling the delegate
            // between the check and the call.
            var handler = Started;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnStopped(ReporterEventArgs e)
        {
            var handler = Stopped;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnReportingInterval(ReporterEventArgs e)
        {
            var handler = ReportingInterval;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnEventsReported(ReporterEventArgs e)
        {
            var handler = EventsReported;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
