/*
 * EVENT_TYPE element whose text is the type name and whose STATUS_ID attribute comes from the enum
 * through EventStatusResolver. The string setter lets deserialization restore the enum.
 */
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    public class EventType
    {
        [XmlIgnore]
        public EventStatus EventStatus { get; set; }

        [XmlAttribute(AttributeName = "STATUS_ID")]
        public string Status
        {
            get { return EventStatusResolver.GetValue(EventStatus); }
            set { EventStatus = EventStatusResolver.GetValue(value); }
        }

        [XmlText(typeof (string))]
        public string Type { get; set; }

        public EventType()
        {

        }

        public EventType(EventStatus eventStatus, string type)
        {
            EventStatus = eventStatus;
            Type = type;
        }
    }
}
