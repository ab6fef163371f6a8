/*
 * SQLite-mapped record of one timed contraction or waters-broken event. End starts as null, and
 * deletion is a flag kept on the row.
 */
using System;
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models.ContractionTimer
{
    public enum ContrationEventType
    {
        Contraction,
        WatersBroken
    }

    [Table("Contraction")]
    public class Contraction : BaseModel
    {
        public bool Deleted { get; set; }
        public DateTime Start { get; set; }
        public DateTime? End { get; set; }
        public ContrationEventType EventType { get; set; }

        public Contraction()
        {
            End = null;
        }
    }
}
