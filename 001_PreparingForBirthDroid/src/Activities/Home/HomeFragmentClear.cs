/*
 * Shows a fixed layout with no Week data, click handlers or tracking, so unlike the other home
 * cards it renders whether or not anything has been assigned to it.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomeFragmentClear : Android.Support.V4.App.Fragment
    {
        private const int Layout = Resource.Layout.HomeFragmentClear;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create the Fragment view
            return (ViewGroup)inflater.Inflate(Layout, container, false);
        }
    }
}
