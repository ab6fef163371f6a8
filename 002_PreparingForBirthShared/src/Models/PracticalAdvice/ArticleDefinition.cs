/*
 * Article metadata read by Newtonsoft.Json. Only ContentId is bound to a renamed key, ContentID,
 * and the other properties bind by name. The empty constructor lets the serializer create
 * instances.
 */
using System;
using Newtonsoft.Json;

namespace PreparingForBirth.Shared.Models.PracticalAdvice
{
    public class ArticleDefinition
    {
        [JsonProperty(PropertyName = "ContentID")]
        public string ContentId { get; set; }

        public string AnalyticsScreenName { get; set; }
        public string AnalyticsName { get; set; }
        public string Title { get; set; }
        public string ImageName { get; set; }
        public DateTime LastModified { get; set; }

        public ArticleDefinition()
        {
        }
    }
}
