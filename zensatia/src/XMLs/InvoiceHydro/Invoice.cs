using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.InvoiceHydro
{
    /// <summary>
    /// Hydro invoice: number, date, currency, seller and lines (Positions/Position).
    /// </summary>
    public class Invoice
    {
        public string Number { get; set; }
        public string IssueDate { get; set; }
        public string Currency { get; set; }
        public Seller Seller { get; set; }
        [XmlArrayItem("Position")] public List<Position> Positions { get; set; }
    }

    /// <summary>
    /// Seller of the invoice.
    /// </summary>
    public class Seller
    {
        public string Name { get; set; }
        public string TaxNumber { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
    /// </summary>
    public class Position
    {
        public string Index { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string Vat { get; set; }
    }
}
