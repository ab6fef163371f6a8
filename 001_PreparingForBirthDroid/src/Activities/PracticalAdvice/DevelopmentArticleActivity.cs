/*
 * Shows a development article by loading an HTML file from the app's assets, with the relative
 * file path and the action bar title taken from Intent extras. OnCreate checks the path with
 * IsArticlePath, registers three script interfaces and sets the tracking value, finishing when no
 * usable path remains. OnResume then builds the asset URL and adds a query flag when the review
 * panel should be hidden.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Webkit;
using PreparingForBirth.Droid.Services;
using PreparingForBirth.Droid.Tracking;
using Android.Net;
using Fragment = Android.Support.V4.App.Fragment;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Tracking;

namespace PreparingForBirth.Droid.Activities.PracticalAdvice
{
	[Activity(Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault },
        DataScheme = "telverel", DataHost = "developmentarticle")]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "https", DataHost = "telverel.co.uk")]
    public class DevelopmentArticleActivity : SectionActivity
	{
		public static string HtmlFilePath = "HtmlFilePath";
		public static string ArticleTitle = "ArticleTitle";

		private WebView _webView;

		private string _htmlFilePath;

		public DevelopmentArticleActivity()
		{
            TrackOpenClose = true;
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			if (Intent.HasExtra(HtmlFilePath))
			{
				var requestedPath = Intent.GetStringExtra(HtmlFilePath);
				// A path that fails IsArticlePath is replaced by null, which leads to the Finish
				// call below.
				_htmlFilePath = IsArticlePath(requestedPath) ? requestedPath : null;
			}

			if (Intent.HasExtra(ArticleTitle))
			{
			    ActionBar.TitleFormatted = new SpannableString(Intent.GetStringExtra(ArticleTitle));
			}

			SetContentView(Resource.Layout.practical_advice_development_article);

			_webView = FindViewById<WebView>(Resource.Id.web_view);
			_webView.SetWebViewClient(new DevelopmentArticleWebViewClient());
			_webView.AddJavascriptInterface(new GotoAppStore(this), "GotoAppStore");
			_webView.AddJavascriptInterface(new SendEmail(this), "SendEmail");
            // This interface receives the checked path, which is null when the activity is about
            // to finish.
            _webView.AddJavascriptInterface(new RemovePromptFromArticle(this, _htmlFilePath), "RemovePromptFromArticle");

            if (!string.IsNullOrEmpty(_htmlFilePath))
            {
                var thingRead = string.Format("telverel://developmentarticle/{0}", _htmlFilePath);
                TrackingActivityNameValue = new NameValue(TrackingConstants.TrackAttributeArticleUrl, thingRead);
            }
            else
            {
                // Finishing inside OnCreate makes Android skip OnResume. As a result CreateArticle
                // never builds a URL from a null path, and SectionActivity's tracking check does
                // not run.
                Finish();
            }
		}

		protected override void OnResume()
		{
			base.OnResume();
			CreateArticle();
		}

		// Accepts only relative paths. After one round of percent-decoding, it rejects empty
		// input, any colon, a leading slash or backslash, and any ".." segment when split on
		// either slash. For example "week1/intro.html" passes, while "%2E%2E/x.html" decodes to
		// "../x.html" and fails.
		private static bool IsArticlePath(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			var decoded = System.Uri.UnescapeDataString(path);
			if (decoded.Contains(":") || decoded.StartsWith("/") || decoded.StartsWith("\\"))
			{
				return false;
			}

			foreach (var segment in decoded.Split('/', '\\'))
			{
				if (segment == "..")
				{
					return false;
				}
			}

			return true;
		}

		private void CreateArticle()
		{
            // ShowReview is asked again on every resume, so the panel state can change between
            // visits.
            bool hideReviewPanel = !AppReviewService.ShowReview();
			_webView.Settings.JavaScriptEnabled = true;
            // For "week1/intro.html" with reviews hidden, the URL is the developmentarticles asset
            // folder followed by "week1/intro.html?hidereviewpanel=true".
            _webView.LoadUrl("file:///android_asset/content/developmentarticles/" + _htmlFilePath + (hideReviewPanel ? "?hidereviewpanel=true" : ""));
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
			base.OnBackPressed();
            OverridePendingTransition(Resource.Drawable.fadeInFast, Resource.Drawable.fadeOutFast);
		}
	}
}
