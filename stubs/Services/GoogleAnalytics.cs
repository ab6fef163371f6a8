// Stands in for Google Play services Analytics (Android.Gms.Analytics): trackers build and "send" hits by printing them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        public static GoogleAnalytics GetInstance(Context context)
        {
            // Each call gives a new instance in this stub, unlike Google Play services, where
            // GetInstance returns one shared instance.
            return new GoogleAnalytics();
        }

        public Tracker NewTracker(string trackingId)
        {
            return new Tracker(trackingId);
        }
    }

    public class Tracker : Java.Lang.Object
    {
        readonly string trackingId;
        string screenName;

        internal Tracker(string trackingId)
        {
            this.trackingId = trackingId;
        }

        public virtual void SetScreenName(string screenName)
        {
            this.screenName = screenName;
        }

        /// <summary>
        /// Prints the hit and sends nothing, unlike the real tracker, which queues hits for
        /// dispatch to Google Analytics.
        /// </summary>
        public virtual void Send(IDictionary<string, string> @params)
        {
            Console.WriteLine("GoogleAnalytics {0} screen={1}: {2}", trackingId, screenName,
                string.Join(", ", @params.Select(p => p.Key + "=" + p.Value)));
        }
    }

    public class HitBuilders : Java.Lang.Object
    {
        public class EventBuilder : Java.Lang.Object
        {
            readonly Dictionary<string, string> hit = new Dictionary<string, string> { { "hitType", "event" } };

            public virtual EventBuilder SetCategory(string category) { hit["category"] = category; return this; }
            public virtual EventBuilder SetAction(string action) { hit["action"] = action; return this; }
            public virtual EventBuilder SetLabel(string label) { hit["label"] = label; return this; }
            public virtual IDictionary<string, string> Build() => new Dictionary<string, string>(hit);
        }

        public class ScreenViewBuilder : Java.Lang.Object
        {
            public virtual IDictionary<string, string> Build() => new Dictionary<string, string> { { "hitType", "screenview" } };
        }
    }
}
