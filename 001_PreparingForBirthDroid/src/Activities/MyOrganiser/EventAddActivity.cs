/*
 * Screen for creating or editing one organiser event. An optional JSON event in the "event" intent
 * extra puts it in edit mode and fills the form. The user picks date, time, a reminder lead time
 * and whether to mirror the event into the device calendar, and AddEditEvents saves the result
 * through the organiser repository. A reminder becomes a Reminders row on the calendar event when
 * one exists; otherwise it is an AlarmManager broadcast to ReminderReceiver. Either way its handle
 * is kept in CalendarReminderUri, as a content URI or as a numeric request code, so the next edit
 * can remove the old reminder before making a new one. The pickers and spinner only update fields
 * such as _setDateTime, _reminderDifference and _reminderDifferenceLoc, which AddEditEvents reads
 * at save time.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Serializer;
using Java.Util;
using Android.Database;
using Android.Net;
using Android.Provider;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    [Activity(Label = "EventAddActivity", Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustNothing)]
    public class EventAddActivity : SectionActivity
    {
        private EditText _eventNameEditText;
        private EditText _eventNotesEditText;
        private EditText _eventLocationEditText;
        private TextView _eventDateTextView;
        private TextView _eventTimeTextView;
        private TextView _eventReminderTextView;
        private CheckBox _syncSwitch;
        private TextView _notificationDescriptionTextView;
        private Spinner _alertSpinner;

        /// <summary>
        /// One hour in milliseconds (60 × 60 × 1000).
        /// </summary>
        private const int OneHour = 3600000;

        /// <summary>
        /// Event date and time edited by both pickers. The pickers and the loaded event zero the
        /// seconds; the initial DateTime.Now keeps them.
        /// </summary>
        private DateTime _setDateTime;

        /// <summary>
        /// Moment the reminder fires, recomputed in AddEditEvents as _setDateTime minus
        /// _reminderDifference; null means no reminder.
        /// </summary>
        private DateTime? _reminderDateTime;
        /// <summary>
        /// Reminder lead time in milliseconds taken from _reminderVals; -1, the default for a new
        /// event, means no reminder.
        /// </summary>
        private long _reminderDifference = -1;
        /// <summary>
        /// Lead times in milliseconds, indexed by spinner position, so their order and count are
        /// assumed to match the alerts_array resource. Entry 0 (-1) means none and entry 1 (0)
        /// means at the event time; for example 300000 is 5 minutes, 86400000 one day and 604800000
        /// seven days.
        /// </summary>
        private readonly long[] _reminderVals = { -1, 0, 300000, 900000, 1800000, 3600000, 7200000, 86400000, 172800000, 604800000 };
        /// <summary>
        /// Selected spinner position. It is saved as SelectedNotificationTime and later restores
        /// both the lead time and the reminder label.
        /// </summary>
        private int _reminderDifferenceLoc = 0;

        /// <summary>
        /// Set by any interaction with the form. Only checked when an existing event is left
        /// through the Up button, to decide whether to ask before discarding.
        /// </summary>
        private bool _edited = false;

        /// <summary>
        /// Event being edited, or null when adding; this null check chooses between update and
        /// create throughout.
        /// </summary>
        private MyOrganiserEvent _event;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A serialized event in this extra switches the screen into edit mode.
            var eventJson = Intent.GetStringExtra("event");

            if (eventJson != null)
            {
                _event = Serializer.DeserializeJson<MyOrganiserEvent>(eventJson);
            }

            SetContentView(Resource.Layout.organiser_event_add_update);

            _eventNameEditText = FindViewById<EditText>(Resource.Id.eventNameEditText);
            _eventNotesEditText = FindViewById<EditText>(Resource.Id.eventNotesEditText);
            _eventLocationEditText = FindViewById<EditText>(Resource.Id.eventLocationEditText);
            _eventDateTextView = FindViewById<TextView>(Resource.Id.eventDateTextView);
            _eventTimeTextView = FindViewById<TextView>(Resource.Id.eventTimeTextView);
            _eventReminderTextView = FindViewById<TextView>(Resource.Id.eventReminderTextView);
            _syncSwitch = FindViewById<CheckBox>(Resource.Id.syncSwitch);
            _notificationDescriptionTextView = FindViewById<TextView>(Resource.Id.notificationDescriptionTextView);
            _alertSpinner = FindViewById<Spinner>(Resource.Id.alertSpinner);

            _setDateTime = DateTime.Now;

            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.alerts_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            _alertSpinner.Adapter = adapter;

            _alertSpinner.ItemSelected += spinner_ItemSelected;

            if (_event == null)
            {
                ActionBar.TitleFormatted = new SpannableString("Add new event");
            }
            else
            {
                ActionBar.TitleFormatted = new SpannableString("Update event");

                _eventNameEditText.Text = _event.Name;
                _eventNotesEditText.Text = _event.Note;
                _eventLocationEditText.Text = _event.Location;
                

                // Rebuilds the stored time with seconds dropped, so edits and saves stay at minute
                // precision.
                if (_event.EventDateTime != null)
                    _setDateTime = new DateTime(
                        ((DateTime)_event.EventDateTime).Year,
                        ((DateTime)_event.EventDateTime).Month,
                        ((DateTime)_event.EventDateTime).Day,
                        ((DateTime)_event.EventDateTime).Hour,
                        ((DateTime)_event.EventDateTime).Minute,
                        0);

                
                if (_event.SelectedNotificationTime != -1)
                {
                    //This is saved so we can cancel the PendingIntent later
                    _reminderDateTime = _event.NotificationDateTime;

                    // The stored position selects both the lead time and the spinner entry.
                    // Position 0 maps to -1, so restoring "none" keeps reminders off.
                    _reminderDifferenceLoc = _event.SelectedNotificationTime;
                    _reminderDifference = _reminderVals[_reminderDifferenceLoc];
                    _alertSpinner.SetSelection(_reminderDifferenceLoc);
                }

                // The switch shows whether a device-calendar event URI was stored for this event.
                if (_event.CalendarEventUri == null)
                {
                    _syncSwitch.Checked = false;
                }
                else
                {
                    _syncSwitch.Checked = true;
                }
                
            }

            // Abbreviated weekday and month with a four-digit year; the time uses 24-hour H:mm, so
            // 9:05 has no leading zero.
            var niceDate = _setDateTime.ToString("ddd, MMM dd, yyyy");
            _eventDateTextView.Text = niceDate;
            _eventTimeTextView.Text = _setDateTime.ToString("H:mm");

            // The label opens the spinner's dropdown; the choice comes back through
            // spinner_ItemSelected.
            _eventReminderTextView.Click += (a, b) =>
            {
                _edited = true;
                _alertSpinner.PerformClick(); 
            }; 
            _eventDateTextView.Click += (a, b) =>
            {
                _edited = true;
                // DatePickerDialog counts months from zero, hence Month - 1 here and MonthOfYear +
                // 1 in DatePicker_OnTimeSet.
                new DatePickerDialog(this, DatePicker_OnTimeSet, _setDateTime.Year, _setDateTime.Month - 1, _setDateTime.Day).Show();
            };
            _eventTimeTextView.Click += (a, b) =>
            {
                _edited = true;
                // true selects the 24-hour picker, matching the H:mm display.
                new TimePickerDialog(this, TimePicker_OnTimeSet, _setDateTime.Hour, _setDateTime.Minute, true).Show();
            };
            _syncSwitch.Click += (o, e) =>
            {
                _edited = true;
                // By the time Click fires the CheckBox has already toggled, so the description
                // matches the new state.
                _notificationDescriptionTextView.Text = Resources.GetString(_syncSwitch.Checked ? Resource.String.organiser_notification_desc_sync : Resource.String.organiser_notification_desc_no_sync);
            };

            // Label for the restored spinner position, which is 0 for a new event.
            var timeDifferenceText = Resources.GetStringArray(Resource.Array.alerts_array)[_reminderDifferenceLoc];
            RunOnUiThread(() =>
            {
                _eventReminderTextView.Text = timeDifferenceText;
            }); 

            // These handlers are attached after the fields are filled from _event, so loading an
            // existing event does not count as an edit.
            _eventNameEditText.AfterTextChanged += (sender, args) => { _edited = true; };
            _eventNotesEditText.AfterTextChanged += (sender, args) => { _edited = true; };
            _eventLocationEditText.AfterTextChanged += (sender, args) => { _edited = true; };

            GaTracking.GaTrackScreenName("My Organiser Add Event", AppContext);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var menuInflater = new MenuInflater(AppContext);
            // Supplies the done item handled as menu_done in OnOptionsItemSelected.
            menuInflater.Inflate(Resource.Menu.single_add_update_info, menu);
            base.OnCreateOptionsMenu(menu);
            return true;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            
            // Slide-out animation applied when leaving by Back, and reused after saving.
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_right);

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:

                    // New events and unchanged existing ones leave at once; only an edited
                    // existing event gets the three-way prompt.
                    if (_event != null && _edited)
                    {
                        var alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Confirm Changes.");

                        alert.SetPositiveButton("Discard Changes", (senderAlert, args) =>
                        {
                            OnBackPressed();
                        });

                        alert.SetNeutralButton("Save Changes", (senderAlert, args) =>
                        {
                           // AddEditEvents closes the screen itself. When the title is empty it
                           // shows a toast and the screen stays open.
                           AddEditEvents();
                        });

                        // Empty handler: the dialog just closes and editing continues.
                        alert.SetNegativeButton("Continue Editing", (senderAlert, args) =>
                        {
                            
                        });

                        RunOnUiThread(() =>
                        {
                            alert.Show();
                        });
                    }
                    else
                    {
                        OnBackPressed();
                    }


                    return true;
                case Resource.Id.menu_done:
                    AddEditEvents();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }


        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // The spinner position indexes _reminderVals directly.
            _reminderDifference = _reminderVals[e.Position];
            _reminderDifferenceLoc = e.Position;
            _eventReminderTextView.Text = (string)spinner.GetItemAtPosition(e.Position);

        }




        private void DatePicker_OnTimeSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Replaces the date and keeps the previously chosen hour and minute.
            _setDateTime = new DateTime(e.Year, e.MonthOfYear + 1, e.DayOfMonth, _setDateTime.Hour, _setDateTime.Minute, 0);
            var niceDate = e.Date.ToString("ddd, MMM dd, yyyy");
            _eventDateTextView.Text = niceDate;
        }

        private void TimePicker_OnTimeSet(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Replaces hour and minute, keeps the chosen date and zeroes the seconds.
            _setDateTime = new DateTime(_setDateTime.Year, _setDateTime.Month, _setDateTime.Day, e.HourOfDay, e.Minute, 0);
            _eventTimeTextView.Text = _setDateTime.ToString("H:mm");
        }

        /// <summary>
        /// Validates the title and computes the reminder time. It then updates _event (dropping the
        /// old reminder, syncing the calendar event, creating the new reminder) or creates a new
        /// event, and finally closes the screen.
        /// </summary>
        public void AddEditEvents()
        {
            // A missing title aborts the save and leaves the screen open.
            if (_eventNameEditText.Text.Length == 0)
            {
                Toast.MakeText(this,
                    "Events require a title, add one and try again!",
                    ToastLength.Long).Show();
                return;
            }

            if (_reminderDifference > -1)
            {
                // Example: an event at 14:00 with lead 1800000 ms (30 minutes) gives a reminder at
                // 13:30; lead 0 gives 14:00.
                _reminderDateTime = _setDateTime.AddMilliseconds(-_reminderDifference);
                System.Console.WriteLine(_reminderDateTime.Value.Hour + "***" + _reminderDateTime.Value.Minute);

            }
            else
            {
                _reminderDateTime = null;
            }

            if (_event != null)
            {
                _event.Name = _eventNameEditText.Text;
                _event.Note = _eventNotesEditText.Text;
                _event.EventDateTime = _setDateTime;
                _event.Location = _eventLocationEditText.Text;
                _event.SelectedNotificationTime = _reminderDifferenceLoc;

                if (_reminderDateTime != null)
                {
                    _event.NotificationDateTime = _reminderDateTime;
                }
                else
                {
                    _event.NotificationDateTime = null;
                }

                int val;

                // A value that parses as an integer is a request code returned by Remind. A
                // PendingIntent with the same request code and ReminderReceiver target matches the
                // scheduled one, because extras are not part of the match, so cancelling it stops
                // the old alarm.
                if (int.TryParse(_event.CalendarReminderUri, out val))
                {
                    var myIntent = new Intent(this, typeof (ReminderReceiver));
                    var pendingIntent = PendingIntent.GetBroadcast(this, int.Parse(_event.CalendarReminderUri), myIntent, PendingIntentFlags.CancelCurrent);

                    pendingIntent.Cancel();
                }
                else if (_event.CalendarReminderUri != null)
                {
                    // Otherwise the value is a Reminders row URI from an earlier calendar sync,
                    // and that row is deleted.
                    var uri = Android.Net.Uri.Parse(_event.CalendarReminderUri);
                    ContentResolver.Delete(uri, null, null);

                }


                // Three calendar cases. Not yet synced and now checked inserts an event; synced
                // and still checked updates the existing row; synced and now unchecked deletes the
                // row and clears the URI.
                if (_event.CalendarEventUri == null)
                {

                    if (_syncSwitch.Checked)
                    {
                        // AddToCalendar returns null when the provider has no calendar, which
                        // leaves the event unsynced.
                        _event.CalendarEventUri = AddToCalendar();
                    }

                }
                else
                {


                    if (_syncSwitch.Checked)
                    {

                        // Takes the id from the first calendar row the provider returns, as
                        // AddToCalendar does.
                        var calendarUri = CalendarContract.Calendars.ContentUri;
                        var calendarProjection = new[] { CalendarContract.Calendars.InterfaceConsts.Id, CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName, CalendarContract.Calendars.InterfaceConsts.AccountName };

                        var localCalendars = ContentResolver.Query(calendarUri, calendarProjection, null, null, null);

                        localCalendars.MoveToPosition(0);

                        int calendarId = localCalendars.GetInt(localCalendars.GetColumnIndex(calendarProjection[0]));
                        localCalendars.Close();

                        var eventValues = new ContentValues();
                        eventValues.Put("calendar_id", calendarId);
                        eventValues.Put("title", _eventNameEditText.Text);
                        eventValues.Put("description", _eventNotesEditText.Text);
                        eventValues.Put("eventLocation", _eventLocationEditText.Text);
                        // Start is the chosen time and end one hour later, both as epoch
                        // milliseconds in the default Java time zone.
                        eventValues.Put("dtstart", GetDateTimeMS(_setDateTime));
                        eventValues.Put("dtend", GetEndDateTimeMS(_setDateTime));

                        if (_reminderDateTime != null)
                        {
                            eventValues.Put("hasAlarm", "1");
                        }
                        else
                        {
                            eventValues.Put("hasAlarm", "0");
                        }

                        eventValues.Put("eventTimezone", Java.Util.TimeZone.Default.ID);
                        eventValues.Put("eventEndTimezone", Java.Util.TimeZone.Default.ID);

                        var eventUri = Android.Net.Uri.Parse(_event.CalendarEventUri);

                        ContentResolver.Update(eventUri, eventValues, null, null);
                    }
                    else
                    {
                        var uri = Android.Net.Uri.Parse(_event.CalendarEventUri);
                        ContentResolver.Delete(uri, null, null);

                        _event.CalendarEventUri = null;
                    }
                  
                }

                // Without a calendar event the reminder becomes a local alarm and its request code
                // is stored. With one, a Reminders row is inserted and its URI stored, so the
                // int.TryParse check above can tell them apart on the next edit.
                if (_reminderDateTime != null && _event.CalendarEventUri == null)
                {
                    var reminderUri = Remind(_reminderDateTime.Value, "Reminder: " + _eventNameEditText.Text + " at " + _reminderDateTime.Value.ToString("H:mm"), _eventNotesEditText.Text);
                    _event.CalendarReminderUri = reminderUri;
                }
                else if (_reminderDateTime != null && _event.CalendarEventUri != null)
                {
                    // Lead time for the calendar reminder; for example 14:00 minus 13:30 gives 30
                    // minutes.
                    var difference = _setDateTime.Subtract((DateTime)_reminderDateTime);

                    // The calendar event id is the last path segment of its content URI.
                    var calendarEventId = long.Parse(Android.Net.Uri.Parse(_event.CalendarEventUri).LastPathSegment);
                    var reminderValues = new ContentValues();
                    reminderValues.Put(CalendarContract.Reminders.InterfaceConsts.Minutes, difference.TotalMinutes);
                    reminderValues.Put(CalendarContract.Reminders.InterfaceConsts.EventId, calendarEventId);
                    reminderValues.Put(CalendarContract.Reminders.InterfaceConsts.Method, (int)RemindersMethod.Alert);

                    var calUri = ContentResolver.Insert(CalendarContract.Reminders.ContentUri, reminderValues);
                    _event.CalendarReminderUri = calUri.ToString();
                }
                else
                {
                    // No reminder, so both the time and the handle are cleared.
                    _event.NotificationDateTime = null;
                    _event.CalendarReminderUri = null;
                }
                
                AppContext.MyOrganiserRepository.UpdateEventItem(_event);
            }
            else
            {
                AppContext.MyOrganiserRepository.GetEventsList();

                string eventUri = null, reminderUri = null;

                // The calendar event is created first so that its id can own the reminder row.
                if (_syncSwitch.Checked)
                {
                    eventUri = AddToCalendar();

                    if (eventUri != null && _reminderDateTime != null)
                    {

                        var difference = _setDateTime.Subtract((DateTime)_reminderDateTime);

                        var calendarEventId = long.Parse(Android.Net.Uri.Parse(eventUri).LastPathSegment);
                        var values = new ContentValues();
                        values.Put(CalendarContract.Reminders.InterfaceConsts.Minutes, difference.TotalMinutes);
                        values.Put(CalendarContract.Reminders.InterfaceConsts.EventId, calendarEventId);
                        values.Put(CalendarContract.Reminders.InterfaceConsts.Method, (int)RemindersMethod.Alert);

                        var reminderContentUri = ContentResolver.Insert(CalendarContract.Reminders.ContentUri, values);
                        reminderUri = reminderContentUri.ToString();

                    }

                }

                // With no calendar event, because the switch is off or no calendar was found, the
                // reminder falls back to AlarmManager.
                if (eventUri == null && _reminderDateTime != null)
                {
                    reminderUri = Remind(_reminderDateTime.Value, "Reminder: " + _eventNameEditText.Text + " at " + _reminderDateTime.Value.ToString("H:mm"), _eventNotesEditText.Text);
                }

                var newEvent = new MyOrganiserEvent
                {
                    Deleted = false,
                    Name = _eventNameEditText.Text,
                    Note = _eventNotesEditText.Text,
                    Location = _eventLocationEditText.Text,
                    EventDateTime = _setDateTime,
                    CalendarEventUri = eventUri,
                    CalendarReminderUri = reminderUri,
                    SelectedNotificationTime = _reminderDifferenceLoc
                };

                if (_reminderDateTime != null)
                {
                    newEvent.NotificationDateTime = _reminderDateTime;
                }
                else
                {
                    newEvent.NotificationDateTime = null;
                }

                AppContext.MyOrganiserRepository.CreateEventItem(newEvent);
            }

            // Returns to the previous screen with the same slide animation as Back.
            OnBackPressed();
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_right);
            GaTracking.GaTrackEvent(Resource.String.ga_organiserAddEvent, AppContext);
        }

        /// <summary>
        /// Converts the date, hour and minute into epoch milliseconds in the default Java time
        /// zone. Seconds and milliseconds are not set, so they keep the values Calendar.GetInstance
        /// took from the current time.
        /// </summary>
        private long GetDateTimeMS(DateTime dateTime)
        {
            var c = Calendar.GetInstance(Java.Util.TimeZone.Default);
            c.Set(CalendarField.DayOfMonth, dateTime.Day);
            c.Set(CalendarField.HourOfDay, dateTime.Hour);
            c.Set(CalendarField.Minute, dateTime.Minute);
            c.Set(CalendarField.Month, dateTime.Month - 1);
            c.Set(CalendarField.Year, dateTime.Year);

            return c.TimeInMillis;
        }

        private long GetEndDateTimeMS(DateTime dateTime)
        {
            var c = Calendar.GetInstance(Java.Util.TimeZone.Default);
            c.Set(CalendarField.DayOfMonth, dateTime.Day);
            // Calendar is lenient by default, so at 23:xx the hour value 24 rolls over into the
            // next day.
            c.Set(CalendarField.HourOfDay, dateTime.Hour + 1);
            c.Set(CalendarField.Minute, dateTime.Minute);
            c.Set(CalendarField.Month, dateTime.Month - 1);
            c.Set(CalendarField.Year, dateTime.Year);

            return c.TimeInMillis;
        }

        /// <summary>
        /// Inserts an event into the first calendar the provider returns and gives back its content
        /// URI string, or null when no calendar exists.
        /// </summary>
        private string AddToCalendar()
        {
            var calendarUri = CalendarContract.Calendars.ContentUri;
            var calendarProjection = new[] { CalendarContract.Calendars.InterfaceConsts.Id, CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName, CalendarContract.Calendars.InterfaceConsts.AccountName };

            var localCalendars = ContentResolver.Query(calendarUri, calendarProjection, null, null, null);

            if (!localCalendars.MoveToPosition(0))
            {
                localCalendars.Close();
                return null;
            }

            int calendarId = localCalendars.GetInt(localCalendars.GetColumnIndex(calendarProjection[0]));
            localCalendars.Close();

            var eventValues = new ContentValues();
            eventValues.Put("calendar_id", calendarId);
            eventValues.Put("title", _eventNameEditText.Text);
            eventValues.Put("description", _eventNotesEditText.Text);
            eventValues.Put("eventLocation", _eventLocationEditText.Text);
            eventValues.Put("dtstart", GetDateTimeMS(_setDateTime));
            eventValues.Put("dtend", GetEndDateTimeMS(_setDateTime));

            if (_reminderDateTime != null)
            {
                eventValues.Put("hasAlarm", "1");
            }
            else
            {
                eventValues.Put("hasAlarm", "0");
            }

            eventValues.Put("eventTimezone", Java.Util.TimeZone.Default.ID);
            eventValues.Put("eventEndTimezone", Java.Util.TimeZone.Default.ID);

            var uri = ContentResolver.Insert(CalendarContract.Events.ContentUri, eventValues);

            GaTracking.GaTrackEvent(Resource.String.ga_organiserExternalCalendarStored, AppContext);
            
            return uri.ToString();

        }

        /// <summary>
        /// Schedules a one-shot RTC alarm that broadcasts the title and message to
        /// ReminderReceiver, and returns the request code as a string for later cancellation. The
        /// fire time is read from _reminderDateTime.
        /// </summary>
        private string Remind(DateTime dateTime, string title, string message)
        {
            TimeSpan timeDifference = TimeZoneInfo.Local.GetUtcOffset((DateTime) _reminderDateTime);
            double timeDifferenceMillis = timeDifference.TotalMilliseconds;

            // ToMillis counts from a local 1970-01-01 using wall-clock values, so subtracting the
            // local UTC offset gives UTC epoch milliseconds as RTC expects. Example: 13:30 local
            // at UTC+1 becomes the epoch value of 12:30 UTC.
            var timestamp = (long) (MilliConverter.ToMillis((DateTime) _reminderDateTime) - timeDifferenceMillis);

            // The unchecked cast keeps the low 32 bits of the timestamp. This value identifies the
            // PendingIntent and is what AddEditEvents later parses and cancels.
            var requestCode = (int) timestamp;

            var myIntent = new Intent(this, typeof (ReminderReceiver));
            myIntent.PutExtra("message", message);
            myIntent.PutExtra("title", title);
            myIntent.PutExtra("code", requestCode);

            // UpdateCurrent replaces the extras when a PendingIntent with this request code
            // already exists.
            var pendingIntent = PendingIntent.GetBroadcast(this, requestCode, myIntent, PendingIntentFlags.UpdateCurrent);
            var alarmManager = (AlarmManager) GetSystemService(AlarmService);

            alarmManager.Set(AlarmType.Rtc, timestamp, pendingIntent);

            
            return "" + requestCode;
        }
    }

    /// <summary>
    /// Milliseconds between a DateTime and 1970-01-01. DateTime subtraction ignores Kind, so the
    /// result reflects wall-clock values with no time-zone adjustment.
    /// </summary>
    static class MilliConverter
    {
        static readonly DateTime Jan1St1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);

        public static long ToMillis(DateTime d)
        {
            return (long)((d - Jan1St1970).TotalMilliseconds);
        }
    }
}
