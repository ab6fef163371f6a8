/*
 * Shows the items of one organiser list and lets the user open, add, select, delete and email
 * them. OnCreate reads the list from the "list" JSON extra, shows its hint unless empty or
 * dismissed for that title, styles the action bar and builds the list. PopulateList rebuilds the
 * list view and adapter from the repository on create, on each resume and after deletion, clearing
 * any selection. Long presses collect positions in ItemsInEditMode and start an action mode whose
 * Delete action removes them; a tap opens ItemAddActivity for the item, the floating button for a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Serializer;
using PreparingForBirth.Shared.Tracking;
using HtmlConverter = Android.Text.Html;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    /// <summary>
    /// Portrait-only; expects the list as JSON in the "list" extra.
    /// </summary>
    [Activity(Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ListDetailActivity : SectionActivity
    {
        /// <summary>
        /// Adapter positions of long-pressed rows; read by the action mode callback and cleared
        /// whenever the list is rebuilt, the action bar is killed or rows are deselected.
        /// </summary>
        public List<int> ItemsInEditMode;

        /// <summary>
        /// Non-null only while the contextual action mode is open; OnDestroyActionMode sets it back
        /// to null.
        /// </summary>
        private ActionMode _contextualActionBar;

        private MyOrganiserList _parentList;

        /// <summary>
        /// Replaced by a new view on every PopulateList, so its handlers and drag state last only
        /// until the next rebuild.
        /// </summary>
        private DynamicListViewItems _listOfItems;

        /// <summary>
        /// Hint card, hidden at once or animated away when its close button is tapped.
        /// </summary>
        private View _hintView;

        public ListDetailActivity()
        {
            // Set in the constructor so it is in place before any lifecycle callback runs.
            TrackOpenClose = true;
        }

        #region Overrides

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LayoutListDetail);

            var user = AppContext.UserRepository.Get();
            // This font is used for the hint text and the action bar title.
            var typeface = Typeface.CreateFromAsset(Assets, "fonts/bliss-regularnew.ttf");
           
            var parentListAsString = Intent.GetStringExtra("list");

            _parentList = Serializer.DeserializeJson<MyOrganiserList>(parentListAsString);

            var listTitle = _parentList.Title;
            var hintText = _parentList.Hint;
            _hintView = FindViewById(Resource.Id.detail_alert);
            var hasSeenHint = false;

            // Dismissal is stored per known list title; any other title leaves hasSeenHint false,
            // so its hint shows whenever it has text.
            switch (listTitle)
            {
                case "Birth plan checklist":
                    hasSeenHint = user.HasDismissedOrganiserHint_BirthPlan;
                    break;
                case "My hospital bag":
                    hasSeenHint = user.HasDismissedOrganiserHint_HospitalBag;
                    break;
                case "Baby's hospital bag":
                    hasSeenHint = user.HasDismissedOrganiserHint_BabyHospitalBag;
                    break;
                case "Early days essentials":
                    hasSeenHint = user.HasDismissedOrganiserHint_EarlyDays;
                    break;
                case "Supermarket shopping list":
                    hasSeenHint = user.HasDismissedOrganiserHint_SupermarketList;
                    break;
            }

            // The hint is hidden when its text is empty or null or it was already dismissed.
            if (hintText == "" || hasSeenHint || hintText == null)
            {
                _hintView.Visibility = ViewStates.Gone;
            }
            else
            {
                TextView txv = FindViewById<TextView>(Resource.Id.listDetailHintText);
                txv.SetTypeface(typeface, TypefaceStyle.Normal);
                txv.Text = hintText;

                ImageView listDetail_close = FindViewById<ImageView>(Resource.Id.listDetail_close);
                // Records the dismissal for the same titles as the switch above, saves the user,
                // then animates the card away; for an unknown title nothing is stored, so the hint
                // returns on the next visit.
                listDetail_close.Click += delegate
                {
                    // update user so hint is not shown again
                    switch (listTitle)
                    {
                        case "Birth plan checklist":
                            user.HasDismissedOrganiserHint_BirthPlan = true;
                            break;
                        case "My hospital bag":
                            user.HasDismissedOrganiserHint_HospitalBag = true;
                            break;
                        case "Baby's hospital bag":
                            user.HasDismissedOrganiserHint_BabyHospitalBag = true;
                            break;
                        case "Early days essentials":
                            user.HasDismissedOrganiserHint_EarlyDays = true;
                            break;
                        case "Supermarket shopping list":
                            user.HasDismissedOrganiserHint_SupermarketList = true;
                            break;
                    }

                    AppContext.UserRepository.Update(user);

                    // The animated value, 2 to 200 over 400 ms, is used as the card's TableLayout
                    // weight rather than a pixel size; once it ends the card is set to Gone.
                    ValueAnimator animator = ValueAnimator.OfFloat(2, 200);
                    animator.SetDuration(400);

                    animator.Update += (sender, e) =>
                    {
                        float val = (float)e.Animation.AnimatedValue;
                        TableLayout.LayoutParams cardViewParams = new TableLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, val);
                        _hintView.LayoutParameters = cardViewParams;
                    };

                    animator.AnimationEnd += (o, r) =>
                    {
                        _hintView.Visibility = ViewStates.Gone;
                    };

                    animator.Start();
                   
                };
            }

            var actionBarTitle = new SpannableString(listTitle);
            ActionBar.TitleFormatted = actionBarTitle;
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            //get the title text id
            int titleId = Resources.GetIdentifier("action_bar_title", "id", "android");

            // The framework title view is found by the id resolved from "action_bar_title" so its
            // font, padding and colour can be set.
            TextView tvTitle = (TextView)FindViewById(titleId);
            tvTitle.SetTypeface(typeface, TypefaceStyle.Normal);
            tvTitle.SetPadding(30, 0, 0, 0);
            tvTitle.SetTextColor(Resources.GetColor(Resource.Color.sectionTitle));

            // initialise the in edit mode list. this list is used when the user is deleting etc
            ItemsInEditMode = new List<int>();

            // Must follow the creation of ItemsInEditMode, since PopulateList clears it.
            PopulateList();
            var trackData = $"telverel://organizer/{OrganiserTracking.GetPushTrackingListEventName(_parentList)}";
            TrackingActivityNameValue = new NameValue(TrackingConstants.TrackAttributeArticleUrl, trackData);

            var floatingActionButton = FindViewById<ImageButton>(Resource.Id.myOrganiserDetailActivity_actionButton);
            floatingActionButton.Click += floatingActionButton_Click;

            GaTracking.GaTrackScreenName(OrganiserTracking.GetGaListScreenTrackingName(_parentList), AppContext);
        }

        private void floatingActionButton_Click(object sender, EventArgs e)
        {
            // A null item makes ItemAddActivity open in add mode.
            AddEditItem(null);
        }

        protected override void OnPause()
        {
            // Counts completed items in the data of the current list view, so OnCreate must have
            // run PopulateList first.
            base.OnPause();

            //set close tracking values
            var count = _listOfItems.ListOfItems.Count(o => o.Completed);
            // With three completed items the attribute value is "3", formatted
            // culture-independently.
            var trackCompletedItemNameValue = new NameValue(TrackingConstants.TrackAttributeCheckedItems, count.ToString(CultureInfo.InvariantCulture));

            TrackCloseNameValues = new List<NameValue> { trackCompletedItemNameValue };
        }

        protected override void OnResume()
        {
            // Rebuilds before base.OnResume so changes made in ItemAddActivity show on return.
            PopulateList();
            base.OnResume();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var inflater = new MenuInflater(AppContext);
            inflater.Inflate(Resource.Menu.list_detail, menu);
            base.OnCreateOptionsMenu(menu);

            return true;
        }
        #endregion


        #region Populate
        /// <summary>
        /// Throws away the previous list view and builds a new one on each call, so handlers are
        /// attached once to each fresh view rather than piling up.
        /// </summary>
        private void PopulateList()
        {
            var items = AppContext.MyOrganiserRepository.GetListItems(_parentList);

            FrameLayout layout = FindViewById<FrameLayout>(Resource.Id.myOrganiserDetailList);
            layout.RemoveAllViews();

            _listOfItems = new DynamicListViewItems(AppContext, this)
            {
                Divider = new ColorDrawable(Android.Graphics.Color.LightGray),
                DividerHeight = 1
            };
            layout.AddView(_listOfItems);

            _listOfItems.ListOfItems = items;
            _listOfItems.Adapter = new OrganiserDetailAdapter(this, _listOfItems.ListOfItems, _parentList, FontFactory.GetTypeface(AppContext), Resource.Drawable.fi_checkbox_true, Resource.Drawable.fi_checkbox_false);

            // The platform empty-id view is shown by the list when the list has no items.
            var textView = FindViewById<TextView>(Android.Resource.Id.Empty);
            _listOfItems.EmptyView = textView;
            _listOfItems.ItemClick += listOfItems_ItemClick;
            _listOfItems.ItemLongClick += listOfItems_ItemLongClick;
            _listOfItems.Touch += _listOfItems_Touch;
            _listOfItems.ScrollStateChanged += _listOfItems_ScrollStateChanged;
            // The list view is its own scroll listener, and ScrollStateChanged is also forwarded
            // to it by the handler below.
            _listOfItems.SetOnScrollListener(_listOfItems);

            var metrics = AppContext.Resources.DisplayMetrics;
            // The edge scroll amount is 30 divided by screen density: density 2.0 gives 15,
            // density 3.0 gives 10.
            _listOfItems.MSmoothScrollAmountAtEdge = Convert.ToInt32(((30 / metrics.Density)));

            // A rebuild makes stored positions stale, so selection and action mode are ended here.
            ItemsInEditMode.Clear();
            KillActionBar();

        }

        /// <summary>
        /// Finishing the mode runs OnDestroyActionMode, which deselects rows and nulls the field;
        /// as the selection is cleared first, no rows are left to recolour there.
        /// </summary>
        public void KillActionBar()
        {
            ItemsInEditMode.Clear();

            if (_contextualActionBar != null)
                _contextualActionBar.Finish();
        }
        #endregion


        #region AddEditItem
        /// <summary>
        /// Passes the list and the optional item as JSON under the extra names ItemAddActivity
        /// reads.
        /// </summary>
        private void AddEditItem(MyOrganiserListItem item)
        {
            var parentList = Serializer.SerializeToJson(_parentList);
            var myEditActivity = new Intent(this, typeof(ItemAddActivity));

            if (item != null)
            {
                var itemAsString = Serializer.SerializeToJson(item);
                myEditActivity.PutExtra("item", itemAsString);
            }

            myEditActivity.PutExtra("parentList", parentList);

            StartActivity(myEditActivity);
            OverridePendingTransition(Resource.Animation.pushupin, Resource.Animation.pushupout);
        }
        #endregion

        /// <summary>
        /// Subtracting FirstVisiblePosition turns an adapter position into a child index, e.g.
        /// position 12 with first visible 10 is child 2; rows off screen give null and are skipped.
        /// </summary>
        public void DeselectallItems(DynamicListView list)
        {
            foreach (int itemPosition in ItemsInEditMode)
            {
                list.GetChildAt(itemPosition - list.FirstVisiblePosition)?.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.sectionBackground)));
            }

            ItemsInEditMode.Clear();
        }

        private void TidyUpBeforeExit(ListView list)
        {
            ItemsInEditMode.Clear();

            KillActionBar();
        }

        #region Delete
        /// <summary>
        /// Each selected position is looked up in the current adapter and deleted from the
        /// repository; the rebuild afterwards clears the selection, so positions must still match
        /// the adapter at this point.
        /// </summary>
        public void DeleteItems()
        {
            // get all the items in the list that were selected and delete them
            foreach (var itemPosition in ItemsInEditMode)
            {
                var item = ((OrganiserDetailAdapter)_listOfItems.Adapter).GetCustomObject(itemPosition);
                AppContext.MyOrganiserRepository.DeleteListItem(item);
            }

            PopulateList();
        }
        #endregion

        #region Email
        private void EmailItem()
        {
            var email = new Intent(Intent.ActionSend,
                Android.Net.Uri.Parse("mailto:"));

            //Build a string containing all the items in the list
            var builder = new StringBuilder();
            // Each item becomes one HTML line; notes follow " - " only when longer than one
            // character, so notes of "x" give just the title line.
            foreach (var item in AppContext.MyOrganiserRepository.GetListItems(_parentList))
            {
                if (!string.IsNullOrEmpty(item.Notes) && item.Notes.Length > 1)
                {
                    builder.Append($"{item.Title}&nbsp;-&nbsp;{item.Notes}<br/>");
                }
                else
                {
                    builder.Append($"{item.Title}<br/>");
                }
            }

            // Placeholders {0}, {1} and {2} in the template become the list title, the item lines
            // and the website string; the HTML is converted to styled text for the body, while the
            // subject is the plain list title.
            var emailSubject = EmailSharing.OrganiserList(AppContext).Replace("{0}", _parentList.Title).Replace("{1}", builder.ToString()).Replace("{2}", AppContext.Resources.GetString(Resource.String.website));
            email.PutExtra(Intent.ExtraText, HtmlConverter.FromHtml(emailSubject));

            email.SetType("text/html");

            email.PutExtra(Intent.ExtraSubject, _parentList.Title);

            StartActivity(email);

            // Track email list event
            GaTracking.GaTrackEvent(Resource.String.trackEventOrganiserEmailList, AppContext);
        }
        #endregion

        #region Listeners
        public override bool DispatchKeyEvent(KeyEvent keyevent)
        {
            // Edit mode needs both an open action mode and at least one selected row.
            bool editMode = _contextualActionBar != null && ItemsInEditMode.Any();

            // Only the key-up of Back is intercepted; it clears the selection instead of leaving,
            // and every other key event goes to the base.
            if (editMode && keyevent.KeyCode == Keycode.Back && keyevent.Action == KeyEventActions.Up)
            {
                DeselectallItems(_listOfItems);
                KillActionBar();
                return true;
            }

            return base.DispatchKeyEvent(keyevent);
        }



        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                case Resource.Id.buttonListDetail_Email:
                    EmailItem();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        private void _listOfItems_Touch(object sender, View.TouchEventArgs e)
        {
            // Leaving the touch unhandled lets the list keep its normal scrolling and clicks.
            e.Handled = false;
        }

        /// <summary>
        /// Toggles the pressed row's selection and highlight. The first selected row also becomes
        /// the moving cell of the list: its hover copy is created and the row itself hidden. The
        /// first selection starts the action mode, later ones update its title, e.g. "2 items
        /// selected", and an empty selection ends it.
        /// </summary>
        private void listOfItems_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            View V = e.View;

            if (ItemsInEditMode.Contains(e.Position) == false)
            {
                V.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.sectionHighlight)));
                ItemsInEditMode.Add(e.Position);

                if (ItemsInEditMode.Count == 1)
                {
                    _listOfItems.MMobileItemId = _listOfItems.GetItemId(e.Position);
                    _listOfItems.MHoverCell = _listOfItems.GetAndAddHoverView(V);
                    V.Visibility = ViewStates.Invisible;
                    _listOfItems.MCellIsMobile = true;
                    _listOfItems.UpdateNeighborViewsForId(_listOfItems.MMobileItemId);
                }
            }
            else
            {
                V.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.sectionBackground)));
                ItemsInEditMode.Remove(e.Position);
            }

            if (ItemsInEditMode.Any())
            {
                if (_contextualActionBar == null)
                    _contextualActionBar = StartActionMode(new ListDetailActionMode(this));
                else
                    _contextualActionBar.TitleFormatted = new SpannableString(ItemsInEditMode.Count + (ItemsInEditMode.Count == 1 ? " item selected" : " items selected"));
            }
            else
            {
                KillActionBar();
            }

            // Marking the long press handled keeps it from also firing ItemClick.
            e.Handled = true;
        }

        private void listOfItems_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // A tap ends any selection before opening the tapped item for editing.
            View v = e.View;
            v.Selected = false;
            v.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.sectionBackground)));
            TidyUpBeforeExit(_listOfItems);

            var item = ((OrganiserDetailAdapter)_listOfItems.Adapter).GetCustomObject(e.Position);
            AddEditItem(item);
        }

        private void _listOfItems_ScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            // Forwards scroll state changes to the list view's own handler.
            _listOfItems.OnScrollStateChanged(_listOfItems, e.ScrollState);
        }

        #endregion

        #region Nested classes
        /// <summary>
        /// Action mode callback whose only menu item is Delete, so any action click deletes the
        /// selection.
        /// </summary>
        private class ListDetailActionMode : Java.Lang.Object, ActionMode.ICallback
        {
            private readonly ListDetailActivity _owner;

            public ListDetailActionMode(ListDetailActivity owner)
            {
                _owner = owner;
            }

            public bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                var cnt = _owner.ItemsInEditMode.Count;
                var t = new SpannableString(_owner.ItemsInEditMode.Count + (cnt == 1 ? " item selected" : " items selected"));

                mode.TitleFormatted = t;
                menu.Add("Delete");
                // Adding by title alone gives the item id 0, which FindItem(0) uses to set the
                // trash icon.
                menu.FindItem(0).SetIcon(Resource.Drawable.trash);

                return true;
            }

            public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {
                // False tells the framework the menu was not changed.
                return false;
            }

            public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
            {
                // Deletes the selected rows, then finishing the mode runs OnDestroyActionMode.
                _owner.DeleteItems();
                mode.Finish();
                return true;
            }

            /// <summary>
            /// Runs however the mode ends; it clears highlight and selection and nulls the field so
            /// the next long press starts a new mode.
            /// </summary>
            public void OnDestroyActionMode(ActionMode mode)
            {
                _owner.DeselectallItems(_owner._listOfItems);
                _owner._contextualActionBar = null;
            }
        }
        #endregion
    }


}
