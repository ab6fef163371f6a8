/*
 * Gives every TextView found beneath a view group the app's font. Common.FindDecendantsByType
 * collects the views, and each gets FontFactory's typeface for the root's context.
 */
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Font;
using PreparingForBirth.Droid.Utils;

namespace PreparingForBirth.Droid
{

    public static class ViewGroupExtensions
    {
        public static void SetViewTypeface(this ViewGroup rootViewGroup)
        {
            foreach (var textView in Common.FindDecendantsByType<TextView>(rootViewGroup).Cast<TextView>())
            {
                // Passing TypefaceStyle.Normal clears any bold or italic style the layout had set.
                textView.SetTypeface(FontFactory.GetTypeface(rootViewGroup.Context), TypefaceStyle.Normal);
            }
        }
    }
}
