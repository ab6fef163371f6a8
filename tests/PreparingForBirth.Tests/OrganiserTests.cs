/*
 * Drives the My organiser tab (tab4) on an onboarded device: the lists page, items within a list,
 * events with reminders or calendar sync, and the reminder notification. Two further tests call
 * MyOrganiserRepository and OrganiserHelper directly. Titles reads the list order straight from
 * the repository, so reorders done in the UI can be checked against the stored order. AddEvent
 * fills the whole event form in one sequence of commands and returns what was printed, so callers
 * can look for "alarm set" lines. Calendar data goes through ContentStore tables and the content
 * resolver; the reconciliation test changes TZ and restores it in finally.
 */
using System;
using System.Linq;
using AndroidStandIn;
using PreparingForBirth.Droid.Activities.MyOrganiser;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Respositories;
using Xunit;

namespace PreparingForBirth.Tests
{
    /// <summary>The My organiser tab (lists, list items, events, calendar, reminders).</summary>
    public class OrganiserTests
    {
        /// <summary>
        /// The push choice is passed on to onboarding, and tab4 opens the organiser.
        /// </summary>
        static Device Organiser(bool push = false)
        {
            var device = Device.Onboarded(DateTime.Today.AddDays(100), push);
            device.Do("click tab4");
            return device;
        }

        static string Titles(Device d) => string.Join("|", d.App.MyOrganiserRepository.GetLists().Select(o => o.Title));

        [Fact]
        public void ListsPageAddsDeletesReordersListsAndHintsStayDismissed()
        {
            var device = Organiser();
            // "[4]" is the printed row position: My Notes is the fifth of the seeded lists.
            Assert.Contains("[4] organiserTextView:TextView \"My Notes\"", device.Screen);
            Assert.Equal("Questions to ask my midwife|Birth plan checklist|My hospital bag|Baby's hospital bag|My Notes", Titles(device));

            // A new list is added through the floating button and the save menu item, and it is
            // placed last, at row 5.
            device.Do("click myOrganiserLists_floatingActionButton", "type listNameInput Shopping", "menu action_organiser_add_save");
            Assert.Contains("[5] organiserTextView:TextView \"Shopping\"", device.Screen);

            // A long press on row 3 starts selection with one list selected; Delete then removes
            // that list.
            Assert.Contains("1 item selected", device.Do("longclick deliveryplanList 3", "screen"));
            device.Do("menu Delete");
            Assert.DoesNotContain("Baby's hospital bag", device.Screen);

            // Dragging row 0 to 2 moves "Questions to ask my midwife" below the next two lists,
            // and the new order is stored.
            device.Do("drag deliveryplanList 0 2");
            Assert.Contains("[2] organiserTextView:TextView \"Questions to ask my midwife\"", device.Screen);
            Assert.Equal("Birth plan checklist|My hospital bag|Questions to ask my midwife|My Notes|Shopping", Titles(device));

            // Dismisses the hint on the lists page and the hint inside the first list (now "Birth
            // plan checklist") before rebooting.
            device.Do("click hintClear", "item deliveryplanList 0", "click listDetail_close", "back");
            // After a reboot on the same data, both hints stay dismissed and the dragged order is
            // kept.
            var again = new Device(device.DataDir);
            again.Do("click tab4");
            Assert.DoesNotContain("hintText", again.Screen);
            Assert.DoesNotContain("listDetailHintText", again.Do("item deliveryplanList 0", "screen"));
            Assert.Contains("[2] organiserTextView:TextView \"Questions to ask my midwife\"", again.Do("back", "screen"));
        }

