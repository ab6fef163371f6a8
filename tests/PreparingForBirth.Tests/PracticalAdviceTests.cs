using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using AndroidStandIn;
using PreparingForBirth.Droid.Activities;
using PreparingForBirth.Droid.Activities.PracticalAdvice;
using PreparingForBirth.Shared.Models.PracticalAdvice;
using Xunit;

namespace PreparingForBirth.Tests
{
    public class PracticalAdviceTests
    {
        /// <summary>A user in week 20 (development and advice cards on Home) who accepted push messages, so tracking rows are written.</summary>
        private static Device Week20() => Device.Onboarded(DateTime.Today.AddDays(138), push: true);

        /// <summary>
        /// Flattens every stored reporting row to its XML string, so callers match on substrings
        /// instead of parsing.
        /// </summary>
        private static string[] Events(Device device) => device.App.ReportingRepository.GetAll().Select(e => e.Xml).ToArray();

        [Fact]
        public void CatalogueListsSectionsAndArticlesAndTappingOneOpensItWithTracking()
        {
            var device = Week20();
            // Console output is captured around the tab click because the screen-view hit is
            // checked from what gets written there. Stdout is restored straight after, so later
            // output is not swallowed.
            var log = new System.IO.StringWriter();
            var stdout = Console.Out;
            Console.SetOut(log);
            device.Do("click tab2");
            Console.SetOut(stdout);
            // Exactly one match is required, so a second screen-view line for the same tab switch
            // fails the test.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "screen=Advice: hitType=screenview"));
            var list = device.Screen;
            Assert.Contains("sectionLabel:TextView \"Labour and birth\"", list);
            Assert.Contains("summaryText:Button \"Making a birth plan\"", list);
            // alpha=0 is the hidden Read indicator on an unread row. The 0.4 value appears once an
            // article is marked read, so its absence means no article starts out read.
            Assert.Contains("buttonRight:TextView \"Read\" alpha=0", list);
            Assert.DoesNotContain("alpha=0.4", list);

            // The ContentId extra on the started intent is how the article screen learns which
            // article to load. Here the row at index 1 must carry pa-active.
            Assert.Contains("activity: ArticleActivity", device.Do("click summaryText 1"));
            Assert.Equal("pa-active", Phone.Current.Intent.GetStringExtra("ContentId"));
            Assert.Contains("ArticleActivity \"Staying active\"", device.Screen);
            Assert.Contains("page=\"Staying active Short placeholder advice", device.Screen);
            // Going back closes the article, which must produce the CLOSE row with TIME_ON_PAGE
            // that is checked below.
            device.Do("back");

            // Rows are narrowed to those naming this article's telverel URI, so open and close
            // rows from other screens cannot satisfy the checks.
            var events = Events(device).Where(x => x.Contains("telverel://article/pa-active")).ToArray();
            Assert.Contains(events, x => x.Contains("TRACK - OPEN"));
            Assert.Contains(events, x => x.Contains("TRACK - CLOSE") && x.Contains("<NAME>TIME_ON_PAGE</NAME>"));
        }

        [Fact]
        public void ArticleBridgesMarkReadReadNextCallAndLiveChat()
        {
            var device = Week20();
            // Opening the row at index 0 and then calling the MarkAsRead bridge stores pa-eating
            // on the user record.
            device.Do("click tab2", "click summaryText 0", "js MarkAsRead");
            Assert.Equal("pa-eating", device.App.UserRepository.Get().ArticlesHaveBeenRead);
            device.Do("back");
            // Joining the two lines with a newline pins the dimmed Read indicator to the Eating
            // well row itself, not to some other row on the screen.
            Assert.Contains("summaryText:Button \"Eating well\"\n  buttonRight:TextView \"Read\" alpha=0.4", device.Screen);

            device.Do("click summaryText 0");
            // Reopening an article that is already read injects a toggleRead script call, so the
            // page reflects its read state.
            Assert.Contains("ran=\"window.P4B.toggleRead()\"", device.Screen);

            Assert.Contains("handed on: Intent { act=android.intent.action.CALL dat=tel:", device.Do("js Call"));
            Assert.Contains("act=android.intent.action.VIEW dat=https://example.com/live-chat", device.Do("js LiveChat"));

            // ReadNext moves to another article by content id. Marking that one read appends its
            // id directly after the first, with no separator.
            device.Do("js ReadNext.CustomInvoke pa-labour-signs");
            Assert.Contains("activity: ArticleActivity \"Signs of labour\"", device.Screen);
            device.Do("js MarkAsRead");
            Assert.Equal("pa-eatingpa-labour-signs", device.App.UserRepository.Get().ArticlesHaveBeenRead);
        }

