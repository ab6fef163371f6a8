/*
 * Lets the user drag a row of the list up or down to reorder it. While a row is dragged, a
 * bordered bitmap of it (the hover cell) is drawn over the list and follows the finger. Each time
 * the hover cell passes the top of the row above or below, the two model items are swapped in the
 * adapter's list, their Index values are exchanged and the displaced row is animated into place.
 * Dragging against an edge scrolls the list. On release, every item's order is written to the
 * repository and the hover cell is animated onto the row's final slot. The adapter type and
 * repository method are chosen by whether the parent activity is a ListDetailActivity or a
 * RootTabActivity.
 */
using System;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using PreparingForBirth.Shared.Models.MyOrganiser;

namespace PreparingForBirth.Droid.Activities.MyOrganiser {  
    public class DynamicListView : ListView, AbsListView.IOnScrollListener
    {
        /// <summary>
        /// Each list keeps its own app and host activity; all adapter casts, repository writes and
        /// UI-thread calls below go through them.
        /// </summary>
        public PreparingForBirthApp ThisContext;
        public Activity ParentActivity;

        /// <summary>
        /// Finger Y at the start of the current drag segment; it is reset to the latest Y after
        /// every swap, so deltaY restarts from zero.
        /// </summary>
        private int _mDownY = -1;
        /// <summary>
        /// -1 means no pointer is being tracked, which lets Move events fall through to normal
        /// ListView scrolling.
        /// </summary>
        private int _mActivePointerId = -1;
        /// <summary>
        /// Model Ids of the rows directly above and below the dragged row, or -1 at either end of
        /// the list; a swap is only ever tested against these two rows.
        /// </summary>
        private long _mAboveItemId;
        private long _mBelowItemId;
        private long _switchItemId;
        private int _mLastEventY = -1;
        /// <summary>
        /// The original bounds stay fixed at the row's position when the drag began, and the
        /// current bounds are moved to follow the finger and are the ones the hover cell is drawn
        /// in.
        /// </summary>
        private Rect _mHoverCellCurrentBounds;
        private Rect _mHoverCellOriginalBounds;
        /// <summary>
        /// Pixels scrolled per call when the hover cell reaches the top or bottom edge of the list.
        /// </summary>
        public int MSmoothScrollAmountAtEdge;
        private EventHandler<ViewTreeObserver.PreDrawEventArgs> _observerPredraw;
        /// <summary>
        /// Sum of the drag distances already absorbed by swaps; it is added back when the hover
        /// cell is positioned, so the cell does not jump after _mDownY is reset.
        /// </summary>
        private int _mTotalOffset;
        public bool MCellIsMobile;
        /// <summary>
        /// Set when the finger lifts while the list is still scrolling, so a later TouchEventsEnded
        /// call can finish the drop even though MCellIsMobile is already false by then.
        /// </summary>
        private bool _mIsWaitingForScrollFinish;
        /// <summary>
        /// -1 marks that no scroll callback has arrived yet.
        /// </summary>
        private int _mPreviousFirstVisibleItem = -1;
        private int _mPreviousVisibleItemCount = -1;

        private int _mCurrentFirstVisibleItem;
        private int _mCurrentVisibleItemCount;
        private ScrollState _mScrollState;
        /// <summary>
        /// Non-null only during a drag and its drop animation; DispatchDraw paints it whenever it
        /// is set.
        /// </summary>
        public BitmapDrawable MHoverCell;
        public long MMobileItemId;

        public DynamicListView(PreparingForBirthApp theContext, Activity theActivity) : base(theContext)
        {
            ThisContext = theContext;
            ParentActivity = theActivity;
        }

        /// <summary>
        /// The getter always reports Never, whatever value has been passed to the setter.
        /// </summary>
        public override OverScrollMode OverScrollMode
        {
            get { return OverScrollMode.Never; }
            set { base.OverScrollMode = value; }
        }

        //method to generate a draggable view when the user begins to drag a view
        public BitmapDrawable GetAndAddHoverView(View v)
        {
            // Bounds come from the row's position inside the list, so the hover cell starts
            // exactly over the row it was captured from.
            var w = v.Width;
            var h = v.Height;
            var top = v.Top;
            var left = v.Left;

            var b = GetBitmapWithBorder(v);
            var drawable = new BitmapDrawable(Resources, b);

            _mHoverCellOriginalBounds = new Rect(left, top, left + w, top + h);

            // A separate copy, so the original rectangle stays as the fixed reference for later
            // offsets.
            _mHoverCellCurrentBounds = new Rect(_mHoverCellOriginalBounds);
            drawable.Bounds = _mHoverCellCurrentBounds;

            return drawable;
        }

