using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Bagpol
{
    /// <summary>
    /// Bagpol invoice: a header with the seller, and its lines (Lines/Line).
    /// </summary>
    public class Root
    {
        public Header Header { get; set; }
        [XmlArrayItem("Line")] public List<Line> Lines { get; set; }
    }

    /// <summary>
    /// Number, date, currency and seller of the invoice.
    /// </summary>
    public class Header
    {
        public string Number { get; set; }
        public string Date { get; set; }
        public string Currency { get; set; }
        public string SellerName { get; set; }
        public string SellerTaxId { get; set; }
        public string SellerStreet { get; set; }
        public string SellerPostCode { get; set; }
        public string SellerCity { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class Line
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string VatRate { get; set; }
    }
}
