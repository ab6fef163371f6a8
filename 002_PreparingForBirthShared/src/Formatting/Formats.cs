/*
 * Static helpers that turn time spans, dates and second counts into short display strings. The two
 * constants serve both as default texts and as the two-digit pad format used by ElapsedTime and
 * MinsApart.
 */
using System;

namespace PreparingForBirth.Shared.Formatting
{
    public static class Formats
    {
        public const string ElapsedTimeDefaultText = "00:00";
        public const string SecondsLongDefaultText = "00";

        public static string ElapsedTime(TimeSpan value)
        {
            // Total minutes are truncated, not wrapped at 60, so 75 minutes and 5 seconds gives
            // "75:05". Both parts pad to at least two digits.
            return ((int) value.TotalMinutes).ToString(SecondsLongDefaultText) + ":" + value.Seconds.ToString(SecondsLongDefaultText);
        }

        public static string HistoryStartDate(DateTime value)
        {
            return value.ToString("HH:mm").ToUpper();
        }

        public static string HistoryTimespan(TimeSpan value)
        {
            var hoursString = string.Empty;
            var minutesString = string.Empty;
            var secondsString = string.Empty;

            // Seconds are added only when the span has no hours part. 1 h 5 m 3 s gives "1 hr 5
            // mins", and 5 m 3 s gives "5 mins 3 secs". A zero span gives "0 sec", and Trim drops
            // the space left by an empty hours part.
            if (value.Hours > 0)
            {
                hoursString = string.Format("{0:h\\h}", value).Replace("h", value.Hours > 1 ? " hrs" : " hr");
            }

            if (value.Minutes > 0)
            {
                minutesString = string.Format("{0:m\\m}", value).Replace("m", value.Minutes > 1 ? " mins" : " min");
            }

            if (value.Hours == 0)
            {
                secondsString += string.Format("{0}{1}", value.Seconds, value.Seconds > 1 ? " secs" : " sec");
            }

            return (hoursString + " " + minutesString +
                    (!string.IsNullOrEmpty(secondsString) ? " " + secondsString : string.Empty)).Trim();
        }

        public static string SecondsLong(double seconds)
        {
            // Values at or below zero show "00". Others are rounded to a whole number without
            // padding, so 7.6 gives "8".
            return seconds <= 0 ? SecondsLongDefaultText : seconds.ToString("0");
        }

        public static string MinsApart(double ticks)
        {
            // The double is read as ticks (100 ns units) and truncated to a long. Minutes are not
            // padded here, so 95 seconds gives "1:35".
            var span = new TimeSpan((long) ticks);
            return string.Format("{0}:{1}", (int) span.TotalMinutes, span.Seconds.ToString(SecondsLongDefaultText));
        }
    }
}
