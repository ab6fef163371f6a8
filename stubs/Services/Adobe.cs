// Stands in for the Adobe Mobile analytics binding (Com.Adobe.Mobile): each call prints one line.
using System;
using System.Collections.Generic;

namespace Com.Adobe.Mobile
{
    public sealed class Analytics : Java.Lang.Object
    {
        public static void TrackState(string state, IDictionary<string, Java.Lang.Object> contextData)
        {
            Console.WriteLine("Adobe Analytics: state {0}", state);
        }

        public static void TrackAction(string action, IDictionary<string, Java.Lang.Object> contextData)
        {
            Console.WriteLine("Adobe Analytics: action {0}", action);
        }
    }
}
