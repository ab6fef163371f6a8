/*
 * Adds a contraction to the history or edits one: the start date and time and how long it lasted
 * are picked with date and time pickers (the duration as minutes:seconds), and OK stores it
 * through ContractionRespository and raises Saved.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Shared.Formatting;
using PreparingForBirth.Shared.Models.ContractionTimer;

namespace PreparingForBirth.Droid.Activities.ContractionTimer
{
    public enum ContractionDialogMode
    {
        Add,
        Edit
    }

    public class ContractionDialog : Dialog
    {
        /// <summary>
        /// Kept for GetString and, on OK, to reach the application object that holds
        /// ContractionRespository.
        /// </summary>
        private readonly Activity _activity;
        private readonly ContractionDialogMode _mode;
        /// <summary>
        /// The record that OK writes back. In Add mode with a null argument it is a new contraction
        /// that starts now and ends a minute later.
        /// </summary>
        private readonly Contraction _contraction;
        /// <summary>
        /// Working copies that the pickers edit. _contraction changes only on OK, so Cancel leaves
        /// it as it was.
        /// </summary>
        private DateTime _start;
        private TimeSpan _lasted;

        public event EventHandler Saved;

        public ContractionDialog(Activity activity, ContractionDialogMode mode, Contraction contraction, HistoryAdapter adapter) : base(activity)
        {
            _activity = activity;
            _mode = mode;
            _contraction = contraction ?? new Contraction { EventType = ContrationEventType.Contraction, Start = DateTime.Now, End = DateTime.Now.AddMinutes(1) };
            _start = _contraction.Start;
            // A contraction with no End gets a zero duration. For example, Start 10:00:00 and End
            // 10:01:30 give 00:01:30.
            _lasted = (_contraction.End ?? _contraction.Start).Subtract(_contraction.Start);

            RequestWindowFeature((int)WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Dialog_Contraction);

            FindViewById<TextView>(Resource.Id.Dialog_TitleTextView).Text = activity.GetString(mode == ContractionDialogMode.Add ? Resource.String.ct_dialog_title_add : Resource.String.ct_dialog_title_edit);
            FindViewById<ImageButton>(Resource.Id.Dialog_Contraction_StartedDateImageButton).Click += (sender, e) =>
                new DatePickerDialog(activity, StartDate_Set, _start.Year, _start.Month - 1, _start.Day).Show();
            FindViewById<ImageButton>(Resource.Id.Dialog_Contraction_StartedTimeImageButton).Click += (sender, e) =>
                new TimePickerDialog(activity, StartTime_Set, _start.Hour, _start.Minute, true).Show();
            FindViewById<ImageButton>(Resource.Id.Dialog_Contraction_LastedTimeImageButton).Click += (sender, e) =>
            {
                // A time picker is reused for the duration: its hour field holds whole minutes and
                // its minute field the seconds. A lasted time of 1:30 opens as 1 and 30.
                var picker = new TimePickerDialog(activity, Lasted_Set, (int)_lasted.TotalMinutes, _lasted.Seconds, true);
                picker.SetTitle("Lasted (minutes : seconds)");
                picker.Show();
            };
            FindViewById<Button>(Resource.Id.Dialog_Cancel_Button).Click += (sender, e) => Dismiss();
            FindViewById<Button>(Resource.Id.Dialog_OK_Button).Click += OkButton_Click;

            ShowValues();
        }

        private void StartDate_Set(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // DatePicker months count from 0, hence the +1 here and the -1 when the picker opens.
            // The time of day is kept.
            _start = new DateTime(e.Year, e.MonthOfYear + 1, e.DayOfMonth, _start.Hour, _start.Minute, _start.Second);
            ShowValues();
        }

        private void StartTime_Set(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Keeps the date and sets the hour and minute. The seconds are cleared to 0.
            _start = _start.Date.Add(new TimeSpan(e.HourOfDay, e.Minute, 0));
            ShowValues();
        }

        private void Lasted_Set(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Reads the hour field as minutes and the minute field as seconds, so picking 2 and 15
            // gives 2 min 15 s.
            _lasted = new TimeSpan(0, e.HourOfDay, e.Minute);
            ShowValues();
        }

        /// <summary>
        /// Runs once at construction and after every picker change, so the three labels always show
        /// the current _start and _lasted.
        /// </summary>
        private void ShowValues()
        {
            FindViewById<TextView>(Resource.Id.Dialog_Contraction_StartedDateTextView).Text = _start.ToString("ddd, MMM dd, yyyy");
            FindViewById<TextView>(Resource.Id.Dialog_Contraction_StartedTimeTextView).Text = Formats.HistoryStartDate(_start);
            FindViewById<TextView>(Resource.Id.Dialog_Contraction_LastedTimeTextView).Text = Formats.HistoryTimespan(_lasted);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            var repository = ((PreparingForBirthApp)_activity.ApplicationContext).ContractionRespository;
            _contraction.Start = _start;
            // End is derived from the start plus the duration; it is never edited directly.
            _contraction.End = _start.Add(_lasted);

            if (_mode == ContractionDialogMode.Add)
            {
                repository.CreateContraction(_contraction);
            }
            else
            {
                repository.UpdateContraction(_contraction);
            }

            // Dismisses before raising Saved, so a listener sees the store already updated and the
            // dialog closed.
            Dismiss();
            Saved?.Invoke(this, EventArgs.Empty);
        }
    }
}
