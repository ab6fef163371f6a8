/*
 * General tracking event that adds a user block and a list of name/value tracking attributes to
 * the base event.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    /// <summary>
    /// NAME/VALUE element pair, used here for TRACKING_ATTRIBUTE entries and in UserRegistration
    /// for extended attributes.
    /// </summary>
    public class NameValue
    {
        [XmlElement(ElementName = "NAME")] public string Name { get; set; }
        [XmlElement(ElementName = "VALUE")] public string Value { get; set; }

        public NameValue()
        {
        }

        public NameValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    [XmlRoot(ElementName = "EVENT")]
    public class TrackingEvent : TrackEvent
    {
        [XmlElement(ElementName = "USER")]
        public User User { get; set; }

        [XmlArray(ElementName = "TRACKING")]
        [XmlArrayItem("TRACKING_ATTRIBUTE")]
        public List<NameValue> Tracking { get; set; }

        public TrackingEvent()
        {
        }

        /// <summary>
        /// The user gets the same status as the event. Tracking starts empty so entries can be
        /// added at once.
        /// </summary>
        public TrackingEvent(EventStatus eventStatus, string type)
            : base(eventStatus, type)
        {
            User = new User(eventStatus);
            Tracking = new List<NameValue>();
        }
    }
}
