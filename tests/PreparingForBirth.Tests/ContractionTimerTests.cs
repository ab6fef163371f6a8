/*
 * Drives the contraction timer tab of an onboarded app from start to finish through a scripted
 * Device. Each test stores contractions through the repository, runs click, dialog, item and wait
 * steps with Do, then checks both the repository and the text dump in Screen. OnTimerTab places
 * the stored contractions relative to DateTime.Now, so every window and average assertion depends
 * on that moment rather than on fixed times. Text builds the id:TextView "text" form the dump
 * uses, which many assertions match against, and Phone.HandedOn collects the intents the share
 * step hands on.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using AndroidStandIn;
using PreparingForBirth.Droid.Activities.ContractionTimer;
using PreparingForBirth.Shared.Models.ContractionTimer;
using Xunit;

namespace PreparingForBirth.Tests
{
    public class ContractionTimerTests
    {
        /// <summary>An onboarded user with the given stored contractions (start minutes ago, seconds long), on the timer tab.</summary>
        private static Device OnTimerTab(params (double ago, int secs)[] rows)
        {
            var device = Device.Onboarded(DateTime.Today.AddDays(100));
            foreach (var row in rows)
            {
                // A row (50, 60) starts 50 minutes before now and ends 49 minutes before, so it
                // falls outside the default 30-minute window that later tests rely on.
                var start = DateTime.Now.AddMinutes(-row.ago);
                device.App.ContractionRespository.CreateContraction(new Contraction { EventType = ContrationEventType.Contraction, Start = start, End = start.AddSeconds(row.secs) });
            }
            device.Do("click tab3", "wait 0.5");
            return device;
        }

        /// <summary>
        /// Matches one view's line in the Screen dump, for example Text("minutesSpinner", "Last 60
        /// minutes") gives minutesSpinner:TextView "Last 60 minutes".
        /// </summary>
        private static string Text(string id, string text) => id + ":TextView \"" + text + "\"";

        [Fact]
        public void TimerButtonStartsAndStopsAStoredContractionWithElapsedTimeAndAverages()
        {
            var device = OnTimerTab();
            // with no contraction running, the screen's timer does not tick (each tick would read the missing contraction)
            var ticksFailed = 0;
            // First-chance events fire even for exceptions the app catches, so a tick that throws
            // and is swallowed still counts; only throwing methods declared on
            // ContractionTimerActivity are counted.
            EventHandler<FirstChanceExceptionEventArgs> onThrow = (s, e) => { if (e.Exception.TargetSite?.DeclaringType == typeof(ContractionTimerActivity)) ticksFailed++; };
            AppDomain.CurrentDomain.FirstChanceException += onThrow;
            device.Do("wait 1.5");
            // The handler is process-wide, so it is removed right after the wait to keep later
            // steps and other tests out of the count.
            AppDomain.CurrentDomain.FirstChanceException -= onThrow;
            Assert.Equal(0, ticksFailed);

            device.Do("click timerButton");
            var open = device.App.ContractionRespository.GetActiveContraction();
            Assert.NotNull(open);
            device.Do("wait 2");
            // The pattern accepts 1 to 3 seconds because neither the 2-second wait nor the tick
            // timing is exact.
            Assert.Matches("timerElapsedTextView:TextView \"00:0[1-3]\"", device.Screen);

            device.Do("click timerButton", "wait 0.5");
            var stored = device.App.ContractionRespository.GetContractions().Single();
            // A matching Id means stopping closes the contraction that was opened rather than
            // storing a second one.
            Assert.Equal(open.Id, stored.Id);
            var secs = (stored.End.Value - stored.Start).TotalSeconds;
            var screen = device.Screen;
            Assert.Contains(Text("numberOfContractionsTakingPlaceTextView", "1 contractions"), screen);
            // The average is shown rounded but the row duration truncated, so 2.6 s would show as
            // 3 and as 2 secs.
            Assert.Contains(Text("averageSecondsLastTextView", Math.Round(secs).ToString()), screen);
            Assert.Contains(Text("txtContractionDurationTextView", (int)secs + " secs"), screen);
        }

        [Fact]
        public void TimeFramesListChangesTheSavedWindowAndTheAverages()
        {
            // The 50-minute row is outside the default window, so only the 5-minute one is
            // counted.
            var device = OnTimerTab((50, 60), (5, 30));
            Assert.Contains(Text("numberOfContractionsTakingPlaceTextView", "1 contractions"), device.Screen);

            var dialog = device.Do("click minutesSpinner");
            // Item 2 carries (*) as the current choice, which matches the default of 30 minutes.
            Assert.Contains("item 2 (*) \"30 minutes\"", dialog);
            device.Do("dialog item 4", "dialog positive", "wait 0.5");
            // The chosen window is saved on the user, not only shown, and 60 minutes now takes in
            // the 50-minute row.
            Assert.Equal(60, device.App.UserRepository.Get().ContractionCalcMinutes);
            var screen = device.Screen;
            Assert.Contains(Text("minutesSpinner", "Last 60 minutes"), screen);
            Assert.Contains(Text("numberOfContractionsTakingPlaceTextView", "2 contractions"), screen);
        }

        [Fact]
        public void WatersBrokenTimeThenDateIsStoredAndShownInTheHistory()
        {
            var device = OnTimerTab();
            Assert.Contains("\"Waters broke at\"", device.Do("click watersBrokenImageView"));
            // The time dialog comes first and leads on to the date dialog, and the stored Start
            // joins the two.
            Assert.Contains("\"Waters broke on\"", device.Do("dialog time 9:30"));
            device.Do("dialog date 2025-06-01", "wait 0.5");
            var waters = device.App.ContractionRespository.WatersBroken();
            Assert.Equal(new DateTime(2025, 6, 1, 9, 30, 0), waters.Start);
            Assert.Contains(Text("timeFramesTextView", "09:30"), device.Screen);
            Assert.Contains(Text("txtContractionDurationTextView", "Waters broke"), device.Screen);

            device.Do("click timeFramesTextView", "dialog time 8:15", "dialog date 2025-06-02", "wait 0.5");
            var updated = device.App.ContractionRespository.WatersBroken();
            // Editing through timeFramesTextView updates the same record rather than adding
            // another.
            Assert.Equal(waters.Id, updated.Id);
            Assert.Equal(new DateTime(2025, 6, 2, 8, 15, 0), updated.Start);
            Assert.Contains(Text("timeFramesTextView", "08:15"), device.Screen);
        }

        [Fact]
        public void HistoryAddEditDeleteInEditModeAndClearAllWithConfirm()
        {
            var device = OnTimerTab((50, 60), (5, 30));
            var repository = device.App.ContractionRespository;
            Assert.Contains(Text("txtContractionDurationTextView", "30 secs"), device.Screen);

            // add
            device.Do("click contractionHistoryViewEditButton");
            Assert.Contains("Add contraction", device.Do("click contractionHistoryViewAddButton"));
            device.Do("click Dialog_Contraction_StartedTimeImageButton", "dialog time 0:01",
                "click Dialog_Contraction_LastedTimeImageButton", "dialog time 1:05", "click Dialog_OK_Button", "wait 0.5");
            // The test takes Last() as the added contraction and First() as history row 0, the
            // newest, so it relies on GetContractions listing the newest first.
            var added = repository.GetContractions().Last();
            // Start is the time picked as 0:01 on today's date, while the lasted dialog's 1:05
            // reads as 1 minute 5 seconds, which gives 65.
            Assert.Equal(DateTime.Today.AddMinutes(1), added.Start);
            Assert.Equal(65, (added.End.Value - added.Start).TotalSeconds);
            Assert.Contains(Text("txtContractionDurationTextView", "1 min 5 secs"), device.Screen);

            // edit the newest (row 0) by tapping it
            Assert.Contains("Edit contraction", device.Do("item contractionHistoryListView 0"));
            device.Do("click Dialog_Contraction_LastedTimeImageButton", "dialog time 0:45", "click Dialog_OK_Button", "wait 0.5");
            Assert.Equal(45, (repository.GetContractions().First().End.Value - repository.GetContractions().First().Start).TotalSeconds);
            Assert.Contains(Text("txtContractionDurationTextView", "45 secs"), device.Screen);

            // delete row 0 in edit mode (soft delete)
            var deleting = repository.GetContractions().First();
            device.Do("click ct_HistoryListItem_DeleteButton 0", "wait 0.5");
            // There are three rows before the delete and two after it.
            Assert.Equal(2, repository.GetContractions().Count);
            Assert.DoesNotContain(repository.GetContractions(), c => c.Id == deleting.Id);
            Assert.DoesNotContain("45 secs", device.Screen);
            // The count shown is checked against the repository's own 30-minute window instead of
            // a fixed number.
            Assert.Contains(Text("numberOfContractionsTakingPlaceTextView", repository.GetContractionsForLastMinutes(30).Count + " contractions"), device.Screen);

            // clear all: No keeps them, Yes deletes them
            Assert.Contains("Clear all contractions?", device.Do("click contractionHistoryViewClearAllButton"));
            device.Do("click clearAllDialogNoButton");
            Assert.Equal(2, repository.GetContractions().Count);
            device.Do("click contractionHistoryViewClearAllButton", "click clearAllDialogYesButton", "wait 0.5");
            Assert.Empty(repository.GetContractions());
            Assert.Contains(Text("contractionHistoryListEmptyText1", "No contractions yet"), device.Screen);
        }

        [Fact]
        public void ShareSendsTheHistoryAsPngOrToastsWhenThereIsNone()
        {
            var device = OnTimerTab();
            Assert.Contains("toast: There are no labour times to email", device.Do("click contractionHistoryViewShareButton"));
            // With nothing to share, no intent is handed on.
            Assert.Empty(Phone.HandedOn);

            device.Do("click timerButton", "click timerButton", "wait 0.5", "click contractionHistoryViewShareButton");
            var intent = Phone.HandedOn.Single();
            Assert.Equal("android.intent.action.SEND", intent.Action);
            Assert.Equal("image/png", intent.Type);
            // The stream extra is a file URI, and LocalPath turns it into a path that can be read
            // from disk.
            var file = new Uri(intent.Extras.Get("android.intent.extra.STREAM").ToString()).LocalPath;
            Assert.Contains(Path.Combine("Pictures", "Telverel_Timeline"), file);
            // These four bytes open every PNG file, so the shared file is a real image and not
            // only named like one.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file).Take(4));
        }

        [Fact]
        public void AveragesCountOnlyTheWindowAndMeasureLengthAndApart()
        {
            // 25 and 5 minutes ago (60 s and 30 s long) are inside the default 30-minute window, 50 minutes ago is not.
            var device = OnTimerTab((50, 120), (25, 60), (5, 30));
            var screen = device.Screen;
            Assert.Contains(Text("numberOfContractionsTakingPlaceTextView", "2 contractions"), screen);
            // The average length is (60 + 30) / 2 = 45 seconds, with the 120-second row left out.
            Assert.Contains(Text("averageSecondsLastTextView", "45"), screen);
            // apart: from the earlier one's end to the later one's start (24 min - 5 min)
            Assert.Contains(Text("averageMinutesApartTextView", "19:00"), screen);
        }

        [Fact]
        public void HistoryRowsShowTimeToTheNextContractionButNoneForTheNewestOrWatersBroken()
        {
            var device = OnTimerTab((25, 60), (5, 30));
            device.Do("click watersBrokenImageView", "dialog time 0:00", "dialog date 2025-06-01", "wait 0.5");
            // Each history row is one line of the dump that holds its txtFrequency and duration
            // text, so the rows come out in list order.
            var rows = device.Screen.Split('\n').Where(l => l.Contains("txtFrequency")).ToList();
            Assert.Equal(3, rows.Count);
            // Row 0 is the newest, started 5 minutes ago, and has no later contraction to measure
            // to.
            Assert.Contains("txtFrequency:TextView \"\"", rows[0]);
            // The 25-minute row ends 24 minutes ago and the next one starts 5 minutes ago, which
            // gives 19 minutes.
            Assert.Contains("txtFrequency:TextView \"19 mins 0 sec\"", rows[1]);
            // The waters-broken entry is the last row and shows no gap.
            Assert.Contains("Waters broke", rows[2]);
            Assert.Contains("txtFrequency:TextView \"\"", rows[2]);
        }
    }
}
