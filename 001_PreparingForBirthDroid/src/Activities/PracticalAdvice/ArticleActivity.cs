/*
 * Shows one practical-advice article in a WebView, looked up by a content id passed in the
 * launching Intent's extras, and exposes four script-callable objects to the page. OnCreate
 * resolves the article and its definition from the repositories, wires up the WebView and sets the
 * tracking name value that SectionActivity needs for open and close events. OnResume then renders
 * the stored HTML. The public methods Call, LiveChat, MarkAsRead, ReadNext and HasBeenRead act on
 * the current article through the fields that OnCreate filled in.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Webkit;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.PracticalAdvice;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Tracking;

namespace PreparingForBirth.Droid.Activities.PracticalAdvice
{
    [Activity(Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] {Intent.ActionView},
        Categories = new[] {Intent.CategoryDefault},
        DataScheme = "telverel", DataHost = "article")]
    [IntentFilter(new[] {Intent.ActionView},
        Categories = new[] {Intent.CategoryDefault},
        DataScheme = "telverel", DataHost = "articleFromNotification")]
    [IntentFilter(new[] {Intent.ActionView},
        Categories = new[] {Intent.CategoryDefault, Intent.CategoryBrowsable},
        DataScheme = "https", DataHost = "telverel.co.uk")]
    public class ArticleActivity : SectionActivity
    {
        // Extra keys used by other screens when starting this activity. The content id selects the
        // article, and the origin is only compared in OnBackPressed.
        public static string IntentContentIdKey = "ContentId";
        public static string IntentOriginKey = "Origin";
        private Article _article;
        private ArticleDefinition _articleDefinition;

        private WebView _webView;
        private string _contentId;
        private string _origin = string.Empty;

        public ArticleActivity()
        {
            // Turns on SectionActivity's open/close tracking, which throws on resume unless
            // TrackingActivityNameValue has been set in OnCreate.
            TrackOpenClose = true;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The content id is read only from this extra, not from the Intent's data URI.
            if (Intent.HasExtra(IntentContentIdKey))
            {
                _contentId = Intent.GetStringExtra(IntentContentIdKey);
            }

            if (Intent.HasExtra(IntentOriginKey))
            {
                _origin = Intent.GetStringExtra(IntentOriginKey);
            }

            // With no content id, the user is sent to RootTabActivity on tab index 1 and this
            // activity finishes. Because Finish is called during OnCreate, Android skips OnResume,
            // so CreateArticle and the tracking check are never reached.
            if (string.IsNullOrEmpty(_contentId))
            {
                StartActivity(new Intent(this, typeof(RootTabActivity)).PutExtra(RootTabActivity.IntentTabKey, 1));
                Finish();
            }
            else
            {
                // Either lookup may return null. CreateArticle checks _article, and
                // _articleDefinition is only used behind a null check or the ?. operator.
                _article = AppContext.ArticleRepository.GetArticleByContentId(_contentId);
                _articleDefinition = AppContext.AdviceRepository.GetArticleDefinitionByContentId(_contentId);
            }

            SetContentView(Resource.Layout.practical_advice_article);

            _webView = FindViewById<WebView>(Resource.Id.web_view);
            // AddJavascriptInterface makes each object below reachable from the page's script
            // under the given name. Each object is built around this activity.
            _webView.SetWebViewClient(new ArticleWebViewClient());
			_webView.AddJavascriptInterface(new Call(this), "Call");
            _webView.AddJavascriptInterface(new LiveChat(this), "LiveChat");
            _webView.AddJavascriptInterface(new MarkAsRead(this), "MarkAsRead");
            _webView.AddJavascriptInterface(new ReadNext(this), "ReadNext");

		    if (!string.IsNullOrEmpty(_contentId))
		    {
                // The tracked value is the custom-scheme article URL with the content id appended.
                // It is only set when an id exists, which matches the early finish above.
                var thingRead = string.Format("telverel://article/{0}", _contentId);
                TrackingActivityNameValue = new NameValue(TrackingConstants.TrackAttributeArticleUrl, thingRead);
		    }

            if (_articleDefinition != null)
            {
                GaTracking.GaTrackScreenName(_articleDefinition.AnalyticsScreenName, AppContext);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so coming back from a call, a chat or a next article reloads
            // the HTML.
            CreateArticle();
        }

        private void CreateArticle()
        {
            if (_article == null)
            {
                return;
            }

            ActionBar.TitleFormatted = new SpannableString(_article.Title);
            _webView.Settings.JavaScriptEnabled = true;
            // The asset base URL lets relative links, images and scripts in the stored HTML
            // resolve under the app's content/html assets. JavaScript is enabled just before this
            // so page scripts can reach the registered interfaces.
            _webView.LoadDataWithBaseURL("file:///android_asset/content/html/", _article.Html, "text/html", "UTF-8", null);
        }

        public void Call()
        {
            // With no definition, the ?. operator yields null and string.Format inserts an empty
            // string into the event name.
            GaTracking.GaTrackEvent(string.Format(Resources.GetString(Resource.String.GaEventArticleCall), _articleDefinition?.AnalyticsScreenName), AppContext);
            // ActionCall dials the phone number from the resource directly, rather than opening
            // the dialer.
            var intent = new Intent(Intent.ActionCall);
            intent.SetData(Android.Net.Uri.Parse(Resources.GetString(Resource.String.PhoneNumber)));
            StartActivity(intent);
        }

		public void LiveChat()
		{
            GaTracking.GaTrackEvent(string.Format(Resources.GetString(Resource.String.GaEventArticleLiveChat), _articleDefinition?.AnalyticsScreenName), AppContext);
            string url = Resources.GetString(Resource.String.LiveChatUrl);
			var intent = new Intent(Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(url));
			StartActivity(intent);
		}

        public void MarkAsRead()
        {
            var pah = new PracticalAdviceHelper(AppContext);
            // A new helper is built on each call. It receives both the id and the loaded article,
            // which may be null.
            pah.ToggleArticleRead(_contentId, _article);
        }

        public void ReadNext(string contentId)
        {
            // Starts another instance on top of this one, so Back returns here. No Origin extra is
            // passed, so the new instance's origin stays empty.
            var intent = new Intent(AppContext, typeof(ArticleActivity));
            intent.PutExtra(IntentContentIdKey, contentId);
            StartActivity(intent);
        }

		public bool HasBeenRead()
		{
            var pah = new PracticalAdviceHelper(AppContext);
            return pah.HasReadArticle(_contentId);
		}

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            if (itemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // The transition is set after base.OnBackPressed so it applies to the finish that this
            // call triggers.
            base.OnBackPressed();

            if (_origin == "Home")
            {
                OverridePendingTransition(Resource.Drawable.fadeInFast, Resource.Drawable.fadeOutFast);    
            }
            else
            {
                OverridePendingTransition(Resource.Drawable.fadeInFast, Resource.Drawable.fadeOutFast);
            }
        }
    }
}
