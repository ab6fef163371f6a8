/*
 * Fragment for the rating tab. It applies the app font to its two labels and opens the Play Store
 * listing when the star button is tapped. OnResume needs a RootTabActivity host in order to update
 * the toolbar.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Fragment = Android.Support.V4.App.Fragment;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;

namespace PreparingForBirth.Droid.Activities.YourOpinionCounts
{
    [Activity(Label = "Rate this app 5 stars", Theme = "@style/Theme.Cyvoria2", ScreenOrientation = ScreenOrientation.Portrait)]
	public class YourOpinionCountsActivity : SectionFragment
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.your_opinion_counts, container, false);
			TextView appName = view.FindViewById<TextView>(Resource.Id.PacApp);
			TextView yourOpinionCounts = view.FindViewById<TextView>(Resource.Id.your_opinion_counts);
			ImageButton rateStar = view.FindViewById<ImageButton>(Resource.Id.rate_star);
            appName.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);
			yourOpinionCounts.SetTypeface(FontFactory.GetTypeface(AppContext), TypefaceStyle.Normal);
			// Only the star button is interactive; the two labels are styled and nothing else.
			rateStar.Click += WriteReviewButtonOnClick;

            return view;
		}

		public override void OnResume()
		{
			base.OnResume();
            ((RootTabActivity)(Activity)).UpdateToolbar(Resource.String.settings_title, true);
		}

		private void WriteReviewButtonOnClick(object sender, System.EventArgs eventArgs)
		{
            // The store URL comes from a string resource and is opened with ACTION_VIEW, leaving
            // the system to choose the app that handles it. Uri here resolves to Android.Net.Uri
            // through the using directives.
            var googlePlayUrl = Resources.GetString(Resource.String.PlayStoreUrl);
			var intent = new Intent(Intent.ActionView);
			intent.SetData(Uri.Parse(googlePlayUrl));
			StartActivity(intent);
		}
	}
}
