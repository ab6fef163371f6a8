/*
 * The launcher. Reports the app open, then sends a user without a due date to the onboarding and
 * everyone else to the tab host, and closes itself.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using PreparingForBirth.Droid.Activities.Intro;

namespace PreparingForBirth.Droid.Activities
{
    [Activity(MainLauncher = true, Theme = "@style/Theme.Plain", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppContext.ReportAppOpen(this);

            StartActivity(AppContext.UserRepository.Get().EstimatedDueDate == null ? typeof(IntroActivity) : typeof(RootTabActivity));
            Finish();
        }
    }
}
