/*
 * Shows one of three static HTML pages from the app's assets, chosen by the "settingType" extra,
 * with the "settingName" extra as the action bar title. Open/close tracking stays off here, so no
 * tracking name value is needed.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Webkit;

namespace PreparingForBirth.Droid.Activities.Settings
{
    [Activity(Label = "Settings", Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait)]
	public class SettingsDetailActivity : SectionActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
            // Sets the fade transition for this activity's entry, right after base.OnCreate.
            OverridePendingTransition(Resource.Drawable.fadeInFast, Resource.Drawable.fadeOutFast);
			SetContentView(Resource.Layout.settings_detail);

			ActionBar.SetDisplayHomeAsUpEnabled(true);

			string settingType = Intent.GetStringExtra("settingType");
			string settingName = Intent.GetStringExtra("settingName");
			var webView = FindViewById<WebView>(Resource.Id.web_view);

			// A missing or unknown type matches no case, which leaves the WebView empty and the
			// title unchanged.
			switch (settingType)
			{
				case "terms":
					ActionBar.TitleFormatted = new SpannableString(settingName);
					webView.LoadUrl("file:///android_asset/terms/TermsAndConditions.html");
					break;

				case "license":
					ActionBar.TitleFormatted = new SpannableString(settingName);
					webView.LoadUrl("file:///android_asset/terms/licenses-and-copyright.html");
					break;

				case "notifications":
					ActionBar.TitleFormatted = new SpannableString(settingName);
					webView.LoadUrl("file:///android_asset/settings/notifications.html");
					break;
			}
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed();
            // Set after base.OnBackPressed so the fade applies to the finish it performs.
            OverridePendingTransition(Resource.Drawable.fadeInFast, Resource.Drawable.fadeOutFast);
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
	}
}
