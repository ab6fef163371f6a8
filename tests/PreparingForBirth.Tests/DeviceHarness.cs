using System;
using System.IO;
using System.Linq;
using System.Text;
using AndroidStandIn;
using PreparingForBirth.Droid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PreparingForBirth.Tests
{
    /// <summary>The app booted on the Device in a data folder of its own, driven by typed commands as at the start command.</summary>
    public sealed class Device
    {
        public readonly global::Device.Shell Shell = new global::Device.Shell();
        public readonly string DataDir;
        public readonly string FirstScreen;

        /// <summary>The tests block the runner's pool threads while they wait; the app's own pool work keeps threads to run on.</summary>
        static Device() => System.Threading.ThreadPool.SetMinThreads(8, 8);

        public Device(string dataDir = null)
        {
            DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "pfb-device-" + Guid.NewGuid().ToString("N"));
            ShutDownPrevious();
            Phone.Reset();
            FirstScreen = Shell.Boot(AppContext.BaseDirectory, DataDir);
        }

        /// <summary>Closes the previous test's app, so its screens' timers and its reporting service stop working in the background.</summary>
        private static void ShutDownPrevious()
        {
            try
            {
                (Phone.Application as PreparingForBirthApp)?.ReporterService?.Stop();
                foreach (var activity in Phone.Activities.ToArray().Reverse())
                {
                    activity.Finish();
                }
                Phone.RunPending();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Runs each command; returns everything they printed. Fails on a crash or a bad command.</summary>
        public string Do(params string[] commands)
        {
            var output = new StringBuilder();
            foreach (var command in commands)
            {
                var printed = Shell.Execute(command);
                Assert.False(printed.Contains("crash:") || printed.Contains("error:"), command + "\n" + printed);
                output.Append(printed);
            }
            return output.ToString();
        }

        public string Screen => Shell.Execute("screen");

        public PreparingForBirthApp App => (PreparingForBirthApp)Phone.Application;

        /// <summary>A new user through onboarding with the given due date (day, month) and push choice.</summary>
        public static Device Onboarded(DateTime dueDate, bool push = false)
        {
            var device = new Device();
            device.Do(OnboardingCommands(dueDate, push));
            return device;
        }

        public static string[] OnboardingCommands(DateTime dueDate, bool push)
        {
            return new[]
            {
                "click IntroContinueButton",
                "pick IntroEddDayNumberPicker " + dueDate.Day, "pick IntroEddMonthNumberPicker " + dueDate.Month,
                "click IntroContinueButton", push ? "click IntroContinueButton" : "click DeclineNotificationsButton", "wait 1"
            };
        }
    }
}
