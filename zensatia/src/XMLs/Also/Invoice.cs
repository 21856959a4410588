using System.Collections.Generic;

namespace zensatia.XMLs.Also
{
    /// <summary>
    /// ALSO invoice: a Header, the Seller and the Positions under the root Invoice.
    /// </summary>
    public class Invoice
    {
        public Header Header { get; set; }
        public Seller Seller { get; set; }
        public List<Position> Positions { get; set; }
    }

    /// <summary>
    /// Number, dates and currency of an ALSO invoice.
    /// </summary>
    public class Header
    {
        public string InvoiceNo { get; set; }
        public string InvoiceDate { get; set; }
        public string DeliveryDate { get; set; }
        public string DueDate { get; set; }
        public string Currency { get; set; }
    }

    /// <summary>
    /// Seller of an ALSO invoice.
    /// </summary>
    public class Seller
    {
        public string Name { get; set; }
        public string VatId { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One position; NetPrice is the net unit price.
    /// </summary>
    public class Position
    {
        public string ArticleNo { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string VatPercent { get; set; }
    }
}
