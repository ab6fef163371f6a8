/*
 * Loads tips from a JSON "Tips" array and selects the ones already due for a given due date. The
 * term is taken to start 287 days before the due date. Each tip's DisplayDate is set on the shared
 * list to that start plus Week × 7 + Day days, and tips dated now or earlier are returned newest
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PreparingForBirth.Shared.Models.Tips;

namespace PreparingForBirth.Shared.Respositories
{
    public class TipsRepository
    {
        private readonly List<Tip> _tips;
        private const int TermTotalDays = 287;

        public TipsRepository(string json)
        {
            var results = JObject.Parse(json)["Tips"].Children().ToList();

            _tips = new List<Tip>();

            foreach (var result in results.Select(result => JsonConvert.DeserializeObject<Tip>(result.ToString())))
            {
                _tips.Add(result);
            }
        }

        public List<Tip> GetTips()
        {
            return _tips;
        }

        public List<Tip> GetTipsForEdd(DateTime edd)
        {
            TimeSpan ts = edd.Subtract(DateTime.Now);
            double difference = ts.TotalDays;

            // A due date more than 287 days away is replaced by now plus 280 days, which puts the
            // term start 7 days in the past.
            if (difference > TermTotalDays)
            {
                edd = DateTime.Now.Add(new TimeSpan(280, 0, 0, 0));
            }

            var start = GetTermStartDate(edd);
            CalcuateTipDisplayDates(start);

            var tips = _tips.Where(o => o.DisplayDate <= DateTime.Now).OrderByDescending(o => o.DisplayDate).ToList();
            return tips;
        }

        private DateTime GetTermStartDate(DateTime edd)
        {
            var days = new TimeSpan(TermTotalDays, 0, 0, 0);
            return edd.Subtract(days);
        }

        private void CalcuateTipDisplayDates(DateTime termStartDate)
        {
            foreach (var tip in _tips)
            {
                // Day 0 counts as day 1; for example, Week 10 with Day 0 lands 71 days after the
                // start.
                var day = tip.Day == 0 ? 1 : tip.Day;
                var termDays = (tip.Week * 7) + day;

                var span = new TimeSpan(termDays, 0, 0, 0);
                tip.DisplayDate = termStartDate.Add(span);
            }
        }
    }
}