        [Fact]
        public void InAListItemsAreAddedEditedTickedDeletedReorderedAndEmailed()
        {
            var device = Organiser(push: true); // a registered user has a session to track in
            // Row 4 is My Notes, which has no items.
            Assert.Contains("No items yet", device.Do("item deliveryplanList 4", "screen"));
            var repo = device.App.MyOrganiserRepository;
            foreach (var notes in new[] { "Mine", "Baby" }) // two items with one title: the tapped one is ticked
                device.Do("click myOrganiserDetailActivity_actionButton", "type itemAdd_ItemTittle Bag", "type itemAdd_ItemNotes " + notes, "menu saveButton");
            // Both items are titled "Bag", so the Notes show which one was ticked: the second row,
            // "Baby".
            device.Do("click organiserDetailItemCheckbox 1");
            Assert.Equal("Mine|Baby+", string.Join("|", repo.GetListItems(repo.GetLists()[4]).Select(o => o.Notes + (o.Completed ? "+" : ""))));
            device.Do("back", "item deliveryplanList 1");
            Assert.DoesNotContain("No items yet", device.Screen);
            // Row 1 is "Birth plan checklist", as the e-mail subject below confirms.
            var list = repo.GetLists()[1];
            string Items() => string.Join("|", repo.GetListItems(list).Select(o => o.Title + (o.Completed ? "+" : "")));

            // The new item is added at row 3, with its notes shown under the title.
            device.Do("click myOrganiserDetailActivity_actionButton", "type itemAdd_ItemTittle Music", "type itemAdd_ItemNotes Calm playlist", "menu saveButton");
            Assert.Contains("[3] organiserDetailItemCheckbox:ImageView  organiserDetailItemTextView:TextView \"Music\"  organiserDetailItemNotes:TextView \"Calm playlist\"", device.Screen);

            // Tapping row 0 opens that item for editing, showing its current title; saving renames
            // it.
            Assert.Contains("\"Who will be with me\"", device.Do("item myOrganiserDetailList 0", "screen"));
            device.Do("type itemAdd_ItemTittle Birth partner", "menu saveButton");
            Assert.Equal("Birth partner|Pain relief choices|Feeding choice|Music", Items());

            // Tapping an item's text ticks it as the checkbox does, and the stored order puts
            // ticked items after unticked ones.
            device.Do("click organiserDetailItemCheckbox 1", "click organiserDetailItemTextView 2");
            Assert.Equal("Birth partner|Music|Pain relief choices+|Feeding choice+", Items());
            // Unticking an item puts it back among the unticked ones.
            device.Do("click organiserDetailItemCheckbox 1");
            Assert.Equal("Birth partner|Pain relief choices|Music|Feeding choice+", Items());

            // a second long press selects, a third deselects, within the one action mode
            Assert.Contains("action mode: 1 item selected", device.Do("longclick myOrganiserDetailList 0", "longclick myOrganiserDetailList 1", "longclick myOrganiserDetailList 1", "screen"));
            device.Do("menu Delete");
            Assert.DoesNotContain("Birth partner", device.Screen);
            // Dragging row 1 to row 0 puts Music first.
            device.Do("drag myOrganiserDetailList 1 0");
            Assert.StartsWith("Music|Pain relief choices", Items());

            var mail = device.Do("menu buttonListDetail_Email");
            // The list is e-mailed as a SEND to "mailto:" with an HTML body; each item appears as
            // "title - notes", and the subject is the list title.
            Assert.Contains("handed on: Intent { act=android.intent.action.SEND dat=mailto: typ=text/html", mail);
            Assert.Contains("Pain relief choices - Read the advice section", mail);
            Assert.Contains("Music - Calm playlist", mail);
            Assert.Contains("SUBJECT=Birth plan checklist", mail);

            device.Do("back");
            // The reporting rows for this list use the URL-encoded name "organizer/Birth%20Plan";
            // spaces are removed before matching, so the XML layout does not matter.
            var track = device.App.ReportingRepository.GetAll().Select(e => e.Xml).Where(x => x.Contains("organizer/Birth%20Plan")).ToList();
            Assert.Contains(track, x => x.Contains("TRACK - OPEN"));
            // On close, CHECKED_ITEMS is 1, since only Feeding choice is still ticked.
            Assert.Contains(track, x => x.Contains("TRACK - CLOSE") && x.Replace(" ", "").Contains("<NAME>CHECKED_ITEMS</NAME><VALUE>1</VALUE>"));
        }

        static string AddEvent(Device device, string name, DateTime when, string reminder, bool sync)
        {
            // Date and time are entered through the dialogs in "yyyy-M-d" and "H:mm" form, the
            // reminder is picked by its spinner label, and the sync switch decides between
            // calendar sync and a local alarm.
            return device.Do("click myOrganiserLists_floatingActionButton", "type eventNameEditText " + name, "type eventNotesEditText Bring notes",
                "type eventLocationEditText Clinic", "click eventDateTextView", $"dialog date {when:yyyy-M-d}", "click eventTimeTextView",
                $"dialog time {when:H:mm}", "pick alertSpinner " + reminder, "pick syncSwitch " + (sync ? "on" : "off"), "menu menu_done");
        }

