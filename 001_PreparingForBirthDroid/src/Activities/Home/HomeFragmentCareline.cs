/*
 * Builds the careline card for a Week: its title, text and asset image, plus two buttons. One
 * button dials a number and the other opens a live-chat address, and both values are read from
 * string resources. Each button records a tracking event before starting its intent. As with the
 * other cards, the view is only built once Week has been assigned.
 */
using Android.App;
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

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentCareline : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentCareline;

        public Week Week { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Week == null) return null;

            // Create the Fragment view
            var rootView = (ViewGroup)inflater.Inflate(Layout, container, false);

            var imageViewMain = rootView.FindViewById<ImageView>(Resource.Id.imageView);

            var title = rootView.FindViewById<TextView>(Resource.Id.HomeCarelineHeading);
            var text = rootView.FindViewById<TextView>(Resource.Id.HomeCarelineSubheading);

            title.Text = Week.CarelineTitle;
            text.Text = Week.CarelineText;
            title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            text.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            try
            {
                // load image as Drawable
                using (var stream = Context.Assets.Open("content/html/assets/img/" + Week.CarelineImage))
                {
                    var drawable = Drawable.CreateFromStream(stream, null);
                    imageViewMain.SetImageDrawable(drawable);
                }
            }
            catch (Exception)
            {
            }

            var callNow = rootView.FindViewById<ImageButton>(Resource.Id.iconCall);
            callNow.Click += delegate
            {

                GaTracking.GaTrackEvent(Resource.String.GAActionCareline, Context);

                // The resource string is parsed directly as the call URI, so it must already carry
                // its scheme, for example tel: before the digits.
                var uri = Resources.GetString(Resource.String.CarelineNumber);
                // ActionCall places the call at once instead of opening the dialler, and on
                // Android it needs the call-phone permission at run time.
                var intent = new Intent(Intent.ActionCall);
                intent.SetData(Android.Net.Uri.Parse(uri));
                StartActivity(intent);
            };

            var speakOut = rootView.FindViewById<ImageButton>(Resource.Id.iconSpeak);
            speakOut.Click += delegate
            {

                GaTracking.GaTrackEvent(Resource.String.GAActionLiveChat, Context);

                var uri = Resources.GetString(Resource.String.CarelineSpeakOut);
                // ActionView lets the system choose an app for the chat address, such as a browser
                // for a web link.
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse(uri));
                StartActivity(intent);
            };

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Careline Card", Context);

            return rootView;
        }
    }
}
