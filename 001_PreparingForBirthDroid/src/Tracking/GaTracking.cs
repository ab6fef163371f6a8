/*
 * Sends Google Analytics screen views and events through a tracker created for the app's id on
 * each call. Event text comes from string resources shaped as "category|action|label", which are
 * split on '|'. For organiser lists the resource is first formatted with the list's analytics name
 * and a "Ticked - value" label.
 */
using Android.App;
using Android.Gms.Analytics;
using PreparingForBirth.Droid.Utils;
using PreparingForBirth.Shared.Models.MyOrganiser;
using System.Collections.Generic;
using Android.Content;

namespace PreparingForBirth.Droid.Tracking
{
	public static class GaTracking
	{
		private const string GaId = "UA-00000000-0";

		public const string ContractionScreen = "Contration";
		public const string ContractionHistoryScreen = "Contraction History";
		public const string EddScreen = "EDD";
		public const string FeatureTourScreen = "FeatureTour";
		public const string NotificationsScreen = "NotificationsScreen";
		public const string TermsScreen = "Terms";

		public static void GaTrackScreenName(string name, Context appContext)
		{
			// A new tracker is requested each time, so no tracker state carries over between
			// screens.
			Tracker myTracker = GoogleAnalytics.GetInstance(appContext).NewTracker(GaId);
			myTracker.SetScreenName(name);

			var eventTrack = new HitBuilders.ScreenViewBuilder().Build();

			var screenViewParams = new Dictionary<string, string>();
			foreach (var key in eventTrack.Keys)
			{
				screenViewParams.Add(key, eventTrack[key]);
			}

			myTracker.Send(screenViewParams);
		}

		public static void GaTrackEvent(int attributesResource, Context appContext, MyOrganiserList list = null, string value = "")
		{
			// With a list, the resource acts as a format string: {0} becomes the list's GA event
			// name and {1} becomes "Ticked - value". For example, a resource of "Lists|{0}|{1}"
			// for the list "My hospital bag" and the value "Nappies" gives "Lists|My Hospital
			// Bag|Ticked - Nappies".
			var eventAttributes = list != null ? string.Format(appContext.Resources.GetString(attributesResource), OrganiserTracking.GetGaListEventTrackingName(list), $"Ticked - {value}") : appContext.Resources.GetString(attributesResource);
			if (eventAttributes == null) return;
			GaTrackEvent(eventAttributes, appContext);
		}

		public static void GaTrackEvent(string attributes, Context appContext)
		{
			GaTrackEvent(attributes.Split('|'), appContext);
		}

		/// <summary>
		/// Callers must supply at least category, action and label, in that order; any entries
		/// after the third are ignored.
		/// </summary>
		public static void GaTrackEvent(string[] attributes, Context appContext)
		{
			var myTracker = GoogleAnalytics.GetInstance(appContext).NewTracker(GaId);
			if (attributes == null) return;

			var eventTrack = new HitBuilders.EventBuilder();
			eventTrack.SetCategory(attributes[0]);
			eventTrack.SetAction(attributes[1]);
			eventTrack.SetLabel(attributes[2]);

			var eventParams = eventTrack.Build();
			myTracker.Send(eventParams);

		}
	}
}
