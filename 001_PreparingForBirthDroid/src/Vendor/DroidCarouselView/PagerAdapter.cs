/*
 * Two ViewPager adapters that build rounded carousel cards from the same HomeCarouselItem layout:
 * HomeItemAdapter from Week models and ItemAdapter from TipTeaser models. For each position the
 * pager requests, the adapter inflates a card, gives it a rounded Indigo50 background and the app
 * typeface, fills the text, adds it to the container and returns the view as the page key.
 * DestroyItem removes that same view again. A null list gives a count of zero, so no page is ever
 * requested from it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Shared.Models.Tips;
using PreparingForBirth.Shared.Models.Weeks;
using PreparingForBirth.Droid.Font;
using Math = System.Math;
using Application = Android.App.Application;

namespace PreparingForBirth.Droid.Vendor.DroidCarouselView
{
    public class HomeItemAdapter : Android.Support.V4.View.PagerAdapter
    {
        private readonly List<Week> _list;
        private readonly LayoutInflater _layoutInflater;

        public HomeItemAdapter(Activity mainActivity, List<Week> list)
        {
            _list = list;
            _layoutInflater = (LayoutInflater) mainActivity.GetSystemService(Activity.LayoutInflaterService);
        }

        /// <summary>
        /// Pages are keyed by their own root view, so the pager can compare its children directly
        /// with the objects that InstantiateItem returned.
        /// </summary>
        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) {
            return view == objectValue;
        }

        /// <summary>
        /// The layout is inflated without attaching so that it takes its layout params from the
        /// container. It is then added by hand, because the pager expects the adapter to place the
        /// page; the view returned is the key later passed to DestroyItem.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The null-conditional only matters for a null list, and in that case Count is 0, so
            // this method is never called.
            var item = _list?[position];

            var useLayoutFile = Resource.Layout.HomeCarouselItem;
            var itemLayout = _layoutInflater.Inflate(useLayoutFile, container, false);

            var title = itemLayout.FindViewById<TextView>(Resource.Id.homeCarouselItemTitle);
            var body = itemLayout.FindViewById<TextView>(Resource.Id.homeCarouselItemBody);
            var content = itemLayout.FindViewById<LinearLayout>(Resource.Id.homeCarouselItemContent);
            // Each page gets its own GradientDrawable. The radius is in pixels, so the corners
            // look smaller on denser screens.
            var cornerRadius = 10f;
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetCornerRadius(cornerRadius);
            gradientDrawable.SetColor(new Android.Graphics.Color(Application.Context.Resources.GetColor(Resource.Color.Indigo50)));
            content.Background = gradientDrawable;

            title.SetTypeface(FontFactory.GetTypeface(Application.Context), TypefaceStyle.Bold);
            body.SetTypeface(FontFactory.GetTypeface(Application.Context), TypefaceStyle.Italic);

            title.Text = item.Title;

            container.AddView(itemLayout);

            return itemLayout;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue) {
            container.RemoveView((View)objectValue);
        }

        /// <summary>
        /// A null list shows an empty pager instead of throwing.
        /// </summary>
        public override int Count => _list?.Count ?? 0;

    }

    /// <summary>
    /// Same card layout and styling as HomeItemAdapter, but built from tip teasers, and it fills
    /// both the title and the body.
    /// </summary>
    public class ItemAdapter : Android.Support.V4.View.PagerAdapter
    {
        private readonly List<TipTeaser> _list;
        private readonly LayoutInflater _layoutInflater;

        public ItemAdapter(Activity mainActivity, List<TipTeaser> list) {
            _list = list;
            _layoutInflater = (LayoutInflater) mainActivity.GetSystemService(Activity.LayoutInflaterService);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) {
            return view == objectValue;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var item = _list?[position];

            var useLayoutFile = Resource.Layout.HomeCarouselItem;
            var itemLayout = _layoutInflater.Inflate(useLayoutFile, container, false);

            var title = itemLayout.FindViewById<TextView>(Resource.Id.homeCarouselItemTitle);
            var body = itemLayout.FindViewById<TextView>(Resource.Id.homeCarouselItemBody);
            var content = itemLayout.FindViewById<LinearLayout>(Resource.Id.homeCarouselItemContent);
            var cornerRadius = 10f;
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetCornerRadius(cornerRadius);
            gradientDrawable.SetColor(new Android.Graphics.Color(Application.Context.Resources.GetColor(Resource.Color.Indigo50)));
            content.Background = gradientDrawable;
            // setup font
            title.SetTypeface(FontFactory.GetTypeface(Application.Context), TypefaceStyle.Bold);
            body.SetTypeface(FontFactory.GetTypeface(Application.Context), TypefaceStyle.Italic);

            title.Text = item.Title;
            body.Text = item.Body;

            container.AddView(itemLayout);

            return itemLayout;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue) {
            container.RemoveView((View)objectValue);
        }

        public override int Count => _list?.Count ?? 0;

    }
}
