/*
 * Base class for section screens. It logs each lifecycle callback with the concrete class name
 * and, when a subclass opts in, reports paired open and close tracking events. OnResume records
 * the start time and sends the open event, and OnPause records the stop time. OnStop then sends
 * the close event with the whole seconds between the two, relying on Android calling OnPause
 * before OnStop. Subclasses that set TrackOpenClose must set TrackingActivityNameValue before the
 * first OnResume, or reporting throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.OS;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Tracking;

namespace PreparingForBirth.Droid.Activities
{
    public class SectionActivity : BaseActivity
    {
        /// <summary>
        /// Off by default. Subclass constructors run after this one and can switch it on.
        /// </summary>
        protected bool TrackOpenClose { get; set; }

        protected DateTime ViewStartTime { get; set; }

        protected DateTime ViewStopTime { get; set; }

        protected NameValue TrackingActivityNameValue { get; set; }

        /// <summary>
        /// Optional extra pairs, appended to the close event only. A null or empty list adds
        /// nothing.
        /// </summary>
        protected List<NameValue> TrackCloseNameValues { get; set; }

        public SectionActivity()
        {
            TrackOpenClose = false;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Show the Up button in the action bar.
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            WriteDerivedClassOutput("OnCreate()");
        }

        protected override void OnStart()
        {
            base.OnStart();
            WriteDerivedClassOutput("OnStart()");

            // Runs on every start and passes the launching Intent to the shared
            // notification-launch logging.
            PreparingForBirth.Droid.Utils.Common.LogLaunchFromNotification(AppContext, Intent);
        }

        protected override void OnPause()
        {
            base.OnPause();
            WriteDerivedClassOutput("OnPause()");

            // Set here so the value is ready when OnStop reads it in ReportCloseEvent.
            ViewStopTime = DateTime.Now;
        }

        protected override void OnResume()
        {
            base.OnResume();
            WriteDerivedClassOutput("OnResume()");

            ViewStartTime = DateTime.Now;
            ReportOpenEvent();
        }

        protected override void OnStop()
        {
            base.OnStop();
            WriteDerivedClassOutput("OnStop()");
            ReportCloseEvent();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            WriteDerivedClassOutput("OnRestart()");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            WriteDerivedClassOutput("OnDestroy()");
        }

        private EventStatus GetTrackingEventStatus()
        {
            // Debug builds mark events as Pending, and all other builds mark them as Completed.
            return AppContext.IsDebug ? EventStatus.Pending : EventStatus.Completed;
        }

        private void ReportOpenEvent()
        {
            if (TrackOpenClose == false)
            {
                return;
            }

            if (TrackOpenClose && TrackingActivityNameValue == null)
            {
                // This is raised from OnResume, so a tracked screen without a name value fails as
                // soon as it is shown.
                throw new Exception("You must set the TrackingActivityNameValue property on the Activity! ;)");
            }

            var app = AppContext.AppRepository.Get();
            var openEvent = new TrackingEvent(GetTrackingEventStatus(), TrackingConstants.EventTypeTrackOpen) { SessionId = app.SessionId, DateTime = ViewStartTime };
            openEvent.User.DownloadGuId = app.RemoteNotificationId;
            openEvent.Tracking.Add(TrackingActivityNameValue);
            PreparingForBirth.Droid.Utils.Common.ReportTrackingEvent(AppContext, openEvent);
        }

        private void ReportCloseEvent()
        {
            if (TrackOpenClose == false)
            {
                return;
            }

            if (TrackOpenClose && TrackingActivityNameValue == null)
            {
                throw new Exception("You must set the TrackingActivityNameValue property on the Activity! ;)");
            }

            // The cast truncates. For example, a view started at 10:00:00 and paused at 10:01:30.7
            // gives 90.
            var secondsOnPge = (int) ViewStopTime.Subtract(ViewStartTime).TotalSeconds;
            var secondsOnPageNameValue = new NameValue(TrackingConstants.TrackAttributeTimeOnPage,
                secondsOnPge.ToString(CultureInfo.InvariantCulture));

            var app = AppContext.AppRepository.Get();
            // The close event is stamped with the view start time, the same timestamp as the
            // matching open event.
            var closeEvent = new TrackingEvent(GetTrackingEventStatus(), TrackingConstants.EventTypeTrackClose) { SessionId = app.SessionId, DateTime = ViewStartTime };
            closeEvent.User.DownloadGuId = app.RemoteNotificationId;
            closeEvent.Tracking.Add(TrackingActivityNameValue);
            closeEvent.Tracking.Add(secondsOnPageNameValue);

            if (TrackCloseNameValues != null && TrackCloseNameValues.Count > 0)
            {
                closeEvent.Tracking.AddRange(TrackCloseNameValues);
            }

            PreparingForBirth.Droid.Utils.Common.ReportTrackingEvent(AppContext, closeEvent);
        }

        private void WriteDerivedClassOutput(string message)
        {
            // Output looks like "ArticleActivity: SectionActivity: OnResume()".
            Console.WriteLine("{0}: {1}: {2}", GetType().Name, "SectionActivity", message);
        }
    }
}
