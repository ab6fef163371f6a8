/*
 * Describes one week of pregnancy content, deserialized with Json.NET from the "Weeks" array,
 * where the JSON keys "Week" and "ContentID" map to WeekNo and ContentId. Alongside its article,
 * tip, video and careline text it can carry organiser objects for a reminder and a to-do list.
 * DisplayDate is overwritten by WeeksRepository.GetWeeksForEdd from the due date, so any value
 * read from JSON does not last.
 */
using System;
using Newtonsoft.Json;
using PreparingForBirth.Shared.Models.MyOrganiser;

namespace PreparingForBirth.Shared.Models.Weeks
{
    public class Week
    {
        public string Image { get; set; }

        /// <summary>
        /// The attribute fixes the JSON key as "Week", so renaming this property does not change
        /// deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "Week")]
        public int WeekNo { get; set; }

        [JsonProperty(PropertyName = "ContentID")]
        public string ContentId { get; set; }

        public string DevelopmentArticleTitle { get; set; }
        public string DevelopmentArticleText { get; set; }
        public string DevelopmentArticleImage { get; set; }
        public string DevelopmentArticleHtml { get; set; }

        public string Title { get; set; }
        public string Intro { get; set; }
        public string Text { get; set; }
        public string TipText { get; set; }
        public string AdviceArticleTitle { get; set; }
        public string AdviceArticleText { get; set; }
        public string AdviceArticleImage { get; set; }
        public string AdviceArticleUrl { get; set; }

        public string Reminder { get; set; }
        public MyOrganiserEvent ReminderEvent { get; set; }

        public string Todo { get; set; }
        public MyOrganiserList TodoList { get; set; }
        public string TodoCount { get; set; }

        public string YoutubeTitle { get; set; }
        public string YoutubeUrl { get; set; }
        public string YoutubeText { get; set; }
        public string YoutubeImage { get; set; }

        public string CarelineTitle { get; set; }
        public string CarelineText { get; set; }
        public string CarelineImage { get; set; }

        public bool ShowTelverel { get; set; }
        public bool ShowRate { get; set; }

        /// <summary>
        /// Set to the term start plus WeekNo × 7 days; for WeekNo 12 that is the start plus 84
        /// days.
        /// </summary>
        public DateTime DisplayDate { get; set; }
    }
}
