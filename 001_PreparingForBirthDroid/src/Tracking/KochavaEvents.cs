/*
 * Names of Kochava screens and actions, plus a helper that sends a title and label pair through
 * the application's Kochava feature.
 */
using Android.App;
using System;

namespace PreparingForBirth.Droid.Tracking
{
    public static class KochavaEvents
    {
        public const string TitleTerms = "Terms";
        public const string TitleFeatureTour = "FeatureTour";
        public const string TitleEdd = "EDD";
		public const string TitleNotificationScreen = "NotificationScreen";

        public const string LabelAccept = "Accept";
        public const string LabelPresent = "Present";
        public const string LabelComplete = "Complete";
        public const string LabelDecline = "Decline";
        
        public const string TitleHome = "HomeScreen";
        public const string LabelSkip = "Skip";

        public static void TrackEvent(string title, string label) {
            // All exceptions are swallowed, so a tracking failure, or an application object that
            // is not PreparingForBirthApp, never reaches the calling screen.
            try {
                (Application.Context as PreparingForBirthApp).KochavaFeature.Event(title, label);
			} catch (Exception) { }
        }
    }
}
