/*
 * One content block of an article as read from JSON. Kind holds the block kind, and the other
 * properties carry URL, background and foreground text, gutters, corner radius, text fields, font
 * and size values, a nested quote and attribution, and links. Every property maps to a camelCase
 * key through its attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PreparingForBirth.Shared.Models.PracticalAdvice
{
    public class ArticleElement
    {
        [JsonProperty(PropertyName = "kind")]
        public string Kind { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "background")]
        public string Background { get; set; }

        [JsonProperty(PropertyName = "foreground")]
        public string Foreground { get; set; }

        /// <summary>
        /// The four gutters, CornerRadius and Size are doubles, so a key missing from the JSON
        /// leaves them at 0.
        /// </summary>
        [JsonProperty(PropertyName = "leftGutter")]
        public double LeftGutter { get; set; }

        [JsonProperty(PropertyName = "rightGutter")]
        public double RightGutter { get; set; }

        [JsonProperty(PropertyName = "topGutter")]
        public double TopGutter { get; set; }

        [JsonProperty(PropertyName = "bottomGutter")]
        public double BottomGutter { get; set; }

        [JsonProperty(PropertyName = "cornerRadius")]
        public double CornerRadius { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "headline")]
        public string Headline { get; set; }

        [JsonProperty(PropertyName = "body")]
        public string Body { get; set; }

        [JsonProperty(PropertyName = "justification")]
        public string Justification { get; set; }

        [JsonProperty(PropertyName = "fonts")] public string Fonts { get; set; }

        [JsonProperty(PropertyName = "size")] public double Size { get; set; }

        /// <summary>
        /// Quote and Attribution nest further ArticleElement objects, so one block can hold a small
        /// tree of elements. A missing key leaves them null.
        /// </summary>
        [JsonProperty(PropertyName = "quote")]
        public ArticleElement Quote { get; set; }

        [JsonProperty(PropertyName = "attribution")]
        public ArticleElement Attribution { get; set; }

        /// <summary>
        /// There is no initializer, so Links stays null when the JSON has no links key.
        /// </summary>
        [JsonProperty(PropertyName = "links")]
        public List<ArticleLink> Links { get; set; }
    }

    /// <summary>
    /// One entry in Links, bound to the lower-case keys text, url and analyticsName.
    /// </summary>
    public class ArticleLink
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "analyticsName")]
        public string AnalyticsName { get; set; }
    }
}
