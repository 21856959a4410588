using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.HBM.Zakup
{
    /// <summary>
    /// Root of the HBM purchase invoice file, the same root as the sales file (HBM.Sprzedaz),
    /// which is tried first.
    /// </summary>
    [XmlRoot(ElementName = "BusinessManager")]
    public class BusinessManager
    {
        public Invoices Invoices { get; set; }
    }

    public class Invoices
    {
        [XmlElement("Invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    /// <summary>
    /// One purchase invoice; SupplierDocumentNumber is the supplier's own number, Ref the
    /// internal one.
    /// </summary>
    public class Invoice
    {
        [XmlAttribute("Ref")]
        public string Ref { get; set; }
        public string SupplierDocumentNumber { get; set; }
        public string DocumentDate { get; set; }
        public Sprzedaz.DueDates DueDates { get; set; }
        public Sprzedaz.Currency Currency { get; set; }
        public Sprzedaz.Kwota TotalInclusiveAmount { get; set; }
        public Sprzedaz.Kwota TaxableAmount { get; set; }
        public Creditor Creditor { get; set; }
        public InvoiceLines InvoiceLines { get; set; }
    }

    public class Creditor
    {
        /// <summary>
        /// The supplier has the shape of the sales file's customer.
        /// </summary>
        public Sprzedaz.Customer Supplier { get; set; }
    }

    public class InvoiceLines
    {
        [XmlElement("InvoiceLine")]
        public List<InvoiceLine> InvoiceLine { get; set; }
    }

    public class InvoiceLine
    {
        public Material Material { get; set; }
        public string Quantity { get; set; }
        public Sprzedaz.Kwota TaxableAmount { get; set; }
        public Sprzedaz.Kwota TotalAmount { get; set; }
    }

    /// <summary>
    /// The purchased material or service; its description (or keyword) names the line.
    /// </summary>
    public class Material
    {
        public string Description { get; set; }
        public string Keyword { get; set; }
    }
}
