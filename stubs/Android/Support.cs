// Stand-in for the Android support libraries (v4 fragments, pager, NotificationCompat; v7 AlertDialog; design TabLayout):
// fragments follow their host's lifecycle, transactions run at Commit, ViewPager asks its adapter for its pages.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidStandIn;

namespace Android.Support.V4.App
{
    /// <summary>
    /// Imitates support-library fragments, pager adapters, notification builders, the v7 alert
    /// dialog builder and TabLayout. A FragmentManager keeps its added fragments and moves each one
    /// through the states 0 to 4 with Fragment.MoveTo as its host dispatches. A transaction gathers
    /// operations, applies them on Commit and keeps undo steps for the back stack. ViewPager asks
    /// its adapter to make the pages around the current one, and the fragment pager adapters turn
    /// those requests into a transaction committed at FinishUpdate.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        internal int state;             // 0 none, 1 created, 2 view created, 3 started, 4 resumed
        internal FragmentManager manager;
        internal int containerId;
        internal bool detached;
        FragmentManager child;

        public Fragment() { }
        public FragmentActivity Activity => manager?.activity;
        public Context Context => Activity;
        public Resources Resources => Activity.Resources;
        public Android.Views.View View { get; private set; }
        public bool HasOptionsMenu { get; set; }
        public int Id => containerId;
        public bool IsAdded => manager != null && manager.added.Contains(this);
        public bool IsVisible => IsAdded && View != null && View.IsShown;
        public FragmentManager FragmentManager => manager;
        public FragmentManager ChildFragmentManager => child ??= new FragmentManager(manager?.activity, this);
        public void StartActivity(Intent intent) { Activity.StartActivity(intent); }

