/*
 * Runs ReporterService against a real loopback HTTP server and a throwaway SQLite file. The tests
 * check how queued reporting rows are posted and how their status, retry count and timestamps
 * change. Each test instance gets a fresh database seeded with two unreported rows; Dispose stops
 * any server, closes the connection and deletes the file. Start remembers the server for Dispose
 * and builds the event URL from its bound address. ReportOnce starts the service, waits for one
 * EventsReported callback, then stops it. The Host subclass lets a test turn connectivity off and
 * signals when the service checked it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using PreparingForBirth.Shared.Models.Reporting;
using PreparingForBirth.Shared.Respositories;
using PreparingForBirth.Shared.Services;
using Xunit;

namespace PreparingForBirth.Tests
{
    public class ReporterServiceTests : IDisposable
    {
        /// <summary>
        /// The route appended to every server address, so the service posts to the same path in
        /// each test.
        /// </summary>
        const string EventPath = "/services/AppEventWebService.svc/telverel/labourandbirth/event";

        class Host : ReporterHost
        {
            /// <summary>
            /// Read on every connectivity check, so a test sets it before starting the service.
            /// </summary>
            public bool Online = true;
            /// <summary>
            /// Set whenever connectivity is checked, letting a test wait until the service has
            /// actually consulted the host.
            /// </summary>
            public readonly ManualResetEventSlim Asked = new ManualResetEventSlim();

            public override bool HasInternetConnectivity()
            {
                Asked.Set();
                return Online;
            }
        }

        /// <summary>
        /// A unique temp file per test instance keeps tests from sharing rows.
        /// </summary>
        readonly string _dbPath = Path.Combine(Path.GetTempPath(), "reporter-" + Guid.NewGuid() + ".sqlite");
        readonly SQLite.Net.SQLiteConnection _connection;
        readonly ReportingRepository _repository;
        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();
        WebApplication _server;

        public ReporterServiceTests()
        {
            _connection = new SQLite.Net.SQLiteConnection(new SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid(), _dbPath);
            _repository = new ReportingRepository(_connection);
            // These two unreported rows are the starting state that every count below is measured
            // against.
            _repository.Create(new ReportingEvent { Xml = "<EVENT><N>1</N></EVENT>", Status = ReportingEventStatus.Unreported, Created = DateTime.Now });
            _repository.Create(new ReportingEvent { Xml = "<EVENT><N>2</N></EVENT>", Status = ReportingEventStatus.Unreported, Created = DateTime.Now });
        }

        public void Dispose()
        {
            // The server stays null in tests that never call Start.
            _server?.StopAsync().Wait();
            _connection.Close();
            // The connection is closed first so the file is no longer held open when it is
            // deleted.
            File.Delete(_dbPath);
        }

        Uri Start(WebApplication server)
        {
            _server = server;
            _server.StartAsync().Wait();
            // The base address is read after the server starts, because port 0 only becomes a real
            // port once it is bound.
            return new Uri(_server.Urls.First() + EventPath);
        }

        /// <summary>
        /// Port 0 asks the system for any free port on the loopback address.
        /// </summary>
        static string[] Loopback => new[] { "--urls", "http://127.0.0.1:0" };

        ReporterEventArgs ReportOnce(ReporterService service)
        {
            ReporterEventArgs reported = null;
            var done = new ManualResetEventSlim();
            // Started is counted to show that a second Start while the service is running does not
            // begin a second run.
            var started = 0;
            service.Started += (s, e) => started++;
            service.EventsReported += (s, e) => { reported = e; done.Set(); };

            service.Start();
            // The repeated Start is deliberate; the count check below expects exactly one Started.
            service.Start();
            // The wait is bounded so that a stalled service fails the test instead of hanging it.
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            service.Stop();

            Assert.Equal(1, started);
            return reported;
        }

        [Fact]
        public void UnreportedRowsArePostedAndMarkedReported()
        {
            var uri = Start(ReportingServer.Server.Build(Loopback, _received));

            var result = ReportOnce(new ReporterService(new Host(), 0, 60, uri, _repository));

            Assert.Equal(2, result.Success);
            // Sorting makes the check independent of the order in which the posts arrive.
            Assert.Equal(new[] { "<EVENT><N>1</N></EVENT>", "<EVENT><N>2</N></EVENT>" }, _received.OrderBy(x => x));
            Assert.Empty(_repository.GetAllUnreported());
            Assert.All(_repository.GetAll(), o =>
            {
                Assert.Equal(ReportingEventStatus.Reported, o.Status);
                Assert.NotNull(o.Reported);
            });
        }

        [Fact]
        public void RowsLeftReportingByAnEarlierRunAreSent()
        {
            var interrupted = _repository.GetAll()[0];
            // Marking one row Reporting imitates a run that stopped mid-send. The service must
            // still post it along with the other row.
            interrupted.Status = ReportingEventStatus.Reporting;
            _repository.Update(interrupted);
            var uri = Start(ReportingServer.Server.Build(Loopback, _received));

            Assert.Equal(2, ReportOnce(new ReporterService(new Host(), 0, 60, uri, _repository)).Success);
            Assert.All(_repository.GetAll(), o => Assert.Equal(ReportingEventStatus.Reported, o.Status));
        }

        [Fact]
        public void ErrorAnswerLeavesRowsUnreportedWithRetry()
        {
            var builder = WebApplication.CreateBuilder(Loopback);
            var server = builder.Build();
            // Every request is answered with status 500, so each post fails at the server.
            server.Run(context => { context.Response.StatusCode = 500; return System.Threading.Tasks.Task.CompletedTask; });
            var uri = Start(server);

            AssertRetried(ReportOnce(new ReporterService(new Host(), 0, 60, uri, _repository)));
        }

        [Fact]
        public void RefusedConnectionLeavesRowsUnreportedWithRetry()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Binding port 0 and stopping at once yields a port with nothing listening on it, so
            // the connection is refused.
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            AssertRetried(ReportOnce(new ReporterService(new Host(), 0, 60, new Uri("http://127.0.0.1:" + port + EventPath), _repository)));
        }

        /// <summary>
        /// Shared check for both failure tests. Both rows fail, and each gets one retry with a
        /// retry time, stays unreported and has no Reported time.
        /// </summary>
        void AssertRetried(ReporterEventArgs result)
        {
            Assert.Equal(2, result.Fail);
            Assert.Equal(2, result.Failures.Count());
            Assert.Equal(2, _repository.GetAllUnreported().Count);
            Assert.All(_repository.GetAll(), o =>
            {
                Assert.Equal(1, o.RetryCount);
                Assert.NotNull(o.LastRetry);
                Assert.Null(o.Reported);
            });
        }

        [Fact]
        public void NoConnectivityPostsNothing()
        {
            var uri = Start(ReportingServer.Server.Build(Loopback, _received));
            var host = new Host { Online = false };
            var service = new ReporterService(host, 0, 60, uri, _repository);

            service.Start();
            // Only the connectivity check is awaited, since no report arrives when offline. The
            // test then confirms that nothing reached the server and no retries were counted.
            Assert.True(host.Asked.Wait(TimeSpan.FromSeconds(20)));
            service.Stop();

            Assert.Empty(_received);
            Assert.All(_repository.GetAll(), o => Assert.Equal(0, o.RetryCount));
            Assert.Equal(2, _repository.GetAllUnreported().Count);
        }
    }
}
