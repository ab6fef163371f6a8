/*
 * Runs the first-launch flow: a looping two-feature phone animation, then a due-date picker, an
 * optional terms panel and a push-notification prompt, before handing over to RootTabActivity.
 * OnCreate finds the views and builds every animator up front, and OnResume fades the feature
 * screen in. The continue button and two link-style text views then move between panels.
 * _viewPhase records the visible panel, and both the continue handler and DisplayEdd branch on it.
 * The chosen due date, the terms-acceptance time and the push choice are written through
 * AppContext's repositories before the next activity starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using Java.Lang;
using PreparingForBirth.Droid.Services;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Droid.Views;
using Object = Java.Lang.Object;

namespace PreparingForBirth.Droid.Activities.Intro
{
    /// <summary>
    /// NoHistory means Android finishes this activity once the user leaves it, so after
    /// StartActivity(RootTabActivity) the back key cannot return here.
    /// </summary>
    [Activity(Theme = "@style/Theme.Plain", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class IntroActivity : BaseActivity, ValueAnimator.IAnimatorUpdateListener
    {
        /// <summary>
        /// All timings are in milliseconds. Several fades below take FadeInTermsDuractionMillis as
        /// their duration, so changing it also changes the feature-screen fade-in.
        /// </summary>
        private const int FadeFeatureTextDurationMillis = 400;
        private const int FadeInTermsDuractionMillis = 400;
        private const int FadeInTermsWebViewDurationMillis = 400;
        private const int NotificationAnimationDelayMillis = 1000;
        private const int TransitionTermsUpDurationMillis = 400;
        private const int TransitionsFadesDurationMillis = 250;

        /// <summary>
        /// Set only when both feature AnimationDrawables loaded in OnCreate. When false, OnResume
        /// never starts the phone animation and the screen goes straight to due-date entry.
        /// </summary>
        private bool _canPlayFeatureAnimations;
        /// <summary>
        /// True from the end of the OnResume fade-in until StopFeatureAnimations. It keeps a second
        /// resume from starting the sequence again while the animation loops.
        /// </summary>
        private bool _isRunningFeatureAnimations;

        /// <summary>
        /// Each link text view gets its own movement method, so each LinkClicked event can lead to
        /// a different panel.
        /// </summary>
        private readonly ClickLinkMovementMethod _correctEddLinkMovementMethod = new ClickLinkMovementMethod();
        private readonly ClickLinkMovementMethod _termsLinkMovementMethod = new ClickLinkMovementMethod();

        /// <summary>
        /// Starts at Features and is changed only by DisplayEdd, DisplayTerms and
        /// DisplayNotifications. It never holds SkipIntro, which is only passed in as the "from"
        /// argument of DisplayEdd.
        /// </summary>
        private ViewPhase _viewPhase = ViewPhase.Features;

        // Main views
        private RelativeLayout _rootLayout;
        private RelativeLayout _contentLayout;
        private LinearLayout _featureLayout;
        private RelativeLayout _eddLayout;
        private RelativeLayout _termsLayout;
        private LinearLayout _notificationsLayout;
        private ImageView _introSplashScreenImageView;
        private ImageView _blurredBackgroundImageView;
        private Button _continueButton;
        /// <summary>
        /// Button labels are loaded once in GetTexts, and the single continue button is relabelled
        /// as the panels change.
        /// </summary>
        private string _continueButtonTextEdd;
        private string _continueButtonTextTerms;
        private string _continueButtonTextNotifications;

        // Features view
        private RelativeLayout _featurePhoneLayout;
        private AnimationView _featureAnimationView;
        private ImageView _featureFirstFrameImageView;
        private LinearLayout _featureTextsLayout;
        private TextView _featureTitle;
        private TextView _featureText;
        private AnimationDrawable _feature1AnimationDrawable;
        private AnimationDrawable _feature2AnimationDrawable;
        private ValueAnimator _fadeOutFeatureTitleValueAnimator;
        private ValueAnimator _fadeOutFeatureTextValueAnimator;
        private ValueAnimator _fadeInFeatureTitleValueAnimator;
        private ValueAnimator _fadeInFeatureTextValueAnimator;
        private string _feature1Title;
        private string _feature1Text;
        private string _feature2Title;
        private string _feature2Text;

        // EDD view
        private NumberPicker _dayPicker;
        private NumberPicker _monthPicker;
        private TextView _errorText;
        private FrameLayout _datePickerContainer;

        // Notifications view
        private TextView _notificationsEddTextView;
        private TextView _notificationsDateTextView;
        private ImageView _notificationAlertImageView;
        /// <summary>
        /// Format string whose {0} receives the pregnancy week number in DisplayNotifications.
        /// </summary>
        private string _notificationEddFormatedString;
        /// <summary>
        /// The alert image's fade-in and upward slide are held as fields so they can be restarted
        /// each time the notifications panel appears.
        /// </summary>
        private ValueAnimator _notificationAlertAlphaAnimator;
        private ValueAnimator _notificationAlertPositionAnimator;

        // Terms view
        private TextView _termsTextView;
        private ScrollView _termsScrollView;
        private WebView _termsWebView;
        private ValueAnimator _fadeOutTermsAnimator;
        private ValueAnimator _fadeInTermsScrollViewAnimator;

        // Transitions
        private TranslateAnimation _transistionUpAnimation;
        /// <summary>
        /// These three sets pair a fade-out of the outgoing panel with a fade-in of the incoming
        /// one, running both at once.
        /// </summary>
        private AnimatorSet _featuresToEddTranisition;
        private AnimatorSet _eddToNotificationTranisition;
        private AnimatorSet _notificationsToEddTransition;

        /*
            Lifecycle methods
        */

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_intro);

            // Must run before CreateAnimations and CreateFeatureAnimations, because every
            // ObjectAnimator targets one of the views found here.
            AssignUiElements();

            // Only the feature panel is visible at first. The other panels are made visible just
            // before their fade or slide starts.
            _contentLayout.Visibility = ViewStates.Visible; 
            _featureLayout.Visibility = ViewStates.Visible;
            _eddLayout.Visibility = ViewStates.Gone;
            _termsLayout.Visibility = ViewStates.Gone;
            _notificationsLayout.Visibility = ViewStates.Gone;

            GetTexts();
            CreateAnimations();

            // Loading the two frame-animation drawables can run out of memory on low-memory
            // devices, so they are loaded inside this guard.
            try
            {
                CreateFeatureAnimations();

                _feature1AnimationDrawable = (AnimationDrawable)Resources.GetDrawable(Resource.Drawable.NewEdd1);
                _feature2AnimationDrawable = (AnimationDrawable)Resources.GetDrawable(Resource.Drawable.NewEdd2);
                _canPlayFeatureAnimations = true;
            }
            catch (OutOfMemoryError)
            {
                // Drops whichever drawable did load before the failure, so neither is held while
                // the app continues without the feature tour.
                _canPlayFeatureAnimations = false;
                _feature1AnimationDrawable?.Dispose();
                _feature1AnimationDrawable = null;
                _feature2AnimationDrawable?.Dispose();
                _feature2AnimationDrawable = null;

                CollectGarbage();
                // Skips the tour and shows date entry at once. Because _viewPhase is now
                // EnterDueDate, OnResume returns before touching the feature views.
                DisplayEdd(ViewPhase.SkipIntro);
            }

            // The feature texts are only needed when the tour will actually play.
            if (_canPlayFeatureAnimations)
            {
                _feature1Title = GetString(Resource.String.screen_0001_phone_1_title_text);
                _feature1Text = GetString(Resource.String.screen_0001_phone_1_body_text);
                _feature2Title = GetString(Resource.String.screen_0001_phone_2_title_text);
                _feature2Text = GetString(Resource.String.screen_0001_phone_2_body_text);

                // Feature 1 plays first. Each time a run completes, the completion handler swaps
                // to the other drawable.
                _featureAnimationView.AnimationDrawable = _feature1AnimationDrawable;

                //download links GA tracking (need to trigger it from outside to cover back navigation)
                GaTracking.GaTrackEvent(Resources.GetString(Resource.String.IntroActivityScreenName), AppContext);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Tracking and the fade-in apply only while the feature panel is showing. After moving
            // to date entry, a resume does nothing here.
            if (_viewPhase != ViewPhase.Features)
            {
                return;
            }

            GaTracking.GaTrackScreenName(GaTracking.FeatureTourScreen, AppContext);

            //ka tracking event IntroActivityPresentEvent
            KochavaEvents.TrackEvent(KochavaEvents.TitleFeatureTour, KochavaEvents.LabelPresent);

            // After the screen-view tracking, nothing more happens if the loop is already running,
            // or if the drawables failed to load.
            if (_isRunningFeatureAnimations || !_canPlayFeatureAnimations)
            {
                return;
            }

            //Resetting all view alpha here in case the OS killed the app while paused.
            _featureAnimationView.Alpha = 0;
            _blurredBackgroundImageView.Alpha = 0;
            _featurePhoneLayout.Alpha = 0;
            _featureTextsLayout.Alpha = 0;
            _continueButton.Alpha = 0;

            // Staggered fade-in: background 0–400 ms, phone 250–650 ms, texts 500–900 ms, and
            // continue button 750–1150 ms. The delays are multiples of
            // TransitionsFadesDurationMillis (250).
            var blurBackgroundAnimator = ObjectAnimator.OfFloat(_blurredBackgroundImageView, "alpha", 0f, 1f);
            blurBackgroundAnimator.SetDuration(400);
            blurBackgroundAnimator.SetInterpolator(new AccelerateInterpolator());
            blurBackgroundAnimator.AnimationEnd += (sender, args) =>
            {
                // The splash image is only needed until the blurred background is fully opaque.
                // Clearing its drawable afterwards releases the bitmap.
                _introSplashScreenImageView.Visibility = ViewStates.Gone;
                _introSplashScreenImageView.SetImageDrawable(null);
            };

            var featurePhoneAnimator = ObjectAnimator.OfFloat(_featurePhoneLayout, "alpha", 0f, 1f);
            featurePhoneAnimator.StartDelay = TransitionsFadesDurationMillis;
            featurePhoneAnimator.SetDuration(FadeInTermsDuractionMillis);
            featurePhoneAnimator.SetInterpolator(new AccelerateInterpolator());

            var featureTextAnimator = ObjectAnimator.OfFloat(_featureTextsLayout, "alpha", 0f, 1f);
            featureTextAnimator.StartDelay = TransitionsFadesDurationMillis * 2;
            featureTextAnimator.SetDuration(FadeInTermsDuractionMillis);
            featureTextAnimator.SetInterpolator(new AccelerateInterpolator());

            var continueButtonAnimator = ObjectAnimator.OfFloat(_continueButton, "alpha", 0f, 1f);
            continueButtonAnimator.StartDelay = TransitionsFadesDurationMillis * 3;
            continueButtonAnimator.SetDuration(FadeInTermsDuractionMillis);
            continueButtonAnimator.SetInterpolator(new AccelerateInterpolator());
            // The phone animation starts only once the whole fade-in has finished, and the running
            // flag is set at the same point.
            continueButtonAnimator.AnimationEnd += (sender, args) =>
            {
                _featureAnimationView.Start();
                _isRunningFeatureAnimations = true;
            };

            blurBackgroundAnimator.Start();
            featurePhoneAnimator.Start();
            featureTextAnimator.Start();
            continueButtonAnimator.Start();
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Stops the loop and resets the running flag, so the next OnResume replays the fade-in
            // and restarts the animation.
            if (_viewPhase == ViewPhase.Features && _isRunningFeatureAnimations)
            {
                StopFeatureAnimations();
            }
        }

        protected override void OnDestroy()
        {
            // Releases the web view and both large frame-animation drawables. Each is null-checked
            // because OnCreate may have cleared the drawables after running out of memory.
            _termsWebView?.Dispose();

            _feature1AnimationDrawable?.Dispose();
            _feature2AnimationDrawable?.Dispose();

            base.OnDestroy();
        }

        /*
            Event handlers/overrides
        */

        private void ContinueButton_OnClick(object sender, EventArgs e)
        {
            // Which action the single continue button performs depends on the panel showing. The
            // SkipIntro case falls into default, but _viewPhase never holds it.
            switch (_viewPhase)
            {
                case ViewPhase.Features:
                    //ga tracking intro done click event
                    GaTracking.GaTrackEvent(Resources.GetString(Resource.String.IntroActivityFeaturesDoneClickEvent), AppContext);
                    DisplayEdd(_viewPhase);
                    break;

                case ViewPhase.EnterDueDate:
                    ProcessEddDone();
                    break;

                case ViewPhase.Notifications:
                    ProcessNotifications(true);
                    break;

                // On the terms panel the continue button closes terms and returns to date entry.
                case ViewPhase.Terms:
                    DisplayEdd(_viewPhase);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void DeclineNotificationsButton_OnClick(object sender, EventArgs eventArgs)
        {
            ProcessNotifications(false);
        }

        /// <summary>
        /// Raised when the animation view begins playing. The still first-frame image is hidden and
        /// its drawable cleared, so only the animated view remains.
        /// </summary>
        private void FeatureAnimationView_AnimationStarted(object sender, AnimationViewEventArgs eventArgs)
        {
            _featureAnimationView.Alpha = 1;

            _featureFirstFrameImageView.Visibility = ViewStates.Gone;
            _featureFirstFrameImageView.SetImageDrawable(null);
        }

        /// <summary>
        /// Alternates the drawables in a 1 → 2 → 1 loop. The titles and texts follow the new
        /// drawable, because the fade-out end handlers read AnimationDrawable after it has been
        /// swapped here.
        /// </summary>
        private void FeatureAnimationView_AnimationComplete(object sender, AnimationViewEventArgs eventArgs)
        {
            _featureAnimationView.Stop();
            if (eventArgs.AnimationDrawable == _feature1AnimationDrawable)
            {
                _featureAnimationView.AnimationDrawable = _feature2AnimationDrawable;
            }
            else if (eventArgs.AnimationDrawable == _feature2AnimationDrawable)
            {
                _featureAnimationView.AnimationDrawable = _feature1AnimationDrawable;
            }

            // Restarts playback with the swapped drawable while the texts fade out. The fade-out
            // end handlers then set the matching text and fade it back in.
            _featureAnimationView.Start();
            _fadeOutFeatureTitleValueAnimator.Start();
            _fadeOutFeatureTextValueAnimator.Start();
        }

        /*
            Create/manage animation methods
        */

        private void CreateAnimations()
        {
            // The Y offset goes from one parent height down (1f) to 0, so the terms layout rises
            // from below the screen into place. X does not move.
            _transistionUpAnimation = new TranslateAnimation(Dimension.RelativeToParent, 0f, Dimension.RelativeToParent, 0f, Dimension.RelativeToParent, 1f, Dimension.RelativeToParent, 0f)
            {
                Duration = TransitionTermsUpDurationMillis,
                Interpolator = new DecelerateInterpolator()
            };
            // Once terms has slid in, the date layout underneath is hidden. The button is
            // relabelled, and the scroll view, made transparent in DisplayTerms, fades in.
            _transistionUpAnimation.AnimationEnd += (sender, args) =>
                {
                    _eddLayout.Visibility = ViewStates.Gone;
                    _continueButton.Text = _continueButtonTextTerms;
                    _fadeInTermsScrollViewAnimator.Start();
                };

            // Used when leaving terms for date entry. The end handler resets the alpha to 1, so
            // the next slide-in starts opaque.
            _fadeOutTermsAnimator = ObjectAnimator.OfFloat(_termsLayout, "alpha", 1f, 0f);
            _fadeOutTermsAnimator.SetDuration(FadeInTermsDuractionMillis);
            _fadeOutTermsAnimator.SetInterpolator(new AccelerateInterpolator());
            _fadeOutTermsAnimator.AnimationEnd += (object sender, EventArgs args) =>
                {
                    _continueButton.Text = _continueButtonTextEdd;
                    _termsLayout.Visibility = ViewStates.Gone;
                    _termsLayout.Alpha = 1f;
                };

            _fadeInTermsScrollViewAnimator = ObjectAnimator.OfFloat(_termsScrollView, "alpha", 0f, 1f);
            _fadeInTermsScrollViewAnimator.SetInterpolator(new DecelerateInterpolator());
            _fadeInTermsScrollViewAnimator.SetDuration(FadeInTermsDuractionMillis);

            // Raises the alert image by 30 dp plus its own height. The image may not be laid out
            // yet when this runs, so its Height can be 0 here; the notifications fade recomputes
            // these values later.
            _notificationAlertPositionAnimator = ObjectAnimator.OfFloat(_notificationAlertImageView, "translationY", 0f, -(Common.ConvertDipsToPixels(30) + _notificationAlertImageView.Height));
            _notificationAlertPositionAnimator.SetInterpolator(new DecelerateInterpolator());
            _notificationAlertPositionAnimator.SetDuration(NotificationAnimationDelayMillis);
            // Both alert animators wait 1000 ms before starting. The slide takes 1000 ms and the
            // fade takes 500 ms.
            _notificationAlertPositionAnimator.StartDelay = NotificationAnimationDelayMillis;

            _notificationAlertAlphaAnimator = ObjectAnimator.OfFloat(_notificationAlertImageView, "alpha", 0f, 1f);
            _notificationAlertAlphaAnimator.SetInterpolator(new DecelerateInterpolator());
            _notificationAlertAlphaAnimator.SetDuration(NotificationAnimationDelayMillis / 2);
            _notificationAlertAlphaAnimator.StartDelay = NotificationAnimationDelayMillis;

            // Features-to-date crossfade: the features fade out and the date panel fades in over
            // 250 ms (400 − 150).
            var featureAnimator = ObjectAnimator.OfFloat(_featureLayout, "alpha", 1f, 0f);
            featureAnimator.SetDuration(TransitionTermsUpDurationMillis - 150);
            featureAnimator.SetInterpolator(new DecelerateInterpolator());

            var eddAnimator = ObjectAnimator.OfFloat(_eddLayout, "alpha", 0f, 1f);
            eddAnimator.SetDuration(TransitionTermsUpDurationMillis - 150);
            eddAnimator.SetInterpolator(new AccelerateInterpolator());
            // eddAnimator is shared by the features-to-date and notifications-to-date sets. Its
            // end handler hides both possible outgoing panels, so it works for either set.
            eddAnimator.AnimationEnd += (sender, args) =>
                {
                    _featureLayout.Visibility = ViewStates.Gone;
                    _notificationsLayout.Visibility = ViewStates.Gone;
                };

            _featuresToEddTranisition = new AnimatorSet();
            _featuresToEddTranisition.Play(featureAnimator).With(eddAnimator);
            // The feature loop is stopped only after the crossfade has finished, so it keeps
            // playing while the panel fades.
            _featuresToEddTranisition.AnimationEnd += (sender, args) =>
                {
                    _featureLayout.Visibility = ViewStates.Gone;
                    _termsLayout.Visibility = ViewStates.Gone;

                    StopFeatureAnimations();
                };

            var eddFadeAnimator = ObjectAnimator.OfFloat(_eddLayout, "alpha", 1f, 0f);
            eddFadeAnimator.SetDuration(TransitionsFadesDurationMillis);
            eddFadeAnimator.SetInterpolator(new DecelerateInterpolator());

            var notificationsFadeAnimator = ObjectAnimator.OfFloat(_notificationsLayout, "alpha", 0f, 1f);
            notificationsFadeAnimator.SetDuration(TransitionsFadesDurationMillis);
            notificationsFadeAnimator.SetInterpolator(new AccelerateInterpolator());
            // When the notifications panel is fully shown, the panels beneath are hidden and the
            // alert animators run.
            notificationsFadeAnimator.AnimationEnd += (sender, args) =>
                {
                    _eddLayout.Visibility = ViewStates.Gone;
                    _termsLayout.Visibility = ViewStates.Gone;
                    // Recomputed here because by now the alert image has been laid out, so its
                    // Height is its real height.
                    _notificationAlertPositionAnimator.SetFloatValues(0f, -(Common.ConvertDipsToPixels(30) + _notificationAlertImageView.Height));
                    _notificationAlertPositionAnimator.Start();
                    _notificationAlertAlphaAnimator.Start();
                };

            _eddToNotificationTranisition = new AnimatorSet();
            _eddToNotificationTranisition.Play(eddFadeAnimator).With(notificationsFadeAnimator);

            var notifsFadeAnimator = ObjectAnimator.OfFloat(_notificationsLayout, "alpha", 1f, 0f);
            notifsFadeAnimator.SetDuration(TransitionsFadesDurationMillis);
            notifsFadeAnimator.SetInterpolator(new DecelerateInterpolator());

            // Used when the "incorrect due date" link sends the user back from the notifications
            // panel.
            _notificationsToEddTransition = new AnimatorSet();
            _notificationsToEddTransition.Play(notifsFadeAnimator).With(eddAnimator);
        }

        /// <summary>
        /// Builds the title/text crossfade for the feature loop. Each fade-out's end handler sets
        /// the new text and starts the matching fade-in, so the text changes while it is fully
        /// transparent.
        /// </summary>
        private void CreateFeatureAnimations()
        {
            // Fade out/in animations for feature title and text.
            _fadeOutFeatureTitleValueAnimator = ObjectAnimator.OfFloat(_featureTitle, "alpha", 1f, 0f);
            _fadeOutFeatureTitleValueAnimator.SetInterpolator(new LinearInterpolator());
            _fadeOutFeatureTitleValueAnimator.SetDuration(FadeFeatureTextDurationMillis);
            _fadeOutFeatureTitleValueAnimator.AnimationEnd += (sender, args) =>
                {
                    // Compares against the animation view's current drawable, which
                    // FeatureAnimationView_AnimationComplete has already swapped. The text
                    // therefore describes the feature that is now playing.
                    if (_featureAnimationView.AnimationDrawable == _feature1AnimationDrawable)
                    {
                        _featureTitle.Text = _feature1Title;
                    }
                    else if(_featureAnimationView.AnimationDrawable == _feature2AnimationDrawable)
                    {
                        _featureTitle.Text = _feature2Title;
                    }

                    _fadeInFeatureTitleValueAnimator.Start();
                };

            _fadeOutFeatureTextValueAnimator = ObjectAnimator.OfFloat(_featureText, "alpha", 1f, 0f);
            _fadeOutFeatureTextValueAnimator.SetInterpolator(new LinearInterpolator());
            _fadeOutFeatureTextValueAnimator.SetDuration(FadeFeatureTextDurationMillis);
            _fadeOutFeatureTextValueAnimator.AnimationEnd += (sender, args) =>
                {
                    if (_featureAnimationView.AnimationDrawable == _feature1AnimationDrawable)
                    {
                        _featureText.Text = _feature1Text;
                    }
                    else if (_featureAnimationView.AnimationDrawable == _feature2AnimationDrawable)
                    {
                        _featureText.Text = _feature2Text;
                    }

                    _fadeInFeatureTextValueAnimator.Start();
                };

            _fadeInFeatureTitleValueAnimator = ObjectAnimator.OfFloat(_featureTitle, "alpha", 0f, 1f);
            _fadeInFeatureTitleValueAnimator.SetInterpolator(new LinearInterpolator());
            _fadeInFeatureTitleValueAnimator.SetDuration(FadeFeatureTextDurationMillis);

            _fadeInFeatureTextValueAnimator = ObjectAnimator.OfFloat(_featureText, "alpha", 0f, 1f);
            _fadeInFeatureTextValueAnimator.SetInterpolator(new LinearInterpolator());
            _fadeInFeatureTextValueAnimator.SetDuration(FadeFeatureTextDurationMillis);
        }

        /// <summary>
        /// Every member is null-checked because this can run on paths where the feature animators
        /// or view were never set up, such as the SkipIntro branch.
        /// </summary>
        private void StopFeatureAnimations()
        {
            _featureAnimationView?.Stop();

            _fadeOutFeatureTitleValueAnimator?.Cancel();
            _fadeOutFeatureTextValueAnimator?.Cancel();
            _fadeInFeatureTitleValueAnimator?.Cancel();
            _fadeInFeatureTextValueAnimator?.Cancel();

            // Clearing the flag lets OnResume restart the loop if the user comes back to the
            // feature panel.
            _isRunningFeatureAnimations = false;
        }

        /*
            Views management methods
        */

        private void DisplayEdd(ViewPhase fromViewPhase)
        {
            // The phase is set before the transition runs, so a continue tap during the crossfade
            // is already handled as date entry.
            _viewPhase = ViewPhase.EnterDueDate;
            //KA tracking
            GaTracking.GaTrackScreenName(GaTracking.EddScreen, AppContext);
            KochavaEvents.TrackEvent(KochavaEvents.TitleEdd, KochavaEvents.LabelPresent);

            // The transition depends on where the user came from: a crossfade from features or
            // notifications, a fade-out of the overlaid terms panel, or an instant switch for
            // SkipIntro.
            switch (fromViewPhase)
            {
                case ViewPhase.Features:
                    _eddLayout.Alpha = 0f;
                    _eddLayout.Visibility = ViewStates.Visible;
                    _continueButton.Text = _continueButtonTextEdd;
                    _featuresToEddTranisition.Start();
                    break;

                // The date layout was hidden when terms finished sliding in, so it is made visible
                // again before the terms layout fades out on top of it. The fade-out handler
                // restores the button label.
                case ViewPhase.Terms:
                    _eddLayout.Visibility = ViewStates.Visible;
                    _fadeOutTermsAnimator.Start();
                    break;

                case ViewPhase.Notifications:
                    GaTracking.GaTrackEvent(Resources.GetString(Resource.String.IntroActivityNotificationsBackLinkClickEvent), AppContext);
                    _eddLayout.Alpha = 0f;
                    _eddLayout.Visibility = ViewStates.Visible;
                    _continueButton.Text = _continueButtonTextEdd;
                    _notificationsToEddTransition.Start();
                    break;

                // No animation is used here, because this branch runs from OnCreate when the
                // feature drawables could not be loaded.
                case ViewPhase.SkipIntro:
                    _eddLayout.Visibility = ViewStates.Visible;
                    _featureLayout.Visibility = ViewStates.Gone;
                    _continueButton.Text = _continueButtonTextEdd;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(fromViewPhase), fromViewPhase, null);
            }
        }

        private void DisplayTerms()
        {
            // Repeated taps on the terms link would otherwise restart the slide and log tracking
            // again.
            if (_viewPhase == ViewPhase.Terms)
            {
                return;
            }

            _viewPhase = ViewPhase.Terms;

            // Analytics + Kochava screen launch of terms and conditions
            GaTracking.GaTrackScreenName(GaTracking.TermsScreen, AppContext);
            KochavaEvents.TrackEvent(KochavaEvents.TitleTerms, KochavaEvents.LabelPresent);
           
            // The scroll view starts transparent and scrolled to the top. It fades in only after
            // the slide ends.
            _termsScrollView.Alpha = 0f;
            _termsScrollView.ScrollY = 0;
            // The slide animation is attached to the layout before it becomes visible, and then
            // started.
            _termsLayout.Animation = _transistionUpAnimation;
            _termsLayout.Visibility = ViewStates.Visible;
            _termsLayout.Animation.Start();
            GaTracking.GaTrackEvent(this.Resources.GetString(Resource.String.IntroActivityTermsLinkClickEvent), AppContext);
        }

        /// <summary>
        /// Reached only after ProcessEddDone has saved a due date. The date is read back here to
        /// show its week number.
        /// </summary>
        private void DisplayNotifications()
        {
            _viewPhase = ViewPhase.Notifications;

            GaTracking.GaTrackScreenName(GaTracking.NotificationsScreen, AppContext);
            KochavaEvents.TrackEvent(KochavaEvents.TitleNotificationScreen, KochavaEvents.LabelPresent);

            var model = AppContext.UserRepository.Get();
            // Displaying the same date that was chosen in the EDD screen
            if (model.EstimatedDueDate != null)
            {
                // For example, if CalculateWeekNo returns 12, the title shows the format string
                // with 12 in place of {0}.
                int weekNo = EstimatedDueDateCalculator.CalculateWeekNo(model.EstimatedDueDate);
                _notificationsEddTextView.Text = string.Format(_notificationEddFormatedString, weekNo);
            }

            // The alert image starts transparent so that its delayed fade-in is visible after the
            // panel crossfade ends.
            _notificationAlertImageView.Alpha = 0f;
            _notificationsLayout.Alpha = 0f;
            _notificationsLayout.Visibility = ViewStates.Visible;
            _eddToNotificationTranisition.Start();
        }

        //Processes the EDD that user entered by date picker.
        private void ProcessEddDone()
        {
            // Checks run in order: a day and month picked, a real calendar date, then no more than
            // 280 days ahead. Only the first failing check sets the error message.
            var isSuccessful = true;
            var errorMessage = "";
            var selectedDate = new DateTime();

            if (!DidUserSelectADate())
            {
                isSuccessful = false;
                errorMessage = GetString(Resource.String.IntroActivityRequiredError);
            }
            else if (!IsSelectedDataValid())
            {
                isSuccessful = false;
                errorMessage = GetString(Resource.String.IntroActivityInvalidDateError);
            }

            if (isSuccessful)
            {
                // The date is built only after both pickers hold real values. Otherwise the
                // constructor could receive a 0 month or day.
                selectedDate = GetDateFromBespokePicker();
                // Only an upper bound is checked: a date more than 280 days from now is rejected,
                // and a closer date passes this test.
                double totalTimespan = (selectedDate - System.DateTime.Now).TotalDays;
                if (totalTimespan > 280)
                {
                    isSuccessful = false;
                    errorMessage = GetString(Resource.String.IntroActivityDateTooFarError);
                }
            }

            if (isSuccessful)
            {
                KochavaEvents.TrackEvent(KochavaEvents.TitleEdd, KochavaEvents.LabelComplete);
                GaTracking.GaTrackEvent(this.Resources.GetString(Resource.String.IntroActivityEDDLinkClickEvent), AppContext);

                // Save EDD + AcceptedTerms
                var model = AppContext.UserRepository.Get();
                // Accepting the due date also records the current time as the terms acceptance, so
                // both are saved in one repository update.
                model.EstimatedDueDate = selectedDate;
                model.AcceptedTerms = System.DateTime.Now;
                AppContext.UserRepository.Update(model);

                // Relabels the button for the notifications panel before its crossfade begins.
                _continueButton.Text = _continueButtonTextNotifications;

                DisplayNotifications();
            }
            else
            {
                // On any failure the picker container shakes and the message shows for a few
                // seconds. The phase stays at date entry.
                Common.AnimationErrorShake(_datePickerContainer);
                ShowErrorToUser(errorMessage);
            }
        }

        // Processes the notifications choice, registering for push notifications when wanted
        private void ProcessNotifications(bool wantsNofications)
        {
            // Recorded for both accept and decline, so the choice counts as made whichever button
            // was pressed.
            var model = AppContext.UserRepository.Get();

            model.HasChosenPushOption = true;
            AppContext.UserRepository.Update(model);

            if (wantsNofications)
            {
                var appModel = AppContext.AppRepository.Get();

                // Registration runs only when no notification id has been stored yet. Otherwise
                // the existing id is logged and kept.
                if (appModel.RemoteNotificationId == null)
                {
                    // Registers for push notifications.
                    GoogleCloudMessaging.Gcm.GcmRegister(AppContext);
                }
                else 
                {
                    // Already registered.
                    System.Console.WriteLine($"Already registered with GCM, reg id: {appModel.RemoteNotificationId}");
                }
                KochavaEvents.TrackEvent(KochavaEvents.TitleNotificationScreen, KochavaEvents.LabelAccept);
                GaTracking.GaTrackEvent(this.Resources.GetString(Resource.String.IntroActivityNotificationsLinkClickEvent), AppContext);
            }
            else // Denies permission...
            {
                KochavaEvents.TrackEvent(KochavaEvents.TitleNotificationScreen, KochavaEvents.LabelDecline);
                GaTracking.GaTrackEvent(this.Resources.GetString(Resource.String.IntroActivityNoNotificationsLinkClickEvent), AppContext);
            }

            // Both outcomes finish registration and open the main tabs. NoHistory then removes
            // this activity from the back stack.
            AppContext.ReportRegisterEvent(true);

            StartActivity(typeof(RootTabActivity));
        }

        private void ShowErrorToUser(string message)
        {
            // Alpha is reset to 1 so a new message is visible even after an earlier fade has
            // finished.
            _errorText.Text = message;
            _errorText.Alpha = 1;
            FadeOutErrorMessage(_errorText);
        }

        private void FadeOutErrorMessage(View view)
        {
            // Keeps the message for 3000 ms, then fades it over 500 ms. FillAfter holds the view
            // fully transparent once the fade ends, and a new call replaces the running animation,
            // restarting the wait.
            var anim = new AlphaAnimation(1f, 0f)
                {
                    Duration = 500,
                    RepeatCount = 0,
                    FillBefore = true,
                    FillAfter = true,
                    FillEnabled = true,
                    StartOffset = 3000,
                    Interpolator = new AccelerateInterpolator()
                };
            view.StartAnimation(anim);
        }

        /// <summary>
        /// The year is never picked. It is derived from today and the chosen month in
        /// GetDateComponentFromBespokePicker.
        /// </summary>
        private DateTime GetDateFromBespokePicker()
        {
            int month = GetDateComponentFromBespokePicker("month");
            int day = GetDateComponentFromBespokePicker("day");

            return new DateTime(GetDateComponentFromBespokePicker("year"), month, day);
        }

        private int GetDateComponentFromBespokePicker(string component)
        {
            if (component == "month")
            {
                return _monthPicker.Value;
            }

            if (component == "day")
            {
                return _dayPicker.Value;
            }

            // Assumes the due date lies within the next twelve months. With today in month 11 and
            // month 3 picked, 11 > 3 gives next year. With month 11 or later picked, the year
            // stays the current one.
            DateTime now = DateTime.Today;
            int year = now.Year;

            if (now.Month > _monthPicker.Value)
            {
                year++;
            }

            return year;
        }

        private bool DidUserSelectADate()
        {
            // Position 0 of each picker is the placeholder entry (the "DAY" label for the day
            // picker), so 0 means nothing was chosen.
            return _dayPicker.Value != 0 && _monthPicker.Value != 0;
        }

        private bool IsSelectedDataValid()
        {
            int day = GetDateComponentFromBespokePicker("day");
            int month = GetDateComponentFromBespokePicker("month");
            int year = GetDateComponentFromBespokePicker("year");

            // Rejects day/month pairs such as 31 in a 30-day month, using the year derived above.
            return Common.IsDateValid(year, month, day);
        }

        /*
            Load resources/layouts
        */

        private void GetTexts()
        {
            _continueButtonTextEdd = GetString(Resource.String.intro_button_edd_done);
            _continueButtonTextTerms = GetString(Resource.String.intro_button_terms_done);
            _continueButtonTextNotifications = GetString(Resource.String.intro_button_notifications_done);
            _notificationEddFormatedString = GetString(Resource.String.screen_0007_intro_first_notification_title);
        }

        private void AssignUiElements()
        {
            _rootLayout = FindViewById<RelativeLayout>(Resource.Id.IntroRootLayout);
            _contentLayout = FindViewById<RelativeLayout>(Resource.Id.IntroContentLayout);
            _introSplashScreenImageView = FindViewById<ImageView>(Resource.Id.IntroSplashScreenImageView);
            _blurredBackgroundImageView = FindViewById<ImageView>(Resource.Id.IntroPhoneRootBlurredImageView);

            //CONTINUE BUTTON
            _continueButton = FindViewById<Button>(Resource.Id.IntroContinueButton);
            // The single click handler switches on _viewPhase, so one button drives every panel.
            _continueButton.Click += ContinueButton_OnClick;

            // FEATURE FEATURELAYOUT
            _featureLayout = FindViewById<LinearLayout>(Resource.Id.FeatureLayout);

            // PHONE
            _featurePhoneLayout = FindViewById<RelativeLayout>(Resource.Id.FeaturePhoneLayout);

            // Texts below phone
            _featureTextsLayout = FindViewById<LinearLayout>(Resource.Id.FeatureTextsLayout);
            _featureFirstFrameImageView = FindViewById<ImageView>(Resource.Id.FeaturePhoneFirstFrameImageView);
            _featureAnimationView = FindViewById<AnimationView>(Resource.Id.FeaturePhoneAnimationView);
            _featureAnimationView.AnimationStarted += FeatureAnimationView_AnimationStarted;
            _featureAnimationView.AnimationComplete += FeatureAnimationView_AnimationComplete;
            _featureTitle = FindViewById<TextView>(Resource.Id.FeatureTitleTextView);
            _featureText = FindViewById<TextView>(Resource.Id.FeatureTextTextView);

            // EDD
            _eddLayout = FindViewById<RelativeLayout>(Resource.Id.IntroEddLayout);
            _datePickerContainer = FindViewById<FrameLayout>(Resource.Id.IntroEddPickerContainer);
            _dayPicker = FindViewById<NumberPicker>(Resource.Id.IntroEddDayNumberPicker);
            _monthPicker = FindViewById<NumberPicker>(Resource.Id.IntroEddMonthNumberPicker);
            _errorText = FindViewById<TextView>(Resource.Id.IntroEddErrorTextView);

            // TERMS
            _termsLayout = FindViewById<RelativeLayout>(Resource.Id.TermsLayout);
            _termsTextView = FindViewById<TextView>(Resource.Id.IntroEddTermsTextView);
            _termsTextView.Clickable = true;
            _termsTextView.LinksClickable = true;
            _termsTextView.MovementMethod = _termsLinkMovementMethod;
            // The terms text view shows HTML from resources. The custom movement method turns a
            // tap on it into DisplayTerms instead of following a link.
            _termsTextView.TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.IntroActivity_Terms_Link));
            _termsLinkMovementMethod.LinkClicked += (sender, args) => DisplayTerms();

            // TERMS.SCROLL
            _termsScrollView = FindViewById<ScrollView>(Resource.Id.TermsScrollView);

            // TERMS.SCROLL.WEBVIEW
            _termsWebView = FindViewById<WebView>(Resource.Id.termsWebView);
            // Loads the bundled terms page once here, even though the terms panel only appears
            // after the link is tapped.
            _termsWebView.LoadUrl("file:///android_asset/terms/TermsAndConditions.html");

            // NOTIFICATIONS
            _notificationsLayout = FindViewById<LinearLayout>(Resource.Id.NotificationsLayout);
            _notificationsDateTextView = FindViewById<TextView>(Resource.Id.NotificationsDateTextView);
            _notificationsEddTextView = FindViewById<TextView>(Resource.Id.NotificationsEddTextView);
            _notificationAlertImageView = FindViewById<ImageView>(Resource.Id.NotificationsAlertImageView);

            // NOTIFICATIONS.DECLINE
            var declineButton = FindViewById<Button>(Resource.Id.DeclineNotificationsButton);
            declineButton.Click += DeclineNotificationsButton_OnClick;

            // NOTIFICATIONS.INCORRECTEDD
            var incorrectEddTextView = FindViewById<TextView>(Resource.Id.IncorrectEDDTermsTextView);
            incorrectEddTextView.Clickable = true;
            incorrectEddTextView.LinksClickable = true;
            incorrectEddTextView.MovementMethod = _correctEddLinkMovementMethod;
            incorrectEddTextView.TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.IntroActivity_Notifications_Link));
            // Tapping this link reverses the flow, returning from notifications to date entry with
            // the notifications-to-date crossfade.
            _correctEddLinkMovementMethod.LinkClicked += (sender, args) => DisplayEdd(ViewPhase.Notifications);

            // Using 'now' instead of 'chosen EDD' because this is the day of registration.
            _notificationsDateTextView.Text = System.DateTime.Now.ToString("dddd, MMMM d");

            // Styling
            _rootLayout.SetViewTypeface();
            _continueButton.ButtonStyleBlue();
            declineButton.ButtonStyleClear();
            // Rounded pink background for the picker container. The shake animation on errors also
            // targets this container.
            var layoutBackground = new GradientDrawable();
            layoutBackground.SetCornerRadius(10f);
            layoutBackground.SetColor(new Color(Application.Context.Resources.GetColor(Resource.Color.HighLightPink)));
            _datePickerContainer.Background = layoutBackground;

            // Set pickers
            List<string> dayPickerValues = new List<string>();
            dayPickerValues.Add("DAY");
            for (int i = 1; i < 32; i++)
            {
                dayPickerValues.Add(i.ToString());
            }
            #region Day picker
            _dayPicker.MaxValue = 31;
            _dayPicker.MinValue = 0;
            _dayPicker.WrapSelectorWheel = true;
            // SetDisplayedValues needs at least MaxValue − MinValue + 1 entries (here 32), so the
            // list and range must change together.
            _dayPicker.SetDisplayedValues(dayPickerValues.ToArray());
            #endregion

            #region Month picker
            _monthPicker.MaxValue = 12;
            _monthPicker.MinValue = 0;
            _monthPicker.WrapSelectorWheel = true;
            // The month array resource supplies the labels for positions 0 to 12. Position 0 is
            // treated as no selection by DidUserSelectADate.
            _monthPicker.SetDisplayedValues(Resources.GetStringArray(Resource.Array.month_array));
            #endregion

            // Blocking descendant focus stops the pickers' inner text field from taking focus, so
            // values can only be chosen by scrolling.
            _dayPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            _monthPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
        }

        public void OnAnimationUpdate(ValueAnimator animation)
        { }

        /*
            Clickable SpannableString Link Handling Classes
        */

        // Captures Span clicks rather than hook onTouch using LinkMovementMethod
        private class ClickLinkMovementMethod : LinkMovementMethod
        {
            public event EventHandler LinkClicked;
            /// <summary>
            /// Replaces the normal link handling: any touch on the text view counts as a link tap,
            /// whichever span is under the finger.
            /// </summary>
            public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
            {
                // Only down and up are claimed. Returning false for other actions, such as move,
                // lets the view handle them itself.
                if (e.Action != MotionEventActions.Up && e.Action != MotionEventActions.Down)
                {
                    return false;
                }

                // The event fires once per tap, on the up action. Down is consumed, returning
                // true, so that the up arrives here.
                if (e.Action == MotionEventActions.Up)
                {
                    LinkClicked?.Invoke(this, new EventArgs());
                }
                return true;
            }
        }

        /// <summary>
        /// Names the panel showing, used by the continue handler and DisplayEdd. SkipIntro marks
        /// the direct path to date entry taken when the feature drawables fail to load.
        /// </summary>
        private enum ViewPhase
        {
            Features,
            EnterDueDate,
            Terms,
            Notifications,
            SkipIntro
        }
    }
}