        /** Draws a border over the screenshot of the view passed in. */
        private Bitmap GetBitmapWithBorder(View v)
        {
            // The screenshot is drawn back onto its own canvas before the border, so the border
            // sits on top. The 10-pixel stroke is centred on the bitmap's edge, so only about half
            // of it falls inside the bitmap.
            var bitmap = GetBitmapFromView(v);
            var canvas = new Canvas(bitmap);
            var rect = new Rect(0, 0, bitmap.Width, bitmap.Height);

            var paint = new Paint();
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = 10;
            paint.Color = new Color(Resources.GetColor(Resource.Color.off_white_cream_background));

            canvas.DrawBitmap(bitmap, 0, 0, null);
            canvas.DrawRect(rect, paint);
            return bitmap; 
        }

        private static Bitmap GetBitmapFromView(View v)
        {
            // ARGB_8888 keeps transparency. The bitmap takes the row's current width and height,
            // so the row must already be laid out with a non-zero size.
            var bitmap = Bitmap.CreateBitmap(v.Width, v.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            v.Draw(canvas);
            return bitmap;
        }

        public void UpdateNeighborViewsForId(long itemId)
        {

            // If the row is not on screen, pos is -1, so both neighbours become -1 through the
            // range check in GetItemId.
            int pos = GetPositionForId(itemId);

            _mAboveItemId = GetItemId(pos - 1);
            _mBelowItemId = GetItemId(pos + 1);
        }

        public int GetItemId(int position)
        {
            // Returns the model's Id rather than the position, so Ids follow their items through
            // swaps. Out-of-range positions, and any other parent activity, give -1.
            if (ParentActivity is ListDetailActivity)
            {
                var adapter = (OrganiserDetailAdapter)Adapter;

                if (position < 0 || position >= adapter.Count)
                    return -1;

                var itemAtCurrentPosition = adapter.GetCustomObject(position);
                return itemAtCurrentPosition.Id;
            }

            if (ParentActivity is RootTabActivity)
            {
                var adapter = (OrganiserAdapter)Adapter;

                if (position < 0 || position >= adapter.Count)
                    return -1;

                var itemAtCurrentPosition = adapter.GetCustomObject(position);
                return itemAtCurrentPosition.Id;
            }

            return -1;
        }

        public View GetViewForId(long itemId)
        {

            // Only rows currently on screen are searched, so an item scrolled out of view yields
            // null.
            int firstVisiblePosition = FirstVisiblePosition;

            for (var i = 0; i < ChildCount; i++)
            {
                View v = GetChildAt(i);
                int position = firstVisiblePosition + i;

                if (GetItemId(position) == itemId)
                {
                    return v;
                }
            }
            return null;
        }

        public int GetPositionForId(long itemId)
        {
            var v = GetViewForId(itemId);
            if (v == null)
            {
                return -1;
            }

            return GetPositionForView(v);
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // The hover cell is drawn after the children, so it appears above every row.
            base.DispatchDraw(canvas);
            if (MHoverCell != null)
            {
                MHoverCell.Draw(canvas);
            }
        }

        public override bool OnTouchEvent(MotionEvent theEvent)
        {
            switch (theEvent.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    // Recorded on every down event, so a drag that starts later measures its
                    // distance from this point.
                    _mDownY = (int)theEvent.GetY();
                    _mActivePointerId = theEvent.GetPointerId(0);
                    break;
                case MotionEventActions.Move:
                    if (_mActivePointerId == -1)
                    {
                        //break so that the super method is triggered for normal listview scrolling
                        break;
                    }

                    // The tracked pointer's own index is used, so a second finger does not move
                    // the hover cell.
                    var pointerIndex = theEvent.FindPointerIndex(_mActivePointerId);
                    _mLastEventY = (int)theEvent.GetY(pointerIndex);
                    var deltaY = _mLastEventY - _mDownY;

                    if (MCellIsMobile)
                    {
                        // Example: an original top of 200, a deltaY of 40 and a total offset of 90
                        // from an earlier swap put the hover cell's top at 330.
                        _mHoverCellCurrentBounds.OffsetTo(_mHoverCellOriginalBounds.Left,
                            _mHoverCellOriginalBounds.Top + deltaY + _mTotalOffset);
                        MHoverCell.Bounds = _mHoverCellCurrentBounds;
                        Invalidate();

                        HandleCellSwitch();
                        HandleMobileCellScroll();
                        // Returning false while dragging keeps this move from reaching the base
                        // ListView, so the list does not scroll under the finger.
                        return false;
                    }

                    break;
                case MotionEventActions.Up:
                    TouchEventsEnded();
                    break;
                case MotionEventActions.Cancel:
                    TouchEventsCancelled();
                    break;
                case MotionEventActions.PointerUp:
                    //If a multitouch event took place and the original touch dictating
                    //the movement of the hover cell has ended, then the dragging event
                    //ends and the hover cell is animated to its corresponding position
                    //in the listview.
                    var pointerIndex2 = (int)(theEvent.Action & MotionEventActions.PointerIndexMask) >> (int)MotionEventActions.PointerIndexShift;

                    // Bits 8 to 15 of the action hold the index of the pointer that lifted; for an
                    // action of 0x0106 that is index 1. Only lifting the pointer that drives the
                    // drag ends it.
                    if (theEvent.GetPointerId(pointerIndex2) == _mActivePointerId)
                    {
                        TouchEventsEnded();
                    }
                    break;
            }

            // Every event except a dragging move still reaches the base ListView.
            return base.OnTouchEvent(theEvent);
        }

        private void HandleMobileCellScroll()
        {
            HandleMobileCellScroll(_mHoverCellCurrentBounds);
        }

        //this method scrolls the list up or down depending on if the new item is close to the top or bottom
        public bool HandleMobileCellScroll(Rect r)
        {
            var offset = ComputeVerticalScrollOffset();
            var height = Height;
            var extent = ComputeVerticalScrollExtent();
            var range = ComputeVerticalScrollRange();
            var hoverViewTop = r.Top;
            var hoverHeight = r.Height();

            // Scrolls up only while the list is not already at its top, and down only while
            // content remains below. For example, a hover top of -5 with a scroll offset of 120
            // scrolls up by MSmoothScrollAmountAtEdge. The return value says whether a scroll was
            // started.
            if (hoverViewTop <= 0 && offset > 0)
            {
                SmoothScrollBy(-MSmoothScrollAmountAtEdge, 0);
                return true;
            }
            else if (hoverViewTop + hoverHeight >= height && (offset + extent) < range)
            {
                SmoothScrollBy(MSmoothScrollAmountAtEdge, 0);
                return true;
            }

            return false;
        }

        private void TouchEventsCancelled()
        {
            var mobileView = GetViewForId(MMobileItemId);
            // Ending a drag this way makes the dragged row visible again and clears the drag
            // state, but writes nothing to the repository.
            if (MCellIsMobile)
            {
                _mAboveItemId = -1;
                MMobileItemId = -1;
                _mBelowItemId = -1;
                mobileView.Visibility = ViewStates.Visible;
                MHoverCell = null;
                Invalidate();
            }
            MCellIsMobile = false;
            _mActivePointerId = -1;
        }

        private void TouchEventsEnded()
        {
            var mobileView = GetViewForId(MMobileItemId);
            if (MCellIsMobile || _mIsWaitingForScrollFinish)
            {
                MCellIsMobile = false;
                _mIsWaitingForScrollFinish = false;
                _mActivePointerId = -1;

                // If the autoscroller has not completed scrolling, we need to wait for it to
                // finish in order to determine the final location of where the hover cell
                // should be animated to.
                if (_mScrollState != ScrollState.Idle)
                {
                    _mIsWaitingForScrollFinish = true;
                    return;
                }

                // The target is the dragged row's current top, which after any swaps is its new
                // slot; the left edge stays fixed.
                _mHoverCellCurrentBounds.OffsetTo(_mHoverCellOriginalBounds.Left, mobileView.Top);

                var hoverViewAnimator = ObjectAnimator.OfObject(MHoverCell, "bounds",
                    new SBoundEvaluator(), _mHoverCellCurrentBounds);

                // Every Index is written before the animation starts, so the new order is stored
                // whether or not the animation reaches its end.
                UpdateDb();

                hoverViewAnimator.Update += hoverViewAnimator_Update;

                hoverViewAnimator.AnimationStart += hoverViewAnimator_AnimationStart;
                // When the hover cell lands, the row view is looked up again because the view
                // captured earlier may no longer show this item. The drag state is then reset so
                // the next drag starts from zero.
                hoverViewAnimator.AnimationEnd += (sender, x) =>
                {
                    mobileView = GetViewForId(MMobileItemId);

                    _mAboveItemId = -1;
                    MMobileItemId = -1;
                    _mBelowItemId = -1;
                    mobileView.Visibility = ViewStates.Visible;
                    MHoverCell = null;
                    Enabled = true;
                    _mLastEventY = -1;
                    _mTotalOffset = 0;
                    Invalidate();
                };
                hoverViewAnimator.Start();
            }
            else
            {
                TouchEventsCancelled();
            }
        }

        /// <summary>
        /// Interpolates each edge linearly: with a fraction of 0.25, a top moving from 100 to 300
        /// is at 150.
        /// </summary>
        private class SBoundEvaluator : Java.Lang.Object, ITypeEvaluator
        {
            public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
            {
                var start = (Rect)startValue;
                var end = (Rect)endValue;
                return new Rect(Convert.ToInt32(start.Left + fraction * (end.Left - start.Left)),
                    Convert.ToInt32(start.Top + fraction * (end.Top - start.Top)),
                    Convert.ToInt32(start.Right + fraction * (end.Right - start.Right)),
                    Convert.ToInt32(start.Bottom + fraction * (end.Bottom - start.Bottom)));
            }
        }

        public void hoverViewAnimator_Update(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
        {
            Invalidate();
        }

        public void hoverViewAnimator_AnimationStart(object sender, System.EventArgs e)
        {
            // The list is disabled for the length of the drop animation and re-enabled in the
            // AnimationEnd handler.
            Enabled = false;
        }

        private void UpdateDb()
        {
            var a = ParentActivity as ListDetailActivity;
            if (a != null)
            {
                var x = (OrganiserDetailAdapter)Adapter;
                // Every item is written, not just the two last moved, because several swaps in one
                // drag can change many Index values.
                foreach (var item in x.Items)
                {
                    ThisContext.MyOrganiserRepository.UpdateListItem(item);
                }

            }

            var b = ParentActivity as RootTabActivity;
            if (b != null)
            {
                var x = (OrganiserAdapter)Adapter;
                foreach (var item in x.Items)
                {
                    ThisContext.MyOrganiserRepository.UpdateList(item);
                }
            }
        }

        private void SwapElements(int indexOne, int indexTwo)
        {
            var a = ParentActivity as ListDetailActivity;
            if (a != null)
            {
                var theAdapter = (OrganiserDetailAdapter)Adapter;
                var theList = theAdapter.Items;

                // Both the stored Index values and the list positions are exchanged, so each of
                // the two items ends with an Index equal to its new position. For example,
                // swapping positions 2 and 3 gives the item now at 2 an Index of 2.
                theList[indexOne].Index = indexTwo;
                theList[indexTwo].Index = indexOne;

                var tmp = theList[indexOne];
                theList[indexOne] = theList[indexTwo];
                theList[indexTwo] = tmp;
            }

            var b = ParentActivity as RootTabActivity;
            if (b != null)
            {
                var theAdapter = (OrganiserAdapter)Adapter;
                var theList = theAdapter.Items;

                theList[indexOne].Index = indexTwo;
                theList[indexTwo].Index = indexOne;

                var tmp = theList[indexOne];
                theList[indexOne] = theList[indexTwo];
                theList[indexTwo] = tmp;
            }

            DataChanged();
        }

        public void DataChanged()
        {

            if (ParentActivity is ListDetailActivity)
            {
                // The notification is posted to the UI thread through the parent activity, so the
                // adapter's observers run there.
                ParentActivity.RunOnUiThread(() => ((OrganiserDetailAdapter)Adapter).NotifyDataSetChanged());
            }

            if (ParentActivity is RootTabActivity)
            {
                ParentActivity.RunOnUiThread(() => ((OrganiserAdapter)Adapter).NotifyDataSetChanged());
            }
        }
       
        private void HandleCellSwitch()
        {
            var deltaY = _mLastEventY - _mDownY;
            // Example: an original top of 200, no prior offset and a finger moved 90 down give
            // 290; if the row below has its top at 280, 290 exceeds 280 and the rows switch.
            var deltaYTotal = _mHoverCellOriginalBounds.Top + _mTotalOffset + deltaY;
            var belowView = GetViewForId(_mBelowItemId);
            var mobileView = GetViewForId(MMobileItemId);
            var aboveView = GetViewForId(_mAboveItemId);

            var isBelow = (belowView != null) && (deltaYTotal > belowView.Top);
            var isAbove = (aboveView != null) && (deltaYTotal < aboveView.Top);

            if (isBelow || isAbove)
            {
                _switchItemId = isBelow ? _mBelowItemId : _mAboveItemId;
                var switchView = isBelow ? belowView : aboveView;
                var originalItem = GetPositionForView(mobileView);

                SwapElements(originalItem, GetPositionForView(switchView));

                // Restarting the delta here pairs with adding the old deltaY to _mTotalOffset in
                // the pre-draw handler, so the hover cell stays under the finger.
                _mDownY = _mLastEventY;

                var switchViewStartTop = switchView.Top;
                mobileView.Visibility = ViewStates.Visible;
                // After the data change, the neighbour's view will show the dragged item, so
                // hiding it leaves only the floating copy visible in that slot.
                switchView.Visibility = ViewStates.Invisible;

                // Neighbours are recomputed around the dragged item's new position for the next
                // comparison.
                UpdateNeighborViewsForId(MMobileItemId);

                var switchItemIdForEventHandler = _switchItemId;
                var deltaYForEventHandler = deltaY;
                var observer = ViewTreeObserver;
                // The values are captured now because the handler runs only after the list has
                // laid out the swapped rows.
                _observerPredraw = (sender, e) => observer_PreDraw(sender, e, switchItemIdForEventHandler, deltaYForEventHandler, switchViewStartTop);
                observer.PreDraw += _observerPredraw;

                KillActionBar();
            }
        }

        void KillActionBar()
        {
            var activityRoot = ParentActivity as RootTabActivity;
            if (activityRoot != null)
            {
                ((OrganiserRootActivity)activityRoot.SupportFragmentManager.FindFragmentById(Resource.Id.root_list)).KillActionBar();
            }

            var activityDetail = ParentActivity as ListDetailActivity;
            if (activityDetail != null)
            {
                activityDetail.KillActionBar();
            }
        }

        void observer_PreDraw(object sender, ViewTreeObserver.PreDrawEventArgs e, long switchItemIdForEventHandler, int deltaY, int switchViewStartTop)
        {
            var observer = (ViewTreeObserver)sender;
            // The handler unsubscribes at once, so it runs for this one pre-draw only.
            observer.PreDraw -= _observerPredraw;

            var switchViewNewView = GetViewForId(switchItemIdForEventHandler);

            var childActivity = ParentActivity as ListDetailActivity;
            if (childActivity != null)
            {
                //recolour any dragged views
                switchViewNewView.SetBackgroundColor(new Color(Resources.GetColor(Resource.Color.accent_green_list)));
            }

            _mTotalOffset += deltaY;
            var switchViewNewTop = switchViewNewView.Top;
            var delta = switchViewStartTop - switchViewNewTop;

            // The displaced row is shifted back to where it was drawn before the swap, then
            // animated to its new slot over 150 ms.
            switchViewNewView.TranslationY = delta;

            var animator = ObjectAnimator.OfFloat(switchViewNewView, "translationY", 0);
            animator.SetDuration(150);
            animator.Start();
            e.Handled = true;
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            _mCurrentFirstVisibleItem = firstVisibleItem;
            _mCurrentVisibleItemCount = visibleItemCount;

            // On the first scroll callback, the previous values are seeded from the current ones,
            // so no change is detected.
            _mPreviousFirstVisibleItem = (_mPreviousFirstVisibleItem == -1) ? _mCurrentFirstVisibleItem : _mPreviousFirstVisibleItem;
            _mPreviousVisibleItemCount = (_mPreviousVisibleItemCount == -1) ? _mCurrentVisibleItemCount : _mPreviousVisibleItemCount;

            CheckAndHandleFirstVisibleCellChange();
            CheckAndHandleLastVisibleCellChange();

            _mPreviousFirstVisibleItem = _mCurrentFirstVisibleItem;
            _mPreviousVisibleItemCount = _mCurrentVisibleItemCount;
        }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
            // Stored so that TouchEventsEnded can tell whether the list is still scrolling when
            // the finger lifts.
            _mScrollState = scrollState;
            IsScrollCompleted();
        }

        #region Method stubs

        private void IsScrollCompleted()
        {
            //method stub
        }

        public void CheckAndHandleFirstVisibleCellChange()
        {
            if (_mCurrentFirstVisibleItem == _mPreviousFirstVisibleItem)
                return;
            //method stub
        }

        public void CheckAndHandleLastVisibleCellChange()
        {
            // The last visible position is taken as first plus count, so a change in either value
            // counts as a change.
            var currentLastVisibleItem = _mCurrentFirstVisibleItem + _mCurrentVisibleItemCount;
            var previousLastVisibleItem = _mPreviousFirstVisibleItem + _mPreviousVisibleItemCount;

            if (currentLastVisibleItem == previousLastVisibleItem)
                return;
            //method stub
        }
        #endregion
    }
}
