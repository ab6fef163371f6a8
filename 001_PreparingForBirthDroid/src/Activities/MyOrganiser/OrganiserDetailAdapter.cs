/*
 * Supplies the rows of one checklist's items to a list view. Each row shows the item's title,
 * notes and a checkbox image. Tapping the title, notes or checkbox toggles the item's Completed
 * flag, saves it and reports an analytics event. Tapping the icon opens ItemAddActivity with the
 * item and its parent list passed as JSON. DynamicListView reorders the public Items list in place
 * and looks items up through GetCustomObject.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Views;
using Android.Widget;
using Java.Lang;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Serializer;
using Android.Graphics;
using Android.App;
using Android.Content;
using PreparingForBirth.Droid.Tracking;


namespace PreparingForBirth.Droid.Activities.MyOrganiser
{ 
    public class OrganiserDetailAdapter : BaseAdapter<string>
    {
        private readonly MyOrganiserList _parentList;
        public List<MyOrganiserListItem> Items;
        public Activity Context;
        private readonly Typeface _font;
        /// <summary>
        /// Drawable resource ids for the ticked and unticked checkbox images.
        /// </summary>
        private readonly int _checkBoxOn;
        private readonly int _checkBoxOff;

        public OrganiserDetailAdapter(Activity context, List<MyOrganiserListItem> items, MyOrganiserList parentList, Typeface font, int checkBoxOn, int checkBoxOff )
        {
            Context = context;
            Items = items;
            _parentList = parentList;
            _font = font;
            _checkBoxOn = checkBoxOn;
            _checkBoxOff = checkBoxOff;
        }

        public MyOrganiserListItem GetCustomObject(int position)
        {
            return Items[position];
        }

        /// <summary>
        /// Returns the position, not the model Id; DynamicListView reads model Ids through
        /// GetCustomObject instead.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override string this[int position] => Items[position].Title;

        public override int Count => Items.Count;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var app = (PreparingForBirthApp)parent.Context.ApplicationContext;
            var hasView = false;

            ItemHolder itemHolder;
            var view = convertView;
            // A new view gets its child views cached in an ItemHolder on its Tag. A recycled view
            // reuses that holder, and hasView records that its click handlers are already
            // attached.
            if (view == null)
            {
                itemHolder = new ItemHolder();

                view = Context.LayoutInflater.Inflate(Resource.Layout.OrganiserDetailItemLayout, null);
                itemHolder.ImageIcon = view.FindViewById<ImageView>(Resource.Id.organiserDetailItemIcon);
                itemHolder.TitleTextView = view.FindViewById<TextView>(Resource.Id.organiserDetailItemTextView);
                itemHolder.DetailSummaryTextView = view.FindViewById<TextView>(Resource.Id.organiserDetailItemNotes);
                itemHolder.CheckBoxImage = view.FindViewById<ImageView>(Resource.Id.organiserDetailItemCheckbox);

                view.Tag = itemHolder;
            }
            else
            {
                hasView = true;
                itemHolder = view.Tag as ItemHolder;
            }

            // Text and checkbox state are rebound on every call, because a recycled view may have
            // shown a different item.
            var item = Items[position];

            itemHolder.Position = position;
            itemHolder.TitleTextView.Text = item.Title;
            itemHolder.DetailSummaryTextView.Text = item.Notes;

            itemHolder.TitleTextView.SetTypeface(_font, TypefaceStyle.Bold);
            itemHolder.DetailSummaryTextView.SetTypeface(_font, TypefaceStyle.Normal);

            itemHolder.CheckBoxImage.SetImageResource(item.Completed ? _checkBoxOn : _checkBoxOff);

            // Handlers are attached only once per view. They find the item by the position the
            // row was last bound to, so they act on whatever item the view shows after recycling
            // or reordering, even when two items share a title.
            if (!hasView)
            {
                itemHolder.TitleTextView.Click += delegate
                {
                    CheckItem(app, itemHolder.Position, itemHolder.CheckBoxImage);

                };

                itemHolder.DetailSummaryTextView.Click += delegate
                {
                    CheckItem(app, itemHolder.Position, itemHolder.CheckBoxImage);
                };

                itemHolder.CheckBoxImage.Click += delegate
                {
                    CheckItem(app, itemHolder.Position, itemHolder.CheckBoxImage);
                };


                itemHolder.ImageIcon.Click += delegate
                {
                    var currentItem = Items[itemHolder.Position];
                    var json = Serializer.SerializeToJson(_parentList);

                    // The parent list is always sent; the item is added as an extra only when one
                    // is found.
                    var activityIntent = new Intent(Context, typeof (ItemAddActivity));
                    if (currentItem != null)
                    {
                        var itemJson = Serializer.SerializeToJson(currentItem);
                        activityIntent.PutExtra("item", itemJson);
                    }

                    activityIntent.PutExtra("parentList", json);
                    Context.StartActivity(activityIntent);
                    Context.OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
                };
            }

            return view;
        }

        private void CheckItem(PreparingForBirthApp app, int currentItemPosition, ImageView checkBoxImg)
        {
            var currentItem = Items[currentItemPosition];

            System.Console.WriteLine("Checkbox clicked at position: {0}", currentItemPosition.ToString(CultureInfo.InvariantCulture));

            // Flips Completed, updates the checkbox image at once and saves the item, so the
            // change is stored without a list refresh.
            currentItem.Completed = !currentItem.Completed;
            checkBoxImg.SetImageResource(currentItem.Completed ? _checkBoxOn : _checkBoxOff);
            app.MyOrganiserRepository.UpdateListItem(currentItem);

            GaTracking.GaTrackEvent(Resource.String.ga_organiser_item_checked, Context, _parentList, currentItem.Title);
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a view's Tag.
        /// </summary>
        public class ItemHolder : Java.Lang.Object
        {
            public int Position { get; set; }
            public ImageView ImageIcon { get; set; }
            public ImageView CheckBoxImage { get; set; }
            public TextView TitleTextView { get; set; }
            public TextView DetailSummaryTextView { get; set; }
        }
    }
}
