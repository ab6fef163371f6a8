/*
 * Base for tracking events that are written as single-line XML under an EVENT root, with an event
 * type, date and session id. ToXmlString serializes the runtime type, so elements added by
 * subclasses are included.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    [XmlRoot(ElementName = "EVENT")]
    public class TrackEvent
    {
        [XmlElement(ElementName = "EVENT_TYPE")]
        public EventType EventType { get; set; }

        [XmlIgnore]
        public DateTime DateTime { get; set; }

        [XmlElement(ElementName = "EVENT_DATE")]
        public string EventDate
        {
            // Uses the "s" pattern with a literal Z, giving for example "...T14:05:00Z". The Z is
            // appended whatever DateTime.Kind is.
            get { return string.Format("{0}{1}", DateTime.ToString("s"), "Z"); }
            set { DateTime = DateTime.Parse(value); }
        }

        [XmlElement(ElementName = "SESSION_ID")]
        public string SessionId { get; set; }

        [XmlIgnore]
        public EventStatus EventStatus { get; private set; }

        public TrackEvent()
            : this(EventStatus.Development, "UNKNOWN")
        {

        }

        public TrackEvent(EventStatus eventStatus, string type)
        {
            EventStatus = eventStatus;
            EventType = new EventType(eventStatus, type);
        }

        public string ToXmlString()
        {
            var ns = new XmlSerializerNamespaces();
            // Mapping an empty prefix to an empty namespace stops xmlns attributes from being
            // written on the root.
            ns.Add("", "");
            var stream = new StringWriter();
            var serializer = new XmlSerializer(GetType(), "");
            serializer.Serialize(stream, this, ns);

            // Only line breaks are stripped, so indentation spaces between elements remain.
            return stream.ToString().Replace("\n", "").Replace("\r", "");
        }
    }
}
