/*
 * Builds a home-screen card for one Week's advice article and opens that article when the card is
 * tapped. The title and subheading text come from the Week, and the image is read from the app's
 * bundled assets. A tap opens the article through a view intent with a custom-scheme URI. Week
 * must be assigned before the view is created; without a Week the fragment returns no view. A
 * screen-name tracking call fires each time the view is created.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.Weeks;
using System;
using System.Linq;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentAdvice : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentAdvice;

        public Week Week { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without a Week there is nothing to show, so no view is returned and none of the
            // click handlers below are attached.
            if (Week == null) return null;

            // Create the Fragment view
            var rootView = (ViewGroup)inflater.Inflate(Layout, container, false);

            var imageViewMain = rootView.FindViewById<ImageView>(Resource.Id.imageView);
            var title = rootView.FindViewById<TextView>(Resource.Id.cardHeading);
            var subHeading = rootView.FindViewById<TextView>(Resource.Id.HomeAdviceCardSubheading);
            var text = rootView.FindViewById<TextView>(Resource.Id.cardText);
            var layoutCard = rootView.FindViewById<LinearLayout>(Resource.Id.LayoutCard);

            title.Text = Week.AdviceArticleTitle;
            subHeading.Text = Week.AdviceArticleText;
            title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            subHeading.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            try
            {
                // load image as Drawable
                using (var stream = Context.Assets.Open("content/html/assets/img/" + Week.AdviceArticleImage))
                {
                    var drawable = Drawable.CreateFromStream(stream, null);
                    imageViewMain.SetImageDrawable(drawable);
                }
            }
            catch (Exception)
            {
            }

            // The subheading, the body text and the whole card share one handler, so a tap on any
            // of them opens the same article.
            subHeading.Click += new EventHandler(textView_Click);
            text.Click += new EventHandler(textView_Click);
            layoutCard.Click += new EventHandler(textView_Click);

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Advice Card", Context);

            return rootView;
        }

        private void textView_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.GACardAdviceArticle, Context);
            var targetUri = Android.Net.Uri.Parse(string.Format("telverel://article/{0}", Week.AdviceArticleUrl));
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, targetUri);
            // ContentId is the last slash-separated segment of the article URL: a URL of a/b/c
            // gives c, and a URL with no slash is passed whole.
            intent.PutExtra("ContentId", Week.AdviceArticleUrl.Split('/').Last());
            intent.PutExtra("Origin", "Home");
            // SingleTop reuses the target activity if it is already on top of the stack instead of
            // starting a second copy.
            intent.AddFlags(Android.Content.ActivityFlags.SingleTop);
            StartActivity(intent);
            Activity.OverridePendingTransition(Resource.Animation.bottom_up, Resource.Animation.nothing);
        }
    }
}