        [Fact]
        public void ArticleWithoutContentIdLandsOnPracticalAdviceTab()
        {
            var device = Week20();
            // This push URL ends right after the slash, so it carries an empty content id. Opening
            // notification 0 must then fall back to the practical advice tab on the root activity.
            device.Do("push alert=Advice message=New url=telverel://article/", "open 0");

            var screen = device.Screen;
            Assert.Contains("activity: RootTabActivity", screen);
            Assert.Contains("fragments: PracticalListActivity", screen);
            Assert.Contains("my_awesome_toolbar:TextView \"Practical advice\"", screen);
            // No ArticleActivity may be left among the live activities.
            Assert.DoesNotContain(Phone.Activities, a => a is ArticleActivity);
        }

        [Fact]
        public void DevelopmentArticleLoadsPageBridgesWorkAndBadPathIsRejected()
        {
            var device = Week20();
            // The installed version name is the key for the hidden-review record. It is also the
            // value the store-review and feedback bridges store.
            var version = device.App.PackageManager.GetPackageInfo(device.App.PackageName, 0).VersionName;
            device.Do("item 100 1", "click LayoutCard");
            // The first open carries hidereviewpanel=true and the second open does not. The flag
            // returns only after the prompt is removed below.
            Assert.Contains("url=file:///android_asset/content/developmentarticles/week20.html?hidereviewpanel=true js=", device.Screen);
            device.Do("back", "item 100 1", "click LayoutCard");
            Assert.Contains("url=file:///android_asset/content/developmentarticles/week20.html js=", device.Screen);
            Assert.Contains(Events(device), x => x.Contains("TRACK - OPEN") && x.Contains("telverel://developmentarticle/week20.html"));

            // RemovePromptFromArticle records the review as hidden for week 20 and this version,
            // which brings the query flag back on every later open.
            device.Do("js RemovePromptFromArticle");
            Assert.True(device.App.WeekReviewRepository.IsReviewHidden(20, version));
            device.Do("back", "item 100 1", "click LayoutCard");
            Assert.Contains("week20.html?hidereviewpanel=true", device.Screen);

            // GotoAppStore and SendEmail each hand on an intent and stamp the current version on
            // the user record.
            Assert.Contains("act=android.intent.action.VIEW dat=https://example.com/store/app", device.Do("js GotoAppStore"));
            Assert.Equal(version, device.App.UserRepository.Get().StoreReviewVersion);
            Assert.Contains("act=android.intent.action.SEND typ=message/rfc822 extras={android.intent.extra.EMAIL=[feedback@example.com]", device.Do("js SendEmail"));
            Assert.Equal(version, device.App.UserRepository.Get().FeedbackVersion);

            device.Do("back");
            // A development-article intent whose path climbs out of the article folder must be
            // refused. The app ends up on RootTabActivity instead of showing the terms page.
            Phone.Current.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("telverel://developmentarticle/x"))
                .PutExtra("HtmlFilePath", "../terms/TermsAndConditions.html"));
            device.Do("screen");
            Assert.IsType<RootTabActivity>(Phone.Current);
        }

        /// <summary>
        /// Only a relative path inside the article folder is accepted. Empty paths, parent segments
        /// (also when percent-encoded as %2E%2E), rooted paths, an encoded backslash (%5C) and a
        /// URI scheme are all rejected.
        /// </summary>
        [Theory]
        [InlineData("sub/week2.html", true)]
        [InlineData("", false)]
        [InlineData("../terms/TermsAndConditions.html", false)]
        [InlineData("a/%2E%2E/b.html", false)]
        [InlineData("/etc/passwd", false)]
        [InlineData("%5Cx.html", false)]
        [InlineData("file:x.html", false)]
        public void IsArticlePathRules(string path, bool accepted)
        {
            // IsArticlePath is private and static, so it is fetched by reflection. A rename would
            // leave rule null and the Invoke would throw.
            var rule = typeof(DevelopmentArticleActivity).GetMethod("IsArticlePath", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(accepted, (bool)rule.Invoke(null, new object[] { path }));
        }

        [Fact]
        public void ToggleArticleReadAppendsAndRemovesIdsInOneString()
        {
            // The helper works straight on the app's repositories, so no onboarding or screens are
            // needed.
            var device = new Device();
            var helper = new PracticalAdviceHelper(device.App);
            var article = new Article { Title = "T" };

            // Read ids live in one concatenated string. Toggling a1 then b2 gives a1b2, and
            // toggling a1 again cuts it out, leaving b2.
            helper.ToggleArticleRead("a1", article);
            helper.ToggleArticleRead("b2", article);
            Assert.Equal("a1b2", device.App.UserRepository.Get().ArticlesHaveBeenRead);
            Assert.True(helper.HasReadArticle("b2"));

            helper.ToggleArticleRead("a1", article);
            Assert.Equal("b2", device.App.UserRepository.Get().ArticlesHaveBeenRead);
            Assert.False(helper.HasReadArticle("a1"));
        }
    }
}
