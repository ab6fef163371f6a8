using System;
using System.Linq;
using AndroidStandIn;
using Android.Webkit;
using PreparingForBirth.Droid;
using Xunit;

namespace PreparingForBirth.Tests
{
    public class SettingsTests
    {
        /// <summary>An onboarded user who accepted push messages, on the Settings tab.</summary>
        private static Device OnSettings()
        {
            var device = Device.Onboarded(DateTime.Today.AddDays(100), push: true);
            device.Do("click tab5");
            return device;
        }

        /// <summary>
        /// Assertions on this row assume the action just performed wrote the last stored row.
        /// </summary>
        private static string LastEvent(Device device) => device.App.ReportingRepository.GetAll().Last().Xml;

        [Fact]
        public void DueDatePickedIsSavedShownRegisteredWithNewSessionAndHomeShowsItsWeek()
        {
            var device = OnSettings();
            var session = device.App.AppRepository.Get().SessionId;
            var due = DateTime.Today.AddDays(28);
            // The dialog command hands the picker a date written as year-month-day without zero
            // padding.
            device.Do("click date_picker_table_row", $"dialog date {due:yyyy-M-d}");

            Assert.Equal(due, device.App.UserRepository.Get().EstimatedDueDate);
            Assert.Contains($"dateButton:TextView \"{due.ToLongDateString()}\"", device.Screen);
            var newSession = device.App.AppRepository.Get().SessionId;
            // Picking a due date starts a new session. The REGISTER row then carries the new
            // session id and the date as its VALUE.
            Assert.NotEqual(session, newSession);
            Assert.Contains("REGISTER", LastEvent(device));
            Assert.Contains($"<SESSION_ID>{newSession}</SESSION_ID>", LastEvent(device));
            Assert.Contains($"<VALUE>{due:yyyy-MM-dd}</VALUE>", LastEvent(device));

            device.Do("click tab1");
            // A due date 28 days away is 280 - 28 = 252 days in, which is exactly week 36 on Home.
            Assert.Contains("title:TextView \"Week 36\"", device.Screen);
        }

        [Fact]
        public void PushSwitchOffRegistersAndIgnoresMessagesOnRegistersAgain()
        {
            var device = OnSettings();
            // Switching off clears the stored push token and registers OK_TO_PUSHNOTIFY 0. A push
            // sent afterwards must raise no notification.
            Assert.Contains("toast: Push notifications are off", device.Do("click notifications_switch"));
            Assert.Null(device.App.AppRepository.Get().RemoteNotificationId);
            Assert.Contains("<OK_TO_PUSHNOTIFY>0</OK_TO_PUSHNOTIFY>", LastEvent(device));
            device.Do("push alert=a message=b url=telverel://article/pa-eating publicationID=1");
            Assert.Empty(Phone.Notifications);

            // The wait step comes before the token is read. The registration row must then carry
            // that token as DOWNLOAD_GUID, with OK_TO_PUSHNOTIFY 1.
            Assert.Contains("toast: Push notifications are on", device.Do("click notifications_switch", "wait 1"));
            var token = device.App.AppRepository.Get().RemoteNotificationId;
            Assert.NotNull(token);
            Assert.Contains($"<DOWNLOAD_GUID>{token}</DOWNLOAD_GUID>", LastEvent(device));
            Assert.Contains("<OK_TO_PUSHNOTIFY>1</OK_TO_PUSHNOTIFY>", LastEvent(device));
            Assert.Contains("notifications_switch:Switch [x]", device.Screen);
        }

        [Fact]
        public void TermsLicenceAndNotificationsPagesOpenFromTheSettingsList()
        {
            var device = OnSettings();
            // Each settings button must open its bundled page in web_view, and the page must
            // actually load HTML, not just set a URL.
            foreach (var (button, page) in new[] { ("btnTerms", "terms/TermsAndConditions.html"), ("btnLicense", "terms/licenses-and-copyright.html"), ("btnNotifications", "settings/notifications.html") })
            {
                device.Do("click " + button);
                Assert.Contains("web_view:WebView url=file:///android_asset/" + page, device.Screen);
                Assert.False(string.IsNullOrEmpty(((WebView)Screen.Find("web_view")).Html));
                device.Do("back");
            }
        }

        [Fact]
        public void VersionShownElevenTapsShowTokenTenTapsResetToOnboarding()
        {
            var device = OnSettings();
            Assert.Contains("versionnumber:TextView \"Version 1.5.0, Build 15, Android", device.Screen);

            // Eleven taps followed by a long press show the push token in the debug field. Ten
            // taps followed by a long press wipe the due date, token and reporting rows and return
            // to the intro screen.
            device.Do(Enumerable.Repeat("click copyright", 11).Append("longclick copyright").ToArray());
            Assert.Contains($"debug_output:EditText \"Push token: {device.App.AppRepository.Get().RemoteNotificationId}\"", device.Screen);

            Assert.Contains("activity: IntroActivity", device.Do(Enumerable.Repeat("click copyright", 10).Append("longclick copyright").ToArray()));
            Assert.Null(device.App.UserRepository.Get().EstimatedDueDate);
            Assert.Null(device.App.AppRepository.Get().RemoteNotificationId);
            Assert.Empty(device.App.ReportingRepository.GetAll());
            // back to the tabs left behind: Home opens without a due date
            Assert.Contains("fragments: HomeActivity", device.Do("back", "click tab1", "screen"));
        }

        [Fact]
        public void OpinionPageFromSettingsHandsOnThePlayStoreLink()
        {
            var device = OnSettings();
            device.Do("click btnRate");
            Assert.Contains("fragments: YourOpinionCountsActivity", device.Screen);
            // The expected store link is read from the app's string resource instead of being
            // written into the test.
            var url = Phone.Application.GetString(Droid.Resource.String.PlayStoreUrl);
            Assert.Contains($"handed on: Intent {{ act=android.intent.action.VIEW dat={url} }}", device.Do("click rate_star"));
            Assert.Contains("fragments: SettingsListActivity", device.Do("back", "screen"));

            // The rate button belongs only to the settings list; the advice tab must not show it.
            device.Do("click tab2");
            Assert.DoesNotContain("btnRate", device.Screen);
        }

        [Fact]
        public void PushMessageNotifiesAndOpeningItShowsTheArticleAndTracksPushOpen()
        {
            var device = Device.Onboarded(DateTime.Today.AddDays(100), push: true);
            // A push with no fields must raise no notification.
            device.Do("push");
            Assert.Empty(Phone.Notifications);

            Assert.Contains("notification: #1 Preparing For Birth: Signs_now", device.Do("push alert=New message=Signs_now url=telverel://article/pa-labour-signs publicationID=77"));
            // Notifications ask for both the sound and vibration defaults.
            Assert.Equal(Android.App.NotificationDefaults.Sound | Android.App.NotificationDefaults.Vibrate, Phone.Notifications[0].Notification.Defaults);
            Assert.Contains("activity: ArticleActivity \"Signs of labour\"", device.Do("open 0", "screen"));
            // The web view must hold exactly the stored HTML for the content id named in the push
            // URL.
            Assert.Equal(device.App.ArticleRepository.GetArticleByContentId("pa-labour-signs").Html, ((WebView)Screen.Find("web_view")).Html);
            // Single requires exactly one PUSHOPEN row, and its VALUE is the publicationID 77 sent
            // with the push.
            var pushOpen = device.App.ReportingRepository.GetAll().Single(e => e.Xml.Contains("TRACK - PUSHOPEN")).Xml;
            Assert.Contains("<VALUE>77</VALUE>", pushOpen);
        }
    }
}
