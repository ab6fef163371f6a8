/*
 * Shows the home screen for the user's current pregnancy week. The screen has a week photo made of
 * a focused layer and a blurred layer, the week's title and summary, a set of content cards that
 * page sideways with pip indicators under them, and a week picker of 38 image buttons. OnAttach
 * keeps the host activity, OnCreate loads the weeks for the stored due date, and OnCreateView then
 * picks the current week, builds the view, wires up the picker and highlights the current week's
 * button, in that order. Picking a week runs SetWeek and then PopulateView, which refreshes the
 * week's list and reminder data, rebuilds the cards and pips together and swaps in a new
 * ViewPager. That pager's callbacks drive the pips, the fade of the title block and the cross-fade
 * between the two photo layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Services;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Shared.Models.Weeks;
using PreparingForBirth.Shared.Respositories;
using Xamarin.Facebook.AppEvents;
using Environment = System.Environment;
using Com.Adobe.Mobile;

namespace PreparingForBirth.Droid.Activities.Home
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Absg2", Label = "Tips")]
    public class HomeActivity : SectionFragment, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Screen name reported to both GaTracking and Analytics each time the view is created.
        /// </summary>
        private readonly string _trackScreenName = "Home";
        /// <summary>
        /// One-shot request flag. RequestDisplayWeekDevelopmentArticle sets it, and the next
        /// OnResume consumes it.
        /// </summary>
        private bool _displayWeekDevelopmentArticle;

        /// <summary>
        /// Weeks for the user's due date, as returned by the repository. It stays empty when the
        /// user has no due date, and then no week ever becomes current. SetWeek treats the first
        /// element as the due-date week.
        /// </summary>
        private List<Week> _weeks = new List<Week>();
        /// <summary>
        /// Week whose content is on screen. It is null until SetWeek finds a match, and
        /// PopulateView does nothing while it is null.
        /// </summary>
        private Week _currentWeek;
        /// <summary>
        /// A new pager is built on every PopulateView run. This field is null only before the first
        /// population.
        /// </summary>
        private ViewPager _mPager;

        private LinearLayout _weekSelector;
        private LinearLayout _pagerContainer;
        private LinearLayout _babyBombshellContainer;
        /// <summary>
        /// Blurred photo layer. Its alpha is animated to cover the focused layer or to reveal it.
        /// </summary>
        private LinearLayout _blurBg;
        private LinearLayout _focusBg;

        private ImageButton _weekSelectorClose;
        private ImageButton _weekSelectorButton;

        private View _rootView;

        /// <summary>
        /// Container that RenderPips fills with the image views from _pips.
        /// </summary>
        private LinearLayout _pipsView;
        /// <summary>
        /// Host activity, cast in OnAttach. Its SupportFragmentManager backs every HomePagerAdapter
        /// that PopulateView creates.
        /// </summary>
        private FragmentActivity _myContext;

        /// <summary>
        /// Pages of the pager. This list is kept index-aligned with _pips, so page i always has pip
        /// i.
        /// </summary>
        readonly List<Android.Support.V4.App.Fragment> _frags = new List<Android.Support.V4.App.Fragment>();
        /// <summary>
        /// Each card fragment is created once per HomeActivity instance and reused across week
        /// changes. PopulateCards only replaces their Week and re-adds the cards that apply to the
        /// new week.
        /// </summary>
        readonly HomeFragmentClear _cardClear = new HomeFragmentClear();
        readonly HomeFragmentDevelopment _cardDevelopment = new HomeFragmentDevelopment();
        readonly HomeFragmentAdvice _cardAdvice = new HomeFragmentAdvice();
        readonly HomeFragmentTip _cardTip = new HomeFragmentTip();
        readonly HomeFragmentVideo _cardVideo = new HomeFragmentVideo();
        readonly HomeFragmentEvent _cardEvent = new HomeFragmentEvent();
        readonly HomeFragmentCareline _cardCareline = new HomeFragmentCareline();
        readonly HomeFragmentList _cardList = new HomeFragmentList();
        readonly HomeFragmentTelverel _cardTelverel = new HomeFragmentTelverel();
        readonly HomeFragmentRate _cardRate = new HomeFragmentRate();

        /// <summary>
        /// Pip image views, one for each entry in _frags, in the same order.
        /// </summary>
        readonly List<ImageView> _pips = new List<ImageView>();
        /// <summary>
        /// The 38 picker buttons, added in week order by PrepareWeekSelector and scanned by
        /// SetCurrentWeekButtons.
        /// </summary>
        readonly List<ImageButton> _weekButtons = new List<ImageButton>();
        private HomePagerAdapter _mPagerAdapter;
        /// <summary>
        /// A value of 0 means the user has not picked a week, so SetWeek falls back to the first
        /// loaded week. wkBtn_Click sets it from the tapped button's tag.
        /// </summary>
        private int _userSpecifiedWeek;
        /// <summary>
        /// Week number of the due-date week. It is captured only when SetWeek runs without a user
        /// pick. Button week numbers are compared against it to choose between the "a" and "b"
        /// button images.
        /// </summary>
        private int _eddWeek;
        /// <summary>
        /// One field per picker button. The 1To4 button stands for weeks 1 to 4, as the shared
        /// cases in SetWeekButtonImages show.
        /// </summary>
        private ImageButton _wkBtn1To4, _wkBtn5, _wkBtn6, _wkBtn7, _wkBtn8, _wkBtn9, _wkBtn10, _wkBtn11, _wkBtn12, _wkBtn13, _wkBtn14, _wkBtn15, _wkBtn16, _wkBtn17, _wkBtn18, _wkBtn19, _wkBtn20, _wkBtn21, _wkBtn22, _wkBtn23, _wkBtn24, _wkBtn25, _wkBtn26, _wkBtn27, _wkBtn28, _wkBtn29, _wkBtn30, _wkBtn31, _wkBtn32, _wkBtn33, _wkBtn34, _wkBtn35, _wkBtn36, _wkBtn37, _wkBtn38, _wkBtn39, _wkBtn40, _wkBtn41;
        public int UserSelectedWeek;

        /// <summary>
        /// Runs after OnCreate has filled _weeks. The order of steps matters: SetWeek must choose
        /// _currentWeek before PopulateView reads it, and PrepareWeekSelector must look up the
        /// buttons before SetCurrentWeekButtons paints them.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            _rootView = inflater.Inflate(Resource.Layout.home, container, false);
            GaTracking.GaTrackScreenName(_trackScreenName, AppContext);

            Analytics.TrackState(_trackScreenName, null);

            SetWeek();

            PopulateView();
            PrepareWeekSelector();
            SetCurrentWeekButtons();

            return _rootView;
        }

        /// <summary>
        /// This is the Activity overload of OnAttach. The cast throws InvalidCastException if the
        /// host is not a FragmentActivity. _myContext must be set before PopulateView builds the
        /// pager adapter.
        /// </summary>
        [Obsolete("deprecated")]
        public override void OnAttach(Android.App.Activity activity)
        {
            _myContext = (FragmentActivity)activity;
            base.OnAttach(activity);
        }

        /// <summary>
        /// Loads the week content for the user's estimated due date. It runs before OnCreateView,
        /// so SetWeek there already sees the loaded list.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var user = AppContext.UserRepository.Get();

            // Without a due date the method returns and _weeks stays empty. SetWeek then yields
            // null, and PopulateView returns at its first check.
            if (user.EstimatedDueDate == null)
                return;

            _weeks = AppContext.WeeksRepository.GetWeeksForEdd((DateTime) user.EstimatedDueDate);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Logs an app activation with the app-events logger on every resume.
            AppEventsLogger.ActivateApp(Context);

            ((RootTabActivity) Activity).UpdateToolbar(Resource.String.home_title);
            ((RootTabActivity)Activity).UpdateHomeTabIcon();

            // The rating check runs only once a pager exists, that is, after PopulateView has run
            // for a non-null week.
            if (_mPager != null)
                AppReviewService.CheckRatingPageVisibility(_rootView);

            // Nothing more happens unless RequestDisplayWeekDevelopmentArticle was called since
            // the last resume.
            if (!_displayWeekDevelopmentArticle)
                return;

            // The flag is cleared first, so each request causes exactly one jump. IndexOf returns
            // -1 when the current week has no development card in _frags.
            _displayWeekDevelopmentArticle = false;
            _mPager.SetCurrentItem(_frags.IndexOf(_cardDevelopment), true);
            _cardDevelopment.RequestDisplayFullArticle();
        }

        /// <summary>
        /// Logs the close event, then hides the picker with a circular animation anchored on the
        /// picker button. ShowNav is passed as the callback so the navigation returns once the
        /// picker has closed.
        /// </summary>
        void _weekSelectorClose_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.home_ga_event_category_navigation, Context, null, Resources.GetString(Resource.String.home_ga_event_weekpicker_close_title));
            Common.AnimationCircularHide(Activity, _weekSelector, _weekSelectorButton, ShowNav);
        }

        /// <summary>
        /// Hides the navigation first, then reveals the picker in a circle that grows from the
        /// tapped button.
        /// </summary>
        void weekSelectorButton_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.home_ga_event_category_navigation, Context, null, Resources.GetString(Resource.String.home_ga_event_weekpicker_open_title));
            var button = (ImageButton)sender;
            ((RootTabActivity)Activity).HideNav();
            Common.AnimationCircularReveal(Activity, _weekSelector, button);
        }

        /// <summary>
        /// The tapped button's Tag must be numeric text, because Convert.ToInt32 throws
        /// FormatException on anything else. The screen changes only for a positive week that
        /// exists in _weeks. For any other value the picker stays open and nothing is redrawn.
        /// </summary>
        void wkBtn_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.home_ga_event_category_navigation, Context, null, Resources.GetString(Resource.String.home_ga_event_week_select));
            var btn = (ImageButton)sender;
            var tag = btn.Tag.ToString();
            _userSpecifiedWeek = Convert.ToInt32(tag);

            if (_userSpecifiedWeek > 0 && _weeks.Any(x => x.WeekNo == _userSpecifiedWeek))
            {
                // This must run before SetWeek. At this point _currentWeek.WeekNo still holds the
                // previous week, so that week's button gets its normal image back. For example,
                // moving from week 20 to week 24 highlights button 24 and repaints button 20.
                SetWeekButtonImages(_userSpecifiedWeek, _currentWeek.WeekNo, btn);
                SetWeek();
                PopulateView();
                // The picker closes only after the content for the new week has been rebuilt
                // behind it.
                Common.AnimationCircularHide(Activity, _weekSelector, _weekSelectorButton, ShowNav);
            }
        }

        /// <summary>
        /// Drawable names are built from the week number: week 12 gives "wk12" for the focused
        /// layer and "wk12_blurred" for the blurred one. GetIdentifier returns 0 when no drawable
        /// has that name.
        /// </summary>
        void SetFoetusImages()
        {
            CollectGarbage();

            _focusBg = _rootView.FindViewById<LinearLayout>(Resource.Id.focus_bg);
            _blurBg = _rootView.FindViewById<LinearLayout>(Resource.Id.blur_bg);

            var bgName = "wk" + _currentWeek.WeekNo;
            var bgFocusId = Resources.GetIdentifier(bgName, "drawable", Context.PackageName);
            _focusBg.SetBackgroundResource(bgFocusId);

            bgName = "wk" + _currentWeek.WeekNo + "_blurred";
            var bgBlurId = Resources.GetIdentifier(bgName, "drawable", Context.PackageName);
            _blurBg.SetBackgroundResource(bgBlurId);

            // Ends with the focused photo showing, so every week starts unblurred.
            ShowFocusBackground();
        }

        /// <summary>
        /// Fades the blur layer from alpha 1 to 0 over 600 ms, speeding up as it goes. FillAfter
        /// holds the final transparent frame. Setting Alpha to 0 at the end makes the view's own
        /// alpha agree with that frame, which the alpha test in OnPageScrollStateChanged depends
        /// on.
        /// </summary>
        void ShowFocusBackground()
        {
            var animation = new AlphaAnimation(1.0f, 0.0f)
            {
                Duration = 600,
                FillAfter = true,
                Interpolator = new AccelerateInterpolator()
            };

            animation.AnimationEnd += (sender, args) =>
            {
                _blurBg.Alpha = 0;
            };

            // The focused layer is made visible before the fade starts, so it shows through as the
            // blur disappears.
            _focusBg.Visibility = ViewStates.Visible;
            _blurBg.StartAnimation(animation);
        }

        /// <summary>
        /// The reverse of ShowFocusBackground: fades the blur layer in from 0 to 1 over 600 ms,
        /// then hides the focused layer once it is fully covered.
        /// </summary>
        void ShowBlurBackground()
        {
            var animation = new AlphaAnimation(0.0f, 1.0f)
            {
                Duration = 600,
                FillAfter = true,
                Interpolator = new AccelerateInterpolator()
            };

            animation.AnimationEnd += (sender, args) =>
            {
                _focusBg.Visibility = ViewStates.Invisible;
            };

            _blurBg.StartAnimation(animation);
            // Alpha is raised to 1 right after the animation starts, so an alpha of 0 left over
            // from ShowFocusBackground does not keep the fading layer invisible. Because the value
            // already reads 1, OnPageScrollStateChanged will not replay the fade when page 1
            // settles again.
            _blurBg.Alpha = 1.0f;
        }

        /// <summary>
        /// Returns at once when there is no current week. Otherwise it rebuilds everything that
        /// depends on the week: the photo layers, the text, the week's list and reminder data, the
        /// cards and pips, and finally a fresh ViewPager. It is called from OnCreateView and after
        /// each valid week pick.
        /// </summary>
        void PopulateView()
        {
            if (_currentWeek == null) return;

            CollectGarbage();
            SetFoetusImages();

            _babyBombshellContainer = _rootView.FindViewById<LinearLayout>(Resource.Id.baby_bombshell_container);
            var titleTextView = _rootView.FindViewById<TextView>(Resource.Id.title);
            var summaryTextView = _rootView.FindViewById<TextView>(Resource.Id.textview_summary);
            var checkTextView = _rootView.FindViewById<TextView>(Resource.Id.check_this_week);

            var logoImageView = _rootView.FindViewById<ImageView>(Resource.Id.home_logo);
            // The handler is removed before it is added, so repeated PopulateView calls on the
            // same view leave exactly one handler attached.
            logoImageView.Click -= logo_Click;
            logoImageView.Click += logo_Click;

            titleTextView.Text = _currentWeek.Title;
            summaryTextView.Text = _currentWeek.Text;

            titleTextView.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            summaryTextView.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);
            checkTextView.SetTypeface(FontFactory.GetTypeface(Context), TypefaceStyle.Normal);

            _pagerContainer = _rootView.FindViewById<LinearLayout>(Resource.Id.view_pager_layout);

            GetListDataForCurrentWeek();
            GetEventDataForCurrentWeek();
            PopulateCards();
            RenderPips();

            // The old pager is removed from the container before the new one is added, so the
            // container only ever holds one pager.
            _pagerContainer.RemoveAllViews();

            // Detaches the adapter from the old pager. An IllegalStateException thrown during this
            // is swallowed so the rebuild can continue.
            if (_mPager != null)
            {
                if (_mPager.Adapter != null)
                {
                    try
                    {
                        _mPager.Adapter = null;
                    }
                    catch (Java.Lang.IllegalStateException)
                    {
                        // Android is dumb due to https://code.google.com/p/android/issues/detail?id=38228
                    }
                }

                _mPager = null;
            }

            // A new pager is created from the root view's context, with the same fixed id of 100
            // on every rebuild.
            _mPager = new ViewPager(_rootView.Context) { Id = 100 };
            
            // The adapter receives the _frags list that PopulateCards has just filled, using the
            // fragment manager of the activity kept in OnAttach.
            _mPagerAdapter = new HomePagerAdapter(_myContext.SupportFragmentManager, _frags);
            _mPager.Adapter = _mPagerAdapter;
            
            // Keeps up to two pages on each side of the current page alive.
            _mPager.OffscreenPageLimit = 2;
            _mPager.OverScrollMode = OverScrollMode.Never;
            // This fragment receives the scroll, state and selection callbacks for the new pager.
            _mPager.AddOnPageChangeListener(this);
            // Starts on page 0, the clear card. This matches the pip that AddPip(true) marked as
            // selected.
            _mPager.SetCurrentItem(0, true);
            _mPager.Adapter.NotifyDataSetChanged();
            
            _pagerContainer.AddView(_mPager);
            
            _pagerContainer.RequestLayout();
        }

        /// <summary>
        /// Only records a tracking event; it does not change the displayed week.
        /// </summary>
        void logo_Click(object sender, EventArgs e)
        {
            GaTracking.GaTrackEvent(Resource.String.home_ga_event_category_navigation, Context, null, Resources.GetString(Resource.String.home_ga_event_reset));
        }

        /// <summary>
        /// Runs after OnCreateView, so PopulateView has normally set _pagerContainer by now. It is
        /// still null when there was no current week, which is why the null-conditional call is
        /// used.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            _pagerContainer?.RequestLayout();
            base.OnViewCreated(view, savedInstanceState);
        }

        private void GetListDataForCurrentWeek()
        {
            var list = AppContext.MyOrganiserRepository.GetListByContentId(_currentWeek.Todo);

            if ((list != null) && !list.Deleted) {
                _currentWeek.TodoList = list;

                var count = AppContext.MyOrganiserRepository.GetListItems(list).Count(x => x.Completed == false);

                _currentWeek.TodoCount = count.ToString();
            }
        }

        /// <summary>
        /// Events are sorted newest first, so the latest event inside the window from now to seven
        /// days ahead is checked first. That event decides the outcome even when it has no
        /// ContentId, in which case the method returns without setting anything. Only when no event
        /// falls in the window does the week's Reminder content id supply the event.
        /// </summary>
        void GetEventDataForCurrentWeek()
        {
            foreach (var e in AppContext.MyOrganiserRepository.GetEventsList().OrderByDescending(x => x.EventDateTime))
            {
                // The lower bound is inclusive and the upper bound exclusive. For example, with
                // events 2 and 5 days ahead that both have content ids, the one 5 days ahead is
                // chosen.
                if (e.EventDateTime >= DateTime.Now && e.EventDateTime < DateTime.Now.AddDays(7))
                {
                    if(!string.IsNullOrEmpty(e.ContentId))
                        _currentWeek.ReminderEvent = e;
                    return;
                }
            }

            var myorgEvent = AppContext.MyOrganiserRepository.GetEventByContentId(_currentWeek.Reminder);

            if ((myorgEvent != null) && !myorgEvent.Deleted)
                _currentWeek.ReminderEvent = myorgEvent;
        }

        /// <summary>
        /// Empties the pip container and re-adds every pip, tagging each with its index (0, 1, 2,
        /// and so on) so the order matches the pages.
        /// </summary>
        void RenderPips()
        {
            _pipsView = _rootView.FindViewById<LinearLayout>(Resource.Id.pips);
            _pipsView.RemoveAllViews();

            var count = 0;

            foreach (var item in _pips)
            {
                item.Tag = count;
                _pipsView.AddView(item);
                count++;
            }
        }

        /// <summary>
        /// The clear card is always first and is the only card whose pip starts selected. The
        /// others follow in a fixed order, each with its own pip, so _frags and _pips stay the same
        /// length. A text field counts as absent when it is null, empty or "0". For example, a week
        /// with only tip and careline text gets three pages (clear, tip, careline) and three pips.
        /// </summary>
        void PopulateCards()
        {
            _pips.Clear();
            _frags.Clear();

            _frags.Add(_cardClear);
            AddPip(true);

            if (!string.IsNullOrEmpty(_currentWeek.DevelopmentArticleHtml) && _currentWeek.DevelopmentArticleHtml != "0")
            {
                _cardDevelopment.Week = _currentWeek;
                _frags.Add(_cardDevelopment);
                AddPip();
            }

            if (!string.IsNullOrEmpty(_currentWeek.AdviceArticleText) && _currentWeek.AdviceArticleText != "0")
            {
                _cardAdvice.Week = _currentWeek;
                _frags.Add(_cardAdvice);
                AddPip();
            }

            if (!string.IsNullOrEmpty(_currentWeek.TipText) && _currentWeek.TipText != "0")
            {
                _cardTip.Week = _currentWeek;
                _frags.Add(_cardTip);
                AddPip();
            }

            if (!string.IsNullOrEmpty(_currentWeek.YoutubeUrl) && _currentWeek.YoutubeUrl != "0")
            {
                _cardVideo.Week = _currentWeek;
                _frags.Add(_cardVideo);
                AddPip();
            }

            // Besides the week, the event and list cards also receive the organiser repository.
            if (_currentWeek.ReminderEvent != null)
            {
                _cardEvent.MyOrgRepo = AppContext.MyOrganiserRepository;
                _cardEvent.Week = _currentWeek;
                _frags.Add(_cardEvent);
                AddPip();
            }

            if (_currentWeek.TodoList != null)
            {
                _cardList.MyOrgRepo = AppContext.MyOrganiserRepository;
                _cardList.Week = _currentWeek;
                _frags.Add(_cardList);
                AddPip();
            }

            if (_currentWeek.ShowTelverel)
            {
                _cardTelverel.Week = _currentWeek;
                _frags.Add(_cardTelverel);
                AddPip();
            }

            // The rate card needs both the week's ShowRate flag and AppReviewService.ShowReview()
            // to return true.
            if (_currentWeek.ShowRate && AppReviewService.ShowReview())
            {
                _cardRate.Week = _currentWeek;
                _frags.Add(_cardRate);
                AddPip();
            }

            if (!string.IsNullOrEmpty(_currentWeek.CarelineTitle) && _currentWeek.CarelineTitle != "0") {
                _cardCareline.Week = _currentWeek;
                _frags.Add(_cardCareline);
                AddPip();
            }
        }

        /// <summary>
        /// Builds one pip, using the selected image when isOn is true. The 100×100 size given to
        /// the constructor is overwritten, so each pip ends up 28×28 pixels with 14-pixel margins,
        /// taking 56 pixels in each direction.
        /// </summary>
        void AddPip(bool isOn = false)
        {
            var imageView = new ImageView(Context);

            imageView.SetImageResource(isOn ? Resource.Drawable.pageindicator_selected : Resource.Drawable.pageindicator);

            var layoutParams = new LinearLayout.LayoutParams(100, 100);
            layoutParams.SetMargins(14, 14, 14, 14);
            layoutParams.Height = 28;
            layoutParams.Width = 28;

            imageView.LayoutParameters = layoutParams;
            _pips.Add(imageView);
        }

        /// <summary>
        /// Walks the pip container's children and shows the selected image only at the given
        /// position. It relies on the container holding ImageViews in page order, as RenderPips
        /// leaves it.
        /// </summary>
        void UpdatePips(int position)
        {
            for (var i = 0; i < _pipsView.ChildCount; i++)
                ((ImageView)_pipsView.GetChildAt(i)).SetImageResource(i == position ? Resource.Drawable.pageindicator_selected : Resource.Drawable.pageindicator);
        }

        /// <summary>
        /// Without a user pick, the first loaded week becomes current and its number is saved as
        /// _eddWeek, or 0 when the list is empty. With a pick, the first week with that number
        /// becomes current, or null if none matches. AppContext.CurrentWeekNo changes only when a
        /// week is found; otherwise it keeps its previous value.
        /// </summary>
        void SetWeek()
        {
            if (_userSpecifiedWeek == 0)
            {
                _currentWeek = _weeks.FirstOrDefault();
                _eddWeek = _currentWeek?.WeekNo ?? 0;
            }
            else
            {
                _currentWeek = _weeks.FirstOrDefault(x => x.WeekNo == _userSpecifiedWeek);
            }

            if (_currentWeek != null) AppContext.CurrentWeekNo = _currentWeek.WeekNo;
        }

        /// <summary>
        /// Looks up the picker views in the newly inflated layout and hooks up their click
        /// handlers. It runs once per OnCreateView and always on freshly inflated views, so
        /// handlers do not pile up on one button. _weekButtons is rebuilt in order: the 1To4
        /// button, then weeks 5 to 41.
        /// </summary>
        void PrepareWeekSelector()
        {
            _weekSelector = _rootView.FindViewById<LinearLayout>(Resource.Id.week_selector);

            _weekSelectorClose = _rootView.FindViewById<ImageButton>(Resource.Id.week_selector_close_btn);
            _weekSelectorClose.Click += _weekSelectorClose_Click;

            _weekSelectorButton = _rootView.FindViewById<ImageButton>(Resource.Id.week_selector_button);
            _weekSelectorButton.Click += weekSelectorButton_Click;

            _wkBtn1To4 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn1To4);
            _wkBtn5 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn5);
            _wkBtn6 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn6);
            _wkBtn7 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn7);
            _wkBtn8 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn8);
            _wkBtn9 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn9);
            _wkBtn10 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn10);
            _wkBtn11 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn11);
            _wkBtn12 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn12);
            _wkBtn13 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn13);
            _wkBtn14 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn14);
            _wkBtn15 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn15);
            _wkBtn16 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn16);
            _wkBtn17 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn17);
            _wkBtn18 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn18);
            _wkBtn19 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn19);
            _wkBtn20 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn20);
            _wkBtn21 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn21);
            _wkBtn22 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn22);
            _wkBtn23 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn23);
            _wkBtn24 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn24);
            _wkBtn25 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn25);
            _wkBtn26 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn26);
            _wkBtn27 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn27);
            _wkBtn28 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn28);
            _wkBtn29 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn29);
            _wkBtn30 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn30);
            _wkBtn31 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn31);
            _wkBtn32 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn32);
            _wkBtn33 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn33);
            _wkBtn34 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn34);
            _wkBtn35 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn35);
            _wkBtn36 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn36);
            _wkBtn37 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn37);
            _wkBtn38 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn38);
            _wkBtn39 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn39);
            _wkBtn40 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn40);
            _wkBtn41 = _rootView.FindViewById<ImageButton>(Resource.Id.wkBtn41);

            _weekButtons.Clear();
            _weekButtons.Add(_wkBtn1To4);
            _weekButtons.Add(_wkBtn5);
            _weekButtons.Add(_wkBtn6);
            _weekButtons.Add(_wkBtn7);
            _weekButtons.Add(_wkBtn8);
            _weekButtons.Add(_wkBtn9);
            _weekButtons.Add(_wkBtn10);
            _weekButtons.Add(_wkBtn11);
            _weekButtons.Add(_wkBtn12);
            _weekButtons.Add(_wkBtn13);
            _weekButtons.Add(_wkBtn14);
            _weekButtons.Add(_wkBtn15);
            _weekButtons.Add(_wkBtn16);
            _weekButtons.Add(_wkBtn17);
            _weekButtons.Add(_wkBtn18);
            _weekButtons.Add(_wkBtn19);
            _weekButtons.Add(_wkBtn20);
            _weekButtons.Add(_wkBtn21);
            _weekButtons.Add(_wkBtn22);
            _weekButtons.Add(_wkBtn23);
            _weekButtons.Add(_wkBtn24);
            _weekButtons.Add(_wkBtn25);
            _weekButtons.Add(_wkBtn26);
            _weekButtons.Add(_wkBtn27);
            _weekButtons.Add(_wkBtn28);
            _weekButtons.Add(_wkBtn29);
            _weekButtons.Add(_wkBtn30);
            _weekButtons.Add(_wkBtn31);
            _weekButtons.Add(_wkBtn32);
            _weekButtons.Add(_wkBtn33);
            _weekButtons.Add(_wkBtn34);
            _weekButtons.Add(_wkBtn35);
            _weekButtons.Add(_wkBtn36);
            _weekButtons.Add(_wkBtn37);
            _weekButtons.Add(_wkBtn38);
            _weekButtons.Add(_wkBtn39);
            _weekButtons.Add(_wkBtn40);
            _weekButtons.Add(_wkBtn41);

            _wkBtn1To4.Click += wkBtn_Click;
            _wkBtn5.Click += wkBtn_Click;
            _wkBtn6.Click += wkBtn_Click;
            _wkBtn7.Click += wkBtn_Click;
            _wkBtn8.Click += wkBtn_Click;
            _wkBtn9.Click += wkBtn_Click;
            _wkBtn10.Click += wkBtn_Click;
            _wkBtn11.Click += wkBtn_Click;
            _wkBtn12.Click += wkBtn_Click;
            _wkBtn13.Click += wkBtn_Click;
            _wkBtn14.Click += wkBtn_Click;
            _wkBtn15.Click += wkBtn_Click;
            _wkBtn16.Click += wkBtn_Click;
            _wkBtn17.Click += wkBtn_Click;
            _wkBtn18.Click += wkBtn_Click;
            _wkBtn19.Click += wkBtn_Click;
            _wkBtn20.Click += wkBtn_Click;
            _wkBtn21.Click += wkBtn_Click;
            _wkBtn22.Click += wkBtn_Click;
            _wkBtn23.Click += wkBtn_Click;
            _wkBtn24.Click += wkBtn_Click;
            _wkBtn25.Click += wkBtn_Click;
            _wkBtn26.Click += wkBtn_Click;
            _wkBtn27.Click += wkBtn_Click;
            _wkBtn28.Click += wkBtn_Click;
            _wkBtn29.Click += wkBtn_Click;
            _wkBtn30.Click += wkBtn_Click;
            _wkBtn31.Click += wkBtn_Click;
            _wkBtn32.Click += wkBtn_Click;
            _wkBtn33.Click += wkBtn_Click;
            _wkBtn34.Click += wkBtn_Click;
            _wkBtn35.Click += wkBtn_Click;
            _wkBtn36.Click += wkBtn_Click;
            _wkBtn37.Click += wkBtn_Click;
            _wkBtn38.Click += wkBtn_Click;
            _wkBtn39.Click += wkBtn_Click;
            _wkBtn40.Click += wkBtn_Click;
            _wkBtn41.Click += wkBtn_Click;
        }

        /// <summary>
        /// Each button gets its "b" image when its week number is greater than _eddWeek, and its
        /// "a" image otherwise. With _eddWeek at 20, buttons 5 to 20 get "a" and buttons 21 to 41
        /// get "b". The 1To4 button is compared against 1, so it shows "b" only when _eddWeek is 0,
        /// as happens when no weeks were loaded.
        /// </summary>
        void SetWeekButtons()
        {
            _wkBtn1To4.SetImageDrawable((1 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._2_4_b_cal_button) : Resources.GetDrawable(Resource.Drawable._2_4_a_cal_button));
            _wkBtn5.SetImageDrawable((5 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._5_b_cal_button) : Resources.GetDrawable(Resource.Drawable._5_a_cal_button));
            _wkBtn6.SetImageDrawable((6 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._6_b_cal_button) : Resources.GetDrawable(Resource.Drawable._6_a_cal_button));
            _wkBtn7.SetImageDrawable((7 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._7_b_cal_button) : Resources.GetDrawable(Resource.Drawable._7_a_cal_button));
            _wkBtn8.SetImageDrawable((8 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._8_b_cal_button) : Resources.GetDrawable(Resource.Drawable._8_a_cal_button));
            _wkBtn9.SetImageDrawable((9 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._9_b_cal_button) : Resources.GetDrawable(Resource.Drawable._9_a_cal_button));
            _wkBtn10.SetImageDrawable((10 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._10_b_cal_button) : Resources.GetDrawable(Resource.Drawable._10_a_cal_button));
            _wkBtn11.SetImageDrawable((11 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._11_b_cal_button) : Resources.GetDrawable(Resource.Drawable._11_a_cal_button));
            _wkBtn12.SetImageDrawable((12 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._12_b_cal_button) : Resources.GetDrawable(Resource.Drawable._12_a_cal_button));
            _wkBtn13.SetImageDrawable((13 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._13_b_cal_button) : Resources.GetDrawable(Resource.Drawable._13_a_cal_button));
            _wkBtn14.SetImageDrawable((14 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._14_b_cal_button) : Resources.GetDrawable(Resource.Drawable._14_a_cal_button));
            _wkBtn15.SetImageDrawable((15 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._15_b_cal_button) : Resources.GetDrawable(Resource.Drawable._15_a_cal_button));
            _wkBtn16.SetImageDrawable((16 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._16_b_cal_button) : Resources.GetDrawable(Resource.Drawable._16_a_cal_button));
            _wkBtn17.SetImageDrawable((17 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._17_b_cal_button) : Resources.GetDrawable(Resource.Drawable._17_a_cal_button));
            _wkBtn18.SetImageDrawable((18 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._18_b_cal_button) : Resources.GetDrawable(Resource.Drawable._18_a_cal_button));
            _wkBtn19.SetImageDrawable((19 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._19_b_cal_button) : Resources.GetDrawable(Resource.Drawable._19_a_cal_button));
            _wkBtn20.SetImageDrawable((20 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._20_b_cal_button) : Resources.GetDrawable(Resource.Drawable._20_a_cal_button));
            _wkBtn21.SetImageDrawable((21 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._21_b_cal_button) : Resources.GetDrawable(Resource.Drawable._21_a_cal_button));
            _wkBtn22.SetImageDrawable((22 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._22_b_cal_button) : Resources.GetDrawable(Resource.Drawable._22_a_cal_button));
            _wkBtn23.SetImageDrawable((23 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._23_b_cal_button) : Resources.GetDrawable(Resource.Drawable._23_a_cal_button));
            _wkBtn24.SetImageDrawable((24 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._24_b_cal_button) : Resources.GetDrawable(Resource.Drawable._24_a_cal_button));
            _wkBtn25.SetImageDrawable((25 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._25_b_cal_button) : Resources.GetDrawable(Resource.Drawable._25_a_cal_button));
            _wkBtn26.SetImageDrawable((26 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._26_b_cal_button) : Resources.GetDrawable(Resource.Drawable._26_a_cal_button));
            _wkBtn27.SetImageDrawable((27 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._27_b_cal_button) : Resources.GetDrawable(Resource.Drawable._27_a_cal_button));
            _wkBtn28.SetImageDrawable((28 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._28_b_cal_button) : Resources.GetDrawable(Resource.Drawable._28_a_cal_button));
            _wkBtn29.SetImageDrawable((29 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._29_b_cal_button) : Resources.GetDrawable(Resource.Drawable._29_a_cal_button));
            _wkBtn30.SetImageDrawable((30 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._30_b_cal_button) : Resources.GetDrawable(Resource.Drawable._30_a_cal_button));
            _wkBtn31.SetImageDrawable((31 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._31_b_cal_button) : Resources.GetDrawable(Resource.Drawable._31_a_cal_button));
            _wkBtn32.SetImageDrawable((32 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._32_b_cal_button) : Resources.GetDrawable(Resource.Drawable._32_a_cal_button));
            _wkBtn33.SetImageDrawable((33 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._33_b_cal_button) : Resources.GetDrawable(Resource.Drawable._33_a_cal_button));
            _wkBtn34.SetImageDrawable((34 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._34_b_cal_button) : Resources.GetDrawable(Resource.Drawable._34_a_cal_button));
            _wkBtn35.SetImageDrawable((35 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._35_b_cal_button) : Resources.GetDrawable(Resource.Drawable._35_a_cal_button));
            _wkBtn36.SetImageDrawable((36 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._36_b_cal_button) : Resources.GetDrawable(Resource.Drawable._36_a_cal_button));
            _wkBtn37.SetImageDrawable((37 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._37_b_cal_button) : Resources.GetDrawable(Resource.Drawable._37_a_cal_button));
            _wkBtn38.SetImageDrawable((38 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._38_b_cal_button) : Resources.GetDrawable(Resource.Drawable._38_a_cal_button));
            _wkBtn39.SetImageDrawable((39 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._39_b_cal_button) : Resources.GetDrawable(Resource.Drawable._39_a_cal_button));
            _wkBtn40.SetImageDrawable((40 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._40_b_cal_button) : Resources.GetDrawable(Resource.Drawable._40_a_cal_button));
            _wkBtn41.SetImageDrawable((41 > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._41_b_cal_button) : Resources.GetDrawable(Resource.Drawable._41_a_cal_button));
        }

        /// <summary>
        /// Repaints every button by the due-week rule, then highlights the button whose tag equals
        /// the current week number. It passes 0 as the old week so no button is restored. Nothing
        /// is highlighted when there is no current week.
        /// </summary>
        void SetCurrentWeekButtons()
        {
            SetWeekButtons();

            foreach (var btn in _weekButtons)
            {
                // Each button's tag is parsed here, so every picker button must carry numeric text
                // as its tag.
                if (_currentWeek != null && Convert.ToInt32(btn.Tag.ToString()) == _currentWeek.WeekNo)
                {
                    SetWeekButtonImages(_currentWeek.WeekNo, 0, btn);
                }
            }
        }

        /// <summary>
        /// Works in three steps: set the focus image for the new week on the picker button, set the
        /// "on" image on the given button, then restore the old week's button to its "a" or "b"
        /// image. Weeks 1 to 4 share the 2_4 images and _wkBtn1To4. Week numbers outside 1 to 41
        /// skip the matching step, and the default old week of 0 restores nothing.
        /// </summary>
        void SetWeekButtonImages(int newWeekNo, int oldWeekNo = 0, ImageButton button = null)
        {
            switch (newWeekNo)
            {
                case 1:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_focus));
                    break;
                case 2:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_focus));
                    break;
                case 3:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_focus));
                    break;
                case 4:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_focus));
                    break;
                case 5:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._5_cal_focus));
                    break;
                case 6:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._6_cal_focus));
                    break;
                case 7:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._7_cal_focus));
                    break;
                case 8:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._8_cal_focus));
                    break;
                case 9:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._9_cal_focus));
                    break;
                case 10:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._10_cal_focus));
                    break;
                case 11:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._11_cal_focus));
                    break;
                case 12:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._12_cal_focus));
                    break;
                case 13:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._13_cal_focus));
                    break;
                case 14:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._14_cal_focus));
                    break;
                case 15:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._15_cal_focus));
                    break;
                case 16:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._16_cal_focus));
                    break;
                case 17:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._17_cal_focus));
                    break;
                case 18:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._18_cal_focus));
                    break;
                case 19:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._19_cal_focus));
                    break;
                case 20:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._20_cal_focus));
                    break;
                case 21:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._21_cal_focus));
                    break;
                case 22:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._22_cal_focus));
                    break;
                case 23:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._23_cal_focus));
                    break;
                case 24:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._24_cal_focus));
                    break;
                case 25:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._25_cal_focus));
                    break;
                case 26:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._26_cal_focus));
                    break;
                case 27:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._27_cal_focus));
                    break;
                case 28:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._28_cal_focus));
                    break;
                case 29:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._29_cal_focus));
                    break;
                case 30:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._30_cal_focus));
                    break;
                case 31:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._31_cal_focus));
                    break;
                case 32:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._32_cal_focus));
                    break;
                case 33:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._33_cal_focus));
                    break;
                case 34:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._34_cal_focus));
                    break;
                case 35:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._35_cal_focus));
                    break;
                case 36:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._36_cal_focus));
                    break;
                case 37:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._37_cal_focus));
                    break;
                case 38:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._38_cal_focus));
                    break;
                case 39:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._39_cal_focus));
                    break;
                case 40:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._40_cal_focus));
                    break;
                case 41:
                    _weekSelectorButton.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._41_cal_focus));
                    break;
                default:
                    break;
            }

            // The button argument is dereferenced for every week from 1 to 41, so callers must
            // pass a non-null button whenever newWeekNo is in that range.
            switch (newWeekNo)
            {
                case 1:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_on));
                    break;
                case 2:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_on));
                    break;
                case 3:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_on));
                    break;
                case 4:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._2_4_cal_on));
                    break;
                case 5:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._5_cal_on));
                    break;
                case 6:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._6_cal_on));
                    break;
                case 7:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._7_cal_on));
                    break;
                case 8:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._8_cal_on));
                    break;
                case 9:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._9_cal_on));
                    break;
                case 10:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._10_cal_on));
                    break;
                case 11:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._11_cal_on));
                    break;
                case 12:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._12_cal_on));
                    break;
                case 13:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._13_cal_on));
                    break;
                case 14:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._14_cal_on));
                    break;
                case 15:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._15_cal_on));
                    break;
                case 16:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._16_cal_on));
                    break;
                case 17:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._17_cal_on));
                    break;
                case 18:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._18_cal_on));
                    break;
                case 19:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._19_cal_on));
                    break;
                case 20:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._20_cal_on));
                    break;
                case 21:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._21_cal_on));
                    break;
                case 22:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._22_cal_on));
                    break;
                case 23:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._23_cal_on));
                    break;
                case 24:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._24_cal_on));
                    break;
                case 25:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._25_cal_on));
                    break;
                case 26:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._26_cal_on));
                    break;
                case 27:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._27_cal_on));
                    break;
                case 28:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._28_cal_on));
                    break;
                case 29:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._29_cal_on));
                    break;
                case 30:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._30_cal_on));
                    break;
                case 31:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._31_cal_on));
                    break;
                case 32:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._32_cal_on));
                    break;
                case 33:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._33_cal_on));
                    break;
                case 34:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._34_cal_on));
                    break;
                case 35:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._35_cal_on));
                    break;
                case 36:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._36_cal_on));
                    break;
                case 37:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._37_cal_on));
                    break;
                case 38:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._38_cal_on));
                    break;
                case 39:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._39_cal_on));
                    break;
                case 40:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._40_cal_on));
                    break;
                case 41:
                    button.SetImageDrawable(Resources.GetDrawable(Resource.Drawable._41_cal_on));
                    break;
                default:
                    break;
            }

            // The restored button uses the old week number in the comparison. For example, with
            // old week 24 and _eddWeek 20, 24 is greater than 20, so the "b" image is used. For
            // old weeks 1 to 4 the 1To4 button compares the actual old week rather than 1.
            switch (oldWeekNo)
            {
                case 1:
                    _wkBtn1To4.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._2_4_b_cal_button) : Resources.GetDrawable(Resource.Drawable._2_4_a_cal_button));
                    break;
                case 2:
                    _wkBtn1To4.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._2_4_b_cal_button) : Resources.GetDrawable(Resource.Drawable._2_4_a_cal_button));
                    break;
                case 3:
                    _wkBtn1To4.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._2_4_b_cal_button) : Resources.GetDrawable(Resource.Drawable._2_4_a_cal_button));
                    break;
                case 4:
                    _wkBtn1To4.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._2_4_b_cal_button) : Resources.GetDrawable(Resource.Drawable._2_4_a_cal_button));
                    break;
                case 5:
                    _wkBtn5.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._5_b_cal_button) : Resources.GetDrawable(Resource.Drawable._5_a_cal_button));
                    break;
                case 6:
                    _wkBtn6.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._6_b_cal_button) : Resources.GetDrawable(Resource.Drawable._6_a_cal_button));
                    break;
                case 7:
                    _wkBtn7.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._7_b_cal_button) : Resources.GetDrawable(Resource.Drawable._7_a_cal_button));
                    break;
                case 8:
                    _wkBtn8.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._8_b_cal_button) : Resources.GetDrawable(Resource.Drawable._8_a_cal_button));
                    break;
                case 9:
                    _wkBtn9.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._9_b_cal_button) : Resources.GetDrawable(Resource.Drawable._9_a_cal_button));
                    break;
                case 10:
                    _wkBtn10.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._10_b_cal_button) : Resources.GetDrawable(Resource.Drawable._10_a_cal_button));
                    break;
                case 11:
                    _wkBtn11.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._11_b_cal_button) : Resources.GetDrawable(Resource.Drawable._11_a_cal_button));
                    break;
                case 12:
                    _wkBtn12.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._12_b_cal_button) : Resources.GetDrawable(Resource.Drawable._12_a_cal_button));
                    break;
                case 13:
                    _wkBtn13.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._13_b_cal_button) : Resources.GetDrawable(Resource.Drawable._13_a_cal_button));
                    break;
                case 14:
                    _wkBtn14.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._14_b_cal_button) : Resources.GetDrawable(Resource.Drawable._14_a_cal_button));
                    break;
                case 15:
                    _wkBtn15.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._15_b_cal_button) : Resources.GetDrawable(Resource.Drawable._15_a_cal_button));
                    break;
                case 16:
                    _wkBtn16.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._16_b_cal_button) : Resources.GetDrawable(Resource.Drawable._16_a_cal_button));
                    break;
                case 17:
                    _wkBtn17.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._17_b_cal_button) : Resources.GetDrawable(Resource.Drawable._17_a_cal_button));
                    break;
                case 18:
                    _wkBtn18.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._18_b_cal_button) : Resources.GetDrawable(Resource.Drawable._18_a_cal_button));
                    break;
                case 19:
                    _wkBtn19.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._19_b_cal_button) : Resources.GetDrawable(Resource.Drawable._19_a_cal_button));
                    break;
                case 20:
                    _wkBtn20.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._20_b_cal_button) : Resources.GetDrawable(Resource.Drawable._20_a_cal_button));
                    break;
                case 21:
                    _wkBtn21.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._21_b_cal_button) : Resources.GetDrawable(Resource.Drawable._21_a_cal_button));
                    break;
                case 22:
                    _wkBtn22.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._22_b_cal_button) : Resources.GetDrawable(Resource.Drawable._22_a_cal_button));
                    break;
                case 23:
                    _wkBtn23.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._23_b_cal_button) : Resources.GetDrawable(Resource.Drawable._23_a_cal_button));
                    break;
                case 24:
                    _wkBtn24.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._24_b_cal_button) : Resources.GetDrawable(Resource.Drawable._24_a_cal_button));
                    break;
                case 25:
                    _wkBtn25.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._25_b_cal_button) : Resources.GetDrawable(Resource.Drawable._25_a_cal_button));
                    break;
                case 26:
                    _wkBtn26.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._26_b_cal_button) : Resources.GetDrawable(Resource.Drawable._26_a_cal_button));
                    break;
                case 27:
                    _wkBtn27.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._27_b_cal_button) : Resources.GetDrawable(Resource.Drawable._27_a_cal_button));
                    break;
                case 28:
                    _wkBtn28.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._28_b_cal_button) : Resources.GetDrawable(Resource.Drawable._28_a_cal_button));
                    break;
                case 29:
                    _wkBtn29.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._29_b_cal_button) : Resources.GetDrawable(Resource.Drawable._29_a_cal_button));
                    break;
                case 30:
                    _wkBtn30.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._30_b_cal_button) : Resources.GetDrawable(Resource.Drawable._30_a_cal_button));
                    break;
                case 31:
                    _wkBtn31.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._31_b_cal_button) : Resources.GetDrawable(Resource.Drawable._31_a_cal_button));
                    break;
                case 32:
                    _wkBtn32.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._32_b_cal_button) : Resources.GetDrawable(Resource.Drawable._32_a_cal_button));
                    break;
                case 33:
                    _wkBtn33.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._33_b_cal_button) : Resources.GetDrawable(Resource.Drawable._33_a_cal_button));
                    break;
                case 34:
                    _wkBtn34.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._34_b_cal_button) : Resources.GetDrawable(Resource.Drawable._34_a_cal_button));
                    break;
                case 35:
                    _wkBtn35.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._35_b_cal_button) : Resources.GetDrawable(Resource.Drawable._35_a_cal_button));
                    break;
                case 36:
                    _wkBtn36.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._36_b_cal_button) : Resources.GetDrawable(Resource.Drawable._36_a_cal_button));
                    break;
                case 37:
                    _wkBtn37.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._37_b_cal_button) : Resources.GetDrawable(Resource.Drawable._37_a_cal_button));
                    break;
                case 38:
                    _wkBtn38.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._38_b_cal_button) : Resources.GetDrawable(Resource.Drawable._38_a_cal_button));
                    break;
                case 39:
                    _wkBtn39.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._39_b_cal_button) : Resources.GetDrawable(Resource.Drawable._39_a_cal_button));
                    break;
                case 40:
                    _wkBtn40.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._40_b_cal_button) : Resources.GetDrawable(Resource.Drawable._40_a_cal_button));
                    break;
                case 41:
                    _wkBtn41.SetImageDrawable((oldWeekNo > _eddWeek) ? Resources.GetDrawable(Resource.Drawable._41_b_cal_button) : Resources.GetDrawable(Resource.Drawable._41_a_cal_button));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passed as the completion callback to AnimationCircularHide, so the host's navigation
        /// returns when the picker closes.
        /// </summary>
        void ShowNav()
        {
            ((RootTabActivity)Activity).ShowNav();
        }

        /// <summary>
        /// Only records the request. The jump to the development card and the full article happen
        /// in the next OnResume, by which time the pager exists.
        /// </summary>
        public void RequestDisplayWeekDevelopmentArticle()
        {
            _displayWeekDevelopmentArticle = true;
        }

        #region ViewPager.IOnPageChangeListener implementation
        /// <summary>
        /// Acts only when scrolling has settled. When page 1 settles, the blur fades in unless the
        /// blur layer's alpha is already 1. When page 0 settles, the focused photo returns. Any
        /// other page leaves the background as it is.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
            if (state != ViewPager.ScrollStateIdle || _mPager == null) return;

            if (_mPager.CurrentItem == 1 && _blurBg.Alpha < 1.0f)
            {
                ShowBlurBackground();
            }
            else if (_mPager.CurrentItem == 0)
            {
                ShowFocusBackground();
            }
        }

        /// <summary>
        /// While swiping from page 0 to page 1, position stays 0 and positionOffset rises from 0 to
        /// 1. The title block's alpha is 1 minus that offset, so halfway across it is 0.5. From
        /// page 1 onward the block stays hidden.
        /// </summary>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            if (position > 0)
            {
                _babyBombshellContainer.Alpha = 0.0f;
            }
            else
            {
                Activity.RunOnUiThread(() => { _babyBombshellContainer.Alpha = 1 - positionOffset; });
            }
        }

        /// <summary>
        /// Keeps the selected pip in step with the page the pager reports as selected.
        /// </summary>
        public void OnPageSelected(int position)
        {
            UpdatePips(position);
        }
        #endregion

        /// <summary>
        /// Queues GC.Collect on a thread-pool thread and returns at once, so the collection runs in
        /// the background. PopulateView calls it and SetFoetusImages calls it again, so each
        /// rebuild queues two collections.
        /// </summary>
        protected void CollectGarbage()
        {
            ThreadPool.QueueUserWorkItem(o => GC.Collect());
        }
    }
}
