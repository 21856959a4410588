/*
 * Maps the ENVELOPE element of a Wortmann invoice onto string properties, so its dates, times and
 * identifiers arrive as raw text.
 */
using System.Xml.Serialization;

namespace zensatia.XMLs.WortmannInvoice
{
    [XmlRoot(ElementName = "ENVELOPE")]
    public class ENVELOPE
    {
        [XmlElement(ElementName = "MESSAGE_TYPE")]
        public string MESSAGE_TYPE { get; set; }
        [XmlElement(ElementName = "MESSAGE_ID")]
        public string MESSAGE_ID { get; set; }
        [XmlElement(ElementName = "CREATING_DATE")]
        public string CREATING_DATE { get; set; }
        [XmlElement(ElementName = "CREATING_TIME")]
        public string CREATING_TIME { get; set; }
        /// <summary>
        /// The converter uses SENDER_ID as the client symbol.
        /// </summary>
        [XmlElement(ElementName = "SENDER_ID")]
        public string SENDER_ID { get; set; }
        [XmlElement(ElementName = "RECEIVER_ID")]
        public string RECEIVER_ID { get; set; }
    }
}
