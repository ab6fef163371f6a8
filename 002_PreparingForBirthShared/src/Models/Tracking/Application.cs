/*
 * APP block of a tracking XML event. Name, version, platform, device and client are written as
 * child elements. The enum status is XmlIgnore and reaches the XML only as the STATUS_ID
 * attribute, through the string Status property.
 */
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    public class Application
    {
        [XmlElement(ElementName = "NAME")] public string Name { get; set; }
        [XmlElement(ElementName = "VERSION")] public string Version { get; set; }
        [XmlElement(ElementName = "VERSION_NAME")] public string VersionName { get; set; }
        [XmlElement(ElementName = "PLATFORM")] public string Platform { get; set; }
        [XmlElement(ElementName = "PLATFORM_VERSION")] public string PlatformVersion { get; set; }
        [XmlElement(ElementName = "DEVICE")] public string Device { get; set; }
        [XmlElement(ElementName = "CLIENT")] public string Client { get; set; }

        [XmlIgnore]
        public EventStatus EventStatus { get; private set; }

        [XmlAttribute(AttributeName = "STATUS_ID")]
        public string Status
        {
            get { return EventStatusResolver.GetValue(EventStatus); }
            set { EventStatus = EventStatusResolver.GetValue(value); }
        }

        public Application()
        {
        }

        /// <summary>
        /// Sets fixed client and name text. Version, platform and device stay null and are left out
        /// of the XML until they are set.
        /// </summary>
        public Application(EventStatus eventStatus)
        {
            EventStatus = eventStatus;
            Client = "VALTETEC";
            Name = "Valtetec Preparing for Birth";
        }
    }
}
