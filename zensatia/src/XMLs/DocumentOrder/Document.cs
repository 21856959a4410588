using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.DocumentOrder
{
    /// <summary>
    /// Customer order: number, date, currency, buyer and lines (Items/Item).
    /// </summary>
    public class Document
    {
        public string OrderNumber { get; set; }
        public string OrderDate { get; set; }
        public string Currency { get; set; }
        public Buyer Buyer { get; set; }
        [XmlArrayItem("Item")] public List<Item> Items { get; set; }
    }

    /// <summary>
    /// Buyer of the order.
    /// </summary>
    public class Buyer
    {
        public string Name { get; set; }
        public string TaxId { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One order line with its net unit price.
    /// </summary>
    public class Item
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string VatRate { get; set; }
    }
}
