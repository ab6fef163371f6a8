/*
 * Builds a rating prompt card for one week of the home screen and routes its buttons. OnCreateView
 * returns no view when Week is unset; otherwise it inflates the card, sets the header text and
 * font, loads an icon from an asset path held in a string resource, wires six buttons and reports
 * a screen name that includes the week number. The Yes and Not really buttons hide the main layout
 * and give a follow-up layout its sizing through SlideInLayout. Rate, both No thanks buttons and
 * Ok call AppReviewService and then hide the card through the clicked button's root view.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Services;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.Weeks;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentRate : Fragment
    {
        /// <summary>
        /// Card layout resource, inflated afresh on each OnCreateView call.
        /// </summary>
        private const int Layout = Resource.Layout.CardRate;

        /// <summary>
        /// Must be set before the fragment's view is created; a null Week yields no view and no
        /// tracking call.
        /// </summary>
        public Week Week { get; set; }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Returning null leaves this card without a view and keeps Week.WeekNo below from
            // being read on null.
            if (Week == null) return null;

            var view = inflater.Inflate(Layout, container, false);

            var icon = view.FindViewById<ImageView>(Resource.Id.cardRate_Icon);
            var text = view.FindViewById<TextView>(Resource.Id.cardRate_HeaderText);
            var btnRate = view.FindViewById<ImageButton>(Resource.Id.cardRate_RateButton);
            var btnNoThanks = view.FindViewById<ImageButton>(Resource.Id.cardRate_NoThanksButton);
            var btnNoThanks2 = view.FindViewById<ImageButton>(Resource.Id.cardRate_NoThanksButton2);
            var btnNotReally = view.FindViewById<ImageButton>(Resource.Id.cardRate_NotReallyYesNoButton);
            var btnYes = view.FindViewById<ImageButton>(Resource.Id.cardRate_YesYesNoButton);
            var btnOk = view.FindViewById<ImageButton>(Resource.Id.cardRate_OkButton);

            text.Text = Resources.GetString(Resource.String.home_enjoying_the_app);
            text.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            // The asset file name comes from a string resource; the stream is disposed once the
            // drawable has been built from it.
            using (var stream = Context.Assets.Open(Resources.GetString(Resource.String.home_rate_icon)))
            {
                var ims = Android.Graphics.Drawables.Drawable.CreateFromStream(stream, null);
                icon.SetImageDrawable(ims);
            }

            btnRate.Click += btnRateButton_Click;
            btnNoThanks.Click += NoButton_Click;
            // Both No thanks buttons share one handler, so they behave identically.
            btnNoThanks2.Click += NoButton_Click;
            btnNotReally.Click += NotReallyButton_Click;
            btnYes.Click += YesButton_Click;
            btnOk.Click += OkButton_Click;

            // For week 12 the tracked name is "Week 12 Rate App Card".
            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Rate App Card", Context);

            return view;
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            // The handlers cast sender to ImageButton, so they must only be attached to
            // ImageButton clicks.
            var view = (ImageButton)sender;
            SlideInLayout(view.RootView, Resource.Id.cardRate_MainLayout, Resource.Id.cardRate_NotRealYesYesLayout);
        }

        private void NotReallyButton_Click(object sender, EventArgs e)
        {
            var view = (ImageButton)sender;
            SlideInLayout(view.RootView, Resource.Id.cardRate_MainLayout, Resource.Id.cardRate_NotRealNotReallyLayout);
        }

        private void btnRateButton_Click(object sender, EventArgs e)
        {
            var view = (ImageButton)sender;

            AppReviewService.LetsGoToTheAppStore(Context);
            // The card is hidden after the store call, found through the root view of the clicked
            // button.
            AppReviewService.HideRatingPage(view.RootView);
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            var view = (ImageButton)sender;
            AppReviewService.HideRatingPage(view.RootView);
            // Declining both hides the card and calls RemoveRatingPromptFromCurrentWeek, whereas
            // Rate and Ok only hide it.
            AppReviewService.RemoveRatingPromptFromCurrentWeek();
        }

        // post feedback
        private void OkButton_Click(object sender, EventArgs e)
        {
            var view = (ImageButton)sender;

            AppReviewService.LoadFeedbackEmail(Context);
            AppReviewService.HideRatingPage(view.RootView);
        }

        /// <summary>
        /// Hides layout1 and gives layout2 a copy of layout1's parameters, read as
        /// LinearLayout.LayoutParams, with wrap-content height and centred gravity. Both ids are
        /// looked up from root views, so they must be unique within that window.
        /// </summary>
        private static void SlideInLayout(View rootView, int layout1Id, int layout2Id)
        {
            var linearLayout1 = rootView.FindViewById(layout1Id);
            var linearLayout2 = rootView.RootView.FindViewById(layout2Id);

            var layout2Params = linearLayout1.LayoutParameters as LinearLayout.LayoutParams;

            // Copying leaves layout1's own parameters untouched; only layout2 gets the new height
            // and gravity.
            layout2Params = new LinearLayout.LayoutParams(layout2Params)
            {
                Height = ViewGroup.LayoutParams.WrapContent,
                Gravity = GravityFlags.Center
            };

            linearLayout2.LayoutParameters = layout2Params;

            // Gone removes layout1 from layout passes, so it no longer takes space next to
            // layout2.
            linearLayout1.Visibility = ViewStates.Gone;
        }
    }
}
