/*
 * Classes XmlSerializer fills from an HBM sales invoice file: BusinessManager holds Invoices, and
 * each Invoice holds its dates, currency, totals, the debtor's customer and its lines. Dates,
 * quantities, rates and amounts all stay strings for the converter to parse. Missing elements
 * leave their properties null, so readers of these classes must expect gaps at any level.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.HBM.Sprzedaz
{
    /// <summary>
    /// Root of the HBM sales invoice file. The purchase file (HBM.Zakup) has the same root; its
    /// lines carry Material and Quantity instead of Product, Descriptions and PricePerUnit, so
    /// the sales converter throws on them.
    /// </summary>
    [XmlRoot(ElementName = "BusinessManager")]
    public class BusinessManager
    {
        public Invoices Invoices { get; set; }
    }

    public class Invoices
    {
        /// <summary>
        /// XmlElement lets each Invoice child sit directly under Invoices, with no extra wrapper
        /// element around the list.
        /// </summary>
        [XmlElement("Invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    public class Invoice
    {
        /// <summary>
        /// Taken from the Ref attribute of the Invoice element rather than from a child element.
        /// </summary>
        [XmlAttribute("Ref")]
        public string Ref { get; set; }
        public string DocumentDate { get; set; }
        public DueDates DueDates { get; set; }
        public Currency Currency { get; set; }
        /// <summary>
        /// The totals are Kwota nodes, so each number is in a nested Amount element, e.g.
        /// TotalInclusiveAmount/Amount.
        /// </summary>
        public Kwota TotalInclusiveAmount { get; set; }
        public Kwota TaxableAmount { get; set; }
        public Kwota VATAmount { get; set; }
        public Debtor Debtor { get; set; }
        public InvoiceLines InvoiceLines { get; set; }
    }

    public class DueDates
    {
        public DueDate DueDate { get; set; }
    }

    public class DueDate
    {
        /// <summary>
        /// XmlText binds the element's own text, so the date is the content of DueDate itself.
        /// </summary>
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

    public class Debtor
    {
        public Customer Customer { get; set; }
    }

    public class Customer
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
        /// <summary>
        /// As with Invoices, each InvoiceLine element is a direct child, collected into this list.
        /// </summary>
        [XmlElement("InvoiceLine")]
        public List<InvoiceLine> InvoiceLine { get; set; }
    }

    /// <summary>
    /// One invoice line; Type="text" marks a line that only carries text.
    /// </summary>
    public class InvoiceLine
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }
        public Product Product { get; set; }
        public Descriptions Descriptions { get; set; }
        public string QuantityInvoiced { get; set; }
        public VAT VAT { get; set; }
        /// <summary>
        /// Unit price and line totals are Kwota nodes like the invoice totals.
        /// </summary>
        public Kwota PricePerUnit { get; set; }
        public Kwota TotalAmount { get; set; }
        public Kwota TaxableAmount { get; set; }
    }

    public class Product
    {
        [XmlAttribute("Ref")]
        public string Ref { get; set; }
    }

    public class Descriptions
    {
        public Description Description { get; set; }
    }

    public class Description
    {
        [XmlAttribute("Ref")]
        public string Ref { get; set; }
        /// <summary>
        /// The description's wording is its element text; Ref comes from its attribute.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    public class VAT
    {
        public string Percentage { get; set; }
    }
}
