/*
 * Covers the first-run path: data seeded when the app starts, the feature tour, checks on the due
 * date, the terms page, the push choice, and where a returning user lands. Several tests boot a
 * second Device on the same DataDir to see what persists from one start to the next. Push
 * registration finishes in the background, so those tests clear the static PushServer fields first
 * and then poll with "wait" commands until a registration id is stored.
 */
using System;
using Android.Webkit;
using AndroidStandIn;
using PreparingForBirth.Droid;
using Xunit;

namespace PreparingForBirth.Tests
{
    public class OnboardingTests
    {
        /// <summary>
        /// From the feature tour, one Continue click opens the due-date step.
        /// </summary>
        private static string DueDateStep(Device device) => device.Do("click IntroContinueButton");

        /// <summary>
        /// Builds the exact printed line of the error TextView for a resource id, so a match checks
        /// both the view and its text.
        /// </summary>
        private static string Error(Device device, int resId) => "IntroEddErrorTextView:TextView \"" + device.App.GetString(resId) + "\"";

        [Fact]
        public void AppStartSeedsDefaultListsAndEventsOnlyOnFirstRunAndLogsStartUp()
        {
            var device = new Device();
            var app = device.App;
            var lists = app.MyOrganiserRepository.GetLists().Count;
            var events = app.MyOrganiserRepository.GetEventsList().Count;
            Assert.True(lists > 1 && events > 0);
            Assert.Contains(app.MyOrganiserRepository.GetLists(), l => l.Title == "My Notes");
            // The first start records LastStartUp, and the same value becomes the user's
            // SessionStart.
            var firstStart = app.AppRepository.Get().LastStartUp;
            Assert.NotNull(firstStart);
            Assert.Equal(firstStart, app.UserRepository.Get().SessionStart);

            // A second boot on the same data leaves the list and event counts unchanged, so
            // seeding happens only on the first run, and LastStartUp moves forward.
            var again = new Device(device.DataDir);
            Assert.Equal(lists, again.App.MyOrganiserRepository.GetLists().Count);
            Assert.Equal(events, again.App.MyOrganiserRepository.GetEventsList().Count);
            Assert.True(again.App.AppRepository.Get().LastStartUp > firstStart);
        }

        [Fact]
        public void FeatureTourMovesThroughTheFeaturesToTheDueDateStep()
        {
            var device = new Device();
            Assert.Contains("FeatureTitleTextView:TextView \"Your week by week guide\"", device.FirstScreen);
            // The tour moves on by itself; this polls at most 12 times at 0.5 s each (6 s) and
            // stops as soon as "Get organised" shows.
            for (int i = 0; i < 12 && !device.Screen.Contains("Get organised"); i++) device.Do("wait 0.5");
            Assert.Contains("FeatureTitleTextView:TextView \"Get organised\"", device.Screen);

            DueDateStep(device);
            var screen = device.Screen;
            Assert.DoesNotContain("FeatureTitleTextView", screen);
            // The day picker starts at value 0, labelled "DAY".
            Assert.Contains("IntroEddDayNumberPicker:NumberPicker value=0 \"DAY\"", screen);
            Assert.Contains("IntroContinueButton:Button \"Done\"", screen);
        }

        [Fact]
        public void DueDateChecksAnswerAndAGoodDateIsSavedWithAcceptedTerms()
        {
            var device = new Device();
            DueDateStep(device);
            // Continue with nothing picked shows the required-field error.
            device.Do("click IntroContinueButton");
            Assert.Contains(Error(device, Resource.String.IntroActivityRequiredError), device.Screen);

            // The 31st of February is not a real date, so it is rejected as invalid.
            device.Do("pick IntroEddDayNumberPicker 31", "pick IntroEddMonthNumberPicker February", "click IntroContinueButton");
            Assert.Contains(Error(device, Resource.String.IntroActivityInvalidDateError), device.Screen);

            // A date 300 days ahead is rejected as too far off, and no due date is saved.
            var tooFar = DateTime.Today.AddDays(300);
            device.Do("pick IntroEddDayNumberPicker " + tooFar.Day, "pick IntroEddMonthNumberPicker " + tooFar.Month, "click IntroContinueButton");
            Assert.Contains(Error(device, Resource.String.IntroActivityDateTooFarError), device.Screen);
            Assert.Null(device.App.UserRepository.Get().EstimatedDueDate);

            // A date 100 days ahead is accepted: the due date is saved, and AcceptedTerms is set
            // to a time within the last minute.
            var due = DateTime.Today.AddDays(100);
            device.Do("pick IntroEddDayNumberPicker " + due.Day, "pick IntroEddMonthNumberPicker " + due.Month, "click IntroContinueButton");
            var user = device.App.UserRepository.Get();
            Assert.Equal(due, user.EstimatedDueDate);
            Assert.True(user.AcceptedTerms > DateTime.Now.AddMinutes(-1));
            var screen = device.Screen;
            Assert.Contains("NotificationsEddTextView:TextView \"You are in week", screen);
            Assert.Contains("DeclineNotificationsButton", screen);
        }

