/*
 * Vertical and horizontal scroll views that forward every scroll-position change to one optional
 * listener, passing the view itself along with the new and old offsets. The listener is held in a
 * private field set through SetScrollViewListener; calling it again replaces the previous
 * listener, and passing null stops the forwarding. The base OnScrollChanged runs first, so the
 * platform's own scroll handling completes before the listener is told.
 */
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace PreparingForBirth.Droid.Views
{
    /// <summary>
    /// Register fixes the Java class name, which layout XML must use to inflate this view.
    /// </summary>
    [Register("uk.co.telverel.preparingforbirth.preparingForBirth.droid.views.ObservableScrollView")]
    [DesignTimeVisible(true)]
    public class ObservableScrollView : ScrollView
    {
        private IScrollViewListener _scrollViewListener;

        /// <summary>
        /// The runtime needs this JNI-handle constructor when it wraps an existing Java instance.
        /// </summary>
        protected ObservableScrollView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ObservableScrollView(Context context) : base(context)
        {
        }

        public ObservableScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ObservableScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public void SetScrollViewListener(IScrollViewListener scrollViewListener)
        {
            _scrollViewListener = scrollViewListener;
        }

        protected override void OnScrollChanged(int x, int y, int oldx, int oldy)
        {
            base.OnScrollChanged(x, y, oldx, oldy);
            _scrollViewListener?.OnScrollChanged(this, x, y, oldx, oldy);
        }
    }

    public class ObservableHorizontalScrollView : HorizontalScrollView
    {
        private IScrollViewListener _scrollViewListener;

        protected ObservableHorizontalScrollView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ObservableHorizontalScrollView(Context context) : base(context)
        {
        }

        public ObservableHorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ObservableHorizontalScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public void SetScrollViewListener(IScrollViewListener scrollViewListener)
        {
            _scrollViewListener = scrollViewListener;
        }

        protected override void OnScrollChanged(int x, int y, int oldx, int oldy)
        {
            base.OnScrollChanged(x, y, oldx, oldy);
            _scrollViewListener?.OnScrollChanged(this, x, y, oldx, oldy);
        }
    }
}
