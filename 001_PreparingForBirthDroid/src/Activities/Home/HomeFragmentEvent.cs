/*
 * Shows the organiser event tied to a Week and opens the event editor on tap. OnCreateView only
 * inflates the layout and wires the button and the card. The text is filled in by PopulateCard on
 * every OnResume, so edits made in the editor appear when the user comes back. Both Week and
 * MyOrgRepo must be assigned before the fragment is shown, and the event is passed to the editor
 * as JSON.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Models.Weeks;
using PreparingForBirth.Shared.Respositories;
using PreparingForBirth.Shared.Serializer;
using System;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentEvent : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentEvent;

        private TextView _eventText;
        /// <summary>
        /// Kept from OnCreateView so that PopulateCard can look up views each time the fragment
        /// resumes.
        /// </summary>
        private ViewGroup _rootView;

        public Week Week { get; set; }
        public MyOrganiserRepository MyOrgRepo { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Week == null) return null;
            _rootView = (ViewGroup)inflater.Inflate(Layout, container, false);

            var addBtn = _rootView.FindViewById<ImageButton>(Resource.Id.btnAdd);
            addBtn.Click += new EventHandler(textView_Click);
            var linearLayout = _rootView.FindViewById<LinearLayout>(Resource.Id.LayoutCard);
            linearLayout.Click += new EventHandler(textView_Click);

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Event Card", Context);

            return _rootView;
        }

        public override void OnResume()
        {
            // Reading again on each resume picks up changes saved elsewhere while this card was
            // off screen.
            if (Week != null) PopulateCard();
            base.OnResume();
        }

        private void PopulateCard()
        {
            // A stored event that is found and not deleted replaces the Week's event. Otherwise
            // the Week keeps the event it already holds, and that event is what gets shown and
            // passed to the editor.
            var results = MyOrgRepo.GetEventByContentId(Week.Reminder);

            if (results != null && !results.Deleted)
            {
                Week.ReminderEvent = results;
            }

            var title = _rootView.FindViewById<TextView>(Resource.Id.cardHeading);
            var btnText = _rootView.FindViewById<TextView>(Resource.Id.btnText);
            title.Text = Week.ReminderEvent.Name;
            btnText.Text = Resources.GetString(Resource.String.btnTextEventCard);

            _eventText = _rootView.FindViewById<TextView>(Resource.Id.cardText);
            title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            _eventText.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            btnText.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            // With a date, the text shows the weekday, month name, day and year in the current
            // culture; without a date a default string from resources is shown.
            if (Week.ReminderEvent.EventDateTime != null)
            {
                _eventText.Text = Week.ReminderEvent.EventDateTime == null
                    ? null
                    : string.Format("{0:dddd, MMMM d, yyyy}", Week.ReminderEvent.EventDateTime);
            }
            else
            {
                var resourceId = Resource.String.default_event_text;
                _eventText.Text = Resources.GetString(resourceId);
            }
        }

        private void textView_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.GACardEvent, Context);

            // The event is serialised so the editor receives its data as a string extra under the
            // key event.
            string myObjectJson = Serializer.SerializeToJson(Week.ReminderEvent);
            var intent = new Intent(Activity, typeof(Activities.MyOrganiser.EventAddActivity));
            intent.PutExtra("event", myObjectJson);
            StartActivity(intent);
            Activity.OverridePendingTransition(Resource.Animation.right_translate_in, Resource.Animation.left_translate_out);
        }
    }
}
