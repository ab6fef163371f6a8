/*
 * Bootstraps the Android application process. When the platform creates the app, it hooks crash
 * handlers, opens the SQLite database file and builds the repositories, some over that connection
 * and some over bundled JSON assets. It then stamps the start-up time onto the stored app and user
 * records and starts the background event reporter. The repositories' Created and Updated events
 * drive one-time seeding of organiser lists and events, guarded by a shared-preferences flag.
 * ResetApp drops the stored tables, reruns the same start-up path and relaunches the main
 * activity. ReportRegisterEvent adds a registration event to the reporting repository that the
 * reporter service is built over.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;
using PreparingForBirth.Shared.Respositories;
using PreparingForBirth.Shared.Models;
using PreparingForBirth.Shared.Models.AppReview;
using PreparingForBirth.Shared.Models.ContractionTimer;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Models.Reporting;
using PreparingForBirth.Shared.Models.Tracking;
using PreparingForBirth.Shared.Services;
using Application = Android.App.Application;
using User = PreparingForBirth.Shared.Models.User;

namespace PreparingForBirth.Droid
{
    /// <summary>
    /// Name fixes the Java class name the manifest refers to; LargeHeap asks the platform for a
    /// larger memory limit for this process.
    /// </summary>
    [Android.App.ApplicationAttribute
    (
        Debuggable = false,
        Name = "uk.co.telverel.preparingforbirth.PreparingForBirthApp",
        Label = "Preparing For Birth",
        Icon = "@drawable/Icon",
        LargeHeap = true,
        HardwareAccelerated = true
    )]
    public class PreparingForBirthApp : Application
    {
        /// <summary>
        /// Static so that code without an app instance, such as AndroidReporterServiceHost, can
        /// reach the application context; it stays null until OnCreate has run.
        /// </summary>
        public static Context Context { get; private set; }

        /// <summary>
        /// Set to false in OnCreate, so registration events are built with the Live status rather
        /// than Test.
        /// </summary>
        public bool IsDebug { get; private set; }

        public bool AppOpenEventReported { get; private set; }

        public Contraction ActiveContraction { get; set; }
        public AdviceRepository AdviceRepository { get; private set; }
        public ArticleRepository ArticleRepository { get; private set; }
        public SingletonRepository<Shared.Models.App> AppRepository { get; private set; }
        public ContractionRespository ContractionRespository { get; private set; }
        /// <summary>
        /// One connection shared by every database-backed repository; it must exist before
        /// InitialiseRepositories runs, which is why OnCreate opens it first.
        /// </summary>
        public SQLiteConnection DbConnection { get; private set; }
        public MyOrganiserRepository MyOrganiserRepository { get; private set; }
        public ReportingRepository ReportingRepository { get; private set; }
        public SingletonRepository<User> UserRepository { get; private set; }
        public TipsRepository TipsRepository { get; private set; }
        public WeeksRepository WeeksRepository { get; private set; }
        public EddRepository EddRepository { get; private set; }
        public ReporterService ReporterService { get; private set; }
        public WeekReviewRepository WeekReviewRepository { get; private set; }
        /// <summary>
        /// Assigned by ReportAppOpen, replaced on each call, and null before the first call.
        /// </summary>
        public Com.Kochava.Android.Tracker.Feature KochavaFeature;

        public int CurrentWeekNo { get; set; }

        /// <summary>
        /// The runtime uses this IntPtr/JniHandleOwnership constructor to create the managed
        /// wrapper, so crash handlers registered here are already active while OnCreate runs.
        /// </summary>
        public PreparingForBirthApp(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            AppOpenEventReported = false;
            // Managed unhandled exceptions and exceptions raised through the Android environment
            // both record the crash through the same AppReviewService call.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
        }

        private static void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            Droid.Services.AppReviewService.UpdateApplicationCrashedStatus();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Droid.Services.AppReviewService.UpdateApplicationCrashedStatus();
        }

        /// <summary>
        /// Order matters: Context is set before anything else uses it, and the database connection
        /// must be open before AppStartUp builds repositories over it.
        /// </summary>
        public override void OnCreate()
        {
            Console.WriteLine("App: OnCreate()");

            base.OnCreate();
            IsDebug = false;
            Console.WriteLine("PreparingForBirthApp.IsDebug: {0}", IsDebug);

            Context = ApplicationContext;

            // Set up database connection
            SetUpDatabaseConnection();

            // Do initial start tasks
            AppStartUp();
        }

        /// <summary>
        /// Shared by OnCreate and ResetApp, so after a reset LogAppStartUp reads its records
        /// through freshly built and initialised repositories.
        /// </summary>
        private void AppStartUp()
        {
            // Create repositories using database if needed
            InitialiseRepositories();

            // Log the app startup
            LogAppStartUp();

            StartServices();

            if (ActiveContraction != null)
            {
                ActiveContraction = null;
            }
        }

        private void StartServices()
        {
            // The reporter is created on a thread-pool thread so start-up is not blocked;
            // ReporterService is therefore assigned asynchronously and may still be null just
            // after OnCreate returns, which StopServices tolerates with its null-conditional call.
            ThreadPool.QueueUserWorkItem(o =>
            {
                var serviceUri = new System.Uri("http://reporting.example/services/AppEventWebService.svc/telverel/labourandbirth/event");

                // The null check keeps a second AppStartUp, after ResetApp, from creating another
                // service and subscribing the handlers again.
                if (ReporterService == null)
                {
                    // Connectivity checks go through AndroidReporterServiceHost, and the service
                    // is handed the ReportingRepository built in InitialiseRepositories.
                    ReporterService = new ReporterService(new AndroidReporterServiceHost(), 15, 15, serviceUri, ReportingRepository);
                    ReporterService.ReportingInterval += ReporterServiceOnReportingInterval;
                    ReporterService.Started += ReporterServiceOnStarted;
                    ReporterService.Stopped += ReporterServiceOnStopped;
                    ReporterService.EventsReported += ReporterServiceOnEventsReported;
                    ReporterService.Start();
                }

                ReporterService.Start();
            });
        }

        private void StopServices()
        {
            ReporterService?.Stop();
        }

        /// <summary>
        /// Lists the asset folder, prefixes each bare file name with the folder path and reads each
        /// file into a string; ToList forces every read now, so each stream is opened and closed
        /// inside this call rather than lazily.
        /// </summary>
        private IEnumerable<string> ReadArticleFiles()
        {
            return Assets.List("content/articles")
                .Select(filePath => $"content/articles/{filePath}")
                .Select(assetFilePath => ReadFileContents(Assets.Open(assetFilePath)))
                .ToList();
        }

        /// <summary>
        /// Disposing the StreamReader also disposes the underlying stream, so callers can pass
        /// Assets.Open results without closing them.
        /// </summary>
        private static string ReadFileContents(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private void SetUpDatabaseConnection()
        {
            // The Personal special folder maps to the app's private files directory, so the
            // database belongs to this install.
            var path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "planning.sqlite");

            DbConnection = new SQLiteConnection(new SQLitePlatformAndroid(), path);
        }

        private void LogAppStartUp()
        {
            // Relies on InitialiseRepositories having called Initialise on both singleton
            // repositories first.
            var app = AppRepository.Get();
            var user = UserRepository.Get();
            // One timestamp is used for both records, so the app's last start-up and the user's
            // session start match exactly.
            var startUp = DateTime.Now;

            app.LastStartUp = startUp;
            user.SessionStart = startUp;

            AppRepository.Update(app);
            UserRepository.Update(user);
        }

        /// <summary>
        /// Order matters: MyOrganiserRepository is created before AppRepository.Initialise because
        /// the App Created and Updated handlers use it, and each handler is subscribed before
        /// Initialise so any event raised there is caught.
        /// </summary>
        private void InitialiseRepositories()
        {
            MyOrganiserRepository = new MyOrganiserRepository(DbConnection);

            AppRepository = new SingletonRepository<Shared.Models.App>(DbConnection);
            AppRepository.Created += AppRepositoryAppCreated;
            AppRepository.Updated += AppRepositoryAppUpdated;
            AppRepository.Initialise();

            UserRepository = new SingletonRepository<User>(DbConnection);
            UserRepository.Created += UserCreated;
            UserRepository.Updated += UserUpdated;
            UserRepository.Initialise();

            ReportingRepository = new ReportingRepository(DbConnection);
            ContractionRespository = new ContractionRespository(DbConnection);
            ActiveContraction = ContractionRespository.GetActiveContraction();

            // These content repositories take JSON text read from bundled assets rather than the
            // database, so ResetApp's table drops do not affect their content.
            EddRepository = new EddRepository(ReadFileContents(Assets.Open("content/main/EmailInEDD.json")));
            TipsRepository = new TipsRepository(ReadFileContents(Assets.Open("content/tips/HomeTips.json")));
            AdviceRepository = new AdviceRepository(ReadFileContents(Assets.Open("content/main/ArticleCatalog.json")));
            WeeksRepository = new WeeksRepository(ReadFileContents(Assets.Open("content/tips/WeekData.json")));
            ArticleRepository = new ArticleRepository(ReadArticleFiles());
            WeekReviewRepository = new WeekReviewRepository(DbConnection);

            Services.AppReviewService.SetupDebug();
        }

        /// <summary>
        /// Stops the reporter before dropping the tables, then rebuilds everything through
        /// AppStartUp; only the listed tables are dropped, and the OrganiserEventsAdded preference
        /// is not cleared here.
        /// </summary>
        public void ResetApp()
        {
            StopServices();

            DbConnection.DropTable<Shared.Models.App>();
            DbConnection.DropTable<User>();
            DbConnection.DropTable<MyOrganiserEvent>();
            DbConnection.DropTable<MyOrganiserListItem>();
            DbConnection.DropTable<MyOrganiserList>();
            DbConnection.DropTable<Contraction>();
            DbConnection.DropTable<ReportingEvent>();
            DbConnection.DropTable<HideWeekReview>();

            // Do startup with new values
            AppStartUp();

            StartAppMain();
        }

        public void StartAppMain()
        {
            var intent = new Intent(this, typeof(Activities.MainActivity));

            // NewTask is required when an activity is started from a non-activity context such as
            // the Application.
            intent.AddFlags(ActivityFlags.NewTask);

            StartActivity(intent);
        }

        /// <summary>
        /// Builds a new tracker feature from this application and a settings dictionary on every
        /// call, overwriting KochavaFeature.
        /// </summary>
        public void ReportAppOpen(Android.Content.Context context)
        {
            var kochavaAppOpenEvent = new Dictionary<string, Java.Lang.Object>();
            kochavaAppOpenEvent.Add("kochava_app_id", "YOUR_KOCHAVA_APP_GUID");
            kochavaAppOpenEvent.Add("debug", true);
            KochavaFeature = new Com.Kochava.Android.Tracker.Feature(this, kochavaAppOpenEvent);
        }

        /// <summary>
        /// Proceeds only when both the push registration id and the estimated due date are known;
        /// otherwise it logs which one is missing and returns without changing anything. Each call
        /// that passes this check stores a fresh session id, so each registration event carries a
        /// new session.
        /// </summary>
        public void ReportRegisterEvent(bool pushnotify = true)
        {
            var app = AppRepository.Get();
            var user = UserRepository.Get();

            if (app.RemoteNotificationId == null || user.EstimatedDueDate == null)
            {
                Console.WriteLine("PreparingForBirthApp.ReportRegisterEvent() - Skipping Register as missing needed data. RemoteNotificationId = {0}, EDD.HasValue = {1}", app.RemoteNotificationId != null, user.EstimatedDueDate.HasValue);
                return;
            }

            // Generate new SessionID            
            app.SessionId = System.Guid.NewGuid().ToString();
            AppRepository.Update(app);

            Console.WriteLine("PreparingForBirthApp.ReportRegisterEvent() - SessionID: {0}", app.SessionId);

            var pinfo = PackageManager.GetPackageInfo(PackageName, 0);
            // The status is Test only when IsDebug is true.
            var registrationEvent = new RegistrationEvent((IsDebug) ? EventStatus.Test : EventStatus.Live)
            {
                DateTime = DateTime.Now,
                SessionId = app.SessionId
            };

            registrationEvent.ExtendedAttributes.Add(new ExtendedAttributeDefinition(registrationEvent.EventStatus, "EDD", "DATETIME2"));

            // VersionCode is formatted with the invariant culture, so the number goes out as plain
            // digits whatever the device locale; VersionName carries the human-readable version.
            registrationEvent.Application.Version = pinfo.VersionCode.ToString(CultureInfo.InvariantCulture);
            registrationEvent.Application.VersionName = pinfo.VersionName;
            registrationEvent.Application.Platform = "ANDROID";
            registrationEvent.Application.PlatformVersion = Build.VERSION.Release;
            registrationEvent.Application.Device = Build.Model;

            registrationEvent.UserRegistration.DownloadGuId = app.RemoteNotificationId;
            registrationEvent.UserRegistration.PushNotify = pushnotify;
            registrationEvent.UserRegistration.AgreedTerms = true;

            // Pairs with the EDD attribute definition above; Value cannot throw here because the
            // guard returned when the date was null.
            registrationEvent.UserRegistration.ExtendedAttributes.Add(new NameValue("EDD", user.EstimatedDueDate.Value.ToString("yyyy-MM-dd")));

            // Trying to fix error where reg-ACE local event has no push-notify on it
            if (!pushnotify)
            {
                // The id has already been copied into DownloadGuId, so this event still carries
                // it, but a later call will skip registration until a new id is stored.
                app.RemoteNotificationId = null;
                AppRepository.Update(app);
            }

            // A failure to store the event is written to the console and not rethrown.
            try
            {
                ReportingRepository.Create(registrationEvent);

                Console.WriteLine("PreparingForBirthApp.ReportRegisterEvent() - Created Register event!");
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Runs when the App record is first created: it stamps platform and version, saves the
        /// record, seeds the default organiser lists and then sets OrganiserEventsAdded, so later
        /// Updated events skip adding the default events list.
        /// </summary>
        void AppRepositoryAppCreated(object sender, RepositoryEventArgs<Shared.Models.App> e)
        {
            Console.WriteLine("PreparingForBirthApp: App has been created!");

            var appContext = ApplicationContext;

            // Record platform and app version
            e.Data.Platform = "Android";
            e.Data.Version = appContext.PackageManager.GetPackageInfo(appContext.PackageName, 0).VersionName;
            e.Data.IsAdXUpgrade = false;

            AppRepository.Update(e.Data);

            MyOrganiserRepository.CreateDefaultLists(ReadFileContents(Assets.Open("data/MyOrganiser.json")));

            var sharedPreferences = ApplicationContext.GetSharedPreferences("AppUpdatePrefs", FileCreationMode.Private);

            var sharedPreferencesEditor = sharedPreferences.Edit();
            sharedPreferencesEditor.PutBoolean("OrganiserEventsAdded", true);
            sharedPreferencesEditor.Commit();
        }

        /// <summary>
        /// Runs on every App update; the shared-preferences flag means the default events list is
        /// added at most once until that preference is cleared.
        /// </summary>
        void AppRepositoryAppUpdated(object sender, RepositoryEventArgs<Shared.Models.App> e)
        {
            var sharedPreferences = ApplicationContext.GetSharedPreferences("AppUpdatePrefs", FileCreationMode.Private);
            var sharedPreferencesEditor = sharedPreferences.Edit();

            if (!sharedPreferences.GetBoolean("OrganiserEventsAdded", false))
            {
                MyOrganiserRepository.CreateDefaultEventsList(ReadFileContents(Assets.Open("data/MyOrganiser_Events.json")));

                sharedPreferencesEditor.PutBoolean("OrganiserEventsAdded", true);
                sharedPreferencesEditor.Commit();
            }

            Console.WriteLine("PreparingForBirthApp: App has been updated!");
        }

        static void UserCreated(object sender, RepositoryEventArgs<User> e)
        {
            Console.WriteLine("PreparingForBirthApp: User has been created!");
        }

        static void UserUpdated(object sender, RepositoryEventArgs<User> e)
        {
            Console.WriteLine("PreparingForBirthApp: User has been updated!");
        }

        static void ReporterServiceOnStarted(object sender, ReporterEventArgs reporterEventArgs)
        {
            Console.WriteLine("ReporterServiceOnStarted: {0}", DateTime.Now.ToLongTimeString());
        }

        static void ReporterServiceOnStopped(object sender, ReporterEventArgs reporterEventArgs)
        {
            Console.WriteLine("ReporterServiceOnStopped: {0}", DateTime.Now.ToLongTimeString());
        }

        static void ReporterServiceOnReportingInterval(object sender, ReporterEventArgs reporterEventArgs)
        {
            Console.WriteLine(string.Format("ReporterServiceOnReportingInterval: {0}", DateTime.Now.ToLongTimeString()));
        }

        static void ReporterServiceOnEventsReported(object sender, ReporterEventArgs reporterEventArgs)
        {
            Console.WriteLine("ReporterServiceOnEventsReported ({0}): Total: {1}, Success: {2}, Failed: {3}",
                DateTime.Now.ToLongTimeString(), reporterEventArgs.EventCount, reporterEventArgs.Success, reporterEventArgs.Fail);

            // There is nothing more to log when the service reports no failure list or an empty
            // one.
            if (reporterEventArgs.Failures == null || !reporterEventArgs.Failures.Any())
            {
                return;
            }

            foreach (var failure in reporterEventArgs.Failures)
            {
                Console.WriteLine("ReporterServiceOnEventsReported Failure: {0}", failure);
            }
        }

        /// <summary>
        /// Supplies the reporter service's connectivity check; it reads the static application
        /// Context, so it works only after OnCreate has set that property.
        /// </summary>
        public class AndroidReporterServiceHost : ReporterHost
        {
            public override bool HasInternetConnectivity()
            {
                var connectivityManager = (ConnectivityManager)Context.ApplicationContext.GetSystemService(ConnectivityService);
                var activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
                // ActiveNetworkInfo is null when no network is active, and that case counts as
                // offline.
                return activeNetworkInfo != null && activeNetworkInfo.IsConnected;
            }
        }
    }
}
