using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.AB
{
    /// <summary>
    /// AB file with several documents (Document repeated under the root Root).
    /// </summary>
    public class Root
    {
        [XmlElement("Document")] public List<Document> Documents { get; set; }
    }

    /// <summary>
    /// AB invoice: number, date, currency, seller and lines (Items/Item).
    /// </summary>
    public class Document
    {
        public string Number { get; set; }
        public string Date { get; set; }
        public string Currency { get; set; }
        public Seller Seller { get; set; }
        [XmlArrayItem("Item")] public List<Item> Items { get; set; }
    }

    /// <summary>
    /// Seller of the invoice.
    /// </summary>
    public class Seller
    {
        public string Name { get; set; }
        public string TaxId { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One line with its net unit price.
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
