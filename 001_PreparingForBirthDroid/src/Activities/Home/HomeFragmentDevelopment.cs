/*
 * Builds the development card for a Week and opens its full HTML article on tap. A caller can also
 * ask for the article to open later through RequestDisplayFullArticle. That method only sets a
 * flag, and the next OnResume consumes it. Both paths end in DisplayArticle, which records a
 * tracking event and starts a view intent carrying the HTML path and the title.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.Weeks;
using System;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentDevelopment : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentDevelopment;
        /// <summary>
        /// Set by RequestDisplayFullArticle and cleared by the next OnResume, so a pending request
        /// opens the article once, when the fragment next resumes.
        /// </summary>
        private bool _displayArticleOnResume;

        public Week Week { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            if (Week == null) return null;

            // Create the Fragment view
            var rootView = (ViewGroup)inflater.Inflate(Layout, container, false);

            var imageViewMain = rootView.FindViewById<ImageView>(Resource.Id.imageView);
            var title = rootView.FindViewById<TextView>(Resource.Id.cardHeading);
            var subHeading = rootView.FindViewById<TextView>(Resource.Id.HomeMyBodyCardSubheading);
            var text = rootView.FindViewById<TextView>(Resource.Id.cardText);
            var layoutCard = rootView.FindViewById<LinearLayout>(Resource.Id.LayoutCard);

            title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            subHeading.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            title.Text = Week.DevelopmentArticleTitle;
            subHeading.Text = Week.DevelopmentArticleText;

            try
            {
                // load image as Drawable
                using (var stream = Context.Assets.Open("content/developmentarticles/assets/img/" + Week.DevelopmentArticleImage))
                {
                    var drawable = Drawable.CreateFromStream(stream, null);
                    imageViewMain.SetImageDrawable(drawable);
                }
            }
            catch (Exception)
            {
            }

            layoutCard.Click += new EventHandler(textView_Click);
            subHeading.Click += new EventHandler(textView_Click);
            text.Click += new EventHandler(textView_Click);

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Development Card", Context);

            return rootView;
        }

        public override void OnResume()
        {
            if (_displayArticleOnResume)
            {
                // The flag is cleared before the article starts, so coming back to this fragment
                // later does not open the article again.
                _displayArticleOnResume = false;
                DisplayArticle();
            }

            base.OnResume();
        }

        /// <summary>
        /// Opens nothing by itself and defers to OnResume, so calling it while the fragment is
        /// already resumed has no effect until the next resume.
        /// </summary>
        public void RequestDisplayFullArticle()
        {
            _displayArticleOnResume = true;
        }

        private void textView_Click(object sender, EventArgs e)
        {
            DisplayArticle();
        }

        private void DisplayArticle()
        {
            // Guards the deferred path, since OnResume can run before any Week is assigned.
            if (Week != null)
            {
                GaTracking.GaTrackEvent(Resource.String.GACardBodyArticle, Context);

                // The same HTML path goes into both the URI and the HtmlFilePath extra, and the
                // title travels as ArticleTitle for the receiving activity.
                var targetUri = Android.Net.Uri.Parse(string.Format("telverel://developmentarticle/{0}", Week.DevelopmentArticleHtml));
                var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, targetUri);
                intent.PutExtra("HtmlFilePath", Week.DevelopmentArticleHtml);
                intent.PutExtra("ArticleTitle", Week.DevelopmentArticleTitle);
                intent.AddFlags(Android.Content.ActivityFlags.SingleTop);
                StartActivity(intent);
                Activity.OverridePendingTransition(Resource.Animation.bottom_up, Resource.Animation.nothing);
            }
        }
    }
}
