/*
 * Name and data type pair for an extended attribute, written as NAME and DATA_TYPE elements with a
 * STATUS_ID attribute.
 */
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    public class ExtendedAttributeDefinition
    {
        [XmlElement(ElementName = "NAME")] public string Name { get; set; }
        [XmlElement(ElementName = "DATA_TYPE")] public string DataType { get; set; }

        /// <summary>
        /// The setter is private, so after construction the status changes only by assigning the
        /// string Status. Unrecognised text there becomes Unknown.
        /// </summary>
        [XmlIgnore]
        public EventStatus EventStatus { get; private set; }

        [XmlAttribute(AttributeName = "STATUS_ID")]
        public string Status
        {
            get { return EventStatusResolver.GetValue(EventStatus); }
            set { EventStatus = EventStatusResolver.GetValue(value); }
        }

        public ExtendedAttributeDefinition()
        {
        }

        public ExtendedAttributeDefinition(EventStatus eventStatus, string name, string dataType)
        {
            EventStatus = eventStatus;
            Name = name;
            DataType = dataType;
        }
    }
}