        [Fact]
        public void EventsAreListedAddedWithReminderOrCalendarAndEdited()
        {
            var device = Organiser();
            device.Do("item tabLayout 1");
            // Seeded events with no date show "No date yet".
            Assert.Contains("[1] eventTitle:TextView \"Booking appointment\"  eventDateTopic:TextView \"No date yet\"", device.Screen);

            // Saving without a title shows a toast and adds nothing; the event count stays at 3.
            Assert.Contains("toast: Events require a title, add one and try again!", device.Do("click myOrganiserLists_floatingActionButton", "menu menu_done"));
            Assert.Equal(3, device.App.MyOrganiserRepository.GetEventsList().Count);
            device.Do("back");

            var day = DateTime.Today.AddDays(30).AddHours(10).AddMinutes(30);
            var added = AddEvent(device, "Midwife visit", day, "1 hour before", false);
            // With sync off, "1 hour before" an event at 10:30 sets an RTC alarm for 09:30 that
            // day, aimed at ReminderReceiver.
            Assert.Contains($"alarm set: Rtc {day.AddHours(-1):yyyy-MM-dd HH:mm}", added);
            Assert.Contains("cmp=ReminderReceiver", added);
            Assert.Contains($"[1] eventTitle:TextView \"Midwife visit\"  eventDateTopic:TextView \"{day:ddd, MMM dd, yyyy} at 10:30\"", device.Screen);
            var stored = device.App.MyOrganiserRepository.GetEventsList().Single(e => e.Name == "Midwife visit");
            // "1 hour before" is stored as SelectedNotificationTime 5, and no calendar URI is
            // kept.
            Assert.Equal(("Bring notes", "Clinic", day, 5), (stored.Note, stored.Location, stored.EventDateTime.Value, stored.SelectedNotificationTime));
            Assert.Null(stored.CalendarEventUri);

            // With sync on, no alarm is set; a calendar event and a 1440-minute (one day) reminder
            // are written, and the event URI is stored.
            Assert.DoesNotContain("alarm set", AddEvent(device, "Scan", day.AddDays(1), "1 day before", true));
            var calendarEvent = ContentStore.Tables["events"].Single();
            Assert.Equal(("Scan", "Bring notes", "Clinic"), (calendarEvent["title"], calendarEvent["description"], calendarEvent["eventLocation"]));
            Assert.Equal(1440.0, Convert.ToDouble(ContentStore.Tables["reminders"].Single()["minutes"]));
            Assert.StartsWith("content://com.android.calendar/events/", device.App.MyOrganiserRepository.GetEventsList().Single(e => e.Name == "Scan").CalendarEventUri);

            AddEvent(device, "Tour", DateTime.Today.AddDays(-2).AddHours(9), "None", false);
            // An event 2 days in the past goes under the "Past Events" header; the Replace joins
            // the wrapped screen lines.
            Assert.Contains("[6] list_header_title:TextView \"Past Events\"  [7] eventTitle:TextView \"Tour\"", device.Screen.Replace("\n    ", "  "));

            var edit = device.Do("item deliveryplanList 1", "screen");
            Assert.Contains("\"Update event\"", edit);
            // Opening the event for editing shows the saved reminder, not None.
            Assert.Contains("alertSpinner:Spinner selected=\"1 hour before\"", edit); // the saved reminder, not None
            device.Do("type eventNameEditText Midwife check", "menu menu_done");
            Assert.Contains("[1] eventTitle:TextView \"Midwife check\"", device.Screen);
            Assert.Contains(device.App.MyOrganiserRepository.GetEventsList(), e => e.Name == "Midwife check" && e.Location == "Clinic");

            ContentStore.Tables["calendars"].Clear(); // a phone with no calendar account: the app keeps the event and its reminder
            // With no calendar to write to, sync falls back to a local alarm, and no calendar URI
            // is stored.
            Assert.Contains($"alarm set: Rtc {day.AddDays(2).AddHours(-1):yyyy-MM-dd HH:mm}", AddEvent(device, "Class", day.AddDays(2), "1 hour before", true));
            Assert.Null(device.App.MyOrganiserRepository.GetEventsList().Single(e => e.Name == "Class").CalendarEventUri);
        }

