/*
 * The contraction history list: one row per stored contraction (or waters broken) with its start
 * time, duration and time to the next contraction. In edit mode each row shows a delete
 * button that deletes that row through the owning timer screen.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Shared.Formatting;
using PreparingForBirth.Shared.Models.ContractionTimer;

namespace PreparingForBirth.Droid.Activities.ContractionTimer
{
    public class HistoryAdapter : BaseAdapter<ContractionViewModel>
    {
        /// <summary>
        /// Used to inflate the row layouts.
        /// </summary>
        private readonly Activity _context;
        /// <summary>
        /// Backing list, read by index and shown in the order given.
        /// </summary>
        private readonly List<ContractionViewModel> _items;
        /// <summary>
        /// Receives deletions: a delete tap records a row index in its ItemsInEditMode and then
        /// asks it to delete.
        /// </summary>
        private readonly ContractionTimerActivity _owner;
        /// <summary>
        /// Read on each GetView, so a change shows only when rows are bound again.
        /// </summary>
        private bool _showButtons;

        public DateTime WatersBrokeDateTime { get; set; }

        public HistoryAdapter(Activity context, List<ContractionViewModel> items, ContractionTimerActivity owner)
        {
            _context = context;
            _items = items;
            _owner = owner;
        }

        public ContractionViewModel GetItemAtIndex(int position)
        {
            return _items[position];
        }

        public void RevealHideButtons(bool show)
        {
            _showButtons = show;
        }

        public override ContractionViewModel this[int position]
        {
            get
            {
                return _items[position];
            }
        }

        public override int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Row ids are just positions, so they shift when rows are removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            // The delete handler is attached only when a row is inflated. Recycled rows already
            // carry it, so it is never added twice.
            if (view == null)
            {
                view = _context.LayoutInflater.Inflate(Resource.Layout.ContractionTimer_History_ListRow, null);
                view.FindViewById(Resource.Id.ct_HistoryListItem_DeleteButton).Click += DeleteButton_Click;
            }

            var item = _items[position];
            view.FindViewById<TextView>(Resource.Id.txtContractionTimeTextView).Text = Formats.HistoryStartDate(item.StartDateTime);
            view.FindViewById<TextView>(Resource.Id.txtContractionDurationTextView).Text = item.Duration;
            view.FindViewById<TextView>(Resource.Id.txtFrequency).Text = item.TimeToNext;

            var deleteButton = view.FindViewById(Resource.Id.ct_HistoryListItem_DeleteButton);
            // The tag is rewritten on every bind because a recycled row may now show a different
            // position. The click handler reads it back.
            deleteButton.Tag = position;
            deleteButton.Visibility = _showButtons ? ViewStates.Visible : ViewStates.Gone;

            return view;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // The tag holds a boxed int. ToString and Convert turn it back into the position, so a
            // tap on row 3 adds 3.
            _owner.ItemsInEditMode.Add(Convert.ToInt32(((View)sender).Tag.ToString()));
            _owner.DeleteItems();
        }
    }
}
