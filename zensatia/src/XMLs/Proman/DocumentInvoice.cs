/*
 * XmlSerializer shapes for the Proman EDI invoice. The root Document-Invoice holds a header, both
 * parties, the lines and a summary, mapped by XmlElement and XmlArray names; properties without
 * attributes bind to elements of the same name. Lines are nested twice: Invoice-Lines holds Line
 * elements, and each Line wraps one Line-Item. Every leaf is a string, so numbers and dates are
 * converted later, by the converter.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Proman
{
    /// <summary>
    /// Root of the Proman invoice, an EDI Document-Invoice: header, parties, lines and summary.
    /// Dates and amounts are kept as text.
    /// </summary>
    [XmlRoot(ElementName = "Document-Invoice")]
    public class DocumentInvoice
    {
        [XmlElement("Invoice-Header")]
        public InvoiceHeader InvoiceHeader { get; set; }
        [XmlElement("Invoice-Parties")]
        public InvoiceParties InvoiceParties { get; set; }
        /// <summary>
        /// A file without Invoice-Lines leaves this null, and the converter then hands its check a
        /// null count.
        /// </summary>
        [XmlArray("Invoice-Lines"), XmlArrayItem("Line")]
        public List<Line> InvoiceLines { get; set; }
        [XmlElement("Invoice-Summary")]
        public InvoiceSummary InvoiceSummary { get; set; }
    }

    /// <summary>
    /// Number, dates and currency that head the EDI document; all are passed on as text.
    /// </summary>
    public class InvoiceHeader
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string SalesDate { get; set; }
        public string InvoiceCurrency { get; set; }
        public string InvoicePaymentDueDate { get; set; }
    }

    public class InvoiceParties
    {
        public Party Buyer { get; set; }
        public Party Seller { get; set; }
    }

    /// <summary>
    /// Used for both buyer and seller; AdresEdi copies it field by field into AddressData.
    /// </summary>
    public class Party
    {
        public string TaxID { get; set; }
        public string Name { get; set; }
        public string StreetAndNumber { get; set; }
        public string CityName { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }

    public class Line
    {
        /// <summary>
        /// A Line without this element gets a null LineItem, which makes the converter throw.
        /// </summary>
        [XmlElement("Line-Item")]
        public LineItem LineItem { get; set; }
    }

    /// <summary>
    /// One invoice line; the supplier's code identifies the product, the EAN stands in when it is
    /// missing.
    /// </summary>
    public class LineItem
    {
        public string EAN { get; set; }
        /// <summary>
        /// Preferred product code; EAN is used only when this is null, empty or whitespace.
        /// </summary>
        public string SupplierItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string InvoiceQuantity { get; set; }
        public string UnitOfMeasure { get; set; }
        public string InvoiceUnitNetPrice { get; set; }
        public string TaxRate { get; set; }
        public string NetAmount { get; set; }
    }

    /// <summary>
    /// Document totals, passed on unparsed as net, tax and gross values.
    /// </summary>
    public class InvoiceSummary
    {
        public string TotalNetAmount { get; set; }
        public string TotalTaxAmount { get; set; }
        public string TotalGrossAmount { get; set; }
    }
}
