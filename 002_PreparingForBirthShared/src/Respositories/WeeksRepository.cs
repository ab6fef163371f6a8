/*
 * Loads week content from a JSON "Weeks" array and returns the weeks already reached for a due
 * date. The term start is the due date minus 280 days. Each week's DisplayDate is set on the
 * shared list to that start plus WeekNo × 7 days, and weeks dated on or before today are returned
 * newest first. An optional today argument replaces the current clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PreparingForBirth.Shared.Models.Weeks;

namespace PreparingForBirth.Shared.Respositories
{
    public class WeeksRepository
    {
        private readonly List<Week> _weeks;
        private const int TermTotalDays = 280;

        public WeeksRepository(string json)
        {
            var results = JObject.Parse(json)["Weeks"].Children().ToList();

            _weeks = new List<Week>();

            foreach (var result in results.Select(result => JsonConvert.DeserializeObject<Week>(result.ToString())))
            {
                _weeks.Add(result);
            }
        }

        public List<Week> GetWeeks()
        {
            return _weeks;
        }

        public List<Week> GetWeeksForEdd(DateTime edd, DateTime? today = null)
        {
            if (today == null)
            {
                today = DateTime.Now;
            }

            TimeSpan ts = edd.Subtract(today.Value);
            double difference = ts.TotalDays;

            // A due date more than 280 days ahead is pulled in to today plus 280, which makes the
            // start today itself, so only a week numbered 0, if present, is returned.
            if (difference > TermTotalDays)
            {
                edd = today.Value.Add(new TimeSpan(TermTotalDays, 0, 0, 0));
            }

            var start = GetTermStartDate(edd);
            CalcuateWeekDisplayDates(start);

            var weeks = _weeks.Where(o => o.DisplayDate <= today).OrderByDescending(o => o.DisplayDate).ToList();
            return weeks;
        }

        private DateTime GetTermStartDate(DateTime edd)
        {
            var days = new TimeSpan(TermTotalDays, 0, 0, 0);
            return edd.Subtract(days);
        }

        private void CalcuateWeekDisplayDates(DateTime termStartDate)
        {
            foreach (var week in _weeks)
            {
                const int daysInWeek = 7;
                // Week 20 lands 140 days after the start, which is 140 days before the due date.
                var termDays = week.WeekNo * daysInWeek;
                week.DisplayDate = termStartDate.AddDays(termDays);
            }
        }
    }
}
