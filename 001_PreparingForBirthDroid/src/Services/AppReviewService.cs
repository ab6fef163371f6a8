/*
 * Decides whether to show the in-app rating prompt, and acts on the user's choice. ShowReview
 * returns true only when all of these hold: the prompt isn't hidden for this week and version, no
 * review or feedback is recorded for this version, the last session shut down safely with no crash
 * report, there have been at least four sessions, and no labour pattern appears in the last day.
 * Choosing the store or email saves the current version, which suppresses the prompt until the
 * version name changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PreparingForBirth.Droid.Activities.Home;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.MyOrganiser;
using HockeyApp;
using Android.Net;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Shared.Models.ContractionTimer;

namespace PreparingForBirth.Droid.Services
{
    public class AppReviewService
    {
        public const int MinimumSessions = 4;
        public const string EmailMimeType = "message/rfc822";

        public static bool ShowReview()
        {
            var app = (PreparingForBirthApp) Android.App.Application.Context;
            
            var isHidden = app.WeekReviewRepository.IsReviewHidden(app.CurrentWeekNo, GetAppVersion());
            var isFeedbackSubmitted = HasSubmittedFeedbackForCurrentVersion();
            var isStoreReviewSubmitted = HasSubmittedReviewForCurrentVersion();
            var appCrashed = AppCrashedInPreviousSession();
            var isNewUser = IsNewUser();
            var isGoingIntoLabour = IsGoingIntoLabour();

            return !isHidden && !isFeedbackSubmitted && !isStoreReviewSubmitted && !appCrashed && !isNewUser && !isGoingIntoLabour;
        }

        public static bool HasSubmittedReviewForCurrentVersion()
        {
            // An exact string match against the package VersionName; a new version name makes this
            // false again.
            return ((PreparingForBirthApp) Android.App.Application.Context).UserRepository.Get().StoreReviewVersion == GetAppVersion();
        }

        public static bool HasSubmittedFeedbackForCurrentVersion()
        {
            return ((PreparingForBirthApp)Android.App.Application.Context).UserRepository.Get().FeedbackVersion == GetAppVersion();
        }

        public static bool AppCrashedInPreviousSession()
        {
            // The previous flag is false when the current flag was still false at
            // BaseActivity.OnStart's copy, for example after UpdateApplicationCrashedStatus ran. A
            // HockeyApp crash report also counts.
            return !((PreparingForBirthApp)Android.App.Application.Context).UserRepository.Get().AppPreviousSafeShutDown || CrashManager.DidCrashInLastSession;
        }

        public static void UpdateApplicationCrashedStatus()
        {
            var application = (PreparingForBirthApp)Android.App.Application.Context;
            var userProfile = application.UserRepository.Get();
            // Clears only the current-session flag. BaseActivity.OnStart moves it into
            // AppPreviousSafeShutDown and sets it true again.
            userProfile.AppCurrentSafeShutDown = false; 
            application.UserRepository.Update(userProfile);
        }

        public static bool IsNewUser()
        {
            // With MinimumSessions at 4, sessions 0 to 3 count as new. The count rises on each
            // start of a BaseActivity subclass.
            return ((PreparingForBirthApp)Android.App.Application.Context).UserRepository.Get().SessionCount < MinimumSessions;
        }

        public static bool IsGoingIntoLabour()
        {
            // 1440 minutes covers the last 24 hours of contractions.
            return IsGoingIntoLabour(((PreparingForBirthApp)Android.App.Application.Context).ContractionRespository.GetContractionsForLastMinutes(1440));
        }

        public static bool IsGoingIntoLabour(IEnumerable<Contraction> allContractions)
        {
            // Sorts by start time and keeps contractions longer than 30 seconds. A null difference
            // compares false, so that contraction is dropped.
            var contractions = allContractions.OrderBy(x => x.Start).Where(y => (y.End - y.Start)?.TotalSeconds > 30);

            // Each gap is this contraction's end minus the previous one's start, and the count
            // starts at 1. For A 0–40s, B 60–100s and C 130–170s, the gaps are 100s and 110s, both
            // under 120, so the count reaches 3.
            var numIntervalsLessThan2Minutes = 1;
            Contraction lastContraction = null;

            foreach (var contraction in contractions)
            {
                // On the first item lastContraction is null, so the gap is null and nothing is
                // counted.
                var intervalSinceStart = (contraction.End - lastContraction?.Start);

                if (intervalSinceStart != null)
                {
                    if (intervalSinceStart.Value.TotalSeconds < 120)
                    {
                        numIntervalsLessThan2Minutes++;
                    }
                }

                lastContraction = contraction;
            }

            return numIntervalsLessThan2Minutes >= 3;
        }

        public static void LetsGoToTheAppStore(Android.Content.Context context)
        {
            GaTracking.GaTrackEvent(Resource.String.Root_Myorganiser_ItemRating_Like, context, null, "");

            var url = context.Resources.GetString(Resource.String.GooglePlayStore_Url);
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(url));
            context.StartActivity(intent);

            // Saved as soon as the store activity starts, whether or not a review is written.
            SaveReviewVersion();
        }

        public static void LoadFeedbackEmail(Android.Content.Context context)
        {
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
            intent.PutExtra(Android.Content.Intent.ExtraEmail, new[] { context.Resources.GetString(Resource.String.Feedback_Email) });
            intent.PutExtra(Android.Content.Intent.ExtraSubject, context.Resources.GetString(Resource.String.Feedback_Email_Title));
            intent.PutExtra(Android.Content.Intent.ExtraText, context.Resources.GetString(Resource.String.Feedback_Email_Message));
            intent.SetType(EmailMimeType);
            context.StartActivity(intent);

            // As on the store path, recording the version here suppresses the prompt for this
            // version.
            SaveFeedbackVersion();
        }

        public static void SaveReviewVersion()
        {
            var application = (PreparingForBirthApp)Android.App.Application.Context;
            var userProfile = application.UserRepository.Get();
            userProfile.StoreReviewVersion = GetAppVersion();
            application.UserRepository.Update(userProfile);
        }

        public static void SaveFeedbackVersion()
        {
            var application = (PreparingForBirthApp)Android.App.Application.Context;
            var userProfile = application.UserRepository.Get();
            userProfile.FeedbackVersion = GetAppVersion();
            application.UserRepository.Update(userProfile);
        }

        public static void RemoveRatingPromptFromCurrentWeek()
        {
            var app = (PreparingForBirthApp) Android.App.Application.Context;
            // Writes the week and version that ShowReview's IsReviewHidden check reads.
            app.WeekReviewRepository.CreateWeekReview(app.CurrentWeekNo, GetAppVersion());
        }

        public static void CheckRatingPageVisibility(View rootView)
        {
            if (ShowReview())
            {
                return;
            }

            HideRatingPage(rootView);
        }

        public static void HideRatingPage(View rootView, bool setLastPageAsCurrent = false)
        {
            var pager = rootView.FindViewById<ViewPager>(100);
            var adapter = (HomePagerAdapter)pager.Adapter;
            var pipsView = rootView.FindViewById<LinearLayout>(Resource.Id.pips);

            // Animates one page forward unless the pager is on the first page. The resulting
            // scroll-state changes fire the handler below.
            pager.SetCurrentItem(pager.CurrentItem == 0 ? 0 : pager.CurrentItem + 1, true);

            EventHandler<ViewPager.PageScrollStateChangedEventArgs> myDelegate = null;
            // The handler declared as null first so it can unsubscribe itself. It deletes the
            // first HomeFragmentRate page it finds. If none is found, it stays subscribed for the
            // next change.
            myDelegate = delegate
            {
                var count = adapter.Count;
                var currentPagePosition = pager.CurrentItem;

                for (var i = 0; i < count; i++)
                {
                    if (adapter.GetItem(i).GetType() != typeof(HomeFragmentRate)) continue;

                    adapter.DeletePage(i);
                    // When setLastPageAsCurrent is set, the deleted page's index is highlighted;
                    // otherwise the position read when the handler started.
                    UpdatePips(pipsView, setLastPageAsCurrent ? i : currentPagePosition);

                    pager.PageScrollStateChanged -= myDelegate;
                    break;
                }
            };

            pager.PageScrollStateChanged += myDelegate;
        }

        private static void UpdatePips(ViewGroup pipsView, int position)
        {
            // Later pips shift down after the removal, so the highlighted index lands on the next
            // pip. With 5 pips and position 2, the old pip 3 becomes selected.
            pipsView.RemoveViewAt(position);

            for (var childIndex = 0; childIndex < pipsView.ChildCount; childIndex++)
            {
                ((ImageView)pipsView.GetChildAt(childIndex)).SetImageResource(childIndex == position ? Resource.Drawable.pageindicator_selected : Resource.Drawable.pageindicator);
            }
        }

        private static string GetAppVersion()
        {
            var appContext = (PreparingForBirthApp)Android.App.Application.Context;
            // This VersionName is the key for the stored review, feedback and week-hide records.
            return appContext.ApplicationContext.PackageManager.GetPackageInfo(appContext.ApplicationContext.PackageName, 0).VersionName;
        }

        public static void SetupDebug()
        {
        }
    }
}
