// Stands in for the HockeyApp crash reporter (HockeyApp.CrashManager): no crash reports exist here.
using System;

namespace HockeyApp
{
    public class CrashManager : Java.Lang.Object
    {
        public static bool DidCrashInLastSession
        {
            get
            {
                Console.WriteLine("HockeyApp: DidCrashInLastSession false");
                return false;
            }
        }
    }
}
