// Stands in for the Kochava attribution tracker binding (Com.Kochava.Android.Tracker): each call prints one line.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Com.Kochava.Android.Tracker
{
    public class Feature : Java.Lang.Object
    {
        public Feature(Context context, IDictionary<string, Java.Lang.Object> datamap)
        {
            Console.WriteLine("Kochava: start {0}", string.Join(", ", datamap.Select(p => p.Key + "=" + p.Value)));
        }

        public virtual void Event(string eventTitle, string eventData)
        {
            Console.WriteLine("Kochava: event {0} {1}", eventTitle, eventData);
        }
    }
}
