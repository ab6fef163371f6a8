/*
 * Daily tip read from JSON, tied to a Day and Week, with an image, body, display date and links.
 * ContentID and URL are bound to renamed keys through JsonProperty. The other properties bind by
 * name, and TipLink keeps both Text and DisplayText.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PreparingForBirth.Shared.Models.Tips
{
    public class Tip
    {
        public string Image { get; set; }
        public int Day { get; set; }
        public int Week { get; set; }

        [JsonProperty(PropertyName = "ContentID")]
        public string ContentId { get; set; }

        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime DisplayDate { get; set; }
        public List<TipLink> Links { get; set; }

        public Tip()
        {
        }
    }

    public class TipLink
    {
        [JsonProperty(PropertyName = "URL")]
        public string Url { get; set; }

        public string Text { get; set; }
        public string DisplayText { get; set; }

        public TipLink()
        {
        }
    }
}
