/*
 * Holds the string names used for tracking: event types built from a TRACK prefix plus an action,
 * and attribute keys for details such as content id, article URL, share method, time on page and
 * publication id.
 */
namespace PreparingForBirth.Shared.Tracking
{
    public static class TrackingConstants
    {
        /// <summary>
        /// Event-type values put the action after "TRACK - "; this plain one has no suffix.
        /// </summary>
        public static string EventTypeTrack = "TRACK";
        public static string EventTypeTrackOpen = "TRACK - OPEN";
        public static string EventTypeTrackClose = "TRACK - CLOSE";
        public static string EventTypeTrackOnClick = "TRACK - ONCLICK";
        public static string EventTypeTrackOnShare = "TRACK - ONSHARE";
        public static string EventTypeTrackPushOpen = "TRACK - PUSHOPEN";
        public static string TrackAttributeAppDefinedContentGuid = "APP_DEFINED_CONTENT_GUID";
        public static string TrackAttributeArticleUrl = "ARTICLE_URL";
        public static string TrackAttributeItemClick = "ITEM CLICKED";
        public static string TrackAttributeShareBy = "SHARE_BY";
        public static string TrackAttributeTimeOnPage = "TIME_ON_PAGE";
        public static string TrackAttributeCheckedItems = "CHECKED_ITEMS";
        public static string TrackAttributeNotificationOpen = "NOTIFICATION_OPEN";
        public static string TrackAttributePublicationId = "PUBLICATION_ID";
    }
}
