/*
 * Shows a Week's tip. The heading comes from a format string filled with the week number, and the
 * body is the Week's tip text. The card has no click handling. Like the other cards, it returns no
 * view when Week is unassigned and records a screen-name event when built.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.Weeks;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentTip : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentTip;
        public Week Week { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Week == null) return null;

            // Create the Fragment view
            var rootView = (ViewGroup)inflater.Inflate(Layout, container, false);

            var title = rootView.FindViewById<TextView>(Resource.Id.cardHeading);
            // The heading resource must hold a placeholder for the week number; for week 12, its
            // {0} becomes 12.
            title.Text = string.Format(Resources.GetString(Resource.String.TipCardHeading), Week.WeekNo);

            var text = rootView.FindViewById<TextView>(Resource.Id.cardText);
            text.Text = Week.TipText;
            title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            text.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Tip Card", Context);

            return rootView;
        }
    }
}
