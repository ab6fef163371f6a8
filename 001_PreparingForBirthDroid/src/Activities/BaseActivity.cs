/*
 * Logs each lifecycle callback under the running activity's type name. On every start it also
 * updates the stored user profile: the current safe-shutdown flag moves into the previous-session
 * slot, the current flag is set to true, and the session count grows by one. Subclasses can queue
 * a background garbage collection.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Java.Lang;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.MyOrganiser;
using HockeyApp;
using Environment = Android.OS.Environment;
using String = System.String;
using PreparingForBirth.Droid.Services;
using Android.App;
using PreparingForBirthApp = PreparingForBirth.Droid.PreparingForBirthApp;
using System.Threading;

namespace PreparingForBirth.Droid.Activities
{
    public class BaseActivity : FragmentActivity
    {
        /// <summary>
        /// Casts the application context to the app class that holds the repositories; if the
        /// application is another type, the cast throws.
        /// </summary>
        protected PreparingForBirthApp AppContext => (PreparingForBirthApp)ApplicationContext;
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            WriteDerivedClassOutput("OnCreate()");
        }

        protected override void OnStart()
        {
            base.OnStart();

            WriteDerivedClassOutput(" OnStart()");

            var userProfile = AppContext.UserRepository.Get();
            // The copy has to happen before the flag is reset to true. Otherwise
            // AppCrashedInPreviousSession would always read true here.
            userProfile.AppPreviousSafeShutDown = userProfile.AppCurrentSafeShutDown;
            userProfile.AppCurrentSafeShutDown = true;
            userProfile.SessionCount = userProfile.SessionCount + 1;
            AppContext.UserRepository.Update(userProfile);
        }

        protected override void OnPause()
        {
            base.OnPause();

            WriteDerivedClassOutput(" OnPause()");
        }

        protected override void OnResume()
        {
            base.OnResume();

            WriteDerivedClassOutput("OnResume()");
        }

        protected override void OnStop()
        {
            base.OnStop();

            WriteDerivedClassOutput("OnStop()");
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            WriteDerivedClassOutput("OnRestart()");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            WriteDerivedClassOutput("OnDestroy()");
        }

        private void WriteDerivedClassOutput(String message)
        {
            // GetType() returns the runtime subclass, so lines read like "<Subclass>:
            // BaseActivity: OnStart()".
            System.Console.WriteLine("{0}: BaseActivity: {1}", GetType().Name, message);
        }

        /// <summary>
        /// Marked as protected as it should only be called from the lifecycle method
        /// </summary>
        protected void CollectGarbage()
        {
            WriteDerivedClassOutput("Running garbage collection...");

            // The collection runs on a thread-pool thread, so the caller returns without waiting
            // for it.
            System.Threading.ThreadPool.QueueUserWorkItem(o => System.GC.Collect());
        }
    }
}
