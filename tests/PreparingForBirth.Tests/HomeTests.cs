/*
 * Checks the Home tab's card pager on a newly onboarded device whose due date makes a chosen week
 * current. Tests step through pages with "item 100 N", then check the printed screen, the intents
 * the cards start or hand on, and the repository rows they write. Each test boots its own app
 * through AtWeek and Device.Onboarded, while Phone's static members give access to the current
 * activity and application. AllowRateCard edits the stored user and clicks tab1 again, so the
 * pager is rebuilt with the rate card. AppReviewService.ShowReview is also called directly,
 * against each stored field it reads.
 */
using System;
using System.Linq;
using AndroidStandIn;
using PreparingForBirth.Droid;
using PreparingForBirth.Droid.Services;
using PreparingForBirth.Shared.Models.ContractionTimer;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Serializer;
using Xunit;

namespace PreparingForBirth.Tests
{
    /// <summary>Home tab. Week 20's data shows every card; pages: 0 clear, 1 development, 2 advice, 3 tip, 4 video,
    /// 5 event, 6 to-do, 7 promo, then rate (only when AppReviewService.ShowReview allows) and careline.</summary>
    public class HomeTests
    {
        /// <summary>A new user whose due date makes week <paramref name="week"/> the current one (today + 280 - 7N days).</summary>
        static Device AtWeek(int week) => Device.Onboarded(DateTime.Today.AddDays(280 - 7 * week));

        /// <summary>
        /// Expected texts come from the running app's string resources, so assertions follow the
        /// resources rather than a copy of them.
        /// </summary>
        static string Text(int id) => Phone.Application.Resources.GetString(id);

        /// <summary>
        /// The package version name; StoreReviewVersion, FeedbackVersion and the week-review rows
        /// are all compared against this value.
        /// </summary>
        static string Version => Phone.Application.PackageManager.GetPackageInfo(Phone.Application.PackageName, 0).VersionName;

        /// <summary>Lets the rate card show (a user with 4 sessions) and rebuilds the Home tab.</summary>
        static void AllowRateCard(Device device)
        {
            // A SessionCount of 4 is the lowest count for which ShowReview returns true (3 gives
            // false), and clearing both version fields removes the "already rated or sent
            // feedback" rules.
            var user = device.App.UserRepository.Get();
            user.SessionCount = 4;
            user.StoreReviewVersion = user.FeedbackVersion = null;
            device.App.UserRepository.Update(user);
            // Clicking tab1 rebuilds the Home pager, so the rate card is added at index 8 and the
            // careline moves to index 9.
            device.Do("click tab1");
        }

        [Fact]
        public void HomeShowsCurrentWeekAndSelectorOpensPastWeek()
        {
            var device = AtWeek(20);
            Assert.Contains("title:TextView \"Week 20\"", device.Screen);
            Assert.Contains("Week 20 of your pregnancy", device.Screen);

            // from a card page, where the week header is hidden
            device.Do("item 100 2");
            // On card page 2 the week header is faded out to alpha 0.
            Assert.Contains("baby_bombshell_container:LinearLayout alpha=0", device.Screen);
            device.Do("click week_selector_button");
            Assert.Contains("wkBtn15:ImageButton", device.Screen);
            Assert.DoesNotContain("footer1", device.Screen);
            device.Do("click wkBtn15");
            var screen = device.Screen;
            Assert.Contains("title:TextView \"Week 15\"", screen);
            Assert.Contains("Week 15 of your pregnancy", screen);
            // After choosing week 15 the header is printed with no alpha value, so the fade from
            // the card page is gone, and the selector buttons have closed.
            Assert.DoesNotContain("baby_bombshell_container:LinearLayout alpha", screen);
            Assert.DoesNotContain("wkBtn15", screen);
            // The chosen week is held on the app object itself, not only shown on screen.
            Assert.Equal(15, device.App.CurrentWeekNo);
        }

