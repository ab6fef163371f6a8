/*
 * Runs a contraction timer screen with a history list below it, all inside one scroll view. The
 * main button toggles on _isTimerRunning. Starting saves a new open contraction as
 * AppContext.ActiveContraction and starts a one-second tick that refreshes the elapsed text.
 * Ending stamps the end time, saves it, and refreshes the history and the averages. History and
 * averages are computed from the repository on thread-pool threads and then applied on the UI
 * thread. Layout, scroll and touch listeners fix section heights, switch the history header style,
 * and let the inner list scroll inside the outer scroll view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.IO;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Shared.Formatting;
using PreparingForBirth.Shared.Models;
using PreparingForBirth.Shared.Models.ContractionTimer;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Tracking;
using Uri = Android.Net.Uri;

namespace PreparingForBirth.Droid.Activities.ContractionTimer
{
    [Activity(Label = "Contraction timer", Theme = "@style/Theme.Absg2", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ContractionTimerActivity : SectionFragment, View.IOnLayoutChangeListener, View.IOnTouchListener, ViewTreeObserver.IOnScrollChangedListener
    {
        /// <summary>
        /// Header height in dip, subtracted from the scroll view height when sizing the history
        /// section. For example, at a display density of 2 it becomes 100 px, so a 1200 px scroll
        /// view gives a history section 1100 px tall.
        /// </summary>
        private const int HistoryHeaderHeight = 50;
        /// <summary>
        /// Adapter positions, read by DeleteItems through GetItemAtIndex. The list is recreated in
        /// InitView and emptied after every history reload, because positions can shift once the
        /// rows are rebuilt.
        /// </summary>
        public List<int> ItemsInEditMode;
        /// <summary>
        /// Decides whether the timer button ends or starts a contraction, and whether
        /// AssignUiElements restores the pause image and the pulse animation.
        /// </summary>
        private bool _isTimerRunning;
        /// <summary>
        /// Ticks every 1000 ms on a thread-pool thread, so its Elapsed handler has to post UI work
        /// through RunOnUiThread.
        /// </summary>
        private readonly System.Timers.Timer _contractionTimer;

        private View _timerView;
        private RelativeLayout _historyView;
        /// <summary>
        /// Width in minutes of the window used for the averages. It is loaded from the user record
        /// and written back when a new time frame is picked.
        /// </summary>
        private int _userCalculationMinutes;
        /// <summary>
        /// Time frame labels. TimeFrame_Change parses the first two characters of the chosen entry
        /// as the minutes, and the dialog preselects the entry equal to "&lt;n&gt; minutes".
        /// </summary>
        private string[] _timeFrameArray;

        /// <summary>
        /// The waters-broken record, or null when none exists. Its Start drives the underlined date
        /// text and the adapter's WatersBrokeDateTime.
        /// </summary>
        private Contraction _watersBroken;
        /// <summary>
        /// Hour and minute chosen in the time picker, held until the date picker callback builds
        /// the full DateTime.
        /// </summary>
        private int _watersHour;
        private int _watersMin;

        private HistoryAdapter _historyAdapter;
        /// <summary>
        /// The same list instance handed to the adapter, so reloads clear and refill it in place
        /// instead of replacing it.
        /// </summary>
        private List<ContractionViewModel> _historyContractionViewModels;

        private bool _isEditingHistory;
        /// <summary>
        /// Summed height of the list's laid-out rows. OnTouch compares it with the list container
        /// to decide whether the list should take over scrolling.
        /// </summary>
        private int _historyListItemsTotalHeight;
        /// <summary>
        /// The header style currently applied. It starts closed (false), and SetHistoryHeaderStyle
        /// does nothing when asked for the same state again.
        /// </summary>
        private bool _headerStateIsOpen;

        //Flags for layout
        private bool _hasSetStaticSizes;
        /// <summary>
        /// Each layout flag lets its one-time sizing step in OnLayoutChange run only once for this
        /// fragment instance.
        /// </summary>
        private bool _historyViewExpandedToRealHeight;
        /// <summary>
        /// Scroll position saved just before the history rows are swapped. The first later scroll
        /// event that moves away from it snaps back there.
        /// </summary>
        private int _lastScrollY;
        private bool _scrollToLastY;

        private readonly AlphaAnimation _fadeInOut;

        private ScrollView _rootScrollView;
        private LinearLayout _timerRootLinearLayout;
        private TextView _elapsedTextView;
        private TextView _numberOfContracts;
        private TextView _secondsLongTextView;
        private TextView _minutesApartTextView;
        private ImageView _animationImageView;
        private ImageView _animationBackgroundImageView;
        private ImageView _watersSelectArrow;
        private ImageView _timeFramesButton;
        private TextView _minutesSpinner;
        private ImageButton _timerButton;
        private RelativeLayout _historyHeaderRelativeLayout;
        private TextView _historyHeaderTextView;
        private ImageView _historyHeaderCutView;
        private ImageButton _historyBackImageButton;
        private ImageButton _historyEditImageButton;
        private ImageButton _historyShareImageButton;
        private ImageButton _historyClearAllImageButton;
        private ImageButton _historyAddImageButton;
        private TextView _historyWatersBrokenTimeTextView;
        private TextView _emptyText1TextView;
        private RelativeLayout _historyListRelativeLayout;
        private ListView _historyList;

        public ContractionTimerActivity()
        {
            TrackOpenClose = true;
            _isTimerRunning = false;
            // Created disabled; StartTimer and StopTimer switch it on and off while its 1000 ms
            // interval stays fixed.
            _contractionTimer = new System.Timers.Timer(1000) { Enabled = false };

            // Fades from 0 to 1 over one second and reverses forever, so one full pulse of the
            // button image lasts two seconds.
            _fadeInOut = new AlphaAnimation(0,1) {Duration = 1000, RepeatCount = Animation.Infinite, RepeatMode = RepeatMode.Reverse, FillBefore = true, FillAfter = true, FillEnabled = true, StartOffset = 0, Interpolator = new AccelerateInterpolator()};
        }

        #region Fragment life cycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = false;
        }

        /// <summary>
        /// The adapter is built over the new empty list before inflation. That list is later filled
        /// and cleared in place, never reassigned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _historyContractionViewModels = new List<ContractionViewModel>();
            _historyAdapter = new HistoryAdapter(Activity, _historyContractionViewModels, this);
            _timerView = inflater.Inflate(Resource.Layout.ContractionActivity, container, false);
            TrackingActivityNameValue = new NameValue(TrackingConstants.TrackAttributeArticleUrl, "telverel://contractionTimer");
            return _timerView;
        }

        /// <summary>
        /// Re-runs all view wiring on every resume. When a contraction is still active (it stays in
        /// AppContext while the screen is away), the tick is restarted so the elapsed time carries
        /// on.
        /// </summary>
        public override void OnResume()
        {
            Activity.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
            ((RootTabActivity)Activity).UpdateToolbar(Resource.String.contractionTimerLabel);
            ((RootTabActivity)Activity).UpdateTimerActivityTabIcon();

            if (AppContext.ActiveContraction != null)
            {
                InitView(true);
            }
            else
            {
                InitView();
            }
            base.OnResume();
        }

        /// <summary>
        /// Stops only the tick and leaves edit mode. AppContext.ActiveContraction is kept, so
        /// OnResume can restart the timer for the same contraction.
        /// </summary>
        public override void OnPause()
        {
            PauseActivity();
            ExitEdit();
            base.OnPause();
        }

        public override void OnStop()
        {
            PauseActivity();
            base.OnStop();
        }
        #endregion

        /// <summary>
        /// isResume is true only when a contraction is in progress, and only then is the timer
        /// started. The history always reloads in non-edit mode.
        /// </summary>
        private void InitView(bool isResume = false)
        {
            if (isResume)
            {
                AssignUiElements(true);
                StartTimer();
            }
            else
            {
                AssignUiElements(false);
            }

            ItemsInEditMode = new List<int>();
            PopulateHistoryList(false);
        }

        /// <summary>
        /// Called on every resume. Each handler and listener is removed before it is added, so
        /// repeated calls leave exactly one subscription from this code instead of stacking
        /// duplicates.
        /// </summary>
        private void AssignUiElements(bool isResume)
        {
            _userCalculationMinutes = AppContext.UserRepository.Get().ContractionCalcMinutes;

            _rootScrollView = _timerView.FindViewById<ScrollView>(Resource.Id.rootView);
            _rootScrollView.FillViewport = true;
            _rootScrollView.SmoothScrollingEnabled = true;
            _rootScrollView.RemoveOnLayoutChangeListener(this);
            _rootScrollView.AddOnLayoutChangeListener(this);
            _rootScrollView.ViewTreeObserver.RemoveOnScrollChangedListener(this);
            _rootScrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

            _timerRootLinearLayout = _timerView.FindViewById<LinearLayout>(Resource.Id.timerLinearLayout);
            _numberOfContracts = _timerView.FindViewById<TextView>(Resource.Id.numberOfContractionsTakingPlaceTextView);
            _elapsedTextView = _timerView.FindViewById<TextView>(Resource.Id.timerElapsedTextView);
            _secondsLongTextView = _timerView.FindViewById<TextView>(Resource.Id.averageSecondsLastTextView);
            _minutesApartTextView = _timerView.FindViewById<TextView>(Resource.Id.averageMinutesApartTextView);
            _animationImageView = _timerView.FindViewById<ImageView>(Resource.Id.animationImageView);
            _animationBackgroundImageView = _timerView.FindViewById<ImageView>(Resource.Id.animationBackground);
            _animationBackgroundImageView.SetLayerType(LayerType.Hardware, null);
            var labourButtonDrawable = Resources.GetDrawable(Resource.Drawable.contractionTimerButton);
            var labourButtonBackgroundDrawable = Resources.GetDrawable(Resource.Drawable.contractionTimerButtonBackground);
            _animationImageView.SetImageDrawable(labourButtonDrawable);
            _animationBackgroundImageView.SetImageDrawable(labourButtonBackgroundDrawable);


            _timeFramesButton = _timerView.FindViewById<ImageView>(Resource.Id.timeframesImageView);
            _timeFramesButton.Click -= TimeFramesButton_Click;
            _timeFramesButton.Click += TimeFramesButton_Click;

            // With no active contraction the default elapsed text is shown; otherwise the time
            // since the active contraction started.
            if (AppContext.ActiveContraction == null)
            {
                SetElapsedStartText();
            }
            else
            {
                _elapsedTextView.SetText(GetElapsedTime(), TextView.BufferType.Normal);
            }

            // Averages are computed only when the window holds at least one contraction; otherwise
            // the metric texts are left as they are.
            if (AppContext.ContractionRespository.GetContractionsForLastMinutes(_userCalculationMinutes).Any())
            {
                CalculateAverages(_userCalculationMinutes);
            }

            _timeFrameArray = AppContext.Resources.GetStringArray(Resource.Array.timeframesString_array);

            _timerButton = _timerView.FindViewById<ImageButton>(Resource.Id.timerButton);
            _timerButton.Click -= TimerButton_Click;
            _timerButton.Click += TimerButton_Click;

            _minutesSpinner = (TextView)_timerView.FindViewById(Resource.Id.minutesSpinner);
            _minutesSpinner.Click -= TimeFramesButton_Click;
            _minutesSpinner.Click += TimeFramesButton_Click;
            // The minutes label is written only on the non-resume path. On resume it keeps
            // whatever text it already has.
            if (!isResume)
            {
                _minutesSpinner.Text = string.Format(Resources.GetString(Resource.String.lasttMinutes), _userCalculationMinutes);
            }

            _historyView = _timerView.FindViewById<RelativeLayout>(Resource.Id.contractionHistoryRelativeLayout);
            _historyHeaderRelativeLayout = _historyView.FindViewById<RelativeLayout>(Resource.Id.contractionHistoryHeader);
            _historyHeaderCutView = _historyView.FindViewById<ImageView>(Resource.Id.bottomCutView);
            _historyHeaderTextView = _historyView.FindViewById<TextView>(Resource.Id.contractionHistoryTextView);
            _historyHeaderTextView.Clickable = true;
            _historyHeaderTextView.Click -= HistoryHeaderTextView_OnClick;
            _historyHeaderTextView.Click += HistoryHeaderTextView_OnClick;
            _historyBackImageButton = _historyView.FindViewById<ImageButton>(Resource.Id.contractionHistoryViewBackButton);
            _historyBackImageButton.Click -= HistoryBackImageButton_OnClick;
            _historyBackImageButton.Click += HistoryBackImageButton_OnClick;
            _historyEditImageButton = _historyView.FindViewById<ImageButton>(Resource.Id.contractionHistoryViewEditButton);
            _historyEditImageButton.Click -= HistoryEditImageButton_OnClick;
            _historyEditImageButton.Click += HistoryEditImageButton_OnClick;
            _historyShareImageButton = _historyView.FindViewById<ImageButton>(Resource.Id.contractionHistoryViewShareButton);
            _historyShareImageButton.Click -= HistoryShareImageButton_OnClick;
            _historyShareImageButton.Click += HistoryShareImageButton_OnClick;
            _historyClearAllImageButton = _historyView.FindViewById<ImageButton>(Resource.Id.contractionHistoryViewClearAllButton);
            _historyClearAllImageButton.Click -= HistoryClearAllImageButton_OnClick;
            _historyClearAllImageButton.Click += HistoryClearAllImageButton_OnClick;
            _historyAddImageButton = _historyView.FindViewById<ImageButton>(Resource.Id.contractionHistoryViewAddButton);
            _historyAddImageButton.Click -= HistoryAddImageButton_OnClick;
            _historyAddImageButton.Click += HistoryAddImageButton_OnClick;

            _watersSelectArrow = _historyView.FindViewById<ImageView>(Resource.Id.watersBrokenImageView);
            _watersSelectArrow.Click -= WatersBrokenButton_Click;
            _watersSelectArrow.Click += WatersBrokenButton_Click;

            _historyListRelativeLayout = _historyView.FindViewById<RelativeLayout>(Resource.Id.contractionHistoryListRelativeLayout);

            _emptyText1TextView = _historyView.FindViewById<TextView>(Resource.Id.contractionHistoryListEmptyText1);

            _historyWatersBrokenTimeTextView = _historyView.FindViewById<TextView>(Resource.Id.timeFramesTextView);
            _historyWatersBrokenTimeTextView.Click -= WatersBrokenButton_Click;
            _historyWatersBrokenTimeTextView.Click += WatersBrokenButton_Click;

            _historyList = _historyView.FindViewById<ListView>(Resource.Id.contractionHistoryListView);
            _historyList.Adapter = _historyAdapter;
            _historyList.RemoveOnLayoutChangeListener(this);
            _historyList.AddOnLayoutChangeListener(this);
            _historyList.ItemClick -= HistoryList_ItemClick;
            _historyList.ItemClick += HistoryList_ItemClick;
            _historyList.SetOnTouchListener(this);

            var emptyView = _historyView.FindViewById<LinearLayout>(Resource.Id.contractionHistoryListEmptyView);
            // The ListView shows this layout in place of rows whenever the adapter is empty.
            _historyList.EmptyView = emptyView;

            // Loads any saved waters-broken record so the underlined date reflects it at once.
            _watersBroken = AppContext.ContractionRespository.WatersBroken();
            SetWatersBrokenTimeText();

            SetFonts();

            _contractionTimer.Elapsed -= ContractionTimer_Elapsed;
            _contractionTimer.Elapsed += ContractionTimer_Elapsed;

            // Restores the running visuals when the fragment comes back with the timer flag still
            // set.
            if (_isTimerRunning)
            {
                _timerButton.SetImageResource(Resource.Drawable.timer_pause_selector);
                _animationImageView.StartAnimation(_fadeInOut);
            }
        }

        /// <summary>
        /// Open style hides the cut image and gives the header the plain content background. Closed
        /// style shows the cut and the active selector background. The early return stops repeated
        /// drawable loads from frequent scroll events.
        /// </summary>
        private void SetHistoryHeaderStyle(bool isOpen)
        {
            if (isOpen == _headerStateIsOpen) return;
            
            _headerStateIsOpen = isOpen;
            if (_headerStateIsOpen)
            {
                _historyHeaderCutView.Visibility = ViewStates.Gone;
                _historyHeaderRelativeLayout.Background = Resources.GetDrawable(Resource.Drawable.main_content_background);
            }
            else
            {
                _historyHeaderCutView.Visibility = ViewStates.Visible;
                _historyHeaderRelativeLayout.Background = Resources.GetDrawable(Resource.Drawable.contraction_history_header_selector_active);
            }
        }

        /// <summary>
        /// Renders every adapter row, not just the ones on screen. Each position gets a fresh row
        /// view, measured at exactly the list width with unbounded height, laid out, and captured
        /// from its drawing cache. The output height is the sum of the row heights: rows of 120,
        /// 120 and 80 px give a 320 px bitmap with rows drawn at 0, 120 and 240.
        /// </summary>
        private static Bitmap GetWholeListViewItemsToBitmap(View rootView, ListView listview, HistoryAdapter adapter)
        {
            var itemCount = adapter.Count;
            var allItemsHeight = 0;
            var bmps = new List<Bitmap>();

            for (var i = 0; i < itemCount; i++)
            {
                var childView = adapter.GetView(i, null, listview);
                childView.Measure(MeasureSpec.MakeMeasureSpec(listview.Width, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                childView.Layout(0, 0, childView.MeasuredWidth, childView.MeasuredHeight);
                childView.DrawingCacheEnabled = true;
                childView.BuildDrawingCache();
                bmps.Add(childView.GetDrawingCache(true));
                allItemsHeight += childView.MeasuredHeight;
            }

            var bigBitmap = Bitmap.CreateBitmap(listview.MeasuredWidth, allItemsHeight, Bitmap.Config.Argb8888);
            var bigCanvas = new Canvas(bigBitmap);
            var paint = new Paint();
            var iHeight = 0;

            rootView.DrawingCacheEnabled = true;
            rootView.BuildDrawingCache();
            // The root view's cached image is drawn at the origin before the rows are stacked from
            // the top.
            bigCanvas.DrawBitmap(rootView.GetDrawingCache(true), 0f, iHeight, paint);

            foreach (var bmp in bmps)
            {
                bigCanvas.DrawBitmap(bmp, 0f, iHeight, paint);
                iHeight += bmp.Height;
                // Each row bitmap is recycled right after it is drawn, so it cannot be reused
                // afterwards.
                bmp.Recycle();
            }

            return bigBitmap;
        }

        /// <summary>
        /// For every selected position, finds the contraction with the matching Id and deletes it.
        /// Ids with no match are skipped, and SingleOrDefault throws if two records share an Id.
        /// Afterwards the list reloads in edit mode and the averages are recomputed.
        /// </summary>
        public void DeleteItems()
        {
            foreach (var toDelete in ItemsInEditMode)
            {
                var contractionUiToDelete = _historyAdapter.GetItemAtIndex(toDelete);

                var contractionToDelete = AppContext.ContractionRespository.GetContractions().SingleOrDefault(x => x.Id == contractionUiToDelete.Id);
                if (contractionToDelete != null)
                {
                    AppContext.ContractionRespository.DeleteContraction(contractionToDelete);
                }
            }
            PopulateHistoryList(true);
            CalculateAverages(_userCalculationMinutes);
        }

        /// <summary>
        /// An empty list opens no confirmation dialog.
        /// </summary>
        private void ClearAllItems()
        {
            if (_historyAdapter.Count <= 0) { return; }
            DisplayClearAllDialog();
        }

        /// <summary>
        /// Deletes every record currently shown, including the waters-broken entry. That is why
        /// _watersBroken is reset and its text cleared before the list reloads in edit mode.
        /// </summary>
        private void DeleteAllItems()
        {
            foreach (var toDelete in _historyContractionViewModels)
            {
                var contractionToDelete = AppContext.ContractionRespository.GetContractions().SingleOrDefault(x => x.Id == toDelete.Id);
                if (contractionToDelete != null)
                {
                    AppContext.ContractionRespository.DeleteContraction(contractionToDelete);
                }
            }
            
            _watersBroken = null;
            SetWatersBrokenTimeText();
            PopulateHistoryList(true);
            CalculateAverages(_userCalculationMinutes);
        }

        /// <summary>
        /// Cancel and No only dismiss the dialog. Yes deletes everything first and then dismisses.
        /// </summary>
        private void DisplayClearAllDialog()
        {
            var dialog = new Dialog(Activity);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog.SetContentView(Resource.Layout.ConfirmDialog);

            var cancelImageButton = dialog.FindViewById<ImageButton>(Resource.Id.clearAllDialogCancel);
            var noButton = dialog.FindViewById<Button>(Resource.Id.clearAllDialogNoButton);
            var yesButton = dialog.FindViewById<Button>(Resource.Id.clearAllDialogYesButton);

            var typeFace = FontFactory.GetTypeface(AppContext);
            var rootLayout = dialog.FindViewById<LinearLayout>(Resource.Id.clearAllDialogRootView);
            rootLayout.SetViewTypeface();
            var confirmLabel = dialog.FindViewById<TextView>(Resource.Id.confirmTextView);
            confirmLabel.SetTypeface(typeFace, TypefaceStyle.Bold);

            cancelImageButton.Click += (sender, args) => dialog.Dismiss();
            noButton.Click += (sender, args) => dialog.Dismiss();
            yesButton.Click += (sender, args) =>
            {
                DeleteAllItems();
                dialog.Dismiss();
            };
            dialog.Show();
        }
        /// <summary>
        /// Edit mode shows Back, Clear all and Add. Normal mode shows Edit and Share. The two sets
        /// never appear together.
        /// </summary>
        private void DisplayActionButtons(bool isInEdit)
        {
            _isEditingHistory = isInEdit;

            if (_isEditingHistory)
            {
                _historyBackImageButton.Visibility = ViewStates.Visible;
                _historyEditImageButton.Visibility = ViewStates.Gone;
                _historyShareImageButton.Visibility = ViewStates.Gone;
                _historyClearAllImageButton.Visibility = ViewStates.Visible;
                _historyAddImageButton.Visibility = ViewStates.Visible;
            }
            else
            {
                _historyBackImageButton.Visibility = ViewStates.Gone;
                _historyEditImageButton.Visibility = ViewStates.Visible;
                _historyShareImageButton.Visibility = ViewStates.Visible;
                _historyClearAllImageButton.Visibility = ViewStates.Gone;
                _historyAddImageButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// An empty list dims Clear all to half opacity. The button stays clickable, but
        /// ClearAllItems returns early.
        /// </summary>
        private void SetClearAllButtonState()
        {
            _historyClearAllImageButton.Alpha = _historyAdapter.Count == 0 ? 0.5f : 1;
        }

        /// <summary>
        /// After the dialog saves, the history reloads in whatever edit mode is current and the
        /// averages are recomputed.
        /// </summary>
        private void DisplayContractionDialog(ContractionDialogMode mode, Contraction contraction)
        {
            var dialog = new ContractionDialog(Activity, mode, contraction, _historyAdapter);
            dialog.Saved += (sender, args) =>
            {
                PopulateHistoryList(_isEditingHistory);
                CalculateAverages(_userCalculationMinutes);
            };
            dialog.Show();
        }

        /// <summary>
        /// The action buttons switch at once. Reading the repository and building the view models
        /// happen on a thread-pool thread, and only the final swap into the adapter runs on the UI
        /// thread.
        /// </summary>
        private void PopulateHistoryList(bool isInEdit)
        {
            DisplayActionButtons(isInEdit);
            ThreadPool.QueueUserWorkItem(state =>
                {
                    var orderedHistoryList = AppContext.ContractionRespository.GetContractions();
                    // Sorts the returned list in place by Start, newest first, so each row's
                    // following contraction has already been seen.
                    orderedHistoryList.Sort((x, y) => y.Start.CompareTo(x.Start));

                    var contractionViewModels = new List<ContractionViewModel>();
                    // Walking newest to oldest, this holds the latest Contraction-type event after
                    // the current record. Waters-broken entries never take this role. For example,
                    // with B 10:05–10:06 and A 10:00–10:01, B has no next, and A's next is B,
                    // giving 4 minutes (240 s).
                    Contraction nextContraction = null;
                    foreach (var contraction in orderedHistoryList)
                    {
                        var contractionViewModel = new ContractionViewModel
                        {
                            Duration = CalculateDuration(contraction),
                            EventType = contraction.EventType,
                            TimeToNext = CalculateTimeToNext(contraction, nextContraction),
                            Id = contraction.Id,
                            StartDateTime = contraction.Start,
                            EndDateTime = contraction.End ?? default(DateTime),
                            DurationSecs = CalculateDurationSecs(contraction),
                            TimeToNextSecs = CalculateTimeToNextSecs(contraction, nextContraction)
                        };

                        contractionViewModels.Add(contractionViewModel);

                        if (contraction.EventType == ContrationEventType.Contraction)
                        {
                            nextContraction = contraction;
                        }
                    }
                    
                    Activity.RunOnUiThread(() =>
                    {
                        // Saves the scroll position and arms the one-time restore in
                        // OnScrollChanged, since replacing the rows can move the outer scroll
                        // view.
                        _lastScrollY = _rootScrollView.ScrollY;
                        _scrollToLastY = true;
                        _historyContractionViewModels.Clear();
                        _historyContractionViewModels.AddRange(contractionViewModels);
                        // With no waters-broken record, the adapter gets the fixed date 1900-01-01
                        // instead.
                        _historyAdapter.WatersBrokeDateTime = _watersBroken != null ? _watersBroken.Start : new DateTime(1900,1,1);
                        _historyAdapter.RevealHideButtons(isInEdit);
                        _historyAdapter.NotifyDataSetChanged();
                        // Selections are dropped because they are positions into the rows that
                        // were just replaced.
                        ItemsInEditMode.Clear();
                        SetClearAllButtonState();

                    });
                });
            
        }

        /// <summary>
        /// An open contraction shows an empty duration, and a waters-broken entry shows a fixed
        /// label instead of a time span.
        /// </summary>
        private string CalculateDuration(Contraction contraction)
        {
            if (contraction.End == null)
            {
                return "";
            }

            return contraction.EventType != ContrationEventType.WatersBroken ? Formats.HistoryTimespan(contraction.End.Value.Subtract(contraction.Start)) : Resources.GetString(Resource.String.watersBrokeString);
        }

        /// <summary>
        /// Returns seconds from Start to End, for example 10:00:00 to 10:01:30 gives 90. Open
        /// contractions and waters-broken entries give 0.
        /// </summary>
        private static double CalculateDurationSecs(Contraction contraction)
        {
            if (contraction.End == null)
            {
                return 0;
            }

            var duration = contraction.End.Value.Subtract(contraction.Start);
            var durationTotalseconds = duration.TotalSeconds;

            return contraction.EventType != ContrationEventType.WatersBroken ? durationTotalseconds : 0;
        }

        /// <summary>
        /// Returns the signed seconds from this record's End to the next contraction's Start. It
        /// gives 0 for waters-broken entries, open contractions, or when there is no next.
        /// </summary>
        private static double CalculateTimeToNextSecs(Contraction contraction, Contraction next)
        {
            if (contraction.EventType == ContrationEventType.WatersBroken || next == null || !contraction.End.HasValue)
            {
                return 0;
            }

            var previousContractionEnd = contraction.End.Value;
            var currentContractionStart = next.Start;

            return currentContractionStart.Subtract(previousContractionEnd).TotalSeconds;
        }

        private static string CalculateTimeToNext(Contraction contraction, Contraction next)
        {
            if (contraction.EventType == ContrationEventType.WatersBroken || next == null || !contraction.End.HasValue)
            {
                return string.Empty;
            }

            var previousContractionEnd = contraction.End.Value;
            var currentContractionStart = next.Start;

            // Duration() takes the absolute span, so the text is never negative even where the
            // seconds value above is.
            var ts = currentContractionStart.Subtract(previousContractionEnd).Duration();

            return Formats.HistoryTimespan(ts);
        }

        /// <summary>
        /// Switches the buttons to edit mode even on an empty list, but reveals the per-row buttons
        /// only when rows exist.
        /// </summary>
        private void EditItems()
        {
            _isEditingHistory = true;

            DisplayActionButtons(true);

            if (_historyAdapter.Count <= 0)
            {
                return;
            }

            _historyAdapter.RevealHideButtons(true);
            _historyAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Hides the row buttons and restores the normal header buttons. OnPause also calls this,
        /// so the screen always comes back out of edit mode.
        /// </summary>
        private void ExitEdit()
        {
            _historyAdapter.RevealHideButtons(false);
            _historyAdapter.NotifyDataSetChanged();
            DisplayActionButtons(false);
            _isEditingHistory = false;
        }

        /// <summary>
        /// Captures all history rows as one bitmap, stores it through Common.StoreBitmap, and sends
        /// it as an image attachment. An empty history shows a toast instead.
        /// </summary>
        private void EmailItem()
        {
            if (_historyAdapter.Count > 0)
            {
                var bmp = GetWholeListViewItemsToBitmap(_historyList, _historyList, _historyAdapter);
                var tempFile = Common.StoreBitmap(bmp, "Telverel_Timeline", Activity, "Telverel_Timeline", "Telverel_Timeline", "Telverel_Timeline");
                var intent = new Intent(Intent.ActionSend, Uri.Parse("mailto:"));
                intent.PutExtra(Intent.ExtraText, @"My history");
                var fileUri = Uri.FromFile(tempFile).ToString();
                intent.PutExtra(Intent.ExtraStream, Uri.Parse(fileUri));
                // The MIME subtype is the text after the last dot of the file URI, so a file
                // ending in .png is sent as image/png.
                intent.SetType(string.Format("image/{0}", fileUri.Split('.').Last()));
                StartActivity(intent);
                GaTracking.GaTrackEvent(Resource.String.trackEventSentMyLabourHistory, AppContext, null);
            }
            else
            {
                Toast.MakeText(AppContext, Resource.String.noLabourTimesToEmail, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Applies the app typeface to the whole timer layout, then bold to the key figures and the
        /// empty-list text.
        /// </summary>
        private void SetFonts()
        {
            _timerRootLinearLayout.SetViewTypeface();
            var tf = FontFactory.GetTypeface(AppContext);
            _elapsedTextView.SetTypeface(tf, TypefaceStyle.Bold);
            _numberOfContracts.SetTypeface(tf, TypefaceStyle.Bold);
            _secondsLongTextView.SetTypeface(tf, TypefaceStyle.Bold);
            _minutesApartTextView.SetTypeface(tf, TypefaceStyle.Bold);
            _emptyText1TextView.SetTypeface(tf, TypefaceStyle.Bold);
        }

        /// <summary>
        /// Stops only the tick; the active contraction and the running flag are left untouched.
        /// </summary>
        private void PauseActivity()
        {
            _contractionTimer.Stop();
        }
            
        /// <summary>
        /// Shows the waters-broken date underlined, or clears the text when there is no record.
        /// </summary>
        private void SetWatersBrokenTimeText()
        {
            if (_watersBroken == null)
            {
                _historyWatersBrokenTimeTextView.SetText(string.Empty, TextView.BufferType.Normal);
                return;
            }

            SpannableString content = new SpannableString(Formats.HistoryStartDate(_watersBroken.Start));
            content.SetSpan(new UnderlineSpan(), 0, content.Length(), 0);
            _historyWatersBrokenTimeTextView.SetText(content, TextView.BufferType.Normal);
        }

        /// <summary>
        /// The timer start is queued on a thread-pool thread, while the flag and visuals change
        /// immediately on the calling thread.
        /// </summary>
        private void StartTimer()
        {
            _animationBackgroundImageView.Visibility = ViewStates.Visible;
            ThreadPool.QueueUserWorkItem(delegate
            {
                _contractionTimer.Start();
            });
            _isTimerRunning = true;
            _timerButton.SetImageResource(Resource.Drawable.timer_pause_selector);
            _animationImageView.StartAnimation(_fadeInOut);
        }

        private void StopTimer()
        {
            _animationBackgroundImageView.Visibility = ViewStates.Gone;
            _contractionTimer.Stop();
            _isTimerRunning = false;
            _timerButton.SetImageResource(Resource.Drawable.timer_start_selector);
            _animationImageView.ClearAnimation();
        }

        private void SetElapsedStartText()
        {
            _elapsedTextView.SetText(Formats.ElapsedTimeDefaultText, TextView.BufferType.Normal);
        }

        /// <summary>
        /// Saves a contraction with Start set to now and no End. Storing it as ActiveContraction is
        /// what lets the elapsed text, EndContraction and OnResume find it. The elapsed text shows
        /// the default until the first tick.
        /// </summary>
        private void StartContraction()
        {
            StartTimer();

            var contraction = new Contraction { Start = DateTime.Now, EventType = ContrationEventType.Contraction };

            AppContext.ContractionRespository.CreateContraction(contraction);

            AppContext.ActiveContraction = contraction;
            SetElapsedStartText();

            GaTracking.GaTrackEvent(Resource.String.trackEventStartContraction, AppContext, null);
        }

        /// <summary>
        /// Needs an active contraction. The elapsed text is computed before ActiveContraction is
        /// cleared, because GetElapsedTime reads it.
        /// </summary>
        private void EndContraction()
        {
            StopTimer();

            AppContext.ActiveContraction.End = DateTime.Now;

            AppContext.ContractionRespository.UpdateContraction(AppContext.ActiveContraction);

            var elapsedTime = GetElapsedTime();
            _elapsedTextView.SetText(elapsedTime, TextView.BufferType.Normal);

            AppContext.ActiveContraction = null;

            PopulateHistoryList(false);

            CalculateAverages(_userCalculationMinutes);

            GaTracking.GaTrackEvent(Resource.String.trackEventEndContraction, AppContext, null);
        }

        /// <summary>
        /// Runs on a thread-pool thread. The average length is the mean of End − Start in seconds
        /// over the window, with open contractions counted as 0, rounded to whole seconds. The
        /// count shown is every record returned for the window.
        /// </summary>
        private void CalculateAverages(int lastMinutes)
        {
            ThreadPool.QueueUserWorkItem(x =>
            {
                var contractions = AppContext.ContractionRespository.GetContractionsForLastMinutes(lastMinutes);
                var averageSecondsLong = Math.Round(contractions.Any() ? contractions.Average(o => o.End != null ? o.End.GetValueOrDefault().Subtract(o.Start).TotalSeconds : 0) : 0, 0);
                var averageMinutesApart = 0d;

                var timeApart = new List<TimeSpan>();

                // Each record except the last is paired with the one at the next index. The gap is
                // this Start minus that record's End, and neighbours with no End are skipped. For
                // example, [B 10:05, A ended 10:01] gives a 4-minute gap.
                if (contractions.Count > 1)
                {
                    foreach (var contraction in contractions)
                    {
                        if (contractions.Last() != contraction)
                        {
                            var previousContraction = contractions[contractions.FindIndex(current => current == contraction) + 1];
                            if (previousContraction.End != null)
                            {
                                var previousContractionEnd = previousContraction.End.Value;
                                var currentContractionStart = contraction.Start;

                                var apart = currentContractionStart.Subtract(previousContractionEnd);
                                timeApart.Add(apart);
                            }
                        }
                    }

                    // The result is an average in ticks, which Formats.MinsApart receives. Taking
                    // the absolute value of the mean makes gaps that are all negative read the
                    // same as gaps that are all positive.
                    averageMinutesApart = Math.Abs(timeApart.Average(o => o.Ticks));
                }

                Activity.RunOnUiThread(() =>
                {
                    _secondsLongTextView.SetText(Formats.SecondsLong(averageSecondsLong), TextView.BufferType.Normal);
                    _minutesApartTextView.SetText(Formats.MinsApart(averageMinutesApart), TextView.BufferType.Normal);

                    _numberOfContracts.SetText(string.Format(Resources.GetString(Resource.String.numberOfContractionsTakingPlace), contractions.Count), TextView.BufferType.Normal);
                });
            });
        }

        /// <summary>
        /// Needs AppContext.ActiveContraction to be non-null; it measures from that contraction's
        /// Start to now.
        /// </summary>
        private string GetElapsedTime()
        {
            return Formats.ElapsedTime(DateTime.Now.Subtract(AppContext.ActiveContraction.Start));
        }

        /// <summary>
        /// Freezes a section at its current pixel height and drops its weight, so later changes to
        /// the scroll content no longer stretch it. The cast needs the parent to be a LinearLayout.
        /// </summary>
        private static void SetStaticLayoutHeight(RelativeLayout relativeLayout)
        {
            var relativeLayoutParams = (LinearLayout.LayoutParams)relativeLayout.LayoutParameters;
            relativeLayoutParams.Height = relativeLayout.Height;

            relativeLayoutParams.Weight = 0;
            relativeLayout.LayoutParameters = relativeLayoutParams;
        }

        /// <summary>
        /// When the history list is visible and its rows are at least as tall as its container, a
        /// Down event stops the parent from intercepting and an Up event releases it, so the list
        /// scrolls on its own. Every other case is left to the view's normal handling.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (v != _historyList)
            {
                return v.OnTouchEvent(e);
            }

            if (_historyList.Visibility != ViewStates.Visible || _historyListItemsTotalHeight < _historyListRelativeLayout.Height)
            {
                return v.OnTouchEvent(e);
            }

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    v.Parent.RequestDisallowInterceptTouchEvent(true);
                    break;
                case MotionEventActions.Up:
                    v.Parent.RequestDisallowInterceptTouchEvent(false);
                    break;
            }

            v.OnTouchEvent(e);
            return true;
        }

        #region Listeners

        /// <summary>
        /// The first scroll event after a reload that lands away from the saved position is undone
        /// once, and the rest of the handling is skipped for that event. Otherwise the header is
        /// closed above the history top and open at or below it. The position also picks which
        /// screen name is tracked.
        /// </summary>
        public void OnScrollChanged()
        {
            var y = _rootScrollView.ScrollY;
            if (_scrollToLastY && y != _lastScrollY)
            {
                _rootScrollView.ScrollTo(0, _lastScrollY);
                _scrollToLastY = false;
                return;
            }

            if (y < _historyView.Top)
            {
                SetHistoryHeaderStyle(false);
            }

            if (y == 0)
            {
                GaTracking.GaTrackScreenName(GaTracking.ContractionScreen, AppContext);
            }
            else if (y >= _historyView.Top)
            {
                SetHistoryHeaderStyle(true);
                GaTracking.GaTrackScreenName(GaTracking.ContractionHistoryScreen, AppContext);
            }
        }

        /// <summary>
        /// On the first root layout, the timer and metrics sections are frozen at their measured
        /// heights. The history section is then set to the scroll view height minus the header
        /// height. For example, 1200 px with a 100 px header gives 1100.
        /// </summary>
        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            if (v == _rootScrollView)
            {
                if (_hasSetStaticSizes == false)
                {
                    var timerRelativeLayout = _timerView.FindViewById<RelativeLayout>(Resource.Id.timerButtonRelativeLayout);
                    var metricsRelativeLayout = _timerView.FindViewById<RelativeLayout>(Resource.Id.metricsRelativeLayout);
                    SetStaticLayoutHeight(timerRelativeLayout);
                    SetStaticLayoutHeight(metricsRelativeLayout);
                    _hasSetStaticSizes = true;
                }

                if (_historyViewExpandedToRealHeight == false)
                {
                    var historyRelativeLayout = _timerView.FindViewById<RelativeLayout>(Resource.Id.contractionHistoryRelativeLayout);
                    var historyRelativeLayoutParams = (LinearLayout.LayoutParams)historyRelativeLayout.LayoutParameters;
                    var px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, HistoryHeaderHeight, Resources.DisplayMetrics);
                    historyRelativeLayoutParams.Height = _rootScrollView.Height - px;
                    historyRelativeLayout.LayoutParameters = historyRelativeLayoutParams;
                    historyRelativeLayout.RequestLayout();
                    _historyViewExpandedToRealHeight = true;
                }
            }

            //The scroll height of the history list
            if (v == _historyList)
            {
                HistoryList_OnLayoutChange();
            }
        }
        #endregion

        /// <summary>
        /// Adds each attached child's measured height plus one divider. Five 100 px rows with a 2
        /// px divider give 510. Only rows currently attached are counted.
        /// </summary>
        private void HistoryList_OnLayoutChange()
        {
            var totalHeight = 0;

            for (var i = 0; i < _historyList.ChildCount; i++)
            {
                totalHeight += _historyList.GetChildAt(i).MeasuredHeight;
                totalHeight += _historyList.DividerHeight;
            }
            _historyListItemsTotalHeight = totalHeight;
        }

        #region Levels
        private void HistoryEditImageButton_OnClick(object sender, EventArgs eventArgs)
        {
            EditItems();
        }

        private void HistoryShareImageButton_OnClick(object sender, EventArgs eventArgs)
        {
            EmailItem();
        }

        private void HistoryClearAllImageButton_OnClick(object sender, EventArgs eventArgs)
        {
            ClearAllItems();
        }

        private void HistoryAddImageButton_OnClick(object sender, EventArgs eventArgs)
        {
            DisplayContractionDialog(ContractionDialogMode.Add, null);
        }

        /// <summary>
        /// Does nothing when the history is already scrolled to its top. Otherwise it opens the
        /// header style first, then smooth-scrolls there.
        /// </summary>
        private void HistoryHeaderTextView_OnClick(object sender, EventArgs eventArgs)
        {
            if (_rootScrollView.ScrollY == _historyView.Top)
            {
                return;
            }
            SetHistoryHeaderStyle(true);
            _rootScrollView.SmoothScrollTo(0, _historyView.Top);
        }
        #endregion
        private void HistoryBackImageButton_OnClick(object sender, EventArgs eventArgs)
        {
            ExitEdit();
        }

        /// <summary>
        /// Maps the row to its record by Id; First throws if none matches. Only Contraction events
        /// open the edit dialog, and waters-broken rows ignore the tap.
        /// </summary>
        private void HistoryList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var contractionViewModelToEdit = _historyAdapter.GetItemAtIndex(e.Position);
            var contractionToEdit = AppContext.ContractionRespository.GetContractions().First(c => c.Id.Equals(contractionViewModelToEdit.Id));
            if (contractionToEdit.EventType == ContrationEventType.Contraction)
            {
                DisplayContractionDialog(ContractionDialogMode.Edit, contractionToEdit);
            }
        }

        /// <summary>
        /// Preselects the entry equal to "&lt;n&gt; minutes". IndexOf returns -1 when no entry
        /// matches, and then nothing is preselected. Choices take effect on selection, not on OK.
        /// </summary>
        private void TimeFramesButton_Click(object sender, EventArgs e)
        {
            var alert = new Android.Support.V7.App.AlertDialog.Builder(Activity);
            alert.SetSingleChoiceItems(_timeFrameArray, Array.IndexOf(_timeFrameArray, _userCalculationMinutes + " minutes"), TimeFrame_Change);
            alert.SetPositiveButton("OK", TimeFrame_Set);
            alert.Show();
        }

        /// <summary>
        /// Reads the minutes from the first two characters, so "30 minutes" gives 30. An unchanged
        /// choice is ignored. Otherwise the value is saved to the user record, the label is updated
        /// and the averages are recomputed.
        /// </summary>
        private void TimeFrame_Change(object sender, DialogClickEventArgs e)
        {
            var selectedMinutes = Convert.ToInt32(_timeFrameArray[e.Which].Substring(0, 2));
            if (selectedMinutes == _userCalculationMinutes) return;
            var user = AppContext.UserRepository.Get();
            user.ContractionCalcMinutes = selectedMinutes;
            AppContext.UserRepository.Update(user);
            _userCalculationMinutes = selectedMinutes;
            _minutesSpinner.Text = string.Format(Resources.GetString(Resource.String.lasttMinutes), _userCalculationMinutes);
            CalculateAverages(_userCalculationMinutes);
        }

        /// <summary>
        /// OK only closes the dialog, since the selection has already been applied.
        /// </summary>
        private void TimeFrame_Set(object sender, DialogClickEventArgs e)
        {
        }

        private void TimerButton_Click(object sender, EventArgs e)
        {
            if (_isTimerRunning)
            {
                EndContraction();
            }
            else
            {
                StartContraction();
            }
        }

        /// <summary>
        /// Runs on the timer's thread. The text is built there and only the SetText call is posted
        /// to the UI thread. It reads ActiveContraction on every tick.
        /// </summary>
        protected void ContractionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var elapsedText = GetElapsedTime();
            Activity.RunOnUiThread(() => _elapsedTextView.SetText(elapsedText, TextView.BufferType.Normal));
        }

        /// <summary>
        /// The picker opens on the existing waters-broken time, or on now when there is none, in
        /// 24-hour format.
        /// </summary>
        private void WatersBrokenButton_Click(object sender, EventArgs e)
        {
            var now = DateTime.Now;
            var hour = _watersBroken != null ? _watersBroken.Start.Hour : now.Hour;
            var minute = _watersBroken != null ? _watersBroken.Start.Minute : now.Minute;
            var tp = new TimePickerDialog(Activity, Resource.Style.CustomDialogTheme, WatersBroken_TimePicker_OnTimeSet, hour, minute, true);
            tp.SetTitle("Waters broke at");
            tp.Show();
        }

        private void WatersBroken_TimePicker_OnTimeSet(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            _watersHour = e.HourOfDay;
            _watersMin = e.Minute;
            var now = DateTime.Now;
            var year = _watersBroken != null ? _watersBroken.Start.Year : now.Year;
            // Android's date picker counts months from 0, so a DateTime month of 3 (March) is
            // passed as 2.
            var month = _watersBroken != null ? _watersBroken.Start.Month - 1 : now.Month - 1;
            var day = _watersBroken != null ? _watersBroken.Start.Day : now.Day;

            var dp = new DatePickerDialog(Activity, Resource.Style.CustomDialogTheme, WatersBroken_DatePicker_OnTimeSet, year, month, day);
            dp.SetTitle("Waters broke on");
            dp.Show();
        }

        /// <summary>
        /// Adds 1 back to the picker month and combines the result with the stored hour and minute,
        /// with seconds set to 0. Start and End are equal, so the event has no duration. The first
        /// call creates the record; later calls update that same record in place.
        /// </summary>
        private void WatersBroken_DatePicker_OnTimeSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            var date = new DateTime(e.Year, e.MonthOfYear + 1, e.DayOfMonth, _watersHour, _watersMin, 0);
            var contraction = new Contraction { EventType = ContrationEventType.WatersBroken, Start = date, End = date };

            if (_watersBroken == null)
            {
                AppContext.ContractionRespository.CreateContraction(contraction);
                _watersBroken = contraction;
            }

            else
            {
                _watersBroken.End = contraction.End;
                _watersBroken.Start = contraction.Start;
                AppContext.ContractionRespository.UpdateContraction(_watersBroken);
            }
            SetWatersBrokenTimeText();
            PopulateHistoryList(false);

            GaTracking.GaTrackEvent(Resource.String.trackEventWatersBroken, AppContext, null);
        }

        protected void CollectGarbage()
        {
            // Queues a full garbage collection on a thread-pool thread, so the caller does not
            // wait for it.
            ThreadPool.QueueUserWorkItem(delegate { GC.Collect(); });
        }
    }
}
