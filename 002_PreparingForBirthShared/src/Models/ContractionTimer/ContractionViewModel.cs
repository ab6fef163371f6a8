using System;

namespace PreparingForBirth.Shared.Models.ContractionTimer
{
    /// <summary>
    /// One row of the contraction history: the stored contraction with its duration and the time
    /// from its end to the next one's start, as text and in seconds.
    /// </summary>
    public class ContractionViewModel
    {
        public int Id { get; set; }
        public ContrationEventType EventType { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string Duration { get; set; }
        public double DurationSecs { get; set; }
        public string TimeToNext { get; set; }
        public double TimeToNextSecs { get; set; }
    }
}