        [Fact]
        public void WeekLaterThanCurrentDoesNotOpen()
        {
            var device = AtWeek(20);
            // Week 25 is later than the current week 20, so the click changes nothing: the
            // selector stays open and the week stays at 20.
            device.Do("click week_selector_button", "click wkBtn25");
            var screen = device.Screen;
            Assert.Contains("title:TextView \"Week 20\"", screen);
            Assert.Contains("wkBtn25:ImageButton", screen);
            Assert.Equal(20, device.App.CurrentWeekNo);
        }

        [Fact]
        public void DevelopmentCardOpensTheWeeksArticlePage()
        {
            var device = AtWeek(20);
            device.Do("item 100 1");
            Assert.Contains("\"Your baby in week 20\"", device.Screen);

            // Do returns the printed output of the command, which includes an "activity:" line
            // when a new activity starts.
            Assert.Contains("activity: DevelopmentArticleActivity", device.Do("click LayoutCard"));
            var intent = Phone.Current.Intent;
            // The week number builds both the data URI and the file name; for week 20 both end in
            // "week20.html".
            Assert.Equal("telverel://developmentarticle/week20.html", intent.DataString);
            Assert.Equal("week20.html", intent.GetStringExtra("HtmlFilePath"));
            Assert.Equal("Your baby in week 20", intent.GetStringExtra("ArticleTitle"));
            Assert.Contains("page=\"Your baby in week 20 Placeholder text", device.Screen);
        }

        [Fact]
        public void AdviceCardOpensTheArticleFromHome()
        {
            var device = AtWeek(20);
            device.Do("item 100 2");
            Assert.Contains("\"Read our advice: eating well.\"", device.Screen);

            Assert.Contains("activity: ArticleActivity", device.Do("click LayoutCard"));
            var intent = Phone.Current.Intent;
            Assert.Null(intent.Component);
            Assert.Equal("telverel://article/advice/pa-eating", intent.DataString);
            Assert.Equal("pa-eating", intent.GetStringExtra("ContentId"));
            Assert.Equal("Home", intent.GetStringExtra("Origin"));
            Assert.Contains("activity: ArticleActivity \"Eating well\"", device.Screen);
        }

        [Fact]
        public void TipCardShowsTipAndVideoCardHandsOnTheWeeksVideo()
        {
            var device = AtWeek(20);
            device.Do("item 100 3");
            Assert.Contains("cardHeading:TextView \"Week 20 tip\"", device.Screen);
            Assert.Contains("\"Tip for week 20: rest when you can and drink plenty of water.\"", device.Screen);

            device.Do("item 100 4");
            Assert.Contains("\"Video for week 20\"", device.Screen);
            // "handed on" means the intent leaves the app; here it is a VIEW of the week's video
            // URL.
            Assert.Contains("handed on: Intent { act=android.intent.action.VIEW dat=https://video.example/week20 }", device.Do("click LayoutCard"));
        }