        [Fact]
        public void TermsOpenFromTheOnboardingTermsLinkAndBackReturnsToTheDueDate()
        {
            var device = new Device();
            DueDateStep(device);
            // Following the terms link shows the terms asset in a WebView in place of the date
            // pickers.
            device.Do("link IntroEddTermsTextView");
            var screen = device.Screen;
            Assert.Contains("termsWebView:WebView url=file:///android_asset/terms/TermsAndConditions.html", screen);
            Assert.DoesNotContain("IntroEddDayNumberPicker", screen);
            Assert.Contains("Terms and conditions", ((WebView)Screen.Find("termsWebView")).Html);

            // On the terms page, Continue goes back to the date pickers.
            device.Do("click IntroContinueButton");
            Assert.Contains("IntroEddDayNumberPicker", device.Screen);
        }

        [Fact]
        public void PushContinueRegistersAndWritesARegisterRowDeclineGoesOnWithout()
        {
            // The static PushServer fields are cleared so the checks below see only this test's
            // registration.
            PushServer.RegistrationId = null;
            PushServer.Senders = null;
            var device = Device.Onboarded(DateTime.Today.AddDays(100), push: true);
            // Polls up to 10 times at 0.2 s each until a registration id is stored.
            for (int i = 0; i < 10 && device.App.AppRepository.Get().RemoteNotificationId == null; i++) device.Do("wait 0.2");
            Assert.NotNull(PushServer.Senders);
            var id = device.App.AppRepository.Get().RemoteNotificationId;
            Assert.Equal(PushServer.RegistrationId, id);
            // Exactly one REGISTER reporting row is written; it carries the registration id as
            // DOWNLOAD_GUID and OK_TO_PUSHNOTIFY 1.
            var row = Assert.Single(device.App.ReportingRepository.GetAll(), e => e.Xml.Contains(">REGISTER</EVENT_TYPE>")).Xml;
            Assert.Contains("<DOWNLOAD_GUID>" + id + "</DOWNLOAD_GUID>", row);
            Assert.Contains("<OK_TO_PUSHNOTIFY>1</OK_TO_PUSHNOTIFY>", row);

            // The push service hands the app a new registration id: the app keeps the new one.
            Gcm.Client.GcmClient.Register(device.App, Droid.GoogleCloudMessaging.GcmBroadcastReceiver.SenderIds);
            device.Do("wait 0.1");
            Assert.Equal(PushServer.RegistrationId, device.App.AppRepository.Get().RemoteNotificationId);

            // Declining still finishes onboarding: the choice is recorded, but no id is stored and
            // no REGISTER row is written.
            var declined = Device.Onboarded(DateTime.Today.AddDays(100), push: false);
            Assert.Contains("activity: RootTabActivity", declined.Screen);
            Assert.True(declined.App.UserRepository.Get().HasChosenPushOption);
            Assert.Null(declined.App.AppRepository.Get().RemoteNotificationId);
            Assert.DoesNotContain(declined.App.ReportingRepository.GetAll(), e => e.Xml.Contains(">REGISTER</EVENT_TYPE>"));
        }

        [Fact]
        public void NewUserOnboardsToTabsAndNextStartGoesStraightThere()
        {
            var device = Device.Onboarded(DateTime.Today.AddDays(100));
            Assert.Contains("activity: RootTabActivity", device.Screen);

            // Onboarding is saved in DataDir, so the next boot skips it and starts on the tabs.
            var again = new Device(device.DataDir);
            Assert.StartsWith("activity: RootTabActivity", again.FirstScreen);
        }
    }
}
