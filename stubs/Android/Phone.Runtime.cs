// Stand-in runtime (continued): boot, activity stack and lifecycle, intent routing, broadcasts, pending intents,
// options menus and system services, as the Android system would run them for the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace AndroidStandIn
{
    public static partial class Phone
    {
        public static Assembly AppAssembly;
        public static List<Alarm> Alarms = new List<Alarm>();
        public static List<PostedNotification> Notifications = new List<PostedNotification>();
        /// <summary>Dialogs shown, the top one last.</summary>
        public static List<Dialog> Dialogs = new List<Dialog>();
        /// <summary>The dialog the user sees: the last shown one over the current activity (a dialog belongs to the
        /// activity it was made with, and is hidden while another activity is on top), null if none.</summary>
        public static Dialog Dialog
        {
            get => Dialogs.LastOrDefault(d => !(d.Context is Activity a) || a == Current);
            set { if (value == null) Dialogs.Clear(); else value.Show(); }
        }
        static Thread uiThread;
        public static bool OnUiThread => uiThread == null || Thread.CurrentThread == uiThread;

        static XmlDocument manifest;
        /// <summary>Properties/AndroidManifest.xml of the app.</summary>
        public static XmlDocument Manifest
        {
            get
            {
                if (manifest == null) { var d = new XmlDocument(); d.Load(Path.Combine(AppDir, "Properties", "AndroidManifest.xml")); manifest = d; }
                return manifest;
            }
        }

        /// <summary>Clears all state (tests boot one app after another in one process).</summary>
        public static void Reset()
        {
            lock (queue) queue.Clear();
            Activities.Clear(); notYetMade.Clear(); Dialogs.Clear(); Toasts.Clear(); HandedOn.Clear(); Alarms.Clear(); Notifications.Clear();
            ids.Clear(); names.Clear();
            manifest = null; Application = null; ResourceClass = null; AppAssembly = null; uiThread = null;
            Android.Content.Res.Resources.Instance.Forget();
            SharedPreferences.Forget();
            PendingIntent.Forget();
            AndroidEnvironment.Forget();
            ContentStore.Reset();
            alarmManager = new AlarmManager();
            notificationManager = new NotificationManager();
        }

        /// <summary>Sets the data folder (HOME too), then starts the app as Android does: creates the [Application] class, OnCreate, then the launcher activity.</summary>
        public static void Boot(string appDir, string dataDir)
        {
            Reset();
            AppDir = Path.GetFullPath(appDir);
            DataDir = Path.GetFullPath(dataDir);
            // HOME is the data folder, so Environment.SpecialFolder.Personal (.NET: $HOME/Documents) lies inside it.
            Environment.SetEnvironmentVariable("HOME", DataDir);
            Directory.CreateDirectory(Path.Combine(DataDir, "Documents"));
            uiThread = Thread.CurrentThread;
            AppAssembly = FindAppAssembly();
            var types = AppTypes();
            ResourceClass = types.FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("Id") != null);
            var appType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
            Application = appType == null ? new Application() : (Application)Create(appType);
            Application.OnCreate();
            var launcher = FindLauncher();
            if (launcher != null)
            {
                var intent = new Intent(Application, launcher) { Action = Intent.ActionMain };
                intent.AddCategory(Intent.CategoryLauncher);
                intent.AddFlags(ActivityFlags.NewTask);
                Application.StartActivity(intent);
            }
            RunPending();
        }

        static Assembly FindAppAssembly()
        {
            bool IsApp(Assembly a)
            {
                if (a == typeof(Phone).Assembly || a.IsDynamic) return false;
                try { return a.GetTypes().Any(t => typeof(Activity).IsAssignableFrom(t)); } catch (ReflectionTypeLoadException) { return false; }
            }
            var found = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(IsApp);
            if (found != null) return found;
            foreach (var file in Directory.GetFiles(AppDir, "*.dll"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (name.StartsWith("System") || name.StartsWith("Microsoft") || name == "Mono.Android") continue;
                Assembly a;
                try { a = Assembly.Load(AssemblyName.GetAssemblyName(file)); } catch (Exception) { continue; }
                if (IsApp(a)) return a;
            }
            throw new InvalidOperationException("No app assembly with activities found in " + AppDir);
        }
        static Type[] appTypes;
        static Type[] AppTypes() => appTypes != null && appTypes.Length > 0 && appTypes[0].Assembly == AppAssembly ? appTypes : appTypes = AppAssembly.GetTypes();

        static object Create(Type t)
        {
            var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            return ctor != null ? ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : Activator.CreateInstance(t, true);
        }

        /// <summary>The launcher: the activity marked [Activity(MainLauncher = true)] (Xamarin writes it into the manifest).</summary>
        static Type FindLauncher() => AppTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>The app threw out of a UI-thread callback: Android raises AndroidEnvironment.UnhandledExceptionRaiser.</summary>
        public static void Crash(Exception e) { AndroidEnvironment.Raise(e); }

        // ---- activities ----
        internal static void StartActivity(Context from, Intent intent) { Post(() => Launch(intent)); }
        /// <summary>Intents of a back stack made by StartActivities whose activities are not made yet (Android makes them
        /// when the user goes back to them); the next one to make is last.</summary>
        static readonly List<Intent> notYetMade = new List<Intent>();
        internal static void StartActivities(Intent[] intents)
        {
            Post(() =>
            {
                notYetMade.Clear();
                foreach (var a in Activities.ToArray()) { a.IsFinishing = true; Remove(a); }
                notYetMade.AddRange(intents.Take(intents.Length - 1));
                Launch(intents[intents.Length - 1]);
            });
        }

        /// <summary>
        /// Only the action and the data scheme and host are checked. Intent categories and MIME
        /// types are not, while Android also requires each of the intent's categories to be in the
        /// filter.
        /// </summary>
        static bool Matches(IntentFilterAttribute f, Intent intent)
        {
            if (!f.Actions.Contains(intent.Action)) return false;
            var data = intent.Data;
            if (f.DataScheme == null) return data == null;
            return data != null && data.Scheme == f.DataScheme && (f.DataHost == null || data.Host == f.DataHost);
        }
        static Type Resolve(Intent intent, Type kind) =>
            intent.Component ?? AppTypes().FirstOrDefault(t => kind.IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => Matches(f, intent)));

        static void Launch(Intent intent)
        {
            var type = Resolve(intent, typeof(Activity));
            // An intent that no app activity resolves to is recorded in HandedOn and nothing
            // starts, where Android throws ActivityNotFoundException.
            if (type == null) { HandedOn.Add(intent); return; }
            var top = Current;
            // Only the SingleTop intent flag reuses the top instance. A launch mode declared on
            // the activity and flags such as ClearTop are not consulted, unlike Android.
            if (intent.Flags.HasFlag(ActivityFlags.SingleTop) && top != null && top.GetType() == type)
            {
                Pause(top);
                top.PerformNewIntent(intent);
                Resume(top);
                return;
            }
            var theme = type.GetCustomAttribute<ActivityAttribute>()?.Theme;
            if (theme != null && theme.StartsWith("@style/") && Android.Content.Res.Resources.Instance.Value("style", theme.Substring(7)) == null)
                throw new Android.Content.Res.Resources.NotFoundException($"{type.Name}: theme {theme} is not declared in Resources/values");
            var a = (Activity)Activator.CreateInstance(type);
            a.Intent = intent;
            if (top != null) Pause(top);
            Activities.Add(a);
            a.PerformCreate();
            a.state = 1;
            if (a.IsFinishing)
            {
                Destroy(a);
                if (top != null && top == Current) Resume(top);
                return;
            }
            a.DispatchFragments(2);
            Start(a);
            Resume(a);
            if (top != null && top.state >= 2 && top != Current)
            {
                Stop(top);
                if (top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) Destroy(top);
            }
        }

        static void Start(Activity a) { a.PerformStart(); a.state = 2; a.DispatchFragments(3); }
        static void Resume(Activity a)
        {
            if (a.state == 1) { a.PerformRestart(); Start(a); }
            if (a.state != 2) return;
            a.PerformResume(); a.state = 3; a.DispatchFragments(4);
            // OnCreateOptionsMenu runs again on every resume, so the menu is rebuilt each time,
            // where Android calls it once and again only after the menu is invalidated.
            CreateOptionsMenu(a);
        }
        static void Pause(Activity a) { if (a.state != 3) return; a.DispatchFragments(3); a.PerformPause(); a.state = 2; }
        static void Stop(Activity a) { if (a.state != 2) return; a.DispatchFragments(2); a.PerformStop(); a.state = 1; }
        static void Destroy(Activity a)
        {
            Pause(a); Stop(a);
            if (a.state < 0) return;
            a.actionMode?.Finish();
            a.DispatchFragments(0); a.PerformDestroy(); a.state = -1;
            Activities.Remove(a);
            Dialogs.RemoveAll(d => d.Context == a);
        }

        internal static void Finish(Activity activity)
        {
            activity.IsFinishing = true;
            Post(() => Remove(activity));
        }
        static void Remove(Activity a)
        {
            if (a.state <= 0 || !Activities.Contains(a)) return;
            if (a != Current) { Destroy(a); return; }
            Pause(a);
            Activities.Remove(a);
            var below = Current;
            if (below != null) Resume(below);
            else if (notYetMade.Count > 0)
            {
                var next = notYetMade[notYetMade.Count - 1];
                notYetMade.RemoveAt(notYetMade.Count - 1);
                Launch(next);
            }
            Activities.Add(a);
            Destroy(a);
        }

        /// <summary>The back key: closes the top dialog, ends an action mode, else goes to the activity.</summary>
        public static void Back()
        {
            var d = Dialog;
            if (d != null) { d.Cancel(); return; }
            var a = Current;
            if (a == null) return;
            if (a.actionMode != null) { a.actionMode.Finish(); return; }
            a.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back));
            a.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back));
        }

        // ---- menus ----
        internal static void CreateOptionsMenu(Activity a)
        {
            var menu = new Menu();
            a.optionsMenu = a.OnCreateOptionsMenu(menu) ? menu : null;
            a.CreateFragmentMenus(menu);
            if (a.optionsMenu == null && menu.Size() > 0) a.optionsMenu = menu;
        }
        /// <summary>The items the user can pick now: the action mode's, else the options menu's (plus "home" when the action bar shows up).</summary>
        public static IList<IMenuItem> MenuItems()
        {
            var a = Current;
            if (a == null) return new IMenuItem[0];
            if (a.actionMode != null) return a.actionMode.menu.items.ToArray<IMenuItem>();
            var items = a.optionsMenu?.items.ToList<IMenuItem>() ?? new List<IMenuItem>();
            if ((a.ActionBar as StandInActionBar)?.HomeAsUp == true) items.Insert(0, new MenuItem { ItemId = HomeId, TitleFormatted = new Java.Lang.String("home") });
            return items;
        }
        internal const int HomeId = 16908332;
        /// <summary>Picks a menu item as the user would (action mode item, options item or the action bar's home).</summary>
        public static void SelectMenuItem(IMenuItem item)
        {
            var a = Current;
            if (a.actionMode != null) { a.actionMode.callback.OnActionItemClicked(a.actionMode, item); return; }
            if (!a.OnOptionsItemSelected(item)) a.FragmentItemSelected(item);
        }

        // ---- broadcasts, pending intents, services ----
        internal static void SendBroadcast(Context from, Intent intent)
        {
            // Receivers are matched by the filter's action alone, ignoring the data and categories
            // that Android would also check.
            var receivers = intent.Component != null ? new[] { intent.Component }
                : AppTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))).ToArray();
            if (receivers.Length == 0) { HandedOn.Add(intent); return; }
            foreach (var r in receivers)
                Post(() => ((BroadcastReceiver)Activator.CreateInstance(r)).OnReceive(Application, intent));
        }
        internal static void SendPending(PendingIntent pi)
        {
            switch (pi.Kind)
            {
                case "broadcast": SendBroadcast(Application, pi.Intents[0]); break;
                case "activities": StartActivities(pi.Intents); break;
                default: StartActivity(Application, pi.Intents[0]); break;
            }
        }
        /// <summary>Fires an alarm now: removes it and sends its PendingIntent.</summary>
        public static void Fire(Alarm alarm)
        {
            Alarms.Remove(alarm);
            alarm.Operation.Send();
        }
        /// <summary>Opens a notification as a tap would: sends its content intent; auto-cancel ones are removed.</summary>
        public static void Open(PostedNotification n)
        {
            if (n.Notification.Flags.HasFlag(NotificationFlags.AutoCancel)) Notifications.Remove(n);
            n.Notification.ContentIntent?.Send();
        }

        static AlarmManager alarmManager = new AlarmManager();
        static NotificationManager notificationManager = new NotificationManager();
        internal static Java.Lang.Object GetSystemService(Context context, string name)
        {
            switch (name)
            {
                case Context.LayoutInflaterService: return LayoutInflater.From(context);
                case Context.AlarmService: return alarmManager;
                case Context.NotificationService: return notificationManager;
                // A new ConnectivityManager is made on each call, where Android hands back the
                // same service object.
                case Context.ConnectivityService: return new Android.Net.ConnectivityManager();
                default: return null;
            }
        }
    }
}
