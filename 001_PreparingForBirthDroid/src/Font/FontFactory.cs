/*
 * Loads the app's bundled typeface from assets, creating a new Typeface on every call.
 */
using Android.Content;
using Android.Graphics;

namespace PreparingForBirth.Droid.Font
{
    public class FontFactory
    {
        public static Typeface GetTypeface(Context context) 
        {
            return Typeface.CreateFromAsset(context.Assets, "fonts/bliss-regularnew.ttf");
        }
    }
}