        [Fact]
        public void EventAndToDoCardsShowAndOpenTheWeeksEventAndList()
        {
            var device = AtWeek(20);
            device.Do("item 100 5");
            Assert.Contains("cardHeading:TextView \"Antenatal class\"", device.Screen);
            // The seeded event has no date yet, so its card shows default_event_text.
            Assert.Contains("cardText:TextView \"" + Text(Resource.String.default_event_text) + "\"", device.Screen);

            Assert.Contains("activity: EventAddActivity", device.Do("click LayoutCard"));
            // The event is passed to EventAddActivity as JSON in the "event" extra; deserializing
            // it shows that it is the seeded "event-class".
            Assert.Equal("event-class", Serializer.DeserializeJson<MyOrganiserEvent>(Phone.Current.Intent.GetStringExtra("event")).ContentId);
            Assert.Contains("eventNameEditText:EditText \"Antenatal class\"", device.Screen);

            var repo = device.App.MyOrganiserRepository;
            var organiserEvent = repo.GetEventByContentId("event-class");
            // The event's date is changed directly in the repository, and the card shows the new
            // date after going back to Home, formatted as "dddd, MMMM d, yyyy".
            organiserEvent.EventDateTime = DateTime.Today.AddDays(30);
            repo.UpdateEventItem(organiserEvent);
            device.Do("back");
            Assert.Contains($"cardText:TextView \"{DateTime.Today.AddDays(30):dddd, MMMM d, yyyy}\"", device.Screen);

            device.Do("item 100 6");
            var list = repo.GetListByContentId("list-midwife");
            var open = repo.GetListItems(list).Count(x => !x.Completed);
            Assert.Contains("cardHeading:TextView \"" + list.Title + "\"", device.Screen);
            Assert.Contains($"cardText:TextView \"{string.Format(Text(Resource.String.todo_text), open)}\"", device.Screen);

            Assert.Contains("activity: ListDetailActivity", device.Do("click btnAdd"));
            // The list is passed as JSON in the "list" extra and is matched by Id.
            Assert.Equal(list.Id, Serializer.DeserializeJson<MyOrganiserList>(Phone.Current.Intent.GetStringExtra("list")).Id);
            Assert.Contains($"activity: ListDetailActivity \"{list.Title}\"", device.Screen);
        }

        [Fact]
        public void PromoAndCarelineCardsHandOnTheirIntents()
        {
            var device = AtWeek(20);
            device.Do("item 100 7");
            // The promo card hands on a VIEW of the triggerLinkArticleUrl resource.
            Assert.Contains($"handed on: Intent {{ act=android.intent.action.VIEW dat={Text(Resource.String.triggerLinkArticleUrl)} }}", device.Do("click cardTelverelMainLayout"));

            device.Do("item 100 8");
            Assert.Contains("HomeCarelineHeading:TextView \"Need to talk?\"", device.Screen);
            // The careline card hands on a CALL of the careline number and a VIEW of the speak-out
            // link.
            Assert.Contains($"handed on: Intent {{ act=android.intent.action.CALL dat={Text(Resource.String.CarelineNumber)} }}", device.Do("click iconCall"));
            Assert.Contains($"handed on: Intent {{ act=android.intent.action.VIEW dat={Text(Resource.String.CarelineSpeakOut)} }}", device.Do("click iconSpeak"));
        }

        [Fact]
        public void RateCardRatesSendsFeedbackOrHidesForTheWeek()
        {
            var device = AtWeek(20);
            // Without the rate card the pager has 9 pages, index 0 to 8.
            Assert.Contains("page 1/9", device.Screen);
            AllowRateCard(device);
            device.Do("item 100 8");
            Assert.Contains("cardRate_HeaderText:TextView \"Are you enjoying the app?\"", device.Screen);

            // Yes -> Rate: the store page is handed on, the version saved, the pager moves on to the careline and the card goes
            device.Do("click cardRate_YesYesNoButton");
            Assert.DoesNotContain("cardRate_MainLayout", device.Screen);
            // After "Yes", the layout for the "yes" branch is expanded to WrapContent height.
            Assert.Equal(Android.Views.ViewGroup.LayoutParams.WrapContent, Screen.Find("cardRate_NotRealYesYesLayout").LayoutParameters.Height);
            Assert.Contains($"handed on: Intent {{ act=android.intent.action.VIEW dat={Text(Resource.String.GooglePlayStore_Url)} }}", device.Do("click cardRate_RateButton"));
            // Rating stores the current version as StoreReviewVersion, which makes ShowReview
            // false, so the card goes and the pager moves to the careline on page 9/9.
            Assert.Equal(Version, device.App.UserRepository.Get().StoreReviewVersion);
            Assert.Contains("page 9/9", device.Screen);
            Assert.Contains("HomeCarelineHeading", device.Screen);

            // Not really -> OK: the feedback e-mail is handed on and the version saved
            AllowRateCard(device);
            device.Do("item 100 8", "click cardRate_NotReallyYesNoButton");
            Assert.Equal(Android.Views.ViewGroup.LayoutParams.WrapContent, Screen.Find("cardRate_NotRealNotReallyLayout").LayoutParameters.Height);
            var sent = device.Do("click cardRate_OkButton");
            // The feedback intent is a SEND of type message/rfc822 addressed to the Feedback_Email
            // resource.
            Assert.Contains("act=android.intent.action.SEND typ=message/rfc822", sent);
            Assert.Contains(Text(Resource.String.Feedback_Email), sent);
            Assert.Equal(Version, device.App.UserRepository.Get().FeedbackVersion);
            Assert.Contains("page 9/9", device.Screen);

            // No thanks: a HideWeekReview row for this week, the card is gone and stays gone
            AllowRateCard(device);
            device.Do("item 100 8", "click cardRate_YesYesNoButton", "click cardRate_NoThanksButton");
            Assert.Contains("page 9/9", device.Screen);
            // "No thanks" writes a hide row for week 20 and this version.
            Assert.True(device.App.WeekReviewRepository.IsReviewHidden(20, Version));
            device.Do("click tab1");
            // Rebuilding Home gives 9 pages again, so the card stays away for this week.
            Assert.Contains("page 1/9", device.Screen);
        }

