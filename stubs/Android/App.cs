// Stand-in for Android.App: activities, the application, services, dialogs, alarms, notifications, pending intents and
// the manifest attributes. Lifecycle and routing are driven by AndroidStandIn.Phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidStandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
        public bool HardwareAccelerated { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public bool LargeHeap { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public string Name { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { public string Name { get; set; } }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
        public bool Enabled { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataScheme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public partial class Application : ContextWrapper
    {
        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static Context Context => Phone.Application;
        public virtual void OnCreate() { }
    }

    public class Service : ContextWrapper
    {
        public Service() { }
    }

    public abstract class IntentService : Service
    {
        protected IntentService() { }
    }

    public abstract class ActionBar : Java.Lang.Object
    {
        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);
        public abstract Java.Lang.ICharSequence TitleFormatted { get; set; }
        public abstract string Title { get; set; }
    }

    sealed class StandInActionBar : ActionBar
    {
        internal bool HomeAsUp;
        public override void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { HomeAsUp = showHomeAsUp; }
        public override Java.Lang.ICharSequence TitleFormatted { get; set; }
        public override string Title { get => TitleFormatted?.ToString(); set => TitleFormatted = value == null ? null : new Java.Lang.String(value); }
        internal readonly Android.Widget.TextView TitleView = new Android.Widget.TextView(Phone.Application) { Id = Android.Resource.Id.ActionBarTitle };
    }

    public partial class Activity : ContextWrapper
    {
        internal ContentFrame content;
        internal int state;            // 0 new, 1 created, 2 started, 3 resumed, -1 destroyed
        internal Menu optionsMenu;
        internal StandInActionMode actionMode;
        StandInActionBar actionBar;
        StandInWindow window;

        public Activity() { }
        public virtual Intent Intent { get; set; }
        public virtual bool IsFinishing { get; internal set; }
        /// <summary>
        /// Never null here, and its title defaults to the activity's Label. On Android the action
        /// bar is null when the theme has none.
        /// </summary>
        public virtual ActionBar ActionBar => actionBar ??= new StandInActionBar { Title = GetType().GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().FirstOrDefault()?.Label };
        public virtual Window Window => window ??= new StandInWindow();
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        /// <summary>
        /// savedInstanceState is always null, so no state is restored the way Android restores it
        /// after recreation.
        /// </summary>
        internal void PerformCreate() { OnCreate(null); }
        internal void PerformStart() { OnStart(); }
        internal void PerformRestart() { OnRestart(); }
        internal void PerformResume() { OnResume(); }
        internal void PerformPause() { OnPause(); }
        internal void PerformStop() { OnStop(); }
        internal void PerformDestroy() { OnDestroy(); }
        internal void PerformNewIntent(Intent intent) { OnNewIntent(intent); }
        /// <summary>Moves hosted fragments to the given state (FragmentActivity).</summary>
        internal virtual void DispatchFragments(int fragmentState) { }
        internal virtual void CreateFragmentMenus(Menu menu) { }
        internal virtual bool FragmentItemSelected(IMenuItem item) => false;

        public virtual void SetContentView(int layoutResID)
        {
            content = new ContentFrame(this);
            LayoutInflater.Inflate(layoutResID, content, true);
        }
        public virtual void SetContentView(View view)
        {
            content = new ContentFrame(this);
            content.AddView(view);
        }
        /// <summary>
        /// Falls back to the action bar's title view when the content has no view with that id.
        /// </summary>
        public virtual View FindViewById(int id) => content?.FindViewById(id) ?? (id == Android.Resource.Id.ActionBarTitle ? (ActionBar as StandInActionBar)?.TitleView : null);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public virtual void Finish() { Phone.Finish(this); }
        public virtual void OnBackPressed() { Finish(); }
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            // Only a Back key-up does anything, and every key is reported as handled. Android
            // passes other keys on to the window's views.
            if (e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up) OnBackPressed();
            return true;
        }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        /// <summary>
        /// The transition animations are ignored.
        /// </summary>
        public virtual void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public void RunOnUiThread(Action action)
        {
            if (Phone.OnUiThread) action(); else Phone.Post(action);
        }
        public virtual ActionMode StartActionMode(ActionMode.ICallback callback)
        {
            var mode = new StandInActionMode(this, callback);
            if (!callback.OnCreateActionMode(mode, mode.menu)) return null;
            callback.OnPrepareActionMode(mode, mode.menu);
            actionMode?.Finish();
            actionMode = mode;
            return mode;
        }
    }

    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal ContentFrame content;
        internal string title;
        StandInWindow window;

        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public bool IsShowing => Phone.Dialogs.Contains(this);
        public virtual Window Window => window ??= new StandInWindow();
        /// <summary>
        /// Always reports success and ignores featureId.
        /// </summary>
        public bool RequestWindowFeature(int featureId) => true;
        public void SetTitle(string title) { this.title = title; }
        public virtual void SetContentView(int layoutResID)
        {
            content = new ContentFrame(Context);
            LayoutInflater.From(Context).Inflate(layoutResID, content, true);
        }
        public virtual void SetContentView(View view)
        {
            content = new ContentFrame(Context);
            content.AddView(view);
        }
        public View FindViewById(int id) => content?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        /// <summary>
        /// Showing an open dialog twice adds it once, so one Dismiss closes it.
        /// </summary>
        public virtual void Show() { if (!IsShowing) Phone.Dialogs.Add(this); }
        public virtual void Dismiss() { Phone.Dialogs.Remove(this); }
        public virtual void Cancel() { Dismiss(); }

        // AlertDialog parts (title/message/buttons/items), used by AlertDialog and the support AlertDialog.
        internal string message;
        internal readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        internal string[] items;
        internal int checkedItem = -1;
        internal bool singleChoice;
        internal EventHandler<DialogClickEventArgs> itemHandler;
        /// <summary>Presses a button (-1 positive, -2 negative, -3 neutral) as the user would.</summary>
        internal virtual void Press(int which)
        {
            if (buttons.TryGetValue(which, out var b)) b.handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }
        internal void ChooseItem(int index)
        {
            if (singleChoice) checkedItem = index;
            itemHandler?.Invoke(this, new DialogClickEventArgs(index));
            if (!singleChoice) Dismiss();
        }
    }

    public static class DialogButtons { internal const int Positive = -1, Negative = -2, Neutral = -3; }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public virtual Builder SetTitle(string title) { dialog.title = title; return this; }
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtons.Positive] = (text, handler); return this; }
            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtons.Negative] = (text, handler); return this; }
            public virtual Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtons.Neutral] = (text, handler); return this; }
            public virtual Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.items = items; dialog.checkedItem = checkedItem; dialog.singleChoice = true; dialog.itemHandler = handler; return this;
            }
            public virtual AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }

        readonly EventHandler<DateSetEventArgs> callBack;
        internal int year, month, day;
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.callBack = callBack; this.year = year; month = monthOfYear; day = dayOfMonth;
            buttons[DialogButtons.Positive] = ("OK", null);
            buttons[DialogButtons.Negative] = ("Cancel", null);
        }
        /// <summary>
        /// The theme is ignored.
        /// </summary>
        public DatePickerDialog(Context context, int theme, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : this(context, callBack, year, monthOfYear, dayOfMonth) { }
        public void UpdateDate(int year, int monthOfYear, int dayOfMonth) { this.year = year; month = monthOfYear; day = dayOfMonth; }
        internal override void Press(int which)
        {
            if (which == DialogButtons.Positive) callBack?.Invoke(this, new DateSetEventArgs(year, month, day));
            Dismiss();
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }

        readonly EventHandler<TimeSetEventArgs> callBack;
        internal int hour, minute;
        /// <summary>
        /// is24HourView is ignored; hour and minute are kept as given.
        /// </summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.callBack = callBack; hour = hourOfDay; this.minute = minute;
            buttons[DialogButtons.Positive] = ("OK", null);
            buttons[DialogButtons.Negative] = ("Cancel", null);
        }
        public TimePickerDialog(Context context, int theme, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : this(context, callBack, hourOfDay, minute, is24HourView) { }
        public void UpdateTime(int hourOfDay, int minuteOfHour) { hour = hourOfDay; minute = minuteOfHour; }
        internal override void Press(int which)
        {
            if (which == DialogButtons.Positive) callBack?.Invoke(this, new TimeSetEventArgs(hour, minute));
            Dismiss();
        }
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

    public class AlarmManager : Java.Lang.Object
    {
        /// <summary>Records the alarm; one already set with an equal PendingIntent is replaced.</summary>
        public virtual void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            Cancel(operation);
            Phone.Alarms.Add(new Alarm { Type = type, TriggerAtMillis = triggerAtMillis, Operation = operation });
        }
        public virtual void Cancel(PendingIntent operation) { Phone.Alarms.RemoveAll(a => a.Operation.SameAs(operation)); }
    }

    [Flags] public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        static readonly List<PendingIntent> live = new List<PendingIntent>();
        internal string Kind;              // "activity", "activities", "broadcast", "service"
        internal int RequestCode;
        internal Intent[] Intents;
        internal bool Canceled;
        internal Context Context;
        internal static void Forget() { lock (live) live.Clear(); }

        internal bool SameAs(PendingIntent other) =>
            other.Kind == Kind && other.RequestCode == RequestCode && other.Intents.Length == Intents.Length
            && other.Intents.Zip(Intents, Intent.FilterEquals).All(x => x);

        /// <summary>
        /// OneShot is never checked, so a PendingIntent can be sent any number of times, unlike
        /// Android, where a one-shot intent works once.
        /// </summary>
        static PendingIntent Get(Context context, string kind, int requestCode, Intent[] intents, PendingIntentFlags flags)
        {
            var pi = new PendingIntent { Kind = kind, RequestCode = requestCode, Intents = intents, Context = context };
            lock (live)
            {
                var existing = live.FirstOrDefault(p => p.SameAs(pi));
                if (existing != null)
                {
                    if (flags.HasFlag(PendingIntentFlags.CancelCurrent)) existing.Cancel();
                    else
                    {
                        if (flags.HasFlag(PendingIntentFlags.UpdateCurrent)) existing.Intents = intents;
                        return existing;
                    }
                }
                if (flags.HasFlag(PendingIntentFlags.NoCreate)) return null;
                live.Add(pi);
            }
            return pi;
        }
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(context, "activity", requestCode, new[] { intent }, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(context, "broadcast", requestCode, new[] { intent }, flags);
        internal static PendingIntent GetActivities(Context context, int requestCode, Intent[] intents, PendingIntentFlags flags) => Get(context, "activities", requestCode, intents, flags);

        /// <summary>Cancels it: alarms set with it are dropped, and it can no longer be sent.</summary>
        public void Cancel()
        {
            Canceled = true;
            lock (live) live.Remove(this);
            Phone.Alarms.RemoveAll(a => a.Operation.SameAs(this));
        }
        /// <summary>Performs the operation as the system would.</summary>
        public void Send()
        {
            if (Canceled) throw new CanceledException();
            Phone.SendPending(this);
        }
        public class CanceledException : Java.Lang.Throwable { }
        public override string ToString() => $"PendingIntent {{ {Kind} {string.Join(" ", Intents.Select(i => i.ToString()))} }}";
    }

    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context context;
        readonly List<Intent> intents = new List<Intent>();
        TaskStackBuilder(Context context) { this.context = context; }
        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);
        public virtual TaskStackBuilder AddNextIntent(Intent nextIntent) { intents.Add(nextIntent); return this; }
        public virtual PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags) => PendingIntent.GetActivities(context, requestCode, intents.ToArray(), flags);
    }

    [Flags] public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }
    [Flags] public enum NotificationFlags { AutoCancel = 16 }

    public class Notification : Java.Lang.Object
    {
        public Notification() { }
        public PendingIntent ContentIntent { get; set; }
        public Java.Lang.ICharSequence TickerText { get; set; }
        public long When { get; set; }
        public int Icon { get; set; }
        public NotificationDefaults Defaults { get; set; }
        public NotificationFlags Flags { get; set; }
        /// <summary>android.title, android.text, android.bigText ... as Android keeps them.</summary>
        public Bundle Extras { get; set; } = new Bundle();
    }

    public class NotificationManager : Java.Lang.Object
    {
        public virtual void Notify(int id, Notification notification) { Notify(null, id, notification); }
        public virtual void Notify(string tag, int id, Notification notification)
        {
            // Posting again with the same tag and id replaces the earlier entry, as on Android; a
            // null tag only matches another null tag.
            Cancel(tag, id);
            Phone.Notifications.Add(new PostedNotification { Id = id, Tag = tag, Notification = notification });
        }
        public virtual void Cancel(string tag, int id) { Phone.Notifications.RemoveAll(n => n.Id == id && n.Tag == tag); }
    }
}

namespace AndroidStandIn
{
    using Android.App;

    /// <summary>An alarm set with AlarmManager.</summary>
    public class Alarm
    {
        public AlarmType Type;
        public long TriggerAtMillis;
        public PendingIntent Operation;
        public DateTime Time => DateTimeOffset.FromUnixTimeMilliseconds(TriggerAtMillis).LocalDateTime;
        public override string ToString() => $"{Type} {Time:yyyy-MM-dd HH:mm} {Operation}";
    }

    /// <summary>A notification posted with NotificationManager(Compat).Notify.</summary>
    public class PostedNotification
    {
        public int Id;
        public string Tag;
        public Notification Notification;
        public string Title => Notification.Extras.GetString("android.title");
        public string Text => Notification.Extras.GetString("android.text");
        public override string ToString() => $"#{Id} {Title}: {Text}";
    }
}
