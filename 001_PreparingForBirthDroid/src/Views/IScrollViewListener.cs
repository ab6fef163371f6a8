using Android.Views;

namespace PreparingForBirth.Droid.Views
{
    /// <summary>
    /// Told by ObservableScrollView and ObservableHorizontalScrollView when they scroll.
    /// </summary>
    public interface IScrollViewListener
    {
        void OnScrollChanged(View scrollView, int x, int y, int oldx, int oldy);
    }
}
