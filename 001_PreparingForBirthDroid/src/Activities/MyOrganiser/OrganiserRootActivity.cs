/*
 * Hosts the organiser's two swipeable tabs, LISTS and EVENTS, inside a fragment whose host is cast
 * to RootTabActivity. OnResume builds a pager adapter whose page factories inflate each tab, show
 * the shared dismissible hint and fill the tab; later resumes refill both tabs so edits made on
 * other screens appear. On the lists tab, long presses select rows into ItemsInEditMode and open a
 * contextual action mode whose Delete removes them, while a plain tap either toggles selection or
 * opens the list. The events tab first syncs every calendar-linked event through OrganiserHelper
 * and saves it, then orders events into upcoming, undated and past.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using PreparingForBirth.Droid.Activities.Fragments;
using PreparingForBirth.Shared.Models.MyOrganiser;
using Android.Widget;
using Android.Text;
using Android.Graphics.Drawables;
using PreparingForBirth.Droid.Font;
using Android.Graphics;
using PreparingForBirth.Shared.Serializer;
using System.Diagnostics;
using PreparingForBirth.Droid.Tracking;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    /// <summary>
    /// Although it carries an Activity attribute, the class derives from SectionFragment and
    /// reaches its host through Activity, which must be a RootTabActivity for the casts in OnResume
    /// to succeed.
    /// </summary>
    [Activity(Label = "My organiser", Theme = "@style/Theme.Absg2", ScreenOrientation = ScreenOrientation.Portrait)]
	public class OrganiserRootActivity : SectionFragment
	{
        View _listsView;
		View _eventsView;
		GenericFragmentPagerAdaptor _genericFragmentPagerAdaptor;
		Android.Support.V4.View.ViewPager _pager;
		TabLayout _tabLayout;
        /// <summary>
        /// Holds the adapter positions of the list rows currently selected. It is created when the
        /// lists page is first inflated, and its count drives both the action mode title and
        /// whether a tap selects or opens.
        /// </summary>
        List<int> ItemsInEditMode;
        /// <summary>
        /// Non-null while the selection bar is showing. OnDestroyActionMode resets it to null so
        /// the next long press starts a new mode.
        /// </summary>
        ActionMode _contextualActionBar;
        DynamicListViewLists _listOfLists;
        /// <summary>
        /// Both page factories write this from the same user flag, so it reflects whichever page
        /// was inflated last.
        /// </summary>
        bool ShowHint;
        /// <summary>
        /// Saved in OnPause and applied in OnResume so the user returns to the tab they left.
        /// </summary>
        int _currentTab = 0;
        public int CurrentTab
        {
            get
            {
                return _currentTab;
            }
            set
            {
                _currentTab = value;
            }
        }
        public string Origin;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Only the pager and tab strip are set up here; the pages are added in OnResume.
			var root = inflater.Inflate(Resource.Layout.ToolbarActivity_ViewPager, container, false);

            _pager = root.FindViewById<ViewPager>(Resource.Id.viewpager);
            _tabLayout = root.FindViewById<TabLayout>(Resource.Id.tabLayout);

            GaTracking.GaTrackScreenName("My Organiser", AppContext);

            return root;
		}

        public override void OnResume()
        {
            base.OnResume();
            Activity.OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_fade_out);
            // A new adapter is built on every resume; PrepPages then fills it and attaches it.
            _genericFragmentPagerAdaptor = new GenericFragmentPagerAdaptor(ChildFragmentManager);
            PrepPages();

            ((RootTabActivity)Activity).UpdateToolbar(Resource.String.my_organiser_menu_title, true);

            ((RootTabActivity)Activity).UpdateOrganiserTabIcon();
            // Posted so the tab switch runs after the pager has taken the new adapter; false jumps
            // there without a scroll animation.
            _pager.Post(() => _pager.SetCurrentItem(CurrentTab, false));
            // On the first resume the pages have not been inflated yet, so the factories fill
            // them. On later resumes both tabs are reloaded from the repository to pick up lists
            // and events changed on other screens.
            if(_listsView != null)
            {
                PopulateList();
                PopulateEvents();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnPause()
        {
            CurrentTab = _pager.CurrentItem;
            base.OnPause();
        }

        /// <summary>
        /// Each AddFragmentView call registers a factory and a tab title. A factory runs when its
        /// page view is created and stores the inflated view in _listsView or _eventsView for later
        /// refreshes.
        /// </summary>
        private void PrepPages(bool isResume = false)
        {
            // The user is read once and shared by both hint handlers, so dismissing the hint on
            // either tab updates the same object.
            var user = AppContext.UserRepository.Get();
            if(_genericFragmentPagerAdaptor.Count == 0)
            {
                _genericFragmentPagerAdaptor.AddFragmentView((i, v, b) => {
                    _listsView = i.Inflate(Resource.Layout.ToolbarActivity_MyOrganiser_Lists, v, false);
                    // Must exist before PopulateList runs, because PopulateList clears it.
                    ItemsInEditMode = new List<int>();
                    PopulateList();
                    _listsView.FindViewById<ImageButton>(Resource.Id.myOrganiserLists_floatingActionButton).Click += floatingActionButton_Click;

                    var hintView = _listsView.FindViewById(Resource.Id.hint);
                    // The hint stays until dismissed. The flag is stored on the user, so
                    // dismissing it on one tab hides it on both the next time the pages are built.
                    ShowHint = !user.HasDismissedOrganiserHint;
                    //Click handler for the hint clear X button

                    if (!ShowHint)
                    {
                        hintView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        hintView.Visibility = ViewStates.Visible;
                        var hintText = _listsView.FindViewById<TextView>(Resource.Id.hintText);
                        hintText.Text = Resources.GetString(Resource.String.organiser_activity_hint);
                        Typeface customFont = Typeface.CreateFromAsset(Activity.Assets, "fonts/bliss-regularnew.ttf");
                        hintText.SetTypeface(customFont, TypefaceStyle.Normal);
                        _listsView.FindViewById<ImageView>(Resource.Id.hintClear).Click += delegate
                        {
                            // The dismissal is saved before the animation runs, so it sticks even
                            // if the screen is left mid-animation.
                            user.HasDismissedOrganiserHint = true;
                            AppContext.UserRepository.Update(user);
                            // Grows the hint's layout weight from 1 to 200 over 400 ms, then hides
                            // the hint when the animation ends.
                            var animator = ValueAnimator.OfFloat(1f, 200f);
                            animator.SetDuration(400);
                            animator.Update += (sender, e) =>
                            {
                                float a = (float)e.Animation.AnimatedValue;
                                var layoutParams = new TableLayout.LayoutParams(TableLayout.LayoutParams.WrapContent, TableLayout.LayoutParams.WrapContent, a);
                                hintView.LayoutParameters = layoutParams;
                            };

                            animator.AnimationEnd += (o, i) =>
                            {
                                hintView.Visibility = ViewStates.Gone;
                            };
                            animator.Start();
                        };
                    }


                    return _listsView;
                }, "LISTS");

                _genericFragmentPagerAdaptor.AddFragmentView((i, v, b) => {
                    _eventsView = i.Inflate(Resource.Layout.ToolbarActivity_MyOrganiser_Events, v, false);                 
                    _eventsView.FindViewById<ImageButton>(Resource.Id.myOrganiserLists_floatingActionButton).Click += floatingActionButton_EventsClick;

                    var hintView = _eventsView.FindViewById(Resource.Id.hint);
                    ShowHint = !user.HasDismissedOrganiserHint;
                    //Click handler for the hint clear X button

                    if (!ShowHint)
                    {
                        hintView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        hintView.Visibility = ViewStates.Visible;
                        var hintText = _eventsView.FindViewById<TextView>(Resource.Id.hintText);
                        // Same hint behaviour as the lists tab, with events-specific text.
                        hintText.Text = Resources.GetString(Resource.String.organiser_activity_events_hint);
                        Typeface customFont = Typeface.CreateFromAsset(Activity.Assets, "fonts/bliss-regularnew.ttf");
                        hintText.SetTypeface(customFont, TypefaceStyle.Normal);
                        _eventsView.FindViewById<ImageView>(Resource.Id.hintClear).Click += delegate
                        {
                            user.HasDismissedOrganiserHint = true;
                            AppContext.UserRepository.Update(user);
                            var animator = ValueAnimator.OfFloat(1f, 200f);
                            animator.SetDuration(400);
                            animator.Update += (sender, e) =>
                            {
                                float a = (float)e.Animation.AnimatedValue;
                                var layoutParams = new TableLayout.LayoutParams(TableLayout.LayoutParams.WrapContent, TableLayout.LayoutParams.WrapContent, a);
                                hintView.LayoutParameters = layoutParams;
                            };

                            animator.AnimationEnd += (o, i) =>
                            {
                                hintView.Visibility = ViewStates.Gone;
                            };
                            animator.Start();
                        };
                    }


                    // Rows are resolved to events by listOfLists_EventClick, which accounts for
                    // the section headers.
                    _eventsView.FindViewById<ListView>(Resource.Id.deliveryplanList).ItemClick += listOfLists_EventClick;               
                    PopulateEvents();

                    return _eventsView;
                }, "EVENTS");

                // Attached only after both pages are registered; SetupWithViewPager builds one tab
                // per page title.
                _pager.Adapter = _genericFragmentPagerAdaptor;
                _tabLayout.SetupWithViewPager(_pager);
            }               
        }

		private void floatingActionButton_Click(object sender, EventArgs e)
		{
            var intent = new Intent(Activity, typeof(ListAddActivity));
            StartActivity(intent);
            Activity.OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_fade_out);
		}

        /// <summary>
        /// Every call replaces the old DynamicListViewLists in the frame with a new one. Handlers
        /// are wired to the fresh view each time, and positions from the previous view no longer
        /// apply.
        /// </summary>
        void PopulateList()
        {
            var data = AppContext.MyOrganiserRepository.GetLists();

            var parentLayout = _listsView.FindViewById<FrameLayout>(Resource.Id.deliveryplanList);

            parentLayout.RemoveAllViews();

            _listOfLists = new DynamicListViewLists(AppContext, Activity);
            _listOfLists.Divider = new ColorDrawable(Color.LightGray);
            _listOfLists.DividerHeight = 1;
            parentLayout.AddView(_listOfLists);

            _listOfLists.ListOfLists = data;           
            _listOfLists.Adapter = new OrganiserAdapter(Activity, _listOfLists.ListOfLists,
                FontFactory.GetTypeface(AppContext));
            _listOfLists.ItemClick += listOfLists_ItemClick;
            _listOfLists.ItemLongClick += listOfLists_ItemLongClick;
            _listOfLists.Touch += _listOfLists_Touch;
            _listOfLists.ScrollStateChanged += _listOfLists_ScrollStateChanged;

            // The list acts as its own scroll listener, and scroll-state events are also forwarded
            // to it from _listOfLists_ScrollStateChanged.
            _listOfLists.SetOnScrollListener(_listOfLists);

            var metrics = AppContext.Resources.DisplayMetrics;
            // The edge scroll step is 30 divided by screen density, rounded: density 2.0 gives 15
            // and density 3.0 gives 10.
            _listOfLists.MSmoothScrollAmountAtEdge = Convert.ToInt32(30 / metrics.Density);

            // Cleared before KillActionBar so that DeselectListItems does not look up rows of the
            // new, not yet laid out view by old positions.
            ItemsInEditMode.Clear();

            KillActionBar();
        }

        /// <summary>
        /// Finishing the mode leads to ListOfListsActionMode.OnDestroyActionMode, which clears the
        /// selection and nulls _contextualActionBar. DeselectListItems then covers the case where
        /// no mode was open.
        /// </summary>
        public void KillActionBar()
        {
            if (_contextualActionBar != null)
            {
                _contextualActionBar.Finish();
            }
            DeselectListItems(); //When the action bar is deleted, make sure all the ListItems are deselected
        }

        public void DeleteItems()
        {
            // Positions are turned into list objects through the current adapter before
            // PopulateList rebuilds the view, since the positions only mean anything against that
            // adapter.
            foreach(var itemPosition in ItemsInEditMode)
            {
                var theList = ((OrganiserAdapter)_listOfLists.Adapter).GetCustomObject(itemPosition);
                AppContext.MyOrganiserRepository.DeleteList(theList);
            }
            PopulateList();
        }

        /// <summary>
        /// Clears the selection and closes the action mode before leaving for a list's detail
        /// screen.
        /// </summary>
        public void TidyUpBeforeExit(DynamicListView list)
        {
            //When the action bar is deleted, make sure all the ListItems are deselected
            ItemsInEditMode.Clear();
            KillActionBar();
        }

        /// <summary>
        /// Restores the normal background on each selected row that is still found among the list's
        /// children, then forgets the selection and the action mode. Children that are not found
        /// are skipped.
        /// </summary>
        public void DeselectallItems(DynamicListView list)
        {
            foreach (int item in ItemsInEditMode)
            {
                var child = list.GetChildAt(item - list.FirstVisiblePosition);
                child?.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.light_yellow)));
            }

            ItemsInEditMode.Clear();
            _contextualActionBar = null;
        }

        /// <summary>
        /// Restores backgrounds on _listOfLists directly and leaves _contextualActionBar as it is.
        /// </summary>
        public void DeselectListItems() //Same as other, but doesn't take argument
        {
            foreach (int item in ItemsInEditMode)
            {
                _listOfLists.GetChildAt(item).SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.light_yellow)));
            }           
            ItemsInEditMode.Clear();
        }


        void GoToList(MyOrganiserList list)
        {
            // The list travels as JSON in the "list" extra for ListDetailActivity to read.
            var listSer = Serializer.SerializeToJson(list);
            var intent = new Intent(Activity, typeof(ListDetailActivity));
            intent.PutExtra("list", listSer);
            StartActivity(intent);
            Activity.OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_fade_out);
        }

        private void _listOfLists_Touch(object sender, View.TouchEventArgs e)
        {
            // Leaving Handled false lets the list's own touch handling run after this listener.
            e.Handled = false;
        }

        void _listOfLists_ScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            _listOfLists.OnScrollStateChanged(_listOfLists, e.ScrollState);
        }

        /// <summary>
        /// A long press both selects the row and starts dragging it, so a list can be selected and
        /// moved with one gesture.
        /// </summary>
        void listOfLists_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            View view = e.View;

            // Long-pressing a row that is already selected keeps it selected and only starts the
            // drag.
            if (!ItemsInEditMode.Contains(e.Position))
            {
                view.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.light_yellow_transparent)));
                ItemsInEditMode.Add(e.Position);

                if(_contextualActionBar == null)
                {
                    // The position is added first because OnCreateActionMode reads the count for
                    // its title. Later presses only update the title, for example to "2 items
                    // selected".
                    _contextualActionBar = Activity.StartActionMode(new ListOfListsActionMode(this));
                }
                else
                {
                    var number = ItemsInEditMode.Count;
                    SpannableString title = new SpannableString($"{ItemsInEditMode.Count}{(number == 1 ? " item selected": " items selected")}");
                    _contextualActionBar.TitleFormatted = title;
                }

            }

            // These steps set up the drag in DynamicListView: remember the row's id, float an
            // image of the row, hide the real row and let the neighbouring rows shift around it.
            _listOfLists.MMobileItemId = _listOfLists.GetItemId(e.Position);
            _listOfLists.MHoverCell = _listOfLists.GetAndAddHoverView(view);
            view.Visibility = ViewStates.Invisible;
            _listOfLists.MCellIsMobile = true;
            _listOfLists.UpdateNeighborViewsForId(_listOfLists.MMobileItemId);
            // Marked handled so the press is not also reported as a click.
            e.Handled = true;
        }

        /// <summary>
        /// Bridges the Android action mode callbacks back to the owning fragment's selection state.
        /// </summary>
        class ListOfListsActionMode : Java.Lang.Object, ActionMode.ICallback
        {
            readonly OrganiserRootActivity _owner;

            public ListOfListsActionMode(OrganiserRootActivity owner)
            {
                _owner = owner;
            }

            public bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                var number = _owner.ItemsInEditMode.Count;
                SpannableString title = new SpannableString($"{_owner.ItemsInEditMode.Count}{(number == 1 ? " item selected" : " items selected")}");
                mode.TitleFormatted = title;

                menu.Add("Delete");
                // Adding an item by title alone gives it id 0, which is how FindItem(0) gets it.
                var deleteItem = menu.FindItem(0);
                deleteItem.SetIcon(Resource.Drawable.bin);

                return true;
            }

            public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {
                // Nothing needs refreshing, so this returns false.
                return false;
            }

            public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
            {
                // Delete is the only menu item, so any action click deletes the selection and then
                // closes the mode.
                _owner.DeleteItems();
                mode.Finish();
                return true;

            }

            public void OnDestroyActionMode(ActionMode mode)
            {
                // Clears the selection and nulls _contextualActionBar so the next long press opens
                // a new mode.
                _owner.DeselectallItems(_owner._listOfLists);
            }
        }

        void listOfLists_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            View view = e.View;

            // While anything is selected, taps toggle selection instead of opening a list.
            if (ItemsInEditMode.Count > 0)
            {
                //if not present, select item for editing
                if (!ItemsInEditMode.Contains(e.Position))
                {
                    view.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.light_yellow_transparent)));
                    ItemsInEditMode.Add(e.Position);

                }else
                {
                    view.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.light_yellow)));
                    // Removes the value e.Position, not the entry at that index.
                    ItemsInEditMode.Remove(e.Position);
                }

                // Deselecting the last row closes the action mode.
                if (ItemsInEditMode.Count == 0)
                {
                    KillActionBar();
                }else //Change the number of items selected on the Action Bar for feedback
                {
                    var number = ItemsInEditMode.Count;
                    SpannableString title = new SpannableString($"{ItemsInEditMode.Count}{(number == 1 ? " item selected" : " items selected")}");
                    _contextualActionBar.TitleFormatted = title;
                }
            }else //About to go into list, need to make sure the item is deselected
            {
                view.Selected = false;
                view.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.light_yellow)));
                TidyUpBeforeExit(_listOfLists);
                // Resolved through the adapter, since the position is the row index in the current
                // view.
                var itemSelected = ((OrganiserAdapter)_listOfLists.Adapter).GetCustomObject(e.Position);
                GoToList(itemSelected);
            }
        }
		#region Events

        /// <summary>
        /// Syncs each stored event with the calendar before display, then builds a sectioned
        /// adapter. Upcoming events come first in repository order, then undated ones, then a "Past
        /// Events" section in reverse order.
        /// </summary>
        public void PopulateEvents()
        {
            var listView = _eventsView.FindViewById<ListView>(Resource.Id.deliveryplanList);
            // Only receives the parsed value when testing for a legacy reminder.
            int offset = 0;

            var helper = new OrganiserHelper();
            string[] projection = helper.ReminderProjection;
            var events = AppContext.MyOrganiserRepository.GetEventsList();
            foreach(var item in events)
            {
                if(item.CalendarEventUri != null)
                {
                    // Calendar-linked events are refreshed and saved back, so the repository
                    // follows edits made in the calendar app.
                    var upd = helper.UpdateItemWithCalendarDetails(item, Activity);
                    AppContext.MyOrganiserRepository.UpdateEventItem(upd);
                }
                else if(item.CalendarReminderUri != null)
                {
                    // A reminder value that parses as an integer is a legacy notification and is
                    // left untouched.
                    if (int.TryParse(item.CalendarReminderUri, out offset))
                    {
                        continue; //This is a legacy notification, don't change the calendar reminder uri
                    }
                    var uri = Android.Net.Uri.Parse(item.CalendarReminderUri);
                    var rProjectionCursor = Activity.ContentResolver.Query(uri, projection, null, null, null);
                    // An empty result means the reminder was removed from the calendar, so the
                    // item's reminder URI is cleared.
                    if (rProjectionCursor.Count == 0)
                    {
                        item.CalendarReminderUri = null;
                    }
                    rProjectionCursor.Close();
                }
            }
            // Example: repository order A (upcoming), U (no date), P1 (past), B (upcoming), P2
            // (past) ends as events A, B, U and passedEvents P2, P1.
            List<MyOrganiserEvent> passedEvents = new List<MyOrganiserEvent>();

            List<MyOrganiserEvent> upcomingEvents = new List<MyOrganiserEvent>();
            foreach (var e in events)
            {
                if (e.EventDateTime.HasValue)
                {
                    if (e.EventDateTime.Value < DateTime.Now)
                    {
                        // Inserting at the front reverses order within each group; undated events
                        // stay where they are in events.
                        passedEvents.Insert(0, e);
                    }
                    else
                    {
                        upcomingEvents.Insert(0, e);
                    }  
                }              
            }

            foreach(var e in passedEvents)
            {
                events.Remove(e);
            }
            // upcomingEvents is in reverse order, so moving each one to the front restores
            // repository order at the top: C, B, A becomes A, B, C.
            foreach (var e in upcomingEvents)
            {
                events.Remove(e);
                events.Insert(0, e);
            }

            SeparatedListAdapter sectionAdapter = new SeparatedListAdapter(Activity);

            
            // The first section has an empty header; the click handler still counts one header row
            // before it.
            sectionAdapter.AddSection("", new OrganiserEventsAdapter(Activity, events, FontFactory.GetTypeface(AppContext)));

            if(passedEvents.Count > 0)
            {
                // The past section is only added when it has items.
                sectionAdapter.AddSection("Past Events", new OrganiserEventsAdapter(Activity, passedEvents, FontFactory.GetTypeface(AppContext)));
            }

            listView.Adapter = sectionAdapter;
        }

        /// <summary>
        /// Maps a clicked row back to its event by subtracting header rows: one for the first
        /// section, plus that section's item count and the past header for rows in the second
        /// section.
        /// </summary>
        void listOfLists_EventClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var listView = _eventsView.FindViewById<ListView>(Resource.Id.deliveryplanList);
            int offset = 1;
            View view = e.View;
            var sectionAdapter = (SeparatedListAdapter)listView.Adapter;
            var section = 0;
            // Rows drawn with Alpha below 0.69 are taken as past events.
            if (e.View.Alpha < 0.69f)
            {
                section = 1;
                // With three events in the first section the offset becomes 1+3+1=5, so position 5
                // is the first past event. In the first section, position 2 maps to index 1.
                offset += ((OrganiserEventsAdapter)sectionAdapter.GetSection(0)).Count + 1;
            }
            var item = ((OrganiserEventsAdapter)sectionAdapter.GetSection(section)).GetCustomObject(e.Position - offset);
            AddEditEvent(item);

        }
   


        /// <summary>
        /// Opens EventAddActivity; a null event means a new one and sends no "event" extra.
        /// </summary>
        void AddEditEvent(MyOrganiserEvent organiserEvent)
        {
            var intent = new Intent(Activity, typeof(EventAddActivity));         
            if (organiserEvent != null)
            {
                var listSer = Serializer.SerializeToJson(organiserEvent);
                intent.PutExtra("event", listSer);
            }
            StartActivity(intent);
            Activity.OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_fade_out);
        }



        private void floatingActionButton_EventsClick(object sender, EventArgs e)
        {
            AddEditEvent(null);
        }
        #endregion
	}
}
