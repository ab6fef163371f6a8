/*
 * USER blocks for tracking XML. User writes a STATUS_ID attribute and a download id.
 * UserRegistration adds consent flags, alternatives and extended attributes. Each consent is a
 * bool marked XmlIgnore, paired with an int property that the serializer writes and reads as 1 or
 * 0.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PreparingForBirth.Shared.Models.Tracking
{
    public class User
    {
        [XmlIgnore]
        public EventStatus EventStatus { get; set; }

        [XmlAttribute(AttributeName = "STATUS_ID")]
        public string Status
        {
            get { return EventStatusResolver.GetValue(EventStatus); }
            set { EventStatus = EventStatusResolver.GetValue(value); }
        }

        [XmlElement(ElementName = "DOWNLOAD_GUID")]
        public string DownloadGuId { get; set; }

        public User()
        {
        }

        public User(EventStatus eventStatus)
        {
            EventStatus = eventStatus;
        }
    }

    public class UserRegistration : User
    {
        [XmlIgnore]
        public bool PushNotify { get; set; }

        [XmlElement(ElementName = "OK_TO_PUSHNOTIFY")]
        public int PushNotifyInt
        {
            // Reading treats any non-zero value as true, so 2 or -1 both give true, while writing
            // always gives 1 or 0. The other three pairs follow the same rule.
            get { return PushNotify ? 1 : 0; }
            set { PushNotify = value != 0; }
        }

        [XmlIgnore]
        public bool Email { get; set; }

        [XmlElement(ElementName = "OK_TO_EMAIL")]
        public int EmailInt
        {
            get { return Email ? 1 : 0; }
            set { Email = value != 0; }
        }

        [XmlIgnore]
        public bool Mail { get; set; }

        [XmlElement(ElementName = "OK_TO_MAIL")]
        public int MailInt
        {
            get { return Mail ? 1 : 0; }
            set { Mail = value != 0; }
        }

        [XmlIgnore]
        public bool AgreedTerms { get; set; }

        [XmlElement(ElementName = "READ_TsANDCs")]
        public int AgreedTermsInt
        {
            get { return AgreedTerms ? 1 : 0; }
            set { AgreedTerms = value != 0; }
        }

        /// <summary>
        /// With no item name set, each string is written as a default string element inside
        /// ALTURNS.
        /// </summary>
        [XmlArray(ElementName = "ALTURNS")] public List<string> Alternatives { get; set; }

        [XmlArray(ElementName = "EXTENDED_ATTRIBUTES")]
        [XmlArrayItem("EXTENDED_ATTRIBUTE")]
        public List<NameValue> ExtendedAttributes { get; set; }

        public UserRegistration()
        {
        }

        /// <summary>
        /// Both lists start empty so entries can be added at once. The parameterless constructor
        /// leaves them null.
        /// </summary>
        public UserRegistration(EventStatus eventStatus)
            : base(eventStatus)
        {
            ExtendedAttributes = new List<NameValue>();
            Alternatives = new List<string>();
        }
    }
}
