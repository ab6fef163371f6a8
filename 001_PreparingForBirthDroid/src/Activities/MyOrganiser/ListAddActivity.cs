/*
 * Collects a name for a new organiser list and saves it. OnCreate shows the name field with the
 * keyboard open and reports the screen view. Choosing the save action in the menu runs AddList,
 * which reads the existing lists and appends the new one after the highest Index. AddList then
 * closes the screen with a slide transition and reports an analytics event. The home button only
 * closes the screen.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Content.PM;
using Android.Util;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Respositories;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    [Activity(Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ListAddActivity : SectionActivity
    {
        EditText _listNameInput;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SpannableString s = new SpannableString("Add new list");
            ActionBar.TitleFormatted = s;
            SetContentView(Resource.Layout.ListAddLayout);

            _listNameInput = FindViewById<EditText>(Resource.Id.listNameInput);
            Window.SetSoftInputMode(SoftInput.StateVisible);
            // Focus is requested after the soft input mode is set, so the keyboard opens on the
            // name field as soon as the screen appears.
            _listNameInput.RequestFocus(); 

            GaTracking.GaTrackScreenName ("My Organiser Add", AppContext);
        }

        #region Options menu

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var inflater = new MenuInflater(AppContext);
            inflater.Inflate(Resource.Menu.organiser_add_action, menu);
            base.OnCreateOptionsMenu(menu);
            return true;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }

        public void AddList()
        {
            //get the current lookups and insert the new one at the end
            var currentLists = AppContext.MyOrganiserRepository.GetLists();
            // An empty repository gives 0, so the first list gets Index 1. With existing Index
            // values 1, 2 and 5 the new list gets 6, so it sorts after every existing list even
            // when earlier indexes have gaps.
            var index = currentLists.Any() ? currentLists.Max(x => x.Index) : 0;

            //create the new list passing in the name
            var list = new MyOrganiserList
            {
                Deleted = false,
                Index = (index + 1),
                ListType = MyOrganiserListType.Both,
                Title = _listNameInput.Text
            };

            // The title is taken from the input exactly as typed, so an empty field still creates
            // a list with an empty title; the list is written before the screen closes and the
            // analytics event follows.
            AppContext.MyOrganiserRepository.CreateList(list);

            OnBackPressed ();
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);

            GaTracking.GaTrackEvent(Resource.String.ga_organiser_list_added, AppContext, null, "");
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                // The save action and the home button both end by closing the screen, but only the
                // save action writes to the repository.
                case Resource.Id.action_organiser_add_save:
                    AddList();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        #endregion
    }
}
