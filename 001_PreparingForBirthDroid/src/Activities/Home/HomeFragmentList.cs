/*
 * Shows the to-do list tied to a Week with a count of unfinished items, and opens the list detail
 * screen on tap. The layout is inflated once. PopulateCard then refreshes the title and the count
 * from MyOrgRepo on each OnResume, so MyOrgRepo must be set along with Week. The Week object holds
 * the last list and count read, and the tapped list is sent to the detail screen as JSON.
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
using System.Linq;

namespace PreparingForBirth.Droid.Activities.Home
{ 
    public class HomeFragmentList : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentList;
        private ViewGroup _rootView;

        public Week Week { get; set; }
        public MyOrganiserRepository MyOrgRepo { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Week == null) return null;
            // Create the Fragment view
            _rootView = (ViewGroup)inflater.Inflate(Layout, container, false);
            var addbtn = _rootView.FindViewById<ImageButton>(Resource.Id.btnAdd);
            addbtn.Click += new EventHandler(textView_Click);
            var linearLayout = _rootView.FindViewById<LinearLayout>(Resource.Id.LayoutCard);
            linearLayout.Click += new EventHandler(textView_Click);

            GaTracking.GaTrackScreenName("Week " + Week.WeekNo + " Todo Card", Context);
            return _rootView;
        }

        public override void OnResume()
        {
            if (Week != null) PopulateCard();
            base.OnResume();
        }

        public void PopulateCard()
        {
            // A list that exists and is not deleted becomes the Week's list. Its count is the
            // number of items whose Completed flag is false, stored on Week as a string.
            var results = MyOrgRepo.GetListByContentId(Week.Todo);
            if (results != null && !results.Deleted)
            {
                Week.TodoList = results;
                var count = MyOrgRepo.GetListItems(results).Count(x => x.Completed == false);
                Week.TodoCount = count.ToString();
            }
            if (results != null)
            {
                var title = _rootView.FindViewById<TextView>(Resource.Id.cardHeading);
                var btnText = _rootView.FindViewById<TextView>(Resource.Id.btnText);
                title.Text = results.Title;
                btnText.Text = Resources.GetString(Resource.String.btnTextListCard);
                var cardText = _rootView.FindViewById<TextView>(Resource.Id.cardText);
                // Picks the singular text only when the count is exactly 1. A count of 1 gives the
                // singular string, while counts of 0 or 3 give the plural one, with the count put
                // into its placeholder. Convert.ToInt32 turns a null string into 0.
                var resourceId = Convert.ToInt32(Week.TodoCount) == 1
                    ? Resource.String.todo_text_singular
                    : Resource.String.todo_text;
                cardText.Text = string.Format(Resources.GetString(resourceId), Week.TodoCount);
                title.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
                cardText.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
                btnText.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            }
        }

        private void textView_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.GACardTodo, Context);
            // The Week's list is sent, not the result just read, so the detail screen gets
            // whatever list PopulateCard last stored.
            string myObjectJson = Serializer.SerializeToJson(Week.TodoList);
            var intent = new Intent(Activity, typeof(PreparingForBirth.Droid.Activities.MyOrganiser.ListDetailActivity));
            intent.PutExtra("list", myObjectJson);
            StartActivity(intent);
            Activity.OverridePendingTransition(Resource.Animation.right_translate_in, Resource.Animation.left_translate_out);
        }

    }
}
