using System;
using System.IO;
using System.Linq;
using PreparingForBirth.Shared.Formatting;
using PreparingForBirth.Shared.Models;
using PreparingForBirth.Shared.Models.ContractionTimer;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Models.Reporting;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Respositories;
using Xunit;

namespace PreparingForBirth.Tests
{
    public static class TempDb
    {
        public static SQLite.Net.SQLiteConnection Open()
        {
            // The GUID is formatted without hyphens to make the file name.
            var path = Path.Combine(Path.GetTempPath(), "pfb-" + Guid.NewGuid().ToString("N") + ".sqlite");
            return new SQLite.Net.SQLiteConnection(new SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid(), path);
        }
    }

    public class MyOrganiserRepositoryTests
    {
        /// <summary>
        /// One list, L1 Bag, holding two items in order, Socks then Hat. Both tests seed from it.
        /// </summary>
        const string ListsJson = "{\"Lists\":[{\"ContentId\":\"L1\",\"Title\":\"Bag\",\"Hint\":\"h\",\"ListItems\":[{\"ContentId\":\"I1\",\"Title\":\"Socks\",\"Hint\":\"n\"},{\"ContentId\":\"I2\",\"Title\":\"Hat\",\"Hint\":\"\"}]}]}";

        [Fact]
        public void DefaultListsAndEventsComeFromJsonWithNotesListLast()
        {
            var repo = new MyOrganiserRepository(TempDb.Open());
            repo.CreateDefaultLists(ListsJson);
            repo.CreateDefaultEventsList("{\"Events\":[{\"ContentId\":\"E1\",\"EventName\":\"Scan\",\"EventNote\":\"x\"}]}");

            var lists = repo.GetLists();
            // CreateDefaultLists puts a notes list after the lists from the JSON, so Bag comes
            // first and My Notes second.
            Assert.Equal(new[] { "Bag", "My Notes" }, lists.Select(o => o.Title));
            Assert.Equal(MyOrganiserListType.Notes, lists[1].ListType);
            Assert.Equal(new[] { "Socks", "Hat" }, repo.GetListItems(lists[0]).Select(o => o.Title));
            Assert.Equal("Scan", repo.GetEventByContentId("E1").Name);
        }

        [Fact]
        public void ListItemsAreOrderedByCompletedThenIndexAndDeletedOnesDrop()
        {
            var repo = new MyOrganiserRepository(TempDb.Open());
            repo.CreateDefaultLists(ListsJson);
            var list = repo.GetListByContentId("L1");
            var socks = repo.GetListItems(list).First();
            socks.Completed = true;
            repo.UpdateListItem(socks);
            // Completing Socks moves it behind Hat, because unfinished items sort first and index
            // order decides the rest.
            Assert.Equal(new[] { "Hat", "Socks" }, repo.GetListItems(list).Select(o => o.Title));

            repo.DeleteList(list);
            Assert.DoesNotContain(repo.GetLists(), o => o.Id == list.Id);
            // Deleting a list also removes its items from GetListItems.
            Assert.Empty(repo.GetListItems(list));
        }
    }

    public class ContractionRepositoryTests
    {
        [Fact]
        public void ActiveContractionWindowWatersBrokenAndSoftDelete()
        {
            var repo = new ContractionRespository(TempDb.Open());
            var now = DateTime.Now;
            // old ended 89 minutes ago and recent 4 minutes ago. open has no End, and waters is a
            // zero-length WatersBroken event 60 minutes ago.
            var old = new Contraction { Start = now.AddMinutes(-90), End = now.AddMinutes(-89) };
            var recent = new Contraction { Start = now.AddMinutes(-5), End = now.AddMinutes(-4) };
            var open = new Contraction { Start = now };
            var waters = new Contraction { Start = now.AddMinutes(-60), End = now.AddMinutes(-60), EventType = ContrationEventType.WatersBroken };
            foreach (var c in new[] { old, recent, open, waters })
            {
                repo.CreateContraction(c);
            }

            // The contraction without an End is the active one.
            Assert.Equal(open.Id, repo.GetActiveContraction().Id);
            // Only recent falls in the last 30 minutes. old and waters are too early, and open is
            // left out even though it started now.
            Assert.Equal(new[] { recent.Id }, repo.GetContractionsForLastMinutes(30).Select(o => o.Id));
            Assert.Equal(waters.Id, repo.WatersBroken().Id);

            repo.DeleteContraction(recent);
            repo.DeleteContraction(waters);
            // After recent and waters are deleted, the listing holds only old, and WatersBroken
            // finds nothing.
            Assert.Equal(new[] { old.Id }, repo.GetContractions().Select(o => o.Id));
            Assert.Null(repo.WatersBroken());
        }
    }

    public class WeeksRepositoryTests
    {
        [Fact]
        public void WeeksForEddShowOnlyReachedWeeksNewestFirstAndCapAtTerm()
        {
            // Each week in the JSON is shown once the pregnancy has reached it.
            var repo = new WeeksRepository("{\"Weeks\":[{\"Week\":4},{\"Week\":10},{\"Week\":20},{\"Week\":40}]}");
            var today = new DateTime(2026, 6, 1);

            // 280 days to go minus 10 weeks reached: weeks 4 and 10.
            var weeks = repo.GetWeeksForEdd(today.AddDays(280 - 70), today);
            // Weeks 20 and 40 are not reached yet, and the reached weeks come newest first.
            Assert.Equal(new[] { 10, 4 }, weeks.Select(o => o.WeekNo));

            // A date beyond the term counts as a term from today: no week reached yet.
            Assert.Empty(repo.GetWeeksForEdd(today.AddDays(400), today));
        }
    }

