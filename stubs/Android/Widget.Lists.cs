// Stand-in for Android.Widget, part 2: adapters and adapter views (ListView, Spinner) plus Android.Database's
// DataSetObserver. A ListView shows every row: its children are the adapter's views for positions 0..Count-1,
// rebuilt when the adapter is set or calls NotifyDataSetChanged. The Device acts on rows with
// PerformItemClick(position) / PerformItemLongClick(position); on a Spinner an item click selects that item.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
    }
}

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }
    public interface IListAdapter : IAdapter { bool IsEnabled(int position); }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();
        protected BaseAdapter() { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool IsEnabled(int position) => true;
        public virtual void RegisterDataSetObserver(DataSetObserver observer) { observers.Add(observer); }
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) { observers.Remove(observer); }
        /// <summary>The adapter views showing this adapter rebuild their rows.</summary>
        public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] switch
        {
            Java.Lang.Object o => o,
            string s => s,
            _ => null,
        };
    }

    /// <summary>Strings from a string-array resource, each shown as a TextView.</summary>
    public partial class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly string[] items;
        ArrayAdapter(Context context, string[] items) { this.context = context; this.items = items; }
        /// <summary>
        /// The textViewResId argument is ignored and each row is a plain TextView built in code,
        /// unlike Android's ArrayAdapter, which inflates that layout for every row.
        /// </summary>
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context, context.Resources.GetStringArray(textArrayResId));
        public int DropDownViewResource { get; private set; }
        /// <summary>
        /// The value is only stored here, while Android inflates this layout for the rows of a
        /// Spinner's drop-down.
        /// </summary>
        public virtual void SetDropDownViewResource(int resource) { DropDownViewResource = resource; }
        public override int Count => items.Length;
        public override Java.Lang.Object GetItem(int position) => items[position];
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as TextView ?? new TextView(context);
            view.Text = items[position];
            return view;
        }
    }

    public abstract partial class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        sealed class Observer : DataSetObserver
        {
            readonly AdapterView owner;
            public Observer(AdapterView owner) { this.owner = owner; }
            public override void OnChanged() { owner.OnDataChanged(); }
        }

        IAdapter adapter;
        View emptyView;
        readonly Observer observer;

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { observer = new Observer(this); }
        protected AdapterView(Context context) : base(context) { observer = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal IAdapter RawAdapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                OnDataChanged();
            }
        }

        public int Count => adapter?.Count ?? 0;
        /// <summary>
        /// This is fixed at 0 because every row is a child, while on Android it is the adapter
        /// position of the topmost visible row and changes as the list scrolls.
        /// </summary>
        public int FirstVisiblePosition => 0;
        /// <summary>Shown instead of this view while the adapter is empty.</summary>
        public View EmptyView { get => emptyView; set { emptyView = value; UpdateEmptyStatus(); } }
        public Java.Lang.Object GetItemAtPosition(int position) => adapter == null || position < 0 ? null : adapter.GetItem(position);

        /// <summary>Position of the row holding <paramref name="view"/>, or -1.</summary>
        public virtual int GetPositionForView(View view)
        {
            for (var v = view; v != null; v = v.Parent as View)
                if (v.Parent == this)
                    for (int i = 0; i < ChildCount; i++) if (GetChildAt(i) == v) return FirstVisiblePosition + i;
            return -1;
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        /// <summary>Stand-in, for the Device: a tap on the row at <paramref name="position"/> (nothing for a disabled row).</summary>
        public virtual bool PerformItemClick(int position)
        {
            if (adapter is IListAdapter l && !l.IsEnabled(position)) return false;
            return PerformItemClick(GetChildAt(position - FirstVisiblePosition), position, adapter.GetItemId(position));
        }

        /// <summary>Stand-in, for the Device: a long press on the row at <paramref name="position"/>.</summary>
        public virtual bool PerformItemLongClick(int position)
        {
            if (ItemLongClick == null) return false;
            var e = new ItemLongClickEventArgs(true, this, GetChildAt(position - FirstVisiblePosition), position, adapter.GetItemId(position));
            ItemLongClick(this, e);
            return e.Handled;
        }

        protected void RaiseItemSelected(View view, int position)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, adapter.GetItemId(position)));
        }

        /// <summary>The adapter or its data changed.</summary>
        internal virtual void OnDataChanged() { UpdateEmptyStatus(); }

        void UpdateEmptyStatus()
        {
            if (emptyView == null) return;
            bool empty = Count == 0;
            emptyView.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
            Visibility = empty ? ViewStates.Gone : ViewStates.Visible;
        }
    }

    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

    public abstract partial class AbsListView : AdapterView
    {
        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
            public AbsListView View { get; }
            public ScrollState ScrollState { get; }
        }
        public interface IOnScrollListener
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        IOnScrollListener scrollListener;
        const int RowHeight = 100;
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;
        public virtual IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
        public virtual void SetOnScrollListener(IOnScrollListener l) { scrollListener = l; }
        /// <summary>Every row is already shown, so there is nothing to scroll.</summary>
        public virtual void SmoothScrollBy(int distance, int duration) { }

        /// <summary>Rows are rebuilt from the adapter: one child per position, laid out one under another
        /// (RowHeight pixels each), then the scroll listener hears of them.</summary>
        internal override void OnDataChanged()
        {
            var rows = new List<View>();
            // Every position gets a fresh view with a null convertView, unlike Android's list,
            // which builds only the rows on screen and hands back recycled views.
            for (int i = 0; i < Count; i++) rows.Add(RawAdapter.GetView(i, null, this));
            RemoveAllViews();
            // Rows get a fixed height of RowHeight instead of being measured, so row i spans i*100
            // to (i+1)*100 and row 2 sits at 200..300.
            foreach (var row in rows) { row.Layout(0, ChildCount * RowHeight, Width, (ChildCount + 1) * RowHeight); AddView(row); }
            base.OnDataChanged();
            scrollListener?.OnScroll(this, FirstVisiblePosition, ChildCount, Count);
        }
    }

    public partial class ListView : AbsListView
    {
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual Drawable Divider { get; set; }
        public virtual int DividerHeight { get; set; } = 1;
    }

    /// <summary>Shows the selected item; SetSelection (or an item click from the Device) selects one and raises ItemSelected.</summary>
    public partial class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual ISpinnerAdapter Adapter { get => (ISpinnerAdapter)RawAdapter; set => RawAdapter = value; }
        public int SelectedItemPosition { get; private set; } = -1;
        public Java.Lang.Object SelectedItem => GetItemAtPosition(SelectedItemPosition);

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            // ItemSelected is raised at once, even when the position is unchanged, while Android
            // reports a selection after layout and only when it differs from the last one
            // reported.
            RaiseItemSelected(RawAdapter.GetView(position, null, this), position);
        }
        public override bool PerformItemClick(int position) { SetSelection(position); return true; }
        internal override void OnDataChanged()
        {
            if (SelectedItemPosition >= Count) SelectedItemPosition = Count - 1;
            // Moving to item 0 when rows appear raises no ItemSelected here, while Android reports
            // that first selection after layout.
            if (SelectedItemPosition < 0 && Count > 0) SelectedItemPosition = 0;
            base.OnDataChanged();
        }
    }
}
