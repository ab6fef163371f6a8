/*
 * Converts a due date into a pregnancy week counted back from week 40, returning 0 when no date is
 * given.
 */
using System;

namespace PreparingForBirth.Droid.Services
{
    public static class EstimatedDueDateCalculator
    {
        public static int CalculateWeekNo(System.DateTime? dueDate, System.DateTime? today = null)
        {
            if (dueDate == null) return 0;

            var edd = dueDate.Value;
            
            if (today == null)
            {
                today = System.DateTime.Now;
            }

            double differenceInDays = Math.Round((edd - today.Value).TotalDays);
            var differenceInWeeks = differenceInDays / 7.0;

            // Example: due in 10 days gives 40 − 10/7 ≈ 38.57, floored to 38.
            return (int) Math.Floor(40.0 - differenceInWeeks);
        }
    }
}
