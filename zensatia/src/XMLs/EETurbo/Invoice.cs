/*
 * XmlSerializer shapes for the EE Turbo invoice: an Invoice root with dates, seller and buyer
 * Party elements, Line items under Lines, and three totals.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.EETurbo
{
    /// <summary>
    /// Root of the EE Turbo invoice: a single invoice with both parties; parts are identified by
    /// their part numbers. Dates and amounts are kept as text.
    /// </summary>
    [XmlRoot(ElementName = "Invoice")]
    public class Invoice
    {
        /// <summary>
        /// Passed to SprawdzEdi before the converter dereferences xml.
        /// </summary>
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string DeliveryDate { get; set; }
        public string DueDate { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Seller and Buyer share Party, and both go through the same AdresEdi mapping.
        /// </summary>
        public Party Seller { get; set; }
        public Party Buyer { get; set; }
        /// <summary>
        /// Each child element named Line inside Lines becomes one Line.
        /// </summary>
        [XmlArrayItem("Line")]
        public List<Line> Lines { get; set; }
        /// <summary>
        /// TotalNet, TotalVat and TotalGross go to DokumentEdi as text; nothing here recomputes
        /// them from the lines.
        /// </summary>
        public string TotalNet { get; set; }
        public string TotalVat { get; set; }
        public string TotalGross { get; set; }
    }

    public class Party
    {
        public string Name { get; set; }
        public string VatNumber { get; set; }
        /// <summary>
        /// Holds the street line and lands in AddressData.Street.
        /// </summary>
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Copied to AddressData.Country; no other address mapping here sets it.
        /// </summary>
        public string Country { get; set; }
    }

    public class Line
    {
        /// <summary>
        /// The converter rejects a line whose PartNumber and Description are both blank.
        /// </summary>
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string UnitPrice { get; set; }
        public string VatRate { get; set; }
        /// <summary>
        /// Goes through KwotaEdi, while Quantity and UnitPrice go through LiczbaEdi.
        /// </summary>
        public string LineTotal { get; set; }
    }
}
