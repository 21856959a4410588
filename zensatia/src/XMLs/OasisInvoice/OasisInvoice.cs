using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.OasisInvoice
{
    /// <summary>
    /// Oasis invoice: number, date, currency, seller and lines (Lines/Line).
    /// </summary>
    public class OasisInvoice
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string Currency { get; set; }
        public Seller Seller { get; set; }
        [XmlArrayItem("Line")] public List<Line> Lines { get; set; }
    }

    /// <summary>
    /// Seller of the invoice.
    /// </summary>
    public class Seller
    {
        public string Name { get; set; }
        public string VatId { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class Line
    {
        public string Sku { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string UnitNetPrice { get; set; }
        public string VatRate { get; set; }
    }
}
