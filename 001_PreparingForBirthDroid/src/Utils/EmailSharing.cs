/*
 * Loads the HTML email templates for sharing contraction history and organiser lists from the
 * app's bundled assets, and returns each as a single string.
 */
using System.IO;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Models.ContractionTimer;
using Android.Content;

namespace PreparingForBirth.Droid.Utils
{
    public static class EmailSharing
    {
        public static string ContractionHistory(PreparingForBirthApp appContext)
        {
            // The reader is disposed after reading; a missing asset makes Open throw instead of
            // returning empty text.
            using (var sr = new StreamReader(appContext.Assets.Open("emails/ContractionHistory.html")))
            {
                return sr.ReadToEnd();
            }
        }

        public static string OrganiserList(PreparingForBirthApp appContext)
        {
            using (var sr = new StreamReader(appContext.Assets.Open("emails/OrganiserList.html")))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
