/*
 * Records a week number and version pair whose week review is hidden.
 */
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models.AppReview
{
    public class HideWeekReview : BaseModel
    {
        public int WeekNo { get; set; }
        public string Version {get; set; }
    }
}