    public class SingletonRepositoryTests
    {
        [Fact]
        public void CreatedOnceAndUpdatesRaised()
        {
            var connection = TempDb.Open();
            // The repository keeps a single row of the given model type.
            var repo = new SingletonRepository<Shared.Models.User>(connection);
            int created = 0, updated = 0;
            repo.Created += (s, e) => created++;
            repo.Updated += (s, e) => updated++;

            repo.Initialise();
            // A second Initialise must neither create another row nor raise Created again.
            repo.Initialise();
            var user = repo.Get();
            user.SessionCount = 3;
            repo.Update(user);

            Assert.Equal(1, created);
            Assert.Equal(1, updated);
            // A new repository on the same connection reads the updated value, which shows that
            // Update persisted it.
            Assert.Equal(3, new SingletonRepository<Shared.Models.User>(connection).Get().SessionCount);
        }
    }

    public class ReportingRepositoryTests
    {
        [Fact]
        public void EventWithoutSessionIsNotStoredAndUnreportedFilterHoldsOnlyUnreported()
        {
            var repo = new ReportingRepository(TempDb.Open());
            // A tracking event without a SessionId is dropped, not stored.
            repo.Create(new TrackingEvent(EventStatus.Live, "TRACK - OPEN"));
            Assert.Empty(repo.GetAll());

            repo.Create(new TrackingEvent(EventStatus.Live, "TRACK - OPEN") { SessionId = "s1" });
            repo.Create(new TrackingEvent(EventStatus.Live, "TRACK - CLOSE") { SessionId = "s1" });
            var first = repo.GetAll().First();
            first.Status = ReportingEventStatus.Reported;
            repo.Update(first);

            // Once OPEN is marked Reported, only the CLOSE row remains unreported.
            var unreported = repo.GetAllUnreported();
            Assert.Single(unreported);
            Assert.Contains("TRACK - CLOSE", unreported[0].Xml);
        }
    }

    public class TrackEventXmlTests
    {
        [Fact]
        public void XmlCarriesEventTypeStatusSessionAndTracking()
        {
            var e = new TrackingEvent(EventStatus.Test, "TRACK - OPEN") { SessionId = "abc", DateTime = new DateTime(2026, 1, 2, 3, 4, 5) };
            e.Tracking.Add(new NameValue("SCREEN", "Home"));
            // Whitespace between tags is collapsed, so the assertions do not depend on the
            // serializer's indentation.
            var xml = System.Text.RegularExpressions.Regex.Replace(e.ToXmlString(), @">\s+<", "><");

            Assert.StartsWith("<?xml", xml);
            // Test status is written as IN DEVELOPMENT, and Released status as ACTIVE.
            Assert.Contains("<EVENT_TYPE STATUS_ID=\"IN DEVELOPMENT\">TRACK - OPEN</EVENT_TYPE>", xml);
            // The event date is written in ISO form with a Z suffix.
            Assert.Contains("<EVENT_DATE>2026-01-02T03:04:05Z</EVENT_DATE>", xml);
            Assert.Contains("<SESSION_ID>abc</SESSION_ID>", xml);
            Assert.Contains("<TRACKING_ATTRIBUTE><NAME>SCREEN</NAME><VALUE>Home</VALUE></TRACKING_ATTRIBUTE>", xml);
            Assert.Contains("STATUS_ID=\"ACTIVE\"", new TrackEvent(EventStatus.Released, "X").ToXmlString());
            // Registration events add a CLIENT element.
            Assert.Contains("<CLIENT>", new RegistrationEvent(EventStatus.Live).ToXmlString());
        }
    }

    public class FormatsTests
    {
        [Fact]
        public void ElapsedAndHistoryFormats()
        {
            // ElapsedTime counts total minutes, so 1 h 15 m 3 s shows as 75:03 instead of rolling
            // over into hours.
            Assert.Equal("75:03", Formats.ElapsedTime(new TimeSpan(1, 15, 3)));
            // HistoryTimespan drops the seconds once there are hours, so 1:05:09 gives 1 hr 5
            // mins. Under an hour it shows minutes and seconds, in singular form for 1.
            Assert.Equal("1 hr 5 mins", Formats.HistoryTimespan(new TimeSpan(1, 5, 9)));
            Assert.Equal("1 min 1 sec", Formats.HistoryTimespan(new TimeSpan(0, 1, 1)));
            // A negative number of seconds is shown as 00.
            Assert.Equal("00", Formats.SecondsLong(-1));
            // MinsApart takes ticks and pads the seconds but not the minutes, so 2 m 5 s gives
            // 2:05 and over an hour gives 75:03.
            Assert.Equal("2:05", Formats.MinsApart(new TimeSpan(0, 2, 5).Ticks));
            Assert.Equal("75:03", Formats.MinsApart(new TimeSpan(1, 15, 3).Ticks));
        }
    }
}