        [Obsolete("deprecated")] public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnAttach(Context context) { if (context is Android.App.Activity a) OnAttach(a); }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroy() { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>Moves this fragment up or down its lifecycle to the target state.</summary>
        internal void MoveTo(int target)
        {
            while (state < target)
            {
                switch (state)
                {
                    // savedInstanceState is always null here, and so is the Bundle passed below to
                    // OnCreateView and OnViewCreated, unlike Android, which passes the saved state
                    // when a fragment is recreated.
                    case 0: OnAttach(manager.activity); OnCreate(null); break;
                    case 1:
                        var container = containerId == 0 ? null : manager.Container(containerId);
                        View = OnCreateView(LayoutInflater.From(manager.activity), container, null);
                        if (View != null)
                        {
                            if (View.Parent is ViewGroup old) old.RemoveView(View);
                            container?.AddView(View);
                            OnViewCreated(View, null);
                        }
                        break;
                    case 2: OnStart(); break;
                    case 3: OnResume(); break;
                }
                state++;
                child?.Dispatch(state);
            }
            while (state > target)
            {
                child?.Dispatch(state - 1);
                switch (state)
                {
                    case 4: OnPause(); break;
                    case 3: OnStop(); break;
                    case 2:
                        if (View?.Parent is ViewGroup parent) parent.RemoveView(View);
                        View = null;
                        break;
                    case 1: OnDestroy(); break;
                }
                state--;
            }
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fragments;
        public FragmentActivity() { }
        public virtual FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);
        internal override void DispatchFragments(int fragmentState) { SupportFragmentManager.Dispatch(fragmentState); }
        internal override void CreateFragmentMenus(Menu menu)
        {
            foreach (var f in SupportFragmentManager.All().Where(f => f.HasOptionsMenu && f.IsVisible))
                f.OnCreateOptionsMenu(menu, MenuInflater);
        }
        internal override bool FragmentItemSelected(IMenuItem item) =>
            SupportFragmentManager.All().Where(f => f.HasOptionsMenu && f.IsVisible).Any(f => f.OnOptionsItemSelected(item));
        /// <summary>Back first undoes the last fragment transaction put on the back stack, else finishes.</summary>
        public override void OnBackPressed() { if (!SupportFragmentManager.PopBackStackImmediate()) base.OnBackPressed(); }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity activity;
        internal readonly Fragment parent;
        internal readonly List<Fragment> added = new List<Fragment>();
        /// <summary>Undo steps of the committed transactions that were added to the back stack, the last on top.</summary>
        internal readonly List<List<Action>> backStack = new List<List<Action>>();
        int state = 1;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
            if (parent != null) state = parent.state;
        }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.containerId == id);
        /// <summary>
        /// Pops at once in this stub, while Android's PopBackStack only enqueues the pop to run
        /// later on the main thread.
        /// </summary>
        public void PopBackStack() { PopBackStackImmediate(); }
        public bool PopBackStackImmediate()
        {
            if (backStack.Count == 0) return false;
            var undo = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var step in undo) step();
            return true;
        }

        /// <summary>This manager's fragments and, depth first, their children.</summary>
        internal IEnumerable<Fragment> All() => added.SelectMany(f => new[] { f }.Concat(f.ChildFragmentManager.All()));
        internal ViewGroup Container(int id) => (ViewGroup)(parent != null ? parent.View?.FindViewById(id) : activity.FindViewById(id));
        internal void Dispatch(int newState)
        {
            state = newState;
            foreach (var f in added.ToArray()) if (!f.detached) f.MoveTo(newState);
        }
        internal void Add(Fragment f)
        {
            if (added.Contains(f)) { f.MoveTo(Math.Min(f.state, 1)); added.Remove(f); }
            f.manager = this;
            added.Add(f);
            f.MoveTo(f.detached ? Math.Min(state, 1) : state);
        }
        internal void Remove(Fragment f)
        {
            f.MoveTo(0);
            added.Remove(f);
        }
        internal void Detach(Fragment f) { f.detached = true; f.MoveTo(Math.Min(f.state, 1)); }
        internal void Attach(Fragment f) { f.detached = false; f.MoveTo(state); }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(string op, Fragment f)> ops = new List<(string, Fragment)>();
        bool addToBackStack;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        /// <summary>
        /// The name is ignored in this stub and the back stack entry carries none, whereas Android
        /// records it on the entry.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; return this; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            fragment.containerId = containerViewId;
            ops.Add(("add", fragment)); return this;
        }
        /// <summary>Removes the fragments in the container, then adds this one.</summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            ops.Add(("replace", fragment));
            return Add(containerViewId, fragment);
        }
        public FragmentTransaction Remove(Fragment fragment) { ops.Add(("remove", fragment)); return this; }
        public FragmentTransaction Attach(Fragment fragment) { ops.Add(("attach", fragment)); return this; }
        public FragmentTransaction Detach(Fragment fragment) { ops.Add(("detach", fragment)); return this; }

        /// <summary>Runs the operations now (transactions run at Commit here); on the back stack, keeps how to undo them.</summary>
        public int Commit()
        {
            var undo = new List<Action>();
            foreach (var (op, f) in ops)
                switch (op)
                {
                    case "add": manager.Add(f); undo.Insert(0, () => manager.Remove(f)); break;
                    case "replace":
                        foreach (var old in manager.added.Where(o => o.containerId == f.containerId && o != f).ToArray())
                        {
                            manager.Remove(old);
                            undo.Insert(0, () => manager.Add(old));
                        }
                        break;
                    case "remove": manager.Remove(f); undo.Insert(0, () => manager.Add(f)); break;
                    case "attach": manager.Attach(f); undo.Insert(0, () => manager.Detach(f)); break;
                    case "detach": manager.Detach(f); undo.Insert(0, () => manager.Attach(f)); break;
                }
            if (addToBackStack) manager.backStack.Add(undo);
            // Always -1 here, while Android returns the back stack entry's identifier when the
            // transaction was added to the back stack.
            return -1;
        }
        public void CommitNowAllowingStateLoss() { Commit(); }
    }

    /// <summary>Pages are fragments added to the pager (container = the pager's id); a page that leaves is removed.</summary>
    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        FragmentTransaction transaction;
        public FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        public abstract Fragment GetItem(int position);
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var f = GetItem(position);
            if (f.IsAdded && f.manager == manager && f.View != null && f.View.Parent == container) return f;
            (transaction ??= manager.BeginTransaction()).Add(container.Id, f);
            return f;
        }
        /// <summary>
        /// Removes the page without saving its state, unlike Android's FragmentStatePagerAdapter,
        /// which saves the fragment's instance state so it can be restored when the page comes
        /// back.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            (transaction ??= manager.BeginTransaction()).Remove((Fragment)@object);
        }
        public override void FinishUpdate(ViewGroup container)
        {
            var t = transaction;
            transaction = null;
            t?.CommitNowAllowingStateLoss();
        }
        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }

    /// <summary>Like FragmentStatePagerAdapter, but a page that leaves is detached (kept) rather than removed.</summary>
    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        FragmentTransaction transaction;
        public FragmentPagerAdapter(FragmentManager fm) { manager = fm; }
        public abstract Fragment GetItem(int position);
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var f = GetItem(position);
            transaction ??= manager.BeginTransaction();
            if (f.IsAdded && f.manager == manager) { if (f.detached) transaction.Attach(f); }
            else transaction.Add(container.Id, f);
            return f;
        }
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            (transaction ??= manager.BeginTransaction()).Detach((Fragment)@object);
        }
        public override void FinishUpdate(ViewGroup container)
        {
            var t = transaction;
            transaction = null;
            t?.CommitNowAllowingStateLoss();
        }
        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public interface IExtender { Builder Extend(Builder builder); }
        public abstract class Style : Java.Lang.Object { internal abstract void Apply(Bundle extras); }

        public class BigTextStyle : Style
        {
            string title, text;
            public BigTextStyle() { }
            public virtual BigTextStyle BigText(string cs) { text = cs; return this; }
            public virtual BigTextStyle SetBigContentTitle(string title) { this.title = title; return this; }
            internal override void Apply(Bundle extras)
            {
                if (title != null) extras.PutString("android.title.big", title);
                if (text != null) extras.PutString("android.bigText", text);
            }
        }

        public sealed class WearableExtender : Java.Lang.Object, IExtender
        {
            public Android.Graphics.Bitmap Background { get; private set; }
            public WearableExtender() { }
            public WearableExtender SetBackground(Android.Graphics.Bitmap background) { Background = background; return this; }
            /// <summary>
            /// Returns the builder unchanged, so the background never reaches the notification,
            /// unlike Android, where the extender writes its settings into the builder's extras.
            /// </summary>
            public Builder Extend(Builder builder) => builder;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            Style style;
            public Builder(Context context) { }
            public virtual Builder SetContentTitle(string title) { n.Extras.PutString("android.title", title); return this; }
            public virtual Builder SetContentText(string text) { n.Extras.PutString("android.text", text); return this; }
            public virtual Builder SetTicker(string tickerText) { n.TickerText = new Java.Lang.String(tickerText); return this; }
            public virtual Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public virtual Builder SetAutoCancel(bool autoCancel)
            {
                n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel; return this;
            }
            public virtual Builder SetDefaults(int defaults) { n.Defaults = (NotificationDefaults)defaults; return this; }
            public virtual Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
            /// <summary>
            /// The large icon, and the sound below, are dropped in this stub, while Android stores
            /// both on the built notification.
            /// </summary>
            public virtual Builder SetLargeIcon(Android.Graphics.Bitmap icon) { return this; }
            public virtual Builder SetSound(Android.Net.Uri sound) { return this; }
            public virtual Builder SetWhen(long when) { n.When = when; return this; }
            public virtual Builder SetStyle(Style style) { this.style = style; return this; }
            public virtual Builder Extend(IExtender extender) => extender.Extend(this);
            public virtual Notification Build()
            {
                style?.Apply(n.Extras);
                if (n.When == 0) n.When = Java.Lang.JavaSystem.CurrentTimeMillis();
                return n;
            }
        }
    }

    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        readonly NotificationManager manager;
        NotificationManagerCompat(NotificationManager manager) { this.manager = manager; }
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat((NotificationManager)context.GetSystemService(Context.NotificationService));
        public void Notify(int id, Notification notification) { manager.Notify(id, notification); }
    }
}

