/*
 * Holds per-install application state as one row of the "App" SQLite table, keyed by the
 * auto-increment Id from BaseModel. A newly constructed App starts with IsAdXUpgrade set to true.
 */
using System;
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models
{
    [Table("App")]
    public class App : BaseModel
    {
        public string Platform { get; set; }
        public string Version { get; set; }
        public DateTime? LastContentCheck { get; set; }
        public DateTime? LastStartUp { get; set; }
        public DateTime? LastSuccessfulContentDownload { get; set; }
        public DateTime? NewestServerContentTime { get; set; }
        public bool IsAdXUpgrade { get; set; }
        public string RemoteNotificationId { get; set; }
        public string SessionId { get; set; }

        public App()
        {
            IsAdXUpgrade = true;
        }
    }
}