        [Fact]
        public void ShowReviewIsHiddenByEachRule()
        {
            var device = AtWeek(20);
            var users = device.App.UserRepository;
            // Set reads the stored user, applies one change and writes it back, so each rule can
            // be switched on and then undone before the next check.
            void Set(Action<PreparingForBirth.Shared.Models.User> change) { var u = users.Get(); change(u); users.Update(u); }

            Set(u => u.SessionCount = 3);
            Assert.False(AppReviewService.ShowReview());   // a new user
            Set(u => u.SessionCount = 4);
            Assert.True(AppReviewService.ShowReview());

            Set(u => u.AppPreviousSafeShutDown = false);
            Assert.False(AppReviewService.ShowReview());   // crashed last session
            Set(u => u.AppPreviousSafeShutDown = true);

            Set(u => u.StoreReviewVersion = Version);
            Assert.False(AppReviewService.ShowReview());   // rated this version
            // A rating stored for another version ("0.9") does not hide the card.
            Set(u => u.StoreReviewVersion = "0.9");
            Assert.True(AppReviewService.ShowReview());

            Set(u => u.FeedbackVersion = Version);
            Assert.False(AppReviewService.ShowReview());   // feedback sent for this version
            Set(u => u.FeedbackVersion = null);

            // A hide row for week 19 has no effect in week 20; only a row for the current week
            // hides the card.
            device.App.WeekReviewRepository.CreateWeekReview(19, Version);
            Assert.True(AppReviewService.ShowReview());
            device.App.WeekReviewRepository.CreateWeekReview(20, Version);
            Assert.False(AppReviewService.ShowReview());   // hidden for the current week
            // The hide rows are cleared, so the contraction checks below start from a state where
            // ShowReview is true.
            device.App.WeekReviewRepository.DeleteAll();

            // going into labour: in the last day, 3 contractions over 30 s, each ending less than 2 minutes after the one before began
            void Contractions(params int[] minutesAgo)
            {
                // Each contraction lasts 40 s, which is above the 30 s length in the rule.
                foreach (var ago in minutesAgo)
                    device.App.ContractionRespository.CreateContraction(new Contraction { Start = DateTime.Now.AddMinutes(-ago), End = DateTime.Now.AddMinutes(-ago).AddSeconds(40) });
            }
            // These start 10 minutes apart, too far apart to count as labour.
            Contractions(30, 20, 10);
            Assert.True(AppReviewService.ShowReview());    // far apart
            // 2880 minutes is 48 hours, so these fall outside the last day.
            Contractions(2882, 2881, 2880);
            Assert.True(AppReviewService.ShowReview());    // close together, but two days ago
            // These start one minute apart and are within the last day, so they count as labour
            // and hide the card.
            Contractions(3, 2, 1);
            Assert.False(AppReviewService.ShowReview());
        }
    }
}
