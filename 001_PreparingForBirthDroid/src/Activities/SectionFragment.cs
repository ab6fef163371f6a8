/*
 * Base of the tab screens hosted by RootTabActivity: the fragment counterpart of SectionActivity.
 * It gives the screens the app context and, when TrackOpenClose is set, records a TRACK - OPEN
 * event on resume and a TRACK - CLOSE event with the seconds on the page on stop.
 */
using System;
using System.Globalization;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Tracking;
using Fragment = Android.Support.V4.App.Fragment;

namespace PreparingForBirth.Droid.Activities
{
    public class SectionFragment : Fragment
    {
        /// <summary>
        /// The application object, reached through the hosting activity. Activity is null while the
        /// fragment is detached, so this works only while it is attached.
        /// </summary>
        protected PreparingForBirthApp AppContext => (PreparingForBirthApp)Activity.ApplicationContext;

        /// <summary>
        /// Subclasses set this together with TrackingActivityNameValue. When it is false, no open
        /// or close event is sent.
        /// </summary>
        protected bool TrackOpenClose { get; set; }

        protected DateTime ViewStartTime { get; set; }

        protected DateTime ViewStopTime { get; set; }

        protected NameValue TrackingActivityNameValue { get; set; }

        /// <summary>
        /// Logs a launch from a notification using the hosting activity's intent. Every tab screen
        /// in that activity therefore sees the same intent.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            Common.LogLaunchFromNotification(AppContext, Activity.Intent);
        }

        public override void OnResume()
        {
            base.OnResume();

            // The start time is taken on every resume, so each return to the page begins a new
            // timed visit.
            ViewStartTime = DateTime.Now;
            ReportOpenEvent();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pause runs before stop, so the stop time is already set when ReportCloseEvent reads
            // it.
            ViewStopTime = DateTime.Now;
        }

        public override void OnStop()
        {
            base.OnStop();

            ReportCloseEvent();
        }

        private EventStatus GetTrackingEventStatus()
        {
            // Debug builds mark events Pending instead of Completed.
            return AppContext.IsDebug ? EventStatus.Pending : EventStatus.Completed;
        }

        private void ReportOpenEvent()
        {
            if (TrackOpenClose == false)
            {
                return;
            }

            if (TrackingActivityNameValue == null)
            {
                // Throws when tracking is on but no page name was set, which first happens on
                // resume.
                throw new Exception("You must set the TrackingActivityNameValue property on the Fragment! ;)");
            }

            var app = AppContext.AppRepository.Get();
            var openEvent = new TrackingEvent(GetTrackingEventStatus(), TrackingConstants.EventTypeTrackOpen) { SessionId = app.SessionId, DateTime = ViewStartTime };
            openEvent.User.DownloadGuId = app.RemoteNotificationId;
            openEvent.Tracking.Add(TrackingActivityNameValue);
            Common.ReportTrackingEvent(AppContext, openEvent);
        }

        private void ReportCloseEvent()
        {
            if (TrackOpenClose == false)
            {
                return;
            }

            if (TrackingActivityNameValue == null)
            {
                throw new Exception("You must set the TrackingActivityNameValue property on the Fragment! ;)");
            }

            // Truncated to whole seconds: a visit from 10:00:00.2 to 10:00:12.9 reports 12.
            var secondsOnPage = (int) ViewStopTime.Subtract(ViewStartTime).TotalSeconds;
            var secondsOnPageNameValue = new NameValue(TrackingConstants.TrackAttributeTimeOnPage,
                secondsOnPage.ToString(CultureInfo.InvariantCulture));

            var app = AppContext.AppRepository.Get();
            // The close event is stamped with the visit's start time, not its end, so it carries
            // the same time as that visit's open event.
            var closeEvent = new TrackingEvent(GetTrackingEventStatus(), TrackingConstants.EventTypeTrackClose) { SessionId = app.SessionId, DateTime = ViewStartTime };
            closeEvent.User.DownloadGuId = app.RemoteNotificationId;
            closeEvent.Tracking.Add(TrackingActivityNameValue);
            closeEvent.Tracking.Add(secondsOnPageNameValue);

            Common.ReportTrackingEvent(AppContext, closeEvent);
        }
    }
}
