using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.DocumentOrder2
{
    /// <summary>
    /// Root of the EDI Document-Order: header, parties, lines and summary. Dates and amounts are
    /// kept as text.
    /// </summary>
    [XmlRoot(ElementName = "Document-Order")]
    public class DocumentOrder
    {
        [XmlElement("Order-Header")]
        public OrderHeader OrderHeader { get; set; }
        [XmlElement("Order-Parties")]
        public OrderParties OrderParties { get; set; }
        [XmlArray("Order-Lines"), XmlArrayItem("Line")]
        public List<Line> OrderLines { get; set; }
        [XmlElement("Order-Summary")]
        public OrderSummary OrderSummary { get; set; }
    }

    public class OrderHeader
    {
        public string OrderNumber { get; set; }
        public string OrderDate { get; set; }
        public string ExpectedDeliveryDate { get; set; }
        public string OrderCurrency { get; set; }
    }

    /// <summary>
    /// The ordering party is the buyer; it has the shape of the Proman party.
    /// </summary>
    public class OrderParties
    {
        public Proman.Party Buyer { get; set; }
    }

    public class Line
    {
        [XmlElement("Line-Item")]
        public LineItem LineItem { get; set; }
    }

    /// <summary>
    /// One ordered line; the supplier's code identifies the product, the EAN stands in when it is
    /// missing.
    /// </summary>
    public class LineItem
    {
        public string EAN { get; set; }
        public string SupplierItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string OrderedQuantity { get; set; }
        public string UnitOfMeasure { get; set; }
        public string OrderedUnitNetPrice { get; set; }
        public string TaxRate { get; set; }
    }

    public class OrderSummary
    {
        public string TotalNetAmount { get; set; }
    }
}
