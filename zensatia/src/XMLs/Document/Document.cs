using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    /// <summary>
    /// Distribook document: number, dates, seller and the books on it.
    /// </summary>
    public class Document
    {
        public string Number { get; set; }
        public string IssueDate { get; set; }
        public string SaleDate { get; set; }
        public string PaymentDate { get; set; }
        public string Currency { get; set; }
        public DocumentParty Seller { get; set; }
        [XmlArrayItem("Item")]
        public List<DocumentLine> Items { get; set; }
    }

    /// <summary>
    /// A party of a Distribook document.
    /// </summary>
    public class DocumentParty
    {
        public string Name { get; set; }
        public string TaxId { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
    }

    /// <summary>
    /// One book line; the ISBN is the product code and the title its name.
    /// </summary>
    public class DocumentLine
    {
        public string Isbn { get; set; }
        public string Title { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string NetPrice { get; set; }
        public string VatRate { get; set; }
    }
}
