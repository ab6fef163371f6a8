/*
 * Registration form of a tracking event, written under an EVENT root with type "REGISTER". It adds
 * application, user and extended attribute blocks to the base event.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    [XmlRoot(ElementName = "EVENT")]
    public class RegistrationEvent : TrackEvent
    {
        [XmlArray(ElementName = "EXTENDED_ATTRIBUTES")]
        [XmlArrayItem(ElementName = "EXTENDED_ATTRIBUTE")]
        public List<ExtendedAttributeDefinition> ExtendedAttributes { get; set; }

        [XmlElement(ElementName = "APP")]
        public Application Application { get; set; }

        [XmlElement(ElementName = "USER")]
        public UserRegistration UserRegistration { get; set; }

        public RegistrationEvent()
        {
        }

        /// <summary>
        /// The same status goes to the event, the application and the user, so all their STATUS_ID
        /// attributes match. The parameterless constructor leaves these blocks null for the
        /// serializer to fill.
        /// </summary>
        public RegistrationEvent(EventStatus eventStatus)
            : base(eventStatus, "REGISTER")
        {
            Application = new Application(eventStatus);
            ExtendedAttributes = new List<ExtendedAttributeDefinition>();
            UserRegistration = new UserRegistration(eventStatus);
        }
    }
}
