/*
 * Stores the user's profile and app preferences as a row of the "User" table. The constructor sets
 * ContractionCalcMinutes to 30 and creates a GUID-based unique id. The UniqueId setter replaces
 * any null or empty value with a fresh GUID, so the property never reads as blank.
 */
using System;
using SQLite.Net.Attributes;

namespace PreparingForBirth.Shared.Models
{
    [Table("User")]
    public class User : BaseModel
    {
        private string _uniqueId;

        public User()
        {
            ContractionCalcMinutes = 30;
            _uniqueId = CreateUniqueId();
        }

        public string UniqueId
        {
            get { return _uniqueId; }
            set
            {
                // Assigning null or "" generates a new GUID instead, so a blank value cannot
                // replace the id.
                if (string.IsNullOrEmpty(value))
                {
                    value = CreateUniqueId();
                }

                _uniqueId = value;
            }
        }
        
        public DateTime? AcceptedTerms { get; set; }
        public DateTime? EstimatedDueDate { get; set; }
        public bool HasDismissedOrganiserHint { get; set; }
        public bool HasDismissedOrganiserHint_BirthPlan { get; set; }
        public bool HasDismissedOrganiserHint_HospitalBag { get; set; }
        public bool HasDismissedOrganiserHint_BabyHospitalBag { get; set; }
        public bool HasDismissedOrganiserHint_EarlyDays { get; set; }
        public bool HasDismissedOrganiserHint_SupermarketList { get; set; }
        public bool HasDismissedOrganiserEventHint { get; set; }
        public int ContractionCalcMinutes { get; set; }
        public DateTime? SessionStart { get; set; }
        public string Email { get; set; }
        public bool HasChosenPushOption { get; set; }
        public bool HasCompletedOrDismissedTour { get; set; }
        public string ArticlesHaveBeenRead { get; set; }
        public bool AppPreviousSafeShutDown { get; set; }
        public bool AppCurrentSafeShutDown { get; set; }
        public string StoreReviewVersion { get; set; }
        public string FeedbackVersion { get; set; }
        public int SessionCount { get; set; }

        /// <summary>
        /// Uses the GUID's default string form: 36 characters with hyphens.
        /// </summary>
        private string CreateUniqueId()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
