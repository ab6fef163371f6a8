/*
 * Stored XML payload with a three-state status (Unreported, Reporting, Reported), creation, send
 * and report times, and a retry count with the time of the last retry.
 */
using System;

namespace PreparingForBirth.Shared.Models.Reporting
{
    public enum ReportingEventStatus
    {
        Unreported,
        Reporting,
        Reported
    }

    public class ReportingEvent : BaseModel
    {
        public string Xml { get; set; }
        public DateTime Created { get; set; }
        public DateTime? Reported { get; set; }
        public DateTime? LastRetry { get; set; }
        public int RetryCount { get; set; }
        public DateTime? Sent { get; set; }
        public ReportingEventStatus Status { get; set; }
    }
}
