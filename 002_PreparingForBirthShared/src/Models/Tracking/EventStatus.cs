/*
 * Status values used across the tracking XML, with the two-way mapping between them and their text
 * forms.
 */
namespace PreparingForBirth.Shared.Models.Tracking
{
    /// <summary>
    /// There are only three distinct values, because each alias equals Development or Production.
    /// Test and Pending therefore write "IN DEVELOPMENT", and Live, Completed and Released write
    /// "ACTIVE".
    /// </summary>
    public enum EventStatus
    {
        Development,
        Production,
        Unknown,
        Test = Development,
        Pending = Development,
        Live = Production,
        Completed = Production,
        Released = Production
    }

    public static class EventStatusResolver
    {
        public static string GetValue(EventStatus eventStatus)
        {
            switch (eventStatus)
            {
                case EventStatus.Development:
                    return "IN DEVELOPMENT";

                case EventStatus.Production:
                    return "ACTIVE";
            }

            // Unknown, or any integer outside the enum, falls through to "UNKNOWN".
            return "UNKNOWN";
        }

        public static EventStatus GetValue(string status)
        {
            switch (status)
            {
                case "IN DEVELOPMENT":
                    return EventStatus.Development;

                case "ACTIVE":
                    return EventStatus.Production;
            }

            // Matching is exact and case-sensitive. Null or any other text, such as "active",
            // gives Unknown.
            return EventStatus.Unknown;
        }
    }
}
