/*
 * Shows a call-to-action card for one week on the home screen, with header, description and icon
 * taken from resources and a shared font. Tapping either the arrow or the card background opens a
 * link held in a string resource through an ActionView intent, then records the same click event
 * with GaTracking and with Adobe Mobile Analytics.
 */
using System;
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

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentTelverel : Fragment
    {
        private const int Layout = Resource.Layout.CardTelverel;

        public Week Week { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // No Week means no view, which also keeps Week.WeekNo below from being read on null.
            if (Week == null) return null;

            var view = inflater.Inflate(Layout, container, false);

            var icon = view.FindViewById<ImageView>(Resource.Id.cardDetailText_HeaderIcon);
            var header = view.FindViewById<TextView>(Resource.Id.cardDetailText_Header);
            var description = view.FindViewById<TextView>(Resource.Id.cardTelverel_description);
            var arrow = view.FindViewById<ImageButton>(Resource.Id.cardDetailText_RightArrow);
            var background = view.FindViewById<LinearLayout>(Resource.Id.cardTelverelMainLayout);

            header.Text = Resources.GetString(Resource.String.home_cta_headline);
            description.Text = Resources.GetString(Resource.String.home_cta_content);
            header.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            description.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            // The icon's asset path is a string resource; the stream is disposed once the drawable
            // is created.
            using (var stream = Context.Assets.Open(Resources.GetString(Resource.String.home_cta_icon)))
            {
                Drawable ims = Drawable.CreateFromStream(stream, null);
                icon.SetImageDrawable(ims);
            }

            // Arrow and background share one handler, so a tap on either opens the same link.
            arrow.Click += wholeCard_Click;
            background.Click += wholeCard_Click;

            // For week 5 the tracked screen name is "Week 5 Telverel Card".
            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Telverel Card", Context);
         
            return view;
        }

        private void wholeCard_Click(object sender, EventArgs e)
        {
            var url = Resources.GetString(Resource.String.triggerLinkArticleUrl);

            // ActionView with the parsed URL lets the system choose which app handles the link.
            Intent intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(url));

            StartActivity(intent);

            // Track Telverel join click
            GaTracking.GaTrackEvent(Resource.String.trackEventBannerBraleVikHome, Context);
            // The same event resource goes to GaTracking by id and to Adobe Analytics as its
            // resolved text, with no context data.
            Com.Adobe.Mobile.Analytics.TrackAction(Resources.GetString(Resource.String.trackEventBannerBraleVikHome), null);
        }
    }
}
