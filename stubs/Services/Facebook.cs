// Stands in for Facebook app events (Xamarin.Facebook.AppEvents): each call prints one line.
using System;
using Android.Content;

namespace Xamarin.Facebook.AppEvents
{
    public class AppEventsLogger : Java.Lang.Object
    {
        public static void ActivateApp(Context context)
        {
            Console.WriteLine("Facebook AppEvents: activate app");
        }
    }
}
