/*
 * Reconciles a locally stored organiser event with the row it points to in the Android calendar
 * provider. UpdateItemWithCalendarDetails queries the event URI and either clears the calendar
 * links when the row is gone, or copies title, description, location and start time back onto the
 * item. When the start time has moved, it also rereads the linked reminder to recompute the
 * notification time. The item is changed in place and returned, and the caller is left to persist
 * it.
 */
using System;
using Android.Database;
using Android.Provider;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Droid.Activities.MyOrganiser;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    public class OrganiserHelper
    {
        /// <summary>
        /// Column order matters: index 2 is Minutes, which is read by position when working out the
        /// notification time. The events screen reuses the same array to test whether a reminder
        /// URI still resolves.
        /// </summary>
        public string[] ReminderProjection = new string[]{
            CalendarContract.Reminders.InterfaceConsts.Id,
            CalendarContract.Reminders.InterfaceConsts.EventId,
            CalendarContract.Reminders.InterfaceConsts.Minutes,
            CalendarContract.Reminders.InterfaceConsts.Method};

        /// <summary>
        /// Checks URI's are still valid and updates alarms times
        /// </summary>
        public MyOrganiserEvent UpdateItemWithCalendarDetails(MyOrganiserEvent item, Android.App.Activity activity)
        {
            var uri = Android.Net.Uri.Parse(item.CalendarEventUri);
            // Columns are read back by index: 1 is Title, 2 Description, 3 Dtstart and 5
            // EventLocation. Reordering this array changes what each GetString or GetLong returns.
            var projection = new string[] {
                    Android.Provider.CalendarContract.Events.InterfaceConsts.CalendarId,
                    Android.Provider.CalendarContract.Events.InterfaceConsts.Title,
                    Android.Provider.CalendarContract.Events.InterfaceConsts.Description,
                    Android.Provider.CalendarContract.Events.InterfaceConsts.Dtstart,
                    Android.Provider.CalendarContract.Events.InterfaceConsts.Dtend,
                    Android.Provider.CalendarContract.Events.InterfaceConsts.EventLocation
                };


            var projectionCursor = activity.ContentResolver.Query(uri, projection, null, null, null);
            // No row means the event was removed from the calendar, so the item loses both URIs
            // and its date and is treated as an undated event from then on.
            if (projectionCursor.Count == 0)
            {
                item.CalendarEventUri = null;
                item.CalendarReminderUri = null;
                item.EventDateTime = null;
                projectionCursor.Close();
            }
            else
            {
                projectionCursor.MoveToFirst();

                // Dtstart is milliseconds since the epoch (UTC), turned into local time with the
                // offset in force at that moment, so with a +1:00 offset and Dtstart 3,600,000 the
                // result is 1970-01-01 02:00 local.
                var dtStart = new DateTime(1970,1,1,0,0,0, DateTimeKind.Utc);
                dtStart = dtStart.AddMilliseconds(projectionCursor.GetLong(3)).ToLocalTime();  
                var title = projectionCursor.GetString(1);
                var desc = projectionCursor.GetString(2);
                var location = projectionCursor.GetString(5);
                // Calendar values replace the stored ones whenever they differ.
                if (!item.Name.Equals(title)) item.Name = title;
                if (!item.Note.Equals(desc)) item.Note = desc;
                
                if (!item.Location.Equals(location)) item.Location = location;           
                // The date is only refreshed for items that already have one. An item with no date
                // keeps none even if the calendar row has a start.
                if (item.EventDateTime != null && item.EventDateTime != dtStart)
                {
                    // Seconds and milliseconds are dropped, so 09:30:45.200 is stored as 09:30:00.
                    item.EventDateTime = new DateTime(
                                dtStart.Year,
                                dtStart.Month,
                                dtStart.Day,
                                dtStart.Hour,
                                dtStart.Minute,
                                0,
                                0,
                                dtStart.Kind);
                    // A moved event moves its reminder too, so the reminder row is reread to
                    // rebuild the notification time from the new start.
                    if (item.CalendarReminderUri != null)
                    {
                        var rUri = Android.Net.Uri.Parse(item.CalendarReminderUri);
                        var rProjectionCursor = activity.ContentResolver.Query(rUri, ReminderProjection, null, null, null);
                        if (rProjectionCursor.Count == 0)
                        {
                            item.CalendarReminderUri = null;
                        }
                        else
                        {
                            rProjectionCursor.MoveToFirst();
                            // Minutes is how long before the start the reminder fires: an event at
                            // 10:00 with 30 minutes gives a notification at 09:30.
                            item.NotificationDateTime = new DateTime(item.EventDateTime.Value.Ticks).AddMinutes(-rProjectionCursor.GetInt(2));
                        }
                        rProjectionCursor.Close();
                    }
                }
              
                projectionCursor.Close();
            }
            // The instance that was passed in is returned, already modified.
            return item;
        }
    }	
}
