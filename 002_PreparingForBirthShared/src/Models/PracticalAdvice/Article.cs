/*
 * Article content read from JSON. The lower-case keys title, contentID and html map onto the
 * properties through the attributes.
 */
using Newtonsoft.Json;

namespace PreparingForBirth.Shared.Models.PracticalAdvice
{
    public class Article
    {
        [JsonProperty(PropertyName = "title")] public string Title { get; set; }
        [JsonProperty(PropertyName = "contentID")] public string ContentId { get; set; }
        [JsonProperty(PropertyName = "html")] public string Html { get; set; }
    }
}