        [Fact]
        public void ReminderAlarmPostsNotificationThatOpensTheOrganiserEvents()
        {
            var device = Organiser();
            device.Do("item tabLayout 1");
            AddEvent(device, "Midwife visit", DateTime.Today.AddDays(30).AddHours(10), "At time of event", false);
            device.Do("click tab1");

            // "fire 0" triggers the first pending alarm, which posts the reminder notification.
            Assert.Contains("notification: ", device.Do("fire 0"));
            Assert.Contains("Reminder: Midwife visit at 10:00: Bring notes", device.Do("notifications"));
            device.Do("open 0");
            var screen = device.Screen;
            Assert.StartsWith("activity: RootTabActivity", screen);
            Assert.Contains("fragments: OrganiserRootActivity", screen);
            // Opening the notification shows the organiser with the EVENTS tab selected, marked by
            // "*".
            Assert.Contains("tabLayout:TabLayout \"LISTS\" *\"EVENTS\"", screen);
            Assert.Contains("eventTitle:TextView \"Midwife visit\"", screen);
        }

        [Fact]
        public void RepositoryOrdersListsByTheIndicesAReorderWrites()
        {
            // Uses a fresh TempDb with the repository alone; no device is booted.
            var repo = new MyOrganiserRepository(TempDb.Open());
            foreach (var (title, index) in new[] { ("A", 0), ("B", 1), ("C", 2) })
                repo.CreateList(new MyOrganiserList { Title = title, Index = index });
            // a drag of A below B exchanges their Index values, then every list is written
            var lists = repo.GetLists();
            (lists[0].Index, lists[1].Index) = (lists[1].Index, lists[0].Index);
            lists.ForEach(repo.UpdateList);
            // Lists come back sorted by Index, so swapping A and B gives "BAC".
            Assert.Equal("BAC", string.Concat(repo.GetLists().Select(o => o.Title)));
        }

        [Fact]
        public void CalendarReconciliationCopiesCalendarChangesAndDropsGoneEvents()
        {
            var zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata"); // a user in a half-hour zone (UTC+5:30)
            TimeZoneInfo.ClearCachedData();
            try
            {
                var device = new Device();
                var resolver = Phone.Current.ContentResolver;
                // The start is local time; DateTimeOffset uses the zone's +5:30 offset to turn it
                // into epoch milliseconds for dtstart.
                var start = DateTime.Today.AddDays(10).AddHours(15);
                var values = new Android.Content.ContentValues();
                values.Put("title", "Scan (moved)");
                values.Put("description", "New notes");
                values.Put("eventLocation", "Hospital");
                values.Put("dtstart", new DateTimeOffset(start).ToUnixTimeMilliseconds());
                var eventUri = resolver.Insert(Android.Provider.CalendarContract.Events.ContentUri, values).ToString();
                var reminder = new Android.Content.ContentValues();
                reminder.Put("minutes", 30);
                var reminderUri = resolver.Insert(Android.Provider.CalendarContract.Reminders.ContentUri, reminder).ToString();

                // The item starts out with a stale name, notes, location and date, and points at
                // the calendar rows just inserted.
                var item = new MyOrganiserEvent { Name = "Scan", Note = "", Location = "", EventDateTime = start.AddDays(-1), CalendarEventUri = eventUri, CalendarReminderUri = reminderUri };
                new OrganiserHelper().UpdateItemWithCalendarDetails(item, Phone.Current);
                // The helper copies title, description, location and start from the calendar, and
                // sets NotificationDateTime to the start minus the 30 reminder minutes.
                Assert.Equal(("Scan (moved)", "New notes", "Hospital", start, start.AddMinutes(-30)),
                    (item.Name, item.Note, item.Location, item.EventDateTime.Value, item.NotificationDateTime.Value));

                // Once the calendar event is deleted, the helper clears both URIs and the event
                // date.
                resolver.Delete(Android.Net.Uri.Parse(eventUri), null, null);
                new OrganiserHelper().UpdateItemWithCalendarDetails(item, Phone.Current);
                Assert.Equal((null, null, null), (item.CalendarEventUri, item.CalendarReminderUri, item.EventDateTime));
            }
            finally
            {
                // Restoring TZ and clearing the cached zone data keeps later tests from running in
                // the changed zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
