/*
 * List adapter that shows organiser events from a caller-owned List<MyOrganiserEvent>, rendering
 * each row's name and date line with a supplied typeface. Past events are dimmed to 0.5 alpha,
 * undated ones to 0.7 and the rest shown fully, and the date line reads "Today at", "Tomorrow at"
 * or a full date with time.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Shared.Models.MyOrganiser;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
	public class OrganiserEventsAdapter : BaseAdapter<string>
    {
        /// <summary>
        /// Held by reference; Count and every row read this list live.
        /// </summary>
        public List<MyOrganiserEvent> Items;
        public Activity Context;
        private readonly Typeface _font;

        public OrganiserEventsAdapter(Activity context, List<MyOrganiserEvent> items, Typeface font) : base()
        {
            Context = context;
            Items = items;
            _font = font;
        }

        public MyOrganiserEvent GetCustomObject(int position)
        {
            return Items[position]; 
        }

        /// <summary>
        /// Row ids are positions, so they shift when items are inserted or removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The indexer yields only the event name; GetCustomObject returns the whole event.
        /// </summary>
        public override string this[int position]
        {
            get
            {
                return Items[position].Name;
            }
        }

        public override int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Rows are recycled, so every branch below sets both alpha and text to avoid showing a
            // previous row's state.
            var view = convertView ?? Context.LayoutInflater.Inflate(Resource.Layout.organiser_event, null);

            var titleTextView = view.FindViewById<TextView>(Resource.Id.eventTitle);
            titleTextView.Text = Items[position].Name;

            titleTextView.SetTypeface(_font, TypefaceStyle.Normal);

            var dateTimeTextView = view.FindViewById<TextView>(Resource.Id.eventDateTopic);
            dateTimeTextView.SetTypeface(_font, TypefaceStyle.Normal);

            if (Items[position].EventDateTime != null)
            {
                var currentDateTime = DateTime.Now;
                var tomorrowDateTime = DateTime.Today.AddDays(1);

                // Any event before now is dimmed, including one earlier today.
                if (Items[position].EventDateTime < currentDateTime)
                    view.Alpha = 0.5f;
                else
                    view.Alpha = 1f;

                // Compares day of year and year, so the time of day is ignored. For example, an
                // event today at 23:00 reads "Today at 23:00" and one tomorrow at 8:15 reads
                // "Tomorrow at 8:15".
                if (currentDateTime.DayOfYear == Items[position].EventDateTime.Value.DayOfYear &&
                        currentDateTime.Year == Items[position].EventDateTime.Value.Year)
                {

                    dateTimeTextView.Text = "Today at " + Items[position].EventDateTime.Value.ToString("H:mm");
                }
                else if (tomorrowDateTime.DayOfYear == Items[position].EventDateTime.Value.DayOfYear &&
                             tomorrowDateTime.Year == Items[position].EventDateTime.Value.Year)
                {
                    dateTimeTextView.Text = "Tomorrow at " + Items[position].EventDateTime.Value.ToString("H:mm");
                }
                else
                {
                    var niceDateTime = Items[position].EventDateTime.Value.ToString("ddd, MMM dd, yyyy") + " at " + Items[position].EventDateTime.Value.ToString("H:mm");
                    dateTimeTextView.Text = niceDateTime;
                }
                   
            }
            else
            {
                view.Alpha = 0.7f;
                dateTimeTextView.Text = "No date yet";
            }

            return view;
        }
    }
}
