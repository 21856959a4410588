using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Carrefour
{
    /// <summary>
    /// Carrefour order under the root DocumentOrder, with the Order-Header, Order-Parties and
    /// Order-Lines/Line/Line-Item parts of an EDI order. The EDI chain's DocumentOrder2 reads the
    /// root Document-Order, so it does not take these files.
    /// </summary>
    public class DocumentOrder
    {
        [XmlElement("Order-Header")] public OrderHeader OrderHeader { get; set; }
        [XmlElement("Order-Parties")] public OrderParties OrderParties { get; set; }
        [XmlArray("Order-Lines"), XmlArrayItem("Line")] public List<Line> OrderLines { get; set; }
    }

    /// <summary>
    /// Number, date and currency of the order.
    /// </summary>
    public class OrderHeader
    {
        public string OrderNumber { get; set; }
        public string OrderDate { get; set; }
        public string OrderCurrency { get; set; }
    }

    /// <summary>
    /// Parties of the order; only the buyer is read.
    /// </summary>
    public class OrderParties
    {
        public Buyer Buyer { get; set; }
    }

    /// <summary>
    /// Buyer of the order.
    /// </summary>
    public class Buyer
    {
        public string ILN { get; set; }
        public string TaxID { get; set; }
        public string Name { get; set; }
        public string StreetAndNumber { get; set; }
        public string CityName { get; set; }
        public string PostalCode { get; set; }
    }

    /// <summary>
    /// One order line.
    /// </summary>
    public class Line
    {
        [XmlElement("Line-Item")] public LineItem LineItem { get; set; }
    }

    /// <summary>
    /// Item of a line with its net unit price.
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
}
