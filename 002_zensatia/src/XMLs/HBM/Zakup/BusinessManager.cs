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
        public DueDates DueDates { get; set; }
        public Currency Currency { get; set; }
        public Kwota TotalInclusiveAmount { get; set; }
        public Kwota TaxableAmount { get; set; }
        public Creditor Creditor { get; set; }
        public InvoiceLines InvoiceLines { get; set; }
    }

    public class DueDates
    {
        public DueDate DueDate { get; set; }
    }

    public class DueDate
    {
        [XmlText]
        public string Text { get; set; }
    }

    public class Currency
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// An amount node; the value is text parsed by the converter.
    /// </summary>
    public class Kwota
    {
        public string Amount { get; set; }
    }

    public class Creditor
    {
        public Supplier Supplier { get; set; }
    }

    public class Supplier
    {
        public string Name { get; set; }
        public string VATNumber { get; set; }
        public string Keyword { get; set; }
        public Address Address { get; set; }
    }

    public class Address
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public Country Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    public class Country
    {
        public string ISOCode { get; set; }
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
        public Kwota TaxableAmount { get; set; }
        public Kwota TotalAmount { get; set; }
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
