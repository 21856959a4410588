using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.Alice
{
    /// <summary>
    /// Root of the Alice invoice file: the invoices of one export, each converted into one EDI
    /// document.
    /// </summary>
    [XmlRoot(ElementName = "DATA")]
    public class DATA
    {
        public Invoices Invoices { get; set; }
    }

    public class Invoices
    {
        [XmlElement("Invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    /// <summary>
    /// One invoice. Dates and amounts are kept as text and parsed by the converter.
    /// </summary>
    public class Invoice
    {
        public string InvoiceName { get; set; }
        public string CreateDate { get; set; }
        public string SaleDate { get; set; }
        /// <summary>
        /// Payment term in days counted from CreateDate.
        /// </summary>
        public string PayDayTerm { get; set; }
        public string TotalGrosValue { get; set; }
        public string TotalNetValue { get; set; }
        public Customer Customer { get; set; }
        public InvoiceItems InvoiceItems { get; set; }
    }

    public class Customer
    {
        public string Name { get; set; }
        public string TaxNumber { get; set; }
        public Address Address { get; set; }
    }

    public class Address
    {
        public string City { get; set; }
        public string Street { get; set; }
        public string Number { get; set; }
    }

    public class InvoiceItems
    {
        [XmlElement("InvoiceItem")]
        public List<InvoiceItem> InvoiceItem { get; set; }
    }

    public class InvoiceItem
    {
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string UnitType { get; set; }
        public string NetPrice { get; set; }
        public string NetValue { get; set; }
        public string GrosValue { get; set; }
        public string Tax { get; set; }
    }
}
