/*
 * XmlSerializer shapes for the third order format: an Order root with header fields, a Customer,
 * and Line items under Lines.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.DocumentOrder3
{
    /// <summary>
    /// Root of the third order format: a single customer order. Dates and amounts are kept as
    /// text.
    /// </summary>
    [XmlRoot(ElementName = "Order")]
    public class Order
    {
        public string OrderNumber { get; set; }
        public string OrderDate { get; set; }
        /// <summary>
        /// Becomes the third date argument of DokumentEdi in the converter.
        /// </summary>
        public string DeliveryDate { get; set; }
        public string Currency { get; set; }
        public Customer Customer { get; set; }
        /// <summary>
        /// Each child element named Line inside Lines becomes one Line.
        /// </summary>
        [XmlArrayItem("Line")]
        public List<Line> Lines { get; set; }
        /// <summary>
        /// TotalNet and TotalGross reach the document as read; this format has no VAT total.
        /// </summary>
        public string TotalNet { get; set; }
        public string TotalGross { get; set; }
    }

    /// <summary>
    /// Copied field by field into AddressData by the converter, with no Country.
    /// </summary>
    public class Customer
    {
        public string Name { get; set; }
        public string TaxId { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// Quantity and NetPrice are parsed by LiczbaEdi; VatRate passes on as text.
    /// </summary>
    public class Line
    {
        /// <summary>
        /// Used as the product code as is; unlike DocumentOrder2 there is no EAN fallback.
        /// </summary>
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string VatRate { get; set; }
    }
}