namespace Android.Support.V4.View
{
    using Android.Views;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;
        internal readonly List<ViewPager> pagers = new List<ViewPager>();
        protected PagerAdapter() { }
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();
        public virtual void NotifyDataSetChanged() { foreach (var p in pagers.ToArray()) p.DataSetChanged(); }
    }

    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state) { State = state; }
            public int State { get; }
        }

        PagerAdapter adapter;
        int current, scrollState;
        bool populatePosted, firstLayout = true;
        /// <summary>The pages made so far: position and the adapter's key object.</summary>
        internal readonly List<(int position, Java.Lang.Object key)> items = new List<(int, Java.Lang.Object)>();
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;
        public virtual int OffscreenPageLimit { get; set; } = 1;
        public virtual void AddOnPageChangeListener(IOnPageChangeListener listener) { listeners.Add(listener); }

        public virtual PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.pagers.Remove(this);
                    adapter.StartUpdate(this);
                    foreach (var (p, key) in items) adapter.DestroyItem(this, p, key);
                    adapter.FinishUpdate(this);
                    items.Clear();
                }
                adapter = value;
                current = 0;
                firstLayout = true;
                if (adapter != null) { adapter.pagers.Add(this); Populate(); }
            }
        }
        public virtual int CurrentItem { get => current; set => SetCurrentItem(value, false); }

        /// <summary>Moves to a page as Android does: before the first layout it only notes the page (OnPageSelected);
        /// after it, OnPageSelected at once and OnPageScrolled at the page; a smooth scroll settles (OnPageScrolled, then
        /// scroll state idle) after the caller returns, through the UI queue, as its animation would.</summary>
        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count == 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == current && items.Count != 0) return;
            bool changed = item != current;
            current = item;
            if (firstLayout) { if (changed) Selected(); Populate(); return; }
            Populate();
            if (!changed) return;
            if (!smoothScroll) { Selected(); ScrollState(0); Scrolled(); return; }
            if (scrollState != 2) Phone.Post(() => { Scrolled(); ScrollState(0); });
            ScrollState(2);
            Selected();
        }
        void Selected() { foreach (var l in listeners.ToArray()) l.OnPageSelected(current); }
        void Scrolled() { foreach (var l in listeners.ToArray()) l.OnPageScrolled(current, 0, 0); }
        void ScrollState(int state)
        {
            if (state == scrollState) return;
            scrollState = state;
            foreach (var l in listeners.ToArray()) l.OnPageScrollStateChanged(state);
            PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(state));
        }

        internal void DataSetChanged()
        {
            if (adapter == null) return;
            adapter.StartUpdate(this);
            for (int i = items.Count - 1; i >= 0; i--)
            {
                var (p, key) = items[i];
                int np = adapter.GetItemPosition(key);
                if (np == PagerAdapter.PositionUnchanged) continue;
                if (np == PagerAdapter.PositionNone) { adapter.DestroyItem(this, p, key); items.RemoveAt(i); }
                else items[i] = (np, key);
            }
            adapter.FinishUpdate(this);
            Populate();
        }

        /// <summary>Makes the current page and OffscreenPageLimit pages either side, drops the rest
        /// (once the pager is in a window; before that it waits for the UI queue, as a layout pass would).</summary>
        void Populate()
        {
            if (adapter == null) return;
            if (!(RootView is ContentFrame))
            {
                if (!populatePosted) { populatePosted = true; Phone.Post(() => { populatePosted = false; if (RootView is ContentFrame) Populate(); }); }
                return;
            }
            int count = adapter.Count;
            current = Math.Max(0, Math.Min(current, count - 1));
            int limit = Math.Max(1, OffscreenPageLimit);
            int lo = Math.Max(0, current - limit), hi = Math.Min(count - 1, current + limit);
            adapter.StartUpdate(this);
            for (int i = items.Count - 1; i >= 0; i--)
                if (items[i].position < lo || items[i].position > hi) { adapter.DestroyItem(this, items[i].position, items[i].key); items.RemoveAt(i); }
            for (int p = lo; p <= hi; p++)
                if (!items.Any(x => x.position == p)) items.Add((p, adapter.InstantiateItem(this, p)));
            var primary = items.FirstOrDefault(x => x.position == current).key;
            if (primary != null) adapter.SetPrimaryItem(this, current, primary);
            adapter.FinishUpdate(this);
            // the first layout scrolls to the current page, which listeners hear as OnPageScrolled
            if (firstLayout) { firstLayout = false; if (items.Count > 0) Scrolled(); }
        }

        /// <summary>True for the child view showing the current page.</summary>
        internal bool IsCurrentPage(View child)
        {
            var key = items.FirstOrDefault(x => x.position == current).key;
            return key != null && adapter.IsViewFromObject(child, key);
        }
    }
}

