/*
 * Shows a Week's video card with a title, a subtitle and a bundled thumbnail. Tapping the card or
 * the image opens the Week's video URL in whatever app can handle it. A tracking event is recorded
 * on each tap before the URL is opened. If the device has no app that can view the URL, the
 * exception is only written to the console.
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
using Android.Net;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentVideo : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentVideo;

        public Week Week { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Week == null) return null;

            // Create the Fragment view
            var rootView = (ViewGroup)inflater.Inflate(Layout, container, false);

            var imageViewMain = rootView.FindViewById<ImageView>(Resource.Id.imageView);
            var title = rootView.FindViewById<TextView>(Resource.Id.cardHeading);
            var subHeading = rootView.FindViewById<TextView>(Resource.Id.HomeMyBodyCardSubheading);
            var layoutCard = rootView.FindViewById<LinearLayout>(Resource.Id.LayoutCard);


            title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            subHeading.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            title.Text = Week.YoutubeTitle;
            subHeading.Text = Week.YoutubeText;


            try
            {
                // load image as Drawable
                using (var stream = Context.Assets.Open("content/html/assets/img/" + Week.YoutubeImage))
                {
                    var drawable = Drawable.CreateFromStream(stream, null);
                    imageViewMain.SetImageDrawable(drawable);
                }
            }
            catch (Exception)
            {
            }

            // Both the card and the image are wired, so a tap on the image itself still reaches
            // the handler.
            layoutCard.Click += imageView_Click;
            imageViewMain.Click += new EventHandler(imageView_Click);

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Video Card", Context);

            return rootView;
        }

        private void imageView_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.GACardYoutubeVideo, Context);
            WatchYoutubeVideo();
        }

        /// <summary>
        /// Public, so callers can open the video without a tap; that path skips the tracking event
        /// recorded in imageView_Click.
        /// </summary>
        public void WatchYoutubeVideo()
        {
            try
            {
                // ActionView with the parsed URL lets Android choose a handler. If none exists,
                // StartActivity throws ActivityNotFoundException, which is caught below.
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Week.YoutubeUrl));
                StartActivity(intent);
            }
            catch (ActivityNotFoundException ex)
            {
                Console.WriteLine(ex);
            }
        }
    }
}
