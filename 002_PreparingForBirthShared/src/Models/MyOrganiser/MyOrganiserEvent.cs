/*
 * SQLite-mapped organiser entry with an optional event time and notification time, calendar links
 * held as URI strings, a chosen notification setting and a Deleted flag.
 */
using System;
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models.MyOrganiser
{
    [Table("MyOrganiserEvent")]
    public class MyOrganiserEvent : BaseModel
    {
        public string Name { get; set; }
        public string ContentId { get; set; }
        public string Note { get; set; }
        public string Location { get; set; }
        public DateTime? NotificationDateTime { get; set; }
        public DateTime? EventDateTime { get; set; }
        public string CalendarEventUri { get; set; }
        public string CalendarReminderUri { get; set; }
        public bool Deleted { get; set; }
        public int SelectedNotificationTime { get; set; }
    }
}