namespace Android.Support.V7.App
{
    public class AlertDialog : Android.App.Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public virtual Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtons.Positive] = (text, handler); return this; }
            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[DialogButtons.Negative] = (text, handler); return this; }
            public virtual Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.items = items; dialog.checkedItem = checkedItem; dialog.singleChoice = true; dialog.itemHandler = handler; return this;
            }
            public virtual AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    using Android.Support.V4.View;

    /// <summary>Tabs titled by a ViewPager's adapter; selecting one moves the pager.</summary>
    public class TabLayout : Android.Widget.HorizontalScrollView
    {
        public class Tab : Java.Lang.Object
        {
            readonly TabLayout layout;
            internal Tab(TabLayout layout, int position) { this.layout = layout; Position = position; }
            public int Position { get; }
            public string Text => layout.pager.Adapter.GetPageTitle(Position);
            public bool IsSelected => layout.SelectedTabPosition == Position;
            public void Select() { layout.pager.SetCurrentItem(Position, true); }
        }

        ViewPager pager;
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual void SetupWithViewPager(ViewPager viewPager) { pager = viewPager; }
        public int TabCount => pager?.Adapter?.Count ?? 0;
        /// <summary>
        /// Makes a new Tab on each call, so two calls for one index give different objects, unlike
        /// Android's TabLayout, which returns the same Tab it keeps in its list.
        /// </summary>
        public Tab GetTabAt(int index) => index >= 0 && index < TabCount ? new Tab(this, index) : null;
        public int SelectedTabPosition => pager?.CurrentItem ?? -1;
    }
}
